/*
 * Edits one timesheet entry: on first load it fills the overtime and project dropdowns and resets
 * two hidden change flags, which client-side onchange handlers set to 'T'. On postback, tempSave
 * copies posted values into row 0 of the TRANS table, working out TOTAL either from start and stop
 * times or from the typed duration, depending on which flag is set. saveRecord serializes TRANS
 * with its CUSTOMFIELDS child table, reloads the saved record and warns when the employee has no
 * assignment for the chosen project and task. The task list depends on whether the selected
 * project is linked, read from a session list of link flags that runs parallel to the project
 * dropdown items.
 */
namespace webservicesUI
{
	using System;
	using System.Data;
	using System.Collections;
	using System.Collections.Specialized;
	using System.Globalization;
	using System.Web;
	using System.Web.UI.WebControls;
	using webservicesUI.classes;
	using Privotia.Shared;

	/// <summary>
	/// Summary description for frm_timesheet.
	/// </summary>
	public class frm_timesheet : CForm
	{
		protected webservicesUI.controls.CDropDownList ddlPROJECT;
		protected System.Web.UI.WebControls.CheckBox chkCHARGE;
		protected webservicesUI.controls.CLabel lblTimeSheetProject;
		protected webservicesUI.controls.CCustomFields ctrlCustomFields;
		protected webservicesUI.controls.CTextBox txtSTART;
		protected webservicesUI.controls.CTextBox txtSTOP;
		protected webservicesUI.controls.CLabel lblTimeSheetTask;
		protected webservicesUI.controls.CTextBox txtDESC;
		protected webservicesUI.controls.CTextBox txtTOTAL;
		protected webservicesUI.controls.CDropDownList ddlTASK;
		protected webservicesUI.controls.CLabel Clabel1;
		protected webservicesUI.controls.CLabel Clabel2;
		protected webservicesUI.controls.CDropDownList ddlOTCOSTID;
		protected webservicesUI.controls.CDropDownList ddlOTRATEID;
		/// <summary>
		/// These hidden fields carry the 'T' flags set by the onchange handlers in Page_Load;
		/// saveRecord resets both to DB_FALSE so the next postback recomputes nothing unless the
		/// user edits again.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdnTimesheetStartStopChanged;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdnTimesheetDurationChanged;
		/// <summary>
		/// Link flag of the project whose tasks were last bound to ddlTASK, kept in ViewState
		/// across postbacks so SetTaskSQL can skip rebinding; it is null until the first bind.
		/// </summary>
		protected string m_sProjectLinked
		{
			get
			{
				if (ViewState["m_bProjectLinked"] != null)
				{
					return ViewState["m_bProjectLinked"].ToString();
				}
				else
				{
					return null;
				}
			}
			set
			{
				ViewState["m_bProjectLinked"] = value;
			}
		}
		/// <summary>
		/// Assigned in OnInit to the TRANS table; tempSave and SetTaskSQL read and write its row 0.
		/// </summary>
		protected CDataTable m_dtTrans;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
                CHelpers.FillOvertimeDropdown(ddlOTCOSTID, m_objSessionToken);
				CHelpers.FillOvertimeDropdown(ddlOTRATEID, m_objSessionToken);

				FillProjectDropDown();

  				hdnTimesheetDurationChanged.Value =  CONSTANTS.DB_FALSE;	
				hdnTimesheetStartStopChanged.Value = CONSTANTS.DB_FALSE;	
			}

			// If both start/stop and duration were edited, tempSave checks the start/stop flag
			// first, so the times win over the typed duration.
			txtSTART.Attributes.Add("onchange", @"javascript:document.forms[0].hdnTimesheetStartStopChanged.value='T';");
			txtSTOP.Attributes.Add("onchange", @"javascript:document.forms[0].hdnTimesheetStartStopChanged.value='T';");
			txtTOTAL.Attributes.Add("onchange", @"javascript:document.forms[0].hdnTimesheetDurationChanged.value='T';");
		}

		#region Methods
		#region public
		#endregion
		#region protected
		protected override void CreateAdditionalDatasetTables()
		{
		}

		protected void FillProjectDropDown()
		{
			// Display names are the client acronym, trailing spaces trimmed, followed by the
			// project name; project ID 0 is excluded.
			String sSQL = "SELECT PROJECT.ID,RTRIM(CLIENT.ACR)+PROJECT.NAME AS 'NAME', PROJECT.LINK AS 'LINK' FROM PROJECT JOIN CLIENT ON CLIENT.ID = PROJECT.CLIENT WHERE PROJECT.ID <> 0 ORDER BY RTRIM(CLIENT.ACR) + PROJECT.NAME ASC";
			ArrayList alLinks = new ArrayList();
			string sXML = CDataWrapper.ExecuteQuery(sSQL, m_objSessionToken);
			CDataTable dtProjects = new CDataTable(sXML);
			for(int i = 0; i < dtProjects.Rows.Count; i++)
			{
				DataRow dr = dtProjects.Rows[i];
				// SetTaskSQL reads this list by ddlPROJECT.SelectedIndex, so it must stay in the
				// same order as the items added here.
				alLinks.Add(dr["LINK"].ToString());
				ListItem li = new ListItem(dr["NAME"].ToString(), dr["ID"].ToString());
				ddlPROJECT.Items.Add(li);
			}
			Session[ddlPROJECT.ID + "_LINK"] = alLinks;
		}
		protected override void OnPreRender(EventArgs eArgs)
		{
			base.OnPreRender (eArgs);
			// First request outside a tab change: bind tasks and, for a new record (ID "-1"), pick
			// the billable default. On a tab change, rebind and restore the checkbox from the
			// stored BILLABLE value instead.
			if(!IsPostBack == true && m_sAction != "changeTab")
			{
				SetTaskSQL();
				if(m_sCurrentID == (-1).ToString())
				{
					
					SetBillable();

				}
			}
			else if(m_sAction == "changeTab")
			{
				SetTaskSQL();
				chkCHARGE.Checked = (string)(m_dsCDataSet.Tables["TRANS"].Rows[0])["BILLABLE"] == CONSTANTS.DB_TRUE;
			}

			//SET OVERTIME RATE DROPDOWN
			ddlOTRATEID.Enabled = chkCHARGE.Checked;
			// Same session key that OnInit sets when the task dropdown caused the postback.
			if(ddlTASK.SelectedItem != null)
			{
				Session["CUSTOMFIELDID"] = ddlTASK.SelectedItem.Value;
			}
		}

		protected override void changeRecord()
		
		{
			base.changeRecord();

			// For a new record the employee comes from the query string rather than the loaded
			// row.
			chkCHARGE.Checked = (string)(m_dsCDataSet.Tables["TRANS"].Rows[0])["BILLABLE"] == CONSTANTS.DB_TRUE;

			if(m_sCurrentID == (-1).ToString())
			{
				(m_dsCDataSet.Tables["TRANS"].Rows[0])["EMPLOYEE"] = GetEmployeeID();
			}

			DataColumnCollection dtColumns = m_dsCDataSet.Tables["TRANS"].Columns;
			// Only GROUP is checked, yet all eleven columns are removed, and
			// DataColumnCollection.Remove throws for a missing name, so the other ten must exist
			// whenever GROUP does.
			if(dtColumns.Contains("GROUP"))
			{
				dtColumns.Remove("GROUP");
				dtColumns.Remove("BILLED");
				dtColumns.Remove("APPROVED");
				dtColumns.Remove("EMPRATE");
				dtColumns.Remove("EMPCOST");
				dtColumns.Remove("PRORATE");
				dtColumns.Remove("OTCOST");
				dtColumns.Remove("OTRATE");
				dtColumns.Remove("RATEID");
				dtColumns.Remove("COSTID");
				dtColumns.Remove("ERROR");
			}
		}
		protected override bool tempSave()
		{
			//If user is attempting to change the task, dont save custom fields
			if(Request.Form["__EVENTTARGET"] != "ddlTASK")
			{
				// Custom fields are skipped when ddlTASK posted back, because they are tied to the
				// task being changed.
				CustomFieldsSave();
			}
				

			DataRow drTimesheet = m_dtTrans.Rows[0];
			m_dtTrans.Rows[0]["EMPLOYEE"] = GetEmployeeID();
			// The Date query value is parsed with the current culture, then stored as an XML date
			// string.
			m_dtTrans.Rows[0]["DATE"] = CTimeConvert.DateTimeToXmlString(DateTime.Parse(Request.QueryString["Date"].ToString()));

			//Get values from form.
			NameValueCollection nvFormValues = Request.Form;
			drTimesheet["PROJECT"] = nvFormValues["ddlPROJECT"];
			drTimesheet["TASK"] = nvFormValues["ddlTASK"];

			drTimesheet["OTCOSTID"] = nvFormValues["ddlOTCOSTID"];
			// An unchecked checkbox posts nothing, so any value other than "on" counts as not
			// billable.
			drTimesheet["BILLABLE"] = nvFormValues["chkCHARGE"] == "on" ? CONSTANTS.DB_TRUE : CONSTANTS.DB_FALSE ;

			if(drTimesheet["BILLABLE"].ToString() == CONSTANTS.DB_TRUE)
			{
				drTimesheet["OTRATEID"] = nvFormValues["ddlOTRATEID"];
			}
			else //If the client side is not enabled, set value to 'Default'
			{
				drTimesheet["OTRATEID"] = 1;
			}

			//Cause client billable by default, when initiate tempsave from BLL, let m_dtTrans Column Tag's Save=false.
			if(!m_dtTrans.Columns["BILLABLE"].ExtendedProperties.Contains("SAVE"))
			{
				// Added only once, since ExtendedProperties is a hashtable and Add throws on a
				// duplicate key.
				m_dtTrans.Columns["BILLABLE"].ExtendedProperties.Add("SAVE" ,"false");
			}
			
			//COMMENTS
			drTimesheet["DESC"] = nvFormValues["txtDESC"];

			//Grab Duration, start and stop times from form
			string durationString = nvFormValues["txtTOTAL"].ToString().Trim();
			string sStart;
			string sStop;
			double durationDouble;

			//Calculate the duration via Start and Stop time
			if(nvFormValues["hdnTimesheetStartStopChanged"] == CONSTANTS.DB_TRUE)
			{
				// FixTime validates and returns four digits, e.g. "9:30" becomes "0930"; with
				// "17:45" as the stop time, GetDuration gives (1065 - 570) / 60 = 8.25, stored as
				// "8.25".
				sStart = this.FixTime("Start time", nvFormValues["txtSTART"].ToString());
				sStop = this.FixTime("End time", nvFormValues["txtSTOP"].ToString());
				drTimesheet["START"] = sStart;
				drTimesheet["STOP"] = sStop;

				drTimesheet["TOTAL"] = GetDuration(sStart, sStop).ToString("F" ,CONSTANTS.CULTURE_US_ENGLISH);
			}
			//Use Duration and make start and stop times blank
			else if(nvFormValues["hdnTimesheetDurationChanged"] == CONSTANTS.DB_TRUE)
			{
				// "1:30" and "1.5" both give 1.5. When neither flag is set, START, STOP and TOTAL
				// keep the values already in the row.
				durationDouble = DurationStringToDouble(durationString);

				drTimesheet["START"] = "";
				drTimesheet["STOP"] = "";
                drTimesheet["TOTAL"] = durationDouble.ToString("F", CONSTANTS.CULTURE_US_ENGLISH);
			}

			base.tempSave();
			return true;
		}

		private string GetEmployeeID()
		{
			// Parsing and reformatting as a long normalizes the value; a missing or non-integer
			// EmployeeID throws here.
			long lEmployee = long.Parse(Request.QueryString["EmployeeID"], NumberStyles.Integer, CultureInfo.InvariantCulture);
			return lEmployee.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Subtracts minutes since midnight and divides by 60, e.g. "0900" to "1030" is (630 - 540)
		/// / 60 = 1.5 hours.
		/// </summary>
		protected double GetDuration(string sStartTime, string sStopTime)
		{
			int iStart = GetMinutes(sStartTime);
			int iStop = GetMinutes(sStopTime);

			double dResult = ((double)(iStop - iStart) / 60);
			return dResult;
		}
		/// <summary>
		/// The pattern accepts H:MM or HH:MM from 0:00 to 23:59, with the colon required. The colon
		/// is then stripped and a leading zero added, so "7:05" becomes "0705". On failure, the
		/// message has its $sField$ placeholder replaced by the quoted field name.
		/// </summary>
		protected string FixTime(string sField, string sTime)
		{
			sField = "\"" + sField + "\"";
			System.Text.RegularExpressions.Regex myRegex =
                new System.Text.RegularExpressions.Regex("^([0-1]?[0-9]|[2][0-3]):([0-5][0-9])$");

			if(!myRegex.IsMatch(sTime))
				throw new Exception((CResource.GetString("IDS_INVALID_24HOUR_TIME")).Replace("$sField$", sField));

			if(sTime.IndexOf(":") != -1)
			{
				sTime = sTime.Replace(":", "");
			}

			if(sTime.Length < 4)
			{
				sTime = "0" +sTime;
			}
			
			return sTime;
		}

		/// <summary>
		/// Accepts the time with or without a colon; three digits not starting with "0" are padded,
		/// so "930" becomes "0930" and gives 9 * 60 + 30 = 570.
		/// </summary>
		protected int GetMinutes(string sTime)
		{
			if(sTime.IndexOf(":") != -1)
			{
				sTime = sTime.Replace(":", "");
			}
			if(sTime.Length < 4 && sTime.Substring(0, 1) != "0")
			{
				sTime = "0" + sTime;
			}

			string sHour = sTime.Substring(0,2);
			string sMin = sTime.Substring(2,2);

			int iTimeConverted = ( int.Parse(sHour) * 60 ) + int.Parse(sMin);
			return iTimeConverted;

		}

		public override void saveRecord()
		{
			CDataTable [] dtaChildren = {m_dsCDataSet.Tables["CUSTOMFIELDS"]};
			string sXML = CXMLHelpers.BuildSaveXML(m_dsCDataSet.Tables["TRANS"], dtaChildren , 
				"Trans:TRANS xmlns:Trans=\"http://www.privotia.com/schemas/trans.xsd\"", "Trans:TRANS");

			string sNewID = "";
			// If the save throws, txtTOTAL is refilled from the row's TOTAL, parsed as US English
			// and shown in the current culture, before the exception is rethrown.
			try
			{
				sNewID = CDataWrapper.ExecuteSaveMethod("TransSave" , sXML , m_objSessionToken);
			}
			catch(Exception e)
			{
				DataRow drTimesheet = m_dsCDataSet.Tables["TRANS"].Rows[0];
				txtTOTAL.Text = Double.Parse(drTimesheet["TOTAL"].ToString(), CONSTANTS.CULTURE_US_ENGLISH).ToString();
				throw e;
			}

			m_sCurrentID = sNewID;
			CCookie.Set("currID", sNewID);

			// After a successful save, the record is reloaded by its new ID and the time boxes are
			// refreshed from it.
			base.saveRecord();

			base.changeRecord(sNewID);

			txtSTART.GetData();
			txtSTOP.GetData();
			txtTOTAL.GetData();

			hdnTimesheetDurationChanged.Value =  CONSTANTS.DB_FALSE;	
			hdnTimesheetStartStopChanged.Value = CONSTANTS.DB_FALSE;
			
			if(!CheckAssignment())
			{
				string sWarningMessage = CResource.GetString("IDS_WARNING_NO_ASSIGN_FOR_EMPLOYEE");
				CClientScript.RegisterAlertScriptBlock("Warning", sWarningMessage, this, true);
			}
		}
		#endregion
		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// m_dtTrans is taken after base.OnInit; when ddlTASK caused the postback, CUSTOMFIELDID is
		/// updated here, before any Load handler runs.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
			m_dtTrans = m_dsCDataSet.Tables["TRANS"];
			
			if(Request.Form["__EVENTTARGET"] == "ddlTASK")
			{
				string sTASK = Request.Form["ddlTASK"];
				Session["CUSTOMFIELDID"] = sTASK;
			}
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.ddlPROJECT.SelectedIndexChanged += new System.EventHandler(this.ddlPROJECT_SelectedIndexChanged);
			this.ddlPROJECT.Load += new System.EventHandler(this.ddlPROJECT_Load);
			this.ddlTASK.SelectedIndexChanged += new System.EventHandler(this.ddlTASK_SelectedIndexChanged);
			this.ddlTASK.Load += new System.EventHandler(this.ddlTASK_Load);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// "0930" becomes "09:30"; anything shorter than four characters gives an empty string.
		/// </summary>
		protected string GetTimeString(string sTime)
		{
			if(sTime.Length >= 4)
			{
				sTime = sTime.Replace(":", "");
				string sHour = sTime.Substring(0,2);
				string sMin = sTime.Substring(2,2);
				return sHour + ":" + sMin;
			}
			else
			{
				return "";
			}
		}

		/// <summary>
		/// Rebinds the task list when the selected project's link flag differs from the last bound
		/// one, or whenever it is "T". Linked task lists depend on the project and the employee,
		/// not just the flag. Linked projects show tasks with ID 100 or more assigned to this
		/// employee; others show tasks with a blank OUTSIDE value.
		/// </summary>
		protected void SetTaskSQL()
		{		
			ArrayList alArray = (ArrayList)Session[ddlPROJECT.ID + "_LINK"];
			int iIndex = ddlPROJECT.SelectedIndex;
			if(alArray.Count > 0 && iIndex > -1)
			{
				string bProjectLinked = alArray[iIndex].ToString();
				if(m_sProjectLinked != bProjectLinked || bProjectLinked == "T")
				{
					//SET THE TASK DROP DOWN LIST TO ONLY SHOW ASSIGNED TASKS
					if(bProjectLinked == "T")
					{
						DataRow drTimesheet = m_dtTrans.Rows[0];
						
						CStringBuilderSQL sqlbSQL = new CStringBuilderSQL();
						sqlbSQL.Append("SELECT ID,NAME FROM TASK WHERE ID >= 100 AND ID IN (SELECT TASK FROM ASSIGN WHERE PROJECT=" , ddlPROJECT.SelectedItem.Value);
						sqlbSQL.Append(" AND TASK<>0 AND EMPLOYEE=" , drTimesheet["EMPLOYEE"].ToString());
						sqlbSQL.Append(") ORDER BY NAME");
						ddlTASK.m_sSQL = sqlbSQL;
					}
					else
					{
						ddlTASK.m_sSQL = "SELECT ID, NAME FROM TASK WHERE ID <> 0 AND RTRIM(OUTSIDE) = '' ORDER BY NAME ASC;";
					}
					ddlTASK.DataBind(true);
					m_sProjectLinked = bProjectLinked;
				}
			    ddlTASK.GetData();
			}
		}

		/// <summary>
		/// Prefers the current dropdown selections and falls back to the row's PROJECT and TASK;
		/// returns true when at least one matching ASSIGN row exists.
		/// </summary>
		protected bool CheckAssignment()
		{
			DataRow drTimesheet = m_dsCDataSet.Tables["TRANS"].Rows[0];
			string sEMPLOYEE = drTimesheet["EMPLOYEE"].ToString();
			string sPROJECT, sTASK;
			
			if(ddlPROJECT.SelectedItem != null && ddlTASK.SelectedItem != null)
			{
				sPROJECT = ddlPROJECT.SelectedItem.Value;
				sTASK = ddlTASK.SelectedItem.Value;
			}
			else
			{
				sPROJECT = drTimesheet["PROJECT"].ToString();
				sTASK = drTimesheet["TASK"].ToString();
			}
		

			CStringBuilderSQL sqlbSQL = new CStringBuilderSQL();
			sqlbSQL.Append("SELECT TOP 1 ID FROM ASSIGN WHERE EMPLOYEE=", sEMPLOYEE);
			sqlbSQL.Append(" AND PROJECT=", sPROJECT);
			sqlbSQL.Append(" AND TASK=", sTASK);
			
			CDataTable dtAssignment = new CDataTable(CDataWrapper.ExecuteQuery(sqlbSQL.ToString(), m_objSessionToken));
			
			if(dtAssignment.Rows.Count == 0)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Runs the same query as CheckAssignment but reads row 0, so callers must first check that
		/// an assignment exists.
		/// </summary>
		protected TRACKIT_ID GetAssignmentID()
		{
			DataRow drTimesheet = m_dsCDataSet.Tables["TRANS"].Rows[0];
			string sEMPLOYEE = drTimesheet["EMPLOYEE"].ToString();
			string sPROJECT, sTASK;
			
			if(ddlPROJECT.SelectedItem != null && ddlTASK.SelectedItem != null)
			{
				sPROJECT = ddlPROJECT.SelectedItem.Value;
				sTASK = ddlTASK.SelectedItem.Value;
			}
			else
			{
				sPROJECT = drTimesheet["PROJECT"].ToString();
				sTASK = drTimesheet["TASK"].ToString();
			}

			CStringBuilderSQL sqlbSQL = new CStringBuilderSQL();
			sqlbSQL.Append("SELECT TOP 1 ID FROM ASSIGN WHERE EMPLOYEE=", sEMPLOYEE);
			sqlbSQL.Append(" AND PROJECT=", sPROJECT);
			sqlbSQL.Append(" AND TASK=", sTASK);

			CDataTable dtAssignment = new CDataTable(CDataWrapper.ExecuteQuery(sqlbSQL.ToString(), m_objSessionToken));
			return TRACKIT_ID.Parse(dtAssignment.Rows[0]["ID"].ToString());
		}

		private void ddlPROJECT_Load(object sender, System.EventArgs e)
		{
		}

		private void ddlPROJECT_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Tasks are rebound before SetBillable, because SetBillable looks up the assignment
			// using the task selection.
			SetTaskSQL();
			SetBillable();
		}	

		private void ddlTASK_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SetBillable();
		}

		/// <summary>
		/// Without a colon, the value is parsed as decimal hours in the current culture, e.g. "2.5"
		/// is 2.5. With a colon, FixTime limits it to 23:59, and "1:45" becomes "0145", giving 1 +
		/// 45 / 60 = 1.75.
		/// </summary>
		public double DurationStringToDouble(string sDuration)
		{
		
			int p = sDuration.IndexOf(":");
			double duration = 0.00;
			if (p < 0)
			{
				try
				{
					duration = Double.Parse(sDuration);
				}
				catch(Exception)
				{
					throw new Exception("Please enter the \"Duration\" in a valid format.");
				}
			}
			else
			{
				string timeeInput = FixTime("Duration", sDuration);
				duration = Double.Parse(timeeInput.Substring(0, 2));
				duration += Double.Parse(timeeInput.Substring(2, 2)) / 60;
			}
			return duration;
		}

		private void ddlTASK_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The assignment's default billing wins when an assignment exists and returns a non-null
		/// value; otherwise the project's TRABILLABLE default is used, which needs a selected
		/// project.
		/// </summary>
		protected void SetBillable()
		{
			//Use Assignment default billing rate.
			string sBilling = null;
			bool bBilling = false;
			if(CheckAssignment() )
			{
				sBilling = CHelpers.GetAssignmentDefaultBilling(GetAssignmentID(), m_objSessionToken);
				
				if( sBilling != null )
				{
					bBilling = sBilling == CONSTANTS.DB_TRUE;
				}
			}
			
			//Use Project default billing rate.
			if(sBilling == null)
			{
				TRACKIT_ID tridProject = TRACKIT_ID.Parse(ddlPROJECT.SelectedItem.Value);
				bBilling = CHelpers.GetProjectDefautBilling( tridProject, "TRABILLABLE", m_objSessionToken);
				
			}
		
			chkCHARGE.Checked = bBilling;
		}
	}
}
