using System;
using System.Data;

using Privotia.Shared;

namespace Privotia.TrackITAPI
{
	/// <summary>
	/// Container class for API members that need to be passed from method to method (track-it database connection, audit level, etc.).
	/// </summary>
	[Serializable()]
	public class CStateInfo : IDisposable
	{
		// Members
		protected CNorleraConnection m_conConnection;
		protected AuditLevel m_iAuditLevel;
		protected TRACKIT_ID m_idEmployee;
		protected string m_sEmployeeName;

		/// <summary>
		/// Constructor
		/// </summary>
		public CStateInfo() { m_conConnection = null; }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="conConnection"></param>
        public CStateInfo(CNorleraConnection conConnection) {m_conConnection = conConnection;}
        
        /// <summary>
		/// Constructor
		/// </summary>
		/// <param name="conConnection"></param>
		public CStateInfo(CNorleraConnection conConnection, TRACKIT_ID idEmployee)
		{
			m_conConnection = conConnection;
			m_idEmployee = idEmployee;
            CStringBuilderSQL sbSQL = new CStringBuilderSQL();

			// PREFS is joined with no condition, so this assumes it holds exactly one row. If more
			// rows exist, only the first row read is used.
			sbSQL.Append("SELECT PREFS.AUDLEVEL, EMPLOYEE.[LAST] + ', ' + EMPLOYEE.[FIRST] AS EMPNAME FROM EMPLOYEE,PREFS WHERE EMPLOYEE.ID=", (long)idEmployee);
			CNorleraDataReader drReader = m_conConnection.ExecuteReader((string)sbSQL);
			try
			{
				// The result of Read is ignored. An unknown employee ID makes the getters below throw,
				// because there is no current row.
				drReader.Read();
				m_iAuditLevel = (AuditLevel)drReader.GetInt("AUDLEVEL");
				m_sEmployeeName = drReader.GetString("EMPNAME");
			}
			finally
			{
				drReader.Close();
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="conConnection">Database connection</param>
		/// <param name="sSessionID">Encrypted session id</param>
		public CStateInfo(CNorleraConnection conConnection, string sSessionID)
		{
            m_conConnection = conConnection;
			
			CNorleraCommand comTI = new CNorleraCommand("SELECT PREFS.AUDLEVEL,EMPLOYEE.[LAST] + ', ' + EMPLOYEE.[FIRST] AS EMPNAME, EMPLOYEE.ID FROM SESSION,EMPLOYEE,PREFS WHERE SESSION.EMPLOYEE=EMPLOYEE.ID AND SESSION.ID=@SESSION", m_conConnection, m_conConnection.Transaction);
			// The session ID arrives encrypted and is decrypted here. A null result from the
			// decryption becomes "", which matches no session.
			comTI.AddParameter("@SESSION", SqlDbType.NVarChar, 0, ParameterDirection.Input, true, DataRowVersion.Current, CEncryption.Decrypt(sSessionID) ?? "");
			
			CNorleraDataReader drReader = comTI.ExecuteReader();
			try
			{
				// With no matching session there is no current row, so the getters below throw instead
				// of producing an empty state.
				drReader.Read();
				m_idEmployee = drReader.GetID("ID");
				m_iAuditLevel = (AuditLevel)drReader.GetInt("AUDLEVEL");
				m_sEmployeeName = drReader.GetString("EMPNAME");
			}
			finally
			{
				drReader.Close();
			}
		}

		public CNorleraConnection Connection
		{
			get {return m_conConnection;}
			set {m_conConnection = value;}
		}

		public AuditLevel AuditLevel
		{
			get {return m_iAuditLevel;}
			set {m_iAuditLevel = value;}
		}

		public TRACKIT_ID EmployeeID
		{
			get {return m_idEmployee;}
			set {m_idEmployee = value;}
		}

		public string EmployeeName
		{
			get	{return m_sEmployeeName; }
			set	{m_sEmployeeName = value;}
		}
		
		/// <summary>
		/// Closes the shared connection. Any other holder of the same CNorleraConnection loses it at
		/// that point too.
		/// </summary>
		public void Dispose() { if (m_conConnection != null) m_conConnection.Close();}
	}
}
