/*
 * Calls TWDatabase and WebSession in process against the test database: queries come back as a
 * string that CDataTable reads, a method runs with its XML as one unit that commits or rolls back
 * whole, and a web session is opened, validated and invalidated. xUnit builds the class again for
 * each test, so the constructor's UseWebSession runs before every one.
 */
using System;
using System.Web;
using Privotia.Shared;
using Privotia.TrackIT.TrackITComponent;
using Xunit;

namespace Privotia.Tests
{
	/// <summary>
	/// 013's TWDatabase and WebSession on their in-process path, as the employee and mobile sites use them.
	/// </summary>
	[Collection("Database")]
	public class TWDatabaseTests
	{
		readonly DatabaseFixture m_dfDatabase;

		public TWDatabaseTests(DatabaseFixture dfDatabase)
		{
			m_dfDatabase = dfDatabase;
			m_dfDatabase.UseWebSession();
		}

		[Fact]
		public void QueryResultsReadBackAsDataTable()
		{
			CDataTable dtSecurity = new CDataTable(TWDatabase.ExecuteQuery("SELECT ID, NAME FROM SECURITY WHERE ID IN (124, 127) ORDER BY ID", false));

			Assert.Equal(2, dtSecurity.Rows.Count);
			Assert.Equal("124", dtSecurity.Rows[0]["ID"].ToString());
			Assert.Contains("Bulk Time", dtSecurity.Rows[1]["NAME"].ToString());
			// A query that fails returns an empty string instead of throwing.
			Assert.Equal("", TWDatabase.ExecuteQuery("SELECT NOTHING FROM NOWHERE", false));
		}

		[Fact]
		public void TransactedMethodCommitsAndAFailingOneRollsBack()
		{
			TWDatabase.ExecuteMethod("RegionSave", "<REGION ID=\"-1\" NAME=\"Web Region\" DESC=\"\" LABOR=\"0\" GOODS=\"0\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\"/>");
			Assert.Contains("Web Region", TWDatabase.ExecuteQuery("SELECT NAME FROM REGION WHERE NAME='Web Region'", false));

			// The first region of this save is written, the second is refused (its name is taken): neither stays.
			Assert.ThrowsAny<Exception>(() => TWDatabase.ExecuteMethod("RegionSave", "<REGIONS>"
				+ "<REGION ID=\"-1\" NAME=\"Other Region\" DESC=\"\" LABOR=\"0\" GOODS=\"0\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\"/>"
				+ "<REGION ID=\"-1\" NAME=\"Web Region\" DESC=\"\" LABOR=\"0\" GOODS=\"0\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\"/></REGIONS>"));
			Assert.DoesNotContain("Other Region", TWDatabase.ExecuteQuery("SELECT NAME FROM REGION", false));
			// An unknown method name throws.
			Assert.ThrowsAny<Exception>(() => TWDatabase.ExecuteMethod("NoSuchMethod", "<X/>"));
		}

		[Fact]
		public void WebSessionLogsInValidatesAndRefusesAWrongPassword()
		{
			// WebSession works through HttpContext.Current, so a fresh context from the fixture is
			// set first; a wrong password then throws a plain Exception.
			HttpContext.Current = DatabaseFixture.NewWebContext();
			Assert.Throws<Exception>(() => WebSession.Login(CEncryption.Encrypt(DatabaseFixture.AdminUserID), CEncryption.Encrypt("WRONG"), m_dfDatabase.WebConnectionStrings()));

			Assert.NotEqual("", WebSession.Login(CEncryption.Encrypt(DatabaseFixture.AdminUserID), CEncryption.Encrypt(DatabaseFixture.AdminPassword), m_dfDatabase.WebConnectionStrings()));
			Assert.True(WebSession.SessionValidate() >= 100);

			WebSession.Logout();
			// Clearing SessionToken in the session makes the next validation return
			// TRACKIT_ID.Invalid.
			HttpContext.Current.Session["SessionToken"] = "";
			Assert.Equal(TRACKIT_ID.Invalid, WebSession.SessionValidate());
		}
	}
}
