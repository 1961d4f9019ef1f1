using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Text;
using System.Configuration;

using Privotia.Shared;

namespace webservicesUI 
{
	/// <summary>
	/// Application-wide state is set up here under Application keys, and per-request ordering is
	/// enforced per session; pages reach the state through the static helpers below.
	/// </summary>
	public class Global : System.Web.HttpApplication
	{

		#region kernel32.dll imports 
		/// <summary>
		/// Win32 call that writes the temp directory path into the buffer and returns its length in
		/// characters.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll")]
		public static extern int GetTempPath(int iBufferLength, StringBuilder sBuffer);
		#endregion

		public Global()
		{
			InitializeComponent();
		}	
		
		protected void Application_Start(Object sender, EventArgs e)
		{

			//<MaintenanceCD.0>
			// Read CDs
			webservicesUI.classes.CConfigReader ConfigReader = new webservicesUI.classes.CConfigReader(Server.MapPath("viewconfig"),Server.MapPath("menuconfig") );
			Application["ConfigReader"] = ConfigReader;

			//Temporary Files Folder Setting
			AppSettingsReader AppConfigReader = new AppSettingsReader();
			// Starts as the default marker. A configured value replaces it, and the marker then
			// means the system temp path is used.
			string sAppTempFilesFolder = CONSTANTS.CONFIG_VALUE_DEFAULT;
			object oAppTempFilesFolder = ConfigurationSettings.AppSettings[CONSTANTS.CONFIG_TEMPORARY_FILES_FOLDER];
			if(oAppTempFilesFolder != null)
			{
				sAppTempFilesFolder = (string) oAppTempFilesFolder;
			}
			// The setting is lower-cased before the comparison, so this only matches if the
			// constant is lower case.
			if(sAppTempFilesFolder.ToLower() == CONSTANTS.CONFIG_VALUE_DEFAULT)
			{
				//Move from the user application data directory to the local path which from a hosting standpoint makes more sense
				StringBuilder sDataPath = new StringBuilder(1000);
				// The buffer holds 1000 characters, and that is the size passed, so a longer path
				// is not written.
				GetTempPath(1000, sDataPath);
				sAppTempFilesFolder = sDataPath.ToString();
			}
			Application["TemporaryFilesFolder"] = sAppTempFilesFolder;

			// When the key is missing the string "false" is stored, so readers always get a string
			// here.
			if (ConfigurationSettings.AppSettings["RestrictDatabases"] != null)
			{
				Application["RestrictDatabases"] = ConfigurationSettings.AppSettings["RestrictDatabases"];
			}
			else
			{
				Application["RestrictDatabases"] = "false";
			}

			//initialize the data wrapper
			webservicesUI.classes.CDataWrapper.Initialize();
			
			// Runs last, after configuration. A missing script file throws out of
			// Application_Start.
			CacheJSFiles();

		} 

		/// <summary>
		/// Reads both scripts once into Application state, so pages can emit them without touching
		/// the files. GetEncoding(0) is the system default code page, and each file is taken from a
		/// single Read call.
		/// </summary>
		protected void CacheJSFiles()
		{
			//cache the client side listbox script
			System.IO.FileStream oFile = System.IO.File.OpenRead(this.Server.MapPath("js/clientsidelistbox.js"));
			int iSize = (int) oFile.Length;
			byte[] cBuffer = new byte[iSize];
			oFile.Read(cBuffer, 0, iSize);
			oFile.Close();
			System.Text.Encoding enc = System.Text.Encoding.GetEncoding(0);
			string strList = enc.GetString(cBuffer, 0, iSize);
			this.Application["ClientSideListBoxScript"] = strList;

			//cache the right click script
			oFile = System.IO.File.OpenRead(this.Server.MapPath("js/rightclick.js"));
			iSize = (int)oFile.Length;
			cBuffer = new byte[iSize];
			oFile.Read(cBuffer, 0, iSize);

			oFile.Close();
			enc = System.Text.Encoding.GetEncoding(0);
			strList = enc.GetString(cBuffer, 0, iSize);
			this.Application["NoRightClickCode"] = strList;
		}
			
		protected void Session_Start(Object sender, EventArgs e)
		{
			//Init Cookie
			webservicesUI.classes.CCookieManager.CreateCookieManager("NORLERASessionCookie", DateTime.MinValue);
			webservicesUI.classes.CUserPrefCookie.Initialize();
				
		} 

		// Mono: its InProc session store takes a session out of the cache and puts it back when a request releases it; a request of the
		// same session that looks it up in between gets a new empty session and writes it over the real one. The requests of one session
		// (the frames, the toolbar's reloads) therefore run one at a time, from their start to their end, keyed by the session cookie.
		static System.Collections.Concurrent.ConcurrentDictionary<string, System.Threading.SemaphoreSlim> m_dSessionRequests = new System.Collections.Concurrent.ConcurrentDictionary<string, System.Threading.SemaphoreSlim>();

		/// <summary>
		/// Requests without the session cookie, such as the first one of a session, are not
		/// serialized. An entry is kept for every session id seen.
		/// </summary>
		protected void Application_BeginRequest(Object sender, EventArgs e)
		{
			HttpCookie oSessionCookie = Request.Cookies["ASP.NET_SessionId"];
			if (oSessionCookie != null)
			{
				// A count of 1 lets one request of the session run at a time. Concurrent GetOrAdd
				// calls all get the one stored semaphore.
				System.Threading.SemaphoreSlim oSessionRequest = m_dSessionRequests.GetOrAdd(oSessionCookie.Value, sID => new System.Threading.SemaphoreSlim(1));
				oSessionRequest.Wait();
				// Kept in Context.Items so EndRequest releases the same semaphore this request
				// waited on.
				Context.Items["SessionRequest"] = oSessionRequest;
			}
		} 

		protected void Application_EndRequest(Object sender, EventArgs e)
		{
			// Mono: a Response.Redirect caught by nested catch blocks (a form's tab change, a failed record load) can end the request with the
			// thread's abort still requested, which then breaks the next request served on that thread (its session is lost).
			if ((System.Threading.Thread.CurrentThread.ThreadState & System.Threading.ThreadState.AbortRequested) != 0)
				System.Threading.Thread.ResetAbort();
			// Null when BeginRequest saw no session cookie, so there is nothing to release.
			System.Threading.SemaphoreSlim oSessionRequest = (System.Threading.SemaphoreSlim)Context.Items["SessionRequest"];
			if (oSessionRequest != null)
				oSessionRequest.Release();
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
		/// <summary>
		/// Gets the security object for the user
		/// </summary>
		public static webservicesUI.classes.CEmployeeSecurity GetSecurity()
		{
			webservicesUI.classes.CEmployeeSecurity vcSecurity;

			// Null when the session holds no "Security" entry.
			vcSecurity = (webservicesUI.classes.CEmployeeSecurity)HttpContext.Current.Session["Security"];
			return vcSecurity;
		}

		public static string GetCurrentIDCookie()
		{
			// Throws if the request has no currID cookie.
			return HttpContext.Current.Request.Cookies["currID"].Value;
		}
		/// <summary>
		/// get a view config by the name of the view
		/// </summary>
		public static webservicesUI.classes.CConfigReader.CViewConfig GetViewConfig(string sViewName)
		{
			return (webservicesUI.classes.CConfigReader.CViewConfig)
				((webservicesUI.classes.CConfigReader)HttpContext.Current.Application["ConfigReader"]).View[sViewName];
		}
		/// <summary>
		/// get the view config of whatever we are currently viewing (from the query string - view name)
		/// </summary>
		public static webservicesUI.classes.CConfigReader.CViewConfig GetViewConfig()
		{
			// The view is chosen by the currView query string. A missing or unknown name gives no
			// config.
			return (webservicesUI.classes.CConfigReader.CViewConfig)
				((webservicesUI.classes.CConfigReader)HttpContext.Current.Application["ConfigReader"]).View[HttpContext.Current.Request.QueryString["currView"]];
		}

		/// <summary>
		/// Gets the employeeid of the user.
		/// </summary>
		/// <returns>employee id</returns>
		public static TRACKIT_ID GetEmployeeID()
		{
			// The unboxing cast throws when the session holds no EmployeeID.
			return (TRACKIT_ID) HttpContext.Current.Session["EmployeeID"];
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
