using System;
using System.Data;
using System.Data.SqlClient;

namespace Privotia.TrackITAPI
{
	/// <summary>
	/// Custom command object.
	/// </summary>
	public class CNorleraCommand
	{
		// Members
		protected SqlCommand m_Command; // Sql command 

		// For implicitly calling SQL command, allows object to behavior as
		// T-SQL server command type object. e.g. pass object to a method expecting a SqlCommand type
		public static implicit operator SqlCommand(CNorleraCommand comTI) { return comTI.m_Command; }
	
		// Constructor
		public CNorleraCommand()
		{
			m_Command = new SqlCommand();
            // CommandTimeout is in seconds, so 6000 allows a command to run for 100 minutes before
            // it times out.
            m_Command.CommandTimeout = 6000;
		}

		/// <summary>
		/// Construct a command object with TSQL string and a connection.
		/// </summary>
		public CNorleraCommand(string sSQL, CNorleraConnection conTI) 
		{ 
			m_Command = new SqlCommand(sSQL, conTI);
            m_Command.CommandTimeout = 6000;
		}

		/// <summary>
		/// Construct a command object with TSQL string and a connection and a transaction.
		/// </summary>
		public CNorleraCommand(string sSQL, CNorleraConnection conTI, CNorleraTransaction trsTI) 
		{
			// A null transaction goes through the two-argument SqlCommand constructor, so a
			// command run outside a transaction needs no special handling from callers.
			if (trsTI == null)
				m_Command = new SqlCommand(sSQL, conTI);
			else
				m_Command = new SqlCommand(sSQL, conTI, trsTI);
            m_Command.CommandTimeout = 6000;
		}

		public String CommandText
		{
			get { return m_Command.CommandText; }
			set { m_Command.CommandText = value; }
		}

		public CNorleraTransaction Transaction
		{
			// Each get returns a new wrapper object, so two reads never give the same reference,
			// even for the same underlying SqlTransaction.
			get	{ return new CNorleraTransaction(m_Command.Transaction); }
			set { m_Command.Transaction = value; }
		}

		/// <summary>
		/// Execute a command that does not return a table of data, e.g. an INSERT, UPDATE, DELETE
		/// </summary>
		/// <returns>Number of rows effected by the query.</returns>
		public int ExecuteNonQuery()
        {
                return m_Command.ExecuteNonQuery();
        }
		
		
		public CNorleraDataReader ExecuteReader()
		{
            return new CNorleraDataReader(m_Command.ExecuteReader());
		}

		/// <summary>
		/// Execute sql command
		/// </summary>
		/// <returns>First column of first row in return set. Please ensure no null values in results</returns>
		public object ExecuteScalar() { return m_Command.ExecuteScalar(); }
		
		/// <summary>
		/// These unbox the raw scalar directly; a NULL or empty result, or any other column type,
		/// throws here instead of defaulting as the CNorleraConnection versions do.
		/// </summary>
		public long ExecuteScalarLong() { return (long)m_Command.ExecuteScalar(); }
		
		public int ExecuteScalarInt() { return (int)m_Command.ExecuteScalar(); }

		public string ExecuteScalarString() { return ((string)m_Command.ExecuteScalar()).Trim(); }
					

		public void AddParameter(string sParamName, SqlDbType dbType, int iSize, ParameterDirection pdDirection, 
			Boolean bIsNullable, DataRowVersion drvVersion, object objValue)
		{
			// Precision and scale are fixed at 0 and the source column is empty, so this suits
			// plain input values but not decimal parameters that need a precision.
			SqlParameter Parameter = new SqlParameter(sParamName, dbType , iSize, pdDirection, 
				bIsNullable, (byte)0, (byte)0, "", drvVersion, objValue);
			m_Command.Parameters.Add(Parameter);			
		}
	}
}
