/*
 * Holds shared constants for the mobile pages: the default browse window, entry type names,
 * session keys, short program-state codes and the error and prompt texts shown to users. Because
 * they are const, their values are copied into each caller at compile time, so changing one means
 * rebuilding the code that reads it.
 */
using Privotia.Shared ;


namespace Privotia.TrackIT.WASP
{
	/// <summary>
	/// Summary description for constant.
	/// </summary>
	public class CONSTANT
	{
		/// <summary>
		/// Empty public constructor; every member is const and is read through the class name, so
		/// an instance carries nothing.
		/// </summary>
		public CONSTANT()
		{
		}

		#region common constant

		//the number of days used when browse all transactions in a period
		public const int DATE_RANGE_DAYS = 7;
		//entry type name
		public const string ENTRYTYPE_NAME_TIME = "time";
		public const string ENTRYTYPE_NAME_EXPENSE = "expense";

		//session variables
		public const string SESSIONVARIABLE_SESSIONID = "SessionID";
		public const string SESSIONVARIABLE_USERID = "user_id";
		public const string SESSIONVARIABLE_PROGRAMSTATE = "ProgramState";

		/// <summary>
		/// Each program-state code pairs an area letter, T for time or E for expense, with an
		/// optional second letter B, E, A or D, following the browse, edit, add and delete constant
		/// names.
		/// </summary>
		public const string PROGRAMSTATE_TIME = "T";
		public const string PROGRAMSTATE_TIME_BROWSE = "TB";
		public const string PROGRAMSTATE_TIME_EDIT = "TE";
		public const string PROGRAMSTATE_TIME_ADD = "TA";
		public const string PROGRAMSTATE_TIME_DELETE = "TD";
		public const string PROGRAMSTATE_EXPENSE = "E";
		public const string PROGRAMSTATE_EXPENSE_BROWSE = "EB";
		public const string PROGRAMSTATE_EXPENSE_EDIT = "EE";
		public const string PROGRAMSTATE_EXPENSE_ADD = "EA";
		public const string PROGRAMSTATE_EXPENSE_DELETE = "ED";


		/// <summary>
		/// Appended after the project and task terminology labels when the time entry page first
		/// loads.
		/// </summary>
		public const string SEPERATOR = ":";
		public const int SCREENSIZE_WIDTH = 150;
		public const int SCREENSIZE_HEIGHT = 200;
		#endregion

		#region message strings

		//option
		public const string	MESSAGE_ERROR_OPTION_CONFIRM = "Password and confirm must be the same.";
		//time
		public const string	MESSAGE_ERROR_TIME_NOPROJECT = "You must have a project assignment.";
		/// <summary>
		/// TASK_TERMINOLOGY and PROJECT_TERMINOLOGY are placeholders that callers replace with the
		/// user's own terms before showing the message.
		/// </summary>
		public const string	MESSAGE_ERROR_TIME_NOTASK = "No TASK_TERMINOLOGY for this PROJECT_TERMINOLOGY active during current period.";
		public const string	MESSAGE_ERROR_TIME_NOPROJECTSELECTED = "You must select a project.";

		//expense
		public const string MESSAGE_ERROR_EXPENSE_VALIDATION_AMOUNTFORMAT = "Please enter a numeric value in the 'Amount' field.";

		//validation
		public const string	MESSAGE_ERROR_TIME_VALIDATION_DURATIONFORMAT = "Duration should be in HH:MM format.";
		/// <summary>
		/// Used by the mobile duration form, where a duration is typed as four digits with no
		/// colon, e.g. 0130 for one and a half hours.
		/// </summary>
		public const string	MESSAGE_ERROR_TIME_VALIDATION_DURATIONFORMAT_WASP = "Duration should be in HHMM format.";
		public const string	MESSAGE_ERROR_TIME_VALIDATION_PROJECT = "Wrong project ID.";
		public const string	MESSAGE_ERROR_TIME_VALIDATION_TASK = "Wrong task ID.";
		public const string	MESSAGE_ERROR_TIME_VALIDATION_DATE = "Please enter the date in a valid date format.";
		public const string	MESSAGE_ERROR_TIME_VALIDATION_GENERAL = "Error occurred when validate your input data";
		public const string	MESSAGE_ERROR_TIME_ADDNEW_GENERAL = "Error occurred when adding new timesheet.";
		public const string	MESSAGE_ERROR_TIME_EDIT_GENERAL = "Error occurred when editting timesheet.";
		public const string	MESSAGE_ERROR_TIME_EXECUTESQL = "Error occurred when executing SQL.";
		public const string MESSAGE_ERROR_TIME_OVERLAP = "Please enter a time for this day that does not overlap with other times entered for this day.";
		public const string MESSAGE_ERROR_TIME_CALCULATESTARTSTOP = "Error occurred when calculating start stop time.";
		public const string MESSAGE_ERROR_OPTION_DAYSTARTFORMAT = "'My Day Starts At'  time should be in HH:MM format.";
		
		//prompt
		public const string MESSAGE_PROMPT_NOENTRY = "No entry found.";


		#endregion

	}
}
