/*
 * Saves the notes attached to one linked record from an XML document. The string entry point reads
 * LINKID and LINKTYPE from the document's first node, then passes the whole text to the typed
 * Save. The typed Save reads the XML from the start again: a note element with ID -1 is inserted
 * under that link, any other note ID is updated, and each ID inside the deleted element is
 * removed. Inserts and updates are collected in a result list, which the entry point returns as
 * XML. All statements run on the connection held by the state object.
 */
using System;
using Privotia.Shared;
using Privotia.Shared.Reports;
using System.Xml;

namespace Privotia.TrackITAPI
{
	public class CNote
	{
		public CNote()
		{
		}

		[WMSupport]
		public static string Save(string sXml, CStateInfo siState)
		{
			CNorleraXmlTextReader xml = new CNorleraXmlTextReader(sXml);
			xml.Read();
			// The single Read positions the reader on the first node, whose LINKID and LINKTYPE
			// attributes apply to every note inserted by the typed Save.
			string sResult = Save(sXml, xml.GetAttID("LINKID"), xml["LINKTYPE"], siState).ToXMLDocument();
			xml.Close();
			return sResult;
		}

		public static CDBResultList Save(string sXML, TRACKIT_ID idLinkID, string sLinkType, CStateInfo siState)
		{
			CDBResultList rstResult = new CDBResultList();
			CDBResult result = null;
			rstResult.ElementName = CONSTANTS.XMLTAG_NOTES;

			CNorleraXmlTextReader xmlReader = new CNorleraXmlTextReader(sXML);
			bool bSkipRead = false;
			// After ReadInnerXml the reader already sits on the node after the deleted element;
			// bSkipRead makes the loop handle that node without another Read. Without it, a note
			// element directly after the deleted block would be skipped.
			while (bSkipRead || xmlReader.Read())
			{
				bSkipRead = false;
				if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == CONSTANTS.XMLTAG_NOTE)
				{
					// Process a Note element
					TRACKIT_ID idNote = TRACKIT_ID.Parse(xmlReader["ID"]);
					string sNote = xmlReader["NOTE"];
					DateTime dtDate = xmlReader.GetAttDate("DATE");

					// An ID of -1 marks a note not yet stored; any other value is treated as an
					// existing row and updated.
					if (((long)idNote) == -1)
					{
						// Save new Note
						idNote = Insert(idLinkID, sLinkType, sNote, dtDate, siState);
						result = new CDBResult(idNote);
						rstResult.AddInsertResult(result);
					}
					else 
					{
						Update(idNote, sNote, dtDate, siState);
						result = new CDBResult(idNote);
						rstResult.AddUpdateResult(result);

					}
				}
				else if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == CONSTANTS.XMLTAG_DELETED)
				{
					// The deleted element's content is parsed by a separate fragment reader, so
					// walking its IDs does not move the outer reader.
					XmlTextReader reader = new XmlTextReader(xmlReader.ReadInnerXml(), XmlNodeType.Element, null); 
					// ReadInnerXml has already moved to the node after this element
					bSkipRead = true;

					//Process any deleted records
					while (reader.Read())
					{
						if (reader.Name == "ID" && reader.NodeType == XmlNodeType.Element)
						{
							// Get the ID item and delete it
							reader.Read();
							// The extra Read above moves from the ID start tag to its text node,
							// whose Value holds the ID to delete.
							Delete(TRACKIT_ID.Parse(reader.Value), siState);
						}
					}
				}
			}
			xmlReader.Close();
			return rstResult;
		}

		public static TRACKIT_ID Insert(TRACKIT_ID idLinkID, string sLinkType, string sNote, DateTime dDate, CStateInfo siState)
		{
			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			CNorleraConnection conTI = siState.Connection;

			TRACKIT_ID idNote = CDatabase.GetNextID("NOTES", conTI);
			// Values are positional (ID, link ID, link type, note text, date), so their order must
			// match the NOTES column order.
			sbSQL.Append("INSERT INTO NOTES VALUES (", (long)idNote);
			sbSQL.Append(",", (long)idLinkID);
			sbSQL.Append(",'", sLinkType);
			sbSQL.Append("','", sNote);
			sbSQL.Append("','", dDate);
			sbSQL.Append("')");

			conTI.ExecuteNonQuery(sbSQL.ToString());
			return idNote;
		}

		public static bool Update(TRACKIT_ID idNote, string sNote, DateTime dDate, CStateInfo siState)
		{
			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			CNorleraConnection conTI = siState.Connection;
	
			// Only the text and date change; the link ID and link type set at insert are kept.
			sbSQL.Append("UPDATE NOTES SET NOTE='", sNote);
			sbSQL.Append("',[DATE]='", dDate);
			sbSQL.Append("' WHERE ID=", (long)idNote);

			conTI.ExecuteNonQuery(sbSQL.ToString());
			return true;
		}

		public static bool Delete(TRACKIT_ID idNote, CStateInfo siState)
		{
			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			sbSQL.Append("DELETE FROM NOTES WHERE ID=", (long)idNote);
			siState.Connection.ExecuteNonQuery(sbSQL.ToString());
			return true;
		}

		public static string HelloWorld(string sTest, string sTest2)
		{
			return "Hello World";
		}
	}
}
