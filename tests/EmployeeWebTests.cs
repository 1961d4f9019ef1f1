/*
 * Drives the employee site over HTTP as a browser without script would, through the shared
 * WebSiteFixture: sign-in, time and expense entries added, edited and deleted, a refused duration,
 * and logout. Each test takes a signed-in WebBrowser, fetches a page and posts that same page's
 * form back with changed fields. Row finds an entry in the list HTML. The ID it captures opens the
 * entry for editing, and the checkbox name it captures is posted to delete it.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace Privotia.Tests
{
	/// <summary>
	/// The employee site (015) as it runs, used as a browser without script uses it.
	/// </summary>
	[Collection("Web")]
	public class EmployeeWebTests
	{
		readonly WebSiteFixture m_wsfSites;
		/// <summary>
		/// Computed once, when the class is first used, so every test posts the same date even if
		/// the run crosses midnight.
		/// </summary>
		static readonly string Today = DateTime.Today.ToString("M/d/yyyy");

		public EmployeeWebTests(WebSiteFixture wsfSites)
		{
			m_wsfSites = wsfSites;
		}

		/// <summary>
		/// The list's row of the entry described by sDescription: its ID (1) and delete checkbox (2).
		/// </summary>
		static Match Row(string sList, string sDescription)
		{
			// Matches from an EditRow('id') call to the first element whose text is sDescription,
			// then to the next input named ending in :ckbDelete. The (?:(?!<tr).)*? parts cannot
			// pass a <tr, so both captures come from one table row. Singleline lets the dot span
			// line breaks. sDescription is used as pattern text, and when nothing matches both
			// groups are empty strings.
			return Regex.Match(sList, "EditRow\\('([^']*)'\\)(?:(?!<tr).)*?>" + sDescription + "<(?:(?!<tr).)*?name='([^']*:ckbDelete)'", RegexOptions.Singleline);
		}

		[Fact]
		public void LoginOffersTheUpgradeThenOpensTheDefaultView()
		{
			// The fixture's first login must have offered the database upgrade, and the page it
			// landed on must contain the timerList frame.
			Assert.Contains("must upgrade this database", m_wsfSites.FirstLoginReply);
			Assert.Contains("timerList", m_wsfSites.FirstLanding);

			WebBrowser wbUser = new WebBrowser(m_wsfSites.Url(WebSiteFixture.EmployeeSite));
			string sReply;
			// A wrong password keeps the browser on the sign-in page with the error text. The same
			// browser then signs in and must be sent to /timerframe.aspx.
			WebSiteFixture.SignIn(wbUser, "WRONG", out sReply);
			Assert.Contains("The user id or password you have supplied is incorrect", sReply);
			WebSiteFixture.SignIn(wbUser, WebSiteFixture.AdminPassword, out sReply);
			Assert.Equal("/timerframe.aspx", wbUser.Location);
		}

		[Fact]
		public void TimeEntryIsAddedEditedAndDeleted()
		{
			WebBrowser wbUser = m_wsfSites.SignedIn();
			Assert.Contains("timerList", wbUser.Get("timerframe.aspx"));
			string sTimer = wbUser.Get("timer.aspx");
			Assert.Contains(WebSiteFixture.ProjectName, sTimer);
			Assert.Contains(WebSiteFixture.TaskName, sTimer);

			// Start 9:00 and stop 10:30 are 1 hour 30 minutes apart, matching the posted duration
			// 1:30. The cmdSave.x and cmdSave.y pair is how an image-button click is posted.
			string sSaved = wbUser.Post("timer.aspx", sTimer, "txtDate", Today, "txtStart", "9:00", "txtStop", "10:30", "txtDuration", "1:30", "txtDescription", "Wrote the plan", "cmdSave.x", "1", "cmdSave.y", "1");
			// An empty ErrorMsg field means the save produced no validation message.
			Assert.Equal("", WebBrowser.Field(sSaved, "ErrorMsg"));
			string sList = wbUser.Get("timerlist.aspx");
			Assert.Contains("Wrote the plan", sList);

			// Group 1 is the entry's ID from EditRow, passed as EditItem to reopen the entry in
			// the timer form.
			string sID = Row(sList, "Wrote the plan").Groups[1].Value;
			string sEdit = wbUser.Get("timer.aspx?EditItem=" + sID);
			Assert.Equal("Wrote the plan", WebBrowser.Field(sEdit, "txtDescription").Trim());
			// Only the description is replaced. Every other field is posted with the value the
			// edit page loaded.
			wbUser.Post("timer.aspx?EditItem=" + sID, sEdit, "txtDescription", "Rewrote the plan", "cmdSave.x", "1", "cmdSave.y", "1");
			sList = wbUser.Get("timerlist.aspx");
			Assert.Contains("Rewrote the plan", sList);

			// Group 2 is the full name of the row's delete checkbox. Posting it as on with
			// __EVENTTARGET delete stands in for the list's script postback, and the reply is the
			// refreshed list.
			string sCheckbox = Row(sList, "Rewrote the plan").Groups[2].Value;
			sList = wbUser.Post("timerlist.aspx", sList, "__EVENTTARGET", "delete", "__EVENTARGUMENT", "", sCheckbox, "on");
			Assert.DoesNotContain("Rewrote the plan", sList);
		}

		[Fact]
		public void AnEmptyDurationIsRefused()
		{
			WebBrowser wbUser = m_wsfSites.SignedIn();
			string sTimer = wbUser.Get("timer.aspx");
			// Neither a start nor a stop is posted, so the empty duration cannot be derived and
			// must be refused with the HH:MM message.
			string sReply = wbUser.Post("timer.aspx", sTimer, "txtDate", Today, "txtDuration", "", "txtDescription", "No time", "cmdSave.x", "1", "cmdSave.y", "1");
			Assert.Equal("Duration should be in HH:MM format.", WebBrowser.Field(sReply, "ErrorMsg"));
		}

		[Fact]
		public void ExpenseIsAddedEditedAndDeleted()
		{
			WebBrowser wbUser = m_wsfSites.SignedIn();
			Assert.Contains("expList", wbUser.Get("expenseframe.aspx"));
			string sExpenser = wbUser.Get("expenser.aspx");
			Assert.Contains(WebSiteFixture.ProjectName, sExpenser);

			string sSaved = wbUser.Post("expenser.aspx", sExpenser, "txtDate", Today, "txtAmount", "42.50", "txtDescription", "Train fare", "cmdSave.x", "1", "cmdSave.y", "1");
			Assert.Equal("", WebBrowser.Field(sSaved, "ErrorMsg"));
			string sList = wbUser.Get("expenseList.aspx");
			Assert.Contains("Train fare", sList);
			// The amount must come back in the list with two decimals, as 42.50.
			Assert.Contains("42.50", sList);

			string sID = Row(sList, "Train fare").Groups[1].Value;
			string sEdit = wbUser.Get("expenser.aspx?EditItem=" + sID);
			Assert.Equal("Train fare", WebBrowser.Field(sEdit, "txtDescription").Trim());
			wbUser.Post("expenser.aspx?EditItem=" + sID, sEdit, "txtDescription", "Train fare home", "cmdSave.x", "1", "cmdSave.y", "1");
			sList = wbUser.Get("expenseList.aspx");
			Assert.Contains("Train fare home", sList);

			string sCheckbox = Row(sList, "Train fare home").Groups[2].Value;
			sList = wbUser.Post("expenseList.aspx", sList, "__EVENTTARGET", "delete", "__EVENTARGUMENT", "", sCheckbox, "on");
			// The absence of the text Train fare also covers the edited Train fare home.
			Assert.DoesNotContain("Train fare", sList);
		}

		[Fact]
		public void LogoutEndsTheSession()
		{
			WebBrowser wbUser = m_wsfSites.SignedIn();
			Assert.Contains("click here", wbUser.Get("logout.aspx"));
			// After logout, asking for a form page must end on /logout.aspx, which shows the
			// session is no longer accepted.
			wbUser.Get("timer.aspx");
			Assert.Equal("/logout.aspx", wbUser.Location);
		}
	}
}
