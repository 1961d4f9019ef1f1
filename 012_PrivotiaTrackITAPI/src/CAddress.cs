/*
 * Applies a batch of address changes, described in XML, to the ADDRESS table. The string-returning
 * Save reads LINKID and LINKTYPE from the root element, then hands the whole document to the
 * list-returning Save, which walks it element by element. An ADDRESS element with ID -1 goes to
 * Insert, which draws a new ID from CDatabase.GetNextID; any other ADDRESS goes to Update, and
 * each ID inside a DELETED section goes to Delete. All statements run on the connection held by
 * siState, and the insert and update results come back as a CDBResultList.
 */
using System;
using Privotia.Shared;

namespace Privotia.TrackITAPI
{
	public class CAddress : CTrackITAPIBO
	{
		public CAddress()
		{
		}

		[WMSupport]
		public static string Save(string sXml, CStateInfo siState)
		{
			CNorleraXmlTextReader xtrAddresses = new CNorleraXmlTextReader(sXml);
			// The first Read puts this reader on the root element so its link attributes can be
			// read; the overload parses sXml again from the start with its own reader.
			xtrAddresses.Read();
			string sResult = CAddress.Save(sXml, xtrAddresses.GetAttID("LINKID"),
				xtrAddresses["LINKTYPE"], siState).ToXMLDocument();
			xtrAddresses.Close();
			return sResult;
		}

		/// <summary>
		/// Saves information about one or more addresses
		/// </summary>
		/// <param name="sXML">XML doc containing the addresses<?xml version='1.0' encoding='utf-8'?>
		/// <ADDRESSES>
		/// <ADDRESS ID="-1" ... />   New address
		/// <ADDRESS ID="0" ... />    Address to update
		/// <DELETED>                 section to delete rows
		///       <ID ID="0" />
		/// </DELETED>
		/// </ADDRESSES></param>
		/// <param name="idLinkID">ID of project, client, emp., etc. to link with</param>
		/// <param name="sLinkType">Type of recod link i.e. CONSTANTS.CLIENT</param>
		/// <param name="siState">State info</param>
		public static CDBResultList Save(string sXML, TRACKIT_ID idLinkID, string sLinkType,
			CStateInfo siState)
		{
			CDBResultList dbrlResults = new CDBResultList();
			dbrlResults.ElementName = CONSTANTS.XMLTAG_ADDRESSES;

			CNorleraXmlTextReader xtrAddresses = new CNorleraXmlTextReader(sXML);

			// ReadOuterXml moves the reader past the whole DELETED element onto the next node, so
			// this flag lets the loop handle that node without calling Read again, which would
			// skip it (for example an ADDRESS directly after DELETED).
			bool bSkipRead = false;
			while (bSkipRead || xtrAddresses.Read())
			{
				bSkipRead = false;
				if (xtrAddresses.NodeType == System.Xml.XmlNodeType.Element &&
					xtrAddresses.Name == CONSTANTS.XMLTAG_ADDRESS)
				{
					TRACKIT_ID idAddress = xtrAddresses.GetAttID("ID"); 
					string sLine1 = xtrAddresses["LINE1"];
					string sLine2 = xtrAddresses["LINE2"];
					string sCity = xtrAddresses["CITY"];
					string sState = xtrAddresses["STATE"];
					string sPostal = xtrAddresses["POSTAL"];
					// Any DISPLAY value other than exactly "Y", including a missing attribute, is
					// stored as "N".
					bool bDisplay = (xtrAddresses["DISPLAY"] == "Y");
					string sURL = xtrAddresses["URL"];
					string sEmail = xtrAddresses["EMAIL"];

					// Only -1 marks a new row; every other ID, 0 included, is sent to Update as an
					// existing row.
					if ((long)idAddress == -1L)
					{
						//Adding a new row
						idAddress = Insert(idLinkID, sLinkType, sLine1, sLine2, sCity, sState,
							sPostal, bDisplay, sURL, sEmail, siState);

						dbrlResults.AddInsertResult(new CDBResult(idAddress));
					}
					else
					{
						//Updating an existing row
						Update(idAddress, sLine1, sLine2, sCity, sState,
							sPostal, bDisplay, sURL, sEmail, siState);

						dbrlResults.AddUpdateResult(new CDBResult(idAddress));
					}
				}
				else if (xtrAddresses.NodeType == System.Xml.XmlNodeType.Element &&
					xtrAddresses.Name == CONSTANTS.XMLTAG_DELETED)
				{
					//Get the deleted records from XML
					CTRACKIT_IDList idDeleted = CTrackITAPIBO.ParseIDSchema(xtrAddresses.ReadOuterXml());
					// At EOF nothing is left to handle, so the loop goes back to Read, which then
					// ends it.
					bSkipRead = !xtrAddresses.EOF;

					// Deleted IDs are not added to dbrlResults, so the returned list reports only
					// inserts and updates.
					for (int iRow = 0; iRow < idDeleted.Count; iRow++)
					{
						Delete(idDeleted[iRow], siState);
					}
				}
			}

			xtrAddresses.Close();

			return dbrlResults;
		}

		public static TRACKIT_ID Insert(TRACKIT_ID idLinkID, string sLinkType,
			string sLine1, string sLine2, string sCity, string sState, string sPostal,
			bool bDisplay, string sURL, string sEmail, CStateInfo siState)
		{
			CStringBuilderSQL strbSQL = new CStringBuilderSQL();
			CNorleraConnection     norleraCon = siState.Connection;

			//Get the next ID
			TRACKIT_ID idAddress = CDatabase.GetNextID("ADDRESS", norleraCon);

			// The INSERT has no column list, so these values must follow the ADDRESS table's
			// column order: ID, link ID, link type, the address fields, the display flag, URL and
			// email.
			strbSQL.Append("INSERT INTO ADDRESS VALUES (", (long)idAddress);
			
			strbSQL.Append(",", (long)idLinkID);
			// Each "','" closes the previous quoted value and opens the next; the final "')"
			// closes the email value and the value list.
			strbSQL.Append(",'", sLinkType);
			strbSQL.Append("','", sLine1);
			strbSQL.Append("','", sLine2);
			strbSQL.Append("','", sCity);
			strbSQL.Append("','", sState);
			strbSQL.Append("','", sPostal);
			strbSQL.Append("','", bDisplay ? "Y" : "N");
			strbSQL.Append("','", sURL);
			strbSQL.Append("','", sEmail);
			strbSQL.Append("')");

			norleraCon.ExecuteNonQuery(strbSQL);

			return idAddress;
		}

		public static bool Update(TRACKIT_ID idAddress, string sLine1, string sLine2, string sCity, 
			string sState, string sPostal, bool bDisplay, string sURL, string sEmail, CStateInfo siState)
		{
			CStringBuilderSQL	strbSql = new CStringBuilderSQL();
			
			strbSql.Append("UPDATE ADDRESS SET LINE1='", sLine1);
			strbSql.Append("',LINE2='", sLine2);
			strbSql.Append("',CITY='", sCity);
			strbSql.Append("',STATE='", sState);
			strbSql.Append("',POSTAL='", sPostal);
			strbSql.Append("',DISPLAY='", bDisplay ? "Y" : "N");
			strbSql.Append("',URL='", sURL);
			strbSql.Append("',EMAIL='", sEmail);
			strbSql.Append("' WHERE ID=", (long)idAddress);
			
			siState.Connection.ExecuteNonQuery(strbSql);

			// The result is always true; what ExecuteNonQuery returns is not checked.
			return true;
		}

		/// <summary>
		/// Deletes an address
		/// </summary>
		/// <param name="idAddress">Address id</param>
		public static bool Delete(TRACKIT_ID idAddress, CStateInfo siState)
		{
			CStringBuilderSQL	strbSQL	= new CStringBuilderSQL();

			strbSQL.Append("DELETE FROM ADDRESS WHERE ID=", (long)idAddress);

			siState.Connection.ExecuteNonQuery(strbSQL);

			return true;
		}
	}
}
