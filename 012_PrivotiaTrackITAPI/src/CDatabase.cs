/*
 * Manages the database behind the API. Initialize checks the interface version, confirms the
 * schema has reached the last upgrade step, purges stale sessions, evaluates the trial or
 * registration state, counts licenses and, when flagged, rebuilds the report tree, then returns a
 * one-element XML status. Upgrade runs a fixed chain of schema steps; a step is skipped when its
 * VERSION row exists, and each step commits its own transaction that adds that row. Trial and
 * registration data share the DBSETUP row: Register writes it, and IsDemoExpired and
 * GetLicensesAvailable read it. Helpers hand out NEXTID counters, rebuild tables through TEMPTABLE
 * and describe table schemas as XML.
 */
using System;
using System.Data;
using System.Xml;
using System.Web.Services;
using Privotia.Shared;

namespace Privotia.TrackITAPI
{
	/// <summary>
	/// Database API methods.
	/// </summary>
	public class CDatabase
	{
		/// <summary>
		/// Constructor for CDatabase.
		/// </summary>
		public CDatabase()
		{
			
		}

        /// <summary>
        /// Call always before using any TrackIT API methods.
        /// </summary>
        /// <param name="sReportTemplatePath">The full path to the TrackIT report template files.</param>
        /// <param name="ciConnInfo">Connection information for the data source.</param>
        /// <param name="sVersion">The version of the TrackIT API interface you are using - available from <see cref="TrackITAPI_WS.API_VERSION"/> method.</param>
        /// <returns>Xml indicating  the status of the database.</returns>
        /// <exception cref="CTIAPIException">A value of "1" for the RETURNCODE attribute in the returned Xml indicates that database
        /// needs upgrading. To upgrade the database, call <see cref="CDatabase.Upgrade"/>.  A value of "2" for the RETURNCODE attribute
        /// indicates the program is in demo mode and expired.  A value of "3" indicates additional action is needed, as described
        /// in the associated message text.</exception>
        /// <example>The following example demonstrates calling Initialize.
        /// <code>
        ///  string sDataSource = @"(local)\trackit";
        ///  string sRepPath = @"D:\TIPro\Server\Shared\Desktop\Privotia\Track-IT Client\reps";
        /// 
        ///  CConnectionInfo ciConn = new CConnectionInfo(sDataSource, "Administrator", "", "");
        ///  try 
        ///  {
        ///    CDatabase.Initialize(sRepPath, ciConn, Privotia.Shared.CONSTANTS.APIVERSION);
        ///  }
        ///  catch (CTIAPIException xError)
        ///  {
        ///    //Error handling code goes here.
        ///    MessageBox.Show(xError.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
        ///  }
        /// </code>
        /// </example>
        public static string Initialize(string sReportTemplatePath, CConnectionInfo ciConnInfo, string sVersion)
		{
			// The status starts as ready and is only ever downgraded. The report refresh further
			// down runs only while it is still ready, so any check that changes it also suppresses
			// the refresh. The early returns for an outdated schema or an expired trial bypass
			// this variable and report their own codes with zeroed counters.
			int iReturnCode = (int)CONSTANTS.INITIALIZEDATABASE_CODE.DB_READY;

			// The caller's interface version must equal CONSTANTS.APIVERSION exactly as a string.
			// A mismatch throws before any connection is built, so nothing in the database is
			// touched.
			if (sVersion != CONSTANTS.APIVERSION)
			{
				throw new CTIAPIException(CTIResource.GetString("IDS_API_VERSION_INCORRECT"));
			}

			CNorleraConnection conTI =new CNorleraConnection(ciConnInfo);
			
			//Open the connection.
			try 
			{
				conTI.Open();
			}
			catch (Exception xError)
			{
                // Open failures go through CSoapExceptionHelper with code 2 and the underlying
                // message, not through the CTIAPIException used for the other failures in this
                // method.
                CSoapExceptionHelper.Throw(2, xError.Message);
            }

			// 12 is the last step Upgrade applies, so a database without that VERSION row is
			// reported as needing an update. Adding a new upgrade step means raising this number
			// as well; otherwise Initialize would accept databases that lack the new step.
			if (!CheckDBVersion(12, conTI))
			{
				//Let them update
				iReturnCode = (int)CONSTANTS.INITIALIZEDATABASE_CODE.DB_NEEDS_UPDATE;
				//Close the connection for them because it trys to reconnect with the new credentials
				conTI.Close();
				// Remaining days and both license counts are zero in this result because the trial
				// and license checks have not run yet.
				return CDatabase.BuildReturnCodeXml(iReturnCode, 0, 0, 0);
			}

			//Clean out any old sessions
			CStringBuilderSQL sbInit = new CStringBuilderSQL();
			DateTime dtPurgeOldSessionsDate = DateTime.Now;
			// The cutoff is now minus two days. For example, a call made at noon deletes sessions
			// whose LASACC is earlier than noon two days before. The cutoff is written with
			// CONSTANTS.SQL_DATE_TIME_FORMAT inside quotes, so the server compares it as a
			// datetime literal.
			dtPurgeOldSessionsDate = dtPurgeOldSessionsDate.Subtract(new TimeSpan(2,0,0,0,0));
			sbInit.Append("DELETE FROM SESSION WHERE LASACC<'", dtPurgeOldSessionsDate.ToString(CONSTANTS.SQL_DATE_TIME_FORMAT));
			sbInit.Append("'");
			// The purge runs on every successful Initialize, outside any transaction, before the
			// trial check can return early.
			conTI.ExecuteNonQuery(sbInit);

			//Now see how many users we are supposed to support
            int iTotalLicenses = 0;
            int iLicensesUsed = 0;

			// Left unassigned here because IsDemoExpired must set its out parameter. That method
			// assigns a non-zero value only when a running trial is found, so DAYSLEFT in the
			// result is zero in every other case.
			int iRemainingDays;
			//Must have an expiration date.
			if (CDatabase.IsDemoExpired(out iRemainingDays, conTI))
			{
				// An expired trial or a failed registration returns the expired code with zeroed
				// counters. The default-login check and the report refresh are skipped.
				return CDatabase.BuildReturnCodeXml((int)CONSTANTS.INITIALIZEDATABASE_CODE.DB_EXPIRED, 0, 0, 0);
			}

            //Bug1285, separate expired logic from licenses logic
            iTotalLicenses = CDatabase.GetLicensesAvailable(conTI);

            // Passing -1 with the employee link type excludes only an employee whose ID is -1, so
            // every employee whose SOFTWARE is not the none value is counted.
            // GetLicensesAvailable, called just before, runs IsDemoExpired a second time. If the
            // first call above has just stamped the trial start into DBSETUP, that second call
            // already sees a running trial and grants the 1000-license allowance.
            iLicensesUsed = CDatabase.GetLicensesInUse((TRACKIT_ID)(-1L), CONSTANTS.LINKTYPE_EMPLOYEE, conTI);
            

            // The default login is an employee whose first name, last name, user ID and password
            // are all the literal 'create'. The 5.1 and 9.0 upgrade steps skip such rows when they
            // re-encode logins, so the values stay comparable as plain text here.
            int iCountCreateDefaultLogin = conTI.ExecuteScalarInt("SELECT COUNT(ID) FROM EMPLOYEE WHERE [FIRST]='create' AND [LAST]='create' AND USERID='create' AND PASSWORD='create'");
			// Only exactly one such row sets the default-login code. Zero rows, or more than one,
			// leave the status ready, and a ready status is what lets the report refresh below
			// run.
			if (iCountCreateDefaultLogin == 1)
			{
				iReturnCode = (int)CONSTANTS.INITIALIZEDATABASE_CODE.DB_DEFAULT_LOGIN_ONLY;
			}

            //Only if the first two checks pass.
            if (iReturnCode == (int)CONSTANTS.INITIALIZEDATABASE_CODE.DB_READY)
			{
				//If there are new reports to refresh
				int iRepRefresh = conTI.ExecuteScalarInt("SELECT COUNT(VERSION) FROM VERSION WHERE REPREFRESH='T'");
				// A refresh happens when any VERSION row has REPREFRESH='T'. The 11.0 and 12.0
				// steps insert their rows with 'T', so the first Initialize after those upgrades
				// rebuilds the reports. The UPDATE at the end clears the flag on every row, so
				// later calls skip this block.
				if (iRepRefresh > 0)
				{
					try
					{
						// Deleting, reloading and re-granting reports share one transaction. If
						// CReport.Refresh or the permission inserts fail, the old report rows and
						// the refresh flag stay as they were.
						conTI.BeginTransaction();

						CStringBuilderSQL sbRepRefresh = new CStringBuilderSQL();
						// Reports use IDs from 20000 up to, but not including, 30000. These bounds
						// match the root folder row 20000 and the NEXTID.REPORT value 30000 set by
						// the 9.0 step. Every row in that range, the root folder included, is
						// deleted before CReport.Refresh is handed the template path.
						sbRepRefresh.Append("DELETE FROM REPORT WHERE ID>=", 20000L);
						sbRepRefresh.Append(" AND ID<", 30000L);
						conTI.ExecuteNonQuery(sbRepRefresh);
                    
                        //Call the refresh method.
						CReport.Refresh(sReportTemplatePath, conTI);

                        //Give new security groups all new reports.  Since we are always refreshing from the template
                        //we don't want to have old reports locked out of a group due to security settings.
                        //There is always the danger that a newly added report will be available to older groups
                        //but that is just not as bad, so we'll live with it.
                        sbRepRefresh.Clear();
                        // Group 96 gets a permission row for every report it lacks. Groups 97 and
                        // 99 get rows only while they hold none in the report range, so their
                        // existing report permissions are left alone. The three INSERTs and the
                        // flag reset go to the server as one batch.
                        BuildSqlForReportPermissionsInsert((TRACKIT_ID)96L, true, sbRepRefresh);
                        BuildSqlForReportPermissionsInsert((TRACKIT_ID)97L, false, sbRepRefresh);
                        BuildSqlForReportPermissionsInsert((TRACKIT_ID)99L, false, sbRepRefresh);
						// The flag is cleared inside the same transaction as the refresh. On a
						// rollback it stays 'T', and the next Initialize tries the refresh again.
						sbRepRefresh.Append("UPDATE VERSION SET REPREFRESH='F';");
						conTI.ExecuteNonQuery(sbRepRefresh);
						conTI.CommitTransaction();
					}
					catch (Exception xError)
					{
						// Any failure in the refresh rolls everything back and rethrows the
						// original message with code 3, which the documented contract lists as
						// needing further action.
						conTI.RollbackTransaction();

						throw new CTIAPIException(xError.Message, 3);
					}
				}
			}

            // On the ready and default-login paths all four values come from the checks above. For
            // example, a running trial could yield the chosen code, 20 days left, 7 employees
            // counted and 1000 licenses.
            return CDatabase.BuildReturnCodeXml(iReturnCode, iRemainingDays, iLicensesUsed, iTotalLicenses);
		}

        /// <summary>
        /// Builds an Xml string representing the result of an Initialize action.
        /// </summary>
        /// <param name="iReturnCode">The Return Code of the initialize action - the RETURNCODE attribute</param>
        /// <param name="iRemainingDays">The number of days remaining on the evaluation - the DAYSLEFT attribute</param>
        /// <param name="iLicensesUsed">The number of licenses used - the LICENSESUSED attribute</param>
        /// <param name="iTotalLicenses">The total number of licenses available - the TOTALLICENSES attribute</param>
        /// <returns>An Xml string representing the result of an Initialize action.</returns>
        public static string BuildReturnCodeXml(
            int iReturnCode,
            int iRemainingDays,
            int iLicensesUsed,
            int iTotalLicenses)
        {
            // <INITIALIZEDATABASE RETURNCODE="" DAYSLEFT="" LICENSESUSED="" TOTALLICENSES="" />
            CStringBuilderXML sbXml = new CStringBuilderXML(false);
            // Writes one self-closing element with four integer attributes, so the values need no
            // escaping. For example, 20 days, 7 used and 1000 total give DAYSLEFT="20"
            // LICENSESUSED="7" TOTALLICENSES="1000" after RETURNCODE.
            sbXml.AppendStartTagNoClose(CONSTANTS.XMLTAG_INITIALIZEDATABASE);
            sbXml.Append(" RETURNCODE=\"", iReturnCode);
            sbXml.Append("\" DAYSLEFT=\"", iRemainingDays);
            sbXml.Append("\" LICENSESUSED=\"", iLicensesUsed);
            sbXml.Append("\" TOTALLICENSES=\"", iTotalLicenses);
            sbXml.Append("\"/>");

            return sbXml.ToString();
        }

        /// <summary>
        /// Builds sql necessary to insert new report permissions.
        /// </summary>
        /// <param name="idSecurityGroup">The security group to insert permissions for.</param>
        /// <param name="bGiveAllPermissions">true to give access to all reports, false to allow only new reports.</param>
        /// <param name="sbSql">The sql string builder to populate.</param>
        public static void BuildSqlForReportPermissionsInsert(
            TRACKIT_ID idSecurityGroup,
            bool bGiveAllPermissions,
            CStringBuilderSQL sbSql)
        {
            // The generated statement inserts a PERMISSION row (group, report ID, 1) for each
            // REPORT row this group has no permission row for yet. The NOT IN test reads
            // PERMISSION.SECURITY, the column that holds security item IDs as well as report IDs.
            // Reports stay apart from those items only because they use the 20000 to 29999 range.
            sbSql.Append("INSERT INTO PERMISSION SELECT ", (long)idSecurityGroup);
            sbSql.Append(",ID,", 1);
            //We need to add the new report permissions to the permission table
            sbSql.Append(" FROM REPORT WHERE REPORT.ID NOT IN (SELECT SECURITY FROM PERMISSION WHERE [GROUP]=", (long)idSecurityGroup);
            sbSql.Append(")");

            // For a limited group, the extra condition does not depend on the report row: it is
            // true only while the group holds no permission in the report range. For example, if
            // group 97 already has a row for report 20005, the count is 1 and nothing is inserted,
            // not even reports added later.
            if (!bGiveAllPermissions)
            {
                //OK, if we are not giving blanket access to all reports - then
                //we must specify extra conditions
                
                //If count of all permissions for this employee is zero.  This means
                //they do not have permission to any reports, so they have never been entered.
                sbSql.Append(" AND (SELECT COUNT([GROUP]) FROM PERMISSION WHERE SECURITY>=", 20000L);
                sbSql.Append(" AND SECURITY<", 30000L);
                sbSql.Append(" AND [GROUP]=", (long)idSecurityGroup);
                sbSql.Append(")=0");
            }
            // Each statement ends in a semicolon, so several calls can append to the same builder
            // and run as one batch, as Initialize does.
            sbSql.Append(";");
        }

        /// <summary>
        /// Used to upgrade the database from older versions to newer versions.
        /// </summary>
        /// <param name="ciConnInfo">Connection information for the data source.</param>
        /// <returns>An empty string.</returns>
        public static string Upgrade(CConnectionInfo ciConnInfo)
		{
            // Opens its own connection. Each step below looks for its own VERSION row, so applied
            // steps are skipped and a partly upgraded database resumes at the first missing step.
            // Steps run oldest first because later ones depend on tables and columns added
            // earlier; for example, VERSION inserts from 9.0 on supply the REPREFRESH column that
            // 9.0 adds.
            CNorleraConnection conTI = new CNorleraConnection(ciConnInfo); 
            conTI.Open();
            // One builder is shared by several steps, so each step clears it after running its
            // batch.
            CStringBuilderSQL sbSql = new CStringBuilderSQL();

            //Version 5.1
            if (!CheckDBVersion(5.1, conTI))
            {
                try
                {
                    // Each step runs in one transaction that ends by inserting its VERSION row, so
                    // the schema change and its marker commit together. On failure
                    // HandleUpgradeException rolls back, closes the connection and throws. That
                    // stops the remaining steps, while steps already committed stay applied.
                    conTI.BeginTransaction();
                    conTI.ExecuteNonQuery("CREATE TABLE IMPEXPREC ([ID] int PRIMARY KEY, [DATE] datetime, [ACTION] char(50), [RECOVERY] char (250), [COUNT] int)");
                    conTI.ExecuteNonQuery("ALTER TABLE NEXTID ADD IMPEXPREC int");
                    // New NEXTID columns are seeded to 100, which is the first value GetNextID
                    // returns for that counter.
                    conTI.ExecuteNonQuery("UPDATE NEXTID SET IMPEXPREC=100");

                    //Logins are now stored in upper case
                    CNorleraDataReader rdrEmployees = conTI.ExecuteReader("SELECT ID, USERID, PASSWORD FROM EMPLOYEE");
                    // User IDs and passwords are legacy-decoded, upper-cased and legacy-encoded
                    // again. Rows where either field is the literal 'create' are skipped. The
                    // updates are queued while reading and run only after the reader closes, so no
                    // other command is issued on the connection while the reader is open.
                    while (rdrEmployees.Read())
                    {
                        string sUserID = rdrEmployees.GetString("USERID");
                        string sPassword = rdrEmployees.GetString("PASSWORD");
                        if (sUserID != "create" && sPassword != "create")
                        {
                            // For example, a stored user ID that DecryptString turns into 'ab' is
                            // written back as the EncryptString encoding of 'AB'.
                            sUserID = DecryptString(rdrEmployees.GetString("USERID")).ToUpper();
                            sPassword = DecryptString(rdrEmployees.GetString("PASSWORD")).ToUpper();
                            sbSql.Append("UPDATE EMPLOYEE SET USERID='", EncryptString(sUserID));
                            sbSql.Append("', PASSWORD='", EncryptString(sPassword));
                            sbSql.Append("' WHERE ID=", rdrEmployees.GetInt("ID"));
                            sbSql.Append(";");
                        }
                    }
                    rdrEmployees.Close();
                    // The batch runs only if at least one employee qualified, so an empty builder
                    // is never executed.
                    if (sbSql.Length > 0)
                        conTI.ExecuteNonQuery(sbSql);
                    sbSql.Clear();

                    conTI.ExecuteNonQuery("UPDATE SECURITY SET NAME='Group Leader' WHERE ID=102");
                    // VERSION rows have two columns at this stage. The 9.0 step adds REPREFRESH,
                    // after which every insert supplies a third value.
                    conTI.ExecuteNonQuery("INSERT INTO VERSION VALUES (5.1,'Upgrade to 5.1 successful')");
                    conTI.CommitTransaction();
                }
                catch (Exception xError)
                {
                    HandleUpgradeException("5.1", conTI, xError);
                }
            }

            //Version 6.0
            if (!CheckDBVersion(6, conTI))
            {
                try
                {
                    conTI.BeginTransaction();
                    // Columns are added to a table through a copy: create TEMPTABLE with the new
                    // layout, copy the old rows using an explicit column list, set defaults for
                    // the new columns, drop the original and rename TEMPTABLE to its name. The
                    // list receives the old table's SELECT * output by position, so it must name
                    // the target columns in the old table's column order.
                    conTI.ExecuteNonQuery("CREATE TABLE TEMPTABLE (ID int PRIMARY KEY, PROJECT int, [GROUP] int, AMOUNT float, [DESC] char(250), OUTSIDE char(40))");
                    conTI.ExecuteNonQuery("INSERT INTO TEMPTABLE (ID,PROJECT,AMOUNT,[DESC],OUTSIDE) SELECT * FROM ESTEXP");
                    // [GROUP] was left out of the copy list, so every existing estimate gets 0.
                    conTI.ExecuteNonQuery("UPDATE TEMPTABLE SET [GROUP]=0");
                    conTI.ExecuteNonQuery("DROP TABLE ESTEXP");
                    conTI.ExecuteNonQuery("EXECUTE sp_rename 'TEMPTABLE', 'ESTEXP'");
                    conTI.ExecuteNonQuery("CREATE TABLE TEMPTABLE (ID int PRIMARY KEY, PROJECT int, EMPLOYEE int, [GROUP] int, DATE datetime, PURORD char(50), INVNUM char(50), AMOUNT float, MARKUP float, FIXED float, TAX float, [DESC] char(250), REQREI char(1), BILLABLE char(1), BILLED char(1), APPROVED char(1), ARCHIVE char(1), OUTSIDE char(40))");
                    conTI.ExecuteNonQuery("INSERT INTO TEMPTABLE (ID,PROJECT,EMPLOYEE,DATE,PURORD,INVNUM,AMOUNT,MARKUP,FIXED,[DESC],BILLED,ARCHIVE,OUTSIDE) SELECT * FROM ACTEXP");
                    conTI.ExecuteNonQuery("UPDATE TEMPTABLE SET [GROUP]=0,APPROVED='T',REQREI='F',BILLABLE='T',TAX=0");
                    conTI.ExecuteNonQuery("DROP TABLE ACTEXP");
                    conTI.ExecuteNonQuery("EXECUTE sp_rename 'TEMPTABLE', 'ACTEXP'");
                    // ASSIGN gains its columns in place with ALTER TABLE instead of a copy. The
                    // UPDATE fills the existing rows, which would otherwise hold NULL in the new
                    // columns.
                    conTI.ExecuteNonQuery("ALTER TABLE ASSIGN ADD HIDE char(1), ETC float, START datetime, FINISH datetime, WBS char(50)");
                    conTI.ExecuteNonQuery("UPDATE ASSIGN SET HIDE='F', ETC=0, START='20040101',FINISH='20040101',WBS=''");
                    conTI.ExecuteNonQuery("CREATE TABLE CUSTOM (ID int PRIMARY KEY, LINKID int, LINKTYPE char(1), NAME char(50), VALUE char(250))");
                    conTI.ExecuteNonQuery("ALTER TABLE NEXTID ADD CUSTOM int");
                    conTI.ExecuteNonQuery("CREATE TABLE TEMPTABLE (ID int PRIMARY KEY, PROJECT int, TASK int, EMPLOYEE int, [GROUP] int, DATE datetime, START char(4), STOP char(4), TOTAL float, [DESC] char(255), BILLABLE char(1), BILLED char(1), APPROVED char(1), EMPRATE float, EMPCOST float, PRORATE float, OTCOST float, OTRATE float, RATEID int, COSTID int, OTCOSTID int, OTRATEID int, ERROR char(1), WASLINKED char(1), OUTSIDE char(40))");
                    // Only BILLABLE is missing from the copy list, so the old TRANS columns map by
                    // position onto every other column and BILLABLE is then set to 'T'.
                    conTI.ExecuteNonQuery("INSERT INTO TEMPTABLE (ID,PROJECT,TASK,EMPLOYEE,[GROUP],[DATE],START,STOP,TOTAL,[DESC],BILLED,APPROVED,EMPRATE,EMPCOST,PRORATE,OTCOST,OTRATE,RATEID,COSTID,OTCOSTID,OTRATEID,ERROR,WASLINKED,OUTSIDE) SELECT * FROM TRANS");
                    conTI.ExecuteNonQuery("UPDATE TEMPTABLE SET BILLABLE='T'");
                    conTI.ExecuteNonQuery("DROP TABLE TRANS");
                    conTI.ExecuteNonQuery("EXECUTE sp_rename 'TEMPTABLE','TRANS'");
                    // PREFS gets five nullable columns, filled for the existing rows by the
                    // UPDATE. The 9.0 step drops four of them again.
                    conTI.ExecuteNonQuery("ALTER TABLE PREFS ADD ONLIP char(100) NULL, ONLDIR char(255) NULL, ONLCOM char(100) NULL, ONLPAS char(100) NULL, APPEXP char(100) NULL");
                    conTI.ExecuteNonQuery("UPDATE PREFS SET ONLIP='https://online.example',ONLDIR='tweb',ONLCOM='',ONLPAS='',APPEXP='T'");
                    conTI.ExecuteNonQuery("CREATE TABLE TEMPTABLE (ID int PRIMARY KEY, LAST char(50), FIRST char(50), [GROUP] int, SOFTWARE char(1), WAGE int, CHARGE int, START datetime, [END] datetime, SECURITY int, USERID char(40), PASSWORD char(40), EMAIL char(100), AUTEMAIL char(100), DAYS float, HOURS float, ARCHIVE char(1), OUTSIDE char(40))");
                    // EMPLOYEE is rebuilt so that AUTEMAIL sits between EMAIL and DAYS. It is the
                    // only new column and is set to an empty string for every row.
                    conTI.ExecuteNonQuery("INSERT INTO TEMPTABLE (ID,LAST,FIRST,[GROUP],SOFTWARE,WAGE,CHARGE,START,[END],SECURITY,USERID,PASSWORD,EMAIL,DAYS,HOURS,ARCHIVE,OUTSIDE) SELECT * FROM EMPLOYEE");
                    conTI.ExecuteNonQuery("UPDATE TEMPTABLE SET AUTEMAIL=''");
                    conTI.ExecuteNonQuery("DROP TABLE EMPLOYEE");
                    conTI.ExecuteNonQuery("EXECUTE sp_rename 'TEMPTABLE', 'EMPLOYEE'");
                    conTI.ExecuteNonQuery("INSERT INTO VERSION VALUES (6,'Upgrade to 6.0 successful')");
                    conTI.CommitTransaction();
                }
                catch (Exception xError)
                {
                    HandleUpgradeException("6.0", conTI, xError);
                }
            }

            //Version 7.0
            if (!CheckDBVersion(7, conTI))
            {
                try
                {
                    conTI.BeginTransaction();
                    // Adds the template table with NAME, VALUE and LINKTYPE columns that the 9.0
                    // step later converts. Its NEXTID counter starts at 100.
                    conTI.ExecuteNonQuery("CREATE TABLE CUSTOMTEMPLATE (ID int PRIMARY KEY, LINKTYPE char(1), EMPLOYEE int, NAME char(50), [VALUE] char(250))");
                    conTI.ExecuteNonQuery("ALTER TABLE NEXTID ADD CUSTOMTEMPLATE int");
                    conTI.ExecuteNonQuery("UPDATE NEXTID SET CUSTOMTEMPLATE=100");
                    conTI.ExecuteNonQuery("INSERT INTO VERSION VALUES (7,'Upgrade to 7.0 successful')");
                    conTI.CommitTransaction();
                }
                catch (Exception xError)
                {
                    HandleUpgradeException("7.0", conTI, xError);
                }
            }

            //Version 8.0
            if (!CheckDBVersion(8, conTI))
            {
                try
                {
                    conTI.BeginTransaction();
                    // Creates the staging tables keyed by uniqueidentifier, plus SHEET, WORKFLOW
                    // and TIMATT, each seeded with one reserved row. EMPLOYEE's new TRAWORKFLOW,
                    // EXPWORKFLOW and TIMATT columns are set to 0 later in this step, which is the
                    // ID of the '[None]' rows inserted here.
                    conTI.ExecuteNonQuery("CREATE TABLE TEMPTRANS (ID uniqueidentifier PRIMARY KEY, SHEET uniqueidentifier, PROJECT int, TASK int, EMPLOYEE int, [DATE] datetime, START char(4), STOP char(4), TOTAL float, OTCOSTID int, OTRATEID int, [DESC] char(250))");
                    conTI.ExecuteNonQuery("CREATE TABLE TEMPACTEXP (ID uniqueidentifier PRIMARY KEY, SHEET uniqueidentifier, PROJECT int, EMPLOYEE int, [GROUP] int, [DATE] datetime, PURORD char(50), INVNUM char(50), AMOUNT float, MARKUP float, FIXED float, TAX1 float, TAX2 float, [DESC] char(250), REQREI char(1), BILLABLE char(1))");
                    conTI.ExecuteNonQuery("CREATE TABLE TEMPCUSTOM (ID uniqueidentifier, NAME char(50), VALUE char(250))");
                    conTI.ExecuteNonQuery("CREATE TABLE SHEET (ID uniqueidentifier PRIMARY KEY, EMPLOYEE int, MANAGER int, STATUS char(1), TITLE char(100), [DESC] char(250))");
                    conTI.ExecuteNonQuery("INSERT INTO SHEET VALUES ('{00000000-0000-0000-0000-000000000000}', 0, 0, 'N', 'Internal Row, do not delete', 'Internal Row, do not delete')");
                    conTI.ExecuteNonQuery("CREATE TABLE WORKFLOW (ID int PRIMARY KEY, NAME char(100), TYPE char(1), [DESC] char(250), ARCHIVE char(1), OUTSIDE char(40), HIDE char(1))");
                    conTI.ExecuteNonQuery("INSERT INTO WORKFLOW VALUES (0, '[None]', '', '', 'F', '', 'F')");
                    conTI.ExecuteNonQuery("CREATE TABLE WORKFLOWMANAGER (WORKFLOW int, EMPLOYEE int, [ORDER] int, CONSTRAINT WORKFLOWMANAGER_PK PRIMARY KEY (WORKFLOW, EMPLOYEE))");
                    conTI.ExecuteNonQuery("CREATE TABLE TIMATT (ID int PRIMARY KEY, NAME char(100), [DESC] char (250), ARCHIVE char(1), OUTSIDE char(40), HIDE char(1))");
                    conTI.ExecuteNonQuery("INSERT INTO TIMATT VALUES (0, '[None]', '', 'F','','F')");
                    conTI.ExecuteNonQuery("CREATE TABLE TIMATTACC (TIMATT int, TASK int, ACCAMOUNT float, ACCUNIT char(1), MAXAMOUNT float, MAXUNIT char(1), WORAMOUNT float, WORUNIT char(1), TYPE char(1), CONSTRAINT TIMATTACC_PK PRIMARY KEY (TIMATT, TASK))");
                    conTI.ExecuteNonQuery("CREATE TABLE EMPLOYEETIMATTACC (EMPLOYEE int, TASK int, START datetime, ADJUSTMENT float, CONSTRAINT EMPLOYEETIMATTACC_PK PRIMARY KEY (EMPLOYEE, TASK))");
                    conTI.ExecuteNonQuery("CREATE TABLE EMPPREFS (EMPLOYEE int PRIMARY KEY, TDFROM datetime, TDDAYS int, TDOFFSET int, TDINC char(1), EDFROM datetime, EDDAYS int, EDOFFSET int, EDINC char(1), RDFROM datetime, RDDAYS int, RDOFFSET int, RDINC char(1), TSDFROM datetime, TSDDAYS int, TSDOFFSET int, TSDINC char(1), ESDFROM datetime, ESDDAYS int, ESDOFFSET int, ESDINC char(1), DAYSTART char(4), ADVMIN float, ADVMAX float, DEFVIEW char(1), DETTIM char(1))");

                    //Each date range defaults to the same values
                    CStringBuilderSQL sbDateDefaults = new CStringBuilderSQL();
                    // Each of the five date-range groups in EMPPREFS (TD, ED, RD, TSD, ESD) gets
                    // the same four values: the current time, 30, -15 and 'T'. The fragment is
                    // built once and appended five times, each followed by a comma. The SELECT
                    // therefore yields ID, twenty range values and then the five remaining
                    // defaults, 26 values in all.
                    sbDateDefaults.Append("'", DateTime.Now);
                    sbDateDefaults.Append("',30,-15,'T'");
                    sbSql.Append("INSERT INTO EMPPREFS (EMPLOYEE,TDFROM,TDDAYS,TDOFFSET,TDINC,EDFROM,EDDAYS,EDOFFSET,EDINC,RDFROM,RDDAYS,RDOFFSET,RDINC,TSDFROM,TSDDAYS,TSDOFFSET,TSDINC,ESDFROM,ESDDAYS,ESDOFFSET,ESDINC,DAYSTART,ADVMIN,ADVMAX,DEFVIEW,DETTIM) SELECT ID,");
                    sbSql.Append(sbDateDefaults.ToString(), ",");
                    sbSql.Append(sbDateDefaults.ToString(), ",");
                    sbSql.Append(sbDateDefaults.ToString(), ",");
                    sbSql.Append(sbDateDefaults.ToString(), ",");
                    sbSql.Append(sbDateDefaults.ToString(), ",");
                    // Only employees with ID 100 or above get a preferences row. The 9.0 login
                    // pass and the 10.0 password pass use the same cutoff.
                    sbSql.Append("'0800',7.5,8.5,'T','T' FROM EMPLOYEE WHERE ID>=100");
                    conTI.ExecuteNonQuery(sbSql);
                    sbSql.Clear();

                    // Inserts project 99 with a start of now and an end 36500 days later. The
                    // VALUES list depends on PROJECT's column order at this point.
                    sbSql.Append("INSERT INTO PROJECT VALUES (99,0,'Leave/Absences',0,'','A',0,'", DateTime.Now);
                    sbSql.Append("','", DateTime.Now.Add(new TimeSpan(36500, 0, 0, 0)));
                    sbSql.Append("','A',0,0,'F','','F','','F')");
                    conTI.ExecuteNonQuery(sbSql);
                    sbSql.Clear();

                    conTI.ExecuteNonQuery("CREATE TABLE ASSIGNOT (PROJECT int, TASK int, EMPLOYEE int, OVERTIME int, TYPE char(1), CONSTRAINT ASSIGNOT_PK PRIMARY KEY (PROJECT, TASK, EMPLOYEE, OVERTIME, TYPE))");

                    //Remove duplicate assignments, keeping the first of each
                    int iLastProject = -1;
                    // The tracked key starts at -1 for all three parts, so the first row read is
                    // kept unless its project, task and employee are all -1.
                    int iLastTask = -1;
                    int iLastEmployee = -1;
                    // Rows arrive ordered by project, task and employee, so duplicates are
                    // adjacent. Within each run the first row read is kept and every later one is
                    // queued for deletion. For example, rows 10 and 11 that both hold project 1,
                    // task 2 and employee 3 keep row 10 and delete row 11. Rows with TASK 0 are
                    // not selected.
                    CNorleraDataReader rdrAssign = conTI.ExecuteReader("SELECT ID,PROJECT,TASK,EMPLOYEE FROM ASSIGN WHERE TASK<>0 AND EXISTS (SELECT COUNT(PROJECT) FROM ASSIGN AS ASSTABLE WHERE ASSTABLE.PROJECT=ASSIGN.PROJECT AND ASSTABLE.TASK=ASSIGN.TASK AND ASSTABLE.EMPLOYEE=ASSIGN.EMPLOYEE GROUP BY PROJECT,EMPLOYEE,TASK HAVING COUNT(PROJECT)>1) ORDER BY PROJECT,TASK,EMPLOYEE");
                    while (rdrAssign.Read())
                    {
                        if (rdrAssign.GetInt("PROJECT") == iLastProject && rdrAssign.GetInt("TASK") == iLastTask && rdrAssign.GetInt("EMPLOYEE") == iLastEmployee)
                        {
                            sbSql.Append("DELETE FROM ASSIGN WHERE ID=", rdrAssign.GetInt("ID"));
                            sbSql.Append(";");
                        }
                        else
                        {
                            iLastProject = rdrAssign.GetInt("PROJECT");
                            iLastTask = rdrAssign.GetInt("TASK");
                            iLastEmployee = rdrAssign.GetInt("EMPLOYEE");
                        }
                    }
                    rdrAssign.Close();
                    // The deletes run only after the reader is closed, and only when a duplicate
                    // was found.
                    if (sbSql.Length > 0)
                    {
                        conTI.ExecuteNonQuery(sbSql);
                    }
                    sbSql.Clear();

                    // ASSIGNOT receives, for each assignment, one row per overtime rate linked to
                    // the employee's charge rate (type 'C') and one per overtime rate linked to
                    // the wage rate (type 'W'). These inserts come after the duplicate removal
                    // because the primary key spans project, task, employee, overtime and type.
                    conTI.ExecuteNonQuery("INSERT INTO ASSIGNOT SELECT ASSIGN.PROJECT,ASSIGN.TASK,ASSIGN.EMPLOYEE,RATEASS.OVERTIME,'C' FROM ASSIGN,EMPLOYEE,RATE,RATEASS WHERE ASSIGN.EMPLOYEE=EMPLOYEE.ID AND EMPLOYEE.CHARGE=RATE.ID AND RATE.ID=RATEASS.RATE AND ASSIGN.TASK<>0");
                    conTI.ExecuteNonQuery("INSERT INTO ASSIGNOT SELECT ASSIGN.PROJECT,ASSIGN.TASK,ASSIGN.EMPLOYEE,RATEASS.OVERTIME,'W' FROM ASSIGN,EMPLOYEE,RATE,RATEASS WHERE ASSIGN.EMPLOYEE=EMPLOYEE.ID AND EMPLOYEE.WAGE=RATE.ID AND RATE.ID=RATEASS.RATE AND ASSIGN.TASK<>0");
                    // Overtime row 0 is added here; the 8.1 step adds row 1.
                    conTI.ExecuteNonQuery("INSERT INTO OVERTIME VALUES (0,'[None]',1,0,0,'Internal Track-IT Rate do not delete','F','','F')");
                    conTI.ExecuteNonQuery("CREATE TABLE CURRENCY (ID int, NAME char(50), CONVERSION float, [DESC] char(250), ARCHIVE char(1), OUTSIDE char(40), HIDE char(1))");
                    conTI.ExecuteNonQuery("CREATE TABLE DBSETUP (COL1 char(100), COL2 char(100), COL3 char(100), COL4 float, COL5 char(100), COL6 float)");
                    // DBSETUP gets its row. IsDemoExpired treats the fixed COL3 and COL4 values as
                    // a trial that has not started yet. COL2 and COL5 are the columns it compares
                    // for registration, and Register overwrites them.
                    conTI.ExecuteNonQuery("INSERT INTO DBSETUP VALUES ('VMBNXBCJSEURIRIHDYWOGBNVJDFGIERYHSRQUEJDQIFHVBCIOD','AYFJBNVKDPDLEORITYDHVBCESJFMGTEMFKHGOFUDFYDHCHDTEJ','LAMWUOQJLSNE',16489.5645,'BNDKEITYGNDJFKEIRUTAJWYFIOROTPYLJKMARSIDJFNFYDJGYG',473298778.76)");
                    conTI.ExecuteNonQuery("CREATE TABLE SESSION (ID uniqueidentifier PRIMARY KEY, EMPLOYEE int, LASACC datetime)");
                    conTI.ExecuteNonQuery("CREATE TABLE TEMPTABLE (ID int PRIMARY KEY, PROJECT int, EMPLOYEE int, [GROUP] int, [DATE] datetime, PURORD char(50), INVNUM char(50), AMOUNT float, MARKUP float, FIXED float, TAX1 float, TAX2 float, [DESC] char(250), REQREI char(1), BILLABLE char(1), BILLED char(1), APPROVED char(1), ARCHIVE char(1), OUTSIDE char(40))");
                    // The old TAX column lands in TAX1 by position, and TAX2 is then set to 0.
                    conTI.ExecuteNonQuery("INSERT INTO TEMPTABLE (ID,PROJECT,EMPLOYEE,[GROUP],[DATE],PURORD,INVNUM,AMOUNT,MARKUP,FIXED,TAX1,[DESC],REQREI,BILLABLE,BILLED,APPROVED,ARCHIVE,OUTSIDE) SELECT * FROM ACTEXP");
                    conTI.ExecuteNonQuery("UPDATE TEMPTABLE SET TAX2=0");
                    conTI.ExecuteNonQuery("DROP TABLE ACTEXP");
                    conTI.ExecuteNonQuery("EXECUTE sp_rename 'TEMPTABLE', 'ACTEXP'");
                    // EMPLOYEE gains workflow, time-and-attendance and NUMBER columns, set to 0 or
                    // empty. Afterwards software codes 'L' and 'O' become 'T' and 'W' becomes 'B'.
                    // CreateNewSecurityForV9 later uses these codes to place employees into
                    // groups.
                    conTI.ExecuteNonQuery("CREATE TABLE TEMPTABLE (ID int PRIMARY KEY, TRAWORKFLOW int, EXPWORKFLOW int, TIMATT int, [LAST] char(50), [FIRST] char(50), [GROUP] int, SOFTWARE char(1), WAGE int, CHARGE int, [START] datetime, [END] datetime, SECURITY int, USERID char(40), PASSWORD char(40), NUMBER char(20), EMAIL char(100), AUTEMAIL char(100), DAYS float, HOURS float, ARCHIVE char(1), OUTSIDE char(40))");
                    conTI.ExecuteNonQuery("INSERT INTO TEMPTABLE (ID,[LAST],[FIRST],[GROUP],SOFTWARE,WAGE,CHARGE,[START],[END],SECURITY,USERID,PASSWORD,EMAIL,AUTEMAIL,DAYS,HOURS,ARCHIVE,OUTSIDE) SELECT * FROM EMPLOYEE");
                    conTI.ExecuteNonQuery("UPDATE TEMPTABLE SET TRAWORKFLOW=0, EXPWORKFLOW=0, TIMATT=0, NUMBER=''");
                    conTI.ExecuteNonQuery("DROP TABLE EMPLOYEE");
                    conTI.ExecuteNonQuery("EXECUTE sp_rename 'TEMPTABLE','EMPLOYEE'");
                    conTI.ExecuteNonQuery("UPDATE EMPLOYEE SET SOFTWARE='T' WHERE SOFTWARE='L' OR SOFTWARE='O'");
                    conTI.ExecuteNonQuery("UPDATE EMPLOYEE SET SOFTWARE='B' WHERE SOFTWARE='W'");
                    // The counters for the three new tables start at 100.
                    conTI.ExecuteNonQuery("ALTER TABLE NEXTID ADD WORKFLOW int, CURRENCY int, TIMATT int");
                    conTI.ExecuteNonQuery("UPDATE NEXTID SET WORKFLOW=100, CURRENCY=100, TIMATT=100");
                    conTI.ExecuteNonQuery("CREATE TABLE TEMPTABLE (TRACKBY char(1), NEWPROJECT char(1), SHORTNAME char(1), ASSIGN char(1), PATH char(700), [GLOBAL] char(1), APPROVE char(1), IMPEXP char(1), TELNUM char(20), ITEEMP char(20), ITEEMPS char(20), ITETEA char(20), ITETEAS char(20), ITETAS char(20), ITETASS char(20), ITEPRO char(20), ITEPROS char(20), ITECLI char(20), ITECLIS char(20), ITEREC char(20), ITERECS char(20), ITEEXP char(20), ITEEXPS char(20), ITEREG char (20), ITEREGS char(20), ITERAT char(20), ITERATS char(20), ITEVAT char(20), ITEVATCOL1 char(20), ITEVATCOL2 char(20), STAEST char(20), STAQUO char(20), STAACT char(20), STAREJ char(20), STATER char(20), STAFIN char(20), BBYFIX char(20), BBYACT char(20), BBYEST char(20), APPSEC char(1), ONLIP char(100), ONLDIR char(255), ONLCOM char(100), ONLPAS char(100), APPEXP char(1), SMTPSERVER char(255), SMTPPORT int)");
                    conTI.ExecuteNonQuery("INSERT INTO TEMPTABLE (TRACKBY,NEWPROJECT,SHORTNAME,ASSIGN,PATH,[GLOBAL],APPROVE,IMPEXP,TELNUM,ITEEMP,ITEEMPS,ITETEA,ITETEAS,ITETAS,ITETASS,ITEPRO,ITEPROS,ITECLI,ITECLIS,ITEREC,ITERECS,ITEEXP,ITEEXPS,ITEREG,ITEREGS,ITERAT,ITERATS,STAEST,STAQUO,STAACT,STAREJ,STATER,STAFIN,BBYFIX,BBYACT,BBYEST,APPSEC,ONLIP,ONLDIR,ONLCOM,ONLPAS,APPEXP) SELECT * FROM PREFS");
                    // SMTPPORT defaults to 25 and the VAT captions get fixed English text. PATH
                    // and TELNUM, carried over here, are dropped again in 9.0.
                    conTI.ExecuteNonQuery("UPDATE TEMPTABLE SET SMTPSERVER='', SMTPPORT=25, ITEVAT='Value Added Tax', ITEVATCOL1='Value Added Tax 1', ITEVATCOL2='Value Added Tax 2'");
                    conTI.ExecuteNonQuery("DROP TABLE PREFS");
                    conTI.ExecuteNonQuery("EXECUTE sp_rename 'TEMPTABLE','PREFS'");
                    // The indexes are built only after every rebuilt table has its final name.
                    // Each helper uses fixed index names, so it must run once per newly created
                    // table.
                    CreateTransIndexes(conTI);
                    CreateTempTransIndexes(conTI);
                    CreateActExpIndexes(conTI);
                    CreateTempActExpIndexes(conTI);
                    CreateAssignIndexes(conTI);
                    conTI.ExecuteNonQuery("INSERT INTO VERSION VALUES (8.0, 'Upgrade to 8.0 successful')");
                    conTI.CommitTransaction();
                }
                catch (Exception xError)
                {
                    HandleUpgradeException("8.0", conTI, xError);
                }
            }

            //Version 8.1
            if (!CheckDBVersion(8.1, conTI))
            {
                try
                {
                    conTI.BeginTransaction();
                    // Adds overtime row 1 next to row 0 from the 8.0 step. As its own step, it
                    // gives a database already at 8.0 just this insert.
                    conTI.ExecuteNonQuery("INSERT INTO OVERTIME VALUES (1,'[Non-Billable]',0,0,0,'Internal Track-IT Rate do not delete','F','','F')");
                    conTI.ExecuteNonQuery("INSERT INTO VERSION VALUES (8.1, 'Upgrade to 8.1 successful')");
                    conTI.CommitTransaction();
                }
                catch (Exception xError)
                {
                    HandleUpgradeException("8.1", conTI, xError);
                }
            }

            //Version 9.0
            if (!CheckDBVersion(9, conTI))
            {
                try
                {
                    conTI.BeginTransaction();
                    // Removes the old NEXTID and PREFS columns that are no longer used. It then
                    // adds the audit level and the MPS settings, defaulting to empty strings and
                    // authentication 1.
                    conTI.ExecuteNonQuery("ALTER TABLE NEXTID DROP COLUMN VERSION");
                    conTI.ExecuteNonQuery("ALTER TABLE PREFS DROP COLUMN PATH");
                    conTI.ExecuteNonQuery("ALTER TABLE PREFS DROP COLUMN TELNUM");
                    conTI.ExecuteNonQuery("ALTER TABLE PREFS DROP COLUMN ONLIP");
                    conTI.ExecuteNonQuery("ALTER TABLE PREFS DROP COLUMN ONLCOM");
                    conTI.ExecuteNonQuery("ALTER TABLE PREFS DROP COLUMN ONLDIR");
                    conTI.ExecuteNonQuery("ALTER TABLE PREFS DROP COLUMN ONLPAS");
                    conTI.ExecuteNonQuery("ALTER TABLE PREFS ADD AUDLEVEL int, MPSURL varchar(250), MPSUSERID varchar(250), MPSPASSWORD varchar(250), MPSAUTHENTICATION int");
                    conTI.ExecuteNonQuery("UPDATE PREFS SET AUDLEVEL=0, MPSURL='', MPSUSERID='', MPSPASSWORD='', MPSAUTHENTICATION=1");
                    // AUDIT is created with bigint keys and a NEXTID counter at 100. The 11.0 step
                    // drops and recreates it with text TYPE and LINKID columns, which discards any
                    // rows written in between.
                    conTI.ExecuteNonQuery("CREATE TABLE AUDIT (ID bigint PRIMARY KEY, [DATE] datetime, EMPID bigint, EMPNAME varchar(100), TYPE int, LINKID bigint, [ACTION] varchar(200), RESERVED varchar(100))");
                    conTI.ExecuteNonQuery("ALTER TABLE NEXTID ADD CUSTOMTEMPLATEVALUE bigint, AUDIT bigint");
                    conTI.ExecuteNonQuery("UPDATE NEXTID SET CUSTOMTEMPLATEVALUE=100, AUDIT=100");
                    conTI.ExecuteNonQuery("CREATE TABLE TEMPTABLE (ID bigint PRIMARY KEY, REGION bigint, NAME varchar(250), ACR varchar(20), CONTACT varchar(250), EMAIL varchar(100), ARCHIVE char(1), OUTSIDE varchar(40), HIDE char(1), INTEGRATE varchar(1000))");
                    // CLIENT's new EMAIL and INTEGRATE columns are filled with '' AS literals,
                    // because the copy names every target column.
                    conTI.ExecuteNonQuery("INSERT INTO TEMPTABLE (ID, REGION, NAME, ACR, CONTACT, EMAIL, ARCHIVE, OUTSIDE, HIDE, INTEGRATE) SELECT ID, REGION, NAME, ACR, CONTACT, '' AS EMAIL, ARCHIVE, OUTSIDE, HIDE, '' AS INTEGRATE FROM CLIENT");
                    conTI.ExecuteNonQuery("DROP TABLE CLIENT");
                    conTI.ExecuteNonQuery("EXECUTE sp_rename 'TEMPTABLE', 'CLIENT'");
                    // REPREFRESH is added to VERSION and set to 'F' on existing rows. From here on
                    // each VERSION insert supplies it as the third value, and Initialize reads it
                    // to trigger report rebuilds.
                    conTI.ExecuteNonQuery("ALTER TABLE VERSION ADD REPREFRESH char(1)");
                    conTI.ExecuteNonQuery("UPDATE VERSION SET REPREFRESH='F'");
                    conTI.ExecuteNonQuery("ALTER TABLE EMPLOYEE ADD INTEGRATE varchar(1000)");
                    conTI.ExecuteNonQuery("UPDATE EMPLOYEE SET INTEGRATE=''");
                    conTI.ExecuteNonQuery("ALTER TABLE PROJECT ADD INTEGRATE varchar(1000)");
                    conTI.ExecuteNonQuery("UPDATE PROJECT SET INTEGRATE=''");
                    conTI.ExecuteNonQuery("ALTER TABLE TASK ADD INTEGRATE varchar(1000)");
                    conTI.ExecuteNonQuery("UPDATE TASK SET INTEGRATE=''");
                    conTI.ExecuteNonQuery("ALTER TABLE TRANS ADD INTEGRATE varchar(1000)");
                    conTI.ExecuteNonQuery("UPDATE TRANS SET INTEGRATE=''");
                    // The old REPORT table is dropped, not copied. The new one starts with root
                    // folder 20000, and NEXTID.REPORT is set to 30000, the bounds Initialize uses
                    // when it deletes and refreshes reports.
                    conTI.ExecuteNonQuery("DROP TABLE REPORT");
                    conTI.ExecuteNonQuery("CREATE TABLE REPORT (ID bigint PRIMARY KEY, PARENT bigint, NAME varchar(100), [DESC] varchar(250), PARAMETER varchar(250), FOLDER char(1), REPORTBLOB image)");
                    conTI.ExecuteNonQuery("INSERT INTO REPORT VALUES (20000, 0, 'Reports', 'Internal do not delete.', '', 'T', NULL)");
                    conTI.ExecuteNonQuery("UPDATE NEXTID SET REPORT=30000");
                    // USERID and PASSWORD are widened to varchar(200) before the logins are
                    // rewritten with the new encryption.
                    conTI.ExecuteNonQuery("ALTER TABLE EMPLOYEE ALTER COLUMN USERID varchar(200)");
                    conTI.ExecuteNonQuery("ALTER TABLE EMPLOYEE ALTER COLUMN PASSWORD varchar(200)");

                    //Re-encrypt the logins with the new encryption
                    sbSql.Clear();
                    // For employees with ID 100 or above that are not the 'create' rows, logins
                    // are trimmed with RTRIM to drop the char padding. They are then decoded with
                    // the legacy DecryptString and encoded with CEncryption.Encrypt. The
                    // statements are queued while the reader is open and run afterwards.
                    CNorleraDataReader rdrLogins = conTI.ExecuteReader("SELECT ID,RTRIM(USERID) AS USERID,RTRIM(PASSWORD) AS PASSWORD FROM EMPLOYEE WHERE ID>=100 AND USERID<>'create' AND PASSWORD<>'create' AND [FIRST]<>'create' AND [LAST]<>'create'");
                    while (rdrLogins.Read())
                    {
                        sbSql.Append("UPDATE EMPLOYEE SET USERID='", CEncryption.Encrypt(DecryptString(rdrLogins.GetString("USERID"))));
                        sbSql.Append("',PASSWORD='", CEncryption.Encrypt(DecryptString(rdrLogins.GetString("PASSWORD"))));
                        sbSql.Append("' WHERE ID=", rdrLogins.GetInt("ID"));
                        sbSql.Append(";");
                    }
                    rdrLogins.Close();
                    if (sbSql.Length > 0)
                    {
                        conTI.ExecuteNonQuery(sbSql);
                        sbSql.Clear();
                    }

                    //All integers become bigints
                    RecreateTable("CREATE TABLE TEMPTABLE (ID bigint PRIMARY KEY, PROJECT bigint, EMPLOYEE bigint, [GROUP] bigint, [DATE] datetime, PURORD varchar(50), INVNUM varchar(50), AMOUNT float, MARKUP float, FIXED float, TAX1 float, TAX2 float, [DESC] varchar(250), REQREI char(1), BILLABLE char(1), BILLED char(1), APPROVED char(1), ARCHIVE char(1), OUTSIDE varchar(40))", "ACTEXP", conTI);
                    CreateActExpIndexes(conTI);
                    RecreateTable("CREATE TABLE TEMPTABLE (ID bigint PRIMARY KEY, LINKID bigint, LINKTYPE char(1), LINE1 varchar(250), LINE2 varchar(250), CITY varchar(50), STATE varchar(50), POSTAL varchar(10), DISPLAY char(1), URL varchar(250), EMAIL varchar(100))", "ADDRESS", conTI);
                    RecreateTable("CREATE TABLE TEMPTABLE (ID bigint PRIMARY KEY, PROJECT bigint, TASK bigint, [GROUP] bigint, GPAR bigint, EMPLOYEE bigint, EST char(1), HOURS float, ADJHOURS float, EMPRATE float, EMPCOST float, PRORATE float, TARGET int, RATEID bigint, COSTID bigint, HIDE char(1), ETC float, START datetime, FINISH datetime, WBS varchar(50))", "ASSIGN", conTI);
                    CreateAssignIndexes(conTI);
                    RecreateTable("CREATE TABLE TEMPTABLE (PROJECT bigint NOT NULL, TASK bigint NOT NULL, EMPLOYEE bigint NOT NULL, OVERTIME bigint NOT NULL, TYPE char(1) NOT NULL)", "ASSIGNOT", conTI);
                    conTI.ExecuteNonQuery("ALTER TABLE ASSIGNOT ADD CONSTRAINT ASSIGNOT_PK PRIMARY KEY (PROJECT, TASK, EMPLOYEE, OVERTIME, TYPE)");
                    RecreateTable("CREATE TABLE TEMPTABLE (NAME varchar(100), MAISTREET varchar(250), MAICITY varchar(250), MAISTATE varchar(250), MAICODE varchar(50), ACTSTREET varchar(250), ACTCITY varchar(250), ACTSTATE varchar(250), ACTCODE varchar(50), PHONE varchar(20), FAX varchar(20), NUM1 varchar(20), NUM2 varchar(20), NUM3 varchar(20), EMAIL1 varchar(250), EMAIL2 varchar(250), EMAIL3 varchar(250), URL1 varchar(250), URL2 varchar(250), URL3 varchar(250))", "COMPANY", conTI);
                    RecreateTable("CREATE TABLE TEMPTABLE (ID bigint PRIMARY KEY, NAME varchar(50), CONVERSION float, [DESC] varchar(250), ARCHIVE char(1), OUTSIDE varchar(40), HIDE char(1))", "CURRENCY", conTI);
                    RecreateTable("CREATE TABLE TEMPTABLE (COL1 varchar(100), COL2 varchar(100), COL3 varchar(100), COL4 float, COL5 varchar(100), COL6 float)", "DBSETUP", conTI);
                    RecreateTable("CREATE TABLE TEMPTABLE (ID bigint PRIMARY KEY, TRAWORKFLOW bigint, EXPWORKFLOW bigint, TIMATT bigint, [LAST] varchar(50), [FIRST] varchar(50), [GROUP] bigint, SOFTWARE char(1), WAGE bigint, CHARGE bigint, START datetime, [END] datetime, SECURITY bigint, USERID varchar(200), PASSWORD varchar(200), NUMBER varchar(20), EMAIL varchar(100), AUTEMAIL varchar(100), DAYS float, HOURS float, ARCHIVE char(1), OUTSIDE varchar(40), INTEGRATE varchar(1000))", "EMPLOYEE", conTI);
                    RecreateTable("CREATE TABLE TEMPTABLE (EMPLOYEE bigint NOT NULL, TASK bigint NOT NULL, START datetime, ADJUSTMENT float)", "EMPLOYEETIMATTACC", conTI);
                    conTI.ExecuteNonQuery("ALTER TABLE EMPLOYEETIMATTACC ADD CONSTRAINT EMPLOYEETIMATTACC_PK PRIMARY KEY (EMPLOYEE, TASK)");
                    RecreateTable("CREATE TABLE TEMPTABLE (EMPLOYEE bigint PRIMARY KEY, TDFROM datetime, TDDAYS int, TDOFFSET int, TDINC char(1), EDFROM datetime, EDDAYS int, EDOFFSET int, EDINC char(1), RDFROM datetime, RDDAYS int, RDOFFSET int, RDINC char(1), TSDFROM datetime, TSDDAYS int, TSDOFFSET int, TSDINC char(1), ESDFROM datetime, ESDDAYS int, ESDOFFSET int, ESDINC char(1), DAYSTART char(4), ADVMIN float, ADVMAX float, DEFVIEW char(1), DETTIM char(1))", "EMPPREFS", conTI);
                    RecreateTable("CREATE TABLE TEMPTABLE (ID bigint PRIMARY KEY, PROJECT bigint, [GROUP] bigint, AMOUNT float, [DESC] varchar(250), OUTSIDE varchar(40))", "ESTEXP", conTI);
                    // GROUP is a reserved word, which is why RecreateTable puts the table name in
                    // brackets in its INSERT and DROP.
                    RecreateTable("CREATE TABLE TEMPTABLE (ID bigint PRIMARY KEY, TYPE char(1), NAME varchar(100), [DESC] varchar(250), LEADER bigint, EFFDATE datetime, ARCHIVE char(1), OUTSIDE varchar(40), HIDE char(1))", "GROUP", conTI);
                    RecreateTable("CREATE TABLE TEMPTABLE (ID bigint PRIMARY KEY, [DATE] datetime, [ACTION] varchar(50), RECOVERY varchar(250), [COUNT] bigint)", "IMPEXPREC", conTI);
                    RecreateTable("CREATE TABLE TEMPTABLE (INVOICE bigint NOT NULL, EXPENSE bigint NOT NULL)", "INVEXP", conTI);
                    conTI.ExecuteNonQuery("ALTER TABLE INVEXP ADD CONSTRAINT INVEXP_PK PRIMARY KEY (INVOICE, EXPENSE)");
                    RecreateTable("CREATE TABLE TEMPTABLE (ID bigint PRIMARY KEY, PROJECT bigint, [DATE] datetime, NUMBER varchar(50), AMOUNT float, [FROM] datetime, [TO] datetime, ATT varchar(250), [DESC] varchar(250), CONTACT varchar(250), CLIDESC varchar(250), POST char(1), EXTRA1 varchar(250), EXTRA2 varchar(250), ARCHIVE char(1), OUTSIDE varchar(40), HIDE char(1))", "INVOICE", conTI);
                    RecreateTable("CREATE TABLE TEMPTABLE (INVOICE bigint NOT NULL, TRANS bigint NOT NULL)", "INVTRANS", conTI);
                    conTI.ExecuteNonQuery("ALTER TABLE INVTRANS ADD CONSTRAINT INVTRANS_PK PRIMARY KEY (INVOICE, TRANS)");
                    // NEXTID is rebuilt with the CUSTOMTEMPLATEVALUE and AUDIT counters, added
                    // earlier in this step, kept at the end of the column list.
                    RecreateTable("CREATE TABLE TEMPTABLE (ACTEXP bigint, ADDRESS bigint, ASSIGN bigint, INVOICE bigint, PAYMENT bigint, CLIENT bigint, EMPLOYEE bigint, ESTEXP bigint, [GROUP] bigint, NOTES bigint, OVERTIME bigint, PHONE bigint, PROJECT bigint, RATE bigint, RATEASS bigint, REGION bigint, REPORT bigint, SECURITY bigint, TASK bigint, TRANS bigint, IMPEXPREC bigint, CUSTOM bigint, CUSTOMTEMPLATE bigint, WORKFLOW bigint, CURRENCY bigint, TIMATT bigint, CUSTOMTEMPLATEVALUE bigint, AUDIT bigint)", "NEXTID", conTI);
                    RecreateTable("CREATE TABLE TEMPTABLE (ID bigint PRIMARY KEY, LINKID bigint, LINKTYPE char(1), NOTE varchar(255), [DATE] datetime)", "NOTES", conTI);
                    RecreateTable("CREATE TABLE TEMPTABLE (ID bigint PRIMARY KEY, NAME varchar(50), PRORATE float, AFTER float, BEFORE float, [DESC] varchar(250), ARCHIVE char(1), OUTSIDE varchar(40), HIDE char(1))", "OVERTIME", conTI);
                    RecreateTable("CREATE TABLE TEMPTABLE (ID bigint PRIMARY KEY, INVOICE bigint, AMOUNT float, [DATE] datetime, CHECKNO varchar(50))", "PAYMENT", conTI);
                    RecreateTable("CREATE TABLE TEMPTABLE (ID bigint PRIMARY KEY, LINKID bigint, LINKTYPE char(1), NUMBER varchar(20), [DESC] varchar(250), DISPLAY char(1))", "PHONE", conTI);
                    RecreateTable("CREATE TABLE TEMPTABLE (TRACKBY char(1), NEWPROJECT char(1), SHORTNAME char(1), ASSIGN char(1), [GLOBAL] char(1), APPROVE char(1), IMPEXP char(1), ITEEMP varchar(20), ITEEMPS varchar(20), ITETEA varchar(20), ITETEAS varchar(20), ITETAS varchar(20), ITETASS varchar(20), ITEPRO varchar(20), ITEPROS varchar(20), ITECLI varchar(20), ITECLIS varchar(20), ITEREC varchar(20), ITERECS varchar(20), ITEEXP varchar(20), ITEEXPS varchar(20), ITEREG varchar(20), ITEREGS varchar(20), ITERAT varchar(20), ITERATS varchar(20), ITEVAT varchar(20), ITEVATCOL1 varchar(20), ITEVATCOL2 varchar(20), STAEST varchar(20), STAQUO varchar(20), STAACT varchar(20), STAREJ varchar(20), STATER varchar(20), STAFIN varchar(20), BBYFIX varchar(20), BBYACT varchar(20), BBYEST varchar(20), APPSEC char(1), APPEXP char(1), SMTPSERVER varchar(255), SMTPPORT int, AUDLEVEL int, MPSURL varchar(250), MPSUSERID varchar(250), MPSPASSWORD varchar(250), MPSAUTHENTICATION int)", "PREFS", conTI);
                    RecreateTable("CREATE TABLE TEMPTABLE (ID bigint PRIMARY KEY, CLIENT bigint, NAME varchar(250), LEADER bigint, [DESC] varchar(250), STATUS char(1), [GROUP] bigint, START datetime, [END] datetime, BILL char(1), COST float, TARGET int, LINK char(1), LINKPATH varchar(700), ARCHIVE char(1), OUTSIDE varchar(40), HIDE char(1), INTEGRATE varchar(1000))", "PROJECT", conTI);
                    RecreateTable("CREATE TABLE TEMPTABLE (ID bigint PRIMARY KEY, NAME varchar(50), AMOUNT float, [DESC] varchar(250), PERIOD char(1), ARCHIVE char(1), OUTSIDE varchar(40), HIDE char(1))", "RATE", conTI);
                    RecreateTable("CREATE TABLE TEMPTABLE (RATE bigint NOT NULL, OVERTIME bigint NOT NULL)", "RATEASS", conTI);
                    conTI.ExecuteNonQuery("ALTER TABLE RATEASS ADD CONSTRAINT RATEASS_PK PRIMARY KEY (RATE, OVERTIME)");
                    RecreateTable("CREATE TABLE TEMPTABLE (ID bigint, NAME varchar(50), [DESC] varchar(250), LABOR float, GOODS float, ARCHIVE char(1), OUTSIDE varchar(40), HIDE char(1))", "REGION", conTI);
                    RecreateTable("CREATE TABLE TEMPTABLE (ID uniqueidentifier PRIMARY KEY, EMPLOYEE bigint, LASACC datetime)", "SESSION", conTI);
                    RecreateTable("CREATE TABLE TEMPTABLE (ID uniqueidentifier PRIMARY KEY, EMPLOYEE bigint, MANAGER bigint, STATUS char(1), TITLE varchar(100), [DESC] varchar(250))", "SHEET", conTI);
                    conTI.ExecuteNonQuery("CREATE TABLE TEMPTABLE (ID bigint PRIMARY KEY, [GROUP] bigint, LEADER bigint, NAME varchar(250), [DESC] varchar(250), [GLOBAL] char(1), PRORATE float, EFFDATE datetime, TARGET int, ARCHIVE char(1), OUTSIDE varchar(40), HIDE char(1), INTEGRATE varchar(1000))");
                    // TASK is copied by hand instead of through RecreateTable because the new
                    // LEADER column sits in the middle of the row. The SELECT supplies 0 at that
                    // position so the remaining columns still line up.
                    conTI.ExecuteNonQuery("INSERT INTO TEMPTABLE SELECT ID, [GROUP], 0, NAME, [DESC], [GLOBAL], PRORATE, EFFDATE, TARGET, ARCHIVE, OUTSIDE, HIDE, INTEGRATE FROM TASK");
                    conTI.ExecuteNonQuery("DROP TABLE TASK");
                    conTI.ExecuteNonQuery("EXECUTE sp_rename 'TEMPTABLE', 'TASK'");
                    RecreateTable("CREATE TABLE TEMPTABLE (ID uniqueidentifier PRIMARY KEY, SHEET uniqueidentifier, PROJECT bigint, EMPLOYEE bigint, [GROUP] bigint, [DATE] datetime, PURORD varchar(50), INVNUM varchar(50), AMOUNT float, MARKUP float, FIXED float, TAX1 float, TAX2 float, [DESC] varchar(250), REQREI char(1), BILLABLE char(1))", "TEMPACTEXP", conTI);
                    CreateTempActExpIndexes(conTI);
                    RecreateTable("CREATE TABLE TEMPTABLE (ID uniqueidentifier PRIMARY KEY, SHEET uniqueidentifier, PROJECT bigint, TASK bigint, EMPLOYEE bigint, [DATE] datetime, START char(4), STOP char(4), TOTAL float, OTCOSTID bigint, OTRATEID bigint, [DESC] varchar(255))", "TEMPTRANS", conTI);
                    CreateTempTransIndexes(conTI);
                    RecreateTable("CREATE TABLE TEMPTABLE (ID bigint PRIMARY KEY, NAME varchar(100), [DESC] varchar(250), ARCHIVE char(1), OUTSIDE varchar(40), HIDE char(1))", "TIMATT", conTI);
                    RecreateTable("CREATE TABLE TEMPTABLE (TIMATT bigint NOT NULL, TASK bigint NOT NULL, ACCAMOUNT float, ACCUNIT char(1), MAXAMOUNT float, MAXUNIT char(1), WORAMOUNT float, WORUNIT char(1), TYPE char(1))", "TIMATTACC", conTI);
                    conTI.ExecuteNonQuery("ALTER TABLE TIMATTACC ADD CONSTRAINT TIMATTACC_PK PRIMARY KEY(TIMATT, TASK)");
                    RecreateTable("CREATE TABLE TEMPTABLE (ID bigint PRIMARY KEY, PROJECT bigint, TASK bigint, EMPLOYEE bigint, [GROUP] bigint, [DATE] datetime, START char(4), STOP char(4), TOTAL float, [DESC] varchar(255), BILLABLE char(1), BILLED char(1), APPROVED char(1), EMPRATE float, EMPCOST float, PRORATE float, OTCOST float, OTRATE float, RATEID bigint, COSTID bigint, OTCOSTID bigint, OTRATEID bigint, ERROR char(1), WASLINKED char(1), OUTSIDE varchar(40), INTEGRATE varchar(1000))", "TRANS", conTI);
                    CreateTransIndexes(conTI);
                    RecreateTable("CREATE TABLE TEMPTABLE (ID bigint PRIMARY KEY, NAME varchar(100), TYPE char(1), [DESC] varchar(250), ARCHIVE char(1), OUTSIDE varchar(40), HIDE char(1))", "WORKFLOW", conTI);
                    RecreateTable("CREATE TABLE TEMPTABLE (WORKFLOW bigint NOT NULL, EMPLOYEE bigint NOT NULL, [ORDER] int)", "WORKFLOWMANAGER", conTI);
                    conTI.ExecuteNonQuery("ALTER TABLE WORKFLOWMANAGER ADD CONSTRAINT WORKFLOWMANAGER_PK PRIMARY KEY (WORKFLOW, EMPLOYEE)");
                    // The security and custom-field conversions run after every table rebuild, so
                    // their inserts go into the bigint tables. CreateNewSecurityForV9 writes to
                    // [GROUP] and EMPLOYEE, both rebuilt just above.
                    CreateNewSecurityForV9(conTI);
                    CreateNewCustomFieldsForV9(conTI);

                    //Reporting views
                    conTI.ExecuteNonQuery(CTIResource.GetString("IDS_PRIVOTIA_VIEW_APPROVED_TIME", CONSTANTS.RESOURCE_DBSTRINGS));
                    // These reporting views, starting with the previous statement, are created
                    // from SQL text held in the DB strings resource. The 12.0 step drops three of
                    // them and recreates them from the _V12 variants.
                    conTI.ExecuteNonQuery(CTIResource.GetString("IDS_PRIVOTIA_VIEW_ALL_TIME", CONSTANTS.RESOURCE_DBSTRINGS));
                    conTI.ExecuteNonQuery(CTIResource.GetString("IDS_PRIVOTIA_VIEW_APPROVED_TIME_WITH_CUSTOM", CONSTANTS.RESOURCE_DBSTRINGS));
                    conTI.ExecuteNonQuery(CTIResource.GetString("IDS_PRIVOTIA_VIEW_BUDGETED_COSTS", CONSTANTS.RESOURCE_DBSTRINGS));
                    conTI.ExecuteNonQuery(CTIResource.GetString("IDS_PRIVOTIA_VIEW_EXPENSES", CONSTANTS.RESOURCE_DBSTRINGS));
                    // This VERSION row sets REPREFRESH to 'F', so finishing 9.0 alone does not
                    // trigger a report rebuild in Initialize.
                    conTI.ExecuteNonQuery("INSERT INTO VERSION VALUES (9, 'Upgrade to 9.00 successful', 'F')");
                    conTI.CommitTransaction();
                }
                catch (Exception xError)
                {
                    HandleUpgradeException("9.0", conTI, xError);
                }
            }

            //Version 10.0
            if (!CheckDBVersion(10, conTI))
            {
                try
                {
                    conTI.BeginTransaction();
                    conTI.ExecuteNonQuery("CREATE TABLE TEMPTABLE (ID bigint PRIMARY KEY, PROJECT bigint, [GROUP] bigint, [DATE] datetime, AMOUNT float, [DESC] varchar(250), OUTSIDE varchar(40))");
                    // ESTEXP gets a DATE column between GROUP and AMOUNT. Every existing estimate
                    // is stamped with the upgrade time through a literal in the SELECT.
                    sbSql.Append("INSERT INTO TEMPTABLE SELECT ID,PROJECT,[GROUP],'", DateTime.Now);
                    sbSql.Append("',AMOUNT,[DESC],OUTSIDE FROM ESTEXP");
                    conTI.ExecuteNonQuery(sbSql);
                    sbSql.Clear();
                    conTI.ExecuteNonQuery("DROP TABLE ESTEXP");
                    conTI.ExecuteNonQuery("EXECUTE sp_rename 'TEMPTABLE', 'ESTEXP'");
                    conTI.ExecuteNonQuery("ALTER TABLE PREFS ADD APPDISALL char(1)");
                    conTI.ExecuteNonQuery("UPDATE PREFS SET APPDISALL='T'");
                    conTI.ExecuteNonQuery("CREATE TABLE TEMPTABLE (ID bigint PRIMARY KEY, CLIENT bigint, NAME varchar(250), LEADER bigint, [DESC] varchar(250), STATUS char(1), [GROUP] bigint, START datetime, [END] datetime, BILL char(1), COST float, ACTASSONLY char(1), RESENTRY char(1), TARGET int, LINK char(1), LINKPATH varchar(700), ARCHIVE char(1), OUTSIDE varchar(40), HIDE char(1), INTEGRATE varchar(1000))");
                    // PROJECT gains ACTASSONLY and RESENTRY, both 'F' for existing projects,
                    // placed mid-row through literals in the SELECT.
                    conTI.ExecuteNonQuery("INSERT INTO TEMPTABLE SELECT ID, CLIENT, NAME, LEADER, [DESC], STATUS, [GROUP], START, [END], BILL, COST, 'F', 'F', TARGET, LINK, LINKPATH, ARCHIVE, OUTSIDE, HIDE, INTEGRATE FROM PROJECT");
                    conTI.ExecuteNonQuery("DROP TABLE PROJECT");
                    conTI.ExecuteNonQuery("EXECUTE sp_rename 'TEMPTABLE', 'PROJECT'");
                    conTI.ExecuteNonQuery("CREATE TABLE TEMPTABLE (ID bigint PRIMARY KEY, PROJECT bigint, TEMPLATE bigint, EMPLOYEE bigint, NAME varchar(100), TYPE char(1), [DESC] varchar(250), ARCHIVE char(1), OUTSIDE varchar(40), HIDE char(1))");
                    // Existing workflows get PROJECT 0, TEMPLATE -1 and EMPLOYEE 0. Existing
                    // sheets get WORKFLOW 0 in the SHEET rebuild that follows.
                    conTI.ExecuteNonQuery("INSERT INTO TEMPTABLE SELECT ID, 0, -1, 0, NAME, TYPE, [DESC], ARCHIVE, OUTSIDE, HIDE FROM WORKFLOW");
                    conTI.ExecuteNonQuery("DROP TABLE WORKFLOW");
                    conTI.ExecuteNonQuery("EXECUTE sp_rename 'TEMPTABLE', 'WORKFLOW'");
                    conTI.ExecuteNonQuery("CREATE TABLE WORKFLOWEMPLOYEE (WORKFLOW bigint, EMPLOYEE bigint, CONSTRAINT WORKFLOWEMPLOYEE_PK PRIMARY KEY (WORKFLOW, EMPLOYEE))");
                    conTI.ExecuteNonQuery("CREATE TABLE TEMPTABLE (ID uniqueidentifier PRIMARY KEY, EMPLOYEE bigint, MANAGER bigint, WORKFLOW bigint, STATUS char(1), TITLE varchar(100), [DESC] varchar(250))");
                    conTI.ExecuteNonQuery("INSERT INTO TEMPTABLE SELECT ID, EMPLOYEE, MANAGER, 0, STATUS, TITLE, [DESC] FROM SHEET");
                    conTI.ExecuteNonQuery("DROP TABLE SHEET");
                    conTI.ExecuteNonQuery("EXECUTE sp_rename 'TEMPTABLE', 'SHEET'");
                    // SESSION gains ORIGIN and ERROR, set to '' and 0 for the sessions already
                    // stored.
                    conTI.ExecuteNonQuery("ALTER TABLE SESSION ADD ORIGIN varchar(50), ERROR int");
                    conTI.ExecuteNonQuery("UPDATE SESSION SET ORIGIN='',ERROR=0");

                    //Strip trailing null characters from the passwords
                    CNorleraDataReader rdrPasswords = conTI.ExecuteReader("SELECT ID,PASSWORD FROM EMPLOYEE WHERE ID>=100");
                    while (rdrPasswords.Read())
                    {
                        string sPassword = rdrPasswords.GetString("PASSWORD");
                        char[] acPassword = sPassword.ToCharArray();
                        int iLast;
                        // The scan walks back from the last character to the first one that is not
                        // NUL. iLast ends at that index, or at -1 when the password is empty or
                        // all NULs. For example, 'ab' followed by two NULs stops at index 1, and
                        // Substring(0, 2) keeps 'ab'; an all-NUL value becomes the empty string.
                        for (iLast = acPassword.Length - 1; iLast >= 0; iLast--)
                        {
                            if (acPassword[iLast] != '\0')
                            {
                                break;
                            }
                        }
                        sPassword = sPassword.Substring(0, iLast + 1);
                        // Every selected employee gets an UPDATE even when nothing was stripped.
                        // The batch runs after the reader closes.
                        sbSql.Append("UPDATE EMPLOYEE SET PASSWORD='", sPassword);
                        sbSql.Append("' WHERE ID=", (long)rdrPasswords.GetID("ID"));
                        sbSql.Append(";");
                    }
                    rdrPasswords.Close();
                    conTI.ExecuteNonQuery(sbSql);
                    sbSql.Clear();

                    conTI.ExecuteNonQuery("UPDATE SECURITY SET [NAME]='Estimated <XS>' WHERE [ID]=107");
                    conTI.ExecuteNonQuery("UPDATE SECURITY SET [NAME]='Security Groups' WHERE [ID]=117");
                    conTI.ExecuteNonQuery("UPDATE SECURITY SET NAME='Track-IT light - Target Information' WHERE ID=128");
                    // REGION's ID is made NOT NULL first, because a primary key cannot be added
                    // over a nullable column. The 9.0 rebuild had declared it without a key.
                    conTI.ExecuteNonQuery("ALTER TABLE [REGION] ALTER COLUMN [ID] bigint NOT NULL");
                    conTI.ExecuteNonQuery("ALTER TABLE [REGION] ADD CONSTRAINT PK_REGION PRIMARY KEY ([ID])");
                    // Security item 120 gets ACCESS 14, replacing the 30 it was created with in
                    // 9.0.
                    conTI.ExecuteNonQuery("UPDATE [SECURITY] SET [ACCESS]=14 WHERE [ID]=120");
                    conTI.ExecuteNonQuery("INSERT INTO VERSION VALUES (10, 'Upgrade to 10.00 successful', 'F')");
                    conTI.CommitTransaction();
                }
                catch (Exception xError)
                {
                    HandleUpgradeException("10.0", conTI, xError);
                }
            }

            //Version 11.0
            if (!CheckDBVersion(11, conTI))
            {
                try
                {
                    conTI.BeginTransaction();
                    conTI.ExecuteNonQuery("DROP TABLE ASSCACHE");
                    conTI.ExecuteNonQuery("CREATE TABLE TEMPTABLE (ID bigint PRIMARY KEY, NAME varchar(50), AMOUNT float, [DESC] varchar(250), ARCHIVE char(1), OUTSIDE varchar(40), HIDE char(1))");
                    // RATE is rebuilt without its PERIOD column by copying only the columns that
                    // remain.
                    conTI.ExecuteNonQuery("INSERT INTO TEMPTABLE SELECT ID,NAME,AMOUNT,[DESC],ARCHIVE,OUTSIDE,HIDE FROM RATE");
                    conTI.ExecuteNonQuery("DROP TABLE RATE");
                    conTI.ExecuteNonQuery("EXECUTE sp_rename 'TEMPTABLE', 'RATE'");
                    // Security item 10005 and its permissions are removed, then the ID is reused
                    // for 'Backup Audit Trail', granted only to group 96. Its former name moves to
                    // item 105.
                    conTI.ExecuteNonQuery("DELETE FROM SECURITY WHERE ID=10005");
                    conTI.ExecuteNonQuery("DELETE FROM PERMISSION WHERE SECURITY=10005");
                    conTI.ExecuteNonQuery("UPDATE SECURITY SET NAME='Custom Field Templates' WHERE ID=105");
                    conTI.ExecuteNonQuery("UPDATE SECURITY SET NAME='QuickBooks Link' WHERE ID=10012");
                    conTI.ExecuteNonQuery("UPDATE [GROUP] SET [DESC]='Internal Security Group - can not be modified or deleted.' WHERE ID=95 OR ID=96 OR ID=97 OR ID=98 OR ID=99");
                    conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (10005, 'Backup Audit Trail', 'M', 1)");
                    conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 10005, 1)");
                    // TASK loses EFFDATE in place. AUDIT is then dropped and recreated with text
                    // TYPE and LINKID columns, so existing audit rows are discarded.
                    conTI.ExecuteNonQuery("ALTER TABLE TASK DROP COLUMN EFFDATE");
                    conTI.ExecuteNonQuery("DROP TABLE AUDIT");
                    conTI.ExecuteNonQuery("CREATE TABLE AUDIT (ID bigint PRIMARY KEY, [DATE] datetime, EMPID bigint, EMPNAME varchar(200), TYPE varchar(50), LINKID varchar(40), ACTION varchar(500), RESERVED varchar(100))");
                    conTI.ExecuteNonQuery("UPDATE RATE SET NAME='[None]' WHERE ID=0");
                    conTI.ExecuteNonQuery("UPDATE ACTEXP SET [DATE]='19000101' WHERE [DATE]<='18991231'");
                    // Employees with security 0 move to group 95. CreateNewSecurityForV9 placed
                    // 'N' software employees at 0.
                    conTI.ExecuteNonQuery("UPDATE EMPLOYEE SET SECURITY=95 WHERE SECURITY=0");

                    //Reporting views
                    conTI.ExecuteNonQuery(CTIResource.GetString("IDS_PRIVOTIA_VIEW_DOVREP_BUDGET", CONSTANTS.RESOURCE_DBSTRINGS));
                    conTI.ExecuteNonQuery(CTIResource.GetString("IDS_PRIVOTIA_VIEW_DOVREP_BUDGET_AND_ACTUALS", CONSTANTS.RESOURCE_DBSTRINGS));
                    conTI.ExecuteNonQuery(CTIResource.GetString("IDS_PRIVOTIA_VIEW_DOVREP_DOVREP_ESTEXPENSES", CONSTANTS.RESOURCE_DBSTRINGS));
                    conTI.ExecuteNonQuery(CTIResource.GetString("IDS_PRIVOTIA_VIEW_DOVREP_EXPENSES", CONSTANTS.RESOURCE_DBSTRINGS));
                    conTI.ExecuteNonQuery(CTIResource.GetString("IDS_PRIVOTIA_VIEW_DOVREP_INVOICE", CONSTANTS.RESOURCE_DBSTRINGS));
                    conTI.ExecuteNonQuery(CTIResource.GetString("IDS_PRIVOTIA_VIEW_DOVREP_LIST_CLIENT", CONSTANTS.RESOURCE_DBSTRINGS));
                    conTI.ExecuteNonQuery(CTIResource.GetString("IDS_PRIVOTIA_VIEW_DOVREP_LIST_CURRENCY", CONSTANTS.RESOURCE_DBSTRINGS));
                    conTI.ExecuteNonQuery(CTIResource.GetString("IDS_PRIVOTIA_VIEW_DOVREP_LIST_EMPLOYEE", CONSTANTS.RESOURCE_DBSTRINGS));
                    conTI.ExecuteNonQuery(CTIResource.GetString("IDS_PRIVOTIA_VIEW_DOVREP_LIST_GROUP", CONSTANTS.RESOURCE_DBSTRINGS));
                    conTI.ExecuteNonQuery(CTIResource.GetString("IDS_PRIVOTIA_VIEW_DOVREP_LIST_OVERTIME", CONSTANTS.RESOURCE_DBSTRINGS));
                    conTI.ExecuteNonQuery(CTIResource.GetString("IDS_PRIVOTIA_VIEW_DOVREP_LIST_PROJECT", CONSTANTS.RESOURCE_DBSTRINGS));
                    conTI.ExecuteNonQuery(CTIResource.GetString("IDS_PRIVOTIA_VIEW_DOVREP_LIST_RATE", CONSTANTS.RESOURCE_DBSTRINGS));
                    conTI.ExecuteNonQuery(CTIResource.GetString("IDS_PRIVOTIA_VIEW_DOVREP_LIST_REGION", CONSTANTS.RESOURCE_DBSTRINGS));
                    conTI.ExecuteNonQuery(CTIResource.GetString("IDS_PRIVOTIA_VIEW_DOVREP_LIST_SHEET", CONSTANTS.RESOURCE_DBSTRINGS));
                    conTI.ExecuteNonQuery(CTIResource.GetString("IDS_PRIVOTIA_VIEW_DOVREP_LIST_TASK", CONSTANTS.RESOURCE_DBSTRINGS));
                    conTI.ExecuteNonQuery(CTIResource.GetString("IDS_PRIVOTIA_VIEW_DOVREP_LIST_TIMATT", CONSTANTS.RESOURCE_DBSTRINGS));
                    conTI.ExecuteNonQuery(CTIResource.GetString("IDS_PRIVOTIA_VIEW_DOVREP_REPORT_TITLE", CONSTANTS.RESOURCE_DBSTRINGS));
                    conTI.ExecuteNonQuery(CTIResource.GetString("IDS_PRIVOTIA_VIEW_DOVREP_TEMP_TRANS", CONSTANTS.RESOURCE_DBSTRINGS));
                    conTI.ExecuteNonQuery(CTIResource.GetString("IDS_PRIVOTIA_VIEW_DOVREP_TIME_AND_COSTS", CONSTANTS.RESOURCE_DBSTRINGS));
                    // This VERSION row carries REPREFRESH='T', so the next Initialize rebuilds the
                    // reports and their group permissions.
                    conTI.ExecuteNonQuery("INSERT INTO VERSION VALUES (11, 'Upgrade to 11.0 successful', 'T')");
                    conTI.CommitTransaction();
                }
                catch (Exception xError)
                {
                    HandleUpgradeException("11.0", conTI, xError);
                }
            }

            //Version 12.0
            if (!CheckDBVersion(12, conTI))
            {
                // Billable defaults are added at three levels, PREFS, PROJECT and ASSIGN, all set
                // to 'T' for existing data.
                conTI.BeginTransaction();
                conTI.ExecuteNonQuery("ALTER TABLE PREFS ADD TRABILLABLE char(1), EXPBILLABLE char(1)");
                conTI.ExecuteNonQuery("UPDATE PREFS SET TRABILLABLE='T', EXPBILLABLE='T'");
                conTI.ExecuteNonQuery("CREATE TABLE TEMPTABLE (ID bigint PRIMARY KEY, CLIENT bigint, NAME varchar(250), LEADER bigint, [DESC] varchar(250), STATUS char(1), [GROUP] bigint, START datetime, [END] datetime, BILL char(1), COST float, ACTASSONLY char(1), RESENTRY char(1), TRABILLABLE char(1), EXPBILLABLE char(1), TARGET int, LINK char(1), LINKPATH varchar(700), ARCHIVE char(1), OUTSIDE varchar(40), HIDE char(1), INTEGRATE varchar(1000))");
                conTI.ExecuteNonQuery("INSERT INTO TEMPTABLE SELECT ID, CLIENT, NAME, LEADER, [DESC], STATUS, [GROUP], START, [END], BILL, COST, ACTASSONLY, RESENTRY, 'T', 'T', TARGET, LINK, LINKPATH, ARCHIVE, OUTSIDE, HIDE, INTEGRATE FROM PROJECT");
                conTI.ExecuteNonQuery("DROP TABLE PROJECT");
                conTI.ExecuteNonQuery("EXECUTE sp_rename 'TEMPTABLE', 'PROJECT'");
                conTI.ExecuteNonQuery("CREATE TABLE TEMPTABLE (ID bigint PRIMARY KEY, PROJECT bigint, TASK bigint, [GROUP] bigint, GPAR bigint, EMPLOYEE bigint, EST char(1), HOURS float, ADJHOURS float, TRABILLABLE char(1), EMPRATE float, EMPCOST float, PRORATE float, TARGET int, RATEID bigint, COSTID bigint, HIDE char(1), ETC float, START datetime, FINISH datetime, WBS varchar(50))");
                conTI.ExecuteNonQuery("INSERT INTO TEMPTABLE SELECT ID, PROJECT, TASK, [GROUP], GPAR, EMPLOYEE, EST, HOURS, ADJHOURS, 'T', EMPRATE, EMPCOST, PRORATE, TARGET, RATEID, COSTID, HIDE, ETC, START, FINISH, WBS FROM ASSIGN");
                conTI.ExecuteNonQuery("DROP TABLE ASSIGN");
                conTI.ExecuteNonQuery("EXECUTE sp_rename 'TEMPTABLE', 'ASSIGN'");
                // Each of the three views is dropped before being recreated from its _V12
                // resource, because CREATE VIEW fails when a view of that name already exists.
                conTI.ExecuteNonQuery("DROP VIEW PRIVOTIA_VIEW_APPROVED_TIME");
                conTI.ExecuteNonQuery(CTIResource.GetString("IDS_PRIVOTIA_VIEW_APPROVED_TIME_V12", CONSTANTS.RESOURCE_DBSTRINGS));
                conTI.ExecuteNonQuery("DROP VIEW PRIVOTIA_VIEW_ALL_TIME");
                conTI.ExecuteNonQuery(CTIResource.GetString("IDS_PRIVOTIA_VIEW_ALL_TIME_V12", CONSTANTS.RESOURCE_DBSTRINGS));
                conTI.ExecuteNonQuery("DROP VIEW PRIVOTIA_VIEW_APPROVED_TIME_WITH_CUSTOM");
                conTI.ExecuteNonQuery(CTIResource.GetString("IDS_PRIVOTIA_VIEW_APPROVED_TIME_WITH_CUSTOM_V12", CONSTANTS.RESOURCE_DBSTRINGS));

                //Estimates to complete are now stored as hours
                conTI.ExecuteNonQuery("UPDATE ASSIGN SET ETC=-1 WHERE ETC=0");
                // Together with the ETC=0 update just above, this runs in a set order. Rows with
                // ETC 0 become -1, rows with a negative budget (HOURS + ADJHOURS) also become -1,
                // and rows whose ETC exceeds the budget become 0. The two formulas below skip 0
                // and -1, so these rows keep those marker values; for example, budget 40 with ETC
                // 50 ends as 0.
                conTI.ExecuteNonQuery("UPDATE ASSIGN SET ETC=-1 WHERE HOURS + ADJHOURS < 0");
                conTI.ExecuteNonQuery("UPDATE ASSIGN SET ETC=0 WHERE HOURS + ADJHOURS < ETC AND ETC<>0 AND ETC<>-1");
                // For assignments with no time in TRANS or TEMPTRANS, ETC becomes (1 - ETC/B) * B
                // with B = HOURS + ADJHOURS, which equals B - ETC. For example, budget 40 and an
                // old ETC of 10 give 30.
                conTI.ExecuteNonQuery("UPDATE ASSIGN SET ETC=(1-ETC/(HOURS+ADJHOURS))*(HOURS+ADJHOURS) WHERE ETC<>0 AND ETC<>-1 AND (SELECT COUNT(ID) FROM TRANS WHERE TRANS.PROJECT=ASSIGN.PROJECT AND TRANS.TASK=ASSIGN.TASK AND TRANS.EMPLOYEE=ASSIGN.EMPLOYEE) = 0 AND (SELECT COUNT(PROJECT) FROM TEMPTRANS WHERE TEMPTRANS.PROJECT=ASSIGN.PROJECT AND TEMPTRANS.TASK=ASSIGN.TASK AND TEMPTRANS.EMPLOYEE=ASSIGN.EMPLOYEE) = 0");
                CStringBuilderSQL sbTotalHours = new CStringBuilderSQL();
                CStringBuilderSQL sbEtcUpdate = new CStringBuilderSQL();
                // Total hours are the summed TOTAL from TRANS and TEMPTRANS for the same project,
                // task and employee. ISNULL turns a missing sum into 0. The fragment is pasted
                // twice into the update built next.
                sbTotalHours.Append("(ISNULL((SELECT SUM(TRANS.TOTAL) FROM TRANS WHERE TRANS.PROJECT=ASSIGN.PROJECT AND TRANS.TASK=ASSIGN.TASK AND TRANS.EMPLOYEE=ASSIGN.EMPLOYEE),0) + ISNULL((SELECT SUM(TEMPTRANS.TOTAL) FROM TEMPTRANS WHERE TEMPTRANS.PROJECT=ASSIGN.PROJECT AND TEMPTRANS.TASK=ASSIGN.TASK AND TEMPTRANS.EMPLOYEE=ASSIGN.EMPLOYEE),0))");
                sbEtcUpdate.Append("UPDATE ASSIGN SET ETC=(");
                sbEtcUpdate.Append(sbTotalHours.ToString());
                sbEtcUpdate.Append("/ (ETC/(HOURS+ADJHOURS))) - ");
                sbEtcUpdate.Append(sbTotalHours.ToString());
                sbEtcUpdate.Append(" WHERE ETC<>0 AND ETC<>-1 AND ((SELECT COUNT(ID) FROM TRANS WHERE TRANS.PROJECT=ASSIGN.PROJECT AND TRANS.TASK=ASSIGN.TASK AND TRANS.EMPLOYEE=ASSIGN.EMPLOYEE) > 0 OR (SELECT COUNT(PROJECT) FROM TEMPTRANS WHERE TEMPTRANS.PROJECT=ASSIGN.PROJECT AND TEMPTRANS.TASK=ASSIGN.TASK AND TEMPTRANS.EMPLOYEE=ASSIGN.EMPLOYEE) > 0)");
                // For assignments that do have time, ETC becomes T / (ETC / B) - T, where T is the
                // total hours. For example, B 40, old ETC 10 (ratio 0.25) and T 5 give 5 / 0.25 -
                // 5 = 15. The two formula updates use complementary count conditions, so each
                // remaining row is converted once.
                conTI.ExecuteNonQuery(sbEtcUpdate);

                conTI.ExecuteNonQuery("UPDATE SECURITY SET NAME='Add Time Entry' WHERE ID = 10007");
                conTI.ExecuteNonQuery("UPDATE SECURITY SET NAME='Quick Assign' WHERE ID = 10008");
                conTI.ExecuteNonQuery("UPDATE SECURITY SET NAME='Update <E> Properties' WHERE ID = 10009");
                // Another 'T' row, so a database that reaches 12.0 rebuilds its reports on the
                // next Initialize, which checks for this same version number.
                conTI.ExecuteNonQuery("INSERT INTO VERSION VALUES (12, 'Upgrade to 12.0 successful', 'T')");
                conTI.CommitTransaction();
            }

            //Disconnect
            conTI.Close();

			// Returns an empty string; callers learn the outcome from whether an exception was
			// thrown.
			return "";
		}

        internal static void CreateActExpIndexes(CNorleraConnection conTI)
        {
            // Creates the four ACTEXP lookup indexes. It runs after ACTEXP is created or rebuilt,
            // because dropping the old table removed them, and the fixed names mean it can run
            // only once per table.
            conTI.ExecuteNonQuery("CREATE INDEX IDX_ACTEXP_PROJECT ON ACTEXP(PROJECT)");
            conTI.ExecuteNonQuery("CREATE INDEX IDX_ACTEXP_EMPLOYEE ON ACTEXP(EMPLOYEE)");
            conTI.ExecuteNonQuery("CREATE INDEX IDX_ACTEXP_GROUP ON ACTEXP([GROUP])");
            conTI.ExecuteNonQuery("CREATE INDEX IDX_ACTEXP_DATE ON ACTEXP([DATE])");
        }

        internal static void CreateAssignIndexes(CNorleraConnection conTI)
        {
            // Indexes ASSIGN on project, task, group, GPAR and employee. It is called after the
            // 8.0 rebuild and again after the 9.0 bigint rebuild.
            conTI.ExecuteNonQuery("CREATE INDEX IDX_ASSIGN_PROJECT ON ASSIGN(PROJECT)");
            conTI.ExecuteNonQuery("CREATE INDEX IDX_ASSIGN_TASK ON ASSIGN(TASK)");
            conTI.ExecuteNonQuery("CREATE INDEX IDX_ASSIGN_GROUP ON ASSIGN([GROUP])");
            conTI.ExecuteNonQuery("CREATE INDEX IDX_ASSIGN_GPAR ON ASSIGN(GPAR)");
            conTI.ExecuteNonQuery("CREATE INDEX IDX_ASSIGN_EMPLOYEE ON ASSIGN(EMPLOYEE)");
        }

        internal static void CreateTempActExpIndexes(CNorleraConnection conTI)
        {
            // TEMPACTEXP is indexed on its SHEET link column as well as project, employee, group
            // and date.
            conTI.ExecuteNonQuery("CREATE INDEX IDX_TEMPACTEXP_SHEET ON TEMPACTEXP(SHEET)");
            conTI.ExecuteNonQuery("CREATE INDEX IDX_TEMPACTEXP_PROJECT ON TEMPACTEXP(PROJECT)");
            conTI.ExecuteNonQuery("CREATE INDEX IDX_TEMPACTEXP_EMPLOYEE ON TEMPACTEXP(EMPLOYEE)");
            conTI.ExecuteNonQuery("CREATE INDEX IDX_TEMPACTEXP_GROUP ON TEMPACTEXP([GROUP])");
            conTI.ExecuteNonQuery("CREATE INDEX IDX_TEMPACTEXP_DATE ON TEMPACTEXP([DATE])");
        }

        internal static void CreateTempTransIndexes(CNorleraConnection conTI)
        {
            // Mirrors the TEMPACTEXP set for staged time entries, including the SHEET column.
            conTI.ExecuteNonQuery("CREATE INDEX IDX_TEMPTRANS_PROJECT ON TEMPTRANS(PROJECT)");
            conTI.ExecuteNonQuery("CREATE INDEX IDX_TEMPTRANS_TASK ON TEMPTRANS(TASK)");
            conTI.ExecuteNonQuery("CREATE INDEX IDX_TEMPTRANS_EMPLOYEE ON TEMPTRANS(EMPLOYEE)");
            conTI.ExecuteNonQuery("CREATE INDEX IDX_TEMPTRANS_DATE ON TEMPTRANS([DATE])");
            conTI.ExecuteNonQuery("CREATE INDEX IDX_TEMPTRANS_SHEET ON TEMPTRANS(SHEET)");
        }

        internal static void CreateTransIndexes(CNorleraConnection conTI)
        {
            // TRANS gets project, task, employee and date indexes, rebuilt after each table
            // rebuild.
            conTI.ExecuteNonQuery("CREATE INDEX IDX_TRANS_PROJECT ON TRANS(PROJECT)");
            conTI.ExecuteNonQuery("CREATE INDEX IDX_TRANS_TASK ON TRANS(TASK)");
            conTI.ExecuteNonQuery("CREATE INDEX IDX_TRANS_EMPLOYEE ON TRANS(EMPLOYEE)");
            conTI.ExecuteNonQuery("CREATE INDEX IDX_TRANS_DATE ON TRANS([DATE])");
        }

        /// <summary>
        /// Handles exceptions from the database upgrade process.
        /// </summary>
        /// <param name="sVersion">The version that the exception was thrown upgrading to.</param>
        /// <param name="conTI">The connection with the exception.</param>
        /// <param name="xError">The system error occurrted.</param>
        internal static void HandleUpgradeException(
            string sVersion, 
            CNorleraConnection conTI, 
            Exception xError)
        {
            //Automatically roll back any transaction causing grief
            if (conTI.Transaction != null) 
            {
                // A rollback happens only when a transaction is open, so a failure raised before
                // BeginTransaction just closes the connection.
                conTI.RollbackTransaction();
            }
            conTI.Close();
            // The step's version and the underlying error text become the first and second format
            // arguments of IDS_DB_UPGRADE_ERROR. The original exception is not attached to the one
            // thrown.
            string sMessage = string.Format(CTIResource.GetString("IDS_DB_UPGRADE_ERROR"), sVersion, xError.Message);

            throw new CTIAPIException(sMessage);
        }

        /// <summary>
        /// Re-creates a table with a new definition, copying all of its rows.
        /// </summary>
        /// <param name="sCreateString">The sql creating the new definition as TEMPTABLE.</param>
        /// <param name="sFromTable">The table to re-create.</param>
        /// <param name="conTI">Connection to the database.</param>
        internal static void RecreateTable(string sCreateString, string sFromTable, CNorleraConnection conTI)
        {
            // The bracketed name is used wherever the name is an identifier, so reserved words
            // such as GROUP work; sp_rename receives the plain name as a string. Preconditions:
            // sCreateString must create a table named TEMPTABLE, no TEMPTABLE may exist yet, and
            // its columns must match the source in order and count, because the copy uses SELECT
            // *.
            string sBracketedTable = "[" + sFromTable + "]";
            CStringBuilderSQL sbSql = new CStringBuilderSQL();

            conTI.ExecuteNonQuery(sCreateString);
            sbSql.Append("INSERT INTO TEMPTABLE SELECT * FROM ", sBracketedTable);
            conTI.ExecuteNonQuery(sbSql);
            sbSql.Clear();
            sbSql.Append("DROP TABLE ", sBracketedTable);
            // Dropping the source also drops its indexes and constraints, which the callers add
            // back afterwards.
            conTI.ExecuteNonQuery(sbSql);
            sbSql.Clear();
            sbSql.Append("EXECUTE sp_rename 'TEMPTABLE', '", sFromTable);
            sbSql.Append("'");
            conTI.ExecuteNonQuery(sbSql);
        }

		internal static string EncryptString(string sString)
		{
			// Each character is shifted up by a repeating five-value offset table. For example,
			// 'AB' becomes 'H' (65 + 7) and 'M' (66 + 11), and the sixth character reuses the
			// first offset. An empty input returns at once.
			string sEncrypted = "";
			int i;
			int iLength = sString.Length;
			int iIncrement = 0;
			int[] aIncrements = new int[] {7,11,6,17,13};
            
			if (sString == "")
			{
				return sEncrypted;
			}

			//Legacy encoding of older clients - still needed when upgrading old databases.
            for (i=0;i<iLength;i++)
			{
				sEncrypted = sEncrypted + (char)(sString[i] + aIncrements[iIncrement]);

				iIncrement++;
				// The index cycles through 0 to 4, so the offsets repeat every five characters.
				if (iIncrement == 5)
				{
					iIncrement=0;
				}
			}
			return sEncrypted;
		}

		internal static string DecryptString(string sString)
		{
			string sDecrypted = "";
			int i;
			int iIncrement = 0;
			int[] aIncrements = new int[] {7,11,6,17,13};

			if (sString == "")
			{
				return sDecrypted;
			}
			
			// Decoding works on the bytes of the string in the default encoding (code page 0), not
			// on its chars, and subtracts the same cycling offsets. For single-byte text this
			// reverses EncryptString; for example 'H' (72) minus 7 gives 'A'.
			System.Text.Encoding DefaultEncoding = System.Text.Encoding.GetEncoding(0);
			byte[] abBytes = DefaultEncoding.GetBytes(sString);
			int iLength = sString.Length;
			// The loop counts to the string's length and reads the byte array with the same index,
			// pairing each char position with the byte at that position.
			for (i=0;i<iLength;i++)
			{
				sDecrypted = sDecrypted + (char)(abBytes[i] - aIncrements[iIncrement]);

				iIncrement++;
				if (iIncrement == 5)
				{
					iIncrement = 0;
				}
			}

			return sDecrypted;			
		}

        /// <summary>
        /// Replaces the old security tables with the security groups and permissions of version 9.
        /// </summary>
        /// <param name="conTI">Connection to the database.</param>
        internal static void CreateNewSecurityForV9(CNorleraConnection conTI)
        {
            // The old SECURITY table is replaced by SECURITY (items) and PERMISSION (group, item,
            // access). Items get fixed IDs: 100 to 132 as type 'V' and 10000 to 10012 as type 'M'.
            // Report permissions later share PERMISSION.SECURITY with these IDs, using 20000 and
            // above.
            conTI.ExecuteNonQuery("DROP TABLE SECURITY");
            conTI.ExecuteNonQuery("CREATE TABLE SECURITY (ID bigint PRIMARY KEY, NAME varchar(100), TYPE char(1), ACCESS bigint)");
            conTI.ExecuteNonQuery("CREATE TABLE PERMISSION ([GROUP] bigint NOT NULL, SECURITY bigint NOT NULL, ACCESS bigint)");
            conTI.ExecuteNonQuery("ALTER TABLE PERMISSION ADD CONSTRAINT PERMISSION_PK PRIMARY KEY ([GROUP], SECURITY)");

            //Views
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (100, 'Actual <XS>', 'V', 14)");
            // The fourth value of each item row is its ACCESS. The PERMISSION rows below give each
            // group its own ACCESS per item, which can differ from the item's; for example, group
            // 98 holds 16 on item 106.
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (101, 'Assignments', 'V', 30)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (102, '<CS>', 'V', 14)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (103, 'Reports Explorer', 'V', 14)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (104, 'Currencies', 'V', 14)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (105, 'CustomTemplate', 'V', 14)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (106, '<ES>', 'V', 30)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (107, 'Estimates <XS>', 'V', 14)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (108, '<TGS>', 'V', 30)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (109, '<PGS>', 'V', 14)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (110, '<EGS>', 'V', 14)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (111, '<X> Categories', 'V', 14)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (112, '<IS>', 'V', 14)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (113, 'Overtime <RS>', 'V', 14)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (114, '<PS>', 'V', 30)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (115, '<RS>', 'V', 14)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (116, '<NS>', 'V', 14)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (117, 'Security', 'V', 14)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (118, '<TS>', 'V', 30)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (119, 'Time and Attendance', 'V', 14)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (120, 'Timesheets', 'V', 30)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (121, 'Workflow', 'V', 14)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (122, 'Track-IT light/web - Estimates', 'V', 6)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (123, 'Track-IT light - Calendar', 'V', 10)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (124, 'Track-IT light/web - Timer', 'V', 6)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (125, 'Track-IT light/web - Timesheet', 'V', 14)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (126, 'Track-IT light/web - Actual <XS>', 'V', 14)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (127, 'Track-IT light/web - Bulk Time', 'V', 14)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (128, 'Track-IT light/web - Edit Levels', 'V', 6)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (129, '<P> Timesheet', 'V', 30)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (130, 'Approval', 'V', 6)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (131, 'Gantt', 'V', 6)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (132, '<P> Budget', 'V', 6)");

            //Menus
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (10000, 'Import/Export Tool', 'M', 1)");
            // Every menu item carries ACCESS 1, and the groups' menu permissions below use 1 as
            // well.
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (10001, 'Import Recovery', 'M', 1)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (10002, 'Database Options', 'M', 1)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (10003, 'Broadcast Message', 'M', 1)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (10004, 'MS Project Link', 'M', 1)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (10005, 'Custom Field Templates', 'M', 1)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (10006, 'Track-IT pro Assistant', 'M', 1)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (10007, 'Bulk Workloads - Add Time Entry', 'M', 1)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (10008, 'Bulk Workloads - Quick Assign', 'M', 1)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (10009, 'Bulk Workloads - Update <E> Properties', 'M', 1)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (10010, 'Reports Security', 'M', 1)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (10011, 'Approval Override', 'M', 1)");
            conTI.ExecuteNonQuery("INSERT INTO SECURITY VALUES (10012, 'Quickbooks Link', 'M', 1)");

            //Internal security groups
            conTI.ExecuteNonQuery("INSERT INTO [GROUP] VALUES (95, 'S', 'Timesheet Entry Tools', 'Internal Security Group do not delete.', 0, '20030101', 'F', '', 'F')");
            // Together with the previous line, the five internal groups 95 to 99 go into [GROUP].
            // Their positional values match the nine columns of that table as rebuilt earlier in
            // the 9.0 step, and the 11.0 step later rewrites their descriptions.
            conTI.ExecuteNonQuery("INSERT INTO [GROUP] VALUES (96, 'S', 'Administrator', 'Internal Security Group do not delete.', 0, '20030101', 'F', '', 'F')");
            conTI.ExecuteNonQuery("INSERT INTO [GROUP] VALUES (97, 'S', 'Manager', 'Internal Security Group do not delete.', 0, '20030101', 'F', '', 'F')");
            conTI.ExecuteNonQuery("INSERT INTO [GROUP] VALUES (98, 'S', 'Group Leader', 'Internal Security Group do not delete.', 0, '20030101', 'F', '', 'F')");
            conTI.ExecuteNonQuery("INSERT INTO [GROUP] VALUES (99, 'S', 'Auditor', 'Internal Security Group do not delete.', 0, '20030101', 'F', '', 'F')");

            //Administrator
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 100, 14)");
            // Group 96 gets a row for every view and menu item created above. Initialize also uses
            // 96 as the group that receives every report.
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 101, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 102, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 103, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 104, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 105, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 106, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 107, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 108, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 109, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 110, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 111, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 112, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 113, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 114, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 115, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 116, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 117, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 118, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 119, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 120, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 121, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 122, 6)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 123, 10)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 124, 6)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 125, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 126, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 127, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 128, 6)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 129, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 130, 6)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 131, 6)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 132, 6)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 10000, 1)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 10001, 1)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 10002, 1)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 10003, 1)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 10004, 1)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 10005, 1)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 10006, 1)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 10007, 1)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 10008, 1)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 10009, 1)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 10010, 1)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 10011, 1)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (96, 10012, 1)");

            //Manager
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 100, 14)");
            // Group 97 gets most views, with 108 at 30 instead of 14, and six of the menus. It
            // gets no rows for items 106, 113, 115, 117, 119 and 121.
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 101, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 102, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 103, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 104, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 105, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 107, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 108, 30)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 109, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 110, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 111, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 112, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 114, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 116, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 118, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 120, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 122, 6)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 123, 10)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 124, 6)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 125, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 126, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 127, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 128, 6)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 129, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 130, 6)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 131, 6)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 132, 6)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 10003, 1)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 10004, 1)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 10007, 1)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 10008, 1)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 10011, 1)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (97, 10012, 1)");

            //Group Leader
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (98, 100, 14)");
            // Group 98 gets a narrower set of items, several at 30 and item 106 at 16, plus menus
            // 10003, 10007 and 10008.
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (98, 101, 30)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (98, 106, 16)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (98, 107, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (98, 108, 30)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (98, 109, 30)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (98, 114, 30)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (98, 118, 30)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (98, 120, 30)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (98, 122, 6)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (98, 123, 10)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (98, 124, 6)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (98, 125, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (98, 126, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (98, 127, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (98, 128, 6)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (98, 129, 30)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (98, 130, 6)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (98, 10003, 1)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (98, 10007, 1)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (98, 10008, 1)");

            //Auditor
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (99, 103, 2)");

            //Timesheet Entry Tools
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (95, 122, 6)");
            // Together with the previous line, group 95 receives only items 122 to 128.
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (95, 123, 10)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (95, 124, 6)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (95, 125, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (95, 126, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (95, 127, 14)");
            conTI.ExecuteNonQuery("INSERT INTO PERMISSION VALUES (95, 128, 6)");

            //Move the employees into the new groups
            conTI.ExecuteNonQuery("UPDATE EMPLOYEE SET SECURITY=95 WHERE SOFTWARE='T'");
            // Employees are placed by software code first: 'T' goes to group 95 (previous line)
            // and 'N' to 0. Then 'P' and 'B' employees whose old SECURITY was 100, 101, 102 or 103
            // move to groups 96, 97, 98 or 99 respectively; for example, a 'B' employee with
            // security 101 ends in group 97. Any other employee keeps its old value.
            conTI.ExecuteNonQuery("UPDATE EMPLOYEE SET SECURITY=0 WHERE SOFTWARE='N'");
            conTI.ExecuteNonQuery("UPDATE EMPLOYEE SET SECURITY=96 WHERE SECURITY=100 AND (SOFTWARE='P' OR SOFTWARE='B')");
            conTI.ExecuteNonQuery("UPDATE EMPLOYEE SET SECURITY=97 WHERE SECURITY=101 AND (SOFTWARE='P' OR SOFTWARE='B')");
            conTI.ExecuteNonQuery("UPDATE EMPLOYEE SET SECURITY=98 WHERE SECURITY=102 AND (SOFTWARE='P' OR SOFTWARE='B')");
            conTI.ExecuteNonQuery("UPDATE EMPLOYEE SET SECURITY=99 WHERE SECURITY=103 AND (SOFTWARE='P' OR SOFTWARE='B')");
        }

        /// <summary>
        /// Converts the custom fields and their templates to the version 9 tables.
        /// </summary>
        /// <param name="conTI">Connection to the database.</param>
        internal static void CreateNewCustomFieldsForV9(CNorleraConnection conTI)
        {
            CStringBuilderSQL sbSql = new CStringBuilderSQL();

            //Custom templates
            conTI.ExecuteNonQuery("CREATE TABLE TEMPTABLE (ID bigint PRIMARY KEY, LINKTYPE char(1), TYPE char(1), NAME varchar(50), REQUIRED char(1), [DESC] varchar(250), HIDE char(1))");
            // Templates are converted into TEMPTABLE with the new layout. Resetting the counter to
            // 100 makes the new template IDs start there, and each old template's VALUE moves into
            // CUSTOMTEMPLATEVALUE as a default ('T') value.
            conTI.ExecuteNonQuery("UPDATE NEXTID SET CUSTOMTEMPLATE=100");
            conTI.ExecuteNonQuery("CREATE TABLE CUSTOMTEMPLATEASSIGN (CUSTOMTEMPLATE bigint NOT NULL, LINKID bigint NOT NULL)");
            conTI.ExecuteNonQuery("ALTER TABLE CUSTOMTEMPLATEASSIGN ADD CONSTRAINT CUSTOMTEMPLATEASSIGN_PK PRIMARY KEY (CUSTOMTEMPLATE, LINKID)");
            conTI.ExecuteNonQuery("CREATE TABLE CUSTOMTEMPLATEVALUE (ID bigint PRIMARY KEY, CUSTOMTEMPLATE bigint, [VALUE] varchar(250), [DEFAULT] char(1))");

            // Each old template row gets a fresh ID from GetNextID, which runs inside the open
            // upgrade transaction. The new row gets type 'A', REQUIRED 'F', an empty description
            // and HIDE 'F'. The statements for all rows are batched and run once after the loop.
            CNorleraDataSet dsTemplates = conTI.ExecuteDataSet("SELECT LINKTYPE,NAME,[VALUE] FROM CUSTOMTEMPLATE");
            while (dsTemplates.Read())
            {
                // With the counter at 100, the first template becomes 100. Its value row takes the
                // next CUSTOMTEMPLATEVALUE ID, also 100, since that counter was seeded to 100
                // earlier in the 9.0 step.
                TRACKIT_ID idTemplate = GetNextID("CUSTOMTEMPLATE", conTI);
                sbSql.Append("INSERT INTO TEMPTABLE VALUES (", (long)idTemplate);
                sbSql.Append(",'", dsTemplates.GetString("LINKTYPE"));
                sbSql.Append("','A','", dsTemplates.GetString("NAME"));
                sbSql.Append("','F','','F'); ");
                sbSql.Append("INSERT INTO CUSTOMTEMPLATEVALUE VALUES (", (long)GetNextID("CUSTOMTEMPLATEVALUE", conTI));
                sbSql.Append(",", (long)idTemplate);
                sbSql.Append(",'", dsTemplates.GetString("VALUE"));
                sbSql.Append("','T');");
            }
            if (sbSql.Length > 0)
            {
                conTI.ExecuteNonQuery(sbSql);
                sbSql.Clear();
            }
            // The old table is replaced only after its rows were read, and the rename gives the
            // converted templates the original name.
            conTI.ExecuteNonQuery("DROP TABLE CUSTOMTEMPLATE");
            conTI.ExecuteNonQuery("EXECUTE sp_rename 'TEMPTABLE', 'CUSTOMTEMPLATE'");

            //Templates for custom fields that had none
            dsTemplates = conTI.ExecuteDataSet("SELECT LINKTYPE,NAME FROM CUSTOM WHERE CUSTOM.NAME NOT IN (SELECT NAME FROM CUSTOMTEMPLATE WHERE LINKTYPE=CUSTOM.LINKTYPE) GROUP BY LINKTYPE, NAME UNION SELECT 'M' AS LINKTYPE,NAME FROM TEMPCUSTOM,TEMPTRANS WHERE TEMPCUSTOM.ID=TEMPTRANS.ID AND TEMPCUSTOM.NAME NOT IN (SELECT NAME FROM CUSTOMTEMPLATE WHERE LINKTYPE='M') GROUP BY NAME UNION SELECT 'X' AS LINKTYPE, NAME FROM TEMPCUSTOM,TEMPACTEXP WHERE TEMPCUSTOM.ID=TEMPACTEXP.ID AND TEMPCUSTOM.NAME NOT IN (SELECT NAME FROM CUSTOMTEMPLATE WHERE LINKTYPE='X') GROUP BY NAME");
            // The query above collects custom field names that have no template yet: names in
            // CUSTOM per link type, staged names attached to TEMPTRANS rows as type 'M' and staged
            // names attached to TEMPACTEXP rows as type 'X'. The new CUSTOMTEMPLATE already holds
            // the converted templates, so only missing names get one, with the same default flags.
            while (dsTemplates.Read())
            {
                sbSql.Append("INSERT INTO CUSTOMTEMPLATE VALUES (", (long)GetNextID("CUSTOMTEMPLATE", conTI));
                sbSql.Append(",'", dsTemplates.GetString("LINKTYPE"));
                sbSql.Append("','A','", dsTemplates.GetString("NAME"));
                sbSql.Append("','F','','F');");
            }
            if (sbSql.Length > 0)
            {
                conTI.ExecuteNonQuery(sbSql);
                sbSql.Clear();
            }

            //Custom values
            conTI.ExecuteNonQuery("CREATE TABLE TEMPTABLE (ID bigint PRIMARY KEY, LINKID bigint, CUSTOMTEMPLATE bigint)");
            // CUSTOM is rebuilt to link a record (LINKID) to a template instead of storing a name
            // and value. The values move into CUSTOMVALUE, keyed by custom ID and value, and the
            // custom counter restarts at 100.
            conTI.ExecuteNonQuery("CREATE TABLE CUSTOMVALUE (CUSTOM bigint NOT NULL, [VALUE] varchar(250) NOT NULL)");
            conTI.ExecuteNonQuery("ALTER TABLE CUSTOMVALUE ADD CONSTRAINT CUSTOMVALUE_PK PRIMARY KEY (CUSTOM, [VALUE])");
            conTI.ExecuteNonQuery("UPDATE NEXTID SET CUSTOM=100");

            CNorleraDataSet dsCustom = conTI.ExecuteDataSet("SELECT CUSTOM.LINKID, CUSTOM.VALUE, CUSTOMTEMPLATE.ID AS CUSTOMTEMPLATEID FROM CUSTOM,CUSTOMTEMPLATE WHERE CUSTOM.NAME=CUSTOMTEMPLATE.NAME AND CUSTOM.LINKTYPE=CUSTOMTEMPLATE.LINKTYPE");
            // Each old custom value that matches a template by name and link type gets a new ID.
            // Unlike the other loops, each row's two inserts run immediately instead of in one
            // batch. Rows without a matching template are not selected by the join.
            while (dsCustom.Read())
            {
                TRACKIT_ID idCustom = GetNextID("CUSTOM", conTI);
                sbSql.Append("INSERT INTO TEMPTABLE VALUES (", (long)idCustom);
                sbSql.Append(",", dsCustom.GetInt("LINKID"));
                sbSql.Append(",", (long)dsCustom.GetID("CUSTOMTEMPLATEID"));
                sbSql.Append(");  INSERT INTO CUSTOMVALUE VALUES (", (long)idCustom);
                sbSql.Append(",'", dsCustom.GetString("VALUE"));
                sbSql.Append("');");
                conTI.ExecuteNonQuery(sbSql);
                sbSql.Clear();
            }
            conTI.ExecuteNonQuery("DROP TABLE CUSTOM");
            conTI.ExecuteNonQuery("EXECUTE sp_rename 'TEMPTABLE', 'CUSTOM'");

            //Temporary custom values
            conTI.ExecuteNonQuery("CREATE TABLE TEMPTABLE (ID uniqueidentifier PRIMARY KEY, LINKID uniqueidentifier, CUSTOMTEMPLATE bigint)");
            conTI.ExecuteNonQuery("CREATE TABLE TEMPCUSTOMVALUE (TEMPCUSTOM uniqueidentifier NOT NULL, [VALUE] varchar(250) NOT NULL)");
            conTI.ExecuteNonQuery("ALTER TABLE TEMPCUSTOMVALUE ADD CONSTRAINT TEMPCUSTOMVALUE_PK PRIMARY KEY (TEMPCUSTOM, [VALUE])");

            CNorleraDataSet dsTempCustom = conTI.ExecuteDataSet("SELECT TEMPCUSTOM.VALUE, TEMPCUSTOM.ID AS TEMPCUSTOMID, CUSTOMTEMPLATE.ID AS CUSTOMTEMPLATEID FROM TEMPCUSTOM,TEMPTRANS,CUSTOMTEMPLATE WHERE TEMPCUSTOM.ID=TEMPTRANS.ID AND TEMPCUSTOM.NAME=CUSTOMTEMPLATE.NAME AND CUSTOMTEMPLATE.LINKTYPE='M' UNION SELECT TEMPCUSTOM.VALUE, TEMPCUSTOM.ID AS TEMPCUSTOMID, CUSTOMTEMPLATE.ID AS CUSTOMTEMPLATEID FROM TEMPCUSTOM,TEMPACTEXP,CUSTOMTEMPLATE WHERE TEMPCUSTOM.ID=TEMPACTEXP.ID AND TEMPCUSTOM.NAME=CUSTOMTEMPLATE.NAME AND CUSTOMTEMPLATE.LINKTYPE='X'");
            // Staged values are matched to templates by name, through TEMPTRANS as type 'M' and
            // TEMPACTEXP as type 'X'. Each match gets a new GUID, and LINKID keeps the old
            // TEMPCUSTOM ID, which equals the ID of the staged entry it belonged to.
            while (dsTempCustom.Read())
            {
                Guid gTempCustom = Guid.NewGuid();
                sbSql.Append("INSERT INTO TEMPTABLE VALUES ('", gTempCustom);
                sbSql.Append("','", dsTempCustom.GetGuid("TEMPCUSTOMID"));
                sbSql.Append("',", (long)dsTempCustom.GetID("CUSTOMTEMPLATEID"));
                sbSql.Append("); INSERT INTO TEMPCUSTOMVALUE VALUES ('", gTempCustom);
                sbSql.Append("','", dsTempCustom.GetString("VALUE"));
                sbSql.Append("');");
            }
            if (sbSql.Length > 0)
            {
                conTI.ExecuteNonQuery(sbSql);
                sbSql.Clear();
            }
            // The old TEMPCUSTOM is dropped only after all its rows were read into the batch.
            conTI.ExecuteNonQuery("DROP TABLE TEMPCUSTOM");
            conTI.ExecuteNonQuery("EXECUTE sp_rename 'TEMPTABLE', 'TEMPCUSTOM'");
        }

        /// <summary>
        /// Gets the next ID for the specified table and increments the counter.
        /// </summary>
        /// <param name="sTable">The table (NEXTID column) to get the next ID for.</param>
        /// <param name="conTI">Connection to the database.</param>
        /// <returns>The next ID.</returns>
        public static TRACKIT_ID GetNextID(string sTable, CNorleraConnection conTI)
        {
            // Closing brackets in the name are doubled so the name stays inside its [ ]
            // delimiters. A null name stays null and produces empty brackets.
            string sColumn = sTable == null ? null : sTable.Replace("]", "]]");
            // The batch increments the counter and then reads it back minus one, so the caller
            // gets the value from before the increment. For example, with NEXTID.CUSTOM at 100 the
            // column becomes 101 and 100 is returned. The command joins the connection's current
            // transaction, so IDs issued during an upgrade step roll back with it.
            string sSql = "UPDATE NEXTID SET [" + sColumn + "]=(SELECT [" + sColumn + "]+1) FROM NEXTID; SELECT [" + sColumn + "]-1 FROM NEXTID; ";

            CNorleraCommand cmdNextID = new CNorleraCommand(sSql, conTI, conTI.Transaction);
            long lNextID = cmdNextID.ExecuteScalarLong();

            return (TRACKIT_ID)lNextID;
        }

        /// <summary>
        /// Checks if the database is at the specified version level.
        /// </summary>
        /// <param name="dVersion">The database version to check for.</param>
        /// <param name="conTI">Connection to the database to check.</param>
        /// <returns>True if the database is at the specified version, false if not.</returns>
        public static bool CheckDBVersion(double dVersion, CNorleraConnection conTI)
        {
            CStringBuilderSQL sbCheckDatabaseVersion = new CStringBuilderSQL();
            // VERSION serves as a list of applied steps, one row per step, so this asks whether
            // the row for exactly dVersion exists.
            sbCheckDatabaseVersion.Append("SELECT VERSION FROM VERSION WHERE VERSION=", dVersion);

            double dCurrentVersion = conTI.ExecuteScalarDouble(sbCheckDatabaseVersion);

            // True only when the returned value equals dVersion. No ordering comparison is made,
            // so a database at a later step still needs its own row for each earlier number.
            return dCurrentVersion == dVersion;
        }

        /// <summary>
        /// Checks if the demo is expired.
        /// </summary>
        /// <param name="iRemainingDays">The number of remaining of days if the demo is expired.</param>
        /// <param name="conTI">Connection to the database to check.</param>
        /// <returns>True if the database is expired, false if not.</returns>
        internal static bool IsDemoExpired(out int iRemainingDays, CNorleraConnection conTI)
		{
			string sRegKey;
			string sShouldBeRegKey;
			string sNameCol;
			double dDateCol;
			bool bDBCorrupted = false;

			// There are four outcomes. No DBSETUP row counts as expired. A key that fails the
			// position check either starts a trial, when the 8.0 values are still present, or is
			// judged by the stored trial start. A key that passes defers to CheckUsersKey.
			// iRemainingDays is set only while a trial is running.
			iRemainingDays = 0;

            CStringBuilderSQL sbSql = new CStringBuilderSQL();
            // ISNULL replaces NULL columns with '0' so the reads below always get a value; COL4 is
            // read back as a double.
            sbSql.Append("SELECT ISNULL(COL1, '0') AS COL1, ISNULL(COL2, '0') AS COL2, ");
            sbSql.Append("ISNULL(COL3, '0') AS COL3, ISNULL(COL4, '0') AS COL4, ");
            sbSql.Append("ISNULL(COL5, '0') AS COL5, "); 
            sbSql.Append(" ISNULL(COL6, '0') AS COL6 FROM DBSETUP");
            CNorleraDataReader rdrDb = conTI.ExecuteReader(sbSql);

			//Data not filled in properly.
			if (!rdrDb.Read()) 
			{
				rdrDb.Close();
				return true;
			}

			// COL2 holds the registration key written by Register, and COL5 holds the 50-character
			// companion string from WriteRegisteredKey. COL3 and COL4 hold the trial start in two
			// encodings.
			sRegKey = rdrDb.GetString("COL2");
			sShouldBeRegKey = rdrDb.GetString("COL5");

			sNameCol = rdrDb.GetString("COL3");
			dDateCol = rdrDb.GetDouble("COL4");
			rdrDb.Close();

			//Check name col and date col
			if (sNameCol == "LAMWUOQJLSNE" && dDateCol == 16489.5645) 
			{
				// The flag is set when COL3 and COL4 still equal the pair the 8.0 step inserts,
				// meaning no trial start has been stamped yet. It does not by itself mean expired.
				bDBCorrupted = true;
			}
			
			//If the registration key is wrong, or no registration key
			//checking weeks configured
			if (sRegKey[5] != sShouldBeRegKey[6] ||
				sRegKey[6] != sShouldBeRegKey[15] ||
				sRegKey[7] != sShouldBeRegKey[22] ||
				sRegKey[8] != sShouldBeRegKey[37])
			{
				// Reaching here means key characters 5 to 8 did not equal COL5 characters 6, 15,
				// 22 and 37, where WriteRegisteredKey places them. A database still holding the
				// 8.0 values starts its trial below, and any other goes to the stored-start check.
				if (bDBCorrupted)
				{
					//Refresh Database always has today's date
					//Note: Store four times the date on the refresh

					DateTime dtNow = DateTime.Now;

					//This should exclude hours/minutes/seconds/milliseconds
					dtNow = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day);

					// The trial start is stamped as today. COL3 gets month, day and year as four
					// letters each through IntToBase25, twelve letters in all, and COL4 gets
					// today's OLE Automation date times four. The method then reports not expired
					// without setting the remaining days.
					sNameCol = IntToBase25(dtNow.Month);	//This should extend limits to 9999 now
					sNameCol = sNameCol + IntToBase25(dtNow.Day);	//since we are using all four on both columns
					sNameCol = sNameCol + IntToBase25(dtNow.Year);
					// For example, a day whose OA date is 40000 is stored as 160000; FromOADate
					// followed by ToOADate gives back the same number.
					dtNow = DateTime.FromOADate(dtNow.ToOADate() * 4);
					dDateCol = dtNow.ToOADate();

                    sbSql.Clear();
                    sbSql.Append("UPDATE DBSETUP SET COL3='", sNameCol);
                    sbSql.Append("',COL4=", dDateCol);
                    conTI.ExecuteNonQuery(sbSql);

					return false;
				}
				else
				{
					//Should be a valid trial until configured
					//must be within 30 days from date string (this doesn't allow rolling back)

					DateTime dtDemoStart;
					DateTime dtDateCompare;
					DateTime dtNow;
					DateTime dtDemoEnd;
					TimeSpan tspExpireLeft;

					// COL3 is split into month (letters 0 to 3), day (4 to 7) and year (8 to 11),
					// the order the stamping branch wrote them.
					int iYear = Base25ToInt(sNameCol.Substring(8,4));
					int iMonth = Base25ToInt(sNameCol.Substring(0,4));
					int iDay = Base25ToInt(sNameCol.Substring(4,4));

					dtDemoStart = new DateTime(iYear, iMonth, iDay);
					// COL4 divided by four must fall on the same day, so changing only one of the
					// two columns makes the trial count as expired.
					dtDateCompare = DateTime.FromOADate(dDateCol / 4);
					dtDateCompare = new DateTime(dtDateCompare.Year, dtDateCompare.Month, dtDateCompare.Day);

					//If the date stamps don't match
					if (dtDemoStart != dtDateCompare)
					{
						return true;
					}

					dtNow = DateTime.Now;
					//Check calc on refresh database - Protects against calendar rolling back
					if (dtNow < dtDemoStart)
					{
						// A clock set earlier than the trial start counts as expired.
						return true;
					}

					// The trial lasts 30 days from midnight of the start day. The remaining days
					// are the whole days left plus one: at 10.5 days in, 19.5 days remain,
					// truncated to 19, so 20 is reported. At exactly the start instant the strict
					// comparison fails, and the else branch reports expired.
					dtDemoEnd = dtDemoStart.AddDays(30);
					//Make sure the dates are valid, TimeSpan should be positive.
					if (dtNow > dtDemoStart && dtNow < dtDemoEnd)
					{
						tspExpireLeft = dtDemoEnd - dtNow;
						iRemainingDays = (int)tspExpireLeft.TotalDays + 1;
						return false;
					}
					else 
					{
						return true;
					}
				}
			}
			else
			{
				//Check the users key
				int iUserCount;
				// A key that passes the position check must still pass CheckUsersKey. The user
				// count it returns is discarded here; GetLicensesAvailable reads it again.
				if (CDatabase.CheckUsersKey(sRegKey, out iUserCount))
				{
					//It is good, so no demo, no expired.
					return false;
				}
				else
				{
					return true;
				}
			}
		}

        /// <summary>
        /// Checks the users key.
        /// </summary>
        /// <param name="sRegistrationKey">The customer key.</param>
        /// <param name="iUserCount">The number of users in the license.</param>
        /// <returns>True if users key is correct, false if not.</returns>
        private static bool CheckUsersKey(string sRegistrationKey, out int iUserCount)
		{
			string sRes;

			//This section checks the user key (first 4 characters are after the first dash, two dashes, 4 chars)

			//Array of encryption values
			int [] aEncValues = new int[] {2,8,5,12};
			//           Second check, use different encrypt
			int [] aEncValues2 = new int[] {3, 13, 7, 8};

			//--  First check

			//Take 4 characters
			sRes = sRegistrationKey.Substring(5,2);
			// The user count sits in four letters, two at offset 5 and two at offset 9.
			// UnEncryptBase26 undoes the per-position shift using the first table, and Base25ToInt
			// reads the result as four 4-bit digits.
			sRes = sRes + sRegistrationKey.Substring(9,2);
            //unencrypt
			sRes = UnEncryptBase26(sRes, aEncValues);
            iUserCount = Base25ToInt(sRes);	//Convert to a number

			//--  Second

			//Take 4 chars from second column
			sRes = sRegistrationKey.Substring(14);
			// The check part starts at offset 14; only its first four characters are decoded, with
			// the second shift table. The result must equal three times the user count; for
			// example, a user count of 10 needs the check part to decode to 30.
			sRes = UnEncryptBase26(sRes, aEncValues2);
			int iCompareTo = (int)(iUserCount * 3);

			if (Base25ToInt(sRes) == iCompareTo) 
			{
				//No expire and User key are okay, so we return.
				return true;			//Success
			}

            // On failure the count is reset to 0, which GetLicensesAvailable treats as no licensed
            // users and answers with the trial allowance or nothing.
            iUserCount = 0;
            return false;
		}

        /// <summary>
        /// Converts an integer to Base 25.
        /// </summary>
        /// <param name="iInteger">The integer you want to convert to Base 25.</param>
        /// <returns>The Base 25 integer as a string.</returns>
        private static string IntToBase25(int iInteger)
		{
			//The largest number is 9999 for our base 4 conversion for Base 16
			string sRes="";

			//Convert to Base 16 - First masks out any numbers we are not supposed to see
			//Then shift back so we get it into the range of 0-25
			sRes = sRes + (char)(65 + ((iInteger & 0xF000) >> 12));
			// Each of the four appends, starting with the previous line, turns one 4-bit nibble
			// into a letter from 'A' (0) to 'P' (15), most significant first. Bits above 0xFFFF
			// are masked off. For example, 300 (0x012C) gives 'A', 'B', 'C', 'M', that is "ABCM".
			sRes = sRes + (char)(65 + ((iInteger & 0x0F00) >> 8));
			sRes = sRes + (char)(65 + ((iInteger & 0x00F0) >> 4));
			sRes = sRes + (char)(65 + (iInteger & 0x000F));
			return sRes;
		}

        /// <summary>
        /// Converts an integer from base 25 to a four-bit integer.
        /// </summary>
        /// <param name="sNumber">The string to convert back into an int.</param>
        /// <returns>The base 25 integer as an int.</returns>
        private static int Base25ToInt(string sNumber)
		{
			// Reverses IntToBase25: it subtracts 'A' from each of the first four characters and
			// packs the results back as nibbles, so "ABCM" gives (1 << 8) | (2 << 4) | 12 = 300.
			// Characters after the fourth are ignored, and a character below 'A' wraps around in
			// the byte cast.
			int iConverted = 0;
			byte bByte;

			//Virtually identicle, except shift so we can or it.
			bByte = (byte)(sNumber[0] - 65);
			iConverted = bByte << 12;
			bByte = (byte)(sNumber[1] - 65);
			iConverted |= (bByte << 8);
			bByte = (byte)(sNumber[2] - 65);
			iConverted |= (bByte << 4);
			bByte = (byte)(sNumber[3] - 65);
			iConverted |= bByte;

			return iConverted;
		}

        /// <summary>
        /// Unencrypts a Base 26 integer.
        /// </summary>
        /// <param name="sBase26">The Base26 integer as a string.</param>
        /// <param name="iArray">The array of length 4 of the encryption values.</param>
        /// <returns>The unencrypted number as a ten-bit integer.</returns>
        private static string UnEncryptBase26(string sBase26, int [] iArray)
		{
			int i;
			// Each of the first four characters is shifted by its table value through
			// DetermineSign: down when that stays at or above 'A', otherwise up. For example, with
			// table value 8, 'K' (75) becomes 'C' (67), while 'C' becomes 'K' because 67 - 8 falls
			// below 65.
			string sUnbase = "";

			//Loop through the length
			for (i=0;i<4;i++)
			{
				sUnbase = sUnbase + (char)(sBase26[i] - DetermineSign(iArray[i], sBase26[i]));
			}

			return sUnbase;
		}

        /// <summary>
        /// Determines if we addition or subtraction when encrypting the number.
        /// </summary>
        /// <param name="iAddNumber">The number to add.</param>
        /// <param name="cCharValue">The value of the character at this array offset.</param>
        /// <returns>An int value representing the value to either add or subtract.</returns>
        private static int DetermineSign(int iAddNumber, char cCharValue)
		{
			// Returns the offset negated when subtracting it would take the character below 'A'
			// (65), so the caller's subtraction turns into an addition.
			if ((cCharValue - iAddNumber) < 65) 
			{
				iAddNumber = -iAddNumber;
			}
			return iAddNumber;
		}

        /// <summary>
        /// Determines if we add or subtract, this version not only avoids characters below 65 but also, 
        /// assuming we know what we're trying to get (cCorrectChar) - this determines addition or subtraction
        /// This makes string checking much easier.
        /// </summary>
        /// <param name="iAddNumber">The number to add.</param>
        /// <param name="cCharValue">The value of the character at this array offset.</param>
        /// <param name="cCorrectChar">What we are trying to find out it.</param>
        /// <returns>An int value representing the value to either add or subtract.</returns>
        private static int DetermineSign(int iAddNumber, char cCharValue, char cCorrectChar)
		{
			// After the same below-'A' flip, the sign flips again whenever the result would not be
			// cCorrectChar, so the caller lands on cCorrectChar if either direction reaches it.
			// For example, offset 5 on 'K' (75) with target 'P' (80): 5 is kept first, 75 - 5 = 70
			// is not 'P', so -5 is returned and the caller gets 80.
			if ((cCharValue - iAddNumber) < 65) 
			{
				iAddNumber = - iAddNumber;
			}
			if ((cCharValue - iAddNumber) != cCorrectChar) 
			{
				iAddNumber = -iAddNumber;
			}
			return iAddNumber;
		}

        /// <summary>
        /// Gets the number of licenses in use.
        /// </summary>
        /// <param name="idExcludeFromCount">The ID of the TrackIT linked entity that is being removed and thus should be excluded from the count, 
        /// or the expression INVALID_ID.</param>
        /// <param name="sExcludeType">The LINKTYPE of the TrackIT linked entity that is being removed, 
        /// or the expression LINKTYPE_EMPLOYEE if idExcludeFromCount is equal to INVALID_ID.</param>
        /// <param name="conTI">Connection to the database to check.</param>
        /// <returns>The number of licenses in use.</returns>
        public static int GetLicensesInUse(TRACKIT_ID idExcludeFromCount, string sExcludeType, CNorleraConnection conTI)
        {
            CStringBuilderSQL sbSql = new CStringBuilderSQL();
            // Counts employees whose SOFTWARE differs from CONSTANTS.SOFTWARE_NONE. The ID filter
            // is added only when the excluded entity has the employee link type. For example, with
            // 8 such employees, excluding employee 42 gives 7 if 42 is one of them and 8
            // otherwise.
            sbSql.Append("SELECT (SELECT COUNT(ID) FROM EMPLOYEE WHERE SOFTWARE<>'", CONSTANTS.SOFTWARE_NONE);
            sbSql.Append("'");
            if (sExcludeType == CONSTANTS.LINKTYPE_EMPLOYEE)
            {
                sbSql.Append(" AND ID<>", (long)idExcludeFromCount);
            }
            sbSql.Append(")");
            
            return conTI.ExecuteScalarInt(sbSql);
        }

        /// <summary>
        /// Gets the total number of licenses
        /// </summary>
        /// <param name="conTI">Connection to the database to check.</param>
        /// <returns>The total number of licenses.</returns>
        public static int GetLicensesAvailable(CNorleraConnection conTI)
        {
            //Bug1285, separate expired logic from licenses logic
            CStringBuilderSQL sbSql = new CStringBuilderSQL();
            // Only the key in COL2 affects the count; COL5 is read and then discarded below.
            sbSql.Append("SELECT ISNULL(COL2, '0') AS COL2, ISNULL(COL5, '0') AS COL5 FROM DBSETUP");
            CNorleraDataReader rdrDb = conTI.ExecuteReader(sbSql);
            
            //Data not filled in properly.
            if (!rdrDb.Read())
            {
                rdrDb.Close();
                // No DBSETUP row means no licenses, matching IsDemoExpired, which treats that case
                // as expired.
                return 0;
            }

            string sRegKey = rdrDb.GetString("COL2");
            rdrDb.GetString("COL5");
            rdrDb.Close();

            int iTotalLicenses = 0;
            // The count comes from CheckUsersKey's out value, which it resets to 0 when the key
            // fails, so its boolean result is not needed here.
            CDatabase.CheckUsersKey(sRegKey,out iTotalLicenses);

            if (iTotalLicenses==0)
            {
                int iRemainingDays = 0;
                //Must have an expiration date.
                if (!CDatabase.IsDemoExpired(out iRemainingDays, conTI) && iRemainingDays>0)
                {
                    // Without a valid key, a running trial with at least one day left grants a
                    // fixed 1000 licenses. An expired trial yields 0, and so does a call that has
                    // just stamped a new trial start and left the days at 0.
                    iTotalLicenses = 1000;
                }
            }

            return iTotalLicenses;
        }

        /// <summary>
        /// Checks the current number of licenses against the maximum number of licenses.
        /// </summary>
        /// <param name="idExcludeFromCount">The ID of the TrackIT linked entity that is being removed and thus should be excluded from the count, 
        /// or the expression INVALID_ID.</param>
        /// <param name="sExcludeType">The LINKTYPE of the TrackIT linked entity that is being removed, 
        /// or the expression LINKTYPE_EMPLOYEE if idExcludeFromCount is equal to INVALID_ID.</param>
        /// <param name="conTI">Connection to the database to check.</param>
        /// <returns>True if there is an additional license available, false if not.</returns>
        public static bool HasAdditionalLicense(TRACKIT_ID idExcludeFromCount, string sExcludeType, CNorleraConnection conTI)
        {
            // The comparison is strict: with 10 licenses, 9 employees in use allows one more while
            // 10 do not. Each call rereads DBSETUP and may run IsDemoExpired, which writes to
            // DBSETUP when it stamps a trial start.
            return CDatabase.GetLicensesAvailable(conTI) > CDatabase.GetLicensesInUse(idExcludeFromCount, sExcludeType, conTI);
        }

        /// <summary>
        /// Checks the registration key and if correct, saves it to the database
        /// along with the registered company name.
        /// </summary>
        /// <param name="sCompanyName">Name of the company to register.</param>
        /// <param name="sRegistrationKey">The registration key.</param>
        /// <param name="ciConnInfo">Connection information for the data source.</param>
        /// <returns>An empty string.</returns>
        public static string Register(string sCompanyName,string sRegistrationKey, CConnectionInfo ciConnInfo)
		{
			// Opens its own connection before validating. The key must be at least 18 characters
			// long and pass the company check against sCompanyName and then the user-count check;
			// only then is it written to DBSETUP.
			CNorleraConnection conTI = new CNorleraConnection(ciConnInfo);
			conTI.Open();
			bool bRegGood;

			// 18 characters cover every offset the checks read: CheckCompanyKey reads up to offset
			// 13, and CheckUsersKey decodes four characters starting at offset 14.
			if(sRegistrationKey.Length < 18)
				throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_REGISTRATION_KEY_LENGTH"));
			
			//Check the company key			
			bRegGood = CheckCompanyKey(sCompanyName, sRegistrationKey);
			if (bRegGood)
			{
				string sCustKey = sRegistrationKey;
                int iUserCount = 0;
                // A key that fails the company check never reaches this user check, and iUserCount
                // is not used beyond the validation.
                bRegGood=CheckUsersKey(sCustKey, out iUserCount);
			}
			
			if (bRegGood)
			{
				WriteRegisteredKey(sRegistrationKey,conTI);		//Save registration
			}
			// The connection is closed before the failure is thrown, and an invalid key leaves
			// DBSETUP unchanged because the write happens only for a good key.
			conTI.Close();
			if (!bRegGood)
			{
				throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_REGISTRATION_FAILED"));
			}

            return "";
		}

		internal static bool CheckCompanyKey(string sCompanyKey, string sRegistrationKey)
		{
			// Checks the first five key characters (the synthesized company key) against up to
			// five characters of the company name, then checks five more key characters against
			// them. Failures accumulate in bRegGood instead of returning early.
			bool bRegGood = true, bIsOverwrite=false;
			char cCompare;
			int iNumOverwrite=0;
			string sRes;

			//Analyze the first five digits and put into the string
			string sKeySynthesized = sRegistrationKey.Substring(0,5);		//This is the synthesized company key
			//Get the secret key (Last check is next 14 characters)
			//Note - need to be adjusted for dashes (always 7th char)
			sRes = sRegistrationKey.Substring(7,2);	//Last check is first encrypted first column
			// The check characters come from offsets 7 and 8 and 11 to 13, skipping offsets 9 and
			// 10, which CheckUsersKey reads.
			sRes = sRes + sRegistrationKey.Substring(11,3);	//else, jump encrypted user key and get the number

			//Compatare the synthesized key with what we know of the company key
			//Then determine if we overwrite.
			//This data is encrypted at time of registration to avoid unauthorized reg keys.

			//Overwrite array - (VBMLF)
			char [] aOverwrites = new char[] {'V', 'B', 'M', 'L', 'F'};
			// aOverwrites holds the letter each of the five positions must carry when the company
			// name is too short to reach it. aEncValues is the per-position distance used for
			// uppercase company letters.
			int [] aEncValues = new int[] {5, 3, 10, 7, 13};

			//Check against company key
			int i;
			int iKSLength = sCompanyKey.Length;

			if (iKSLength > 5) 
			{
				// Only the first five characters of the company name are checked. Lowercase
				// letters, digits and spaces fall outside 65 to 90 and count as overwrites.
				iKSLength = 5;
			}

			for (i=0;i<iKSLength;i++)
			{
				//Move the char
				//We can have spaces in the company key, so fool the encryption system.
				cCompare = sKeySynthesized[i];
				// More than two such positions fail the check. For example, 'AB CD' has one and
				// passes this part, while 'a b c' has five and fails.
				if ((sCompanyKey[i] < 65 || sCompanyKey[i] > 90))
				{
					cCompare = aOverwrites[i];
					bIsOverwrite=true;
				}

				//We can have spaces in the key, so we must check.
				if (!bIsOverwrite) 
				{
					// For an uppercase company character, the synthesized character must lie
					// exactly aEncValues[i] above or below it. For example, at position 0 with
					// distance 5, company 'P' is matched by a synthesized 'K' or 'U'.
					cCompare = (char)(cCompare - DetermineSign(aEncValues[i], cCompare, sCompanyKey[i]));
				}

				//If the synthesized key does not equal the company key, registration is false.
				if (cCompare != sCompanyKey[i])
				{
					//Look for overwrite
					if (bIsOverwrite)
					{
						iNumOverwrite++;

						if (iNumOverwrite > 2)
						{
							bRegGood = false;		//too many overwrites
						}
						//Check equivilence with overwrite list
						if (cCompare != aOverwrites[i])
						{
							bRegGood = false;		//given VBMLF and not equal... bad reg
						}

						bIsOverwrite = false;	//Reset
					}
					else 
					{
						bRegGood = false;		//no overwrite and don't equal
					}
				}
			}
			//Check the rest
			for (i=iKSLength;i<5;i++)
			{
				// When the company name has fewer than five characters, each remaining synthesized
				// position must hold the aOverwrites letter for that position, so an empty name
				// requires all five.
				cCompare = sKeySynthesized[i];
				if (cCompare != aOverwrites[i])
				{
					bRegGood = false;
				}
			}

			//if company overwrite check doesn't add up need to rewire it to use the VBMLF
			if (!bRegGood) 
			{
				return false;
			}

			//Reverse the registration

			char [] aSGKeyc = sRes.ToCharArray();
			// Each of the five check characters must then sit exactly one step above or below the
			// synthesized character at the same index, using the target-aware DetermineSign with
			// offset 1. The rebuilt string must equal the synthesized key.
			sRes = "";
			for (i = 0;i<5;i++)
			{
				//Note you must use key synthesized here.
				sRes = sRes + (char)(aSGKeyc[i] - DetermineSign(1, aSGKeyc[i], sKeySynthesized[i]));
			}

			//Check to see if company key check was good
			return sRes == sKeySynthesized;
		}

		internal static void WriteRegisteredKey(string sRegistrationKey, CNorleraConnection conTI)
		{
			//Write the white space and registration to the database.
			int i;
			// Builds a 50-character COL5 string of random letters, with key characters 5, 6, 7 and
			// 8 placed at positions 6, 15, 22 and 37, the positions IsDemoExpired compares. The
			// key itself goes into COL2 unchanged.
			int iNumOutputChars = 50;
			string sColumn3="";
			// The generator is seeded with the clock ticks cast to int. Next(65, 90) excludes its
			// upper bound, so the filler letters run from 'A' to 'Y'.
			Random rNum = new Random((int)DateTime.Now.Ticks);

			for (i=0;i<iNumOutputChars;i++)
			{
				//This section is a hard-coded dependency on a specific format
				if (i == 6) 
				{
					sColumn3 = sColumn3 + sRegistrationKey[5];
				}
				else if (i == 15) 
				{
					sColumn3 = sColumn3 + sRegistrationKey[6];
				}
				else if (i == 22) 
				{
					sColumn3 = sColumn3 + sRegistrationKey[7];
				}
				else if (i == 37)
				{
					sColumn3 = sColumn3 + sRegistrationKey[8];
				}
				else 
				{
					sColumn3 = sColumn3 + (char)rNum.Next(65, 90);
				}
			}

            CStringBuilderSQL sbSql = new CStringBuilderSQL();
            sbSql.Append("UPDATE DBSETUP SET COL2='", sRegistrationKey);
            sbSql.Append("',COL5='", sColumn3);
            sbSql.Append("'");
            // Sets COL2 and COL5 on every DBSETUP row. COL3 and COL4, the trial stamp, stay as
            // they were.
            conTI.ExecuteNonQuery(sbSql);
		}

        /// <summary>
        /// Gets the schema of the specified table, without any rows.
        /// </summary>
        /// <param name="sTable">The table to get the schema for.</param>
        /// <param name="siState">State info holding the connection to use.</param>
        /// <returns>A DataSet holding the empty table.</returns>
        public static DataSet GetTableSchema(string sTable, CStateInfo siState)
        {
            // Closing brackets in the name are doubled so it stays one bracketed identifier. TOP 0
            // returns the column layout without rows, and ExecuteDataSetWithSchema fills that
            // layout into a DataSet.
            string sSafeTable = sTable == null ? sTable : sTable.Replace("]", "]]");

            CStringBuilderSQL sbSql = new CStringBuilderSQL();
            sbSql.Append("SELECT TOP 0 * FROM [", sSafeTable);
            sbSql.Append("]");

            DataSet dsSchema = siState.Connection.ExecuteDataSetWithSchema(sbSql);
            return dsSchema;
        }

        /// <summary>
        /// Gets new record defaults for the specified Table.
        /// </summary>
        /// <param name="sXml">Xml naming the Table to retrieve new record defaults for in its TABLE attribute.</param>
        /// <param name="siState">State info on whose behalf to retrieve new record defaults for.</param>
        /// <returns>An Xml representation of the new record defaults.</returns>
        /// <exception cref="CTIAPIException">If Table does not exist a CTIAPIException is thrown.</exception>
        [WMSupport(Transacted=false,ValidateXml=false)]
        public static string GetNewRecordDefaults(string sXml, CStateInfo siState)
		{
			//-----------------------------------------------
			// Get the information about this Table
			//-----------------------------------------------

			//Break up Xml and write to instance variables
			CNorleraXmlTextReader xtrIn = new CNorleraXmlTextReader(sXml);
			// Reads to the first node of the input and takes its TABLE attribute as the table
			// name. The same name is used for the schema query and as the output element's name.
			xtrIn.Read();

			//Get our Table
			string sTable = xtrIn["TABLE"];
			
			//We want to get the table, but return no rows
			DataSet dsNewTable = CDatabase.GetTableSchema(sTable, siState);
			DataTable dtNewTable = dsNewTable.Tables[0];

			CStringBuilderXML sbXml = new CStringBuilderXML(false);
			sbXml.AppendStartTagNoClose(sTable);
			sbXml.Append(" ");

			// Writes one attribute per column in schema order, named after the column and holding
			// the default CDefaultValues gives for that table, column and .NET type name. For
			// example, columns ID and NAME produce ID="..." NAME="..." with a space after each.
			for (int i = 0; i < dtNewTable.Columns.Count; i++)
			{
				DataColumn dcColumn = dtNewTable.Columns[i];
				//Particulars
				string sColumn = dcColumn.ColumnName;
				string sDataType = dcColumn.DataType.Name;
				sbXml.Append(sColumn);
				sbXml.Append("=\"");
				//Store default new record value.
				sbXml.Append(CDefaultValues.GetDefaultNewRecordValue(sTable, sColumn, sDataType, siState));
				sbXml.Append("\" ");
			}

			// Removes the space left after the last attribute. For a table with no columns it
			// removes the single space written after the tag name instead.
			sbXml.Length = sbXml.Length - 1;
            //Close the start tag.
			sbXml.Append(">");
            
            //Call the main level to add extra info that is not standard to the table.
            //Fill in appropriate attributes
            CDefaultValues.BuildXmlForAdditionalInfo(sTable, sbXml, siState);
           	
			// Whatever BuildXmlForAdditionalInfo appends lands between the closed start tag and
			// this end tag, so the element is never written as self-closing.
			sbXml.AppendEndTag(sTable);

			xtrIn.Close();

			return sbXml.ToString();
		}
	}
}
