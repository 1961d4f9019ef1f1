/*
 * Runs against the shared database of DatabaseFixture, which xUnit hands to each instance through
 * the Database collection, and against one fresh database made by CreateDatabase. Replies of
 * CDatabase.Initialize are XML whose root carries a RETURNCODE attribute, which ReturnCode reads
 * as an int. The tests that use the shared database must leave it usable, so a refused
 * registration is checked not to change its initialisation result.
 */
using System;
using Privotia.Shared;
using Privotia.TrackITAPI;
using Xunit;

namespace Privotia.Tests
{
	/// <summary>
	/// The database's first run through the program's own path: upgrade, trial, first
	/// administrator, registration, login and the session check.
	/// </summary>
	[Collection("Database")]
	public class DatabaseTests
	{
		readonly DatabaseFixture m_dfDatabase;

		public DatabaseTests(DatabaseFixture dfDatabase)
		{
			m_dfDatabase = dfDatabase;
		}

		static int ReturnCode(string sXml)
		{
			CNorleraXmlTextReader xrReader = new CNorleraXmlTextReader(sXml);
			xrReader.MoveToContent();
			return xrReader.GetAttInt("RETURNCODE");
		}

		[Fact]
		public void FreshDatabaseIsUpgradedToTwelveAndStartsItsTrial()
		{
			CConnectionInfo ciConnection = m_dfDatabase.CreateDatabase("FIRSTRUN");

			// A fresh database reports that an upgrade is needed before anything else; Upgrade
			// then brings it to version 12 with 10 rows in VERSION.
			Assert.Equal(CONSTANTS.DBINIT_UPGRADE_NEEDED, ReturnCode(CDatabase.Initialize(DatabaseFixture.ReportTemplatePath, ciConnection, CONSTANTS.APIVERSION)));
			CDatabase.Upgrade(ciConnection);

			CNorleraConnection conTI = new CNorleraConnection(ciConnection);
			conTI.Open();
			Assert.True(CDatabase.CheckDBVersion(12, conTI));
			Assert.Equal(10, conTI.ExecuteScalarInt("SELECT COUNT(VERSION) FROM VERSION"));
			conTI.Close();

			// The order of these calls matters: the first Initialize after the upgrade reports the
			// missing administrator, and the next call on the same database returns a reply with
			// 30 days left.
			Assert.Equal(CONSTANTS.DBINIT_ADMIN_ACCOUNT_NEEDED, ReturnCode(CDatabase.Initialize(DatabaseFixture.ReportTemplatePath, ciConnection, CONSTANTS.APIVERSION)));
			string sXml = CDatabase.Initialize(DatabaseFixture.ReportTemplatePath, ciConnection, CONSTANTS.APIVERSION);
			Assert.Contains("DAYSLEFT=\"30\"", sXml);
			// An API version of "10.0" is refused with a CTIAPIException rather than a return
			// code.
			Assert.Throws<CTIAPIException>(() => CDatabase.Initialize(DatabaseFixture.ReportTemplatePath, ciConnection, "10.0"));
		}

		[Fact]
		public void MadeUpRegistrationKeyIsRefused()
		{
			CTIAPIException xRefused = Assert.Throws<CTIAPIException>(() => CDatabase.Register("Acme Ltd", "ABCD-EFGH-IJKL-MNOP-QRST", m_dfDatabase.Connection));
			Assert.Equal(CTIResource.GetString("IDS_VALIDATE_REGISTRATION_FAILED"), xRefused.Message);
			// The refused key leaves the shared database still initialising with DBINIT_SUCCESS.
			Assert.Equal(CONSTANTS.DBINIT_SUCCESS, ReturnCode(CDatabase.Initialize(DatabaseFixture.ReportTemplatePath, m_dfDatabase.Connection, CONSTANTS.APIVERSION)));
		}

		[Fact]
		public void AdministratorLogsInAndAWrongPasswordIsRefused()
		{
			string sSession = CTISession.Login(CEncryption.Encrypt(DatabaseFixture.AdminUserID), CEncryption.Encrypt(DatabaseFixture.AdminPassword), "127.0.0.1", CONSTANTS.CLIENT_PRO_WEB, m_dfDatabase.Connection);
			Assert.NotEqual("", sSession);

			// A wrong password gives an empty session string, not an exception.
			Assert.Equal("", CTISession.Login(CEncryption.Encrypt(DatabaseFixture.AdminUserID), CEncryption.Encrypt("WRONG"), "127.0.0.1", CONSTANTS.CLIENT_PRO_WEB, m_dfDatabase.Connection));
		}

		[Fact]
		public void SessionIsValidatedUntilLogoutAndOnlyFromItsOrigin()
		{
			string sSession = CTISession.Login(CEncryption.Encrypt(DatabaseFixture.AdminUserID), CEncryption.Encrypt(DatabaseFixture.AdminPassword), "127.0.0.1", CONSTANTS.CLIENT_PRO_WEB, m_dfDatabase.Connection);
			CNorleraConnection conTI = new CNorleraConnection(m_dfDatabase.Connection);
			conTI.Open();
			CStateInfo siState = new CStateInfo(conTI, sSession);
			try
			{
				CTISession.Validate(sSession, "127.0.0.1", true, siState);
				Assert.Equal("Admin, Ada", siState.EmployeeName);
				// The same session is refused from another address, and after Logout it is refused
				// from its own address too.
				Assert.Throws<CTIAPIException>(() => CTISession.Validate(sSession, "10.0.0.9", true, siState));

				CTISession.Logout(sSession, siState);
				Assert.Throws<CTIAPIException>(() => CTISession.Validate(sSession, "127.0.0.1", true, siState));
			}
			finally
			{
				conTI.Close();
			}
		}
	}
}
