/*
 * Moves time and expense entries through an approval workflow. Submission groups pending entries
 * onto new SHEET rows with status under review. Approval either passes a sheet to the next manager
 * or copies its temporary entries into the permanent tables. Rejection marks sheets rejected or
 * moves entries onto new rejected sheets. SubmitInfo and WorkflowAction read request XML
 * attributes and dispatch to these methods. Many methods append several SQL statements to one
 * CStringBuilderSQL and run them with a single ExecuteNonQuery, so statement order within that
 * batch matters. The type string selects the TEMPTRANS table for time or TEMPACTEXP for expenses.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Specialized;
using Privotia.Shared;

namespace Privotia.TrackITAPI
{
	/// <summary>
	/// Apart from the constructor, members are static and take the connection and audit level from
	/// CStateInfo, so the class keeps no state of its own between calls.
	/// </summary>
	public class CSubmit : CTrackITAPIBO
	{
		/// <summary>Default Constructor</summary>
		public CSubmit()
		{
		}

		//================================================
		[WMSupport]
		public static string SubmitInfo(string sXml, CStateInfo siState)
		{
			CNorleraXmlTextReader xr = new CNorleraXmlTextReader(sXml );
			// Read positions the reader on the root element so that its attributes can be fetched
			// below.
			xr.Read();
			
			// Returns the sheet-ID XML built by Submit, or an empty string when the employee had
			// nothing to submit in the inclusive FROM–TO range.
			string sResult = Submit(xr.GetAttID("EMPLOYEE"), xr.GetAttDate("FROM"), xr.GetAttDate("TO"), xr["TITLE"], xr["TYPE"], siState);

			xr.Close();
			return sResult;
		}

		//================================================
		[WMSupport]
		public static string WorkflowAction(string sXml, CStateInfo siState)
		{
			// Stays empty for the approve, reject-entries and override actions; only the
			// reject-sheet and approve-by-exception actions return sheet-ID XML.
			string sResult="";
			CNorleraXmlTextReader xr = new CNorleraXmlTextReader (sXml);
			xr.Read();

			// ACTION selects one branch; an unrecognised action changes nothing and returns an
			// empty string.
			string sAction=xr["ACTION"];

			if (sAction==CONSTANTS.APPROVE_APPROVE)
			{
				ApproveSheet(xr.GetAttGuid("SHEET"), xr["TYPE"], siState)  ;
			}
			else if (sAction==CONSTANTS.APPROVE_REJECT_SHEET)
			{
				// A rejection needs a title, which replaces the sheet's title; a missing one
				// raises error 1400.
				if (xr["TITLE"]==null)
					throw new CTIAPIException(CTIResource.GetString("IDS_SCHEMA_SPECIFY_TITLE"), 1400);					

				sResult=RejectSheet(xr.GetAttGuid("SHEET"), xr["TYPE"], xr["TITLE"], siState);
			}
			else if (sAction==CONSTANTS.APPROVE_BY_EXCEPTION) //approve by exception
			{				
				// All root attributes are captured before the loop, because the loop's Read calls
				// move the reader off the root element.
				string sTitle=xr["TITLE"];
				string sType=xr["TYPE"];
				string sRejectedIDs="";
				Guid guidSheet=xr.GetAttGuid("SHEET");
				// Scans the remaining nodes for the rejected-IDs element, and ReadOuterXml keeps
				// it with its children. If several such elements appear, the last one wins.
				while (xr.Read())
				{
					if (xr.Name==CONSTANTS.XMLTAG_REJECTEDIDS) 
					{
						sRejectedIDs=xr.ReadOuterXml() ;
					}					
				}							

				// When no rejected-IDs element was found, the string is still empty and error 1401
				// is raised before the title is checked.
				if (sRejectedIDs=="")
					throw new CTIAPIException(CTIResource.GetString("IDS_SCHEMA_SPECIFY_REJECTED_IDS"), 1401);									

				if (sTitle==null)
					throw new CTIAPIException(CTIResource.GetString("IDS_SCHEMA_SPECIFY_TITLE"), 1400);					
			
				sResult=ApproveByException(guidSheet, sTitle, sType, sRejectedIDs, siState);
			}
			else if (sAction==CONSTANTS.APPROVE_REJECT_ENTRIES) // return approved entries to submission
			{
				// No SHEET is read here, because already approved entries are identified only by
				// the IDs in the rejected-IDs element.
				string sTitle=xr["TITLE"];
				string sType=xr["TYPE"];
				string sRejectedIDs="";
				while (xr.Read())
				{
					if (xr.Name==CONSTANTS.XMLTAG_REJECTEDIDS) 
					{
						sRejectedIDs=xr.ReadOuterXml() ;
					}					
				}
					
				if (sRejectedIDs=="")
					throw new CTIAPIException(CTIResource.GetString("IDS_SCHEMA_SPECIFY_REJECTED_IDS"), 1401);									

				if (sTitle==null)
					throw new CTIAPIException(CTIResource.GetString("IDS_SCHEMA_SPECIFY_TITLE"), 1400);					
			
				// Any type other than the time type is treated as expenses.
				if (sType==CONSTANTS.SHEET_TYPE_TEMPTRANS)
					RejectApprovedTime(sTitle, sRejectedIDs, siState);
				else
					RejectApprovedExpenses(sTitle, sRejectedIDs, siState);
			}
			else if (sAction==CONSTANTS.APPROVE_APPROVAL_OVERRIDE) // approve override
			{
				// An override with a type that is neither time nor expense falls through both
				// tests and does nothing.
				string sType=xr["TYPE"];
				if (sType==CONSTANTS.SHEET_TYPE_TEMPTRANS) // approve time sheet
					ApproveTime(xr.GetAttGuid("SHEET"), siState);						
				else if (sType==CONSTANTS.SHEET_TYPE_TEMPACTEXP) // approve expense sheet
					ApproveExpenses(xr.GetAttGuid("SHEET"), siState);
			}

			xr.Close();
			return sResult;
		}
		
		//Submits time or expenses of an employee to the workflow of each unique project
		//where entries exist, as well as a lump submission for the remaining entries
		/// <summary/>
		public static string Submit(TRACKIT_ID idEmployee, DateTime dFrom, DateTime dTo, string sTitle, string sType, CStateInfo siState)
		{			
			// The writer is created first, but the early return below gives an empty string rather
			// than XML.
			CSubmitSheetXml xw=new CSubmitSheetXml();

			// This counts entries on sheets not under review, so entries already submitted are not
			// counted again.
			if (!HasEntriesToSubmit(idEmployee, dFrom, dTo, sType, siState))
				return "";

			TRACKIT_ID idProject;
			// Only projects with a workflow of this type that lists the employee are returned, and
			// each project appears once.
			CTRACKIT_IDList idProjects=BuildIDListOfUniqueMatrixProjects(idEmployee, dFrom, dTo, sType, siState);

			// Titles over 100 characters are cut, so a 120-character title keeps its first 100.
			if (sTitle.Length>100) sTitle=sTitle.Substring(0,100);		

			int nItem;
			int nEnd=idProjects.Count;
			Guid idSheet=Guid.Empty;
			//for each project in the employees workflow, check if they have entries to submit for that project
			for (nItem=0;nItem<nEnd;nItem++)
			{
				// Each SubmitToWorkflow call moves that project's eligible entries onto a new
				// under-review sheet. This takes them out of the counts made afterwards.
				idProject=idProjects[nItem];
				idSheet=SubmitToWorkflow(sType, idProject, idEmployee, dFrom, dTo, sTitle, siState);
				if (idSheet!=Guid.Empty)
				{
					xw.AppendSheetID(idSheet);
				}
			}

			// Runs the check again because the loop has moved the per-project entries. Anything
			// left belongs to projects outside the employee's workflows. For example, with entries
			// for project A (in a workflow) and project B (not in one), the loop submits A, this
			// check finds B, and project 0 submits B through the employee's default workflow.
			if (HasEntriesToSubmit(idEmployee, dFrom, dTo, sType, siState)) //check for lump submission again
			{
				idSheet=SubmitToWorkflow(sType, 0, idEmployee, dFrom, dTo, sTitle, siState);
				if (idSheet!=Guid.Empty)
				{
					xw.AppendSheetID(idSheet);
				}				
			}

			xw.AppendClosingTag();
			return xw;
		}		
		
		/// <summary/>
		public static bool HasEntriesToSubmit(TRACKIT_ID idEmployee, DateTime dFrom, DateTime dTo, string sType, CStateInfo siState)
		{
			string sTable=GetTableName(sType);
			CStringBuilderSQL sbSQL=new CStringBuilderSQL();
			// Joins the entry table to SHEET so that sheets with status under review can be
			// excluded. Both date bounds are inclusive.
			sbSQL.Append("SELECT COUNT(PROJECT) FROM ",sTable);
			sbSQL.Append(", SHEET WHERE ", sTable);
			sbSQL.Append(".EMPLOYEE=",idEmployee);
			sbSQL.Append(" AND [DATE]>='",dFrom);
			sbSQL.Append("' AND [DATE]<='",dTo);			
			sbSQL.Append("' AND ", sTable);
			sbSQL.Append(".SHEET = SHEET.ID AND SHEET.STATUS<>'",CONSTANTS.SHEET_UNDER_REVIEW);
			sbSQL.Append("'");

			// Any nonzero count means there is something to submit.
			return (siState.Connection.ExecuteScalarInt(sbSQL)!=0);
		}
	
		/// <summary>Returns list of projects in the employee's workflows that have entries not already under review for the desired submit period</summary>		
		public static CTRACKIT_IDList BuildIDListOfUniqueMatrixProjects(TRACKIT_ID idEmployee, DateTime dFrom, DateTime dTo, string sType, CStateInfo siState)
		{
			CStringBuilderSQL sbSql=new CStringBuilderSQL();
			string sTable=GetTableName(sType);
			CTRACKIT_IDList idListProjects=new CTRACKIT_IDList();
			CNorleraConnection conTI=siState.Connection;

			sbSql.Append("SELECT PROJECT FROM ",sTable);
			sbSql.Append(",SHEET WHERE ",sTable);
			sbSql.Append(".EMPLOYEE=",idEmployee);
			sbSql.Append(" AND [DATE]>='",dFrom);
			sbSql.Append("' AND [DATE]<='",dTo);
			sbSql.Append("' AND ",sTable);
			sbSql.Append(".SHEET=SHEET.ID AND SHEET.STATUS<>'",CONSTANTS.SHEET_UNDER_REVIEW);
			// The subquery keeps only projects whose workflow of this type lists the employee in
			// WORKFLOWEMPLOYEE.
			sbSql.Append("' AND PROJECT IN (SELECT WORKFLOW.PROJECT FROM WORKFLOW,WORKFLOWEMPLOYEE WHERE WORKFLOW.ID=WORKFLOWEMPLOYEE.WORKFLOW AND WORKFLOWEMPLOYEE.EMPLOYEE=",idEmployee);
			sbSql.Append(" AND WORKFLOW.TYPE='",sType);
			// GROUP BY collapses repeated projects, so each project yields one sheet in Submit.
			sbSql.Append("') GROUP BY PROJECT");

			CNorleraDataReader dr=conTI.ExecuteReader(sbSql);

			while (dr.Read())
			{
				idListProjects.Add(dr.GetID("PROJECT"));
			}
			dr.Close();

			return idListProjects;
		}	
	
		/// <summary>returns TEMPACTEXP or TEMPTRANS table name based on sType, either CONSTANTS.SHEET_TYPE_TEMPTRANS / CONSTANTS.SHEET_TYPE_TEMPACTEXP</summary>
		public static string GetTableName(string sType)
		{
			// Any value other than the time constant, including null, gives the expense table.
			if (sType==CONSTANTS.SHEET_TYPE_TEMPTRANS)
				return "TEMPTRANS";
			else
				return "TEMPACTEXP";
		}			

		/// <summary>Submits time/expenses filtered by idEmployee, idProject, dFrom and sType (time/expenses) to idProject's workflow</summary>
		public static Guid SubmitToWorkflow(string sWorkflowType, TRACKIT_ID idProject, TRACKIT_ID idEmployee, 
			DateTime dFrom, DateTime dTo, string sTitle, CStateInfo siState)
		{
			CStringBuilderSQL sbSql=new CStringBuilderSQL();
			CNorleraConnection conTI=siState.Connection;
			string sTable=GetTableName(sWorkflowType); //name of TEMPACTEXP or TEMPTRANS table

			TRACKIT_ID idManager, idWorkflow;
			// The bool result is ignored. When no manager row is found, both out values are 0, and
			// the code after the batch then approves the entries at once.
			GetWorkflowAndApprovingManager(idProject, idEmployee, sWorkflowType, out idManager, out idWorkflow, conTI);
			
			//Create SHEET for idEmployee, idWorkflow, idManager
			Guid guidSheet=BuildSqlForSheetInsert(idEmployee, idManager, idWorkflow, CONSTANTS.SHEET_UNDER_REVIEW, sTitle, "", sbSql);

			sbSql.Append("UPDATE ", sTable); //time/expense table
			sbSql.Append(" SET SHEET='",guidSheet);
			sbSql.Append("' WHERE EMPLOYEE=",idEmployee);
			sbSql.Append(" AND [DATE]>='",dFrom);
			sbSql.Append("' AND [DATE]<='",dTo);
			// Only entries whose current sheet is not submitted or rejected are moved, which
			// leaves sheets under review untouched.
			sbSql.Append("' AND SHEET IN (SELECT SHEET.ID FROM SHEET WHERE STATUS='",CONSTANTS.SHEET_NOT_SUBMITTED);
			sbSql.Append("' OR STATUS='",CONSTANTS.SHEET_REJECTED);
			sbSql.Append("')");
			// Project 0 is the lump case. There is no project filter, so every remaining eligible
			// entry of the employee in the range moves.
			if (idProject!=0) sbSql.Append(" AND PROJECT=",idProject);
			sbSql.Append(";");

			if (siState.AuditLevel>=AuditLevel.Normal)
			{
				// Logged at Normal level or above. The description receives the project ID and the
				// two dates in short date form.
				string sDescr=string.Format(CTIResource.GetString("IDS_AUDIT_SUBMISSION"), idProject.ToString(), dFrom.ToShortDateString(), dTo.ToShortDateString());
				CAuditTrail.BuildSqlForAddAudit("Workflow - Submission", guidSheet.ToString(), sDescr, sbSql, siState);
			}

			// Sheet insert, entry update and audit row run as one batch.
			conTI.ExecuteNonQuery(sbSql);

			// Runs after the batch because ApproveTime and ApproveExpenses read entries by sheet,
			// and the entries must already be moved onto the new sheet.
			if (idManager==0) //auto approve, workflow entries without managers
			{
				if (sWorkflowType==CONSTANTS.SHEET_TYPE_TEMPTRANS)
					ApproveTime(guidSheet, siState);
				else
					ApproveExpenses(guidSheet, siState);
			}

			return guidSheet;
		}		
		
		/// <summary>Approves sheet, or if not approved for all managers, sets manager to next approving manager</summary>
		public static string ApproveSheet(Guid guidSheet, string sWorkflowType, CStateInfo siState)
		{
			CStringBuilderSQL sbSql=new CStringBuilderSQL();
			CNorleraConnection conTI=siState.Connection;
			sbSql.Append("SELECT WORKFLOW, EMPLOYEE, MANAGER FROM SHEET WHERE ID='",guidSheet);
			sbSql.Append("'");

			TRACKIT_ID idEmployee, idManager, idWorkflow;
			CNorleraDataReader dr=conTI.ExecuteReader(sbSql);
			// For an unknown sheet, nothing is changed and an empty string is returned.
			if (!dr.Read())
			{
				dr.Close();
				return "";
			}
			idEmployee=dr.GetID("EMPLOYEE");
			idManager=dr.GetID("MANAGER");
			idWorkflow=dr.GetID("WORKFLOW");
			dr.Close();
							
			// Looks up the manager whose ORDER follows the current manager in the sheet's
			// workflow.
			TRACKIT_ID idNextManager=GetNextApprovingManager(idWorkflow, idManager, idEmployee, sWorkflowType, conTI);

			// When another approver exists, the sheet is only reassigned to that approver; its
			// status stays under review and no entries are copied.
			if (idNextManager!=0)
			{
				sbSql.Clear();
				sbSql.Append("UPDATE SHEET SET MANAGER=",idNextManager);
				sbSql.Append(" WHERE ID='",guidSheet);
				sbSql.Append("'");

				// The approval audit row is added only at Detailed audit level.
				BuildSqlForApproveAuditInsert(guidSheet, sbSql, siState);

				conTI.ExecuteNonQuery(sbSql);
			}
			else
			{
				// When no approver remains, the entries are copied to the permanent tables. Any
				// type other than time is treated as expenses.
				if (sWorkflowType==CONSTANTS.SHEET_TYPE_TEMPTRANS)
					ApproveTime(guidSheet, siState);
				else //CONSTANTS.SHEET_TYPE_TEMPACTEXP
					ApproveExpenses(guidSheet, siState);				
			}
			return "";
		}

		/// <summary/>
		public static void BuildSqlForApproveAuditInsert(Guid guidLinkID, CStringBuilderSQL sbApprove, CStateInfo siState)
		{
			// Approvals are logged only at Detailed level, while submissions and rejections are
			// logged from Normal upward.
			if (siState.AuditLevel==AuditLevel.Detailed)	
				CAuditTrail.BuildSqlForAddAudit("Workflow - Approve", guidLinkID.ToString(), CTIResource.GetString("IDS_AUDIT_APPROVED"), sbApprove, siState);								
		}
		
		/// <summary>Approves time on given SHEET by copying all TEMPTRANS for the sheet to TRANS, deleting the TEMPTRANS for the sheet and cleaning up unused SHEETS</summary>
		public static string ApproveTime(Guid guidSheet, CStateInfo siState)
		{
			CNorleraConnection conTI=siState.Connection;
			StringCollection sColIDs=new StringCollection();

			CStringBuilderSQL sbSqlInsert=new CStringBuilderSQL();
			CStringBuilderSQL sbSqlRead=new CStringBuilderSQL();

			sbSqlRead.Clear();
			sbSqlRead.Append("SELECT * FROM TEMPTRANS WHERE SHEET='",guidSheet);
			sbSqlRead.Append("'");

			CNorleraDataSet ds=conTI.ExecuteDataSet(sbSqlRead);
			TRACKIT_ID idTrans;			
			Guid guidID;			
			while (ds.Read())
			{				
				guidID=ds.GetGuid("ID");
				// Appends an INSERT into TRANS and returns the new TRANS ID. That ID is used to
				// re-link the entry's custom field values.
				idTrans=CTrans.BuildSqlForTransInsert(ds.GetID("PROJECT"), ds.GetID("TASK"), ds.GetID("EMPLOYEE"), ds.GetDate("DATE"),
					ds.GetString("START"), ds.GetString("STOP"), ds.GetDouble("TOTAL"), ds.GetString("DESC"),
					ds.GetID("OTCOSTID"), ds.GetID("OTRATEID"), false, "", "", sbSqlInsert, false, siState);				
				
				// Custom values are keyed by the temporary entry's GUID and are copied to the new
				// TRANS ID before the temporary row's delete is appended.
				BuildSqlForApproveTempCustomFields(guidID, idTrans, sbSqlInsert, siState);
				CTempTrans.BuildSqlForTempTransDelete(guidID, sbSqlInsert, siState);				
			}
			// Appended after the per-entry deletes, so the approved sheet no longer has entries
			// when the cleanup runs and is removed.
			BuildSqlForUnusedSheetsDelete(sbSqlInsert);
			BuildSqlForApproveAuditInsert(guidSheet,sbSqlInsert,siState);
			// Every insert, delete, cleanup and audit statement for the sheet runs in this one
			// batch.
			conTI.ExecuteNonQuery(sbSqlInsert);
			return "";
		}
	
		/// <summary>Approves expenses on given SHEET by copying all TEMPACTEXP for the sheet to ACTEXP, deleting the TEMPACTEXP for the sheet and cleaning up unused SHEETS</summary>
		public static string ApproveExpenses(Guid guidSheet, CStateInfo siState)
		{
			CStringBuilderSQL sbSqlRead=new CStringBuilderSQL();
			CStringBuilderSQL sbSqlInsert=new CStringBuilderSQL();
			CNorleraConnection conTI=siState.Connection;						
			sbSqlRead.Append("SELECT * FROM TEMPACTEXP WHERE SHEET='",guidSheet);
			sbSqlRead.Append("'");

			CNorleraDataSet ds=conTI.ExecuteDataSet(sbSqlRead);
			TRACKIT_ID idActExp;
			Guid guidID;			

			while (ds.Read())
			{
				guidID=ds.GetGuid("ID");
				// Appends an INSERT into ACTEXP and returns the new ID. Custom fields and the
				// temporary-row delete follow in the same order as in ApproveTime.
				idActExp=CActualExpense.BuildSqlForActExpInsert(ds.GetID("PROJECT"), ds.GetID("EMPLOYEE"), ds.GetID("GROUP"), ds.GetDate("DATE"),
					ds.GetString("PURORD"), ds.GetString("INVNUM"), ds.GetDouble("AMOUNT"), ds.GetDouble("MARKUP"), 
					ds.GetDouble("FIXED"), ds.GetDouble("TAX1"), ds.GetDouble("TAX2"), ds.GetString("DESC"), ds.GetBool("REQREI"), 
					ds.GetBool("BILLABLE"), false, true, false, "", sbSqlInsert, siState);								
																
				BuildSqlForApproveTempCustomFields(guidID, idActExp, sbSqlInsert, siState);
				CTempActualExpense.BuildSqlForTempActExpDelete(guidID, sbSqlInsert, siState);								 
			}
			BuildSqlForUnusedSheetsDelete(sbSqlInsert);
			BuildSqlForApproveAuditInsert(guidSheet, sbSqlInsert, siState);
			conTI.ExecuteNonQuery(sbSqlInsert);
			return "";
		}

		/// <summary/>
		public static void BuildSqlForApproveTempCustomFields(Guid guidLinkID, TRACKIT_ID idNew, CStringBuilderSQL sbInsert, CStateInfo siState)
		{
			CStringBuilderSQL sbSqlRead=new CStringBuilderSQL();
			CNorleraConnection conTI=siState.Connection;
			TRACKIT_ID idCustomTemplate;						

			sbSqlRead.Clear();
			// ORDER BY TEMPCUSTOM.ID keeps together the several value rows of one multi-value
			// custom field, which the grouping loop below relies on.
			sbSqlRead.Append("SELECT TEMPCUSTOM.ID, TEMPCUSTOM.CUSTOMTEMPLATE, TEMPCUSTOMVALUE.VALUE FROM TEMPCUSTOM, TEMPCUSTOMVALUE, CUSTOMTEMPLATE WHERE TEMPCUSTOM.LINKID='",guidLinkID);
			sbSqlRead.Append("' AND TEMPCUSTOM.ID=TEMPCUSTOMVALUE.TEMPCUSTOM AND CUSTOMTEMPLATE.ID=TEMPCUSTOM.CUSTOMTEMPLATE ORDER BY TEMPCUSTOM.ID");

			Guid idOld=Guid.Empty;
			Guid idLast=Guid.Empty;
			StringCollection sarrValues=new StringCollection();

			CNorleraDataSet ds=conTI.ExecuteDataSet(sbSqlRead);
			// With no rows, the loop is skipped and nothing is appended.
			bool bDone=!ds.Read();
			while (!bDone)
			{
				idLast = ds.GetGuid("ID");
				// The template is taken from the first row of each group and used for that whole
				// group.
				idCustomTemplate = ds.GetID("CUSTOMTEMPLATE");
				if (idLast!=idOld)				
				{
					//new key, save values for old key
					idOld=idLast;
					
					sarrValues.Clear();
					// Collects VALUE from consecutive rows with the same ID. It stops with the
					// cursor on the first row of the next group, which the outer loop then handles
					// without another Read. For example, rows (A,v1),(A,v2),(B,v3) give one insert
					// for A with v1 and v2, then one for B with v3.
					while (idOld==idLast)
					{
						sarrValues.Add(ds.GetString("VALUE"));								
						if (!ds.Read())
						{
							bDone=true;
							break;
						}
						idLast=ds.GetGuid("ID");
					}
					// One custom-field insert is appended for each group, linked to the new
					// permanent entry ID.
					CCustomField.BuildSqlForCustomFieldInsert(idNew, idCustomTemplate, sarrValues, sbInsert, siState);				
				}
			}
		}

		/// <summary/>
		public static void BuildSqlForRejectCustomFields(TRACKIT_ID idItem, string sLinkType, Guid guidNew, CStringBuilderSQL sbReject, CStateInfo siState)
		{
			CStringBuilderSQL sbSqlRead=new CStringBuilderSQL();
			CNorleraConnection conTI=siState.Connection;
			sbSqlRead.Clear();
			// Reverses the approval copy: it reads permanent CUSTOM values by the entry's numeric
			// ID and writes temporary ones linked to the new temporary entry's GUID.
			sbSqlRead.Append("SELECT CUSTOM.ID, CUSTOM.CUSTOMTEMPLATE, CUSTOMVALUE.VALUE FROM CUSTOM, CUSTOMVALUE, CUSTOMTEMPLATE WHERE CUSTOM.LINKID=",idItem);
			// The link-type filter keeps only fields whose template belongs to the given kind of
			// entry, time or expense.
			sbSqlRead.Append(" AND CUSTOMTEMPLATE.LINKTYPE='",sLinkType);
			sbSqlRead.Append("' AND CUSTOM.ID=CUSTOMVALUE.CUSTOM AND CUSTOM.CUSTOMTEMPLATE=CUSTOMTEMPLATE.ID ORDER BY CUSTOM.ID");
				
			// Starts at -1 so that the first row's ID differs from it and opens the first group.
			TRACKIT_ID idOld=-1;
			TRACKIT_ID idLast;
			TRACKIT_ID idCustomTemplate;
			StringCollection sarrValues=new StringCollection();

			CNorleraDataSet ds=conTI.ExecuteDataSet(sbSqlRead);
			bool bDone=!ds.Read();
			while (!bDone)
			{
				idLast = ds.GetID("ID");
				idCustomTemplate = ds.GetID("CUSTOMTEMPLATE");						

				if (idLast!=idOld)				
				{
					//new key, save values for old key
					idOld=idLast;
					
					sarrValues.Clear();
					// Same grouping as the approve path: consecutive rows with one CUSTOM.ID
					// become one temporary custom field.
					while (idOld==idLast)
					{
						sarrValues.Add(ds.GetString("VALUE"));
						if (!ds.Read())
						{
							bDone=true;
							break;
						}
						idLast=ds.GetID("ID");
					}
					CTempCustomField.BuildSqlForTempCustomInsert(guidNew, idCustomTemplate, sarrValues, sbReject);
				}
			}
		}

		///<summary>Create a SHEET and return its GUID</summary>
		public static Guid BuildSqlForSheetInsert(TRACKIT_ID idEmployee, TRACKIT_ID idManager, TRACKIT_ID idWorkflow, string sStatus, string sTitle, string sDescription, CStringBuilderSQL sbSql)
		{			
			// The GUID is created here rather than by the database, so callers can use it in later
			// statements of the same batch.
			Guid guidNew=Guid.NewGuid();			
			// Positional INSERT whose value order is ID, employee, manager, workflow, status,
			// title, description. It must match SHEET's column order.
			sbSql.Append("INSERT INTO SHEET VALUES ('",guidNew);					
			sbSql.Append("',",idEmployee);
			sbSql.Append(",",idManager);
			sbSql.Append(",",idWorkflow);			
			sbSql.Append(",'",sStatus);
			sbSql.Append("','",sTitle);
			sbSql.Append("','",sDescription);
			// The trailing semicolon lets further statements be appended to the same batch.
			sbSql.Append("');");
			return guidNew;
		}

		///<summary>Clean up SHEET that is no longer referenced by a temptrans/tempactexp. Does not remove special SHEET.ID='00000000-0000-0000-0000-000000000000'</summary>
		public static void BuildSqlForUnusedSheetsDelete(CStringBuilderSQL sbSql)
		{
			// Deletes every sheet, for any employee, that neither temporary table references,
			// except the NO_SHEET row. Callers append it after the statements that move or delete
			// entries.
			sbSql.Append("DELETE FROM SHEET WHERE (ID NOT IN (SELECT SHEET FROM TEMPTRANS) AND ID NOT IN (SELECT SHEET FROM TEMPACTEXP)) AND ID<>'",CONSTANTS.NO_SHEET);
			sbSql.Append("';");
		}

		/// <summary>Given a project, employee and id a manager/approving workflow</summary>
		public static bool GetWorkflowAndApprovingManager(TRACKIT_ID idProject, TRACKIT_ID idEmployee, string sWorkflowType, out TRACKIT_ID idManager,out TRACKIT_ID idWorkflow,CNorleraConnection conTI)
		{			
			CStringBuilderSQL sbSql=new CStringBuilderSQL();

			// Project 0 uses the employee's default time or expense workflow column instead of a
			// project workflow.
			if (idProject==0) //lump					
			{				
				sbSql.Append("SELECT TOP 1 WORKFLOWMANAGER.WORKFLOW, WORKFLOWMANAGER.EMPLOYEE FROM EMPLOYEE,WORKFLOW,WORKFLOWMANAGER WHERE ");				
				if (sWorkflowType==CONSTANTS.SHEET_TYPE_TEMPTRANS)
					sbSql.Append("EMPLOYEE.TRAWORKFLOW");
				else
					sbSql.Append("EMPLOYEE.EXPWORKFLOW");

				sbSql.Append("=WORKFLOW.ID AND WORKFLOW.ID=WORKFLOWMANAGER.WORKFLOW AND EMPLOYEE.ID=",idEmployee);
				// The lowest ORDER is the first approver.
				sbSql.Append(" ORDER BY WORKFLOWMANAGER.[ORDER]");
			}
			else
			{
				// For a project, searches the workflows of that project and type that list the
				// employee, and takes the manager with the lowest ORDER across them.
				sbSql.Append("SELECT TOP 1 WORKFLOWMANAGER.WORKFLOW, WORKFLOWMANAGER.EMPLOYEE FROM WORKFLOWMANAGER WHERE WORKFLOWMANAGER.WORKFLOW IN (");
				sbSql.Append("SELECT WORKFLOW.ID FROM WORKFLOW,WORKFLOWEMPLOYEE WHERE ");
				sbSql.Append("WORKFLOW.ID=WORKFLOWEMPLOYEE.WORKFLOW AND WORKFLOW.PROJECT=", idProject);				
				sbSql.Append(" AND WORKFLOWEMPLOYEE.EMPLOYEE=",idEmployee);
				sbSql.Append(" AND WORKFLOW.TYPE='",sWorkflowType);
				sbSql.Append("') ORDER BY [ORDER]");	
			}
			
			CNorleraDataReader dr=conTI.ExecuteReader(sbSql);
			// With no manager row, both outputs are 0. SubmitToWorkflow then records the sheet
			// with manager 0 and auto-approves it.
			if (!dr.Read())
			{
				dr.Close();
				idManager=(TRACKIT_ID)0;
				idWorkflow=(TRACKIT_ID)0;
				return false;
			}

			idManager=dr.GetID("EMPLOYEE");
			idWorkflow=dr.GetID("WORKFLOW");
			dr.Close();
			return true;
		}
				 
		/// <summary>Given a workflow employee list, and previous manager, get next approving manager or TRACKIT_ID(0) if no one else is assigned to approve</summary>
		public static TRACKIT_ID GetNextApprovingManager(TRACKIT_ID idWorkflow, TRACKIT_ID idManager, TRACKIT_ID idEmployee, string sSheetType, CNorleraConnection conTI)
		{
			// Manager 0 means no approver chain, so no lookup is made.
			if (idManager==0) //already approved, no manager, can't get any id, we're done
				return (TRACKIT_ID)0;

			CStringBuilderSQL sbSql=new CStringBuilderSQL();

			// Sheets created or reset by rejection carry workflow 0, so the employee's default
			// workflow for the sheet type is used instead.
			if (idWorkflow==0) //get an approval time/expense workflow for employee
			{
				if (sSheetType==CONSTANTS.SHEET_TYPE_TEMPTRANS)
					sbSql.Append("SELECT TRAWORKFLOW FROM EMPLOYEE WHERE ID=",idEmployee);
				else
					sbSql.Append("SELECT EXPWORKFLOW FROM EMPLOYEE WHERE ID=",idEmployee);

				idWorkflow=conTI.ExecuteScalarID(sbSql);									
			}
								
			sbSql.Clear();
			// Finds the manager with the next higher ORDER than the current one. With managers X
			// (1), Y (2) and Z (3), current Y gives Z, and current Z finds no row. ApproveSheet
			// treats a 0 result as final approval.
			sbSql.Append("SELECT TOP 1 EMPLOYEE FROM WORKFLOWMANAGER WHERE WORKFLOW=",idWorkflow);
			sbSql.Append(" AND [ORDER]>(SELECT [ORDER] FROM WORKFLOWMANAGER WHERE WORKFLOW=",idWorkflow);
			sbSql.Append(" AND EMPLOYEE=",idManager);
			sbSql.Append(") ORDER BY [ORDER]");
					
			return conTI.ExecuteScalarID(sbSql);						
		}

		/// <summary>Set status on sheet to CONSTANTS.SHEET_REJECTED</summary>
		public static string RejectSheet(Guid guidSheet, string sType, string sRejectionTitle, CStateInfo siState)
		{
			CStringBuilderSQL sbSqlRead=new CStringBuilderSQL();
			CStringBuilderSQL sbSqlInsert=new CStringBuilderSQL();
			CNorleraConnection conTI=siState.Connection;

			CSubmitSheetXml xw=new CSubmitSheetXml();

			TRACKIT_ID idEmployee, idCurrentManager;
			// For an unknown sheet, nothing is changed and an empty string is returned.
			if (!GetEmployeeAndManagerForSheet(guidSheet, out idEmployee, out idCurrentManager, siState))
				return "";

			xw.AppendSheetID(guidSheet);

			// Marks the sheet rejected, replaces its title and sets its workflow to 0, leaving the
			// manager and the entries in place. A later Submit moves entries from rejected sheets
			// onto new sheets.
			sbSqlInsert.Append("UPDATE SHEET SET STATUS='",CONSTANTS.SHEET_REJECTED); //set status and title on sheet
			sbSqlInsert.Append("', TITLE='",sRejectionTitle);
			sbSqlInsert.Append("', WORKFLOW=",0);
			sbSqlInsert.Append(" WHERE ID='",guidSheet);
			sbSqlInsert.Append("';");
													
			if (siState.AuditLevel>=AuditLevel.Normal)
			{
				// The rejection audit row links to the current manager's ID, while the approval
				// audit row links to the sheet GUID.
				CAuditTrail.BuildSqlForAddAudit("Workflow - Reject", idCurrentManager.ToString(), CTIResource.GetString("IDS_AUDIT_REJECTED"), sbSqlInsert, siState);
			}
			
			// The rejected sheet still holds entries, so this cleanup keeps it.
			BuildSqlForUnusedSheetsDelete(sbSqlInsert); //remove sheets no longer referenced by temptrans/tempactexp
			conTI.ExecuteNonQuery(sbSqlInsert);			
			
			xw.AppendClosingTag();
			return xw;
		}		
		
		//moves the rejected time/expenses to a new rejected sheet for the employee
		//and approves the remaining entries on the original sheet
		/// <summary/>
		public static string ApproveByException(Guid guidSheet, string sRejectionTitle, 
			string sType, string sRejectedIDs, CStateInfo siState)
		{
			// Extracts the rejected entry GUIDs from the rejected-IDs XML. At least one is
			// required.
			StringCollection sc=ParseGuidSchema(sRejectedIDs);

			if (sc.Count==0) //need one rejected item
				throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_APPROVE_SPECIFY_REJECTEDIDS"), 1401);					

			CStringBuilderSQL sbSqlInsert=new CStringBuilderSQL();
			CStringBuilderSQL sbSqlRead=new CStringBuilderSQL();
			CSubmitSheetXml xw=new CSubmitSheetXml();

			TRACKIT_ID idEmployee=0;
			TRACKIT_ID idManager=0;
			if (!GetEmployeeAndManagerForSheet(guidSheet, out idEmployee, out idManager, siState))
				return "";

			// The new rejected sheet keeps the original employee and manager, with workflow 0.
			Guid guidNew=BuildSqlForSheetInsert(idEmployee, idManager , 0, 
				CONSTANTS.SHEET_REJECTED, sRejectionTitle, "", sbSqlInsert);

			// The response lists the original sheet, not the new rejected one.
			xw.AppendSheetID(guidSheet);

			sbSqlInsert.Append("UPDATE ");

			if (sType==CONSTANTS.SHEET_TYPE_TEMPTRANS)
				sbSqlInsert.Append("TEMPTRANS");
			else
				sbSqlInsert.Append("TEMPACTEXP");

			sbSqlInsert.Append(" SET SHEET='",guidNew);
			sbSqlInsert.Append("' WHERE SHEET='",guidSheet);
			// Builds a clause of the form ID='g1' OR ID='g2' OR. The WHERE SHEET condition moves
			// only entries still on the original sheet.
			sbSqlInsert.Append("' AND (");

			//rejected time/expenses move to the new sheet
			for (int i=0;i<sc.Count;i++)
			{
				sbSqlInsert.Append("ID='",sc[i]);
				sbSqlInsert.Append("' OR ");
			}
			// Removes the four characters of the final " OR " before the closing parenthesis is
			// added.
			sbSqlInsert.Length=sbSqlInsert.Length-4;
			sbSqlInsert.Append(");");

			if (siState.AuditLevel>=AuditLevel.Normal)
				CAuditTrail.BuildSqlForAddAudit("Workflow - Exception", idManager.ToString(), CTIResource.GetString("IDS_AUDIT_APPROVE_BY_EXCEPTION"), sbSqlInsert, siState);
			
			BuildSqlForUnusedSheetsDelete(sbSqlInsert); //clean up unused sheets
			// Runs before ApproveSheet so the rejected entries are already off the original sheet
			// when the remaining ones are approved or passed to the next manager.
			siState.Connection.ExecuteNonQuery(sbSqlInsert);	

			//approve the time/expenses left on the original sheet
			ApproveSheet(guidSheet, sType, siState);

			xw.AppendClosingTag();
			return xw;
		}
		
		/// <summary/>
		public static string RejectApprovedTime(string sRejectionTitle, string sRejectedIDs, CStateInfo siState)
		{			
			// These are the integer IDs of approved TRANS rows. An empty list returns before any
			// SQL is built.
			CTRACKIT_IDList idList=ParseIDSchema(sRejectedIDs);		
			int nItem;
			int nEnd=idList.Count;

			if (nEnd==0) 
				return "";			
			
			CStringBuilderSQL sbSqlRead=new CStringBuilderSQL();
			
			sbSqlRead.Append("SELECT ID,PROJECT,TASK,EMPLOYEE,[DATE],START,STOP,TOTAL,OTCOSTID,OTRATEID,[DESC] FROM TRANS WHERE ");

			for (nItem=0;nItem<nEnd;nItem++)
			{					
				sbSqlRead.Append("ID=",idList[nItem]);
				sbSqlRead.Append(" OR ");
			}
			// Removes the last " OR " appended by the loop.
			sbSqlRead.Length=sbSqlRead.Length-4;			
			// Sorting by employee keeps each employee's rows contiguous, so each employee gets
			// exactly one new rejected sheet.
			sbSqlRead.Append(" ORDER BY EMPLOYEE");

			CNorleraConnection conTI=siState.Connection;
			CNorleraDataSet ds=conTI.ExecuteDataSet(sbSqlRead);

			CStringBuilderSQL sbSqlInsert=new CStringBuilderSQL();

			// Starts at -1 so that the first row opens a sheet.
			TRACKIT_ID idLast=-1;			
			TRACKIT_ID idEmployee, idTrans;
			Guid idNewSheet=Guid.Empty;

			//BuildSqlForRejectApprovedAudit call once before while loop
			if (siState.AuditLevel>=AuditLevel.Normal)				
				BuildSqlForRejectApprovedAudit(CONSTANTS.SHEET_TYPE_TEMPTRANS, sbSqlInsert, siState);

			while (ds.Read())
			{
				idEmployee=ds.GetID("EMPLOYEE");
				idTrans=ds.GetID("ID");

				if (idEmployee!=idLast)
				{						
					// When the employee changes, a new sheet is opened. The rejecting user becomes
					// its manager and its workflow is 0. For example, rows for employees 5, 5 and
					// 7 produce two sheets.
					idNewSheet=BuildSqlForSheetInsert(idEmployee, siState.EmployeeID, 0, 
						CONSTANTS.SHEET_REJECTED, sRejectionTitle, "", sbSqlInsert);											
					idLast=idEmployee;
				}
					
				// Appends the temporary-entry insert and returns its GUID, which the custom fields
				// copied next are linked to.
				Guid guidNew=CTempTrans.BuildSqlForTempTransInsert(idNewSheet, 
					ds.GetID("PROJECT"),
					ds.GetID("TASK"),
					ds.GetID("EMPLOYEE"),					
					ds.GetDate("DATE"),
					ds.GetString("START"),
					ds.GetString("STOP"),
					ds.GetDouble("TOTAL"),
					ds.GetID("OTCOSTID"),
					ds.GetID("OTRATEID"),
					ds.GetString("DESC"),
					sbSqlInsert,false,siState);

				// Custom fields are copied back to temporary storage before the permanent entry's
				// delete is appended; the whole batch runs afterwards.
				BuildSqlForRejectCustomFields(idTrans, CONSTANTS.LINKTYPE_TRANS, guidNew, sbSqlInsert,siState);
				CTrans.BuildSqlForTransDelete(ds.GetID("ID"), sbSqlInsert, siState);
			}
			conTI.ExecuteNonQuery(sbSqlInsert);
			
			return "";
		}

		/// <summary/>
		public static string RejectApprovedExpenses(string sRejectionTitle, string sRejectedIDs, CStateInfo siState)
		{			
			// Same flow as RejectApprovedTime, but for ACTEXP rows, moving them back to TEMPACTEXP
			// on per-employee rejected sheets.
			CTRACKIT_IDList idList=ParseIDSchema(sRejectedIDs);		
			int nItem;
			int nEnd=idList.Count;

			if (nEnd==0) 
				return "";			

			CStringBuilderSQL sbSqlRead=new CStringBuilderSQL();
			sbSqlRead.Append("SELECT ID,PROJECT,EMPLOYEE,[GROUP],[DATE],PURORD,INVNUM,AMOUNT,MARKUP,FIXED,TAX1,TAX2,[DESC],REQREI,BILLABLE FROM ACTEXP WHERE ");

			for (nItem=0;nItem<nEnd;nItem++)
			{					
				sbSqlRead.Append("ID=",idList[nItem]);
				sbSqlRead.Append(" OR ");
			}
			sbSqlRead.Length=sbSqlRead.Length-4;
			sbSqlRead.Append(" ORDER BY EMPLOYEE");

			CNorleraConnection conTI=siState.Connection;
			CNorleraDataSet ds=conTI.ExecuteDataSet(sbSqlRead);

			CStringBuilderSQL sbSqlInsert=new CStringBuilderSQL();
			TRACKIT_ID idLast=-1;
			TRACKIT_ID idEmployee, idActExp;
			Guid idNewSheet=Guid.Empty;

			if (siState.AuditLevel>=AuditLevel.Normal)
				BuildSqlForRejectApprovedAudit(CONSTANTS.SHEET_TYPE_TEMPACTEXP, sbSqlInsert, siState);

			while (ds.Read())
			{
				idEmployee=ds.GetID("EMPLOYEE");
				idActExp=ds.GetID("ID");

				if (idEmployee!=idLast)
				{						
					idNewSheet=BuildSqlForSheetInsert(idEmployee, siState.EmployeeID, 0, 
						CONSTANTS.SHEET_REJECTED, sRejectionTitle, "", sbSqlInsert);

					idLast=idEmployee;
				}
					
				Guid guidNew=CTempActualExpense.BuildSqlForTempActExpInsert(idNewSheet, 
					ds.GetID("PROJECT"),
					ds.GetID("EMPLOYEE"),
					ds.GetID("GROUP"),
					ds.GetDate("DATE"),
					ds.GetString("PURORD"),
					ds.GetString("INVNUM"),
					ds.GetDouble("AMOUNT"),
					ds.GetDouble("MARKUP"),
					ds.GetDouble("FIXED"),
					ds.GetDouble("TAX1"),
					ds.GetDouble("TAX2"),
					ds.GetString("DESC"),
					ds.GetBool("REQREI"),
					ds.GetBool("BILLABLE"),
					sbSqlInsert, siState);

				// Uses the ACTEXP link type so that only expense custom fields are copied.
				BuildSqlForRejectCustomFields(idActExp, CONSTANTS.LINKTYPE_ACTEXP, guidNew, sbSqlInsert,siState);
				CActualExpense.BuildSqlForActExpDelete(ds.GetID("ID"), sbSqlInsert, siState);
			}
			conTI.ExecuteNonQuery(sbSqlInsert);

			return "";
		}
		
		/// <summary/>
		protected static void BuildSqlForRejectApprovedAudit(string sType, CStringBuilderSQL sbReject, CStateInfo siState)
		{
			CStringBuilderEx sb=new CStringBuilderEx();
			
			// The description is the current user's name, followed by the kind of entries
			// rejected.
			sb.Append(CEmployee.GetEmployeeNameFromID(siState.EmployeeID, siState.Connection));
			sb.Append(" rejected approved ");
			sb.Append((sType==CONSTANTS.SHEET_TYPE_TEMPACTEXP)?"Actual Expenses":"Time");

			// Only the expense constant selects the expense wording; any other type is worded as
			// time. The audit row links to the rejecting user's ID.
			CAuditTrail.BuildSqlForAddAudit((sType==CONSTANTS.SHEET_TYPE_TEMPACTEXP)?"Actual Expenses":"Approved Time Entries", siState.EmployeeID.ToString(), sb, sbReject, siState);								
		}

		/// <summary/>
		public static bool GetEmployeeAndManagerForSheet(Guid guidSheet, out TRACKIT_ID idEmployee, 
			out TRACKIT_ID idManager, CStateInfo siState)
		{
			CStringBuilderSQL sbSql=new CStringBuilderSQL();
			sbSql.Append("SELECT EMPLOYEE,MANAGER FROM SHEET WHERE ID='",guidSheet);
			sbSql.Append("'");

			CNorleraDataReader dr=siState.Connection.ExecuteReader(sbSql);
			// When the sheet is not found, both outputs are 0 and the method returns false.
			// Callers then return an empty string without changes.
			if (!dr.Read())
			{
				dr.Close();
				idManager=0;
				idEmployee=0;
				return false;
			}
			idEmployee=dr.GetID("EMPLOYEE");
			idManager=dr.GetID("MANAGER");
			dr.Close();
			return true;
		}
	}
}
