/*
 * Builds and saves a week-long timesheet grid for one employee. GetBulkTime loads seven days of
 * hours per project and task from TEMPTRANS and TRANS into a flat table, with seven consecutive
 * rows for each pair. ListBulkTime turns that table into a web Table of two title rows, one row
 * per pair, an input row with project and task lists, and a total row, and uses assignment rules
 * to choose text boxes or labels. On postback PrepareUpdate reads that Table back into a wide
 * table by fixed row and control positions, and UpdateBulkTime writes the changed editable days to
 * TEMPTRANS. The methods share no state beyond the constants, but the positions HandleRow and
 * HandleInputRow write must match the ones PrepareUpdate and MakeDailySummary read.
 * BuildDisplayTable builds a similar seven-day table from raw entries by a separate path.
 */
namespace Privotia.TrackIT.TrackITComponent
{
    using System;
    using System.Data;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Xml;

    using Privotia.TrackIT;
    using Privotia.Shared;

    /// <summary>	
    /// Represents a grid of timesheet data, similar to Excel.
    /// </summary>
    /// <type>concrete</type>
    public partial class BulkTime : System.ComponentModel.Component
    {
        /// <summary>
        /// Designer container, created in InitializeComponent; the shown code stores nothing else
        /// in it.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        public BulkTime(System.ComponentModel.IContainer container) 
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            // Runs after container.Add, which registers this component so the given container
            // disposes it along with its other components; a null container fails on that call,
            // before this line is reached.
            InitializeComponent();
        }
        /// <summary>
        /// Parameterless form for use without an outer container; it only creates the designer
        /// container.
        /// </summary>
        public BulkTime() 
        {
            ///
            /// This call is required by the Component designer.
            ///
            InitializeComponent();
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
        //
        public const int    FIRST_DATA_ROW              = 2;
        //
        private const string CBO_WIDTH_OUTER 			= "182px";
        public  const string CBO_WIDTH_INNER 			= "182px";
        /// <summary>
        /// Used as the Delete column width in MakeTableTitle and HandleRow, and also written as the
        /// size attribute of every day text box in HandleRow and HandleInputRow.
        /// </summary>
        private const string CBO_WIDTH_SMALL            = "4%";
        //
        private const int   ERROR_GENERAL               = -10000;
        private const int	ERROR_NOERROR				= 1;
        /// <summary>
        /// Negative codes UpdateBulkTime returns in place of an entry count: -2 when clearing a day
        /// of a row marked for delete fails, -1 when clearing a changed day fails otherwise, -3
        /// when a day's total is too high or an insert fails, and -4 when a day's custom-field
        /// statement fails.
        /// </summary>
        private const int   ERROR_BULKTIME_DELETE_FLAGGED = -2;
        private const int   ERROR_BULKTIME_DELETE_DATE_NOSEND = -1;
        private const int   ERROR_BULKTIME_UPDATE = -3;
        private const int   ERROR_BULKTIME_UPDATE_CF = -4;
        //
        public  const string SHEET_STATUS_TRANS         = "A";
        //
        public  const string TABLE_NAME_ORIGINAL        = "OriginalData";
        /// <summary>
        /// Table names given to the results of GetOriginalData and BuildProjectTaskTable.
        /// </summary>
        public  const string TABLE_NAME_PROJECTTASKLIST = "ProjectTaskList";

        /// <summary>
        /// Given a user, project, and task, return the ID of a TEMPTRANS record that uses 
        /// those codes if there is such a record; else return a unique ID of possibly 
        /// non-existent record
        /// </summary>
        /// <param name="iUser"></param>
        /// <param name="iProject"></param>
        /// <param name="iTask"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static System.Guid GetTempEntryID(TRACKIT_ID iUser, TRACKIT_ID iProject, TRACKIT_ID iTask, DateTime dt)
        {
            string      strSQL;
            CNorleraXmlTextReader    dataReader = null;
            System.Guid guidReturnValue;

            // Matches the exact day as a yyyyMMdd literal plus user, project and task; with no
            // ORDER BY, TOP 1 returns any one of the rows when several entries share these codes.
            strSQL = " SELECT TOP 1 " +
                        "[ID] " +
                        " FROM TEMPTRANS " +
                        " WHERE [DATE] = '" + dt.ToString("yyyyMMdd") + "' "
                        + " AND [EMPLOYEE] = " + iUser
                        + " AND [PROJECT] = " + iProject.ToString()
                        + " AND [TASK] = " + iTask.ToString();

            try
            {
                dataReader     = TWDatabase.GetDataToReader(strSQL);
                guidReturnValue= dataReader.GetAttGuid("ID");
            }
            catch
            {
                // Any exception from running the query or reading the ID lands here and yields a
                // fresh random Guid, so a lookup error does not escape; two calls for a cell with
                // no entry therefore return two different IDs.
                guidReturnValue = System.Guid.NewGuid();
            }
            finally
            {
                if (dataReader  != null)	    { dataReader.Close();      }
            }

            return guidReturnValue;
        } // eof GetTempEntryID

        /// <summary>
        /// Return a DataTable representing the bulk timesheet data for a given user over a given time 
        /// interval.  Columns: 
        /// DATE,PROJECT,PRONAME,TASK,TASNAME,TOTAL,EDITABLE,DESC,CUSTOMFILEDS,OTCOSTID,OTRATEID,NEWID
        /// </summary>
        /// <param name="iUserID"></param>
        /// <param name="dtStart"></param>
        /// <param name="dtStop"></param>
        /// <returns></returns>
        public static DataTable GetBulkTimesheetRS(TRACKIT_ID iUserID, DateTime dtStart, DateTime dtStop)      
        {
            string strTempTrans;
            string strTrans;
            string strTransTemp;
            string strTemp;
            string       strSQL = "";
            CStringBuilderSQL ssqlStringBuilder;
            CNorleraXmlTextReader dataReader;
            ArrayList	arrayReturnValue;
            bool		bIfEditable;
            DateTime	dDateTemp;
            CBulkTime	objBulkTime;
            DataTable	dataTableReturnValue;
            //
            TRACKIT_ID	iProjectID;
            TRACKIT_ID	iTaskID;

            bool        bTrabillable;

            DateTime	date; 

            // Four inner queries list the distinct project/task pairs the user has in the range.
            // strTemp and strTrans read TEMPTRANS and TRANS with the bare project name;
            // strTempTrans and strTransTemp do the same but join CLIENT and prefix the trimmed
            // client acronym, so those two forms drop pairs whose project has no matching client
            // row. Both range ends are inclusive.
            strTemp = 
                          "SELECT [PROJECT],[TASK],"
                        +          "[PROJECT].[NAME] AS [PRONAME]"
                        +       ", [TASK].[NAME] AS [TASNAME] "

                        + " FROM "
                        +      " [TEMPTRANS] "
                        +      " JOIN [PROJECT] ON [TEMPTRANS].[PROJECT]=[PROJECT].[ID] "
                        +      "    JOIN [TASK] ON [TEMPTRANS].[TASK]=[TASK].[ID] "
                        + "  WHERE [EMPLOYEE]=" + iUserID.ToString()
                        + " AND [DATE]>='" +  dtStart.ToString("yyyyMMdd")
                        + "'  AND [DATE]<='" + dtStop.ToString("yyyyMMdd")
                        + "'  GROUP BY [PROJECT],[PROJECT].[NAME],[TASK],[TASK].[NAME] ";

            strTempTrans = 
                         " SELECT [PROJECT],[TASK],"
                        +      "RTRIM([CLIENT].[ACR])+RTRIM([PROJECT].[NAME]) AS [PRONAME]"
                        +      ", [TASK].[NAME] AS [TASNAME] "
                        + "  FROM "  
                        + "   [TEMPTRANS] "
                        + "   JOIN [PROJECT] ON [TEMPTRANS].[PROJECT]=[PROJECT].[ID] "
                        + "    JOIN [TASK] ON [TEMPTRANS].[TASK]=[TASK].[ID]"
                        + "    JOIN [CLIENT] ON [CLIENT].[ID]=[PROJECT].[CLIENT]"
                        + "   WHERE [EMPLOYEE]=" + iUserID.ToString()
                        + " AND [DATE]>='"   + dtStart.ToString("yyyyMMdd")
                        + "'  AND [DATE]<='" + dtStop.ToString("yyyyMMdd") 
                        + "'  GROUP BY [PROJECT],RTRIM([CLIENT].[ACR])+RTRIM([PROJECT].[NAME]),[TASK],[TASK].[NAME] ";

            strTrans=
                     "SELECT [PROJECT],[TASK]," 
                        +      "[PROJECT].[NAME] AS [PRONAME], " 
                        +       " [TASK].[NAME] AS [TASNAME] "

                        + " FROM "  
                        + " [TRANS] "
                        + " JOIN [PROJECT] ON [TRANS].[PROJECT]=[PROJECT].[ID] " 
                        + " JOIN [TASK] ON [TRANS].[TASK]=[TASK].[ID]"  

                        + "  WHERE [EMPLOYEE]=" + iUserID.ToString()
                        + " AND [DATE]>='" + dtStart.ToString("yyyyMMdd")
                        + "'  AND [DATE]<='" + dtStop.ToString("yyyyMMdd")

                        + "'  GROUP BY [PROJECT],[PROJECT].[NAME],[TASK],[TASK].[NAME] ";

            strTransTemp=
                      " SELECT [PROJECT],[TASK],"
                        +      "RTRIM([CLIENT].[ACR])+RTRIM([PROJECT].[NAME])  AS [PRONAME]"
                        +        ",[TASK].[NAME] AS [TASNAME] "
                        + "  FROM " 
                        + " [TRANS] "  
                        + "    JOIN [PROJECT] ON [TRANS].[PROJECT]=[PROJECT].[ID] "
                        + "    JOIN [TASK] ON [TRANS].[TASK]=[TASK].[ID] "
                        + "    JOIN [CLIENT] ON [CLIENT].[ID]=[PROJECT].[CLIENT]"
                        + "   WHERE [EMPLOYEE]=" + iUserID.ToString()
                        + " AND [DATE]>='" + dtStart.ToString("yyyyMMdd")
                        + "'  AND [DATE]<='" + dtStop.ToString("yyyyMMdd") 
                        + "'  GROUP BY [PROJECT],RTRIM([CLIENT].[ACR])+RTRIM([PROJECT].[NAME]),[TASK],[TASK].[NAME] ";

            ssqlStringBuilder = new CStringBuilderSQL();

            // Adds two billable flags to the outer select: the project's own TRABILLABLE and a
            // correlated subquery for this user's assignment on the same project and task, which
            // gives NULL when there is no such assignment row.
            ssqlStringBuilder.Append("PROJECT.TRABILLABLE AS PROTRABILLABLE, "
                         + "(SELECT ASSIGN.TRABILLABLE FROM ASSIGN WHERE ASSIGN.PROJECT=DERIVEDTBL.PROJECT "
                         + "AND ASSIGN.TASK=DERIVEDTBL.TASK AND ASSIGN.EMPLOYEE=", (long)iUserID); // Cast otherwise; ambiguous
            ssqlStringBuilder.Append(") AS ASSTRABILLABLE");

            // One T-SQL batch reads PREFS.SHORTNAME and runs the acronym-prefixed union when it is
            // 'T', the bare-name union otherwise. UNION ALL keeps a pair found in both tables
            // twice, and the outer GROUP BY folds the copies back into one row. ORDER BY PRONAME,
            // TASNAME fixes the order in which the grid shows the rows.
            strSQL =" IF (SELECT "
                        + "[SHORTNAME] "
                        + "FROM "
                        + "[PREFS] "
                        +" ) = 'T' " 
                    +  " BEGIN " 
                    
                    +    " SELECT [PROJECT],[TASK],[PRONAME],"

                                            + (string)ssqlStringBuilder

                        + ",[TASNAME] FROM ( "
                        + strTempTrans 
                        + " UNION " 
                        + " ALL "
                        + strTransTemp
                        + " )"
                        + " DERIVEDTBL, PROJECT WHERE DERIVEDTBL.PROJECT=PROJECT.ID"
                        + " GROUP BY [PROJECT],[PRONAME],[TRABILLABLE],[TASK],[TASNAME] "
                        + " ORDER BY [PRONAME] , [TASNAME] "
                    + " END " 
                    + " ELSE " 
                    + " BEGIN " 
                    + " SELECT [PROJECT],[TASK],[PRONAME],"
                        + (string)ssqlStringBuilder
                        + ",[TASNAME] FROM ( "
                        + strTemp 
                        + " UNION " 
                        + " ALL "
                        + strTrans
                        + " )"
                        + " DERIVEDTBL, PROJECT WHERE DERIVEDTBL.PROJECT=PROJECT.ID"
                        + " GROUP BY [PROJECT],[PRONAME],[TRABILLABLE],[TASK],[TASNAME] "
                        + " ORDER BY [PRONAME] , [TASNAME] "
                    + " END ";                          


            dataReader = TWDatabase.GetDataToReader(strSQL);
            arrayReturnValue = new ArrayList();

            //
            while (dataReader.EOF != true && dataReader.NodeType != XmlNodeType.EndElement)
            {
                // For each pair the reader returns, one object is made per day from dtStart to
                // dtStop inclusive, so the list holds consecutive blocks of (dtStop -
                // dtStart).Days + 1 objects in day order. With GetBulkTime's seven-day range, 4
                // pairs give 28 objects; HandleRow and ListBulkTime depend on this block layout.
                for (dDateTemp=dtStart; dDateTemp<=dtStop; dDateTemp=dDateTemp.AddDays(1))		
                {
                    objBulkTime   = new CBulkTime();

                    objBulkTime.m_dDate        = dDateTemp;
                    objBulkTime.m_iProjectID   = dataReader.GetAttID("PROJECT");

                    objBulkTime.m_sProjectName = dataReader.GetAttribute("PRONAME");
                    // Names are HTML-encoded here, once, because HandleRow puts them into cell
                    // Text without encoding them again.
                    objBulkTime.m_sProjectName = HttpContext.Current.Server.HtmlEncode(objBulkTime.m_sProjectName);

                    objBulkTime.m_iTaskID      = dataReader.GetAttID("TASK");
                    objBulkTime.m_sTaskName    = dataReader.GetAttribute("TASNAME");
                    objBulkTime.m_sTaskName = HttpContext.Current.Server.HtmlEncode(objBulkTime.m_sTaskName);

                    // An empty assignment flag lets the project's flag decide. A billable result
                    // becomes rate ID 0 and a non-billable one becomes 1, the same mapping
                    // GetDefaultBillable uses; if the second pass finds an entry for the cell,
                    // that entry's stored OTRATEID replaces this value.
                    if (dataReader["ASSTRABILLABLE"] != "")
                    {
                        bTrabillable = dataReader.GetAttBool("ASSTRABILLABLE");
                    }
                    else
                    {
                        bTrabillable = dataReader.GetAttBool("PROTRABILLABLE");
                    }
                    objBulkTime.m_iRATEID      = (TRACKIT_ID)(long)(bTrabillable ? 0 : 1);

                    arrayReturnValue.Add(objBulkTime);
                }
                dataReader.Read();
            }

            if (dataReader != null) { dataReader.Close(); }

            // LoadDataRow below fills these columns by position from each object's value array, so
            // their order matters; NEWID is then set by name.
            dataTableReturnValue = new System.Data.DataTable("BulkTimeTable");

            dataTableReturnValue.Columns.Add("DATE"			    , typeof(System.DateTime));
            dataTableReturnValue.Columns.Add("PROJECT"			, typeof(TRACKIT_ID));
            dataTableReturnValue.Columns.Add("PRONAME"			, typeof(string));
            dataTableReturnValue.Columns.Add("TASK"				, typeof(TRACKIT_ID));
            dataTableReturnValue.Columns.Add("TASNAME"			, typeof(string));
            dataTableReturnValue.Columns.Add("TOTAL"			, typeof(double));
            dataTableReturnValue.Columns.Add("EDITABLE"			, typeof(bool));
            dataTableReturnValue.Columns.Add("DESC"				, typeof(string));
            dataTableReturnValue.Columns.Add("CUSTOMFILEDS"		, typeof(string));
            dataTableReturnValue.Columns.Add("OTCOSTID"			, typeof(TRACKIT_ID));
            dataTableReturnValue.Columns.Add("OTRATEID"			, typeof(TRACKIT_ID));
		    dataTableReturnValue.Columns.Add("NEWID"			, typeof(System.Guid));

            // Second pass: every entry the user has in the range. TEMPTRANS rows take their
            // sheet's STATUS through a LEFT JOIN; TRANS rows get an empty-Guid SHEET and ID and
            // the fixed status U.
            strTemp =
                    " SELECT TEMPTRANS.[DATE],TEMPTRANS.TOTAL,TEMPTRANS.PROJECT, TEMPTRANS.TASK"
                        +",TEMPTRANS.SHEET,SHEET.STATUS "
                        + " , TEMPTRANS.[DESC] "
                        + " , TEMPTRANS.[ID]   " 
                        + " , TEMPTRANS.OTCOSTID " 
                        + " , TEMPTRANS.OTRATEID " 
                        
                        
                        + " FROM TEMPTRANS"
                        + " LEFT OUTER JOIN SHEET " 
                        + " ON TEMPTRANS.SHEET=SHEET.ID "
                        + " WHERE TEMPTRANS.EMPLOYEE = " + iUserID.ToString()
                        + " AND TEMPTRANS.[DATE]>='" + dtStart.ToString("yyyyMMdd")
                        + "' AND TEMPTRANS.[DATE]<='" + dtStop.ToString("yyyyMMdd") + "'";

            strTrans = 
                    " SELECT TRANS.[DATE],TRANS.TOTAL,TRANS.PROJECT, TRANS.TASK, '" + System.Guid.Empty.ToString("B") + "' AS SHEET,'" 
                        + "U" + "' AS STATUS " 
                        + " , TRANS.[DESC] " 
                        + " ,  '" + System.Guid.Empty.ToString("B") + "'  AS [ID]   " 
                        + " , TRANS.OTCOSTID " 
                        + " , TRANS.OTRATEID " 
                        + " FROM TRANS " 
                        + " WHERE TRANS.EMPLOYEE = " + iUserID.ToString()
                        + " AND TRANS.[DATE]>='" + dtStart.ToString("yyyyMMdd")
                        + "' AND TRANS.[DATE]<='" + dtStop.ToString("yyyyMMdd") + "'" ;

            // The outer select lists OTRATEID before OTCOSTID; the reader below reads columns by
            // attribute name, so this order does not affect it.
            strSQL = " SELECT [DATE],TOTAL,PROJECT,TASK,SHEET,STATUS"
                        + " , [DESC] , [ID] , OTRATEID , OTCOSTID "
                        + " FROM ( "
                        + strTemp 
                        + " UNION ALL "
                        + strTrans
                        + " ) DERIVEDTBL";

            dataReader = TWDatabase.GetDataToReader(strSQL);

            //
            while (dataReader.EOF != true && dataReader.NodeType != XmlNodeType.EndElement)
            {
                iProjectID  = dataReader.GetAttID("PROJECT");		
                iTaskID     = dataReader.GetAttID("TASK");
                date        = dataReader.GetAttDate("DATE");

                // Finds the day object with the same date, project and task; an entry whose pair
                // or date is not in the list matches nothing and is ignored. The DateTime
                // comparison is exact, time of day included.
                foreach (CBulkTime objData in arrayReturnValue)
                {
                    if (   objData.m_dDate == date
                        && (long)objData.m_iProjectID == (long)iProjectID
                        && (long)objData.m_iTaskID == (long)iTaskID)
                    {
                        if (objData.m_bEditable)
                        {      
                            // A status other than N or R locks the date. Every TRANS entry has
                            // status U, so it always locks its date. Locking sets this object and
                            // every other object on the same date, for all pairs, to non-editable.
                            // Example: a TRANS entry on the third day for one pair makes the third
                            // day non-editable on every row.
                            bIfEditable =  
                                    dataReader.GetAttribute("STATUS") != "N" 
                                &&  dataReader.GetAttribute("STATUS") != "R";
                            if (bIfEditable)         
                            {
                                objData.m_bEditable = false;
                                foreach (CBulkTime target in arrayReturnValue)
                                    if (target.m_dDate == objData.m_dDate)
                                    {
                                        target.m_bEditable = false;
                                    }
                            }
                        }

                        // Several entries on one day add up: 2.5 and 1.25 give a total of 3.75.
                        // Only the first non-empty description is kept, trimmed, while the cost
                        // and rate IDs end up as those of the last matching entry read.
                        objData.m_dTotal        += dataReader.GetAttDouble("TOTAL");
                        if (objData.m_strDesc == null || objData.m_strDesc == "")
                        {
                            objData.m_strDesc   += dataReader.GetAttribute("DESC").Trim();
                        }
                        objData.m_iCOSTID        = dataReader.GetAttID("OTCOSTID");
                        objData.m_iRATEID        = dataReader.GetAttID("OTRATEID");
                        // Only the first matching object receives the entry.
                        break;
                    }
                }
                dataReader.Read();
            }
        
            // 
            // Place each object in an arraylist into the return table
            // 

            foreach (CBulkTime objData in arrayReturnValue)
            {
                (dataTableReturnValue.LoadDataRow(objData.GetAllObjects(), false))["NEWID"] = 
                    GetTempEntryID(iUserID, objData.m_iProjectID, objData.m_iTaskID, objData.m_dDate);
            }
            // The NEWID loop above calls GetTempEntryID once per cell, one query each, so a week
            // with 5 pairs runs 35 lookups; a cell with no TEMPTRANS entry gets a fresh Guid.
            if (dataReader != null)	    { dataReader.Close();      }

            return dataTableReturnValue;
        }
        /// <summary>
        /// Load bulk time for the supplied user
        /// </summary>
        /// <param name="dtStart"></param>
        /// <param name="iUser"></param>
        /// <returns></returns>
        public static DataTable GetBulkTime(DateTime dtStart, TRACKIT_ID iUser)
        {
            try
            {
                // Seven calendar days, dtStart through dtStart + 6, both inclusive in the SQL;
                // dtStart's time of day carries into every day object's date.
                DateTime dtStop              = dtStart + new TimeSpan(6, 0, 0, 0, 0);
                    
                DataTable tableReturnValue   = GetBulkTimesheetRS(iUser, dtStart, dtStop);
                
                return tableReturnValue;
            }
            catch			           
            {
                // Any failure, whether from SQL or from reading, comes out as this one message;
                // the original exception and its stack are not passed on.
                throw new Exception("Error occurred when loading bulk time.");
            }
        } // eof GetBulkTime

        /// <summary>
        /// Take our bulk time records and make a table out of them.
        /// </summary>
        /// <param name="table"></param>
        /// <param name="tbMain"></param>
        public static DataTable PrepareUpdate(
                          DateTime dtStart, Table tbMain
                        , bool[] bEditable, double[] dInput, bool bIfHasInput
                        , TRACKIT_ID iProject, TRACKIT_ID iTask, TRACKIT_ID iEmployee)
        {
            // Turns the posted grid back into data: one wide row per project/task row of the
            // Table, plus an optional row for the input line, each holding project, task, eight
            // columns per day and a delete flag. It reads controls by fixed positions, so the
            // Table must have the layout ListBulkTime built.
            System.Data.DataTable table  = new DataTable();
            DataRow               rowNew;

            // These lower-case names are the ones UpdateBulkTime and GetTaskProgressInfo read; the
            // suffix 0 to 6 in the loop below is the day's offset from dtStart.
            table.Columns.Add("project"   , typeof(TRACKIT_ID));
            table.Columns.Add("task"      , typeof(TRACKIT_ID));

            for (int i = 0; i < 7; i++)
            {
                table.Columns.Add("date" + i.ToString()             , typeof(DateTime));
                table.Columns.Add("day" + i.ToString()              , typeof(double));
                table.Columns.Add("editable" + i.ToString()         , typeof(bool));
                table.Columns.Add("description" + i.ToString()      , typeof(string));
                table.Columns.Add("customfields" + i.ToString()     , typeof(string));
                table.Columns.Add("otrateid" + i.ToString()         , typeof(TRACKIT_ID));
                table.Columns.Add("otcostid" + i.ToString()         , typeof(TRACKIT_ID));
                table.Columns.Add("newid" + i.ToString()            , typeof(System.Guid));
            }
            table.Columns.Add("delete", typeof(bool));

            // Rows before FIRST_DATA_ROW are MakeTableTitle's two header rows, and the last two
            // rows are the input row and the total row. Example: three project/task rows make 7
            // Table rows, and iRow runs 2, 3 and 4.
            for (int iRow=FIRST_DATA_ROW; iRow < tbMain.Rows.Count - 2; iRow++)		// -2 gets rid of input row and total row
            {
                rowNew = table.NewRow();

                // Cells[2] is the first day cell; its first control, whether text box or label,
                // carries the PID and TID attributes HandleRow set.
                rowNew["project"]= TRACKIT_ID.Parse(((System.Web.UI.WebControls.WebControl)(tbMain.Rows[iRow].Cells[2].Controls[0])).Attributes["PID"]);
                rowNew["task"]   = TRACKIT_ID.Parse(((System.Web.UI.WebControls.WebControl)(tbMain.Rows[iRow].Cells[2].Controls[0])).Attributes["TID"]);

                // HandleRow names the check box delete_ plus the zero-based data row index, which
                // is iRow - FIRST_DATA_ROW here; without delete access there is no check box, and
                // the row counts as not deleted.
                if(tbMain.FindControl("delete_" + (iRow - FIRST_DATA_ROW)) == null)
                    rowNew["delete"] = false;
                else
                    rowNew["delete"] = ((CheckBox)(tbMain.FindControl("delete_" + (iRow - FIRST_DATA_ROW)))).Checked;

                for (int iDay = 0; iDay < 7; iDay++)
                {
                    // A text box marks an editable day and a label a locked one. In a text-box
                    // cell HandleRow places the box, then the detail button or an empty
                    // placeholder, then the hidden fields DESC, CF, OTRATEID and OTCOSTID in that
                    // order; indices 2 to 5 below rely on that order.
                    if (tbMain.Rows[iRow].Cells[2 + iDay].Controls[0].GetType().Name == "TextBox")
                    {
                        rowNew["editable"   + iDay]       = true;
                        rowNew["date"       + iDay]       = dtStart.AddDays(iDay);
                        rowNew["day"        + iDay]       = Convert.ToDouble((  (TextBox)(tbMain.Rows[iRow].Cells[2 + iDay].Controls [0])).Text);

                        rowNew["description"  + iDay]     = ((HtmlInputControl)((HtmlInputHidden)tbMain.Rows[iRow].Cells[2 + iDay].Controls[2])).Value; 
                        // Index 5 is the hidden OTCOSTID field and index 4 the OTRATEID field.
                        rowNew["otrateid"     + iDay]     = TRACKIT_ID.Parse( ((HtmlInputControl)((HtmlInputHidden)tbMain.Rows[iRow].Cells[2 + iDay].Controls[5])).Value); 
                        rowNew["otcostid"     + iDay]     = TRACKIT_ID.Parse(((HtmlInputControl)((HtmlInputHidden)tbMain.Rows[iRow].Cells[2 + iDay].Controls[4])).Value); 

                        // The CF hidden field holds either a bare Guid or a Guid followed by the
                        // marker |~~| and custom-field text. The plain parse is tried first; when
                        // it throws, the value is split at the first marker, the left part becomes
                        // newid and the canonicalized right part becomes customfields. A value
                        // with no marker makes Substring(0, -1) throw.
                        string strNewID = ((HtmlInputControl)((HtmlInputHidden)tbMain.Rows[iRow].Cells[2 + iDay].Controls[3])).Value;
                        try
                        {
                             rowNew["newid"        + iDay]     = new System.Guid(strNewID);
                             rowNew["customfields" + iDay]     = "";
                        }
                        catch
                        {
                             rowNew["newid"        + iDay]     
                                = new System.Guid(strNewID.Substring(0,strNewID.IndexOf("|~~|")));
                             rowNew["customfields" + iDay]     
                                = CommonFunction.CanonicalizeString(
                                    strNewID.Substring(strNewID.IndexOf("|~~|") + ("|~~|").Length), false);
                        }
                    }
                    else
                    {
                        // Locked days keep only editable false, the date and the label's hours.
                        // Their description, IDs and customfields stay DBNull, and UpdateBulkTime
                        // skips these days before it reads those columns.
                        rowNew["editable" + iDay]   = false;
                        rowNew["date"     + iDay]   = dtStart.AddDays(iDay);
                        rowNew["day"      + iDay]   = Convert.ToDouble(((Label)(tbMain.Rows[iRow].Cells[2 + iDay].Controls[0])).Text);
                    }
                }
                
                table.Rows.Add(rowNew);
            }
   
            // The input row is added only when the caller reports input and both IDs are positive;
            // otherwise the table holds only the grid rows, and a grid with no rows gives an empty
            // table.
            if (   bIfHasInput 
                && (long)iProject > 0L 
                && (long)iTask    > 0L)
            {
                rowNew = table.NewRow();

                // The default billable option is 0 when the assignment is billable, or, without an
                // assignment flag, when the project is billable, and 1 otherwise; it goes into
                // otcostid on every day of the new row.
                int    iBillable    = GetDefaultBillable(iProject, iTask, iEmployee);
                TRACKIT_ID iIDBillOption= new TRACKIT_ID(iBillable);
                
                for (int iDay = 0; iDay < 7; iDay++)
                {
                    // A day is written only when it is editable and its hours are non-zero; such a
                    // day gets a fresh Guid, so UpdateBulkTime inserts it. Other days get 0 hours
                    // and no newid. Example: hours 0, 4, 0, 0, 0, 0, 0 with all days editable give
                    // one entry, dated dtStart + 1. Both arrays need at least seven items.
                    if (   bEditable[iDay]
                        && dInput   [iDay] != 0 )
                    {
                        rowNew["project"]                       = iProject;
                        rowNew["task"]                          = iTask;
                        rowNew["delete"]                        = false;
                        rowNew["editable" + iDay.ToString()]    = true;
                        rowNew["date"     + iDay.ToString()]    = dtStart.AddDays(iDay);
                        rowNew["day"      + iDay.ToString()]    = dInput[iDay];
                        rowNew["otcostid" + iDay.ToString()]    = iIDBillOption;
                        rowNew["newid"    + iDay.ToString()]    = System.Guid.NewGuid();
                    }
                    else
                    {
                        rowNew["project"  ]                     = iProject;
                        rowNew["task"     ]                     = iTask;
                        rowNew["delete"   ]                     = false;
                        rowNew["editable" + iDay]               = bEditable[iDay];
                        rowNew["date"     + iDay]               = dtStart.AddDays(iDay);
                        rowNew["otcostid" + iDay]               = iIDBillOption;
                        rowNew["day"      + iDay]               = 0;
                    }
                }
                table.Rows.Add(rowNew);
            }

            return table;
        } // PrepareUpdate
        /// <summary>
        /// Saves the table made by PrepareUpdate into TEMPTRANS. Only editable days are touched,
        /// and of those only the ones that changed: hours other than the stored ones, details set
        /// in bulktimedetail (their custom-field SQL comes in customfields), or a row marked for
        /// delete. Such a day first loses its not-sent entries for the project and task; then the
        /// new hours become one entry under the day's NEWID on the NO_SHEET sheet, placed after
        /// the day's last stop (at sDayStart on an empty day). Days of the input row carry no
        /// description and only add an entry.
        /// </summary>
        /// <returns>The number of entries written, or a negative ERROR_ code.</returns>
        public static int UpdateBulkTime(TRACKIT_ID iEmployee, DataTable tablePrepared, DateTime dtStart,
                                         string sDayStart, string sEmployeeName)
        {
            int         iEntries    = 0;
            // Keys have the form project|task|yyyyMMdd and are built the same way as the lookup
            // further down, so both sides must format the IDs alike.
            Hashtable   hashStored  = new Hashtable();

            // Hours stored now per project, task and date, rounded as the grid shows them
            foreach (DataRow rowStored in GetBulkTime(dtStart, iEmployee).Rows)
            {
                // Rounding to two places matches the F text the grid shows and PrepareUpdate
                // parses back: a stored 7.499 displays as 7.50, reads back as 7.5, and compares
                // equal to the rounded 7.5, so that day counts as unchanged. The stored week is
                // re-read from dtStart, so dtStart must be the grid's first day.
                hashStored[rowStored["PROJECT"] + "|" + rowStored["TASK"] + "|" + ((DateTime)rowStored["DATE"]).ToString("yyyyMMdd")]
                    = Math.Round((double)rowStored["TOTAL"], 2);
            }

            // A day holds at most 23.98 hours (up to 23:59), locked days and undeleted rows included
            for (int iDay = 0; iDay < 7; iDay++)
            {
                // Example: rows of 10, 8 and 6 hours on one day sum to 24, which is over the
                // limit, and the method returns before it writes anything. If the 6-hour row is
                // marked for delete and that day is editable, the row is left out and the total of
                // 18 passes.
                double dDayTotal = 0;
                foreach (DataRow row in tablePrepared.Rows)
                {
                    if (!((bool)row["delete"] && (bool)row["editable" + iDay]))
                    {
                        dDayTotal += (double)row["day" + iDay];
                    }
                }
                if (dDayTotal > 23.98)
                {
                    return ERROR_BULKTIME_UPDATE;
                }
            }

            foreach (DataRow row in tablePrepared.Rows)
            {
                for (int iDay = 0; iDay < 7; iDay++)
                {
                    // Days without an entry ID are the input row's days left empty
                    if (!(bool)row["editable" + iDay] || row.IsNull("newid" + iDay))
                    {
                        continue;
                    }
                    DateTime    dtDate      = (DateTime)row["date" + iDay];
                    double      dHours      = (double)row["day" + iDay];
                    string      strCustom   = row["customfields" + iDay].ToString();
                    // A pair or date with nothing stored gives null, which the check below treats
                    // as 0 stored hours.
                    object      oStored     = hashStored[row["project"] + "|" + row["task"] + "|" + dtDate.ToString("yyyyMMdd")];

                    if (!row.IsNull("description" + iDay))
                    {
                        // Example: a cell still showing 0.00, with nothing stored and no custom
                        // fields, compares 0 with 0 and is skipped.
                        if (   !(bool)row["delete"] && strCustom == ""
                            && dHours == (oStored == null ? 0 : (double)oStored))
                        {
                            continue;
                        }
                        // An empty result from ExecuteQuery counts as failure and ends the method.
                        // Writes already made for earlier days or rows stay in place, because
                        // nothing here undoes them.
                        if (TWDatabase.ExecuteQuery(Trans.GetCommonPartSQL(
                                (TRACKIT_ID)row["project"], (TRACKIT_ID)row["task"], iEmployee, dtDate, dtDate), true) == "")
                        {
                            return (bool)row["delete"] ? ERROR_BULKTIME_DELETE_FLAGGED : ERROR_BULKTIME_DELETE_DATE_NOSEND;
                        }
                    }
                    // A deleted row, or a day emptied to zero, stops after the removal and leaves
                    // no entry.
                    if ((bool)row["delete"] || dHours == 0)
                    {
                        continue;
                    }

                    // "otrateid" holds the OTCOSTID value (the RATE argument) and "otcostid" the
                    // OTRATEID value (COST), kept as given with bCTC.
                    string strSQL = Trans.GetSQLAddTempTimeSheet(
                                (System.Guid)row["newid" + iDay], new System.Guid(CONSTANT.NO_SHEET)
                                , row["project"].ToString(), row["task"].ToString(), iEmployee, dtDate, "", ""
                                , dHours.ToString(), row["otrateid" + iDay].ToString(), row["otcostid" + iDay].ToString()
                                , row["description" + iDay].ToString(), sDayStart, true);
                    // The same empty-result rule as the removal applies. iEntries counts only
                    // entries whose insert succeeded, along with their custom-field SQL when there
                    // is any.
                    if (TWDatabase.ExecuteQuery(strSQL, true) == "")
                    {
                        return ERROR_BULKTIME_UPDATE;
                    }
                    if (strCustom != "" && TWDatabase.ExecuteQuery(strCustom, true) == "")
                    {
                        return ERROR_BULKTIME_UPDATE_CF;
                    }
                    iEntries++;
                }
            }
            return iEntries;
        } // eof UpdateBulkTime
        //
        public static void MakeTableTitle(
                              DateTime dt
                            , Table tbMain
                            , string sTermProject
                            , string sTermTask
                            , Boolean bHasDeleteAccess
                             )
        {
            // Builds the two header rows that FIRST_DATA_ROW skips. Each has eleven cells, like
            // the input and total rows: two name columns, seven days, Delete and Total.
            TableRow rowHeader  = new TableRow();
            TableCell cellTitle = new TableCell();

            rowHeader.BackColor = Color.FromArgb(0x0A246A);
            rowHeader.ForeColor = Color.White;

            cellTitle = new TableCell();
            cellTitle.Text = "";
            rowHeader.Cells.Add(cellTitle);


            cellTitle = new TableCell();
            cellTitle.Text = "";
            rowHeader.Cells.Add(cellTitle);
            
            for (int i = 0; i < 7; i++) 
            {
                cellTitle = new TableCell();
                cellTitle.Width = new Unit("12%");
                // Day names come from the current thread's culture, indexed by DayOfWeek, so the
                // first column is whatever weekday dt falls on rather than a fixed start day.
                cellTitle.Text = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.AbbreviatedDayNames[(int)dt.AddDays(i).DayOfWeek];
                cellTitle.HorizontalAlign = HorizontalAlign.Center;
                rowHeader.Cells.Add(cellTitle);
            }
       
            cellTitle = new TableCell();
            cellTitle.Text = "";
            rowHeader.Cells.Add(cellTitle);

            cellTitle = new TableCell();
            cellTitle.Text = "";
            rowHeader.Cells.Add(cellTitle);

            tbMain.Rows.Add(rowHeader);


            rowHeader = new TableRow();
            rowHeader.BackColor = Color.FromArgb(0x0A246A);
            rowHeader.ForeColor = Color.White;
            
            cellTitle = new TableCell();
            Label lbl = new Label();
            // The caller's terms for project and task are HTML-encoded; the day texts come from
            // the culture.
            lbl.Text = HttpContext.Current.Server.HtmlEncode(sTermProject);
            lbl.Width = new Unit(CBO_WIDTH_OUTER);
            cellTitle.Controls.Add(lbl);
            cellTitle.Width     = new Unit(CBO_WIDTH_OUTER);
            rowHeader.Cells.Add(cellTitle);


            cellTitle = new TableCell();
            lbl = new Label();
            lbl.Text = HttpContext.Current.Server.HtmlEncode(sTermTask);
            lbl.Width = new Unit(CBO_WIDTH_OUTER);
            cellTitle.Controls.Add(lbl);
            cellTitle.Width     = new Unit(CBO_WIDTH_OUTER);
            rowHeader.Cells.Add(cellTitle);

            for (int i = 0; i < 7; i++) 
            {
                cellTitle = new TableCell();
                cellTitle.HorizontalAlign = HorizontalAlign.Center;
                // Each of the seven dates shows as the culture's abbreviated month name, a period,
                // a space and the day number.
                cellTitle.Text = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.AbbreviatedMonthNames[dt.AddDays(i).Month - 1] + ". " + dt.AddDays(i).Day.ToString();
                rowHeader.Cells.Add(cellTitle);
            }

            cellTitle = new TableCell();
            cellTitle.HorizontalAlign = HorizontalAlign.Center;
            // Without delete access the column stays but is left blank, so every row keeps the
            // same number of cells.
            if (bHasDeleteAccess)
                cellTitle.Text = "Delete";

            cellTitle.Width = new Unit(CBO_WIDTH_SMALL);
            rowHeader.Cells.Add(cellTitle);

            cellTitle = new TableCell();
            cellTitle.HorizontalAlign = HorizontalAlign.Right;
            cellTitle.Text = "Total";
            cellTitle.Width = new Unit("100%");
            rowHeader.Cells.Add(cellTitle);

            tbMain.Rows.Add(rowHeader);
        } // MakeTableTitle
        //
        public static bool IfWholeWeekEditable(
                           TRACKIT_ID iUser, TRACKIT_ID iProject, TRACKIT_ID iTask,
                           DateTime dtStart, DateTime dtStop)
        {
            // Counts the user's assignment rows for the project and task and returns true when
            // there is at least one. The batch branches on PROJECT flags: if ACTASSONLY is 'F', or
            // failing that RESENTRY is 'F', any assignment row counts. Only when neither flag is
            // 'F' must the assignment cover the whole range, with START on or before dtStart and
            // FINISH on or after dtStop.
            CStringBuilderSQL ssqlStringBuilder         = new CStringBuilderSQL();
            CStringBuilderSQL ssqlStringBuilderChildQuery = new CStringBuilderSQL();;

            ssqlStringBuilderChildQuery.Append(" SELECT DISTINCT COUNT(*)" 
                + "   AS EDITABLE FROM ASSIGN WHERE EMPLOYEE= ", (long)iUser);
            ssqlStringBuilderChildQuery.Append(" AND PROJECT = ", (long)iProject);
            ssqlStringBuilderChildQuery.Append(" AND TASK = ", (long)iTask);

            ssqlStringBuilder.Append(" IF ( SELECT ACTASSONLY FROM PROJECT WHERE [ID]= ", (long)iProject);
            ssqlStringBuilder.Append(" ) = '", "F");
            ssqlStringBuilder.Append("'   ");
            ssqlStringBuilder.Append((string)ssqlStringBuilderChildQuery);


            ssqlStringBuilder.Append(" ELSE IF ( SELECT RESENTRY FROM PROJECT WHERE [ID]="
                                , (long)iProject);
            ssqlStringBuilder.Append(" ) = '", "F");
            ssqlStringBuilder.Append("'   ");
            ssqlStringBuilder.Append((string)ssqlStringBuilderChildQuery);

            ssqlStringBuilder.Append(" ELSE SELECT DISTINCT COUNT(*)" 
                        + "   AS EDITABLE FROM ASSIGN WHERE EMPLOYEE= ", (long)iUser);
            ssqlStringBuilder.Append("  AND PROJECT = ", (long)iProject);
            ssqlStringBuilder.Append(" AND TASK = ", (long)iTask);
            ssqlStringBuilder.Append(" AND START<='", dtStart);
            ssqlStringBuilder.Append("' AND FINISH>='", dtStop);
            ssqlStringBuilder.Append("' ");                                


            CNorleraXmlTextReader oResults = null;
            int     iRecordCount = 0;
            try
            {
                oResults = TWDatabase.GetDataToReader((string) ssqlStringBuilder);
                // oResults[0] reads the first attribute of the returned row, which is the count;
                // exceptions from the query or from Int32.Parse still propagate, after the finally
                // block closes the reader.
                iRecordCount = Int32.Parse(oResults[0]);
            }
            finally
            {
                if (oResults != null) {oResults.Close();}
            }

            // Example: with both flags 'T' and one assignment running from two days before dtStart
            // to three days after dtStop, the count is 1 and the method returns true; an
            // assignment that ends in the middle of the range gives 0 and false.
            if (iRecordCount >= 1)
            {
                return true;
            }
            return false;
        } // IfWholeWeekEditable            

        /// <summary>
        /// Check the assign, activity, and project timesheet settings to determine if the
        /// given cell is editable.
        /// </summary>
        /// <param name="iUser"></param>
        /// <param name="iProject"></param>
        /// <param name="iTask"></param>
        /// <param name="dtStart"></param>
        /// <param name="dtStop"></param>
        /// <returns></returns>
        public static bool IfCellEditable(
                          TRACKIT_ID iUser, TRACKIT_ID iProject, TRACKIT_ID iTask,
                          DateTime dtStart, DateTime dtStop)
        {
            
            // Returns true only when the batch yields 0. The batch yields 1 in two cases: the
            // project has assignment rows but none for this user and task, or ACTASSONLY and
            // RESENTRY are both 'T' and the user has an assignment for the task that does not
            // start in, end in, or span dtStart to dtStop. A project with no assignment rows, or
            // with either flag not 'T', passes.
            CStringBuilderSQL ssqlStringBuilder           = new CStringBuilderSQL();
            CStringBuilderSQL ssqlStringBuilderChildQuery = new CStringBuilderSQL();

            ssqlStringBuilderChildQuery.Append(" SELECT DISTINCT COUNT(*)" 
                        + " FROM ASSIGN " 
                        + " WHERE EMPLOYEE= ", (long)iUser);
            ssqlStringBuilderChildQuery.Append(" AND PROJECT = ", (long)iProject);
            ssqlStringBuilderChildQuery.Append(" AND TASK = ", (long)iTask);

            ssqlStringBuilder.Append(" IF ( ( SELECT COUNT (*) FROM ASSIGN WHERE PROJECT = ", (long)iProject);
            ssqlStringBuilder.Append(" ) <> 0) AND ( ( ");
            ssqlStringBuilder.Append((string)ssqlStringBuilderChildQuery);
            ssqlStringBuilder.Append(" )  = 0 ) SELECT 1 AS RESULT ELSE BEGIN ");

 
            ssqlStringBuilder.Append(" IF ( "
                                + "(  SELECT ACTASSONLY FROM PROJECT WHERE [ID]=  ", (long)iProject);
            ssqlStringBuilder.Append(")  ='", "T");
            ssqlStringBuilder.Append("'  AND ( SELECT RESENTRY FROM PROJECT "
                                + "WHERE [ID]= ", (long)iProject);
            ssqlStringBuilder.Append(" ) ='", "T");
            ssqlStringBuilder.Append("'  AND  ( ");
            ssqlStringBuilder.Append((string)ssqlStringBuilderChildQuery);

            // The three OR-ed terms cover an assignment that starts inside the range, ends inside
            // it, or contains it; the NOT therefore counts only assignments lying wholly outside
            // the range. Example for a single day: an assignment that finished a week earlier is
            // counted and makes the result 1.
            ssqlStringBuilder.Append(" AND ( NOT ( "
                        + "(START>='", dtStart);
            ssqlStringBuilder.Append("' AND START<='", dtStop);
            ssqlStringBuilder.Append("'  ) OR "
                        + "(FINISH>='", dtStart);
            ssqlStringBuilder.Append("' AND FINISH<='", dtStop);
            ssqlStringBuilder.Append( "'  ) OR " 
                        + "(START<='", dtStart);
            ssqlStringBuilder.Append("' AND FINISH>='", dtStop);
            ssqlStringBuilder.Append("'  ) ) ) )<>0 ) "
                        + "SELECT 1 AS RESULT ELSE SELECT 0 AS RESULT END ");

            CNorleraXmlTextReader oResults = null;
            int     iRecordCount = 0;
            try
            {
                oResults     = TWDatabase.GetDataToReader((string) ssqlStringBuilder);
                // RESULT is read by name from the single returned row; on failure the finally
                // block still closes the reader, and the exception propagates.
                iRecordCount = oResults.GetAttInt("RESULT");
            }
            finally
            {
                if (oResults != null) {oResults.Close();}
            }

            if (iRecordCount == 0)
            {
                return true;
            }
            return false;

        } // eof IfCellEditable            

         /// <summary>
        /// Make one row for a given rowindex in the timesheet.
        /// </summary>
        /// <param name="databaseTable"></param>
        /// <param name="iDBTableRowNum"></param>
        /// <param name="iUser"></param>
        /// <param name="dtStart"></param>
        /// <returns></returns>
        private static TableRow HandleRow(
                              DataTable databaseTable, int iDBTableRowNum, TRACKIT_ID iUser
                            , DateTime dtStart, bool[] bEditable,  bool bDeleteAccess
                            , ImageClickEventHandler eventHandler, bool bDisableAllTextboxes
                            )
        {
            // Builds one grid row from seven consecutive table rows starting at iDBTableRowNum,
            // one per day, in the layout GetBulkTimesheetRS produces. It also writes into the
            // caller's bEditable array, which HandleInputRow later reads for the input row.
            bool        bWholeWeekEditable    = false;
            bool        bWholeWeekNoneditable = false;
            int         iCount      = 0;

            DataRow     dataRow    = databaseTable.Rows[iDBTableRowNum];

            TableRow    rowRow  = new TableRow();
            TableCell   cellCell= new TableCell();

            cellCell.Text = dataRow["PRONAME"].ToString();
            rowRow.Cells.Add(cellCell);

            cellCell = new TableCell();
            cellCell.Text = dataRow["TASNAME"].ToString();
            rowRow.Cells.Add(cellCell);

            double dTotalHours = 0;

            // Up to nine queries per row: one whole-week check; when that fails, one check over
            // the whole range, whose failure locks all seven days; and when that passes, one check
            // per day.
            bWholeWeekEditable = IfWholeWeekEditable(
                                        iUser
                                        , (TRACKIT_ID) dataRow["project"]
                                        , (TRACKIT_ID) dataRow["task"]
                                        , dtStart
                                        , dtStart.AddDays(6));

            if (bWholeWeekEditable == false)
            {
                bWholeWeekNoneditable = !IfCellEditable(
                                            iUser
                                            , (TRACKIT_ID) dataRow["project"]
                                            , (TRACKIT_ID) dataRow["task"]
                                            , dtStart
                                            , dtStart.AddDays(6));
            }

            for (int iDay = 0; iDay < 7; iDay++)
            {
                bool bSingleDayEditable = true;
                
                // Logic for whether boxes are editable or not
                if (bWholeWeekEditable)
                {
                    bSingleDayEditable = true;
                }
                else if (bWholeWeekNoneditable)
                {
                    bSingleDayEditable = false;
                }
                else
                {
                    bSingleDayEditable = IfCellEditable(
                                                iUser
                                                , (TRACKIT_ID) dataRow["project"]
                                                , (TRACKIT_ID) dataRow["task"]
                                                , dtStart.AddDays(iDay)
                                                , dtStart.AddDays(iDay));
                }
                //

                iCount   = iDBTableRowNum / 7;
                // iCount, the row index iDBTableRowNum / 7 computed above, is the same on all
                // seven passes (rows 14 to 20 give 2) and names the controls; dataRow moves to the
                // current day's row because iDBTableRowNum is incremented at the end of each pass.
                dataRow = databaseTable.Rows[iDBTableRowNum];

                // If the row in the table is editable and it is ok to make a text box
                if (true == (bool)dataRow["EDITABLE"] && bSingleDayEditable != false)
                {           
                    // Reached only when the date is not locked and the assignment checks allow the
                    // day; marking the day true lets HandleInputRow offer a text box there too.
                    bEditable[iDay] = true;
                    TextBox textFormBox = new TextBox();

                    textFormBox.Attributes.Add("size", CBO_WIDTH_SMALL);
                    
                    if (bDisableAllTextboxes)
                    {
                        // Read-only is set only through the attribute; the control is still a
                        // TextBox, so PrepareUpdate treats the day as editable.
                        textFormBox.Attributes.Add("readonly", "true");
                    }

                    textFormBox.ID = "txtDay_" + iCount.ToString() + "_" + iDay.ToString();
                    // F gives two decimals in the current culture, the form PrepareUpdate parses
                    // back and UpdateBulkTime's rounding compares against; the row total adds the
                    // unrounded values.
                    textFormBox.Text = ((double)dataRow["TOTAL"]).ToString("F");
                    dTotalHours += (double)dataRow["TOTAL"];
                    textFormBox.Style["TEXT-ALIGN"] = "right";

                    textFormBox.Attributes.Add("DESC", dataRow["DESC"].ToString());
                    textFormBox.Attributes.Add("OTRATEID", dataRow["OTRATEID"].ToString());
                    textFormBox.Attributes.Add("OTCOSTID", dataRow["OTCOSTID"].ToString());
                    textFormBox.Attributes.Add("PID", dataRow["PROJECT"].ToString());
                    textFormBox.Attributes.Add("TID", dataRow["TASK"].ToString());
                    textFormBox.Attributes.Add("ActDate", dtStart.AddDays(iDay).ToShortDateString());
                    // On focus, the page element with ID TextboxName receives this box's ID; the
                    // page must contain that element for the script to run.
                    textFormBox.Attributes.Add("onfocus", @" document.getElementById('TextboxName').value='" + textFormBox.ID + "';");

                    ImageButton btn = new ImageButton();
                    btn.ImageUrl          = "images/bulktimedetail.gif";
                    btn.Style.Add("cursor", "hand");
                    btn.ID                = "detail_" + iCount.ToString() + "_" + iDay.ToString();
                        
                    // The query string passes the text box's UniqueID as CALLCONTROL, then the
                    // project, the task, the OTRATEID value as otid, the date, and the cell's
                    // NEWID, all to bulktimedetail.aspx.
                    string   strQueryString = "CALLCONTROL=";
                    strQueryString += textFormBox.UniqueID;
                    strQueryString += "&pid=" + textFormBox.Attributes["PID"];
                    strQueryString += "&tid=" + textFormBox.Attributes["TID"];
                    strQueryString += "&otid=" + textFormBox.Attributes["OTRATEID"];
                    strQueryString += "&date=" + dtStart.AddDays(iDay).ToShortDateString();
                    // The query string is path-encoded (keeping = and &, which Mono's
                    // Server.UrlPathEncode escapes) before the window.open tail is added, so
                    // the script text itself is not encoded.
                    strQueryString += "&newid=" + dataRow["newid"];

                    strQueryString = HttpUtility.UrlPathEncode(strQueryString);


                    // This tail closes the URL string and passes window.open its target and window
                    // features; win.focus runs only when a window was opened.
                    strQueryString += @"','_blank','width=850,height=258,left=30,top=70,resizable = yes,location = yes ');";

                    strQueryString = @"  win = window.open('bulktimedetail.aspx?"
                        + strQueryString
                        + @" if (win!=null) win.focus();";

                    // The script is kept in a CFV attribute rather than an event attribute; the
                    // button's server Click goes to the caller's handler.
                    btn.Attributes.Add("CFV", strQueryString);

                    btn.Click += eventHandler;

                    HtmlInputHidden txtDESC = new HtmlInputHidden();
                    txtDESC.Value =textFormBox.Attributes["DESC"].Trim();

                    txtDESC.ID = "DESC_" + iCount.ToString() + "_" + iDay.ToString();

                    HtmlInputHidden txtCF = new HtmlInputHidden();
                    // Holds the NEWID Guid; PrepareUpdate reads it back from Controls[3] and also
                    // accepts a Guid followed by |~~| and custom-field text in this field.
                    txtCF.Value = dataRow["NEWID"].ToString();
                    txtCF.ID = "CF_" + iCount.ToString() + "_" + iDay.ToString();

                    HtmlInputHidden txtOTRATEID = new HtmlInputHidden();
                    txtOTRATEID.Value = textFormBox.Attributes["OTRATEID"].Trim();
                       
                    txtOTRATEID.ID = "OTRATEID" + "_" + iCount.ToString() + "_" + iDay.ToString();

                    HtmlInputHidden txtOTCOSTID = new HtmlInputHidden();
                    txtOTCOSTID.Value = textFormBox.Attributes["OTCOSTID"].Trim();
                    txtOTCOSTID.ID = "OTCOSTID" + "_" + iCount.ToString() + "_" + iDay.ToString();

                    HtmlInputHidden txtCFV = new HtmlInputHidden();
                    txtCFV.Value = "";
                    txtCFV.ID = "CFV" + "_" + iCount.ToString() + "_" + iDay.ToString();


                    cellCell = new TableCell();
                    cellCell.Controls.Add(textFormBox);
                    cellCell.Width = new Unit("13%");
                    if (bDisableAllTextboxes)
                    {
                        // With all boxes disabled, an empty Control takes the button's place, so
                        // the hidden fields stay at indices 2 to 5, where PrepareUpdate looks for
                        // them.
                        cellCell.Controls.Add(new Control());
                    }
                    else
                    {
                        cellCell.Controls.Add(btn);
                    }

                    cellCell.Controls.Add(txtDESC) ;
                    cellCell.Controls.Add(txtCF) ;
                    cellCell.Controls.Add(txtOTRATEID) ;
                    cellCell.Controls.Add(txtOTCOSTID) ;
                    cellCell.Controls.Add(txtCFV) ;

                    cellCell.HorizontalAlign = HorizontalAlign.Center;

                    rowRow.Cells.Add(cellCell);
                }
                else
                {
                    // bEditable becomes false only when the assignment checks allowed the day but
                    // the date is locked; a day refused by those checks leaves the caller's value
                    // as it was. A lock applies to every row on its date, so every row writes the
                    // same value for that day.
                    if (bSingleDayEditable)
                    {
                        bEditable[iDay] = false;
                    }

                    Label txtLabel = new Label();
                    // A locked day shows its hours in a Label carrying the same attributes as the
                    // text box; the Label is Controls[0], where PrepareUpdate and MakeDailySummary
                    // read the text.
                    txtLabel.Text = ((double)dataRow["TOTAL"]).ToString("F");

                    txtLabel.Attributes.Add("DESC", dataRow["DESC"].ToString());
                    txtLabel.Attributes.Add("OTRATEID", dataRow["OTRATEID"].ToString());
                    txtLabel.Attributes.Add("OTCOSTID", dataRow["OTCOSTID"].ToString());
                    txtLabel.Attributes.Add("PID", dataRow["PROJECT"].ToString());
                    txtLabel.Attributes.Add("TID", dataRow["TASK"].ToString());
                    txtLabel.Attributes.Add("ActDate", dtStart.AddDays(iDay).ToShortDateString());

                    dTotalHours += (double)dataRow["TOTAL"];
                    txtLabel.Width = new Unit("10%");
                    cellCell = new TableCell();
                    cellCell.Width = new Unit("13%");
                    cellCell.Controls.Add(txtLabel);

                    cellCell.HorizontalAlign = HorizontalAlign.Center;

                    rowRow.Cells.Add(cellCell);
                }
                // Moves to the next day's row; after the loop it points just past the seven rows.
                iDBTableRowNum++;
            }// for

            // minus to the previous line
            iDBTableRowNum--;

            //
            cellCell = new TableCell();
            // The Delete cell is added with or without delete access, so every data row has the
            // same cells; the check box ID uses the same iCount as the day controls.
            cellCell.Width = new Unit("13%");
            if (bDeleteAccess)
            {
                CheckBox cbDelete = new CheckBox();
                cbDelete.ID = "delete_" + iCount.ToString();
                cellCell.Controls.Add(cbDelete);
                cellCell.HorizontalAlign = HorizontalAlign.Center;
            }
            rowRow.Cells.Add(cellCell);

            //
            cellCell = new TableCell();
            cellCell.HorizontalAlign = HorizontalAlign.Right;
            // Row total across all seven days, locked days included, to two decimals.
            cellCell.Text = dTotalHours.ToString("F");
            
            rowRow.Cells.Add(cellCell);

            //
            cellCell = new TableCell();
            cellCell.Text = dataRow["PROJECT"].ToString();
            // Project and task IDs ride in two hidden cells, which Visible false keeps out of the
            // rendered HTML; data rows therefore have thirteen cells, while the other rows have
            // eleven.
            cellCell.Visible = false;

            //
            rowRow.Cells.Add(cellCell);
            cellCell = new TableCell();
            cellCell.Text = dataRow["TASK"].ToString(); 
            cellCell.Visible = false;

            rowRow.Cells.Add(cellCell);

            return rowRow;
        } // eof HandleRow

        /// <summary>
        /// Builds the row for adding a project/task: eleven cells, the two lists in cells 0 and 1,
        /// and in cells 2 to 8 either a text box or a fixed 0.00 text per day. A day gets a text
        /// box only when bEditable, as left by HandleRow and the caller, is true, and, once both
        /// lists have a selection, the assignment checks allow the day.
        /// </summary>
        static private TableRow HandleInputRow(
                                DropDownList cboProject, DropDownList cboTask
                                , TRACKIT_ID iUser,
                                DateTime dtStart
                                , int iRowIndex, bool [] bEditable)
        {
            TableRow rowRow = new TableRow();
            TableCell cellCell;

            for (int i = 0; i < 11; i++)
            {
                cellCell = new TableCell();
                cellCell.HorizontalAlign = HorizontalAlign.Center;
                rowRow.Cells.Add(cellCell);
            }
            rowRow.Cells[0].Width = new Unit(CBO_WIDTH_OUTER);
            rowRow.Cells[1].Width = new Unit(CBO_WIDTH_OUTER);
            rowRow.Cells[0].Controls.Add(cboProject);
            rowRow.Cells[1].Controls.Add(cboTask);

            //
            bool bWholeWeekEditable     = false; // This speeds up the logic for inputting a row
            bool bWholeWeekNoneditable  = false;
            for (int playerWeek = 0; playerWeek < 7; playerWeek++)
            {
                rowRow.Cells[2 + playerWeek].Width = new Unit("13%");
                
                // Prevent error during page load
                bool bSingleDayEditable = true;  

                // With nothing selected in either list, no query runs and every day falls back on
                // bEditable alone. The whole-week checks sit inside the day loop, so with a
                // selection they repeat for each of the seven days, up to three queries per day.
                if (cboProject.SelectedIndex != -1 && cboTask.SelectedIndex != -1 )
                {
                    // Determine if whole row should be check to allow typing
                    bWholeWeekEditable = IfWholeWeekEditable(iUser, 
                                        TRACKIT_ID.Parse(cboProject.SelectedItem.Value),
                                        TRACKIT_ID.Parse(cboTask.SelectedItem.Value),
                                        dtStart,
                                        dtStart.AddDays(6));

                    if (bWholeWeekEditable == false)
                    {
                        bWholeWeekNoneditable = !IfCellEditable(iUser, 
                                        TRACKIT_ID.Parse(cboProject.SelectedItem.Value),
                                        TRACKIT_ID.Parse(cboTask.SelectedItem.Value), 
                                        dtStart, dtStart.AddDays(6));
                    }

                    if (!bWholeWeekEditable)
                    {
                        if (bWholeWeekNoneditable)
                        {
                            bSingleDayEditable = false;
                        }
                        else
                        {
                            // Perform an additional check for as specific as 1 day ahead of time.
                            bSingleDayEditable = IfCellEditable(iUser, 
                                        TRACKIT_ID.Parse(cboProject.SelectedItem.Value),
                                        TRACKIT_ID.Parse(cboTask.SelectedItem.Value),
                                        dtStart.AddDays(playerWeek), dtStart.AddDays(playerWeek));
                        }
                    }

                }

                if (bEditable[playerWeek] && bSingleDayEditable != false)
                {
                    TextBox textInputDay = new TextBox();

                    // iRowIndex is the number of data rows, so these IDs continue HandleRow's
                    // numbering: with 3 data rows they run from txtDayInput_3_0 to
                    // txtDayInput_3_6.
                    textInputDay.ID = "txtDayInput_" + iRowIndex.ToString() + "_" + playerWeek.ToString();

                    textInputDay.Attributes.Add("size", CBO_WIDTH_SMALL);
                    
                    textInputDay.Style["TEXT-ALIGN"] = "right";                    
                    // The default text is zero with two decimals in the current culture, for
                    // example 0,00 where the decimal separator is a comma; PrepareUpdate's row
                    // loop stops before this row, so it does not read these boxes.
                    textInputDay.Text = "0" + System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator + "00";
                    textInputDay.Attributes.Add("onfocus", @" document.getElementById('TextboxName').value='" + textInputDay.ID + "';");

                    rowRow.Cells[2 + playerWeek].Controls.Clear();
                    rowRow.Cells[2 + playerWeek].Controls.Add(textInputDay);

                    Label lbl = new Label();
                    lbl.Text = "";
                    lbl.ID = "lbl" + playerWeek;
                    lbl.Width = new Unit("16px");
                    rowRow.Cells[2 + playerWeek].Controls.Add(lbl);

                    rowRow.Cells[2 + playerWeek].HorizontalAlign = HorizontalAlign.Center;
                }
                else
                {
                    // A disallowed day shows 0.00 as plain cell text with no control, so nothing
                    // is posted for it.
                    rowRow.Cells[2 + playerWeek].Text = "0" + System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator + "00";
                    rowRow.Cells[2 + playerWeek].HorizontalAlign = HorizontalAlign.Center;
                }
            }
            //
            rowRow.Cells[9].Width = new Unit("13%");
            rowRow.Cells[10].Width = new Unit("13%");

            rowRow.HorizontalAlign = HorizontalAlign.Left;
            
            return rowRow;
        }//
        /// <summary>
        /// Adds the total row under the input row: each day's hours over the project/task rows,
        /// and the week's sum in the Total column.
        /// </summary>
        static private void MakeDailySummary(Table tbMain)
        {
            // Must run right after the input row is added: the loop below treats the last row in
            // the Table as the input row and stops before it. The eleven cells line up with the
            // header and input rows.
            TableRow    rowRow      = new TableRow();
            double      dWeekTotal  = 0;

            for (int i = 0; i < 11; i++)
            {
                TableCell cellCell = new TableCell();
                cellCell.HorizontalAlign = HorizontalAlign.Center;
                rowRow.Cells.Add(cellCell);
            }
            rowRow.Cells[0].Text = "Total";

            for (int iDay = 0; iDay < 7; iDay++)
            {
                double dDayTotal = 0;
                // The data rows lie between the title rows and the input row, the last row so far;
                // each day cell holds a text box or a label.
                for (int iRow = FIRST_DATA_ROW; iRow < tbMain.Rows.Count - 1; iRow++)
                {
                    // Each day cell's first control is a TextBox or a Label, both ITextControl,
                    // and its text is parsed in the current culture. Example: 2.00 and 3.50 on one
                    // day give 5.50, and the Total cell adds up the seven day totals.
                    dDayTotal += Convert.ToDouble(((ITextControl)tbMain.Rows[iRow].Cells[2 + iDay].Controls[0]).Text);
                }
                rowRow.Cells[2 + iDay].Text = dDayTotal.ToString("F");
                dWeekTotal += dDayTotal;
            }
            rowRow.Cells[10].HorizontalAlign = HorizontalAlign.Right;
            rowRow.Cells[10].Text = dWeekTotal.ToString("F");

            tbMain.Rows.Add(rowRow);
        } // eof MakeDailySummary
    
        /*------------------------------------------------------------*/
        /* Description: To get the default billable status            */
        /* Returns  :   default billable status                       */
        /*------------------------------------------------------------*/
        public static int GetDefaultBillable(TRACKIT_ID iProject, TRACKIT_ID iTask, TRACKIT_ID iEmployee)
        {
            // Reads TRABILLABLE from the user's assignment for the project and task; when the
            // reader has no such attribute, GetAttribute gives null and the project's own flag is
            // read instead.
            CStringBuilderSQL ssqlStringBuilder = new CStringBuilderSQL();

            ssqlStringBuilder.Append(" SELECT TRABILLABLE FROM ASSIGN WHERE PROJECT = ", (long)iProject);
            ssqlStringBuilder.Append(" AND TASK = ", (long)iTask);
            ssqlStringBuilder.Append(" AND EMPLOYEE = ", (long)iEmployee);

            CNorleraXmlTextReader dataReader = TWDatabase.GetDataToReader((string) ssqlStringBuilder);
                
            string strBillable = dataReader.GetAttribute("TRABILLABLE");
            
            if (strBillable == null)
            {
                dataReader.Close();
                ssqlStringBuilder.Clear();
                ssqlStringBuilder.Append("SELECT TRABILLABLE FROM PROJECT WHERE ID=", (long)iProject);
                dataReader = TWDatabase.GetDataToReader((string) ssqlStringBuilder);
                strBillable = dataReader.GetAttribute("TRABILLABLE");
            }

            // 'T' becomes 0 and anything else, including a missing project flag, becomes 1, the
            // same billable-to-0 mapping GetBulkTimesheetRS uses for rate IDs.
            if (strBillable == "T")
            {
                return 0;
            }
            else
            {
                return 1; 
            }                
        } // eof GetDefaultBillable
        /// <summary>
        /// Lists the values of bulk time in the supplied control starting at the supplied day.
        /// </summary>
        /// <param name="tbMain"></param>
        /// <param name="dtStart"></param>
        /// <param name="iUser"></param>
        public static void ListBulkTime(Table tbMain, DateTime dtStart, TRACKIT_ID iUser, bool[]  bEditable,
                                        DropDownList cboProject, DropDownList cboTask, string sTermProject,
                                        string sTermTask, ImageClickEventHandler eventHandler, bool bDeleteAccess,
                                        bool bDisableAllTextboxes)
        {
            // Rebuilds the whole Table in a fixed order: titles, one row per project/task, the
            // input row, then the total row. PrepareUpdate and MakeDailySummary count rows from
            // both ends of the Table, so they rely on this order; bEditable needs at least seven
            // items.
            tbMain.Rows.Clear();

            // First, print out title
            MakeTableTitle(dtStart, tbMain, sTermProject, sTermTask, bDeleteAccess);

            try
            {
                DataTable   databaseTable = GetBulkTime(dtStart, iUser);

                // Second, print out content
                int iRow = 0;
                // Steps seven rows at a time, one block per project/task; iRow ends at the row
                // count, so iRow / 7 is the number of data rows passed on to the input row.
                for ( ; iRow < databaseTable.Rows.Count;  iRow += 7)
                {
                    tbMain.Rows.Add(HandleRow(databaseTable, iRow
                        , iUser
                        , dtStart
                        , bEditable
                        , bDeleteAccess
                        , eventHandler, bDisableAllTextboxes));
                }

                // Prevent recursion of cboproject_selectedindexchange            
                int iProjectSelectedIndex   = cboProject.SelectedIndex;
                int iTaskSelectedIndex      = cboTask.SelectedIndex;
                cboTask.EnableViewState     = false;


                if (bDisableAllTextboxes)
                {
                    // With all boxes disabled, every day of the input row is forced to
                    // non-editable, overriding whatever HandleRow wrote into bEditable.
                    for (int iCounter = 0; iCounter <= 6; iCounter++)
                    {
                        bEditable[iCounter] = false;
                    }
                }
                
                // Third, print out inputline for adding new project.
                tbMain.Rows.Add(
                                HandleInputRow(
                                        cboProject, cboTask
                                        , iUser
                                        , dtStart
                                        , iRow / 7, bEditable));

                // Restore the selections saved above
                cboProject.SelectedIndex    = iProjectSelectedIndex;
                // Written back after HandleInputRow, which reads SelectedIndex and SelectedItem of
                // both lists.
                cboTask.SelectedIndex       = iTaskSelectedIndex;

                // Fourth. calculate accumulated time and print out total information of the above weeks.               
                MakeDailySummary(tbMain);
            }
            catch (Exception e)
            {
                // Any failure is rethrown as a plain Exception carrying only the message; the
                // title rows added before the try stay in the Table.
                throw new Exception(e.Message);
            }
        }// eof ListBulkTime

        /// <summary>
        /// Returns an open reader with one row per distinct assignment window (START, FINISH, HOURS
        /// + ADJHOURS, ETC), where ACTHOURS is the user's hours on the task from TEMPTRANS and
        /// TRANS, summed across the UNION ALL. The caller owns the reader and has to close it.
        /// </summary>
        public static CNorleraXmlTextReader GetTaskProgressInfo(
                                    DataRow datarow,
                                    TRACKIT_ID iUserId, 
                                    TRACKIT_ID iProjectId, 
                                    TRACKIT_ID iTaskId,
                                    ref double dTotalHours)
        {
              CStringBuilderSQL ssqlStringBuilder = new CStringBuilderSQL();
              
              ssqlStringBuilder.Append("SELECT [START] , [FINISH] , HOURS "
                        + " , ETC, SUM(ACTHOURS)  AS ACTHOURS FROM ( SELECT ASSIGN.[START] , ASSIGN.[FINISH] , " 
                        + "( ASSIGN.HOURS+ASSIGN.ADJHOURS ) AS HOURS , ASSIGN.ETC, SUM(TEMPTRANS.TOTAL) AS ACTHOURS "
                        + "FROM ASSIGN LEFT OUTER JOIN " 
                        + " TEMPTRANS ON ASSIGN.EMPLOYEE = TEMPTRANS.EMPLOYEE "
                        + "AND ASSIGN.PROJECT = TEMPTRANS.PROJECT "
                        + "AND ASSIGN.TASK = TEMPTRANS.TASK ");

              // With a PrepareUpdate row, each editable day's date is added to the TEMPTRANS join
              // as an exclusion, so stored hours on those dates are left out while the row's new
              // hours for them go into dTotalHours. The ref total is added to, not reset, so its
              // starting value is the caller's.
              if( datarow != null)
              {
                  for(int iCount = 0; iCount < 7; iCount ++)
                  {
                      if((bool)datarow["editable" + iCount.ToString()])
                      {
                         ssqlStringBuilder.Append(" AND TEMPTRANS.[DATE] <> '", (DateTime)datarow["date" + iCount.ToString()]);
                         ssqlStringBuilder.Append("' ");

                         dTotalHours += (double)datarow["day" + iCount.ToString()];
                      }
                  }
              }

               // The exclusions sit in the LEFT OUTER JOIN's ON clause, before WHERE, so the
               // assignment row is kept even when every entry is excluded, and that half's
               // ACTHOURS is then NULL. The TRANS half is not filtered by date.
               ssqlStringBuilder.Append("WHERE ASSIGN.EMPLOYEE = " , (long)iUserId);
               ssqlStringBuilder.Append("  AND ASSIGN.TASK=" ,(long)iTaskId);
               ssqlStringBuilder.Append(" AND ASSIGN.PROJECT=", (long)iProjectId);

               ssqlStringBuilder.Append(" GROUP BY  ASSIGN.[START] , ASSIGN.[FINISH] , ( ASSIGN.HOURS+ASSIGN.ADJHOURS ) , ASSIGN.ETC "
                        + "UNION ALL " 
                        + "SELECT ASSIGN.[START] , ASSIGN.[FINISH] , "
                        + "( ASSIGN.HOURS+ASSIGN.ADJHOURS ) AS HOURS , ASSIGN.ETC, SUM(TRANS.[TOTAL]) AS ACTHOURS "
                        + "FROM ASSIGN LEFT OUTER JOIN "             
                        + " TRANS ON ASSIGN.EMPLOYEE = TRANS.EMPLOYEE "
                        + "AND ASSIGN.PROJECT = TRANS.PROJECT "
                        + "AND ASSIGN.TASK =TRANS.TASK "
                        + "WHERE ASSIGN.EMPLOYEE = ", (long)iUserId);
               ssqlStringBuilder.Append("  AND ASSIGN.TASK=", (long)iTaskId);
               ssqlStringBuilder.Append(" AND ASSIGN.PROJECT=", (long)iProjectId);
               ssqlStringBuilder.Append("GROUP BY  ASSIGN.[START] , ASSIGN.[FINISH] , ( ASSIGN.HOURS+ASSIGN.ADJHOURS )"    
                        + " , ASSIGN.ETC "
                        + " )  DERIVEDTBL GROUP BY [START] , [FINISH] , HOURS, ETC ");

              return TWDatabase.GetDataToReader((string)ssqlStringBuilder);
        } // eof  GetTaskProgressInfo

        /// <summary>
        /// Loads every entry the user has in the seven days ending dtEnd, both ends inclusive.
        /// TEMPTRANS rows come with their sheet status; TRANS rows get status A and the fixed
        /// new-record Guid as ID and SHEET. Each row carries the project and task names, the
        /// project's entry flags and the matching assignment's start and finish. Returns null when
        /// building or reading fails as a whole.
        /// </summary>
        private static DataTable GetOriginalData(
                                    DateTime dtEnd 
                                ,   TRACKIT_ID iUser
                                ,   bool bShortName)
        {
            CStringBuilderSQL ssqlStringBuilder  = new CStringBuilderSQL();
            DateTime          dtStart = dtEnd.AddDays(-6);

            ssqlStringBuilder.Append(" SELECT "
                        + "ASSIGN.[START] AS ASSSTARTDATE, "
                        +"ASSIGN.[FINISH] AS ASSFINISHDATE, "
                        +"SHEET.[STATUS] , ");

            // bShortName selects the client-acronym-prefixed project name, and the same choice is
            // made again for the TRANS half.
            if (bShortName)
            {
                ssqlStringBuilder.Append(" RTRIM([CLIENT].[ACR])+RTRIM([PROJECT].[NAME]) AS [PRONAME], ");
            }
            else
            {
                ssqlStringBuilder.Append(" PROJECT.[NAME] AS PRONAME, ");
            }


            // The inner JOIN on CLIENT drops entries whose project has no matching client row; the
            // other joins are outer.
            ssqlStringBuilder.Append(" TASK.[NAME] AS TASNAME, PROJECT. ACTASSONLY AS PROACTASSONLY, "
                        + "PROJECT.RESENTRY AS PRORESENTRY, TEMPTRANS.* FROM TEMPTRANS"
                        + " LEFT OUTER JOIN PROJECT ON PROJECT.[ID]=TEMPTRANS.PROJECT"
                        + " LEFT OUTER JOIN TASK ON TASK.[ID]=TEMPTRANS.TASK"
                        + " LEFT OUTER JOIN SHEET ON SHEET.[ID] = TEMPTRANS.SHEET"
                        + " JOIN [CLIENT] ON [CLIENT].[ID]=[PROJECT].[CLIENT] "
                        + " LEFT OUTER JOIN ASSIGN"
                        + " ON (ASSIGN.EMPLOYEE=TEMPTRANS.EMPLOYEE"
                        + " AND ASSIGN.PROJECT=TEMPTRANS.PROJECT"
                        + " AND ASSIGN.TASK = TEMPTRANS.TASK) WHERE TEMPTRANS.EMPLOYEE="
                        , (long) iUser);
            ssqlStringBuilder.Append("  AND TEMPTRANS.[DATE]>='", dtStart);
            ssqlStringBuilder.Append("' AND TEMPTRANS.[DATE]<= '", dtEnd);
            ssqlStringBuilder.Append("'  UNION"
                        +" SELECT ASSIGN.[START] AS  ASSSTARTDATE,"
                        +" ASSIGN.[FINISH]  AS ASSFINISHDATE, '", SHEET_STATUS_TRANS);

            ssqlStringBuilder.Append("'  AS STATUS , ") ;

            if (bShortName)
            {
                ssqlStringBuilder.Append(" RTRIM([CLIENT].[ACR])+RTRIM([PROJECT].[NAME]) AS [PRONAME], ");
            }
            else
            {
                ssqlStringBuilder.Append(" PROJECT.[NAME] AS PRONAME, ");
            }

            ssqlStringBuilder.Append(" TASK.[NAME] AS TASNAME, PROJECT.ACTASSONLY AS PROACTASSONLY , "
                        + "PROJECT.RESENTRY  AS PRORESENTRY,   '", CONSTANT.RECORD_NEW_GUID);

            ssqlStringBuilder.Append("' AS [ID] , '", CONSTANT.RECORD_NEW_GUID);  
            // UNION pairs columns by position, so the explicit TRANS list from [ID] to [DESC] has
            // to line up with TEMPTRANS.* column for column. Plain UNION also removes rows that
            // are identical in every column, and an entry that matches two assignment rows comes
            // back once per assignment.
            ssqlStringBuilder.Append("' AS SHEET ,"
                        + " TRANS.PROJECT,"
                        +" TRANS.TASK,"
                        +" TRANS.EMPLOYEE,"
                        +" TRANS.[DATE],"
                        +" TRANS.[START],"
                        +" TRANS.[STOP], "
                        +" TRANS.[TOTAL],"
                        +"TRANS.OTCOSTID,"
                        +" TRANS.OTRATEID,"
                        +" TRANS.[DESC]"
                        +" FROM TRANS "
                        +" LEFT OUTER JOIN PROJECT ON PROJECT.[ID]= TRANS.PROJECT"
                        +" LEFT OUTER JOIN TASK ON TASK.[ID]= TRANS.TASK" 
                        +" JOIN [CLIENT] ON [CLIENT].[ID]=[PROJECT].[CLIENT] "
                        +" LEFT OUTER JOIN ASSIGN"
                        +" ON (ASSIGN.EMPLOYEE=TRANS.EMPLOYEE"
                        +" AND ASSIGN.PROJECT= TRANS.PROJECT"
                        +" AND ASSIGN.TASK =TRANS.TASK)"
                        +" WHERE TRANS.EMPLOYEE=", (long)iUser);
            ssqlStringBuilder.Append("  AND TRANS.[DATE]>='", dtStart);
            ssqlStringBuilder.Append("' AND TRANS.[DATE]<= '", dtEnd);
            ssqlStringBuilder.Append("' ; ");

            System.Data.DataTable tableReturnValue;
            try
            {
                tableReturnValue = new DataTable(TABLE_NAME_ORIGINAL);

                // Column names include the brackets literally, so readers of this table must use
                // [ID], [DATE], [TOTAL] and the like as names; the value array below fills the
                // columns by position.
                tableReturnValue.Columns.Add("[ID]"                 , typeof(System.Guid));
                tableReturnValue.Columns.Add("SHEET"                , typeof(System.Guid));
                tableReturnValue.Columns.Add("PROJECT"              , typeof(TRACKIT_ID));
                tableReturnValue.Columns.Add("TASK"                 , typeof(TRACKIT_ID));
                tableReturnValue.Columns.Add("EMPLOYEE"             , typeof(TRACKIT_ID));
                tableReturnValue.Columns.Add("[DATE]"               , typeof(DateTime));
                tableReturnValue.Columns.Add("[START]"              , typeof(string));
                tableReturnValue.Columns.Add("[STOP]"               , typeof(string));
                tableReturnValue.Columns.Add("[TOTAL]"              , typeof(double));
                tableReturnValue.Columns.Add("OTCOSTID"             , typeof(TRACKIT_ID));
                tableReturnValue.Columns.Add("OTRATEID"             , typeof(TRACKIT_ID));
                tableReturnValue.Columns.Add("[DESC]"               , typeof(string));
                tableReturnValue.Columns.Add("ASSSTARTDATE"         , typeof(DateTime));
                tableReturnValue.Columns.Add("ASSFINISHDATE"        , typeof(DateTime));
                tableReturnValue.Columns.Add("[STATUS]"             , typeof(string));
                tableReturnValue.Columns.Add("PRONAME"              , typeof(string));
                tableReturnValue.Columns.Add("TASNAME"              , typeof(string));
                tableReturnValue.Columns.Add("PROACTASSONLY"        , typeof(bool));
                tableReturnValue.Columns.Add("PRORESENTRY]"         , typeof(bool));


                // ExecuteQuery with false returns the result as text that a new reader parses; the
                // loop below skips ahead to the first element with attributes, or stops once the
                // name is empty.
                string strQueryReturn= TWDatabase.ExecuteQuery((string)ssqlStringBuilder, false);
                CNorleraXmlTextReader dataReader = new CNorleraXmlTextReader(strQueryReturn);

                dataReader.WhitespaceHandling = WhitespaceHandling.None;
                dataReader.MoveToContent();
                while (false == dataReader.HasAttributes)
                {
                    dataReader.Read();

                    if (dataReader.Name == "") {break;}
                }
                while (dataReader.EOF != true && dataReader.NodeType != XmlNodeType.EndElement) 
                {
                    dataReader.MoveToFirstAttribute();

                    tableReturnValue.NewRow();

                    // A row that fails to convert, for example because of a missing or malformed
                    // attribute, is dropped silently, and reading goes on with the next one.
                    try
                    {
                        tableReturnValue.LoadDataRow(
                                                new object[]
                                                {   dataReader.GetAttGuid      ("ID")           ,
                                                    dataReader.GetAttGuid      ("SHEET")        ,
                                                    dataReader.GetAttID        ("PROJECT")      , 
                                                    dataReader.GetAttID        ("TASK")         ,
                                                    dataReader.GetAttID        ("EMPLOYEE")     , 
                                                    dataReader.GetAttDate      ("DATE")         ,
                                                    dataReader.GetAttribute    ("START")        , 
                                                    dataReader.GetAttribute    ("STOP")         ,
                                                    dataReader.GetAttDouble    ("TOTAL")        , 
                                                    dataReader.GetAttID        ("OTCOSTID")     ,
                                                    dataReader.GetAttID        ("OTRATEID")     , 
                                                    dataReader.GetAttribute    ("DESC")         ,
                                                    dataReader.GetAttDate      ("ASSSTARTDATE") , 
                                                    dataReader.GetAttDate      ("ASSFINISHDATE"),
                                                    dataReader.GetAttribute    ("STATUS")       , 
                                                    dataReader.GetAttribute    ("PRONAME")      ,
                                                    dataReader.GetAttribute    ("TASNAME")      , 
                                                    dataReader.GetAttBool      ("PROACTASSONLY"), 
                                                    dataReader.GetAttBool      ("PRORESENTRY")
                                                }
                                        , true);
                    }
                    catch (Exception)
                    {
                    }
                    dataReader.Read();
                }
            }
            catch
            {
                // Null, not an empty table, signals failure; BuildProjectTaskTable and
                // BuildDisplayTable both handle a null table.
                tableReturnValue = (System.Data.DataTable)null;
            }

            return tableReturnValue;
        } // eof GetOriginalData
        

        /// <summary>
        /// Reduces the entries to distinct project/task pairs and keeps the names from the first
        /// entry of each pair. Pairs are compared by the text of their IDs, and each entry is
        /// checked against every pair found so far. Returns null for a null or empty input.
        /// </summary>
        private static CDataTable BuildProjectTaskTable(DateTime dtEnd
                                    , TRACKIT_ID iUser
                                    , System.Data.DataTable tableOriginal
                                    , bool bShortName)
        {
            if (tableOriginal == null || tableOriginal.Rows.Count == 0)
            {                
                return null;
            }

            CDataTable objectReturnValue = new CDataTable();
            objectReturnValue.TableName = TABLE_NAME_PROJECTTASKLIST;

            objectReturnValue.Columns.Add("PRONAME" , typeof(string));
            objectReturnValue.Columns.Add("PROID"   , typeof(TRACKIT_ID));
            objectReturnValue.Columns.Add("TASNAME" , typeof(string));
            objectReturnValue.Columns.Add("TASID"   , typeof(TRACKIT_ID));

            
            bool    bFound = false;
  
       
            foreach (DataRow originalData in tableOriginal.Rows)
            {
                bFound = false;
                
                foreach (DataRow projectTaskList in objectReturnValue.Rows)
                {
                    if (   originalData    ["PROJECT"].ToString() 
                        == projectTaskList["PROID"   ].ToString()
                        && originalData    ["TASK"   ].ToString() 
                        == projectTaskList["TASID"   ].ToString()                  )
                    {
                        bFound = true;
                        break;
                    }
                }

                if (!bFound)
                {
                    objectReturnValue.LoadDataRow(
                            new object[]
                            {   originalData["PRONAME"],
                                TRACKIT_ID.Parse(originalData["PROJECT" ].ToString()),
                                originalData["TASNAME"],
                                TRACKIT_ID.Parse(originalData["TASK"    ].ToString())
                            }, 
                            true);
                }
            }

            if (objectReturnValue == null || objectReturnValue.Rows.Count == 0)            
            {                
                return null;
            }

            // Only the view is sorted; the rows themselves stay in the order they were found, so
            // callers must read through DefaultView to get the sorted order.
            objectReturnValue.DefaultView.Sort = "PRONAME,TASNAME ASC";

            return objectReturnValue;
        }// eof BuildProjectTaskTable
        
        /// <summary>
        /// Builds the same seven-rows-per-pair layout as GetBulkTimesheetRS, for the week ending
        /// dtEnd, from GetOriginalData's entries. Returns null when there are no entries or no
        /// pairs, or when either builder failed: a null table makes the Rows access in the try
        /// throw, and the catch turns that into null.
        /// </summary>
        public static DataTable BuildDisplayTable(DateTime dtEnd
                                    , TRACKIT_ID iUser
                                    , bool bShortName)
        {
            DataTable tableOriginalData;

            
            tableOriginalData = GetOriginalData(dtEnd, iUser, bShortName);

            CDataTable cdataTableProjectTaskList = BuildProjectTaskTable(dtEnd, iUser, tableOriginalData, bShortName);

            try
            {
                if (   tableOriginalData      .Rows.Count == 0
                        || cdataTableProjectTaskList.Rows.Count == 0)
                    {
                        return null;
                    }
            }
            catch
            {
                return null;
            }

            DataTable tableReturnValue = new DataTable("BulkTimeTable");

            tableReturnValue.Columns.Add("[ID]"                 , typeof(System.Guid));
            tableReturnValue.Columns.Add("[DATE]"               , typeof(DateTime));
            tableReturnValue.Columns.Add("PROID"                , typeof(TRACKIT_ID));
            tableReturnValue.Columns.Add("PRONAME"              , typeof(string));
            tableReturnValue.Columns.Add("TASID"                , typeof(TRACKIT_ID));
            tableReturnValue.Columns.Add("TASNAME"              , typeof(string));
            tableReturnValue.Columns.Add("[TOTAL]"              , typeof(double));
            tableReturnValue.Columns.Add("EDITABLE"             , typeof(bool));
            tableReturnValue.Columns.Add("[DESC]"               , typeof(string));
            tableReturnValue.Columns.Add("OTCOSTID"             , typeof(TRACKIT_ID));
            tableReturnValue.Columns.Add("OTRATEID"             , typeof(TRACKIT_ID));

            foreach (DataRowView projectTaskListDataRow in cdataTableProjectTaskList.DefaultView) 
                {
                      // For each project or task
                      DataRow projectTaskList = projectTaskListDataRow.Row;
                      // Dates run from dtEnd - 6 to dtEnd, with i = 0 the earliest. Each row
                      // starts as a new record with zero hours, zero IDs and an empty description;
                      // EDITABLE is left unset.
                      for (int i = 0 ; i < 7; i++) 
                      {
                          DataRow insertDataRow;
                          insertDataRow           = tableReturnValue.NewRow();

                           insertDataRow["[ID]"]                 = CONSTANT.RECORD_NEW_GUID;
                           insertDataRow["OTCOSTID"]             = 0;
                           insertDataRow["OTRATEID"]             = 0;
                           insertDataRow["[DATE]"]               = dtEnd.AddDays(i-6);
                           insertDataRow["PROID"]                = projectTaskList["PROID"];
                           insertDataRow["PRONAME"]              = projectTaskList["PRONAME"];
                           insertDataRow["TASID"]                = projectTaskList["TASID"];
                           insertDataRow["TASNAME"]              = projectTaskList["TASNAME"];
                           insertDataRow["[TOTAL]"]              = 0;
                           insertDataRow["[DESC]"]               = "";

                        double dSumTotal = 0;
                        DataRow dataTemp = null;

                        // Every entry is scanned for each cell, with an exact DateTime match.
                        // Example: entries of 3 and 4.5 hours on one day give a total of 7.5,
                        // while the ID, description and cost and rate IDs come from whichever of
                        // the two appears first in the original table.
                        foreach (DataRow tempRow in tableOriginalData.Rows) 
                        {
                            if(
                            (   (long)(TRACKIT_ID)tempRow["PROJECT"] == (long)((TRACKIT_ID)insertDataRow["PROID"])
                             && (long)(TRACKIT_ID)tempRow["TASK"]    == (long)((TRACKIT_ID)insertDataRow["TASID"])
                             && (DateTime)  tempRow["[DATE]"]  == ((DateTime)insertDataRow["[DATE]"]) 
                            )
                            )
                            {
                                if (dataTemp == null)
                                {
                                    dataTemp = tempRow;
                                }
                                dSumTotal += (double)tempRow["[TOTAL]"];
                            }
                        }
                        //
                        // Since it is possible for more than one dataRow to match the search criteria, 
                        //  the values are summed
                        if (dataTemp != null)
                        {
                            insertDataRow["[ID]"]               = dataTemp["[ID]"];
                            insertDataRow["[TOTAL]"]            = dSumTotal;
                            insertDataRow["[DESC]"]             = dataTemp["[DESC]"];
                            insertDataRow["OTCOSTID"]           = dataTemp["OTCOSTID"];
                            insertDataRow["OTRATEID"]           = dataTemp["OTRATEID"];
                        }

                        // Add to the table
                        tableReturnValue.Rows.Add(insertDataRow);
                    }
                }
                return tableReturnValue;
        } // eof BuildDisplayTable
    } // BulkTime
} // Privotia.TrackIT.TrackITComponent
