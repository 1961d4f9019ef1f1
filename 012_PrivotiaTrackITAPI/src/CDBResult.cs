/*
 * Records the outcome for one database item: an ID string plus nested CDBResultList groups.
 * ToString writes the ID text followed by each group's XML, all inside a single ID element.
 */
using System.Collections;

using Privotia.Shared;

namespace Privotia.TrackITAPI
{
	public class CDBResult
    {
        protected string m_sItemID;
        protected ArrayList m_alDBResults;

		public CDBResult() { m_alDBResults = new ArrayList(); }

        public CDBResult(TRACKIT_ID idItem) 
		{ 
			m_sItemID = idItem.ToString(); 
			m_alDBResults = new ArrayList();
		}

		public CDBResult(System.Guid guidItem)
		{
			m_sItemID = guidItem.ToString();
			m_alDBResults = new ArrayList();
		}

        public string ID
        {
            get { return m_sItemID; }
            set { m_sItemID = value; }
        }

        /// <summary>
        /// The live list is returned, so callers fill it directly; ToString casts every entry to
        /// CDBResultList, so an entry of any other type throws there.
        /// </summary>
        public ArrayList DBResults { get { return m_alDBResults; } }

		public override string ToString()
		{
			CStringBuilderXML objXML = new CStringBuilderXML(false);

			objXML.Append("<ID>", m_sItemID);
			
			for (int iIndex = 0; iIndex < m_alDBResults.Count; iIndex ++)
				objXML.Append(((CDBResultList)m_alDBResults[iIndex]).ToString());

			objXML.Append("</ID>");

			return (string)objXML;
		}
    }
}
