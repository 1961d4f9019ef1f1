using System;
using System.Data;

using Privotia.Shared;

namespace Privotia.TrackITAPI
{
	/// <summary>
	/// Wrap SQL dataset as a TrackIT dataset.
	/// </summary>
	public class CNorleraDataSet : DataSet 
	{
		// Members
		protected DataTable m_tblDefault;
		/// <summary>
		/// The current row of Tables[0]. It is null before the first Read and after the last, so
		/// the getters throw NullReferenceException at those points.
		/// </summary>
		protected DataRow m_rowCurrent;
		protected int m_iRowIndex;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public CNorleraDataSet()
		{
			m_tblDefault = null;
			m_iRowIndex = -1;
		}

		/// <summary>
		/// Moves to first row on dataset.
		/// </summary>
		public void MoveFirst()
		{
			m_iRowIndex = -1;
            m_rowCurrent = null;
		}

		/// <summary>
		/// Move pointer to next row (set of columns) on a dataset; for the first call move the pointer to the first row.
		/// </summary>
		/// <returns>Return true if pointer moved, false if the pointer has reached the end.</returns>
		public bool Read()
		{
			// Always reads from the first table. If the set has no tables, Read returns false
			// without moving the row index.
			if (Tables.Count == 0)
				return false;

			// Get default table
			m_tblDefault = Tables[0];
        
			// Move to next row
			m_iRowIndex ++;

			// Check for end of rows
			if (m_iRowIndex >= m_tblDefault.Rows.Count)
			{
				m_rowCurrent = null;
				return false;
			}
			else
			{
				m_rowCurrent = m_tblDefault.Rows[m_iRowIndex];
			}

			return true;
		}

		/// <summary>
		/// Get clk_expense value from dataset's default column.
		/// </summary>
		/// <returns>Return int_32 clk_expense value.</returns>
		public TRACKIT_ID GetID(string sFieldName)
		{
			object objValue = m_rowCurrent[sFieldName];
			if (objValue != System.DBNull.Value)
				return (TRACKIT_ID)(long)objValue;
			return (TRACKIT_ID)0;
		}

		/// <summary>
		/// Get int value from dataset's default column
		/// </summary>
		/// <returns>Returns int_32 value.</returns>
		public int GetInt(string sFieldName)
		{
			object objValue = m_rowCurrent[sFieldName];
			if (objValue != System.DBNull.Value)
				return (int)objValue;
			return 0;
		}

		/// <summary>
		/// Get date value from dataset's default column.
		/// </summary>
		public DateTime GetDate(string sFieldName)
        {
			object objValue = m_rowCurrent[sFieldName];
			if (objValue != System.DBNull.Value)
				return (DateTime)objValue;
			return DateTime.Now; // With no value expecting return should probably be DateTime(0)
        }

		/// <summary>
		/// Get boolean value from dataset's default column.
		/// </summary>
		public bool GetBool(string sFieldName)
        {
			object objValue = m_rowCurrent[sFieldName];
			if (objValue != null && objValue != System.DBNull.Value)
				return ((string)objValue == "T") ? true : false;
			return false;
        }

		/// <summary>
		/// Get double value from dataset's default column.
		/// </summary>
		public double GetDouble(string sFieldName)
        {
			object objValue = m_rowCurrent[sFieldName];
			if (objValue != System.DBNull.Value)
				return (double)objValue;
			return 0.0;
        }

		/// <summary>
		/// Get string value from dataset's default column. 
		/// </summary>
		/// <remarks>String is trimmed of preceding and trailing spaces.</remarks>
		/// <param name="sFieldName">Name of database field.</param>
		/// <returns>Return string value from dataset.</returns>
		public string GetString(string sFieldName)
        {
            object objValue = m_rowCurrent[sFieldName];  
					
			if (objValue != System.DBNull.Value)
                return ((string)objValue).Trim();
            
			return "";
        }

		/// <summary>
		/// Get guid value from dataset's default column.
		/// </summary>
		public Guid GetGuid(string sFieldName)
		{
			object objValue = m_rowCurrent[sFieldName];
			// Unlike the other getters in this class, this one also treats a null value as missing
			// and returns Guid.Empty for it.
			if (objValue == null || objValue == System.DBNull.Value)
				return Guid.Empty;

			return (Guid)objValue;
		}
	}
}
