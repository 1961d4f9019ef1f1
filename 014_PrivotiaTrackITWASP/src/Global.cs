/*
 * Sets up application-wide state once at startup from the web configuration. ValidateOrigin and
 * Mode are read into Application state, and the Mode value chooses between storing a web-service
 * API object or a loaded method table. Any unhandled request error sends the user back to the
 * login page.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using Privotia.TrackIT.TrackITComponent;
using Privotia.TrackITAPI;

namespace Privotia.TrackIT.WASP
{
    public class Global : System.Web.HttpApplication
    {
        public Global()
        {
            InitializeComponent();
        }

        protected void Application_Start(Object sender, EventArgs e)
        {
            string strMode = "";
            // Defaults are set before the try blocks so they stay in place when a setting is
            // missing. A missing key makes ToLower throw on null, and the empty catch swallows
            // that.
            Application["AppMode"] = CAppMode.in_process;
            Application["ValidateOrigin"] = true;
            try
            {
                strMode = System.Configuration.ConfigurationSettings.AppSettings["ValidateOrigin"].ToLower();
                // Only the text "true", in any letter case, enables the check; values such as
                // "yes" or "1" give false.
                Application["ValidateOrigin"] = strMode == "true" ? true : false; 

            }
            catch{}
            try
            {
                strMode = System.Configuration.ConfigurationSettings.AppSettings["Mode"].ToLower();
                // For example, "WebServices" lowercases to "webservices" and selects web_service;
                // any other value falls back to in_process.
                Application["AppMode"] = strMode == "webservices" ? CAppMode.web_service : CAppMode.in_process;

                // Exactly one of WSAPI or MethodTable is stored. If the constructor or
                // LoadWebMethods throws, AppMode is already set but the matching object is absent.
                if(strMode == "webservices")
                    Application["WSAPI"] = new Privotia.TrackIT.TrackITComponent.WSAPI.API();
                else
                    Application["MethodTable"] = CAPISupport.LoadWebMethods();
            }
            catch{}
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
            // Passing true ends the current response right after the redirect.
            Response.Redirect("defaultWASP.aspx",true);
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
