/*
 * Creates, updates, deletes, reads and copies CLIENT records through XML requests. Save walks the
 * request, inserting each CLIENT element whose ID is -1 and updating the rest, and returns the new
 * or changed IDs as a result list. Insert and Update validate first, then build one SQL batch with
 * the change, an optional audit row and, for inserts, an optional starter project, and run it in a
 * single call. Delete detaches projects rather than removing them, and Copy feeds GetInfo output
 * back through Save to create new clients.
 */
using System;
using System.Data;
using System.Xml;
using Privotia.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace Privotia.TrackITAPI
{
	
	public class CClient : CTrackITAPIBO
	{
        public CClient(){}

		#region methods

		[WMSupport()] 
		public static string Save(string sXml, CStateInfo siState)
		{
			CDBResultList dbList = new CDBResultList();
			dbList.ElementName = CONSTANTS.XMLTAG_CLIENTS;
			CDBResult dbResult = null;
			CNorleraXmlTextReader xtr = new CNorleraXmlTextReader(sXml);
			TRACKIT_ID idResult = 0;
			while( xtr.Read() )
			{
				if( xtr.NodeType == XmlNodeType.Element && xtr.Name == CONSTANTS.XMLTAG_CLIENT )
				{
					idResult = xtr.GetAttID("ID");
                    TRACKIT_ID idRegion = xtr.GetAttID("REGION");
					string sName = xtr["NAME"];
					string sAcr = xtr["ACR"];
					string sContact = xtr["CONTACT"];
					string sEmail = xtr["EMAIL"];
					bool bArchived = xtr.GetAttBool("ARCHIVE");
					string sOutside = xtr["OUTSIDE"];
					bool bHide = xtr.GetAttBool("HIDE");
					string sIntegrate = xtr["INTEGRATE"];
					// An ID of -1 marks a new client; any other value is treated as an existing
					// row and updated.
					if( idResult == -1 )
					{
						idResult = Insert(idRegion, sName, sAcr, sContact, sEmail, bArchived, sOutside, bHide, sIntegrate, siState);
						dbResult = new CDBResult(idResult);
						dbList.AddInsertResult(dbResult);
					}
					else
					{
						Update(idResult, idRegion, sName, sAcr, sContact, sEmail, bArchived, sOutside, bHide, sIntegrate, siState);
						dbResult = new CDBResult(idResult);
						dbList.AddUpdateResult(dbResult);
					}
				}
				// Runs for every node read, passing the most recent client's ID and result, so
				// extra-info elements following a CLIENT element attach to it; before the first
				// client, the ID is 0 and the result null.
				CXmlGeneral.ParseAdditionalInfo(xtr, idResult, CONSTANTS.LINKTYPE_CLIENT, dbResult, siState);
			}
			xtr.Close();
			return dbList.ToXMLDocument();
		}

		public static TRACKIT_ID Insert(TRACKIT_ID idRegion, string sName, string sAcr, string sContact, string sEmail, bool bArchive, string sOutside, bool bHide, string sIntegrate, CStateInfo siState)
		{
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			
			CNorleraConnection cn = siState.Connection;
			ValidateData(-1, sName, sAcr, siState);
			TRACKIT_ID idClient = CDatabase.GetNextID("CLIENT", cn);
			sbSql.Append("INSERT INTO CLIENT VALUES (", idClient);
			sbSql.Append(",", idRegion);
			sbSql.Append(",'", sName);
			sbSql.Append("','", sAcr);
			sbSql.Append("','", sContact);
			sbSql.Append("','", sEmail);
			sbSql.Append("','", bArchive);
			sbSql.Append("','", sOutside);
			sbSql.Append("','", bHide);
			sbSql.Append("','", sIntegrate);
			sbSql.Append("');");

			// Inserts and updates are audited from level 2000, deletes from level 1000, so at
			// level 1500 only deletes are recorded.
			if( (int)siState.AuditLevel >= 2000 )
			{
				CAuditTrail.BuildSqlForAddAuditInsert(AuditObject.CLIENT, idClient.ToString(), sName, sbSql, siState);
			}
			
			// If the user has selected the option to create a project with every new client setup,
			// then insert a project with the same name as the client
			// This is to assist new users with setup as they probably will not know that at least
			// one project is required before time can be entered
			if( COptions.IsCreateProjectWithClient(cn) )
			{
				bool bTraBillableDefault = COptions.IsTraBillableDefault(cn);
				bool bExpBillableDefault = COptions.IsExpBillableDefault(cn);

				// The starter project takes the client's name, the current employee, the default
				// billable settings and a span from now to ten years ahead.
				CProject.BuildSqlForProjectInsert(idClient, sName, siState.EmployeeID, "", CONSTANTS.PROJECT_STATUS_ESTIMATE, 0, DateTime.Now, DateTime.Now.AddYears(10), CONSTANTS.PROJECT_BILLING_ESTIMATED_HOURS, 0, false, false, bTraBillableDefault, bExpBillableDefault, 0, "F", "", false, "", false, "", sbSql, siState); 
			}
		
			// The client insert, its audit row and any starter project run in one batch.
			cn.ExecuteNonQuery(sbSql);
			return idClient;
		}

		public static bool Update(TRACKIT_ID idClient, TRACKIT_ID idRegion, string sName, string sAcr, string sContact, string sEmail, bool bArchive, string sOutside, bool bHide, string sIntegrate, CStateInfo siState)
		{
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			CNorleraConnection cn = siState.Connection;
			// Excluding this client's own ID lets an unchanged name or acronym pass the uniqueness
			// check.
			ValidateData(idClient, sName, sAcr, siState);
			sbSql.Append("UPDATE CLIENT SET ");
			sbSql.Append("REGION=", idRegion);
			sbSql.Append(",NAME='", sName);
			sbSql.Append("',ACR='", sAcr);
			sbSql.Append("',CONTACT='", sContact);
			sbSql.Append("',EMAIL='", sEmail);
			sbSql.Append("',ARCHIVE='", bArchive);
			sbSql.Append("',OUTSIDE='", sOutside);
			sbSql.Append("',HIDE='", bHide);
			sbSql.Append("',INTEGRATE='", sIntegrate);
			sbSql.Append("' WHERE ID=",idClient);
		
			sbSql.Append(";");
			// Built before the UPDATE runs, so the audit description carries the name as it was
			// before this change.
			if( (int)siState.AuditLevel >= 2000 ) {
				CAuditTrail.BuildSqlForAddAuditUpdate(AuditObject.CLIENT, idClient.ToString(), sbSql, siState);
			}
			cn.ExecuteNonQuery(sbSql);
			return true;
		}

		/// <summary>
		/// Checks run in order and stop at the first failure: blank name (300), blank acronym
		/// (301), duplicate name (302), duplicate acronym (303); blankness is tested after Trim but
		/// uniqueness on the untrimmed value.
		/// </summary>
		internal static void ValidateData(TRACKIT_ID idExclude, string sName, string sAcronym, CStateInfo siState) 
		{
			if( sName.Trim() == "" )
			{
				throw new CTIAPIException(GetValidateNameError(CONSTANTS.CT_TAG_CLIENT), 300);
			}
			if( sAcronym.Trim() == "" )
			{
				throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_CLIENT_ACRONYM"), 301);
			}
			CNorleraConnection cn = siState.Connection;
			if( !IsNameUnique(idExclude, sName, "CLIENT", "NAME", cn) )
			{
				throw new CTIAPIException(GetValidateUniqueNameError(CONSTANTS.CT_TAG_CLIENT), 302);
			}
			if( !IsNameUnique(idExclude, sAcronym, "CLIENT", "ACR", cn) )
			{
				throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_UNIQUE_CLIENT_ACRONYM"), 303);
			}
		}

		[WMSupport()] 
		public static string Delete(string sXml, CStateInfo siState)
		{
			// Deletes each listed ID in turn and always returns an empty string.
			CTRACKIT_IDList idList = ParseIDSchema(sXml);
            int nCount = idList.Count;
            for (int i = 0; i < nCount; i++)
            {
                Delete(idList[i], siState);
            }
            return "";
		}

		public static bool Delete(TRACKIT_ID idItem, CStateInfo siState)
		{
			// An ID of -1 or a client that no longer exists counts as already deleted, so
			// repeating a delete is harmless.
			if( -1 == idItem || !ObjectExists("CLIENT", idItem, siState))
			{
				return true;
			}
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			sbSql.Append("DELETE FROM CLIENT WHERE ID=", idItem);
			// Projects are kept and reassigned to client 0 instead of being deleted with their
			// client.
			sbSql.Append(";UPDATE PROJECT SET CLIENT=0 WHERE CLIENT=", idItem);
			sbSql.Append(";");
			CSQL.BuildSQLForAdditionalInfoDelete(idItem, CONSTANTS.LINKTYPE_CLIENT, sbSql, siState);
			// The audit SQL is built before the batch runs, so the client's name can still be
			// read.
			if( (int)siState.AuditLevel >= 1000 )
			{
				CAuditTrail.BuildSqlForAddAuditDelete(AuditObject.CLIENT, idItem.ToString(), sbSql, siState);
			}
			siState.Connection.ExecuteNonQuery(sbSql);
			return true;
		}

		[WMSupport(Transacted=false, ValidateXml=true)] 
		public static string GetInfo(string sXml, CStateInfo siState)
		{
			CNorleraConnection cn = siState.Connection;
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			CStringBuilderXML sbXml = new CStringBuilderXML(false);
			TRACKIT_ID idClient = ParseGetInfoSchema(sXml);

			sbSql.Append("SELECT * FROM CLIENT WHERE ID=", idClient);
			CNorleraDataReader db = cn.ExecuteReader(sbSql);
			try
			{
				if(db.Read())
				{
					sbXml.AppendStartTagNoClose(CONSTANTS.XMLTAG_CLIENT);
					sbXml.Append(" ID=\"", idClient);
					sbXml.Append("\" REGION=\"", db.GetID("REGION"));
					sbXml.Append("\" NAME=\"", db.GetString("NAME"));
					sbXml.Append("\" ACR=\"", db.GetString("ACR"));
					sbXml.Append("\" CONTACT=\"", db.GetString("CONTACT"));
					sbXml.Append("\" EMAIL=\"", db.GetString("EMAIL"));
					sbXml.Append("\" ARCHIVE=\"", db.GetString("ARCHIVE"));
					sbXml.Append("\" OUTSIDE=\"", db.GetString("OUTSIDE"));
					sbXml.Append("\" HIDE=\"", db.GetString("HIDE"));
					sbXml.Append("\" INTEGRATE=\"", db.GetString("INTEGRATE"));
					sbXml.Append("\">");
					// The reader is closed before common data is appended with the same state; the
					// finally block closes it again, covering the not-found and error paths.
					db.Close();
					CXmlGeneral.BuildXMLForCommonData(idClient, CONSTANTS.LINKTYPE_CLIENT, 0, sbXml, siState);
					sbXml.AppendEndTag(CONSTANTS.XMLTAG_CLIENT);
				}
				else
				{
					throw new CTIAPIException(CTIResource.GetString("IDS_ERROR_RECORD_NOT_FOUND"));
				}
			}
			catch(Exception e)
			{
				// Every failure, including record-not-found, is rethrown as a new CTIAPIException
				// carrying only the message.
				throw new CTIAPIException(e.Message);
			}
			finally
			{
				db.Close();
			}
			return sbXml;
		}

		[WMSupport(Transacted=true, ValidateXml=true)]
		public static string Copy(string sXml, CStateInfo siState)
		{
			CTRACKIT_IDList idList = ParseIDSchema(sXml);
			XmlDocument xmlDoc = new XmlDocument();
			CStringBuilderXML sbXml = new CStringBuilderXML(false);
			CStringBuilderXML sbAllNodes = new CStringBuilderXML(false);
			BuildDBResultStartTag(CONSTANTS.XMLTAG_CLIENTS, sbAllNodes);
			int nCount = idList.Count;
			CStringBuilderXML sbNodeList = new CStringBuilderXML(false);
			for (int i = 0; i < nCount; i++)
			{
				sbXml.Clear();
				// Each ID is wrapped as a GetInfo request, its output converted by
				// CCopyValues.GetSaveXml into Save input, and the result saved inside a CLIENTS
				// root.
				sbXml.Append(CONSTANTS.XML_GETINFO_HEADER, idList[i]);
				sbXml.Append(CONSTANTS.XML_GETINFO_FOOTER);
				string sDataXml = GetInfo(sbXml, siState);
				string sSaveXml = CCopyValues.GetSaveXml(sDataXml, siState);
				sbNodeList.Clear();
				sbNodeList.Append("<Client:CLIENTS xmlns:Client=\"http://www.privotia.com/schemas/client.xsd\">");
				sbNodeList.Append(sSaveXml);
				sbNodeList.Append("</Client:CLIENTS>");
				string sResult = Save(sbNodeList, siState);
				xmlDoc.LoadXml(sResult);
				// Only the insert-results node of each Save result is kept, so the returned list
				// gathers one set of inserted IDs per copied client.
				XmlNode xnInsert = xmlDoc.SelectSingleNode(BuildInsertXPath(CONSTANTS.XMLTAG_CLIENTS));
				sbAllNodes.Append(xnInsert.InnerXml);
			}
			BuildDBResultEndtTag(CONSTANTS.XMLTAG_CLIENTS, sbAllNodes);
			return sbAllNodes;
		}
		#endregion
	}
}
