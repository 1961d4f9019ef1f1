using System;
using System.Globalization;

namespace Privotia.Shared
{
	/// <summary>
	/// This is our constant defs are all of them.
	/// </summary>
	public class CONSTANTS
	{
		// general constants.
		public const	int		CULTURE_US_ENGLISH_NUMBER = 1033;
		/// <summary>
		/// Most values below are public static and not readonly, so any code can reassign them at
		/// run time. Only the const entries are fixed at compile time.
		/// </summary>
		public	const	int		COMMAND_TIMEOUT = 6000;
		public static	CultureInfo		CULTURE_US_ENGLISH = new CultureInfo(CULTURE_US_ENGLISH_NUMBER);
		public static	DateTime		DATE_MINIMUM = new DateTime(1900, 1, 1);
		public static	DateTime		DATE_MAXIMUM = new DateTime(2200, 12, 31);
		public static	string			APIVERSION = "11.0";
		public static	string			CONFIG_TEMPORARY_FILES_FOLDER = "TemporaryFilesFolder";
		public static	string			CONFIG_VALUE_DEFAULT = "default";

		// security defs.
		public const	int				SECURITY_ACCESS					=  1;
		/// <summary>
		/// Each access right is its own bit, so rights combine with OR and are tested with AND. For
		/// example READ | MODIFY = 6.
		/// </summary>
		public const	int				SECURITY_READ					=  2;
		public const	int				SECURITY_MODIFY					=  4;
		public const	int				SECURITY_DELETE					=  8;
		public const	int				SECURITY_LIMITED_ACCESS			= 16;

		// security group constants.
		//
		// Also defined in:
		//    trackit/isapi/api2.0/soap/ApplicationData/SecurityGroupLogic.cs		// C#
		//    trackit/isapi/api2.0/Soap/ApplicationResources/SecurityGroups.js
		//    trackit/isapi/API/GetApplicationResources/SecurityConstants.svr		// JScript

		public const	int				SECURITY_GROUP_TET					= 95;
		/// <summary>
		/// These group numbers must stay the same as in the C#, JS and JScript files listed above.
		/// </summary>
		public const	int				SECURITY_GROUP_ADMINISTRATOR		= 96;
		public const	int				SECURITY_GROUP_MANAGER				= 97;
		public const	int				SECURITY_GROUP_LEADER				= 98;
		public const	int				SECURITY_GROUP_AUDITOR				= 99;



		// security object constants
		//
		// Also defined in:
		//    trackit/isapi/API/GetApplicationResources/SecurityConstants.svr	// JScript
		//    trackit/isapi/api2.0/soap/GetApplicationResources/SecurityConstants.cs

		public const	long			SECOBJ_ACTUAL_EXPENSE				= 100;
		/// <summary>
		/// Object IDs must match the JScript and SOAP security constants listed above. The TET
		/// objects use 122 to 128, so the non-TET list continues at 129.
		/// </summary>
		public const	long			SECOBJ_ASSIGNMENT					= 101;
		public const	long			SECOBJ_CLIENT						= 102;
		public const	long			SECOBJ_REPORTS_EXPLORER				= 103;
		public const	long			SECOBJ_CURRENCY						= 104;
		public const	long			SECOBJ_CUSTOM_TEMPLATE				= 105;
		public const	long			SECOBJ_EMPLOYEE						= 106;
		public const	long			SECOBJ_ESTIMATED_EXPENSE			= 107;
		public const	long			SECOBJ_TASK_GROUP					= 108;
		public const	long			SECOBJ_PROJECT_GROUP				= 109;
		public const	long			SECOBJ_TEAM							= 110;
		public const	long			SECOBJ_EXPENSE_CATEGORY				= 111;
		public const	long			SECOBJ_RECEIVABLE					= 112;
		public const	long			SECOBJ_OVERTIME						= 113;
		public const	long			SECOBJ_PROJECT						= 114;
		public const	long			SECOBJ_RATE							= 115;
		public const	long			SECOBJ_REGION						= 116;
		public const	long			SECOBJ_SECURITY						= 117;
		public const	long			SECOBJ_TASK							= 118;
		public const	long			SECOBJ_TANDA						= 119;
		public const	long			SECOBJ_TIMESHEET					= 120;
		public const	long			SECOBJ_WORKFLOW						= 121;
		public const	long			SECOBJ_PROJECT_TIMESHEET			= 129;
		public const	long			SECOBJ_APPROVE						= 130;
		public const	long			SECOBJ_GANTT						= 131;
		public const	long			SECOBJ_PROJECT_BUDGET				= 132;

		public const	long			SECOBJ_TET_ESTIMATE					= 122;
		public const	long			SECOBJ_TET_CALENDAR					= 123;
		public const	long			SECOBJ_TET_TIMER					= 124;
		public const	long			SECOBJ_TET_TIMESHEET				= 125;
		public const	long			SECOBJ_TET_ACTUAL_EXPENSE			= 126;
		public const	long			SECOBJ_TET_BULK_TIME				= 127;
		public const	long			SECOBJ_TET_EDIT_LEVELS				= 128;

		/// <summary>
		/// Menu security objects start at 10000, which keeps them apart from the view objects in
		/// the 100 range.
		/// </summary>
		public const	long			SECOBJ_MENU_IMPORT_EXPORT			= 10000;
		public const	long			SECOBJ_MENU_IMPORT_RECOVERY			= 10001;
		public const	long			SECOBJ_MENU_DATABASE_OPTIONS		= 10002;
		public const	long			SECOBJ_MENU_BROADCAST_MESSAGE		= 10003;
		public const	long			SECOBJ_MENU_MSPROJECT_LINK			= 10004;
		public const	long			SECOBJ_MENU_CUSTOM_FIELD_TEMPLATES	= 10005;

		public const	long			SECOBJ_MENU_ASSISTANT				= 10006;
		public const	long			SECOBJ_MENU_BULK_TIME_ENTRY			= 10007;
		public const	long			SECOBJ_MENU_BULK_QUICK_ASSIGN		= 10008;
		public const	long			SECOBJ_MENU_BULK_EMPLOYEE			= 10009;
		public const	long			SECOBJ_MENU_REPORTS_SECURITY		= 10010;
		public const	long			SECOBJ_MENU_OVERRIDE				= 10011;
		public const	long			SECOBJ_MENU_QUICKBOOKS_LINK			= 10012;

		// these is the only value we support.
		public	const	long			RECORD_NEW							= -1;
		/// <summary>
		/// RECORD_NEW (-1) marks a record not yet saved. RECORD_NONE (0) matches the ID of a
		/// default TRACKIT_ID.
		/// </summary>
		public	const	long			RECORD_NONE							= 0;

		// find replace types.
		public const	int				FIND_REPLACE_CHANGE_NONE			= 0;		// don't change the employee's rates	
		public const	int				FIND_REPLACE_CHANGE_LAST_RATE_ONLY	= 1;		// change the employee's last rate only
		public const	int				FIND_REPLACE_CHANGE_SINCE_DATE		= 2;		// change the employee's rates since a certain date.

		// database initialization
		public	const	int				DBINIT_SUCCESS						= 0;
		/// <summary>
		/// DBINIT_SUCCESS is 0, and each other value names one reason the database can't be used
		/// yet.
		/// </summary>
		public	const	int				DBINIT_UPGRADE_NEEDED				= 1;
		public	const	int				DBINIT_DEMO_EXPIRED					= 2;
		public	const	int				DBINIT_ADMIN_ACCOUNT_NEEDED			= 3;

		public	const	int				OVERTIME_BILLABLE_ID				= 0;
		public	const	int				OVERTIME_NON_BILLABLE_ID			= 1;

		// leave project
		public	const	long			LEAVE_PROJECT						= 99;

		// common defs to both c# and jscript.
		public	const	long			REPORT_SYSTEM_START					= 20000;
		/// <summary>
		/// System report IDs start at 20000 and custom report IDs at 30000, so an ID's range shows
		/// which kind of report it is.
		/// </summary>
		public	const	long			REPORT_CUSTOM_START					= 30000;

		// estimated time to complete constants.
		public const	int				ETC_NONE_ENTERED					= -1;

		// error codes
		//
		// Also defined in:
		//	  trackit/client/lib/constants.js

		public	const int		ERROR_LICENSES_OVERUSED						= 1;
		/// <summary>
		/// Error codes must match trackit/client/lib/constants.js. Each entity has its own block of
		/// 100, for example 100 for employee, 200 for actual expense and 300 for client.
		/// </summary>
		public	const int		ERROR_DBCONNECTION_OPEN_FAILED				= 2;
		public	const int		ERROR_REPORTS_REFRESH						= 3;
		public	const int		ERROR_COPY_TOO_LONG							= 4;
		
		// EMPLOYEE
		public	const int		ERROR_EMPLOYEE_NEED_FIRST					= 100;
		public	const int		ERROR_EMPLOYEE_NEED_LAST					= 101;
		public	const int		ERROR_EMPLOYEE_NEED_USERID					= 102;
		public	const int		ERROR_EMPLOYEE_NEED_PASSWORD				= 103;
		public	const int		ERROR_EMPLOYEE_START_DATE					= 104;
		public	const int		ERROR_EMPLOYEE_UNIQUE_USERID				= 105;
		public	const int		ERROR_EMPLOYEE_NEED_ADMIN					= 106;
		public	const int		ERROR_EMPLOYEE_NEED_SECURITY				= 107;
		public	const int		ERROR_EMPLOYEE_DELETE_CURRENT				= 108;
		public	const int		ERROR_EMPLOYEE_INVALID_WORK_DAYS			= 109;
		public	const int		ERROR_EMPLOYEE_INVALID_WORK_HOURS			= 110;

		// ACTUAL EXPENSE
		public	const int		ERROR_ACTEXP_NEED_PROJECT					= 200;
		public	const int		ERROR_ACTEXP_NEED_EMPLOYEE					= 201;

		// CLIENT
		public	const int		ERROR_CLIENT_NEED_NAME						= 300;
		public	const int		ERROR_CLIENT_NEED_ACRONYM					= 301;
		public	const int		ERROR_CLIENT_NEED_UNIQUE_NAME				= 302;
		public	const int		ERROR_CLIENT_NEED_UNIQUE_ACRONYM			= 303;

		// CURRENCY
		public	const int		ERROR_CURRENCY_NEED_NAME					= 400;
		public	const int		ERROR_CURRENCY_CONVERSION_INCORRECT			= 401;
		public	const int		ERROR_CURRENCY_NEED_UNIQUE_NAME				= 402;

		// ESTIMATED EXPENSE
		public	const int		ERROR_ESTEXP_NEED_PROJECT					= 500;

		// GROUP'S
		public	const int		ERROR_GROUP_NEED_NAME						= 600;
		public	const int		ERROR_GROUP_NEED_UNIQUE_NAME				= 601;
		public	const int		ERROR_GROUP_INTERNAL_SECURITY_GROUP			= 602;

		// OVERTIME
		public	const int		ERROR_OVERTIME_NEED_NAME					= 700;
		public	const int		ERROR_OVERTIME_NEED_UNIQUE_NAME				= 701;

		// PROJECT
		public	const int		ERROR_PROJECT_NEED_NAME						= 800;
		public	const int		ERROR_PROJECT_NEED_UNIQUE_NAME				= 801;
		public	const int		ERROR_PROJECT_END_BEFORE_START				= 802;
		public	const int		ERROR_PROJECT_DELETE_LEAVE					= 803;
		public	const int		ERROR_PROJECT_ARCHIVE_LEAVE					= 804;

		// RATES
		public	const int		ERROR_RATE_NEED_NAME						= 900;
		public	const int		ERROR_RATE_NEED_UNIQUE_NAME					= 901;

		// RECEIVABLE
		public	const int		ERROR_RECEIVABLE_NEED_PROJECT				= 1000;

		// REGIONS
		public	const int		ERROR_REGION_NEED_NAME						= 1100;
		public	const int		ERROR_REGION_NEED_UNIQUE_NAME				= 1101;

		// REPORTS
		public	const int		ERROR_REPORT_NEED_NAME						= 1200;
		public	const int		ERROR_REPORT_NEED_UNIQUE_NAME				= 1201;
		public	const int		ERROR_REPORT_FOLDER_ACCESS_DENIED			= 1202;

		// SESSION
		public	const int		ERROR_SESSION_INVALID						= 1300;
		public	const int		ERROR_SESSION_EXPIRED						= 1301;

		// SUBMIT
		public	const int		ERROR_SUBMIT_NEED_TITLE						= 1400;
		public	const int		ERROR_SUBMIT_NEED_REJECTED_IDS				= 1401;

		// TASK
		public	const int		ERROR_TASK_NEED_NAME						= 1500;
		public	const int		ERROR_TASK_NEED_UNIQUE_NAME					= 1501;

		// TEMP LIST - ACTUAL EXPENSE
		public	const int		ERROR_TEMPACTEXP_NEED_PROJECT				= 1600;
		public	const int		ERROR_TEMPACTEXP_NEED_EMPLOYEE				= 1601;

		// TEMP LIST - TRANSACTIONS
		public	const int		ERROR_TEMPTRANS_NEED_PROJECT				= 1700;
		public	const int		ERROR_TEMPTRANS_NEED_TASK					= 1701;
		public	const int		ERROR_TEMPTRANS_NEED_EMPLOYEE				= 1702;
		public	const int		ERROR_TEMPTRANS_ZERO_DURATION				= 1703;

		// TIME ATTRIBUTES
		public	const int		ERROR_TIMATT_NEED_NAME						= 1800;
		public	const int		ERROR_TIMATT_NEED_UNIQUE_NAME				= 1801;
		public	const int		ERROR_TIMATT_UNIQUE_TASK					= 1802;

		// TRANSACTIONS
		public	const int		ERROR_TRANS_NEED_PROJECT					= 1900;
		public	const int		ERROR_TRANS_NEED_TASK						= 1901;
		public	const int		ERROR_TRANS_NEED_EMPLOYEE					= 1902;
		public	const int		ERROR_TRANS_TIME_OVERLAP					= 1903;
		public	const int		ERROR_TRANS_ZERO_DURATION					= 1904;
		public	const int		ERROR_TRANS_NEED_START_BEFORE_STOP		    = 1905;
		public	const int		ERROR_TRANS_DURATION_DISCREPENCY		    = 1906;

		// WORKFLOW
		public	const int		ERROR_WORKFLOW_NEED_NAME					= 2000;
		public	const int		ERROR_WORKFLOW_NEED_UNIQUE_NAME				= 2001;
		public	const int		ERROR_WORKFLOW_NEED_MANAGER					= 2002;

		// ASSIGNMENT
		public	const int		ERROR_ASSIGNMENT_MSPROJECT_MODIFICATION		= 2100;

		// CUSTOM FIELD TEMPLATES
		public	const int		ERROR_CUSTOMTEMPLATE_NEED_NAME				= 2200;
		public	const int		ERROR_CUSTOMTEMPLATE_UNIQUE_NAME			= 2201;
		public	const int		ERROR_CUSTOMTEMPLATE_CHANGE_TYPE			= 2202;
		public	const int		ERROR_CUSTOMTEMPLATE_CHANGE_LINKTYPE		= 2203;
		public	const int		ERROR_CUSTOMTEMPLATE_VALUE_NEED_NAME		= 2204;
		public	const int		ERROR_CUSTOMTEMPLATE_VALUE_UNIQUE_NAME		= 2205;
		public	const int		ERROR_CUSTOMTEMPLATE_VALUE_ENTRIES			= 2206;
		public	const int		ERROR_CUSTOMTEMPLATE_VALUE_DEFAULTS			= 2207;
		public	const int		ERROR_CUSTOMTEMPLATE_VALUE_SINGLE_DEFAULT	= 2208;		

		// static string defs
		public	static string	OUTSIDE_MSP							= "0";				// used with assignment's

		// trackit database defs
		//
		// Also defined in:
		//    trackit/common/ValueDefs.cs									// C#
		//    trackit/isapi/trackit.js										// JScript
		//    tools/apishell/apishell.js									// JScript

		public	static string		CONFIG_TIME_INCREMENT				= "TimeIncrement";
		/// <summary>
		/// These config key names must match the C# and JScript copies listed above.
		/// </summary>
		public	static string		CONFIG_EMAIL_SYSTEM					= "EmailSystemName";
		public	static string		CONFIG_EMAIL_SUBJECT				= "EmailSubject";
		public	static string		CONFIG_APPROVAL_ADMIN_OVERRIDE		= "AllowAdminOverride";
		public	static string		CONFIG_DEF_AVAIL_RATE				= "DefaultAvailRate";

		/// <summary>
		/// These are single-letter codes for SOFTWARE values.
		/// </summary>
		public	static string		SOFTWARE_NONE						= "N";
		public	static string		SOFTWARE_BOTH						= "B";
		public	static string		SOFTWARE_TET						= "T";
		public	static string		SOFTWARE_PRO						= "P";

		public	static string		OVERTIME_RATE_CHARGE				= "Charge";
		public	static string		OVERTIME_RATE_WAGE					= "Wage";

		/// <summary>
		/// "T" and "F" are also the text CStringBuilderEx writes for a bool, so both sides agree.
		/// </summary>
		public	static string		TRUE								= "T";
		public	static string		FALSE								= "F";

		public	static string		PROJECT_STATUS_ESTIMATE				= "ESTIMATE";
		public	static string		PROJECT_STATUS_QUOTATION			= "QUOTATION";
		public	static string		PROJECT_STATUS_ACTIVE				= "ACTIVE";
		public	static string		PROJECT_STATUS_REJECTED				= "REJECTED";
		public	static string		PROJECT_STATUS_TERMINATED			= "TERMINATED";
		public	static string		PROJECT_STATUS_FINISHED				= "FINISHED";
		public	static string		PROJECT_BILLING_ESTIMATED_HOURS		= "ESTIMATED_HOURS";
		public	static string		PROJECT_BILLING_ACTUAL_HOURS		= "ACTUAL_HOURS";
		public	static string		PROJECT_BILLING_FIXED_COST			= "FIXED_COST";

		public	static string		WORKFLOW_TYPE_TIMESHEET				= "TIME";
		public	static string		WORKFLOW_TYPE_EXPENSES				= "EXPENSES";

		// LinkTypes
		public	static string		LINKTYPE_TRANS						= "TRANS";
		public	static string		LINKTYPE_ACTEXP						= "ACTEXP";
		public	static string		LINKTYPE_GROUP						= "GROUP";
		public	static string		LINKTYPE_PROJECT					= "PROJECT";
		public	static string		LINKTYPE_EMPLOYEE					= "EMPLOYEE";
		public	static string		LINKTYPE_ESTEXP						= "ESTEXP";
		public	static string		LINKTYPE_CLIENT						= "CLIENT";
		public	static string		LINKTYPE_TASK						= "TASK";
		public	static string		LINKTYPE_RATE						= "RATE";
		public	static string		LINKTYPE_OVERTIME					= "OVERTIME";
		public	static string		LINKTYPE_REGION						= "REGION";
		public	static string		LINKTYPE_INVOICE					= "INVOICE";

		// Default Page Views
		public	static string		DEFAULT_VIEW_WELCOME				= "WELCOME";
		public	static string		DEFAULT_VIEW_TIMER					= "TIMER";
		public	static string		DEFAULT_VIEW_BULK					= "BULK";
		public	static string		DEFAULT_VIEW_EXPENSE				= "EXPENSE";
		public	static string		DEFAULT_VIEW_ESTIMATE				= "ESTIMATE";
		public	static string		DEFAULT_VIEW_TIMESHEET				= "TIMESHEET";

		// False/True
		public	static string		DB_TRUE								= "T";
		public	static string		DB_FALSE							= "F";

		// not attached to a sheet.
		public	static string		NO_SHEET							= "NO_SHEET";

		// xml string constants.
		public	static	string		XML_HEADER							= "<?xml version='1.0' encoding='utf-8'?>";
		/// <summary>
		/// Unlike XML_HEADER, this uses double quotes and leaves the Response tag open, so the
		/// caller can add attributes and then close it with XML_GETINFO_FOOTER.
		/// </summary>
		public	static	string		XML_GETINFO_HEADER					= "<?xml version=\"1.0\" encoding=\"utf-8\"?><Response";
		public	static	string		XML_GETINFO_FOOTER					= "</Response>";

		public	static	string		SQL_DATE_FORMAT						= "yyyyMMdd";
		public	static	string		SQL_DATE_TIME_FORMAT				= "yyyyMMdd HH:mm:ss";

		public	static	string		XML_CF_DATE_FORMAT					= "yyyy-MM-dd";
		/// <summary>
		/// CStringBuilderXML uses this format for both its date and its date-time appends.
		/// </summary>
		public	static	string		XML_DATE_TIME_FORMAT				= "yyyy-MM-dd HH:mm:ss.fff";		

		// main xml tags.
		public	static		string		XMLTAG_ACTEXP					= "ActualExpense";
		public	static		string		XMLTAG_ACTEXPS					= "ActualExpenses";
		public	static		string		XMLTAG_ADDRESS					= "Address";
		public	static		string		XMLTAG_ADDRESSES				= "Addresses";
		public	static		string		XMLTAG_ADJUSTACCRUAL			= "AdjustAccrual";
		public	static		string		XMLTAG_ALREADYEXISTS			= "AlreadyExists";
		public	static		string		XMLTAG_ASSIGNMENT				= "Assignment";
		public	static		string		XMLTAG_ASSIGNMENTS				= "Assignments";
		public	static		string		XMLTAG_ASSIGNMENT_SUMMARY		= "AssignmentSummary";
		public	static		string		XMLTAG_ASSIGNMENT_OTRATE		= "OTRate";
		public	static		string		XMLTAG_ASSIGNMENT_AVAILABLE_OTRATE = "AvailableOTRate";
		public	static		string		XMLTAG_ASSIGNMENT_OTCOST		= "OTCost";
		public	static		string		XMLTAG_ASSIGNMENT_AVAILABLE_OTCOST = "AvailableOTCost";
		public	static		string		XMLTAG_AVAILABLE_OVERTIMES		= "AvailableOvertimes";
		public	static		string		XMLTAG_CLIENT					= "Client";
		public	static		string		XMLTAG_CLIENTS					= "Clients";
		public	static		string		XMLTAG_CURRENCY					= "Currency";
		public	static		string		XMLTAG_CURRENCIES				= "Currencies";
		public	static		string		XMLTAG_CUSTOMFIELD				= "CustomField";
		public	static		string		XMLTAG_CUSTOMFIELDS				= "CustomFields";
		public	static		string		XMLTAG_CUSTOMTERMINOLOGY		= "CustomTerminology";
		public	static		string		XMLTAG_ESTEXP					= "EstimatedExpense";
		public	static		string		XMLTAG_ESTEXPS					= "EstimatedExpenses";
		public	static		string		XMLTAG_DELETED					= "Deleted";
		public	static		string		XMLTAG_EMPLOYEE					= "Employee";
		public	static		string		XMLTAG_EMPLOYEES				= "Employees";
		public	static		string		XMLTAG_EMPLOYEETIMATTACC		= "EmployeeTimeAttributeAccrual";
		public	static		string		XMLTAG_EMPLOYEETIMATTACCS		= "EmployeeTimeAttributeAccruals";
		public	static		string		XMLTAG_REPORTS					= "Reports";
		public	static		string		XMLTAG_REPORT					= "Report";
		/// <summary>
		/// CStringBuilderXML.AppendIDTag writes this tag around each record ID.
		/// </summary>
		public	static		string		XMLTAG_ID						= "ID";
		public	static		string		XMLTAG_INITIALIZEDATABASE		= "InitializeDatabase";
		public	static		string		XMLTAG_INVEXP					= "InvExp";
		public	static		string		XMLTAG_INVTRANS					= "InvTrans";
		public	static		string		XMLTAG_GROUP					= "Group";
		public	static		string		XMLTAG_GROUPS					= "Groups";
		public	static		string		XMLTAG_NOTE						= "Note";
		public	static		string		XMLTAG_NOTES					= "Notes";
		public	static		string		XMLTAG_OVERTIME					= "Overtime";
		public	static		string		XMLTAG_OVERTIMES				= "Overtimes";
		public	static		string		XMLTAG_PAYMENT					= "Payment";
		public	static		string		XMLTAG_PAYMENTS					= "Payments";
		public	static		string		XMLTAG_PAYMENTS_DELETED			= "Payments_Deleted";
		public	static		string		XMLTAG_PHONE					= "Phone";
		public	static		string		XMLTAG_PHONES					= "Phones";
		public	static		string		XMLTAG_PROJECT					= "Project";
		public	static		string		XMLTAG_PROJECTS					= "Projects";
		public	static		string		XMLTAG_QUICKASSIGN				= "QuickAssign";
		public	static		string		XMLTAG_RATE						= "Rate";
		public	static		string		XMLTAG_RATES					= "Rates";
		public	static		string		XMLTAG_RATECHANGES				= "RateChanges";
		public	static		string		XMLTAG_RATECHANGE				= "RateChange";
		public	static		string		XMLTAG_RECEIVABLE				= "Receivable";
		public	static		string		XMLTAG_RECEIVABLES				= "Receivables";
		public	static		string		XMLTAG_REGION					= "Region";
		public	static		string		XMLTAG_REGIONS					= "Regions";
		public	static		string		XMLTAG_REJECTEDIDS				= "RejectedIds";
		public	static		string		XMLTAG_RESULTS					= "Results";
		public	static		string		XMLTAG_SHEETS					= "Sheets";
		public	static		string		XMLTAG_TASK						= "Task";
		public	static		string		XMLTAG_TASKS					= "Tasks";
		public	static		string		XMLTAG_TEMPACTEXP				= "Temp_ActualExpense";
		public	static		string		XMLTAG_TEMPACTEXPS				= "Temp_ActualExpenses";
		public	static		string		XMLTAG_TEMPTRAN					= "Temp_Transaction";
		public	static		string		XMLTAG_TEMPTRANS				= "Temp_Transactions";
		public	static		string		XMLTAG_TIMATT					= "TimeAttribute";
		public	static		string		XMLTAG_TIMATTS					= "TimeAttributes";
		public	static		string		XMLTAG_TIMATTACC				= "TimeAttributeAccrual";
		public	static		string		XMLTAG_TIMATTACCS				= "TimeAttributeAccruals";
		public	static		string		XMLTAG_TRAN						= "Transaction";
		public	static		string		XMLTAG_TRANS					= "Transactions";
		public	static		string		XMLTAG_VALUES					= "Values";
		public	static		string		XMLTAG_VALUE					= "Value";
		public	static		string		XMLTAG_WORKFLOW_ACTION			= "WorkflowAction";
		public	static		string		XMLTAG_WORKFLOW					= "Workflow";
		public	static		string		XMLTAG_WORKFLOWS				= "Workflows";
		public	static		string		XMLTAG_WORKFLOWEMPLOYEE			= "WorkflowEmployee";
		public	static		string		XMLTAG_WORKFLOWEMPLOYEES		= "WorkflowEmployees";
		public	static		string		XMLTAG_AVAILABLE_WORKFLOWEMPLOYEES = "AvailableWorkflowEmployees";
		public	static		string		XMLTAG_WORKFLOWMANAGER			= "WorkflowManager";
		public	static		string		XMLTAG_WORKFLOWMANAGERS			= "WorkflowManagers";
		public	static		string		XMLTAG_AVAILABLE_WORKFLOWMANAGERS = "AvailableWorkflowManagers";

		public	static		string		XMLTAG_CUSTOMTEMPLATE						= "CustomFieldTemplate";
		public	static		string		XMLTAG_CUSTOMTEMPLATES						= "CustomFieldTemplates";
		public	static		string		XMLTAG_CUSTOMTEMPLATE_AVAILABLE_ASSIGNS		= "AvailableCustomFieldTemplateAssignments";
		/// <summary>
		/// This is the same text as XMLTAG_ASSIGNMENTS, so only the surrounding element shows which
		/// one is meant.
		/// </summary>
		public	static		string		XMLTAG_CUSTOMTEMPLATE_ASSIGNED_ASSIGNS		= "Assignments";
		public	static		string		XMLTAG_CUSTOMTEMPLATE_ASSIGN_ITEM			= "Item";
		public	static		string		XMLTAG_CUSTOMTEMPLATE_ASSIGNED				= "AssignedCustomFieldTemplate";
		public	static		string		XMLTAG_CUSTOMTEMPLATE_VALUES				= "ListValues";
		public	static		string		XMLTAG_CUSTOMTEMPLATE_VALUE					= "ListValue";

		// Reports XML Tags
		public	static		string		REPPAR_EMPLOYEE_LIST			= "REPPAR_EMPLOYEE_LIST";
		/// <summary>
		/// These names are the report parameter and system SQL expression keys.
		/// </summary>
		public	static		string		REPPAR_PROJECT_LIST				= "REPPAR_PROJECT_LIST";
		public	static		string		REPPAR_PROJECT_STATUS_LIST		= "REPPAR_PROJECT_STATUS_LIST";
		public	static		string		REPPAR_TASK_LIST				= "REPPAR_TASK_LIST";
		public	static		string		REPPAR_CLIENT_LIST				= "REPPAR_CLIENT_LIST";
		public	static		string		REPPAR_REGION_LIST				= "REPPAR_REGION_LIST";
		public	static		string		REPPAR_PROJECT_GROUP_LIST		= "REPPAR_PROJECT_GROUP_LIST";
		public	static		string		REPPAR_TASK_GROUP_LIST			= "REPPAR_TASK_GROUP_LIST";
		public	static		string		REPPAR_TEAM_LIST				= "REPPAR_TEAM_LIST";
		public	static		string		REPPAR_STANDARD_LIST			= "REPPAR_STANDARD_LIST";
		public	static		string		REPPAR_DATE_RANGE				= "REPPAR_DATE_RANGE";
		public	static		string		REPPAR_TIMESHEET_OPTIONS		= "REPPAR_TIMESHEET_OPTIONS";
		public	static		string		REPPAR_TIMESHEET_OVER			= "REPPAR_TIMESHEET_OVER";
		public	static		string		REPPAR_TIMESHEET_UNDER			= "REPPAR_TIMESHEET_UNDER";
		public	static		string		REPPAR_EXPENSE_OPTIONS			= "REPPAR_EXPENSE_OPTIONS";
		public	static		string		REPPAR_ACTIVE_EMPLOYEE			= "REPPAR_ACTIVE_EMPLOYEE";
		public	static		string		REPSYS_SQLEXP_EMPLOYEEID		= "REPSYS_SQLEXP_EMPLOYEEID";
		public	static		string		REPSYS_SQLEXP_ACTEXPID			= "REPSYS_SQLEXP_ACTEXPID";
		public	static		string		REPSYS_SQLEXP_GROUPID			= "REPSYS_SQLEXP_GROUPID";
		public	static		string		REPSYS_SQLEXP_PROJECTID			= "REPSYS_SQLEXP_PROJECTID";
		public	static		string		REPSYS_SQLEXP_TASKID			= "REPSYS_SQLEXP_TASKID";
		public	static		string		REPSYS_SQLEXP_ESTEXPID			= "REPSYS_SQLEXP_ESTEXPID";
		public	static		string		REPSYS_SQLEXP_CLIENTID			= "REPSYS_SQLEXP_CLIENTID";
		public	static		string		REPSYS_SQLEXP_REGIONID			= "REPSYS_SQLEXP_REGIONID";
		public	static		string		REPSYS_SQLEXP_RATEID			= "REPSYS_SQLEXP_RATEID";
		public	static		string		REPSYS_SQLEXP_CURRENCYID		= "REPSYS_SQLEXP_CURRENCYID";
		public	static		string		REPSYS_SQLEXP_OVERTIMEID		= "REPSYS_SQLEXP_OVERTIMEID";
		public	static		string		REPSYS_SQLEXP_TIMATTID			= "REPSYS_SQLEXP_TIMATTID";
		public	static		string		REPSYS_SQLEXP_WORKFLOWID		= "REPSYS_SQLEXP_WORKFLOWID";

		// assign update properties
		public	static		string		ASSIGN_UPDATE_PROPERTIES		= "updateProps";
		public	static		string		ASSIGN_UPDATE_HIDE				= "updateHide";
		public	static		string		ASSIGN_UPDATE_TOTAL				= "updateTotal";

		// security types
		public	static		string		SECURITY_TYPE_VIEW				= "VIEW";
		public	static		string		SECURITY_TYPE_MENU				= "MENU";
		public	static		string		SECURITY_TYPE_REPORT			= "REPORT";

		// custom field tempaltes constants
		public	static		Guid		RECORD_NEW_GUID					= Guid.Empty;
		/// <summary>
		/// Each custom field type is a single-letter code.
		/// </summary>
		public	static		string		CF_TYPE_ALPHANUMERIC			= "A";
		public	static		string		CF_TYPE_NUMERIC					= "N";
		public	static		string		CF_TYPE_DATE					= "D";
		public	static		string		CF_TYPE_MULTI_CHOICE			= "M";
		public	static		string		CF_TYPE_EXCLUSIVE_CHOICE		= "E";

		// rate change constants
		public	static		string		RATECHANGE_EMPLOYEE_WAGE		= "EMPLOYEE_WAGE";
		public	static		string		RATECHANGE_EMPLOYEE_CHARGE		= "EMPLOYEE_CHARGE";
		public	static		string		RATECHANGE_TASK_PRORATE			= "TASK_PRORATE";
		public	static		string		RATECHANGE_RATE_AMOUNT			= "RATE_AMOUNT";
		public	static		string		RATECHANGE_OVERTIME_PRORATE		= "OVERTIME_PRORATE";

		// approval constants
		public	static		string		SHEET_NOT_SUBMITTED				= "S0";		// Match to S in database
		/// <summary>
		/// The sheet status codes share the "S" prefix.
		/// </summary>
		public	static		string		SHEET_REJECTED					= "SX";
		public	static		string		SHEET_UNDER_REVIEW				= "S1";

		public	static		string		APPROVE_APPROVE					= "APPROVE";
		public	static		string		APPROVE_REJECT_SHEET			= "REJECT_SHEET"; 
		public	static		string		APPROVE_BY_EXCEPTION			= "BY_EXCEPTION";
		public	static		string		APPROVE_REJECT_ENTRIES			= "REJECT_ENTRIES";
		public	static		string		APPROVE_APPROVAL_OVERRIDE		= "APPROVAL_OVERRIDE";

		/// <summary>
		/// These sheet type letters tell temp transactions apart from temp actual expenses.
		/// </summary>
		public	static		string		SHEET_TYPE_TEMPTRANS			= "T";
		public	static		string		SHEET_TYPE_TEMPACTEXP			= "E";		


		// time attribute unit type defs
		public static		string		TA_UNIT_NONE_CODE				= "NONE";
		public static		string		TA_UNIT_HOUR_CODE				= "HOUR";
		public static		string		TA_UNIT_DAY_CODE				= "DAY";
		public static		string		TA_UNIT_PERCENTAGE_CODE			= "PERCENT";
		public static		string		TA_UNIT_MONTH_CODE				= "MONTH";
		public static		string		TA_UNIT_YEAR_CODE				= "YEAR";

		// time attribute accrue type defs
		public static		string		TA_ACCRUE_REGULAR_CODE			= "REGULAR";
		public static		string		TA_ACCRUE_OVERTIME_CODE			= "OVERTIME";
		public static		string		TA_ACCRUE_REGBOTH_CODE			= "REGBOTH";
		public static		string		TA_ACCRUE_FLEX_CODE				= "FLEX";
		public static		string		TA_ACCRUE_FLEXBOTH_CODE			= "FLEXBOTH";
		public static		string		TA_ACCRUE_THEORETICAL_CODE		= "THEORETICAL";

		// general resource objects.
		public static		string		RESOURCE_STRINGS				= "strings";
		public static		string		RESOURCE_DBSTRINGS				= "dbstrings";

		// permission types 
		public static		string		PERMISSION_TARGET_GROUP			= "GROUP";
		public static		string		PERMISSION_TARGET_OBJECT		= "OBJECT";

		// group types
		public static		string		GROUP_TYPE_PROJECT				= "P";
		/// <summary>
		/// "T" is used as the task group type code and also as other flags, so the field it is read
		/// from decides its meaning.
		/// </summary>
		public static		string		GROUP_TYPE_TASK					= "T";
		public static		string		GROUP_TYPE_EMPLOYEE				= "E";
		public static		string		GROUP_TYPE_EXPENSE				= "X";
		public static		string		GROUP_TYPE_SECURITY				= "S";

		// client constants
		public static		string		CLIENT_TET_LIGHT				= "TET_LIGHT";
		public static		string		CLIENT_TET_WEB					= "TET_WEB";
		public static		string		CLIENT_TET_PUNCH_CLOCK			= "TET_PUNCH_CLOCK";
		public static		string		CLIENT_OTHER_TOOLS				= "OTHER_TOOLS";
		public static		string		CLIENT_PRO						= "TRACKIT_PRO";
		public static		string		CLIENT_PRO_WEB					= "TRACKIT_PRO_WEB";
		public static		string		CLIENT_API						= "INTEGRATION_API";

		public static		string		REPORT_TEMPLATE_FILENAME		= "report.xslt";

		// copy constants
		public static		string		COPY_GENERAL_COPY_OF			= "COPY_GENERAL_COPY_OF";
		public static		string		COPY_CLIENT_ACR_COPY_OF			= "COPY_CLIENT_ACR_COPY_OF";

		// CustomTerminology defs.
		public static		string		CT_TAG_EMPLOYEE					= "Employee";
		public static		string		CT_TAG_EMPLOYEES				= "Employees";
		public static		string		CT_TAG_CLIENT					= "Client";
		public static		string		CT_TAG_CLIENTS					= "Clients";
		public static		string		CT_TAG_EXPENSE					= "Expense";
		public static		string		CT_TAG_EXPENSES					= "Expenses";
		public static		string		CT_TAG_PROJECT					= "Project";
		public static		string		CT_TAG_PROJECTS					= "Projects";
		public static		string		CT_TAG_PROJECT_GROUP			= "ProjectGroup";
		public static		string		CT_TAG_PROJECT_GROUPS			= "ProjectGroups";
		public static		string		CT_TAG_REGION					= "Region";
		public static		string		CT_TAG_REGIONS					= "Regions";
		public static		string		CT_TAG_TASK						= "Task";
		public static		string		CT_TAG_TASKS					= "Tasks";
		public static		string		CT_TAG_RATE						= "Rate";
		public static		string		CT_TAG_RATES					= "Rates";
		public static		string		CT_TAG_TASK_GROUP				= "TaskGroup";
		public static		string		CT_TAG_TASK_GROUPS				= "TaskGroups";
		public static		string		CT_TAG_TEAM						= "Team";
		public static		string		CT_TAG_TEAMS					= "Teams";
		public static		string		CT_TAG_RECEIVABLE				= "Receivable";
		public static		string		CT_TAG_RECEIVABLES				= "Receivables";
		public static		string		CT_TAG_VAT						= "VAT";
		public static		string		CT_TAG_VATCOL1					= "VATCol1";
		public static		string		CT_TAG_VATCOL2					= "VATCol2";

		// Status CT Value constants
		public static		string		CT_TAG_PROJECT_STATUS_ESTIMATE				= "Estimate";
		public static		string		CT_TAG_PROJECT_STATUS_QUOTATION				= "Quotation";
		public static		string		CT_TAG_PROJECT_STATUS_ACTIVE				= "Active";
		public static		string		CT_TAG_PROJECT_STATUS_REJECTED				= "Rejected";
		public static		string		CT_TAG_PROJECT_STATUS_TERMINATED			= "Terminated";
		public static		string		CT_TAG_PROJECT_STATUS_FINISHED				= "Finished";
		public static		string		CT_TAG_PROJECT_BILLING_ESTIMATED_HOURS		= "EstimatedHours";
		public static		string		CT_TAG_PROJECT_BILLING_ACTUAL_HOURS			= "ActualHours";
		public static		string		CT_TAG_PROJECT_BILLING_FIXED_COST			= "FixedCost";

	}
}
