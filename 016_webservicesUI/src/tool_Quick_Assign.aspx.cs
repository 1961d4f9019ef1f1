namespace webservicesUI
{
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// Summary description for tool_Quick_Assign.
	/// </summary>
	public class tool_Quick_Assign : System.Web.UI.Page
	{
		/// <summary>
		/// Unlike the other pages this derives from Page, not CPage, so it gets none of the shared
		/// session and security setup.
		/// </summary>
		protected webservicesUI.controls.CToolBar WSToolBar;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Load is wired by InitializeComponent before the base class runs.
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
	}
}
