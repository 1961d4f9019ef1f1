using System.Web;
using System;
using System.Web.Services;
using System.Xml.XPath;
using System.Data.OleDb;
using TrackITAPI = Privotia.TrackITAPI;

using Privotia.Shared;
using System.ComponentModel;

namespace Privotia.TrackIT.TrackITComponent
{
	/// <summary>
	/// Summary description for WebSession
	/// </summary>
	public class WebSession : System.ComponentModel.Component
	{
		/// <summary>
		/// The client identifier passed with every login, in both modes.
		/// </summary>
		public static string CLIENT_TET_WEB = CONSTANTS.CLIENT_TET_WEB;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="WebSession"/> class.
		/// </summary>
		/// <param name="container"></param>
		public WebSession(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="WebSession"/> class.
		/// </summary>
		public WebSession()
		{
			///
			/// This call is required by the Component Designer.
			///
			InitializeComponent();
		}

		///
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		///
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		/// <summary>
		/// Gets a string passwords or given user.
		/// </summary>
		/// <param name="iUserID">User ID.</param>
		/// <returns>The string password</returns>
		public static string GetPWDForUser(TRACKIT_ID iUserID)
		{
			string sSQL = "SELECT [PASSWORD] FROM EMPLOYEE WHERE [ID]=" + iUserID.ToString();
			CNorleraXmlTextReader rReader = TWDatabase.GetDataToReader(sSQL);
			string sPassword = rReader.GetAttribute("PASSWORD");
			if(rReader != null) {rReader.Close();}
			return(sPassword);
		}

		/// <summary>
		/// Log in
		/// </summary>
		/// <param name="sUser">User name</param>
		/// <param name="sPwd">Password</param>
		/// <param name="sConnectionString">Connection string</param>
		/// <returns>Session ID</returns>
		public static string Login(string sUser, string sPwd, string[] sConnectionString)
		{
			// Both paths return the session ID. A failed web_service login returns "", while
			// in_process throws instead.
			if(TWDatabase.GetAppMode() == Privotia.TrackIT.CAppMode.web_service)
			{
				return(WSLogin(sUser, sPwd, sConnectionString));
			}
			else
			{
				return(IPLogin(sUser, sPwd, sConnectionString));
			}
		}

		/// <summary>
		/// Log in if App mode = in_process.
		/// </summary>
		/// <param name="sUser">User name</param>
		/// <param name="sPwd">Password</param>
		/// <param name="sConnectionString">Connection string</param>
		/// <returns>Session ID</returns>
		private static string IPLogin(string sUser, string sPwd, string[] sConnectionString)
		{
			string sSession = "";
			Privotia.TrackITAPI.CConnectionInfo connectionInfo = new Privotia.TrackITAPI.CConnectionInfo();
			// The array must hold at least four entries in this order: server, database, SQL user,
			// SQL password.
			connectionInfo.SQLServer = sConnectionString[0];
			connectionInfo.DatabaseName = sConnectionString[1];
			connectionInfo.SQLUserID = sConnectionString[2];
			connectionInfo.SQLPassword = sConnectionString[3];

			sSession = TrackITAPI.CTISession.Login(sUser, sPwd, HttpContext.Current.Request.UserHostAddress, WebSession.CLIENT_TET_WEB, connectionInfo);

			// An empty ID from CTISession.Login means failure. The message does not say which
			// check failed.
			if(sSession=="")
			{
				throw(new Exception("The user id or password you have supplied is incorrect, the specified web service is invalid or access to Track-IT web edition is denied. Please try again."));
			}

			TrackITAPI.CNorleraConnection conn = new TrackITAPI.CNorleraConnection(connectionInfo);
			conn.Open();
			TrackITAPI.CStateInfo sInfo = new TrackITAPI.CStateInfo(conn, sSession);
			conn.Close();

			// Stored only after a successful login. TWDatabase reads these keys back on later
			// requests.
			HttpContext.Current.Session["ConnectionInfo"] = connectionInfo;
			HttpContext.Current.Session["SessionToken"] = sSession;

			return sSession;
		}


		/// <summary>
		/// Log in if app mode = web_service
		/// </summary>
		/// <param name="sUser">User name</param>
		/// <param name="sPwd">Password</param>
		/// <param name="sConnectionString">Connection string</param>
		/// <returns>The session ID</returns>
		private static string WSLogin(string sUser, string sPwd, string[] sConnectionString)
		{
			WSAPI.API Api = TWDatabase.GetAPI();
			if(Api==null)
			{
				return "";
			}
			Privotia.TrackIT.TrackITComponent.WSAPI.CConnectionInfo connectionInfo = new Privotia.TrackIT.TrackITComponent.WSAPI.CConnectionInfo();
			connectionInfo.SQLServer = sConnectionString[0];
			connectionInfo.DatabaseName = sConnectionString[1];
			connectionInfo.SQLUserID = sConnectionString[2];
			connectionInfo.SQLPassword = sConnectionString[3];

			Privotia.TrackIT.TrackITComponent.WSAPI.SessionToken sToken;
			sToken = Api.SessionLogin(connectionInfo, sUser, sPwd, WebSession.CLIENT_TET_WEB);

			if(sToken==null)
			{
				return "";
			}

			// In this mode a token object, not a string, is stored under SessionToken.
			HttpContext.Current.Session["ConnectionInfo"] = connectionInfo;
			HttpContext.Current.Session["SessionToken"] = sToken;

			if(sToken==null)
			{
				return "";
			}
			else
			{
				return sToken.SessionID;
			}
		}

		/// <summary>
		/// Validate the session
		/// </summary>
		/// <returns>The session ID</returns>
		public static TRACKIT_ID SessionValidate()
		{
			TWDatabase.IfValidateOrigin();

			if(TWDatabase.GetAppMode() == Privotia.TrackIT.CAppMode.web_service)
			{
				return(SessionValidateWS());
			}
			else
			{
				return(SessionValidateIP());
			}
		}

		/// <summary>
		/// Validate the session if app mode = in_process
		/// </summary>
		/// <returns>The session ID</returns>
		private static TRACKIT_ID SessionValidateIP()
		{
			// Any failure maps to TRACKIT_ID.Invalid, including a missing session, connection info
			// or token, which leaves sInfo null. The connection is closed in every case.
			Privotia.TrackITAPI.CStateInfo sInfo = null;
			try
			{
				sInfo = TWDatabase.GetStateInfoOpenConnection();

				bool bValidateIP=TWDatabase.IfValidateOrigin();

				// The token string, the client host address and the ValidateOrigin flag all go to
				// CTISession.Validate.
				TrackITAPI.CTISession.Validate(TWDatabase.GetSessionToken().ToString(), HttpContext.Current.Request.UserHostAddress, bValidateIP, sInfo);

				return(sInfo.EmployeeID);

			}
			catch
			{
				return(TRACKIT_ID.Invalid);
			}
			finally
			{
				if((sInfo!=null) && (sInfo.Connection!=null)){sInfo.Connection.Close();}
			}
		}

		/// <summary>
		/// Validate the session if app mode = web_service
		/// </summary>
		/// <returns>The session ID</returns>
		private static TRACKIT_ID SessionValidateWS()
		{
			WSAPI.API Api = TWDatabase.GetAPI();
			WSAPI.SessionToken sToken = (WSAPI.SessionToken)TWDatabase.GetSessionToken();
			try
			{
				// Any exception in this block, including one from a null API, yields
				// TRACKIT_ID.Invalid.
				Api.SessionValidate(sToken);
				
				string sEmployeeID = Api.SessionGetEmployeeIDFromSessionID(sToken);

				CNorleraXmlTextReader rReader = CommonFunction.GetXmlReaderForDocument(sEmployeeID);
				TRACKIT_ID empID = TRACKIT_ID.Invalid;
				try
				{
					// Advances to the first node named ID. If there is none, the loop stops at the
					// end of input.
					while(rReader.Name != "ID")
					{
						if (!rReader.Read()) break;
					}
					empID = TRACKIT_ID.Parse(rReader.ReadInnerXml());
				}
				finally
				{
					// The reader is closed even when parsing throws.
					if(rReader != null) {rReader.Close();}
				}
				return(empID);
			}
			catch
			{
				return(TRACKIT_ID.Invalid);
			}
		}

		/// <summary>
		/// Log out
		/// </summary>
		public static void Logout()
		{
			if(TWDatabase.GetAppMode() == Privotia.TrackIT.CAppMode.web_service)
			{
				WSLogout();
			}
			else
			{
				IPLogout();
			}
		}

		/// <summary>
		/// Log out if app mode is in_process
		/// </summary>
		private static void IPLogout()
		{
			// Errors are swallowed. The finally block always removes StateInfo and SessionToken,
			// but ConnectionInfo stays in the session.
			TrackITAPI.CStateInfo info = null;
			try
			{
				info = TWDatabase.GetStateInfoOpenConnection();
				TrackITAPI.CTISession.Logout(TWDatabase.GetSessionToken().ToString(), info);
			}
			catch
			{}
			finally
			{
				if((info!=null) && (info.Connection!=null)){info.Connection.Close();}
				HttpContext.Current.Session.Remove("StateInfo");
				HttpContext.Current.Session.Remove("SessionToken");
			}
		}

		/// <summary>
		/// Log out if app mode it web_service
		/// </summary>
		private static void WSLogout()
		{
			// There is no catch here, so a failing SessionLogout propagates after the keys are
			// removed. LogOff swallows it.
			try
			{
				WSAPI.API Api = TWDatabase.GetAPI();
				WSAPI.SessionToken sToken = (WSAPI.SessionToken)TWDatabase.GetSessionToken();
				Api.SessionLogout(sToken);
			}
			finally
			{
				HttpContext.Current.Session.Remove("ConnectionInfo");
				HttpContext.Current.Session.Remove("SessionToken");
			}
		}
	} // End of WebSession Class
} // End of Namespace
