using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using webservicesUI.classes;
using webservicesUI.configuration;
using webservicesUI.controls;


namespace webservicesUI 
{
	/// <summary>
	/// Summary description for grid.
	/// </summary>
	public class grid : CPage
	{

		#region vars...
		protected System.Web.UI.WebControls.PlaceHolder formurlspace;
		protected System.Web.UI.WebControls.TextBox txtFind;
		protected webservicesUI.controls.CGrid CGrid1;
		#endregion

		#region Event handlers
		/// <summary>
		/// Restores the search box from the find cookie. An empty value leaves the box as it is.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Request.Cookies["find"] != null && Request.Cookies["find"].Value != null)
			{
				string sFind = CCookie.Get("find");
				//M03621 fix: fixes crashing is user tries to type a percent and nothing else
				if (sFind.IndexOf("%") != -1 && sFind.Length == 1)
				{
					sFind = "";
				}
				if (sFind.Length > 0)
				{
					txtFind.Text = sFind;
				}
			}	
		}

		#endregion

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
			 
			// Runs after base.OnInit. It is currently empty.
			Pager();
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		
		protected override void OnPreRender(EventArgs eArgs)
		{
			base.OnPreRender (eArgs);
			ControlCollection ctrlColl = this.formurlspace.Controls;
			// The hidden formurl field carries the form page of the current view plus "?currview="
			// and the view name. It throws if currView names no configured view.
			ctrlColl.Add(new LiteralControl("	<input type=hidden id=formurl name=formurl value='" + ((CConfigReader.CViewConfig)((CConfigReader)this.Page.Application["ConfigReader"]).View[Request.QueryString["currView"]]).Form.sSrc + "?currview=" + ((CConfigReader.CViewConfig)((CConfigReader)this.Page.Application["ConfigReader"]).View[Request.QueryString["currView"]]).sName + "'>"));
		}

		protected void Pager()
		{
			
		}
	}
}
