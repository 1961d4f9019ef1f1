/*
 * Turns XML into table rows: each element with attributes becomes a row of string values, with
 * attribute names as column names. Constructors hand the XML, as text or as a
 * CNorleraXmlTextReader, to ReadMultipleXmlElements or ReadSingleXmlElement. UpdateRow and
 * ReadRowXml later change rows found by their "ID" column. Once alColumns is set, AutoFormat
 * reformats values by the type of the column at the same position.
 */
using System;
using System.Data;
using System.Xml;
using System.Web;
using System.Runtime.Serialization;
using System.Collections;
using System.Globalization;
using System.Threading;

using Privotia.Shared;

namespace webservicesUI.classes
{
	[Serializable]
	public class CDataTable : DataTable
	{
		/// <summary>
		/// CConfigReader.CGridColumn entries by column position; setting them through alColumns
		/// switches formatting on.
		/// </summary>
		ArrayList m_alColumnTypes = null;
		public ArrayList alColumns
		{
			get { return m_alColumnTypes; }
			set { m_bAutoFormat = true; m_alColumnTypes = value; }
		}
		private bool m_bAutoFormat = false;

		/// <summary>
		/// Element name from the last ReadSingleXmlElement call, so repeat calls with the same name
		/// can keep the columns.
		/// </summary>
		string m_sParsedElementName = null;

		public CDataTable()
		{
		}

		public CDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public CDataTable(string sXML)
		{
			CNorleraXmlTextReader xtrTextReader = new CNorleraXmlTextReader(sXML);
			ReadMultipleXmlElements(xtrTextReader);
		}

		public CDataTable(CNorleraXmlTextReader xtrReader)
		{
			ReadMultipleXmlElements(xtrReader);
		}

		public CDataTable(string sXML, string sElementName)
		{
			CNorleraXmlTextReader xtrTextReader = new CNorleraXmlTextReader(sXML);
			ReadSingleXmlElement(xtrTextReader, sElementName);
		}
		public CDataTable(CNorleraXmlTextReader xtrReader, string sElementName)
		{
			ReadSingleXmlElement(xtrReader, sElementName);
		}

		public virtual void ReadSingleXmlElement(string sXML, string sElementName)
		{
			CNorleraXmlTextReader xtrTextReader = new CNorleraXmlTextReader(sXML);
			ReadSingleXmlElement(xtrTextReader, sElementName);
		}


		public virtual void ReadSingleXmlElement(CNorleraXmlTextReader xtrReader, string sElementName)
		{
			// Reads only the first element named sElementName that has attributes, adds it as one
			// row and returns; rows from earlier calls stay.
			bool bNewParseScheme = m_sParsedElementName != sElementName;
			m_sParsedElementName = sElementName;

			xtrReader.WhitespaceHandling = WhitespaceHandling.None;
			xtrReader.MoveToContent();

			while(!xtrReader.EOF) {
				if(xtrReader.Name == sElementName && xtrReader.HasAttributes) {
					bool bCreateColumns;
					int iAttributeCount = xtrReader.AttributeCount;
					// Columns are rebuilt when the element name has changed since the last call or
					// the attribute count differs from the column count. For example, a second
					// "user" element with 3 attributes against 3 columns reuses them, and its
					// values go in by position, never auto-formatted.
					if(bNewParseScheme || !bNewParseScheme && iAttributeCount != Columns.Count) {
						bCreateColumns = true;
						Columns.Clear();
					} else {
						bCreateColumns = false;
					}
					string[] aColumns = new string[iAttributeCount];
					xtrReader.MoveToFirstAttribute();
					for(int iAt = 0; iAt < iAttributeCount; iAt++) {
						if(bCreateColumns) {
							DataColumn dcNew = new DataColumn();
							dcNew.ColumnName = xtrReader.Name;
							Columns.Add(dcNew);
						}
						aColumns[iAt] = xtrReader.Value;
						xtrReader.MoveToNextAttribute();
					}
					Rows.Add(aColumns);
					return;
				}
				xtrReader.Read();
			}
		}

		public virtual void ReadMultipleXmlElements(string sXML)
		{
			CNorleraXmlTextReader xtrTextReader = new CNorleraXmlTextReader(sXML);
			ReadMultipleXmlElements(xtrTextReader);
		}

		public virtual void ReadMultipleXmlElements(CNorleraXmlTextReader xtrReader)
		{
			// Only the columns are cleared; every element with attributes, whatever its name, adds
			// a row.
			Columns.Clear();

			xtrReader.WhitespaceHandling = WhitespaceHandling.None;
			xtrReader.MoveToContent();

			bool bColumnsAreBuilt = false;
			int iAttributeCount = 0;
			while(!xtrReader.EOF)
			{
				if(xtrReader.HasAttributes) 
				{

					if(!bColumnsAreBuilt) 
					{
						// Column names and count come from the first such element; later elements
						// are read by position with that count, so they must list attributes in
						// the same order.
						iAttributeCount = xtrReader.AttributeCount;
					}
					string[] aColumns = new string[iAttributeCount];

					xtrReader.MoveToFirstAttribute();
					for(int iAt=0; iAt < iAttributeCount; iAt++) 
					{
						if(!bColumnsAreBuilt) 
						{
							DataColumn dcNew = new DataColumn();
							dcNew.ColumnName = xtrReader.Name;
							Columns.Add(dcNew);
						}
						if(m_bAutoFormat) 
						{
							aColumns[iAt] = AutoFormat(iAt, xtrReader.Value);
						} 
						else 
						{
							aColumns[iAt] = xtrReader.Value;
						}
						xtrReader.MoveToNextAttribute();
					}
					bColumnsAreBuilt = true;
					Rows.Add(aColumns);
				}
				xtrReader.Read();
			}
		}

		public virtual void UpdateRow(string sID, string sXML) 
		{
			CNorleraXmlTextReader xtrTextReader = new CNorleraXmlTextReader(sXML);

			UpdateRow(sID, xtrTextReader);
		}

		public virtual void UpdateRow(string sID, CNorleraXmlTextReader xtrReader) 
		{
			xtrReader.WhitespaceHandling = WhitespaceHandling.None;
			xtrReader.MoveToContent();

			CStringBuilderSQL sbSelection = new CStringBuilderSQL();
			sbSelection.Append("ID='", sID);
			sbSelection.Append("'");
			// Only the first row with that ID is changed; if none is found, nothing happens.
			DataRow[] drSelectedRows = Select((string) sbSelection);

			if(drSelectedRows.GetUpperBound(0) >= 0) {
				DataRow drCurrentRow = drSelectedRows[0];
				while(!xtrReader.EOF) {
					// The first element whose attribute count equals the column count overwrites
					// the whole row by position, then the method returns.
					if(xtrReader.HasAttributes && xtrReader.AttributeCount == Columns.Count) {
						xtrReader.MoveToFirstAttribute();
						int iCount=xtrReader.AttributeCount;
						for(int i = 0; i < iCount; i++) {
							if(m_bAutoFormat) {
								drCurrentRow[i] = AutoFormat(i, xtrReader.Value);
							} else {
								drCurrentRow[i] = xtrReader.Value;
							}
							xtrReader.MoveToNextAttribute();
						}
						return;
					}
					xtrReader.Read();
				}
			}
		}

		public virtual void ReadRowXml(CNorleraXmlTextReader xtrReader)
		{
			xtrReader.WhitespaceHandling = WhitespaceHandling.None;
			xtrReader.MoveToContent();
			// Skips to the first node with attributes; an empty name marks the end of input.
			while(!xtrReader.HasAttributes){
				xtrReader.Read();
				if(xtrReader.Name == "") {
					break;
				}
			}
			// Each following element, until an end tag, adds or replaces one row; values go in by
			// attribute name, so an attribute without a matching column throws.
			while(!xtrReader.EOF && xtrReader.NodeType != XmlNodeType.EndElement)
			{
				xtrReader.MoveToFirstAttribute();
				DataRow[] drToReplace = null;
				DataRow drTemp = NewRow();
				for(int iA = 0; iA <= xtrReader.AttributeCount-1; iA++)
				{
					if(xtrReader.Name == "ID") 
					{
						// Quotes are doubled so the ID forms a valid string literal in the Select
						// filter.
						drToReplace = Select("ID='" + xtrReader.Value.Replace("'", "''") + "'");
					}
					if(m_bAutoFormat) 
					{
						drTemp[xtrReader.Name] = AutoFormat(iA, xtrReader.Value);
					} 
					else 
					{
						drTemp[xtrReader.Name] = HttpUtility.HtmlDecode(xtrReader.Value);
					}
					xtrReader.MoveToNextAttribute();
				}
				// A row with the same ID is replaced in place: with IDs A, B, C and an incoming B,
				// the old B at index 1 is removed and the new row is inserted at 1.
				if(drToReplace != null && drToReplace.Length != 0) {
					DataRow[] drReplace = Select("ID='" + drToReplace[0]["ID"].ToString().Replace("'", "''") + "'");
					int iRowPosition = IndexOfRow(drReplace[0]);
					Rows.Remove(drToReplace[0]);
					Rows.InsertAt(drTemp, iRowPosition);
				} else {
					Rows.Add(drTemp);
				}
				xtrReader.Read();
			}
		}
		public virtual void ReadRowXml(string sXml)
		{
			CNorleraXmlTextReader xtrTextReader = new CNorleraXmlTextReader(sXml);
			ReadRowXml(xtrTextReader);
		}

		public virtual int IndexOfRow(DataRow drIndex)
		{
			int iNumRows = Rows.Count;
			for(int i = 0; i < iNumRows; i++) {
				DataRow drRow = Rows[i];
				// DataRow keeps reference equality, so this finds that very row object, or returns
				// -1.
				if(drIndex.Equals(drRow)) {
					return i;
				}
			}
			return -1;
		}

		public virtual string AutoFormat(int iColumn, string sColumnValue)
		{
			string sFormatted = "";
			try
			{
				switch(((CConfigReader.CGridColumn) m_alColumnTypes[iColumn]).sFieldType)
				{
					case "C": //Currency
						// Parses in US English and formats in the thread's culture: under en-US,
						// "1234.5" gives "$1,234.50".
						sFormatted = double.Parse(sColumnValue, CONSTANTS.CULTURE_US_ENGLISH).ToString("C");
						break;
					case "T":
						sFormatted = CTimeConvert.StringToTime(DateTime.Now, sColumnValue).ToString("HH:mm");
						break;
					case "D":
						sFormatted = DateTime.Parse(sColumnValue).ToShortDateString();
						break;
					case "N":
						sFormatted = double.Parse(sColumnValue, CONSTANTS.CULTURE_US_ENGLISH).ToString("N");
						break;
					case "CC":
						// The culture is cloned because the current one may be read-only; "CC" is
						// "N" with 8 decimals, so "0.5" gives "0.50000000" under en-US.
						CultureInfo cultureInfo  =(CultureInfo) Thread.CurrentThread.CurrentCulture.Clone();
						cultureInfo.NumberFormat.NumberDecimalDigits = 8;
						sFormatted = double.Parse(sColumnValue, CONSTANTS.CULTURE_US_ENGLISH).ToString("N", cultureInfo);
						break;
					case "ETC":
						// Only a leading digit makes the value numeric; "-5" or "abc" stays as it
						// is.
						if(char.IsNumber(sColumnValue, 0)) {
							sFormatted = double.Parse(sColumnValue, CONSTANTS.CULTURE_US_ENGLISH).ToString("N");
							break;
						} else {
							sFormatted = sColumnValue;
							break;
						}
					default:
						sFormatted = sColumnValue;
						break;
				}
			}
			catch 
			{
				// Any failure, such as a bad number, an empty "ETC" value or a column index beyond
				// alColumns, returns the input unchanged.
				sFormatted = sColumnValue;
			}
			return sFormatted;
		}
	}
}
