/*
 * Reads, checks and writes a user's time entries by building SQL text or XML parameter strings and
 * passing them to TWDatabase. Pending entries live in TEMPTRANS and are grouped by SHEET rows that
 * carry a status; entries in TRANS are read alongside them for listings and overlap checks. A
 * pending entry is inserted through GetSQLAddTempTimeSheet: it fills a missing start or stop with
 * CalculateStartStop, then calls GetSQLForTempTransInsert, which rejects overlaps through
 * IsTimeEntryOverlap before returning the INSERT text. Times are handled as four-digit HHmm
 * strings throughout, and dates as yyyyMMdd.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections;
using Privotia.Shared;

namespace Privotia.TrackIT.TrackITComponent
{
    public class Trans : System.ComponentModel.Component
    {
        /// <summary>
        /// Result codes returned by CalculateStartStop. Success is 1, not 0, so callers must
        /// compare against ERROR_NOERROR rather than test for zero.
        /// </summary>
        public const int ERROR_NOERROR = 1;
        public const int ERROR_TIMESHEET_TOOMUCHTIME = -4;
        public const int ERROR_TIMEENTRY_OVERLAPPED = -1;
        /// <summary>
        /// Holds the designer container that InitializeComponent creates.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Registers this component with the given container before running the designer setup.
        /// </summary>
        public Trans(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
        }
        
        public Trans()
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            InitializeComponent();
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }


		/// <summary>
		/// Returns a user's entries dated dtStart to dtStop inclusive, taking rows from both
		/// TEMPTRANS and TRANS with UNION ALL inside a derived table. The TOP limit from
		/// GetMaxRecordNumber therefore caps the combined set, not each half.
		/// </summary>
		public static DataTable GetAllTransForUser(TRACKIT_ID iUserID, DateTime dtStart ,DateTime dtStop, bool bShortName)
		{
            CStringBuilderSQL sb = new CStringBuilderSQL();
            sb.Append(" SELECT TOP ",TWDatabase.GetMaxRecordNumber());
            // The ID is cast to VARCHAR(38), the length of a GUID written with braces, so both
            // halves of the union yield the same column type.
            sb.Append(" *  FROM ( SELECT CAST([TEMPTRANS].[ID] AS VARCHAR(38)) AS [ID], ");
			if(bShortName){
                // The short form joins the trimmed client acronym and project name with no
                // separator.
                sb.Append(" RTRIM([CLIENT].[ACR])+RTRIM([PROJECT].[NAME]) AS [PROJECT], ");
            }else{
                sb.Append(" [PROJECT].[NAME] AS [PROJECT], ");
            }
            // START and STOP are stored as HHmm, so LEFT 2 and RIGHT 2 split them into hours and
            // minutes; "0930" becomes "09:30". COST takes the OTRATEID overtime name and WAGE the
            // OTCOSTID name, because OVERTIME is joined twice under two aliases.
            sb.Append(" [TASK].[NAME] AS [TASK], [TEMPTRANS].[DATE], LEFT([TEMPTRANS].[START], 2) + ':' + RIGHT([TEMPTRANS].[START], 2) AS [START], LEFT([TEMPTRANS].[STOP], 2) + ':' + RIGHT([TEMPTRANS].[STOP], 2) AS [STOP],  [TEMPTRANS].[TOTAL],  [TEMPTRANS].[DESC], [OTRATE].[NAME] AS [COST], [OTCOST].[NAME] AS [WAGE], [SHEET], [SHEET].[STATUS] AS [STATUS] FROM  (((([TEMPTRANS] INNER JOIN [PROJECT] ON [TEMPTRANS].[PROJECT]=[PROJECT].[ID])  INNER JOIN [TASK] ON [TEMPTRANS].[TASK]=[TASK].[ID])  INNER JOIN [OVERTIME] OTCOST ON [TEMPTRANS].[OTCOSTID]=[OTCOST].[ID]) INNER JOIN [OVERTIME] OTRATE ON [TEMPTRANS].[OTRATEID]=[OTRATE].[ID])  JOIN [CLIENT] ON [CLIENT].[ID]=[PROJECT].[CLIENT] INNER JOIN [SHEET] ON [TEMPTRANS].[SHEET]=[SHEET].[ID]  WHERE [TEMPTRANS].[EMPLOYEE] = "
				, 
				(long)iUserID );
			sb.Append("  AND [TEMPTRANS].[DATE]>='",dtStart);
			sb.Append("' AND [TEMPTRANS].[DATE]<='",dtStop);
			// The TRANS half has no sheet, so it fills SHEET and STATUS with constants to match
			// the column list of the TEMPTRANS half.
			sb.Append("'  UNION ALL SELECT CAST([TRANS].[ID] AS VARCHAR(38)) AS [ID], ");
            if (bShortName)
            {
                sb.Append(" RTRIM([CLIENT].[ACR])+RTRIM([PROJECT].[NAME]) AS [PROJECT], ");
            }
            else
            {
                sb.Append(" [PROJECT].[NAME] AS [PROJECT], ");
            }
			sb.Append(" [TASK].[NAME] AS [TASK], [TRANS].[DATE], LEFT([TRANS].[START], 2) + ':' + RIGHT([TRANS].[START], 2) AS [START], LEFT([TRANS].[STOP], 2) + ':' + RIGHT([TRANS].[STOP], 2) AS [STOP],  [TRANS].[TOTAL],  [TRANS].[DESC], [OTRATE].[NAME] AS [COST], [OTCOST].[NAME] AS [WAGE], '","{00000000-0000-0000-0000-000000000000}");
			sb.Append("' AS [SHEET],'","A");
            sb.Append("' AS [STATUS]  FROM  (((([TRANS] INNER JOIN [PROJECT] ON [TRANS].[PROJECT]=[PROJECT].[ID])  INNER JOIN [TASK] ON [TRANS].[TASK]=[TASK].[ID])  INNER JOIN [OVERTIME] OTCOST ON [TRANS].[OTCOSTID]=[OTCOST].[ID]) INNER JOIN [OVERTIME] OTRATE ON [TRANS].[OTRATEID]=[OTRATE].[ID])  JOIN [CLIENT] ON [CLIENT].[ID]=[PROJECT].[CLIENT]  WHERE [TRANS].[EMPLOYEE] = ",
				(long)iUserID);
			sb.Append("  AND [TRANS].[DATE]>='",dtStart);
			sb.Append("' AND [TRANS].[DATE]<='",dtStop);	
            // The sort uses the formatted "HH:mm" START, which still orders correctly because both
            // parts are zero-padded to two digits.
            sb.Append("'  ) DERIVEDTBL ORDER BY [DATE], [START] ");
            string strXml = TWDatabase.ExecuteQuery(sb, false);
			// Tells CDataTable that TOTAL is tagged "N" and DATE "D" when it builds the table from
			// the query's XML.
			Hashtable hashColumn = new Hashtable();
			hashColumn.Add("TOTAL", "N");
			hashColumn.Add("DATE", "D");
			
			CDataTable dataTable = new CDataTable(strXml,"TimeEntries", hashColumn );
			return dataTable;
		}

		/// <summary>
		/// Sends the entry id to the TempTransGetInfo method wrapped in a GetInfo:ID element. An
		/// empty reply gives null; anything else is turned into a reader over the returned element.
		/// </summary>
		public static CNorleraXmlTextReader GetTempTransFromTransID(Guid guid)
		{
			string strParams  = "<GetInfo:ID xmlns:GetInfo=\"http://www.privotia.com/schemas/getinfo.xsd\">" 
                + guid.ToString() + "</GetInfo:ID>";
			strParams = TWDatabase.ExecuteMethod("TempTransGetInfo", strParams);
            if (strParams == "") { return null; }
            return CommonFunction.GetXmlReaderForElement(strParams);
		}

		/// <summary>
		/// Reads the DESC attribute from the first row that the TASK lookup returns for the given
		/// id.
		/// </summary>
		public static string GetDefaultTaskDescription(TRACKIT_ID iTask)
		{
			string strSQL = " SELECT [DESC] FROM [TASK] WHERE [ID]=" + iTask.ToString();
            CNorleraXmlTextReader rdrOutput = TWDatabase.GetDataToReader(strSQL);
			string strReturn = rdrOutput.GetAttribute("DESC");
            if (rdrOutput != null) { rdrOutput.Close(); }
			return strReturn;
		}

		/// <summary>
		/// Lists the date, times and sheet TITLE (as Reason) of a user's pending entries whose
		/// sheet has status 'R'.
		/// </summary>
		public static DataTable GetRejectedTime(TRACKIT_ID iUserID)
		{
			string strSQL = " SELECT  TOP " + TWDatabase.GetMaxRecordNumber().ToString() 
				+ "  TEMPTRANS.[DATE] , LEFT(TEMPTRANS.START,2)+':'+RIGHT(TEMPTRANS.START,2) " +
				"AS START  , LEFT(TEMPTRANS.STOP,2)+':'+RIGHT(TEMPTRANS.STOP,2) AS STOP, " +
				"SHEET.[TITLE] as Reason " +
				" FROM TEMPTRANS JOIN SHEET ON TEMPTRANS.SHEET = SHEET.ID ";
                // This is appended before WHERE, so it becomes part of the JOIN ... ON condition
                // and excludes entries whose SHEET equals that all-zero id.
                strSQL = strSQL + " AND TEMPTRANS.SHEET<>'{00000000-0000-0000-0000-000000000000}' ";
			    strSQL = strSQL + " WHERE TEMPTRANS.EMPLOYEE = " + iUserID.ToString();
			strSQL += " AND SHEET.STATUS = 'R' " +
				" ORDER BY DATE , START ";


            string strXML = TWDatabase.ExecuteQuery(strSQL, false);

            Hashtable hashColumn = new Hashtable();
			hashColumn.Add("DATE", "D");
			CDataTable dataTable = new CDataTable(strXML,"", hashColumn );

			return dataTable;
		}

        /// <summary>
        /// Returns the same columns as the TEMPTRANS half of GetAllTransForUser, limited to entries
        /// on sheets with status 'R'. Because that status filter sits in the join, STATUS can be
        /// emitted as the constant "R".
        /// </summary>
        public static DataTable GetRejectedTimeDetail(TRACKIT_ID iUserID, bool bShortName)
        {
            CStringBuilderSQL sb = new CStringBuilderSQL();
            sb.Append(" SELECT  TOP ", TWDatabase.GetMaxRecordNumber());
            sb.Append("  CAST(TEMPTRANS.[ID] AS VARCHAR(38)) AS ID , ");
			if(bShortName){
                sb.Append("  RTRIM([CLIENT].[ACR])+RTRIM([PROJECT].[NAME])  AS PROJECT, ");
            }else{
                sb.Append(" PROJECT.[NAME] AS PROJECT, ");
            }
            sb.Append(" TASK.NAME AS TASK,  TEMPTRANS.[DATE]  ,   LEFT(TEMPTRANS.START,2)+':'+RIGHT(TEMPTRANS.START,2) AS START,  LEFT(TEMPTRANS.STOP,2)+':'+RIGHT(TEMPTRANS.STOP,2) AS STOP ,  TEMPTRANS.TOTAL ," +
                "TEMPTRANS.[DESC] , OVERTIME.NAME AS COST , OVERTIME_1.NAME AS WAGE , SHEET , '", "R");
            sb.Append("' AS STATUS FROM TEMPTRANS " +
                " JOIN PROJECT ON PROJECT.ID = TEMPTRANS.PROJECT " +
                "  JOIN [CLIENT] ON [CLIENT].[ID]=[PROJECT].[CLIENT] " +
                " JOIN TASK ON TASK.ID = TEMPTRANS.TASK JOIN OVERTIME ON TEMPTRANS.OTRATEID=OVERTIME.ID " +
                " JOIN OVERTIME OVERTIME_1 ON TEMPTRANS.OTCOSTID=OVERTIME_1.ID INNER JOIN SHEET ON TEMPTRANS.SHEET=SHEET.[ID]" +
                " AND SHEET.STATUS='", "R");
            sb.Append("'  WHERE TEMPTRANS.EMPLOYEE=",(long)iUserID);
                // PROJECT and TASK break ties between entries that share a date and start.
                sb.Append(" ORDER BY DATE , START, PROJECT, TASK ");

			Hashtable hashColumn = new Hashtable();
			hashColumn.Add("TOTAL", "N");
			hashColumn.Add("DATE", "D");
			CDataTable dataTable = new CDataTable(TWDatabase.ExecuteQuery(sb, false),"", hashColumn );
			return dataTable;
        }

        /// <summary>
        /// Returns false at once when the project's RESENTRY is 'F'. Otherwise it counts the ASSIGN
        /// rows for this user, project and task whose START is after dtDate or whose FINISH is
        /// before it, and returns true when that count is non-zero. With no ASSIGN row at all the
        /// count is 0 and the result is false.
        /// </summary>
        public static bool IfTaskRestricted(TRACKIT_ID iUser, TRACKIT_ID iProject, TRACKIT_ID iTask, DateTime dtDate)
        {
            string strSQL = " IF ((SELECT [RESENTRY] FROM PROJECT WHERE [ID]="+iProject+" ) = 'F' ) " + 
                " SELECT 0 AS RESULT " +
                " ELSE " + 
                " BEGIN " +
                " SELECT DISTINCT COUNT(*) AS RESULT FROM ASSIGN " +
	            " WHERE EMPLOYEE = "+iUser.ToString()+" AND PROJECT = "+
                iProject.ToString()+" AND TASK = "+iTask.ToString()+" AND " +
		        " ([START]> '" + dtDate.ToString("yyyyMMdd") +"' OR [FINISH] < '"+dtDate.ToString("yyyyMMdd") +"' " +
			    " ) " +
                " END " ;

            CNorleraXmlTextReader rdrOutput = TWDatabase.GetDataToReader(strSQL);
            // Parses the first value of the single row that either branch of the IF returns.
            int iResult = int.Parse(rdrOutput[0]);
            if (iResult == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Returns the START and FINISH of the first matching ASSIGN row as long date strings at
        /// index 0 and 1. When no row matches, both elements stay null.
        /// </summary>
        public static string[] GetStartFinshDateForProject(TRACKIT_ID iUser, TRACKIT_ID iProject , TRACKIT_ID iTask)
		{
            string strSQL = "SELECT [START] , [FINISH] FROM ASSIGN WHERE [EMPLOYEE] = " +
                iUser + " AND [PROJECT] = " +
                iProject + " AND [TASK] =" + iTask;


            string[] dt = new string[2];
            CNorleraXmlTextReader rdrOutput = null;
            try
            {
                rdrOutput = TWDatabase.GetDataToReader(strSQL);
                // The break means at most one row is read, so if several assignments match, only
                // the first returned counts.
                while (!rdrOutput.EOF && rdrOutput.NodeType != System.Xml.XmlNodeType.EndElement)
                {
                    dt.SetValue(rdrOutput.GetAttDate("START").ToLongDateString(), 0);
                    dt.SetValue(rdrOutput.GetAttDate("FINISH").ToLongDateString(), 1);
                    break;
                }
            }
            finally
            {
                // The reader is closed in finally, so it is released even when a date attribute
                // fails to convert.
                if (rdrOutput != null) { rdrOutput.Close(); }
            }
			return dt;
		}

        /// <summary>
        /// Builds the XML parameter and passes it to the TempTransSave method, returning that
        /// method's string reply unchanged.
        /// </summary>
        public static string SaveTempTrans(Guid guidEntryID, TRACKIT_ID iProjectID,
            TRACKIT_ID iTaskID, TRACKIT_ID iUserID, DateTime dtDate, string strStart,
            string strStop, string strDuration, string strRate, string strCost,
            string strDesc, string strDayStart, bool bCTC, ArrayList arrayCF)
        {
            string strParams = BuildTimesheetParameter(guidEntryID, iProjectID, 
                iTaskID, iUserID, dtDate, strStart, strStop, strDuration, strRate, 
                strCost, strDesc, strDayStart, bCTC, arrayCF);
            return TWDatabase.ExecuteMethod("TempTransSave", strParams);
        }

        /// <summary>
        /// Writes one TEMPTRAN element whose attributes carry the entry fields, with the custom
        /// field values placed inside it. The builder is returned where a string is expected, so
        /// CStringBuilderXML must convert to string.
        /// </summary>
        private static string BuildTimesheetParameter(Guid guidEntryID, TRACKIT_ID iProjectID,
            TRACKIT_ID iTaskID, TRACKIT_ID iUserID, DateTime dtDate, string strStart,
            string strStop, string strDuration, string strRate, string strCost,
            string strDesc, string strDayStart, bool bCTC, ArrayList arrayCF)
        {
            CStringBuilderXML sb = new CStringBuilderXML(false);
            sb.Append("<TempTrans:TEMPTRANS xmlns:TempTrans=\"http://www.privotia.com/schemas/temptrans.xsd\">" +
                "<TEMPTRAN ");
            sb.Append(" ID=\"", guidEntryID);
            sb.Append("\" PROJECT=\"", (long)iProjectID);
            sb.Append("\" TASK=\"", (long)iTaskID);
            sb.Append("\" EMPLOYEE=\"", (long)iUserID);
            sb.Append("\" DATE=\"", dtDate);
            sb.Append("\" START=\"", strStart);
            sb.Append("\" STOP=\"", strStop);
            sb.Append("\" TOTAL=\"", strDuration);
            // With bCTC set, OTRATEID takes strCost; otherwise it is fixed at 1. OTCOSTID always
            // takes strRate.
            if(bCTC == true)
            {
                sb.Append("\" OTRATEID=\"", strCost);
            }
            else{
                sb.Append("\" OTRATEID=\"", 1);
            }
            sb.Append("\" OTCOSTID=\"", strRate);
            sb.Append("\" DESC=\"", strDesc);            
            sb.Append("\">");
            // The custom fields are linked to the entry's own id and passed with the "M" argument.
            sb.Append(CustomFields.AddCustomInBulk(guidEntryID.ToString(), "M", arrayCF), "");
            sb.Append("</TEMPTRAN></TempTrans:TEMPTRANS>");
			return sb;
        }

        /// <summary>
        /// Builds the parameter with Expenses.BuildDeleteParameter and sends it to the
        /// TempTransDelete method.
        /// </summary>
        public static string DeleteTime(ArrayList guidArray)
        {
            string strParams = Expenses.BuildDeleteParameter(guidArray);
            return TWDatabase.ExecuteMethod("TempTransDelete", strParams);
        }

		/// <summary>
		/// Despite the name, returns a batch of four DELETE statements. They remove a user's
		/// pending entries for one project and task between two dates on sheets with status 'N' or
		/// 'R', along with their custom data and any sheets left empty.
		/// </summary>
		public static string GetCommonPartSQL(TRACKIT_ID iProject, TRACKIT_ID iTask, TRACKIT_ID iUser, DateTime dtStart, DateTime dtStop)
		{
			// cBuilder is a subquery that selects the matching TEMPTRANS ids, and it is pasted
			// into each of the first three statements.
			CStringBuilderSQL cBuilder = new CStringBuilderSQL();
            cBuilder.Append(" SELECT [TEMPTRANS].[ID] FROM [TEMPTRANS] JOIN [SHEET] ON [TEMPTRANS].[SHEET]=[SHEET].[ID]" +
				"  WHERE [TEMPTRANS].[EMPLOYEE]=",(long)iUser);
			cBuilder.Append(" AND [TEMPTRANS].[DATE]>= '",dtStart.ToString("yyyyMMdd"));
            cBuilder.Append("' AND [TEMPTRANS].[DATE]<= '" + dtStop.ToString("yyyyMMdd"));
			cBuilder.Append("' AND [TEMPTRANS].[PROJECT] =",(long)iProject);
			cBuilder.Append(" AND [TEMPTRANS].[TASK] =",(long)iTask);
			cBuilder.Append(" AND ( [SHEET].[STATUS] = '","N");
			cBuilder.Append("'  OR  [SHEET].[STATUS] = '","R");
			cBuilder.Append("' ) ");
		
			CStringBuilderSQL sb = new CStringBuilderSQL();
            // Custom values and custom rows go first because their subquery reads TEMPTRANS. If
            // TEMPTRANS were deleted earlier, the subquery would find no ids and their rows would
            // be left behind.
            sb.Append(" DELETE FROM [TEMPCUSTOMVALUE] WHERE [TEMPCUSTOM] IN ( SELECT DISTINCT [ID] FROM [TEMPCUSTOM]" +
				" WHERE [LINKID] IN ( "); 
			sb.Append(cBuilder);
			sb.Append(" ) )" +
				"  ; DELETE FROM [TEMPCUSTOM] WHERE [LINKID] IN ( ");
			sb.Append(cBuilder);
			sb.Append("  )  " +
				" ; DELETE FROM [TEMPTRANS] WHERE [ID] IN (  ");
			sb.Append(cBuilder);
			sb.Append("  )  " +
				" ; DELETE FROM [SHEET]  WHERE ([ID] NOT IN (SELECT [SHEET] FROM [TEMPTRANS]) AND [ID] NOT IN (SELECT [SHEET] FROM [TEMPACTEXP])) AND [ID] <> '", "{00000000-0000-0000-0000-000000000000}");
			sb.Append("' ; ");
			return sb;
		}

        /// <summary>
        /// Returns the guarded INSERT text for one pending entry, or an empty string when neither a
        /// stop nor a duration is given. Missing start or stop values are first worked out by
        /// CalculateStartStop.
        /// </summary>
        public static string GetSQLAddTempTimeSheet(Guid id ,Guid sheet,string PID, string TID, TRACKIT_ID iUserID, DateTime dtDate, 
			string Start, string Stop, string Duration, string RATE, string COST , string DESC, string strDayStart, bool bCTC)
		{
			// Duration is in hours, so "1.5" means 90 minutes. A zero duration is rejected before
			// any times are worked out.
			double Tot  = Convert.ToDouble(Duration);			
            if (Tot == 0)
            {
                throw new Exception("The start time should be before the end time.");
            }

			string str_Start = Start;
			string str_Stop = Stop;

			try
			{				
				//get the start and stop time of a new time entry
                if (Start == "" || Stop == "")
                {
                    int iRtn = 0;
                    if (id != Guid.Empty)
                    {
                        // The entry's own id is passed so that its existing row is not taken as
                        // the latest stop of the day.
                        iRtn = CalculateStartStop(iUserID, id.ToString(), dtDate, Tot, ref str_Start, ref str_Stop, strDayStart);
                    }
                    else
                    {
                        iRtn = CalculateStartStop(iUserID, "", dtDate, Tot, ref str_Start, ref str_Stop, strDayStart);
                    }
                    // Only the two error codes that CalculateStartStop can return are turned into
                    // messages.
                    if (iRtn != Trans.ERROR_NOERROR)
                    {
                        if (iRtn == Trans.ERROR_TIMESHEET_TOOMUCHTIME)
                        {
                            throw new Exception("There is too much time added for a day in your bulk timesheet.  See My Day Starts At option in options to change your start time.");
                        }
                        else if (iRtn == Trans.ERROR_TIMEENTRY_OVERLAPPED)
                        {
                            throw new Exception("Please enter a time for this day that does not overlap with other times entered for this day.");
                        }

                    }
                }
				
				DateTime tmStart ;
				// With no start given, the entry opens at strDayStart, which must then be a valid
				// HHmm value.
				if(str_Start == "")
                    tmStart = DateTime.ParseExact(strDayStart,
                        "HHmm", System.Threading.Thread.CurrentThread.CurrentCulture);
				else
                    tmStart = DateTime.ParseExact(str_Start,
                        "HHmm", System.Threading.Thread.CurrentThread.CurrentCulture);
				
                if (str_Stop == "" && Duration == "") return "";

				// Without a stop, the duration is converted to ticks (10,000,000 per second, times
				// 3600); Tot 2 adds 72,000,000,000 ticks, two hours.
				DateTime tmStop = 	str_Stop == "" 
					? tmStart + new TimeSpan((long)(Tot*10000000*60*60))
                    : DateTime.ParseExact(str_Stop, 
						"HHmm",System.Threading.Thread.CurrentThread.CurrentCulture);


				TRACKIT_ID intPID = TRACKIT_ID.Parse(PID);
				TRACKIT_ID intTID = TRACKIT_ID.Parse(TID);
				// An empty rate or cost becomes id 0.
				TRACKIT_ID OTRate = RATE == "" ? (TRACKIT_ID)0L : TRACKIT_ID.Parse(RATE);
				TRACKIT_ID OTCost = COST == "" ? (TRACKIT_ID)0L : TRACKIT_ID.Parse(COST);

                return GetSQLForTempTransInsert(sheet, intPID, intTID, iUserID, dtDate, tmStart, tmStop, OTRate, OTCost, DESC, id, bCTC);
			}
			catch (Exception ex)
			{
				// Only the message is carried forward, so callers receive a plain Exception with
				// the same text.
				throw new Exception(ex.Message);
			}
		}

        /// <summary>
        /// Fills in strStart and/or strStop for an entry lasting dTotal hours on a given date, and
        /// returns one of the ERROR_ codes. When other entries exist that day, the latest STOP
        /// across TEMPTRANS and TRANS (excluding strTransID) anchors the result. Otherwise the day
        /// start is used.
        /// </summary>
        public static int CalculateStartStop(TRACKIT_ID iUserID, string strTransID, DateTime date, double dTotal, ref string strStart,
            ref string strStop, string strDayStart)
        {
            //check the last entry of the day in the TEMPTRANS and TRANS 
            string strSQL = "SELECT MAX(STOP) AS STOP FROM (  SELECT MAX(STOP) AS STOP " +
                " FROM TEMPTRANS WHERE [DATE]='" + date.ToString("yyyyMMdd") + "' AND EMPLOYEE=" + iUserID.ToString();
            if(strTransID != ""){
                // Leaving the entry being edited out of the search stops it from pushing itself
                // later.
                strSQL += " AND [ID]<>'"+ CStringBuilderSQL.FixDBString(strTransID) + "' ";
            }
			strSQL += " UNION ALL" +
				" SELECT MAX(STOP) AS STOP " +
				" FROM TRANS WHERE [DATE]='" + date.ToString("yyyyMMdd") + "' AND EMPLOYEE=" + iUserID.ToString() 
				+ " ) DERIVED ; ";
			CNorleraXmlTextReader rdrOutput = TWDatabase.GetDataToReader(strSQL);
			string strStopMaxTemptrans = rdrOutput.GetAttribute("STOP");
            if (rdrOutput != null) { rdrOutput.Close(); }

            //If there is previous entry for the same day, work out the start and
            if (strStopMaxTemptrans != "" && strStart == "" && strStop == "")
            {
				
                //minutes since midnight 
                double iStartSinceMidnight =
					System.Convert.ToInt64(strStopMaxTemptrans.Substring(0, 2)) * 60 +
					System.Convert.ToInt64(strStopMaxTemptrans.Substring(2, 2));

				// minutes request
				double iRequestMinutes = dTotal * 60;

				//2359m after get the hours and minutes for the time entry result 
				if(iStartSinceMidnight + iRequestMinutes >= 1439.1)
				{
                    return Trans.ERROR_TIMESHEET_TOOMUCHTIME;
				}

				DateTime dStart = DateTime.ParseExact(strStopMaxTemptrans,
                        "HHmm", System.Threading.Thread.CurrentThread.CurrentCulture);

				// Splits hours into whole hours and rounded minutes; 1.75 gives 1 hour and 45
				// minutes.
				TimeSpan tsDiff = new TimeSpan((int)dTotal , (int)System.Math.Round(dTotal * 60 % 60) , 0);

				DateTime dStop = dStart + tsDiff ;

                strStart = strStopMaxTemptrans;
                strStop = dStop.ToString("HHmm");
                return Trans.ERROR_NOERROR;
			}
			else if(strStopMaxTemptrans != "")
            {
                if (strStart == "")
                {
                    try
                    {
                        // With only a stop given, the gap since the last stop must hold the whole
                        // duration. For example, with a last stop of "0930", a stop of "1200" and
                        // dTotal 2, the gap is 2.5 hours, so the start becomes "1000". A stop
                        // before the last stop gives a negative gap, which is reported as an
                        // overlap.
                        TimeSpan tmDiff = DateTime.ParseExact(strStop,
                            "HHmm", System.Threading.Thread.CurrentThread.CurrentCulture)
                           - DateTime.ParseExact(strStopMaxTemptrans , "HHmm" , 
                        System.Threading.Thread.CurrentThread.CurrentCulture);

                        if (tmDiff.TotalHours % 24 < dTotal)
                        {
                            return Trans.ERROR_TIMEENTRY_OVERLAPPED;
                        }
                        else
                        {
                            strStart = DateTime.ParseExact(strStop, "HHmm",
                                System.Threading.Thread.CurrentThread.CurrentCulture).AddHours(dTotal * -1).ToString("HHmm");
                            return Trans.ERROR_NOERROR;
                        }
                    }
                    catch
                    {
                        // An unparsable stop is also reported as an overlap.
                        return Trans.ERROR_TIMEENTRY_OVERLAPPED;
                    }
                    
                }
                else if (strStop == "")
                {
                    // Four-digit HHmm strings compare in the same order as the times they hold, so
                    // "0900" sorts before "0930" and is rejected.
                    if (strStart.CompareTo(strStopMaxTemptrans) < 0)
                    {
                        return Trans.ERROR_TIMEENTRY_OVERLAPPED;
                    }
                    DateTime dStart = DateTime.ParseExact(strStart,
                        "HHmm", System.Threading.Thread.CurrentThread.CurrentCulture);
                    DateTime dStop = dStart.AddHours(dTotal);
                    // Reaching into the next day means the entry runs past midnight.
                    if (dStop.DayOfYear != dStart.DayOfYear)
                    {
                        return Trans.ERROR_TIMESHEET_TOOMUCHTIME;
                    }
                    strStop = dStop.ToString("HHmm");
                    return Trans.ERROR_NOERROR;
                }
            }

            // Also reached when no other entry exists that day, or when both times were already
            // given.
            if (strDayStart == null || strDayStart == "")
            {
                strDayStart = "0000";
            }


            TimeSpan ts = new TimeSpan((int)dTotal, (int)System.Math.Round(dTotal * 60 % 60), 0);
            DateTime dtStart;
            if (strStop == "")
            {
                // The parsed values carry a date as well as a time, which lets the DayOfYear test
                // below detect a crossing of midnight.
                dtStart = DateTime.Parse(CommonFunction.InsertColon(strStart == "" ? strDayStart : strStart, true));
            }
            else
            {
                // A known stop is used to place the start dtTotal hours earlier; otherwise the
                // entry opens at the given start, or at the day start when none is given.
                dtStart = DateTime.Parse(CommonFunction.InsertColon(strStop, true)) - ts;
            }
            DateTime dtStop = dtStart + ts;
             
            //check if either start time or stop time will go to previous or next day , if go adjust  the value to get
            //back to 24 hours time period 
            
            if (dtStop.DayOfYear != dtStart.DayOfYear)
            {
                TimeSpan diff = dtStart.TimeOfDay;
            
				
                dtStart -= diff;
                dtStop -= diff;
                if (dtStop.DayOfYear != dtStart.DayOfYear)
                {
                    return Trans.ERROR_TIMESHEET_TOOMUCHTIME;
                }
            }

            strStart = dtStart.ToString("HHmm");
            strStop = dtStop.ToString("HHmm");
            return Trans.ERROR_NOERROR;
		}

		/// <summary>
		/// Throws when the slot overlaps another entry. Otherwise it returns an INSERT wrapped in
		/// an IF, so nothing is written when the project, task or employee id is not found.
		/// </summary>
		public static string GetSQLForTempTransInsert(Guid guidSheetID,
            TRACKIT_ID iProjectID, TRACKIT_ID iTaskID, TRACKIT_ID iEmployeeID,
            DateTime dDate, DateTime dStart, DateTime dStop, TRACKIT_ID iComOTProRate, TRACKIT_ID iCliOTProRate,
            string sDescription, Guid guidNewID, bool bCTC )
		{
            
            // IsTimeEntryOverlap returns true when no overlapping row exists, so false here means
            // a clash.
            if (!IsTimeEntryOverlap(iEmployeeID, dDate.ToString("yyyyMMdd"), dStart.ToString("HHmm"), 
						dStop.ToString("HHmm"),guidNewID))
			{
                throw new Exception("Please enter a time for this day that does not overlap with other times entered for this day.");
			}

			string sSQL = "IF (SELECT COUNT([ID]) FROM PROJECT WHERE [ID]=" + iProjectID.ToString();
			sSQL += ") > 0 AND (SELECT COUNT([ID]) FROM TASK WHERE [ID]=" + iTaskID.ToString();
			sSQL += ") > 0 AND (SELECT COUNT([ID]) FROM EMPLOYEE WHERE [ID]=" + iEmployeeID.ToString();      
			sSQL += ") > 0   BEGIN  ";

			
			string sNewId = guidNewID.ToString();
	            
			//generate the INSERT SQL
			sSQL += " INSERT INTO TEMPTRANS VALUES ('" + sNewId;
			sSQL += "','" + guidSheetID.ToString();
			sSQL += "'," + iProjectID.ToString();
			sSQL += "," + iTaskID.ToString();
			sSQL += "," + iEmployeeID.ToString();
			sSQL += ",'";
            sSQL += dDate.ToString("yyyyMMdd");
			sSQL += "','";
            sSQL += dStart.ToString("HHmm");
			sSQL += "','";
            sSQL += dStop.ToString("HHmm");  
			TimeSpan tsDiff = dStop - dStart;
			// Total is stored in hours; 09:30 to 11:00 gives 90 minutes, which is 1.5.
			sSQL += "'," + CommonFunction.ConvertDoubleToStringByPoint((double)(tsDiff.TotalMinutes / (60) ));
			sSQL += "," + iComOTProRate.ToString();
            // As in BuildTimesheetParameter, the cost column is fixed at 1 unless bCTC is set.
            sSQL += "," + (bCTC ? iCliOTProRate.ToString() : "1");
			//replace ' for mysql insert string
			string sDescNew = sDescription;
            sDescNew = CStringBuilderSQL.FixDBString(sDescNew);
            sSQL += ",'" + sDescNew;
			sSQL += "')  END ; ";

            return sSQL;
		
		}

        /// <summary>
        /// Runs one SELECT that adds the clashing-row counts from TEMPTRANS and TRANS, and returns
        /// true only when their sum is 0. The id is excluded only on the TEMPTRANS side.
        /// </summary>
        public static bool IsTimeEntryOverlap(TRACKIT_ID iUserID, string strDate,
            string strStart, string strStop, object id)
        {
            string strSQL = "";
            string str1 = "" ; // sql for first part
            string str2 = "" ; // sql for second part


            str1 = GetSQLForTransOverlapCheck(strDate, strStart, strStop, iUserID, "TEMPTRANS", id);
            str2 = GetSQLForTransOverlapCheck(strDate, strStart, strStop, iUserID, "TRANS", null);
            strSQL = " SELECT ( " + str1 + ")+ ( " + str2 + " ) AS RESULT ";
            CNorleraXmlTextReader rdrOutput = TWDatabase.GetDataToReader(strSQL);
            int iResult = rdrOutput.GetAttInt("RESULT");

            // return true if the result is 0 ( that represents no entry is found ) 
            if (iResult == 0) return true;
            return false;

        }

        /// <summary>
        /// Builds a COUNT query for one table. A row counts when the new start falls in [START,
        /// STOP), the new stop falls in (START, STOP], or the new range covers the row entirely.
        /// </summary>
        private static string GetSQLForTransOverlapCheck(string strDate, string strStart, string strStop, TRACKIT_ID iUserID, string sTable, object oGuid)
        {
            strDate = CStringBuilderSQL.FixDBString(strDate);
            strStart = CStringBuilderSQL.FixDBString(strStart);
            strStop = CStringBuilderSQL.FixDBString(strStop);
            string strSQL = "";         
            strSQL = "SELECT COUNT(START) AS RESULT";
            strSQL += " FROM ";
            strSQL += sTable;
            strSQL += " WHERE [DATE]='";
            strSQL += strDate;
            strSQL += "' AND EMPLOYEE=" + iUserID.ToString();
                // With an existing row from 0900 to 1000, a new entry from 0930 to 1030 matches
                // the first test. An entry from 1000 to 1100 matches none of the three, so
                // back-to-back entries are allowed.
                strSQL += " AND (('" + strStart;
                strSQL += "'>=[START] AND '" + strStart;
                strSQL += "'<[STOP]) OR ('" + strStop;
                strSQL += "'>[START] AND '" + strStop;
                strSQL += "'<=[STOP]) OR ( '" + strStart;
				strSQL += "' <=START AND +'" + strStop;
				strSQL += "' >= [STOP] )) ";
			// A null or empty id excludes nothing, which is how the TRANS query is built.
			if(oGuid != null && (Guid)oGuid != Guid.Empty)
			    strSQL += " AND [ID] <>'" + oGuid.ToString() + "' ";

            return strSQL;
        }

    }
}
