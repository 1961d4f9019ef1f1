/*
 * Drives the manager site through a scripted browser in the way its frames' scripts do. The first
 * test instance sets up shared data once: an employee, two projects, the fixture's task, and
 * timesheet and expense workflows on one project with that employee as member. Setup and database
 * checks run as direct API and SQL calls inside AsAdmin. Pages are fetched and posted with
 * ScriptBrowser, and cookies such as currID, action and GridAction carry the choices the pages
 * read. Sheets are submitted through the same calls the employee site uses, then shown in the
 * approval grid and approved, rejected or approved by exception.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using Privotia.Shared;
using Privotia.TrackIT;
using Privotia.TrackIT.TrackITComponent;
using Privotia.TrackITAPI;
using Xunit;
using static Privotia.Tests.ManagerSiteTests;

namespace Privotia.Tests
{
	/// <summary>
	/// The manager site's timesheets, calendar, bulk time, expenses, approval of sheets submitted as the
	/// employee site submits them, assignments and project budgets, through the running site as its
	/// frames' scripts use it.
	/// </summary>
	[Collection("Web")]
	public class ManagerTimeExpenseTests
	{
		const string Approval = "grid_approval.aspx?currView=Approve", Budgets = "grid_project_budgets.aspx?currView=Project_Budget";
		readonly WebSiteFixture m_wsfSites;
		/// <summary>
		/// Set by the first constructor and reused by every later test: the submitting employee,
		/// the project that carries the workflows, the project used for assignments, and the
		/// fixture's task.
		/// </summary>
		static string s_sEmployee, s_sProject, s_sAssigned, s_sTask;

		/// <summary>
		/// An employee whose time and expenses on a project of his the administrator approves, and a project to assign.
		/// </summary>
		public ManagerTimeExpenseTests(WebSiteFixture wsfSites)
		{
			m_wsfSites = wsfSites;
			// xUnit builds a new instance for each test; the null check limits setup to the first
			// one. The employee is created outside AsAdmin, before the project and workflow saves
			// that refer to it.
			if (s_sEmployee != null)
				return;
			s_sEmployee = NewEmployee("Submitter");
			wsfSites.AsAdmin(() =>
			{
				s_sTask = Scalar("SELECT ID FROM TASK WHERE NAME='" + WebSiteFixture.TaskName + "'");
				s_sAssigned = NewProject("Assigned Project");
				s_sProject = NewProject("Site Project");
				// One workflow per type, each on s_sProject with the employee as member and
				// employee 100 as first manager. The employee's timesheet and expense sheets on
				// that project are the ones the approval tests later find.
				foreach (string sWorkflow in new string[] { CONSTANTS.WORKFLOW_TYPE_TIMESHEET, CONSTANTS.WORKFLOW_TYPE_EXPENSES })
				{
					TWDatabase.ExecuteMethod("WorkflowSave", "<WORKFLOWS><WORKFLOW ID=\"-1\" PROJECT=\"" + s_sProject + "\" TEMPLATE=\"-1\" EMPLOYEE=\"0\" NAME=\"Site Approval " + sWorkflow + "\" TYPE=\"" + sWorkflow
						+ "\" DESC=\"\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\"><WORKFLOWEMPLOYEES><WORKFLOWEMPLOYEE EMPLOYEE=\"" + s_sEmployee + "\"/></WORKFLOWEMPLOYEES>"
						+ "<WORKFLOWMANAGERS><WORKFLOWMANAGER EMPLOYEE=\"100\" ORDER=\"1\"/></WORKFLOWMANAGERS></WORKFLOW></WORKFLOWS>");
				}
			});
		}

		static string NewProject(string sName, string sAttributes = "")
		{
			// Saves a project open over a wide date span and returns the first digits after <ID>
			// in the reply, or an empty string if there are none. sAttributes must begin with a
			// space, as in " EXPBILLABLE=\"T\"".
			return Regex.Match(TWDatabase.ExecuteMethod("ProjectSave", "<PROJECTS><PROJECT ID=\"-1\" CLIENT=\"0\" NAME=\"" + sName + "\" LEADER=\"0\" DESC=\"\" STATUS=\"A\" GROUP=\"0\" START=\"2000-01-01\"" + sAttributes
				+ " END=\"2099-12-31\" BILL=\"A\" COST=\"0\" ACTASSONLY=\"F\" RESENTRY=\"F\" TARGET=\"0\" LINK=\"F\" LINKPATH=\"\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\" INTEGRATE=\"\"/></PROJECTS>"), "<ID>(\\d+)").Groups[1].Value;
		}

		/// <summary>
		/// The employee's time entry on the project from 08:00 (TransSave, as the administrator); returns its ID.
		/// </summary>
		static string SaveEntry(string sDate, string sStop, string sTotal, string sDesc)
		{
			// START is fixed at 0800; the calendar test passes an empty sStop for an entry of
			// duration alone.
			return Regex.Match(TWDatabase.ExecuteMethod("TransSave", "<Trans:TRANS xmlns:Trans=\"http://www.privotia.com/schemas/trans.xsd\"><TRAN ID=\"-1\" PROJECT=\"" + s_sProject + "\" TASK=\"" + s_sTask
				+ "\" EMPLOYEE=\"" + s_sEmployee + "\" DATE=\"" + sDate + "\" START=\"0800\" STOP=\"" + sStop + "\" TOTAL=\"" + sTotal + "\" DESC=\"" + sDesc + "\" OTCOSTID=\"0\" OTRATEID=\"0\" WASLINKED=\"F\" OUTSIDE=\"\" INTEGRATE=\"\"/></Trans:TRANS>"), "<ID>(\\d+)").Groups[1].Value;
		}

		static string Day
		{
			// Query-string prefix for the employee's timesheet view; callers append a yyyy-MM-dd
			// date.
			get { return "?currView=Timesheets&EmployeeID=" + s_sEmployee + "&Date="; }
		}

		static string Scalar(string sSql)
		{
			// Takes the first attribute value of the first RESULT element in the query's XML
			// reply, trimmed, and gives an empty string when no row matches.
			return Regex.Match(TWDatabase.ExecuteQuery(sSql, false), "<RESULT \\w+=\"([^\"]*)\"").Groups[1].Value.Trim();
		}

		string Query(string sSql)
		{
			string sValue = null;
			// The query runs inside AsAdmin, and its value comes out through the captured local.
			m_wsfSites.AsAdmin(() => sValue = Scalar(sSql));
			return sValue;
		}

		/// <summary>
		/// The employee's entries on dDate submitted as the employee site's send.aspx submits them; returns the sheet.
		/// </summary>
		string Submitted(string sType, DateTime dDate, params string[] asEntries)
		{
			string sSheet = null;
			m_wsfSites.AsAdmin(() =>
			{
				// Entry i runs from (9+3i):00 to (11+3i):30, 2.5 hours each. The first runs 09:00
				// to 11:30 and the second 12:00 to 14:30, so two entries make the 5.00 total that
				// the approval test expects.
				for (int i = 0; i < asEntries.Length; i++)
				{
					if (sType == CONSTANTS.SHEET_TYPE_TEMPTRANS)
						Trans.SaveTempTrans(CONSTANT.RECORD_NEW_GUID, TRACKIT_ID.Parse(s_sProject), TRACKIT_ID.Parse(s_sTask), TRACKIT_ID.Parse(s_sEmployee), dDate, (9 + 3 * i).ToString("00") + "00", (11 + 3 * i) + "30", "2.5", "0", "0", asEntries[i], "0800", false, new ArrayList());
					else
						Expenses.SaveExpense(CONSTANT.RECORD_NEW_GUID, TRACKIT_ID.Parse(s_sProject), TRACKIT_ID.Parse(s_sEmployee), 0, dDate, "", "", 25, -100, 0, 0, 0, asEntries[i], true, false, new ArrayList());
				}
				// The first entry's description doubles as the sheet title, which the next query
				// uses to find the sheet. The ID is cast to text and lower-cased before it is used
				// as the ddlSheets value and searched for in pages.
				Submit.SubmitInfo(TRACKIT_ID.Parse(s_sEmployee), dDate, dDate, asEntries[0], sType);
				sSheet = Scalar("SELECT CAST(ID AS VARCHAR(38)) AS ID FROM SHEET WHERE TITLE='" + asEntries[0] + "'").ToLower();
			});
			return sSheet;
		}

		/// <summary>
		/// The approval grid showing a sheet (the sheet list posted back as its change does); returns the entries' IDs.
		/// </summary>
		static string[] ShowSheet(ScriptBrowser sbUser, string sSheet)
		{
			// The frame page is fetched before the grid. A post back with ddlSheets as the event
			// target then selects the sheet, and the reply's CheckBox_ IDs are the entries' IDs.
			sbUser.Get("main.aspx?currView=Approve");
			sbUser.Get(Approval);
			MatchCollection mcEntries = Regex.Matches(sbUser.Post(Approval, "__EVENTTARGET", "ddlSheets", "ddlSheets", sSheet), "id='CheckBox_([\\w-]+)'");
			// Throws when the grid shows no checkbox. The second slot is null for a sheet with one
			// entry.
			return new string[] { mcEntries[0].Groups[1].Value, mcEntries.Count > 1 ? mcEntries[1].Groups[1].Value : null };
		}

		/// <summary>
		/// The grid page's post back after the toolbar's Approve, Reject or Approve By Exception (GridAction "action:reason").
		/// </summary>
		static string GridAction(ScriptBrowser sbUser, string sGrid, string sAction, params string[] asFields)
		{
			sbUser.Get(sGrid);
			// The choice travels in the GridAction cookie, with a URL-encoded reason after the
			// colon, as in reject:Wrong%20day.
			sbUser.SetCookie("GridAction", sAction);
			return sbUser.Post(sGrid, asFields);
		}

		/// <summary>
		/// The page posted as a browser posts it when a plain button's script submits it: without the type="button" inputs and the lists of several choices (set by asFields).
		/// </summary>
		static string Clicked(ScriptBrowser sbUser, string sPage, params string[] asFields)
		{
			// Turns button inputs into submit inputs and strips the name from select tags marked
			// multiple, so those lists are posted only when asFields sets them. The regex catches
			// only selects whose name comes before the multiple attribute.
			sbUser.Page = Regex.Replace(sbUser.Page.Replace("type=\"button\"", "type=\"submit\""), "(<select[^>]*) name=\"[^\"]*\"([^>]* multiple)", "$1$2");
			return sbUser.Post(sPage, asFields);
		}

		[Fact]
		public void TimesheetFormSavesTheDaysEntryAndTheGridRejectsIt()
		{
			string sDay = Day + "2031-04-07", sForm = "frm_timesheet.aspx" + sDay, sGrid = "grid_timesheet.aspx" + sDay;
			ScriptBrowser sbUser = SignedIn(m_wsfSites);
			sbUser.Get("main.aspx" + sDay);
			Assert.Contains("Submitter, Web - Monday, April 7, 2031", sbUser.Get(sGrid));
			Open(sbUser, sForm, "-1", "newRecord");
			// hdnTimesheetStartStopChanged marks the times as edited. The entry is saved as 09:00
			// to 11:30, and the stop later moves to 12:00, which gives the 3.00 checked below.
			Save(sbUser, sForm, "ddlPROJECT", s_sProject, "txtSTART", "09:00", "txtSTOP", "11:30", "hdnTimesheetStartStopChanged", "T", "txtDESC", "Site time");
			// The form leaves the saved entry's ID in the currID cookie, which is reused to reopen
			// it and, below, to pick it for the reject.
			string sID = sbUser.Cookie("currID");
			Assert.Contains("&nbsp;Site time", sbUser.Get(sGrid));
			Assert.Contains("value=\"09:00\"", Open(sbUser, sForm, sID, "changeRecord"));

			// (the description again: WebBrowser.Fields misreads a textarea whose attributes hold a '>')
			Save(sbUser, sForm, "txtSTOP", "12:00", "hdnTimesheetStartStopChanged", "T", "txtDESC", "Site time");
			Assert.Contains("&nbsp;3.00", sbUser.Get(sGrid));

			// currID tells the grid which entry the reject applies to. The reason becomes the
			// title of the sheet that the entry's TEMPTRANS row points at.
			sbUser.SetCookie("currID", sID);
			Assert.DoesNotContain("Site time", GridAction(sbUser, sGrid, "reject:Wrong%20day"));
			Assert.Equal("Wrong day", Query("SELECT SHEET.TITLE FROM SHEET JOIN TEMPTRANS ON TEMPTRANS.SHEET = SHEET.ID WHERE TEMPTRANS.[DESC] = 'Site time'"));

			// An entry of a duration alone, with no start or stop time
			Open(sbUser, sForm, "-1", "newRecord");
			// With both times blank and hdnTimesheetDurationChanged set, the entry is saved from
			// its 1.5-hour total alone.
			Save(sbUser, sForm, "ddlPROJECT", s_sProject, "txtSTART", "", "txtSTOP", "", "txtTOTAL", "1.5", "hdnTimesheetDurationChanged", "T", "txtDESC", "Phone time");
			Assert.Contains("&nbsp;Phone time", sbUser.Get(sGrid));
		}

		[Fact]
		public void TimesheetNextDayShowsThatDaysEntryInTheForm()
		{
			string sFirstDay = null, sNextDay = null;
			// Two entries on consecutive days are saved directly, so that the form can be checked
			// before and after the move.
			m_wsfSites.AsAdmin(() => { sFirstDay = SaveEntry("2031-06-09", "1000", "2", "Work of 2031-06-09"); sNextDay = SaveEntry("2031-06-10", "1000", "2", "Work of 2031-06-10"); });
			ScriptBrowser sbUser = SignedIn(m_wsfSites);
			sbUser.Get("main.aspx" + Day + "2031-06-09");
			string sGrid = sbUser.Get("grid_timesheet.aspx" + Day + "2031-06-09");
			Assert.Contains("Work of 2031-06-09", Open(sbUser, "frm_timesheet.aspx" + Day + "2031-06-09", sFirstDay, "changeRecord"));

			// The next-day link as a click follows it (its onclick's cookies, then its address); the grid's script
			// shows its first row in the form when the link asks for the form's reload.
			Match mNext = Regex.Match(sGrid, "<a\\s+onclick=\"Javascript:([^\"]*)\" href=\"([^\"]*)\"><img[^>]*alt=\"Next Day\"");
			foreach (Match mCookie in Regex.Matches(mNext.Groups[1].Value, "document\\.cookie='(\\w+)=([^']*)'"))
			{
				sbUser.SetCookie(mCookie.Groups[1].Value, mCookie.Groups[2].Value);
			}
			sGrid = sbUser.Get(mNext.Groups[2].Value);
			Assert.Contains("Tuesday, June 10, 2031", sGrid);
			// The next-day fetch must leave ReloadForm set to true.
			Assert.Equal("true", sbUser.Cookie("ReloadForm"));
			// The form address is read from the grid's formurl hidden input, and the row ID from
			// Row0_ID.
			string sForm = Regex.Match(sGrid, "id=formurl name=formurl value='([^']*)'").Groups[1].Value;
			Assert.Contains("Work of 2031-06-10", Open(sbUser, sForm, Regex.Match(sGrid, "id='Row0_ID' value='([^']*)'").Groups[1].Value, "changeRecord"));
			Save(sbUser, sForm, "txtDESC", "Edited after the move");
			// The edit must land on the next day's entry only, leaving the first day's description
			// as it was.
			Assert.Equal("Work of 2031-06-09", Query("SELECT [DESC] FROM TRANS WHERE ID=" + sFirstDay));
			Assert.Equal("Edited after the move", Query("SELECT [DESC] FROM TRANS WHERE ID=" + sNextDay));
		}

		[Fact]
		public void CalendarShowsTheMonthsHoursOpensADayAndRejectsSelectedDays()
		{
			// A 3-hour entry with no stop time, on the day the calendar will show.
			m_wsfSites.AsAdmin(() => SaveEntry("2031-04-15", "", "3", "Calendar day"));
			const string Calendar = "cal_Timesheet.aspx?currView=TimesheetCalendar";
			ScriptBrowser sbUser = SignedIn(m_wsfSites);
			sbUser.Get("main.aspx?currView=TimesheetCalendar");
			sbUser.Get(Calendar);
			// A post back with ddlYear as the event target redraws the month for the chosen
			// employee, and the day shows 3.00 regular hours.
			Assert.Contains("Reg:&nbsp;3.00 hrs", sbUser.Post(Calendar, "__EVENTTARGET", "ddlYear", "ddlMonth", "April", "ddlYear", "2031", "ddlEmployee", s_sEmployee));

			// A day's hidden cell field set to selected, with TimeSheet as the target, sends the
			// parent frame to that day's timesheet.
			Assert.Contains("window.parent.location = 'main.aspx" + Day + "2031-04-15'", sbUser.Post(Calendar, "__EVENTTARGET", "TimeSheet", "hdn_cell_2031-04-15", "selected"));
			// With reject and a reason, the day's hours leave the calendar and the reason becomes
			// the sheet title.
			Assert.DoesNotContain("Reg:&nbsp;3.00 hrs", sbUser.Post(Calendar, "__EVENTTARGET", "reject", "hdn_cell_2031-04-15", "selected", "hdnReason", "Not worked"));
			Assert.Equal("Not worked", Query("SELECT SHEET.TITLE FROM SHEET JOIN TEMPTRANS ON TEMPTRANS.SHEET = SHEET.ID WHERE TEMPTRANS.[DESC] = 'Calendar day'"));
		}

		[Fact]
		public void BulkTimeEntryAddsTheEntryForTheSelectedEmployees()
		{
			const string Page = "frm_time_entry.aspx?currView=Time_Entry";
			ScriptBrowser sbUser = SignedIn(m_wsfSites);
			sbUser.Get(Page);
			// Apply with no employee selected is refused with an alert.
			Assert.Equal("Please select at least one Employee.", Alert(sbUser.Post(Page, "__EVENTTARGET", "cmdApply")));
			sbUser.Post(Page, "__EVENTTARGET", "cmdApply", "lstTimeEntryEmployees", s_sEmployee, "ddlTimeEntryProject", s_sProject, "dtpTimeEntryDate$dtpTimeEntryDate_Date", "4/20/2031",
				"txtTimeEntryStartTime", "8:00", "txtTimeEntryEndTime", "9:15", "txtTimeEntryDescription", "Bulk entry");
			// An empty string from Alert means the page raised no alert, so the entry was
			// accepted.
			Assert.Equal("", Alert(sbUser.Page));
			sbUser.Get("main.aspx" + Day + "2031-04-20");
			Assert.Contains("&nbsp;Bulk entry", sbUser.Get("grid_timesheet.aspx" + Day + "2031-04-20"));
		}

		[Fact]
		public void ActualExpenseIsSavedWithItsMarkupAndRejected()
		{
			const string Form = "frm_actual_expenses.aspx?currView=ActExp", Grid = "grid_actual_expenses.aspx?currView=ActExp";
			string sBillable = null;
			m_wsfSites.AsAdmin(() => sBillable = NewProject("Billable Project", " EXPBILLABLE=\"T\""));
			ScriptBrowser sbUser = SignedIn(m_wsfSites);
			sbUser.Get("main.aspx?currView=ActExp");
			Open(sbUser, Form, "-1", "newRecord");
			// The expense is charged to the client with a markup of 10, which the form shows back
			// as 10.00.
			Save(sbUser, Form, "ddlActualExpenseEMPLOYEE", s_sEmployee, "ddlActualExpensePROJECT", s_sProject, "dtpActualExpenseExpenseDate$dtpActualExpenseExpenseDate_Date", "4/21/2031", "txtActualExpenseAMOUNT", "40", "chkChargeToClient", "on", "txtActualExpenseMARKUP", "10", "txtActualExpenseDESC", "Site hotel");
			// The form leaves the new expense's ID in currID, which is used to reopen it.
			string sID = sbUser.Cookie("currID");
			Assert.Contains("&nbsp;Site hotel", sbUser.Get(Grid));
			Assert.Matches("value=\"10.00\"[^>]* name=\"txtActualExpenseMARKUP\"", Open(sbUser, Form, sID, "changeRecord"));
			// A project billable by default chosen while the markup is blank: the form comes back as typed, for the save's check
			sbUser.SetCookie("action", "");
			// The action cookie is cleared first. The check is that the project list's post back
			// keeps the billable project selected while the markup is blank.
			Assert.Matches("selected=\"selected\" value=\"" + sBillable + "\"", sbUser.Post(Form, "__EVENTTARGET", "ddlActualExpensePROJECT", "ddlActualExpensePROJECT", sBillable, "txtActualExpenseMARKUP", ""));

			// With no currID set here, the reject still removes the expense from the grid, and the
			// reason becomes the title of its sheet.
			Assert.DoesNotContain("Site hotel", GridAction(sbUser, Grid, "reject:No%20receipt"));
			Assert.Equal("No receipt", Query("SELECT SHEET.TITLE FROM SHEET JOIN TEMPACTEXP ON TEMPACTEXP.SHEET = SHEET.ID WHERE TEMPACTEXP.[DESC] = 'Site hotel'"));
		}

		[Fact]
		public void EstimatedExpenseIsSavedAndDeleted()
		{
			const string Form = "frm_estimated_expenses.aspx?currView=EstExp", Grid = "grid.aspx?currView=EstExp";
			ScriptBrowser sbUser = SignedIn(m_wsfSites);
			sbUser.Get("main.aspx?currView=EstExp");
			Open(sbUser, Form, "-1", "newRecord");
			Save(sbUser, Form, "ddlEstExpProject", s_sProject, "txtEstExpAmount", "250", "dtpEstExpExpenseDate$dtpEstExpExpenseDate_Date", "4/22/2031", "txtEstExpDescription", "Travel budget");
			string sID = sbUser.Cookie("currID");
			Assert.Contains("&nbsp;Travel budget", sbUser.Get(Grid));
			// currID is parsed as a long before it goes into the SQL, and the amount must read
			// back as 250.
			Assert.Equal("250", Query("SELECT AMOUNT FROM ESTEXP WHERE ID=" + long.Parse(sID)));

			// Opening the form with deleteRecord deletes the estimate, and the grid no longer
			// lists it.
			Open(sbUser, Form, sID, "deleteRecord");
			Assert.DoesNotContain("Travel budget", sbUser.Get(Grid));
		}

		[Fact]
		public void SubmittedTimesheetIsShownInDetailAndApproved()
		{
			// Two entries of 2.5 hours give the grid's 5.00. Approval moves both into TRANS on
			// that date, which is counted as 2 below.
			string sSheet = Submitted(CONSTANTS.SHEET_TYPE_TEMPTRANS, new DateTime(2031, 5, 12), "Site week", "Site second");
			ScriptBrowser sbUser = SignedIn(m_wsfSites);
			string[] asEntries = ShowSheet(sbUser, sSheet);
			Assert.Contains("frm_Approve_Timesheet.aspx", sbUser.Page);
			Assert.Contains("&nbsp;Site second", sbUser.Page);
			Assert.Contains(">5.00</SPAN>", sbUser.Page);
			string sDetail = Open(sbUser, "frm_Approve_Timesheet.aspx?currview=Approve_Timesheet", asEntries[0], "changeRecord");
			Assert.Contains("Site week</textarea>", sDetail);
			Assert.Contains("value=\"09:00\"", sDetail);

			// Approve with the sheet chosen in ddlSheets must drop the sheet from the grid's list.
			Assert.DoesNotContain(sSheet, GridAction(sbUser, Approval, "approve", "ddlSheets", sSheet));
			Assert.Equal("2", Query("SELECT COUNT(*) AS N FROM TRANS WHERE [DATE]='20310512' AND [DESC] LIKE 'Site %'"));
		}

		[Fact]
		public void SheetsAreRejectedWithAReasonOrApprovedByException()
		{
			// One single-entry sheet to reject and one two-entry sheet to approve by exception,
			// each on its own day.
			string sRejected = Submitted(CONSTANTS.SHEET_TYPE_TEMPTRANS, new DateTime(2031, 5, 13), "Too long week");
			string sException = Submitted(CONSTANTS.SHEET_TYPE_TEMPTRANS, new DateTime(2031, 5, 14), "Mixed week", "Mixed second");
			ScriptBrowser sbUser = SignedIn(m_wsfSites);
			ShowSheet(sbUser, sRejected);
			Assert.DoesNotContain(sRejected, GridAction(sbUser, Approval, "reject:Too%20many%20hours", "ddlSheets", sRejected));
			Assert.Equal(CONSTANTS.SHEET_REJECTED, Query("SELECT STATUS FROM SHEET WHERE TITLE='Too many hours'"));

			string[] asEntries = ShowSheet(sbUser, sException);
			// Only the second entry's checkbox is posted. Afterwards the first entry is in TRANS
			// and the second still in TEMPTRANS, so the checked entry is the one held back.
			GridAction(sbUser, Approval, "approvebyexception:Second%20one", "ddlSheets", sException, "CheckBox_" + asEntries[1], "on");
			Assert.Equal("Mixed week", Query("SELECT [DESC] FROM TRANS WHERE [DATE]='20310514'"));
			Assert.Equal("Mixed second", Query("SELECT [DESC] FROM TEMPTRANS WHERE [DATE]='20310514'"));
		}

		[Fact]
		public void SubmittedExpenseIsShownInDetailAndApprovedByThePayrollOverride()
		{
			// One expense of 25, submitted as an expense sheet.
			string sSheet = Submitted(CONSTANTS.SHEET_TYPE_TEMPACTEXP, new DateTime(2031, 5, 15), "Site taxi");
			ScriptBrowser sbUser = SignedIn(m_wsfSites);
			string sEntry = ShowSheet(sbUser, sSheet)[0];
			Assert.Contains("frm_Approve_Actual_Expense.aspx", sbUser.Page);
			Assert.Contains("Site taxi</textarea>", Open(sbUser, "frm_Approve_Actual_Expense.aspx?currview=Approve_Actual_Expense", sEntry, "changeRecord"));

			const string Override = "frm_approval_override.aspx?currView=Approval_Override";
			// The override grid's hidden field for the sheet gives its row index. The match
			// ignores case because the sheet ID was lower-cased.
			string sRow = Regex.Match(sbUser.Get(Override), "hdn_sgApprovalOverrideGrid_(\\d+)\" VALUE=\"" + sSheet, RegexOptions.IgnoreCase).Groups[1].Value;
			// Approve with no row selected is refused with an alert.
			Assert.Equal("Please select a sheet.", Alert(sbUser.Post(Override, "cmdApprovalOverride", "Approve")));
			// With SelectedIndex set to that row, the expense leaves the page and reaches ACTEXP.
			Assert.DoesNotContain("Site taxi", sbUser.Post(Override, "hdn_sgApprovalOverrideGrid_SelectedIndex", sRow, "cmdApprovalOverride", "Approve"));
			Assert.Equal("Site taxi", Query("SELECT [DESC] FROM ACTEXP WHERE [DATE]='20310515'"));
		}

		[Fact]
		public void QuickAssignAssignsAndTheTreeShowsTheAssignment()
		{
			const string Page = "frm_quickassign.aspx?currView=Quick_Assign", Tree = "frmAssignment.aspx?currView=Assignments";
			string sEmployee = NewEmployee("Assignee");
			ScriptBrowser sbUser = SignedIn(m_wsfSites);
			sbUser.Get("main.aspx?currView=Quick_Assign");
			sbUser.Get(Page);
			// The action cookie is set before each click, because the Assign button's post reads
			// it.
			sbUser.SetCookie("action", "assign");
			// With no fields, Clicked sends no project list, and the page asks for a project.
			Assert.Equal("Please select a Project.", Alert(Clicked(sbUser, Page)));
			sbUser.SetCookie("action", "assign");
			// The project, employee and task lists are posted by value.
			Assert.Equal("Assign Complete", Alert(Clicked(sbUser, Page, "lstProjects", s_sAssigned, "lstEmployees", sEmployee, "lstTasks", s_sTask)));

			sbUser.Get("main.aspx?currView=Assignments");
			// The tree lists the project with an Expand post back. Expanding the project shows the
			// employee, and expanding project$employee shows the task.
			Assert.Contains("__doPostBack('clProjects$" + s_sAssigned + "','Expand')", sbUser.Get(Tree));
			Assert.Contains("Assignee, Web", sbUser.Post(Tree, "__EVENTTARGET", "clProjects$" + s_sAssigned, "__EVENTARGUMENT", "Expand"));
			Assert.Contains("&nbsp;" + WebSiteFixture.TaskName, sbUser.Post(Tree, "__EVENTTARGET", "clProjects$" + s_sAssigned + "$" + sEmployee, "__EVENTARGUMENT", "Expand"));
		}

		[Fact]
		public void ProjectBudgetIsChangedInItsFormAndByTheWizard()
		{
			string sEmployee = NewEmployee("Budgeted");
			// Assigns the new employee to the task on s_sAssigned through the API, so the ASSIGN
			// row can be found by employee and task.
			Api(siState => CAssignment.QuickAssign("<QuickAssign:QUICKASSIGN xmlns:QuickAssign=\"http://www.privotia.com/schemas/quickassign.xsd\" ASSIGNTASKSWITHTASKGROUP=\"T\" ASSIGNEMPLOYEE=\"T\" ASSIGNTASK=\"T\"><PROJECTS><ID>"
				+ s_sAssigned + "</ID></PROJECTS><EMPLOYEES><ID>" + sEmployee + "</ID></EMPLOYEES><TASKS><ID>" + s_sTask + "</ID></TASKS></QuickAssign:QUICKASSIGN>", siState));
			string sAssign = Query("SELECT ID FROM ASSIGN WHERE EMPLOYEE=" + sEmployee + " AND TASK=" + s_sTask);
			const string Form = "frm_project_budgets.aspx?currView=Project_Budget", Wizard = "frm_budgetwizard.aspx?currView=Project_Budget";
			ScriptBrowser sbUser = SignedIn(m_wsfSites);
			sbUser.Get("main.aspx?currView=Project_Budget");
			sbUser.Get(Budgets);
			Assert.Contains("&nbsp;Budgeted", sbUser.Post(Budgets, "__EVENTTARGET", "ddlProject", "ddlProject", s_sAssigned));
			// Newlines become spaces because the pattern's dot does not match newlines. The
			// lookahead keeps the search inside the ddlTask select until its closing tag.
			Assert.Matches("<select [^>]*name=\"ddlTask\"(?:(?!</select>).)*value=\"" + s_sTask + "\"", sbUser.Page.Replace("\n", " "));
			Open(sbUser, Form, sAssign, "changeRecord");
			// The adjustment and the WBS code must read back from ASSIGN as typed.
			Save(sbUser, Form, "txtProjectBudgetAdjustment", "12", "txtProjectBudgetRateCharge", "80", "txtProjectBudgetWBSCode", "WBS-1");
			Assert.Equal("12", Query("SELECT ADJHOURS FROM ASSIGN WHERE ID=" + sAssign));
			Assert.Equal("WBS-1", Query("SELECT WBS FROM ASSIGN WHERE ID=" + sAssign));

			// The wizard opens with the new employee selected.
			Assert.Contains("<option selected=\"selected\" value=\"" + sEmployee + "\">", sbUser.Get(Wizard));
			// Only the rate-of-wages box is checked, so the apply sets EMPCOST to 45.
			sbUser.Post(Wizard, "__EVENTTARGET", "cmdBudgetWizardApply", "chkBudgetWizardRateOfWages", "on", "txtBudgetWizardRateOfWages", "45");
			Assert.Equal("45", Query("SELECT EMPCOST FROM ASSIGN WHERE ID=" + sAssign));
			// A start date after the finish date is refused with an alert.
			Assert.Equal("The start date must come before the finish date.", Alert(sbUser.Post(Wizard, "__EVENTTARGET", "cmdBudgetWizardApply", "chkBudgetWizardStartDate", "on", "chkBudgetWizardFinishDate", "on",
				"txtBudgetWizardStartDate$txtBudgetWizardStartDate_Date", "5/2/2031", "txtBudgetWizardFinishDate$txtBudgetWizardFinishDate_Date", "5/1/2031")));
		}
	}
}
