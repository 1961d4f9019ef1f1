using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using Privotia.Shared;
using Privotia.TrackIT;
using Privotia.TrackIT.TrackITComponent;
using Privotia.TrackITAPI;
using Xunit;

namespace Privotia.Tests
{
	/// <summary>
	/// Starts the SQL Server stand-in (stubs/SqlServer) on a free local port for the tests that need
	/// a database, and creates databases from the API's schema script (012's sql/schema.sql).
	/// </summary>
	public class DatabaseFixture : IDisposable
	{
		public static readonly string RepositoryRoot = FindRepositoryRoot();
		public static readonly string ReportTemplatePath = Path.Combine(RepositoryRoot, "012_PrivotiaTrackITAPI", CONSTANTS.REPORT_TEMPLATE_FILENAME);

		readonly string m_sDataFolder = Path.Combine(Path.GetTempPath(), "privotia-tests-" + Guid.NewGuid().ToString("N"));
		readonly string m_sServerDll;
		readonly Process m_pServer;
		readonly int m_iPort;

		/// <summary>
		/// A database upgraded to version 12 with its first administrator, shared by the tests of a run.
		/// </summary>
		public readonly CConnectionInfo Connection;
		public const string AdminUserID = "ADMIN";
		public const string AdminPassword = "SECRET";

		public DatabaseFixture()
		{
			m_sServerDll = FindServer();
			m_iPort = FreePort();
			m_pServer = StartDotnet("\"" + m_sServerDll + "\" --port " + m_iPort + " --data \"" + m_sDataFolder + "\"");
			WaitForServer();

			Connection = CreateDatabase("TRACKIT");
			CDatabase.Upgrade(Connection);
			CEmployee.CreateAdmin("<EMPLOYEE FIRST=\"Ada\" LAST=\"Admin\" USERID=\"" + CEncryption.Encrypt(AdminUserID) + "\" PASSWORD=\"" + CEncryption.Encrypt(AdminPassword) + "\"/>", Connection);
			CDatabase.Initialize(ReportTemplatePath, Connection, CONSTANTS.APIVERSION);
		}

		/// <summary>
		/// A new database as the schema script leaves it (before the upgrade), and its connection.
		/// </summary>
		public CConnectionInfo CreateDatabase(string sName)
		{
			Process pScript = StartDotnet("\"" + m_sServerDll + "\" --data \"" + m_sDataFolder + "\" --script " + sName + " \"" + Path.Combine(RepositoryRoot, "012_PrivotiaTrackITAPI", "sql", "schema.sql") + "\"");
			pScript.WaitForExit();
			Assert.True(pScript.ExitCode == 0, pScript.StandardError.ReadToEnd());

			CConnectionInfo ciConnection = new CConnectionInfo();
			ciConnection.SQLServer = CEncryption.Encrypt("127.0.0.1," + m_iPort);
			ciConnection.DatabaseName = CEncryption.Encrypt(sName);
			ciConnection.SQLUserID = CEncryption.Encrypt("sa");
			ciConnection.SQLPassword = CEncryption.Encrypt("sa");
			return ciConnection;
		}

		/// <summary>
		/// Makes the calling thread's request one of the employee site's in its in-process mode,
		/// signed in as the administrator by WebSession.Login, as Global and the login page leave it.
		/// </summary>
		public void UseWebSession()
		{
			if (m_hcWeb == null)
			{
				m_hcWeb = NewWebContext();
				HttpContext.Current = m_hcWeb;
				WebSession.Login(CEncryption.Encrypt(AdminUserID), CEncryption.Encrypt(AdminPassword), WebConnectionStrings());
			}
			HttpContext.Current = m_hcWeb;
		}
		HttpContext m_hcWeb;

		/// <summary>
		/// A request of the employee site with an empty session (Global.Application_Start's state).
		/// </summary>
		public static HttpContext NewWebContext()
		{
			HttpContext hcContext = new HttpContext(new SimpleWorkerRequest("/", Path.GetTempPath(), "default.aspx", "", new StringWriter()));
			hcContext.Application["AppMode"] = CAppMode.in_process;
			hcContext.Application["ValidateOrigin"] = true;
			hcContext.Application["MethodTable"] = CAPISupport.LoadWebMethods();
			SessionStateUtility.AddHttpSessionStateToContext(hcContext, new HttpSessionStateContainer("test", new SessionStateItemCollection(),
				new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
			return hcContext;
		}

		/// <summary>
		/// The connection fields as TWDatabase.GetLoginConnectionInfo gives them (server, database, user, password).
		/// </summary>
		public string[] WebConnectionStrings()
		{
			return new string[] { Connection.SQLServer, Connection.DatabaseName, Connection.SQLUserID, Connection.SQLPassword };
		}

		public void Dispose()
		{
			try { m_pServer.Kill(); } catch { }
			try { Directory.Delete(m_sDataFolder, true); } catch { }
		}

		static string FindRepositoryRoot()
		{
			string sFolder = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(sFolder, "Privotia.slnx")))
			{
				sFolder = Path.GetDirectoryName(sFolder.TrimEnd(Path.DirectorySeparatorChar));
			}
			return sFolder;
		}

		static string FindServer()
		{
			string sBest = null;
			foreach (string sConfiguration in new string[] { "Debug", "Release" })
			{
				string sDll = Path.Combine(RepositoryRoot, "stubs", "SqlServer", "bin", sConfiguration, "net10.0", "SqlServer.dll");
				if (File.Exists(sDll) && (sBest == null || File.GetLastWriteTime(sDll) > File.GetLastWriteTime(sBest)))
				{
					sBest = sDll;
				}
			}
			Assert.True(sBest != null, "build stubs/SqlServer first (dotnet test Privotia.slnx builds it)");
			return sBest;
		}

		static int FreePort()
		{
			TcpListener tlListener = new TcpListener(IPAddress.Loopback, 0);
			tlListener.Start();
			int iPort = ((IPEndPoint)tlListener.LocalEndpoint).Port;
			tlListener.Stop();
			return iPort;
		}

		static Process StartDotnet(string sArguments)
		{
			ProcessStartInfo psiStart = new ProcessStartInfo("dotnet", sArguments);
			psiStart.UseShellExecute = false;
			psiStart.RedirectStandardOutput = true;
			psiStart.RedirectStandardError = true;
			Process pProcess = Process.Start(psiStart);
			pProcess.OutputDataReceived += delegate { };
			pProcess.BeginOutputReadLine();
			return pProcess;
		}

		void WaitForServer()
		{
			for (int i = 0; i < 300; i++)
			{
				try
				{
					using (TcpClient tcClient = new TcpClient("127.0.0.1", m_iPort))
					{
						return;
					}
				}
				catch (SocketException)
				{
					Thread.Sleep(100);
				}
			}
			throw new Exception("the SQL Server stand-in did not start: " + m_pServer.StandardError.ReadToEnd());
		}
	}

	[CollectionDefinition("Database")]
	public class DatabaseCollection : ICollectionFixture<DatabaseFixture>
	{
	}
}
