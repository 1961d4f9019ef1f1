using System;

using System.Web.UI;
using Privotia.TrackIT.TrackITComponent;

namespace Privotia.TrackIT.Web
{
	public class logout : System.Web.UI.Page
	{
	protected System.Web.UI.WebControls.Label lblLink;
	protected System.Web.UI.WebControls.HyperLink lnkLogin;
		
	private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				lblLink.Text = "To log back in";
				lnkLogin.Text = " click here";

				// Only an exact "false" gives the plain login link. Otherwise the saved login
				// query string is appended, and with none saved the link is hidden.
				if (Application["RestrictDatabases"].ToString() == "false")
					lnkLogin.NavigateUrl = "default.aspx";
				else if (Session["LoginQueryString"] != null)
                    lnkLogin.NavigateUrl = "default.aspx" + Session["LoginQueryString"].ToString();
				else
				{
					lblLink.Text = "";
					lnkLogin.Text = "";
				}


				Privotia.TrackIT.TrackITComponent.WebSession.Logout(); 
			}
			catch 
			{
				// A failure here skips Logout, but the finally still abandons the session.
				return;
			}
			finally
			{
				try
				{
					Session.Abandon();
				}
				catch 
				{}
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
