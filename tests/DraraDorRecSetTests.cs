using System;
using System.Data;
using DraraDor;
using Privotia.TrackITAPI;
using Xunit;

namespace Privotia.Tests
{
	/// <summary>
	/// DraraDor (007): the record set that the Windows parts read query results through.
	/// </summary>
	public class DraraDorRecSetTests
	{
		[Fact]
		public void RecSetReadsEachRowOfTheDataSetAndStartsAgainAfterMoveFirst()
		{
			Guid guidZone = new Guid("0f1e2d3c-4b5a-6978-8796-a5b4c3d2e1f0");
			CNorleraDataSet gcDataSet = new CNorleraDataSet();
			DataTable tbl = gcDataSet.Tables.Add("EMPLOYEE");
			tbl.Columns.Add("ID", typeof(long));
			tbl.Columns.Add("NAME", typeof(string));
			tbl.Columns.Add("ACTIVE", typeof(string));
			tbl.Columns.Add("RATE", typeof(double));
			tbl.Columns.Add("LEVEL", typeof(int));
			tbl.Columns.Add("HIRED", typeof(DateTime));
			tbl.Columns.Add("ZONE", typeof(Guid));
			tbl.Rows.Add(7L, " Ann ", "T", 12.5, 3, new DateTime(2021, 3, 4, 12, 0, 0), guidZone);
			tbl.Rows.Add(8L, DBNull.Value, "F", 0.0, 1, new DateTime(2021, 3, 5), DBNull.Value);

			CRecSet gcRS = new CDataSet(gcDataSet);

			Assert.Equal(1, gcRS.Read());
			Assert.Equal(7L, gcRS.GetID("ID"));
			Assert.Equal("Ann", gcRS.GetString("NAME"));
			Assert.Equal(1, gcRS.GetBool("ACTIVE"));
			Assert.Equal(12.5, gcRS.GetDouble("RATE"));
			Assert.Equal(3, gcRS.GetInt("LEVEL"));
			Assert.Equal(44259.5, gcRS.GetDate("HIRED"));
			Assert.Equal(guidZone, gcRS.GetGuid("ZONE"));

			Assert.Equal(1, gcRS.Read());
			Assert.Equal("", gcRS.GetString("NAME"));
			Assert.Equal(0, gcRS.GetBool("ACTIVE"));
			Assert.Equal(Guid.Empty, gcRS.GetGuid("ZONE"));
			Assert.Equal(0, gcRS.Read());

			gcRS.MoveFirst();
			Assert.Equal(1, gcRS.Read());
			Assert.Equal(7L, gcRS.GetID("ID"));
			gcRS.Close();
		}
	}
}
