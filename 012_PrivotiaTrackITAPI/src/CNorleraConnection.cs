using System;
using System.Data;
using System.Data.SqlClient;

using Privotia.Shared;

namespace Privotia.TrackITAPI
{
	/// <summary>
	/// Custom connection object, wraps the SQL connection object, add transaction property.
	/// </summary>
	public class CNorleraConnection
	{
		// Members
		protected SqlConnection m_conConnection; // SQL connection
		/// <summary>
		/// Set only by BeginTransaction and cleared by CommitTransaction or RollbackTransaction;
		/// while it is set, every Execute method on this connection enlists its command in it.
		/// </summary>
		protected CNorleraTransaction m_trsTransaction; // Transaction
		// Properties
        public CNorleraTransaction Transaction { get { return m_trsTransaction; } }

		// For implicitly calling underlying T-SQL connection, allows object to behavior as
		// underlying connection type. e.g. pass object to a method expecting a SQL connection type
		public static implicit operator SqlConnection(CNorleraConnection conTI) { return conTI.m_conConnection; }

		// Constructor
		public CNorleraConnection()
		{
			// Initially no connection
			// Once you call this constructor you are expected to assign
			// a valid SqlConnection object 
			m_conConnection = new System.Data.SqlClient.SqlConnection();
			m_trsTransaction = null;
		}

		/// <summary>
		/// Construct a connection from connection information.
		/// </summary>
		public CNorleraConnection(CConnectionInfo ciConnInfo)
		{
            // BuildConnectionString decrypts each stored field, so the CConnectionInfo must hold
            // encrypted values rather than plain text.
            string sCon = ciConnInfo.BuildConnectionString();
            m_conConnection = new SqlConnection(sCon);
			m_trsTransaction = null;
		}

		public CNorleraConnection(string sConnectionString)
		{
			m_conConnection = new SqlConnection(sConnectionString);
			m_trsTransaction = null;
		}

		/// <summary>
		/// Define db connection string.
		/// </summary>
		public string ConnectionString
		{
			get { return m_conConnection.ConnectionString; }
			set { m_conConnection.ConnectionString = value; }
		}

		/// <summary>
		/// Open a database connection.
		/// </summary>
		public void Open()
        {
            try
            {
                m_conConnection.Open();
            }
            catch (Exception exError) // Convert native exception to TI exception
            {
                // Whatever the underlying failure, callers only ever see a CTIAPIException
                // carrying the original message and code 2; the original exception type and stack
                // trace are dropped.
                throw new CTIAPIException(exError.Message, 2);
            }
		}

		/// <summary>
		/// Close a database connection.
		/// </summary>
		public void Close() { m_conConnection.Close();}

		public System.Data.ConnectionState State { get { return m_conConnection.State; } }

		/// <summary>
		/// Execute a TransactSQL(T-SQL) statement to return a CNorleraDataReader.
		/// </summary>
		/// <param name="sSQL">Statement to execute.</param>		
		public CNorleraDataReader ExecuteReader(string sSQL)
		{
			// The reader is not closed here; the caller must close it before running another
			// command on this connection.
			CNorleraCommand comTI = new CNorleraCommand(sSQL, this, m_trsTransaction);
			return comTI.ExecuteReader();
		}

		/// <summary>
		/// Execute a TransactSQL(T-SQL) statement to return a CNorleraDataSet. 
		/// </summary>
		/// <param name="sSQL">T-SQL statement</param>
		public CNorleraDataSet ExecuteDataSet(string sSQL)
		{
			CNorleraDataSet dsTI = new CNorleraDataSet();
			CNorleraCommand comTI = new CNorleraCommand(sSQL, this, m_trsTransaction);
			// The adapter opens and closes the connection itself only when it is closed on entry;
			// when it is already open it stays open afterwards.
			SqlDataAdapter adm_trsTransaction = new SqlDataAdapter();
			adm_trsTransaction.SelectCommand = comTI;
            adm_trsTransaction.Fill(dsTI);
			return dsTI;
		}

		/// <summary>
		/// Execute a TransactSQL(T-SQL) statement to return a CNorleraDataSet holding the schema only. 
		/// </summary>
		/// <param name="sSql">T-SQL statement</param>
		public CNorleraDataSet ExecuteDataSetWithSchema(string sSql)
		{
			CNorleraDataSet dsTI = new CNorleraDataSet();
			CNorleraCommand comTI = new CNorleraCommand(sSql, this, m_trsTransaction);
			SqlDataAdapter adm_trsTransaction = new SqlDataAdapter();
			adm_trsTransaction.SelectCommand = comTI;

      // SchemaType.Mapped builds the tables and columns without loading any rows, so a Read on the
      // result returns false at once.
      adm_trsTransaction.FillSchema(dsTI, SchemaType.Mapped);
			return dsTI;
		}

		/// <summary>
		/// Execute a TransactSQL(T-SQL) statement to return an XML document.
		/// Each resulting row is written as a <RESULT /> element with one attribute
		/// per returned column, e.g. <RESULT EXPENSE="5" DESCRIPTION="Movie Cost: $9" />,
		/// and all rows are enclosed in a <RESULTS></RESULTS> tag.
		/// </summary>
        /// <param name="sSQL">SQL statement to execute.</param>
		public string ExecuteXML(string sSQL)
		{
            CStringBuilderXML objXML = new CStringBuilderXML(false); // false == no parent/child indentat
			
			CNorleraDataReader drReader = ExecuteReader(sSQL); // Will execute in transaction, if it exists
			int iColumnCount;

			// Column names are read once, before the first row, and reused as the attribute names
			// of every RESULT element.
			iColumnCount = drReader.DataReader.FieldCount;
			string[] sColumns = new string[iColumnCount];
			
			for (int iIndex = 0; iIndex < iColumnCount; iIndex++)
				sColumns[iIndex] = drReader.DataReader.GetName(iIndex);
					
			objXML.AppendStartTag(CONSTANTS.XMLTAG_RESULTS);

			while(drReader.Read()) // Columns will reflect values in input, e.g. as configured by the client
			{	
				objXML.Append("<RESULT");
				
				for (int iIndex = 0; iIndex < iColumnCount; iIndex++)
				{
					objXML.Append(" ", sColumns[iIndex]); // Column Type
					
					// Only the listed CLR types are written. Any other column type, such as
					// Decimal, Boolean or byte[], still gets the attribute name and its opening
					// quote, but no value, so it appears as NAME="".
					switch (drReader.DataReader.GetFieldType(iIndex).Name) // Value
					{	
						// Text values are escaped by CStringBuilderXML.Append (FixXMLString), so a quote,
						// an ampersand or a less-than sign in the data is written as an entity.
						case "String"  : objXML.Append("=\"", drReader.GetString(iIndex));	break;
						case "Int16"   :								
						case "Int32"   : objXML.Append("=\"", drReader.GetInt(iIndex));		break;
						case "Int64"   :
						case "Long"    : objXML.Append("=\"", drReader.GetLong(iIndex));	break;
						case "Double"  : objXML.Append("=\"", drReader.GetDouble(iIndex));	break;
						// A NULL date comes back from GetDate as DateTime.Now, so the attribute
						// shows the current time instead of an empty value.
						case "DateTime": objXML.AppendDateTime("=\"", drReader.GetDate(iIndex));	break;
						case "Guid"    : objXML.Append("=\"", drReader.GetGuid(iIndex).ToString());	break;
						default        : objXML.Append("=\""); break;
					}

					objXML.Append("\"");
				}
				
				objXML.Append("/>"); // close Result
			}
			
			// The reader is closed only when every row has been read without error; an exception
			// while reading leaves it open on the connection.
			drReader.Close();

			objXML.AppendEndTag(CONSTANTS.XMLTAG_RESULTS);
			
			return objXML.ToString(); // All result rows
		}
		
		/// <summary>
		/// Execute a TransactSQL (T-SQL) statement that can not return data, e.g. INSERT, UPDATE, DELETE etc.
		/// </summary>
		/// <param name="sSQL">Statement to execute.</param>
		/// <returns>Number of rows effected by the query.</returns>
		public int ExecuteNonQuery(string sSQL)
		{
			CNorleraCommand comTI = new CNorleraCommand(sSQL, this, m_trsTransaction);
            int iRowsAffected = comTI.ExecuteNonQuery();
			return iRowsAffected; // Number of rows effected by the query.
		}

		/// <summary>
		/// Execute an sql command. The command must return only a single <strong>int</strong> value, i.e. 
		/// the results are a single row with one column. Useful for existence checks, calculations,
		/// and .NET optimization (does not return an entire table of data).
		/// </summary>
		/// <param name="sSQL">Command to execute.</param>
		public int ExecuteScalarInt(string sSQL)
		{
            object objValue = ExecuteScalar(sSQL);
            
            // An empty result set (null) and a SQL NULL (DBNull) both give 0, so callers cannot
            // tell "no row" apart from a real zero.
            if (objValue == System.DBNull.Value || objValue == null)
				return 0;
			
            // The cast unboxes, so the column must be a SQL int. A bigint, smallint or decimal
            // column throws InvalidCastException here.
            return (int)objValue;
		}
		
		/// <summary>
		/// Execute an sql command. The command must return only a single string value, i.e. 
		/// the results are a single row with one column. Useful for database lookups that
		/// return a string value, and .NET optimization (does not return an entire table of data).
		/// </summary>
		/// <param name="sSQL">Command to execute.</param>
		/// <returns>A string result, trimmed of spaces.</returns>
		public string ExecuteScalarString(string sSQL)
		{
            object objValue = ExecuteScalar(sSQL);
            
            if (objValue == System.DBNull.Value || objValue == null)
                return "";

            // A NULL or empty result gives ""; any other value must already be a string, or the
            // cast throws.
            return ((string)objValue).Trim();
		}

		/// <summary>
		/// Execute an sql command. The command must return only a single TRACKIT_ID value, i.e. 
		/// the results are a single row with one column. Useful for existence checks, calculations,
		/// and .NET optimization (does not return an entire table of data).
		/// </summary>
		/// <param name="sSQL">Command to execute.</param>
		public TRACKIT_ID ExecuteScalarID(string sSQL)
		{
            object objValue = ExecuteScalar(sSQL);
			
			// The value must be a boxed long (a SQL bigint); an int column throws
			// InvalidCastException. NULL or no row gives an ID of 0.
			return (TRACKIT_ID)((objValue != System.DBNull.Value && objValue != null) ? (long)objValue : 0);
		}

		/// <summary>
		/// Execute an sql command. The command must return only a single <strong>double</strong> value, i.e. 
		/// the results are a single row with one column. Useful for existence checks, calculations,
		/// and .NET optimization (does not return an entire table of data).
		/// </summary>
		/// <param name="sSQL">Command to execute.</param>
		public double ExecuteScalarDouble(string sSQL)
		{
            object objValue = ExecuteScalar(sSQL);
            
            if (objValue == System.DBNull.Value || objValue == null)
                return 0.0;

            // The column must be a SQL float; a decimal or real column throws InvalidCastException
            // on unboxing.
            return (double)objValue;
		}

		/// <summary>
		/// Executes a T-SQL statement. 
		/// </summary>
		/// <remarks> 
		/// This method CAN return data, unlike the ExecutenNonQuery method which can not. It returns
		/// the results of the <i>first column</i> of the <i>first row</i> of the results. USE ONLY
		/// when the T-SQL statement returns only one row and one column.
		/// </remarks>
		/// <param name="sSQL">Statement to Execute.</param>
		public object ExecuteScalar(string sSQL)
		{
			CNorleraCommand comTI = new CNorleraCommand(sSQL, this, m_trsTransaction);
			return comTI.ExecuteScalar();			
		}

		/// <summary>
		/// Create a transaction to handle multiple commands, and commit our rollback only necessary
		/// edits.
		/// </summary>
		public CNorleraTransaction BeginTransaction()
		{
			// Only one transaction is tracked at a time. Calling this again replaces the stored
			// reference, and SqlConnection rejects parallel transactions.
			m_trsTransaction = new CNorleraTransaction(m_conConnection.BeginTransaction());
			return m_trsTransaction;
		}

		public void CommitTransaction()
		{
			if (m_trsTransaction != null)
			{
				// The reference is cleared only after Commit returns. If Commit throws, the
				// transaction stays set and can still be rolled back.
				m_trsTransaction.Commit();
				m_trsTransaction = null;
			}
		}

		public void RollbackTransaction()
		{
			if (m_trsTransaction != null)
			{
				m_trsTransaction.Rollback();
				m_trsTransaction = null;
			}
		}
	}
}
