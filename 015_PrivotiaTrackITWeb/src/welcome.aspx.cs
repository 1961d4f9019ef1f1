using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Privotia.TrackIT.TrackITComponent;
using Privotia.Shared;

namespace Privotia.TrackIT.Web
{
	/// <summary>
	/// Summary description for welcome.
	/// </summary>
	public class welcome : WebEditionPage
	{
		protected System.Web.UI.WebControls.ImageButton cmdHelp;
		protected System.Web.UI.HtmlControls.HtmlInputHidden ErrorMsg;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidden_custom_field;

		#region Page_Load
		/// <summary>
		/// The error query string is copied into the hidden ErrorMsg field. Without that parameter,
		/// ErrorMsg keeps whatever value it already has.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// check for error query string
			if (Request.QueryString["error"] != null)
			{
				ErrorMsg.Value = Request.QueryString["error"];
			}
		}
		#endregion

		#region Dispose & Constructor
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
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

		#region Event
		/// <summary>
		/// Hands off to LogOff from the WebEditionPage base class.
		/// </summary>
		private void cmdLogOff_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			LogOff();		
		}
		#endregion
	}
}
