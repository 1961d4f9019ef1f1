using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Web.Services;
using System.Xml;
using Privotia.Shared;
using Privotia.TrackITAPI;

namespace Privotia.TrackITWSAPI
{
	/// <summary>
	/// The API's SOAP service, which the sites call through the proxy TrackITComponent.WSAPI.API
	/// when their appSettings Mode is "webservices". Each operation does what the sites' in-process
	/// branch does. A session token carries the API's encrypted session id; the connection that
	/// the session was opened on is kept here under that id, and each call opens and closes it.
	/// </summary>
	[WebService(Namespace = "http://www.privotia.com/TrackITWSAPI")]
	public class API : WebService
	{
		static readonly Hashtable m_hshMethods = CAPISupport.LoadWebMethods();
		static readonly Hashtable m_hshConnections = Hashtable.Synchronized(new Hashtable());

		[WebMethod]
		public SessionToken SessionLogin(CConnectionInfo ciConnInfo, string sUserID, string sPassword, string sClientType)
		{
			return Call(() => {
				string sSessionID = CTISession.Login(sUserID, sPassword, Context.Request.UserHostAddress, sClientType, ciConnInfo);
				if (sSessionID == "") return null;
				m_hshConnections[sSessionID] = ciConnInfo;
				return new SessionToken { SessionID = sSessionID };
			});
		}

		[WebMethod]
		public void SessionLogout(SessionToken stToken)
		{
			Run(stToken, true, siState => { CTISession.Logout(stToken.SessionID, siState); m_hshConnections.Remove(stToken.SessionID); return ""; });
		}

		[WebMethod]
		public void SessionValidate(SessionToken stToken)
		{
			Run(stToken, false, siState => { CTISession.Validate(stToken.SessionID, Context.Request.UserHostAddress, true, siState); return ""; });
		}

		[WebMethod]
		public string SessionGetEmployeeIDFromSessionID(SessionToken stToken)
		{
			return Run(stToken, true, siState => "<ID>" + siState.EmployeeID + "</ID>");
		}

		[WebMethod]
		public string ReportExportPDF(string sXml, SessionToken stToken)
		{
			return Run(stToken, true, siState => CReport.ExportPDF(sXml, Path.GetTempPath(), (CConnectionInfo)m_hshConnections[stToken.SessionID], siState));
		}

		/// <summary>
		/// Runs the SQL of a query request (&lt;Query:QUERY SQL=".." CHUNKNUMBER=".." .../&gt;), in a
		/// transaction when it comes as a chunk (CHUNKNUMBER other than -1); returns its RESULTS.
		/// </summary>
		[WebMethod]
		public string DatabaseExecuteQuery(string sXml, SessionToken stToken)
		{
			XmlDocument xdQuery = new XmlDocument();
			xdQuery.LoadXml(sXml);
			bool bTransacted = xdQuery.DocumentElement.GetAttribute("CHUNKNUMBER") != "-1";
			return Run(stToken, true, siState => Transacted(bTransacted, siState, () => siState.Connection.ExecuteXML(xdQuery.DocumentElement.GetAttribute("SQL"))));
		}

		[WebMethod]
		public string DatabaseInitialize(CConnectionInfo ciConnInfo, string sVersion)
		{
			return Call(() => CDatabase.Initialize(Server.MapPath(CONSTANTS.REPORT_TEMPLATE_FILENAME), ciConnInfo, sVersion));
		}

		[WebMethod]
		public string EmployeeCreateAdmin(string sXml, CConnectionInfo ciConnInfo)
		{
			return Call(() => CEmployee.CreateAdmin(sXml, ciConnInfo));
		}

		[WebMethod]
		public string DatabaseUpgrade(CConnectionInfo ciConnInfo)
		{
			return Call(() => CDatabase.Upgrade(ciConnInfo));
		}

		[WebMethod]
		public string DatabaseRegister(string sCompanyKey, string sRegistrationKey, CConnectionInfo ciConnInfo)
		{
			return Call(() => CDatabase.Register(sCompanyKey, sRegistrationKey, ciConnInfo));
		}

		[WebMethod]
		public DataSet DatabaseGetTableSchema(string sTable, SessionToken stToken)
		{
			return Run(stToken, true, siState => CDatabase.GetTableSchema(sTable, siState));
		}

		/// <summary>
		/// Calls an entry of the API's method table by name, in a transaction when it is marked so.
		/// </summary>
		[WebMethod]
		public string MethodInvoke(string sMethodName, string sXml, SessionToken stToken)
		{
			CStandardMethod smMethod = (CStandardMethod)m_hshMethods[sMethodName ?? ""];
			return Run(stToken, true, siState => {
				if (smMethod == null) throw new CTIAPIException(CTIResource.GetString("IDS_ERROR_WEB_METHOD_NOT_AVAILABLE"));
				return Transacted(smMethod.Transacted, siState, () => smMethod.StandardMethod(sXml, siState));
			});
		}

		static string Transacted(bool bTransacted, CStateInfo siState, Func<string> fnCall)
		{
			if (bTransacted) siState.Connection.BeginTransaction();
			try
			{
				string sResult = fnCall();
				if (bTransacted) siState.Connection.CommitTransaction();
				return sResult;
			}
			catch
			{
				if (bTransacted) siState.Connection.RollbackTransaction();
				throw;
			}
		}

		/// <summary>
		/// Calls fnCall with a state on the token's connection: of the signed-in employee
		/// (bSignedIn), or bare, as CTISession.Validate takes it.
		/// </summary>
		static T Run<T>(SessionToken stToken, bool bSignedIn, Func<CStateInfo, T> fnCall)
		{
			return Call(() => {
				CConnectionInfo ciConnInfo = stToken == null ? null : (CConnectionInfo)m_hshConnections[stToken.SessionID ?? ""];
				if (ciConnInfo == null) throw new CTIAPIException(CTIResource.GetString("IDS_AUDIT_INVALID_SESSION"), ReturnCode.AUDIT_INVALID_SESSION);
				CNorleraConnection conTI = new CNorleraConnection(ciConnInfo);
				conTI.Open();
				try
				{
					return fnCall(bSignedIn ? new CStateInfo(conTI, stToken.SessionID) : new CStateInfo(conTI));
				}
				finally
				{
					conTI.Close();
				}
			});
		}

		/// <summary>
		/// API errors go back as SOAP faults with their message and code (detail CODE).
		/// </summary>
		static T Call<T>(Func<T> fnCall)
		{
			try
			{
				return fnCall();
			}
			catch (CTIAPIException xError)
			{
				CSoapExceptionHelper.Throw(xError.ErrorCode, xError.Message);
				throw;
			}
		}
	}
}
