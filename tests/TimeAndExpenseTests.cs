/*
 * Exercises tasks, unapproved and approved time and expenses, and a sheet's approval against the
 * test database, mostly through TWDatabase.ExecuteMethod with XML requests and through the Trans,
 * Expenses and Submit calls. The constructor signs in through the fixture's web session and, while
 * the static project ID is still zero, creates one project and one task that later tests reuse.
 * Each save returns an XML reply, and SavedText pulls the inserted ID out of it: approved records
 * use it as a TRACKIT_ID, and unapproved entries use it as a Guid. Results are checked by reading
 * records back through the API or through direct SQL in Scalar, and several tests delete what they
 * made.
 */
using System;
using System.Collections;
using System.Xml;
using Privotia.Shared;
using Privotia.TrackIT;
using Privotia.TrackIT.TrackITComponent;
using Privotia.TrackITAPI;
using Xunit;

namespace Privotia.Tests
{
	/// <summary>
	/// Tasks, unapproved and approved time and expenses, and a sheet's submission and approval, through
	/// the method table as the sites call it (013's wrappers where the employee site has them).
	/// </summary>
	[Collection("Database")]
	public class TimeAndExpenseTests
	{
		/// <summary>
		/// Opening tag with its namespace declaration; SaveTask closes it with a literal
		/// &lt;/Task:TASKS&gt;, so the prefix here must stay Task.
		/// </summary>
		const string TASK_SCHEMA = "Task:TASKS xmlns:Task=\"http://www.privotia.com/schemas/task.xsd\"";

		/// <summary>
		/// Static, so the IDs outlive the per-test instances of the class and the setup in the
		/// constructor runs only once.
		/// </summary>
		static TRACKIT_ID s_idAdmin, s_idProject, s_idTask;

		public TimeAndExpenseTests(DatabaseFixture dfDatabase)
		{
			dfDatabase.UseWebSession();
			// Each instance sets up the web session first, but the project and task are only
			// created while s_idProject still holds zero.
			if (s_idProject == 0)
			{
				s_idAdmin = WebSession.SessionValidate();
				s_idProject = SavedID(TWDatabase.ExecuteMethod("ProjectSave", "<PROJECTS><PROJECT ID=\"-1\" CLIENT=\"0\" NAME=\"TE Project\" LEADER=\"0\" DESC=\"\" STATUS=\"A\" GROUP=\"0\""
					+ " START=\"2030-01-01\" END=\"2032-12-31\" BILL=\"A\" COST=\"0\" ACTASSONLY=\"F\" RESENTRY=\"F\" TARGET=\"0\" LINK=\"F\" LINKPATH=\"\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\" INTEGRATE=\"\"/></PROJECTS>"));
				s_idTask = SaveTask("TE Task");
			}
		}

		/// <summary>
		/// Every call saves a new task, so a name already taken or blank throws a CTIAPIException,
		/// as the task test checks.
		/// </summary>
		static TRACKIT_ID SaveTask(string sName)
		{
			// As 016's frm_task sends a new task: the TASK row and its (empty) custom fields
			return SavedID(TWDatabase.ExecuteMethod("TaskSave", "<" + TASK_SCHEMA + "><TASK ID=\"-1\" GROUP=\"0\" LEADER=\"0\" NAME=\"" + sName
				+ "\" DESC=\"Design work\" GLOBAL=\"T\" PRORATE=\"1.25\" TARGET=\"0\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\" INTEGRATE=\"\"><CUSTOMFIELDS LINKID=\"-1\"></CUSTOMFIELDS></TASK></Task:TASKS>"));
		}

		/// <summary>The first inserted ID of a save's reply.</summary>
		static string SavedText(string sReply)
		{
			XmlDocument xdReply = new XmlDocument();
			xdReply.LoadXml(sReply);
			// When the reply has no INSERTED/ID element, SelectSingleNode gives null and this line
			// throws, so a save that inserted nothing fails the calling test here.
			return xdReply.SelectSingleNode("//INSERTED/ID").FirstChild.Value;
		}

		static TRACKIT_ID SavedID(string sReply)
		{
			return TRACKIT_ID.Parse(SavedText(sReply));
		}

		static string GetInfo(string sMethod, object oID)
		{
			// oID is written with its ToString, so a TRACKIT_ID and a number give the same
			// request.
			return TWDatabase.ExecuteMethod(sMethod, "<GetInfo:ID xmlns:GetInfo=\"http://www.privotia.com/schemas/getinfo.xsd\">" + oID + "</GetInfo:ID>");
		}

		static string IDs(object oID)
		{
			// Wraps a single ID in the ID list that the delete methods take.
			return "<ID:IDS xmlns:ID=\"http://www.privotia.com/schemas/id.xsd\"><ID>" + oID + "</ID></ID:IDS>";
		}

		static Guid SaveTime(DateTime dDate, string sStart, string sStop, string sDuration, ArrayList alCustomFields)
		{
			// Always for the shared project, task and administrator; CONSTANT.RECORD_NEW_GUID
			// makes it a new entry, and the reply's ID text is a Guid.
			return new Guid(SavedText(Trans.SaveTempTrans(CONSTANT.RECORD_NEW_GUID, s_idProject, s_idTask, s_idAdmin, dDate,
				sStart, sStop, sDuration, "0", "0", "Wrote specs", "0800", false, alCustomFields)));
		}

		static string Scalar(string sSql)
		{
			CDataTable dtResult = new CDataTable(TWDatabase.ExecuteQuery(sSql, false));
			// A query with no rows gives "", and so does a NULL in the first row, because DBNull's
			// ToString is empty.
			return dtResult.Rows.Count == 0 ? "" : dtResult.Rows[0][0].ToString();
		}

		[Fact]
		public void UnapprovedTimeIsSavedWithItsCustomFieldReadBackAndDeleted()
		{
			// The custom field needs a template's ID, so a template is saved first and its new ID
			// is passed to the field item.
			TRACKIT_ID idTemplate = SavedID(TWDatabase.ExecuteMethod("CustomTemplateSave", "<CUSTOMTEMPLATES><CUSTOMTEMPLATE ID=\"-1\" LINKTYPE=\"M\" TYPE=\"A\" NAME=\"TE Ticket\" REQUIRED=\"F\" DESC=\"\" HIDE=\"F\"/></CUSTOMTEMPLATES>"));
			CustomFieldItem cfTicket = new CustomFieldItem(idTemplate, "TE Ticket", CFElementType.alphanumeric, true, CONSTANT.RECORD_NEW_GUID);
			cfTicket.AddValue("TICKET-42", false, true);

			Guid guidEntry = SaveTime(new DateTime(2031, 3, 3), "0900", "1030", "1.5", new ArrayList(new object[] { cfTicket }));

			CNorleraXmlTextReader xrEntry = Trans.GetTempTransFromTransID(guidEntry);
			// The reader starts before the entry's element, so it is advanced until it stands on
			// TEMPTRAN and its attributes can be read.
			while (xrEntry.Name != "TEMPTRAN")
				xrEntry.Read();
			Assert.Equal("0900", xrEntry["START"]);
			Assert.Equal("1030", xrEntry["STOP"]);
			Assert.Equal(1.5, xrEntry.GetAttDouble("TOTAL"));
			// An entry that has been saved but not submitted reads back with the no-sheet Guid.
			Assert.Equal(new Guid(CONSTANTS.NO_SHEET), xrEntry.GetAttGuid("SHEET"));
			Assert.Equal(1L, (long)xrEntry.GetAttID("OTRATEID"));
			// The custom field's value comes back inside the entry's XML, so it is found by text.
			Assert.Contains("TICKET-42", xrEntry.ReadOuterXml());
			xrEntry.Close();

			Trans.DeleteTime(new ArrayList(new object[] { guidEntry }));
			Assert.Null(Trans.GetTempTransFromTransID(guidEntry));
			// Custom values are keyed by the entry's Guid, so a count of zero shows that deleting
			// the time removed them too.
			Assert.Equal("0", Scalar("SELECT COUNT(*) AS N FROM TEMPCUSTOM WHERE LINKID='" + guidEntry + "'"));
		}

		[Fact]
		public void UnapprovedExpenseIsSavedUpdatedReadBackAndDeleted()
		{
			DateTime dDate = new DateTime(2031, 3, 4);
			Guid guidExpense = new Guid(SavedText(Expenses.SaveExpense(CONSTANT.RECORD_NEW_GUID, s_idProject, s_idAdmin, 0, dDate,
				"PO-7", "INV-7", 200, 15, 10, 0, 0, "Taxi", true, true, null)));
			// Saved again as not billable: the site zeroes the client's cost
			Expenses.SaveExpense(guidExpense, s_idProject, s_idAdmin, 0, dDate, "PO-7", "INV-7", 180, 15, 10, 0, 0, "Taxi", true, false, null);

			CNorleraXmlTextReader xrExpense = Expenses.GetEditableExpenseByID(guidExpense);
			while (xrExpense.Name != "TEMPACTEXP")
				xrExpense.Read();
			// 180 is the second save's amount, so the call with guidExpense updated the row made
			// by the first call.
			Assert.Equal(180.0, xrExpense.GetAttDouble("AMOUNT"));
			Assert.Equal(-100.0, xrExpense.GetAttDouble("MARKUP"));
			Assert.Equal("F", xrExpense["BILLABLE"]);
			Assert.Equal("T", xrExpense["REQREI"]);
			Assert.Equal("INV-7", xrExpense["INVNUM"]);
			xrExpense.Close();

			Expenses.DeleteExpense(new ArrayList(new object[] { guidExpense }));
			// Once deleted, the expense can't be read back, and the lookup returns null.
			Assert.Null(Expenses.GetEditableExpenseByID(guidExpense));
		}

		[Fact]
		public void TaskIsSavedAndReadBackAndABlankOrTakenNameIsRefused()
		{
			TRACKIT_ID idTask = SaveTask("TE Design");

			string sTask = GetInfo("TaskGetInfo", idTask);
			Assert.Contains("NAME=\"TE Design\"", sTask);
			Assert.Contains("PRORATE=\"1.25\"", sTask);
			Assert.Contains("GLOBAL=\"T\"", sTask);

			// The second save of "TE Design" is refused as a taken name, while a name of one space
			// is refused as missing, not as taken.
			Assert.Equal(CONSTANTS.ERROR_TASK_NEED_UNIQUE_NAME, Assert.Throws<CTIAPIException>(() => SaveTask("TE Design")).ErrorCode);
			Assert.Equal(CONSTANTS.ERROR_TASK_NEED_NAME, Assert.Throws<CTIAPIException>(() => SaveTask(" ")).ErrorCode);
		}

		[Fact]
		public void OverlappingOrEmptyTimeIsRefused()
		{
			DateTime dDate = new DateTime(2031, 3, 5);
			Guid guidEntry = SaveTime(dDate, "0900", "1100", "2", null);

			// 1000–1200 on the same date overlaps the saved 0900–1100 by an hour.
			Assert.Equal(CONSTANTS.ERROR_TRANS_TIME_OVERLAP, Assert.Throws<CTIAPIException>(() => SaveTime(dDate, "1000", "1200", "2", null)).ErrorCode);
			// Start and stop both 1300 give a duration of zero.
			Assert.Equal(CONSTANTS.ERROR_TRANS_ZERO_DURATION, Assert.Throws<CTIAPIException>(() => SaveTime(dDate, "1300", "1300", "0", null)).ErrorCode);
			// One row for the date shows that neither refused save wrote anything.
			Assert.Equal("1", Scalar("SELECT COUNT(*) AS N FROM TEMPTRANS WHERE [DATE]='20310305'"));

			Trans.DeleteTime(new ArrayList(new object[] { guidEntry }));
		}

		[Fact]
		public void ApprovedTimeIsSavedReadBackAndDeleted()
		{
			// As 016's frm_time_entry sends a new entry
			TRACKIT_ID idTrans = SavedID(TWDatabase.ExecuteMethod("TransSave", "<Trans:TRANS xmlns:Trans=\"http://www.privotia.com/schemas/trans.xsd\"><TRAN ID=\"-1\" PROJECT=\"" + s_idProject
				+ "\" TASK=\"" + s_idTask + "\" EMPLOYEE=\"" + s_idAdmin + "\" DATE=\"2031-03-06\" START=\"0800\" STOP=\"\" TOTAL=\"3\" DESC=\"Review\" OTCOSTID=\"0\" OTRATEID=\"0\" WASLINKED=\"F\" OUTSIDE=\"\" INTEGRATE=\"\"/></Trans:TRANS>"));

			string sTrans = GetInfo("TransGetInfo", idTrans);
			// STOP was sent empty with START 0800 and TOTAL 3, and it reads back as 0800 plus 3
			// hours, 1100.
			Assert.Contains("STOP=\"1100\"", sTrans);
			Assert.Contains("BILLABLE=\"T\"", sTrans);
			// The entry took the task's PRORATE of 1.25, which was not part of the request.
			Assert.Contains("PRORATE=\"1.25\"", sTrans);

			TWDatabase.ExecuteMethod("TransDelete", IDs(idTrans));
			// Reading a deleted record throws rather than returning empty.
			Assert.ThrowsAny<Exception>(() => GetInfo("TransGetInfo", idTrans));
		}

		[Fact]
		public void ApprovedExpenseIsSavedReadBackAndDeleted()
		{
			// As 016's frm_actual_expenses sends a new expense
			TRACKIT_ID idExpense = SavedID(TWDatabase.ExecuteMethod("ActualExpenseSave", "<ActExp:ACTEXPS xmlns:ActExp=\"http://www.vendor.example/schemas/actualexpense.xsd\"><ACTEXP ID=\"-1\" PROJECT=\"" + s_idProject
				+ "\" EMPLOYEE=\"" + s_idAdmin + "\" GROUP=\"0\" DATE=\"2031-03-07\" PURORD=\"PO-9\" INVNUM=\"INV-9\" AMOUNT=\"50\" MARKUP=\"0\" FIXED=\"5\" TAX1=\"0\" TAX2=\"0\" DESC=\"Lunch\""
				+ " REQREI=\"T\" BILLABLE=\"T\" BILLED=\"F\" APPROVED=\"T\" ARCHIVE=\"F\" OUTSIDE=\"\"></ACTEXP></ActExp:ACTEXPS>"));

			string sExpense = GetInfo("ActualExpenseGetInfo", idExpense);
			Assert.Contains("AMOUNT=\"50\"", sExpense);
			Assert.Contains("DESC=\"Lunch\"", sExpense);

			TWDatabase.ExecuteMethod("ActualExpenseDelete", IDs(idExpense));
			Assert.ThrowsAny<Exception>(() => GetInfo("ActualExpenseGetInfo", idExpense));
		}

		[Fact]
		public void SubmittedTimeWaitsForItsManagerAndMovesToApprovedTime()
		{
			// The project's timesheet workflow: the administrator approves his own time
			TWDatabase.ExecuteMethod("WorkflowSave", "<WORKFLOWS><WORKFLOW ID=\"-1\" PROJECT=\"" + s_idProject + "\" TEMPLATE=\"-1\" EMPLOYEE=\"0\" NAME=\"TE Approval\" TYPE=\"T\" DESC=\"\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\">"
				+ "<WORKFLOWEMPLOYEES><WORKFLOWEMPLOYEE EMPLOYEE=\"" + s_idAdmin + "\"/></WORKFLOWEMPLOYEES>"
				+ "<WORKFLOWMANAGERS><WORKFLOWMANAGER EMPLOYEE=\"" + s_idAdmin + "\" ORDER=\"1\"/></WORKFLOWMANAGERS></WORKFLOW></WORKFLOWS>");
			DateTime dDate = new DateTime(2031, 3, 10);
			Guid guidEntry = SaveTime(dDate, "0900", "1200", "3", null);

			// Submitting from dDate to dDate puts only that day's unapproved time on a new sheet.
			Submit.SubmitInfo(s_idAdmin, dDate, dDate, "Week 11", CONSTANTS.SHEET_TYPE_TEMPTRANS);
			// The cast turns the sheet's Guid into text for the next query and for the action's
			// SHEET attribute.
			string sSheet = Scalar("SELECT CAST(SHEET AS VARCHAR(38)) AS SHEET FROM TEMPTRANS WHERE ID='" + guidEntry + "'");
			Assert.Equal(CONSTANTS.SHEET_UNDER_REVIEW, Scalar("SELECT STATUS FROM SHEET WHERE ID='" + sSheet + "'"));

			// As 016's CApprove.Approve sends it
			TWDatabase.ExecuteMethod("SubmitWorkflowAction", "<WorkflowAction:WORKFLOWACTION  xmlns:WorkflowAction=\"http://www.privotia.com/schemas/workflowaction.xsd\" ACTION=\""
				+ CONSTANTS.APPROVE_APPROVE + "\" TYPE=\"" + CONSTANTS.SHEET_TYPE_TEMPTRANS + "\" SHEET=\"" + sSheet + "\"/>");

			// Approval moves the entry out of TEMPTRANS, so it can no longer be read as unapproved
			// time.
			Assert.Null(Trans.GetTempTransFromTransID(guidEntry));
			// "" here means either no sheet row or a NULL status.
			Assert.Equal("", Scalar("SELECT STATUS FROM SHEET WHERE ID='" + sSheet + "'"));
			// The approved row keeps the 1200 stop of the submitted entry.
			Assert.Equal("1200", Scalar("SELECT STOP FROM TRANS WHERE EMPLOYEE=" + s_idAdmin + " AND [DATE]='20310310' AND PROJECT=" + s_idProject));
		}
	}
}
