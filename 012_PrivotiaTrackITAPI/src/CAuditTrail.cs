/*
 * Records user actions in the AUDIT table as one row per action: a new audit ID, the local time,
 * the acting employee's ID and name, the object kind, the item's ID and a description. The
 * BuildSqlFor methods only append an INSERT to a builder the caller passes in, so the audit row
 * runs in the same batch as the change it describes, while Insert builds and executes one at once.
 * The update and delete variants read the item's display name at build time, before the caller's
 * batch executes.
 */
using System;
using Privotia.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace Privotia.TrackITAPI
{
	public partial class CAuditTrail
	{
		public CAuditTrail(){}
		#region methods

		/// <summary>
		/// Builds one audit row and executes it immediately on the session connection; the return
		/// value is always 0.
		/// </summary>
		public static int Insert(string sObject, TRACKIT_ID idLinkID, string sAction, CStateInfo siState)
		{
			CStringBuilderSQL sb = new CStringBuilderSQL();
			CAuditTrail.BuildSqlForAddAudit(sObject, idLinkID.ToString(), sAction, sb, siState);
			siState.Connection.ExecuteNonQuery(sb);
			return 0;
		}

		public static void BuildSqlForAddAudit(string sObject, string sLinkID, string sAction, CStringBuilderSQL sbSql, CStateInfo siState)
		{
			// Longer descriptions are cut to their first 500 characters, so a 620-character action
			// keeps characters 0 to 499.
			if(sAction.Length > 500)
                   sAction = sAction.Substring(0, 500);   

			// The audit ID and the timestamp below are taken when the statement is built, not when
			// the batch later runs.
			TRACKIT_ID idAuditID = CDatabase.GetNextID("AUDIT", siState.Connection);
            sbSql.Append("INSERT INTO AUDIT VALUES (", idAuditID);
			sbSql.Append(",'", System.DateTime.Now.ToString(CONSTANTS.SQL_DATE_TIME_FORMAT));
            sbSql.Append("',", siState.EmployeeID);
            sbSql.Append(",'", siState.EmployeeName);
			sbSql.Append("','", sObject);
			sbSql.Append("','", sLinkID);
			sbSql.Append("','", sAction);
			// VALUES is positional, so the order here must match the AUDIT columns; the final
			// column is always written as an empty string.
			sbSql.Append("','");
			sbSql.Append("');");
		}
		/// <summary>
		/// The caller supplies the name because the new row is usually still in the unexecuted
		/// batch and cannot be queried yet; the name is placed into the IDS_AUDIT_INSERT resource
		/// format.
		/// </summary>
		public static void BuildSqlForAddAuditInsert(string sAuditObject, string sLinkID, string sItemName, CStringBuilderSQL sbSql, CStateInfo siState)
		{
			string sAction = String.Format(CTIResource.GetString("IDS_AUDIT_INSERT"), sItemName);
			CAuditTrail.BuildSqlForAddAudit(sAuditObject, sLinkID, sAction, sbSql, siState);		
		}

		public static void BuildSqlForAddAuditUpdate(string sAuditObject, string sLinkID, CStringBuilderSQL sbSql, CStateInfo siState)
		{
			// Reads the name before the caller's UPDATE runs, so a renamed item is recorded under
			// its old name.
			string sItemName = GetNameForItem(sAuditObject, sLinkID, siState);
			string sAction = String.Format(CTIResource.GetString("IDS_AUDIT_UPDATE"), sItemName);
			CAuditTrail.BuildSqlForAddAudit(sAuditObject, sLinkID, sAction, sbSql, siState);		
		}

		public static void BuildSqlForAddAuditDelete(string sAuditObject, string sLinkID, CStringBuilderSQL sbSql, CStateInfo siState)
		{
			// Must be built before the DELETE executes; once the row is gone there is nothing left
			// to look up.
			string sItemName = GetNameForItem(sAuditObject, sLinkID, siState);
			string sAction = String.Format(CTIResource.GetString("IDS_AUDIT_DELETE"), sItemName);
			CAuditTrail.BuildSqlForAddAudit(sAuditObject, sLinkID, sAction, sbSql, siState);
		}

		/// <summary>
		/// Maps an audit object kind to a lookup: simple kinds read the NAME column through
		/// GetNameFromID, composite kinds run a join that concatenates trimmed fields with ' - ',
		/// and kinds without a case return an empty string.
		/// </summary>
		public static string GetNameForItem(string sAuditObject, string sItemID, CStateInfo siState)
		{

			// Simple cases parse sItemID into a TRACKIT_ID first, while the composite queries
			// append the ID text straight into the SQL.
			switch(sAuditObject)
			{
				case AuditObject.CLIENT :
					return GetNameFromID("CLIENT", TRACKIT_ID.Parse(sItemID), siState);
				case AuditObject.CURRENCY :
					return GetNameFromID("CURRENCY", TRACKIT_ID.Parse(sItemID), siState);
				case AuditObject.CUSTOMTEMPLATE :
					return GetNameFromID("CUSTOMTEMPLATE", TRACKIT_ID.Parse(sItemID), siState);
				// Six group-like kinds share the GROUP table, so their IDs are all looked up in
				// the same place.
				case AuditObject.TEAM :
				case AuditObject.TASK_GROUP :
				case AuditObject.EXPENSE_CATEGORY :
				case AuditObject.PROJECT_GROUP :
				case AuditObject.SECURITY_GROUP :
				case AuditObject.GROUP :
					return GetNameFromID("GROUP", TRACKIT_ID.Parse(sItemID), siState);
				case AuditObject.OVERTIME :
					return GetNameFromID("OVERTIME", TRACKIT_ID.Parse(sItemID), siState);
				case AuditObject.PROJECT :
					return GetNameFromID("PROJECT", TRACKIT_ID.Parse(sItemID), siState);
				case AuditObject.RATE :
					return GetNameFromID("RATE", TRACKIT_ID.Parse(sItemID), siState);
				case AuditObject.REGION :
					return GetNameFromID("REGION", TRACKIT_ID.Parse(sItemID), siState);
				case AuditObject.REPORT :
					return GetNameFromID("REPORT", TRACKIT_ID.Parse(sItemID), siState);
				case AuditObject.TASK :
					return GetNameFromID("TASK", TRACKIT_ID.Parse(sItemID), siState);
				case AuditObject.TIMATT  :
					return GetNameFromID("TIMATT", TRACKIT_ID.Parse(sItemID), siState);
				case AuditObject.WORKFLOW :
					return GetNameFromID("WORKFLOW", TRACKIT_ID.Parse(sItemID), siState);
				// Produces date - FIRST, LAST - PURORD - INVNUM; the first name comes before the
				// last here, unlike the assignment and time-entry cases.
				case AuditObject.ACTEXP :
					CStringBuilderSQL sbSqlActual = new CStringBuilderSQL();
					sbSqlActual.Append("SELECT ");
					CAuditTrail.BuildSqlForDateSelect("ACTEXP.[DATE]", sbSqlActual);
					sbSqlActual.Append(" + ' - ' + RTRIM(EMPLOYEE.[FIRST]) + ', ' + RTRIM(EMPLOYEE.[LAST])");
					sbSqlActual.Append(" + ' - ' + RTRIM(ACTEXP.PURORD) + ' - ' + RTRIM(ACTEXP.INVNUM) FROM ");
					sbSqlActual.Append("ACTEXP, EMPLOYEE WHERE ACTEXP.EMPLOYEE=EMPLOYEE.ID AND ACTEXP.ID=", sItemID);
					return siState.Connection.ExecuteScalarString(sbSqlActual);
				case AuditObject.ASSIGN :
					CStringBuilderSQL sbSqlAssing = new CStringBuilderSQL();
					sbSqlAssing.Append("SELECT RTRIM(PROJECT.NAME) + ' - ' + RTRIM(TASK.NAME) + ' - ' + RTRIM(EMPLOYEE.[LAST]) + ', ' + RTRIM(EMPLOYEE.[FIRST])");
					sbSqlAssing.Append(" FROM ASSIGN, PROJECT, TASK, EMPLOYEE");
					sbSqlAssing.Append(" WHERE ASSIGN.PROJECT=PROJECT.ID AND ASSIGN.TASK=TASK.ID AND ASSIGN.EMPLOYEE=EMPLOYEE.ID");
					sbSqlAssing.Append(" AND ASSIGN.ID=", sItemID);
					return siState.Connection.ExecuteScalarString(sbSqlAssing);
				case AuditObject.EMPLOYEE :
					CStringBuilderSQL sbSqlEmployee = new CStringBuilderSQL();
					sbSqlEmployee.Append("SELECT RTRIM(EMPLOYEE.[LAST]) + ', ' + RTRIM(EMPLOYEE.[FIRST]) FROM EMPLOYEE WHERE ID=", sItemID);
					return siState.Connection.ExecuteScalarString(sbSqlEmployee);
				case AuditObject.ESTEXP :
					CStringBuilderSQL sbSqlEstimated = new CStringBuilderSQL();
					sbSqlEstimated.Append("SELECT ");
					CAuditTrail.BuildSqlForDateSelect("ESTEXP.[DATE]", sbSqlEstimated);
					sbSqlEstimated.Append(" + ' - ' + RTRIM(PROJECT.NAME) FROM ");
					sbSqlEstimated.Append("ESTEXP, PROJECT WHERE ESTEXP.PROJECT=PROJECT.ID AND ESTEXP.ID=", sItemID);
					return siState.Connection.ExecuteScalarString(sbSqlEstimated);
				case AuditObject.INVOICE :
					CStringBuilderSQL sbSqlInvoice = new CStringBuilderSQL();
					sbSqlInvoice.Append("SELECT NUMBER FROM INVOICE WHERE ID=", sItemID);
					return siState.Connection.ExecuteScalarString(sbSqlInvoice);
				case AuditObject.PAYMENT :
					CStringBuilderSQL sbSqlPayment = new CStringBuilderSQL();
					sbSqlPayment.Append("SELECT RTRIM(INVOICE.NUMBER) + ' - Payment on ' + ");
					CAuditTrail.BuildSqlForDateSelect("PAYMENT.[DATE]", sbSqlPayment);
					sbSqlPayment.Append(" FROM PAYMENT, INVOICE WHERE PAYMENT.INVOICE=INVOICE.ID AND PAYMENT.ID=", sItemID);
					return siState.Connection.ExecuteScalarString(sbSqlPayment);
				// Time-entry IDs here are compared as a quoted string literal, unlike the unquoted
				// comparison used for TRANS.
				case AuditObject.TEMPTRANS :
					CStringBuilderSQL sbSqlTempTrans = new CStringBuilderSQL();
					sbSqlTempTrans.Append("SELECT ");
					CAuditTrail.BuildSqlForDateSelect("TEMPTRANS.[DATE]", sbSqlTempTrans);
					sbSqlTempTrans.Append(" + ' - ' + RTRIM(PROJECT.NAME) + ' - ' + RTRIM(TASK.NAME)");
					sbSqlTempTrans.Append(" + ' - ' + RTRIM(EMPLOYEE.[LAST]) + ', ' + RTRIM(EMPLOYEE.[FIRST])");
					sbSqlTempTrans.Append(" FROM TEMPTRANS, PROJECT, TASK, EMPLOYEE");
					sbSqlTempTrans.Append(" WHERE TEMPTRANS.PROJECT=PROJECT.ID AND TEMPTRANS.TASK=TASK.ID AND ");
					sbSqlTempTrans.Append("TEMPTRANS.EMPLOYEE=EMPLOYEE.ID AND TEMPTRANS.ID='", sItemID);
					sbSqlTempTrans.Append("'");
					return siState.Connection.ExecuteScalarString(sbSqlTempTrans);
				case AuditObject.TEMPACTEXP :
					CStringBuilderSQL sbSqlTempActual = new CStringBuilderSQL();
					sbSqlTempActual.Append("SELECT ");
					CAuditTrail.BuildSqlForDateSelect("TEMPACTEXP.[DATE]", sbSqlTempActual);
					sbSqlTempActual.Append(" + ' - ' + RTRIM(EMPLOYEE.[FIRST]) + ', ' + RTRIM(EMPLOYEE.[LAST])");
					sbSqlTempActual.Append(" + ' - ' + RTRIM(TEMPACTEXP.PURORD) + ' - ' + RTRIM(TEMPACTEXP.INVNUM) FROM "); 
					sbSqlTempActual.Append("TEMPACTEXP, EMPLOYEE WHERE TEMPACTEXP.EMPLOYEE=EMPLOYEE.ID AND TEMPACTEXP.ID='", sItemID);
					sbSqlTempActual.Append("'");
					return siState.Connection.ExecuteScalarString(sbSqlTempActual);
				case  AuditObject.TRANS :
					CStringBuilderSQL sbSqlTrans = new CStringBuilderSQL();
					sbSqlTrans.Append("SELECT ");
					CAuditTrail.BuildSqlForDateSelect("TRANS.[DATE]", sbSqlTrans);
					sbSqlTrans.Append(" + ' - ' + RTRIM(PROJECT.NAME) + ' - ' + RTRIM(TASK.NAME)");
					// The closing parenthesis of the last RTRIM is carried into the next append,
					// so these two lines must change together.
					sbSqlTrans.Append(" + ' - ' + RTRIM(EMPLOYEE.[LAST]) + ', ' + RTRIM(EMPLOYEE.[FIRST]");
					sbSqlTrans.Append(") FROM TRANS, PROJECT, TASK, EMPLOYEE WHERE TRANS.PROJECT=PROJECT.ID AND TRANS.TASK=TASK.ID AND ");
					sbSqlTrans.Append("TRANS.EMPLOYEE=EMPLOYEE.ID AND TRANS.ID=", sItemID);
					return siState.Connection.ExecuteScalarString(sbSqlTrans);
			}
			return "";
		}

		/// <summary>
		/// Gives zero-padded yyyy-MM-dd text, so month 3 day 7 become -03-07; BuildSqlForDateSelect
		/// builds unpadded text instead.
		/// </summary>
		public static string FormatDate(DateTime dDate)
		{
			return dDate.ToString("yyyy-MM-dd");
		}
		
		// Audit strings always use English (US), so be careful not to use SQL Server defaults which can be localized 
		public static void BuildSqlForDateSelect(string sTableAndField, CStringBuilderSQL sbSql)
		{
			// Builds year-month-day from YEAR, MONTH and DAY cast to varchar, avoiding a localized
			// date conversion; the parts are not padded, so month 3 day 7 yields -3-7.
			sbSql.Append("CAST(YEAR(", sTableAndField);
			sbSql.Append(") AS varchar) + '-' + CAST(MONTH(", sTableAndField);
			sbSql.Append(") AS varchar) + '-' + CAST(DAY(", sTableAndField);
			sbSql.Append(") AS varchar)");
		}

		/// <summary>
		/// Reads the NAME column of the row whose ID matches; the table name is wrapped in brackets
		/// so a reserved word such as GROUP can be used as a table name.
		/// </summary>
		public static string GetNameFromID(string sTable, TRACKIT_ID idItem, CStateInfo siState)
		{
			CNorleraConnection cn = siState.Connection;
			CStringBuilderSQL sb = new CStringBuilderSQL();
			sb.Append("SELECT NAME FROM [", sTable);
			sb.Append("] WHERE ID=", idItem);
			string sName = cn.ExecuteScalarString(sb);
			return sName;
		}

		#endregion
	}
}
