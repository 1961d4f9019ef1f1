namespace webservicesUI.classes
{
	using System;
	using System.Collections;
	using System.Web;
	using System.Web.Caching;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using System.Data;

    using Privotia.TrackITAPI;
    using Privotia.Shared;

    /// <summary>
    /// Base page: validates the session, picks the view, checks security on it and disables
    /// caching.
    /// </summary>
    public class CPage : System.Web.UI.Page
    {
        public CPage()
        {
        }

	    /// <summary>
	    /// The session check comes first. On failure it redirects to logout and ends the request,
	    /// so nothing below runs without a session token.
	    /// </summary>
	    protected override void OnInit(EventArgs e)
	    {
            // i'm going to assume that we can't proceed unless we validate the session.
			CheckSession();
			
            if ("netscape|gecko|opera".IndexOf(Request.Browser.Browser.ToLower()) >= 0)
		    {
			    this.Page.ClientTarget = "Uplevel";
		    }

		    // Retrieve reference to logged in employee		
		    m_tidCurrentUserID = Global.GetEmployeeID();
		    m_esCurrentSecurity = Global.GetSecurity();

		    m_sView = this.Page.Request.QueryString["currView"];
		    // The view comes from the query string, else the LastView cookie, else the default
		    // readable view.
		    if (m_sView == null)
		    {
			    m_sView = CUserPrefCookie.GetPref("LastView"); //gets value from cookie
			    if (m_sView == "")
			    { 
				    //nothing in the cookie, so get the default view
				    m_sView = GetViewName(m_esCurrentSecurity.GetDefaultView((TRACKIT_ID)0));
			    }
		    }
		    CConfigReader confReader = (CConfigReader)Page.Application["ConfigReader"];
		    m_vcViewConfig = (CConfigReader.CViewConfig)confReader.View[m_sView];

		    // Check for security
		    if (!m_esCurrentSecurity.HasAccess(TRACKIT_ID.Parse(m_vcViewConfig.sSecurity)) && 
			    !m_esCurrentSecurity.HasRead(TRACKIT_ID.Parse(m_vcViewConfig.sSecurity)))
		    {
			    // Session["LoggingIn"] must be set. During login the user is sent silently to the
			    // default view; otherwise they see an alert and return to the last view. LastView
			    // is reset to the default either way.
			    if (Session["LoggingIn"].ToString() == "true")
			    {
				    Response.Write("<script language=\"Javascript\">parent.document.location.href=\"default.aspx?currView=" + GetViewName(m_esCurrentSecurity.GetDefaultView((TRACKIT_ID)0)) + "\";</script>");
			    }
			    else
			    {
				    string sMsg = CResource.GetString("IDS_WARNING_ACCESS_DENIED");
				    Response.Write("<script language=\"Javascript\">alert('" + sMsg + "');parent.document.location.href=\"default.aspx?currView=" + HttpUtility.UrlEncode(CUserPrefCookie.GetPref("LastView")) + "\";</script>");
			    }			
			    CUserPrefCookie.SetPref("LastView", GetViewName(m_esCurrentSecurity.GetDefaultView((TRACKIT_ID)0)));
		    }
		    else
			    CUserPrefCookie.SetPref("LastView", m_sView);

		    // Only the first page after login takes the silent path.
		    Session["LoggingIn"] = "false";
            // disable client side caching
            DisableCaching(Response);

		    // Runs last; CForm calls this before its own setup, so session, view and security are
		    // ready there.
		    base.OnInit(e);
	    }

        public static void DisableCaching(HttpResponse resResponse)
        {
            // the following three methods are the current the accepted way to prevent client side caching.
            resResponse.Cache.SetExpires(DateTime.Now.Subtract(new TimeSpan(0, 0, 0, 1)));
            resResponse.Cache.SetCacheability(HttpCacheability.NoCache);
            resResponse.AddHeader("Pragma", "no-cache");
            resResponse.Cache.SetValidUntilExpires(false);
        }

        public virtual object GetSessionToken()
        {
            return m_objSessionToken;
        }

        protected void CheckSession()
        {
            try
            {
                // In web services mode the token is the session key. Otherwise a connection is
                // opened and wrapped in CStateInfo, which OnUnload disposes.
                if(CDataWrapper.m_bWebservices == true)
                {
                    CDataWrapper.SessionValidate();
                    m_objSessionToken = Session["sessionKey"];
                }
                else
                {
                    CDataWrapper.SessionValidate(); // will throw a privotia exception if session is invalid.
                    CNorleraConnection cqvConnection = new CNorleraConnection((CConnectionInfo)Session["ConnectionInfo"]);
                    cqvConnection.Open();
                    m_objSessionToken = new CStateInfo(cqvConnection, Session["SessionID"].ToString());
                }
            }
            catch(Exception) // NUC --> WEBSERVICES - the temp exception handler when there is a invalid session.
            {
                // Any validation failure sends the user to logout, and Redirect with true ends the
                // request.
                Response.Redirect("logout.aspx", true);
            }
        }

        protected override void OnUnload(EventArgs eArgs) 
	    {
		    // Only the direct-connection token owns a connection. Dispose errors are ignored so
		    // the unload still completes.
		    if (CDataWrapper.m_bWebservices == false)
		    {
		        try
		        {
			        ((CStateInfo)m_objSessionToken).Dispose();
		        }
		        catch
		        {
			    }
		    }

		    base.OnUnload(eArgs);
	    }

        protected string GetViewName(TRACKIT_ID tidSecurity)
        {
            CConfigReader confReader = (CConfigReader)Page.Application["ConfigReader"];
            ArrayList alVsLU = confReader.alViewLookup;
            // Linear search where the first match wins. Returns null when no view maps to the id,
            // for example when GetDefaultView returned 0.
            for (int i = 0; i < alVsLU.Count; i++)
            {
                CConfigReader.CViewSecurity vsSecurityItem = (CConfigReader.CViewSecurity)alVsLU[i];
                if (vsSecurityItem.tidSecurty == tidSecurity)
                {
                    return vsSecurityItem.sView;
                }
            }

            return null;
        }

        // NUC reminder: this return value of this method is critical to the Menu Panel of the left bar.
        //
        // If any changes are made to this funtion it is important to remember the ramification for web presentation.
        // GetDtView is making use of the string that returns from this function.
        public string GetViewNameForDisplay()
        {
            // Escaping the ampersand may cause issues, keep this in mind.

            // NUC --> WEBSERVICES : I am passing in the sSecurity as if it were a method.
            // please remember that it is NOT a method.
            CNorleraXmlTextReader xtrSecurity = new CNorleraXmlTextReader(CDataWrapper.ExecuteQuery("SELECT NAME FROM SECURITY WHERE ID=" + TRACKIT_ID.Parse(m_vcViewConfig.sSecurity).ToString(), m_objSessionToken));
            // Reads up to the first RESULT element and returns its NAME with custom terminology
            // applied and HTML-encoded; returns null when there is none.
            while (!xtrSecurity.EOF)
            {
                if (xtrSecurity.Name == "RESULT")
                {
                    string sViewName = CCustomTerminology.EmbedTerminology(xtrSecurity["NAME"].ToString());
                    return HttpUtility.HtmlEncode(sViewName);
                }
                xtrSecurity.Read(); 
            }

            return null;
        }

        protected Privotia.Shared.TRACKIT_ID m_tidCurrentUserID;
        
        protected CEmployeeSecurity m_esCurrentSecurity;
        internal CConfigReader.CViewConfig m_vcViewConfig;
        protected string m_sView;

        protected object m_objSessionToken;
    }
}
