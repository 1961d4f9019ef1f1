/*
 * Runs the desktop client's connection object against the in-process API. Each test pins a managed
 * object with GCHandle.Alloc, writes the handle's integer form into a CDBConnection field as the
 * native half would, calls the client and checks the result. One test reads rows through an opened
 * local connection. The other sets audit levels on a state object held by handle.
 */
extern alias pro;
using System.Runtime.InteropServices;
using Privotia.TrackITAPI;
using Xunit;
using CDBConnection = pro::DraraDor.CDBConnection;
using Module = pro::Module;

namespace Privotia.Tests
{
	/// <summary>
	/// The desktop client (009): its connection's managed half, on the local (in-process API) path.
	/// Its gcroot fields hold GCHandles as ints, as the client's native half sets them.
	/// </summary>
	[Collection("Database")]
	public unsafe class DesktopClientTests
	{
		readonly DatabaseFixture m_dfDatabase;

		public DesktopClientTests(DatabaseFixture dfDatabase)
		{
			m_dfDatabase = dfDatabase;
		}

		[Fact]
		public void LocalConnectionRunsTheQueryOnTheDatabase()
		{
			CNorleraConnection conTI = new CNorleraConnection(m_dfDatabase.Connection);
			conTI.Open();
			GCHandle gch = GCHandle.Alloc(conTI);
			CDBConnection dbc = new CDBConnection();
			*(int*)&dbc.m_connection = (int)GCHandle.ToIntPtr(gch);

			pro::DraraDor.CRecSet gcRS = dbc.ExecuteDataSet("SELECT ID, NAME FROM SECURITY WHERE ID IN (124, 125) ORDER BY ID", 0);
			// The asserts below run after the handle is freed and the connection closed, so they
			// check that the returned record set still holds its rows.
			gch.Free();
			conTI.Close();

			Assert.Equal(1, gcRS.Read());
			Assert.Equal(124L, gcRS.GetID("ID"));
			Assert.Equal("Track-IT light/web - Timer", gcRS.GetString("NAME"));
			Assert.Equal(1, gcRS.Read());
			Assert.Equal(0, gcRS.Read());
		}

		[Fact]
		public void SetAuditSetsTheLevelAtOrBelowTheGivenOne()
		{
			CStateInfo siState = new CStateInfo();
			GCHandle gch = GCHandle.Alloc(siState);
			CDBConnection dbc = new CDBConnection();
			*(int*)&dbc.m_stateInfo = (int)GCHandle.ToIntPtr(gch);

			// The expected mapping: 2999 gives Medium, 3000 gives Detailed and 999 gives None,
			// read back from the same state object the handle points to.
			Module.SetAudit(&dbc, 2999);
			Assert.Equal(AuditLevel.Medium, siState.AuditLevel);
			Module.SetAudit(&dbc, 3000);
			Assert.Equal(AuditLevel.Detailed, siState.AuditLevel);
			Module.SetAudit(&dbc, 999);
			Assert.Equal(AuditLevel.None, siState.AuditLevel);
			gch.Free();
		}
	}
}
