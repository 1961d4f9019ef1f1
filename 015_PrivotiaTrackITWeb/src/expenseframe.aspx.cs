using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Privotia.TrackIT.TrackITComponent;
using Privotia.Shared;

namespace Privotia.TrackIT.Web 
{
	/// <summary>
	/// Summary description for expenseframe.
	/// </summary>
	public class expenseframe : WebEditionPage
	{
		/// <summary>
		/// Points the expList element at the expense list. reject=Y is passed on only when the
		/// query has exactly that value, and anything else loads the plain list. FindControl
		/// returns null if expList is missing from the markup, and the Attributes call then throws.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{

			HtmlGenericControl hgc = (HtmlGenericControl) this.FindControl("expList");

			// Put user code to initialize the page here
			if (Request.QueryString["reject"] == "Y")				
			{
				hgc.Attributes.Add("src","expenseList.aspx?reject=Y");
			}
			else
			{
				hgc.Attributes.Add("src","expenseList.aspx");
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Designer support - Do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
