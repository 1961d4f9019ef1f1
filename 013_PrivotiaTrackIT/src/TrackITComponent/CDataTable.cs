/*
 * Builds a DataTable from XML in which each element is one row and its attributes are the cells,
 * and can turn cell text into display strings using a type code for each column. Every constructor
 * and ReadXml overload ends up in ReadXml(reader, bool, string), which creates the columns and
 * rows. ReadRowXml later merges more rows into the filled table and replaces any row whose ID
 * matches an existing one. Auto-formatting is on only after htColumns is set or the column-type
 * constructor is used, so the type map must be in place before the XML is read.
 */
namespace Privotia.TrackIT.TrackITComponent {
	using Privotia.Shared;
	using System;
	using System.Data;
    using System.Collections;
	using System.Globalization;
	using System.Xml;

	public class CDataTable : DataTable {

		/// <summary>
		/// Setting the map, keyed by column name with codes "C", "T", "D" or "N", also turns on
		/// AutoFormat for every later read; there is no getter.
		/// </summary>
		public Hashtable htColumns
		{
			set 
			{
				m_bAutoFormat = true;
				m_htColumnTypes = value;
			}
		}

		private bool			m_bAutoFormat = false;
		private Hashtable		m_htColumnTypes;

		public CDataTable(CNorleraXmlTextReader xtrReader) {
			ReadXml(xtrReader, false, "");
		}

		public CDataTable(CNorleraXmlTextReader xtrReader, string sTableName) {
			ReadXml(xtrReader, false, sTableName);
		}

		public CDataTable(string sXml, bool bAddIDColumn) {
			CNorleraXmlTextReader xtrReader = new CNorleraXmlTextReader(sXml);
			ReadXml(xtrReader, bAddIDColumn, "");
			xtrReader.Close();
		}

		public CDataTable(string sXml, bool bAddIDColumn, string sTableName) {
			CNorleraXmlTextReader xtrReader = new CNorleraXmlTextReader(sXml);
			ReadXml(xtrReader, bAddIDColumn, sTableName);
			xtrReader.Close();
		}

		public CDataTable(string sXml) {
			CNorleraXmlTextReader xtrReader = new CNorleraXmlTextReader(sXml);
			ReadXml(xtrReader, false, "");
			xtrReader.Close();
		}

		public CDataTable(string sXml, string sTableName) {
			CNorleraXmlTextReader xtrReader = new CNorleraXmlTextReader(sXml);
			ReadXml(xtrReader, false, sTableName);
			xtrReader.Close();
		}

		public CDataTable(string sXML, string sTableName, Hashtable htColumnTypes)
		{
			m_htColumnTypes = htColumnTypes;
			m_bAutoFormat = true;

			CNorleraXmlTextReader xtrReader = new CNorleraXmlTextReader(sXML);
			ReadXml(xtrReader, false, sTableName);
			xtrReader.Close();
		}


		public CDataTable(CNorleraXmlTextReader xtrReader, bool bAddIDColumn) {
			ReadXml(xtrReader, bAddIDColumn, "");
		}

		public CDataTable(CNorleraXmlTextReader xtrReader, bool bAddIDColumn, string sTableName) {
			ReadXml(xtrReader, bAddIDColumn, sTableName);
		}

		public CDataTable() {

		}

		/// <summary>
		/// The table name comes from the argument or, when that is empty, from the first content
		/// element. The reader then skips to the first element with attributes, and each following
		/// sibling becomes one row until an end element (such as the closing root tag) or EOF is
		/// reached; the reader is closed at the end.
		/// </summary>
		public virtual void ReadXml(CNorleraXmlTextReader xtrReader, bool bAddIDColumn, string sTableName) {
			TableName = sTableName;
			xtrReader.WhitespaceHandling=WhitespaceHandling.None;
			xtrReader.MoveToContent();
			//Use the first node if table name is not set
			if (TableName == "") {
				TableName = xtrReader.Name;
			}
			//Loop through to the first node with attribute
			while (!xtrReader.HasAttributes) {
				xtrReader.Read();
				if (xtrReader.Name == "") break;
			}

			while (!xtrReader.EOF && xtrReader.NodeType != System.Xml.XmlNodeType.EndElement ) {
				xtrReader.MoveToFirstAttribute();

				object[] values=new object[xtrReader.AttributeCount];

				for (int i=0; i <= xtrReader.AttributeCount-1; i++) {
					// Columns are added only while there are fewer of them than this element's
					// attributes, so the first row fixes the column names and order, and later
					// rows fill cells by position, not by name: after <R A="1" B="2"/>, a row <R
					// B="3" A="4"/> puts 3 under A.
					if (Columns.Count < xtrReader.AttributeCount) {
						Columns.Add(xtrReader.Name);
					}

					if (m_bAutoFormat) {
						values[i] = AutoFormat(xtrReader.Name, xtrReader.Value);
					} else {
						values[i] = xtrReader.Value;
					}

					xtrReader.MoveToNextAttribute();
				}
				Rows.Add(values);
				xtrReader.Read();
			}
			xtrReader.Close();
		}

		/// <summary>
		/// Values are parsed with the en-US culture but formatted with the current culture, so
		/// "1234.5" gives "1234.50" for "N" and a currency string such as "$1,234.50" for "C" under
		/// en-US. "T" reads the value as a time on today's date, and "D" shows it as a short date.
		/// A column absent from the map, an unset map, or a value that fails to parse all end in
		/// the catch and return the raw text.
		/// </summary>
		public virtual string AutoFormat(string sColumnName, string sColumnValue) {
			string sRet = "";
			try {
				CultureInfo ci = new CultureInfo("en-US", false);

				switch (m_htColumnTypes[sColumnName].ToString()) {
					case "C":		// Currency
						sRet = double.Parse(sColumnValue, ci).ToString("C");
						break;
					case "T": 	// Time
						sRet = CTimeConvert.StringToTime(DateTime.Now, sColumnValue).ToString("t");
						break;
					case "D":		// Date
						sRet = CNorleraXmlTextReader.ParseDate(sColumnValue).ToShortDateString();
						break;
					case "N":		// Decimal
						sRet = double.Parse(sColumnValue, ci).ToString("F");
						break;
					default:		// No type given for column
						sRet = sColumnValue;
						break;
				}
			} catch {
				sRet = sColumnValue;
			}
			return sRet;
		}

		public virtual void ReadXml(CNorleraXmlTextReader xtrReader) {
			ReadXml(xtrReader, false, "");
		}

		public virtual void ReadXml(CNorleraXmlTextReader xtrReader, string sTableName) {
			ReadXml(xtrReader, false, sTableName);
		}

		public virtual void ReadXml(string sXml, bool bAddIDColumn) {
			CNorleraXmlTextReader xtrReader = new CNorleraXmlTextReader(sXml);
			ReadXml(xtrReader, bAddIDColumn, "");
			xtrReader.Close();
		}

		public virtual void ReadXml(string sXml, bool bAddIDColumn, string sTableName) {
			CNorleraXmlTextReader xtrReader = new CNorleraXmlTextReader(sXml);
			ReadXml(xtrReader, bAddIDColumn, sTableName);
			xtrReader.Close();
		}
        public virtual void ReadXml(string sXml) {
            CNorleraXmlTextReader xtrReader = new CNorleraXmlTextReader(sXml);
            ReadXml(xtrReader, false, "");
            xtrReader.Close();
        }
        public virtual void ReadXml(string sXml, string sTableName) {
            CNorleraXmlTextReader xtrReader = new CNorleraXmlTextReader(sXml);
            ReadXml(xtrReader, false, sTableName);
            xtrReader.Close();
        }

		/// <summary>
		/// Merges rows into a table whose columns already exist; cells are set by attribute name,
		/// so an attribute with no matching column makes the row indexer throw. The ID value goes
		/// into the Select filter text exactly as read.
		/// </summary>
		public virtual void ReadRowXml(CNorleraXmlTextReader xtrReader) {
			xtrReader.WhitespaceHandling=WhitespaceHandling.None;
			xtrReader.MoveToContent();

			//Loop through to the first node with attribute
			while (!xtrReader.HasAttributes) {
				xtrReader.Read();
				if (xtrReader.Name == "") break;
			}

			while (!xtrReader.EOF && xtrReader.NodeType != System.Xml.XmlNodeType.EndElement ) {
				xtrReader.MoveToFirstAttribute();

				DataRow[] rows = null;
				DataRow row = NewRow();
				for (int i=0; i <= xtrReader.AttributeCount-1; i++) {
					if (xtrReader.Name == "ID") {
						rows = Select("ID=" + xtrReader.Value);
					}
					if (m_bAutoFormat) {
						row[xtrReader.Name] = AutoFormat(xtrReader.Name, xtrReader.Value);
					} else {
						row[xtrReader.Name] = xtrReader.Value;
					}
					xtrReader.MoveToNextAttribute();
				}

				// A matching ID replaces the old row at the same position. With IDs 1, 2, 3 and a
				// new row for ID 2, IndexOfRow gives 1, the old row is removed and the new one is
				// inserted at 1, so the order stays 1, 2, 3. With no match the row is appended.
				if (rows != null && rows.Length != 0) {
					DataRow[] refRow = Select("ID=" + rows[0]["ID"].ToString());
					int nIndex = IndexOfRow(refRow[0]);

					Rows.Remove(rows[0]);
					Rows.InsertAt(row, nIndex);
				} else {
					Rows.Add(row);
				}

				xtrReader.Read();
			}
			xtrReader.Close();
		}

		public virtual void ReadRowXml(string sXml) {
			CNorleraXmlTextReader xtrReader = new CNorleraXmlTextReader(sXml);
			ReadRowXml(xtrReader);
			xtrReader.Close();
		}

		/// <summary>
		/// Scans the rows in order and compares ID cells as strings; returns Rows.Count when no row
		/// matches.
		/// </summary>
		public virtual int IndexOfRow(DataRow drIndex) {
			int nIndex = 0;
			foreach ( DataRow drCurrent in Rows ) {
				if ( drCurrent["ID"].ToString() == drIndex["ID"].ToString() ) break;
				nIndex++;
			}

			return nIndex;
		}
	}	//class CDataTable
}	//namespace Privotia
