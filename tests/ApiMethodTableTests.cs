/*
 * Checks parts of the TrackIT API that need no database. The method table from
 * CAPISupport.LoadWebMethods is looked up by name and holds CStandardMethod entries that carry the
 * delegate and a Transacted flag, and a name outside the table is simply absent. The other tests
 * compare fixed one-letter codes and the XML that CCopyValues.GetSaveXml writes for a copy.
 */
using System;
using System.Collections;
using Privotia.Shared;
using Privotia.TrackITAPI;
using Xunit;

namespace Privotia.Tests
{
	/// <summary>
	/// Privotia.TrackITAPI without a database: the method table the sites call by name, and the
	/// codes and copy names the API writes.
	/// </summary>
	public class ApiMethodTableTests
	{
		[Fact]
		public void MethodTableHoldsTheEntryPointsUnderTheNamesTheSitesCall()
		{
			Hashtable hshMethods = CAPISupport.LoadWebMethods();

			CStandardMethod smSave = (CStandardMethod)hshMethods["EmployeeSave"];
			Assert.Equal(typeof(CEmployee).GetMethod("Save"), smSave.StandardMethod.Method);
			Assert.True(smSave.Transacted);
			Assert.False(((CStandardMethod)hshMethods["EmployeeGetInfo"]).Transacted);
			foreach (string sName in new string[] { "SubmitWorkflowAction", "SubmitSubmitInfo", "DatabaseGetNewRecordDefaults",
				"AssignmentQuickAssign", "CustomTemplateGetAssignments", "SecurityGetPermissionsForEmployee", "TaskSave", "TempTransSave" })
			{
				Assert.True(hshMethods.ContainsKey(sName), sName);
			}
			Assert.False(hshMethods.ContainsKey("EmployeeInsert"));
		}

		[Fact]
		public void CodesAreTheSingleLettersOfTheDatabase()
		{
			Assert.Equal("M", CTrackITAPIBO.GetLinkTypeFromTable("TRANS"));
			Assert.Equal("N", CTrackITAPIBO.GetLinkTypeFromTable("REGION"));
			Assert.Equal("A", CONSTANTS.PROJECT_STATUS_ACTIVE);
			Assert.Equal("U", CONSTANTS.SHEET_UNDER_REVIEW);
			Assert.Equal("T", CONSTANTS.DEFAULT_VIEW_TIMER);
		}

		[Fact]
		public void CopyOfProjectDropsItsIdAndOutsideLinks()
		{
			// The copy gets ID -1, LINK F and empty LINKPATH and OUTSIDE, and the empty NOTES
			// child gains LINKID -1 and LINKTYPE P and comes back with an end tag.
			string sXml = CCopyValues.GetSaveXml("<PROJECT ID=\"7\" STATUS=\"A\" LINK=\"T\" LINKPATH=\"c:\\plan.mpp\" OUTSIDE=\"MSP:7\"><NOTES/></PROJECT>", null);

			Assert.Equal("<PROJECT ID=\"-1\" STATUS=\"A\" LINK=\"F\" LINKPATH=\"\" OUTSIDE=\"\"><NOTES LINKID=\"-1\" LINKTYPE=\"P\"></NOTES></PROJECT>", sXml);
		}
	}
}
