using System;
using System.Data;
using System.Xml;
using System.Xml.XPath;
using Privotia.Shared;


namespace Privotia.TrackITAPI
{
	/// <summary>
	/// This Class handles the transfer of a CURRENCIES Object via XML
	/// </summary>
	public class CCurrency : CTrackITAPIBO
	{
		public CCurrency() 
		{
		}

		#region WMethods
		/// <summary>
		/// This is the "business" method for creating and updating currency
		/// objects via XML. 
		/// </summary>
		/// <param name="sXml">
		/// XML that needs validation
		/// </param>
		/// <returns>CURRENCIES xml</returns>
		/// <exception cref="Privotia.TrackITAPI.CTIAPIException" />
		[WMSupport]
		public static string Save(string sXml, CStateInfo siState)
		{
			// Loop Through XML file and find the child elements of the
			//  CURRENCIES table.
			CDBResultList lstDBResultList = new CDBResultList();
			// Set the list name
			lstDBResultList.ElementName = CONSTANTS.XMLTAG_CURRENCIES;
			// Define temporary objects
			CDBResult dbResult = null;

			TRACKIT_ID idCurrency;
			string sName;
			double dConversion;
			string sDesc;
			bool bArchive;
			string sOutside;
			bool bHide;

			// Open the XML Document with an XMLTextReader
			CNorleraXmlTextReader xtr = new CNorleraXmlTextReader(sXml);
			while(xtr.Read())
			{
				// Every CURRENCY element is processed in document order, wherever it sits. The ID
				// decides between insert (-1) and update.
				if(xtr.NodeType == XmlNodeType.Element && xtr.Name == CONSTANTS.XMLTAG_CURRENCY)
				{
					// Parse data from Element
					idCurrency =  xtr.GetAttID("ID");
					sName = xtr["NAME"];
					dConversion = xtr.GetAttDouble("CONVERSION");
					sDesc = xtr["DESC"];
					bArchive = xtr.GetAttBool("ARCHIVE");
					sOutside = xtr["OUTSIDE"];
					bHide = xtr.GetAttBool("HIDE");

					// Insert or Update?
					if((long) idCurrency == -1L) 
					{
						// Insert
						idCurrency = Insert(sName, dConversion, sDesc, bArchive, sOutside, bHide, siState);
						dbResult = new CDBResult(idCurrency);
						lstDBResultList.AddInsertResult(dbResult);
					}
					else
					{
						// Update
						Update(idCurrency, sName, dConversion, sDesc, bArchive, sOutside, bHide, siState);
						dbResult = new CDBResult(idCurrency);
						lstDBResultList.AddUpdateResult(dbResult);
					}
				}
			}
			xtr.Close();
			// Return XML string
			return lstDBResultList.ToXMLDocument();
		}

		/// <summary>
		/// Inserts a new Currency into the TrackIT database
		/// </summary>
		/// <returns>the ID of the newly inserted Currency</returns>
		/// <exception cref="Privotia.TrackITAPI.CTIAPIException" />
		public static TRACKIT_ID Insert(string sName, double dConversion, string sDesc, bool bArchive, string sOutside, bool bHide, CStateInfo siState)
		{
			// Init variables
			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			CNorleraConnection conTI = siState.Connection;

			// Validate data (ValidateData will throw on error)
			ValidateData((TRACKIT_ID)(-1L), sName, dConversion, conTI);

			// Insert the new row into the CURRENCY table
			TRACKIT_ID idNew = CDatabase.GetNextID("CURRENCY", conTI);
			// No column list is given, so values must follow the CURRENCY column order: ID, NAME,
			// CONVERSION, DESC, ARCHIVE, OUTSIDE, HIDE.
			sbSQL.Append("INSERT INTO CURRENCY VALUES (", (long) idNew);
			sbSQL.Append(",'", sName);
			sbSQL.Append("',", dConversion);
			sbSQL.Append(",'", sDesc);
			sbSQL.Append("','", bArchive);
			sbSQL.Append("','", sOutside);
			sbSQL.Append("','", bHide);
			sbSQL.Append("');");

			// Add audit trail
			if ((int)siState.AuditLevel >= (int)ESECURITYAUDITLEVELS.SECURITY_AUDIT_LEVEL_ADD_SUCCESS)
			{
				// The audit SQL is appended to the same batch, so the row and its audit entry run
				// in one ExecuteNonQuery.
				CAuditTrail.BuildSqlForAddAuditInsert("Currency", idNew.ToString(), sName, sbSQL, siState);
			}

			// Execute non-query
			conTI.ExecuteNonQuery(sbSQL);

			return idNew;
		}

		/// <summary>
		/// Function to update a Currency.
		/// </summary>
		/// <returns>true on success</returns>
		/// <exception cref="Privotia.TrackITAPI.CTIAPIException" />
		public static bool Update(TRACKIT_ID idCurrency, string sName, double dConversion, string sDesc, bool bArchive, string sOutside, bool bHide, CStateInfo siState)
		{
			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			CNorleraConnection conTI = siState.Connection;

			// Validate data (ValidateData will throw on error)
			ValidateData(idCurrency, sName, dConversion, conTI);

			// Update the record
			sbSQL.Append("UPDATE CURRENCY SET ");
			sbSQL.Append("NAME='", sName);
			sbSQL.Append("',CONVERSION=", dConversion);
			// DESC is bracketed because it is an SQL keyword.
			sbSQL.Append(",[DESC]='", sDesc);
			sbSQL.Append("',ARCHIVE='", bArchive);
			sbSQL.Append("',OUTSIDE='", sOutside);
			sbSQL.Append("',HIDE='", bHide);
			sbSQL.Append("' WHERE ID=", (long) idCurrency);
			sbSQL.Append(";");

			// Add audit trail
			if ((int)siState.AuditLevel >= (int)ESECURITYAUDITLEVELS.SECURITY_AUDIT_LEVEL_ADD_SUCCESS)
			{
				CAuditTrail.BuildSqlForAddAuditUpdate("Currency", idCurrency.ToString(), sbSQL, siState);
			}

			// Execute non-query
			conTI.ExecuteNonQuery(sbSQL);

			return true;
		}

		/// <summary>
		/// Validation of Currency Data
		/// </summary>
		/// <exception cref="Privotia.TrackITAPI.CTIAPIException" />
		internal static void ValidateData(TRACKIT_ID idCurrency, string sName, double dConversion, CNorleraConnection conTI)
		{
			// Checks run in order and the first failure throws: a blank or all-space name gives
			// 400, a negative conversion gives 401, and a duplicate name gives 402. A conversion
			// of zero is accepted.
			if (sName.Trim() == "") 
			{
				throw new CTIAPIException(CTrackITAPIBO.GetValidateNameError("Currency"), 400);	
			}

			if(dConversion < 0.0)
			{
				throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_CURRENCY_CONVERSION"), 401);	
			}

			if(!IsNameUnique(idCurrency, sName, "CURRENCY", "NAME", conTI))
			{
				throw new CTIAPIException(CTrackITAPIBO.GetValidateUniqueNameError("Currency"), 402);
			}
		}

		/// <summary>
		/// This is the "business" method for DELETING currency objects
		/// via XML. 
		/// </summary>
		/// <param name="sXml">
		/// XML containing the IDs to delete
		/// </param>
		/// <returns>an empty string</returns>
		/// <exception cref="Privotia.TrackITAPI.CTIAPIException" />
		[WMSupport]
		public static string Delete(string sXml, CStateInfo siState)
		{
			CTRACKIT_IDList lstIDs = ParseIDSchema(sXml);
			for(int i=0; i < lstIDs.Count; i++)
			{
				// The IDs are deleted one at a time in list order.
				Delete(lstIDs[i], siState);
			}
			return "";
		}
		
		/// <returns>true on delete, or if no rows affected</returns>
		/// <exception cref="Privotia.TrackITAPI.CTIAPIException" />
		public static bool Delete(TRACKIT_ID idItem, CStateInfo siState)
		{
			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			// An ID of -1 or a missing row is treated as already deleted, so repeating a delete is
			// a no-op.
			if((long) idItem == -1L || !ObjectExists("CURRENCY", idItem, siState))
			{
				return true;
			}
			
			// Delete the row
			sbSQL.Append("DELETE FROM CURRENCY WHERE ID=", (long) idItem);
			sbSQL.Append(";");

			// Add audit trail
			if ((int)siState.AuditLevel >= (int)ESECURITYAUDITLEVELS.SECURITY_AUDIT_LEVEL_DELETE_SUCCESS)
			{
				// Delete auditing is gated on the DELETE_SUCCESS level.
				CAuditTrail.BuildSqlForAddAuditDelete("Currency", idItem.ToString(), sbSQL, siState);
			}

			// Execute non-query
			siState.Connection.ExecuteNonQuery(sbSQL);

			return true;
		}

		#endregion
		#region XMethods

		/// <summary>
		/// Public method for "GETINFO" messages.
		/// </summary>
		/// <param name="sXml">GETINFO.dtd defined, containing currency details to retrieve.</param>
		/// <returns>Returns a string containing an XML formatted return value.</returns>
		/// <exception cref="Privotia.TrackITAPI.CTIAPIException" />
		[WMSupport(Transacted=false, ValidateXml=true)]
		public static string GetInfo(string sXml, CStateInfo siState)
		{
			CNorleraConnection conTI = siState.Connection;
			CStringBuilderSQL sbSQL = new CStringBuilderSQL(); 
			CStringBuilderXML sbXml = new CStringBuilderXML(false);

			// Parse Get Info Schema
			TRACKIT_ID idCurrency = ParseGetInfoSchema(sXml);

			// Build SQL
			sbSQL.Append("SELECT * FROM CURRENCY WHERE ID=", (long) idCurrency);
			CNorleraDataReader dataReader = conTI.ExecuteReader(sbSQL);

			try
			{
				// Check if currency exists
				if (dataReader.Read()) 
				{
					// Build XML response
					sbXml.AppendStartTagNoClose(CONSTANTS.XMLTAG_CURRENCY);
					sbXml.Append(" ID=\"", (long) idCurrency);
					sbXml.Append("\" NAME=\"", dataReader.GetString("NAME"));
					sbXml.Append("\" CONVERSION=\"",  dataReader.GetDouble("CONVERSION"));
					sbXml.Append("\" DESC=\"", dataReader.GetString("DESC"));
					sbXml.Append("\" ARCHIVE=\"", dataReader.GetString("ARCHIVE"));
					sbXml.Append("\" OUTSIDE=\"", dataReader.GetString("OUTSIDE"));
					sbXml.Append("\" HIDE=\"", dataReader.GetString("HIDE"));
					sbXml.Append("\"/>");
				}
				else
				{
					// Error
					throw new CTIAPIException(CTIResource.GetString("IDS_ERROR_RECORD_NOT_FOUND"));
				}
			}
			catch(Exception error)
			{
				// Any failure, including record-not-found, is rethrown as a new CTIAPIException
				// carrying only the message.
				throw new CTIAPIException(error.Message);
			}
			finally
			{	
				// Close the data reader when you're done
				dataReader.Close();
			}
			
			return sbXml;
		}
		#endregion
		#region CPYMethods

		/// <summary>
		/// Copies the currencies whose IDs are given.
		/// </summary>
		/// <param name="sXml">XML containing the IDs of the currencies to copy.</param>
		/// <returns>Returns a string containing an XML formatted return value.</returns>
		/// <exception cref="Privotia.TrackITAPI.CTIAPIException" />
		[WMSupport(Transacted=true, ValidateXml=true)]
		public static string Copy(string sXml, CStateInfo siState)
		{
			CTRACKIT_IDList lstIDs = ParseIDSchema(sXml);
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			int nCount = lstIDs.Count;
			CStringBuilderXML sbGetInfoXml = new CStringBuilderXML(false);
			CStringBuilderXML sbXmlOut = new CStringBuilderXML(false);
			CStringBuilderXML sbSaveXml = new CStringBuilderXML(false);
			
			// Build the outer currencies tag
			CTrackITAPIBO.BuildDBResultStartTag(CONSTANTS.XMLTAG_CURRENCIES, sbXmlOut);
			
			// Each copy is saved before the next GetInfo runs. So the uniqueness check for the
			// next copy sees the earlier insert: copying the same ID twice yields copy numbers 1
			// and 2.
			for(int i=0;i<nCount;i++)
			{
				// Build outgoing GETINFO XML
				sbGetInfoXml.Clear();
				sbGetInfoXml.Append(CONSTANTS.XML_GETINFO_HEADER, (long) lstIDs[i]);
				sbGetInfoXml.Append(CONSTANTS.XML_GETINFO_FOOTER);

				// Get currency xml
				string sGetInfo = GetInfo(sbGetInfoXml, siState);

				// Get processed xml
				string sSaveXml = CCopyValues.GetSaveXml(sGetInfo, siState);

				// Put inside elements header and child elements
				sbSaveXml.Clear();
				sbSaveXml.Append("<Currency:CURRENCIES xmlns:Currency=\"http://schemas.example/currency.xsd\">");
				sbSaveXml.Append(sSaveXml);
				sbSaveXml.Append("</Currency:CURRENCIES>");
				
				// Do Save
				string sNewCurrencyXml = Save(sbSaveXml, siState);

				// Parse out result and append onto cumulative result.
				xmlDoc.LoadXml(sNewCurrencyXml);
				// The copied ID is -1, so Save reports an insert. If no insert result is found,
				// InnerXml throws on null.
				XmlNode xmlDBResult = xmlDoc.SelectSingleNode(BuildInsertXPath(CONSTANTS.XMLTAG_CURRENCIES));
				sbXmlOut.Append(xmlDBResult.InnerXml);
			}
			CTrackITAPIBO.BuildDBResultEndtTag(CONSTANTS.XMLTAG_CURRENCIES, sbXmlOut);
			
			// Build outgoing XML
			return sbXmlOut;
		}
		

		#endregion
		
	} // End of the CCurrency class definition
}
