/*
 * Issues, checks and ends login sessions that are stored as rows in the SESSION table. Login
 * decrypts the credentials it is given, looks for a matching employee among those allowed for the
 * client type, inserts a GUID session row and returns that GUID encrypted. Validate takes the
 * encrypted ID back, loads the session with its employee into the shared CStateInfo, applies the
 * origin and 24-hour inactivity rules, and then refreshes the last-access time. Logout deletes the
 * row. SessionToken only carries a session ID string.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Privotia.Shared;

namespace Privotia.TrackITAPI
{
	public class CTISession
	{
		public CTISession()
		{
		}

		/// <summary>
		/// Opens its own connection for the overload below and closes it once the result is back.
		/// </summary>
		public static string Login(string sUserID, string sPassword, string sOrigin, string sClientType, CConnectionInfo ciConnInfo)
		{
			CNorleraConnection conTI = new CNorleraConnection(ciConnInfo);
			conTI.Open();
			string sResult = Login(sUserID, sPassword, sOrigin, sClientType, conTI);
			conTI.Close();
			return sResult;
		}
		
		public static string Login(string sUserID, string sPassword, string sOrigin, string sClientType, CNorleraConnection conTI)
		{
			// Both the given credentials and the stored ones are decrypted, so the match is made
			// on decrypted text.
			string sEncUserID = CEncryption.Decrypt(sUserID);
			string sEncPassword = CEncryption.Decrypt(sPassword);

			string sEncTIUserID, sEncTIPassword;
			CStringBuilderSQL sbSoftwareList = new CStringBuilderSQL();
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			TRACKIT_ID idTIID = (TRACKIT_ID)(-1L);

			// The client type decides which SOFTWARE values may log in: TET clients accept rows
			// marked TET or both, and PRO, API and tool clients accept rows marked PRO or both.
			if (sClientType == CONSTANTS.CLIENT_TET_LIGHT ||
				sClientType == CONSTANTS.CLIENT_TET_WEB ||
				sClientType == CONSTANTS.CLIENT_TET_PUNCH_CLOCK)
			{
				sbSoftwareList.Append("(SOFTWARE='", CONSTANTS.SOFTWARE_BOTH);
				sbSoftwareList.Append("' OR SOFTWARE='", CONSTANTS.SOFTWARE_TET);
				sbSoftwareList.Append("')");
			}
			else if (sClientType == CONSTANTS.CLIENT_PRO ||
					 sClientType == CONSTANTS.CLIENT_PRO_WEB ||
					 sClientType == CONSTANTS.CLIENT_API ||
					 sClientType == CONSTANTS.CLIENT_OTHER_TOOLS)
			{
				sbSoftwareList.Append("(SOFTWARE='", CONSTANTS.SOFTWARE_BOTH);
				sbSoftwareList.Append("' OR SOFTWARE='", CONSTANTS.SOFTWARE_PRO);
				sbSoftwareList.Append("')");
			}

			// Rows with an ID below 100 are never considered.
			sbSql.Append("SELECT ID, USERID, PASSWORD FROM EMPLOYEE WHERE ID>=100 AND ");
			sbSql.Append((string)sbSoftwareList);

			CNorleraDataReader drTI = conTI.ExecuteReader((string)sbSql);

			// The first row in reader order that matches wins. A row whose stored user ID or
			// password decrypts to an empty string never matches.
			while (drTI.Read())
			{
				sEncTIUserID = CEncryption.Decrypt(drTI.GetString("USERID"));
				sEncTIPassword = CEncryption.Decrypt(drTI.GetString("PASSWORD"));

				if (sEncTIUserID != "" && sEncTIPassword != "" && sEncUserID == sEncTIUserID && sEncPassword == sEncTIPassword)
				{
					idTIID = drTI.GetID("ID");
					break;
				}
			}
			drTI.Close();

			// -1 is the only "no match" marker, so a failed login returns an empty string instead
			// of throwing.
			if ((long)idTIID == -1L)
				return "";

			Guid gNewSessionID = Guid.NewGuid();

			string sNewSessionID = gNewSessionID.ToString();
			CStateInfo siState = new CStateInfo(conTI, idTIID);

			//Insert new session ID to SESSION table
			CStringBuilderSQL sbInsertSQL = new CStringBuilderSQL();
			sbInsertSQL.Append("INSERT INTO SESSION VALUES ('", sNewSessionID);
			sbInsertSQL.Append("',", (long)idTIID);
			sbInsertSQL.Append(",'", DateTime.Now.ToString(CONSTANTS.SQL_DATE_TIME_FORMAT));
			sbInsertSQL.Append("','", sOrigin);
			sbInsertSQL.Append("',0);");

			// The audit SQL is appended to the same batch, so the insert and its audit entry run
			// in one call. This only happens at the Complete audit level or higher.
			if (siState.AuditLevel >= AuditLevel.Complete)
			{
				CAuditTrail.BuildSqlForAddAudit("Session", idTIID.ToString(),
					string.Format(CTIResource.GetString("IDS_AUDIT_LOGIN"), sClientType, sNewSessionID), sbInsertSQL, siState);
			}
			conTI.ExecuteNonQuery((string)sbInsertSQL);

			// Callers hold only this encrypted form, and Validate and Logout decrypt it again.
			return CEncryption.Encrypt(sNewSessionID);
		}

		public static void Logout(string sSessionID, CStateInfo siState)
		{
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			// Expects the encrypted ID that Login returned.
			string sDecSessionID = CEncryption.Decrypt(sSessionID);
			sbSql.Append("DELETE FROM SESSION WHERE ID='", sDecSessionID);
			sbSql.Append("';");

			if (siState.AuditLevel >= AuditLevel.Complete)
			{
				CAuditTrail.BuildSqlForAddAudit("Session", siState.EmployeeID.ToString(),
					string.Format(CTIResource.GetString("IDS_AUDIT_LOGOUT"), sDecSessionID), sbSql, siState);
			}
			siState.Connection.ExecuteNonQuery((string)sbSql);
		}

		public static void Validate(string sSessionID, string sOrigin, bool bValidateOrigin, CStateInfo siState)
		{
			CNorleraConnection conTI = siState.Connection;
			// AUDLEVEL comes from PREFS, which is joined with no condition, and only the first row
			// is read. Quotes in the decrypted ID are doubled, and a null decrypt becomes an empty
			// string.
			CNorleraDataReader drTI =
				conTI.ExecuteReader("SELECT SESSION.ORIGIN,SESSION.ERROR,SESSION.LASACC,EMPLOYEE.ID AS EMPID, RTRIM(EMPLOYEE.[LAST]) + ', ' + RTRIM(EMPLOYEE.[FIRST]) AS EMPNAME, AUDLEVEL FROM SESSION,EMPLOYEE,PREFS WHERE EMPLOYEE.ID=SESSION.EMPLOYEE AND SESSION.ID='" + (CEncryption.Decrypt(sSessionID) ?? "").Replace("'", "''") + "'");
			string sDecSessionID = CEncryption.Decrypt(sSessionID);
			if (drTI.Read())
			{
				// The state is filled before the origin check so that later audit entries carry
				// this employee.
				siState.EmployeeID = (TRACKIT_ID)drTI.GetLong("EMPID");
				siState.EmployeeName = drTI.GetString("EMPNAME");
				siState.AuditLevel = (AuditLevel)drTI.GetInt("AUDLEVEL");
				int iError = drTI.GetInt("ERROR");
				string sOriginTI = drTI.GetString("ORIGIN");
				DateTime dtLastAccess = drTI.GetDate("LASACC");
				drTI.Close();

				if (sOriginTI != sOrigin)
				{
					if (bValidateOrigin)
					{
						// Update error flag on session table
						CStringBuilderSQL sbSql = new CStringBuilderSQL();
						// On each origin mismatch ERROR goes up by one, for example 0 to 1 and
						// then 1 to 2. On the next mismatch, with ERROR already 2, the session is
						// logged out instead. Either way the audit entry is written and the call
						// throws.
						if (iError == 2)
						{	
							CTISession.Logout(sSessionID, siState);
						}
						else
						{
							sbSql.Append("UPDATE SESSION SET ERROR=(SELECT ERROR FROM SESSION WHERE ID='", sDecSessionID);
							sbSql.Append("') + 1 WHERE ID='", sDecSessionID);
							sbSql.Append("';");
						}
						CAuditTrail.BuildSqlForAddAudit("Session", siState.EmployeeID.ToString(), 
							CTIResource.GetString("IDS_AUDIT_SESSION_HACK"), sbSql, siState);
						conTI.ExecuteNonQuery((string)sbSql);
                        throw new CTIAPIException(CTIResource.GetString("IDS_AUDIT_INVALID_SESSION"), ReturnCode.AUDIT_INVALID_SESSION);
					}
				}

				// Reached when the origins match, or when origin checking is off, in which case a
				// mismatch is accepted.
				if ((bValidateOrigin && sOriginTI == sOrigin ) || !bValidateOrigin)
				{
					//Check for expired session
					if (DateTime.Now > dtLastAccess.AddHours(24))
					{
						// The limit is 24 hours since the last access: a last access at 09:00
						// means any call after 09:00 the next day is rejected.
						CAuditTrail.Insert("Session", siState.EmployeeID, CTIResource.GetString("IDS_AUDIT_SESSION_EXPIRED"), siState);
						CTISession.Logout(sSessionID, siState);
						throw new CTIAPIException(CTIResource.GetString("IDS_AUDIT_SESSION_EXPIRED"), ReturnCode.AUDIT_SESSION_EXPIRED);
					}

					//Update Last Access Time
					CStringBuilderSQL sbSql = new CStringBuilderSQL();
					// Each successful validation moves the window forward.
					sbSql.Append("UPDATE SESSION SET LASACC='", DateTime.Now.ToString(CONSTANTS.SQL_DATE_TIME_FORMAT));
					sbSql.Append("' WHERE ID='", sDecSessionID);
					sbSql.Append("'");
					conTI.ExecuteNonQuery((string)sbSql);

					return;
				}
			}
			else
			{
				drTI.Close();

                // No session row was found, so the audit entry uses whatever EmployeeID the
                // caller's state already held.
                CStringBuilderSQL sbSql = new CStringBuilderSQL();

				// Log access with invalid session 
				CAuditTrail.BuildSqlForAddAudit("Session", siState.EmployeeID.ToString(), 
					CTIResource.GetString("IDS_AUDIT_SESSION_INVALID"), sbSql, siState);
				conTI.ExecuteNonQuery((string)sbSql);

				throw new CTIAPIException(CTIResource.GetString("IDS_AUDIT_INVALID_SESSION"), ReturnCode.AUDIT_INVALID_SESSION);
			}
		}
	}

	/// <summary>
	/// A plain holder for a session ID string with no checks.
	/// </summary>
	public class SessionToken
	{
		protected string m_sSessionID;

		public SessionToken() {}

		public string SessionID
		{
			get { return m_sSessionID; }
			set { m_sSessionID = value; }
		}
	}
}
