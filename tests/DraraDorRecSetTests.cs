/*
 * Reads a grouped query on the shared database through CDataSet as a CRecSet: Read gives 1 while a
 * row remains and 0 after the last, and MoveFirst starts the rows again.
 */
using System;
using DraraDor;
using Privotia.TrackITAPI;
using Xunit;

namespace Privotia.Tests
{
	/// <summary>
	/// DraraDor (007): the record set that the Windows parts read query results through.
	/// </summary>
	[Collection("Database")]
	public class DraraDorRecSetTests
	{
		readonly DatabaseFixture m_dfDatabase;

		public DraraDorRecSetTests(DatabaseFixture dfDatabase)
		{
			m_dfDatabase = dfDatabase;
		}

		[Fact]
		public void RecSetReadsEachRowOfTheDataSetAndStartsAgainAfterMoveFirst()
		{
			CNorleraConnection conTI = new CNorleraConnection(m_dfDatabase.Connection);
			conTI.Open();
			CRecSet gcRS = new CDataSet(conTI.ExecuteDataSet("SELECT ID, NAME, TYPE, COUNT(*) AS ROWSINGROUP, 12.5 AS RATE, CAST(NULL AS uniqueidentifier) AS ZONE FROM SECURITY WHERE ID IN (124, 10000) GROUP BY ID, NAME, TYPE ORDER BY ID"));
			conTI.Close();

			// Rows come in ID order, so ID 124 is read first.
			Assert.Equal(1, gcRS.Read());
			Assert.Equal(124L, gcRS.GetID("ID"));
			Assert.Equal(1, gcRS.GetInt("ROWSINGROUP"));
			Assert.Equal("Track-IT light/web - Timer", gcRS.GetString("NAME"));
			Assert.Equal(12.5, gcRS.GetDouble("RATE"));
			// A null uniqueidentifier column reads as Guid.Empty, and the constant 12.5 reads back
			// as a double.
			Assert.Equal(Guid.Empty, gcRS.GetGuid("ZONE"));

			Assert.Equal(1, gcRS.Read());
			Assert.Equal("M", gcRS.GetString("TYPE"));
			Assert.Equal(0, gcRS.Read());

			gcRS.MoveFirst();
			Assert.Equal(1, gcRS.Read());
			Assert.Equal(124L, gcRS.GetID("ID"));
			gcRS.Close();
		}
	}
}
