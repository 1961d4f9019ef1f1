/*
 * Code-behind for a menu page that holds the WSMenu control and Panel1. Its Load handler is empty,
 * so this class adds nothing beyond wiring that handler to the base page.
 */
namespace webservicesUI {
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// Summary description for menu.
	/// </summary>
	public class menu : classes.CPage {
		protected System.Web.UI.WebControls.Panel Panel1;
		protected controls.CMenu WSMenu;
		
		private void Page_Load(object sender, System.EventArgs e) {

		}

		override protected void OnInit(EventArgs e) {
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent() {
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
