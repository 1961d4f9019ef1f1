/*
 * Drives the manager site's record views with a ScriptBrowser and does by hand what the frame
 * scripts would do. Cookies such as currID, GridAction, goHref, action and the session cookie
 * carry the chosen record and command. The form is fetched through Open before Save posts it, so
 * the posted fields start from the served page. Open, Save, Alert, Rows, SignedIn, NewEmployee and
 * Api come in through the static import of ManagerSiteTests. Api runs a callback on a server state
 * for setup and for checks that go straight to the database. Tests that change shared preferences
 * or templates undo them in finally blocks.
 */
using System;
using System.Text.RegularExpressions;
using Privotia.TrackITAPI;
using Xunit;
using static Privotia.Tests.ManagerSiteTests;

namespace Privotia.Tests
{
	/// <summary>
	/// The record views of the manager site (016), used as its frames' scripts use them: the grid,
	/// toolbar (new, save, copy, delete, filter), form, tabs and their pop-up windows.
	/// </summary>
	[Collection("Web")]
	public class ManagerRecordViewsTests
	{
		readonly WebSiteFixture m_wsfSites;

		public ManagerRecordViewsTests(WebSiteFixture wsfSites)
		{
			m_wsfSites = wsfSites;
		}

		/// <summary>
		/// Signs in through SignedIn and loads main.aspx with the view current. The Grid, Open and
		/// Save calls that follow work within that view.
		/// </summary>
		ScriptBrowser View(string sView)
		{
			ScriptBrowser sbUser = SignedIn(m_wsfSites);
			sbUser.Get("main.aspx?currView=" + sView);
			return sbUser;
		}

		/// <summary>
		/// Tests load the grid before the first form, and again after saves to read the rows,
		/// filtered text or formatted values.
		/// </summary>
		static string Grid(ScriptBrowser sbUser, string sView)
		{
			return sbUser.Get("grid.aspx?currView=" + sView);
		}

		/// <summary>
		/// A new record saved from the form page; returns the page the save answered.
		/// </summary>
		static string New(ScriptBrowser sbUser, string sForm, params string[] asFields)
		{
			// ID -1 with the newRecord action gives the empty form. Plain buttons are stripped
			// before Save posts asFields, and callers read the returned page with Alert.
			Open(sbUser, sForm, "-1", "newRecord");
			return Save(NoButtons(sbUser), sForm, asFields);
		}

		/// <summary>
		/// The page without its plain buttons, which a browser does not post (some post back by script only).
		/// </summary>
		static ScriptBrowser NoButtons(ScriptBrowser sbUser)
		{
			// Removes each input tag whose type="button" attribute follows a space. Any other
			// button markup stays in the posted form.
			sbUser.Page = Regex.Replace(sbUser.Page, "<input[^>]* type=\"button\"[^>]*>", "");
			return sbUser;
		}

		static string Scalar(string sSql)
		{
			string sValue = null;
			// Api's callback must return a string, so the value is carried out through sValue. The
			// invariant culture makes a decimal such as 1.5 read as "1.5" on any machine, and a
			// null result becomes an empty string.
			Api(siState => { sValue = Convert.ToString(siState.Connection.ExecuteScalar(sSql), System.Globalization.CultureInfo.InvariantCulture); return ""; });
			return sValue;
		}

		/// <summary>
		/// Posts the page's form as its script does for a control that posts back (__doPostBack).
		/// </summary>
		static string PostBack(ScriptBrowser sbUser, string sPage, string sTarget, params string[] asFields)
		{
			// Puts __EVENTTARGET and the target name before the field pairs, as __doPostBack fills
			// its hidden field. For example, target cmdOK with one pair gives four items.
			string[] asAll = new string[asFields.Length + 2];
			asAll[0] = "__EVENTTARGET";
			asAll[1] = sTarget;
			asFields.CopyTo(asAll, 2);
			return sbUser.Post(sPage, asAll);
		}

		[Fact]
		public void ClientsAreCheckedSavedCopiedFilteredAndDeleted()
		{
			const string Form = "frm_clients.aspx?currView=Client";
			ScriptBrowser sbUser = View("Client");
			Grid(sbUser, "Client");
			// A name without an abbreviation draws the acronym alert. The next Save completes the
			// same form with an abbreviation and a contact.
			Assert.Contains("acronym", Alert(New(sbUser, Form, "txtName", "Acme")));
			Save(sbUser, Form, "txtAbbreviation", "ACM", "txtContact", "Wile");
			string sID = sbUser.Cookie("currID");
			Assert.Contains("Acme", Rows(Grid(sbUser, "Client")));
			// The same name with a different abbreviation is still refused as not unique.
			Assert.Contains("unique name", Alert(New(sbUser, Form, "txtName", "Acme", "txtAbbreviation", "AC2")));

			Open(sbUser, Form, sID, "changeRecord");
			Assert.Equal("", Alert(Save(sbUser, Form, "txtContact", "Road Runner")));
			Assert.Contains("&nbsp;Road Runner", Grid(sbUser, "Client"));

			// The copy source travels in the session cookie: its CopyID part is changed from blank
			// to the record's ID, and opening with Copy then adds a record named "Copy (1) of" the
			// original.
			sbUser.SetCookie("NORLERASessionCookie", sbUser.Cookie("NORLERASessionCookie").Replace("~~CopyID~blank", "~~CopyID~" + sID));
			Open(sbUser, Form, sID, "Copy");
			Assert.Contains("Copy (1) of Acme", Rows(Grid(sbUser, "Client")));
			// Clears GridAction before the filter steps. The filter steps later set it to
			// RemoveFilter.
			sbUser.SetCookie("GridAction", "");

			sbUser.Get("frm_filter.aspx?currView=Client");
			// An image-button post switches the filter dialog to its advanced form. An equals
			// condition then leaves only the original row, without its copy.
			sbUser.Post("frm_filter.aspx?currView=Client", "cmdFilterAdvanced.x", "1", "cmdFilterAdvanced.y", "1");
			sbUser.Post("frm_filter.aspx?currView=Client", "cboAdvFilExpression1", "=", "txtAdvFilValue1", "Acme", "cmdOK", "OK");
			Assert.Equal(new[] { "Acme" }, Rows(Grid(sbUser, "Client")));
			// Loading the grid with RemoveFilter drops the filter, so the delete check sees every
			// row again.
			sbUser.SetCookie("GridAction", "RemoveFilter");
			Grid(sbUser, "Client");

			Open(sbUser, Form, sID, "deleteRecord");
			Assert.DoesNotContain("Acme", Rows(Grid(sbUser, "Client")));
		}

		[Fact]
		public void NotesPhoneNumbersAndAddressesTabsKeepTheirRows()
		{
			// Creates the client directly through CClient.Save. The returned text is the new
			// client's ID.
			string sID = Api(siState => CClient.Save("<CLIENTS><CLIENT ID=\"-1\" REGION=\"0\" NAME=\"Tabbed\" ACR=\"TAB\" CONTACT=\"\" EMAIL=\"\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\" INTEGRATE=\"\"/></CLIENTS>", siState));
			ScriptBrowser sbUser = View("Client");
			// Each triple gives a tab page, the start of the new row's field name, and a value to
			// save in it.
			foreach (string[] asTab in new[] { new[] { "frm_notesandrisks", "Note_", "Called them" }, new[] { "frm_phonenumbers", "Number_", "555-0100" }, new[] { "frm_address", "Street1_", "1 Main St" } })
			{
				string sTab = asTab[0] + ".aspx?currView=Client";
				Open(sbUser, "frm_clients.aspx?currView=Client", sID, "changeRecord");
				// A tab switch is posted as the scripts do: goHref names the tab page, action is
				// changeTab, and posting the client form answers with that tab.
				sbUser.SetCookie("goHref", sTab);
				sbUser.SetCookie("action", "changeTab");
				string sPage = sbUser.Post("frm_clients.aspx?currView=Client");
				// The blank row's field name ends with the prefix followed by the client's ID, for
				// example Note_ and the ID.
				string sField = Regex.Match(sPage, "name=\"([^\"]*" + asTab[1] + sID + ")\"").Groups[1].Value;
				Assert.Contains("Delete(-1)", sPage);
				sPage = Save(sbUser, sTab, sField, asTab[2]);
				Assert.Contains("value=\"" + asTab[2] + "\"", sPage);
				// Once saved, the row's Delete call carries a number instead of -1, and that
				// number is the row used below.
				string sRow = Regex.Match(sPage, "Delete\\((\\d+)\\)").Groups[1].Value;
				Assert.NotEqual("", sRow);

				// currNoteID names the row to delete on each of the three tabs, and the page
				// answered by the delete must no longer hold the value.
				sbUser.SetCookie("currNoteID", sRow);
				Assert.DoesNotContain(asTab[2], Open(sbUser, sTab, sID, "deleteRecord"));
			}
		}

		[Fact]
		public void ProjectsKeepTheirBillingAndMatrixApprovalWorkflows()
		{
			const string Form = "frm_project.aspx?currView=Projects", Matrix = "frm_matrixapproval.aspx?currView=Projects";
			ScriptBrowser sbUser = View("Projects");
			Grid(sbUser, "Projects");
			Assert.Contains("unique name", Alert(New(sbUser, Form, "txtProjectName", WebSiteFixture.ProjectName)));
			// Billing F with a fixed cost of 1500 is saved, and the reopened form shows it
			// formatted as 1,500.00.
			Assert.Equal("", Alert(Save(sbUser, Form, "txtProjectName", "Bridge", "cboProjectBillingBy", "F", "txtProjectFixedCost", "1500")));
			string sID = sbUser.Cookie("currID");
			Assert.Contains("value=\"1,500.00\"", Open(sbUser, Form, sID, "changeRecord"));

			// The Matrix Approval tab: a workflow added in its edit window, then a template whose change is carried to it.
			sbUser.Get(Matrix);
			sbUser.Get("frm_matrixapproval_edit.aspx?currView=Projects&ID=-1");
			// The same hidden-list value is posted as both the employees list and the managers
			// list of the workflow.
			string sManagers = "A~~100~~Admin, Ada~~~";
			// A reply that reloads the opener shows that the edit window saved and is handing
			// control back to the tab.
			Assert.Contains("opener.location", sbUser.Post("frm_matrixapproval_edit.aspx?currView=Projects&ID=-1", "txtMatAppEditName", "Site leads", "hdnlstMatAppEditEmployees", sManagers, "hdnlstMatAppEditManagers", sManagers, "cmdMatAppEditOk", "OK"));
			Assert.Contains(">Site leads<", sbUser.Get(Matrix));

			// The templates image button switches the tab to templates, so the next workflow saved
			// from the edit window becomes the template Two leads.
			sbUser.Post(Matrix, "cmdMatAppTemplates.x", "1", "cmdMatAppTemplates.y", "1");
			sbUser.Get("frm_matrixapproval_edit.aspx?currView=Projects&ID=-1");
			sbUser.Post("frm_matrixapproval_edit.aspx?currView=Projects&ID=-1", "txtMatAppEditName", "Two leads", "hdnlstMatAppEditManagers", sManagers, "cmdMatAppEditOk", "OK");
			string sTemplate = Scalar("SELECT ID FROM WORKFLOW WHERE NAME='Two leads'");
			// Links Site leads to the template directly in the database, which gives the template
			// a workflow that uses it.
			Api(siState => { siState.Connection.ExecuteNonQuery("UPDATE WORKFLOW SET TEMPLATE=" + sTemplate + " WHERE NAME='Site leads'"); return ""; });
			string sEdit = "frm_matrixapproval_edit.aspx?currView=Projects&ID=" + sTemplate;
			Assert.Contains("value=\"Two leads\"", sbUser.Get(sEdit));
			// Saving a changed description must send the window to the template-update page for
			// this template.
			Assert.Contains("frm_matrixapproval_template_update.aspx?ID=" + sTemplate, sbUser.Post(sEdit, "txtMatAppEditDescription", "For sites", "cmdMatAppEditOk", "OK"));
			string sSiteLeads = Scalar("SELECT ID FROM WORKFLOW WHERE NAME='Site leads'");
			// The update page lists Site leads with a checkbox named after its ID. Confirming with
			// OK reloads two windows up and carries the change to the template.
			Assert.Contains("chkSelected" + sSiteLeads, sbUser.Get("frm_matrixapproval_template_update.aspx?ID=" + sTemplate));
			Assert.Contains("window.opener.opener.location", sbUser.Post("frm_matrixapproval_template_update.aspx?ID=" + sTemplate, "cmdMatAppTemUpdOK", "OK"));
			// RTRIM removes trailing spaces, so the stored description compares equal to "For
			// sites".
			Assert.Equal("For sites", Scalar("SELECT RTRIM([DESC]) FROM WORKFLOW WHERE ID=" + sTemplate));
		}

		[Fact]
		public void TaskProratingChangeIsCarriedThroughFindAndReplace()
		{
			const string Form = "frm_task.aspx?currView=Task";
			ScriptBrowser sbUser = View("Task");
			Grid(sbUser, "Task");
			// The fixture's task name is refused as taken, and a blank name is refused next on the
			// same form.
			Assert.Contains("unique name", Alert(New(sbUser, Form, "txtNAME", WebSiteFixture.TaskName)));
			Assert.Contains("enter a name", Alert(Save(sbUser, Form, "txtNAME", "")));
			Save(sbUser, Form, "txtNAME", "Survey", "txtPRORATE", "1");
			string sID = sbUser.Cookie("currID");
			// Assigns the new task to project 99, so an ASSIGN row exists to receive the task's
			// prorating.
			Api(siState => CAssignment.QuickAssign("<QUICKASSIGN ASSIGNEMPLOYEE=\"F\" ASSIGNTASK=\"T\" ASSIGNTASKSWITHTASKGROUP=\"F\"><PROJECTS><ID>99</ID></PROJECTS><EMPLOYEES><ID>0</ID></EMPLOYEES><TASKS><ID>" + sID + "</ID></TASKS></QUICKASSIGN>", siState));

			// The find-and-replace page for the TASK_PRORATE value 1.00 must ask for confirmation
			// before changing anything.
			string sFind = "frm_findreplace.aspx?RateID=1.00&ID=TASK_PRORATE";
			Assert.Contains("IDS_FIND_REPLACE_CONFIRM", sbUser.Get(sFind));
			sbUser.Post(sFind, "__EVENTTARGET", "ChangeRate2", "ChangeRate", "ChangeRate2");
			// Chooses ChangeRate2, then posts cmdOK with a date. A reply that closes the window
			// means the choice was accepted.
			Assert.Contains("this.close()", PostBack(sbUser, sFind, "cmdOK", "CDatePicker1$CDatePicker1_Date", "1/1/2024"));
			Open(sbUser, Form, sID, "changeRecord");
			Assert.Equal("", Alert(Save(sbUser, Form, "txtPRORATE", "1.5")));
			// After the task's prorating is saved as 1.5, the assignment row must also hold 1.5.
			Assert.Equal("1.5", Scalar("SELECT PRORATE FROM ASSIGN WHERE TASK=" + sID));
		}

		[Fact]
		public void RegionsCurrenciesAndTheConverter()
		{
			ScriptBrowser sbUser = View("Regions");
			Grid(sbUser, "Regions");
			Assert.Contains("enter a name", Alert(New(sbUser, "frm_region.aspx?currView=Regions", "txtName", "")));
			Save(sbUser, "frm_region.aspx?currView=Regions", "txtName", "Ontario", "txtTaxOnLabor", "13");
			// A labour tax of 13 appears in the grid formatted as 13.00.
			Assert.Contains("&nbsp;13.00", Grid(sbUser, "Regions"));

			sbUser.Get("main.aspx?currView=Currencies");
			Grid(sbUser, "Currencies");
			Assert.Equal("", Alert(New(sbUser, "frm_currencies.aspx?currView=Currencies", "txtCurrencyName", "Dollar", "txtCurrencyConversion", "1")));
			New(sbUser, "frm_currencies.aspx?currView=Currencies", "txtCurrencyName", "Euro", "txtCurrencyConversion", "1.25");
			string sEuro = sbUser.Cookie("currID");
			// A second Euro is refused as not unique even with a different conversion rate.
			Assert.Contains("unique name", Alert(New(sbUser, "frm_currencies.aspx?currView=Currencies", "txtCurrencyName", "Euro", "txtCurrencyConversion", "2")));

			Assert.Contains("value=\"10\"", sbUser.Get("frm_currencyconverter.aspx?value=10"));
			// Choosing Euro in ddlFrom posts back and converts 10 at its rate of 1.25, so
			// txtResult holds 12.5.
			Assert.Matches("value=\"12.5\"[^>]*id=\"txtResult\"", PostBack(sbUser, "frm_currencyconverter.aspx?value=10", "ddlFrom", "ddlFrom", sEuro));
		}

		[Fact]
		public void RatesApplyOvertimeRatesWhoseProratingChangeIsAudited()
		{
			ScriptBrowser sbUser = View("Overtime");
			Grid(sbUser, "Overtime");
			New(sbUser, "frm_overtime_rates.aspx?currView=Overtime", "txtOvertimeRatesName", "Double", "txtOvertimeRatesProrating", "2");
			string sOvertime = sbUser.Cookie("currID");
			// A second Double is refused as not unique.
			Assert.Contains("unique name", Alert(New(sbUser, "frm_overtime_rates.aspx?currView=Overtime", "txtOvertimeRatesName", "Double")));

			sbUser.Get("main.aspx?currView=Rates");
			Grid(sbUser, "Rates");
			// The new rate form links the CurrencyConverter to txtRatePerHour. The quote may be
			// written as &#39; or as a plain quote.
			Assert.Matches("CurrencyConverter\\((&#39;|')txtRatePerHour", Open(sbUser, "frm_rates.aspx?currView=Rates", "-1", "newRecord"));
			// The hidden list hdnlstAppOTs posts the new overtime rate as applied to the Senior
			// rate.
			Save(sbUser, "frm_rates.aspx?currView=Rates", "txtName", "Senior", "txtRatePerHour", "95", "hdnlstAppOTs", "A~~" + sOvertime + "~~Double~~~");
			// The reopened rate must offer Double under the overtime rate's ID.
			Assert.Contains("<option value=\"" + sOvertime + "\">Double</option>", Open(sbUser, "frm_rates.aspx?currView=Rates", sbUser.Cookie("currID"), "changeRecord"));

			// At the detailed audit level a changed prorating is written to the audit trail.
			Api(siState => { siState.Connection.ExecuteNonQuery("UPDATE PREFS SET AUDLEVEL=3000"); return ""; });
			// AUDLEVEL 3000 is set just before this try block, and finally returns it to 0 even
			// when an assertion fails, so other tests write no audit rows.
			try
			{
				sbUser = View("Overtime");
				Open(sbUser, "frm_overtime_rates.aspx?currView=Overtime", sOvertime, "changeRecord");
				Save(sbUser, "frm_overtime_rates.aspx?currView=Overtime", "txtOvertimeRatesProrating", "2.5");
				// Exactly one audit row about prorating must exist for this rate after it changes
				// from 2 to 2.5.
				Assert.Equal("1", Scalar("SELECT COUNT(*) FROM AUDIT WHERE TYPE='Overtime' AND LINKID='" + sOvertime + "' AND [ACTION] LIKE '%Prorating%'"));
			}
			finally
			{
				Api(siState => { siState.Connection.ExecuteNonQuery("UPDATE PREFS SET AUDLEVEL=0"); return ""; });
			}
		}

		[Fact]
		public void GroupViewsKeepTheirOwnKindOfGroup()
		{
			// The four views share frm_group, and each saves the same name.
			foreach (string sView in new[] { "Teams", "Task_Group", "Project_Group", "Expense_Categories" })
			{
				ScriptBrowser sbUser = View(sView);
				Grid(sbUser, sView);
				Assert.Contains("enter a name", Alert(New(sbUser, "frm_group.aspx?currView=" + sView, "txtName", "")));
				Assert.Equal("", Alert(Save(sbUser, "frm_group.aspx?currView=" + sView, "txtName", "Shared name", "ddlManager", "100")));
				// The save succeeds in every view even after earlier views used the name, and
				// Single confirms each grid lists it once.
				Assert.Single(Rows(Grid(sbUser, sView)), s => s == "Shared name");
				// Within the same view, the name is then refused as not unique.
				Assert.Contains("unique name", Alert(New(sbUser, "frm_group.aspx?currView=" + sView, "txtName", "Shared name")));
			}
		}

		[Fact]
		public void SecurityGroupPermissionsAreSavedAndShownInTheDatabaseTerms()
		{
			const string Form = "frm_security_groups.aspx?currView=Security";
			ScriptBrowser sbUser = View("Security");
			Grid(sbUser, "Security");
			string sPage = Open(sbUser, Form, "-1", "newRecord");
			Assert.Contains(">Clients</option>", sPage);
			// The form must show the permission list with Clients in plain words, not the raw
			// &lt;CS&gt; term.
			Assert.DoesNotContain("&lt;CS&gt;", sPage);
			// Takes the hidden security string of the new form and changes the entry for security
			// 102 from access 0 to 6.
			string sSecurity = Regex.Match(sPage, "hdnSecurityGroupSecurity\"[^>]* value=\"([^\"]*)\"").Groups[1].Value.Replace("~~102~0~", "~~102~6~");
			Assert.Equal("", Alert(Save(sbUser, Form, "txtSecurityGroupName", "Clerks", "hdnSecurityGroupSecurity", sSecurity)));
			string sID = sbUser.Cookie("currID");
			// The PERMISSION row for the group and security 102 must hold access 6, and the
			// reopened form must show the same entry.
			Assert.Equal("6", Scalar("SELECT ACCESS FROM PERMISSION WHERE [GROUP]=" + sID + " AND SECURITY=102"));
			Assert.Contains("~~102~6~", Open(sbUser, Form, sID, "changeRecord"));
			Assert.Contains("unique name", Alert(New(sbUser, Form, "txtSecurityGroupName", "Clerks")));
		}

		[Fact]
		public void ApprovalWorkflowsNeedAnApprovingManager()
		{
			const string Form = "frm_workflow.aspx?currView=Workflow";
			ScriptBrowser sbUser = View("Workflow");
			Grid(sbUser, "Workflow");
			// A name alone is refused for lack of an approving manager. The next Save adds type E
			// and a manager to the same form.
			Assert.Contains("approving manager", Alert(New(sbUser, Form, "txtWorkflowName", "Two step")));
			Assert.Equal("", Alert(Save(sbUser, Form, "ddlWorkflowType", "E", "hdnlstWorkflowManagers", "A~~100~~Admin, Ada~~~")));
			string sID = sbUser.Cookie("currID");
			Assert.Contains("<option value=\"100\">Admin, Ada</option>", Open(sbUser, Form, sID, "changeRecord"));
			// The grid shows type E as Expense.
			Assert.Contains("&nbsp;Expense", Grid(sbUser, "Workflow"));
			// The copy source is put in the session cookie's CopyID, as for clients, and the copy
			// is named "Copy (1) of" the original.
			sbUser.SetCookie("NORLERASessionCookie", sbUser.Cookie("NORLERASessionCookie").Replace("~~CopyID~blank", "~~CopyID~" + sID));
			Open(sbUser, Form, sID, "Copy");
			Assert.Contains("Copy (1) of Two step", Rows(Grid(sbUser, "Workflow")));
		}

		[Fact]
		public void TimeAndAttendanceRulesAccrueAndAccrualsAreAdjusted()
		{
			const string Form = "frm_time_and_attendance.aspx?currView=Time_Attendance";
			string sTask = Api(siState => CTask.Save("<TASKS><TASK ID=\"-1\" GROUP=\"0\" LEADER=\"0\" NAME=\"Sick leave\" DESC=\"\" GLOBAL=\"F\" PRORATE=\"1\" TARGET=\"0\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\" INTEGRATE=\"\"></TASK></TASKS>", siState));
			// Assigns the new task to project 99, which lets the accrual rule offer it as a
			// target.
			Api(siState => CAssignment.QuickAssign("<QUICKASSIGN ASSIGNEMPLOYEE=\"F\" ASSIGNTASK=\"T\" ASSIGNTASKSWITHTASKGROUP=\"F\"><PROJECTS><ID>99</ID></PROJECTS><EMPLOYEES><ID>0</ID></EMPLOYEES><TASKS><ID>" + sTask + "</ID></TASKS></QUICKASSIGN>", siState));
			ScriptBrowser sbUser = View("Time_Attendance");
			Grid(sbUser, "Time_Attendance");
			New(sbUser, Form, "m_txtTimeAndAttendanceName", "Sick days");
			string sID = sbUser.Cookie("currID");

			string sRule = "pop_tanda_accrue.aspx?currView=Time_Attendance&ID=-1&TANDAID=" + sID;
			Assert.Contains(">Sick leave</option>", sbUser.Get(sRule));
			// An amount of 0 is refused as too low.
			Assert.Contains("The amount is too low.", sbUser.Post(sRule, "m_ddlTANDAAccrueToTask", sTask, "m_txtTANDAAccrueAmount", "0", "m_cmdTANDAAccrueOK", "OK"));
			// Accruing 2 hours for every 40 worked is accepted. UpdateCallingForm passes the rule
			// back to the open form.
			Assert.Contains("UpdateCallingForm()", sbUser.Post(sRule, "m_txtTANDAAccrueAmount", "2", "m_txtTANDAAccrueWorkAmount", "40", "m_cmdTANDAAccrueOK", "OK"));
			Assert.Contains("Accrue 2.00 Hours to Sick leave for every 40.00 Hours worked", sbUser.Get(Form));
			// The rule is shown on the form but only stored when the form is saved without its
			// buttons, after which TIMATTACC holds 2.
			Save(NoButtons(sbUser), Form);
			Assert.Equal("2", Scalar("SELECT ACCAMOUNT FROM TIMATTACC WHERE TIMATT=" + sID));

			string sEmployee = NewEmployee("Accruing");
			// Inserts an accrual row for the new employee directly, starting 2024-01-01 with
			// adjustment 0. accrualadjust.aspx finds the employee through the currID cookie set
			// below.
			Api(siState => { siState.Connection.ExecuteNonQuery("INSERT INTO EMPLOYEETIMATTACC (EMPLOYEE, TASK, START, ADJUSTMENT) VALUES (" + sEmployee + "," + sTask + ",'20240101',0)"); return ""; });
			string sAdjust = "accrualadjust.aspx?StartDate=2024-01-01&Adjustment=0&Task=" + sTask;
			sbUser.SetCookie("currID", sEmployee);
			sbUser.Get(sAdjust);
			// The reply resubmits the opener's form, and the stored adjustment becomes 7.5.
			Assert.Contains("window.opener.document.forms[0].submit()", sbUser.Post(sAdjust, "txtAdjustment", "7.5", "cmdOK", "OK"));
			Assert.Equal("7.5", Scalar("SELECT ADJUSTMENT FROM EMPLOYEETIMATTACC WHERE EMPLOYEE=" + sEmployee));
		}

		[Fact]
		public void CustomFieldTemplatesGiveTheFormsTheirFields()
		{
			// Grid here is a local constant naming the custom field grid page, and it hides the
			// Grid helper inside this method.
			const string Form = "frm_customfields_template.aspx?currView=CustomFields_Template", Grid = "grid_customfields_template.aspx?currView=CustomFields_Template";
			ScriptBrowser sbUser = View("CustomFields_Template");
			sbUser.Get(Grid);
			// The grid's view list is set to C before New, so the first template is made in that
			// view. It is set to X later for the expense field.
			PostBack(sbUser, Grid, "ddlGridCustomFieldTemplatesView", "ddlGridCustomFieldTemplatesView", "C");
			New(sbUser, Form, "txtCustomFieldTemplatesName", "Account no", "chkCustomFieldTemplatesRequired", "on", "txtCustomFieldTemplatesValueAlphanumeric", "A-0");
			Assert.Contains("Account no", Rows(sbUser.Get(Grid)));
			// sTier and sReceipt start as "0", so the delete in finally still gets a complete ID
			// list if a step fails before they are set.
			string sAccount = sbUser.Cookie("currID"), sTier = "0", sReceipt = "0";
			try
			{
				// A single choice template takes its values in the values grid.
				Open(sbUser, Form, "-1", "newRecord");
				// The type change is posted as a postback that keeps the name Tier.
				PostBack(sbUser, Form, "ddlCustomFieldTemplatesType", "txtCustomFieldTemplatesName", "Tier", "ddlCustomFieldTemplatesType", "X");
				Assert.Contains("A list needs at least one value.", Alert(Save(sbUser, Form)));
				string sPage = sbUser.Post(Form, "cmdCustomFieldTemplatesAdd", "Add a value");
				// The reply to Add holds a new value row. Its lkbSave link target and txtValue
				// field name are read from the HTML, and Gold is posted through them.
				sPage = PostBack(sbUser, Form, Regex.Match(sPage, "__doPostBack\\(&#39;([^&]*lkbSave)").Groups[1].Value, Regex.Match(sPage, "name=\"([^\"]*txtValue)\"").Groups[1].Value, "Gold");
				Assert.Contains(">Gold<", sPage);
				Save(sbUser, Form);
				sTier = sbUser.Cookie("currID");

				// An actual expense field applies to the expense categories left assigned on the Advanced tab.
				string sMeals = Api(siState => CGroup.Save("<GROUPS><GROUP ID=\"-1\" TYPE=\"E\" NAME=\"Meals\" DESC=\"\" LEADER=\"0\" EFFDATE=\"2024-01-01\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\"/></GROUPS>", siState));
				Api(siState => CGroup.Save("<GROUPS><GROUP ID=\"-1\" TYPE=\"E\" NAME=\"Lodging\" DESC=\"\" LEADER=\"0\" EFFDATE=\"2024-01-01\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\"/></GROUPS>", siState));
				sbUser.Get(Grid);
				PostBack(sbUser, Grid, "ddlGridCustomFieldTemplatesView", "ddlGridCustomFieldTemplatesView", "X");
				New(sbUser, Form, "txtCustomFieldTemplatesName", "Receipt no");
				sReceipt = sbUser.Cookie("currID");
				sbUser.SetCookie("goHref", "frm_customfields_template_advanced.aspx?currView=CustomFields_Template");
				sbUser.SetCookie("action", "changeTab");
				Assert.Contains(">Meals</option>", sbUser.Post(Form));
				// Posts the assigned and available category lists so that Meals is no longer
				// assigned. No CUSTOMTEMPLATEASSIGN row may remain for it, and the grid then shows
				// the template applying to specific items.
				Save(sbUser, "frm_customfields_template_advanced.aspx?currView=CustomFields_Template", "hdnlstCustFieldTempAdvAssignedCategories", "R~~" + sMeals + "~~Meals~~~", "hdnlstCustFieldTempAdvAvailableCategories", "A~~" + sMeals + "~~Meals~~~");
				Assert.Equal("0", Scalar("SELECT COUNT(*) FROM CUSTOMTEMPLATEASSIGN WHERE CUSTOMTEMPLATE=" + sReceipt + " AND LINKID=" + sMeals));
				Assert.Contains("&lt;Specific Items&gt;", sbUser.Get(Grid));

				// A new client starts with the default value; the required field cannot be left empty.
				sbUser.Get("main.aspx?currView=Client");
				sbUser.Get("grid.aspx?currView=Client");
				sPage = Open(sbUser, "frm_clients.aspx?currView=Client", "-1", "newRecord");
				// The new client form shows the default A-0 and offers Gold as a choice.
				Assert.Contains("A-0</textarea>", sPage);
				Assert.Contains("<option value=\"Gold\">Gold</option>", sPage);
				// Leaving the required field empty is refused, and the alert text comes back with
				// escaped quotes.
				Assert.Equal("\\\"Account no\\\" is required.", Alert(Save(sbUser, "frm_clients.aspx?currView=Client", "txtName", "Fielded", "txtAbbreviation", "FLD", "ctrlCustomFields$" + sAccount, "")));
				// Filling the required field and choosing Gold lets the save through, and the
				// reopened client shows both values.
				Assert.Equal("", Alert(Save(sbUser, "frm_clients.aspx?currView=Client", "ctrlCustomFields$" + sAccount, "A-1", "ctrlCustomFields$" + sTier, "Gold")));
				sPage = Open(sbUser, "frm_clients.aspx?currView=Client", sbUser.Cookie("currID"), "changeRecord");
				Assert.Contains("A-1</textarea>", sPage);
				Assert.Contains("<option selected=\"selected\" value=\"Gold\">Gold</option>", sPage);
			}
			finally
			{
				// Deletes all three templates so later forms no longer carry their fields. An ID
				// still at "0" stands for a template that was never made.
				Api(siState => CCustomTemplate.Delete("<IDS><ID>" + sAccount + "</ID><ID>" + sTier + "</ID><ID>" + sReceipt + "</ID></IDS>", siState));
			}
		}

		[Fact]
		public void DatabaseOptionsChangeTheTerminologyOfTheNextLogin()
		{
			const string Options = "frm_dboptions_general.aspx?currView=Database_Options";
			ScriptBrowser sbUser = SignedIn(m_wsfSites);
			Assert.Contains("value=\"Receivable\"", sbUser.Get(Options));
			// A port that is not a number is refused before anything is applied.
			Assert.Contains("valid number for SMTP port", Alert(PostBack(sbUser, Options, "cmdDBOptionsApply", "txtDBOptionsSMTPPort", "x")));

			// The refused port leaves the assignments that a switch of the assignment mode clears
			string sTask = Api(siState => CTask.Save("<TASKS><TASK ID=\"-1\" GROUP=\"0\" LEADER=\"0\" NAME=\"Filing\" DESC=\"\" GLOBAL=\"F\" PRORATE=\"1\" TARGET=\"0\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\" INTEGRATE=\"\"></TASK></TASKS>", siState));
			Api(siState => CAssignment.QuickAssign("<QUICKASSIGN ASSIGNEMPLOYEE=\"F\" ASSIGNTASK=\"T\" ASSIGNTASKSWITHTASKGROUP=\"F\"><PROJECTS><ID>99</ID></PROJECTS><EMPLOYEES><ID>0</ID></EMPLOYEES><TASKS><ID>" + sTask + "</ID></TASKS></QUICKASSIGN>", siState));
			// Posting assignment mode T with the same bad port is refused too, and the task's
			// ASSIGN rows must remain, which shows nothing was applied.
			Assert.Contains("valid number for SMTP port", Alert(PostBack(sbUser, Options, "cmdDBOptionsApply", "txtDBOptionsSMTPPort", "x", "ddlDBOptionsAssignProjectTaskTo", "T")));
			Assert.NotEqual("0", Scalar("SELECT COUNT(*) FROM ASSIGN WHERE TASK=" + sTask));
			// Reloads the options page so the next post starts from a freshly served form.
			sbUser.Get(Options);
			try
			{
				// A valid port with the terms Invoice and Invoices is applied. After a new
				// sign-in, the security group form lists Invoices.
				Assert.Equal("", Alert(PostBack(sbUser, Options, "cmdDBOptionsApply", "txtDBOptionsSMTPPort", "25", "txtDBOptionsReceivablesS", "Invoice", "txtDBOptionsReceivablesP", "Invoices")));
				Assert.Equal("Invoices", Scalar("SELECT RTRIM(ITERECS) FROM PREFS"));
				sbUser = View("Security");
				Assert.Contains(">Invoices</option>", Open(sbUser, "frm_security_groups.aspx?currView=Security", "-1", "newRecord"));
			}
			finally
			{
				// Puts back the receivables terms whatever the outcome, so the next login uses the
				// earlier wording.
				Api(siState => { siState.Connection.ExecuteNonQuery("UPDATE PREFS SET ITEREC='Receivable', ITERECS='Receivables'"); return ""; });
			}
		}
	}
}
