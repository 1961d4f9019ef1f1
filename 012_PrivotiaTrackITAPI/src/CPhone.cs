/*
 * Saves phone numbers attached to one linked record from XML, following the same pattern as notes.
 * The string entry point takes LINKID and LINKTYPE from the first node and the typed Save walks
 * the whole text. A phone with ID -1 is inserted, any other ID is updated, and the IDs listed in
 * the deleted element are removed one by one. The display flag is stored as "Y" or "N". Inserts
 * and updates go into the returned result list.
 */
using System.Diagnostics;
using System.Xml;
using Privotia.Shared;
using Privotia.Shared.Reports;


namespace Privotia.TrackITAPI
{
	public class CPhone  : CTrackITAPIBO
	{
		public CPhone()
		{
		}

		[WMSupport]
		public static string Save(string sXml, CStateInfo siState)
		{
			CNorleraXmlTextReader xml = new CNorleraXmlTextReader(sXml);
			xml.Read();
			// The first Read positions the reader on the first node, whose LINKID and LINKTYPE
			// apply to every phone inserted.
			string sResult = Save(sXml, xml.GetAttID("LINKID"), xml["LINKTYPE"], siState).ToXMLDocument();
			xml.Close();
			return sResult;
		}

		public static CDBResultList Save(string sXML, TRACKIT_ID idLinkID, string sLinkType, CStateInfo siState)
		{
			CDBResultList rstResult = new CDBResultList();
			CDBResult result = null;
			rstResult.ElementName = CONSTANTS.XMLTAG_PHONES;

			// The text is parsed as an element fragment, so the loop sees the same nodes as the
			// entry point's reader.
			XmlTextReader xmlReader = new XmlTextReader(sXML, XmlNodeType.Element, null);
			bool bSkipRead = false;
			while (bSkipRead || xmlReader.Read())
			{
				bSkipRead = false;
				if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == CONSTANTS.XMLTAG_PHONE)
				{
					// Process a Phone element
					TRACKIT_ID idPhone = TRACKIT_ID.Parse(xmlReader["ID"]);
					string sNumber = xmlReader["NUMBER"];
					string sDesc = xmlReader["DESC"];
					// Only an exact "Y" means displayed; "N", "y" or a missing attribute all give
					// false.
					bool bDisplay = (xmlReader["DISPLAY"] == "Y")?true:false;

					if (((long)idPhone) == -1)
					{
						// Save new Phone
						idPhone = Insert(idLinkID, sLinkType, sNumber, sDesc, bDisplay, siState);
						result = new CDBResult(idPhone);
						rstResult.AddInsertResult(result);
					}
					else 
					{
						Update(idPhone, sNumber, sDesc, bDisplay, siState);
						result = new CDBResult(idPhone);
						rstResult.AddUpdateResult(result);
					}
				}
				else if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == CONSTANTS.XMLTAG_DELETED)
				{
					//Process any deleted records
					CTRACKIT_IDList idList = CTrackITAPIBO.ParseIDSchema(xmlReader.ReadOuterXml());
					// ReadOuterXml leaves the reader on the node after the deleted element, so
					// that node is handled without another Read. At end of input bSkipRead stays
					// false, so Read returns false and the loop ends.
					bSkipRead = !xmlReader.EOF;

					// Delete each item in the list
					int iCount = idList.Count;
					for (int i = 0; i < iCount; i++)
						Delete(idList[i], siState);
				}
			}
			return rstResult;
		}

		public static TRACKIT_ID Insert(TRACKIT_ID idLinkID, string sLinkType, string sNumber, string sDescription, bool bDisplay, CStateInfo siState)
		{
			CNorleraConnection conTI = siState.Connection;

			TRACKIT_ID idPhone = CDatabase.GetNextID("PHONE", conTI);
			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			// Values are positional: ID, link ID, link type, number, description and display flag.
			// The order must match the PHONE columns.
			sbSQL.Append("INSERT INTO PHONE VALUES (", (long)idPhone);
			sbSQL.Append(",", (long)idLinkID);
			sbSQL.Append(",'", sLinkType);
			sbSQL.Append("','", sNumber);
			sbSQL.Append("','", sDescription);
			sbSQL.Append("','", (bDisplay)?"Y":"N");
			sbSQL.Append("')");

			conTI.ExecuteNonQuery(sbSQL.ToString());
			return idPhone;
		}

		public static bool Update(TRACKIT_ID idPhone, string sNumber, string sDescription, bool bDisplay, CStateInfo siState)
		{
			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			sbSQL.Append("UPDATE PHONE SET NUMBER='", sNumber);
			sbSQL.Append("',[DESC]='", sDescription);
			// The flag is written as the same "Y" or "N" that Save compares against when reading
			// DISPLAY.
			sbSQL.Append("',DISPLAY='", (bDisplay)?"Y":"N");
			sbSQL.Append("' WHERE ID=", (long)idPhone);

			siState.Connection.ExecuteNonQuery(sbSQL.ToString());
			return true;
		}

		public static bool Delete(TRACKIT_ID idPhone, CStateInfo siState)
		{
			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			sbSQL.Append("DELETE FROM PHONE WHERE ID=", (long)idPhone);
			siState.Connection.ExecuteNonQuery(sbSQL.ToString());
			return true;
		}
	}
}
