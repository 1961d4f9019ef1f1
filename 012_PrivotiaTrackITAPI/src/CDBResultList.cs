/*
 * Collects the inserted and updated CDBResult entries for one named element and writes them as
 * XML, with each entry's own XML nested inside. Because a CDBResult can in turn hold CDBResultList
 * groups, the two classes can build a tree. ToXMLDocument returns the same text as ToString.
 */
using System.Collections;

using Privotia.Shared;

namespace Privotia.TrackITAPI
{
	public class CDBResultList
	{
		protected ArrayList m_alInsertedDBResults;
		protected ArrayList m_alUpdatedDBResults;
		protected string m_sAdditionalInfo;
        /// <summary>
        /// The constructor leaves this unset, and ToString uses it for both the opening and the
        /// closing tag, so it needs a value before ToString is called.
        /// </summary>
        protected string m_sElementName;

		public CDBResultList() 
		{
			m_alInsertedDBResults = new ArrayList();
			m_alUpdatedDBResults = new ArrayList();
			m_sAdditionalInfo = "";
		}


		public ArrayList InsertedDBResults { get { return m_alInsertedDBResults; } }

		public ArrayList UpdatedDBResults { get { return m_alUpdatedDBResults; } }

		public string AdditionalInfo
		{
			get { return m_sAdditionalInfo; }
			set { m_sAdditionalInfo = value; }		
		}

        public string ElementName
        {
            get { return m_sElementName; }
            set { m_sElementName = value; }
        }

		public void AddInsertResult(CDBResult dbrResult)
		{
			m_alInsertedDBResults.Add(dbrResult);
		}

		public void AddInsertResult(TRACKIT_ID idInserted)
		{
			AddInsertResult(new CDBResult(idInserted));
		}

		public void AddUpdateResult(CDBResult dbrResult)
		{
			m_alUpdatedDBResults.Add(dbrResult);
		}

		public void AddUpdateResult(TRACKIT_ID idUpdated)
		{
			AddUpdateResult(new CDBResult(idUpdated));
		}

		public override string ToString()
		{
            CStringBuilderXML objXML = new CStringBuilderXML(false);

            objXML.Append("<", m_sElementName);
			objXML.Append(">");
        
			// An INSERTED or UPDATED wrapper is written only when its list has entries; for
			// example, two inserts and no updates give <X><INSERTED>, the two ID elements,
			// </INSERTED></X>.
			if (m_alInsertedDBResults.Count > 0)
				objXML.Append("<INSERTED>");

			for (int iIndex = 0; iIndex < m_alInsertedDBResults.Count; iIndex ++)
			{
				CDBResult dbr = (CDBResult)m_alInsertedDBResults[iIndex];
				objXML.Append(dbr.ToString());
			}

			if (m_alInsertedDBResults.Count > 0)
				objXML.Append("</INSERTED>");

			if (m_alUpdatedDBResults.Count > 0)
				objXML.Append("<UPDATED>");
			
			for (int iIndex = 0; iIndex < m_alUpdatedDBResults.Count; iIndex ++)
			{
				CDBResult dbr = (CDBResult)m_alUpdatedDBResults[iIndex];
				objXML.Append(dbr.ToString());
			}

			if (m_alUpdatedDBResults.Count > 0)
				objXML.Append("</UPDATED>");

			// AdditionalInfo is written after both result lists and just before the closing tag;
			// it starts as an empty string.
			objXML.Append(m_sAdditionalInfo);

            objXML.Append("</", m_sElementName);
			objXML.Append(">");
        
			return (string)objXML;
		}

        public string ToXMLDocument()
        {
            return this.ToString();
        }
	}
}
