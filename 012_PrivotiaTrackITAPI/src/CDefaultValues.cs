/*
 * Supplies the string value to store in a column that a new record leaves empty, and writes empty
 * placeholder XML sections for a new record of a given table. A static hashtable of delegates,
 * loaded once, maps either a bare column name or a 'Table.Column' key to one of the attributed
 * exception methods below. GetDefaultNewRecordValue tries the bare column key first, then the
 * table-qualified key, and falls back to a per-data-type default only when neither matches. Some
 * exception methods return constants, while others read the clock, the caller's employee ID from
 * CStateInfo, or a PREFS value through the state's connection.
 */
using System;
using System.Collections;
using Privotia.Shared;

namespace Privotia.TrackITAPI
{
	/// <summary>
	/// CDefaultValues encapsulates the default values that are used when this API is
	/// passed an empty string value for a null field of a new record.
	/// </summary>
	public class CDefaultValues
	{
		/// <summary>
		/// Shared by all callers and filled once by the static constructor. Every value must be a
		/// CDelDefaultValueException, because the lookup below casts each hit to that delegate
		/// type.
		/// </summary>
		protected static Hashtable m_hshDefaultValueExceptions;

		/// <summary>
		/// Runs once, before the class is first used. If loading the exceptions throws, each later
		/// use of CDefaultValues fails with a TypeInitializationException.
		/// </summary>
		static CDefaultValues()
		{
			// Exceptions to default value will be stored as a key of 'ColumnName' or 'TableName.ColumnName'
			// Key will point to a function ...
			// public static string DefaultXxxxException(string sDataType, CStateInfo siState)
			// All exception methods must return a string value that can then be assigned to the actual column 
			// All exception methods must have 'DefaultValueException' Attribute to identifiy methods 
			// that serve as default value exceptions.  Attribute properties include 'ColumnName' and 'TableName'.
			m_hshDefaultValueExceptions = CAPISupport.LoadDefaultValueExceptions();
		}

		/// <summary>
		/// Does nothing, because every member is static and there is no instance state.
		/// </summary>
		public CDefaultValues()
		{
		}

		/// <summary>
		/// GetDefaultNewRecordValue()
		/// Returns the default value for missing fields in a new record.
		/// </summary>
		public static string GetDefaultNewRecordValue(string sTableName, string sColumnName, string sDataType, CStateInfo siState)
		{
			// Note: All of our table structures now disallow nulls on every database column. Therefore, when
			// a new clinet for this API attempts to inesrt a new record with null or empty values on a column, 
			// the SQL insert statement will fail with a database exception.

			string sDefaultValue = "";

			// Lookup order matters: a bare column key such as "ID" matches in every table and wins
			// over any 'Table.Column' entry. For example, "DATE" has no bare entry here, so a
			// TRANS insert falls through to the "TRANS.DATE" key.
			object objHashKey;
			CDelDefaultValueException dvExceptionInvoker;
			// Hashtable's indexer returns null for a missing key rather than throwing, which is
			// why the null checks below are enough.
			objHashKey = m_hshDefaultValueExceptions[sColumnName];
			if(objHashKey == null)
				objHashKey = m_hshDefaultValueExceptions[sTableName + "." + sColumnName];
			// A delegate hit returns its result directly, so the data-type switch never runs for a
			// column that has an exception method.
			if(objHashKey != null)
			{
				// An entry of any other type would throw InvalidCastException here.
				dvExceptionInvoker = (CDelDefaultValueException)objHashKey;
				return dvExceptionInvoker(sDataType, siState);
			}
			else
			{
				// Provide standard default values... for inserting nulls where not allowed ...
				// Do this for a default of each data type ...

				switch (sDataType)
				{
					// The match is exact and case-sensitive against the data-type name. Any type
					// not listed, for example "Boolean", leaves the empty string set above.
					case "String":
						sDefaultValue = "";
						break;
					// The integral and floating types share one case, and all of them get the text
					// "0", which parses as either kind.
					case "Int16":
					case "Int32":
					case "Int64":
					case "Long":
					case "Double":
						sDefaultValue = "0";
						break;
					// Today's date, taken through TruncateTimeFromDateTime and written in the XML
					// date-time format, so it lines up with the date exception methods below.
					case "DateTime":
						sDefaultValue = CStringBuilderXML.TruncateTimeFromDateTime(System.DateTime.Now).ToString(CONSTANTS.XML_DATE_TIME_FORMAT);
						break;
					// Gives the empty Guid in its default string form instead of an empty string.
					case "Guid":
						Guid g;
						g = Guid.Empty;
						sDefaultValue = g.ToString();
						break;
				}
			}

			// Reached only on the fallback path. "String" and every unmatched data type return the
			// empty string.
			return sDefaultValue;
		}

		/// <summary>
		/// Appends empty container elements, and for some tables the available choices, to the XML
		/// of a new record. For example, "PROJECT" gets four empty sections, "EMPLOYEE" gets those
		/// four plus the time/attendance accounts section, "NOTES" gets nothing, and "WORKFLOW"
		/// skips the four but gets its matrix managers. Table names are compared case-sensitively.
		/// </summary>
		public static void BuildXmlForAdditionalInfo(string sTable, CStringBuilderXML sbXml, CStateInfo siState)
		{
			// These tables get none of the custom field, note, phone or address sections.
			if (sTable != "ASSIGN" && sTable != "CURRENCY" && sTable != "TIMATT" && sTable != "WORKFLOW" 
				&& sTable != "NOTES" && sTable != "PHONE" && sTable != "ADDRESS" && sTable != "CUSTOMTEMPLATE")
			{
				// Each start tag is followed at once by its end tag, so each section is present
				// but empty. They are written in the order custom fields, notes, phones,
				// addresses.
				sbXml.AppendStartTag(CONSTANTS.XMLTAG_CUSTOMFIELDS);
				sbXml.AppendEndTag(CONSTANTS.XMLTAG_CUSTOMFIELDS);

				sbXml.AppendStartTag(CONSTANTS.XMLTAG_NOTES);
				sbXml.AppendEndTag(CONSTANTS.XMLTAG_NOTES);

				sbXml.AppendStartTag(CONSTANTS.XMLTAG_PHONES);
				sbXml.AppendEndTag(CONSTANTS.XMLTAG_PHONES);

				sbXml.AppendStartTag(CONSTANTS.XMLTAG_ADDRESSES);
				sbXml.AppendEndTag(CONSTANTS.XMLTAG_ADDRESSES);
			}

			// These table checks are independent ifs, not else-ifs. A table can therefore get both
			// the common sections above and its own section below.
			if (sTable == "EMPLOYEE")
			{
				sbXml.AppendStartTag(CONSTANTS.XMLTAG_EMPLOYEETIMATTACCS);
				sbXml.AppendEndTag(CONSTANTS.XMLTAG_EMPLOYEETIMATTACCS);
			}
			
			if (sTable == "RATE")
			{
				// Passes -1 as the record ID, the same value that DefaultIDException gives a new
				// record's ID.
				CRate.BuildXmlForAvailableOvertimes((TRACKIT_ID)(-1L), sbXml, siState);
			}

			if (sTable == "WORKFLOW")
			{
				CWorkflow.BuildXmlForAvailableMatrixManagers((TRACKIT_ID)(-1L), true, sbXml, siState);
			}

			if (sTable == "CUSTOMTEMPLATE")
			{
				CCustomTemplate.BuildXmlForValues((TRACKIT_ID)(-1L), sbXml, siState);
			}
		}

		/// <summary>
		/// Has only a ColumnName, so the key is "ID" and it applies to the ID column of every
		/// table.
		/// </summary>
		[DefaultValueException(ColumnName="ID")]
		public static string DefaultIDException(string sDataType, CStateInfo siState)
		{
			// Formatted with US English culture so the text is always "-1" whatever the server
			// culture.
			return (-1L).ToString(CONSTANTS.CULTURE_US_ENGLISH);
		}

		/// <summary>
		/// Bare column key: applies to an ARCHIVE column in any table. HIDE and APPROVED below work
		/// the same way.
		/// </summary>
		[DefaultValueException(ColumnName="ARCHIVE")]
		public static string DefaultArchiveException(string sDataType, CStateInfo siState)
		{
			return CONSTANTS.FALSE;
		}

		[DefaultValueException(ColumnName="HIDE")]
		public static string DefaultHideException(string sDataType, CStateInfo siState)
		{
			return CONSTANTS.FALSE;
		}

		[DefaultValueException(ColumnName="APPROVED")]
		public static string DefaultApprovedException(string sDataType, CStateInfo siState)
		{
			return CONSTANTS.TRUE;
		}
	
		/// <summary>
		/// Key "ACTEXP.REQREI". It is consulted only when no bare "REQREI" entry exists.
		/// </summary>
		[DefaultValueException(TableName="ACTEXP", ColumnName="REQREI")]
		public static string DefaultActExpRequestReimbursement(string sDataType, CStateInfo siState)
		{
			return CONSTANTS.FALSE;
		}		

		[DefaultValueException(TableName="ACTEXP", ColumnName="BILLABLE")]
		public static string DefaultActExpBillable(string sDataType, CStateInfo siState)
		{
			return CONSTANTS.TRUE;
		}	

		[DefaultValueException(TableName="ACTEXP", ColumnName="BILLED")]
		public static string DefaultActExpBilled(string sDataType, CStateInfo siState)
		{
			return CONSTANTS.FALSE;
		}	

		/// <summary>
		/// Defaults the expense date to today, formatted like the DateTime fallback in
		/// GetDefaultNewRecordValue.
		/// </summary>
		[DefaultValueException(TableName="ACTEXP", ColumnName="DATE")]
		public static string DefaultActExpDate(string sDataType, CStateInfo siState)
		{
			return CStringBuilderXML.TruncateTimeFromDateTime(System.DateTime.Now).ToString(CONSTANTS.XML_DATE_TIME_FORMAT);
		}	

		[DefaultValueException(TableName="EMPLOYEE", ColumnName="START")]
		public static string DefaultEmployeeStart(string sDataType, CStateInfo siState)
		{
			return CStringBuilderXML.TruncateTimeFromDateTime(System.DateTime.Now).ToString(CONSTANTS.XML_DATE_TIME_FORMAT);
		}

		[DefaultValueException(TableName="EMPLOYEE", ColumnName="END")]
		public static string DefaultEmployeeEnd(string sDataType, CStateInfo siState)
		{
			// A fixed far-future end date, so a new employee has no effective end.
			return CStringBuilderXML.TruncateTimeFromDateTime(new DateTime(2100,12,31)).ToString(CONSTANTS.XML_DATE_TIME_FORMAT);
		}

		[DefaultValueException(TableName="EMPLOYEE", ColumnName="SOFTWARE")]
		public static string DefaultEmployeeSoftware(string sDataType, CStateInfo siState)
		{
			// A constant software code, not a value computed from the request.
			return CONSTANTS.SOFTWARE_TET;
		}

		[DefaultValueException(TableName="EMPLOYEE", ColumnName="SECURITY")]
		public static string DefaultEmployeeSecurity(string sDataType, CStateInfo siState)
		{
			// Stores the Security enum member's integer value as text, not its name.
			return ((int)Security.ManageBasic).ToString();
		}

		[DefaultValueException(TableName="EMPLOYEE", ColumnName="DAYS")]
		public static string DefaultEmployeeDays(string sDataType, CStateInfo siState)
		{
			// US English culture keeps "." as the decimal separator, so HOURS below becomes "7.5"
			// and not "7,5".
			return 5d.ToString(CONSTANTS.CULTURE_US_ENGLISH);
		}

		[DefaultValueException(TableName="EMPLOYEE", ColumnName="HOURS")]
		public static string DefaultEmployeeHours(string sDataType, CStateInfo siState)
		{
			return 7.5d.ToString(CONSTANTS.CULTURE_US_ENGLISH);
		}

		[DefaultValueException(TableName="CURRENCY", ColumnName="CONVERSION")]
		public static string DefaultCurrencyConversion(string sDataType, CStateInfo siState)
		{
			// A conversion factor of 1, so amounts are unchanged until a real rate is set.
			return 1d.ToString(CONSTANTS.CULTURE_US_ENGLISH);
		}

		[DefaultValueException(TableName="ESTEXP", ColumnName="DATE")]
		public static string DefaultEstimateExpenseDate(string sDataType, CStateInfo siState)
		{
			return CStringBuilderXML.TruncateTimeFromDateTime(System.DateTime.Now).ToString(CONSTANTS.XML_DATE_TIME_FORMAT);
		}	

		[DefaultValueException(TableName="GROUP", ColumnName="EFFDATE")]
		public static string DefaultGroupEffDate(string sDataType, CStateInfo siState)
		{
			return CStringBuilderXML.TruncateTimeFromDateTime(System.DateTime.Now).ToString(CONSTANTS.XML_DATE_TIME_FORMAT);
		}	

		[DefaultValueException(TableName="GROUP", ColumnName="LEADER")]
		public static string DefaultGroupLeader(string sDataType, CStateInfo siState)
		{
			// The leader is the employee making the request. This needs a non-null siState.
			return siState.EmployeeID.ToString();
		}	

		[DefaultValueException(TableName="INVOICE", ColumnName="DATE")]
		public static string DefaultInvoiceDate(string sDataType, CStateInfo siState)
		{
			return CStringBuilderXML.TruncateTimeFromDateTime(System.DateTime.Now).ToString(CONSTANTS.XML_DATE_TIME_FORMAT);
		}	

		[DefaultValueException(TableName="INVOICE", ColumnName="FROM")]
		public static string DefaultInvoiceFrom(string sDataType, CStateInfo siState)
		{
			// Reuses the invoice date logic. FROM, TO and DATE each read the clock separately, so
			// they agree unless calls straddle midnight.
			return DefaultInvoiceDate(sDataType, siState);
		}

		[DefaultValueException(TableName="INVOICE", ColumnName="TO")]
		public static string DefaultInvoiceTo(string sDataType, CStateInfo siState)
		{
			return DefaultInvoiceDate(sDataType, siState);
		}

		[DefaultValueException(TableName="INVOICE", ColumnName="POST")]
		public static string DefaultInvoicePost(string sDataType, CStateInfo siState)
		{
			// Returns the literal "F".
			return "F";
		}

		[DefaultValueException(TableName="OVERTIME", ColumnName="PRORATE")]
		public static string DefaultOvertimeProrate(string sDataType, CStateInfo siState)
		{
			return 1d.ToString(CONSTANTS.CULTURE_US_ENGLISH);
		}

		[DefaultValueException(TableName="PROJECT", ColumnName="STATUS")]
		public static string DefaultProjectStatus(string sDataType, CStateInfo siState)
		{
			// A new project starts in estimate status. Billing below defaults to estimated hours.
			return CONSTANTS.PROJECT_STATUS_ESTIMATE;
		}		
	
		[DefaultValueException(TableName="PROJECT", ColumnName="LEADER")]
		public static string DefaultProjectLeader(string sDataType, CStateInfo siState)
		{
			return siState.EmployeeID.ToString();
		}	

		[DefaultValueException(TableName="PROJECT", ColumnName="START")]
		public static string DefaultProjectStart(string sDataType, CStateInfo siState)
		{
			return CStringBuilderXML.TruncateTimeFromDateTime(System.DateTime.Now).ToString(CONSTANTS.XML_DATE_TIME_FORMAT);
		}	

		[DefaultValueException(TableName="PROJECT", ColumnName="END")]
		public static string DefaultProjectEnd(string sDataType, CStateInfo siState)
		{
			// One year ahead, then truncated to a date. AddYears maps 29 February to 28 February
			// when the target year is not a leap year.
			DateTime dtTmp = System.DateTime.Now;			
			dtTmp = CStringBuilderXML.TruncateTimeFromDateTime(dtTmp.AddYears(1));
			
			return dtTmp.ToString(CONSTANTS.XML_DATE_TIME_FORMAT);
		}			

		[DefaultValueException(TableName="PROJECT", ColumnName="BILL")]
		public static string DefaultProjectBill(string sDataType, CStateInfo siState)
		{
			return CONSTANTS.PROJECT_BILLING_ESTIMATED_HOURS;
		}	

		[DefaultValueException(TableName="PROJECT", ColumnName="ACTASSONLY")]
		public static string DefaultProjectAccAssOnly(string sDataType, CStateInfo siState)
		{
			return CONSTANTS.FALSE;
		}		

		[DefaultValueException(TableName="PROJECT", ColumnName="RESENTRY")]
		public static string DefaultProjectResEntry(string sDataType, CStateInfo siState)
		{
			return CONSTANTS.FALSE;
		}											

		[DefaultValueException(TableName="PROJECT", ColumnName="LINK")]
		public static string DefaultProjectLink(string sDataType, CStateInfo siState)
		{
			return CONSTANTS.FALSE;
		}

		[DefaultValueException(TableName="PROJECT", ColumnName="TRABILLABLE")]
		public static string DefaultProjectTrabillable(string sDataType, CStateInfo siState)
		{
			// Reads the billable-travel setting from PREFS, so the value follows the stored
			// preference and not a constant. This costs one query per new project that omits the
			// column.
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			sbSql.Append("SELECT TRABILLABLE FROM PREFS");
			// Needs siState.Connection to be usable. The scalar's text is returned exactly as the
			// query gives it.
			return siState.Connection.ExecuteScalarString((string)sbSql);
		}

		[DefaultValueException(TableName="PROJECT", ColumnName="EXPBILLABLE")]
		public static string DefaultProjectExpbillable(string sDataType, CStateInfo siState)
		{
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			sbSql.Append("SELECT EXPBILLABLE FROM PREFS");
			return siState.Connection.ExecuteScalarString((string)sbSql);
		}

		[DefaultValueException(TableName="TASK", ColumnName="LEADER")]
		public static string DefaultTaskLeader(string sDataType, CStateInfo siState)
		{
			return siState.EmployeeID.ToString();
		}

		[DefaultValueException(TableName="TASK", ColumnName="GLOBAL")]
		public static string DefaultTaskGlobal(string sDataType, CStateInfo siState)
		{
			// The brackets quote the column name so it is not read as the GLOBAL keyword.
			return siState.Connection.ExecuteScalarString("SELECT [GLOBAL] FROM PREFS");
		}

		[DefaultValueException(TableName="TASK", ColumnName="PRORATE")]
		public static string DefaultTaskProrate(string sDataType, CStateInfo siState)
		{
			// A prorate factor of 1, the same as OVERTIME.PRORATE.
			return 1d.ToString(CONSTANTS.CULTURE_US_ENGLISH);
		}

		[DefaultValueException(TableName="TASK", ColumnName="EFFDATE")]
		public static string DefaultTaskEffDate(string sDataType, CStateInfo siState)
		{
			return CStringBuilderXML.TruncateTimeFromDateTime(System.DateTime.Now).ToString(CONSTANTS.XML_DATE_TIME_FORMAT);
		}	

		[DefaultValueException(TableName="TEMPACTEXP", ColumnName="DATE")]
		public static string DefaultTempActExpDate(string sDataType, CStateInfo siState)
		{
			return CStringBuilderXML.TruncateTimeFromDateTime(System.DateTime.Now).ToString(CONSTANTS.XML_DATE_TIME_FORMAT);
		}	

		[DefaultValueException(TableName="TEMPACTEXP", ColumnName="REQREI")]
		public static string DefaultTempActExpRequestReimbursement(string sDataType, CStateInfo siState)
		{
			return CONSTANTS.FALSE;
		}

		[DefaultValueException(TableName="TEMPACTEXP", ColumnName="BILLABLE")]
		public static string DefaultTempActExpBillable(string sDataType, CStateInfo siState)
		{
			return CONSTANTS.TRUE;
		}

		[DefaultValueException(TableName="TEMPACTEXP", ColumnName="BILLED")]
		public static string DefaultTempActExpBilled(string sDataType, CStateInfo siState)
		{
			return CONSTANTS.FALSE;
		}									

		[DefaultValueException(TableName="TEMPTRANS", ColumnName="DATE")]
		public static string DefaultTempTransDate(string sDataType, CStateInfo siState)
		{
			return CStringBuilderXML.TruncateTimeFromDateTime(System.DateTime.Now).ToString(CONSTANTS.XML_DATE_TIME_FORMAT);
		}		

		[DefaultValueException(TableName="TEMPTRANS", ColumnName="START")]
		public static string DefaultTempTransStart(string sDataType, CStateInfo siState)
		{
			// Writes the current time of day through CTimeConvert, not a date string. START and
			// STOP both default to now, so a new entry with neither one given has a near-zero
			// span.
			return CTimeConvert.TimeToString(System.DateTime.Now);
		}		
		
		[DefaultValueException(TableName="TEMPTRANS", ColumnName="STOP")]
		public static string DefaultTempTransStop(string sDataType, CStateInfo siState)
		{
			return CTimeConvert.TimeToString(System.DateTime.Now);
		}
		//
		//
		//				***TRANSACTIONS***
		//	DEFAULT DATE AND TIME SHOULD BE CURENT NOT NULL!!!!!!!
		//
		//
		[DefaultValueException(TableName="TRANS", ColumnName="DATE")]	
		public static string DefaultTransDate(string sDataType, CStateInfo siState)
		{
			// Date columns use the truncated-date format, while START and STOP below use the
			// time-of-day format.
			return CStringBuilderXML.TruncateTimeFromDateTime(System.DateTime.Now).ToString(CONSTANTS.XML_DATE_TIME_FORMAT);
		}		

		[DefaultValueException(TableName="TRANS", ColumnName="START")]	
		public static string DefaultTransStart(string sDataType, CStateInfo siState)
		{
			return CTimeConvert.TimeToString(System.DateTime.Now);
		}		
		
		[DefaultValueException(TableName="TRANS", ColumnName="STOP")]		
		public static string DefaultTransStop(string sDataType, CStateInfo siState)
		{
			return CTimeConvert.TimeToString(System.DateTime.Now);
		}		
		
		[DefaultValueException(TableName="TRANS", ColumnName="BILLABLE")]	
		public static string DefaultTransBillable(string sDataType, CStateInfo siState)
		{
			// A new transaction defaults to billable but not billed, not in error and not linked.
			return CONSTANTS.TRUE;
		}			

		[DefaultValueException(TableName="TRANS", ColumnName="BILLED")]	
		public static string DefaultTransBilled(string sDataType, CStateInfo siState)
		{
			return CONSTANTS.FALSE;
		}	
	
		[DefaultValueException(TableName="TRANS", ColumnName="ERROR")]
		public static string DefaultTransError(string sDataType, CStateInfo siState)
		{
			return CONSTANTS.FALSE;
		}	

		[DefaultValueException(TableName="TRANS", ColumnName="WASLINKED")]
		public static string DefaultTransWasLinked(string sDataType, CStateInfo siState)
		{
			return CONSTANTS.FALSE;
		}	

		[DefaultValueException(TableName="WORKFLOW", ColumnName="TYPE")]
		public static string DefaultWorkflowType(string sDataType, CStateInfo siState)
		{
			// A new workflow defaults to the timesheet type.
			return CONSTANTS.WORKFLOW_TYPE_TIMESHEET;
		}		

		[DefaultValueException(TableName="WORKFLOW", ColumnName="TEMPLATE")]
		public static string DefaultWorkflowTemplate(string sDataType, CStateInfo siState)
		{
			// -1 as text in US English culture, the same form as the ID default.
			return (-1L).ToString(CONSTANTS.CULTURE_US_ENGLISH);
		}		

		[DefaultValueException(TableName="CUSTOMTEMPLATE", ColumnName="REQUIRED")]
		public static string DefaultCustomtemplateRequired(string sDataType, CStateInfo siState)
		{
			// Only CUSTOMTEMPLATE.REQUIRED has an entry here. Other CUSTOMTEMPLATE columns use
			// bare-column entries or the data-type fallback.
			return CONSTANTS.FALSE;
		}	
	}
}
