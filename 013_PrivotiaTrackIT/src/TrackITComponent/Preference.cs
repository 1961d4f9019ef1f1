/*
 * Reads and saves an employee's preferences and builds per-employee summary tables of hours and
 * expenses for a date range. GetPref loads one joined preference row through the XML reader and
 * passes it to CalculateEmpPref, which fills in each range's end date and, for ranges flagged "T",
 * moves the start date relative to today. UpdateOptions and UpdateReportDateRange write the T/F
 * flags, offsets and day counts that CalculateEmpPref later reads. The summary methods combine the
 * TEMP and posted tables with UNION ALL, sum them again per key, and fold rows with empty names
 * into "Unknown" or "[None]" rows.
 */
using System;
using System.Text.RegularExpressions; //API Using/Imports Statement
using System.Xml;
using System.Collections.Specialized; //API Using/Imports Statement
using System.Data; //API Using/Imports Statement
using Privotia.Shared;

namespace Privotia.TrackIT.TrackITComponent
{
	/// <summary>
	/// Summary description for Preference.
	/// </summary>
	public class Preference : System.ComponentModel.Component
	{
		private const int DEFAULT_TDDAYS = 6;
		private const int DEFAULT_TDOFFSET = 2;
		private const int DEFAULT_EDDAYS = 6;
		private const int DEFAULT_EDOFFSET = 2;
		private const int DEFAULT_RDDAYS = 6;
		private const int DEFAULT_RDOFFSET = 2;
		private const int DEFAULT_TSDDAYS = 6;
		private const int DEFAULT_TSDOFFSET = 2;
		private const int DEFAULT_ESDDAYS = 6;
		private const int DEFAULT_ESDOFFSET = 2;
		private const int DEFAULT_ADVMIN = 0;
		private const int DEFAULT_ADVMAX = 0;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Constructur.
        /// </summary>
        /// <param name="container"></param>
		public Preference(System.ComponentModel.IContainer container)
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			container.Add(this);
			// Both constructors end here so that components always holds a container, whichever
			// constructor is used.
			InitializeComponent();
		}
		/// <summary>
		/// Used when no container is supplied, so the component is not added to any container.
		/// </summary>
		public Preference() : base()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// Only creates the components container.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

        /// <summary>
        /// Get the Preferences for a specific user
        /// </summary>
        /// <param name="iUserID"></param>
        /// <returns></returns>
        public static PREFS GetPref(TRACKIT_ID iUserID)
        {
            // Both WHERE conditions use the same user ID, so the EMPLOYEE row and the EMPPREFS row
            // belong to the same employee. PREFS is joined with no condition, so its columns are
            // added to every joined row.
            CStringBuilderSQL strSQLBldr = new CStringBuilderSQL();
            strSQLBldr.Append(" SELECT EMPLOYEE.[FIRST] AS FIRSTNAME, EMPLOYEE.[LAST] AS LASTNAME ,\tPREFS.* , EMPPREFS.*  FROM EMPLOYEE , PREFS,EMPPREFS WHERE EMPLOYEE.[ID] = ", (long)iUserID);
            strSQLBldr.Append(" AND EMPPREFS.[EMPLOYEE]=" , (long)iUserID);

            // Filled only from the reader's current node after GetDataToReader returns. No other
            // result rows are read.
            PREFS p = new PREFS();
            CNorleraXmlTextReader XMLPref = null;
            try
            {
                XMLPref = TWDatabase.GetDataToReader(strSQLBldr.ToString());

                #region EMPPREF Attributes
                p.ITEEMP = XMLPref.GetAttribute("ITEEMP");
                p.ITEEMPS = XMLPref.GetAttribute("ITEEMPS");
                p.ITETEA = XMLPref.GetAttribute("ITETEA");
                p.ITETEAS = XMLPref.GetAttribute("ITETEAS");
                p.ITETAS = XMLPref.GetAttribute("ITETAS");
                p.ITETASS = XMLPref.GetAttribute("ITETASS");
                p.ITEPRO = XMLPref.GetAttribute("ITEPRO");
                p.ITEPROS = XMLPref.GetAttribute("ITEPROS");
                p.ITECLI = XMLPref.GetAttribute("ITECLI");
                p.ITECLIS = XMLPref.GetAttribute("ITECLIS");
                p.ITEREC = XMLPref.GetAttribute("ITEREC");
                p.ITERECS = XMLPref.GetAttribute("ITERECS");
                p.ITEEXP = XMLPref.GetAttribute("ITEEXP");
                p.ITEEXPS = XMLPref.GetAttribute("ITEEXPS");
                p.ITEREG = XMLPref.GetAttribute("ITEREG");
                p.ITEREGS = XMLPref.GetAttribute("ITEREGS");
                p.ITERAT = XMLPref.GetAttribute("ITERAT");
                p.ITERATS = XMLPref.GetAttribute("ITERATS");
                p.ITEVATCOL1 = XMLPref.GetAttribute("ITEVATCOL1");
                p.ITEVATCOL2 = XMLPref.GetAttribute("ITEVATCOL2");
                // SHORTNAME is the same flag that the summary queries test on the server with =
                // 'T' to choose client-prefixed project names.
                p.SHORTNAME = XMLPref.GetAttBool("SHORTNAME");
                p.TRABILLABLE = XMLPref.GetAttBool("TRABILLABLE");
                p.EXPBILLABLE = XMLPref.GetAttBool("EXPBILLABLE");

                p.EMPLOYEE = XMLPref.GetAttID("EMPLOYEE");
                p.FIRSTNAME = XMLPref.GetAttribute("FIRSTNAME");
                p.LASTNAME = XMLPref.GetAttribute("LASTNAME");

                // Each of the five ranges (TD, ED, RD, TSD, ESD) has four columns: a stored start
                // date, a length in days, an offset from today and an INC flag. CalculateEmpPref
                // reads all four.
                p.TDFROM = XMLPref.GetAttDate("TDFROM");
                p.TDDAYS = XMLPref.GetAttInt("TDDAYS");
                p.TDOFFSET = XMLPref.GetAttInt("TDOFFSET");
                p.TDINC = XMLPref.GetAttribute("TDINC");
                p.EDFROM = XMLPref.GetAttDate("EDFROM");
                p.EDDAYS = XMLPref.GetAttInt("EDDAYS");
                p.EDOFFSET = XMLPref.GetAttInt("EDOFFSET");
                p.EDINC = XMLPref.GetAttribute("EDINC");
                p.RDFROM = XMLPref.GetAttDate("RDFROM");
                p.RDDAYS = XMLPref.GetAttInt("RDDAYS");
                p.RDOFFSET = XMLPref.GetAttInt("RDOFFSET");
                p.RDINC = XMLPref.GetAttribute("RDINC");
                p.TSDFROM = XMLPref.GetAttDate("TSDFROM");
                p.TSDDAYS = XMLPref.GetAttInt("TSDDAYS");
                p.TSDOFFSET = XMLPref.GetAttInt("TSDOFFSET");
                p.TSDINC = XMLPref.GetAttribute("TSDINC");
                p.ESDFROM = XMLPref.GetAttDate("ESDFROM");
                p.ESDDAYS = XMLPref.GetAttInt("ESDDAYS");
                p.ESDOFFSET = XMLPref.GetAttInt("ESDOFFSET");
                p.ESDINC = XMLPref.GetAttribute("ESDINC");
                // DAYSTART, DEFVIEW and DETTIM are kept as raw strings. UpdateOptions writes
                // DETTIM as 'T' or 'F'.
                p.DAYSTART = XMLPref.GetAttribute("DAYSTART");
                p.ADVMIN = XMLPref.GetAttDouble("ADVMIN");
                p.ADVMAX = XMLPref.GetAttDouble("ADVMAX");
                p.DEFVIEW = XMLPref.GetAttribute("DEFVIEW");
                p.DETTIM = XMLPref.GetAttribute("DETTIM");
                #endregion

                // Must run after every FROM, DAYS, OFFSET and INC field has been read, because it
                // derives the TO dates and possibly new FROM dates from them.
                CalculateEmpPref(ref p);
            }
            finally
            {
                // The reader is closed even if an attribute read throws. No catch is present, so
                // the exception still reaches the caller, while the summary methods below return
                // null instead.
                if (XMLPref != null) XMLPref.Close();
            }
            return p;
        }

        /// <summary>
        /// Passed by ref so the caller sees the changed dates. For each range, the flag must be
        /// exactly "T" for FROM to be recomputed as today plus the offset. Any other value,
        /// including "F" or an empty string, keeps the stored FROM. TO is then always FROM plus
        /// DAYS. Example: with today a Monday, OFFSET 2 and DAYS 6, FROM becomes Wednesday and TO
        /// becomes the following Tuesday.
        /// </summary>
        public static void CalculateEmpPref(ref PREFS prefs)
        {
            if (prefs.TDINC == "T")
                prefs.TDFROM = DateTime.Today.AddDays(prefs.TDOFFSET);
            // Computed whether or not FROM was recomputed, so TO always follows the FROM actually
            // in use.
            prefs.TDTO = prefs.TDFROM.AddDays(prefs.TDDAYS);

            if (prefs.EDINC == "T")
                prefs.EDFROM = DateTime.Today.AddDays(prefs.EDOFFSET);
            prefs.EDTO = prefs.EDFROM.AddDays(prefs.EDDAYS);

            if (prefs.RDINC == "T")
                prefs.RDFROM = DateTime.Today.AddDays(prefs.RDOFFSET);
            // RDOFFSET comes from UpdateReportDateRange, which stores the start's distance from
            // today when the range is automatic. That stored distance is what keeps the range
            // sliding with the current date here.
            prefs.RDTO = prefs.RDFROM.AddDays(prefs.RDDAYS);

            if (prefs.TSDINC == "T")
                prefs.TSDFROM = DateTime.Today.AddDays(prefs.TSDOFFSET);
            prefs.TSDTO = prefs.TSDFROM.AddDays(prefs.TSDDAYS);

            if (prefs.ESDINC == "T")
                prefs.ESDFROM = DateTime.Today.AddDays(prefs.ESDOFFSET);
            prefs.ESDTO = prefs.ESDFROM.AddDays(prefs.ESDDAYS);
        }

        /// <summary>
        /// Update employee's preferences, if strPassword is not an empty string - also change employee password.
        /// </summary>
        /// <param name="iUserID"></param>
        /// <param name="dtTDF"></param>
        /// <param name="iTDD"></param>
        /// <param name="iTDO"></param>
        /// <param name="bTDI"></param>
        /// <param name="dtEDF"></param>
        /// <param name="iEDD"></param>
        /// <param name="iEDO"></param>
        /// <param name="bEDI"></param>
        /// <param name="DayStart"></param>
        /// <param name="DefaultView"></param>
        /// <param name="bDetailed"></param>
        /// <param name="strPassword"></param>
        /// <param name="sEmployeeName"></param>
        public static void UpdateOptions(TRACKIT_ID iUserID,DateTime dtTDF,int iTDD,int iTDO,bool bTDI,DateTime dtEDF,int iEDD,int iEDO,bool bEDI,string DayStart,string DefaultView,bool bDetailed,String strPassword, string sEmployeeName)
        {
            // Writes only the TD and ED ranges plus three display settings. The RD range is
            // written by UpdateReportDateRange. TSD and ESD are not written here.
            CStringBuilderSQL strSQLBldr = new CStringBuilderSQL();
            // Dates are written as yyyyMMdd strings, the same format the summary queries use in
            // their date filters.
            strSQLBldr.Append(" UPDATE EMPPREFS SET TDFROM='", dtTDF.ToString("yyyyMMdd"));
            strSQLBldr.Append("' , TDDAYS=", iTDD);
            strSQLBldr.Append("  ,  TDOFFSET=", iTDO);
            // Booleans are stored as 'T' or 'F', which matches the "T" test in CalculateEmpPref.
            strSQLBldr.Append("  ,  TDINC='",  bTDI ? "T":"F");
            strSQLBldr.Append("'  , EDFROM='", dtEDF.ToString("yyyyMMdd"));
            strSQLBldr.Append("' ,  EDDAYS=", iEDD);
            strSQLBldr.Append("  ,  EDOFFSET=", iEDO);
            strSQLBldr.Append("  , EDINC='", bEDI ? "T":"F");
            strSQLBldr.Append("' , DAYSTART='", DayStart);
            strSQLBldr.Append("' , DEFVIEW='", DefaultView);
            strSQLBldr.Append("' , DETTIM='", bDetailed ? "T":"F");
            strSQLBldr.Append("'   WHERE EMPLOYEE=", (long)iUserID);

            // Only an exactly empty string skips the password change and the audit entry. Every
            // other value adds both statements to the same batch.
            if (strPassword != "")
            {
                // Statements are joined with ';' so the preference update, the password update and
                // the audit run as a single ExecuteQuery call. The encrypted text is stored, not
                // the plain password.
                strSQLBldr.Append(" ; UPDATE EMPLOYEE SET [PASSWORD] = '", CEncryption.Encrypt(strPassword));
                strSQLBldr.Append("'  WHERE [ID]=", (long)iUserID);

                //auditing
                strSQLBldr.Append(" ; ");
                // The enum is cast to int so it can be compared with the numeric AUDLEVEL. The
                // audit row is written only when that level is at least the Employees_Modify
                // level.
                strSQLBldr.Append(" IF (  ( SELECT AUDLEVEL FROM PREFS ) >= ", (int)APP_AUD_TRACKIT.Employees_Modify);
                // NEXTID.AUDIT is incremented first, and the insert then uses AUDIT-1, which is
                // the value from before the increment. Example: if AUDIT is 41, it becomes 42 and
                // the new audit row gets 41. The timestamp is formatted on the client with
                // CONSTANTS.SQL_DATE_TIME_FORMAT.
                strSQLBldr.Append(" )  BEGIN  UPDATE NEXTID SET AUDIT = (SELECT AUDIT FROM NEXTID)+1; INSERT AUDIT SELECT AUDIT-1, '", DateTime.Now.ToString(CONSTANTS.SQL_DATE_TIME_FORMAT));
                strSQLBldr.Append("' ,  ", (long)iUserID);
                // The inserted columns are, in order: id, timestamp, user ID, employee name, the
                // table label 'Employees', the user ID again, a description, and an empty string.
                strSQLBldr.Append(" , '", sEmployeeName);
                strSQLBldr.Append("'  , 'Employees', '", (long)iUserID);
                strSQLBldr.Append("' , 'Updated item ", sEmployeeName);
                strSQLBldr.Append("'  , ''  FROM NEXTID; END");
            }

            TWDatabase.ExecuteQuery(strSQLBldr.ToString(), true);
        }
        /// <summary>
        /// Save the DateRange on Reports.
        /// </summary>
        /// <param name="iUserID"></param>
        /// <param name="dtStart"></param>
        /// <param name="dtStop"></param>
        /// <param name="bAuto"></param>
        public static void UpdateReportDateRange(TRACKIT_ID iUserID,DateTime dtStart,DateTime dtStop,bool bAuto)
        {
            // Stores the report range as a start and a length rather than a start and a stop,
            // matching the FROM/DAYS pair that CalculateEmpPref reads.
            CStringBuilderSQL strSQLBldr = new CStringBuilderSQL();
            strSQLBldr.Append(" UPDATE EMPPREFS SET  RDFROM = '", dtStart);
            // TimeSpan.Days gives whole days and drops any time of day. Example: a start on Monday
            // and a stop on the following Sunday give 6. A stop earlier than the start gives a
            // negative count.
            strSQLBldr.Append("'  , RDDAYS = ", (dtStop-dtStart).Days);
            strSQLBldr.Append(" , RDINC = '", bAuto ? "T" : "F");
            strSQLBldr.Append("'  ");
            // When the range is automatic, the start's distance from today is saved as the offset.
            // Example: a start two days after today stores 2, so a later GetPref sets RDFROM to
            // today plus 2. When it is not automatic, RDOFFSET keeps its previous value.
            if(bAuto)
                strSQLBldr.Append(" , RDOFFSET = ", (dtStart-System.DateTime.Today).Days);
            strSQLBldr.Append("  WHERE EMPLOYEE = ", (long)iUserID);
            TWDatabase.ExecuteQuery(strSQLBldr.ToString(), true);
        }
        /// <summary>
        /// Get the summarize data for Time/Weekly Time sheet Print out 
        /// </summary>
        /// <param name="iUserID"></param>
        /// <param name="dtStart"></param>
        /// <param name="dtStop"></param>
        /// <returns></returns>
        public static DataTable GetTransSummaryRS(Privotia.Shared.TRACKIT_ID iUserID, System.DateTime dtStart, System.DateTime dtStop)
        {
            // Totals per project and task from TEMPTRANS, with the employee's assignment estimate
            // (HOURS + ADJHOURS) and ETC. The LEFT OUTER JOIN keeps tasks that have no ASSIGN row,
            // so their estimate columns come back empty. Both date bounds are inclusive.
            string strSQL1 = " SELECT  TEMPTRANS.PROJECT AS PROID, PROJECT.NAME AS PRONAME,  PROJECT.TARGET AS PROTARGET, TEMPTRANS.TASK AS TASID, TASK.NAME AS TASNAME,  SUM(TEMPTRANS.TOTAL) AS TOTAL,ASSIGN.HOURS + ASSIGN.ADJHOURS AS ESTTOTAL, ASSIGN.ETC AS ETC  FROM   TEMPTRANS  JOIN PROJECT ON TEMPTRANS.PROJECT=PROJECT.ID   JOIN TASK ON TEMPTRANS.TASK=TASK.ID   LEFT OUTER  JOIN ASSIGN ON TEMPTRANS.TASK=ASSIGN.TASK  AND TEMPTRANS.PROJECT=ASSIGN.PROJECT AND TEMPTRANS.EMPLOYEE=ASSIGN.EMPLOYEE  WHERE   TEMPTRANS.EMPLOYEE=" + iUserID.ToString();
            strSQL1 += " AND TEMPTRANS.DATE>='" + dtStart.ToString("yyyyMMdd") + "' AND TEMPTRANS.DATE<='" + dtStop.ToString("yyyyMMdd") + "'  GROUP BY   TEMPTRANS.PROJECT,PROJECT.NAME,PROJECT.TARGET,TEMPTRANS.TASK,  TASK.NAME,ASSIGN.HOURS,ASSIGN.ADJHOURS,ASSIGN.ETC ";

            // Same as strSQL1 but reads TRANS. strSQL3 and strSQL4 repeat the pair with the
            // project name prefixed by the trimmed client ACR.
            string strSQL2 = " SELECT  TRANS.PROJECT AS PROID, PROJECT.NAME AS PRONAME,  PROJECT.TARGET AS PROTARGET, TRANS.TASK AS TASID, TASK.NAME AS TASNAME,  SUM(TRANS.TOTAL) AS TOTAL,ASSIGN.HOURS + ASSIGN.ADJHOURS AS ESTTOTAL, ASSIGN.ETC AS ETC  FROM  TRANS  JOIN PROJECT ON TRANS.PROJECT=PROJECT.ID   JOIN TASK ON TRANS.TASK=TASK.ID    LEFT OUTER JOIN ASSIGN ON TRANS.TASK=ASSIGN.TASK  AND TRANS.PROJECT=ASSIGN.PROJECT AND TRANS.EMPLOYEE=ASSIGN.EMPLOYEE  WHERE  TRANS.EMPLOYEE=" + iUserID.ToString();
            strSQL2 += " AND TRANS.DATE>='" + dtStart.ToString("yyyyMMdd") + "' AND TRANS.DATE<='" + dtStop.ToString("yyyyMMdd") + "'  GROUP BY  TRANS.PROJECT,PROJECT.NAME,PROJECT.TARGET,TRANS.TASK,  TASK.NAME,ASSIGN.HOURS,ASSIGN.ADJHOURS,ASSIGN.ETC ";

            string strSQL3 = " SELECT   TEMPTRANS.PROJECT AS PROID,  RTRIM([CLIENT].[ACR])+RTRIM([PROJECT].[NAME]) AS PRONAME,  PROJECT.TARGET AS PROTARGET, TEMPTRANS.TASK AS TASID, TASK.NAME AS TASNAME,  SUM(TEMPTRANS.TOTAL) AS TOTAL,ASSIGN.HOURS + ASSIGN.ADJHOURS AS ESTTOTAL, ASSIGN.ETC AS ETC  FROM  TEMPTRANS  JOIN PROJECT ON TEMPTRANS.PROJECT=PROJECT.ID   JOIN TASK ON TEMPTRANS.TASK=TASK.ID   JOIN [CLIENT] ON [CLIENT].[ID]=[PROJECT].[CLIENT]   LEFT OUTER  JOIN ASSIGN ON TEMPTRANS.TASK=ASSIGN.TASK  AND TEMPTRANS.PROJECT=ASSIGN.PROJECT AND TEMPTRANS.EMPLOYEE=ASSIGN.EMPLOYEE  WHERE  TEMPTRANS.EMPLOYEE=" + iUserID.ToString();
            strSQL3 += " AND TEMPTRANS.DATE>='" + dtStart.ToString("yyyyMMdd") + "' AND TEMPTRANS.DATE<='" + dtStop.ToString("yyyyMMdd") + "'  GROUP BY  TEMPTRANS.PROJECT,RTRIM([CLIENT].[ACR])+RTRIM([PROJECT].[NAME]),PROJECT.TARGET,TEMPTRANS.TASK,  TASK.NAME,ASSIGN.HOURS,ASSIGN.ADJHOURS,ASSIGN.ETC ";

            string strSQL4 = " SELECT  TRANS.PROJECT AS PROID, RTRIM([CLIENT].[ACR])+RTRIM([PROJECT].[NAME]) AS PRONAME,  PROJECT.TARGET AS PROTARGET, TRANS.TASK AS TASID, TASK.NAME AS TASNAME,  SUM(TRANS.TOTAL) AS TOTAL,ASSIGN.HOURS + ASSIGN.ADJHOURS AS ESTTOTAL, ASSIGN.ETC AS ETC  FROM  TRANS  JOIN PROJECT ON TRANS.PROJECT=PROJECT.ID   JOIN TASK ON TRANS.TASK=TASK.ID   JOIN [CLIENT] ON [CLIENT].[ID]=[PROJECT].[CLIENT]    LEFT OUTER JOIN ASSIGN ON TRANS.TASK=ASSIGN.TASK  AND TRANS.PROJECT=ASSIGN.PROJECT AND TRANS.EMPLOYEE=ASSIGN.EMPLOYEE  WHERE  TRANS.EMPLOYEE=" + iUserID.ToString();
            strSQL4 += " AND TRANS.DATE>='" + dtStart.ToString("yyyyMMdd") + "' AND TRANS.DATE<='" + dtStop.ToString("yyyyMMdd") + "'  GROUP BY  TRANS.PROJECT,RTRIM([CLIENT].[ACR])+RTRIM([PROJECT].[NAME]),PROJECT.TARGET,TRANS.TASK,  TASK.NAME,ASSIGN.HOURS,ASSIGN.ADJHOURS,ASSIGN.ETC ";

            // The IF runs on the server and picks the client-prefixed pair when PREFS.SHORTNAME is
            // 'T'. In both branches, UNION ALL keeps rows from both tables, and the outer GROUP BY
            // sums them again. A task with hours in both TEMPTRANS and TRANS therefore comes back
            // as one row.
            string strSQL = " IF (SELECT [SHORTNAME] FROM [PREFS] ) = 'T'  BEGIN  SELECT PROID, PRONAME, PROTARGET, TASID, TASNAME, SUM(TOTAL) AS TOTAL , ESTTOTAL, ETC FROM  (" + strSQL3 + "  UNION ALL  " + strSQL4 + " )  DERIVEDTBL GROUP BY PROID, PRONAME, PROTARGET, TASID, TASNAME, ESTTOTAL, ETC " +"   ORDER BY PRONAME, TASNAME, PROID\t END  ELSE  BEGIN  SELECT PROID, PRONAME, PROTARGET, TASID, TASNAME, SUM(TOTAL) AS TOTAL , ESTTOTAL, ETC FROM  (" + strSQL1 + "  UNION ALL  " + strSQL2 + " )  DERIVEDTBL GROUP BY PROID, PRONAME, PROTARGET, TASID, TASNAME, ESTTOTAL, ETC " +"   ORDER BY PRONAME, TASNAME, PROID\t END ";
            CNorleraXmlTextReader rs = null;
            try
            {
                rs = TWDatabase.GetDataToReader(strSQL);
                System.Data.DataTable tblXferACT = new System.Data.DataTable();

                // dUnknown collects hours whose project name is empty. dUnkTotal collects hours of
                // the current project whose task name is empty, and it is reset at each project
                // change.
                double dUnknown = 0.0;
                double dUnkTotal = 0.0;
                string sProName = "";
                string sPreName = "";
                string sTasName = "";
                // -1 makes the first row always count as a project change. dUnkTotal is still 0 at
                // that point, so no Unknown row is written for it.
                TRACKIT_ID nProID = (TRACKIT_ID)(-1L);

                tblXferACT.Columns.Add("PROID", typeof(TRACKIT_ID));
                tblXferACT.Columns.Add("PRONAME", System.Type.GetType("System.String"));
                tblXferACT.Columns.Add("PROTARGET", System.Type.GetType("System.Int32"));
                tblXferACT.Columns.Add("TASID", typeof(TRACKIT_ID));
                tblXferACT.Columns.Add("TASNAME", System.Type.GetType("System.String"));
                tblXferACT.Columns.Add("TOTAL", System.Type.GetType("System.Double"));
                tblXferACT.Columns.Add("ESTTOTAL", System.Type.GetType("System.Double"));
                tblXferACT.Columns.Add("ETC", System.Type.GetType("System.Double"));
                tblXferACT.Columns.Add("PERCOM", System.Type.GetType("System.Double"));

                // Each row is one element whose attributes are the selected columns. The loop
                // stops at end of data or at the closing element, and rs.Read() at the bottom
                // moves to the next row.
                while (!rs.EOF && rs.NodeType != XmlNodeType.EndElement)
                {
                    sProName = rs.GetAttribute("PRONAME");
                    sTasName = rs.GetAttribute("TASNAME");
                    TRACKIT_ID PROID = rs.GetAttID("PROID");

                    // Project changes are detected by comparing each row with the previous row's
                    // project, so the pending task-less hours are written under the previous
                    // project's ID and name. Example: rows P1/"A" 3, P1/"" 2, P1/"" 1, P2/"B" 4
                    // give P1 A 3, then P1 Unknown 3 when P2 arrives, then P2 B 4.
                    if (PROID != nProID)
                    {
                        if (dUnkTotal > 0)
                        {
                            DataRow tblUnkRec = tblXferACT.NewRow();
                            tblUnkRec["PROID"] = nProID;
                            tblUnkRec["PRONAME"] = sPreName;
                            tblUnkRec["PROTARGET"] = 0;
                            // TASID -1 and the fixed name "Unknown" mark the row that holds the
                            // project's task-less hours. Its estimate and PERCOM are 0.
                            tblUnkRec["TASID"] = -1;
                            tblUnkRec["TASNAME"] = "Unknown";
                            tblUnkRec["TOTAL"] = dUnkTotal;
                            tblUnkRec["ESTTOTAL"] = 0;
                            tblUnkRec["PERCOM"] = 0;
                            tblXferACT.Rows.Add(tblUnkRec);
                        }
                        nProID = PROID;
                        // Saved so that a later flush can label the pooled hours with this
                        // project's name after the loop has moved on.
                        sPreName = sProName;
                        dUnkTotal = 0;
                    }

                    if (sProName != "")
                    {
                        if (sTasName != "")
                        {
                            double dEstTotal = rs.GetAttDouble("ESTTOTAL");
                            double dETC = rs.GetAttDouble("ETC");
                            DataRow tblXferRec = tblXferACT.NewRow();
                            tblXferRec["PROID"] = PROID;
                            tblXferRec["PRONAME"] = sProName;
                            tblXferRec["PROTARGET"] = rs.GetAttInt("PROTARGET");
                            tblXferRec["TASID"] = rs.GetAttID("TASID");
                            tblXferRec["TASNAME"] = sTasName;
                            tblXferRec["TOTAL"] = rs.GetAttDouble("TOTAL");
                            tblXferRec["ESTTOTAL"] = dEstTotal;
                            // The query's ETC value is stored in PERCOM. The table's ETC column is
                            // not assigned in this method.
                            tblXferRec["PERCOM"] = dETC;
                            tblXferACT.Rows.Add(tblXferRec);
                        }
                        else
                            dUnkTotal = dUnkTotal + rs.GetAttDouble("TOTAL");
                    }
                    else
                        dUnknown = dUnknown + rs.GetAttDouble("TOTAL");
                    rs.Read();
                }
                // Writes the last project's task-less hours, because no further project change
                // comes after the final row to trigger the flush.
                if (dUnkTotal > 0)
                {
                    DataRow tblUnkRec2 = tblXferACT.NewRow();
                    tblUnkRec2["PROID"] = nProID;
                    tblUnkRec2["PRONAME"] = sPreName;
                    tblUnkRec2["PROTARGET"] = 0;
                    tblUnkRec2["TASID"] = -1;
                    tblUnkRec2["TASNAME"] = "Unknown";
                    tblUnkRec2["TOTAL"] = dUnkTotal;
                    tblUnkRec2["ESTTOTAL"] = 0;
                    tblUnkRec2["PERCOM"] = 0;
                    tblXferACT.Rows.Add(tblUnkRec2);
                }
                // All hours without a project name are written as a single row with PROID -1 and
                // name "Unknown". Its TASID and TASNAME are left unset.
                if (dUnknown > 0)
                {
                    DataRow tblOrphanRec = tblXferACT.NewRow();
                    tblOrphanRec["PROID"] = -1;
                    tblOrphanRec["PRONAME"] = "Unknown";
                    tblOrphanRec["PROTARGET"] = 0;
                    tblOrphanRec["TOTAL"] = dUnknown;
                    tblOrphanRec["ESTTOTAL"] = 0;
                    tblOrphanRec["PERCOM"] = 0;
                    tblXferACT.Rows.Add(tblOrphanRec);
                }

                return tblXferACT;
            }
            catch (Exception)
            {
                // Any failure while reading or building the table returns null rather than a
                // partial table, so callers must check for null.
                return null;
            }
            finally
            {
                if (rs != null) rs.Close();
            }
        }

        /// <summary>
        /// Get the summarize data for Time/Weekly Time sheet Print out 
        /// </summary>
        /// <param name="iUserID"></param>
        /// <param name="dtStart"></param>
        /// <param name="dtStop"></param>
        /// <returns></returns>
        public static DataTable GetTransTaskSummaryRS(Privotia.Shared.TRACKIT_ID iUserID, System.DateTime dtStart, System.DateTime dtStop)
        {
            // Unlike GetTransSummaryRS there is no SHORTNAME switch, because only task names and
            // totals are returned.
            string strSQL1 = "SELECT TASK.NAME AS TASNAME, TASK.ID AS TASID , SUM(TEMPTRANS.TOTAL) AS TOTAL " +
                " FROM TEMPTRANS " +
                " JOIN TASK ON  TEMPTRANS.TASK=TASK.ID  " +
                " WHERE TEMPTRANS.EMPLOYEE=" + iUserID.ToString() +
    " AND TEMPTRANS.DATE>='" + dtStart.ToString("yyyyMMdd") + "' " +
        " AND TEMPTRANS.DATE<='" + dtStop.ToString("yyyyMMdd") + "' " +
        " GROUP BY TASK.ID, TASK.NAME";
            string strSQL2 = "SELECT TASK.NAME AS TASNAME, TASK.ID AS TASID , SUM(TRANS.TOTAL) AS TOTAL " +
                " FROM TRANS " +
                " JOIN TASK ON  TRANS.TASK=TASK.ID  " +
                " WHERE TRANS.EMPLOYEE=" + iUserID.ToString() +
    " AND TRANS.DATE>='" + dtStart.ToString("yyyyMMdd") + "' " +
        " AND TRANS.DATE<='" + dtStop.ToString("yyyyMMdd") + "' " +
        " GROUP BY TASK.ID, TASK.NAME";
            // Grouped by TASID as well as TASNAME, so two tasks that share a name stay as separate
            // rows. The TASID value itself is not copied into the result table.
            string strSQL = " SELECT TASNAME, TASID , SUM(TOTAL) AS TOTAL " +
                " FROM ( " + strSQL1 + " UNION ALL " + strSQL2 + " ) DERIVEDTBL" +
                " GROUP BY TASID , TASNAME " +
                " ORDER BY TASNAME  ";

            string sTasName = "";

            CNorleraXmlTextReader rs = null;
            try
            {
                rs = TWDatabase.GetDataToReader(strSQL);
                System.Data.DataTable tblXferACT = new System.Data.DataTable();

                double dUnknown = 0.0;

                tblXferACT.Columns.Add("TASNAME", System.Type.GetType("System.String"));
                tblXferACT.Columns.Add("TOTAL", System.Type.GetType("System.Double"));

                while (!rs.EOF && rs.NodeType != XmlNodeType.EndElement)
                {
                    sTasName = rs.GetAttribute("TASNAME");
                    // Every row with an empty task name is added to one pooled "Unknown" row,
                    // which is written after the loop when its sum is positive.
                    if (sTasName == "")
                        dUnknown = dUnknown + rs.GetAttDouble("TOTAL");
                    else
                    {
                        DataRow tblTasRec = tblXferACT.NewRow();
                        tblTasRec["TASNAME"] = sTasName;
                        tblTasRec["TOTAL"] = rs.GetAttDouble("TOTAL");
                        tblXferACT.Rows.Add(tblTasRec);
                    }
                    rs.Read();
                }
                if (dUnknown > 0)
                {
                    DataRow tblOrphanRec = tblXferACT.NewRow();
                    tblOrphanRec["TASNAME"] = "Unknown";
                    tblOrphanRec["TOTAL"] = dUnknown;
                    tblXferACT.Rows.Add(tblOrphanRec);
                }

                return tblXferACT;
            }
            catch (Exception)
            {
                // Returns null on any failure, as the other reader-based summaries do.
                return null;
            }
            finally
            {
                if (rs != null) rs.Close();
            }
        }

        /// <summary>
        /// Get the summarized(grouped by Project, category) information of all expenses within the start/stop date range.
        /// </summary>
        /// <param name="iUserID"></param>
        /// <param name="dtStart"></param>
        /// <param name="dtStop"></param>
        /// <returns></returns>
        public static DataTable GetExpenseList(Privotia.Shared.TRACKIT_ID iUserID, System.DateTime dtStart, System.DateTime dtStop)
        {
            // Detail rows, not totals: one per expense from TEMPACTEXP, with the project name and
            // the GROUP name as CATNAME. The date bounds are inclusive.
            string strSQL1 = " SELECT PROJECT.NAME AS PRONAME, [GROUP].NAME AS CATNAME,  TEMPACTEXP.PROJECT,TEMPACTEXP.[GROUP],TEMPACTEXP.[DATE] ,  TEMPACTEXP.PURORD , TEMPACTEXP.INVNUM , TEMPACTEXP.AMOUNT, TEMPACTEXP.[DESC]  FROM (TEMPACTEXP  JOIN PROJECT ON TEMPACTEXP.PROJECT=PROJECT.ID )   JOIN [GROUP] ON [GROUP].ID=TEMPACTEXP.[GROUP]   WHERE EMPLOYEE=" + iUserID.ToString() + " AND TEMPACTEXP.[DATE]>='" + dtStart.ToString("yyyyMMdd") + "'  AND TEMPACTEXP.[DATE]<='" + dtStop.ToString("yyyyMMdd") + "' ";
            string strSQL2 = " SELECT PROJECT.NAME AS PRONAME, [GROUP].NAME AS CATNAME,   ACTEXP.PROJECT,ACTEXP.[GROUP],ACTEXP.[DATE] ,  ACTEXP.PURORD , ACTEXP.INVNUM , ACTEXP.AMOUNT, ACTEXP.[DESC]  FROM (ACTEXP  JOIN PROJECT ON ACTEXP.PROJECT=PROJECT.ID )   JOIN [GROUP] ON [GROUP].ID=ACTEXP.[GROUP]   WHERE EMPLOYEE=" + iUserID.ToString() + " AND ACTEXP.[DATE]>='" + dtStart.ToString("yyyyMMdd") + "'  AND ACTEXP.[DATE]<='" + dtStop.ToString("yyyyMMdd") + "' ";
            string strSQL3 = " SELECT RTRIM([CLIENT].[ACR])+RTRIM([PROJECT].[NAME])  AS PRONAME, [GROUP].NAME AS CATNAME,  TEMPACTEXP.PROJECT,TEMPACTEXP.[GROUP],TEMPACTEXP.[DATE] ,  TEMPACTEXP.PURORD , TEMPACTEXP.INVNUM , TEMPACTEXP.AMOUNT, TEMPACTEXP.[DESC]  FROM (TEMPACTEXP  JOIN PROJECT ON TEMPACTEXP.PROJECT=PROJECT.ID )   JOIN [GROUP] ON [GROUP].ID=TEMPACTEXP.[GROUP]    JOIN [CLIENT] ON [CLIENT].[ID]=[PROJECT].[CLIENT]  WHERE EMPLOYEE=" + iUserID.ToString() + " AND TEMPACTEXP.[DATE]>='" + dtStart.ToString("yyyyMMdd") + "'  AND TEMPACTEXP.[DATE]<='" + dtStop.ToString("yyyyMMdd") + "' ";
            string strSQL4 = " SELECT RTRIM([CLIENT].[ACR])+RTRIM([PROJECT].[NAME]) AS PRONAME, [GROUP].NAME AS CATNAME,   ACTEXP.PROJECT,ACTEXP.[GROUP],ACTEXP.[DATE] ,  ACTEXP.PURORD , ACTEXP.INVNUM , ACTEXP.AMOUNT, ACTEXP.[DESC]  FROM (ACTEXP  JOIN PROJECT ON ACTEXP.PROJECT=PROJECT.ID )   JOIN [GROUP] ON [GROUP].ID=ACTEXP.[GROUP]    JOIN [CLIENT] ON [CLIENT].[ID]=[PROJECT].[CLIENT]  WHERE EMPLOYEE=" + iUserID.ToString() + " AND ACTEXP.[DATE]>='" + dtStart.ToString("yyyyMMdd") + "'  AND ACTEXP.[DATE]<='" + dtStop.ToString("yyyyMMdd") + "' ";
            // The same server-side SHORTNAME switch as the hour summaries. Rows are ordered by
            // date, then project name, then amount.
            string strSQL = " IF (SELECT [SHORTNAME] FROM [PREFS] ) = 'T'  BEGIN  SELECT * FROM ( " + strSQL3 + " UNION ALL  " + strSQL4 + " )  DERIVEDTBL ORDER BY [DATE] , PRONAME , AMOUNT  END  ELSE  BEGIN  SELECT * FROM ( " + strSQL1 + " UNION ALL  " + strSQL2 + " )  DERIVEDTBL ORDER BY [DATE] , PRONAME , AMOUNT  END ";
            // Runs without the XML reader and wraps the result in CDataTable. There is no
            // try/catch, so failures reach the caller instead of producing null.
            return new CDataTable(TWDatabase.ExecuteQuery(strSQL, false));
        }

        /// <summary>
        /// Get the Expense RS for Exp information for a employee between date specified.
        /// </summary>
        /// <param name="iUserID"></param>
        /// <param name="dtStart"></param>
        /// <param name="dtStop"></param>
        /// <returns></returns>
        public static DataTable GetExpenseSummaryRS(Privotia.Shared.TRACKIT_ID iUserID, System.DateTime dtStart, System.DateTime dtStop)
        {
            // Expense amounts summed per project and GROUP from TEMPACTEXP. strSQL2 does the same
            // for ACTEXP, and strSQL3 and strSQL4 use client-prefixed project names.
            string strSQL1 = "SELECT PROJECT.ID AS PROID,PROJECT.NAME AS PRONAME,SUM(TEMPACTEXP.AMOUNT) AS TOTAL, " +
                " [GROUP].NAME AS CATNAME , [GROUP].ID AS CATID" +
                " FROM TEMPACTEXP   " +
                " JOIN PROJECT ON TEMPACTEXP.PROJECT=PROJECT.ID   " +
                " JOIN [GROUP] ON TEMPACTEXP.[GROUP]=[GROUP].ID " +
                " WHERE  TEMPACTEXP.EMPLOYEE=" + iUserID.ToString() +
                " AND TEMPACTEXP.DATE>='" + dtStart.ToString("yyyyMMdd") + "' " +
                " AND TEMPACTEXP.DATE<='" + dtStop.ToString("yyyyMMdd") + "' " +
                " GROUP BY PROJECT.ID,PROJECT.NAME,[GROUP].ID,[GROUP].NAME ";
            string strSQL2 = "SELECT PROJECT.ID AS PROID,PROJECT.NAME AS PRONAME,SUM(ACTEXP.AMOUNT) AS TOTAL, " +
                " [GROUP].NAME AS CATNAME , [GROUP].ID AS CATID " +
                " FROM ACTEXP   " +
                " JOIN PROJECT ON ACTEXP.PROJECT=PROJECT.ID   " +
                " JOIN [GROUP] ON ACTEXP.[GROUP]=[GROUP].ID " +
                " WHERE  ACTEXP.EMPLOYEE=" + iUserID.ToString() +
                " AND ACTEXP.DATE>='" + dtStart.ToString("yyyyMMdd") + "' " +
                " AND ACTEXP.DATE<='" + dtStop.ToString("yyyyMMdd") + "' " +
                " GROUP BY PROJECT.ID,PROJECT.NAME,[GROUP].ID,[GROUP].NAME ";
            string strSQL3 = "SELECT PROJECT.ID AS PROID,  RTRIM([CLIENT].[ACR])+RTRIM([PROJECT].[NAME])  AS PRONAME,SUM(TEMPACTEXP.AMOUNT) AS TOTAL,  [GROUP].NAME AS CATNAME , [GROUP].ID AS CATID FROM TEMPACTEXP    JOIN PROJECT ON TEMPACTEXP.PROJECT=PROJECT.ID    JOIN [GROUP] ON TEMPACTEXP.[GROUP]=[GROUP].ID   JOIN [CLIENT] ON [CLIENT].[ID]=[PROJECT].[CLIENT]  WHERE  TEMPACTEXP.EMPLOYEE=" + iUserID.ToString() + " AND TEMPACTEXP.DATE>='" + dtStart.ToString("yyyyMMdd") + "'  AND TEMPACTEXP.DATE<='" + dtStop.ToString("yyyyMMdd") + "'  GROUP BY PROJECT.ID, RTRIM([CLIENT].[ACR])+RTRIM([PROJECT].[NAME]) ,[GROUP].ID,[GROUP].NAME ";
            string strSQL4 = "SELECT PROJECT.ID AS PROID,   RTRIM([CLIENT].[ACR])+RTRIM([PROJECT].[NAME])  AS PRONAME,SUM(ACTEXP.AMOUNT) AS TOTAL,  [GROUP].NAME AS CATNAME , [GROUP].ID AS CATID  FROM ACTEXP    JOIN PROJECT ON ACTEXP.PROJECT=PROJECT.ID    JOIN [GROUP] ON ACTEXP.[GROUP]=[GROUP].ID   JOIN [CLIENT] ON [CLIENT].[ID]=[PROJECT].[CLIENT]  WHERE  ACTEXP.EMPLOYEE=" + iUserID.ToString() + " AND ACTEXP.DATE>='" + dtStart.ToString("yyyyMMdd") + "'  AND ACTEXP.DATE<='" + dtStop.ToString("yyyyMMdd") + "'  GROUP BY PROJECT.ID, RTRIM([CLIENT].[ACR])+RTRIM([PROJECT].[NAME]) ,[GROUP].ID,[GROUP].NAME ";
            // The outer GROUP BY merges the temporary and posted totals for each project and
            // category. Ordering by project name keeps each project's rows together for the change
            // detection below.
            string strSQL = " IF (SELECT [SHORTNAME] FROM [PREFS] ) = 'T'  BEGIN  SELECT PROID,PRONAME,SUM(TOTAL) AS TOTAL , CATNAME,CATID  FROM ( " + strSQL3 + " UNION ALL " + strSQL4 + " )  DERIVEDTBL GROUP BY PROID,PRONAME,CATID,CATNAME  ORDER BY PRONAME , CATNAME  END  ELSE  BEGIN  SELECT PROID,PRONAME,SUM(TOTAL) AS TOTAL , CATNAME,CATID  FROM ( " + strSQL1 + " UNION ALL " + strSQL2 + " )  DERIVEDTBL GROUP BY PROID,PRONAME,CATID,CATNAME  ORDER BY PRONAME , CATNAME  END ";

            string sProName = "";
            string sPreName = "";
            string sCatName = "";
            double dUnknown = 0.0;
            double dUnkTotal = 0.0;
            // Starts at 0, not -1 as in GetTransSummaryRS. A first row whose project ID is 0
            // therefore does not count as a change, and sPreName stays empty for that project.
            TRACKIT_ID nProID = (TRACKIT_ID)0;

            // CATID is returned by the query but has no column here. The table is built before the
            // try, so it exists even when the query fails.
            DataTable tblXferACT = new System.Data.DataTable();
            tblXferACT.Columns.Add("PROID",typeof(TRACKIT_ID));
            tblXferACT.Columns.Add("PRONAME", System.Type.GetType("System.String"));
            tblXferACT.Columns.Add("TOTAL", System.Type.GetType("System.Double"));
            tblXferACT.Columns.Add("CATNAME", System.Type.GetType("System.String"));

            CNorleraXmlTextReader rs = null;
            try
            {
                rs = TWDatabase.GetDataToReader(strSQL);

                while (!rs.EOF && rs.NodeType != XmlNodeType.EndElement)
                {
                    sProName = rs.GetAttribute("PRONAME");
                    sCatName = rs.GetAttribute("CATNAME");

                    TRACKIT_ID PROID = rs.GetAttID("PROID");

                    // Same flush pattern as GetTransSummaryRS. Category-less amounts of the
                    // previous project are written as one "[None]" row when the project ID
                    // changes.
                    if (PROID != nProID)
                    {
                        if (dUnkTotal > 0)
                        {
                            DataRow tblXferRec = tblXferACT.NewRow();
                            tblXferRec["PROID"] = nProID;
                            tblXferRec["PRONAME"] = sPreName;
                            tblXferRec["TOTAL"] = dUnkTotal;
                            tblXferRec["CATNAME"] = "[None]";
                            tblXferACT.Rows.Add(tblXferRec);
                        }
                        nProID = PROID;
                        sPreName = sProName;
                        dUnkTotal = 0;
                    }

                    if (sProName != "")
                    {
                        if (sCatName != "")
                        {
                            DataRow tblXferRec = tblXferACT.NewRow();
                            tblXferRec["PROID"] = PROID;
                            tblXferRec["PRONAME"] = sProName;
                            tblXferRec["TOTAL"] = rs.GetAttDouble("TOTAL");
                            tblXferRec["CATNAME"] = sCatName;
                            tblXferACT.Rows.Add(tblXferRec);
                        }
                        else
                            dUnkTotal = dUnkTotal + rs.GetAttDouble("TOTAL");
                    }
                    else
                        dUnknown = dUnknown + rs.GetAttDouble("TOTAL");

                    rs.Read();
                }
                if (dUnkTotal > 0)
                {
                    DataRow tblXferRec = tblXferACT.NewRow();
                    tblXferRec["PROID"] = nProID;
                    tblXferRec["PRONAME"] = sPreName;
                    tblXferRec["TOTAL"] = dUnkTotal;
                    tblXferRec["CATNAME"] = "[None]";
                    tblXferACT.Rows.Add(tblXferRec);
                }

                if (dUnknown > 0)
                {
                    DataRow tblXferRec = tblXferACT.NewRow();
                    // Amounts without a project name go to a single row with PROID 0, name
                    // "Unknown" and a blank CATNAME.
                    tblXferRec["PROID"] = 0;
                    tblXferRec["PRONAME"] = "Unknown";
                    tblXferRec["TOTAL"] = dUnknown;

                    tblXferRec["CATNAME"] = " ";
                    tblXferACT.Rows.Add(tblXferRec);
                }

                return tblXferACT;
            }
            catch (Exception)
            {
                // Returns null on any failure. The reader is still closed in finally.
                return null;
            }
            finally
            {
                if (rs != null) rs.Close();
            }
        }

        /// <summary>
        /// Totals per category name across ACTEXP and TEMPACTEXP, without any project breakdown.
        /// </summary>
        public static DataTable GetExpenseCategoryRS(Privotia.Shared.TRACKIT_ID iUserID, System.DateTime dtStart, System.DateTime dtStop)
        {
            // Grouped by [GROUP].NAME only, so two groups with the same name are summed into one
            // row.
            string strSQL1 = "SELECT SUM(ACTEXP.AMOUNT) AS TOTAL,[GROUP].NAME AS CATNAME " +
    " FROM ACTEXP " +
    " JOIN [GROUP] ON ACTEXP.[GROUP]=[GROUP].ID " +
    " WHERE  ACTEXP.EMPLOYEE=" + iUserID.ToString() +
    " AND ACTEXP.DATE>='" + dtStart.ToString("yyyyMMdd") + "' " +
    " AND ACTEXP.DATE<='" + dtStop.ToString("yyyyMMdd") + "' " +
    " GROUP BY [GROUP].NAME";
            string strSQL2 = "SELECT SUM(TEMPACTEXP.AMOUNT) AS TOTAL,[GROUP].NAME AS CATNAME " +
    " FROM TEMPACTEXP " +
    " JOIN [GROUP] ON TEMPACTEXP.[GROUP]=[GROUP].ID " +
    " WHERE  TEMPACTEXP.EMPLOYEE=" + iUserID.ToString() +
    " AND TEMPACTEXP.DATE>='" + dtStart.ToString("yyyyMMdd") + "' " +
    " AND TEMPACTEXP.DATE<='" + dtStop.ToString("yyyyMMdd") + "' " +
    " GROUP BY [GROUP].NAME";
            // The order of the two parts in UNION ALL does not affect the result, because the
            // outer query sums them again per CATNAME.
            string strSQL = " SELECT SUM(TOTAL) AS TOTAL , CATNAME " +
          " FROM ( " + strSQL1 + " UNION ALL  " + strSQL2 + " ) DERIVEDTBL" +
          " GROUP BY CATNAME" +
          " ORDER BY CATNAME ";

            DataTable tblXferACT = new System.Data.DataTable();

            string sCatName = "";
            double dUnknown = 0.0;

            tblXferACT.Columns.Add("CATNAME", System.Type.GetType("System.String"));
            tblXferACT.Columns.Add("TOTAL", System.Type.GetType("System.Double"));

            CNorleraXmlTextReader rs = null;
            try
            {
                rs = TWDatabase.GetDataToReader(strSQL);

                while (!rs.EOF && rs.NodeType != XmlNodeType.EndElement)
                {
                    sCatName = rs.GetAttribute("CATNAME");
                    // Amounts with an empty category name are pooled into one "[None] or Unknown
                    // Category" row, written after the loop when its sum is positive.
                    if (sCatName == "")
                        dUnknown = dUnknown + rs.GetAttDouble("TOTAL");
                    else
                    {
                        DataRow tblXferRec = tblXferACT.NewRow();
                        tblXferRec["TOTAL"] = rs.GetAttDouble("TOTAL");
                        tblXferRec["CATNAME"] = sCatName;
                        tblXferACT.Rows.Add(tblXferRec);
                    }
                    rs.Read();
                }
                if (dUnknown > 0)
                {
                    DataRow tblXferRec = tblXferACT.NewRow();
                    tblXferRec["TOTAL"] = dUnknown;
                    tblXferRec["CATNAME"] = "[None] or Unknown Category";
                    tblXferACT.Rows.Add(tblXferRec);
                }

                return tblXferACT;

            }
            catch (Exception)
            {
                // Returns null on any failure, as the other reader-based summaries do.
                return null;
            }
            finally
            {
                if (rs != null) rs.Close();
            }
        }
	}
}
