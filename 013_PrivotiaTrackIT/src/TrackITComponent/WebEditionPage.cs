/*
 * Runs as the base for the web edition's pages and checks each request in OnInit before the page's
 * own init. It validates the login session through WebSession, loads the employee's preferences
 * and turns off browser and proxy caching. It then registers one shared client script block and
 * checks read access against the session-held permissions for a few pages, chosen by their
 * generated type name, redirecting when access is missing. The order matters: ValidateSession
 * fills m_preference, which the permission messages and the name and employee properties read. On
 * unload in in-process mode, m_objSessionToken is disposed as a state info.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using Privotia.Shared;
using TrackITAPI = Privotia.TrackITAPI;

namespace Privotia.TrackIT.TrackITComponent
{
	/// <summary>
	/// A web page associated with Track-IT Web Edition Application
	/// </summary>
	public class WebEditionPage : System.Web.UI.Page
	{
		/// <summary>
		/// The API stateinfo or sessiontoken
		/// </summary>
		protected object m_objSessionToken;
		/// <summary>
		/// Filled by ValidateSession during OnInit or through PreferenceSetting; EmployeeID and
		/// both name properties read it, so use them only after it is set.
		/// </summary>
		private PREFS m_preference;

		/// <summary>
		/// The appmode
		/// </summary>
		public CAppMode AppMode
		{
			get
			{
				try
				{
					// A missing entry makes the cast throw and the catch falls back to in_process;
					// a stored int 1 unboxes to web_service.
					return (CAppMode)Application["AppMode"];
				}
				catch
				{
					return Privotia.TrackIT.CAppMode.in_process;
				}
			}
		}

		/// <summary>
		/// The Employee ID
		/// </summary>
		public TRACKIT_ID EmployeeID
		{
			get
			{
				return m_preference.EMPLOYEE;
			}
		}

		/// <summary>
		/// The user first / last name
		/// </summary>
		public string UserName_FirstLast
		{
			get
			{
				// For FIRSTNAME "A" and LASTNAME "B" this gives "A B".
				return (m_preference.FIRSTNAME + " " + m_preference.LASTNAME);
			}
		}

		/// <summary>
		/// The user last / first name
		/// </summary>
		public string UserName_LastFirst
		{
			get
			{
				// For the same values this gives "B, A".
				return (m_preference.LASTNAME + ", " + m_preference.FIRSTNAME);
			}
		}

		/// <summary>
		/// The preferences
		/// </summary>
		public PREFS PreferenceSetting
		{
			get
			{
				return this.m_preference;
			}
			set
			{
				this.m_preference = value;
			}
		}

		/// <summary>
		/// The security permissions
		/// </summary>
		public CSecurityPermissions SecurityPermissions
		{
			get
			{
				try
				{
					// A missing entry casts to null without throwing; only an entry of another
					// type reaches the catch, which also yields null.
					return ((CSecurityPermissions)this.Session["SecurityPermissions"]);
				}
				catch
				{
					return null;
				}
			}
		}

		private void DisableCache()
		{
			Response.Cache.SetExpires(System.DateTime.Now.Subtract(new System.TimeSpan(0, 0, 0, 1, 0)));
			Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
			Response.AddHeader("Pragma", "no-cache");
			Response.Cache.SetValidUntilExpires(false);
		}

		private void LoadClientScript()
		{
			// Load Client Side Script 
			CStringBuilderEx sCodeList = new CStringBuilderEx();
			sCodeList.Append("<script language=JavaScript> function MM_swapImgRestore() {");
			sCodeList.Append("var i,x,a=document.MM_sr; for(i=0;a&&i<a.length&&(x=a[i])&&x.oSrc;i++) x.src=x.oSrc;}");
			sCodeList.Append("function MM_preloadImages() \t{ var d=document; if(d.images)\t {");
			sCodeList.Append("if(!d.MM_p) d.MM_p=new Array();\tvar i,j=d.MM_p.length,a=MM_preloadImages.arguments; ");
			sCodeList.Append("for(i=0; i<a.length; i++)\tif (a[i].indexOf(\"#\")!=0){ d.MM_p[j]=new Image; d.MM_p[j++].src=a[i];}\t}}");
			sCodeList.Append("function MM_findObj(n, d) \t{ \tvar p,i,x;  if(!d) d=document; if((p=n.indexOf(\"?\"))>0&&parent.frames.length) ");
			sCodeList.Append("  {d=parent.frames[n.substring(p+1)].document; n=n.substring(0,p);}");
			sCodeList.Append("if(!(x=d[n])&&d.all) x=d.all[n]; for (i=0;!x&&i<d.forms.length;i++) x=d.forms[i][n];");
			sCodeList.Append("for(i=0;!x&&d.layers&&i<d.layers.length;i++) x=MM_findObj(n,d.layers[i].document); return x;}");
			sCodeList.Append("\tfunction MM_swapImage() {\tvar i,j=0,x,a=MM_swapImage.arguments; document.MM_sr=new Array; for(i=0;i<(a.length-2);i+=3)");
			sCodeList.Append("if ((x=MM_findObj(a[i]))!=null){document.MM_sr[j++]=x; if(!x.oSrc) x.oSrc=x.src; x.src=a[i+2];}}");

			sCodeList.Append("\n  function DisplayError() {  \n");
			sCodeList.Append(" if (typeof(window.document.forms[0].ErrorMsg) != \"undefined\") {  \n");
			sCodeList.Append(" if (window.document.forms[0].ErrorMsg.value!='') {   \n");
			sCodeList.Append(" window.alert(window.document.forms[0].ErrorMsg.value);   \n");
			sCodeList.Append(" window.document.forms[0].ErrorMsg.value=''; } } } \n");


			sCodeList.Append(" function openCalendar(sControlName) {  \n");
			sCodeList.Append(" window.document.getElementById('DateControl').value = sControlName ;   \n");
			sCodeList.Append(" var dateboxobj = document.getElementById(sControlName);   \n");
			sCodeList.Append(" if (window.document.forms[0].hidden_calendar!=null) window.document.forms[0].hidden_calendar.value = dateboxobj.value ;   \n");
			sCodeList.Append(" window.open('calendar.aspx','','width=200,height=190,left=300,top=100');}   \n");
			sCodeList.Append("</script>");

			// The key "clientScript" ensures the block is emitted once per page even if this runs
			// more than once.
			if (!this.IsClientScriptBlockRegistered("clientScript"))
			{
				RegisterClientScriptBlock("clientScript", (string)sCodeList);
			}
		}

		/// <summary>
		/// Log off the page
		/// </summary>
		public void LogOff()
		{
			try
			{
				// Any failure in logout or abandon is swallowed so the transfer below still
				// happens.
				WebSession.Logout();
				Session.Abandon();
			}
			catch(Exception)
			{
			}
			finally
			{
				// Being in finally, the transfer to the start page runs whether or not logout
				// succeeded.
				Server.Transfer("default.aspx");
			}
		}

		/// <summary>
		/// Validate the login session
		/// </summary>
		public void ValidateSession()
		{
			TRACKIT_ID lEmployeeID;
			lEmployeeID = WebSession.SessionValidate();
			// An Invalid ID covers every validation failure, since both validate paths catch all
			// exceptions and return Invalid.
			if(lEmployeeID == TRACKIT_ID.Invalid)
			{
				Session.Abandon();
				// Response.Redirect ends the response by throwing ThreadAbortException, so the
				// return after it is not normally reached.
				Response.Redirect("logout.aspx");
				return;
			}

			try
			{
				this.m_preference = Preference.GetPref(lEmployeeID);
			}
			catch(Exception ex)
			{
				// The exception text travels URL-encoded in the query string to the error page.
				Response.Redirect("error.aspx?err="+Server.UrlEncode(ex.Message));
			}

			// Reset TimeGrid datasource
			if(this.GetType().FullName!="ASP.bulktime_aspx" && Session["BulkTimeTable"]!=null)
			{
				// Any page other than the compiled bulktime page drops the cached bulk time table,
				// so bulktime starts from fresh data after another page is visited.
				Session.Remove("BulkTimeTable");
			}
		}

		/// <summary>
		/// Override Page initialization
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnInit(EventArgs e)
		{
			ValidateSession();
			DisableCache();
			LoadClientScript();

			try
			{
				// The name is the compiled page class, such as "bulktime_aspx"; pages not listed
				// pass through the default case unchecked.
				switch(this.GetType().Name)
				{
					// *** Expenses Page
					case "expenseframe_aspx":
						if(!this.SecurityPermissions.HasReadAccess(CTIPermissions.PERM_EnterExpenseReport))
						{
							Response.Redirect("welcome.aspx?error="+Server.UrlEncode("Access to the VIEW_NAME_HERE view is denied.\n Contact your manager or system administrator to access this view. ".Replace("VIEW_NAME_HERE", this.PreferenceSetting.ITEEXP)));
						}
						break;

					// *** Bulktime Page
					case "bulktime_aspx":
						if(!this.SecurityPermissions.HasReadAccess(CTIPermissions.PERM_BulkTimeEntry))
						{
							Response.Redirect("welcome.aspx?error="+Server.UrlEncode("Access to the VIEW_NAME_HERE view is denied.\n Contact your manager or system administrator to access this view. ".Replace("VIEW_NAME_HERE", "bulktime")));
						}
						break;

					// *** Estimate Page
					case "estimate_aspx":
						if(!this.SecurityPermissions.HasReadAccess(CTIPermissions.PERM_EstimateTimeEntry))
						{
							Response.Redirect("welcome.aspx?error="+Server.UrlEncode("Access to the VIEW_NAME_HERE view is denied.\n Contact your manager or system administrator to access this view. ".Replace("VIEW_NAME_HERE", "estimate")));
						}
						break;

					// *** Timer Page
					case "timerframe_aspx":
						// Timer access is denied only when both permissions lack read access.
						if(!this.SecurityPermissions.HasReadAccess(CTIPermissions.PERM_EnterPersonalTimeEntry)
							&& !this.SecurityPermissions.HasReadAccess(CTIPermissions.PERM_EnterProjectTime))
						{
							// With reject=Y the user is sent to bulk time entry instead of the
							// denial message.
							if(this.Request.QueryString["reject"] != "Y")
							{
								Response.Redirect("welcome.aspx?error="+Server.UrlEncode("Access to the VIEW_NAME_HERE view is denied.\n Contact your manager or system administrator to access this view. ".Replace("VIEW_NAME_HERE", "timer")));
							}
							else
							{
								Response.Redirect("bulktime.aspx");
							}
						}
						break;
					
					default:
						break;
				}
			}
			catch(Exception ex)
			{
				// show the error page unless the thread was aborted by a redirect
				if(ex.GetType().Name!="ThreadAbortException"){
					// Redirects inside the try throw ThreadAbortException, which lands here; the
					// name check keeps them from being replaced by this page. Other errors, such
					// as null permissions, show the access-denied page.
					Response.Redirect("error.aspx?msg="+Server.UrlEncode("<TABLE align=\"center\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\" width=\"250\"><TR >"+
						"<TD align=\"center\"><FONT face='arial' size='1' color='#000000'>Access denied.  Please ensure your security level is correct.  </FONT></TD></TR></TABLE> "));
				}
			}

			// Call Base Class
			base.OnInit (e);
		}
		
		/// <summary>
		/// Override Page unload procedure
		/// </summary>
		/// <param name="eArgs"></param>
		protected override void OnUnload(EventArgs eArgs)
		{
			// Dispose the State Info in in-process mode only
			if(AppMode == CAppMode.in_process)
			{
				// Any failure, such as a null field, is swallowed.
				try
				{
					((Privotia.TrackITAPI.CStateInfo)m_objSessionToken).Dispose();
				}
				catch
				{}
			}

			// The base unload always runs, even when the dispose above fails.
			base.OnUnload(eArgs);
		}
	} // End of WebEditionPage Class
} // End of Namespace
