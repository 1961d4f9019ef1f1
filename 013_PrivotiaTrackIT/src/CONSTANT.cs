/*
 * Holds the program's named values: single-letter status and type codes, XML element names, report
 * parameter keys, SQL date and time format strings, security bit flags and a few numeric limits.
 * Every member is a public const except one Guid field, so callers reach them through the type
 * name and need no instance. A const value is copied into each assembly that uses it at compile
 * time, so changing one here takes effect elsewhere only after those assemblies are rebuilt.
 * Several groups reuse the same short letters, so a code has meaning only within the group it was
 * read from.
 */
using System;
using System.Xml;
namespace Privotia.TrackIT
{
	/// <summary>
	/// Only constants and one static field live here; the empty public constructor adds nothing,
	/// because const members belong to the type and not to an instance.
	/// </summary>
	public class CONSTANT
	{
        
		#region GENERAL

        public const int AUDIT_LEVEL_DETAILED = 3000;
        
        /// <summary>
        /// Same value as RECORD_NEW, so a -1 taken from data cannot be told apart by value alone;
        /// the surrounding context decides which constant applies.
        /// </summary>
        public const int ETC_BLANK = -1;
        public const String ERROR_NOTAPPLICABLE     = "N/A";
        /// <summary>
        /// An asterisk followed by a space, so a label built by prefixing it is two characters
        /// longer than the original label.
        /// </summary>
        public const String PREFIX_REQUIRED_FIELD =  "* ";

        /// <summary>
        /// A four-character delimiter, so splitting must use the whole string; splitting "a|~~|b"
        /// on the single character '|' gives "a", "~~" and "b" instead of "a" and "b".
        /// </summary>
        public const String SEPARATOR_CUSTOMFIELD_LONG = "|~~|";
        /// <summary>
        /// Stored as a string, so arithmetic on it needs a parse first; int.Parse on it gives 40.
        /// </summary>
        public const String CUSTOMFIELDS_WIDTH = "40";

        /// <summary>
        /// .NET custom format: HH is the 24-hour hour and mm the minutes, with no separator, so
        /// 2:05 PM formats as "1405".
        /// </summary>
        public const String SQLTimeFormat = "HHmm";

        /// <summary>
        /// A plain string that differs from APIVERSION ("11.0"), so an ordinal comparison between
        /// the two is unequal even though both read as 11.
        /// </summary>
        public const String CURRENT_VERSION = "11";
        /// <summary>
        /// The letter "E" also appears in PROJECT_STATUS_ESTIMATE, WORKFLOW_TYPE_EXPENSES and other
        /// groups, so a match means something only within the expected group.
        /// </summary>
        public const String GROUPTYPE_EXPENSECATEGORY        = "E";

        public const String PROJECT_TRABILLABLE              = "TRABILLABLE";
        public const String PROJECT_EXPBILLABLE              = "EXPBILLABLE";


		#endregion
		#region VIEW	
        
        public const int COLOR_DATAGRID_ITEM	                = 15198191;	
        public const int COLOR_DATAGRID_ALTERITEM	            = 16777215;
        public const int COLOR_DATAGRID_SELECTEDITEM            = 14079722;
        public const int COLOR_HEADLINE                         = 664682;

        /// <summary>
        /// Zero, the same value as RECORD_NONE.
        /// </summary>
        public const long COMMON_UNUSED_PRO_TASK                = 0;

        public const int SESSION_EXPIRE_TIMESPAN_HOUR           = 24;

        public const int LIST_BEGIN_FOOTER                      = 3;

        public const int TEXTBOX_WIDTH                          = 156;

		#endregion
		#region TRACK.IT!
		
        public const String APIVERSION                    = "11.0";

        public const int COMMAND_TIMEOUT	                    = 6000;	
        
        /// <summary>
        /// Four separate letters, not flags, so "B" cannot be produced from "T" and "P" by any
        /// bitwise or string combination.
        /// </summary>
        public const String SOFTWARE_NONE		                = "N";
        public const String SOFTWARE_BOTH		                = "B";
        public const String SOFTWARE_TET		                = "T";
        public const String SOFTWARE_PRO		                = "P";
        /// <summary>
        /// "C" here is the same letter as LINKTYPE_CLIENT, and "W" has no other use in this class.
        /// </summary>
        public const String OVERTIME_RATE_CHARGE		        = "C";		
        public const String OVERTIME_RATE_WAGE		            = "W";		

        /// <summary>
        /// Six distinct status letters; "E", "A" and "F" are also billing codes below, and "F" is
        /// DB_FALSE, so a status and a billing code stored in one field could not be told apart.
        /// </summary>
        public const String PROJECT_STATUS_ESTIMATE		        = "E";
        public const String PROJECT_STATUS_QUOTATION		    = "Q";
        public const String PROJECT_STATUS_ACTIVE		        = "A";
        public const String PROJECT_STATUS_REJECTED	            = "R";
        public const String PROJECT_STATUS_TERMINATED	        = "T";
        public const String PROJECT_STATUS_FINISHED		        = "F";

        public const String PROJECT_BILLING_ESTIMATED_HOURS		= "E";
        public const String PROJECT_BILLING_ACTUAL_HOURS		= "A";
        public const String PROJECT_BILLING_FIXED_COST		    = "F";
        
        public const String WORKFLOW_TYPE_TIMESHEET             = "T";
        public const String WORKFLOW_TYPE_EXPENSES              = "E";
        
        /// <summary>
        /// Twelve link letters, all different within this group, so a single character identifies
        /// the link kind; "O" here is the letter, not the digit used by TA_ACCRUE_OVERTIME.
        /// </summary>
        public const String LINKTYPE_TRANS	                    = "M";
        public const String LINKTYPE_ACTEXP	                    = "X";
        public const String LINKTYPE_GROUP	                    = "G";
        public const String LINKTYPE_PROJECT	                = "P";
        public const String LINKTYPE_EMPLOYEE	                = "E";
        public const String LINKTYPE_ESTEXP	                    = "S";
        public const String LINKTYPE_CLIENT	                    = "C";
        public const String LINKTYPE_TASK	                    = "T";
        public const String LINKTYPE_RATE	                    = "R";
        public const String LINKTYPE_OVERTIME	                = "O";
        public const String LINKTYPE_REGION	                    = "N";
        public const String LINKTYPE_INVOICE	                = "I";

        /// <summary>
        /// Six distinct view letters; "T" and "E" collide with other groups but not within this
        /// one.
        /// </summary>
        public const String DEFAULT_VIEW_WELCOME                = "W";
        public const String DEFAULT_VIEW_TIMER                  = "T";
        public const String DEFAULT_VIEW_BULK                   = "B";
        public const String DEFAULT_VIEW_EXPENSE                = "X";
        public const String DEFAULT_VIEW_ESTIMATE               = "E";
        public const String DEFAULT_VIEW_TIMESHEET              = "M";


        /// <summary>
        /// Booleans stored as letters; a check against DB_TRUE alone treats every other letter as
        /// false, including any lower-case "t".
        /// </summary>
        public const String DB_TRUE                             = "T";
        public const String DB_FALSE                            = "F";

		#endregion
		#region DATABASE

        /// <summary>
        /// Written with braces, so it does not equal, as a string, the default Guid.ToString()
        /// output, which has none.
        /// </summary>
        public const String NO_SHEET                            = "{00000000-0000-0000-0000-000000000000}";
        
        /// <summary>
        /// The quotes are escaped only for C#; the resulting text is a standard XML declaration
        /// naming version 1.0 and UTF-8 encoding.
        /// </summary>
        public const String XML_HEADER		                    =   "<?xml version=\"1.0\" encoding=\"utf-8\" ?>";
        /// <summary>
        /// .NET custom format: yyyy is the four-digit year, MM the two-digit month (capital, unlike
        /// mm for minutes) and dd the day, giving eight digits with no separators.
        /// </summary>
        public const String SQL_DATE_FORMAT	                    =	"yyyyMMdd";
        /// <summary>
        /// The same date part followed by a space and 24-hour time with colons, 17 characters in
        /// all; swapping MM and mm would put minutes in the month position.
        /// </summary>
        public const String SQL_DATE_TIME_FORMAT                =   "yyyyMMdd HH:mm:ss";

        /// <summary>
        /// Values mostly pair a singular name with a plural made by adding S or ES, as CURRENCY
        /// with CURRENCIES.
        /// </summary>
        public const String XMLTAG_PHONE		                = "PHONE";
        public const String XMLTAG_PHONES		                = "PHONES";
        public const String XMLTAG_NOTE		                    = "NOTE";
        public const String XMLTAG_NOTES		                = "NOTES";
        public const String XMLTAG_ADDRESS		                = "ADDRESS";
        public const String XMLTAG_ADDRESSES	                = "ADDRESSES";
        public const String XMLTAG_CLIENT		                = "CLIENT";
        public const String XMLTAG_CLIENTS		                = "CLIENTS";
        public const String XMLTAG_CURRENCY		                = "CURRENCY";
        public const String XMLTAG_CURRENCIES	                = "CURRENCIES";
        public const String XMLTAG_CUSTOMFIELD	                = "CUSTOMFIELD";
        public const String XMLTAG_CUSTOMFIELDS	                = "CUSTOMFIELDS";
        public const String XMLTAG_ESTEXP                       = "ESTEXP";
        public const String XMLTAG_ESTEXPS		                = "ESTEXPS";
        public const String XMLTAG_VALUES		                = "VALUES";
        public const String XMLTAG_VALUE		                = "VALUE";
        public const String XMLTAG_DELETED		                = "DELETED";
        public const String XMLTAG_EMPLOYEE	                    = "EMPLOYEE";
        public const String XMLTAG_EMPLOYEES	                = "EMPLOYEES";
        public const String XMLTAG_PROJECT		                = "PROJECT";
        public const String XMLTAG_PROJECTS		                = "PROJECTS";
        public const String XMLTAG_TASK		                    = "TASK";
        public const String XMLTAG_TASKS		                = "TASKS";
        public const String XMLTAG_EMPLOYEETIMATTACC            = "EMPLOYEETIMATTACC";
        public const String XMLTAG_EMPLOYEETIMATTACCS           = "EMPLOYEETIMATTACCS";
        public const String XMLTAG_REPORTS                      = "REPORTS";
        public const String XMLTAG_REPORT                       = "REPORT";
        public const String XMLTAG_ID                           = "ID";
        public const String XMLTAG_CUSTOMTERMINOLOGY            = "CUSTOMTERMINOLOGY";
        public const String XMLTAG_ASSIGNMENT                   = "ASSIGNMENT";
        public const String XMLTAG_ASSIGNMENTS                  = "ASSIGNMENTS";
        public const String XMLTAG_ASSIGNMENT_OTRATE            = "OTRATE";
        public const String XMLTAG_ASSIGNMENT_OTCOST            = "OTCOST";
        /// <summary>
        /// The only name here with a prefix before a colon; in XML a prefixed name is bound to a
        /// namespace declaration, so it is not interchangeable with the plain name QUICKASSIGN.
        /// </summary>
        public const String XMLTAG_QUICKASSIGN                  = "QuickAssign:QUICKASSIGN";
        public const String XMLTAG_GROUP                        = "GROUP";
        public const String XMLTAG_GROUPS                       = "GROUPS";
        public const String XMLTAG_RATECHANGES                  = "RATECHANGES";
        public const String XMLTAG_RATECHANGE                   = "RATECHANGE";
        public const String XMLTAG_REGION                       = "REGION";
        public const String XMLTAG_REGIONS                      = "REGIONS";
        public const String XMLTAG_WORKFLOW_ACTION              = "WORKFLOWACTION";
        public const String XMLTAG_SHEETS                       = "SHEETS";
        public const String XMLTAG_REJECTEDIDS                  = "REJECTEDIDS";
        public const String XMLTAG_TEMPACTEXP                   = "TEMPACTEXP";
        public const String XMLTAG_TEMPACTEXPS                  = "TEMPACTEXPS";
        public const String XMLTAG_ACTEXP                       = "ACTEXP";
        public const String XMLTAG_ACTEXPS                      = "ACTEXPS";
        public const String XMLTAG_TEMPTRAN                     = "TEMPTRAN";
        public const String XMLTAG_TEMPTRANS                    = "TEMPTRANS";
        public const String XMLTAG_TRAN                         = "TRAN";
        public const String XMLTAG_TRANS                        = "TRANS";
        public const String XMLTAG_INITIALIZEDATABASE           = "INITIALIZEDATABASE";
        public const String XMLTAG_ADJUSTACCRUAL                = "ADJUSTACCRUAL";
        public const String XMLTAG_WORKFLOW                     = "WORKFLOW";
        public const String XMLTAG_WORKFLOWS                    = "WORKFLOWS";
        public const String XMLTAG_WORKFLOWEMPLOYEE             = "WORKFLOWEMPLOYEE";
        public const String XMLTAG_WORKFLOWEMPLOYEES            = "WORKFLOWEMPLOYEES";
        public const String XMLTAG_WORKFLOWMANAGER              = "WORKFLOWMANAGER";
        public const String XMLTAG_WORKFLOWMANAGERS             = "WORKFLOWMANAGERS";        
        public const String XMLTAG_ALREADYEXISTS                = "ALREADYEXISTS";

        //report parameter
        public const String REPPAR_EMPLOYEE_LIST                = "ELIST";
        /// <summary>
        /// Most keys end in "LIST", so suffix matching such as EndsWith("LIST") also catches ELIST,
        /// PLIST, PSLIST and the bare LIST key.
        /// </summary>
        public const String REPPAR_PROJECT_LIST                 = "PLIST";
        public const String REPPAR_PROJECT_STATUS_LIST          = "PSLIST";
        public const String REPPAR_TASK_LIST                    = "TLIST";
        public const String REPPAR_CLIENT_LIST                  = "CLIST";
        public const String REPPAR_REGION_LIST                  = "RLIST";
        public const String REPPAR_PROJECT_GROUP_LIST           = "PGLIST";
        public const String REPPAR_TASK_GROUP_LIST              = "TGLIST";
        public const String REPPAR_TEAM_LIST                    = "EGLIST";
        public const String REPPAR_STANDARD_LIST                = "LIST";
        public const String REPPAR_DATE_RANGE                   = "FROMTODATE";
        public const String REPPAR_TIMESHEET_OPTIONS            = "TIMESHEETOPTIONS";
        public const String REPPAR_TIMESHEET_OVER               = "TIMESHEETOVER";
        public const String REPPAR_TIMESHEET_UNDER              = "TIMESHEETUNDER";
        public const String REPPAR_EXPENSE_OPTIONS              = "EXPENSEOPTIONS";
        public const String REPPAR_ACTIVE_EMPLOYEE              = "ACTEMP";

        //report system parameter
        public const String REPSYS_SQLEXP_EMPLOYEEID            = "EMPLOYEE_ID";
        /// <summary>
        /// Upper-case names ending in _ID, one per kind, in the same set as EMPLOYEE_ID.
        /// </summary>
        public const String REPSYS_SQLEXP_ACTEXPID              = "ACTEXP_ID";
        public const String REPSYS_SQLEXP_GROUPID               = "GROUP_ID";
        public const String REPSYS_SQLEXP_PROJECTID             = "PROJECT_ID";
        public const String REPSYS_SQLEXP_TASKID                = "TASK_ID";
        public const String REPSYS_SQLEXP_ESTEXPID              = "ESTEXP_ID";
        public const String REPSYS_SQLEXP_CLIENTID              = "CLIENT_ID";
        public const String REPSYS_SQLEXP_REGIONID              = "REGION_ID";
        public const String REPSYS_SQLEXP_RATEID                = "RATE_ID";
        public const String REPSYS_SQLEXP_CURRENCYID            = "CURRENCY_ID";
        public const String REPSYS_SQLEXP_OVERTIMEID            = "OVERTIME_ID";
        public const String REPSYS_SQLEXP_TIMATTID              = "TIMATT_ID";
        public const String REPSYS_SQLEXP_WORKFLOWID            = "WORKFLOW_ID";

		#endregion
        #region API


        /// <summary>
        /// Each value is a distinct power of two, so rights can be combined and tested bitwise;
        /// READ plus MODIFY is 2 | 4 = 6, and 6 &amp; 8 = 0 shows that DELETE is absent.
        /// </summary>
        public const int SECURITY_ACCESS                        = 1;
        public const int SECURITY_READ                          = 2;
        public const int SECURITY_MODIFY                        = 4;
        public const int SECURITY_DELETE                        = 8;
        public const int SECURITY_LIMITED_ACCESS                = 16;

        /// <summary>
        /// Consecutive numbers from 95 to 99 rather than bit values, so each names one group and
        /// they cannot be OR-ed like the SECURITY_ flags; 95 | 96 gives 127, which is none of them.
        /// </summary>
        public const int SECURITY_GROUP_TET		                = 95;
        public const int SECURITY_GROUP_ADMINISTRATOR		    = 96;
        public const int SECURITY_GROUP_MANAGER	                = 97;
        public const int SECURITY_GROUP_LEADER	                = 98;
        public const int SECURITY_GROUP_AUDITOR	                = 99;

        /// <summary>
        /// RECORD_NEW and RECORD_NONE differ, -1 against 0, so a zero id is not taken as new when
        /// compared with RECORD_NEW.
        /// </summary>
        public const long RECORD_NEW                            = -1;
        public const long RECORD_NONE                           = 0;
        /// <summary>
        /// A Guid cannot be const in C#, so this is a static field, parsed from the braced text
        /// once when the type is first initialised.
        /// </summary>
        public static Guid RECORD_NEW_GUID                      = XmlConvert.ToGuid("{FFFFFFFF-FFFF-FFFF-FFFF-FFFFFFFFFFFF}");

        /// <summary>
        /// Five distinct field type letters; "N", "D", "M" and "X" recur in other groups with
        /// unrelated meanings.
        /// </summary>
        public const String CF_TYPE_ALPHANUMERIC                = "A";
        public const String CF_TYPE_NUMERIC                     = "N";
        public const String CF_TYPE_DATE                        = "D";
        public const String CF_TYPE_MULTI_CHOICE                = "M";
        public const String CF_TYPE_EXCLUSIVE_CHOICE            = "X";

        /// <summary>
        /// Three exclusive modes numbered 0 to 2, not flags, so only one applies; 1 | 2 = 3 matches
        /// none of them.
        /// </summary>
        public const int FIND_REPLACE_CHANGE_NONE               = 0;
        public const int FIND_REPLACE_CHANGE_LAST_RATE_ONLY     = 1;
        public const int FIND_REPLACE_CHANGE_SINCE_DATE         = 2;
    
        /// <summary>
        /// Numeric ids 0 and 1, so RECORD_NONE (0) and OVERTIME_BILLABLE_ID compare equal as
        /// numbers.
        /// </summary>
        public const int OVERTIME_BILLABLE_ID                   = 0;
        public const int OVERTIME_NON_BILLABLE_ID               = 1;

        /// <summary>
        /// Each value is an upper-case name and a field joined by a dot, so splitting on '.' gives
        /// two parts, such as TASK and PRORATE.
        /// </summary>
        public const String RATECHANGE_EMPLOYEE_WAGE            = "EMPLOYEE.WAGE";
        public const String RATECHANGE_EMPLOYEE_CHARGE          = "EMPLOYEE.CHARGE";
        public const String RATECHANGE_TASK_PRORATE             = "TASK.PRORATE";
                
        /// <summary>
        /// SHEET_REJECTED and APPROVE_REJECT_ENTRIES are both "R", and APPROVE_BY_EXCEPTION shares
        /// "E" with SHEET_TYPE_TEMPACTEXP, so these letters mean something only next to the field
        /// they came from.
        /// </summary>
        public const String SHEET_NOT_SUBMITTED                 = "N";
        public const String SHEET_REJECTED                      = "R";
        public const String SHEET_UNDER_REVIEW                  = "U";
        
        public const String APPROVE_APPROVE                     = "A";
        public const String APPROVE_REJECT_SHEET                = "S";
        public const String APPROVE_BY_EXCEPTION                = "E";
        public const String APPROVE_REJECT_ENTRIES              = "R";
        
        public const String SHEET_TYPE_TEMPTRANS                = "T";
        public const String SHEET_TYPE_TEMPACTEXP               = "E";

        /// <summary>
        /// Six unit codes; PERCENTAGE uses the symbol "%" rather than a letter.
        /// </summary>
        public const String TA_UNIT_NONE                        = "N";
        public const String TA_UNIT_HOUR                        = "H";
        public const String TA_UNIT_DAY                         = "D";
        public const String TA_UNIT_PERCENTAGE                  = "%";
        public const String TA_UNIT_MONTH                       = "M";
        public const String TA_UNIT_YEAR                        = "Y";

        public const String TA_ACCRUE_REGULAR                   = "R";
        /// <summary>
        /// The digit zero, not the letter O, so a comparison with "O" does not match.
        /// </summary>
        public const String TA_ACCRUE_OVERTIME                  = "0";
        public const String TA_ACCRUE_REGBOTH                   = "B";
        public const String TA_ACCRUE_FLEX                      = "F";
        public const String TA_ACCRUE_FLEXBOTH                  = "G";
        public const String TA_ACCRUE_THEORETICAL               = "N";

        //for leave calculation
        public const long LEAVE_PROJECT                         = 99;

        public const String RESOURCE_STRINGS                    = "strings";
        public const String RESOURCE_DBSTRINGS                  = "dbstrings";

        /// <summary>
        /// Upper case; an ordinal comparison against any other casing of the same letters fails.
        /// </summary>
        public const String OUTSIDE_MSP                         = "MSP";
        
        /// <summary>
        /// Full words rather than letters, and "GROUP" equals XMLTAG_GROUP, so the same literal
        /// serves both roles.
        /// </summary>
        public const String PERMISSION_TARGET_GROUP             = "GROUP";
        public const String PERMISSION_TARGET_OBJECT            = "OBJECT";
        #endregion
        #region API - OBJECT
        
        #endregion
        #region CONSTRUCTOR
        /// <summary>
        /// Constructor
        /// </summary>
        public CONSTANT()
		{
        }
		#endregion

    }
}
