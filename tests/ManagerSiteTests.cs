/*
 * Drives the manager web site over HTTP the way its framed pages would, fetching and posting pages
 * through ScriptBrowser and setting by hand the cookies that the toolbar, grid and tab scripts
 * would write. Test data goes straight into the site's database through Api and NewEmployee, each
 * returning the new record's ID, and the tests then open that ID in the Employees form and grid.
 * SignedIn gives each test its own logged-in browser, so no cookies pass between tests.
 * ScriptBrowser.Post submits the form of whatever page came back last, so the page whose form is
 * posted has to be the last one fetched or posted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Privotia.Shared;
using Privotia.TrackITAPI;
using Xunit;

namespace Privotia.Tests
{
	/// <summary>
	/// The manager site (016) as it runs, used as a browser with script on uses its frames: the
	/// toolbar, grid and tab scripts set the cookies (currID, action, ...) that these tests set.
	/// </summary>
	[Collection("Web")]
	public class ManagerSiteTests
	{
		/// <summary>
		/// Path of the manager site handed to WebSiteFixture.Url; every browser in these tests is
		/// built on it.
		/// </summary>
		internal const string Site = "016_webservicesUI/src";
		/// <summary>
		/// Relative pages of the Employees view, resolved against the site URL by ScriptBrowser:
		/// the record form, its advanced tab and the grid.
		/// </summary>
		const string Form = "employees.aspx?currView=Employees", Advanced = "frm_employees_advanced.aspx?currView=Employees", Grid = "grid.aspx?currView=Employees";
		readonly WebSiteFixture m_wsfSites;

		public ManagerSiteTests(WebSiteFixture wsfSites)
		{
			m_wsfSites = wsfSites;
		}

		ScriptBrowser SignedIn()
		{
			return SignedIn(m_wsfSites);
		}

		/// <summary>
		/// A browser signed in to the manager site as the administrator, on the Employees view.
		/// </summary>
		internal static ScriptBrowser SignedIn(WebSiteFixture wsfSites)
		{
			// The login page is fetched first because Post sends that page's form fields with the
			// login values added; without jsactive=true the site answers with its no-script
			// message instead of logging in.
			ScriptBrowser sbUser = new ScriptBrowser(wsfSites.Url(Site));
			sbUser.Get("login.aspx");
			sbUser.Post("login.aspx", "jsactive", "true", "txtLogin", "admin", "txtPassword", WebSiteFixture.AdminPassword, "cmdLogin.x", "1", "cmdLogin.y", "1");
			// The main page is fetched once after login so any cookies it sets are in the jar
			// before the frame pages are requested.
			sbUser.Get("main.aspx?currView=Employees");
			return sbUser;
		}

		/// <summary>
		/// Runs an API call on the site's database as the administrator (data the views of later issues make).
		/// </summary>
		internal static string Api(Func<CStateInfo, string> fCall)
		{
			// Each call opens its own connection from WebSiteFixture.SiteConnection and closes it
			// in finally, even when fCall throws.
			CNorleraConnection conTI = new CNorleraConnection(WebSiteFixture.SiteConnection());
			conTI.Open();
			// The result is the digits of the reply's first <ID> tag: a reply holding <ID>523</ID>
			// gives "523", and a reply with no such tag gives an empty string, since a failed
			// Match's group value is empty.
			try { return Regex.Match(fCall(new CStateInfo(conTI, (TRACKIT_ID)100L)), "<ID>(\\d+)").Groups[1].Value; }
			finally { conTI.Close(); }
		}

		internal static string NewEmployee(string sLast)
		{
			// Saves one employee through CEmployee.Save with ID -1, as every API save here does
			// for a new record, and returns the ID from the reply. The login is sLast upper-cased
			// and encrypted, and sLast goes into the XML as it stands, so callers pass plain
			// names.
			return Api(siState => CEmployee.Save("<EMPLOYEES><EMPLOYEE ID=\"-1\" TRAWORKFLOW=\"0\" EXPWORKFLOW=\"0\" TIMATT=\"0\" LAST=\"" + sLast + "\" FIRST=\"Web\" GROUP=\"0\" SOFTWARE=\"N\" WAGE=\"0\" CHARGE=\"0\""
				+ " START=\"2024-01-01\" END=\"2030-12-31\" SECURITY=\"95\" USERID=\"" + CEncryption.Encrypt(sLast.ToUpper()) + "\" PASSWORD=\"" + CEncryption.Encrypt("X") + "\" NUMBER=\"\" EMAIL=\"\" AUTEMAIL=\"\""
				+ " DAYS=\"5\" HOURS=\"8\" ARCHIVE=\"F\" OUTSIDE=\"\" INTEGRATE=\"\"/></EMPLOYEES>", siState));
		}

		/// <summary>
		/// The form page of the current record after the action the toolbar or grid script names.
		/// </summary>
		internal static string Open(ScriptBrowser sbUser, string sPage, string sID, string sAction)
		{
			// Both cookies are written before the GET so they go out with that request; the reply
			// page is returned for the test to inspect.
			sbUser.SetCookie("currID", sID);
			sbUser.SetCookie("action", sAction);
			return sbUser.Get(sPage);
		}

		internal static string Save(ScriptBrowser sbUser, string sPage, params string[] asFields)
		{
			// The action cookie goes out with the post. txtPASSWORD is set to six asterisks first
			// and the caller's pairs follow, so a pair the caller gives wins:
			// NewEmployeeIsSavedThenDeleted passes "txtPASSWORD", "pw", which Post writes over the
			// asterisks.
			sbUser.SetCookie("action", "saveRecord");
			List<string> lFields = new List<string> { "txtPASSWORD", "******" };
			lFields.AddRange(asFields);
			return sbUser.Post(sPage, lFields.ToArray());
		}

		internal static List<string> Rows(string sGrid)
		{
			List<string> lRows = new List<string>();
			// Each match is a grid cell whose attribute text ends in _Cell1' and whose content
			// starts with &nbsp;; the capture runs to the next '<', so a cell holding
			// "&nbsp;Filtered</td>" gives "Filtered". One string per match makes the count the
			// number of rows shown.
			foreach (Match mCell in Regex.Matches(sGrid, "_Cell1'[^>]*>\\s*&nbsp;([^<]*)"))
			{
				lRows.Add(mCell.Groups[1].Value);
			}
			return lRows;
		}

		internal static string Alert(string sPage)
		{
			// The lazy group stops at the first `");`, so only the first alert's text is returned,
			// still in its script escaping; an empty string means the page raised no alert, which
			// the tests use to assert success.
			return Regex.Match(sPage, "alert\\(\"(.*?)\"\\);").Groups[1].Value;
		}

		[Fact]
		public void LoginOpensTheDefaultViewFromTheDatabaseList()
		{
			ScriptBrowser sbUser = new ScriptBrowser(m_wsfSites.Url(Site));
			Assert.Contains("<option selected=\"selected\" value=\"TRACKIT\">", sbUser.Get("login.aspx"));
			// Without the jsactive field the login is answered with the no-script message; the
			// same post with jsactive=true goes on to the Employees view.
			Assert.Contains("does not support Javascript", sbUser.Post("login.aspx", "txtLogin", "admin", "txtPassword", WebSiteFixture.AdminPassword, "cmdLogin.x", "1", "cmdLogin.y", "1"));
			Assert.Contains("main.aspx?currView=Employees", sbUser.Post("login.aspx", "jsactive", "true", "txtLogin", "admin", "txtPassword", WebSiteFixture.AdminPassword, "cmdLogin.x", "1", "cmdLogin.y", "1"));

			// Login also works from the query string alone, with user and password encrypted by
			// CEncryption, on a fresh browser that never saw the login form.
			string sAuto = "login.aspx?DatabaseName=TRACKIT&UserID=" + CEncryption.Encrypt("admin") + "&Password=" + CEncryption.Encrypt(WebSiteFixture.AdminPassword);
			Assert.Contains("main.aspx?currView=Employees", new ScriptBrowser(m_wsfSites.Url(Site)).Get(sAuto));
		}

		[Fact]
		public void AWrongPasswordIsRefused()
		{
			ScriptBrowser sbUser = new ScriptBrowser(m_wsfSites.Url(Site));
			sbUser.Get("login.aspx");
			string sReply = sbUser.Post("login.aspx", "jsactive", "true", "txtLogin", "admin", "txtPassword", "WRONG", "cmdLogin.x", "1", "cmdLogin.y", "1");
			Assert.Equal("The user ID or password is incorrect.", Alert(sReply));
		}

		[Fact]
		public void MenuOpensAGroupOfViews()
		{
			ScriptBrowser sbUser = SignedIn();
			// With no currMenu the menu lists the groups, each reloading with its name;
			// currMenu=Resources then lists the views of that group.
			Assert.Contains("ReloadPage('Resources')", sbUser.Get("menu.aspx"));
			string sMenu = sbUser.Get("menu.aspx?currMenu=Resources");
			Assert.Contains("href =\"main.aspx?currView=Employees\"", sMenu);
			Assert.Contains("href =\"frm_employee_properties.aspx?currView=Employee_Properties\"", sMenu);
			string sMain = sbUser.Get("main.aspx?currView=Employees");
			foreach (string sFrame in new string[] { "toolbar.aspx", "grid.aspx", Form, "tabs.aspx" })
			{
				Assert.Contains(sFrame, sMain);
			}
			Assert.Contains("SaveRecord()", sbUser.Get("toolbar.aspx?currView=Employees"));
			Assert.Contains("frm_employees_advanced.aspx", sbUser.Get("tabs.aspx?currView=Employees"));
		}

		[Fact]
		public void GridPagesThroughTheEmployees()
		{
			// Twenty-one new employees guarantee more than the 20 rows a page is asserted to hold,
			// so a second page exists.
			for (int i = 0; i < 21; i++)
			{
				NewEmployee("Pager" + i.ToString("00"));
			}
			ScriptBrowser sbUser = SignedIn();
			List<string> lFirst = Rows(sbUser.Get(Grid));
			Assert.Equal(20, lFirst.Count);

			// PageOffSet is the cookie the grid script would set: 1 moves one page on and -1 back.
			// The next page's first row must sort at or after the first page's last row in ordinal
			// order and must not appear on the first page.
			sbUser.SetCookie("PageOffSet", "1");
			List<string> lNext = Rows(sbUser.Get(Grid));
			Assert.NotEmpty(lNext);
			Assert.True(string.CompareOrdinal(lNext[0], lFirst[19]) >= 0 && !lFirst.Contains(lNext[0]));

			sbUser.SetCookie("PageOffSet", "-1");
			Assert.Equal(lFirst, Rows(sbUser.Get(Grid)));
		}

		[Fact]
		public void FilterNarrowsTheGrid()
		{
			NewEmployee("Filtered");
			ScriptBrowser sbUser = SignedIn();
			int iAll = Rows(sbUser.Get(Grid)).Count;

			// The advanced filter button is posted first because its reply holds the value boxes
			// the next post fills, and Post submits the last page's form.
			sbUser.Get("frm_filter.aspx?currView=Employees");
			Assert.Contains("txtAdvFilValue1", sbUser.Post("frm_filter.aspx?currView=Employees", "cmdFilterAdvanced.x", "1", "cmdFilterAdvanced.y", "1"));
			Assert.Contains("showunfilter()", sbUser.Post("frm_filter.aspx?currView=Employees", "cboAdvFilExpression1", "=", "txtAdvFilValue1", "Filtered", "cmdOK", "OK"));
			Assert.Equal(new List<string> { "Filtered" }, Rows(sbUser.Get(Grid)));

			// GridAction=RemoveFilter drops the filter, bringing back the row count seen before
			// it.
			sbUser.SetCookie("GridAction", "RemoveFilter");
			Assert.Equal(iAll, Rows(sbUser.Get(Grid)).Count);
		}

		[Fact]
		public void SelectedRowIsShownChangedAndSaved()
		{
			string sID = NewEmployee("Selected");
			ScriptBrowser sbUser = SignedIn();
			// The grid is fetched before the form so cookies its script writes are in the jar for
			// the requests after it.
			sbUser.Get(Grid);
			Assert.Contains("value=\"Selected\"", Open(sbUser, Form, sID, "changeRecord"));

			// An empty alert means the save passed; the reply also leaves the ReloadGrid cookie at
			// true.
			Assert.Equal("", Alert(Save(sbUser, Form, "txtFIRST", "Changed")));
			Assert.Equal("true", sbUser.Cookie("ReloadGrid"));
			Assert.Contains("&nbsp;Changed", sbUser.Get(Grid));
			Assert.Contains("value=\"Changed\"", Open(sbUser, Form, sID, "changeRecord"));
		}

		[Fact]
		public void NewEmployeeIsSavedThenDeleted()
		{
			ScriptBrowser sbUser = SignedIn();
			sbUser.Get(Grid);
			// With currID at -1 the grid shows a New row, and the form is then opened with the
			// newRecord action.
			sbUser.SetCookie("currID", "-1");
			Assert.Contains("&nbsp;New", sbUser.Get(Grid));
			Open(sbUser, Form, "-1", "newRecord");
			Save(sbUser, Form, "txtLAST", "Newcomer", "txtFIRST", "Nia", "txtUSERID", "newcomer", "txtPASSWORD", "pw");
			// After the save the currID cookie holds the new record's ID, so it no longer equals
			// -1.
			string sID = sbUser.Cookie("currID");
			Assert.NotEqual("-1", sID);
			Assert.Contains("&nbsp;Newcomer", sbUser.Get(Grid));

			// Deleting also goes through the form page, whose reply sets GridAction to
			// deleteRecord for the grid's next load.
			Open(sbUser, Form, sID, "deleteRecord");
			Assert.Equal("deleteRecord", sbUser.Cookie("GridAction"));
			Assert.DoesNotContain("&nbsp;Newcomer", sbUser.Get(Grid));
		}

		[Fact]
		public void CopyPastesTheEmployeeAsANewOne()
		{
			string sID = NewEmployee("Original");
			ScriptBrowser sbUser = SignedIn();
			sbUser.Get(Grid);
			// After login the session cookie carries a "~~CopyID~blank" part; sID is written into
			// it before the Copy action, whose grid then shows "Copy (1) of Original".
			sbUser.SetCookie("NORLERASessionCookie", sbUser.Cookie("NORLERASessionCookie").Replace("~~CopyID~blank", "~~CopyID~" + sID));
			Open(sbUser, Form, sID, "Copy");
			Assert.Equal("Copy", sbUser.Cookie("GridAction"));
			Assert.Contains("&nbsp;Copy (1) of Original", sbUser.Get(Grid));
		}

		[Fact]
		public void AdvancedTabSetsTheApprovalWorkflowAndAccrual()
		{
			// Workflow, task and accrual rule are made through the API first; the rule's accrual
			// line points at the task by the ID Api returned.
			string sWorkflow = Api(siState => CWorkflow.Save("<WORKFLOWS><WORKFLOW ID=\"-1\" PROJECT=\"0\" TEMPLATE=\"-1\" EMPLOYEE=\"0\" NAME=\"Manager Approval\" TYPE=\"T\" DESC=\"\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\">"
				+ "<WORKFLOWMANAGERS><WORKFLOWMANAGER EMPLOYEE=\"100\" ORDER=\"1\"/></WORKFLOWMANAGERS></WORKFLOW></WORKFLOWS>", siState));
			string sTask = Api(siState => CTask.Save("<TASKS><TASK ID=\"-1\" GROUP=\"0\" LEADER=\"0\" NAME=\"Vacation\" DESC=\"\" GLOBAL=\"T\" PRORATE=\"1\" TARGET=\"0\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\" INTEGRATE=\"\"><CUSTOMFIELDS LINKID=\"-1\"></CUSTOMFIELDS></TASK></TASKS>", siState));
			string sRule = Api(siState => CTimeAndAttendance.Save("<TIMATTS><TIMATT ID=\"-1\" NAME=\"Holidays\" DESC=\"\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\"><TIMATTACCS><TIMATTACC TASK=\"" + sTask
				+ "\" ACCAMOUNT=\"1\" ACCUNIT=\"H\" MAXAMOUNT=\"80\" MAXUNIT=\"H\" WORAMOUNT=\"40\" WORUNIT=\"H\" TYPE=\"W\"/></TIMATTACCS></TIMATT></TIMATTS>", siState));
			string sID = NewEmployee("Advanced");
			ScriptBrowser sbUser = SignedIn();
			Open(sbUser, Form, sID, "changeRecord");

			// The tab script would set goHref, selectedTab and action; here they are set before
			// posting the form, whose reply switches to tab 4.
			sbUser.SetCookie("goHref", Advanced);
			sbUser.SetCookie("selectedTab", "4");
			sbUser.SetCookie("action", "changeTab");
			Assert.Contains("ChangeTab('',4)", sbUser.Post(Form, "txtPASSWORD", "******"));
			// Page still holds that reply, so the new workflow's option is checked there.
			Assert.Contains(">Manager Approval</option>", sbUser.Page);

			// __EVENTTARGET names ddlAccrualRule so the post runs as that list's change, and the
			// reply shows the hours left on the rule's task.
			Assert.Contains("available hours left for Vacation", sbUser.Post(Advanced, "__EVENTTARGET", "ddlAccrualRule", "ddlAccrualRule", sRule));
			Save(sbUser, Advanced, "ddlTRAWORKFLOW", sWorkflow);
			// Reopening the advanced page with changeRecord shows both lists with the saved values
			// selected.
			string sSaved = Open(sbUser, Advanced, sID, "changeRecord");
			Assert.Contains("<option selected=\"selected\" value=\"" + sWorkflow + "\">Manager Approval</option>", sSaved);
			Assert.Contains("<option selected=\"selected\" value=\"" + sRule + "\">Holidays</option>", sSaved);
		}

		[Fact]
		public void PropertiesChangeSeveralEmployeesAtOnce()
		{
			string sFirst = NewEmployee("Bulk One"), sSecond = NewEmployee("Bulk Two");
			ScriptBrowser sbUser = SignedIn();
			string sPage = sbUser.Get("frm_employee_properties.aspx?currView=Employee_Properties");
			Assert.Contains("disabled=\"disabled\" id=\"ddlEmployeePropertiesSecurityGroup\"", sPage);
			// Applying with no employee and no property selected raises this alert.
			Assert.Equal("Please select at least one Employee and one property to change.", Alert(sbUser.Post("frm_employee_properties.aspx?currView=Employee_Properties", "cmdApply", "Apply")));

			// The page is fetched again because the last page is now the alert reply, and Post
			// submits the last page's form.
			sbUser.Get("frm_employee_properties.aspx?currView=Employee_Properties");
			// Both IDs go in one comma-joined value. The security list is disabled on the page, so
			// Post drops it from the page's fields, but caller pairs are applied after that
			// removal, so the value 97 is still sent.
			sPage = sbUser.Post("frm_employee_properties.aspx?currView=Employee_Properties", "lstEmployeePropertiesEmployees", sFirst + "," + sSecond, "ddlEmployeePropertiesSecurityGroup", "97", "cmdApply", "Apply");
			Assert.Equal("", Alert(sPage));
			foreach (string sID in new string[] { sFirst, sSecond })
			{
				Assert.Contains("<option selected=\"selected\" value=\"97\">Manager</option>", Open(sbUser, Form, sID, "changeRecord"));
			}
		}

		[Fact]
		public void AboutBoxShowsTheLicencesAndTheTrial()
		{
			string sAbout = SignedIn().Get("pop_about.aspx");
			// Each count must begin with a digit from 1 to 9, so a count of zero fails; the
			// licence state must be Demo or Registered.
			Assert.Matches("spnTotalLicenses\">[1-9]", sAbout);
			Assert.Matches("spnLicensesUsed\">[1-9]", sAbout);
			Assert.Matches(">(Demo|Registered)</SPAN>", sAbout);
		}

		[Fact]
		public void LogoutEndsTheSession()
		{
			ScriptBrowser sbUser = SignedIn();
			sbUser.Get("toolbar.aspx?currView=Employees");
			// Posting the toolbar's log-out button answers with script that moves the top frame to
			// logout.aspx, which is then fetched as that script would.
			Assert.Contains("top.location='logout.aspx'", sbUser.Post("toolbar.aspx?currView=Employees", "cmdLogout", "Log out"));
			Assert.Contains("click here", sbUser.Get("logout.aspx"));
			// Once logged out, the grid request is redirected; Send follows it, so Location ends
			// on the logout page.
			sbUser.Get(Grid);
			Assert.EndsWith("/logout.aspx", sbUser.Location);
		}

		[Fact]
		public void ARequiredCustomFieldLeftEmptyIsRefused()
		{
			// The required template is deleted in finally so later employee saves don't meet its
			// rule, even when an assert here fails.
			string sTemplate = Api(siState => CCustomTemplate.Save("<CUSTOMTEMPLATES><CUSTOMTEMPLATE ID=\"-1\" LINKTYPE=\"E\" TYPE=\"A\" NAME=\"Badge\" REQUIRED=\"T\" DESC=\"\" HIDE=\"F\"/></CUSTOMTEMPLATES>", siState));
			try
			{
				string sID = NewEmployee("Badgeless");
				ScriptBrowser sbUser = SignedIn();
				Open(sbUser, Form, sID, "changeRecord");
				// The custom field's input is named after the template's ID; an empty value draws
				// the required alert, whose quotes come back escaped as in the page script.
				Assert.Equal("\\\"Badge\\\" is required.", Alert(Save(sbUser, Form, "ctrlCustomFields$" + sTemplate, "")));
				// The form is opened again because Post submits the last page, which is now the
				// refusal.
				Open(sbUser, Form, sID, "changeRecord");
				Assert.Equal("", Alert(Save(sbUser, Form, "ctrlCustomFields$" + sTemplate, "B-7")));
			}
			finally
			{
				Api(siState => CCustomTemplate.Delete("<IDS><ID>" + sTemplate + "</ID></IDS>", siState));
			}
		}
	}

	/// <summary>
	/// A browser with script on, as far as the manager site needs one: it keeps the cookies that the
	/// server sets and those the pages' scripts write (document.cookie="name=value"). Its own cookie
	/// jar, as the site's user-preference cookie holds a date with a comma that .NET's would split.
	/// </summary>
	public class ScriptBrowser
	{
		/// <summary>
		/// Base URL that every relative page is resolved against, redirect Locations included.
		/// </summary>
		readonly Uri m_uSite;
		/// <summary>
		/// Cookies by name only: one value per name, a later set replaces the earlier, and no path,
		/// domain or expiry is kept.
		/// </summary>
		readonly Dictionary<string, string> m_dCookies = new Dictionary<string, string>();
		/// <summary>
		/// Page is the last response body and the form Post submits; it starts empty, so a Post
		/// before any page sends only the caller's pairs. Location is the path of the last URL
		/// requested, which after redirects is the final page's path.
		/// </summary>
		public string Page = "", Location;

		public ScriptBrowser(string sUrl)
		{
			m_uSite = new Uri(sUrl);
		}

		public void SetCookie(string sName, string sValue)
		{
			m_dCookies[sName] = sValue;
		}

		public string Cookie(string sName)
		{
			string sValue;
			// Returns null for a cookie that was never set.
			return m_dCookies.TryGetValue(sName, out sValue) ? sValue : null;
		}

		public string Get(string sPage)
		{
			return Send(sPage, null);
		}

		/// <summary>
		/// Posts the last page's form with its fields (not the disabled ones), changed and added by asFields ("name", "value", ...).
		/// </summary>
		public string Post(string sPage, params string[] asFields)
		{
			// Starts from the fields WebBrowser.Fields reads from Page; disabled ones are removed
			// next and the caller's pairs applied last, so a field given explicitly is sent even
			// when the page disables it.
			Dictionary<string, string> dFields = WebBrowser.Fields(Page);
			// Only tags whose name attribute comes before disabled="disabled" are matched.
			foreach (Match mDisabled in Regex.Matches(Page, "<(?:input|select)[^>]* name=\"([^\"]*)\"[^>]* disabled=\"disabled\""))
			{
				dFields.Remove(mDisabled.Groups[1].Value);
			}
			// asFields is read in name/value pairs; an odd length makes asFields[i + 1] run past
			// the end and throw.
			for (int i = 0; i < asFields.Length; i += 2)
			{
				dFields[asFields[i]] = asFields[i + 1];
			}
			StringBuilder sbBody = new StringBuilder();
			foreach (KeyValuePair<string, string> kvField in dFields)
			{
				// Names and values are both URL-encoded and joined with & into a form body.
				sbBody.Append(sbBody.Length == 0 ? "" : "&").Append(HttpUtility.UrlEncode(kvField.Key)).Append('=').Append(HttpUtility.UrlEncode(kvField.Value));
			}
			return Send(sPage, sbBody.ToString());
		}

		string Send(string sPage, string sBody)
		{
			// Redirects are followed by hand below so the Set-Cookie headers of every hop reach
			// the jar.
			HttpWebRequest hwrRequest = (HttpWebRequest)WebRequest.Create(new Uri(m_uSite, sPage));
			hwrRequest.AllowAutoRedirect = false;
			// Five minutes, in milliseconds.
			hwrRequest.Timeout = 300000;
			// The whole jar goes out on every request as name=value pairs joined by "; ".
			hwrRequest.Headers["Cookie"] = string.Join("; ", new List<KeyValuePair<string, string>>(m_dCookies).ConvertAll(kvCookie => kvCookie.Key + "=" + kvCookie.Value));
			using (HttpWebResponse hwrResponse = WebBrowser.Answer(hwrRequest, sBody))
			using (StreamReader srBody = new StreamReader(hwrResponse.GetResponseStream()))
			{
				// One header of the cookies set, joined by commas: a comma starts a cookie only before "name=".
				foreach (string sSetCookie in Regex.Split(hwrResponse.Headers["Set-Cookie"] ?? "", ",(?=\\s*[\\w.]+=)"))
				{
					// Only the leading name=value of each part is kept; attributes after the first
					// semicolon, such as path, are dropped.
					Match mCookie = Regex.Match(sSetCookie, "^\\s*([\\w.]+)=([^;]*)");
					if (mCookie.Success)
					{
						SetCookie(mCookie.Groups[1].Value, mCookie.Groups[2].Value);
					}
				}
				// With AllowAutoRedirect off, ResponseUri is the URL just requested.
				Location = hwrResponse.ResponseUri.AbsolutePath;
				Page = srBody.ReadToEnd();
				// Any 3xx status (302 / 100 = 3) makes the browser GET the Location header,
				// resolved against the site; Page and Location then come from that next response.
				if ((int)hwrResponse.StatusCode / 100 == 3)
				{
					return Send(hwrResponse.Headers["Location"], null);
				}
			}
			// After redirects, cookies that the final page's scripts write as
			// document.cookie="name=value" literals are added; the value stops at a quote or
			// semicolon, so a value built by concatenation is stored as only its literal part.
			foreach (Match mCookie in Regex.Matches(Page, "document\\.cookie\\s*=\\s*\"([^=\"]+)=([^\";]*)"))
			{
				SetCookie(mCookie.Groups[1].Value, mCookie.Groups[2].Value);
			}
			return Page;
		}
	}
}
