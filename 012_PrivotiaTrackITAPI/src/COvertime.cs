/*
 * Maintains overtime records and their prorate values. Save walks the incoming XML, inserting or
 * updating each overtime element after name validation, passing every node to the additional-info
 * parser, and applying a prorate change to logged transactions when a matching rate-change element
 * follows. Insert, Update, Delete and ChangeProrate each build one SQL batch, optionally with
 * audit statements, and run it in a single call. GetInfo renders one record as XML. Copy reuses
 * GetInfo and Save to make a new record from each given ID, so Copy's output follows whatever
 * those two produce.
 */
using System;
using System.Data;
using System.Xml;
using CrystalDecisions.CrystalReports.Engine;
using Privotia.Shared;
using Privotia.Shared.Reports;

namespace Privotia.TrackITAPI
{	
	public class COvertime : CTrackITAPIBO
	{
		public COvertime()
		{
		}

		/// <summary>
		/// Reads the stored prorate of a single overtime row as a double.
		/// </summary>
		public static double GetProratingForOvertime(TRACKIT_ID idOvertime, CNorleraConnection conTI)
		{
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			sbSql.Append("SELECT PRORATE FROM OVERTIME WHERE ID=", (long)idOvertime);
			return conTI.ExecuteScalarDouble(sbSql.ToString());
		}

        [WMSupport]
		public static string Save(string sXml, CStateInfo siState)
		{
			CDBResultList rstResult = new CDBResultList();
			rstResult.ElementName = CONSTANTS.XMLTAG_OVERTIMES;
			CDBResult result = null;
			CNorleraXmlTextReader xml = new CNorleraXmlTextReader(sXml);
			// These are declared outside the loop so that later nodes use the ID, name and prorate
			// of the most recent overtime element. This applies to the additional info and
			// rate-change nodes. Before any overtime element is seen, the ID is 0.
			TRACKIT_ID idOvertime = (TRACKIT_ID)0;
			string sName = "", sOutside;
			double dProrate = 0d;

			while (xml.Read())
			{
				if (xml.NodeType == XmlNodeType.Element && xml.Name == CONSTANTS.XMLTAG_OVERTIME)
				{
					idOvertime = xml.GetAttID("ID");
					sName = xml["NAME"];
					dProrate = xml.GetAttDouble("PRORATE");
					string sDesc = xml["DESC"];
					bool bArchive = xml.GetAttBool("ARCHIVE");
					sOutside = xml["OUTSIDE"];
					bool bHide = xml.GetAttBool("HIDE");

					if (((long)idOvertime) == -1)
					{
						idOvertime = Insert(sName, dProrate, sDesc, bArchive, sOutside, bHide, siState);
						result = new CDBResult(idOvertime);
						rstResult.AddInsertResult(result);
					}
					else
					{
						Update(idOvertime, sName, dProrate, sDesc, bArchive, sOutside, bHide, siState);
						result = new CDBResult(idOvertime);
						rstResult.AddUpdateResult(result);
					}
				}

				// The additional-info parser is called for every node the loop visits, not only
				// overtime elements. It receives the last overtime ID and result, which are 0 and
				// null before the first overtime element.
				CXmlGeneral.ParseAdditionalInfo(xml, idOvertime, CONSTANTS.LINKTYPE_OVERTIME, result, siState);

				if (xml.NodeType == XmlNodeType.Element && xml.Name == CONSTANTS.XMLTAG_RATECHANGES)
				{
					// The rate-change details are expected on the node right after the rate-change
					// element.
					xml.Read();  // Read the next line
					// Only the prorate change kind is handled. The new prorate is the PRORATE just
					// saved, and PREVIOUSRATE supplies the old value that ChangeProrate matches
					// against.
					if (xml["ID"] == CONSTANTS.RATECHANGE_OVERTIME_PRORATE)
					{
						// The date at which to start applying the new prorate
						DateTime dtEffDate = xml.GetAttDate("EFFDATE");
						int iType = xml.GetAttInt("TYPE");
						double dOldProrate = xml.GetAttDouble("PREVIOUSRATE");

						ChangeProrate(idOvertime, sName, iType, dtEffDate, 
							dProrate, dOldProrate, siState);
					}
				}
			}

			xml.Close();
			return rstResult.ToXMLDocument();
		}

		public static TRACKIT_ID Insert(string sName, double dProrate, string sDescription, bool bArchive, 
			string sOutside, bool bHide, CStateInfo siState)
		{
			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			CNorleraConnection conTI = siState.Connection;

			// Validation runs before GetNextID, so a blank or duplicate name throws without
			// allocating a new ID.
			ValidateData((TRACKIT_ID)(-1), sName, conTI);
			TRACKIT_ID idOvertime = CDatabase.GetNextID("OVERTIME", conTI);
			string strID = idOvertime.ToString();
			// Values are positional: ID, name, prorate, two literal zeros, description, archive,
			// outside and hide. The order must match the OVERTIME columns.
			sbSQL.Append("INSERT INTO OVERTIME VALUES (", strID);
			sbSQL.Append(",'", sName);
			sbSQL.Append("',", dProrate);
			sbSQL.Append(",", 0);
			sbSQL.Append(",", 0);
			sbSQL.Append(",'", sDescription);
			sbSQL.Append("','", bArchive);
			sbSQL.Append("','", sOutside);
			sbSQL.Append("','", bHide);
			sbSQL.Append("');");

			// The audit statement is appended to the same builder, so the insert and its audit
			// entry go to the database in one ExecuteNonQuery call.
			if (siState.AuditLevel >= EAuditLevel.Default)
				CAuditTrail.BuildSqlForAddAuditInsert("Overtime", strID, sName, sbSQL, siState);

			conTI.ExecuteNonQuery(sbSQL.ToString());
			return idOvertime;
		}

		public static bool Update(TRACKIT_ID idOvertime, string sName, double dProrate, string sDescription, 
			bool bArchive, string sOutside, bool bHide, CStateInfo siState)
		{
			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			CNorleraConnection conTI = siState.Connection;

			// Validation gets the record's own ID here, unlike the -1 passed from Insert.
			ValidateData(idOvertime, sName, conTI);
			string strID = idOvertime.ToString();
			sbSQL.Append("UPDATE OVERTIME SET ");
			sbSQL.Append("NAME='", sName);
			sbSQL.Append("',PRORATE=", dProrate);
			sbSQL.Append(",[DESC]='", sDescription);
			sbSQL.Append("',ARCHIVE='", bArchive);
			sbSQL.Append("',OUTSIDE='", sOutside);
			sbSQL.Append("',HIDE='", bHide);
			sbSQL.Append("' WHERE ID=", strID);
			sbSQL.Append(";");

			if (siState.AuditLevel >= EAuditLevel.Default)
				CAuditTrail.BuildSqlForAddAuditUpdate("Overtime", strID, sbSQL, siState);

			conTI.ExecuteNonQuery(sbSQL.ToString());
			return true;
		}

		internal static void ValidateData(TRACKIT_ID idOvertime, string sName, CNorleraConnection conTI)
		{
			// A name that is empty or only whitespace throws code 700. A name rejected by
			// IsNameUnique for the OVERTIME table throws code 701.
			if (sName.Trim() == "")
				throw new CTIAPIException(CTrackITAPIBO.GetValidateNameError("Overtime"), 700);

			if (!IsNameUnique(idOvertime, sName, "OVERTIME", "NAME", conTI))
				throw new CTIAPIException(CTrackITAPIBO.GetValidateUniqueNameError("Overtime"), 701);
		}

		internal static void ChangeProrate(TRACKIT_ID idOvertime, string sOvertimeName, int iChangeType,
			DateTime dEffDate, double dNewProrate, double dOldProrate, CStateInfo siState)
		{
			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			string strOID = idOvertime.ToString();

			// Prorate value can be applied to all historical items or following items starting at a certain date
			switch (iChangeType)
			{
				case 1: // Apply to all
					//Change prorate for transactions logged with previous
					sbSQL.Append("UPDATE TRANS SET OTCOST=", dNewProrate);
					sbSQL.Append(" WHERE OTCOST=", dOldProrate);
					sbSQL.Append(" AND OTCOSTID=", strOID);

					// Cost and rate are updated by separate statements, because a transaction
					// references this overtime through OTCOSTID and OTRATEID independently.
					sbSQL.Append(";UPDATE TRANS SET OTRATE=", dNewProrate);
					sbSQL.Append(" WHERE OTRATE=", dOldProrate);
					sbSQL.Append(" AND OTRATEID=", strOID);
					sbSQL.Append(";");
					break;
				case 2: //Apply starting from Effective date
					sbSQL.Append("UPDATE TRANS SET OTCOST=", dNewProrate);
					sbSQL.Append(" WHERE OTCOSTID=", strOID);
					sbSQL.Append(" AND [DATE]>='", dEffDate);
					sbSQL.Append("';");

					sbSQL.Append("UPDATE TRANS SET OTRATE=", dNewProrate);
					sbSQL.Append(" WHERE OTRATEID=", strOID);
					sbSQL.Append(" AND [DATE]>='", dEffDate);
					sbSQL.Append("';");
					break;
			}

			// The audit entry records the prorate text, the overtime name and the old and new
			// values. It is added at Detailed level even when the change type matched no case.
			if (siState.AuditLevel >= EAuditLevel.Detailed)
				CAuditTrail.BuildSqlForAddAudit("Overtime", strOID, 
					string.Format(CTIResource.GetString("IDS_AUDIT_CHANGE"), new Object[]{"Prorating", sOvertimeName, dOldProrate, dNewProrate}), sbSQL, siState);

			// This check skips the database call when neither an update nor an audit entry was
			// built.
			if (sbSQL.Length > 0)
				siState.Connection.ExecuteNonQuery(sbSQL.ToString());
		}

        [WMSupport]
		public static string Delete(string sXml, CStateInfo siState)
		{
			// The request holds a list of IDs; each is deleted in turn, and an empty string is
			// returned.
			CTRACKIT_IDList idList = CTrackITAPIBO.ParseIDSchema(sXml);

			// Delete each item in the list
			int iCount = idList.Count;
			for (int i = 0; i < iCount; i++)
				Delete(idList[i], siState);

			return "";
		}

		public static bool Delete(TRACKIT_ID idItem, CStateInfo siState)
		{
			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			string strOvertimeID = idItem.ToString();

			// Removes the overtime row with its RATEASS and ASSIGNOT rows. TEMPTRANS references
			// are reset to 0 rather than deleted, and TRANS rows are not touched. The audit and
			// additional-info deletes are appended so that everything runs in one call.
			sbSQL.Append("DELETE FROM OVERTIME WHERE ID=", strOvertimeID);
			sbSQL.Append(";DELETE FROM RATEASS WHERE OVERTIME=", strOvertimeID);
			sbSQL.Append(";DELETE FROM ASSIGNOT WHERE OVERTIME=", strOvertimeID);
			sbSQL.Append(";UPDATE TEMPTRANS SET OTCOSTID=0 WHERE OTCOSTID=", strOvertimeID);
			sbSQL.Append(";UPDATE TEMPTRANS SET OTRATEID=0 WHERE OTRATEID=", strOvertimeID);

			if (siState.AuditLevel >= EAuditLevel.Detailed)
				CAuditTrail.BuildSqlForAddAuditDelete("Overtime", strOvertimeID, sbSQL, siState);

			CSQL.BuildSQLForAdditionalInfoDelete(idItem, CONSTANTS.LINKTYPE_OVERTIME, sbSQL, siState);
			siState.Connection.ExecuteNonQuery(sbSQL.ToString());
			return true;
		}

		[WMSupport(Transacted = false, ValidateXml = true)]
		public static string GetInfo(string sXml, CStateInfo siState)
		{
			CNorleraConnection conTI = siState.Connection;
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			CStringBuilderXML sb = new CStringBuilderXML(false);

			// Get the ID from incoming XML
			TRACKIT_ID id = CTrackITAPIBO.ParseGetInfoSchema(sXml);
			sbSql.Append("SELECT * FROM OVERTIME WHERE ID=", (long)id);

			CNorleraDataReader rdr = conTI.ExecuteReader(sbSql.ToString());

			try
			{
				if (rdr.Read())
				{
					sb.AppendStartTagNoClose(CONSTANTS.XMLTAG_OVERTIME);
					sb.Append(" ID=\"", (long)id);
					sb.Append("\" NAME=\"", rdr.GetString("NAME"));
					sb.Append("\" PRORATE=\"", rdr.GetDouble("PRORATE"));
					sb.Append("\" DESC=\"", rdr.GetString("DESC"));
					sb.Append("\" ARCHIVE=\"", rdr.GetString("ARCHIVE"));
					sb.Append("\" OUTSIDE=\"", rdr.GetString("OUTSIDE"));
					sb.Append("\" HIDE=\"", rdr.GetString("HIDE"));
					sb.Append("\">");
					// The reader is closed before the common data is appended; the finally block
					// closes it again.
					rdr.Close();
					CXmlGeneral.BuildXMLForCommonData(id, CONSTANTS.LINKTYPE_OVERTIME, (TRACKIT_ID)0, sb, siState);
					sb.AppendEndTag(CONSTANTS.XMLTAG_OVERTIME);					
				}
				else
					throw new CTIAPIException(CTIResource.GetString("IDS_ERROR_RECORD_NOT_FOUND"));
			}
			catch(Exception e)
			{
				throw new CTIAPIException(e.Message);
			}
			finally
			{
				rdr.Close();
			}
			// Returning the builder where a string is declared relies on the builder's conversion
			// to string.
			return sb;
		}

        [WMSupport(Transacted = true, ValidateXml = true)]
		public static string Copy(string sXml, CStateInfo siState) 
		{
			// Each ID is copied separately: its GetInfo output is turned into save XML, wrapped in
			// an OVERTIMES root and passed to Save. Only the insert results are gathered into one
			// combined result element.
			CTRACKIT_IDList itemIDList = CTrackITAPIBO.ParseIDSchema(sXml);

			XmlDocument xmlDoc = new XmlDocument();
			CStringBuilderXML sbGetXml = new CStringBuilderXML(false);
			CStringBuilderXML sbResult = new CStringBuilderXML(false);
			CTrackITAPIBO.BuildDBResultStartTag(CONSTANTS.XMLTAG_OVERTIMES, sbResult);

			int iCount = itemIDList.Count;
			CStringBuilderXML sbOvertime = new CStringBuilderXML(false);

			for (int i=0;i<iCount;i++)
			{
				sbGetXml.Clear();
				// The header and footer, with the ID between them, form a get-info request for one
				// overtime record.
				sbGetXml.Append(CONSTANTS.XML_GETINFO_HEADER, (long)itemIDList[i]);
				sbGetXml.Append(CONSTANTS.XML_GETINFO_FOOTER);
				
				string sOvertimeXml = COvertime.GetInfo(sbGetXml, siState);
				string sSaveXml = CCopyValues.GetSaveXml(sOvertimeXml, siState);

				sbOvertime.Clear();
				sbOvertime.Append("<Overtime:OVERTIMES xmlns:Overtime=\"http://www.privotia.com/schemas/overtime.xsd\">");
				sbOvertime.Append(sSaveXml);
				sbOvertime.Append("</Overtime:OVERTIMES>");
					
				string sXMLResult = COvertime.Save(sbOvertime, siState);
				xmlDoc.LoadXml(sXMLResult);
				
				// The path selects the insert entries of Save's result, and their inner XML is
				// appended to the combined result.
				XmlNode xmlNodeResult = xmlDoc.SelectSingleNode(BuildInsertXPath(CONSTANTS.XMLTAG_OVERTIMES));
				sbResult.Append(xmlNodeResult.InnerXml);
			}

			CTrackITAPIBO.BuildDBResultEndtTag(CONSTANTS.XMLTAG_OVERTIMES, sbResult);

			return sbResult.ToString();
		}
	}
}
