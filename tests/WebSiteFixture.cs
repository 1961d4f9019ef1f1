using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Privotia.Shared;
using Privotia.TrackIT.TrackITComponent;
using Privotia.TrackITAPI;
using Xunit;

// The fixtures upgrade their databases in one process: one collection at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Privotia.Tests
{
	/// <summary>
	/// Serves the web sites as the README's start command does (./serve: Mono's FastCGI server behind
	/// nginx, with the SQL Server stand-in on 127.0.0.1,1433 that database.config names), on a data
	/// folder of the test run. Database TRACKIT holds the first administrator and stands at version 11,
	/// so the first login to a site offers the upgrade; a project with a global task is open to everyone.
	/// </summary>
	public class WebSiteFixture : IDisposable
	{
		public const string EmployeeSite = "015_PrivotiaTrackITWeb/src";
		public const string WebServiceSite = "TrackITWSAPI/src";
		public const string AdminUserID = "ADMIN";
		public const string AdminPassword = "SECRET";
		public const string ProjectName = "Web Project";
		public const string TaskName = "Web Task";

		readonly string m_sDataFolder = Path.Combine(Path.GetTempPath(), "privotia-web-" + Guid.NewGuid().ToString("N"));
		readonly Dictionary<string, string> m_dSites = new Dictionary<string, string>();
		readonly List<Process> m_lServers = new List<Process>();

		public WebSiteFixture()
		{
			// The sites' database.config names 127.0.0.1,1433: wait while another run's stand-in holds it.
			for (int i = 0; i < 1200 && Answers(1433); i++)
			{
				Thread.Sleep(500);
			}
			Assert.False(Answers(1433), "port 1433 is taken: stop the SQL Server stand-in before running the web tests");
			Url(EmployeeSite);

			CConnectionInfo ciConnection = SiteConnection();
			CDatabase.Upgrade(ciConnection);
			CEmployee.CreateAdmin("<EMPLOYEE FIRST=\"Ada\" LAST=\"Admin\" USERID=\"" + CEncryption.Encrypt(AdminUserID) + "\" PASSWORD=\"" + CEncryption.Encrypt(AdminPassword) + "\"/>", ciConnection);
			CDatabase.Initialize(DatabaseFixture.ReportTemplatePath, ciConnection, CONSTANTS.APIVERSION);

			m_sLogin = new string[] { ciConnection.SQLServer, ciConnection.DatabaseName, ciConnection.SQLUserID, ciConnection.SQLPassword };
			AsAdmin(() =>
			{
				TWDatabase.ExecuteMethod("ProjectSave", "<PROJECTS><PROJECT ID=\"-1\" CLIENT=\"0\" NAME=\"" + ProjectName + "\" LEADER=\"0\" DESC=\"\" STATUS=\"A\" GROUP=\"0\""
					+ " START=\"2000-01-01\" END=\"2099-12-31\" BILL=\"A\" COST=\"0\" ACTASSONLY=\"F\" RESENTRY=\"F\" TARGET=\"0\" LINK=\"F\" LINKPATH=\"\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\" INTEGRATE=\"\"/></PROJECTS>");
				TWDatabase.ExecuteMethod("TaskSave", "<Task:TASKS xmlns:Task=\"http://www.privotia.com/schemas/task.xsd\"><TASK ID=\"-1\" GROUP=\"0\" LEADER=\"0\" NAME=\"" + TaskName + "\""
					+ " DESC=\"\" GLOBAL=\"T\" PRORATE=\"1\" TARGET=\"0\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\" INTEGRATE=\"\"><CUSTOMFIELDS LINKID=\"-1\"></CUSTOMFIELDS></TASK></Task:TASKS>");
			});

			// Back to version 11: the step to 12 runs again when a site's login offers the upgrade.
			CNorleraConnection conTI = new CNorleraConnection(ciConnection);
			conTI.Open();
			conTI.ExecuteNonQuery("DELETE FROM VERSION WHERE VERSION = 12");
			conTI.ExecuteNonQuery("ALTER TABLE PREFS DROP COLUMN TRABILLABLE");
			conTI.ExecuteNonQuery("ALTER TABLE PREFS DROP COLUMN EXPBILLABLE");
			conTI.Close();

			string sLanding = SignIn(new WebBrowser(Url(EmployeeSite)), AdminPassword, out FirstLoginReply);
			FirstLanding = sLanding;
		}

		readonly string[] m_sLogin;

		/// <summary>
		/// The connection to database TRACKIT that the sites' database.config names.
		/// </summary>
		public static CConnectionInfo SiteConnection()
		{
			CConnectionInfo ciConnection = new CConnectionInfo();
			ciConnection.SQLServer = CEncryption.Encrypt("127.0.0.1,1433");
			ciConnection.DatabaseName = CEncryption.Encrypt("TRACKIT");
			ciConnection.SQLUserID = CEncryption.Encrypt("sa");
			ciConnection.SQLPassword = CEncryption.Encrypt("sa");
			return ciConnection;
		}

		/// <summary>
		/// Runs calls of the program's API in-process, signed in as the administrator (as the site does in Mode=inproc).
		/// </summary>
		public void AsAdmin(Action aCalls)
		{
			HttpContext.Current = DatabaseFixture.NewWebContext();
			WebSession.Login(CEncryption.Encrypt(AdminUserID), CEncryption.Encrypt(AdminPassword), m_sLogin);
			try
			{
				aCalls();
			}
			finally
			{
				WebSession.Logout();
				HttpContext.Current = null;
			}
		}

		/// <summary>
		/// A browser signed in to the employee site as the administrator.
		/// </summary>
		public WebBrowser SignedIn()
		{
			WebBrowser wbUser = new WebBrowser(Url(EmployeeSite));
			string sReply;
			SignIn(wbUser, AdminPassword, out sReply);
			return wbUser;
		}

		/// <summary>
		/// What the employee site answered to the first login, and the page that it then led to.
		/// </summary>
		public readonly string FirstLoginReply;
		public readonly string FirstLanding;

		/// <summary>
		/// Signs in on the employee site's default.aspx; when the site asks to upgrade the database
		/// first, confirms it as the page's script does (default.aspx?upgrade=Y). Returns the page that
		/// the login leads to.
		/// </summary>
		public static string SignIn(WebBrowser wbUser, string sPassword, out string sReply)
		{
			string sLogin = wbUser.Get("default.aspx");
			sReply = wbUser.Post("default.aspx", sLogin, "ddlDatabase", "TRACKIT", "txtLogin", "admin", "txtPassword", sPassword, "Imagebutton1.x", "1", "Imagebutton1.y", "1");
			return sReply.Contains("default.aspx?upgrade=Y") ? wbUser.Get("default.aspx?upgrade=Y") : sReply;
		}

		/// <summary>
		/// The address of a site of the repository (its root folder), served on a free port at first use.
		/// </summary>
		public string Url(string sSiteRoot)
		{
			if (!m_dSites.ContainsKey(sSiteRoot))
			{
				int iPort = FreePort();
				ProcessStartInfo psiStart = new ProcessStartInfo("bash", "serve " + sSiteRoot + " " + iPort + " \"" + m_sDataFolder + "\"");
				psiStart.WorkingDirectory = DatabaseFixture.RepositoryRoot;
				psiStart.UseShellExecute = false;
				m_lServers.Add(Process.Start(psiStart));
				string sUrl = "http://127.0.0.1:" + iPort + "/";
				for (int i = 0; i < 600 && !(Answers(iPort) && Answers(iPort + 10000)); i++)
				{
					Thread.Sleep(100);
				}
				m_dSites[sSiteRoot] = sUrl;
				for (int i = 0; i < 300 && new WebBrowser(sUrl).Get("default.aspx").Contains("502 Bad Gateway"); i++)
				{
					Thread.Sleep(100); // nginx answers before the FastCGI server is up
				}
			}
			return m_dSites[sSiteRoot];
		}

		/// <summary>
		/// The address of a copy of a site's root in web-service mode: its web.config's Mode is
		/// "webservices" and the proxy's URL (TrackITComponent.WSAPI.API) is the served API service.
		/// </summary>
		public string WebServiceUrl(string sSiteRoot)
		{
			string sCopy = Path.Combine(m_sDataFolder, "ws-" + sSiteRoot.Split('/')[0]);
			if (Directory.Exists(sCopy))
			{
				return Url(sCopy);
			}
			Process.Start("cp", "-r \"" + Path.Combine(DatabaseFixture.RepositoryRoot, sSiteRoot) + "\" \"" + sCopy + "\"").WaitForExit();
			string sConfig = File.ReadAllText(Path.Combine(sCopy, "web.config"));
			sConfig = Regex.Replace(sConfig, "(key=\"Mode\" value=\")[^\"]*", "${1}webservices");
			sConfig = Regex.Replace(sConfig, "(key=\"TrackITComponent.WSAPI.API\" value=\")[^\"]*", "${1}" + Url(WebServiceSite) + "TrackITWSAPI.asmx");
			File.WriteAllText(Path.Combine(sCopy, "web.config"), sConfig);
			return Url(sCopy);
		}

		public void Dispose()
		{
			foreach (Process pServer in m_lServers)
			{
				Process.Start("kill", "-TERM " + pServer.Id).WaitForExit();
				pServer.WaitForExit(10000);
			}
			try { Directory.Delete(m_sDataFolder, true); } catch { }
		}

		static bool Answers(int iPort)
		{
			try
			{
				using (TcpClient tcClient = new TcpClient("127.0.0.1", iPort))
				{
					return true;
				}
			}
			catch (SocketException)
			{
				return false;
			}
		}

		static int FreePort()
		{
			TcpListener tlListener = new TcpListener(IPAddress.Loopback, 0);
			tlListener.Start();
			int iPort = ((IPEndPoint)tlListener.LocalEndpoint).Port;
			tlListener.Stop();
			return iPort < 55000 ? iPort : FreePort();
		}
	}

	/// <summary>
	/// A user's browser without script: keeps the cookies, and posts a page's form back with the
	/// values of its fields (view state included), as a form submit does.
	/// </summary>
	public class WebBrowser
	{
		readonly string m_sUrl;
		readonly CookieContainer m_ccCookies = new CookieContainer();
		public string UserAgent = "Mozilla/5.0 (X11; Linux x86_64) Chrome/120.0";
		public string Location;

		public WebBrowser(string sUrl)
		{
			m_sUrl = sUrl;
		}

		public string Get(string sPage)
		{
			return Send(sPage, null);
		}

		/// <summary>
		/// Posts the form of sPageHtml (fetched from sPage) with its fields, changed and added by sFields
		/// ("name", "value", ...); an image button is clicked by giving "name.x", "1", "name.y", "1".
		/// </summary>
		public string Post(string sPage, string sPageHtml, params string[] sFields)
		{
			Dictionary<string, string> dFields = Fields(sPageHtml);
			for (int i = 0; i < sFields.Length; i += 2)
			{
				dFields[sFields[i]] = sFields[i + 1];
			}
			StringBuilder sbBody = new StringBuilder();
			foreach (KeyValuePair<string, string> kvField in dFields)
			{
				sbBody.Append(sbBody.Length == 0 ? "" : "&").Append(HttpUtility.UrlEncode(kvField.Key)).Append('=').Append(HttpUtility.UrlEncode(kvField.Value));
			}
			return Send(sPage, sbBody.ToString());
		}

		/// <summary>
		/// The values a form submit sends: inputs (checkboxes when checked) and the selected option of each list.
		/// </summary>
		public static Dictionary<string, string> Fields(string sHtml)
		{
			Dictionary<string, string> dFields = new Dictionary<string, string>();
			foreach (Match mInput in Regex.Matches(sHtml, "<input[^>]*>", RegexOptions.IgnoreCase))
			{
				string sType = Attribute(mInput.Value, "type") ?? "text", sName = Attribute(mInput.Value, "name");
				if (sName != null && sType != "image" && sType != "submit" && sType != "button" && ((sType != "checkbox" && sType != "radio") || mInput.Value.Contains("checked")))
				{
					dFields[sName] = Attribute(mInput.Value, "value") ?? (sType == "checkbox" ? "on" : "");
				}
			}
			foreach (Match mSelect in Regex.Matches(sHtml, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
			{
				Match mOption = Regex.Match(mSelect.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
				if (!mOption.Success)
				{
					mOption = Regex.Match(mSelect.Groups[2].Value, "<option[^>]* value=\"([^\"]*)\"");
				}
				if (mOption.Success)
				{
					dFields[mSelect.Groups[1].Value] = HttpUtility.HtmlDecode(mOption.Groups[1].Value);
				}
			}
			foreach (Match mText in Regex.Matches(sHtml, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
			{
				dFields[mText.Groups[1].Value] = HttpUtility.HtmlDecode(mText.Groups[2].Value.TrimStart('\r', '\n'));
			}
			return dFields;
		}

		/// <summary>
		/// The value of a field of the page, or null.
		/// </summary>
		public static string Field(string sHtml, string sName)
		{
			string sValue;
			return Fields(sHtml).TryGetValue(sName, out sValue) ? sValue : null;
		}

		static string Attribute(string sTag, string sName)
		{
			Match mValue = Regex.Match(sTag, "\\s" + sName + "=\"([^\"]*)\"", RegexOptions.IgnoreCase);
			return mValue.Success ? HttpUtility.HtmlDecode(mValue.Groups[1].Value) : null;
		}

		string Send(string sPage, string sBody)
		{
			HttpWebRequest hwrRequest = (HttpWebRequest)WebRequest.Create(sPage.StartsWith("http") ? sPage : m_sUrl + sPage);
			hwrRequest.CookieContainer = m_ccCookies;
			hwrRequest.UserAgent = UserAgent;
			hwrRequest.Timeout = 300000;
			using (HttpWebResponse hwrResponse = Answer(hwrRequest, sBody))
			using (StreamReader srBody = new StreamReader(hwrResponse.GetResponseStream()))
			{
				Location = hwrResponse.ResponseUri.AbsolutePath;
				return srBody.ReadToEnd();
			}
		}

		/// <summary>
		/// Sends the request, a POST of the form sBody when there is one, and returns the response,
		/// that of an error status too.
		/// </summary>
		internal static HttpWebResponse Answer(HttpWebRequest hwrRequest, string sBody)
		{
			if (sBody != null)
			{
				hwrRequest.Method = "POST";
				hwrRequest.ContentType = "application/x-www-form-urlencoded";
				byte[] byBody = Encoding.UTF8.GetBytes(sBody);
				using (Stream sRequest = hwrRequest.GetRequestStream())
				{
					sRequest.Write(byBody, 0, byBody.Length);
				}
			}
			try
			{
				return (HttpWebResponse)hwrRequest.GetResponse();
			}
			catch (WebException weError) when (weError.Response != null)
			{
				return (HttpWebResponse)weError.Response;
			}
		}
	}

	[CollectionDefinition("Web")]
	public class WebCollection : ICollectionFixture<WebSiteFixture>
	{
	}
}
