using System;
using System.Data;
using System.Data.SqlClient;

using Privotia.Shared;

namespace Privotia.TrackITAPI
{
	/// <summary>
	/// Typed getters over SqlDataReader. A SQL NULL maps to a default value: "", 0, 0.0, false,
	/// Guid.Empty, or the current time for dates.
	/// </summary>
	public class CNorleraDataReader
	{
		// Members
		protected SqlDataReader m_drDataReader;
		// Properties
		public SqlDataReader DataReader { get { return m_drDataReader; } }
	
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="drDataReader">SQL data reader</param>
		public CNorleraDataReader(SqlDataReader drDataReader)
		{
			m_drDataReader = drDataReader;
		}

		/// <summary>
		/// Close a data reader.
		/// </summary>
		public void Close() { m_drDataReader.Close(); }

		/// <summary>
		/// Advances the data reader to the next record.
		/// </summary>
		public bool Read() { return m_drDataReader.Read(); }
	
		/// <summary>
		/// Get a value of type string.
		/// </summary>
		public string GetString(string sFieldName) 
		{ 
			object objValue = m_drDataReader[sFieldName];
            
			if (objValue != DBNull.Value)
				return ((string)objValue).Trim();

            return "";
        }
	
		public string GetString(int iIndex)
		{
			object objValue = m_drDataReader[iIndex];
			if (objValue != System.DBNull.Value)
				return ((string)objValue).Trim();
			return "";
		}


		/// <summary>
		/// Get a value of type int.
		/// </summary>
		public int GetInt(string sFieldName)
		{
			object objValue = m_drDataReader[sFieldName];
			if (objValue != System.DBNull.Value)
				return (int)objValue;
			return 0;
		}

		/// <summary>
		/// Get an integer value by index (instead of by name)
		/// </summary>
		public int GetInt(int iIndex)
		{
			object objValue = m_drDataReader[iIndex];
			if (objValue != System.DBNull.Value)
				return (int)objValue;
			return 0;
		}
	
		/// <summary>
		/// Get an clk_expense value of type long. This is equivalent to a __int64 in VC.
		/// </summary>
		public long GetLong(string sFieldName)
		{
			object objValue = m_drDataReader[sFieldName];
			if (objValue != System.DBNull.Value)
				return (long)objValue;
			return 0;
		}

		/// <summary>
		/// Get a long value which is an __int64
		/// </summary>
		public long GetLong(int iIndex)
		{
			object objValue = m_drDataReader[iIndex];
			if (objValue != System.DBNull.Value)
				return (long)objValue;
			return 0;
		}

		/// <summary>
		/// Get an clk_expense value of type long. This is equivalent to a __int64 in VC.
		/// </summary>
		public TRACKIT_ID GetID(string sFieldName)
		{
			object objValue = m_drDataReader[sFieldName];
			if (objValue != System.DBNull.Value)
				return (TRACKIT_ID)(long)objValue;
			return (TRACKIT_ID)0;
		}

		/// <summary>
		/// Get a long value which is an __int64
		/// </summary>
		public TRACKIT_ID GetID(int iIndex)
		{
			object objValue = m_drDataReader[iIndex];
			if (objValue != System.DBNull.Value)
				return (TRACKIT_ID)(long)objValue;
			return (TRACKIT_ID)0;
		}

		/// <summary>
		/// Get a double value.
		/// </summary>
		public double GetDouble(string sFieldName)
		{
			object objValue = m_drDataReader[sFieldName];
			if (objValue != System.DBNull.Value)
				return (double)objValue;
			return 0.0;
		}

		/// <summary>
		/// Get a double value using an index (0-based) instead of a name, e.g. doing GetDouble("SALARY")
		/// is just like doing GetDouble(2) if SALARY is the third element in your data reader (since first index is zero,
		/// this is like an array). 
		/// </summary>
		public double GetDouble(int iIndex)
		{
			object objValue = m_drDataReader[iIndex];
			if (objValue != System.DBNull.Value)
				return (double)objValue;
			return 0.0;
		}

		/// <summary>
		/// Get a date value.
		/// </summary>
		public DateTime GetDate(string sFieldName)
        {
			object objValue = m_drDataReader[sFieldName];
			if (objValue != System.DBNull.Value)
				return (DateTime)objValue;
            // A NULL date returns the current time, not DateTime.MinValue, so callers cannot
            // detect a missing date from the value alone.
            return DateTime.Now;
        }

		/// <summary>
		/// Returns column's datetime value.
		/// </summary>
		public DateTime GetDate(int iIndex)
		{
			object objValue = m_drDataReader[iIndex];
			if (objValue != System.DBNull.Value)
				return (DateTime)objValue;
            return DateTime.Now;
        }

		public bool GetBool(string sFieldName)
        {
			object objValue = m_drDataReader[sFieldName];
			if (objValue != null && objValue != System.DBNull.Value)
                return ((string)objValue == "T") ? true : false;
            
            return false;
        }

		/// <summary>
		/// Get a boolean value using an index (0-based) instead of a name, e.g. doing GetBool("SALARY")
		/// is just like doing GetBool(2) if SALARY is the third element in your data reader (since first index is zero,
		/// this is like an array). 
		/// </summary>
		public bool GetBool(int iIndex)
		{
			object objValue = m_drDataReader[iIndex];
			if (objValue != null && objValue != System.DBNull.Value)
				return ((string)objValue == "T") ? true : false;

			return false;
		}

		/// <summary>
		/// Get a guid value.
		/// </summary>
		public Guid GetGuid(string sFieldName)
		{
			object objValue = m_drDataReader[sFieldName];
			if (objValue != System.DBNull.Value)
				return (Guid)objValue;

			return Guid.Empty; // Returning Guid.Empty is not the same as returning a NULL value
		}

		public Guid GetGuid(int iIndex)
		{
			object objValue = m_drDataReader[iIndex];
			if (objValue != System.DBNull.Value)
				return (Guid)objValue;

			return Guid.Empty; // Returning Guid.Empty is not the same as returning a NULL value
		}

		/// <summary>
		/// Get an array of bytes by index.
		/// </summary>
		/// <param name="iIndex">0-based column index.</param>
		public byte[] GetBytes(int iIndex)
		{
			// A null buffer asks only for the field length, which then sizes the array for the
			// second read. As in the name-based overload, a NULL value returns null.
			if (m_drDataReader[iIndex] == System.DBNull.Value)
				return null;

			long lLength = m_drDataReader.GetBytes(iIndex, 0, null, 0, 0);
			byte[] arrBytes = new byte[lLength];
			m_drDataReader.GetBytes(iIndex, 0, arrBytes, 0, (int)lLength);
			return arrBytes;
		}

		/// <summary>
		/// Get an array of bytes by column name.
		/// </summary>
		/// <returns>
		/// NOTE: If the image is null, this method will return a null value! 
		/// Please check for null before utilizing results.
		/// </returns>
		public byte[] GetBytes(string sFieldName)
		{
			int iIndex = m_drDataReader.GetOrdinal(sFieldName);
			if (m_drDataReader[iIndex] == System.DBNull.Value)
				return null;

			long lLength = m_drDataReader.GetBytes(iIndex, 0, null, 0, 0);
			byte[] arrBytes = new byte[lLength];
			m_drDataReader.GetBytes(iIndex, 0, arrBytes, 0, (int)lLength);
			return arrBytes;
		}

		public bool IsClosed
		{
			get {return m_drDataReader.IsClosed;}
		}

	}
}
