using System;
using System.Web;
using System.Collections;
using System.Xml;
using Privotia.Shared;
using Privotia.TrackIt;


namespace webservicesUI.classes
{
	/// <summary>
	/// Static helpers that build workflow action packets for time and expense sheets and read sheet
	/// data, using the caller's session token.
	/// </summary>
	public class CApprove
	{
        /// <summary>
        /// This function sends an approve workflow action.
        /// </summary>
        /// <param name="sID">Sheet ID</param>
        /// <param name="objSessionToken">Token for the current session.</param>
        public static void Approve(string sID, object objSessionToken)
        {
            //Build the xml packet to submit the workflow action
            CStringBuilderXML strbAction = new CStringBuilderXML(false);
            // Every action packet uses this namespace-prefixed WORKFLOWACTION root, and
            // SubmitWorkflowAction receives it unchanged.
            strbAction.Append("<WorkflowAction:WORKFLOWACTION  xmlns:WorkflowAction=\"http://www.privotia.com/schemas/workflowaction.xsd\" ");
            strbAction.Append("ACTION=\"");
            strbAction.Append(CONSTANTS.APPROVE_APPROVE);
            strbAction.Append("\" ");
            // TYPE is worked out from the sheet's own rows, not supplied by the caller.
            strbAction.Append("TYPE=\"");

            //Determine whether this sheet is a time sheet or an expense sheet
            if(SheetTypeTime(sID, objSessionToken))
                strbAction.Append(CONSTANTS.SHEET_TYPE_TEMPTRANS);                
            else
                 strbAction.Append(CONSTANTS.SHEET_TYPE_TEMPACTEXP);

            strbAction.Append("\" ");
            strbAction.Append("SHEET=\"");
            strbAction.Append(sID);
            strbAction.Append("\"/>");

            // This is sent after SheetTypeTime has run its query, so approving one sheet costs two
            // round trips.
            CDataWrapper.ExecuteMethod("SubmitWorkflowAction", strbAction.ToString(), objSessionToken);
        }

        /// <summary>
        /// This function sends an approval override workflow action.
        /// </summary>
        /// <param name="sID">Sheet ID</param>
        /// <param name="sType">Type:  Sheet type.</param>
        /// <param name="objSessionToken">Token for the current session.</param>
        public static void ApprovalOverride(string sID, string sType, object objSessionToken)
        {
            //Build the xml packet to submit the workflow action
            CStringBuilderXML strbAction = new CStringBuilderXML(false);
            strbAction.Append("<WorkflowAction:WORKFLOWACTION  xmlns:WorkflowAction=\"http://www.privotia.com/schemas/workflowaction.xsd\" ");
            strbAction.Append("ACTION=\"");
            strbAction.Append(CONSTANTS.APPROVE_APPROVAL_OVERRIDE);
            strbAction.Append("\" ");
            // Here the caller supplies TYPE, and no lookup is done.
            strbAction.Append("TYPE=\"", sType);
            strbAction.Append("\" ");
            strbAction.Append("SHEET=\"");
            strbAction.Append(sID);
            strbAction.Append("\"/>");

            CDataWrapper.ExecuteMethod("SubmitWorkflowAction", strbAction.ToString(), objSessionToken);

        }

        /// <summary>
        /// This function sends a reject sheet workflow action given the sheet ID.
        /// </summary>
        /// <param name="sID">Sheet ID.</param>
        /// <param name="sReason">Reason:  Reason for the rejection.</param>
        /// <param name="objSessionToken">Token for the current session.</param>
        public static void RejectSheet(string sID, string sReason, object objSessionToken)
        {
            //Build the xml packet to submit the workflow action
            CStringBuilderXML strbAction = new CStringBuilderXML(false);
            strbAction.Append("<WorkflowAction:WORKFLOWACTION  xmlns:WorkflowAction=\"http://www.privotia.com/schemas/workflowaction.xsd\" ");
            strbAction.Append("ACTION=\"");
            strbAction.Append(CONSTANTS.APPROVE_REJECT_SHEET);
            strbAction.Append("\" ");
            // Any sheet with no TEMPTRANS rows is sent as an expense sheet, and that includes an
            // ID that does not exist.
            strbAction.Append("TYPE=\"");

            //Determine whether this sheet is a time sheet or an expense sheet
            if (SheetTypeTime(sID, objSessionToken))
                strbAction.Append(CONSTANTS.SHEET_TYPE_TEMPTRANS);
            else
                strbAction.Append(CONSTANTS.SHEET_TYPE_TEMPACTEXP);

            strbAction.Append("\" ");
            strbAction.Append("SHEET=\"");
            strbAction.Append(sID);
            strbAction.Append("\" ");
            // A null reason becomes an empty TITLE attribute, so the attribute is always present.
            if(sReason == null)
                sReason = "";
            strbAction.Append("TITLE=\"", sReason);
            strbAction.Append("\"/>");

            CDataWrapper.ExecuteMethod("SubmitWorkflowAction", strbAction.ToString(), objSessionToken);
        }

        /// <summary>
        /// This function sends a reject entries workflow action.
        /// </summary>
        /// <param name="alIDs">ArrayList of the entry IDs to be rejected.</param>
        /// <param name="sReason">Reason:  Reason for the rejection.</param>
        /// <param name="sType">Type:  Sheet type.</param>
        /// <param name="objSessionToken">Token for the current session.</param>
        public static void RejectEntries(ArrayList alIDs, string sReason, string sType, object objSessionToken)
        {
            // The reason is cut to its first 100 characters before it goes into TITLE. For
            // example, a 130-character reason keeps characters 0 to 99.
            if (sReason != null && sReason.Length > 100)
            {
                sReason = sReason.Substring(0, 100);
            }
            //Build the xml packet to submit the workflow action
            CStringBuilderXML strbAction = new CStringBuilderXML(false);
            strbAction.Append("<WorkflowAction:WORKFLOWACTION  xmlns:WorkflowAction=\"http://www.privotia.com/schemas/workflowaction.xsd\" ");
            strbAction.Append("ACTION=\"", CONSTANTS.APPROVE_REJECT_ENTRIES);
            strbAction.Append("\" ");
            strbAction.Append("TYPE=\"", sType);
            strbAction.Append("\" ");
            // This action works on entries, so SHEET is sent empty and the targets are listed
            // under REJECTEDIDS.
            strbAction.Append("SHEET=\"\" ");
            if (sReason == null)
                sReason = "";
            strbAction.Append("TITLE=\"", sReason);
            strbAction.Append("\">");
            strbAction.Append("<REJECTEDIDS>");
            // BuildIDsXML supplies the inner ID elements. With an empty list the REJECTEDIDS
            // element has no children.
            strbAction.Append(CHelpers.BuildIDsXML(alIDs));
            strbAction.Append("</REJECTEDIDS>");
            strbAction.Append("</WorkflowAction:WORKFLOWACTION>");

            // The builder itself is passed here rather than its ToString result.
            CDataWrapper.ExecuteMethod("SubmitWorkflowAction", strbAction, objSessionToken);
            
        }

        /// <summary>
        /// This is reject entries, set up for a single-item selection instead of XML packet of IDs
        /// </summary>
        /// <param name="sID">ID of the entry to be rejected.</param>
        /// <param name="sReason">Reason:  Reason for the rejection.</param>
        /// <param name="sType">Type:  Sheet type.</param>
        /// <param name="objSessionToken">Token for the current session.</param>
        public static void RejectEntry(string sID, string sReason, string sType, object objSessionToken)
        {
            // Same 100-character limit as RejectEntries, so both paths send reasons of the same
            // maximum length.
            if (sReason != null && sReason.Length > 100)
            {
                sReason = sReason.Substring(0, 100); //safety check
            }
            //Build the xml packet to submit the workflow action
            CStringBuilderXML strbAction = new CStringBuilderXML(false);
            strbAction.Append("<WorkflowAction:WORKFLOWACTION  xmlns:WorkflowAction=\"http://www.privotia.com/schemas/workflowaction.xsd\" ");
            strbAction.Append("ACTION=\"", CONSTANTS.APPROVE_REJECT_ENTRIES);
            strbAction.Append("\" ");
            strbAction.Append("TYPE=\"", sType);
            strbAction.Append("\" ");
            strbAction.Append("SHEET=\"\" ");
            if (sReason == null)
                sReason = "";
            strbAction.Append("TITLE=\"", sReason);
            strbAction.Append("\">");
            // The single ID is wrapped in the same REJECTEDIDS/ID shape that BuildIDsXML produces
            // for a list.
            strbAction.Append("<REJECTEDIDS><ID>");
            strbAction.Append(sID);
            strbAction.Append("</ID></REJECTEDIDS>");
            strbAction.Append("</WorkflowAction:WORKFLOWACTION>");

            CDataWrapper.ExecuteMethod("SubmitWorkflowAction", strbAction, objSessionToken);
        }

        /// <summary>
        /// This function sends an approve by exception workflow action.
        /// </summary>
        /// <param name="sID">Sheet ID.</param>
        /// <param name="sReason">Reason:  Reason the sheet is being approved by exception.</param>
        /// <param name="arrIDs">ArrayList of IDs to be approved by exception.</param>
        /// <param name="objSessionToken">Token to the current session.</param>
        public static void ApproveByException(string sID, string sReason, ArrayList arrIDs, object objSessionToken)
        {
            //Build the xml packet to submit the workflow action
            CStringBuilderXML strbAction = new CStringBuilderXML(false);
            strbAction.Append("<WorkflowAction:WORKFLOWACTION  xmlns:WorkflowAction=\"http://www.privotia.com/schemas/workflowaction.xsd\" ");
            strbAction.Append("ACTION=\"");
            strbAction.Append(CONSTANTS.APPROVE_BY_EXCEPTION);
            strbAction.Append("\" ");
            strbAction.Append("TYPE=\"");

            //Determine whether this sheet is a time sheet or an expense sheet
            if (SheetTypeTime(sID, objSessionToken))
                strbAction.Append(CONSTANTS.SHEET_TYPE_TEMPTRANS);
            else
                strbAction.Append(CONSTANTS.SHEET_TYPE_TEMPACTEXP);

            strbAction.Append("\" ");
            strbAction.Append("SHEET=\"");
            strbAction.Append(sID);
            strbAction.Append("\" ");
            if (sReason == null)
                sReason = "";
            strbAction.Append("TITLE=\"", sReason);
            strbAction.Append("\">");
            // Approve by exception lists its entry IDs under REJECTEDIDS, the same element name
            // used by the reject actions.
            strbAction.Append("<REJECTEDIDS>");
            strbAction.Append(CHelpers.BuildIDsXML(arrIDs));
            strbAction.Append("</REJECTEDIDS>");
            strbAction.Append("</WorkflowAction:WORKFLOWACTION>");

            CDataWrapper.ExecuteMethod("SubmitWorkflowAction", strbAction.ToString(), objSessionToken);
        }

        /// <summary>
        /// Used to get the data for the time sheet details page.
        /// </summary>
        /// <param name="ID">Selected sheet ID from the approve time sheets page.</param>
        /// <returns>Data set holding the TEMPTRANS table, or null if no ID was given.</returns>
        public static CDataSet GetTimeSheet(string ID, object objSessionToken)
        {
            // A null, blank or literal "blank" ID returns null, so callers must check for null
            // before using the result.
            if (ID != null && ID.Trim() != "" && ID != "blank")
            {
                //Create the Query string
                CStringBuilderSQL strbQuery = new CStringBuilderSQL();
                // The ID is placed inside quotes in the SQL text.
                strbQuery.Append("SELECT * FROM TEMPTRANS WHERE ID='", ID);
                strbQuery.Append("';");
                CDataSet dsData = new CDataSet();
                string gotXML = CDataWrapper.ExecuteQuery(strbQuery, objSessionToken);
                CDataTable dtData = new CDataTable(gotXML);
                dsData.Tables.Add(dtData, "TEMPTRANS");

                return dsData;
            }
            else
                return null;

        }

        /// <summary>
        /// Expense counterpart of GetTimeSheet. It reads TEMPACTEXP and follows the same null rules
        /// for ID.
        /// </summary>
        public static CDataSet GetExpenseSheet(string ID, object objSessionToken)
        {
            if (ID != null && ID.Trim() != "" && ID != "blank")
            {
                //Create the Query string
                CStringBuilderSQL strbQuery = new CStringBuilderSQL();
                strbQuery.Append("SELECT * FROM TEMPACTEXP WHERE ID='", ID);
                strbQuery.Append("';");

                CDataSet dsData = new CDataSet();
                dsData.Tables.Add(new CDataTable(CDataWrapper.ExecuteQuery(strbQuery, objSessionToken)), "TEMPACTEXP");

                return dsData;
            }
            else
                return null;
        }



        /// <summary>
        /// Returns the raw query result for sheets with status 'U' belonging to a manager, or null
        /// if the ID is empty, "blank" or not a whole number.
        /// </summary>
        public static string GetSheets(string sManagerID, object objSessionToken)
        {
            long lManagerID;
            // TryParse makes sure only a number reaches the SQL, and it is appended as a long, not
            // as text.
            if (sManagerID != null && sManagerID.Trim() != "" && sManagerID != "blank" && long.TryParse(sManagerID.Trim(), out lManagerID))
            {
                //Create the Query string
                CStringBuilderSQL strbQuery = new CStringBuilderSQL();
                strbQuery.Append("SELECT ID, TITLE FROM SHEET WHERE MANAGER=", lManagerID);
                // A space is added before AND so it stays apart from the numeric value.
                strbQuery.Append(" AND STATUS='U';");
                return CDataWrapper.ExecuteQuery(strbQuery, objSessionToken);
            }
            else
                return null;
        }

        /// <summary>
        /// True only when the count of 'U' sheets for this manager is above zero. A result with no
        /// RESULT element gives false.
        /// </summary>
        public static bool SheetsWaitingForApproval(TRACKIT_ID tidManager, object objSessionToken)
        {
            //Create the Query string
            CStringBuilderSQL strbQuery = new CStringBuilderSQL();

            strbQuery.Append("SELECT COUNT(MANAGER) AS 'COUNT' FROM SHEET WHERE STATUS='U' AND MANAGER =", ((long)tidManager));

            string strQueryResult = CDataWrapper.ExecuteQuery(strbQuery, objSessionToken);

            CNorleraXmlTextReader xmlReader = new CNorleraXmlTextReader(strQueryResult);
            xmlReader.WhitespaceHandling = WhitespaceHandling.None;

            // Skips forward until the reader reaches the RESULT element that holds the COUNT
            // attribute.
            while (xmlReader.Name != "RESULT")
            {
                if (xmlReader.EOF)
                {
                    xmlReader.Close();
                    return false;
                }

                xmlReader.Read();
            }

            // int.Parse throws if the COUNT attribute is missing or not numeric.
            if (int.Parse(xmlReader["COUNT"].ToString()) > 0)
            {
                xmlReader.Close();
                return true;
            }
            else
            {
                xmlReader.Close();
                return false;
            }

        }

        /// <summary>
        /// A sheet counts as a time sheet if it has at least one TEMPTRANS row. Quotes in the ID
        /// are doubled before it goes into the SQL.
        /// </summary>
        public static bool SheetTypeTime(string sSheetID, object objSessionToken)
        {
            if (sSheetID != null && sSheetID.Trim() != "" && sSheetID != "blank")
            {
                CNorleraXmlTextReader xmlReader = new CNorleraXmlTextReader(CDataWrapper.ExecuteQuery("SELECT COUNT(*) AS 'COUNT' FROM TEMPTRANS WHERE SHEET='" + sSheetID.Replace("'", "''") + "';", objSessionToken));
                xmlReader.WhitespaceHandling = WhitespaceHandling.None;

                while (xmlReader.Name != "RESULT")
                {
                    if (xmlReader.EOF)
                        return false;

                    xmlReader.Read();
                }

                if (int.Parse(xmlReader["COUNT"].ToString()) > 0)
                {
                    xmlReader.Close();
                    return true;
                }
                else
                {
                    xmlReader.Close();
                    return false;
                }
            }
            else
                return false;
        }

        /// <summary>
        /// Mirror of SheetTypeTime for TEMPACTEXP. A sheet with no rows in either table returns
        /// false from both.
        /// </summary>
        public static bool SheetTypeExpense(string sSheetID, object objSessionToken)
        {
            if (sSheetID != null && sSheetID.Trim() != "" && sSheetID != "blank")
            {
                CNorleraXmlTextReader xmlReader = new CNorleraXmlTextReader(CDataWrapper.ExecuteQuery("SELECT COUNT(*) AS 'COUNT' FROM TEMPACTEXP WHERE SHEET='" + sSheetID.Replace("'", "''") + "';", objSessionToken));
                xmlReader.WhitespaceHandling = WhitespaceHandling.None;

                while (xmlReader.Name != "RESULT")
                {
                    if (xmlReader.EOF)
                        return false;

                    xmlReader.Read();
                }

                if (int.Parse(xmlReader["COUNT"].ToString()) > 0)
                {
                    xmlReader.Close();
                    return true;
                }
                else
                {
                    xmlReader.Close();
                    return false;
                }
            }
            else
                return false;
        }

        /// <summary>
        /// Sums TEMPTRANS hours between the two dates, both ends included, counting only sheets
        /// under review. If sSheet is given, it filters by sheet and tidEmployee is ignored.
        /// </summary>
        public static double TempTransGetTotalHours(string sSheet, TRACKIT_ID tidEmployee, DateTime dtStartDate, DateTime dtEndDate, object objSessionToken)
        {
            //Create the Query string
            CStringBuilderSQL strbQuery = new CStringBuilderSQL();

            strbQuery.Append("SELECT SUM(TEMPTRANS.TOTAL) AS TOTALHOURS " +
                              "FROM TEMPTRANS JOIN SHEET ON SHEET.ID = TEMPTRANS.SHEET " +
                              "WHERE TEMPTRANS.[DATE]>='", dtStartDate);

            strbQuery.Append("' AND TEMPTRANS.[DATE] <='", dtEndDate);

            // The quote that closes the end date is written at the start of each branch, so both
            // branches must start with "'".
            if (sSheet != null)
            {
                strbQuery.Append("' AND TEMPTRANS.SHEET='", sSheet);
                strbQuery.Append("'");
            }
            else
                strbQuery.Append("' AND TEMPTRANS.EMPLOYEE=", (long)tidEmployee);

            strbQuery.Append(" AND SHEET.STATUS='", CONSTANTS.SHEET_UNDER_REVIEW);
            strbQuery.Append("'");

            CNorleraXmlTextReader xmlReader = new CNorleraXmlTextReader(CDataWrapper.ExecuteQuery(strbQuery, objSessionToken));
            xmlReader.WhitespaceHandling = WhitespaceHandling.None;

            // If RESULT is never found, the loop stops at EOF and reading continues, rather than
            // returning early.
            while (xmlReader.Name != "RESULT")
            {
                if (xmlReader.EOF)
                    break;

                xmlReader.Read();
            }

            // SUM returns NULL when no rows match, and the value then depends on how GetAttDouble
            // handles a missing attribute.
            double dblReturnTotalHourse = xmlReader.GetAttDouble("TOTALHOURS");
            xmlReader.Close();

            return dblReturnTotalHourse;
        }

        /// <summary>
        /// Same date-range total as above, but read from TRANS for one employee, with no filter on
        /// sheet status.
        /// </summary>
        public static double TransGetTotalHours(TRACKIT_ID tidEmployee, DateTime dtStartDate, DateTime dtEndDate, object objSessionToken)
        {
            CStringBuilderSQL strbQuery = new CStringBuilderSQL();
            strbQuery.Append("SELECT SUM(TOTAL) AS TOTALHOURS " +
                              "FROM TRANS " +
                              "WHERE [DATE] >='", dtStartDate);

            strbQuery.Append("' AND [DATE] <='", dtEndDate);

            strbQuery.Append("' AND EMPLOYEE=", (long)tidEmployee);

            CNorleraXmlTextReader xmlReader = new CNorleraXmlTextReader(CDataWrapper.ExecuteQuery(strbQuery, objSessionToken));
            xmlReader.WhitespaceHandling = WhitespaceHandling.None;

            while (xmlReader.Name != "RESULT")
            {
                if (xmlReader.EOF)
                    break;

                xmlReader.Read();
            }

            double dblReturnTotalHourse = xmlReader.GetAttDouble("TOTALHOURS");
            xmlReader.Close();

            return dblReturnTotalHourse;
        }

	}
}
