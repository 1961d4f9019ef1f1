/*
 * Exercises the phone pages by signing in through WebBrowser with an iPhone user agent and walking
 * their forms button by button. Press is the single step: it reads the form's action from the page
 * just returned and posts to it, so every helper chains Press calls, feeding each reply into the
 * next. Menu, NewTime and NewExpense build on Press to reach the calendar, project, task, duration
 * and amount screens. The tests then save, edit, delete or submit entries, check the week lists,
 * and sign in again wherever a fresh session is needed; the options test sets the admin password
 * back after changing it.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Xunit;

namespace Privotia.Tests
{
	/// <summary>
	/// The mobile pages (014) as a phone's browser uses them: inside the employee site, which hands
	/// phones to them, and on their own site. Entries go in weeks of 2031 that no other test uses.
	/// </summary>
	[Collection("Web")]
	public class MobileSiteTests
	{
		const string MobileSite = "014_PrivotiaTrackITWASP/src";
		/// <summary>
		/// With this user agent the employee site's default page ends on /defaultWASP.aspx, as the
		/// first test asserts, while a browser without it gets the database list.
		/// </summary>
		const string Phone = "Mozilla/5.0 (iPhone; CPU iPhone OS 16_0 like Mac OS X) AppleWebKit/605.1.15 (KHTML, like Gecko) Version/16.0 Mobile/15E148 Safari/604.1";
		readonly WebSiteFixture m_wsfSites;

		public MobileSiteTests(WebSiteFixture wsfSites)
		{
			m_wsfSites = wsfSites;
		}

		/// <summary>
		/// Signs in on the login page that sPage gives a phone; returns the browser, sHome the page reached.
		/// </summary>
		WebBrowser SignIn(out string sHome, string sSite = WebSiteFixture.EmployeeSite, string sPage = "default.aspx", string sPassword = WebSiteFixture.AdminPassword)
		{
			// The page that sPage leads to, after any redirect, supplies the login form Press
			// posts; sHome is the reply, the home menu on success or the failed login page
			// otherwise.
			WebBrowser wbPhone = new WebBrowser(m_wsfSites.Url(sSite)) { UserAgent = Phone };
			string sLogin = wbPhone.Get(sPage);
			sHome = Press(wbPhone, sLogin, "txtUID", "admin", "txtPWD", sPassword, "cmdLogin", "Login");
			return wbPhone;
		}

		/// <summary>
		/// Submits the page's form to its action with the fields given (a button: its name and text).
		/// </summary>
		static string Press(WebBrowser wbPhone, string sPage, params string[] sFields)
		{
			// The action is the form's action attribute with any leading slash dropped and HTML
			// entities decoded, so &amp; in its query becomes &; sPage goes along with the fields
			// to WebBrowser.Post.
			return wbPhone.Post(HttpUtility.HtmlDecode(Regex.Match(sPage, "<form[^>]* action=\"/?([^\"]*)\"").Groups[1].Value), sPage, sFields);
		}

		/// <summary>
		/// From the home menu: Timesheet or Expenses, a command of that menu, and the week from sDate when given.
		/// </summary>
		static string Menu(WebBrowser wbPhone, string sKind, string sCommand, string sDate = null)
		{
			// Starts from a fresh homeWASP.aspx, so it works from any page: the kind button opens
			// its menu, the command button the next screen, and a date given as yyyy-MM-dd is
			// posted to Calendar1 with its OK.
			string sPage = Press(wbPhone, Press(wbPhone, wbPhone.Get("homeWASP.aspx"), sKind, "x"), sCommand, "x");
			return sDate == null ? sPage : Press(wbPhone, sPage, "Calendar1", sDate, "Calendar1_ok", "OK");
		}

		static string Project(string sPage)
		{
			// Value of the option whose text is exactly the fixture's project name, or empty when
			// the page has none.
			return Regex.Match(sPage, "<option[^>]* value=\"(\\d+)\">" + WebSiteFixture.ProjectName + "<").Groups[1].Value;
		}

		/// <summary>
		/// A new time entry through date, project, task and duration: the page the duration's OK gives.
		/// </summary>
		static string NewTime(WebBrowser wbPhone, string sDate, string sDuration)
		{
			// The date is picked on the first screen after Add New, the project by its option
			// value, and the task screen is confirmed as it comes; the duration is HHMM, so "0130"
			// is one and a half hours.
			string sPage = Press(wbPhone, Menu(wbPhone, "cmdTimeSheet", "cmdAddNew"), "Calendar1", sDate, "Calendar1_ok", "OK");
			sPage = Press(wbPhone, Press(wbPhone, sPage, "lstPro", Project(sPage), "cmdProOK", "OK"), "cmdTaskOK", "OK");
			return Press(wbPhone, sPage, "txtDuration", sDuration, "txtTmsDesc", "On the road", "cmdDurationOK", "OK");
		}

		/// <summary>
		/// A new expense through date, project and category, amount: the page the amount's OK gives.
		/// </summary>
		static string NewExpense(WebBrowser wbPhone, string sDate, string sAmount)
		{
			string sPage = Press(wbPhone, Menu(wbPhone, "cmdExpense", "cmdAddNew"), "Calendar1", sDate, "Calendar1_ok", "OK");
			// Expenses skip the task screen: after the project comes the amount screen, whose
			// reference R-7 the edit test later reads back.
			sPage = Press(wbPhone, sPage, "lstPro", Project(sPage), "cmdProOK", "OK");
			return Press(wbPhone, sPage, "txtAmount", sAmount, "txtRef", "R-7", "txtExpDesc", "Taxi", "cmdExpSub", "OK");
		}

		[Fact]
		public void PhonesSignInFromTheEmployeeSiteAndOnTheMobileSite()
		{
			Assert.Contains("ddlDatabase", new WebBrowser(m_wsfSites.Url(WebSiteFixture.EmployeeSite)).Get("default.aspx"));
			string sHome;
			WebBrowser wbPhone = SignIn(out sHome, sPassword: "WRONG");
			Assert.Contains("Login failed", sHome);
			Assert.Equal("/defaultWASP.aspx", wbPhone.Location);

			SignIn(out sHome);
			Assert.Contains("cmdTimeSheet", sHome);
			wbPhone = SignIn(out sHome, MobileSite, "defaultWASP.aspx");
			Assert.Equal("/homeWASP.aspx", wbPhone.Location);
			Assert.Contains("cmdTimeSheet", sHome);
		}

		[Fact]
		public void HomeMenuPicksAWeek()
		{
			string sHome;
			WebBrowser wbPhone = SignIn(out sHome);
			Assert.Contains("Expenses:", Press(wbPhone, sHome, "cmdExpense", "x"));
			string sMenu = Press(wbPhone, sHome, "cmdTimeSheet", "x");
			Assert.Contains("Timesheet:", sMenu);
			Assert.Contains("cmdTimeSheet", Press(wbPhone, sMenu, "cmdHome", "x"));

			string sWeek = Press(wbPhone, Press(wbPhone, sMenu, "cmdBrowse", "x"), "cmdThisWeek", "x");
			Assert.Equal("/makelist.aspx", wbPhone.Location);
			// The current week is expected to start on Sunday: DayOfWeek counts Sunday as 0, so
			// going back that many days from a Wednesday (3) lands three days earlier.
			Assert.Contains("makelist.aspx?from=" + DateTime.Today.AddDays(-(int)DateTime.Today.DayOfWeek).ToString("M/d/yyyy"), sWeek);
			Assert.Contains("makelist.aspx?from=6/16/2031", Menu(wbPhone, "cmdTimeSheet", "cmdBrowse", "2031-06-16"));
		}

		[Fact]
		public void WeekListsTimeEntriesAndExpenses()
		{
			string sHome;
			WebBrowser wbPhone = SignIn(out sHome);
			// Both entries fall in the week picked below from 2031-06-01, while the week picked
			// from 2031-06-08 is expected to list nothing.
			Press(wbPhone, NewTime(wbPhone, "2031-06-03", "0100"), "cmdSave", "Save");
			Press(wbPhone, NewExpense(wbPhone, "2031-06-04", "7.25"), "cmdSave", "Save");

			string sTimes = Menu(wbPhone, "cmdTimeSheet", "cmdBrowse", "2031-06-01");
			Assert.Contains("6/3/2031:" + WebSiteFixture.ProjectName + ":" + WebSiteFixture.TaskName + ":1.00hours", sTimes);
			// Posting list value 0 opens that entry, whose description NewTime set.
			Assert.Contains("Description:  On the road", Press(wbPhone, sTimes, "lstList", "0"));
			Assert.Contains("6/4/2031:" + WebSiteFixture.ProjectName + ":[None]:", Menu(wbPhone, "cmdExpense", "cmdBrowse", "2031-06-01"));
			Assert.Contains("No entry found.", Menu(wbPhone, "cmdTimeSheet", "cmdBrowse", "2031-06-08"));
		}

		[Fact]
		public void TimeEntryIsAddedEditedAndDeleted()
		{
			string sHome;
			WebBrowser wbPhone = SignIn(out sHome);
			// "2575" fails the page's HHMM check; "0130" passes, shows as 1:30 and is listed as
			// 1.50 hours.
			Assert.Contains("Duration should be in HHMM format.", NewTime(wbPhone, "2031-03-12", "2575"));
			string sIndex = NewTime(wbPhone, "2031-03-12", "0130");
			Assert.Contains("Duration:  1:30", sIndex);
			Assert.Contains("3/12/2031:" + WebSiteFixture.ProjectName + ":" + WebSiteFixture.TaskName + ":1.50hours", Press(wbPhone, sIndex, "cmdSave", "Save"));

			// Edit picks the week from 2031-03-09, opens list value 0 and then its duration link;
			// "0245" saves as 2.75 hours, 2 plus 45/60.
			string sEdit = Press(wbPhone, Press(wbPhone, Menu(wbPhone, "cmdTimeSheet", "cmdEdit", "2031-03-09"), "lstList", "0"), "lnkDuration", "x");
			sEdit = Press(wbPhone, sEdit, "txtDuration", "0245", "cmdDurationOK", "OK");
			Assert.Contains(":2.75hours", Press(wbPhone, sEdit, "cmdSave", "Save"));

			// Delete asks for confirmation first; after Yes the entry's date is gone from the
			// reply.
			string sConfirm = Press(wbPhone, Menu(wbPhone, "cmdTimeSheet", "cmdDelete", "2031-03-09"), "lstList", "0");
			Assert.Contains("Delete this entry?", sConfirm);
			Assert.DoesNotContain("3/12/2031", Press(wbPhone, sConfirm, "cmdY", "Yes"));
		}

		[Fact]
		public void ExpenseIsAddedEditedAndDeleted()
		{
			string sHome;
			WebBrowser wbPhone = SignIn(out sHome);
			Assert.Contains("Please enter a numeric value in the 'Amount' field.", NewExpense(wbPhone, "2031-04-08", "twelve"));
			string sIndex = NewExpense(wbPhone, "2031-04-08", "12.5");
			Assert.Contains("Amount:12.50", sIndex);
			Press(wbPhone, sIndex, "cmdSave", "Save");
			// Saving an expense returns to the home menu.
			Assert.Equal("/homeWASP.aspx", wbPhone.Location);

			string sEdit = Press(wbPhone, Press(wbPhone, Menu(wbPhone, "cmdExpense", "cmdEdit", "2031-04-06"), "lstList", "0"), "lnkAmount", "x");
			// The reference typed when adding is still in the edit form.
			Assert.Equal("R-7", WebBrowser.Field(sEdit, "txtRef"));
			Press(wbPhone, Press(wbPhone, sEdit, "txtAmount", "20", "cmdExpSub", "OK"), "cmdSave", "Save");

			string sList = Menu(wbPhone, "cmdExpense", "cmdDelete", "2031-04-06");
			Assert.Contains("4/8/2031:" + WebSiteFixture.ProjectName + ":", sList);
			Assert.Contains(":20.00", sList);
			string sConfirm = Press(wbPhone, sList, "lstList", "0");
			Assert.DoesNotContain("4/8/2031", Press(wbPhone, sConfirm, "cmdY", "Yes"));
		}

		[Fact]
		public void SubmittedTimeIsNoLongerEditable()
		{
			string sHome;
			WebBrowser wbPhone = SignIn(out sHome);
			Press(wbPhone, NewTime(wbPhone, "2031-05-07", "0200"), "cmdSave", "Save");

			// Submit first asks which kind with one OK, then takes the from and to dates each
			// through the calendar; 5/4 to 5/10 covers the entry on 5/7.
			string sDates = Press(wbPhone, Press(wbPhone, wbPhone.Get("homeWASP.aspx"), "cmdSubmit", "x"), "cmdTimeExpenseOK", "OK");
			sDates = Press(wbPhone, Press(wbPhone, sDates, "cmdTimeFrom", "x"), "Calendar1", "2031-05-04", "Calendar1_ok", "OK");
			sDates = Press(wbPhone, Press(wbPhone, sDates, "cmdTimeTo", "x"), "Calendar1", "2031-05-10", "Calendar1_ok", "OK");
			Assert.Contains("Time to 5/10/2031", sDates);
			Press(wbPhone, sDates, "cmdDatesOK", "Submit");
			Assert.Equal("/homeWASP.aspx", wbPhone.Location);

			// A submitted entry leaves the edit list but still shows when browsing.
			Assert.Contains("No entry found.", Menu(wbPhone, "cmdTimeSheet", "cmdEdit", "2031-05-04"));
			Assert.Contains("5/7/2031:", Menu(wbPhone, "cmdTimeSheet", "cmdBrowse", "2031-05-04"));
		}

		[Fact]
		public void OptionsSaveDayStartAndPassword()
		{
			string sHome;
			WebBrowser wbPhone = SignIn(out sHome);
			string sOptions = Press(wbPhone, sHome, "cmdOption", "Options");
			// Both bad saves are posted from the same options page, not from the error replies, so
			// each uses that page's form.
			Assert.Contains("time should be in HH:MM format.", Press(wbPhone, sOptions, "txtDayStart", "25:99", "cmdSave", "Save"));
			Assert.Contains("Password and confirm must be the same.", Press(wbPhone, sOptions, "txtPassword", "a", "txtConfirm", "b", "cmdSave", "Save"));
			Press(wbPhone, sOptions, "txtDayStart", "07:30", "cmdSave", "Save");

			// An empty password box keeps the password.
			wbPhone = SignIn(out sHome);
			sOptions = Press(wbPhone, sHome, "cmdOption", "Options");
			Assert.Equal("07:30", WebBrowser.Field(sOptions, "txtDayStart"));
			Press(wbPhone, sOptions, "txtDayStart", "08:00", "txtPassword", "pocket", "txtConfirm", "pocket", "cmdSave", "Save");

			// The new password was typed as "pocket", and signing in with "POCKET" is expected to
			// reach the home menu.
			wbPhone = SignIn(out sHome, sPassword: "POCKET");
			// Location is read now because the Press calls below change it, and it is checked only
			// after the admin password has been put back.
			string sLocation = wbPhone.Location;
			Press(wbPhone, Press(wbPhone, sHome, "cmdOption", "Options"), "txtPassword", WebSiteFixture.AdminPassword, "txtConfirm", WebSiteFixture.AdminPassword, "cmdSave", "Save");
			Assert.Equal("/homeWASP.aspx", sLocation);
			// Signing in with the admin password again shows it was restored.
			SignIn(out sHome);
			Assert.Contains("cmdTimeSheet", sHome);
		}

		[Fact]
		public void LogoutEndsTheSession()
		{
			string sHome;
			WebBrowser wbPhone = SignIn(out sHome);
			Assert.Contains("txtUID", Press(wbPhone, sHome, "cmdLogout", "Logout"));
			// Logging out lands on the mobile login page, and the home page no longer shows its
			// menu.
			Assert.Equal("/defaultWASP.aspx", wbPhone.Location);
			Assert.DoesNotContain("cmdTimeSheet", wbPhone.Get("homeWASP.aspx"));
		}
	}
}
