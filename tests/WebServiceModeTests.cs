/*
 * Checks that the employee site and the manager site still sign in and save when they reach the
 * API through its SOAP service. Both tests share the web fixture, which serves copies of the sites
 * switched to web-service mode. ServiceCalls counts the service's POST requests in its access log,
 * and a test takes that count before signing in; a higher count afterwards shows the login went
 * through the service.
 */
using System;
using System.IO;
using Xunit;

namespace Privotia.Tests
{
	/// <summary>
	/// The sites in web-service mode: they call the API through its SOAP service (TrackITWSAPI).
	/// </summary>
	[Collection("Web")]
	public class WebServiceModeTests
	{
		readonly WebSiteFixture m_wsfSites;

		public WebServiceModeTests(WebSiteFixture wsfSites)
		{
			m_wsfSites = wsfSites;
		}

		/// <summary>
		/// The SOAP requests that the service's nginx has logged so far.
		/// </summary>
		int ServiceCalls()
		{
			// Url starts the service site on first use, and its port names the folder of its log
			// under run.
			string sLog = Path.Combine(DatabaseFixture.RepositoryRoot, "run", new Uri(m_wsfSites.Url(WebSiteFixture.WebServiceSite)).Port.ToString(), "logs", "access.log");
			// Splitting on the request line gives one piece more than its count: two logged POSTs
			// give three pieces, so 2.
			return File.ReadAllText(sLog).Split(new string[] { "POST /TrackITWSAPI.asmx" }, StringSplitOptions.None).Length - 1;
		}

		[Fact]
		public void EmployeeSiteSignsInAndSavesTimeThroughTheService()
		{
			WebBrowser wbUser = new WebBrowser(m_wsfSites.WebServiceUrl(WebSiteFixture.EmployeeSite));
			int iCalls = ServiceCalls();
			string sReply;
			// A wrong password first checks that the service's refusal reaches the page.
			WebSiteFixture.SignIn(wbUser, "WRONG", out sReply);
			Assert.Contains("The user id or password you have supplied is incorrect", sReply);
			WebSiteFixture.SignIn(wbUser, WebSiteFixture.AdminPassword, out sReply);
			// Location is the path of the final response, after any redirects.
			Assert.Equal("/timerframe.aspx", wbUser.Location);
			Assert.True(ServiceCalls() > iCalls);

			string sTimer = wbUser.Get("timer.aspx");
			string sSaved = wbUser.Post("timer.aspx", sTimer, "txtDate", DateTime.Today.ToString("M/d/yyyy"), "txtDuration", "0:45", "txtDescription", "Through the service", "cmdSave.x", "1", "cmdSave.y", "1");
			// An empty ErrorMsg field means the save was accepted.
			Assert.Equal("", WebBrowser.Field(sSaved, "ErrorMsg"));
			Assert.Contains("Through the service", wbUser.Get("timerlist.aspx"));
		}

		[Fact]
		public void ManagerSiteSignsInAndSavesAnEmployeeThroughTheService()
		{
			const string Form = "employees.aspx?currView=Employees";
			ScriptBrowser sbUser = new ScriptBrowser(m_wsfSites.WebServiceUrl("016_webservicesUI/src"));
			int iCalls = ServiceCalls();
			sbUser.Get("login.aspx");
			Assert.Contains("The user ID or password is incorrect.", sbUser.Post("login.aspx", "jsactive", "true", "txtLogin", "admin", "txtPassword", "WRONG", "cmdLogin.x", "1", "cmdLogin.y", "1"));
			Assert.Contains("main.aspx?currView=Employees", sbUser.Post("login.aspx", "jsactive", "true", "txtLogin", "admin", "txtPassword", WebSiteFixture.AdminPassword, "cmdLogin.x", "1", "cmdLogin.y", "1"));
			Assert.True(ServiceCalls() > iCalls);

			sbUser.Get("main.aspx?currView=Employees");
			Assert.Contains("Admin", sbUser.Get("grid.aspx?currView=Employees"));
			// The manager pages take the selected record and the action from cookies, so each step
			// sets them before requesting the form.
			sbUser.SetCookie("currID", "-1");
			sbUser.Get("grid.aspx?currView=Employees");
			sbUser.SetCookie("action", "newRecord");
			sbUser.Get(Form);
			sbUser.SetCookie("action", "saveRecord");
			sbUser.Post(Form, "txtLAST", "Served", "txtFIRST", "Wes", "txtUSERID", "served", "txtPASSWORD", "pw");
			// After the save, currID holds the new employee's ID instead of -1.
			Assert.NotEqual("-1", sbUser.Cookie("currID"));
			sbUser.SetCookie("action", "changeRecord");
			Assert.Contains("value=\"Served\"", sbUser.Get(Form));
		}
	}
}
