/*
 * Holds the shared values the rest of the program refers to by name: numeric IDs for security
 * objects, groups, sentinels and error codes, single-letter codes kept in text columns, XML tag
 * and report parameter names, date formats and the en-US culture. The builders in this document
 * read from it. CStringBuilderEx formats int and long values with CULTURE_US_ENGLISH, and clones
 * it to set 99 decimal digits for doubles. CStringBuilderSQL writes dates with SQL_DATE_FORMAT,
 * CStringBuilderXML uses XML_HEADER, XML_DATE_TIME_FORMAT and XMLTAG_ID, and TRACKIT_ID builds its
 * New, None and leader values from RECORD_NEW, RECORD_NONE and SECOBJ_* values. Members declared
 * const are copied into each compiled caller, so changing one means rebuilding every dependent
 * assembly; members declared static are ordinary fields read at run time, which any code can
 * reassign and which cannot serve as switch case labels or attribute arguments.
 */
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
		public	const	int		COMMAND_TIMEOUT = 6000;
		/// <summary>
		/// Built once in the type initializer from LCID 1033 (en-US) and shared by every caller. A
		/// CultureInfo made by its constructor is writable, so CStringBuilderEx clones it before
		/// raising the decimal digit count instead of changing this instance, which its int and
		/// long appends keep using unchanged.
		/// </summary>
		public static	CultureInfo		CULTURE_US_ENGLISH = new CultureInfo(CULTURE_US_ENGLISH_NUMBER);
		/// <summary>
		/// DateTime cannot be const in C#, so both bounds are static fields. Each holds midnight
		/// with Kind Unspecified, so any time after midnight on the last allowed day compares
		/// greater than DATE_MAXIMUM.
		/// </summary>
		public static	DateTime		DATE_MINIMUM = new DateTime(1900, 1, 1);
		public static	DateTime		DATE_MAXIMUM = new DateTime(2200, 12, 31);
		public static	string			APIVERSION = "11.0";
		public static	string			CONFIG_TEMPORARY_FILES_FOLDER = "TemporaryFilesFolder";
		public static	string			CONFIG_VALUE_DEFAULT = "default";

		// security defs.
		public const	int				SECURITY_ACCESS					=  1;
		/// <summary>
		/// Each access value is a distinct power of two (1, 2, 4, 8, 16), so any combination ORs to
		/// a unique sum: READ | MODIFY is 6, and 6 &amp; SECURITY_DELETE is 0. A new value has to
		/// be the next power, 32, to keep every sum unique.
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
		/// The group IDs are the fixed run 95 to 99. Since 99 is also LEAVE_PROJECT, only the field
		/// a number is read from tells a group from a project.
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
		/// The view objects use every number from 100 to 132 with none skipped, though 122 to 128
		/// are declared further down, so the next free number is 133. Menu objects start at 10000
		/// and report IDs at 20000, so the three ranges do not overlap.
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

		// the views whose limited access the manager site checks by these names
		public const	long			TRACKIT_MODIFY_TASK_GROUP_MGR		= SECOBJ_TASK_GROUP;
		/// <summary>
		/// Each of these five is an alias for a SECOBJ_* value rather than a number of its own. For
		/// example, TASKID_VIEW_GROUPS is 106, equal to SECOBJ_EMPLOYEE, so a check against one
		/// compares equal to the other, and renumbering the target moves the alias with it.
		/// </summary>
		public const	long			TRACKIT_APPROVAL_MATRIX				= SECOBJ_WORKFLOW;
		public const	long			TASKID_VIEW_SCHEDULING				= SECOBJ_PROJECT;
		public const	long			TASKID_VIEW_GROUPS					= SECOBJ_EMPLOYEE;
		public const	long			TASKID_VIEW_TASKS					= SECOBJ_TASK;

		/// <summary>
		/// These seven fill 122 to 128, the gap between SECOBJ_WORKFLOW (121) and
		/// SECOBJ_PROJECT_TIMESHEET (129).
		/// </summary>
		public const	long			SECOBJ_TET_ESTIMATE					= 122;
		public const	long			SECOBJ_TET_CALENDAR					= 123;
		public const	long			SECOBJ_TET_TIMER					= 124;
		public const	long			SECOBJ_TET_TIMESHEET				= 125;
		public const	long			SECOBJ_TET_ACTUAL_EXPENSE			= 126;
		public const	long			SECOBJ_TET_BULK_TIME				= 127;
		public const	long			SECOBJ_TET_EDIT_LEVELS				= 128;

		/// <summary>
		/// The menu objects run from 10000 to 10012 without gaps, so the next free number is 10013.
		/// The run stays below REPORT_SYSTEM_START (20000), so it never meets the report numbers.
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
		/// These are the two sentinel IDs, and every alias below resolves to one of them. A test
		/// against RECORD_NEW (-1) also matches INSERT_OBJECT_ID, TRACKIT_ID_NULL and
		/// TRACKIT_ID.New, NO_VALUE and Invalid. A test against RECORD_NONE (0) matches NULL_ID,
		/// UNASSIGNED_ID, NULL_ASSIGN and TRACKIT_ID.None.
		/// </summary>
		public	const	long			RECORD_NONE							= 0;
		/// <summary>
		/// The ID an object carries in a save request when it is to be inserted.
		/// </summary>
		public	const	long			INSERT_OBJECT_ID					= RECORD_NEW;
		/// <summary>
		/// No new record to look up: the ID a new region is saved and validated with.
		/// </summary>
		public	const	long			TRACKIT_ID_NULL						= RECORD_NEW;
		/// <summary>
		/// No task, task group or rate: the value of those columns on an assignment that has none.
		/// </summary>
		public	const	long			NULL_ID								= RECORD_NONE;
		/// <summary>
		/// This is also 0, the same value as NULL_ID, so an unassigned ID and a null one cannot be
		/// told apart by value.
		/// </summary>
		public	const	long			UNASSIGNED_ID						= RECORD_NONE;
		/// <summary>
		/// An assignment given by its project, task, group and employee instead of by its ID.
		/// </summary>
		public	const	long			NULL_ASSIGN							= RECORD_NONE;

		// find replace types.
		public const	int				FIND_REPLACE_CHANGE_NONE			= 0;		// don't change the employee's rates	
		public const	int				FIND_REPLACE_CHANGE_LAST_RATE_ONLY	= 1;		// change the employee's last rate only
		public const	int				FIND_REPLACE_CHANGE_SINCE_DATE		= 2;		// change the employee's rates since a certain date.

		// database initialization
		public	const	int				DBINIT_SUCCESS						= 0;
		/// <summary>
		/// The database start-up result codes are 0 to 3. DATABASEINITIALIZERESULT_* and the
		/// INITIALIZEDATABASE_CODE enum are tied to these by value, so (INITIALIZEDATABASE_CODE)2
		/// is DB_EXPIRED and equals DATABASEINITIALIZERESULT_REQUIREREGISTRATION.
		/// </summary>
		public	const	int				DBINIT_UPGRADE_NEEDED				= 1;
		public	const	int				DBINIT_DEMO_EXPIRED					= 2;
		public	const	int				DBINIT_ADMIN_ACCOUNT_NEEDED			= 3;

		public	const	int				DATABASEINITIALIZERESULT_OK						= DBINIT_SUCCESS;
		public	const	int				DATABASEINITIALIZERESULT_MUSTUPGRADE			= DBINIT_UPGRADE_NEEDED;
		public	const	int				DATABASEINITIALIZERESULT_REQUIREREGISTRATION	= DBINIT_DEMO_EXPIRED;
		public	const	int				DATABASEINITIALIZERESULT_REQUIREADMINISTRATOR	= DBINIT_ADMIN_ACCOUNT_NEEDED;

		/// <summary>
		/// RETURNCODE of CDatabase.Initialize, the same numbers as the DBINIT_* codes.
		/// </summary>
		public	enum	INITIALIZEDATABASE_CODE
		{
			/// <summary>
			/// The enum's underlying type is int. Casting a number outside 0 to 3 gives an unnamed
			/// value without an exception, so a switch over such a value reaches only its default
			/// branch.
			/// </summary>
			DB_READY				= DBINIT_SUCCESS,
			DB_NEEDS_UPDATE			= DBINIT_UPGRADE_NEEDED,
			DB_EXPIRED				= DBINIT_DEMO_EXPIRED,
			DB_DEFAULT_LOGIN_ONLY	= DBINIT_ADMIN_ACCOUNT_NEEDED,
		}

		// audit levels (PREFS.AUDLEVEL), the values of the API's AuditLevel: 1000 minimum, 2000
		// medium, 3000 detailed.
		public	const	int				AUDIT_LEVEL_MEDIUM					= 2000;
		/// <summary>
		/// CTAUDITLEVEL_LEVEL3 below holds the same 3000 as AUDIT_LEVEL_HIGH, so the two compare
		/// equal wherever either is used.
		/// </summary>
		public	const	int				AUDIT_LEVEL_HIGH					= 3000;
		public	const	int				CTAUDITLEVEL_LEVEL3					= 3000;

		/// <summary>
		/// The overtime IDs are 0 and 1. The billable ID equals RECORD_NONE numerically, so a zero
		/// overtime ID cannot be read as meaning no overtime by its value alone.
		/// </summary>
		public	const	int				OVERTIME_BILLABLE_ID				= 0;
		public	const	int				OVERTIME_NON_BILLABLE_ID			= 1;

		// leave project
		public	const	long			LEAVE_PROJECT						= 99;

		// common defs to both c# and jscript.
		public	const	long			REPORT_SYSTEM_START					= 20000;
		/// <summary>
		/// System reports are numbered from 20000 and custom ones from 30000, which leaves 10000
		/// numbers for system reports before the custom range. Both ranges lie above the menu
		/// object IDs (10000 to 10012).
		/// </summary>
		public	const	long			REPORT_CUSTOM_START					= 30000;

		// estimated time to complete constants.
		public const	int				ETC_NONE_ENTERED					= -1;
		/// <summary>
		/// ETC_DEFAULT is an alias of ETC_NONE_ENTERED, so a default estimate and an unentered one
		/// are the same value, -1.
		/// </summary>
		public const	int				ETC_DEFAULT							= ETC_NONE_ENTERED;

		// values of an assignment row that only links an employee to a project or task group.
		public const	double			MIN_HOURS							= 0;
		public const	double			MIN_ADJ_HOURS						= 0;
		public const	double			MIN_RATE_PRORATE					= 0;		// charge rate
		public const	double			MIN_RATE_WAGE						= 0;		// wage (cost)
		/// <summary>
		/// As a factor, a prorate of 1 leaves a value unchanged: 8 hours at a rate of 50 gives 400,
		/// and 400 × 1 stays 400, where a factor of 0 would give 0. The other four minimums are 0.
		/// </summary>
		public const	double			MIN_PRORATE							= 1;		// neutral, as a new task's prorate

		// column names read from assignment rows.
		public const	string			TRACKIT_SQL_ID						= "ID";
		/// <summary>
		/// These column names have the same text as XMLTAG_ID, XMLTAG_PROJECT, XMLTAG_TASK and
		/// XMLTAG_EMPLOYEE. Because these are const, they can be switch case labels, which those
		/// static tag fields cannot.
		/// </summary>
		public const	string			TRACKIT_SQL_ID_PROJECT				= "PROJECT";
		public const	string			TRACKIT_SQL_ID_TASK					= "TASK";
		public const	string			TRACKIT_SQL_ID_EMPLOYEE				= "EMPLOYEE";

		// error codes
		//
		// Also defined in:
		//	  trackit/client/lib/constants.js

		public	const int		ERROR_LICENSES_OVERUSED						= 1;
		/// <summary>
		/// Error codes are grouped in blocks of 100 per record type: general ones at 1 to 4,
		/// employee from 100, and so on up to custom field templates from 2200. A new code belongs
		/// in its type's block; for example, the next transaction code after
		/// ERROR_TRANS_DURATION_DISCREPENCY (1906) is 1907.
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
		/// <summary>
		/// The temporary-list transaction codes 1700 to 1703 cover project, task, employee and zero
		/// duration, as 1900, 1901, 1902 and 1904 do for transactions. The numbers differ, so code
		/// that handles one set does not catch the other.
		/// </summary>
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
		public	static string		CONFIG_EMAIL_SYSTEM					= "EmailSystemName";
		public	static string		CONFIG_EMAIL_SUBJECT				= "EmailSubject";
		public	static string		CONFIG_APPROVAL_ADMIN_OVERRIDE		= "AllowAdminOverride";
		public	static string		CONFIG_DEF_AVAIL_RATE				= "DefaultAvailRate";

		/// <summary>
		/// These single-letter codes are compared as text. String == in C# is ordinal and
		/// case-sensitive, so a lower-case b does not match SOFTWARE_BOTH.
		/// </summary>
		public	static string		SOFTWARE_NONE						= "N";
		public	static string		SOFTWARE_BOTH						= "B";
		public	static string		SOFTWARE_TET						= "T";
		public	static string		SOFTWARE_PRO						= "P";

		public	static string		OVERTIME_RATE_CHARGE				= "C";
		public	static string		OVERTIME_RATE_WAGE					= "W";

		/// <summary>
		/// These are the same letters as DB_TRUE and DB_FALSE, and the same text that
		/// CStringBuilderEx.Append(string, bool) writes. A bool appended there therefore reads back
		/// equal to TRUE or FALSE.
		/// </summary>
		public	static string		TRUE								= "T";
		public	static string		FALSE								= "F";

		/// <summary>
		/// The six status letters are distinct from each other. The billing letters E, A and F,
		/// however, reuse the letters of the Estimate, Active and Finished statuses, so only the
		/// column a letter comes from tells status from billing type.
		/// </summary>
		public	static string		PROJECT_STATUS_ESTIMATE				= "E";
		public	static string		PROJECT_STATUS_QUOTATION			= "Q";
		public	static string		PROJECT_STATUS_ACTIVE				= "A";
		public	static string		PROJECT_STATUS_REJECTED				= "R";
		public	static string		PROJECT_STATUS_TERMINATED			= "T";
		public	static string		PROJECT_STATUS_FINISHED				= "F";
		public	static string		PROJECT_BILLING_ESTIMATED_HOURS		= "E";
		public	static string		PROJECT_BILLING_ACTUAL_HOURS		= "A";
		public	static string		PROJECT_BILLING_FIXED_COST			= "F";

		public	static string		WORKFLOW_TYPE_TIMESHEET				= "T";
		public	static string		WORKFLOW_TYPE_EXPENSES				= "E";

		// LinkTypes
		public	static string		LINKTYPE_TRANS						= "M";
		/// <summary>
		/// All twelve link type letters are distinct, so each letter names one record type. A new
		/// link type needs a letter not yet used in this set.
		/// </summary>
		public	static string		LINKTYPE_ACTEXP						= "X";
		public	static string		LINKTYPE_GROUP						= "G";
		public	static string		LINKTYPE_PROJECT					= "P";
		public	static string		LINKTYPE_EMPLOYEE					= "E";
		public	static string		LINKTYPE_ESTEXP						= "S";
		public	static string		LINKTYPE_CLIENT						= "C";
		public	static string		LINKTYPE_TASK						= "T";
		public	static string		LINKTYPE_RATE						= "R";
		public	static string		LINKTYPE_OVERTIME					= "O";
		public	static string		LINKTYPE_REGION						= "N";
		public	static string		LINKTYPE_INVOICE					= "I";

		// Default Page Views
		public	static string		DEFAULT_VIEW_WELCOME				= "W";
		/// <summary>
		/// The six default view letters W, T, B, X, E and M are distinct from each other, though
		/// they reuse letters found in other code sets here.
		/// </summary>
		public	static string		DEFAULT_VIEW_TIMER					= "T";
		public	static string		DEFAULT_VIEW_BULK					= "B";
		public	static string		DEFAULT_VIEW_EXPENSE				= "X";
		public	static string		DEFAULT_VIEW_ESTIMATE				= "E";
		public	static string		DEFAULT_VIEW_TIMESHEET				= "M";

		// False/True
		public	static string		DB_TRUE								= "T";
		public	static string		DB_FALSE							= "F";

		// not attached to a sheet.
		public	static string		NO_SHEET							= "{00000000-0000-0000-0000-000000000000}";

		// xml string constants.
		public	static	string		XML_HEADER							= "<?xml version='1.0' encoding='utf-8'?>";
		/// <summary>
		/// The GetInfo request that the copy methods wrap around an ID, closed by XML_GETINFO_FOOTER:
		/// the ID is the element's text, as ParseGetInfoSchema reads it.
		/// </summary>
		public	static	string		XML_GETINFO_HEADER					= "<Response>";
		public	static	string		XML_GETINFO_FOOTER					= "</Response>";

		/// <summary>
		/// SQL dates are eight digits with no separators. CStringBuilderSQL.Append(string,
		/// DateTime) writes this format, so the time of day is dropped there. Both SQL formats have
		/// fixed-width fields in descending order of size, so their text sorts in date order.
		/// </summary>
		public	static	string		SQL_DATE_FORMAT						= "yyyyMMdd";
		/// <summary>
		/// In a custom DateTime format, ':' stands for the culture's time separator. The builders
		/// shown pass no format provider, so the thread's current culture decides that character
		/// and the calendar used.
		/// </summary>
		public	static	string		SQL_DATE_TIME_FORMAT				= "yyyyMMdd HH:mm:ss";

		public	static	string		XML_CF_DATE_FORMAT					= "yyyy-MM-dd";
		/// <summary>
		/// CStringBuilderXML.Append(string, DateTime) first cuts the value to midnight through its
		/// OLE Automation date, so the time fields it writes read 00:00:00.000. AppendDateTime
		/// keeps the time to the millisecond.
		/// </summary>
		public	static	string		XML_DATE_TIME_FORMAT				= "yyyy-MM-dd HH:mm:ss.fff";		

		// main xml tags.
		public	static		string		XMLTAG_ACTEXP					= "ACTEXP";
		/// <summary>
		/// XML element names are case-sensitive, so the upper-case text of each tag has to match
		/// the element names exactly.
		/// </summary>
		public	static		string		XMLTAG_ACTEXPS					= "ACTEXPS";
		public	static		string		XMLTAG_ADDRESS					= "ADDRESS";
		public	static		string		XMLTAG_ADDRESSES				= "ADDRESSES";
		public	static		string		XMLTAG_ADDITIONALINFO			= "ADDITIONALINFO";
		public	static		string		XMLTAG_ADJHOURS					= "ADJHOURS";
		public	static		string		XMLTAG_ASSIGNEMPLOYEE			= "ASSIGNEMPLOYEE";
		public	static		string		XMLTAG_ASSIGNTASK				= "ASSIGNTASK";
		public	static		string		XMLTAG_ASSIGNTASKSWITHTASKGROUP	= "ASSIGNTASKSWITHTASKGROUP";
		public	static		string		XMLTAG_EMPLOYEECOST				= "EMPCOST";
		public	static		string		XMLTAG_EMPLOYEEID				= "EMPLOYEEID";
		public	static		string		XMLTAG_EMPLOYEERATE				= "EMPRATE";
		public	static		string		XMLTAG_ETC						= "ETC";
		public	static		string		XMLTAG_GPAR						= "GPAR";
		public	static		string		XMLTAG_HIDE						= "HIDE";
		public	static		string		XMLTAG_HOURS					= "HOURS";
		public	static		string		XMLTAG_PROJECTID				= "PROJECTID";
		public	static		string		XMLTAG_PROJECTTOTAL				= "PROJECTTOTAL";
		public	static		string		XMLTAG_PRORATE					= "PRORATE";
		public	static		string		XMLTAG_TASKID					= "TASKID";
		public	static		string		XMLTAG_TRABILLABLE				= "TRABILLABLE";
		public	static		string		XMLTAG_WBS						= "WBS";
		public	static		string		XMLTAG_ADJUSTACCRUAL			= "ADJUSTACCRUAL";
		public	static		string		XMLTAG_ALREADYEXISTS			= "ALREADYEXISTS";
		public	static		string		XMLTAG_ASSIGNMENT				= "ASSIGNMENT";
		public	static		string		XMLTAG_ASSIGNMENTS				= "ASSIGNMENTS";
		public	static		string		XMLTAG_ASSIGNMENT_SUMMARY		= "ASSIGNMENTSUMMARY";
		public	static		string		XMLTAG_ASSIGNMENT_OTRATE		= "OTRATE";
		public	static		string		XMLTAG_ASSIGNMENT_AVAILABLE_OTRATE = "AVAILABLEOTRATE";
		public	static		string		XMLTAG_ASSIGNMENT_OTCOST		= "OTCOST";
		public	static		string		XMLTAG_ASSIGNMENT_AVAILABLE_OTCOST = "AVAILABLEOTCOST";
		public	static		string		XMLTAG_AVAILABLE_OVERTIMES		= "AVAILABLEOVERTIMES";
		public	static		string		XMLTAG_CLIENT					= "CLIENT";
		public	static		string		XMLTAG_CLIENTS					= "CLIENTS";
		public	static		string		XMLTAG_CURRENCY					= "CURRENCY";
		public	static		string		XMLTAG_CURRENCIES				= "CURRENCIES";
		public	static		string		XMLTAG_CUSTOMFIELD				= "CUSTOMFIELD";
		public	static		string		XMLTAG_CUSTOMFIELDS				= "CUSTOMFIELDS";
		public	static		string		XMLTAG_CUSTOMTERMINOLOGY		= "CUSTOMTERMINOLOGY";
		public	static		string		XMLTAG_ESTEXP					= "ESTEXP";
		public	static		string		XMLTAG_ESTEXPS					= "ESTEXPS";
		/// <summary>
		/// XMLTAG_DELETED and XMLTAG_CUSTOMTEMPLATE_VALUE are const, unlike the other tags, so only
		/// these two can be switch case labels.
		/// </summary>
		public	const		string		XMLTAG_DELETED					= "DELETED";
		public	static		string		XMLTAG_EMPLOYEE					= "EMPLOYEE";
		public	static		string		XMLTAG_EMPLOYEES				= "EMPLOYEES";
		public	static		string		XMLTAG_EMPLOYEETIMATTACC		= "EMPLOYEETIMATTACC";
		public	static		string		XMLTAG_EMPLOYEETIMATTACCS		= "EMPLOYEETIMATTACCS";
		public	static		string		XMLTAG_REPORTS					= "REPORTS";
		public	static		string		XMLTAG_REPORT					= "REPORT";
		/// <summary>
		/// CStringBuilderXML.AppendIDTag wraps an ID in this tag, writing the number through the
		/// long overload with en-US formatting. For example, an ID of 42 becomes
		/// &lt;ID&gt;42&lt;/ID&gt;.
		/// </summary>
		public	static		string		XMLTAG_ID						= "ID";
		public	static		string		XMLTAG_INITIALIZEDATABASE		= "INITIALIZEDATABASE";
		public	static		string		XMLTAG_INVEXP					= "INVEXP";
		public	static		string		XMLTAG_INVTRANS					= "INVTRANS";
		public	static		string		XMLTAG_GROUP					= "GROUP";
		public	static		string		XMLTAG_GROUPS					= "GROUPS";
		public	static		string		XMLTAG_NOTE						= "NOTE";
		public	static		string		XMLTAG_NOTES					= "NOTES";
		public	static		string		XMLTAG_OVERTIME					= "OVERTIME";
		public	static		string		XMLTAG_OVERTIMES				= "OVERTIMES";
		public	static		string		XMLTAG_PAYMENT					= "PAYMENT";
		public	static		string		XMLTAG_PAYMENTS					= "PAYMENTS";
		public	static		string		XMLTAG_PAYMENTS_DELETED			= "PAYMENTS_DELETED";
		public	static		string		XMLTAG_PHONE					= "PHONE";
		public	static		string		XMLTAG_PHONES					= "PHONES";
		public	static		string		XMLTAG_PROJECT					= "PROJECT";
		public	static		string		XMLTAG_PROJECTS					= "PROJECTS";
		/// <summary>
		/// Unlike the other tags, this one carries a QuickAssign prefix. Under XML namespaces, a
		/// prefixed name is only well-formed where an xmlns attribute declares that prefix.
		/// </summary>
		public	static		string		XMLTAG_QUICKASSIGN				= "QuickAssign:QUICKASSIGN";
		public	static		string		XMLTAG_RATE						= "RATE";
		public	static		string		XMLTAG_RATES					= "RATES";
		public	static		string		XMLTAG_RATECHANGES				= "RATECHANGES";
		public	static		string		XMLTAG_RATECHANGE				= "RATECHANGE";
		public	static		string		XMLTAG_RECEIVABLE				= "RECEIVABLE";
		public	static		string		XMLTAG_RECEIVABLES				= "RECEIVABLES";
		public	static		string		XMLTAG_REGION					= "REGION";
		public	static		string		XMLTAG_REGIONS					= "REGIONS";
		public	static		string		XMLTAG_REJECTEDIDS				= "REJECTEDIDS";
		public	static		string		XMLTAG_RESULTS					= "RESULTS";
		public	static		string		XMLTAG_SHEETS					= "SHEETS";
		public	static		string		XMLTAG_TASK						= "TASK";
		public	static		string		XMLTAG_TASKS					= "TASKS";
		public	static		string		XMLTAG_TEMPACTEXP				= "TEMPACTEXP";
		public	static		string		XMLTAG_TEMPACTEXPS				= "TEMPACTEXPS";
		public	static		string		XMLTAG_TEMPTRAN					= "TEMPTRAN";
		public	static		string		XMLTAG_TEMPTRANS				= "TEMPTRANS";
		public	static		string		XMLTAG_TIMATT					= "TIMATT";
		public	static		string		XMLTAG_TIMATTS					= "TIMATTS";
		public	static		string		XMLTAG_TIMATTACC				= "TIMATTACC";
		public	static		string		XMLTAG_TIMATTACCS				= "TIMATTACCS";
		public	static		string		XMLTAG_TRAN						= "TRAN";
		public	static		string		XMLTAG_TRANS					= "TRANS";
		public	static		string		XMLTAG_VALUES					= "VALUES";
		public	static		string		XMLTAG_VALUE					= "VALUE";
		public	static		string		XMLTAG_WORKFLOW_ACTION			= "WORKFLOWACTION";
		public	static		string		XMLTAG_WORKFLOW					= "WORKFLOW";
		public	static		string		XMLTAG_WORKFLOWS				= "WORKFLOWS";
		public	static		string		XMLTAG_WORKFLOWEMPLOYEE			= "WORKFLOWEMPLOYEE";
		public	static		string		XMLTAG_WORKFLOWEMPLOYEES		= "WORKFLOWEMPLOYEES";
		public	static		string		XMLTAG_AVAILABLE_WORKFLOWEMPLOYEES = "AVAILABLEWORKFLOWEMPLOYEES";
		public	static		string		XMLTAG_WORKFLOWMANAGER			= "WORKFLOWMANAGER";
		public	static		string		XMLTAG_WORKFLOWMANAGERS			= "WORKFLOWMANAGERS";
		public	static		string		XMLTAG_AVAILABLE_WORKFLOWMANAGERS = "AVAILABLEWORKFLOWMANAGERS";

		public	static		string		XMLTAG_CUSTOMTEMPLATE						= "CUSTOMTEMPLATE";
		public	static		string		XMLTAG_CUSTOMTEMPLATES						= "CUSTOMTEMPLATES";
		public	static		string		XMLTAG_CUSTOMTEMPLATE_AVAILABLE_ASSIGNS		= "AVAILABLEITEMS";
		/// <summary>
		/// This is the same text as XMLTAG_CUSTOMTEMPLATE_ASSIGNED, so only the surrounding element
		/// shows which one is meant.
		/// </summary>
		public	static		string		XMLTAG_CUSTOMTEMPLATE_ASSIGNED_ASSIGNS		= "ASSIGNEDITEMS";
		public	static		string		XMLTAG_CUSTOMTEMPLATE_ASSIGN_ITEM			= "ITEM";
		public	static		string		XMLTAG_CUSTOMTEMPLATE_ASSIGNED				= "ASSIGNEDITEMS";
		public	static		string		XMLTAG_CUSTOMTEMPLATE_VALUES				= "VALUES";
		public	const		string		XMLTAG_CUSTOMTEMPLATE_VALUE					= "VALUE";

		// Reports XML Tags
		public	static		string		REPPAR_EMPLOYEE_LIST			= "ELIST";
		/// <summary>
		/// Report parameter keys are short upper-case codes that do not always follow the field
		/// name; REPPAR_TEAM_LIST, for example, is EGLIST. Use the constant rather than deriving a
		/// key from a field name.
		/// </summary>
		public	static		string		REPPAR_PROJECT_LIST				= "PLIST";
		public	static		string		REPPAR_PROJECT_STATUS_LIST		= "PSLIST";
		public	static		string		REPPAR_TASK_LIST				= "TLIST";
		public	static		string		REPPAR_CLIENT_LIST				= "CLIST";
		public	static		string		REPPAR_REGION_LIST				= "RLIST";
		public	static		string		REPPAR_PROJECT_GROUP_LIST		= "PGLIST";
		public	static		string		REPPAR_TASK_GROUP_LIST			= "TGLIST";
		public	static		string		REPPAR_TEAM_LIST				= "EGLIST";
		public	static		string		REPPAR_STANDARD_LIST			= "LIST";
		public	static		string		REPPAR_DATE_RANGE				= "FROMTODATE";
		public	static		string		REPPAR_TIMESHEET_OPTIONS		= "TIMESHEETOPTIONS";
		public	static		string		REPPAR_TIMESHEET_OVER			= "TIMESHEETOVER";
		public	static		string		REPPAR_TIMESHEET_UNDER			= "TIMESHEETUNDER";
		public	static		string		REPPAR_EXPENSE_OPTIONS			= "EXPENSEOPTIONS";
		public	static		string		REPPAR_ACTIVE_EMPLOYEE			= "ACTEMP";
		/// <summary>
		/// Each REPSYS_SQLEXP_* name is the record type followed by _ID, for example EMPLOYEE_ID
		/// and WORKFLOW_ID.
		/// </summary>
		public	static		string		REPSYS_SQLEXP_EMPLOYEEID		= "EMPLOYEE_ID";
		public	static		string		REPSYS_SQLEXP_ACTEXPID			= "ACTEXP_ID";
		public	static		string		REPSYS_SQLEXP_GROUPID			= "GROUP_ID";
		public	static		string		REPSYS_SQLEXP_PROJECTID			= "PROJECT_ID";
		public	static		string		REPSYS_SQLEXP_TASKID			= "TASK_ID";
		public	static		string		REPSYS_SQLEXP_ESTEXPID			= "ESTEXP_ID";
		public	static		string		REPSYS_SQLEXP_CLIENTID			= "CLIENT_ID";
		public	static		string		REPSYS_SQLEXP_REGIONID			= "REGION_ID";
		public	static		string		REPSYS_SQLEXP_RATEID			= "RATE_ID";
		public	static		string		REPSYS_SQLEXP_CURRENCYID		= "CURRENCY_ID";
		public	static		string		REPSYS_SQLEXP_OVERTIMEID		= "OVERTIME_ID";
		public	static		string		REPSYS_SQLEXP_TIMATTID			= "TIMATT_ID";
		public	static		string		REPSYS_SQLEXP_WORKFLOWID		= "WORKFLOW_ID";

		// assign update properties
		public	static		string		ASSIGN_UPDATE_PROPERTIES		= "updateProps";
		/// <summary>
		/// These update flags are camel case, unlike most text in this class. String comparison is
		/// case-sensitive, so UpdateHide would not match ASSIGN_UPDATE_HIDE.
		/// </summary>
		public	static		string		ASSIGN_UPDATE_HIDE				= "updateHide";
		public	static		string		ASSIGN_UPDATE_TOTAL				= "updateTotal";

		// security types
		public	static		string		SECURITY_TYPE_VIEW				= "VIEW";
		public	static		string		SECURITY_TYPE_MENU				= "MENU";
		public	static		string		SECURITY_TYPE_REPORT			= "REPORT";

		// custom field tempaltes constants
		public	static		Guid		RECORD_NEW_GUID					= new Guid("FFFFFFFF-FFFF-FFFF-FFFF-FFFFFFFFFFFF");
		/// <summary>
		/// Guid cannot be const, so RECORD_NEW_GUID is a static field built in the type
		/// initializer. The five custom field type letters below are distinct single characters.
		/// </summary>
		public	static		string		CF_TYPE_ALPHANUMERIC			= "A";
		public	static		string		CF_TYPE_NUMERIC					= "N";
		public	static		string		CF_TYPE_DATE					= "D";
		public	static		string		CF_TYPE_MULTI_CHOICE			= "M";
		public	static		string		CF_TYPE_EXCLUSIVE_CHOICE		= "X";

		// rate change constants
		public	static		string		RATECHANGE_EMPLOYEE_WAGE		= "EMPLOYEE_WAGE";
		public	static		string		RATECHANGE_EMPLOYEE_CHARGE		= "EMPLOYEE_CHARGE";
		public	static		string		RATECHANGE_TASK_PRORATE			= "TASK_PRORATE";
		public	static		string		RATECHANGE_RATE_AMOUNT			= "RATE_AMOUNT";
		public	static		string		RATECHANGE_OVERTIME_PRORATE		= "OVERTIME_PRORATE";

		// approval constants
		public	static		string		SHEET_NOT_SUBMITTED				= "N";
		/// <summary>
		/// The sheet status codes are single letters, as SHEET.STATUS is char(1).
		/// </summary>
		public	static		string		SHEET_REJECTED					= "R";
		public	static		string		SHEET_UNDER_REVIEW				= "U";

		/// <summary>
		/// Approval actions are whole upper-case words joined by underscores, compared as
		/// case-sensitive text.
		/// </summary>
		public	static		string		APPROVE_APPROVE					= "APPROVE";
		public	static		string		APPROVE_REJECT_SHEET			= "REJECT_SHEET"; 
		public	static		string		APPROVE_BY_EXCEPTION			= "BY_EXCEPTION";
		public	static		string		APPROVE_REJECT_ENTRIES			= "REJECT_ENTRIES";
		public	static		string		APPROVE_APPROVAL_OVERRIDE		= "APPROVAL_OVERRIDE";

		/// <summary>
		/// The sheet type letters T and E are different letters from the sheet status codes N, R
		/// and U.
		/// </summary>
		public	static		string		SHEET_TYPE_TEMPTRANS			= "T";
		public	static		string		SHEET_TYPE_TEMPACTEXP			= "E";		


		// time attribute unit type defs
		public static		string		TA_UNIT_NONE_CODE				= "N";
		/// <summary>
		/// Unit codes are single letters, except the percentage unit, which is the % sign.
		/// </summary>
		public static		string		TA_UNIT_HOUR_CODE				= "H";
		public static		string		TA_UNIT_DAY_CODE				= "D";
		public static		string		TA_UNIT_PERCENTAGE_CODE			= "%";
		public static		string		TA_UNIT_MONTH_CODE				= "M";
		public static		string		TA_UNIT_YEAR_CODE				= "Y";

		// time attribute accrue type defs
		public static		string		TA_ACCRUE_REGULAR_CODE			= "R";
		/// <summary>
		/// TA_ACCRUE_OVERTIME_CODE is the digit zero, not the letter O, so a stored O does not
		/// match it. TA_ACCRUE_THEORETICAL_CODE shares N with TA_UNIT_NONE_CODE, so the field a
		/// code is read from decides which is meant.
		/// </summary>
		public static		string		TA_ACCRUE_OVERTIME_CODE			= "0";
		public static		string		TA_ACCRUE_REGBOTH_CODE			= "B";
		public static		string		TA_ACCRUE_FLEX_CODE				= "F";
		public static		string		TA_ACCRUE_FLEXBOTH_CODE			= "G";
		public static		string		TA_ACCRUE_THEORETICAL_CODE		= "N";

		// general resource objects.
		public static		string		RESOURCE_STRINGS				= "strings";
		public static		string		RESOURCE_DBSTRINGS				= "dbstrings";

		// permission types 
		public static		string		PERMISSION_TARGET_GROUP			= "GROUP";
		public static		string		PERMISSION_TARGET_OBJECT		= "OBJECT";

		// group types
		public static		string		GROUP_TYPE_PROJECT				= "P";
		/// <summary>
		/// "T" is used as the team type code and also as other flags, so the field it is read from
		/// decides its meaning.
		/// </summary>
		public static		string		GROUP_TYPE_TASK					= "A";
		public static		string		GROUP_TYPE_EMPLOYEE				= "T";
		public static		string		GROUP_TYPE_EXPENSE				= "E";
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

		// copy constants: formats of the name of a copy, {0} the copy number, {1} the original name.
		public static		string		COPY_GENERAL_COPY_OF			= "Copy ({0}) of {1}";
		/// <summary>
		/// These patterns are filled with string.Format. Copy 2 of a record named Budget gives
		/// "Copy (2) of Budget", and a client acronym ABC gives "ABC(2)". {1} can come before {0}
		/// because placeholders are matched by index, not position.
		/// </summary>
		public static		string		COPY_CLIENT_ACR_COPY_OF			= "{1}({0})";

		// CustomTerminology defs.
		public static		string		CT_TAG_EMPLOYEE					= "Employee";
		/// <summary>
		/// Terminology keys are mixed-case words in singular and plural pairs, except the three VAT
		/// keys, which have no plurals.
		/// </summary>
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
		/// <summary>
		/// There is one display key for each PROJECT_STATUS_* letter and each PROJECT_BILLING_*
		/// letter, six and three, declared in the same order as those codes.
		/// </summary>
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
