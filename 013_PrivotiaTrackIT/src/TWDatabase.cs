using System;
using System.Data.OleDb;
using System.Xml;
using System.Web;
using System.Web.SessionState;
using System.Web.Services;
using OMA = Privotia.OLEMessagingAPI;
using TrackITAPI = Privotia.TrackITAPI;
using WSAPI = Privotia.TrackIT.TrackITComponent.WSAPI;
using Privotia.TrackIT.API.Exceptions;

using Privotia.Shared;

namespace Privotia.TrackIT
{
	/// <summary>
	/// Summary description for TWDatabase.
	/// </summary>
	public sealed class TWDatabase
	{
		/// <summary>
		/// Private constructor, protects us from other class instantiating this class.
		/// </summary>
		private TWDatabase() {}

		/// <summary>
		/// Get the appmode from session state
		/// </summary>
		/// <returns>The appmode</returns>
		public static CAppMode GetAppMode()
		{
			// Outside a web request there is no application state, so the mode falls back to
			// in_process.
			if((HttpContext.Current != null))
			{
				HttpApplicationState state = HttpContext.Current.Application;
				// Only a stored boxed int equal to web_service matches. A missing key or a value
				// of any other type yields in_process.
				if(state["AppMode"]!=null && state["AppMode"].Equals((int)CAppMode.web_service))
					return(CAppMode.web_service);
			}
			return(CAppMode.in_process);		
		}

		/// <summary>
		/// Get the stateInfo
		/// </summary>
		/// <returns>The state info</returns>
		public static TrackITAPI.CStateInfo GetStateInfo()
		{
			// Stays null outside a request or when the session has no StateInfo entry.
			TrackITAPI.CStateInfo stateInfo = null;

			if(HttpContext.Current != null)
			{
				stateInfo = (TrackITAPI.CStateInfo)HttpContext.Current.Session["StateInfo"];
			}
			return(stateInfo);
		}

		/// <summary>
		/// Get the sessiontoken for app ip mode
		/// </summary>
		/// <returns>sessionToken</returns>
		public static string GetSessionToken_IP()
		{
			// Needs a current request with session state. The in_process login stores a string
			// under SessionToken.
			HttpSessionState sessionState = HttpContext.Current.Session;
			return((string)sessionState["SessionToken"]);
		}

		/// <summary>
		/// Get the sessiontoken for app ws mode
		/// </summary>
		/// <returns>sessionToken</returns>
		public static WSAPI.SessionToken GetSessionToken_WS()
		{
			HttpSessionState sessionState = HttpContext.Current.Session;
			// In web_service mode the same key holds a WSAPI.SessionToken object, so this cast
			// only fits a session created by WSLogin.
			WSAPI.SessionToken sessionToken = (WSAPI.SessionToken)sessionState["SessionToken"];
			return(sessionToken);
		}

		/// <summary>
		/// Get the sessiontoken
		/// </summary>
		/// <returns></returns>
		public static object GetSessionToken()
		{
			// SessionToken is shared by both modes, and the mode decides which type is read back.
			if(TWDatabase.GetAppMode() == Privotia.TrackIT.CAppMode.web_service)
			{
				return TWDatabase.GetSessionToken_WS();
			}
			else
			{
				return TWDatabase.GetSessionToken_IP();
			}
		}

		/// <summary>
		/// API Object
		/// </summary>
		/// <returns>The API object, or null</returns>
		public static Privotia.TrackIT.TrackITComponent.WSAPI.API GetAPI()
		{
			HttpSessionState sessionState = HttpContext.Current.Session;

			// Returns null when there is no session or no stored ConnectionInfo.
			if(sessionState == null) 
				return(null);
			
			Privotia.TrackIT.TrackITComponent.WSAPI.CConnectionInfo connectionInfo = (Privotia.TrackIT.TrackITComponent.WSAPI.CConnectionInfo)sessionState["ConnectionInfo"];
			if(connectionInfo == null) 
				return(null);

			// A new API object is built on every call from the stored connection info.
			Privotia.TrackIT.TrackITComponent.WSAPI.API Api = new Privotia.TrackIT.TrackITComponent.WSAPI.API(connectionInfo);

			if(Api == null) 
				return(null);

			return(Api);
		}

		/// <summary>
		/// Open a connection and get stateInfo
		/// </summary>
		/// <returns>stateInfo</returns>
		public static TrackITAPI.CStateInfo GetStateInfoOpenConnection()
		{
			HttpSessionState sessionState = HttpContext.Current.Session;

			// Returns null unless the session, the connection info and a string token are all
			// present.
			if(sessionState==null) return(null);

			TrackITAPI.CConnectionInfo cnnInfo = (TrackITAPI.CConnectionInfo)sessionState["ConnectionInfo"];
			if(cnnInfo == null) return(null);

			string sessionToken = (string)sessionState["SessionToken"];
			if(sessionToken == null) return(null);

			TrackITAPI.CNorleraConnection ipJIT_DoVDBConnection = new TrackITAPI.CNorleraConnection(cnnInfo);

			// The connection is opened only for building the state info and is closed again before
			// returning.
			ipJIT_DoVDBConnection.Open(); 
			
			TrackITAPI.CStateInfo stateInfo = new TrackITAPI.CStateInfo(ipJIT_DoVDBConnection, sessionToken);

			ipJIT_DoVDBConnection.Close();
			
			return(stateInfo);
		}

		/// <summary>
		/// Close the connection
		/// </summary>
		public static void GetStateInfoCloseConnection()
		{
		}

		/// <summary>
		/// Get if validate origin
		/// </summary>
		/// <returns>true/false</returns>
		public static bool IfValidateOrigin()
		{
			// Origin validation defaults to on when there is no request or no ValidateOrigin
			// setting.
			bool bValidateIP = true;

			if(HttpContext.Current==null) return(bValidateIP);

			HttpApplicationState state = HttpContext.Current.Application;

			if(state["ValidateOrigin"]!=null)
			{
				// The setting is stored as text and must read "true" or "false", in any case.
				// Other text makes bool.Parse throw.
				bValidateIP = bool.Parse((string)state["ValidateOrigin"]);
			}
			return(bValidateIP);
		}

		/// <summary>
		/// Get XmlReaer for given query string
		/// </summary>
		/// <param name="sql">query string</param>
		/// <returns>CNorleraXmlTextReader</returns>
		public static CNorleraXmlTextReader GetDataToReader(string sql)
		{
			CNorleraXmlTextReader dtReader = null;

			// web_service mode revalidates the session and fetches the result as an XML document.
			// in_process mode hands the SQL straight to the reader.
			if(TWDatabase.GetAppMode() == Privotia.TrackIT.CAppMode.web_service)
			{
				WSAPI.API Api = TWDatabase.GetAPI();
				WSAPI.SessionToken sToken = (WSAPI.SessionToken)TWDatabase.GetSessionToken();
				Api.SessionValidate(sToken);

				dtReader = CommonFunction.GetXmlReaderForDocument(Api.DBGetTableDataFromSQL_IP(sToken, sql));
			}
			else
			{
				dtReader = new CNorleraXmlTextReader(sql);
			}

			return(dtReader);
		}

		/// <summary>
		/// Build a list item
		/// </summary>
		/// <param name="dr"></param>
		/// <returns></returns>
		public static ListParameters BuildListItem(CNorleraXmlTextReader dr)
		{
			// SELECTED and ACTIVE are optional and default to false when absent. SUBSTRING becomes
			// the title.
			if(dr==null)
				return null;

			int iID = dr.GetIntAttribute("ID");
			string sValue = dr.GetAttribute("VALUE");
			bool bIsSelected = false;

			if(dr.GetAttribute("SELECTED") != null)
			{
				bIsSelected = dr.GetBooleanAttribute("SELECTED");
			}
			string sTitle = dr.GetAttribute("SUBSTRING");
			bool bIsActive = false;
			
			if(dr.GetAttribute("ACTIVE") != null)
			{
				bIsActive = dr.GetBooleanAttribute("ACTIVE");
			}
						
			return(new ListParameters(iID, sValue, bIsSelected, sTitle, bIsActive));
		}

		/// <summary>
		/// Get XmlReader for given query string with integer timeout
		/// </summary>
		/// <param name="sql">query string</param>
		/// <param name="timeout">integer timeout</param>
		/// <returns>CNorleraXmlTextReader</returns>
		public static CNorleraXmlTextReader GetDataToReader(string sql, int timeout)
		{
			CNorleraXmlTextReader dtReader = null;

			if(TWDatabase.GetAppMode() == Privotia.TrackIT.CAppMode.web_service)
			{
				 WSAPI.API Api = TWDatabase.GetAPI();
				 WSAPI.SessionToken sToken = (WSAPI.SessionToken)TWDatabase.GetSessionToken();
				 Api.SessionValidate(sToken);
				 dtReader = CommonFunction.GetXmlReaderForDocument(Api.DBGetTableDataFromSQL_IP(sToken, sql));
			}
			else
			{
				dtReader = new CNorleraXmlTextReader(sql);
			}

			return(dtReader);
		}
	}
}
