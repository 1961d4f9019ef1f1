/*
 * Drives the employee site's pages through a WebBrowser from WebSiteFixture, posting form fields
 * and image-button clicks, and checks both the returned HTML and the database. Records the pages
 * need are made beforehand by API methods and by the site's own Trans, Expenses and Submit calls,
 * each run inside the fixture's AsAdmin, and SQL scalars read results back. The IDs of the
 * fixture's project, task and administrator are looked up once into static fields, because xUnit
 * makes a new instance for each test.
 */
using System;
using System.Text.RegularExpressions;
using System.Xml;
using Privotia.Shared;
using Privotia.TrackIT;
using Privotia.TrackIT.TrackITComponent;
using Xunit;

namespace Privotia.Tests
{
	/// <summary>
	/// The employee site's timesheet, estimate, submit, report, rejected and option pages as a browser
	/// without script uses them; each test keeps to dates of its own.
	/// </summary>
	[Collection("Web")]
	public class EmployeeSitePagesTests
	{
		readonly WebSiteFixture m_wsfSites;
		/// <summary>
		/// Filled by the first constructor and kept for the whole run; s_sAssignment stays null
		/// until Assign has made the assignment.
		/// </summary>
		static string s_sProject, s_sTask, s_sEmployee, s_sAssignment;

		public EmployeeSitePagesTests(WebSiteFixture wsfSites)
		{
			m_wsfSites = wsfSites;
			if (s_sProject == null)
			{
				s_sProject = Scalar("SELECT ID FROM PROJECT WHERE NAME='" + WebSiteFixture.ProjectName + "'");
				s_sTask = Scalar("SELECT ID FROM TASK WHERE NAME='" + WebSiteFixture.TaskName + "'");
				s_sEmployee = Scalar("SELECT ID FROM EMPLOYEE WHERE LAST='Admin'");
			}
		}

		string Scalar(string sSql)
		{
			string sValue = null;
			// Returns the first column of the first row as text, or "" when there is no row; the
			// value leaves the lambda through sValue.
			m_wsfSites.AsAdmin(() => { CDataTable dtResult = new CDataTable(TWDatabase.ExecuteQuery(sSql, false)); sValue = dtResult.Rows.Count == 0 ? "" : dtResult.Rows[0][0].ToString(); });
			return sValue;
		}

		string Api(string sMethod, string sXml)
		{
			string sReply = null;
			m_wsfSites.AsAdmin(() => sReply = TWDatabase.ExecuteMethod(sMethod, sXml));
			return sReply;
		}

		static string SavedID(string sReply)
		{
			// Takes the text after the first <INSERTED><ID>, so "<INSERTED><ID>42</ID>" gives
			// "42"; with no match the result is "".
			return Regex.Match(sReply, "<INSERTED><ID>([^<]*)").Groups[1].Value;
		}

		/// <summary>A custom field of time (M) or expense (X) entries, made once.</summary>
		string Template(string sLinkType)
		{
			// The name "Web M" or "Web X" is the key: an empty lookup means the field does not
			// exist yet, so it is saved with ID -1 and its ID taken from the reply.
			string sID = Scalar("SELECT ID FROM CUSTOMTEMPLATE WHERE NAME='Web " + sLinkType + "'");
			return sID != "" ? sID : SavedID(Api("CustomTemplateSave", "<CUSTOMTEMPLATES><CUSTOMTEMPLATE ID=\"-1\" LINKTYPE=\"" + sLinkType + "\" TYPE=\"A\" NAME=\"Web " + sLinkType + "\" REQUIRED=\"F\" DESC=\"\" HIDE=\"F\"/></CUSTOMTEMPLATES>"));
		}

		/// <summary>The administrator's assignment to the web task, with a budget of 40 hours, made once.</summary>
		void Assign()
		{
			if (s_sAssignment != null)
				return;
			// The QuickAssign reply is not read; the new assignment's ID comes from a query on its
			// project, task and employee.
			Api("AssignmentQuickAssign", "<QuickAssign:QUICKASSIGN xmlns:QuickAssign=\"http://www.privotia.com/schemas/quickassign.xsd\" ASSIGNTASKSWITHTASKGROUP=\"T\" ASSIGNEMPLOYEE=\"T\" ASSIGNTASK=\"T\">"
				+ "<PROJECTS><ID>" + s_sProject + "</ID></PROJECTS><EMPLOYEES><ID>" + s_sEmployee + "</ID></EMPLOYEES><TASKS><ID>" + s_sTask + "</ID></TASKS></QuickAssign:QUICKASSIGN>");
			s_sAssignment = Scalar("SELECT ID FROM ASSIGN WHERE PROJECT=" + s_sProject + " AND TASK=" + s_sTask + " AND EMPLOYEE=" + s_sEmployee);
			XmlDocument xdAssignment = new XmlDocument();
			xdAssignment.LoadXml(Api("AssignmentGetInfo", "<GetInfo:ID xmlns:GetInfo=\"http://www.privotia.com/schemas/getinfo.xsd\">" + s_sAssignment + "</GetInfo:ID>"));
			// The shallow clone keeps all the assignment's attributes but no children, so the save
			// sends the read values with HOURS set to 40 and only empty OTRATE and OTCOST
			// children.
			XmlElement xeAssignment = (XmlElement)xdAssignment.DocumentElement.CloneNode(false);
			xeAssignment.SetAttribute("HOURS", "40");
			xeAssignment.InnerXml = "<OTRATE></OTRATE><OTCOST></OTCOST>";
			Api("AssignmentSave", "<Assignment:ASSIGNMENTS xmlns:Assignment=\"http://www.privotia.com/schemas/assignment.xsd\" ASSIGNEMPLOYEE=\"T\">" + xeAssignment.OuterXml + "</Assignment:ASSIGNMENTS>");
		}

		Guid AddTime(string sProject, DateTime dDate, string sStart, string sStop, string sDuration)
		{
			Guid guidEntry = Guid.Empty;
			// sStart and sStop are hhmm text such as "0900" and sDuration is hours; "Planning" is
			// the text the time report later shows after the hours. The reply's inserted ID is
			// parsed as a GUID.
			m_wsfSites.AsAdmin(() => guidEntry = new Guid(SavedID(Trans.SaveTempTrans(CONSTANT.RECORD_NEW_GUID, TRACKIT_ID.Parse(sProject), TRACKIT_ID.Parse(s_sTask), TRACKIT_ID.Parse(s_sEmployee),
				dDate, sStart, sStop, sDuration, "0", "0", "Planning", "0800", false, null))));
			return guidEntry;
		}

		void AddExpense(DateTime dDate, double dAmount)
		{
			m_wsfSites.AsAdmin(() => Expenses.SaveExpense(CONSTANT.RECORD_NEW_GUID, TRACKIT_ID.Parse(s_sProject), TRACKIT_ID.Parse(s_sEmployee), 0, dDate, "", "", dAmount, 0, 0, 0, 0, "Taxi", true, true, null));
		}

		static string Text(string sHtml)
		{
			// Each tag becomes a space and each run of white space one space, so
			// "<td>Total</td><td>2.00</td>" reads " Total 2.00 ".
			return Regex.Replace(Regex.Replace(sHtml, "<[^>]*>", " "), "\\s+", " ");
		}

		static string[] Click(string sButton)
		{
			// An image button posts where it was clicked as name.x and name.y; sending both makes
			// the page take that button as clicked.
			return new string[] { sButton + ".x", "1", sButton + ".y", "1" };
		}

		static string[] With(string[] sFields, params string[] sMore)
		{
			// The extra name/value pairs come first and sFields after them: With(Click("cmdSave"),
			// "txtDate", "1/1/2032") gives txtDate, 1/1/2032, cmdSave.x, 1, cmdSave.y, 1.
			string[] sAll = new string[sFields.Length + sMore.Length];
			sMore.CopyTo(sAll, 0);
			sFields.CopyTo(sAll, sMore.Length);
			return sAll;
		}

		[Fact]
		public void BulkTimesheetAddsARowOfHoursRefreshesAndSaves()
		{
			WebBrowser wbUser = m_wsfSites.SignedIn();
			// 3/14/2032 is a Sunday, and the refreshed week runs from Monday Mar. 8 to Sunday Mar.
			// 14; day column 0 is Mar. 8 and column 2 is Mar. 10.
			string sPage = wbUser.Post("bulktime.aspx", wbUser.Get("bulktime.aspx"), With(Click("cmdRefresh"), "txtDate", "3/14/2032"));
			Assert.Contains("Mar. 8", sPage);
			sPage = wbUser.Post("bulktime.aspx", sPage, "cboProject", s_sProject);
			// New hours go in the txtDayInput fields of row 0; once saved, the row shows them in
			// txtDay fields with two decimals, and the total row sums them: 2 + 3.5 = 5.50.
			sPage = wbUser.Post("bulktime.aspx", sPage, With(Click("cmdSave"), "cboProject", s_sProject, "cboTask", s_sTask, "txtDayInput_0_0", "2", "txtDayInput_0_2", "3.5"));
			Assert.Equal("", WebBrowser.Field(sPage, "ErrorMsg"));
			Assert.Equal("2.00", WebBrowser.Field(sPage, "txtDay_0_0"));
			Assert.Equal("3.50", WebBrowser.Field(sPage, "txtDay_0_2"));
			Assert.Contains(" Total 2.00 0.00 3.50 0.00 0.00 0.00 0.00 5.50 ", Text(sPage));

			// New hours replace the day's entry; a day holds at most 23.98 hours
			sPage = wbUser.Post("bulktime.aspx", sPage, With(Click("cmdSave"), "txtDay_0_0", "1.25"));
			// The sum is 1.25, not 3.25, because the new hours replaced the 2 on Mar. 8.
			Assert.Equal("1.25", Scalar("SELECT SUM(TOTAL) AS TOTAL FROM TEMPTRANS WHERE [DATE]='20320308'"));
			sPage = wbUser.Post("bulktime.aspx", sPage, With(Click("cmdSave"), "txtDay_0_1", "24"));
			Assert.Equal("Time cannot be more than 23.98 hours per day.", WebBrowser.Field(sPage, "ErrorMsg"));

			// Refreshing a newly loaded page reads the week back from the database: 1.25 + 3.5 =
			// 4.75, so the refused 24 hours were not stored.
			sPage = wbUser.Post("bulktime.aspx", wbUser.Get("bulktime.aspx"), With(Click("cmdRefresh"), "txtDate", "3/14/2032"));
			Assert.Contains(" Total 1.25 0.00 3.50 0.00 0.00 0.00 0.00 4.75 ", Text(sPage));
			// Ticking delete_0 and saving removes the row and its entries for the whole week.
			sPage = wbUser.Post("bulktime.aspx", sPage, With(Click("cmdSave"), "delete_0", "on"));
			Assert.Null(WebBrowser.Field(sPage, "txtDay_0_0"));
			Assert.Equal("0", Scalar("SELECT COUNT(*) AS N FROM TEMPTRANS WHERE [DATE]>='20320308' AND [DATE]<='20320314'"));
		}

		[Fact]
		public void BulkTimeDetailSetsACellsDescriptionBillableFlagAndCustomField()
		{
			string sTemplate = Template("M");
			WebBrowser wbUser = m_wsfSites.SignedIn();
			// 3/21/2032 is also a Sunday, so column 0 here is Monday Mar. 15, the date the entry
			// query below uses.
			string sPage = wbUser.Post("bulktime.aspx", wbUser.Get("bulktime.aspx"), With(Click("cmdRefresh"), "txtDate", "3/21/2032"));
			sPage = wbUser.Post("bulktime.aspx", sPage, With(Click("cmdSave"), "cboProject", s_sProject, "cboTask", s_sTask, "txtDayInput_0_0", "2"));

			// The cell's detail button opens the popup on the cell's entry
			sPage = wbUser.Post("bulktime.aspx", sPage, Click("detail_0_0"));
			// The detail button answers with a script that opens the popup; its URL is cut from
			// the window.open call, since this browser runs no script.
			string sPopupUrl = Regex.Match(sPage, "window.open\\('([^']*)'").Groups[1].Value;
			Assert.StartsWith("bulktimedetail.aspx?CALLCONTROL=txtDay_0_0&pid=" + s_sProject + "&tid=" + s_sTask, sPopupUrl);
			string sPopup = wbUser.Get(sPopupUrl);
			Assert.Contains("onclick=\"UpdateParent(&#39;txtDay_0_0&#39;);\"", sPopup.Replace("onClick", "onclick"));
			sPopup = wbUser.Post(sPopupUrl, sPopup, With(Click("cmdSaveChanges"), "txt_" + sTemplate, "TICKET-21"));
			// The popup answers with a script that would set the cell's CF_0_0 field; the value is
			// cut from its string literal, and Regex.Unescape turns backslash escapes back into
			// characters.
			string sCustomFields = Regex.Unescape(Regex.Match(sPopup, "getElementById\\('CF_0_0' \\) ;  control.value = \"([^\"]*)\"").Groups[1].Value);
			Assert.Contains("TICKET-21", sCustomFields);

			// The popup's script and UpdateParent put the details into the cell's fields; saving writes them
			sPage = wbUser.Post("bulktime.aspx", sPage, With(Click("cmdSave"), "CF_0_0", sCustomFields, "DESC_0_0", "Met the client", "OTRATEID_0_0", "1"));
			Assert.Equal("", WebBrowser.Field(sPage, "ErrorMsg"));
			Assert.Equal("Met the client", WebBrowser.Field(sPage, "DESC_0_0"));
			// The entry is found by its date, OTRATEID 1 and its 2 hours; its custom value is
			// reached through TEMPCUSTOM.LINKID, which holds the entry's ID as text.
			string sEntry = Scalar("SELECT CAST(ID AS VARCHAR(38)) AS ID FROM TEMPTRANS WHERE [DATE]='20320315' AND OTRATEID=1 AND TOTAL=2");
			Assert.Equal("TICKET-21", Scalar("SELECT VALUE FROM TEMPCUSTOMVALUE, TEMPCUSTOM WHERE TEMPCUSTOMVALUE.TEMPCUSTOM=TEMPCUSTOM.ID AND TEMPCUSTOM.LINKID='" + sEntry + "'"));
		}

		[Fact]
		public void EstimateToCompleteIsChangedAndSaved()
		{
			Assign();
			WebBrowser wbUser = m_wsfSites.SignedIn();
			string sPage = wbUser.Get("estimate.aspx");
			Assert.Contains(">40.00<", sPage);
			// Finds the name of the first field ending in RemainingHours after the task's name
			// without crossing into a later table row, which the (?!<tr) check prevents;
			// Singleline lets the dot span lines.
			string sEstimate = Regex.Match(sPage, WebSiteFixture.TaskName + "<(?:(?!<tr).)*?name=\"([^\"]*RemainingHours)\"", RegexOptions.Singleline).Groups[1].Value;

			sPage = wbUser.Post("estimate.aspx", sPage, With(Click("cmdSave"), sEstimate, "-2"));
			Assert.StartsWith("One or more fields in the \"Estimate to Complete\" column contain invalid data.", WebBrowser.Field(sPage, "ErrorMsg"));
			// ErrorMsg is posted empty, since the page carries the earlier message in that field.
			sPage = wbUser.Post("estimate.aspx", sPage, With(Click("cmdSave"), sEstimate, "12.5", "ErrorMsg", ""));
			Assert.Equal("12.50", WebBrowser.Field(sPage, sEstimate));
			Assert.Equal("12.5", Scalar("SELECT ETC FROM ASSIGN WHERE ID=" + s_sAssignment));
		}

		[Fact]
		public void SendSubmitsTheTimesheetAndTheExpenseSheetOfARange()
		{
			AddTime(s_sProject, new DateTime(2032, 4, 5), "0900", "1100", "2");
			AddExpense(new DateTime(2032, 4, 5), 25);
			WebBrowser wbUser = m_wsfSites.SignedIn();
			string sPage = wbUser.Get("send.aspx");
			Assert.Equal("Timesheet for Ada Admin", WebBrowser.Field(sPage, "txtTimesheetTitle"));

			sPage = wbUser.Post("send.aspx", sPage, With(Click("cmdSend"), "txtTFrom", "4/6/2032", "txtTTo", "4/5/2032"));
			Assert.Equal("The From date should be before the To date.", WebBrowser.Field(sPage, "ErrorMsg"));
			sPage = wbUser.Post("send.aspx", sPage, With(Click("cmdSend"), "txtTFrom", "4/5/2032", "txtTTo", "4/5/2032", "txtEFrom", "4/5/2032", "txtETo", "4/5/2032", "ErrorMsg", ""));
			Assert.Equal("", WebBrowser.Field(sPage, "ErrorMsg"));
			// The reply leads on to timerlist.aspx with the range, its slashes URL-encoded as %2f.
			Assert.Contains("timerlist.aspx?submit=Y&from=4%2f5%2f2032&to=4%2f5%2f2032", sPage);

			// Nothing of the range is left unsubmitted (without an approval workflow the sheets are approved at once)
			Assert.Equal("0", Scalar("SELECT COUNT(*) AS N FROM TEMPTRANS WHERE [DATE]='20320405' AND SHEET='" + CONSTANTS.NO_SHEET + "'"));
			Assert.Equal("0", Scalar("SELECT COUNT(*) AS N FROM TEMPACTEXP WHERE [DATE]='20320405' AND SHEET='" + CONSTANTS.NO_SHEET + "'"));
			// UNION ALL over TRANS and TEMPTRANS counts the 2 hours once, whichever table the sent
			// entry now lies in.
			Assert.Equal("2", Scalar("SELECT SUM(TOTAL) AS TOTAL FROM (SELECT TOTAL FROM TRANS WHERE [DATE]='20320405' UNION ALL SELECT TOTAL FROM TEMPTRANS WHERE [DATE]='20320405') DERIVEDTBL"));
		}

		[Fact]
		public void ReportsShowTablesComputedFromTheEntriesOfTheRange()
		{
			// Entries of 2 and 1.5 hours and expenses of 20 and 30 on May 3 and 4 give the totals
			// checked below: 3.50 hours and $50.00.
			AddTime(s_sProject, new DateTime(2032, 5, 3), "0900", "1100", "2");
			AddTime(s_sProject, new DateTime(2032, 5, 4), "0900", "1030", "1.5");
			AddExpense(new DateTime(2032, 5, 3), 20);
			AddExpense(new DateTime(2032, 5, 4), 30);
			WebBrowser wbUser = m_wsfSites.SignedIn();
			string sPage = wbUser.Get("report.aspx");
			Assert.Equal(7, Regex.Matches(sPage, "name=\"RadioButtonList1\"").Count);
			sPage = wbUser.Post("report.aspx", sPage, With(Click("cmdPreview"), "txtFrom", "5/3/2032", "txtTo", "5/4/2032"));
			Assert.Equal("Please choose a report.", WebBrowser.Field(sPage, "ErrorMsg"));
			sPage = wbUser.Post("report.aspx", sPage, With(Click("cmdPreview"), "RadioButtonList1", "1", "txtFrom", "5/3/2032", "txtTo", "5/4/2032", "ErrorMsg", ""));
			Assert.Contains("window.open('rep_time_protas.aspx?from=5/3/2032&to=5/4/2032'", sPage);

			const string RANGE = ".aspx?from=5/3/2032&to=5/4/2032";
			Assert.Contains(" Web Project Web Task 9:00 AM 11:00 AM 2.00 Planning Total 2.00 ", Text(wbUser.Get("rep_time" + RANGE)));
			Assert.Contains(" Grand Total 3.50 ", Text(wbUser.Get("rep_time" + RANGE)));
			Assert.Contains(" Web Project Web Task 3.50 100.00% ", Text(wbUser.Get("rep_time_protas" + RANGE)));
			Assert.Contains(" Web Task 3.50 100.00% Grand Total: 3.50 100% ", Text(wbUser.Get("rep_time_tas" + RANGE)));
			Assert.Contains(" Grand Total $50.00 ", Text(wbUser.Get("rep_expense" + RANGE)));
			Assert.Contains(" Web Project [None] $50.00 Total: $50.00 ", Text(wbUser.Get("rep_expense_pro" + RANGE)));
			Assert.Contains(" [None] $50.00 Grand Total: $50.00 ", Text(wbUser.Get("rep_expense_cate" + RANGE)));
			Assert.Contains("No data available for this report.", wbUser.Get("rep_time" + ".aspx?from=5/3/2031&to=5/4/2031"));
			// Before any accrual rule is linked to the employee, the accrual report has no data.
			Assert.Contains("No data available for this report.", wbUser.Get("rep_accrue" + RANGE));

			// An accrual rule for the web task: its balance computed from the approved time
			string sRule = SavedID(Api("TimeAndAttendanceSave", "<TIMATTS><TIMATT ID=\"-1\" NAME=\"Web Accruals\" DESC=\"\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\"><TIMATTACCS>"
				+ "<TIMATTACC TASK=\"" + s_sTask + "\" ACCAMOUNT=\"1\" ACCUNIT=\"H\" MAXAMOUNT=\"0\" MAXUNIT=\"H\" WORAMOUNT=\"2\" WORUNIT=\"H\" TYPE=\"N\"/></TIMATTACCS></TIMATT></TIMATTS>"));
			Api("EmployeeChangeAccrual", "<ChangeAccrual:CHANGEACCRUAL xmlns:ChangeAccrual=\"http://www.privotia.com/schemas/changeaccrual.xsd\" EMPLOYEE=\"" + s_sEmployee + "\" TIMATT=\"" + sRule + "\"/>");
			// Any two-decimal balance passes, as the balance also counts time that other tests
			// enter on the web task in the shared database.
			Assert.Matches(" \\d+\\.\\d\\d available hours left for Web Task starting from ", Text(wbUser.Get("rep_accrue" + RANGE)));
		}

		[Fact]
		public void RejectedEntriesAreListedWithTheApproversReason()
		{
			// A project whose timesheets the administrator approves; its submitted sheet is rejected
			string sProject = SavedID(Api("ProjectSave", "<PROJECTS><PROJECT ID=\"-1\" CLIENT=\"0\" NAME=\"Reviewed Project\" LEADER=\"0\" DESC=\"\" STATUS=\"A\" GROUP=\"0\""
				+ " START=\"2000-01-01\" END=\"2099-12-31\" BILL=\"A\" COST=\"0\" ACTASSONLY=\"F\" RESENTRY=\"F\" TARGET=\"0\" LINK=\"F\" LINKPATH=\"\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\" INTEGRATE=\"\"/></PROJECTS>"));
			// The administrator is both the workflow's employee and its first manager, so a
			// submitted sheet of this project waits for approval.
			Api("WorkflowSave", "<WORKFLOWS><WORKFLOW ID=\"-1\" PROJECT=\"" + sProject + "\" TEMPLATE=\"-1\" EMPLOYEE=\"0\" NAME=\"Web Approval\" TYPE=\"T\" DESC=\"\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\">"
				+ "<WORKFLOWEMPLOYEES><WORKFLOWEMPLOYEE EMPLOYEE=\"" + s_sEmployee + "\"/></WORKFLOWEMPLOYEES>"
				+ "<WORKFLOWMANAGERS><WORKFLOWMANAGER EMPLOYEE=\"" + s_sEmployee + "\" ORDER=\"1\"/></WORKFLOWMANAGERS></WORKFLOW></WORKFLOWS>");
			Guid guidEntry = AddTime(sProject, new DateTime(2032, 6, 7), "1300", "1400", "1");
			try
			{
				m_wsfSites.AsAdmin(() => Submit.SubmitInfo(TRACKIT_ID.Parse(s_sEmployee), new DateTime(2032, 6, 7), new DateTime(2032, 6, 7), "Week 23", CONSTANTS.SHEET_TYPE_TEMPTRANS));
				string sSheet = Scalar("SELECT CAST(SHEET AS VARCHAR(38)) AS SHEET FROM TEMPTRANS WHERE ID='" + guidEntry + "'");
				// The TITLE sent with the rejection is the reason that the rejected page lists.
				Api("SubmitWorkflowAction", "<WorkflowAction:WORKFLOWACTION xmlns:WorkflowAction=\"http://www.privotia.com/schemas/workflowaction.xsd\" ACTION=\""
					+ CONSTANTS.APPROVE_REJECT_SHEET + "\" TYPE=\"" + CONSTANTS.SHEET_TYPE_TEMPTRANS + "\" SHEET=\"" + sSheet + "\" TITLE=\"Wrong project\"/>");

				// Signing in leads to the rejected entries
				WebBrowser wbUser = new WebBrowser(m_wsfSites.Url(WebSiteFixture.EmployeeSite));
				string sPage;
				WebSiteFixture.SignIn(wbUser, WebSiteFixture.AdminPassword, out sPage);
				Assert.Equal("/rejected.aspx", wbUser.Location);
				Assert.Contains(" 6/7/2032 13:00 14:00 Wrong project ", Text(sPage));
				Assert.Contains("href=\"timerframe.aspx?reject=Y\"", sPage);
			}
			finally
			{
				// The entry is deleted even when an assert fails; as this test shows, a rejected
				// entry makes sign-in land on rejected.aspx.
				m_wsfSites.AsAdmin(() => Trans.DeleteTime(new System.Collections.ArrayList(new object[] { guidEntry })));
			}
		}

		[Fact]
		public void OptionsAreSavedAndAMismatchedPasswordIsRefused()
		{
			WebBrowser wbUser = m_wsfSites.SignedIn();
			string sOptions = wbUser.Get("option.aspx");
			Assert.Equal("T", WebBrowser.Field(sOptions, "cboDEFView"));
			// Password and confirmation differ by one letter, so the save is refused with the
			// mismatch message.
			string sPage = wbUser.Post("option.aspx", sOptions, With(Click("cmdSave"), "txtPWD", "newpass", "txtPWDConfirm", "newpas"));
			Assert.StartsWith("\"Password\" and \"Confirm password\" do not match.", WebBrowser.Field(sPage, "ErrorMsg"));
			try
			{
				sPage = wbUser.Post("option.aspx", sPage, With(Click("cmdSave"), "ErrorMsg", "", "cboDEFView", "B", "txtDayStart", "7:30", "txtEDFrom", "3/1/2032", "txtEDTo", "3/31/2032", "txtPWD", "newpass", "txtPWDConfirm", "newpass"));
				Assert.Equal("", WebBrowser.Field(sPage, "ErrorMsg"));
				sPage = wbUser.Get("option.aspx");
				Assert.Equal("07:30", WebBrowser.Field(sPage, "txtDayStart"));
				Assert.Equal("3/1/2032", WebBrowser.Field(sPage, "txtEDFrom"));
				Assert.Equal("B", WebBrowser.Field(sPage, "cboDEFView"));

				// The new password signs in, to the new default view
				WebBrowser wbAgain = new WebBrowser(m_wsfSites.Url(WebSiteFixture.EmployeeSite));
				// The sign-in uses the password in capitals, "NEWPASS", although it was typed as
				// "newpass", and still succeeds.
				WebSiteFixture.SignIn(wbAgain, "NEWPASS", out sPage);
				Assert.Equal("/bulktime.aspx", wbAgain.Location);
			}
			finally
			{
				// Posting from the first copy of the page sends its original values with the old
				// password, so the default view and the other options go back as well.
				wbUser.Post("option.aspx", sOptions, With(Click("cmdSave"), "txtPWD", WebSiteFixture.AdminPassword, "txtPWDConfirm", WebSiteFixture.AdminPassword));
			}
		}

		[Fact]
		public void TaskProgressShowsTheAssignmentsBudgetOnTimerAndBulkTime()
		{
			Assign();
			WebBrowser wbUser = m_wsfSites.SignedIn();
			// The task progress on the timer page shows Assign's 40-hour budget once the project
			// is chosen.
			string sPage = wbUser.Post("timer.aspx", wbUser.Get("timer.aspx"), "cboProject", s_sProject);
			Assert.Contains(" Task Progress Start date ", Text(sPage));
			Assert.Contains(" Budget - actual 40.00h - ", Text(sPage));

			sPage = wbUser.Post("bulktime.aspx", wbUser.Get("bulktime.aspx"), With(Click("cmdRefresh"), "txtDate", "8/1/2032"));
			Assert.Contains("Select Refresh to show estimate information", sPage);
			sPage = wbUser.Post("bulktime.aspx", sPage, With(Click("cmdSave"), "cboProject", s_sProject, "cboTask", s_sTask, "txtDayInput_0_0", "3"));
			// TextboxName is posted as txtDay_0_0, the cell just saved for the web task, along
			// with the click on the progress button inside tblTaskProgress.
			sPage = wbUser.Post("bulktime.aspx", sPage, With(Click("tblTaskProgress$cmdTaskProgress"), "TextboxName", "txtDay_0_0"));
			Assert.Contains(" Budget - actual 40.00h - ", Text(sPage));
		}

		[Fact]
		public void CustomFieldsOfTimeAndExpenseEntriesAreSavedAndShown()
		{
			string sTicket = "txt_" + Template("M"), sReceipt = "txt_" + Template("X");
			WebBrowser wbUser = m_wsfSites.SignedIn();
			string sPage = wbUser.Post("timer.aspx", wbUser.Get("timer.aspx"), "cboProject", s_sProject);
			// cmdCustomField opens the custom fields, and cmdGeneral goes back while posting the
			// typed value, which the following save stores with the entry.
			sPage = wbUser.Post("timer.aspx", sPage, Click("cmdCustomField"));
			sPage = wbUser.Post("timer.aspx", sPage, With(Click("cmdGeneral"), sTicket, "TICKET-30"));
			sPage = wbUser.Post("timer.aspx", sPage, With(Click("cmdSave"), "txtDate", "9/6/2032", "txtStart", "9:00", "txtStop", "10:00", "txtDuration", "1:00"));
			Assert.Equal("", WebBrowser.Field(sPage, "ErrorMsg"));
			// The entry is found by its date, which no other test here uses, and its ID cast to
			// text builds the edit link.
			string sEdit = "timer.aspx?EditItem=" + Scalar("SELECT CAST(ID AS VARCHAR(38)) AS ID FROM TEMPTRANS WHERE [DATE]='20320906'");
			sPage = wbUser.Post(sEdit, wbUser.Get(sEdit), Click("cmdCustomField"));
			Assert.Matches(">\\s*TICKET-30</textarea>", sPage);

			sPage = wbUser.Post("expenser.aspx", wbUser.Get("expenser.aspx"), Click("cmdCustom"));
			sPage = wbUser.Post("expenser.aspx", sPage, With(Click("cmdGeneral"), sReceipt, "R-30"));
			sPage = wbUser.Post("expenser.aspx", sPage, With(Click("cmdSave"), "txtDate", "9/6/2032", "txtAmount", "9", "txtDescription", "Bus"));
			Assert.Equal("", WebBrowser.Field(sPage, "ErrorMsg"));
			sEdit = "expenser.aspx?EditItem=" + Scalar("SELECT CAST(ID AS VARCHAR(38)) AS ID FROM TEMPACTEXP WHERE [DATE]='20320906'");
			sPage = wbUser.Post(sEdit, wbUser.Get(sEdit), Click("cmdCustom"));
			Assert.Matches(">\\s*R-30</textarea>", sPage);
		}
	}
}
