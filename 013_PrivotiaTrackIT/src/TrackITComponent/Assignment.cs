/*
 * Builds T-SQL text for a time-tracking database and runs it through TWDatabase: lists of tasks
 * and projects an employee may book time to, overtime choices for an assignment,
 * estimate-to-complete updates, estimate summaries and per-assignment statistics. All working
 * methods are static and share no state, so they can be called in any order. Each builds its SQL
 * by concatenation or CStringBuilderSQL, then either returns the text, executes it for a string or
 * wraps the result in a CDataTable, or reads it through an XML reader into web Labels. Date ranges
 * are formatted as yyyyMMdd strings and compared against the ASSIGN START/FINISH columns and the
 * TRANS/TEMPTRANS DATE columns, with both ends inclusive.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web;
using System.Web.UI.WebControls;
using System.Data;
using System.Web.SessionState;
using System.Xml;

using Privotia.Shared;
using Privotia.TrackIT;

namespace Privotia.TrackIT.TrackITComponent
{
	/// <summary>
	/// Component-derived class whose constructors only set up the designer container; all query
	/// work is done by its static methods, so no instance is needed to call them.
	/// </summary>
	public class Assignment : System.ComponentModel.Component
	{
		/// <summary>
		/// Created by InitializeComponent on every construction; nothing else in this class reads
		/// it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Registers this component with the given container before initializing it; a null
		/// container throws NullReferenceException at the Add call, before InitializeComponent
		/// runs.
		/// </summary>
		public Assignment(System.ComponentModel.IContainer container) 
			: base()
		{
			container.Add(this);
			InitializeComponent();
		}

		public Assignment()
			: base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Both constructors end here, so the components container exists once construction
		/// finishes.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		#region Assignment List
		
		/// <summary>
		/// Returns a data table with the tasks associated with this project within the given date range
		/// </summary>
		public static DataTable GetTaskAssignmentWithProject(TRACKIT_ID iUserID, TRACKIT_ID iProjectID, DateTime dtFrom, DateTime dtTo, bool bBulkTime) 
		{
			// Exclusion clause used only in bulk mode: it drops any task that already has a
			// TEMPTRANS or TRANS row for this employee and project on a day from dtFrom to dtTo
			// inclusive, so bulk entry offers only tasks with no time yet in the range.
			string sSubWhereClause = "";
			
			// Build exclusion clause
			sSubWhereClause =
				" AND [TASK].[ID] NOT IN (" +
						"  SELECT DISTINCT TASK FROM TEMPTRANS WHERE TEMPTRANS.EMPLOYEE = " + iUserID.ToString() + 
						" AND TEMPTRANS.[DATE] >= '" + dtFrom.ToString("yyyyMMdd") + "' " + 
						" AND TEMPTRANS.[DATE] <= '" + dtTo.ToString("yyyyMMdd") + "' " + 
						" AND TEMPTRANS.[PROJECT] = " + iProjectID.ToString() +
						" UNION ALL " +
						" SELECT DISTINCT TASK FROM TRANS WHERE TRANS.EMPLOYEE = " + iUserID.ToString() +
						" AND TRANS.[DATE] >= '" + dtFrom.ToString("yyyyMMdd") + "' " +
						" AND TRANS.[DATE] <= '" + dtTo.ToString("yyyyMMdd") + "' " +
						" AND TRANS.[PROJECT] = " + iProjectID.ToString() +
					" ) ";
				
			// If project activity/assignments are required then only return those tasks that are assigned to the project, except when getting bulk time dates
			string sSQLString =
				" IF  (  " + iProjectID.ToString() + "  IN  " +
						"(  SELECT DISTINCT [PROJECT].[ID] " +
						" FROM [PROJECT] " +
						" JOIN [ASSIGN] ON [PROJECT].[ID] = [ASSIGN].[PROJECT] " +
						" AND [PROJECT].[ID] <> " + ((long)0).ToString() + " ) " +
					" ) " +
				" BEGIN " +
					" SELECT " +
						" [TASK].[ID] AS [TASID], " +
						" RTRIM([TASK].[NAME]) AS [TASNAME] " +
					" FROM [TASK] " +
					" INNER JOIN [ASSIGN] ON [TASK].[ID] = [ASSIGN].[TASK] " +
					" INNER JOIN [PROJECT] ON [ASSIGN].[PROJECT] = [PROJECT].[ID] " +
					" WHERE " +
						" ( [ASSIGN].[EMPLOYEE] = " + iUserID.ToString() + " ) " +
					" AND ([ASSIGN].[PROJECT] = " + iProjectID.ToString() + " ) " +
					" AND ([TASK].[ID] <> " + ((long)0).ToString() + " ) " +
					" AND ([ASSIGN].[HIDE] <> 'T' ) " +
					" AND (  " +
					  " [PROJECT].[ACTASSONLY] <>'T' " +
					  " OR " +
					   " ( " +
						" [PROJECT].[ACTASSONLY] = 'T' " +
						" AND ( " +
								"( '" + dtFrom.ToString("yyyyMMdd") + "' >= " +
									" ASSIGN.[START] " +
								" AND '" + dtFrom.ToString("yyyyMMdd") + "' <= " +
									" ASSIGN.[FINISH] " +
								" ) " +
							" OR " +
								" ( '" + dtTo.ToString("yyyyMMdd") + "' >= " +
									" ASSIGN.[START] " +
								" AND '" + dtTo.ToString("yyyyMMdd") + "' <= " +
									" ASSIGN.[FINISH] " +
								" ) " +
							" OR " +
								" ( '" + dtFrom.ToString("yyyyMMdd") + "' <= " +
									" ASSIGN.[START] " +
								" AND '" + dtTo.ToString("yyyyMMdd") +"' >= " +
									" ASSIGN.[FINISH] " +
								" ) " +
							" ) " +
						" ) " +
					" ) ";

            // In bulk mode the exclusion is appended to the first branch here, while its WHERE is
            // still open; it has to come before the ORDER BY added next, or the batch would not
            // parse.
            if (bBulkTime)
				sSQLString = sSQLString + sSubWhereClause;
			
			// Closes the first branch. That branch runs when the project has at least one ASSIGN
			// row. It returns this employee's non-hidden, non-zero tasks on the project. When
			// ACTASSONLY is 'T' it keeps only assignments whose START..FINISH overlaps the range:
			// dtFrom falls inside, dtTo falls inside, or the range encloses the whole assignment.
			sSQLString = sSQLString + " ORDER BY [TASK].[NAME] END ";

			/* Combine SQL */
			sSQLString = sSQLString +
				" ELSE " +
				" BEGIN " +
					" SELECT" +
						" [TASK].[ID] AS [TASID]," +
						" RTRIM([TASK].[NAME]) AS [TASNAME]" +
					" FROM [TASK]" +

					" WHERE [TASK].[ID]<>" + ((long)0).ToString() +
						" AND [TASK].[GLOBAL] = 'T' ";
			
			// ELSE branch for projects with no assignments: every global task is offered. The bulk
			// exclusion is appended again so both branches filter the same way.
			if (bBulkTime)
				sSQLString = sSQLString + sSubWhereClause;

			// The closing END must be the last text, since it pairs with the BEGIN opened for the
			// ELSE branch.
			sSQLString = sSQLString + " ORDER BY [TASK].[NAME] END ";

			// Any failure, whether running the batch or building the CDataTable, makes the method
			// return null instead of throwing, so callers must check for null. A query with no
			// matching rows still gives a table.
			try
			{
                // Return Data
                CDataTable data = new CDataTable(TWDatabase.ExecuteQuery(sSQLString, false));
                return data;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Returns the active (STATUS 'A' or 'E') projects an employee may book time to, as ID and
		/// NAME columns, one row per project. Four complete queries are built and a server-side IF
		/// chooses among them. bBulkTime adds filters that hide projects where every eligible task
		/// already has time logged in dtStart..dtStop.
		/// </summary>
		public static DataTable GetProjectAssignment(TRACKIT_ID iUserID, DateTime dtStart, DateTime dtStop, bool bBulkTime)
		{
			/***************************
			Builds a string of the task id's already associated with an employee 
			and then builds the remainder of the sql string
			***************************/
			string sSubWhereClause = "";
			// sATATask, sBLKTask and sATATime stay empty unless bBulkTime is set. Without bulk
			// mode, sSubWhereClause and sBLKTask add nothing to the queries.
			string sATATask = "";
			string sBLKTask = "";
			string sATATime = "";

			if (bBulkTime)
			{
				// Keeps a project only if the employee has more distinct non-zero assigned tasks
				// on it than distinct tasks with TRANS or TEMPTRANS time in the range. With 3
				// assigned tasks and time on 2, 3 > 2 keeps it; with time on all 3, 3 > 3 is false
				// and the project is dropped.
				sATATask = " (( SELECT COUNT(DISTINCT TASK) FROM ASSIGN AS ASSIGN_1 " +
					" WHERE PROJECT.[ID] = ASSIGN_1.PROJECT AND EMPLOYEE=" + iUserID.ToString() +
					" AND ASSIGN_1.TASK <>" + ((long)0).ToString() + " ) " +
					" > ( SELECT COUNT(DISTINCT TASK) FROM (" +
						" SELECT TASK FROM TRANS WHERE TRANS.PROJECT=PROJECT.[ID] AND TRANS.EMPLOYEE=" + iUserID.ToString() + 
						" AND TRANS.[DATE] >= '" + dtStart.ToString("yyyyMMdd") + "' " + 
						" AND TRANS.[DATE] <= '" + dtStop.ToString("yyyyMMdd") + "' " +
						" UNION " +
						" SELECT TASK FROM TEMPTRANS WHERE TEMPTRANS.PROJECT = PROJECT.[ID] " +
						" AND TEMPTRANS.EMPLOYEE=" + iUserID.ToString() + 
						" AND TEMPTRANS.[DATE] >= '" + dtStart.ToString("yyyyMMdd") + "' " +
						" AND TEMPTRANS.[DATE] <= '" + dtStop.ToString("yyyyMMdd") + "' " +
					" ) DERIVEDTBL )) ";

				// Same count comparison as sATATask, but only assignments whose START..FINISH
				// overlaps the range are counted on the left. This matches the date-restricted
				// assignment rule that applies when ACTASSONLY is 'T'.
				sATATime = " (( SELECT COUNT(DISTINCT TASK) FROM ASSIGN AS ASSIGN_1 " +
					" WHERE PROJECT.[ID] = ASSIGN_1.PROJECT AND EMPLOYEE=" + iUserID.ToString() +
					" AND ASSIGN_1.TASK <>" + ((long)0).ToString() + 
					" AND (( '" + dtStart.ToString("yyyyMMdd") + "' >= " +
							" ASSIGN_1.[START] " +
						" AND '" + dtStart.ToString("yyyyMMdd") + "' <= " +
							" ASSIGN_1.[FINISH] " +
						" ) " +
						" OR " +
						" ( '" + dtStop.ToString("yyyyMMdd") + "' >= " +
							" ASSIGN_1.[START] " +
						" AND '" + dtStop.ToString("yyyyMMdd") + "' <= " +
							" ASSIGN_1.[FINISH] " +
						" ) " +
						" OR " +
						" ( '" + dtStart.ToString("yyyyMMdd") + "' <= " +
							" ASSIGN_1.[START] " +
						" AND '" + dtStop.ToString("yyyyMMdd") + "' >= " +
							" ASSIGN_1.[FINISH] " +
						" )) " +
					" ) > ( SELECT COUNT(DISTINCT TASK) FROM (" +
						" SELECT TASK FROM TRANS WHERE TRANS.PROJECT=PROJECT.[ID] AND TRANS.EMPLOYEE=" + iUserID.ToString() + 
						" AND TRANS.[DATE] >= '" + dtStart.ToString("yyyyMMdd") + "' " + 
						" AND TRANS.[DATE] <= '" + dtStop.ToString("yyyyMMdd") + "' " +
						" UNION " +
						" SELECT TASK FROM TEMPTRANS WHERE TEMPTRANS.PROJECT = PROJECT.[ID] " +
						" AND TEMPTRANS.EMPLOYEE=" + iUserID.ToString() + 
						" AND TEMPTRANS.[DATE] >= '" + dtStart.ToString("yyyyMMdd") + "' " +
						" AND TEMPTRANS.[DATE] <= '" + dtStop.ToString("yyyyMMdd") + "' " +
					" ) DERIVEDTBL )) ";

				// Picks the task-count test per project row: the plain count when ACTASSONLY is
				// not 'T', and the date-overlap count when it is.
				sSubWhereClause = " AND ( ( [PROJECT].[ACTASSONLY] <> 'T' AND " + sATATask + " ) " +
					" OR (  [PROJECT].[ACTASSONLY] = 'T' AND " + sATATime + " ) ) ";
				
				// For projects without assignments, compares the number of global tasks with the
				// number of distinct tasks already logged on the project in the range. With 4
				// global tasks and 4 logged, the project is hidden. The following clause requires,
				// for ACTASSONLY projects, at least one assignment to this employee overlapping
				// the range.
				sBLKTask = " AND ( (  SELECT COUNT ( DISTINCT [ID] ) FROM TASK WHERE [GLOBAL]='T'  ) " +
							" > ( SELECT COUNT ( DISTINCT TASK) FROM (" +
							" SELECT TASK FROM TRANS WHERE TRANS.PROJECT=PROJECT.[ID] AND TRANS.EMPLOYEE=" + iUserID.ToString() + 
							" AND TRANS.[DATE] >= '" + dtStart.ToString("yyyyMMdd") + "' " + 
							" AND TRANS.[DATE] <= '" + dtStop.ToString("yyyyMMdd") + "' " +
							" UNION " +
							" SELECT TASK FROM TEMPTRANS WHERE TEMPTRANS.PROJECT=PROJECT.[ID] AND TEMPTRANS.EMPLOYEE=" + iUserID.ToString() + 
							" AND TEMPTRANS.[DATE] >= '" + dtStart.ToString("yyyyMMdd") + "' " +
							" AND TEMPTRANS.[DATE] <= '" + dtStop.ToString("yyyyMMdd") + "' " +
							" ) DERIVEDTBL )) ";
			}

			// if project activity/assignments is required, only return projects that have assignments to the employee
			string sSubSubWhereClause = 
				" AND (  [PROJECT].[ACTASSONLY] <>'T'  " +
				" OR (  [PROJECT].[ACTASSONLY] = 'T'  " +
				" AND (( SELECT COUNT( DISTINCT TASK) FROM ASSIGN AS ASSIGN_2 " +
					" WHERE ASSIGN_2.PROJECT = [PROJECT].[ID] AND ASSIGN_2.EMPLOYEE=" + iUserID.ToString() +
					" AND (( '" + dtStart.ToString("yyyyMMdd") + "' >= " +
							" ASSIGN_2.[START] " +
						" AND '" + dtStart.ToString("yyyyMMdd") + "' <= " +
							" ASSIGN_2.[FINISH] " +
						" ) " +
						" OR " +
						" ( '" + dtStop.ToString("yyyyMMdd") + "' >= " +
							" ASSIGN_2.[START] " +
						" AND '" + dtStop.ToString("yyyyMMdd") + "' <= " +
							" ASSIGN_2.[FINISH] " +
						" ) " +
						" OR " +
						" ( '" + dtStart.ToString("yyyyMMdd") + "' <= " +
							" ASSIGN_2.[START] " +
						" AND '" + dtStop.ToString("yyyyMMdd") + "' >= " +
							" ASSIGN_2.[FINISH] " +
						" )) " +
					" )>0))) ";

			// build the strings that are complete queries
			string sMainQuery1 = " SELECT *  FROM " +
				" (" + 
				" SELECT " + 
				" [PROJECT].[ID], " +
				" RTRIM([CLIENT].[ACR])+RTRIM([PROJECT].[NAME]) AS [NAME] " + 
				" FROM [ASSIGN],[PROJECT] " +
				" JOIN [CLIENT] ON [CLIENT].[ID]=[PROJECT].[CLIENT] " +
				" WHERE [PROJECT].[ID]=[ASSIGN].[PROJECT] " +
				" AND ( [PROJECT].[STATUS] = 'A' " +
				" OR [PROJECT].[STATUS] = 'E' ) " +
				" AND [ASSIGN].[EMPLOYEE]=" + iUserID.ToString() +
				" AND [PROJECT].[ID]<>" + ((long)0).ToString() +
				" AND [ASSIGN].TASK<>" + ((long)0).ToString() +
				" AND [ASSIGN].[HIDE]<> 'T' " + sSubSubWhereClause + sSubWhereClause +
				" " +
				" )" + 
				" " +
				" DERIVEDTBL" +
				" GROUP BY [ID],[NAME]" +
				" ORDER BY [NAME]";

			// The first query lists only projects assigned to the employee, named with the client
			// ACR prefix. This second query adds, via UNION ALL, projects with LINK 'F' that have
			// no ASSIGN rows at all. GROUP BY ID, NAME collapses the repeats that come from
			// several assignment rows or from both halves of the union.
			string sMainQuery2 = " SELECT *  FROM " +
				" (" +
				" SELECT " +
				" [PROJECT].[ID]," +
				" RTRIM([CLIENT].[ACR])+RTRIM([PROJECT].[NAME]) AS [NAME] " +
				" FROM [ASSIGN],[PROJECT] " +
				" JOIN [CLIENT] ON [CLIENT].[ID]=[PROJECT].[CLIENT] " +
				" WHERE " +
				" [PROJECT].[ID]=[ASSIGN].[PROJECT] " +
				" AND ( [PROJECT].[STATUS] = 'A' " +
				" OR [PROJECT].[STATUS] = 'E' ) " +
				" AND [ASSIGN].[EMPLOYEE]=" + iUserID.ToString() +
				" AND [PROJECT].[ID]<>" + ((long)0).ToString() +
				" AND [ASSIGN].TASK<>" + ((long)0).ToString() +
				" AND [ASSIGN].[HIDE]<> 'T' " + sSubSubWhereClause + sSubWhereClause +
				" UNION ALL " +
				" SELECT " +
				" [PROJECT].[ID]," +
				" RTRIM([CLIENT].[ACR])+RTRIM([PROJECT].[NAME]) AS [NAME] " +
				" FROM [PROJECT]" +
				" JOIN [CLIENT] ON [CLIENT].[ID]=[PROJECT].[CLIENT] " +
				" WHERE " +
				" [PROJECT].[ID] <> " + ((long)0).ToString() +
				" AND ( [PROJECT].[STATUS] = 'A' " +
				" OR [PROJECT].[STATUS] = 'E' ) " +
				" AND [PROJECT].[LINK] = 'F' " +
				" AND " +
				" [PROJECT].[ID] NOT IN " +
				" ( SELECT DISTINCT [ASSIGN].[PROJECT] FROM ASSIGN ) " + sBLKTask + 
				" )" +

				" " +
				" DERIVEDTBL" +
				" GROUP BY [ID],[NAME]" +
				" ORDER BY [NAME]";

			// Same shape as the second query but with the plain project name and no CLIENT join. A
			// project without a CLIENT row is therefore not dropped here as it is by the inner
			// joins of the first two queries.
			string sMainQuery3 = " SELECT *  FROM " +
			" (" +
			" SELECT " +
				" [PROJECT].[ID]," +
				" RTRIM([PROJECT].[NAME])  AS [NAME] " +

				" FROM [PROJECT],[ASSIGN]" +
				" WHERE " +
				" [PROJECT].[ID]=[ASSIGN].[PROJECT]" +
				" AND ( [PROJECT].[STATUS] = 'A' " +
					" OR [PROJECT].[STATUS] = 'E' ) " +
				" AND [ASSIGN].[EMPLOYEE]=" + iUserID.ToString() +
				" AND [PROJECT].[ID]<>" + ((long)0).ToString() +
				" AND [ASSIGN].[TASK]<>" + ((long)0).ToString() +
				" AND [ASSIGN].[HIDE]<> 'T' " + sSubSubWhereClause + sSubWhereClause +
			" UNION ALL " +
				" SELECT " +
				" [PROJECT].[ID]," +
				" RTRIM([PROJECT].[NAME])  AS [NAME] " +
				" FROM [PROJECT]" +
				" WHERE " +
					" [PROJECT].[ID] <>" + ((long)0).ToString() +
					" AND ( [PROJECT].[STATUS] = 'A' " +
					" OR [PROJECT].[STATUS] = 'E' ) " +
					" AND [PROJECT].[LINK] = 'F' " +
					" AND [PROJECT].[ID] NOT IN " +
					" ( SELECT DISTINCT [ASSIGN].[PROJECT] FROM [ASSIGN] ) " + sBLKTask +
					" )" +
					" " +
					" DERIVEDTBL" +
					" GROUP BY [ID],[NAME]" +
					" ORDER BY [NAME]";

			// Assigned projects only, with plain names: the counterpart of the first query without
			// the client prefix.
			string sMainQuery4 = " SELECT *  FROM " +
				" (" +
				" SELECT " +
					" [PROJECT].[ID]," +
					" RTRIM([PROJECT].[NAME])  AS [NAME] " +
					" FROM [PROJECT],[ASSIGN]" +
					" WHERE " +
					" [PROJECT].[ID]=[ASSIGN].[PROJECT] " +
					" AND ( [PROJECT].[STATUS] = 'A' " +
					" OR [PROJECT].[STATUS] = 'E' ) " +
					" AND [ASSIGN].[EMPLOYEE]=" + iUserID.ToString() +
					" AND [PROJECT].[ID]<>" + ((long)0).ToString() +
					" AND [ASSIGN].[TASK]<>" + ((long)0).ToString() +
					" AND [ASSIGN].[HIDE]<> 'T' " + sSubSubWhereClause + sSubWhereClause +
					" )" +
					" " +
					" DERIVEDTBL" +
					" GROUP BY [ID],[NAME]" +
					" ORDER BY [NAME]";
								  
			/****************
			This string picks which of the queries to execute depending on project assignment settings in TrackIT
			but strips out project items when tasks need to have a link, they need to link and the employee has no assignments to the project
			*******************/
			string sTestString = "";
			// Chooses the query on the server. PREFS SHORTNAME 'T' selects the client-prefixed
			// names (first or second query), anything else the plain names (third or fourth). If
			// any global task exists, unassigned projects are included (second or third query),
			// since an unassigned project is only bookable through global tasks.
			sTestString = " IF  (SELECT [SHORTNAME] FROM [PREFS] ) = 'T' " +
				" BEGIN " +
				" IF (SELECT COUNT(*) FROM [TASK] WHERE [TASK].[GLOBAL]='T' ) > 0 " +
				" BEGIN " +
				sMainQuery2 +
				" END " +
				" ELSE " +
				" BEGIN " +
				sMainQuery1 +
				" END " +
				" END " +
				" ELSE " +
				" BEGIN " +
				" IF  (SELECT COUNT(*) FROM [TASK] WHERE [TASK].[GLOBAL]='T' ) > 0 " +
				" BEGIN " +
				sMainQuery3 +
				" END " +
				" ELSE " +
				" BEGIN " +
				sMainQuery4 +
				" END " +
				" END ";
			// Return Data
            CDataTable data = new CDataTable(TWDatabase.ExecuteQuery(sTestString, false));
            // There is no try block here, so unlike the task list method, a failing query
            // propagates to the caller instead of returning null.
            return data;
		}
		#endregion Assignment List

		/// <summary>
		/// Returns overtime choices for the wage side of an assignment, as the string that
		/// ExecuteQuery gives back. If the project has no assignments and global tasks exist, the
		/// choices come from RATEASS rows matching the employee's WAGE rate. Otherwise they come
		/// from ASSIGNOT rows of TYPE 'W' for this employee, project and task. The two branches
		/// list ID and NAME in opposite order.
		/// </summary>
		public static string GetASSIGNOT_Company(TRACKIT_ID iUserID, TRACKIT_ID iProject, TRACKIT_ID iTask)
		{
			string sQuery =
				" IF  (" + iProject.ToString() + " NOT IN " +
					" ( SELECT DISTINCT [ASSIGN].[PROJECT] FROM [ASSIGN] ) ) " +
					" AND " +
					" ( (SELECT COUNT(*) FROM [TASK] WHERE [TASK].[GLOBAL] ='T' )> 0 ) " +
				" BEGIN " +
				" SELECT [OVERTIME].[ID], [OVERTIME].[NAME] FROM " +
				" ( " +
				" SELECT [RATEASS].[OVERTIME] FROM " +
				" (" +
				" SELECT [EMPLOYEE].[WAGE] " +
				" FROM [EMPLOYEE] " +
				" WHERE [EMPLOYEE].[ID] = " + iUserID.ToString() +
				" ) " +
				" DERIVEDTBL INNER JOIN [RATEASS] ON DERIVEDTBL.[WAGE] = [RATEASS].[RATE] " +
				"  " +
				" ) " +
				" DERIVEDTBL " +
				" INNER JOIN [OVERTIME] ON [OVERTIME].[ID] = DERIVEDTBL.[OVERTIME] " +
				" END " +
				" ELSE " +
				" BEGIN " +
				" SELECT " +
				" [OVERTIME].[NAME], " +
				" [OVERTIME].[ID] " +
				" FROM " +
				" [ASSIGNOT] " +
				" JOIN [OVERTIME] ON [ASSIGNOT].[OVERTIME] = [OVERTIME].[ID] " +
				" WHERE " +
				"  [ASSIGNOT].[EMPLOYEE] = " + iUserID.ToString() +
				" AND [ASSIGNOT].[PROJECT]=" + iProject.ToString() +
				" AND [ASSIGNOT].[TASK]=" + iTask.ToString() +
				" AND [ASSIGNOT].[TYPE]= 'W' " +
				" END ";
			// Return Data
			return TWDatabase.ExecuteQuery(sQuery, false);
		}

		/// <summary>
		/// Client-side counterpart of GetASSIGNOT_Company: the same two-branch test, but it matches
		/// the employee's CHARGE rate in RATEASS and reads ASSIGNOT rows of TYPE 'C'.
		/// </summary>
		public static string GetASSIGNOT_Client(TRACKIT_ID iUserID, TRACKIT_ID iProject, TRACKIT_ID iTask)
		{
			string sQuery =
			" IF  ( " + iProject.ToString() + " NOT IN " +
					" ( SELECT DISTINCT [ASSIGN].[PROJECT] FROM [ASSIGN] ) " +
				" )  " +
				" AND " +
				" (  " +
						" (SELECT COUNT(*) FROM [TASK] " +
						" WHERE [TASK].[GLOBAL] ='T' )> 0 " +
					" ) " +
				" BEGIN " +
				" SELECT [OVERTIME].[ID], [OVERTIME].[NAME] FROM " +
				" ( " +
					" SELECT [RATEASS].[OVERTIME] FROM " +
					" ( " +
						" SELECT [EMPLOYEE].[CHARGE] " +
						" FROM [EMPLOYEE] " +
						" WHERE [EMPLOYEE].[ID] = " + iUserID.ToString() +
				" ) " +
					" DERIVEDTBL INNER JOIN [RATEASS] ON DERIVEDTBL.[CHARGE] = [RATEASS].[RATE] " +
				" ) " +
				" DERIVEDTBL " +
				" INNER JOIN OVERTIME ON [OVERTIME].[ID] = DERIVEDTBL.[OVERTIME] " +
			" END " +
			" ELSE " +
			" BEGIN " +
			" SELECT [OVERTIME].[NAME], [OVERTIME].[ID] " +
				" FROM " +
				" [ASSIGNOT] " +
				" JOIN [OVERTIME] ON [ASSIGNOT].[OVERTIME] = [OVERTIME].[ID] " +
				" WHERE " +
				"  [ASSIGNOT].[EMPLOYEE] = " + iUserID.ToString() +
				" AND [ASSIGNOT].[PROJECT]=" + iProject.ToString() +
				" AND [ASSIGNOT].[TASK]=" + iTask.ToString() +
				" AND [ASSIGNOT].[TYPE]='C' " +
			" END ";
			// Return Data
			return TWDatabase.ExecuteQuery(sQuery, false);
		}

		/// <summary>
		/// Only builds the statement and does not run it. The trailing semicolon lets callers join
		/// several of these into one batch. Matching employee, project and task as well as the
		/// assignment ID means a mismatched combination updates no row.
		/// </summary>
		public static string UpdateETCSQL(TRACKIT_ID iAssID, TRACKIT_ID iProject, TRACKIT_ID iTask, TRACKIT_ID iUserID, double dETC)
		{
			CStringBuilderSQL sqlETC = new CStringBuilderSQL();
			sqlETC.Append(" UPDATE ASSIGN SET ETC=", dETC);
			sqlETC.Append(" WHERE [ID]=" + iAssID);
			sqlETC.Append(" AND EMPLOYEE=", (long)iUserID);
			sqlETC.Append(" AND PROJECT=", (long)iProject);
			sqlETC.Append(" AND TASK=", (long)iTask);
			sqlETC.Append(" ; ");
			return (string)sqlETC;
		}

		/// <summary>
		/// Runs immediately, unlike UpdateETCSQL, and passes true where the read queries pass
		/// false. Each Append ends by opening a quote that the next Append's text closes, for the
		/// flag and date values. Reordering or removing a line breaks the quoting of the statement.
		/// </summary>
		public static void UpdateSubmitDate(TRACKIT_ID iUserID, bool bIsTAuto, DateTime dtTFrom, int iTDays, int iTOffset, bool bIsEAuto, DateTime dtEFrom, int iEDays, int iEOffset)
		{
			CStringBuilderSQL sql = new CStringBuilderSQL();
			sql.Append(" UPDATE EMPPREFS SET TSDINC = '", bIsTAuto ? "T" : "F");
			sql.Append("' , TSDFROM ='", dtTFrom);
			sql.Append("' , TSDDAYS =", iTDays);
			sql.Append(" , TSDOFFSET =", iTOffset);
			sql.Append(" ,  ESDINC = '", bIsEAuto ? "T" : "F");
			sql.Append("' , ESDFROM ='", dtEFrom);
			sql.Append("' , ESDDAYS =", iEDays);
			sql.Append(" , ESDOFFSET =", iEOffset);
			sql.Append(" WHERE EMPLOYEE = ", (long)iUserID);

			TWDatabase.ExecuteQuery((string)sql, true);
		}

		/// <summary>
		/// Returns, as the string from ExecuteQuery, one row per assignment of the employee. Budget
		/// HOURS is HOURS plus ADJHOURS. ACTHOURS is summed in two branches, from TEMPTRANS and
		/// from TRANS. The outer GROUP BY adds the two. For example, 5h pending plus 12h posted
		/// gives 17.
		/// </summary>
		public static string GetEstimateRS(TRACKIT_ID iUserID, bool bShortName)
		{
			CStringBuilderSQL sql = new CStringBuilderSQL();

			sql.Append("  SELECT ASSID , PROID, PRONAME, TASID, TASNAME, START, FINISH , HOURS ");
			sql.Append(" , ETC, SUM(ACTHOURS)  AS ACTHOURS FROM ");
			sql.Append(" (  SELECT ASSIGN.[ID] AS ASSID, PROJECT.[ID] AS PROID, ");

			// The PRONAME expression chosen here must match the one added to each GROUP BY below,
			// because SQL requires every non-aggregated select expression to appear in the
			// grouping.
			if(bShortName)
				sql.Append(" RTRIM([CLIENT].[ACR])+RTRIM([PROJECT].[NAME]) AS PRONAME,  ");
			else
				sql.Append(" PROJECT.[NAME] AS PRONAME, ");

			sql.Append(" TASK.[ID] AS TASID, TASK.[NAME] AS TASNAME, ");
			sql.Append(" ASSIGN.[START] , ASSIGN.[FINISH] , ( ASSIGN.HOURS+ASSIGN.ADJHOURS ) AS HOURS , ASSIGN.ETC, ");
			sql.Append("  SUM(TEMPTRANS.[TOTAL]) AS ACTHOURS FROM ");
			sql.Append(" ((TASK INNER JOIN ASSIGN ON TASK.[ID] = ASSIGN.TASK) ");
			sql.Append(" INNER JOIN  PROJECT ON ASSIGN.PROJECT = PROJECT.[ID]) ");
			// LEFT OUTER JOIN keeps assignments with no booked time. Their inner SUM is NULL,
			// which the outer SUM ignores when the other branch has hours.
			sql.Append(" LEFT OUTER JOIN  TEMPTRANS ON ASSIGN.EMPLOYEE = TEMPTRANS.EMPLOYEE ");
			sql.Append(" AND ASSIGN.PROJECT = TEMPTRANS.PROJECT AND ASSIGN.TASK = TEMPTRANS.TASK ");
			sql.Append(" JOIN [CLIENT] ON [CLIENT].[ID]=[PROJECT].[CLIENT] ");
			sql.Append(" WHERE  (ASSIGN.EMPLOYEE = ",(long)iUserID);
			sql.Append("  AND TASK.[ID]<>0  ) ");
			sql.Append(" GROUP BY  ASSIGN.[ID] ,PROJECT.[ID], ");

			if(bShortName)
				sql.Append(" RTRIM([CLIENT].[ACR])+RTRIM([PROJECT].[NAME]) ,  ");
			else
				sql.Append(" PROJECT.[NAME],");
				
			sql.Append(" TASK.[ID], TASK.[NAME],  ASSIGN.[START] , ASSIGN.[FINISH] , ( ASSIGN.HOURS+ASSIGN.ADJHOURS ) , ASSIGN.ETC ");
			
			// UNION ALL rather than UNION, so a TEMPTRANS subtotal equal to the TRANS subtotal is
			// not collapsed into one row and lost from the outer sum.
			sql.Append(" UNION ALL ");
			sql.Append(" SELECT ASSIGN.[ID] AS ASSID, PROJECT.[ID] AS PROID, ");

			if(bShortName)
				sql.Append(" RTRIM([CLIENT].[ACR])+RTRIM([PROJECT].[NAME]) AS PRONAME,  ");
			else
				sql.Append(" PROJECT.[NAME] AS PRONAME, ");

			sql.Append(" TASK.[ID] AS TASID, TASK.[NAME] AS TASNAME, ");
			sql.Append(" ASSIGN.[START] , ASSIGN.[FINISH] , ( ASSIGN.HOURS+ASSIGN.ADJHOURS ) AS HOURS , ASSIGN.ETC, ");
			sql.Append("  SUM(TRANS.[TOTAL]) AS ACTHOURS FROM ");
			sql.Append(" ((TASK INNER JOIN ASSIGN ON TASK.[ID] = ASSIGN.TASK) ");
			sql.Append(" INNER JOIN  PROJECT ON ASSIGN.PROJECT = PROJECT.[ID]) " );
			sql.Append(" LEFT OUTER JOIN  TRANS ON ASSIGN.EMPLOYEE = TRANS.EMPLOYEE ");
			sql.Append(" AND ASSIGN.PROJECT = TRANS.PROJECT AND ASSIGN.TASK = TRANS.TASK ");
			sql.Append(" JOIN [CLIENT] ON [CLIENT].[ID]=[PROJECT].[CLIENT] ");
			sql.Append(" WHERE  (ASSIGN.EMPLOYEE = ",(long)iUserID);
			sql.Append("  AND TASK.[ID]<>0  ) ");
			sql.Append(" GROUP BY  ASSIGN.[ID] ,PROJECT.[ID], ");
			
			if(bShortName)
				sql.Append(" RTRIM([CLIENT].[ACR])+RTRIM([PROJECT].[NAME]) ,  ");
			else
				sql.Append(" PROJECT.[NAME],");
			
			sql.Append(" TASK.[ID], TASK.[NAME],  ASSIGN.[START] , ASSIGN.[FINISH] , ( ASSIGN.HOURS+ASSIGN.ADJHOURS ) , ASSIGN.ETC ");

			// The outer grouping collapses the two branch rows for each assignment into one,
			// ordered by project name then task name.
			sql.Append(" ) DERIVEDTBL GROUP BY ASSID, PRONAME, PROID, TASID, TASNAME, [START] , [FINISH] , HOURS, ETC ");
			sql.Append(" ORDER BY [PRONAME] , [TASNAME] ");

			return TWDatabase.ExecuteQuery((string)sql, false);

		}

		/// <summary>
		/// Fills the four labels with start, finish, budget-minus-actual and ETC for one employee,
		/// project and task, using the same two-branch hour sum as GetEstimateRS. Returns true when
		/// no row was found and false once a row has been shown.
		/// </summary>
		public static bool GetAssignmentStats(TRACKIT_ID iUser, TRACKIT_ID iProject, TRACKIT_ID iTask, string sTaskTerminology, Label lblStart, Label lblFinish, Label lblActToBudget, Label lblAssignmentETC)
		{

			// Starts as true and flips to false only when a data row is read, so callers treat
			// true as "nothing to display".
			bool bNoStats = true;

			CStringBuilderSQL sql = new CStringBuilderSQL();

			sql.Append("SELECT PRONAME, TASNAME, [START], [FINISH] , HOURS ");
			sql.Append(" , ETC, SUM(ACTHOURS)  AS ACTHOURS FROM ");
			sql.Append(" ( SELECT  PROJECT.[NAME] AS PRONAME, TASK.[NAME] AS TASNAME, ");
			sql.Append(" ASSIGN.[START] , ASSIGN.[FINISH] , ( ASSIGN.HOURS+ASSIGN.ADJHOURS ) AS HOURS , ASSIGN.ETC, ");
			sql.Append("  SUM(TEMPTRANS.[TOTAL]) AS ACTHOURS FROM ");
			sql.Append(" ((TASK INNER JOIN ASSIGN ON TASK.[ID] = ASSIGN.TASK) ");
			sql.Append(" INNER JOIN  PROJECT ON ASSIGN.PROJECT = PROJECT.[ID]) ");
			sql.Append(" LEFT OUTER JOIN  TEMPTRANS ON ASSIGN.EMPLOYEE = TEMPTRANS.EMPLOYEE ");
			sql.Append(" AND ASSIGN.PROJECT = TEMPTRANS.PROJECT AND ASSIGN.TASK = TEMPTRANS.TASK ");
			sql.Append(" WHERE (ASSIGN.EMPLOYEE = ",(long)iUser);
			sql.Append("  AND TASK.[ID]<>0  ) ");
			sql.Append(" AND ASSIGN.PROJECT = ", (long)iProject);
			sql.Append(" AND ASSIGN.TASK = ", (long)iTask);
			sql.Append(" GROUP BY  PROJECT.[NAME], TASK.[NAME],  ASSIGN.[START] , ASSIGN.[FINISH] , ( ASSIGN.HOURS+ASSIGN.ADJHOURS ) , ASSIGN.ETC ");
			
			sql.Append(" UNION  ALL");
			sql.Append(" SELECT PROJECT.[NAME] AS PRONAME, TASK.[NAME] AS TASNAME, ");
			sql.Append(" ASSIGN.[START] , ASSIGN.[FINISH] , ( ASSIGN.HOURS+ASSIGN.ADJHOURS ) AS HOURS , ASSIGN.ETC, ");
			sql.Append("  SUM(TRANS.TOTAL)   AS ACTHOURS FROM ");
			sql.Append(" ((TASK INNER JOIN ASSIGN ON TASK.[ID] = ASSIGN.TASK) ");
			sql.Append(" INNER JOIN PROJECT ON ASSIGN.PROJECT = PROJECT.[ID]) ");
			sql.Append(" LEFT OUTER JOIN  TRANS ON ASSIGN.EMPLOYEE = TRANS.EMPLOYEE ");
			sql.Append(" AND ASSIGN.PROJECT = TRANS.PROJECT AND ASSIGN.TASK = TRANS.TASK ");
			sql.Append(" WHERE (ASSIGN.EMPLOYEE = ",(long)iUser);
			sql.Append(" AND TASK.ID<>0 ) ");
			sql.Append(" AND ASSIGN.PROJECT = ", (long)iProject);
			sql.Append(" AND ASSIGN.TASK = ", (long)iTask);
			sql.Append(" GROUP BY PROJECT.[NAME], TASK.[NAME],  ASSIGN.[START] , ASSIGN.[FINISH] , ( ASSIGN.HOURS+ASSIGN.ADJHOURS ) , ASSIGN.ETC ");
			sql.Append(" ) DERIVEDTBL GROUP BY PRONAME, TASNAME, [START] , [FINISH] , HOURS, ETC ");
			sql.Append(" ORDER BY [PRONAME] , [TASNAME] ");

			CNorleraXmlTextReader xmlData = null;
			
			try
			{
				xmlData = TWDatabase.GetDataToReader((string)sql); 
				// Labels are cleared before any data is read, so a call that finds no row leaves
				// them empty rather than showing a previous assignment.
				lblStart.Text = "";
				lblFinish.Text = "";
				lblActToBudget.Text = "";
				lblAssignmentETC.Text = "";

				// Reads forward until the reader sits on a node that has attributes, which is
				// where row values are read from. The loop stops early if Read leaves an empty
				// Name.
				while (!xmlData.HasAttributes)
				{
					xmlData.Read();
					if (xmlData.Name == "")
						break;
				}

				// Only the first row is used. Any further rows from the query are ignored.
				if (xmlData.EOF == false && xmlData.NodeType != XmlNodeType.EndElement)
				{
					if (bNoStats == true)
						bNoStats = false;
					
					lblStart.Text = xmlData.GetAttDate("START").ToShortDateString();
					lblFinish.Text = xmlData.GetAttDate("FINISH").ToShortDateString();

					double dHours = xmlData.GetAttDouble("HOURS");
					double dActHours = xmlData.GetAttDouble("ACTHOURS");
					double dETC = xmlData.GetAttDouble("ETC");

					// When dHours is 0, dHours - dActHours already equals -dActHours, so both
					// branches print the same. For example, 40 budgeted and 12.5 actual gives
					// "40.00h - 12.50h =<br>27.50h". The <br> puts the result on its own line when
					// the label renders as HTML.
					if (dHours != 0)
						lblActToBudget.Text = dHours.ToString("F") + "h - " + dActHours.ToString("F") + "h =<br>" +  (dHours - dActHours).ToString("F") + "h";
					else
						lblActToBudget.Text = dHours.ToString("F") + "h - " + dActHours.ToString("F") + "h =<br>" +  (-dActHours).ToString("F") + "h";

					// Any negative ETC, including -1, shows "N/A"; 7.5 shows "7.50h".
					if(dETC == -1 || dETC < 0)
						lblAssignmentETC.Text = "N/A";
					else
						lblAssignmentETC.Text = dETC.ToString("F") + "h";
				}
			}
			finally
			{
				// The reader is closed even when reading throws; the exception still reaches the
				// caller.
				if (xmlData != null)
					xmlData.Close();
			}
			return bNoStats;
		}

		/// <summary>
		/// Default is 1, so no_restrict is 2 and restrict is 3 by implicit numbering.
		/// </summary>
		public enum ShowOnlyCurrentStatus { Default = 1, no_restrict, restrict };
    }
	
}
