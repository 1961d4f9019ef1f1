/*
 * Saves, reads and deletes records of each entity family through TWDatabase.ExecuteMethod, using
 * the XML shape the web pages send. A page helper wraps the records in their schema root and
 * namespace. The save reply yields the inserted ID, a GetInfo call reads the record back as its
 * root element, and a delete is confirmed when a later read throws CTIAPIException. The
 * constructor switches the shared database fixture to a web session before each test. The tests
 * then compare round trips attribute by attribute and check protected records, renamed copies and
 * linked child lists.
 */
using System.Globalization;
using System.Security;
using System.Xml;
using Privotia.Shared;
using Privotia.TrackIT.TrackITComponent;
using Privotia.TrackITAPI;
using Xunit;

namespace Privotia.Tests
{
	/// <summary>
	/// The entity families the sites keep, each saved, read and deleted through the method table
	/// (TWDatabase.ExecuteMethod) with the XML that 016's pages send.
	/// </summary>
	[Collection("Database")]
	public class EntityTests
	{
		/// <summary>
		/// Format strings where {0} is a record ID: GetInfoXml asks for one record, and IdsXml
		/// wraps a single ID in the list that the Delete and Copy methods take.
		/// </summary>
		const string GetInfoXml = "<GetInfo:ID xmlns:GetInfo=\"http://www.vendor.example/schemas/getinfo.xsd\">{0}</GetInfo:ID>";
		const string IdsXml = "<ID:IDS xmlns:ID=\"http://www.vendor.example/schemas/id.xsd\"><ID>{0}</ID></ID:IDS>";

		readonly DatabaseFixture m_dfDatabase;

		public EntityTests(DatabaseFixture dfDatabase)
		{
			m_dfDatabase = dfDatabase;
			// xUnit builds a new instance for each test, so this runs before every test's first
			// method call.
			m_dfDatabase.UseWebSession();
		}

		/// <summary>
		/// A page's save: its schema root (e.g. "Region:REGIONS") in its namespace around the records.
		/// </summary>
		static string Page(string sRoot, string sInner, string sAttributes = "")
		{
			// The prefix is the text before the first colon and also names the schema file. For
			// example, "Region:REGIONS" gives xmlns:Region with region.xsd. A root without a colon
			// makes IndexOf return -1, and Substring throws. sAttributes is appended right after
			// the namespace's closing quote, so it must begin with a space.
			string sPrefix = sRoot.Substring(0, sRoot.IndexOf(':'));
			return "<" + sRoot + " xmlns:" + sPrefix + "=\"http://www.privotia.com/schemas/" + sPrefix.ToLower() + ".xsd\"" + sAttributes + ">" + sInner + "</" + sRoot + ">";
		}

		static XmlDocument Load(string sXml)
		{
			XmlDocument xdDocument = new XmlDocument();
			xdDocument.LoadXml(sXml);
			return xdDocument;
		}

		/// <summary>
		/// Sends "<sFamily>Save" and returns the ID of the record it inserted.
		/// </summary>
		static string SaveNew(string sFamily, string sXml)
		{
			// Takes the first text node under INSERTED/ID of the reply's root. If the reply has no
			// such node, SelectSingleNode returns null and reading Value throws.
			return Load(TWDatabase.ExecuteMethod(sFamily + "Save", sXml)).SelectSingleNode("/*/INSERTED/ID/text()").Value;
		}

		static XmlElement GetInfo(string sFamily, string sID)
		{
			// The reply's root element is the record itself, so callers compare its name and
			// attributes with what they sent.
			return Load(TWDatabase.ExecuteMethod(sFamily + "GetInfo", string.Format(GetInfoXml, sID))).DocumentElement;
		}

		/// <summary>
		/// Sends "<sFamily>Delete" and checks that GetInfo no longer finds the record.
		/// </summary>
		static void Delete(string sFamily, string sID)
		{
			TWDatabase.ExecuteMethod(sFamily + "Delete", string.Format(IdsXml, sID));
			// Any outcome other than a CTIAPIException from the read fails the test.
			Assert.Throws<CTIAPIException>(() => GetInfo(sFamily, sID));
		}

		static string Scalar(string sSql)
		{
			CDataTable dtResult = new CDataTable(TWDatabase.ExecuteQuery(sSql, false));
			// Gives the first column of the first row, trimmed, or an empty string when there are
			// no rows; tests compare counts and IDs as strings.
			return dtResult.Rows.Count == 0 ? "" : dtResult.Rows[0][0].ToString().Trim();
		}

		/// <summary>
		/// Whether GetInfo gave back what was saved: numbers as numbers, dates as the pages read them.
		/// </summary>
		static bool SameValue(string sSent, string sRead)
		{
			double dSent, dRead;
			// When both sides parse as invariant-culture numbers they compare by value, so "5"
			// sent and "5.00" read back count as equal.
			if (double.TryParse(sSent, NumberStyles.Float, CultureInfo.InvariantCulture, out dSent) && double.TryParse(sRead, NumberStyles.Float, CultureInfo.InvariantCulture, out dRead))
			{
				return dSent == dRead;
			}
			// A ten-character value with a dash at index 4, in the yyyy-MM-dd shape, is treated as
			// a date. Both sides then go through the reader's date parser, so a date read back in
			// another format still matches.
			if (sSent.Length == 10 && sSent[4] == '-')
			{
				return CNorleraXmlTextReader.ParseDate(sSent) == CNorleraXmlTextReader.ParseDate(sRead);
			}
			// Everything else must match exactly, and an attribute missing from the read record
			// comes back from GetAttribute as an empty string.
			return sSent == sRead;
		}

		static string AdminID()
		{
			// Finds the administrator employee by last and first name; the tests that need an
			// existing employee all use this ID.
			return Scalar("SELECT ID FROM EMPLOYEE WHERE [LAST]='Admin' AND [FIRST]='Ada'");
		}

		/// <summary>
		/// Each row gives the method family, the page root and one new record with ID -1. The
		/// record is read back through the ID that the save reports under INSERTED.
		/// </summary>
		[Theory]
		[InlineData("Region", "Region:REGIONS", "<REGION ID=\"-1\" NAME=\"Ent Region\" DESC=\"North\" LABOR=\"5\" GOODS=\"7.5\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\"><CUSTOMFIELDS LINKID=\"-1\"></CUSTOMFIELDS></REGION>")]
		[InlineData("Client", "Client:CLIENTS", "<CLIENT ID=\"-1\" REGION=\"0\" NAME=\"Ent Client\" ACR=\"ENT\" CONTACT=\"Ann\" EMAIL=\"ann@example.com\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\" INTEGRATE=\"\"><CUSTOMFIELDS LINKID=\"-1\"></CUSTOMFIELDS></CLIENT>")]
		[InlineData("Currency", "Currency:CURRENCIES", "<CURRENCY ID=\"-1\" NAME=\"Ent Currency\" CONVERSION=\"1.25\" DESC=\"\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\"></CURRENCY>")]
		[InlineData("Overtime", "Overtime:OVERTIMES", "<OVERTIME ID=\"-1\" NAME=\"Ent Overtime\" PRORATE=\"1.5\" DESC=\"\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\"><CUSTOMFIELDS LINKID=\"-1\"></CUSTOMFIELDS></OVERTIME>")]
		[InlineData("Group", "Group:GROUPS", "<GROUP ID=\"-1\" TYPE=\"T\" NAME=\"Ent Team\" DESC=\"\" LEADER=\"0\" EFFDATE=\"2024-01-01\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\"><CUSTOMFIELDS LINKID=\"-1\"></CUSTOMFIELDS></GROUP>")]
		[InlineData("Project", "Project:PROJECTS", "<PROJECT ID=\"-1\" CLIENT=\"0\" NAME=\"Ent Project\" LEADER=\"0\" DESC=\"\" STATUS=\"A\" GROUP=\"0\" START=\"2024-01-01\" END=\"2024-12-31\" BILL=\"A\" COST=\"0\" ACTASSONLY=\"F\" RESENTRY=\"F\" TRABILLABLE=\"T\" EXPBILLABLE=\"T\" TARGET=\"0\" LINK=\"F\" LINKPATH=\"\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\" INTEGRATE=\"\"><CUSTOMFIELDS LINKID=\"-1\"></CUSTOMFIELDS></PROJECT>")]
		[InlineData("Employee", "Employee:EMPLOYEES", "<EMPLOYEE ID=\"-1\" TRAWORKFLOW=\"0\" EXPWORKFLOW=\"0\" TIMATT=\"0\" LAST=\"Entity\" FIRST=\"Eve\" GROUP=\"0\" SOFTWARE=\"T\" WAGE=\"0\" CHARGE=\"0\" START=\"2024-01-01\" END=\"2030-12-31\" SECURITY=\"95\" USERID=\"{USERID}\" PASSWORD=\"{PASSWORD}\" NUMBER=\"E-7\" EMAIL=\"\" AUTEMAIL=\"F\" DAYS=\"5\" HOURS=\"8\" ARCHIVE=\"F\" OUTSIDE=\"\" INTEGRATE=\"\"><CUSTOMFIELDS LINKID=\"-1\"></CUSTOMFIELDS></EMPLOYEE>")]
		public void RecordIsSavedReadAndDeleted(string sFamily, string sRoot, string sRecord)
		{
			// Only the employee row has the placeholders. The encrypted values are escaped with
			// SecurityElement.Escape so that they stay valid inside XML attributes. The other rows
			// pass through unchanged.
			sRecord = sRecord.Replace("{USERID}", SecurityElement.Escape(CEncryption.Encrypt("EVE"))).Replace("{PASSWORD}", SecurityElement.Escape(CEncryption.Encrypt("PW")));
			// A parsed copy of the record as sent, whose attributes are the list checked against
			// the read record.
			XmlElement xeSent = (XmlElement)Load(sRecord).DocumentElement;

			// The record travels inside its page root, for example REGION inside Region:REGIONS.
			string sID = SaveNew(sFamily, Page(sRoot, sRecord));

			XmlElement xeRead = GetInfo(sFamily, sID);
			Assert.Equal(xeSent.Name, xeRead.Name);
			Assert.Equal(sID, xeRead.GetAttribute("ID"));
			foreach (XmlAttribute xaSent in xeSent.Attributes)
			{
				string sRead = xeRead.GetAttribute(xaSent.Name);
				// ID is skipped because the sent -1 is replaced by the new ID, which is checked
				// above. On a failure, the message names the attribute and the value that was
				// read.
				Assert.True(xaSent.Name == "ID" || SameValue(xaSent.Value, sRead), xaSent.Name + "=\"" + sRead + "\"");
			}
			Delete(sFamily, sID);
		}

		[Fact]
		public void RecordsTheProgramReliesOnAreNotDeleted()
		{
			// Deleting the administrator, project 99 or group 96 must each fail with its own error
			// code.
			Assert.Equal(CONSTANTS.ERROR_EMPLOYEE_DELETE_CURRENT, Assert.Throws<CTIAPIException>(() => TWDatabase.ExecuteMethod("EmployeeDelete", string.Format(IdsXml, AdminID()))).ErrorCode);
			Assert.Equal(CONSTANTS.ERROR_PROJECT_DELETE_LEAVE, Assert.Throws<CTIAPIException>(() => TWDatabase.ExecuteMethod("ProjectDelete", string.Format(IdsXml, 99))).ErrorCode);
			Assert.Equal(CONSTANTS.ERROR_GROUP_INTERNAL_SECURITY_GROUP, Assert.Throws<CTIAPIException>(() => TWDatabase.ExecuteMethod("GroupDelete", string.Format(IdsXml, 96))).ErrorCode);

			// The reads afterwards show that all three records survived the refused deletes.
			Assert.Equal("Ada", GetInfo("Employee", AdminID()).GetAttribute("FIRST"));
			Assert.Equal("99", GetInfo("Project", "99").GetAttribute("ID"));
			Assert.Equal("Administrator", GetInfo("Group", "96").GetAttribute("NAME"));
		}

		[Fact]
		public void EachCopyOfARecordGetsANameOfItsOwn()
		{
			string sClient = SaveNew("Client", Page("Client:CLIENTS", "<CLIENT ID=\"-1\" REGION=\"0\" NAME=\"Ent Copied Client\" ACR=\"ECC\" CONTACT=\"\" EMAIL=\"\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\" INTEGRATE=\"\">"
				+ "<CUSTOMFIELDS LINKID=\"-1\"></CUSTOMFIELDS></CLIENT>"));

			// Two copies of the same client plus the original make three rows.
			TWDatabase.ExecuteMethod("ClientCopy", string.Format(IdsXml, sClient));
			TWDatabase.ExecuteMethod("ClientCopy", string.Format(IdsXml, sClient));

			// Three distinct names and three distinct acronyms are required, so each copy must get
			// a name and an acronym of its own.
			Assert.Equal("3", Scalar("SELECT COUNT(DISTINCT NAME) AS N FROM CLIENT WHERE NAME LIKE '%Ent Copied Client%'"));
			Assert.Equal("3", Scalar("SELECT COUNT(DISTINCT ACR) AS N FROM CLIENT WHERE ACR LIKE 'ECC%'"));
		}

		[Fact]
		public void RateKeepsTheOvertimesAssignedToIt()
		{
			string sOvertime = SaveNew("Overtime", Page("Overtime:OVERTIMES", "<OVERTIME ID=\"-1\" NAME=\"Ent Double Time\" PRORATE=\"2\" DESC=\"\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\"></OVERTIME>"));

			// The rate lists the new overtime by ID under OVERTIMES, and GetInfo returns it as an
			// OVERTIME element with an ID attribute.
			string sRate = SaveNew("Rate", Page("Rate:RATES", "<RATE ID=\"-1\" NAME=\"Ent Senior\" AMOUNT=\"120\" DESC=\"\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\"><CUSTOMFIELDS LINKID=\"-1\"></CUSTOMFIELDS>"
				+ "<OVERTIMES><ID>" + sOvertime + "</ID></OVERTIMES></RATE>"));

			XmlElement xeRate = GetInfo("Rate", sRate);
			Assert.Equal("120", xeRate.GetAttribute("AMOUNT"));
			Assert.Equal(sOvertime, xeRate.SelectSingleNode("OVERTIMES/OVERTIME/@ID").Value);

			Delete("Rate", sRate);
			// Deleting the rate must remove its RATEASS rows for the overtime; this is checked
			// before the overtime itself is deleted.
			Assert.Equal("0", Scalar("SELECT COUNT(*) AS N FROM RATEASS WHERE OVERTIME=" + sOvertime));
			Delete("Overtime", sOvertime);
		}

		[Fact]
		public void WorkflowKeepsItsManagersAndNeedsOne()
		{
			string sWorkflow = "<WORKFLOW ID=\"-1\" PROJECT=\"0\" TEMPLATE=\"-1\" EMPLOYEE=\"0\" NAME=\"Ent Approval\" TYPE=\"T\" DESC=\"\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\">{0}</WORKFLOW>";
			// A save with an empty managers list must fail with the need-manager error rather than
			// create a workflow.
			Assert.Equal(CONSTANTS.ERROR_WORKFLOW_NEED_MANAGER, Assert.Throws<CTIAPIException>(() => TWDatabase.ExecuteMethod("WorkflowSave", Page("Workflow:WORKFLOWS", string.Format(sWorkflow, "<WORKFLOWMANAGERS></WORKFLOWMANAGERS>")))).ErrorCode);

			// The same workflow, with the administrator as its first manager, is accepted.
			string sID = SaveNew("Workflow", Page("Workflow:WORKFLOWS", string.Format(sWorkflow, "<WORKFLOWMANAGERS><WORKFLOWMANAGER EMPLOYEE=\"" + AdminID() + "\" ORDER=\"1\"/></WORKFLOWMANAGERS>")));

			XmlElement xeManager = (XmlElement)GetInfo("Workflow", sID).SelectSingleNode("WORKFLOWMANAGERS/WORKFLOWMANAGER");
			Assert.Equal(AdminID(), xeManager.GetAttribute("EMPLOYEE"));
			// GetInfo adds EMPNAME, the manager's name in "last, first" form.
			Assert.Equal("Admin, Ada", xeManager.GetAttribute("EMPNAME"));

			Delete("Workflow", sID);
			// Deleting the workflow also removes its manager rows.
			Assert.Equal("0", Scalar("SELECT COUNT(*) AS N FROM WORKFLOWMANAGER WHERE WORKFLOW=" + sID));

			// A workflow of no project connected to a template (the manager site's matrix approval for project 0)
			string sManagers = "<WORKFLOWMANAGERS><WORKFLOWMANAGER EMPLOYEE=\"" + AdminID() + "\" ORDER=\"1\"/></WORKFLOWMANAGERS>";
			// The first workflow is saved with TEMPLATE 0. The second workflow is given the first
			// one's new ID as its TEMPLATE and must read it back.
			string sTemplate = SaveNew("Workflow", Page("Workflow:WORKFLOWS", string.Format(sWorkflow.Replace("TEMPLATE=\"-1\"", "TEMPLATE=\"0\""), sManagers)));
			// The connected workflow is renamed so that the two saves differ in name as well as in
			// template.
			string sConnected = SaveNew("Workflow", Page("Workflow:WORKFLOWS", string.Format(sWorkflow.Replace("TEMPLATE=\"-1\"", "TEMPLATE=\"" + sTemplate + "\"").Replace("Ent Approval", "Ent Connected"), sManagers)));
			Assert.Equal(sTemplate, GetInfo("Workflow", sConnected).GetAttribute("TEMPLATE"));
			Delete("Workflow", sConnected);
			Delete("Workflow", sTemplate);
		}

		[Fact]
		public void CustomFieldTemplateGivesItsValuesToRecordsAndTakesThemAlongWhenDeleted()
		{
			// A template with two values, the first marked as the default. The second value holds
			// an apostrophe, which must survive the client's save and read below.
			string sTemplate = SaveNew("CustomTemplate", Page("CustomTemplate:CUSTOMTEMPLATES", "<CUSTOMTEMPLATE ID=\"-1\" LINKTYPE=\"C\" TYPE=\"X\" NAME=\"Ent Tier\" REQUIRED=\"F\" DESC=\"\" HIDE=\"F\">"
				+ "<ASSIGNEDITEMS></ASSIGNEDITEMS><VALUES><VALUE ID=\"-1\" VALUE=\"Gold\" DEFAULT=\"T\"/><VALUE ID=\"-1\" VALUE=\"Partner's Silver\" DEFAULT=\"F\"/></VALUES></CUSTOMTEMPLATE>"));
			Assert.Equal(2, GetInfo("CustomTemplate", sTemplate).SelectNodes("VALUES/VALUE").Count);

			string sClient = SaveNew("Client", Page("Client:CLIENTS", "<CLIENT ID=\"-1\" REGION=\"0\" NAME=\"Ent Tiered Client\" ACR=\"ETC\" CONTACT=\"\" EMAIL=\"\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\" INTEGRATE=\"\">"
				+ "<CUSTOMFIELDS LINKID=\"-1\"><CUSTOMFIELD ID=\"-1\" CUSTOMTEMPLATE=\"" + sTemplate + "\"><VALUES><VALUE>Partner's Silver</VALUE></VALUES></CUSTOMFIELD></CUSTOMFIELDS></CLIENT>"));
			// The client's custom field refers to the template by its new ID and picks the
			// apostrophe value.
			Assert.Contains("Partner's Silver", GetInfo("Client", sClient).SelectSingleNode("CUSTOMFIELDS").OuterXml);

			// Deleting the template must also remove the client's custom field rows, so CUSTOM has
			// none left with the client's ID as LINKID.
			Delete("CustomTemplate", sTemplate);
			Assert.Equal("0", Scalar("SELECT COUNT(*) AS N FROM CUSTOM WHERE LINKID=" + sClient));
			Delete("Client", sClient);
		}

		[Fact]
		public void NotesPhonesAndAddressesTravelWithTheirRecordAndAreDeletedByTheirPages()
		{
			string sRegion = SaveNew("Region", Page("Region:REGIONS", "<REGION ID=\"-1\" NAME=\"Ent Annotated Region\" DESC=\"\" LABOR=\"0\" GOODS=\"0\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\">"
				+ "<NOTES><NOTE ID=\"-1\" NOTE=\"Opened in May\" DATE=\"2024-05-02\"/></NOTES>"
				+ "<PHONES><PHONE ID=\"-1\" NUMBER=\"555-0100\" DESC=\"Office\" DISPLAY=\"Y\"/></PHONES>"
				+ "<ADDRESSES><ADDRESS ID=\"-1\" LINE1=\"1 Main St\" LINE2=\"\" CITY=\"Springfield\" STATE=\"IL\" POSTAL=\"62701\" DISPLAY=\"Y\" URL=\"\" EMAIL=\"\"/></ADDRESSES></REGION>"));

			XmlElement xeRegion = GetInfo("Region", sRegion);
			Assert.Equal("Opened in May", xeRegion.SelectSingleNode("NOTES/NOTE/@NOTE").Value);
			Assert.Equal("555-0100", xeRegion.SelectSingleNode("PHONES/PHONE/@NUMBER").Value);
			Assert.Equal("Springfield", xeRegion.SelectSingleNode("ADDRESSES/ADDRESS/@CITY").Value);

			// The pages delete one entry at a time by its own save, the entry's ID under DELETED.
			foreach (string[] sPage in new string[][] { new string[] { "Note", "Note:NOTES", "NOTES/NOTE" }, new string[] { "Phone", "Phone:PHONES", "PHONES/PHONE" }, new string[] { "Address", "Address:ADDRESSES", "ADDRESSES/ADDRESS" } })
			{
				// Each entry's ID comes from the first read. Its own save, with that ID under
				// DELETED and the region's ID as LINKID on the root, removes it.
				string sEntry = xeRegion.SelectSingleNode(sPage[2] + "/@ID").Value;
				// The attributes string begins with a space, as Page needs, and LINKTYPE N goes
				// with the region's link.
				TWDatabase.ExecuteMethod(sPage[0] + "Save", Page(sPage[1], "<DELETED><ID>" + sEntry + "</ID></DELETED>", " LINKID=\"" + sRegion + "\" LINKTYPE=\"N\""));
			}
			// The union XPath must find no notes, phones or addresses after the three deletes.
			Assert.Empty(GetInfo("Region", sRegion).SelectNodes("NOTES/NOTE|PHONES/PHONE|ADDRESSES/ADDRESS"));

			Delete("Region", sRegion);
		}

		[Fact]
		public void QuickAssignBudgetAndUnassign()
		{
			string sProject = SaveNew("Project", Page("Project:PROJECTS", "<PROJECT ID=\"-1\" CLIENT=\"0\" NAME=\"Ent Assigned Project\" LEADER=\"0\" DESC=\"\" STATUS=\"A\" GROUP=\"0\" START=\"2024-01-01\" END=\"2024-12-31\" BILL=\"A\" COST=\"0\" ACTASSONLY=\"F\" RESENTRY=\"F\" TRABILLABLE=\"T\" EXPBILLABLE=\"T\" TARGET=\"0\" LINK=\"F\" LINKPATH=\"\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"F\" INTEGRATE=\"\"></PROJECT>"));
			string sQuickAssign = "<QuickAssign:QUICKASSIGN xmlns:QuickAssign=\"http://www.privotia.com/schemas/quickassign.xsd\"  ASSIGNTASKSWITHTASKGROUP=\"T\" ASSIGNEMPLOYEE=\"T\" ASSIGNTASK=\"T\">"
				+ "<PROJECTS><ID>" + sProject + "</ID></PROJECTS><EMPLOYEES><ID>" + AdminID() + "</ID></EMPLOYEES><TASKS></TASKS></QuickAssign:QUICKASSIGN>";

			// Quick assign must create an ASSIGN row for the project and the administrator. Scalar
			// gives an empty string when there is none, and the next assert rejects that.
			TWDatabase.ExecuteMethod("AssignmentQuickAssign", sQuickAssign);
			string sAssignment = Scalar("SELECT ID FROM ASSIGN WHERE PROJECT=" + sProject + " AND EMPLOYEE=" + AdminID());
			Assert.NotEqual("", sAssignment);

			// The budget page sends the assignment as GetInfo gave it, with its new hours and overtimes.
			XmlElement xeAssignment = (XmlElement)GetInfo("Assignment", sAssignment).CloneNode(false);
			xeAssignment.SetAttribute("HOURS", "40");
			// The clone was made with CloneNode(false), so it keeps the attributes, including the
			// new HOURS, but has no children. InnerXml puts back empty OTRATE and OTCOST lists.
			xeAssignment.InnerXml = "<OTRATE></OTRATE><OTCOST></OTCOST>";
			// ASSIGNEMPLOYEE on the page root goes with the save, and HOURS must read back as 40.
			TWDatabase.ExecuteMethod("AssignmentSave", Page("Assignment:ASSIGNMENTS", xeAssignment.OuterXml, " ASSIGNEMPLOYEE=\"T\""));
			Assert.Equal("40", GetInfo("Assignment", sAssignment).GetAttribute("HOURS"));

			// The same quick-assign XML, sent to QuickUnassign, must leave no assignment on the
			// project at all.
			TWDatabase.ExecuteMethod("AssignmentQuickUnassign", sQuickAssign);
			Assert.Equal("0", Scalar("SELECT COUNT(*) AS N FROM ASSIGN WHERE PROJECT=" + sProject));
			Delete("Project", sProject);
		}
	}
}
