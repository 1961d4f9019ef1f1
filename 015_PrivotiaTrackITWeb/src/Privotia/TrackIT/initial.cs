/*
 * Guards a page on each request. Constructing it with a Page reads the run mode and origin flag
 * from TWDatabase, turns off response caching and registers shared client script. It then
 * validates the session, loads the user's preferences and checks view permissions for a few page
 * types. Failures redirect: to logout.aspx for an invalid session, to error.aspx when preferences
 * cannot load, and to welcome.aspx with a message when a view is denied. Validate sets EmployeeID
 * and Prefs, and the permission switch reads Prefs, so Validate has to run first.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using Privotia.TrackIT.TrackITComponent;
using Privotia.Shared;

namespace Privotia.TrackIT
{
	/// <summary>
	/// Summary description for initial.
	/// </summary>
	public class initial
	{
		/// <summary>
		/// The page this helper acts on; every response, redirect and session call goes through it.
		/// </summary>
		private Page m_pgPage = null;

		private bool m_bValidateOrigin;
		public PREFS Prefs;

		/// <summary>
		/// Set by Validate from WebSession.SessionValidate; -1 marks an invalid session.
		/// </summary>
		private TRACKIT_ID m_iUserID;
		private CAppMode m_runningMode;

		public bool ValidateOrigin
		{ get { return m_bValidateOrigin; } }

		public TRACKIT_ID EmployeeID
		{ get { return m_iUserID; } }
        
		public CAppMode RunMode
		{ get { return m_runningMode; } }

		private void DisableCache()
		{
			m_pgPage.Response.Cache.SetExpires(System.DateTime.Now.Subtract(new TimeSpan(0,0,0,1,0)));
			m_pgPage.Response.Cache.SetCacheability(HttpCacheability.NoCache);
			m_pgPage.Response.AddHeader("Pragma","no-cache");
			m_pgPage.Response.Cache.SetValidUntilExpires(false);
		}
	
		public initial(Page page)
		{
			m_pgPage = page;

			m_runningMode = TWDatabase.GetAppMode();
			m_bValidateOrigin	= TWDatabase.IfValidateOrigin(); 

			// no caching is allowed
			DisableCache();
			// load client script
			LoadClientScript();

			// validate session
			Validate();
	
			try
			{			
				// If the session holds no permissions object, pCSP is null and HasReadAccess
				// throws. The catch below then sends the user to the access-denied page.
				CSecurityPermissions pCSP = (CSecurityPermissions)HttpContext.Current.Session["SecurityPermissions"];

				// Switches on the runtime class name of the compiled page, which ends in _aspx.
				// Pages not listed here pass with no permission check.
				switch(m_pgPage.GetType().Name)
				{
					case "expenseframe_aspx":
						if (!pCSP.HasReadAccess(CTIPermissions.PERM_EnterExpenseReport))
							m_pgPage.Response.Redirect("welcome.aspx?error=" + m_pgPage.Server.UrlEncode("Access to the VIEW_NAME_HERE view is denied.\n Contact your manager or system administrator to access this view. ".Replace(
								"VIEW_NAME_HERE",Prefs.ITEEXP)));
						break;

					case "bulktime_aspx":
						if (!pCSP.HasReadAccess(CTIPermissions.PERM_BulkTimeEntry))
							m_pgPage.Response.Redirect("welcome.aspx?error=" + m_pgPage.Server.UrlEncode("Access to the VIEW_NAME_HERE view is denied.\n Contact your manager or system administrator to access this view. ".Replace(
								"VIEW_NAME_HERE","bulktime")));
						break;

					case "estimate_aspx":
						if (!pCSP.HasReadAccess(CTIPermissions.PERM_EstimateTimeEntry))
							m_pgPage.Response.Redirect("welcome.aspx?error=" + m_pgPage.Server.UrlEncode("Access to the VIEW_NAME_HERE view is denied.\n Contact your manager or system administrator to access this view. ".Replace(
								"VIEW_NAME_HERE","estimate")));
						break;

					case "timerframe_aspx":
						// The timer view needs either personal or project time-entry access. When
						// both are missing, a request with reject=Y goes to bulktime.aspx instead
						// of getting the denial message.
						if (!pCSP.HasReadAccess(CTIPermissions.PERM_EnterPersonalTimeEntry) && !pCSP.HasReadAccess(CTIPermissions.PERM_EnterProjectTime))
						{
							if (m_pgPage.Request.QueryString["reject"] != "Y")
								m_pgPage.Response.Redirect("welcome.aspx?error=" + m_pgPage.Server.UrlEncode("Access to the VIEW_NAME_HERE view is denied.\n Contact your manager or system administrator to access this view. ".Replace(
									"VIEW_NAME_HERE","timer")));
							else
								m_pgPage.Response.Redirect("bulktime.aspx");
						}
						break;
				}//end switch();
				
			} // end try
			
			catch(Exception e) 
			{ 
				// Response.Redirect ends the request by throwing ThreadAbortException. Skipping
				// that exception here keeps the denial redirects above from being replaced by the
				// error page.
				if(e.GetType().Name != "ThreadAbortException") 
					m_pgPage.Response.Redirect("error.aspx?msg=" + m_pgPage.Server.UrlEncode(

						"<TABLE align=\"center\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\" width=\"250\">" +
						"<TR >" + 
						"<TD align=\"center\"><FONT face='arial' size='1' color='#000000'>Access denied.  Please ensure your security level is correct.  </FONT></TD>" +
						"</TR></TABLE> "));
			}
		}

		/// <summary>
		/// Builds one script block with image swap and preload helpers and a DisplayError function
		/// that alerts the form field ErrorMsg and then clears it. It also adds openCalendar, which
		/// puts the target control name in DateControl, copies its value to hidden_calendar and
		/// opens calendar.aspx.
		/// </summary>
		private void LoadClientScript() 
		{
			string script = "<script language=JavaScript> function MM_swapImgRestore() {";
			script	+= "var i,x,a=document.MM_sr; for(i=0;a&&i<a.length&&(x=a[i])&&x.oSrc;i++) x.src=x.oSrc;}";

			script	+= "function MM_preloadImages() \t{ var d=document; if(d.images)\t {";
			script	+= "if(!d.MM_p) d.MM_p=new Array();\tvar i,j=d.MM_p.length,a=MM_preloadImages.arguments; ";
			script	+= "for(i=0; i<a.length; i++)\tif (a[i].indexOf(\"#\")!=0){ d.MM_p[j]=new Image; d.MM_p[j++].src=a[i];}\t}}";

			script	+= "function MM_findObj(n, d) \t{ \tvar p,i,x;  if(!d) d=document; if((p=n.indexOf(\"?\"))>0&&parent.frames.length) ";
			script	+= "  {d=parent.frames[n.substring(p+1)].document; n=n.substring(0,p);}";
			script	+= "if(!(x=d[n])&&d.all) x=d.all[n]; for (i=0;!x&&i<d.forms.length;i++) x=d.forms[i][n];";
			script	+= "for(i=0;!x&&d.layers&&i<d.layers.length;i++) x=MM_findObj(n,d.layers[i].document); return x;}";

			script	+= "\tfunction MM_swapImage() {\tvar i,j=0,x,a=MM_swapImage.arguments; document.MM_sr=new Array; for(i=0;i<(a.length-2);i+=3)";
			script	+= "if ((x=MM_findObj(a[i]))!=null){document.MM_sr[j++]=x; if(!x.oSrc) x.oSrc=x.src; x.src=a[i+2];}}";

			// Window Error Messages
			script	+=	"\n  function DisplayError() {  \n if (typeof(window.document.forms[0].ErrorMsg) != \"undefined\") {  \n if (window.document.forms[0].ErrorMsg.value!='') {   \n window.alert(window.document.forms[0].ErrorMsg.value);   \n window.document.forms[0].ErrorMsg.value=''; } } } \n";  

			script += " function openCalendar(sControlName) {  \n window.document.getElementById('DateControl').value = sControlName ;   \n var dateboxobj = document.getElementById(sControlName);   \n if (window.document.forms[0].hidden_calendar!=null) window.document.forms[0].hidden_calendar.value = dateboxobj.value ;   \n window.open('calendar.aspx','','width=200,height=190,left=300,top=100');}   \n";
            	
			script += "</" + "script>";	// ends script
			// The script is registered under a fixed key, so creating initial more than once for
			// the same page adds it only once.
			if (!m_pgPage.IsClientScriptBlockRegistered("clientScript"))
			{ 
				m_pgPage.RegisterClientScriptBlock("clientScript", script);
			} 
		}  //end script
		      
		public void LogOff()
		{
			// The inner catch ignores failures in logout or in abandoning the session, and the
			// finally transfers to default.aspx in every case.
			try
			{
				try 
				{
					WebSession.Logout();
					m_pgPage.Session.Abandon();
				}
				catch (Exception) 
				{
				}
			}
			finally
			{
				m_pgPage.Server.Transfer("default.aspx");
			}
		}
	
		// validate current session
		public void Validate()
		{
			// check session
			m_iUserID = WebSession.SessionValidate();
			// The session is abandoned before the redirect so its data is dropped.
			if (m_iUserID == -1)
			{
				m_pgPage.Session.Abandon();
				m_pgPage.Response.Redirect("logout.aspx");
				return;
			}
			try 
			{
				Prefs = Preference.GetPref(m_iUserID);
			}
			catch(Exception e) 
			{ 
				// A failure to load preferences passes its message to error.aspx in the err
				// parameter.
				m_pgPage.Response.Redirect("error.aspx?err=" + m_pgPage.Server.UrlEncode(e.Message));
			}
            // Clears Session BulkTimeTable only if user is not on the Bulktime Page
            if (m_pgPage.GetType().FullName != "ASP.bulktime_aspx")
                if (m_pgPage.Session["BulkTimeTable"] != null)
                    m_pgPage.Session.Remove("BulkTimeTable");
		}
	}
}
