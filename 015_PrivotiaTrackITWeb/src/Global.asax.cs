/*
 * Sets up application-wide state when the ASP.NET application starts. Defaults for run mode,
 * origin validation, record cap and database restriction go into Application first, then values
 * from appSettings replace them where they can be read. In web-service mode an API instance is
 * cached under "WSAPI"; in any other mode the table from CAPISupport.LoadWebMethods is cached
 * under "MethodTable". The request and session handlers are empty.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Web;
using System.Web.SessionState;
using System.Data.SqlClient;
using Privotia.TrackIT.TrackITComponent;
using Privotia.TrackIT.TrackITComponent.WSAPI;
using Privotia.TrackITAPI;

namespace Privotia.TrackIT.Web
{
	/// <summary>
	/// Summary description for Global.
	/// </summary>
	public class Global : System.Web.HttpApplication
	{

		public Global()
		{
			InitializeComponent();
		}


        protected void Application_Start(Object sender, EventArgs e)
        {
            string sMode = "";

            // Defaults are written before any config read, so every key exists even when a try
            // block below fails partway through.
            Application["AppMode"] = CAppMode.in_process;
            Application["ValidateOrigin"] = true;
            Application["MaximumRecordNumber"] = 500;

            if (System.Configuration.ConfigurationSettings.AppSettings["RestrictDatabases"] != null)
            {
                // Stored as a string; logout.aspx compares its text with "false", so any other
                // value, including "False", counts as restricted.
                Application["RestrictDatabases"] = System.Configuration.ConfigurationSettings.AppSettings["RestrictDatabases"];
            }
            else
            {
                Application["RestrictDatabases"] = "false";
            }
            
            // Both settings share this try. A missing or non-numeric MaximumRecordNumber makes
            // int.Parse throw, which skips the ValidateOrigin read and leaves it true.
            // ValidateOrigin becomes true only for "true" in any letter case.
            try
            {
                Application["MaximumRecordNumber"] = int.Parse(System.Configuration.ConfigurationSettings.AppSettings["MaximumRecordNumber"]);
                sMode = System.Configuration.ConfigurationSettings.AppSettings["ValidateOrigin"].ToLower();
                Application["ValidateOrigin"] = sMode == "true";
            }
            catch
            {
            }
            // A missing Mode key throws on ToLower and the exception is swallowed, so AppMode
            // stays in_process and neither WSAPI nor MethodTable is stored.
            try
            {
                sMode = System.Configuration.ConfigurationSettings.AppSettings["Mode"].ToLower();
                Application["AppMode"] = sMode == "webservices" ? CAppMode.web_service : CAppMode.in_process;

                if (sMode == "webservices")
                    Application["WSAPI"] = new API();
                else
                    Application["MethodTable"] = CAPISupport.LoadWebMethods();
            }
            catch
            {
            }
            
        }
  
		protected void Session_Start(Object sender, EventArgs e)
		{
		
		}

		protected void Application_BeginRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_EndRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_AuthenticateRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_Error(Object sender, EventArgs e)
		{

		}

		protected void Session_End(Object sender, EventArgs e)
		{

		}

		protected void Application_End(Object sender, EventArgs e)
		{

		}

		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion

	}
}
