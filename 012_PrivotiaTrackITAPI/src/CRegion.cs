/*
 * Handles region records through XML requests. Save reads each REGION element, inserts it when its
 * ID is the null ID and updates it otherwise, and collects the resulting IDs into an XML result
 * list. Insert and Update both run ValidateData first, build one SQL batch that may also carry an
 * audit statement, and run it on the state's connection. Delete removes each listed region, moves
 * its clients to region 0 and drops its additional info. GetInfo renders one region row plus its
 * common data as XML, and Copy chains GetInfo, a conversion to save XML and Save for each listed
 * ID.
 */
using System;
using Privotia.Shared;
using System.Data;
using System.Xml;

namespace Privotia.TrackITAPI
{
	/// <summary>
	/// All members are static and take the connection and audit level from the supplied CStateInfo,
	/// so the class holds no state of its own.
	/// </summary>
	public class CRegion : CTrackITAPIBO
	{
		//---------
		// Methods
		//---------
		//----------------------------------------------------------------------------
		//							Save
		//----------------------------------------------------------------------------
		[WMSupport]
		public static string Save(string sXml, CStateInfo siState)
		{
			CDBResultList DBResultList = new CDBResultList();
			DBResultList.ElementName = CONSTANTS.XMLTAG_REGIONS;
			CDBResult DBResult = null;
			CNorleraXmlTextReader NorleraXML = new CNorleraXmlTextReader(sXml);
			// idRegion and DBResult live outside the loop so that ParseAdditionalInfo, called for
			// every node, receives the most recent region; before the first REGION element they
			// are 0 and null.
			TRACKIT_ID	idRegion	= (TRACKIT_ID)0L;
			while (NorleraXML.Read())
			{	
				if (NorleraXML.NodeType == XmlNodeType.Element && NorleraXML.Name == CONSTANTS.XMLTAG_REGION)
				{
					idRegion	 = NorleraXML.GetAttID("ID");
					string sName = NorleraXML["NAME"];
					string sDesc = NorleraXML["DESC"];
					double dLabor = NorleraXML.GetAttDouble("LABOR");
					double dGoods = NorleraXML.GetAttDouble("GOODS");
					bool bArchive = NorleraXML.GetAttBool("ARCHIVE");
					string sOutside = NorleraXML["OUTSIDE"];
					bool bHide = NorleraXML.GetAttBool("HIDE");
					//---------------
					// Update/Insert
					//---------------
					if (idRegion == CONSTANTS.TRACKIT_ID_NULL) 
					{
						// A null ID marks a new region, and the ID returned by Insert replaces it
						// so that later additional info nodes link to the new row.
						idRegion = Insert(sName, sDesc, dLabor, dGoods, bArchive, sOutside, bHide, siState);
						DBResult = new CDBResult(idRegion);
						DBResultList.AddInsertResult(DBResult);
					}
					else
					{
						// Update's return value is ignored; a failure reaches the caller only as
						// an exception.
						Update(idRegion, sName, sDesc, dLabor, dGoods, bArchive, sOutside, bHide, siState);
						DBResult = new CDBResult(idRegion);
						DBResultList.AddUpdateResult(DBResult);
					}
				}		
				// Runs for every node read, not just REGION elements, so child nodes that follow a
				// region attach to that region's ID and result.
				CXmlGeneral.ParseAdditionalInfo(NorleraXML, idRegion, CONSTANTS.LINKTYPE_REGION, DBResult, siState);
			}
			NorleraXML.Close();
			return DBResultList.ToXMLDocument();
		}

		//----------------------------------------------------------------------------------
		//							Insert
		//----------------------------------------------------------------------------------
		public static TRACKIT_ID Insert(string sName, string sDesc, double dLabor, double dGoods, 
										bool bArchive, string sOutside, bool bHide, CStateInfo siState)
		{
			CStringBuilderSQL sb = new CStringBuilderSQL();
			CNorleraConnection conTI = siState.Connection;
			// Validation runs before GetNextID, so a blank or duplicate name throws before a new
			// ID is taken.
			ValidateData(CONSTANTS.TRACKIT_ID_NULL, sName, conTI);
			TRACKIT_ID newID = CDatabase.GetNextID("REGION", conTI);
			string sNewID	 = newID.ToString();
			// Build an insert statement
			sb.Append("INSERT INTO REGION VALUES (", sNewID);
			// No column list is given, so values must follow the table's column order: ID, name,
			// description, labor, goods, archive, outside and hide; strings and booleans are
			// wrapped in single quotes.
			sb.Append(",'", sName);
			sb.Append("','", sDesc);
			sb.Append("',", dLabor);
			sb.Append(",", dGoods);
			sb.Append(",'", bArchive);
			sb.Append("','", sOutside);
			sb.Append("','", bHide);
			sb.Append("');");
			// At DEBUG audit level or above, the audit SQL joins the same batch, so the insert and
			// its audit record run in one ExecuteNonQuery call.
			if (siState.AuditLevel >= AUDIT_LEVEL.DEBUG)
			{
				CAuditTrail.BuildSqlForAddAuditInsert("Regions", sNewID, sName, sb, siState);
			}
			conTI.ExecuteNonQuery(sb);
			return newID;
		}
		//----------------------------------------------------------------------------------
		//							Update
		//----------------------------------------------------------------------------------
		public static bool Update(TRACKIT_ID idRegion, string sName, string sDesc, double dLabor, double dGoods, 
								  bool bArchive, string sOutside, bool bHide, CStateInfo siState)
		{
			CStringBuilderSQL sb = new CStringBuilderSQL();
			CNorleraConnection conTI = siState.Connection;
			// Same checks as Insert, but the region's own ID is passed to IsNameUnique instead of
			// the null ID.
			ValidateData(idRegion, sName, conTI);
			string sIDRegion = idRegion.ToString();
			sb.Append("UPDATE REGION SET ");
			sb.Append("NAME='", sName);
			// DESC is bracketed because it is a SQL keyword.
			sb.Append("',[DESC]='", sDesc);
			sb.Append("',LABOR=", dLabor);
			sb.Append(",GOODS=", dGoods);
			sb.Append(",ARCHIVE='", bArchive);
			sb.Append("',OUTSIDE='", sOutside);
			sb.Append("',HIDE='", bHide);
			sb.Append("' WHERE ID=", sIDRegion);
			sb.Append(";");
			if (siState.AuditLevel >= AUDIT_LEVEL.DEBUG)
			{
				CAuditTrail.BuildSqlForAddAuditUpdate("Regions", sIDRegion, sb, siState);
			}
			conTI.ExecuteNonQuery(sb);
			// There is no path that returns false; every error surfaces as an exception.
			return true;
		}

		/// <summary>
		/// Throws CTIAPIException code 1100 for an empty or whitespace-only name and code 1101 when
		/// IsNameUnique rejects it; a null sName fails at Trim.
		/// </summary>
		internal static void ValidateData(TRACKIT_ID idRegion, string sName, CNorleraConnection conTI)
		{
			if (sName.Trim() == "")
			{
				throw new CTIAPIException(
					CTrackITAPIBO.GetValidateNameError(CONSTANTS.CT_TAG_REGION), 1100);
			}
			if (!IsNameUnique(idRegion, sName, "REGION", "NAME", conTI))
			{
				throw new CTIAPIException(
					CTrackITAPIBO.GetValidateUniqueNameError(CONSTANTS.CT_TAG_REGION), 1101);
			}
		}
		//----------------------------------------------------------------------------
		//							Delete
		//----------------------------------------------------------------------------
		[WMSupport]
		public static string Delete(string sXml, CStateInfo siState)
		{
			//Validate and parse the XML
			CTRACKIT_IDList arrRegionIDs = ParseIDSchema(sXml);
			// Each parsed ID is deleted separately, and the method always returns an empty string.
			int iCount = arrRegionIDs.Count;
			for (int iRegion=0; iRegion<iCount; iRegion++)
			{
				Delete(arrRegionIDs[iRegion], siState);
			}
			return "";
		}
		public static bool Delete(TRACKIT_ID idItem, CStateInfo siState)
		{
			// A null ID or a region that does not exist counts as already deleted and returns true
			// without running any SQL, so a repeated ID in the list does no harm.
			if(idItem == CONSTANTS.TRACKIT_ID_NULL || !ObjectExists("REGION", idItem, siState)) return true;
			CStringBuilderSQL sb = new CStringBuilderSQL();
			string sRegionID = idItem.ToString();
			sb.Append("DELETE FROM REGION WHERE ID=", sRegionID);
			sb.Append(";");
			// Clients that reference the deleted region are set to region 0 in the same batch.
			sb.Append("UPDATE CLIENT SET REGION=0 WHERE REGION=", sRegionID);		
			sb.Append(";");
			//Also delete any additional info search fields for this object
            CSQL.BuildSQLForAdditionalInfoDelete(idItem, CONSTANTS.LINKTYPE_REGION, sb, siState);
			// Delete audits from the ERROR level, where Insert and Update use DEBUG.
			if (siState.AuditLevel >= AUDIT_LEVEL.ERROR)
			{
				CAuditTrail.BuildSqlForAddAuditDelete("Regions", sRegionID, sb, siState);
			}
            siState.Connection.ExecuteNonQuery(sb);
			return true;
		}
		//----------------------------------------------------------------------------------
		//									GetInfo
		//----------------------------------------------------------------------------------
		[WMSupport(Transacted = false, ValidateXml = true)]
		public static string GetInfo(string sXml, CStateInfo siState)
		{
			CNorleraConnection conTI = siState.Connection;
			CStringBuilderSQL sbSelect = new CStringBuilderSQL();
			CStringBuilderXML sbXml = new CStringBuilderXML(false);
			TRACKIT_ID idRegion = ParseGetInfoSchema(sXml);
			sbSelect.Append("SELECT * FROM REGION WHERE ID=", (long)idRegion);
			CNorleraDataReader drRegions = conTI.ExecuteReader(sbSelect);
			try
			{
				// If no row matches, the record-not-found error is thrown.
				if (drRegions.Read())
				{
					//-------------
					// Build Region Info
					//-------------
					sbXml.AppendStartTagNoClose(CONSTANTS.XMLTAG_REGION);
					// ID is written from the requested value and the other attributes from the
					// row; ARCHIVE and HIDE are read as strings.
					sbXml.Append(" ID=\"", (long)idRegion);
					sbXml.Append("\" NAME=\"", drRegions.GetString("NAME"));
					sbXml.Append("\" DESC=\"", drRegions.GetString("DESC"));
					sbXml.Append("\" LABOR=\"", drRegions.GetDouble("LABOR"));
					sbXml.Append("\" GOODS=\"", drRegions.GetDouble("GOODS"));
					sbXml.Append("\" ARCHIVE=\"", drRegions.GetString("ARCHIVE"));
					sbXml.Append("\" OUTSIDE=\"", drRegions.GetString("OUTSIDE"));
					sbXml.Append("\" HIDE=\"", drRegions.GetString("HIDE"));
					sbXml.Append("\">");
					// The reader is closed before BuildXMLForCommonData runs, and the finally
					// block closes it again for the paths that skip this line.
					drRegions.Close();
					//------------------------------
					// Build Additional Information and Search Fields
					//------------------------------
					CXmlGeneral.BuildXMLForCommonData(idRegion, CONSTANTS.LINKTYPE_REGION, (TRACKIT_ID)0L, sbXml, siState);
					sbXml.AppendEndTag(CONSTANTS.XMLTAG_REGION);
				}
				else
				{
					throw new CTIAPIException(CTIResource.GetString("IDS_ERROR_RECORD_NOT_FOUND"));
				}
			}
			catch (Exception exp)
			{
				// Every exception, including the not-found one, is rethrown as a new
				// CTIAPIException that carries only the message.
				throw new CTIAPIException(exp.Message);
			}
			finally
			{
				drRegions.Close();
			}
			return sbXml;
		}
		//----------------------------------------------------------------------------------
		//									Copy
		//----------------------------------------------------------------------------------
		[WMSupport(Transacted = true, ValidateXml = true)]
		public static string Copy(string sXml, CStateInfo siState)
		{
			CTRACKIT_IDList arrRegionIDs = ParseIDSchema(sXml);
			XmlDocument xmlDoc = new XmlDocument();
			CStringBuilderXML sbGetInfoXML = new CStringBuilderXML(false);
			CStringBuilderXML sbCopyXML = new CStringBuilderXML(false);
			//Start the copy xml
			BuildDBResultStartTag(CONSTANTS.XMLTAG_REGIONS, sbCopyXML);
			int iRegionCount = arrRegionIDs.Count;
			CStringBuilderXML sbSaveXML = new CStringBuilderXML(false);
			for (int iRegion=0; iRegion < iRegionCount; iRegion++)
			{
				//Build the GetInfo XML
				sbGetInfoXML.Clear();
				// Wrapping the ID in the GetInfo header and footer builds the request that GetInfo
				// parses.
				sbGetInfoXML.Append(CONSTANTS.XML_GETINFO_HEADER, (long)arrRegionIDs[iRegion]);
				sbGetInfoXML.Append(CONSTANTS.XML_GETINFO_FOOTER);
				//GetInfo the Region
				string sCopiedXml = GetInfo(sbGetInfoXML, siState);
				//Convert the GetInfo result to CopySave XML
				string sCopySaveXml = CCopyValues.GetSaveXml(sCopiedXml, siState);
				//Build a Save XML for this Region
				sbSaveXML.Clear();
				// Putting the converted element under a REGIONS root with the region namespace
				// turns it into a Save request.
				sbSaveXML.Append("<Region:REGIONS xmlns:Region=\"http://www.trackit.example/schemas/region.xsd\">");
				sbSaveXML.Append(sCopySaveXml);
				sbSaveXML.Append("</Region:REGIONS>");
				//Save the Region
				string sSavedXml = Save(sbSaveXML, siState);
				//Append the new region result to the copy results list
				xmlDoc.LoadXml(sSavedXml);
				// Only the insert entry selected by BuildInsertXPath is copied, so each iteration
				// adds its new region's result to the shared list started above.
				XmlNode xmlRegion = xmlDoc.SelectSingleNode(BuildInsertXPath(CONSTANTS.XMLTAG_REGIONS));
				sbCopyXML.Append(xmlRegion.InnerXml);
			}
			// Closes the result list that BuildDBResultStartTag opened before the loop.
			BuildDBResultEndtTag(CONSTANTS.XMLTAG_REGIONS, sbCopyXML);
			return sbCopyXML;
		}
	}
}
