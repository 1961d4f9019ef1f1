using System;

namespace Privotia.TrackITAPI
{	
	// Attribute used to indentify table column exceptions for common * NULL VALUES *
	// to be used for new records.
	// The methods annotated by this attribute are invoked through the CDelDefaultValueException delegate.
	[AttributeUsage(AttributeTargets.Method, Inherited=true, AllowMultiple=false)]
	public class DefaultValueException : Attribute
	{			
		/// <summary>
		/// Both names start empty so that an attribute setting only ColumnName produces a
		/// column-only key.
		/// </summary>
		protected string m_sColumnName;
		protected string m_sTableName;

		public DefaultValueException()
		{
			m_sColumnName = "";
			m_sTableName = "";
		}

		public string ColumnName
		{
			get { return m_sColumnName; }
			set { m_sColumnName = value; }
		}

		public string TableName
		{
			get { return m_sTableName; }
			set { m_sTableName = value; }
		}

		public string HashTableKey
		{
			get 
			{ 
				// An empty TableName yields a column-only key that applies to all tables; anything
				// else yields "Table.Column", for example "PROJECT.END".
				if (m_sTableName == "")
					return m_sColumnName; 
				else
					return m_sTableName + "." + m_sColumnName; 
			}
		}
	}
}
