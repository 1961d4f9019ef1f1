/*
 * Drives the manager site's report pages and first-run setup pages through ScriptBrowser, one
 * request at a time, and checks the markup, alerts and PDF text that come back. The report tests
 * share the web fixture's database. They add projects, time and expenses through the API helpers,
 * step through a report's wizard with Step, then read the finished report with Pdf. The setup
 * tests use SetupFixture, which builds three databases and a temporary copy of the site. SetupSite
 * serves that copy with its clock shifted forward. Records the report tests add stay behind; the
 * custom-field and security tests undo their own changes in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Privotia.Shared;
using Privotia.TrackITAPI;
using Xunit;

namespace Privotia.Tests
{
	/// <summary>
	/// The manager site's reports (explorer, wizard steps, who may run a report, the PDF) on the web
	/// fixture's database, as a browser with script on takes them; and its first-run setup (upgrade,
	/// first administrator, registration, the trial's last days) on databases of a second SQL Server
	/// stand-in that a copy of the site lists.
	/// </summary>
	[Collection("Web")]
	public class ManagerReportsSetupTests : IClassFixture<ManagerReportsSetupTests.SetupFixture>
	{
		/// <summary>
		/// Register always names the EXPIRED database of SetupFixture. MadeUpKey only has to look
		/// like a key; the tests expect it to be refused.
		/// </summary>
		const string Employees = "employees.aspx?currView=Employees", Register = "frm_register_database.aspx?DBName=EXPIRED", MadeUpKey = "MADEU-P1234-5678-90AB";
		readonly WebSiteFixture m_wsfSites;
		readonly SetupFixture m_sfSetup;

		/// <summary>
		/// xUnit supplies both fixtures: the web fixture through the "Web" collection and
		/// SetupFixture through IClassFixture. SetupFixture is therefore built once and shared by
		/// every test in this class.
		/// </summary>
		public ManagerReportsSetupTests(WebSiteFixture wsfSites, SetupFixture sfSetup)
		{
			m_wsfSites = wsfSites;
			m_sfSetup = sfSetup;
		}

		/// <summary>
		/// A second SQL Server stand-in with database TRACKIT (upgraded, its trial started today),
		/// FIRSTRUN (as the schema script leaves it) and EXPIRED (its trial's stamps disagree, which
		/// counts as expired); and a copy of the site whose database.config lists them.
		/// </summary>
		public class SetupFixture : DatabaseFixture, IDisposable
		{
			/// <summary>
			/// The "N" format gives 32 hex digits with no hyphens, so each fixture gets its own
			/// folder and the quoted cp command needs no further escaping.
			/// </summary>
			public readonly string Site = Path.Combine(Path.GetTempPath(), "privotia-setup-" + Guid.NewGuid().ToString("N"));

			public SetupFixture()
			{
				// FIRSTRUN gets no further calls, so its login needs both the upgrade and the
				// create-administrator popups.
				CreateDatabase("FIRSTRUN");
				CConnectionInfo ciExpired = CreateDatabase("EXPIRED");
				// EXPIRED goes through the same steps a working database needs (upgrade,
				// administrator, initialize) so that only the trial check sends it to
				// registration.
				CDatabase.Upgrade(ciExpired);
				CEmployee.CreateAdmin("<EMPLOYEE FIRST=\"Ada\" LAST=\"Admin\" USERID=\"" + CEncryption.Encrypt(AdminUserID) + "\" PASSWORD=\"" + CEncryption.Encrypt(AdminPassword) + "\"/>", ciExpired);
				CDatabase.Initialize(ReportTemplatePath, ciExpired, CONSTANTS.APIVERSION);
				CNorleraConnection conTI = new CNorleraConnection(ciExpired);
				conTI.Open();
				// This runs on its own connection after Initialize, and the connection is closed
				// before the site copy is made.
				conTI.ExecuteNonQuery("UPDATE DBSETUP SET COL4=COL4+4");
				conTI.Close();

				// WaitForExit makes sure the copied folder exists before database.config is
				// written into it.
				Process.Start("cp", "-r \"" + Path.Combine(RepositoryRoot, ManagerSiteTests.Site) + "\" \"" + Site + "\"").WaitForExit();
				// This replaces the copied database.config. It points at the fixture's server and
				// lists the three databases with sa credentials, the password encrypted as the
				// site expects.
				File.WriteAllText(Path.Combine(Site, "database.config"), "<WCSHOST><SERVER>" + CEncryption.Decrypt(Connection.SQLServer) + "</SERVER><DATABASES>"
					+ string.Concat(new string[] { "TRACKIT", "FIRSTRUN", "EXPIRED" }.Select(s => "<DATABASE userid=\"sa\" password=\"" + CEncryption.Encrypt("sa") + "\">" + s + "</DATABASE>")) + "</DATABASES></WCSHOST>");
			}

			/// <summary>
			/// The unqualified Dispose() binds to an accessible Dispose method rather than to this
			/// explicit implementation, so it does not recurse. The database cleanup runs first,
			/// then the temporary site folder is removed.
			/// </summary>
			void IDisposable.Dispose()
			{
				Dispose();
				Directory.Delete(Site, true);
			}
		}

		/// <summary>
		/// The copy of the site, served 26 days ahead of today (libfaketime): a trial that started today has its last days there.
		/// </summary>
		ScriptBrowser SetupSite()
		{
			Environment.SetEnvironmentVariable("LD_PRELOAD", Directory.GetDirectories("/usr/lib", "*-linux-gnu").Select(s => s + "/faketime/libfaketime.so.1").First(File.Exists));
			Environment.SetEnvironmentVariable("FAKETIME", "+26d");
			// The variables are set only for this construction; the finally clears them even if it
			// throws, so later requests and processes keep the real clock.
			try { return new ScriptBrowser(m_wsfSites.Url(m_sfSetup.Site)); }
			finally
			{
				Environment.SetEnvironmentVariable("LD_PRELOAD", null);
				Environment.SetEnvironmentVariable("FAKETIME", null);
			}
		}

		/// <summary>
		/// A report's wizard as the explorer opens it, signed in as the administrator.
		/// </summary>
		ScriptBrowser Wizard(string sReportID)
		{
			// Opening the explorer first matches the order a browser takes. The NAME value's "+"
			// is an encoded space, e.g. "Report 20010".
			ScriptBrowser sbUser = ManagerSiteTests.SignedIn(m_wsfSites);
			sbUser.Get("main.aspx?currView=Reports_Explorer");
			sbUser.Get("pop_report_wizard.aspx?F=T&ID=" + sReportID + "&NAME=Report+" + sReportID);
			return sbUser;
		}

		/// <summary>
		/// Posts the wizard step's form back to itself, as its buttons do.
		/// </summary>
		static string Step(ScriptBrowser sbUser, params string[] asFields)
		{
			// The action is taken from the first form in the current page and HTML-decoded, so
			// "&amp;" in a query string becomes "&" before posting. asFields alternates field
			// names and values, as every caller passes them.
			return sbUser.Post(HttpUtility.HtmlDecode(Regex.Match(sbUser.Page, "<form [^>]*action=\"([^\"]*)\"").Groups[1].Value), asFields);
		}

		/// <summary>
		/// The lines of the PDF that the report window shows, once the wizard has opened it.
		/// </summary>
		static List<string> Pdf(ScriptBrowser sbUser)
		{
			// These two checks confirm the wizard really opened the display window and that it
			// frames pop_report.aspx, before that page is fetched.
			Assert.Contains("window.open(\"pop_report_display.aspx\"", sbUser.Page);
			Assert.Contains("<iframe src=\"pop_report.aspx\"", sbUser.Get("pop_report_display.aspx"));
			// Each PDF text-showing operator "(text) Tj" yields one line, with backslash escapes
			// dropped. For example, "(Hours \(8\)) Tj" gives "Hours (8)".
			return Regex.Matches(sbUser.Get("pop_report.aspx"), "\\((.*)\\) Tj").Cast<Match>().Select(m => m.Groups[1].Value.Replace("\\", "")).ToList();
		}

		/// <summary>
		/// Returns whatever the API call returns; the callers use it as the new record's ID.
		/// </summary>
		static string Save(Func<CStateInfo, string> fSave)
		{
			return ManagerSiteTests.Api(fSave);
		}

		static string NewProject(string sName, string sStatus)
		{
			// ID -1 asks for a new record. The fixed start and end dates are the ones the project
			// status PDF is expected to show.
			return Save(siState => CProject.Save("<PROJECTS><PROJECT ID=\"-1\" CLIENT=\"0\" NAME=\"" + sName + "\" LEADER=\"0\" DESC=\"\" STATUS=\"" + sStatus + "\" GROUP=\"0\""
				+ " START=\"2000-01-01\" END=\"2099-12-31\" BILL=\"A\" COST=\"0\" ACTASSONLY=\"F\" RESENTRY=\"F\" TARGET=\"0\" LINK=\"F\" LINKPATH=\"\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\" INTEGRATE=\"\"/></PROJECTS>", siState));
		}

		/// <summary>
		/// Time entries of the employees on a project of their own, with a global task: "employee date hours description" each.
		/// </summary>
		static void NewTime(string sProject, params string[] asEntries)
		{
			// Each call makes its own project and global task, so the report rows of different
			// tests carry different project names.
			string sProjectID = NewProject(sProject, "A"), sTaskID = Save(siState => CTask.Save("<TASKS><TASK ID=\"-1\" GROUP=\"0\" LEADER=\"0\" NAME=\"" + sProject + " Task\" DESC=\"\" GLOBAL=\"T\" PRORATE=\"1\""
				+ " TARGET=\"0\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\" INTEGRATE=\"\"><CUSTOMFIELDS LINKID=\"-1\"></CUSTOMFIELDS></TASK></TASKS>", siState));
			// Entries are split on single spaces, so the description must be one word. "id
			// 2024-03-05 3 Kickoff" gives employee id, date, hours 3 and description Kickoff.
			foreach (string[] asEntry in asEntries.Select(s => s.Split(' ')))
			{
				Save(siState => CTrans.Save("<TRANS><TRAN ID=\"-1\" PROJECT=\"" + sProjectID + "\" TASK=\"" + sTaskID + "\" EMPLOYEE=\"" + asEntry[0] + "\" DATE=\"" + asEntry[1] + "\" START=\"\" STOP=\"\""
					+ " TOTAL=\"" + asEntry[2] + "\" DESC=\"" + asEntry[3] + "\" OTCOSTID=\"0\" OTRATEID=\"0\" WASLINKED=\"F\" OUTSIDE=\"\" INTEGRATE=\"\"/></TRANS>", siState));
			}
		}

		[Fact]
		public void ExplorerShowsTheTemplatesFoldersAndReports()
		{
			ScriptBrowser sbUser = ManagerSiteTests.SignedIn(m_wsfSites);
			// Each page of the explorer is fetched in turn, and each must link to the next: menu,
			// frame set, toolbar, explorer, tree.
			Assert.Contains("main.aspx?currView=Reports_Explorer", sbUser.Get("menu.aspx?currMenu=Reports"));
			Assert.Contains("reports_explorer.aspx?currView=Reports_Explorer", sbUser.Get("main.aspx?currView=Reports_Explorer"));
			Assert.Contains("ReportSecurity()", sbUser.Get("toolbar.aspx?currView=Reports_Explorer"));
			Assert.Contains("reports_tree.aspx?currView=Reports_Explorer", sbUser.Get("reports_explorer.aspx?currView=Reports_Explorer"));

			string sTree = sbUser.Get("reports_tree.aspx?currView=Reports_Explorer");
			// Only folder titles are read from the tree, in page order, so the expected list fixes
			// the order as well as the names.
			Assert.Equal(new List<string> { "Reports", "Expenses", "Projects", "Time" }, Regex.Matches(sTree, "ID=\"Title_\\d+\"[^>]*>\\s*&nbsp;(\\w+)").Cast<Match>().Select(m => m.Groups[1].Value).ToList());
			Assert.Contains("id='firstSelect' name='firstSelect' value='20002'", sTree);

			string sList = sbUser.Get("reports_list.aspx?currView=Reports_Explorer&FolderID=20001");
			// The "[^<]" after the link keeps only links with visible text, so each report is
			// counted once.
			Assert.Equal(new List<string> { "Hours Over", "Hours Under", "Time by Employee" }, Regex.Matches(sList, "OpenReport\\('\\d+','([^']*)'\\);\">[^<]").Cast<Match>().Select(m => m.Groups[1].Value).ToList());
		}

		[Fact]
		public void TimeReportGivesThePdfOfTheChosenEmployeeDatesAndOptions()
		{
			string sChosen = ManagerSiteTests.NewEmployee("Chosen"), sOther = ManagerSiteTests.NewEmployee("Unchosen");
			// Only the first entry should reach the PDF. The 2024-03-06 entry fails the "Kick%"
			// description, the 2025 entry falls outside the date range, and the last entry belongs
			// to the employee who is not chosen.
			NewTime("Time Report", sChosen + " 2024-03-05 3 Kickoff", sChosen + " 2024-03-06 2 Review", sChosen + " 2025-01-10 4 Kickoff", sOther + " 2024-03-05 5 Kickoff");
			ScriptBrowser sbUser = Wizard("20010");
			Assert.Contains("<select name=\"REPORTEMPLOYEES\"", sbUser.Page);

			// Posting Next with nothing chosen must bring back the alert and not move on.
			Assert.Equal("Please select at least one item to report on from the list.", ManagerSiteTests.Alert(Step(sbUser, "__EVENTTARGET", "cmdRprtWizardNext", "cmdRprtWizardNext", "Next >")));
			Step(sbUser, "__EVENTTARGET", "cmdRprtWizardNext", "REPORTEMPLOYEES", sChosen, "cmdRprtWizardNext", "Next >");
			Assert.EndsWith("/pop_report_daterange.aspx", sbUser.Location);
			// The date pickers start disabled; posting the checkbox back as __EVENTTARGET enables
			// them before the dates are filled in.
			Assert.Contains("disabled=\"disabled\" id=\"dtpRprtDateRangeStartDate", sbUser.Page);
			Step(sbUser, "__EVENTTARGET", "chkRprtDateRangeDateRange", "chkRprtDateRangeDateRange", "on");
			Step(sbUser, "dtpRprtDateRangeStartDate$dtpRprtDateRangeStartDate_Date", "01/01/2024", "dtpRprtDateRangeEndDate$dtpRprtDateRangeEndDate_Date", "12/31/2024", "cmdRprtDateRangeNext", "Next >");
			Assert.EndsWith("/pop_wizard_timesheetoptions.aspx", sbUser.Location);
			Step(sbUser, "txtRprtTimesheetOptionsDescription", "Kick%", "chkRprtTimesheetOptionsStopStart", "on", "cmdRprtTimesheetOptionsFinish", "Finish");

			List<string> lPdf = Pdf(sbUser);
			Assert.Equal("Report: Time by Employee", lPdf[0]);
			Assert.Contains("Parameter FROMDATE: 2024-01-01", lPdf);
			Assert.Contains("Parameter HIDESTARTSTOP: 1", lPdf);
			// Only lines containing " | 20" are data rows, since each row carries a date; the
			// title and parameter lines are left out.
			Assert.Equal(new List<string> { "Chosen, Web | 2024-03-05 | Time Report | 3 | Kickoff" }, lPdf.Where(s => s.Contains(" | 20")).ToList());
		}

		[Fact]
		public void HoursOverStepKeepsTheLongerEntries()
		{
			string sLong = ManagerSiteTests.NewEmployee("Overtimer");
			NewTime("Long Days", sLong + " 2024-04-01 10 Long", sLong + " 2024-04-02 6 Short");
			ScriptBrowser sbUser = Wizard("20011");
			Assert.EndsWith("/pop_wizard_overunder.aspx", sbUser.Location);
			Assert.Contains("Hours Over:", sbUser.Page);
			// With a threshold of 8, the 10-hour entry is kept and the 6-hour entry is not.
			Step(sbUser, "__EVENTTARGET", "cmdRptOverUnderNext", "txtRptOverUnderOverUnder", "8", "cmdRptOverUnderNext", "Next >");
			Step(sbUser, "__EVENTTARGET", "cmdRprtWizardFinish", "REPORTEMPLOYEES", sLong, "cmdRprtWizardFinish", "Finish");

			List<string> lPdf = Pdf(sbUser);
			Assert.Contains("Parameter TIMEOVER: 8", lPdf);
			Assert.Equal(new List<string> { "Overtimer, Web | 2024-04-01 | 10" }, lPdf.Where(s => s.Contains(" | 20")).ToList());
		}

		[Fact]
		public void ExpenseOptionsKeepTheBillableExpensesOfTheChosenProject()
		{
			// The second project only receives the Hotel expense, which must never appear, though
			// it is billable.
			string sProject = NewProject("Expensed", "A"), sOther = NewProject("Not Expensed", "A");
			foreach (string[] asExpense in new string[][] { new[] { sProject, "Taxi", "T" }, new[] { sProject, "Lunch", "F" }, new[] { sOther, "Hotel", "T" } })
			{
				Save(siState => CActualExpense.Save("<ACTEXPS><ACTEXP ID=\"-1\" PROJECT=\"" + asExpense[0] + "\" EMPLOYEE=\"100\" GROUP=\"0\" DATE=\"2024-05-06\" PURORD=\"\" INVNUM=\"\" AMOUNT=\"12.5\" MARKUP=\"0\" FIXED=\"0\""
					+ " TAX1=\"0\" TAX2=\"0\" DESC=\"" + asExpense[1] + "\" REQREI=\"F\" BILLABLE=\"" + asExpense[2] + "\" BILLED=\"F\" APPROVED=\"T\" ARCHIVE=\"F\" OUTSIDE=\"\"></ACTEXP></ACTEXPS>", siState));
			}
			ScriptBrowser sbUser = Wizard("20020");
			Step(sbUser, "__EVENTTARGET", "cmdRprtWizardNext", "REPORTPROJECT", sProject, "cmdRprtWizardNext", "Next >");
			Step(sbUser, "cmdRprtDateRangeNext", "Next >");
			Assert.EndsWith("/pop_wizard_expenseoptions.aspx", sbUser.Location);
			// The options page is kept so that the step can be finished a second time below.
			string sOptions = Step(sbUser, "chkRprtExpenseOptionsCheckBox", "on", "cmdRprtExpenseOptionsFinish", "Finish");

			// With the billable box on, Taxi (T) stays, Lunch (F) is dropped, and Hotel belongs to
			// the other project.
			Assert.Equal(new List<string> { "Expensed | 2024-05-06 | Admin, Ada | 12.5 | T | Taxi" }, Pdf(sbUser).Where(s => s.Contains(" | 20")).ToList());

			// Finished again from the same step with the box cleared, the report shows the project's other expenses too
			sbUser.Page = sOptions;
			Step(sbUser, "chkRprtExpenseOptionsCheckBox", "", "cmdRprtExpenseOptionsFinish", "Finish");
			Assert.Contains("Expensed | 2024-05-06 | Admin, Ada | 12.5 | F | Lunch", Pdf(sbUser));
		}

		[Fact]
		public void ProjectStatusStepKeepsTheChosenStates()
		{
			NewProject("Quoted Job", "Q");
			NewProject("Active Job", "A");
			ScriptBrowser sbUser = Wizard("20030");
			Assert.EndsWith("/pop_report_projectstatus.aspx", sbUser.Location);
			// Finishing with no status chosen must bring back the alert.
			Assert.Equal("Please select at least one item to report on from the list.", ManagerSiteTests.Alert(Step(sbUser, "PROJECTSTATUS", "", "cmdFinish", "Finish")));
			Step(sbUser, "PROJECTSTATUS", "Q", "cmdFinish", "Finish");

			List<string> lPdf = Pdf(sbUser);
			Assert.Contains("Quoted Job | Q | 2000-01-01 | 2099-12-31", lPdf);
			// Only status Q was chosen, so the active project must be left out.
			Assert.DoesNotContain(lPdf, s => s.Contains("Active Job"));
		}

		[Fact]
		public void CustomFieldStepChoosesTheEmployeesByTheirValues()
		{
			// The template is created before the try, so the finally always has an ID to delete.
			string sTemplate = Save(siState => CCustomTemplate.Save("<CUSTOMTEMPLATES><CUSTOMTEMPLATE ID=\"-1\" LINKTYPE=\"E\" TYPE=\"A\" NAME=\"Shift\" REQUIRED=\"F\" DESC=\"\" HIDE=\"F\"/></CUSTOMTEMPLATES>", siState));
			try
			{
				string sNight = ManagerSiteTests.NewEmployee("Nightowl"), sDay = ManagerSiteTests.NewEmployee("Earlybird");
				NewTime("Shifts", sNight + " 2024-06-03 7 Night", sDay + " 2024-06-03 7 Day");
				ScriptBrowser sbUser = ManagerSiteTests.SignedIn(m_wsfSites);
				foreach (string[] asValue in new string[][] { new[] { sNight, "Night" }, new[] { sDay, "Day" } })
				{
					// Each employee is opened and then saved with a value in the new custom field,
					// through the same employee view a user would use.
					ManagerSiteTests.Open(sbUser, Employees, asValue[0], "changeRecord");
					ManagerSiteTests.Save(sbUser, Employees, "ctrlCustomFields$" + sTemplate, asValue[1]);
				}

				sbUser = Wizard("20010");
				// Checking the box sends the wizard to the custom field step instead of the
				// employee list.
				Step(sbUser, "__EVENTTARGET", "chkRprtWizardCheckBox", "chkRprtWizardCheckBox", "on");
				Assert.EndsWith("/pop_wizard_customfields.aspx", sbUser.Location);
				Assert.Contains("value=\"Shift~~+~~Night\"", sbUser.Page);
				Step(sbUser, "CUSTOMFIELDSFILTEREMPLOYEE_ID", "Shift~~+~~Night", "cmdRprtCustomFieldsNext", "Next >");
				Step(sbUser, "cmdRprtDateRangeNext", "Next >");
				// The description is posted empty so the time options do not filter out either
				// entry.
				Step(sbUser, "txtRprtTimesheetOptionsDescription", "", "cmdRprtTimesheetOptionsFinish", "Finish");

				Assert.Equal(new List<string> { "Nightowl, Web | 2024-06-03 | Shifts | 7 | Night" }, Pdf(sbUser).Where(s => s.Contains(" | 20")).ToList());
			}
			finally
			{
				// Deleting the template keeps the extra custom field out of other tests that use
				// the same database.
				Save(siState => CCustomTemplate.Delete("<IDS><ID>" + sTemplate + "</ID></IDS>", siState));
			}
		}

		[Fact]
		public void ReportSecurityTakesAReportFromAGroup()
		{
			const string Security = "pop_report_security.aspx?ID=20012", List = "reports_list.aspx?currView=Reports_Explorer&FolderID=20001";
			ScriptBrowser sbUser = ManagerSiteTests.SignedIn(m_wsfSites);
			Assert.Contains("SelectReport('20012','Hours Under','true')", sbUser.Get(List));
			// Before the change, group 96 (shown as Administrator) must be in the access list.
			Assert.Contains("<option value=\"96\">Administrator</option>", Regex.Match(sbUser.Get(Security), "lstRprtSecGrpsDoHaveAccess\".*?</select>", RegexOptions.Singleline).Value);
			try
			{
				// The two hidden lists carry the move. Posting OK must close the window.
				Assert.Contains("window.close();", sbUser.Post(Security, "hdnlstRprtSecGrpsDoHaveAccess", "R~~96~~Administrator~~~", "hdnlstRprtSecGrpsDoNotHaveAccess", "A~~96~~Administrator~~~", "cmdRprtSecGrpsOK", "OK"));
				Assert.Contains("<option value=\"96\">Administrator</option>", Regex.Match(sbUser.Get(Security), "lstRprtSecGrpsDoNotHaveAccess\".*?</select>", RegexOptions.Singleline).Value);
				Assert.Contains("SelectReport('20012','Hours Under','false')", sbUser.Get(List));
				// A fresh session must also see the report as unavailable, not just the session
				// that changed it.
				Assert.Contains("SelectReport('20012','Hours Under','false')", ManagerSiteTests.SignedIn(m_wsfSites).Get(List));
			}
			finally
			{
				sbUser.Get(Security);
				// The same fields with their values swapped move the group back, even when an
				// assertion above has failed.
				sbUser.Post(Security, "hdnlstRprtSecGrpsDoHaveAccess", "A~~96~~Administrator~~~", "hdnlstRprtSecGrpsDoNotHaveAccess", "R~~96~~Administrator~~~", "cmdRprtSecGrpsOK", "OK");
			}
			// This checks that the restore in the finally took effect.
			Assert.Contains("SelectReport('20012','Hours Under','true')", sbUser.Get(List));
		}

		[Fact]
		public void FirstRunUpgradesTheDatabaseThenCreatesItsAdministrator()
		{
			const string CreateAdmin = "frm_create_admin.aspx?login=txtLogin&password=txtPassword&DBName=FIRSTRUN";
			ScriptBrowser sbUser = SetupSite();
			sbUser.Get("login.aspx");
			// Choosing FIRSTRUN in the database list must open the upgrade popup first.
			Assert.Contains("window.open('frm_upgrade.aspx?DBName=FIRSTRUN'", sbUser.Post("login.aspx", "__EVENTTARGET", "ddlDatabase", "ddlDatabase", "FIRSTRUN"));
			// Once the upgrade succeeds, the popup reloads the login page behind it and closes
			// itself.
			Assert.Contains("opener.location=opener.location; window.close();", sbUser.Get("frm_upgrade.aspx?DBName=FIRSTRUN"));

			sbUser.Get("login.aspx");
			// Choosing the database again, now upgraded, must open the create-administrator popup
			// instead.
			Assert.Contains("window.open('" + CreateAdmin + "'", sbUser.Post("login.aspx", "__EVENTTARGET", "ddlDatabase", "ddlDatabase", "FIRSTRUN"));
			sbUser.Get(CreateAdmin);
			string[] asAdmin = { "txtCreateAdminFirst", "Bo", "txtCreateAdminLast", "Boss", "txtCreateAdminUserID", "boss", "txtCreateAdminPassword", "first" };
			// The same fields are posted twice: first with a different confirmation, which must
			// bring back the alert, then with a matching one.
			Assert.Equal("The passwords do not match.", ManagerSiteTests.Alert(sbUser.Post(CreateAdmin, asAdmin.Concat(new[] { "txtCreateAdminConfirmPassword", "other", "cmdCreateAdminOk", "OK" }).ToArray())));
			// The popup fills in the login form with the user ID and password in upper case and
			// posts it; the next login uses those values.
			Assert.Contains("txtUserID.value=\"BOSS\"; txtPassword.value=\"FIRST\"; opener.__doPostBack('cmdLogin', '');", sbUser.Post(CreateAdmin, asAdmin.Concat(new[] { "txtCreateAdminConfirmPassword", "first", "cmdCreateAdminOk", "OK" }).ToArray()));

			sbUser.Get("login.aspx");
			sbUser.Post("login.aspx", "ddlDatabase", "FIRSTRUN", "jsactive", "true", "txtLogin", "BOSS", "txtPassword", "FIRST", "cmdLogin.x", "1", "cmdLogin.y", "1");
			Assert.EndsWith("/default.aspx", sbUser.Location);
		}

		[Fact]
		public void AnExpiredTrialLeadsToRegistrationWhichRefusesAMadeUpKey()
		{
			ScriptBrowser sbUser = SetupSite();
			sbUser.Get("login.aspx");
			// Choosing EXPIRED must open registration even before anyone signs in.
			Assert.Contains("window.open('" + Register + "'", sbUser.Post("login.aspx", "__EVENTTARGET", "ddlDatabase", "ddlDatabase", "EXPIRED"));
			sbUser.Get(Register);
			Assert.Equal("The registration key is not valid.", ManagerSiteTests.Alert(sbUser.Post(Register, "txtRegisterCompany", "Made Up", "txtRegisterKey", MadeUpKey, "cmdRegisterOK", "OK")));

			sbUser.Get("login.aspx");
			// Signing in with valid credentials must open registration again and leave the browser
			// on the login page.
			Assert.Contains("window.open('" + Register + "'", sbUser.Post("login.aspx", "ddlDatabase", "EXPIRED", "jsactive", "true", "txtLogin", "admin", "txtPassword", DatabaseFixture.AdminPassword, "cmdLogin.x", "1", "cmdLogin.y", "1"));
			Assert.EndsWith("/login.aspx", sbUser.Location);

			// The signed-in registration of the site's own database refuses it too; the database stays a trial.
			sbUser = ManagerSiteTests.SignedIn(m_wsfSites);
			sbUser.Get("pop_register.aspx");
			// The signed-in registration page must refuse the same key.
			Assert.Equal("The registration key is not valid.", ManagerSiteTests.Alert(sbUser.Post("pop_register.aspx", "txtRegisterCompanyName", "Made Up", "txtRegisterRegistrationKey", MadeUpKey)));
			// The about page must still report a Demo database.
			Assert.Contains(">Demo</SPAN>", ManagerSiteTests.SignedIn(m_wsfSites).Get("pop_about.aspx"));
		}

		[Fact]
		public void TheTrialsLastDaysAreAnnouncedOnceADay()
		{
			ScriptBrowser sbUser = SetupSite();
			// Any count from 1 to 5 is accepted, so the test does not depend on exactly when the
			// date shift falls.
			Assert.Matches("^This trial expires in [1-5] day\\(s\\)\\.$", ManagerSiteTests.Alert(sbUser.Get("login.aspx")));
			// The DemoWarning cookie marks the warning as shown.
			Assert.Equal("T", sbUser.Cookie("DemoWarning"));
			// The second request carries that cookie, so no alert comes back.
			Assert.Equal("", ManagerSiteTests.Alert(sbUser.Get("login.aspx")));
		}
	}
}
