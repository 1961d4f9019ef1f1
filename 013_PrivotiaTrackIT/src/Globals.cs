/*
 * Collects fixed values shared across the program in four classes that declare only const fields:
 * a column length limit, numeric security object and security level identifiers, user-facing error
 * and prompt texts grouped under section comments, and two configuration key names. Since every
 * value is const, code reads them through the class name without creating an instance. The
 * compiler copies each const value into the code that uses it, so an edited value only takes
 * effect in callers once they are rebuilt. No class holds state, and the declared constructors are
 * empty.
 */
using Privotia.Shared;

namespace Privotia.TrackIT
{
	public class DATABASE_LIMIT
	{
		public const int CF_VALUE				= 250;		//maps to VARCHAR(250)
		/// <summary>
		/// Nothing is initialised here; CF_VALUE is read as DATABASE_LIMIT.CF_VALUE, so no instance
		/// is needed to reach it.
		/// </summary>
		public DATABASE_LIMIT()
		{}
	}
	
		
	/// <summary>
	/// Two unrelated sets share this class: the SECOBJ_ values, consecutive from 122 to 128,
	/// identify views, and the SECURITY_ values identify access levels. Both are plain int, so the
	/// compiler cannot catch a level passed where an object id is expected.
	/// </summary>
	public class SECURITY_CONSTANT
	{
		// [SecObjs]
		public const int SECOBJ_TET_ESTIMATE					= 122;		// DESKTOP - the Estimate view
		public const int SECOBJ_TET_CALENDAR					= 123;		// DESKTOP - the Calendar view
		public const int SECOBJ_TET_TIMER						= 124;		// DESKTOP - the Timer view
		public const int SECOBJ_TET_TIMESHEET					= 125;		// DESKTOP - the Timesheet view
		public const int SECOBJ_TET_ACTUAL_EXPENSE				= 126;		// DESKTOP - the Actual Expense view
		public const int SECOBJ_TET_BULK_TIME					= 127;		// DESKTOP - the Bulk Time view
		public const int SECOBJ_TET_EDIT_LEVELS					= 128;		// DESKTOP - the Edit Levels view
		// [SecLvls]
		public const int SECURITY_VIEW							= 86;		// Access to view the data. 
		public const int SECURITY_MENU							= 77;		// Access to toolbars & menus which launch other views.
		public const int SECURITY_REPORT						= 82;		// Access to launch application reports.
	
		public SECURITY_CONSTANT()
		{}
	}	
	
	/// <summary>
	/// Many texts contain upper-case tokens such as VIEW_NAME_HERE, YOUR_CUSTOMFIELD_NAME_HERE or
	/// EXPENSE_TERM that are literal parts of the string. Nothing in this class replaces them, so a
	/// caller showing one of these messages has to substitute the token first, or the user sees it
	/// verbatim.
	/// </summary>
	public class ERROR_MESSAGE
	{
		// CLogin
		
		public const string MESSAGE_ERROR_SECURITY_ACCESS										= "Access to the VIEW_NAME_HERE view is denied.\n Contact your manager or system administrator to access this view. ";
		public const string MESSAGE_ERROR_SECURITY_ACCESS_NONE									= "Access denied.  Please ensure your security level is correct. ";
		public const string MESSAGE_ERROR_LIST_FROMTO											= "The FROM or TO parameter is invalid.";
		public const string MESSAGE_ERROR_DATE_FROMTO											= "The From date should be before the To date.";

		/// <summary>
		/// Contains an HTML anchor, so it reads correctly only when written into a page as markup;
		/// output as plain or encoded text, the tags show up as characters.
		/// </summary>
		public const string MESSAGE_ERROR_LOGIN_NO_DATABASEXML_FILE_FOUND						= "Track-IT web edition could not locate the database.config file, or the contents of the file are incorrect.  Please see <a href='http://www.privotia.com/KBase/WebHelp/kbase2/generating_your_database_configuration_files.html'>how to create the database.config file</a>. ";
		/// <summary>
		/// Each \\n is two characters, a backslash and an n, not a line break; they only become a
		/// newline if the text is later embedded in script source, for example inside a JavaScript
		/// string literal.
		/// </summary>
		public const string MESSAGE_ERROR_LOGIN_EXPIRED											= "Your demo version of Track-IT Suite has expired.\\n\\nPlease contact your company's Track-IT Suite administrator or \\ncontact PRIVOTIA directly:\\n - Fax: +1-555-010-0000\\n - Email: info@privotia.com\\n - Toll free: North America: 1-800-555-0100, International: +800 5550 0100\\n - http://www.privotia.com.";
		public const string MESSAGE_ERROR_LOGIN_UPGRADE											= "Before continuing, Track-IT Suite must upgrade this database to the latest version.\\nPlease confirm that you have backed up and verified your data, the upgrade process cannot be reversed unless you have a valid backup.\\nDo you wish to proceed?";
		public const string MESSAGE_ERROR_LOGIN_PASSWORD										= "The user id or password you have supplied is incorrect, the specified web service is invalid or access to Track-IT web edition is denied. Please try again.";
		/// <summary>
		/// HTML table fragment 250 pixels wide with two tokens, YOUR_HEADER_HERE in the coloured
		/// header row and YOUR_ERROR_MESSAGE_HERE in the body row; both must be replaced to get a
		/// complete box, and whatever goes into the body becomes part of the HTML.
		/// </summary>
		public const string MESSAGE_ERROR_ALIGN_WRAPPER											= "<TABLE align=\"center\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\" width=\"250\"><TR bgcolor=\"#435E99\"><TD align=\"center\"><FONT face='arial' size='1' color='#FFFFFF'>YOUR_HEADER_HERE</FONT></TD></TR><TR bgcolor=\"#E7E7EF\"><TD align=\"center\"><FONT face='arial' size='1'>YOUR_ERROR_MESSAGE_HERE </FONT></TD></TR></TABLE> ";
		
		//Estimate
		public const string MESSAGE_ERROR_ESTIMATE_ERROR										= "Saving Estimate error.";
		/// <summary>
		/// The text allows 0, so the check that raises it has to accept 0 and reject only negative
		/// or non-numeric entries to match the wording.
		/// </summary>
		public const string MESSAGE_ERROR_ESTIMATE_INPUTERROR									= "One or more fields in the \"Estimate to Complete\" column contain invalid data.  Please enter a value that is 0 or greater.";
		
		// COption
		public const string MESSAGE_ERROR_OPTION_CONFIRM										= "Password and confirm must be the same.";
		public const string MESSAGE_ERROR_OPTION_DAYSTARTFORMAT									= "'My Day Starts At'  time should be in HH:MM format.";
		public const string MESSAGE_ERROR_OPTION_INPUT_DATE										= " Please enter the \"YOUR_DATE_FIELD_HERE\" date in a valid date format.";
		public const string MESSAGE_ERROR_OPTION_INPUT_MYDAY									= " \"My Day Starts At\"  time should be in HH:MM format.";
		public const string MESSAGE_ERROR_OPTION_INPUT_OTHER									= "Error occurred. Please check your input data and try again.";
		public const string MESSAGE_ERROR_OPTION_INPUT_PASSWORD									= "\"Password\" and \"Confirm password\" do not match. Please enter the password and confirmation password again.  ";
		public const string MESSAGE_ERROR_OPTION_SAVE											= " Save Option Error.";
		public const string MESSAGE_ERROR_OPTION_PASSWORD										= "Please enter a \"Password\".";
			
		//CCustomField
		public const string MESSAGE_ERROR_CF_REQUIRED_NOT_FILLED									= "Value(s) required for the custom field \"YOUR_CUSTOMFIELD_NAME_HERE\".";
		public const string MESSAGE_ERROR_CF_INVALID_DATE										= " Please enter the \"YOUR_CUSTOMFIELD_NAME_HERE\" field in a valid date format.";
		public const string MESSAGE_ERROR_CF_INVALID_NUMERIC									= " Please enter the \"YOUR_CUSTOMFIELD_NAME_HERE\" field in a valid numeric format.";
		/// <summary>
		/// Identical wording to MESSAGE_ERROR_BULKTIME_INVALID_DATERANGE; they are separate
		/// constants, so changing the supported range means editing both.
		/// </summary>
		public const string MESSAGE_ERROR_CF_INVALID_DATERANGE									= " Please enter a date between January 1, 1900 and December 31, 2199.";
		
		//CBulkTime
		public const string MESSAGE_ERROR_BULKTIME_NONEGTIVE									= "Duration can not be negative.";
		public const string MESSAGE_ERROR_BULKTIME_DELETE_UNSENT								= "Error occurred when delete not-sent time enties.";
		public const string MESSAGE_ERROR_BULKTIME_DELETE_FLAGGED								= "Error occurred when delete flagged time enties.";
		/// <summary>
		/// The 23.98-hour limit exists here only as words, not as a numeric constant, so any check
		/// enforcing it keeps its own number, which has to stay in step with this text.
		/// </summary>
		public const string MESSAGE_ERROR_BULKTIME_UPDATE_TOOMUCHTIME_BULK						= "Time cannot be more than 23.98 hours per day.";
		public const string MESSAGE_ERROR_BULKTIME_UPDATE_TOOMUCHTIME							= "There is too much time added for a day in your bulk timesheet.  See My Day Starts At option in options to change your start time.";
		public const string MESSAGE_ERROR_BULKTIME_NOFRESH										= "Please click the Refresh button first to accept the date change.";
		public const string MESSAGE_ERROR_BULKTIME_CF											= "Error occurred when saving custom fields.";
		public const string MESSAGE_ERROR_BULKTIME_LOADING										= "Error occurred when loading bulk time.";
		public const string MESSAGE_ERROR_BULKTIME_HOURS										= "Please enter time in a numeric format.  Example:  ";
		public const string MESSAGE_ERROR_BULKTIME_INVALID_DATERANGE							= " Please enter a date between January 1, 1900 and December 31, 2199.";
		
		//CExpense
		public const string MESSAGE_ERROR_EXPENSE_VALIDATION_AMOUNTFORMAT						= "Please enter a numeric value in the 'Amount' field.";
		public const string MESSAGE_ERROR_EXPENSE_DELETE										= "An error has occurred when deleting EXPENSE_TERM";
		public const string MESSAGE_ERROR_EXPENSE_INPUT_NUMERIC									= "Please enter a numeric value in the ' YOUR_NUMERIC_FIELD ' field.";
		public const string MESSAGE_ERROR_EXPENSE_INPUT_GENERAL									= "Please input data in a valid format.";
		public const string MESSAGE_ERROR_EXPENSE_INVALID_PROJECT								= "Please choose a \"YOUR_NAME_HERE\".";
		
		//CReport
		public const string MESSAGE_ERROR_REPORT_UPDATE											= "Update Report date error.";
		
		// CTime
		public const string MESSAGE_ERROR_TIME_NOPROJECT										= "There are no assignments available. Please contact your Track-IT pro Administrator for project and task assignments.";
		/// <summary>
		/// Carries two tokens, TASK_TERMINOLOGY and PROJECT_TERMINOLOGY, each of which has to be
		/// replaced separately.
		/// </summary>
		public const string MESSAGE_ERROR_TIME_NOTASK											= "No additional TASK_TERMINOLOGY for this PROJECT_TERMINOLOGY active during current period."; 
		public const string MESSAGE_ERROR_TIME_NOPROJECTSELECTED								= "You must select a project.";
		public const string MESSAGE_ERROR_TIME_VALIDATION_DURATIONFORMAT						= "Duration should be in HH:MM format.";
		public const string MESSAGE_ERROR_TIME_VALIDATION_PROJECT								= "Wrong project ID.";
		public const string MESSAGE_ERROR_TIME_VALIDATION_TASK									= "Wrong task ID.";
		public const string MESSAGE_ERROR_TIME_VALIDATION_DATE									= "Please enter the date in a valid date format.";
		/// <summary>
		/// The START and STARTSTOP texts begin with a space while the STOP text does not, so joined
		/// messages are spaced differently depending on which one is used.
		/// </summary>
		public const string MESSAGE_ERROR_TIME_VALIDATION_DATE_START							= " Start time should be in HH:MM format.";
		public const string MESSAGE_ERROR_TIME_VALIDATION_DATE_STARTSTOP						= " Start and stop time should be in HH:MM format.";
		public const string MESSAGE_ERROR_TIME_VALIDATION_DATE_STOP								= "Stop time should be in HH:MM format.";
		public const string MESSAGE_ERROR_TIME_DELETE											= "Error occurred when deleting timesheet.";
		public const string MESSAGE_ERROR_TIME_SAVING_CF										= "Error occurred when saving custom fields.";
		public const string MESSAGE_ERROR_TIME_OVERLAP											= "Please enter a time for this day that does not overlap with other times entered for this day.";
		public const string MESSAGE_ERROR_TIME_STARTBEFORESTOP									= "The start time should be before the end time.";
		
		//CRejectionTimeView
		public const string MESSAGE_ERROR_REJECTTIME_GENERAL									= "Can't display rejected time lists.";
				
		
		// [CTemplate]
		public const string MESSAGE_PROMPT_NOENTRY												= "No entry found.";
	}
	
	/// <summary>
	/// Configuration key names: renaming a constant leaves lookups unchanged, while editing a
	/// string value changes which setting is read.
	/// </summary>
	public class CONFIG
	{
		public const string RESTRICT_DATABASES					= "RestrictDatabases";
		public const string DATABASE_NAME						= "DatabaseName";
		
		public CONFIG()
		{}
	}
}
