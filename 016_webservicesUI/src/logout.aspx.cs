/*
 * Logout page: it builds a link back to login.aspx and then abandons the session. When
 * RestrictDatabases is "false" the link is plain; otherwise it carries the query string stored by
 * the login page. If that stored value is absent, both link texts are blanked so no link shows.
 */
namespace webservicesUI {
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// Summary description for logout.
	/// </summary>
	public class logout : System.Web.UI.Page {
		protected System.Web.UI.WebControls.Label lblLink;
		protected System.Web.UI.WebControls.HyperLink lnkLogin;

		private void Page_Load(object sender, System.EventArgs e)
		{
			lblLink.Text = "To log back in";
			lnkLogin.Text = " click here";

			if (Application["RestrictDatabases"].ToString() == "false") {
				lnkLogin.NavigateUrl="login.aspx";
			} else if (Session["LoginQueryString"] != null) {
				lnkLogin.NavigateUrl="login.aspx" + Session["LoginQueryString"].ToString();
			} else {
				lblLink.Text = "";
				lnkLogin.Text = "";
			}

			// clear session variables
			Session.Abandon();
		}

		override protected void OnInit(EventArgs e) {
			InitializeComponent();
			base.OnInit(e);

			classes.CPage.DisableCaching(Response);

		}

		private void InitializeComponent() {
			this.Load += new System.EventHandler(this.Page_Load);

		}
	}
}
