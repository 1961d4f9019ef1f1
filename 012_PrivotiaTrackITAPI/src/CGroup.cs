/*
 * Manages group records in the [GROUP] table. A type column separates teams, project groups, task
 * groups, security groups and expense categories. Save reads request XML and sends each GROUP
 * element to Insert or Update. Both of those call ValidateData first, which enforces names that
 * are non-blank and unique within a type. Deletion builds one SQL batch that detaches the group
 * from dependent tables, with extra cleanup depending on the type, before it removes the group
 * row. A set of built-in group IDs is refused by both Save and Delete. Copy reads a group, saves a
 * renamed copy and, for security groups, copies the permissions to the new ID.
 */
using System;
using System.Xml;
using System.Web.Services;
using System.Data;
using Privotia.Shared;
using static Privotia.TrackITAPI.CTIAPIException;

namespace Privotia.TrackITAPI
{	
	public class CGroup : CTrackITAPIBO
	{	
			public CGroup()
			{
			}

			[WMSupport()]
			public static string Save(string sXml, CStateInfo siState)
			{
				CDBResult result = new CDBResult();
				CDBResultList resultList = new CDBResultList();
				resultList.ElementName = CONSTANTS.XMLTAG_GROUPS;			
				// idGroup starts at -1 and result is never null, so nodes read before the first
				// GROUP element reach ParseAdditionalInfo with ID -1.
				TRACKIT_ID idGroup = (TRACKIT_ID)(-1);

				CNorleraXmlTextReader xmlReader = new CNorleraXmlTextReader(sXml);
				while (xmlReader.Read()) 
				{
					if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == CONSTANTS.XMLTAG_GROUP) 
					{
						idGroup = xmlReader.GetAttID("ID");
						// Built-in groups are rejected before any attribute is read. This covers
						// both update and insert paths.
						ValidateNotInternal(idGroup);
						string sType = xmlReader["TYPE"];
						string sName = xmlReader["NAME"];
						string sDescription = xmlReader["DESC"];
						TRACKIT_ID idLeader = xmlReader.GetAttID("LEADER");
						DateTime dEffDate = xmlReader.GetAttDate("EFFDATE");
						bool bArchive = xmlReader.GetAttBool("ARCHIVE");
						string sOutside = xmlReader["OUTSIDE"];
						bool bHide = xmlReader.GetAttBool("HIDE");

						if(idGroup == -1) // Check for id  == -1, which indicates insert
						{
							idGroup = Insert(sType, sName, sDescription, idLeader, dEffDate, bArchive, sOutside, bHide, siState);
							result = new CDBResult(idGroup);
							resultList.AddInsertResult(result);
						} 
						else
						{
							Update(idGroup, sType, sName, sDescription, idLeader, dEffDate, bArchive, sOutside, bHide, siState);
							result = new CDBResult(idGroup);
							resultList.AddUpdateResult(idGroup);
						}
					}
					CXmlGeneral.ParseAdditionalInfo(xmlReader, idGroup, CONSTANTS.LINKTYPE_GROUP, result, siState);
				}
				xmlReader.Close();

				return resultList.ToXMLDocument();
			}

			public static TRACKIT_ID Insert(string sType, string sName, string sDescription,
				TRACKIT_ID idLeader, DateTime dEffDate, bool bArchive, string sOutside, 
				bool bHide, CStateInfo siState)
			{
				CStringBuilderSQL sbSQL = new CStringBuilderSQL();
				CNorleraConnection conTI = siState.Connection;

				// An ID of -1 makes the duplicate-name check "ID<>-1" match every existing row of
				// this type.
				ValidateData((TRACKIT_ID)(-1), sType, sName,conTI);

				TRACKIT_ID idGroup = CDatabase.GetNextID("GROUP", conTI);
				string sIdGroup = idGroup.ToString();
				sbSQL.Append("INSERT INTO [GROUP] VALUES (", sIdGroup);
				sbSQL.Append(",'", sType);
				sbSQL.Append("','", sName);
				sbSQL.Append("','", sDescription);
				sbSQL.Append("',", (long)idLeader);
				sbSQL.Append(",'", dEffDate);
				sbSQL.Append("','", bArchive);
				sbSQL.Append("','", sOutside);
				sbSQL.Append("','", bHide);
				sbSQL.Append("');");

				// Groups are audited at the SETUP level, with the audit object name chosen from
				// the group type.
				if ((int)siState.AuditLevel >= (int)AUDIT_LEVEL.SETUP)
				{
					CAuditTrail.BuildSqlForAddAuditInsert(
						GetAuditObjectForType(sType), sIdGroup, sName, sbSQL, siState);
				}

				conTI.ExecuteNonQuery(sbSQL.ToString());

				return idGroup;
			}

			public static bool Update(TRACKIT_ID idGroup, string sType, string sName, string sDescription,
				TRACKIT_ID idLeader, DateTime dEffDate, bool bArchive, string sOutside, 
				bool bHide, CStateInfo siState)
			{
				CNorleraConnection conTI = siState.Connection;

				// Passing the group's own ID keeps its current row out of the duplicate check, so
				// saving a group under its unchanged name passes.
				ValidateData(idGroup, sType, sName, conTI);

				string sIdGroup = idGroup.ToString();
				CStringBuilderSQL sbSQL = new CStringBuilderSQL();
				sbSQL.Append("UPDATE [GROUP] SET TYPE='", sType);
				sbSQL.Append("',NAME='", sName);
				sbSQL.Append("',[DESC]='", sDescription);
				sbSQL.Append("',LEADER=", (long)idLeader);
				sbSQL.Append(",EFFDATE='", dEffDate);
				sbSQL.Append("',ARCHIVE='", bArchive);
				sbSQL.Append("',OUTSIDE='", sOutside);
				sbSQL.Append("',HIDE='", bHide);
				sbSQL.Append("' WHERE ID=", sIdGroup);
				sbSQL.Append(";");

				if ((int)siState.AuditLevel >= (int)AUDIT_LEVEL.SETUP)
				{
					CAuditTrail.BuildSqlForAddAuditUpdate(
						GetAuditObjectForType(sType), sIdGroup, sbSQL, siState);
				}				
					
				conTI.ExecuteNonQuery(sbSQL.ToString());
				return true;
			}

			public static void ValidateData(TRACKIT_ID idGroup, string sType, string sName, CNorleraConnection conTI)
			{
				// A name made only of whitespace counts as blank.
				if (sName.Trim() == "") 
				{
					throw new CTIAPIException(GetValidateNameError("Group"), (int)ERROR_CODES.GROUP_BLANK_NAME);
				} 
				else 
				{
					CStringBuilderSQL sbSql = new CStringBuilderSQL();				
					// Uniqueness holds only within a type. For example, a team and a task group
					// may both be named "Sales", but two teams may not.
					sbSql.Append("SELECT COUNT(ID) FROM [GROUP] WHERE ID<>", (long)idGroup);
					sbSql.Append(" AND TYPE='", sType);
					sbSql.Append("' AND NAME='", sName);
					sbSql.Append("'");
					int nFoundNames = conTI.ExecuteScalarInt(sbSql.ToString());
					if (nFoundNames > 0) 
					{
						throw new CTIAPIException(GetValidateUniqueNameError("Group"),
							(int)ERROR_CODES.GROUP_DUPLICATE_NAME);
					}
				}
			}

			[WMSupport()]
			public static string Delete(string sIDXml, CStateInfo siState)
			{
				CTRACKIT_IDList aIDs = CTrackITAPIBO.ParseIDSchema(sIDXml);
				int nCount = aIDs.Count;
				for(int i = 0; i < nCount; i++)
				{
					Delete(aIDs[i], siState);
				}
				return "";
			}

			public static string Delete(TRACKIT_ID idGroup, CStateInfo siState)
			{
				// Checked here as well as in Save, so built-in groups are also protected from
				// delete calls made directly by ID.
				ValidateNotInternal(idGroup);
				CStringBuilderSQL sbDelete = new CStringBuilderSQL();
				BuildSqlForGroupDelete(idGroup,sbDelete,siState);
				siState.Connection.ExecuteNonQuery(sbDelete.ToString());
				return "";
			}

			public static void ValidateNotInternal(TRACKIT_ID idGroup)
			{
				// Five built-in group IDs are protected. Any of them raises a GROUP_INTERNAL
				// error.
				if (idGroup == (long)GROUP_ID.MANAGER || idGroup == (long)GROUP_ID.ADMINISTRATOR 
					|| idGroup == (long)GROUP_ID.STANDARD || idGroup == (long)GROUP_ID.WEB_USER
					|| idGroup == (long)GROUP_ID.ADMIN_WEB_USER)
				{
					throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_INTERNAL_SECURITY_GROUP"),
						(int)ERROR_CODES.GROUP_INTERNAL);
				}
			}

			public static void BuildSqlForGroupDelete(TRACKIT_ID idGroup, CStringBuilderSQL sbDelete, CStateInfo siState)
			{
				if((idGroup == -1) || (!ObjectExists("GROUP", idGroup, siState)))
					{
					return;
					}
				CNorleraConnection conTI = siState.Connection;
				CStringBuilderSQL sbSql = new CStringBuilderSQL();

				string sIdGroup = idGroup.ToString();

				// The type is read before the deletion is queued, because it decides the
				// type-specific cleanup below and the name of the audit object.
				sbSql.Append("SELECT TYPE FROM [GROUP] WHERE ID=", (long)idGroup);
				string sType = conTI.ExecuteScalarString(sbSql.ToString());

				// Permissions are removed, and template assignments that link this group through
				// templates of the ACTEXP link type are deleted.
				sbDelete.Append("DELETE FROM PERMISSION WHERE [GROUP]=", sIdGroup);
				sbDelete.Append(";DELETE FROM CUSTOMTEMPLATEASSIGN WHERE LINKID=", sIdGroup);
				sbDelete.Append(" AND CUSTOMTEMPLATE IN (SELECT ID FROM CUSTOMTEMPLATE WHERE LINKTYPE='", CONSTANTS.LINKTYPE_ACTEXP);
				sbDelete.Append("')");
				// References to the group in project, task, transaction and expense tables are
				// reset to 0, not deleted, so those rows survive without a group.
				sbDelete.Append(";UPDATE PROJECT SET [GROUP]=0 WHERE [GROUP]=", sIdGroup);
				sbDelete.Append(";UPDATE TASK SET [GROUP]=0 WHERE [GROUP]=", sIdGroup);
				sbDelete.Append(";UPDATE TRANS SET [GROUP]=0 WHERE [GROUP]=", sIdGroup);
				sbDelete.Append(";UPDATE ACTEXP SET [GROUP]=0 WHERE [GROUP]=", sIdGroup);
				sbDelete.Append(";UPDATE TEMPACTEXP SET [GROUP]=0 WHERE [GROUP]=", sIdGroup);
				sbDelete.Append(";UPDATE ESTEXP SET [GROUP]=0 WHERE [GROUP]=", sIdGroup);

				// Task groups also lose their project/task assignments. Each ASSIGN row is handed
				// to CAssignment so its dependent records are cleaned up first, then the ASSIGN
				// rows themselves are deleted.
				if (sType == CONSTANTS.GROUP_TYPE_TASK) 
				{
					//Need to also delete Project/Task entries and any related Assignments
					sbSql.Clear();
					sbSql.Append("SELECT PROJECT,[GROUP],EMPLOYEE FROM ASSIGN WHERE [GROUP]=", sIdGroup);
					CNorleraDataSet dr = conTI.ExecuteDataSet(sbSql.ToString());
					while (dr.Read())
					{
						CAssignment.BuildSqlForTaskGroupAssignmentDelete(dr.GetID("PROJECT"), idGroup, dr.GetID("EMPLOYEE"), sbDelete, siState);
					}
					sbDelete.Append("DELETE FROM ASSIGN WHERE [GROUP]=", (long)idGroup);
					sbDelete.Append(";");
				}

				if (sType == CONSTANTS.GROUP_TYPE_EMPLOYEE)
				{
					// Remove records for all employees relying on the group for assignments.
					sbSql.Clear();
					sbSql.Append("SELECT ASSIGN FROM PREFS");
					// When the PREFS setting is not the employee link type, employees in this team
					// depend on it for assignments, so their ASSIGN and ASSIGNOT rows are deleted.
					if (conTI.ExecuteScalarString(sbSql.ToString()) != CONSTANTS.LINKTYPE_EMPLOYEE)
					{
						sbSql.Clear();
						sbSql.Append("SELECT ID FROM EMPLOYEE WHERE [GROUP]=", (long)idGroup);
						CNorleraDataReader dr = conTI.ExecuteReader(sbSql.ToString());
						while (dr.Read())
						{
							TRACKIT_ID idEmployee = dr.GetID("ID");
							sbDelete.Append("DELETE FROM ASSIGN WHERE EMPLOYEE=", (long)idEmployee);
							sbDelete.Append(";DELETE FROM ASSIGNOT WHERE EMPLOYEE=", (long)idEmployee);
							sbDelete.Append(";");
						}
						dr.Close();
					}
				}

				// Employees whose team or security group is this group are detached. SECURITY is
				// set to 95 only where it equals this group's ID.
				sbDelete.Append("UPDATE EMPLOYEE SET [GROUP]=0 WHERE [GROUP]=", sIdGroup);
				sbDelete.Append(";UPDATE EMPLOYEE SET SECURITY=", 95);
				sbDelete.Append(" WHERE SECURITY=",sIdGroup);
				sbDelete.Append(";DELETE FROM [GROUP] WHERE ID=", sIdGroup);

				// Linked additional-info rows are removed in the same batch.
				CSQL.BuildSQLForAdditionalInfoDelete(idGroup, CONSTANTS.LINKTYPE_GROUP, sbDelete, siState);

				if ((int)siState.AuditLevel >= 1000)
				{
					CAuditTrail.BuildSqlForAddAuditDelete(
						GetAuditObjectForType(sType), sIdGroup, sbDelete, siState);
				}
			}

			/// <summary>
			/// Maps a type code to the object name used in audit entries. For example,
			/// GROUP_TYPE_EXPENSE gives "Expense Category", and an unrecognised type gives
			/// "Groups".
			/// </summary>
			public static string GetAuditObjectForType(string sType)
			{
				string sObject;
				if (sType == CONSTANTS.GROUP_TYPE_EMPLOYEE)
				{
					sObject = "Team";
				}
				else if (sType == CONSTANTS.GROUP_TYPE_PROJECT)
				{
					sObject = "Project Group";
				}
				else if (sType == CONSTANTS.GROUP_TYPE_TASK)
				{
					sObject = "Task Group";
				}
				else if (sType == CONSTANTS.GROUP_TYPE_SECURITY)
				{
					sObject = "Security Group"; 
				}
				else if (sType == CONSTANTS.GROUP_TYPE_EXPENSE)
				{
					sObject = "Expense Category";
				}
				else
				{
					sObject = "Groups";
				}

				return sObject;
			}

			[WMSupport(Transacted=false, ValidateXml=true)]
			public static string GetInfo(string sXml, CStateInfo siState)
			{
				TRACKIT_ID idGroup = CTrackITAPIBO.ParseGetInfoSchema(sXml);
				CNorleraConnection conTI = siState.Connection;

				CStringBuilderSQL sbSQL = new CStringBuilderSQL();
				sbSQL.Append("SELECT * FROM [GROUP] WHERE ID=", (long)idGroup);
                CStringBuilderXML sbXml = new CStringBuilderXML(false);
                CNorleraDataReader dr = conTI.ExecuteReader(sbSQL.ToString());
				// The result of Read is not checked. Any exception while building the element,
				// such as from reading a row that is not there, is reported as record not found.
				dr.Read();
				try
				{
					sbXml.AppendStartTagNoClose(CONSTANTS.XMLTAG_GROUP);
					sbXml.Append(" ID=\"", (long)dr.GetID("ID"));
					sbXml.Append("\" TYPE=\"", dr.GetString("TYPE"));
					sbXml.Append("\" NAME=\"", dr.GetString("NAME"));
					sbXml.Append("\" DESC=\"", dr.GetString("DESC"));
					sbXml.Append("\" LEADER=\"", (long)dr.GetID("LEADER"));
					sbXml.Append("\" EFFDATE=\"", dr.GetDate("EFFDATE"));
					// ARCHIVE and HIDE are read back as strings, while Save reads them as
					// booleans.
					sbXml.Append("\" ARCHIVE=\"", dr.GetString("ARCHIVE"));
					sbXml.Append("\" OUTSIDE=\"", dr.GetString("OUTSIDE"));
					sbXml.Append("\" HIDE=\"", dr.GetString("HIDE"));
					// The reader is closed before the common-data XML is built, so that call does
					// not run while this reader is open.
					dr.Close();
					sbXml.Append("\">");
					CXmlGeneral.BuildXMLForCommonData(idGroup, CONSTANTS.LINKTYPE_GROUP, 0, sbXml, siState);
					sbXml.AppendEndTag(CONSTANTS.XMLTAG_GROUP);
				}
				catch
				{
					sbXml.Clear();
					throw new CTIAPIException(CTIResource.GetString("IDS_ERROR_RECORD_NOT_FOUND"));
				}
				finally
				{
					dr.Close();
				}

				return sbXml.ToString();
			}

			public static string GetName(TRACKIT_ID idGroup, CNorleraConnection conTI)
			{
				CStringBuilderSQL sbSQL = new CStringBuilderSQL();
				sbSQL.Append("SELECT NAME FROM [GROUP] WHERE ID=", (long)idGroup);
				object oReturn = conTI.ExecuteScalar(sbSQL.ToString());
				// Returns an empty string when the ID has no row or its name is NULL.
				if (oReturn == null || oReturn == DBNull.Value)
				{
					return "";
				}
				else
				{
					return (string)oReturn;
				}
			}

			[WMSupport(Transacted=true, ValidateXml=true)]
			public static string Copy(string sXml, CStateInfo siState)
			{
				CTRACKIT_IDList aIDs = CTrackITAPIBO.ParseIDSchema(sXml);
				XmlDocument doc = new XmlDocument();
				CStringBuilderXML sbTempXml = new CStringBuilderXML(false);
				CStringBuilderXML sbSaveXml = new CStringBuilderXML(false);
				CNorleraConnection conTI = siState.Connection;

				CTrackITAPIBO.BuildDBResultStartTag(CONSTANTS.XMLTAG_GROUPS, sbSaveXml);
				int nCount = aIDs.Count;
				CStringBuilderXML sbCurrentXML = new CStringBuilderXML(false);
				// Each group is saved on its own, not in one batch, because the new ID of each
				// copy is needed at once for permission copying.
				for (int i = 0; i < nCount; i++)
				{
					TRACKIT_ID idEmpl = aIDs[i];
					sbTempXml.Clear();
					sbTempXml.Append(CONSTANTS.XML_GETINFO_HEADER, (long)idEmpl);
					sbTempXml.Append(CONSTANTS.XML_GETINFO_FOOTER);
					string sGetInfoXml = CGroup.GetInfo(sbTempXml.ToString(), siState);
					string sGroupXml = CCopyValues.GetSaveXml(sGetInfoXml, siState);
					sbCurrentXML.Clear();
					sbCurrentXML.Append("<Group:GROUPS xmlns:Group=\"http://www.vendor.example/schemas/group.xsd\">");
					sbCurrentXML.Append(sGroupXml);							
					sbCurrentXML.Append("</Group:GROUPS>");
					string sResultXml = CGroup.Save(sbCurrentXML.ToString(), siState);
					doc.LoadXml(sResultXml);
					// The insert entry is picked from the Save result, and its inner XML is added
					// to the combined result document.
					XmlNode node = doc.SelectSingleNode(CTrackITAPIBO.BuildInsertXPath(CONSTANTS.XMLTAG_GROUPS));
					sbSaveXml.Append(node.InnerXml);

					CNorleraXmlTextReader xmlReader = new CNorleraXmlTextReader(sGetInfoXml);
					// A single Read lands on the GetInfo root, which is the GROUP element, so its
					// TYPE attribute can be read directly.
					xmlReader.Read();
					string sGroupType = xmlReader["TYPE"];
					if (sGroupType == CONSTANTS.GROUP_TYPE_SECURITY) 
					{
						// The new group's ID is taken from the text of the first inserted result
						// entry. Permissions are then copied from the source group to the new one.
						TRACKIT_ID idSecurityGroup = TRACKIT_ID.Parse(node.FirstChild.FirstChild.Value);
						CSecurity.CopyPermissions(idEmpl, idSecurityGroup, siState);
					}
				}
				CTrackITAPIBO.BuildDBResultEndtTag(CONSTANTS.XMLTAG_GROUPS, sbSaveXml);

				return sbSaveXml.ToString();
			}

			/// <summary>
			/// Finds the first free name of the form "Copy (n) of name" within a type, with n
			/// starting at 1. If "Copy (1) of Sales" exists, the next try is "Copy (2) of Sales",
			/// and so on.
			/// </summary>
			public static string GetCopyOfString(string sType, string sOrigName, CStateInfo siState)
			{
				CNorleraConnection conTI = siState.Connection;
				string sCopyOf;
				int nCopyNo = 1;
				while (true) 		
				{
					sCopyOf = String.Format("Copy ({0:G}) of {1:G}", nCopyNo, sOrigName);
					DataSet ds = CDatabase.GetTableSchema("GROUP", siState);
					DataColumn dCol = ds.Tables[0].Columns["NAME"];
					// Each candidate is checked against the maximum length of the NAME column. If
					// the candidate no longer fits, an error is raised instead of letting the name
					// be cut short.
					if (dCol.MaxLength < sCopyOf.Length) 
					{
						throw new CTIAPIException(CTIResource.GetString("IDS_COPY_TOO_LONG"), (int)ERROR_CODES.GLOBAL_TRUNCATE_ERROR);
					}
					CStringBuilderSQL sbSQL = new CStringBuilderSQL();
					sbSQL.Append("SELECT COUNT(*) FROM [GROUP] WHERE TYPE='", sType);
					sbSQL.Append("' AND NAME='", sCopyOf);
					sbSQL.Append("'");
					int nCheckDupes = conTI.ExecuteScalarInt(sbSQL.ToString());
					// A count of 0 means the name is unused within this type, which ends the
					// search.
					if (nCheckDupes == 0) 
					{
						break;
					}
					nCopyNo++;
				}
				return sCopyOf;
			}
		}
}
