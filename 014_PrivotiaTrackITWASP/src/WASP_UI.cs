/*
 * Static helpers for the mobile pages. They bind project, task and expense-category tables to
 * mobile SelectionLists, save an employee's day-start preference and optional password (with an
 * audit row), and return readers over editable time and expense rows. The task list is read from
 * the project list's selected value, so the project list must be filled and selected first. Rows
 * count as editable only when their sheet has status 'N' or 'R'.
 */
using System;
using System.Data;

using Privotia.Shared;
using Privotia.TrackIT.TrackITComponent;

namespace Privotia.TrackIT.WASP
{
		public class WASP_UI
		{
				public static void FillProjectAssignmentIntoCombo (System.Web.UI.MobileControls.SelectionList cbo, TRACKIT_ID iUserID, DateTime dtStart, DateTime dtStop)
				{
						DataTable dt = Assignment.GetProjectAssignment (iUserID, dtStart, dtStop, false);
					
						// A null table leaves the combo's existing items untouched, because the
						// return comes before Clear.
						if (dt == null)
								return;
					
						cbo.Items.Clear ();
						cbo.DataTextField = "NAME";
						cbo.DataValueField = "ID";
						cbo.DataSource = dt;
						cbo.DataBind ();
				}
		
				public static void FillCategoryList (System.Web.UI.MobileControls.SelectionList cbo)
				{
						DataTable dt = Expenses.GetAllCategory ();
						// Errors during clearing or binding are swallowed, so the list stays in
						// whatever state it reached.
						try {
								cbo.Items.Clear ();
								cbo.DataTextField = "NAME";
								cbo.DataValueField = "ID";
								cbo.DataSource = dt;
								cbo.DataBind ();
								// The "[None]" item with value "0" is inserted after DataBind
								// because binding would replace it; inserting at index 0 keeps it
								// ahead of every category row.
								cbo.Items.Insert (0, new System.Web.UI.MobileControls.MobileListItem ("[None]", "0"));
						} catch {
						}
				}
		
				public static void FillTaskAssignmentIntoCombo (System.Web.UI.MobileControls.SelectionList cbo, System.Web.UI.MobileControls.SelectionList cboProject, TRACKIT_ID iUser, DateTime dtFrom, DateTime dtTo)
				{
						// With no project selected, nothing is loaded and the task list keeps its
						// old items.
						if (cboProject.SelectedIndex == -1)
								return;
					
						// Parses the project item's value as a TRACKIT_ID, which relies on
						// FillProjectAssignmentIntoCombo binding "ID" as the value field.
						DataTable dt = Assignment.GetTaskAssignmentWithProject (iUser, TRACKIT_ID.Parse (cboProject.Selection.Value), dtFrom, dtTo, false);
						try {
								cbo.Items.Clear ();
								cbo.DataTextField = "TASNAME";
								cbo.DataValueField = "TASID";
								cbo.DataSource = dt;
								cbo.DataBind ();
						} catch {
						}
				}
		
				public static void UpdateOptions (TRACKIT_ID iUserID, string DayStart, string strPassword, string sEmployeeName)
				{
						CStringBuilderSQL strSQL = new CStringBuilderSQL ();
						strSQL.Append ("UPDATE EMPPREFS SET  DAYSTART='", DayStart);
						strSQL.Append ("' WHERE EMPLOYEE=", iUserID);
						
						// An empty password updates only EMPPREFS. Any other value, including
						// null, also adds the password update and the audit block.
						if (strPassword != "") {	
								// The password is written as the output of CEncryption.Encrypt,
								// not as entered.
								strSQL.Append (" ; UPDATE EMPLOYEE SET [PASSWORD] = '", CEncryption.Encrypt (strPassword));
								strSQL.Append ("'  WHERE [ID]=", iUserID);
							
								// The audit insert runs only when PREFS.AUDLEVEL is at least 3000.
								// NEXTID.AUDIT is incremented first and the row takes AUDIT-1, the
								// value before the increment; for example, 41 becomes 42 and the
								// new audit row gets 41.
								strSQL.Append (" IF (  ( SELECT AUDLEVEL FROM PREFS ) >= ", 3000); 
								strSQL.Append (" )  BEGIN  UPDATE NEXTID SET AUDIT = (SELECT AUDIT FROM NEXTID)+1; INSERT AUDIT SELECT AUDIT-1, '", DateTime.Now.ToString (Privotia.Shared.CONSTANTS.SQL_DATE_TIME_FORMAT));
								strSQL.Append ("' ,  ", iUserID);
								strSQL.Append (" , '", sEmployeeName);
								strSQL.Append ("'  , 'Employees', '", iUserID);
								strSQL.Append ("' , 'Updated item ", sEmployeeName);
								strSQL.Append ("'  , ''  FROM NEXTID; END");
						}
						
						// All statements go to the database as one batch through a single
						// ExecuteQuery call.
						TWDatabase.ExecuteQuery ((string)strSQL, true);
				}
		
				/// <summary>
				/// CLIENTCOST is AMOUNT*(1+MARKUP/100)+FIXED; for example, an amount of 100 with a
				/// markup of 10 and a fixed charge of 5 gives 100*1.1+5 = 115. The date bounds are
				/// inclusive and written as yyyyMMdd strings, and rows are sorted by date and then
				/// by category name.
				/// </summary>
				public static CNorleraXmlTextReader GetChangableExpense (TRACKIT_ID iUser, DateTime dtStart, DateTime dtStop)
				{
						string strQuery = "SELECT TEMPACTEXP.ID " 
								+ " , TEMPACTEXP.SHEET"
								+ ", PROJECT.NAME AS PROJECT"
								+ ",  [GROUP].NAME AS CATEGORY"
								+ ",  TEMPACTEXP.[DATE]" 
								+ ", TEMPACTEXP.PURORD"
								+ ", TEMPACTEXP.INVNUM"
								+ ", TEMPACTEXP.MARKUP"
								+ ", TEMPACTEXP.AMOUNT"
								+ ", TEMPACTEXP.FIXED"
								+ ", TEMPACTEXP.TAX1"
								+ ", TEMPACTEXP.TAX2"
								+ ", TEMPACTEXP.[DESC]"
								+ ", TEMPACTEXP.REQREI"
								+ ", TEMPACTEXP.BILLABLE" 							
								+ " , AMOUNT*(1+MARKUP/100)+FIXED AS CLIENTCOST " 						
								+ "   , SHEET.STATUS AS STATUS "
								+ " FROM TEMPACTEXP " 
								+ " JOIN PROJECT ON TEMPACTEXP.PROJECT = PROJECT.ID " 
								+ " JOIN [GROUP] ON TEMPACTEXP.[GROUP] = [GROUP].ID " 
								+ "  JOIN SHEET ON TEMPACTEXP.SHEET=SHEET.ID "
									+ "  AND ( SHEET.STATUS = 'N' "
									+ " OR SHEET.STATUS = 'R' ) "
								+ "  WHERE TEMPACTEXP.EMPLOYEE = "
								+ iUser.ToString ()
						+ " AND TEMPACTEXP.[DATE]>='"
								+ dtStart.ToString ("yyyyMMdd")
								+ "' AND TEMPACTEXP.[DATE]<='"
								+ dtStop.ToString ("yyyyMMdd")+ "' "
								+ " ORDER BY DATE , CATEGORY ";
						
						
						
						return TWDatabase.GetDataToReader (strQuery);
				}
		
				/// <summary>
				/// START and STOP are reformatted by taking the first two and last two characters,
				/// so "0930" becomes "09:30". The OVERTIME table is joined twice: OTRATEID supplies
				/// COST and OTCOSTID supplies WAGE. The date range is inclusive, and rows are
				/// sorted by date and then by start.
				/// </summary>
				public static CNorleraXmlTextReader GetChangableTrans (TRACKIT_ID iUserID, DateTime dtStart, DateTime dtStop)
				{
						string strQuery = " SELECT TEMPTRANS.[ID] " 
								+ " ,  PROJECT.NAME AS PROJECT"
								+ ", TASK.NAME AS TASK"
								+ ", TEMPTRANS.[DATE]" 
								+ " ,  LEFT(TEMPTRANS.START, 2) + ':' + RIGHT(TEMPTRANS.START, 2) AS START" 
								+ " ,  LEFT(TEMPTRANS.STOP, 2) + ':' + RIGHT(TEMPTRANS.STOP, 2) AS STOP"
								+ ", TEMPTRANS.TOTAL"
								+ ", TEMPTRANS.[DESC]"
								+ ", OTRATE.NAME AS COST" 
								+ ",  OTCOST.NAME AS WAGE" 
								+ ", SHEET, SHEET.STATUS AS STATUS " 
								+ " FROM ((((TEMPTRANS INNER JOIN PROJECT ON TEMPTRANS.PROJECT=PROJECT.ID) "
									+ "INNER JOIN TASK ON TEMPTRANS.TASK=TASK.ID) "
									+ "INNER JOIN OVERTIME OTCOST ON TEMPTRANS.OTCOSTID=OTCOST.ID) " 
									+ " INNER JOIN OVERTIME OTRATE ON TEMPTRANS.OTRATEID=OTRATE.ID) " 
									+ " INNER JOIN SHEET ON TEMPTRANS.SHEET=SHEET.ID "
									+ " AND ( SHEET.STATUS = 'N' "
									+ "OR SHEET.STATUS = 'R' ) " 
								+ "  WHERE TEMPTRANS.EMPLOYEE = " 
								+ iUserID.ToString ()
						+ " AND TEMPTRANS.[DATE]>='"
								+ dtStart.ToString ("yyyyMMdd")
						+ "' AND TEMPTRANS.[DATE]<='"
								+ dtStop.ToString ("yyyyMMdd") + "' "
								+ " ORDER BY DATE, START";
						
						return TWDatabase.GetDataToReader (strQuery);
				}
		}
}
