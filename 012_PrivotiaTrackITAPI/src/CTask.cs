/*
 * Saves, validates, deletes and reads tasks, building each change as one SQL batch with its audit
 * rows and running it on the state's connection. Save walks the request XML and sends each TASK
 * element to Insert or Update. Additional info that follows a task is linked to the last task
 * read, and a prorating change goes on to ChangeProrate. Delete expands to BuildSqlForTaskDelete,
 * which appends the removal of dependent rows ahead of the task row itself. GetInfo returns one
 * task as a TASK element with its common data.
 */
using System;
using System.Xml;
using Privotia.Shared;

namespace Privotia.TrackITAPI
{
	/// <summary>
	/// Tasks (TASK). A task belongs to a task group ([GROUP]) and carries the prorating that new
	/// assignments to it take.
	/// </summary>
	public class CTask : CTrackITAPIBO
	{
		public CTask()
		{
		}

		/// <summary>
		/// Returns a result list of inserted and updated IDs. idTask, sName, dProrate and result
		/// stay set from the last TASK element, so additional info and RATECHANGES that follow a
		/// task apply to that task. Before any TASK element they hold -1 and a null result.
		/// </summary>
		[WMSupport()]
		public static string Save(string sXml, CStateInfo siState)
		{
			CDBResultList resultList = new CDBResultList();
			resultList.ElementName = CONSTANTS.XMLTAG_TASKS;
			CDBResult result = null;
			TRACKIT_ID idTask = (TRACKIT_ID)(-1);
			string sName = "";
			double dProrate = 0;

			CNorleraXmlTextReader xmlReader = new CNorleraXmlTextReader(sXml);
			while (xmlReader.Read())
			{
				if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == CONSTANTS.XMLTAG_TASK)
				{
					idTask = xmlReader.GetAttID("ID");
					TRACKIT_ID idGroup = xmlReader.GetAttID("GROUP");
					TRACKIT_ID idLeader = xmlReader.GetAttID("LEADER");
					sName = xmlReader["NAME"];
					string sDescription = xmlReader["DESC"];
					bool bGlobal = xmlReader.GetAttBool("GLOBAL");
					dProrate = xmlReader.GetAttDouble("PRORATE");
					int iTarget = xmlReader.GetAttInt("TARGET");
					bool bArchive = xmlReader.GetAttBool("ARCHIVE");
					string sOutside = xmlReader["OUTSIDE"];
					bool bHide = xmlReader.GetAttBool("HIDE");
					string sIntegrate = xmlReader["INTEGRATE"];

					if (idTask == -1) // Check for id  == -1, which indicates insert
					{
						// The new ID from Insert replaces -1, so additional info read after this
						// element links to the inserted row.
						idTask = Insert(idGroup, idLeader, sName, sDescription, bGlobal, dProrate, iTarget,
							bArchive, sOutside, bHide, sIntegrate, siState);
						result = new CDBResult(idTask);
						resultList.AddInsertResult(result);
					}
					else
					{
						Update(idTask, idGroup, idLeader, sName, sDescription, bGlobal, dProrate, iTarget,
							bArchive, sOutside, bHide, sIntegrate, siState);
						result = new CDBResult(idTask);
						resultList.AddUpdateResult(result);
					}
				}
				// Called for every node the reader visits, not only TASK elements, with the
				// current task's ID and result.
				CXmlGeneral.ParseAdditionalInfo(xmlReader, idTask, CONSTANTS.LINKTYPE_TASK, result, siState);

				// A changed prorating can be carried to assignments and time entries
				if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == CONSTANTS.XMLTAG_RATECHANGES)
				{
					// Steps onto the first child. The loop then handles RATECHANGE elements one
					// after another and stops at the first node with another name, such as the
					// closing RATECHANGES tag.
					xmlReader.Read();
					while (xmlReader.Name == CONSTANTS.XMLTAG_RATECHANGE)
					{
						// Only the task prorating change is handled and other IDs are skipped. The
						// new value is the PRORATE of the TASK element read earlier; the old one
						// comes from PREVIOUSRATE.
						if (xmlReader["ID"] == CONSTANTS.RATECHANGE_TASK_PRORATE)
						{
							ChangeProrate(idTask, sName, xmlReader.GetAttInt("TYPE"), xmlReader.GetAttDate("EFFDATE"),
								dProrate, xmlReader.GetAttDouble("PREVIOUSRATE"), siState);
						}
						xmlReader.Read();
					}
				}
			}
			xmlReader.Close();

			return resultList.ToXMLDocument();
		}

		public static TRACKIT_ID Insert(TRACKIT_ID idGroup, TRACKIT_ID idLeader, string sName, string sDescription,
			bool bGlobal, double dProrate, int iTarget, bool bArchive, string sOutside, bool bHide,
			string sIntegrate, CStateInfo siState)
		{
			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			CNorleraConnection conTI = siState.Connection;

			// -1 is passed for the name check because the task has no ID yet.
			ValidateData((TRACKIT_ID)(-1), sName, conTI);

			// The ID is taken before the INSERT so the audit row in the same batch can name it.
			TRACKIT_ID idTask = CDatabase.GetNextID("TASK", conTI);
			string sIdTask = idTask.ToString();
			// The VALUES list has no column names, so its order must follow the TASK table's
			// column order.
			sbSQL.Append("INSERT INTO TASK VALUES (", sIdTask);
			sbSQL.Append(",", idGroup);
			sbSQL.Append(",", idLeader);
			sbSQL.Append(",'", sName);
			sbSQL.Append("','", sDescription);
			sbSQL.Append("','", bGlobal);
			sbSQL.Append("',", dProrate);
			sbSQL.Append(",", iTarget);
			sbSQL.Append(",'", bArchive);
			sbSQL.Append("','", sOutside);
			sbSQL.Append("','", bHide);
			sbSQL.Append("','", sIntegrate);
			sbSQL.Append("');");

			if (siState.AuditLevel >= AuditLevel.Minimum)
			{
				CAuditTrail.BuildSqlForAddAuditInsert(AuditObject.TASK, sIdTask, sName, sbSQL, siState);
			}

			// The INSERT and its audit row go to the database in one call.
			conTI.ExecuteNonQuery(sbSQL);

			return idTask;
		}

		public static bool Update(TRACKIT_ID idTask, TRACKIT_ID idGroup, TRACKIT_ID idLeader, string sName,
			string sDescription, bool bGlobal, double dProrate, int iTarget, bool bArchive, string sOutside,
			bool bHide, string sIntegrate, CStateInfo siState)
		{
			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			CNorleraConnection conTI = siState.Connection;

			// Validation runs before any SQL is built, so a blank or duplicate name throws with
			// nothing written.
			ValidateData(idTask, sName, conTI);

			string sIdTask = idTask.ToString();
			// Every column but ID is overwritten with the values passed in.
			sbSQL.Append("UPDATE TASK SET [GROUP]=", idGroup);
			sbSQL.Append(",LEADER=", idLeader);
			sbSQL.Append(",NAME='", sName);
			sbSQL.Append("',[DESC]='", sDescription);
			sbSQL.Append("',[GLOBAL]='", bGlobal);
			sbSQL.Append("',PRORATE=", dProrate);
			sbSQL.Append(",TARGET=", iTarget);
			sbSQL.Append(",ARCHIVE='", bArchive);
			sbSQL.Append("',OUTSIDE='", sOutside);
			sbSQL.Append("',HIDE='", bHide);
			sbSQL.Append("',INTEGRATE='", sIntegrate);
			sbSQL.Append("' WHERE ID=", sIdTask);
			sbSQL.Append(";");

			if (siState.AuditLevel >= AuditLevel.Minimum)
			{
				CAuditTrail.BuildSqlForAddAuditUpdate(AuditObject.TASK, sIdTask, sbSQL, siState);
			}

			conTI.ExecuteNonQuery(sbSQL);
			// Returns true on every path that gets this far.
			return true;
		}

		internal static void ValidateData(TRACKIT_ID idTask, string sName, CNorleraConnection conTI)
		{
			// A name of only spaces counts as blank and throws code 1500. A name the uniqueness
			// check rejects throws 1501.
			if (sName.Trim() == "")
			{
				throw new CTIAPIException(GetValidateNameError(CONSTANTS.CT_TAG_TASK), 1500);
			}

			if (!IsNameUnique(idTask, sName, "TASK", "NAME", conTI))
			{
				throw new CTIAPIException(GetValidateUniqueNameError(CONSTANTS.CT_TAG_TASK), 1501);
			}
		}

		/// <summary>
		/// Assignments still on the old prorating always take the new one. iChangeType 1 also moves
		/// time entries still on the old prorating; 2 moves every time entry dated on or after
		/// dEffDate.
		/// </summary>
		internal static void ChangeProrate(TRACKIT_ID idTask, string sTaskName, int iChangeType,
			DateTime dEffDate, double dNewProrate, double dOldProrate, CStateInfo siState)
		{
			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			string sIdTask = idTask.ToString();

			// Assignments match on the old value, so one that carries a prorating of its own stays
			// as it is.
			sbSQL.Append("UPDATE ASSIGN SET PRORATE=", dNewProrate);
			sbSQL.Append(" WHERE PRORATE=", dOldProrate);
			sbSQL.Append(" AND TASK=", sIdTask);
			sbSQL.Append(";");

			// Example, old prorate 0.5 and new 0.75. Type 1 sets the task's time entries at 0.5 to
			// 0.75 and leaves entries at other values. Type 2 sets every time entry of the task
			// dated on or after dEffDate to 0.75, whatever its value. Any other type changes
			// assignments only.
			switch (iChangeType)
			{
				case 1: // Apply to all
					sbSQL.Append("UPDATE TRANS SET PRORATE=", dNewProrate);
					sbSQL.Append(" WHERE PRORATE=", dOldProrate);
					sbSQL.Append(" AND TASK=", sIdTask);
					sbSQL.Append(";");
					break;
				case 2: // Apply starting from Effective date
					sbSQL.Append("UPDATE TRANS SET PRORATE=", dNewProrate);
					sbSQL.Append(" WHERE TASK=", sIdTask);
					sbSQL.Append(" AND [DATE]>='", dEffDate);
					sbSQL.Append("';");
					break;
			}

			// Audited only at the Detailed level, with the task name and the old and new values.
			if (siState.AuditLevel >= AuditLevel.Detailed)
			{
				CAuditTrail.BuildSqlForAddAudit(AuditObject.TASK, sIdTask,
					string.Format(CTIResource.GetString("IDS_AUDIT_CHANGE"), new Object[]{"Prorating", sTaskName, dOldProrate, dNewProrate}), sbSQL, siState);
			}

			// Unlike Insert and Update, nothing is validated here; the batch runs as built.
			siState.Connection.ExecuteNonQuery(sbSQL);
		}

		[WMSupport()]
		public static string Delete(string sIDXml, CStateInfo siState)
		{
			// Each ID is deleted in its own batch, so an error on one ID leaves the earlier
			// deletes already executed.
			CTRACKIT_IDList aIDs = ParseIDSchema(sIDXml);
			int nCount = aIDs.Count;
			for (int i = 0; i < nCount; i++)
			{
				Delete(aIDs[i], siState);
			}
			// The reply is empty; deletes return no result list.
			return "";
		}

		public static bool Delete(TRACKIT_ID idTask, CStateInfo siState)
		{
			CStringBuilderSQL sbDelete = new CStringBuilderSQL();
			BuildSqlForTaskDelete(idTask, sbDelete, siState);
			// An empty batch means the task was new or missing, and nothing is run.
			if (sbDelete.Length > 0)
			{
				siState.Connection.ExecuteNonQuery(sbDelete);
			}
			return true;
		}

		/// <summary>
		/// Appends the delete of the task with its time entries, assignments, time and attendance
		/// accruals and the task's custom field template assignments; nothing for a new or missing
		/// task.
		/// </summary>
		public static void BuildSqlForTaskDelete(TRACKIT_ID idTask, CStringBuilderSQL sbDelete, CStateInfo siState)
		{
			// -1 is the new-task marker. For it, or for a missing row, the batch is left
			// unchanged, so callers that batch several deletes simply get nothing added.
			if ((idTask == -1) || (!ObjectExists("TASK", idTask, siState)))
			{
				return;
			}

			string sIdTask = idTask.ToString();

			// Dependent time entries, unapproved entries and assignments are appended before the
			// task row is deleted.
			CTrans.BuildSqlForRelationalTransDelete(idTask, "TASK", sbDelete, siState);
			CTempTrans.BuildSqlForRelationalTempTransDelete(idTask, "TASK", sbDelete, siState);
			CAssignment.BuildSqlForRelationalAssignDelete(idTask, "TASK", sbDelete, siState);

			// Time entry custom field templates can be assigned to a task
			sbDelete.Append("DELETE FROM CUSTOMTEMPLATEASSIGN WHERE LINKID=", sIdTask);
			sbDelete.Append(" AND CUSTOMTEMPLATE IN (SELECT ID FROM CUSTOMTEMPLATE WHERE LINKTYPE='", CONSTANTS.LINKTYPE_TRANS);
			sbDelete.Append("');DELETE FROM TIMATTACC WHERE TASK=", sIdTask);
			sbDelete.Append(";DELETE FROM EMPLOYEETIMATTACC WHERE TASK=", sIdTask);
			sbDelete.Append(";DELETE FROM TASK WHERE ID=", sIdTask);
			sbDelete.Append(";");

			// This appended part starts with ';', which directly follows the ';' already written.
			CSQL.BuildSQLForAdditionalInfoDelete(idTask, CONSTANTS.LINKTYPE_TASK, sbDelete, siState);

			// The audit row comes at the end of the batch, after all the deletes.
			if (siState.AuditLevel >= AuditLevel.Minimum)
			{
				CAuditTrail.BuildSqlForAddAuditDelete(AuditObject.TASK, sIdTask, sbDelete, siState);
			}
		}

		[WMSupport(Transacted=false, ValidateXml=true)]
		public static string GetInfo(string sXml, CStateInfo siState)
		{
			// The attribute sets Transacted to false, so this read runs without a transaction
			// around it.
			TRACKIT_ID idTask = ParseGetInfoSchema(sXml);
			CNorleraConnection conTI = siState.Connection;

			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			sbSQL.Append("SELECT * FROM TASK WHERE ID=", idTask);
			CStringBuilderXML sbXml = new CStringBuilderXML(false);
			CNorleraDataReader dr = conTI.ExecuteReader(sbSQL);
			try
			{
				if (dr.Read())
				{
					sbXml.AppendStartTagNoClose(CONSTANTS.XMLTAG_TASK);
					sbXml.Append(" ID=\"", dr.GetID("ID"));
					sbXml.Append("\" GROUP=\"", dr.GetID("GROUP"));
					sbXml.Append("\" LEADER=\"", dr.GetID("LEADER"));
					sbXml.Append("\" NAME=\"", dr.GetString("NAME"));
					sbXml.Append("\" DESC=\"", dr.GetString("DESC"));
					sbXml.Append("\" GLOBAL=\"", dr.GetString("GLOBAL"));
					sbXml.Append("\" PRORATE=\"", dr.GetDouble("PRORATE"));
					sbXml.Append("\" TARGET=\"", dr.GetInt("TARGET"));
					sbXml.Append("\" ARCHIVE=\"", dr.GetString("ARCHIVE"));
					sbXml.Append("\" OUTSIDE=\"", dr.GetString("OUTSIDE"));
					sbXml.Append("\" HIDE=\"", dr.GetString("HIDE"));
					sbXml.Append("\" INTEGRATE=\"", dr.GetString("INTEGRATE"));
					sbXml.Append("\">");
					// Closed as soon as the row is read, before the common data is added. The
					// finally block closes it again on every path.
					dr.Close();

					CXmlGeneral.BuildXMLForCommonData(idTask, CONSTANTS.LINKTYPE_TASK, (TRACKIT_ID)0, sbXml, siState);

					sbXml.AppendEndTag(CONSTANTS.XMLTAG_TASK);
				}
				else
				{
					throw new CTIAPIException(CTIResource.GetString("IDS_ERROR_RECORD_NOT_FOUND"));
				}
			}
			catch (Exception e)
			{
				// Every failure, including record not found, is rethrown with its message only, so
				// the caller sees error code 0.
				throw new CTIAPIException(e.Message);
			}
			finally
			{
				dr.Close();
			}

			return sbXml;
		}

		/// <summary>
		/// Returns the task's PRORATE column as a double.
		/// </summary>
		public static double GetProratingForTask(TRACKIT_ID idTask, CNorleraConnection conTI)
		{
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			sbSql.Append("SELECT PRORATE FROM TASK WHERE ID=", idTask);
			return conTI.ExecuteScalarDouble(sbSql);
		}

		/// <summary>
		/// The tasks of a task group.
		/// </summary>
		public static CTRACKIT_IDList GetTaskIDsForTaskGroup(TRACKIT_ID idTaskGroup, CNorleraConnection conTI)
		{
			CTRACKIT_IDList idlTasks = new CTRACKIT_IDList();
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			sbSql.Append("SELECT ID FROM TASK WHERE [GROUP]=", idTaskGroup);

			// IDs come in the order the database returns them, since no ORDER BY is given.
			CNorleraDataReader dr = conTI.ExecuteReader(sbSql);
			while (dr.Read())
			{
				idlTasks.Add(dr.GetID("ID"));
			}
			dr.Close();

			return idlTasks;
		}
	}
}
