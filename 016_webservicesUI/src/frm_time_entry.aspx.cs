/*
 * Provides a web form that records one time entry for each of several employees at once. On the
 * first request, OnInit and Page_Load set the queries and options for the employee, project, task
 * and overtime lists. When Apply is clicked, tempSave reads the posted fields and fills the single
 * row of a TRANS defaults table. It then saves that row once per selected employee through
 * saveRecord. A successful save sets m_bSave, which makes OnPreRender clear the inputs before the
 * page is rendered again. The project list's Load handler decides whether the client overtime list
 * is enabled, which in turn decides whether that field is posted at all.
 */
namespace webservicesUI
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.Services;
	using System.Web.Services.Protocols;
	using System.Web.UI.WebControls;
	using Privotia.Shared;
	using Privotia.TrackITAPI;
	using webservicesUI.classes;
	using webservicesUI.controls;
	
	public class frm_time_entry : CPage
	{         
		protected CLabel			lblTimeEntryProject; 
		protected CLabel			lblTimeEntryTask; 
		protected CLabel            lblTimeEntryOvertime;	
		protected CLabel            lblTimeEntryDate;		
		protected CLabel			lblTimeEntryStartTime; 
		protected CLabel			lblTimeEntryEndTime; 		
		protected CLabel            lblTimeEntryClientOT;
		protected CLabel			lblTimeEntryDescription;
        protected CLabel lblTimeEntryEmployee;
        protected CLabel lblTimeEntry;
	    protected CLabel lblTimeEntryClientOvertime;	
		protected CNestedListBox	lstTimeEntryEmployees;		
		protected CTextBox			txtTimeEntryDescription; 
		protected CDropDownList     ddlTimeEntryClientOvertime;
		protected CDatePicker		dtpTimeEntryDate;				
		protected CDropDownList		ddlTimeEntryProject; 
		protected CDropDownList		ddlTimeEntryTask; 		
		protected CDropDownList		ddlTimeEntryOvertime;
		protected CTextBox			txtTimeEntryStartTime; 
		protected CTextBox			txtTimeEntryEndTime; 

		protected CLabel			lblTimeEntryChargetoClient; 

		/// <summary>
		/// Holds the TRANS table built by tempSave; saveRecord serializes its contents, so it must
		/// be populated before saveRecord is called.
		/// </summary>
		protected CDataTable                m_cdtTrans;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox chkTimeEntryChargetoClient;
		protected System.Web.UI.HtmlControls.HtmlButton	    cmdApply;

		/// <summary>
		/// Set by tempSave after at least one employee's record has been saved; read later in the
		/// same request by OnPreRender.
		/// </summary>
		protected bool                      m_bSave = false;

		protected override void OnPreRender(EventArgs eArgs)
		{
			// Resets the inputs only after a save, so a failed attempt keeps the user's entries on
			// screen for correction.
			if (m_bSave == true)
			{
				ddlTimeEntryClientOvertime.SelectedIndex = 0;
				ddlTimeEntryOvertime.SelectedIndex = 0;                
				ddlTimeEntryProject.SelectedIndex = 0;
				ddlTimeEntryTask.SelectedIndex = 0;               
				lstTimeEntryEmployees.SelectedIndex = -1;               
				txtTimeEntryDescription.Text = "";
				txtTimeEntryEndTime.Text = "";
				txtTimeEntryStartTime.Text = "";
				dtpTimeEntryDate.TEXT = DateTime.Now.ToShortDateString();
			}
			base.OnPreRender(eArgs);
		}

		protected void saveRecord()
		{
			// Serializes m_cdtTrans under a namespaced TRANS root element and passes the XML to
			// the TransSave method with the current session token.
			string strXml = CXMLHelpers.BuildSaveXML( m_cdtTrans
                                                    , null
                                                    , "Trans:TRANS xmlns:Trans=\"http://www.privotia.com/schemas/trans.xsd\""
                                                    , "Trans:TRANS" );
			
			CDataWrapper.ExecuteSaveMethod("TransSave", strXml, m_objSessionToken);                    			
		}

		protected void tempSave()
		{
			// Resets the action cookie; ddlTimeEntryProject_Load compares this cookie with
			// "addtimeentry" to decide whether to reload the project's default billing.
			CCookie.Set("action", "blank");
			string stemp = CResource.GetString("IDS_WARNING_NO_EMPLOYEE_FOR_TIMEENTRY");

                string lstTimeEntryEmployeesString = Request.Form["lstTimeEntryEmployees"];
                // Browsers leave a multi-select list out of the posted form when nothing is
                // selected, so a null value means no employee was chosen.
                if (lstTimeEntryEmployeesString == null)
                {
                    CClientScript.RegisterAlertScriptBlock("alertbox", stemp, this.Page, true);
                }
                else
                {
                    try
                    {
                        // The posted value is a comma-separated list of employee IDs, for example
                        // "101,105" for two selected employees.
                        string[] arrEmployeeIdList = lstTimeEntryEmployeesString.Split(',');

                        m_cdtTrans = new CDataTable(CDataWrapper.NewRecordDefaults("TRANS", m_objSessionToken), "TRANS");
                        m_cdtTrans.TableName = "TRANS";

                        // Tags each of these columns with a SAVE extended property set to "false".
                        DataColumnCollection dcCols = m_cdtTrans.Columns;
                        (dcCols["GROUP"].ExtendedProperties).Add("SAVE", "false");
                        (dcCols["BILLABLE"].ExtendedProperties).Add("SAVE", "false");
                        (dcCols["BILLED"].ExtendedProperties).Add("SAVE", "false");
                        (dcCols["APPROVED"].ExtendedProperties).Add("SAVE", "false");
                        (dcCols["EMPRATE"].ExtendedProperties).Add("SAVE", "false");
                        (dcCols["EMPCOST"].ExtendedProperties).Add("SAVE", "false");
                        (dcCols["PRORATE"].ExtendedProperties).Add("SAVE", "false");
                        (dcCols["OTCOST"].ExtendedProperties).Add("SAVE", "false");
                        (dcCols["OTRATE"].ExtendedProperties).Add("SAVE", "false");
                        (dcCols["RATEID"].ExtendedProperties).Add("SAVE", "false");
                        (dcCols["COSTID"].ExtendedProperties).Add("SAVE", "false");
                        (dcCols["ERROR"].ExtendedProperties).Add("SAVE", "false");

                        for (int i = 0; i < arrEmployeeIdList.Length; i++)
                        {

                            if (arrEmployeeIdList[i] != "-100")
                            {

                                // Reuses the first row on every pass, so each employee overwrites
                                // the previous employee's values and is saved before the next
                                // pass.
                                DataRow drowNewRow = m_cdtTrans.Rows[0];

                                drowNewRow["ID"] = (-1).ToString();
                                drowNewRow["EMPLOYEE"] = arrEmployeeIdList[i];
                                drowNewRow["PROJECT"] = Request.Form["ddlTimeEntryProject"];
                                drowNewRow["TASK"] = Request.Form["ddlTimeEntryTask"];
                                drowNewRow["DATE"] = CValidate.ConvertDate("Date", dtpTimeEntryDate.TEXT);

                                string strStartTime = Request.Form["txtTimeEntryStartTime"].ToString().Trim();
                                string strStopTime = Request.Form["txtTimeEntryEndTime"].ToString().Trim();

                                // EnsureFormat throws on an empty or colon-less time. That
                                // exception skips the inner catch, reaches the outer catch, and
                                // ends the whole loop with an alert.
                                strStartTime = EnsureFormat(strStartTime, "Start Time");
                                strStopTime = EnsureFormat(strStopTime, "End Time");

                                drowNewRow["START"] = strStartTime;
                                drowNewRow["STOP"] = strStopTime;
                                if (strStartTime != "" && strStopTime != "")
                                {
                                    // Example: start "0930" and end "1745" give 570 and 1065
                                    // minutes, so GetDuration returns "8.25" and TOTAL becomes
                                    // 8.25.
                                    drowNewRow["TOTAL"] = CValidate.ConvertDouble("Total", GetDuration(strStartTime, strStopTime));
                                }
                                drowNewRow["DESC"] = Request.Form["txtTimeEntryDescription"];
                                drowNewRow["OTCOSTID"] = Request.Form["ddlTimeEntryOvertime"];

                                // The client overtime list is disabled when the charge-to-client
                                // box is unchecked, and browsers do not post disabled controls, so
                                // 1 is used in that case.
                                if (Request.Form["ddlTimeEntryClientOvertime"] != null)
                                {
                                    drowNewRow["OTRATEID"] = Request.Form["ddlTimeEntryClientOvertime"];
                                }
                                else
                                {
                                    drowNewRow["OTRATEID"] = 1;
                                }

                                try
                                {
                                    saveRecord();
                                    m_bSave = true;
                                }
                                catch (Exception ex)
                                {
                                    //If the record does not save because of the employee not being allowed to edit there timesheet
                                    //then this message is retrieved and the employees name is parsed into it
                                    string sEx = ex.Message;
                                    string strTemp = "";
                                    Type t = ex.GetType();
                                    // The error code is read from the CODE attribute of a SOAP
                                    // fault's detail, or from ErrorCode for the API's own
                                    // exception type. Other exception types leave strTemp empty
                                    // and show the raw message.
                                    if (t.FullName == "System.Web.Services.Protocols.SoapException")
                                    {
                                        strTemp = ((SoapException)ex).Detail.Attributes.GetNamedItem("CODE").InnerText;
                                    }
                                    else if (t.FullName == "Privotia.TrackITAPI.CTIAPIException")
                                    {
                                        strTemp = ((CTIAPIException)ex).ErrorCode.ToString();
                                    }

                                    if (strTemp != "")
                                    {
                                        if (strTemp == 1903.ToString())
                                        {
                                            int iaddName = sEx.IndexOf("cannot", 0);
                                            // Looks up the employee's full name in the table kept
                                            // in session under "nestedlsttable". The name is
                                            // inserted just before the word "cannot" in the server
                                            // message.
                                            DataRow[] dtrowName = ((CDataTable)Session["nestedlsttable"]).Select("ID =" + drowNewRow["EMPLOYEE"]);
                                            sEx = sEx.Insert(iaddName, "for " + dtrowName[0]["FULLNAME"].ToString() + " ");
                                        }
                                    }
                                    CClientScript.RegisterAlertScriptBlock("alertbox", sEx, this.Page, true);
									break; // Exit the loop on the first save error (to avoid several error messages for the same reason)
                                }
                            }

                            // An entry of "-100" is never saved. The warning is shown only when it
                            // is the sole entry in the list.
                            if (arrEmployeeIdList[i] == "-100")
                            {
                                if (arrEmployeeIdList.Length <= 1)
                                {
                                    CClientScript.RegisterAlertScriptBlock("alertbox", stemp, this.Page, true);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catches failures outside the per-save block, such as invalid times or a
                        // failed defaults request, and shows the message as an alert.
                        CClientScript.RegisterAlertScriptBlock("alertbox", ex.Message, this.Page, true);
                    }
                }

		}

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);

			if (!this.IsPostBack) 
			{
				// Users with limited access for right 106 see only employees in groups they lead
				// or in group 0. The current user's ID is substituted for the placeholder.
				if (m_esCurrentSecurity.HasLimitedAccess((TRACKIT_ID)106L))
				{
					lstTimeEntryEmployees.m_sSQL = "SELECT [GROUP].NAME, FULLNAME=RTRIM(EMPLOYEE.LAST) + ', ' + RTRIM(EMPLOYEE.FIRST), EMPLOYEE.ID FROM [GROUP],EMPLOYEE WHERE EMPLOYEE.[GROUP]=[GROUP].ID AND [GROUP].HIDE='F' AND EMPLOYEE.ID>=100 AND ([GROUP].LEADER = $EMPLOYEEID$ OR EMPLOYEE.[GROUP] = 0)  ORDER BY [GROUP].NAME, EMPLOYEE.LAST, EMPLOYEE.FIRST".Replace("$EMPLOYEEID$", this.m_tidCurrentUserID.ToString());
				}
				else
				{
					lstTimeEntryEmployees.m_sSQL = "SELECT [GROUP].NAME, FULLNAME=RTRIM(EMPLOYEE.LAST) + ', ' + RTRIM(EMPLOYEE.FIRST), EMPLOYEE.ID FROM [GROUP],EMPLOYEE WHERE EMPLOYEE.[GROUP]=[GROUP].ID AND [GROUP].HIDE='F' AND EMPLOYEE.ID>=100 ORDER BY [GROUP].NAME, EMPLOYEE.LAST, EMPLOYEE.FIRST";
				}

                lstTimeEntryEmployees.Prefix = CCustomTerminology.GetTerminology("<EG>") + ": ";
				// Multiple selection lets one submission create entries for several employees.
				lstTimeEntryEmployees.SelectionMode = ListSelectionMode.Multiple;
                // Each project label is the client's trimmed acronym followed by the project name.
                // Project 0 and projects with LINK set to 'T' are excluded.
                ddlTimeEntryProject.m_sSQL = "SELECT PROJECT.ID,RTRIM(CLIENT.ACR)+PROJECT.NAME AS 'NAME' FROM PROJECT JOIN CLIENT ON CLIENT.ID = PROJECT.CLIENT WHERE PROJECT.ID <> 0 AND PROJECT.LINK <> 'T' ORDER BY NAME ASC";
				ddlTimeEntryTask.m_sSQL = "SELECT ID, NAME FROM TASK WHERE ID <> 0 AND RTRIM(OUTSIDE) = '' ORDER BY NAME ASC;";
			}		
			// Tests whether the lower-cased browser name occurs as a substring of this pattern. An
			// empty browser name also matches, because IndexOf of an empty string returns 0.
			if("netscape|gecko|opera".IndexOf(Request.Browser.Browser.ToLower()) >= 0)
			{	
				this.ClientTarget = "Uplevel";
			}
		}

		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.ddlTimeEntryProject.SelectedIndexChanged += new System.EventHandler(this.ddlTimeEntryProject_SelectedIndexChanged);
			this.ddlTimeEntryProject.Load += new System.EventHandler(this.ddlTimeEntryProject_Load);
			this.ddlTimeEntryTask.Load += new System.EventHandler(this.ddlTimeEntryTask_Load);
			this.cmdApply.ServerClick += new System.EventHandler(this.cmdApply_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		/// <summary>
		/// Converts both times to minutes since midnight and returns the difference in hours as a
		/// two-decimal string. An end before the start yields a negative value.
		/// </summary>
		protected string GetDuration(string sStartTime, string sStopTime)
		{
			int iStartMinutes = GetMinutes(sStartTime, "Start Time");
			int iStopMinutes	= GetMinutes(sStopTime, "End Time");

			double dInHours = (double)(iStopMinutes - iStartMinutes) / 60.0;
			return dInHours.ToString("f");
		}

		protected int GetMinutes(string sTime, string sName)
		{
            // Validation comes first because the substrings below assume at least four digit
            // characters in HHMM form.
            if (!CTimeConvert.IsValidTime(sTime))
            {
                throw new Exception(sName + " is invalid please enter a valid time.");
            }

            string hours = sTime.Substring(0, 2);
            string minutes = sTime.Substring(2, 2);

			// Example: "0930" gives 9 * 60 + 30 = 570 minutes.
			int iComplete = (int.Parse(hours) * 60) + int.Parse(minutes);
			return iComplete;
		}

		/// <summary>
		/// Turns "H:MM" or "HH:MM" into "HHMM". For example, "9:30" becomes "0930", while "9:5" is
		/// rejected because its minutes have one digit.
		/// </summary>
		private string EnsureFormat(string sTime, string sName)
		{
			if (sTime.IndexOf(":") != -1)
			{
				string[] arrHourMin = sTime.Split(':');
				if (arrHourMin[0].Length == 1)
				{
					arrHourMin[0] = "0" + arrHourMin[0];
				}

				if (arrHourMin[1].Length == 1)
				{
					throw new Exception("Please ensure complete minutes are filled in.");
				}

				// Only the first two colon-separated parts are kept; any further parts are
				// dropped.
				sTime = arrHourMin[0] + arrHourMin[1];
				return sTime;
			}
			else
			{
				throw new Exception(sName + " is invalid please enter a valid time.");
			}
		}

		#region WebFormDesigner generated code
		private void ddlTimeEntryTask_Load(object sender, EventArgs e)
		{
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!this.IsPostBack)
			{
				// Fills both overtime lists only on the first request; on postbacks their items
				// and selections come from view state.
				CHelpers.FillOvertimeDropdown(ddlTimeEntryOvertime, m_objSessionToken);
				CHelpers.FillOvertimeDropdown(ddlTimeEntryClientOvertime, m_objSessionToken);
			}
		}

		private void ddlTimeEntryProject_Load(object sender, System.EventArgs e)
		{
            // Skipped when the cookie is "addtimeentry", which leaves the checkbox as posted
            // instead of reloading the project's default billing.
            if (CCookie.Get("action") != "addtimeentry")
            {
                TRACKIT_ID tidProject = TRACKIT_ID.Parse(ddlTimeEntryProject.SelectedItem.Value);
                chkTimeEntryChargetoClient.Checked = CHelpers.GetProjectDefautBilling(tidProject, "TRABILLABLE", m_objSessionToken);
            }
            // The client overtime list is enabled only while charge-to-client is checked, which
            // also decides whether tempSave receives its value.
            ddlTimeEntryClientOvertime.Enabled = chkTimeEntryChargetoClient.Checked;
		}

		private void ddlTimeEntryProject_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		private void cmdApply_ServerClick(object sender, System.EventArgs e)
		{
			// Saving is done inside the click event, which runs after the Load handlers and before
			// OnPreRender checks m_bSave.
			tempSave();
		}
		#endregion
	}
}
