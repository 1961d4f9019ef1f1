/*
 * Handles estimated-expense records (ESTEXP rows) through XML requests: saving, deleting, reading
 * and copying them. Save walks the request XML and sends each element to Insert or Update. Each
 * write method builds one SQL batch, adds audit statements to that same batch when the audit level
 * allows, and runs it with a single ExecuteNonQuery on the connection held in the state object.
 * Copy chains the other calls: it reads each record with GetInfo, turns the result into save XML,
 * and passes the combined document back through Save.
 */
using System;
using System.Xml;
using System.Data;
using System.Web.Services;
using Privotia.Shared;
using static Privotia.TrackITAPI.CTIAPIException;

namespace Privotia.TrackITAPI
{	
	public class CEstimatedExpense : CTrackITAPIBO
	{	        
		public CEstimatedExpense()
		{
		}

		[WMSupport()]
		public static string Save(string sXml, CStateInfo siState)
		{
			// result and idEstExp persist across reader nodes, so nodes read after an ESTEXP
			// element are passed to ParseAdditionalInfo with that element's ID and result.
			CDBResultList 	resultList = new CDBResultList();
			CDBResult		result = null;

			resultList.ElementName = CONSTANTS.XMLTAG_ESTEXPS;			

			CNorleraXmlTextReader xmlReader = new CNorleraXmlTextReader(sXml);

			TRACKIT_ID idEstExp = 0;
			while (xmlReader.Read()) 
			{
				if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == CONSTANTS.XMLTAG_ESTEXP) 
				{
					idEstExp = xmlReader.GetAttID("ID");
					TRACKIT_ID idProject = xmlReader.GetAttID("PROJECT");
					TRACKIT_ID idGroup = xmlReader.GetAttID("GROUP");
					DateTime dDate = xmlReader.GetAttDate("DATE");
					double dAmount = xmlReader.GetAttDouble("AMOUNT");
					string sDescription = xmlReader["DESC"];
					string sOutside = xmlReader["OUTSIDE"];

					// The new ID from Insert is recorded as an insert result; an existing ID is
					// recorded as an update result.
					if(idEstExp == -1) // Check for id  == -1, which indicates insert
					{
						idEstExp = Insert(idProject, idGroup, dDate, dAmount, sDescription, sOutside, siState);
						result = new CDBResult(idEstExp);
						resultList.AddInsertResult(result);
					} 
					else
					{
						Update(idEstExp, idProject, idGroup, dDate, dAmount, sDescription, sOutside, siState);
						result = new CDBResult(idEstExp);
						resultList.AddUpdateResult(result);
					}
				}
				// Called for every node the reader visits, not only ESTEXP elements. Before the
				// first ESTEXP element it receives ID 0 and a null result.
				CXmlGeneral.ParseAdditionalInfo(xmlReader, idEstExp, CONSTANTS.LINKTYPE_ESTEXP, result, siState);
			}
			xmlReader.Close();
			return resultList.ToXMLDocument();
		}

		public static TRACKIT_ID Insert(TRACKIT_ID idProject, TRACKIT_ID idGroup, DateTime dDate, 
			double dAmount, string sDescription, string sOutside, CStateInfo siState)
		{
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			CNorleraConnection conTI = siState.Connection;

			// Validation runs before an ID is requested or any SQL is built, so a blank project
			// stops the insert with nothing written.
			ValidateData(idProject);
			TRACKIT_ID idEstExp = CDatabase.GetNextID("ESTEXP", conTI);
			string sIdEstExp = idEstExp.ToString();			
			sbSql.Append("INSERT INTO ESTEXP VALUES (", sIdEstExp);
			sbSql.Append(",", (long)idProject);
			sbSql.Append(",", (long)idGroup);
			sbSql.Append(",'", dDate);
			sbSql.Append("',", dAmount);
			sbSql.Append(",'", sDescription);
			sbSql.Append("','", sOutside);
			sbSql.Append("');");
			
			// The audit statements are added to the same builder as the INSERT, so both run
			// together in the ExecuteNonQuery below.
			if((int)siState.AuditLevel >= (int)AUDIT_LEVEL.ESTIMATEDEXPENSE)
			{
				// The audit title is the project name, then " - ", then the formatted date.
				CStringBuilderEx sbTitle = new CStringBuilderEx();
				sbTitle.Append(CProject.GetProjectNameFromID(idProject, siState));
				sbTitle.Append(" - ");
				sbTitle.Append(CAuditTrail.FormatDate(dDate));
				CAuditTrail.BuildSqlForAddAuditInsert("Estimated Expenses", sIdEstExp, sbTitle.ToString(), sbSql, siState);
			}

			conTI.ExecuteNonQuery(sbSql.ToString());
			
			return idEstExp;
		}

		public static bool Update(TRACKIT_ID idEstExp, TRACKIT_ID idProject, TRACKIT_ID idGroup, DateTime dDate, 
			double dAmount, string sDescription, string sOutside, CStateInfo siState)
		{
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			CNorleraConnection conTI = siState.Connection;

			ValidateData(idProject);
			
			string sIdEstExp = idEstExp.ToString();			
			sbSql.Append("UPDATE ESTEXP SET ");
			sbSql.Append("PROJECT=", (long)idProject);
			sbSql.Append(",[GROUP]=", (long)idGroup);
			sbSql.Append(",[DATE]='", dDate);
			sbSql.Append("',AMOUNT=", dAmount);
			sbSql.Append(",[DESC]='", sDescription);
			sbSql.Append("',OUTSIDE='", sOutside);
			sbSql.Append("' WHERE ID=", sIdEstExp);
			sbSql.Append(";");
			
			if((int)siState.AuditLevel >= (int)AUDIT_LEVEL.ESTIMATEDEXPENSE)
			{
				CAuditTrail.BuildSqlForAddAuditUpdate("Estimated Expenses", sIdEstExp, sbSql, siState);
			}

			conTI.ExecuteNonQuery(sbSql.ToString());
			
			// Always returns true; failures show up only as exceptions from validation or
			// execution.
			return true;
		}

		internal static void ValidateData(TRACKIT_ID idProject)
		{
			// A project ID of 0 means no project was chosen. The error carries
			// ESTEXP_BLANK_PROJECT so callers can tell this case from others.
			if (0 == (long)idProject)
			{
				throw new CTIAPIException(
					string.Format(CTIResource.GetString("IDS_VALIDATE_CHOICE"), 
					CONSTANTS.CT_TAG_PROJECT, "Estimated " + CONSTANTS.CT_TAG_EXPENSE), 
					(int)ERROR_CODES.ESTEXP_BLANK_PROJECT);
			}
		}
		
		[WMSupport()]
		public static string Delete(string sXml, CStateInfo siState)
			{
			CTRACKIT_IDList aIDs = CTrackITAPIBO.ParseIDSchema(sXml);
			int nCount = aIDs.Count;
			// Each ID gets its own batch and execution, so a failure partway leaves the earlier
			// deletes in place unless an outer transaction covers them.
			for(int i = 0; i < nCount; i++)
				{
				Delete(aIDs[i], siState);
				}
			return "";
			}

		public static bool Delete(TRACKIT_ID idItem, CStateInfo siState)
		{
			CStringBuilderSQL sbDelete = new CStringBuilderSQL();
			BuildSqlForEstExpDelete(idItem,sbDelete, siState);
			CNorleraConnection conTI = siState.Connection;
			conTI.ExecuteNonQuery(sbDelete.ToString());
			return true;
		}
		
		public static void BuildSqlForEstExpDelete(TRACKIT_ID idItem, CStringBuilderSQL sbDelete, CStateInfo siState)
		{
			// An ID of -1 or an ID with no row adds nothing to the batch, so deleting a missing
			// record passes without error.
			if((idItem == -1) || (!ObjectExists("ESTEXP", idItem, siState)))
				{
				return;
				}

			string sIdItem = idItem.ToString();
		
			sbDelete.Append("DELETE FROM ESTEXP WHERE ID=", sIdItem);
			sbDelete.Append("; ");

			// Additional-info rows linked to the record are removed in the same batch as the
			// ESTEXP row.
			CSQL.BuildSQLForAdditionalInfoDelete(idItem, CONSTANTS.LINKTYPE_ESTEXP, sbDelete, siState);
		
			if ((int)siState.AuditLevel >= (int)AUDIT_LEVEL.ESTIMATEDEXPENSE)
			{
				CAuditTrail.BuildSqlForAddAuditDelete("Estimated Expenses", sIdItem, sbDelete, siState);
			}		
		}

		/// <summary>
		/// sColumn names the ESTEXP column that refers to the parent, and idItem is that parent's
		/// ID. Each matching record then goes through the normal single-record delete builder.
		/// </summary>
		internal static void BuildSqlForRelationalEstExpDelete(TRACKIT_ID idItem, string sColumn, CStringBuilderSQL sbDelete, CStateInfo siState)
		{
			CNorleraConnection conTI = siState.Connection;
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			
			sbSql.Append("SELECT ID FROM ESTEXP WHERE ", sColumn);
			sbSql.Append("=", (long)idItem);
			CTRACKIT_IDList IDs = new CTRACKIT_IDList();
			CNorleraDataReader dr = conTI.ExecuteReader(sbSql.ToString());
			while (dr.Read())
			{
				IDs.Add(dr.GetID("ID"));
			}
			// All IDs are gathered and the reader is closed before the loop, so the existence
			// checks inside BuildSqlForEstExpDelete do not run while this reader is still open.
			dr.Close();
			
			int nCount = IDs.Count;
			for (int i = 0; i < nCount; i++)
			{
				BuildSqlForEstExpDelete(IDs[i], sbDelete, siState);
			}

		}

		[WMSupport()]
		public static string GetInfo(string sXml, CStateInfo siState)
		{
			CNorleraConnection conTI = siState.Connection;
			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			CStringBuilderXML sbXml = new CStringBuilderXML(false);

			TRACKIT_ID idEstExp = CTrackITAPIBO.ParseGetInfoSchema(sXml);

			sbSQL.Append("SELECT * FROM ESTEXP WHERE ID=", (long)idEstExp);
			CNorleraDataReader dr = conTI.ExecuteReader(sbSQL.ToString());
			
			try
			{
                // A missing row raises record-not-found inside the try. The catch below re-wraps
                // it with only its message.
                if(dr.Read())
                {
                    sbXml.AppendStartTagNoClose(CONSTANTS.XMLTAG_ESTEXP);
                    sbXml.Append(" ID=\"", (long)idEstExp);
                    sbXml.Append("\" PROJECT=\"", (long)dr.GetID("PROJECT"));
                    sbXml.Append("\" GROUP=\"", (long)dr.GetID("GROUP"));
                    sbXml.Append("\" DATE=\"", dr.GetDate("DATE"));
                    sbXml.Append("\" AMOUNT=\"", dr.GetDouble("AMOUNT"));
                    sbXml.Append("\" DESC=\"", dr.GetString("DESC"));
                    sbXml.Append("\" OUTSIDE=\"", dr.GetString("OUTSIDE"));
                    sbXml.Append("\">");
                    // The reader is closed before the common-data XML is built, so that call does
                    // not run while this reader is open. The finally block closes it again.
                    dr.Close();
                    CXmlGeneral.BuildXMLForCommonData(idEstExp, CONSTANTS.LINKTYPE_ESTEXP, 0, sbXml, siState);
                    sbXml.AppendEndTag(CONSTANTS.XMLTAG_ESTEXP);
                    
                }
                else
                {
                    throw new CTIAPIException(CTIResource.GetString("IDS_ERROR_RECORD_NOT_FOUND"));
                }
			}

			catch (Exception e)
			{
				// Every failure, including the not-found case, leaves as a new CTIAPIException
				// that carries the original message but no error code.
				throw new CTIAPIException(e.Message);
			}
			finally
			{
				dr.Close();
			}

			return sbXml.ToString();
		}

		[WMSupport(Transacted=true, ValidateXml=true)]
		public static string Copy(string sXml, CStateInfo siState)
		{
			CTRACKIT_IDList aIDs = CTrackITAPIBO.ParseIDSchema(sXml);
			CStringBuilderXML sbTempXml = new CStringBuilderXML(false);
			int nCount = aIDs.Count;
			CStringBuilderXML sbSaveXML = new CStringBuilderXML(false);
			sbSaveXML.Append("<EstimatedExpense:ESTEXPS xmlns:EstimatedExpense=\"http://www.vendor.example/schemas/estimatedexpense.xsd\">");

			// For each ID, a GetInfo request is built, the record is read, and CCopyValues
			// converts the result into save XML, which is appended under one ESTEXPS root.
			for (int i = 0; i < nCount; i++)
				{
				sbTempXml.Clear();
				sbTempXml.Append(CONSTANTS.XML_GETINFO_HEADER, (long)aIDs[i]);
				sbTempXml.Append(CONSTANTS.XML_GETINFO_FOOTER);
				string sGetInfoXml = CEstimatedExpense.GetInfo(sbTempXml.ToString(), siState);
				string sEstimatedExpenseXml = CCopyValues.GetSaveXml(sGetInfoXml, siState);
				sbSaveXML.Append(sEstimatedExpenseXml);
			}

			sbSaveXML.Append("</EstimatedExpense:ESTEXPS>");
			// All copies go through one Save call, which sees no IDs of -1 only if CCopyValues
			// keeps them. The result list it returns is the result of the copy.
			return CEstimatedExpense.Save(sbSaveXML.ToString(), siState);
		}
	}
}
