/*
 * Holds the fixed object names the audit trail records: each AUDIT row stores one of these strings
 * as its object, and CAuditTrail.GetNameForItem switches on them to choose which table or query
 * supplies the item's display name.
 */
namespace Privotia.TrackITAPI {

	public class AuditObject
	{
		public const string ACTEXP = "Actual Expenses";
		public const string ADDRESS = "Addresses";
		public const string ASSIGN = "Assignments";
		public const string CLIENT = "Clients";
		public const string COMPANY = "Company Information";
		public const string CURRENCY = "Currency";
		public const string CUSTOMTEMPLATE = "Custom Field Template";
		public const string EMPLOYEE = "Employees";
		public const string ESTEXP = "Estimated Expenses";
		public const string GROUP = "Groups";
		/// <summary>
		/// TEAM, TASK_GROUP, EXPENSE_CATEGORY, PROJECT_GROUP and SECURITY_GROUP all resolve names
		/// from the GROUP table, the same as GROUP.
		/// </summary>
		public const string TASK_GROUP = "Task Group";
		public const string PROJECT_GROUP = "Project Group";
		public const string TEAM = "Team";
		public const string SECURITY_GROUP = "Security Group";
		public const string EXPENSE_CATEGORY = "Expense Category";
		public const string INVOICE = "Receivables";
		public const string OVERTIME = "Overtime";
		public const string PAYMENT = "Payment";
		public const string PROJECT = "Projects";
		public const string RATE = "Rates";
		public const string REGION = "Regions";
		public const string REPORT = "Reports";
		/// <summary>
		/// SESSION, ADDRESS, COMPANY, CFT_TRANS and the WORKFLOW_ variants other than WORKFLOW have
		/// no case in GetNameForItem, so their item name comes back empty.
		/// </summary>
		public const string SESSION = "Session";
		public const string TEMPTRANS = "User Time Entry";
		public const string TEMPACTEXP = "User Expense";
		public const string TASK = "Tasks";
		public const string TRANS = "Approved Time Entries";
		public const string CFT_TRANS = "Time Entry";
		public const string TIMATT = "Time and Attendance";
		public const string WORKFLOW = "Workflows";
		public const string WORKFLOW_APPROVE = "Workflow - Approve";
		public const string WORKFLOW_REJECT = "Workflow - Reject";
		public const string WORKFLOW_EXCEPTION = "Workflow - Exception";
		public const string WORKFLOW_SUBMISSION = "Workflow - Submission";
	
	}

}
