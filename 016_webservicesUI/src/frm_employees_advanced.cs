using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.XPath;
using System.Web.Services;
using webservicesUI.controls;
using webservicesUI.classes;
using Privotia.Shared;

namespace webservicesUI
{
	/// <summary>
	///	<para>
	///	The Employee Advanced form displays the "Advanced" tab of the Employee form. <br/>
	///	This form is used to assign Time Tracking and Expense Tracking Approval Workflows <br/>
	///	to an employee, based on rules from the workflows maintenance. In addition, the form <br/>
	///	allows the assignment of time attendance rules to define work times per week and per day. <br/>
	///	This form consists primarily of dropdown boxes where the user can select from the given <br/>
	///	options. We also offer a 'Quick Assign' method here.
	///	</para>
	/// </summary>
	public class frm_employees_advanced : CForm
	{
		protected CDropDownList CDropDownList1;
		protected CDropDownList CDropDownList2;
		protected CTextBox CTextBox1;
		protected CTextBox CTextBox2;
		protected CTextBox CTextBox3;
		protected CDropDownList CDropDownList3;
		protected CDropDownList ddlTRAWORKFLOW;
		protected CLabel lblEXPENSE;
		protected CDropDownList ddlEXPWORKFLOW;
		protected CDropDownList ddlRULE;
		protected webservicesUI.controls.CTextBox txtNUMBER;
		protected CLabel CLabel3;
		protected CLabel lblEMPLOYEE;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected webservicesUI.controls.CDropDownList ddlAccrualRule;
		protected CLabel lblEmployeeAdvancedAccrualResults;
		protected webservicesUI.controls.CAccrual objAccrualRules;
		protected webservicesUI.controls.CTextBox txtDAYS;
		protected webservicesUI.controls.CTextBox txtHOURS;
		protected CLabel CLabel5;
		protected CLabel lblEmployeeAdvancedWorkflow;
		protected CLabel lblEmployeeAdvancedTimeSheetApproval;
		protected CLabel lblEmployeeAdvancedWorkDays;
		protected CLabel lblEmployeeAdvancedWorkHours;
		protected CLabel lblEmployeeAdvancedAccrualRule;
		protected CLabel lblEmployeeAdvancedTimeAttendance;
		protected CLabel lblEmployeeAdvancedPerWeek;
		protected CLabel lblEmployeeAdvancedPerDay;
		public Privotia.Shared.CStringBuilderEx sbexMessage;

		#region Web Form Designer generated code
		override protected void changeRecord()
		{
			// EFFDATE is dropped from the employee table before the base change runs, so that
			// column never travels with the changed record.
			if (m_dsCDataSet.Tables["EMPLOYEE"].Columns.Contains("EFFDATE")) m_dsCDataSet.Tables["EMPLOYEE"].Columns.Remove("EFFDATE");
			base.changeRecord();
		}
		protected override void CreateAdditionalDatasetTables()
		{
			CHelpers.TimeAttFix();
		}
		protected override void ChangeTab()
		{
			string sPrev = CCookie.Get("goHref");
			// Keeps only the page name in front of the query string; a stored href without a "?"
			// is used as it is.
			int iQuery = sPrev.IndexOf("?");
			if (iQuery >= 0) sPrev = sPrev.Substring(0, iQuery);
			// Coming from the main employee page passes true to the tab change; any other previous
			// page passes false.
			if (sPrev == "frm_employees.aspx")
			{
				ChangeTab(true);
			}
			else
			{
				ChangeTab(false);
			}
		}
		/// <summary>
		/// <para>
		/// This saves the current record and calls the save procedure to save it in <br/>
		/// the database.
		/// </para>
		/// </summary>
		public override void saveRecord()
		{
			CDataTable ctTbl = m_dsCDataSet.Tables["EMPLOYEE"];
			string xml, sID;
			//ExecuteSaveMethod


			CDataTable[] ctDescendants = {m_dsCDataSet.Tables["CUSTOMFIELDS"], m_dsCDataSet.Tables["RATECHANGES"]};
			// The employee row is saved together with its custom fields and rate changes as
			// descendants, so all three tables go out in one save XML.
			xml = CXMLHelpers.BuildSaveXML(ctTbl, ctDescendants, "Employee:EMPLOYEES xmlns:Employee=\"http://schemas.example/schemas/employee.xsd\"", "Employee:EMPLOYEES");    

			// The save returns the record's ID; it goes into the currID cookie and back into the
			// row so later deletes and saves address that record.
			sID = CDataWrapper.ExecuteSaveMethod("EmployeeSave", xml, m_objSessionToken);
			CCookie.Set("currID",sID);
			m_dsCDataSet.Tables["EMPLOYEE"].Rows[0]["ID"] = sID;
			base.saveRecord();
		}
		protected override bool tempSave()
		{
			CDataTable myemployeemain = m_dsCDataSet.Tables["EMPLOYEE"];
			// Values are read straight from the posted form by control name, so renaming a control
			// breaks the mapping here.
			myemployeemain.Rows[0]["TRAWORKFLOW"] = Request.Form["ddlTRAWORKFLOW"];
			myemployeemain.Rows[0]["EXPWORKFLOW"] = Request.Form["ddlEXPWORKFLOW"];
			myemployeemain.Rows[0]["TIMATT"] = Request.Form["ddlAccrualRule"];
			myemployeemain.Rows[0]["NUMBER"] = Request.Form["txtNUMBER"];
			// Work days and hours pass through ConvertDouble with a field label, so a non-numeric
			// entry is rejected under that label.
			myemployeemain.Rows[0]["DAYS"] = CValidate.ConvertDouble("Work Days", Request.Form["txtDAYS"]);
			myemployeemain.Rows[0]["HOURS"] = CValidate.ConvertDouble("Working Hours", Request.Form["txtHOURS"]);
			// The edited table is removed and added back under the same name rather than edited in
			// place.
			m_dsCDataSet.Tables.Remove("EMPLOYEE");
			m_dsCDataSet.Tables.Add(myemployeemain, "EMPLOYEE");
			base.tempSave();
			return true;
		}
		/// <summary>
		/// <para>
		/// This deletes the current record from the database.
		/// </para>
		/// </summary>
		protected override void deleteRecord() // Delete
		{
			// Only IDs above zero reach the delete call; a record that has never been saved is
			// skipped, yet the grid reload cookies are still set.
			if ( (long)TRACKIT_ID.Parse(Request.Cookies["currID"].Value) > 0L )
			{
				string xml = CHelpers.BuildDeleteXML(Request.Cookies["currID"].Value);
				CDataWrapper.EmployeeDelete(xml, m_objSessionToken); //A-1878
			}

			// add cookie and session for grid
			CCookie.Set("GridAction","deleteRecord");
			CCookie.Set("ReloadGrid", "true");

			base.deleteRecord();

		}
		#endregion

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			this.InitializeComponent();
			//Bind the drop downs to the next version of the setup screens
			//Per discussion, we've decided to change the UI to exclude all templates.
			ddlEXPWORKFLOW.m_sSQL = @"SELECT ID, NAME FROM WORKFLOW WHERE TYPE='E'  AND PROJECT = 0 AND TEMPLATE = -1 AND ID > 0 ORDER BY NAME ASC";
			// Both workflow lists show only non-project workflows with TEMPLATE = -1 and a
			// positive ID, sorted by name; 'E' is for expense workflows, 'T' for time tracking.
			ddlTRAWORKFLOW.m_sSQL = @"SELECT ID, NAME FROM WORKFLOW WHERE TYPE='T'  AND PROJECT = 0 AND TEMPLATE = -1 AND ID > 0 ORDER BY NAME ASC";
			ddlAccrualRule.m_sSQL = @"SELECT ID, NAME FROM TIMATT";
			// Postback lets a change of accrual rule be handled on the server right away.
			ddlAccrualRule.AutoPostBack = true;


			// The list queries are set before base.OnInit runs.
			base.OnInit(e);
		}

		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ddlTRAWORKFLOW.Load += new System.EventHandler(this.AddNone);
			this.ddlEXPWORKFLOW.Load += new System.EventHandler(this.AddNone);
			this.ddlAccrualRule.SelectedIndexChanged += new System.EventHandler(this.ddlAccrualRule_SelectedIndexChanged);
			this.ID = "frm_employees_advanced";
			this.Load += new System.EventHandler(this.Page_Load);

		}

		/// <summary>
		/// Collects one line per non-numeric work days or hours field and shows them together in
		/// one dialog; tempSave runs afterwards either way.
		/// </summary>
		private void ValidateForm()
		{
			sbexMessage = new Privotia.Shared.CStringBuilderEx();
			if (!txtDAYS.Validate())
			{
				sbexMessage.Append("Work Days must be Numeric");
				sbexMessage.Append("\n");
			}
			if (!txtHOURS.Validate())
			{
				sbexMessage.Append("Work Hours must be Numeric");
				sbexMessage.Append("\n");
			}
			if(sbexMessage.Length > 0)
			{
				CHelpers.dialogBox(sbexMessage.ToString(), false);
			}
			tempSave();
		}


		#region Change Events
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Without modify rights only the accrual rule list is disabled; the shown code leaves
			// the other fields enabled.
			if(!m_esCurrentSecurity.HasModify(TRACKIT_ID.Parse(m_vcViewConfig.sSecurity)))
			{
				//Disable dropdowns, let web service block changes
				ddlAccrualRule.Enabled = false;
			}
		}

		private void ddlAccrualRule_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// An employee with ID -1 has not been saved yet, so no accrual rule can be
				// applied; the exception goes on to the catch block below.
				if(CCookie.Get("currID") == "-1") throw new Exception(CResource.GetString("IDS_SAVE_NEW_EMPLOYEE"));

				string sRule=((CDropDownList)FindControl("ddlAccrualRule")).SelectedItem.Value;
				CDataTable dtAccrual = new CDataTable();
				dtAccrual.ReadMultipleXmlElements(CDataWrapper.ChangeAccrual(sRule, ((CPage)Page).GetSessionToken()));

				//A-2712: None of the values below are part of the save statement so exclude them
				if(dtAccrual.Columns.Contains("EMPLOYEE"))                dtAccrual.Columns["EMPLOYEE"].ExtendedProperties.Add("SAVE", "false");
				if(!dtAccrual.Columns.Contains("TASNAME"))               { DataColumn dc = new DataColumn("TASNAME"); dc.ExtendedProperties.Add("SAVE", "false"); dtAccrual.Columns.Add(dc); } 
				else                                                      dtAccrual.Columns["TASNAME"].ExtendedProperties.Add("SAVE", "false");
				if(!dtAccrual.Columns.Contains("ACCRUED"))               { DataColumn dc = new DataColumn("ACCRUED"); dc.ExtendedProperties.Add("SAVE", "false"); dtAccrual.Columns.Add(dc); } 
				else                                                      dtAccrual.Columns["ACCRUED"].ExtendedProperties.Add("SAVE", "false");

				// Form values go into the dataset before the accrual change is applied, so edits
				// made on the page survive the postback.
				tempSave();
				CHelpers.AccrualChange( dtAccrual );
			}
			catch(Exception ex)
			{
				//Alert message, return to blank value
				CClientScript.RegisterAlertScriptBlock("Error", ex.Message, this, true);
				// On failure the alert is shown and the rule selection is cleared.
				ddlAccrualRule.SelectedIndex = -1;
			}
		}

		/// <summary>
		/// Shared by both workflow lists. "[None]" with value 0 is inserted only on the first load,
		/// since the item survives postbacks in view state and would otherwise be added twice.
		/// </summary>
		private void AddNone(object sender, System.EventArgs e)
		{
			if (!this.IsPostBack)
			{
				((CDropDownList) sender).Items.Insert(0, new System.Web.UI.WebControls.ListItem("[None]", 0L.ToString(CONSTANTS.CULTURE_US_ENGLISH)));
			}
		}
		#endregion

	}
}
