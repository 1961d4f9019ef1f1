using System;

using Privotia.Shared;

namespace Privotia.TrackITAPI
{
	// The error-code vocabularies of the API's classes. Every value is one of the CONSTANTS.ERROR_*
	// codes, so the same error has the same number whichever vocabulary names it.

	/// <summary>
	/// Workflow and copy errors (CWorkflow).
	/// </summary>
	public enum API_ERROR_INDEXES
	{
		COPY_TOO_LONG						= CONSTANTS.ERROR_COPY_TOO_LONG,
		WORKFLOW_MISSING_REQUIRED_FIELD		= CONSTANTS.ERROR_WORKFLOW_NEED_NAME,
		WORKFLOW_NAME_ALREADY_USED			= CONSTANTS.ERROR_WORKFLOW_NEED_UNIQUE_NAME,
		WORKFLOW_MISSING_APPROVING_MANAGER	= CONSTANTS.ERROR_WORKFLOW_NEED_MANAGER,
	}

	/// <summary>
	/// Time and attendance rule errors (CTimeAndAttendance).
	/// </summary>
	public enum TIAPIERROR
	{
		TIMATTVALIDATE001	= CONSTANTS.ERROR_TIMATT_NEED_NAME,
		TIMATTVALIDATE002	= CONSTANTS.ERROR_TIMATT_NEED_UNIQUE_NAME,
		TIMATTVALIDATE003	= CONSTANTS.ERROR_TIMATT_UNIQUE_TASK,
	}

	/// <summary>
	/// Custom field template errors (CCustomTemplate).
	/// </summary>
	public enum ECustomTemplateAPIError
	{
		eValidateCustomTemplateNameEmpty			= CONSTANTS.ERROR_CUSTOMTEMPLATE_NEED_NAME,
		eValidateCustomTemplateNameUnique			= CONSTANTS.ERROR_CUSTOMTEMPLATE_UNIQUE_NAME,
		eValidateCustomTemplateType					= CONSTANTS.ERROR_CUSTOMTEMPLATE_CHANGE_TYPE,
		eValidateCustomTemplateLinktype				= CONSTANTS.ERROR_CUSTOMTEMPLATE_CHANGE_LINKTYPE,
		eValidateCustomTemplateValueEmpty			= CONSTANTS.ERROR_CUSTOMTEMPLATE_VALUE_NEED_NAME,
		eValidateCustomTemplateValueUnique			= CONSTANTS.ERROR_CUSTOMTEMPLATE_VALUE_UNIQUE_NAME,
		eValidateCustomTemplateValueEntries			= CONSTANTS.ERROR_CUSTOMTEMPLATE_VALUE_ENTRIES,
		eValidateCustomTemplateValueDefaults		= CONSTANTS.ERROR_CUSTOMTEMPLATE_VALUE_DEFAULTS,
		eValidateCustomTemplateSingleValueDefault	= CONSTANTS.ERROR_CUSTOMTEMPLATE_VALUE_SINGLE_DEFAULT,
	}

	/// <summary>
	/// Report errors (CReport).
	/// </summary>
	public enum TrackitError
	{
		ReportsRefresh	= CONSTANTS.ERROR_REPORTS_REFRESH,
		NameRequired	= CONSTANTS.ERROR_REPORT_NEED_NAME,
		ValueNotUnique	= CONSTANTS.ERROR_REPORT_NEED_UNIQUE_NAME,
		ReportNoAccess	= CONSTANTS.ERROR_REPORT_FOLDER_ACCESS_DENIED,
	}

	/// <summary>
	/// Session errors (CTISession).
	/// </summary>
	public enum ReturnCode
	{
		AUDIT_INVALID_SESSION	= CONSTANTS.ERROR_SESSION_INVALID,
		AUDIT_SESSION_EXPIRED	= CONSTANTS.ERROR_SESSION_EXPIRED,
	}

	/// <summary>
	/// Assignment errors (CAssignment).
	/// </summary>
	public enum CTIAPIExceptionCode
	{
		AppModifyMSProjectAssignment	= CONSTANTS.ERROR_ASSIGNMENT_MSPROJECT_MODIFICATION,
	}
}
