/*
 * Creates a project and a global task through TWDatabase.ExecuteMethod, then checks that the
 * employee of the web session is offered both for one week with no assignment linking them.
 * SavedID turns each save reply into the new record's ID, which the two list checks then look for.
 * The constructor puts the database fixture on its web session before any test runs.
 */
using System;
using System.Data;
using System.Xml;
using Privotia.Shared;
using Privotia.TrackIT.TrackITComponent;
using Xunit;

namespace Privotia.Tests
{
	/// <summary>
	/// 013's queries behind the employee site's pages, on its in-process path.
	/// </summary>
	[Collection("Database")]
	public class EmployeeSiteTests
	{
		public EmployeeSiteTests(DatabaseFixture dfDatabase)
		{
			dfDatabase.UseWebSession();
		}

		static TRACKIT_ID SavedID(string sReply)
		{
			XmlDocument xdReply = new XmlDocument();
			xdReply.LoadXml(sReply);
			// SelectSingleNode returns null when the reply has no INSERTED/ID element, so a failed
			// save throws here instead of returning an ID.
			return TRACKIT_ID.Parse(xdReply.SelectSingleNode("//INSERTED/ID").FirstChild.Value);
		}

		[Fact]
		public void AProjectWithoutAssignmentsIsOfferedWithTheGlobalTasks()
		{
			TRACKIT_ID idProject = SavedID(TWDatabase.ExecuteMethod("ProjectSave", "<PROJECTS><PROJECT ID=\"-1\" CLIENT=\"0\" NAME=\"ES Open Project\" LEADER=\"0\" DESC=\"\" STATUS=\"A\" GROUP=\"0\""
				+ " START=\"2030-01-01\" END=\"2035-12-31\" BILL=\"A\" COST=\"0\" ACTASSONLY=\"F\" RESENTRY=\"F\" TARGET=\"0\" LINK=\"F\" LINKPATH=\"\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\" INTEGRATE=\"\"/></PROJECTS>"));
			TRACKIT_ID idTask = SavedID(TWDatabase.ExecuteMethod("TaskSave", "<Task:TASKS xmlns:Task=\"http://www.privotia.com/schemas/task.xsd\"><TASK ID=\"-1\" GROUP=\"0\" LEADER=\"0\" NAME=\"ES Global Task\""
				+ " DESC=\"\" GLOBAL=\"T\" PRORATE=\"1\" TARGET=\"0\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\" INTEGRATE=\"\"><CUSTOMFIELDS LINKID=\"-1\"></CUSTOMFIELDS></TASK></Task:TASKS>"));
			TRACKIT_ID idEmployee = WebSession.SessionValidate();
			// The window of 2034-01-02 plus six days, to 2034-01-08, lies inside the project's
			// 2030-01-01 to 2035-12-31 span, so the dates cannot be what excludes the project.
			DateTime dtFrom = new DateTime(2034, 1, 2);

			// As timer.aspx fills its project and task lists (WebEditionUI.FillProjectCbo / FillTaskCbo)
			DataTable dtProjects = Assignment.GetProjectAssignment(idEmployee, dtFrom, dtFrom.AddDays(6), false);
			// Single needs exactly one matching row, so the check fails if the project is listed
			// twice as well as if it is missing.
			Assert.Single(dtProjects.Select("ID='" + idProject + "'"));
			DataTable dtTasks = Assignment.GetTaskAssignmentWithProject(idEmployee, idProject, dtFrom, dtFrom.AddDays(6), false);
			Assert.Single(dtTasks.Select("TASID='" + idTask + "'"));
		}
	}
}
