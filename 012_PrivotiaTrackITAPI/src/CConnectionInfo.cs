using System;
using System.Data.SqlClient;

using Privotia.Shared;

namespace Privotia.TrackITAPI
{
	/// <summary>
	/// Container to store database connection information.
	/// </summary>
	/// <remarks>
	/// Database connection information is stored on the client with a known private key. For this
	/// information to be sent to the server, it must be encryped.
	/// </remarks>
    [Serializable()]
	public class CConnectionInfo
	{
		// Members
		protected string m_sSQLServer;
		protected string m_sDatabaseName;
		protected string m_sSQLUserID;
		protected string m_sSQLPassword;

		public CConnectionInfo() {}

		/// <summary>
		/// Get SQL server name.
		/// </summary>
		public string SQLServer
		{
			get { return m_sSQLServer; }
			set { m_sSQLServer = value; }
		}

		/// <summary>
		/// Get name of Track-IT database.
		/// </summary>
		public string DatabaseName
		{
			get { return m_sDatabaseName; }
			set { m_sDatabaseName = value; }
		}

		/// <summary>
		/// Get SQL user's user name.
		/// </summary>
		public string SQLUserID
		{
			get { return m_sSQLUserID; }
			set { m_sSQLUserID = value; }
		}

		/// <summary>
		/// Get SQL user's password name.
		/// </summary>
		public string SQLPassword
		{
			get { return m_sSQLPassword; }
			set { m_sSQLPassword = value; }
		}

		/// <summary>
		/// Build a SQL server connection string.
		/// </summary>
		/// <returns>
		/// Database connection string containing SQL server name, Track-IT database name, SQL username, SQL password.
		/// </returns>
		/// <remarks>
		/// This method is safe to call with all private member variables either null or encrypted.
		/// </remarks>
		public string BuildConnectionString()
		{
			// Each field is decrypted every time this is called, and the values are concatenated
			// without quoting. A semicolon inside a decrypted value would therefore break the
			// connection string.
			string sCon = 
					"Persist Security Info=false;" + 
					"Data Source=" + CEncryption.Decrypt(m_sSQLServer) + ";" +
					"Initial Catalog=" + CEncryption.Decrypt(m_sDatabaseName) + ";" +
					"Application Name=Track-IT Business Logic;" +
					"User ID=" + CEncryption.Decrypt(m_sSQLUserID) + ";" +
					"Password=" + CEncryption.Decrypt(m_sSQLPassword) + ";";

			return sCon;
		}
	}
}
