namespace webservicesUI
{
	using System;
	using System.Data;
	using System.Web.UI;
	using System.ComponentModel;
	using System.Web.UI.HtmlControls;

	using webservicesUI.classes;
	/// <summary>
	/// Summary description for frm_upgrade.
	/// </summary>
	public class frm_upgrade : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				// The wait message is flushed before the upgrade call blocks, so the browser can
				// show it during the upgrade.
				Response.Write(
					"<html><head><title>Upgrading Database...</title></head>" +
					"<body><table cellspacing=\"0\" cellpadding=\"0\" border=\"0\"><tr><td><img src=\"images/gears.gif\" border=\"0\"></td><td valign=\"middle\">" +
					"<span style=\"font-weight: normal; font-family: Arial; font-size:8pt;\">Please wait while Track-IT upgrades your database to the latest version.</span>" +
					"</td></tr></table>" +
					"  &nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;"
					);
				Response.Flush();					
				// The connection details come from the database named in the query string.
				DataRow dr = login.GetDatabaseConnectionInfo(Request.QueryString["DBName"]);
				object oConnectionInfo = CDataWrapper.BuildConnectionInfo(
					dr["SERVER"].ToString(),
					dr["NAME"].ToString(),
					dr["USERID"].ToString(),
					dr["PASSWORD"].ToString(), true);
				CDataWrapper.DatabaseUpgrade(oConnectionInfo);

				// When the upgrade finishes, this reloads the opener and closes this window.
				Response.Write(
					"<script language=\"javascript\">" +
					"opener.location=opener.location; window.close();" +
					"</script></body></html>"
					);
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
