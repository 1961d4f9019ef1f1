using System;

using Privotia.Shared;

namespace Privotia.TrackITAPI
{
	/// <summary>
	/// SQL that several business objects share. The Build methods append statements, each ended
	/// by ';', to a batch the caller runs later.
	/// </summary>
	public class CSQL
	{
		public CSQL()
		{
		}

		/// <summary>
		/// Deletes the custom field values, notes, phone numbers and addresses of a record. Starts
		/// with ';' so it can follow a statement that has none.
		/// </summary>
		public static void BuildSQLForAdditionalInfoDelete(TRACKIT_ID idLinkID, string sLinkType, CStringBuilderSQL sbSql, CStateInfo siState)
		{
			sbSql.Append(";DELETE FROM CUSTOMVALUE WHERE CUSTOM IN (SELECT CUSTOM.ID FROM CUSTOM, CUSTOMTEMPLATE WHERE CUSTOM.CUSTOMTEMPLATE=CUSTOMTEMPLATE.ID AND CUSTOMTEMPLATE.LINKTYPE='", sLinkType);
			sbSql.Append("' AND CUSTOM.LINKID=", (long)idLinkID);
			sbSql.Append(");DELETE FROM CUSTOM WHERE LINKID=", (long)idLinkID);
			sbSql.Append(" AND CUSTOMTEMPLATE IN (SELECT ID FROM CUSTOMTEMPLATE WHERE LINKTYPE='", sLinkType);
			sbSql.Append("');DELETE FROM NOTES WHERE LINKID=", (long)idLinkID);
			sbSql.Append(" AND LINKTYPE='", sLinkType);
			sbSql.Append("';DELETE FROM PHONE WHERE LINKID=", (long)idLinkID);
			sbSql.Append(" AND LINKTYPE='", sLinkType);
			sbSql.Append("';DELETE FROM ADDRESS WHERE LINKID=", (long)idLinkID);
			sbSql.Append(" AND LINKTYPE='", sLinkType);
			sbSql.Append("';");
		}

		/// <summary>
		/// Deletes the workflows of a project, with their managers and employees, as
		/// CWorkflow.Delete does for one workflow. Starts with ';' as the method above.
		/// </summary>
		public static void BuildSqlForRelationalWorkflowDelete(TRACKIT_ID idProject, CStringBuilderSQL sbSql, CStateInfo siState)
		{
			sbSql.Append(";DELETE FROM WORKFLOWMANAGER WHERE WORKFLOW IN (SELECT ID FROM WORKFLOW WHERE PROJECT=", (long)idProject);
			sbSql.Append(");DELETE FROM WORKFLOWEMPLOYEE WHERE WORKFLOW IN (SELECT ID FROM WORKFLOW WHERE PROJECT=", (long)idProject);
			sbSql.Append(");UPDATE EMPLOYEE SET TRAWORKFLOW=0 WHERE TRAWORKFLOW IN (SELECT ID FROM WORKFLOW WHERE PROJECT=", (long)idProject);
			sbSql.Append(");UPDATE EMPLOYEE SET EXPWORKFLOW=0 WHERE EXPWORKFLOW IN (SELECT ID FROM WORKFLOW WHERE PROJECT=", (long)idProject);
			sbSql.Append(");UPDATE WORKFLOW SET TEMPLATE=-1 WHERE TEMPLATE IN (SELECT ID FROM WORKFLOW WHERE PROJECT=", (long)idProject);
			sbSql.Append(");DELETE FROM WORKFLOW WHERE PROJECT=", (long)idProject);
			sbSql.Append(";");

			if (siState.AuditLevel >= AUDIT_TYPES.DELETE_ONLY)
			{
				string sInfo = String.Format(CTIResource.GetString("IDS_AUDIT_RELATIONAL_DELETE"), "Workflows", "PROJECT", idProject.ToString());
				CAuditTrail.BuildSqlForAddAudit("Workflows", idProject.ToString(), sInfo, sbSql, siState);
			}
		}

		/// <summary>
		/// Deletes the receivables of a project, with their payments and the links to the entries
		/// they billed (the entries become unbilled), as CReceivable.Delete does for one. Each
		/// receivable's statements start with ';' as above.
		/// </summary>
		public static void BuildSqlForRelationalInvoiceDelete(TRACKIT_ID idProject, CStringBuilderSQL sbSql, CStateInfo siState)
		{
			CStringBuilderSQL sbSelect = new CStringBuilderSQL();
			sbSelect.Append("SELECT ID FROM INVOICE WHERE PROJECT=", (long)idProject);
			CTRACKIT_IDList idlInvoices = CTrackITAPIBO.BuildIDListFromSql(sbSelect, siState);

			for (int i = 0; i < idlInvoices.Count; i++)
			{
				TRACKIT_ID idInvoice = idlInvoices[i];
				sbSql.Append(";DELETE FROM PAYMENT WHERE INVOICE=", (long)idInvoice);
				sbSql.Append(";UPDATE TRANS SET BILLED='F' WHERE ID IN (SELECT TRANS FROM INVTRANS WHERE INVOICE=", (long)idInvoice);
				sbSql.Append(");UPDATE ACTEXP SET BILLED='F' WHERE ID IN (SELECT EXPENSE FROM INVEXP WHERE INVOICE=", (long)idInvoice);
				sbSql.Append(");DELETE FROM INVTRANS WHERE INVOICE=", (long)idInvoice);
				sbSql.Append(";DELETE FROM INVEXP WHERE INVOICE=", (long)idInvoice);
				sbSql.Append(";DELETE FROM INVOICE WHERE ID=", (long)idInvoice);
				BuildSQLForAdditionalInfoDelete(idInvoice, CONSTANTS.LINKTYPE_INVOICE, sbSql, siState);
			}

			if (idlInvoices.Count > 0 && siState.AuditLevel >= AUDIT_LEVEL.MEDIUM)
			{
				string sInfo = String.Format(CTIResource.GetString("IDS_AUDIT_RELATIONAL_DELETE"), "Receivables", "PROJECT", idProject.ToString());
				CAuditTrail.BuildSqlForAddAudit("Receivables", idProject.ToString(), sInfo, sbSql, siState);
			}
		}

		/// <summary>
		/// Gives the overtime rates of a rate (RATEASS) to each task assignment of an employee that
		/// lacks them, as overtime rows of the given type (OVERTIME_RATE_CHARGE or _WAGE). Run in
		/// the batch after the assignments, so assignments added earlier in it get them too.
		/// </summary>
		public static string BuildSQLForAssignOTBulkInsert(TRACKIT_ID idEmployee, TRACKIT_ID idRate, string sType, CNorleraConnection conTI)
		{
			CStringBuilderSQL sbSql = new CStringBuilderSQL();

			sbSql.Append("INSERT INTO ASSIGNOT SELECT ASSIGN.PROJECT, ASSIGN.TASK, ASSIGN.EMPLOYEE, RATEASS.OVERTIME, '", sType);
			sbSql.Append("' FROM ASSIGN, RATEASS WHERE ASSIGN.EMPLOYEE=", (long)idEmployee);
			sbSql.Append(" AND ASSIGN.TASK<>0 AND RATEASS.RATE=", (long)idRate);
			sbSql.Append(" AND NOT EXISTS (SELECT * FROM ASSIGNOT WHERE ASSIGNOT.PROJECT=ASSIGN.PROJECT AND ASSIGNOT.TASK=ASSIGN.TASK AND ASSIGNOT.EMPLOYEE=ASSIGN.EMPLOYEE AND ASSIGNOT.OVERTIME=RATEASS.OVERTIME AND ASSIGNOT.TYPE='", sType);
			sbSql.Append("');");

			return sbSql;
		}

		/// <summary>
		/// The name of an assignment for the audit trail: "Project - Task - Last, First", without
		/// the task when there is none.
		/// </summary>
		public static string GetProjectTaskEmployeeName(TRACKIT_ID idProject, TRACKIT_ID idTask, TRACKIT_ID idEmployee, CNorleraConnection conTI)
		{
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			CStringBuilderEx sbName = new CStringBuilderEx();

			sbSql.Append("SELECT NAME FROM PROJECT WHERE ID=", (long)idProject);
			sbName.Append(conTI.ExecuteScalarString(sbSql));

			if ((long)idTask != CONSTANTS.RECORD_NONE)
			{
				sbSql.Clear();
				sbSql.Append("SELECT NAME FROM TASK WHERE ID=", (long)idTask);
				sbName.Append(" - ");
				sbName.Append(conTI.ExecuteScalarString(sbSql));
			}

			sbSql.Clear();
			sbSql.Append("SELECT RTRIM([LAST]) + ', ' + RTRIM([FIRST]) FROM EMPLOYEE WHERE ID=", (long)idEmployee);
			sbName.Append(" - ");
			sbName.Append(conTI.ExecuteScalarString(sbSql));

			return sbName;
		}
	}

	/// <summary>
	/// A buffer of SQL statements, built up to be run as one batch.
	/// </summary>
	public class CSQLBuffer : CStringBuilderSQL
	{
		public CSQLBuffer()
		{
		}
	}
}
