/*
 * Backs a web form that edits one assignment's budget: hours, rates, dates, a billable flag and
 * two lists of overtime rates, all held in the first row of the ASSIGNMENT table and related
 * tables of m_dsCDataSet. OnInit looks up the project's status, fills the actuals summary on first
 * load, and on a remove postback passes the selected overtime IDs to
 * CHelpers.AddRemoveOverTimeRate. tempSave copies posted fields into the row, changeRecord syncs
 * the billable checkbox and ensures the overtime tables exist, and OnPreRender locks one hours
 * field by status and binds both list boxes. saveRecord sends the row plus both overtime ID lists
 * to the AssignmentSave method and keeps the returned value in a cookie.
 */
using System;
using System.Text;
using System.Xml;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using webservicesUI.classes;
using webservicesUI.controls;
using Privotia.Shared;

namespace webservicesUI
{
    /// <summary>
    /// Most members work on row 0 of ASSIGNMENT, so that table must hold at least one row once
    /// base.OnInit has run; the data set also carries OTRATE, OTCOST, AVAILABLEOTRATE and
    /// AVAILABLEOTCOST for the overtime lists.
    /// </summary>
    public class frm_project_budgets : CForm
    {
        protected CLabel lblProjectBudgetWBS;
        protected CLabel lblProjectBudgetOTRates;
        protected CLabel lblProjectBudgetEstimatedHourst;
        protected CLabel lblProjectBudgetCompanyEstimatedHours;
        protected CLabel lblProjectBudgetEstimatedHours;
        protected CLabel lblPojectBudgetEmployee;
        protected CLabel lblProjectBudgetAdjustment;
        protected CLabel lblProjectBudgetTask;
        protected CLabel lblProjectBudgetCompanyCost;
        protected CLabel lblProjectBudgetTaskProrating;
        protected CLabel lblProjectBudgetRateofWage;
        protected CLabel lblProjectBudgetStart;
        protected CLabel lblProjectBudgetEnd;
        protected CLabel lblProjectBudgetDescription;
        protected CLabel lblProjectBudgetClientCost;
        protected CLabel lblProjectBudgetClientOTRates;
        protected CLabel lblProjectBudgetOvertimeRates;
        protected CLabel lblProjectBudgetRateofCharge;
        protected CLabel lblProjectBudgetEstimateCostSummary;
        protected CTextBox txtProjectBudgetEmployee;
        protected CTextBox txtProjectBudgetTask;
        protected CTextBox txtProjectBudgetRateofWages;
        protected CTextBox txtProjectBudgetClientCost;
        protected CTextBox txtProjectBudgetTotalCompanyCost;
        protected CTextBox txtProjectBudgetCost;
        protected CTextBox txtProjectBudgetCompanyCost;
        protected CTextBox txtProjectBudgetHoursWorked;
        protected CTextBox txtProjectBudgetDescription;
        protected CTextBox txtProjectBudgetEstimatedHours;
        protected CTextBox txtProjectBudgetAdjustment;
        protected CTextBox txtProjectBudgetRateCharge;
        protected CTextBox txtProjectBudgetRateofWage;
        protected CTextBox txtProjectBudgetTaskProrating;
        protected CTextBox txtProjectBudgetWBSCode;
        protected CCustomFields ctrlCustomFields;
        protected CDropDownList ddlProjectBudgetClientOTRates;
        protected CDropDownList ddlProjectBudgetOvertimeRates;
        protected CDatePicker dtpProjectBudgetStartDate;
        protected CDatePicker dtpProjectBudgetEndDate;
        protected CListBox cboProjectBudgetClientOvertimeRates;
        protected CListBox cboProjectBudgetOvertimeRates;
        protected HtmlInputHidden __EVENTTARGET;
        protected Literal litProjectBudgetsBudgetClientCost;
        protected Literal litProjectBudgetsActualClientCost;
        protected Literal litProjectBudgetsBudgetCompanyCost;
        protected Literal litProjectBudgetsActualCompanyCost;
        protected Literal litProjectBudgetsBudgetHours;
        protected Literal litProjectBudgetsActualHours;
        protected CLabel lblProjectBudgetActualCompanyCost;
        protected CLabel lblProjectBudgetActualClientCost;
        protected CLabel lblProjectBudgetsTimeBillable;
        protected CLabel lblProjectBudgetActualHours;
        protected CLabel lblProjectBudgetETC;
        protected CheckBox chkProjectBudgetsTimeBillable;
        protected Literal litProjectBudgetsBudgetActualHours;
        protected Literal litProjectBudgetsETC;
        /// <summary>
        /// Filled in OnInit from the project's RESULT element and compared with
        /// PROJECT_STATUS_ESTIMATE in OnPreRender to pick which hours box is locked; stays empty if
        /// the reply has no RESULT element with attributes.
        /// </summary>
        protected string m_sProjectStatus = "";
        /// <summary>
        /// The assignment row's PROJECT value, used as the ID in the status query.
        /// </summary>
        protected string m_sProjectID = "";
        protected DataRow[] drTempDataRow;
        /// <summary>
        /// Set in OnInit to the ASSIGNMENT table; its row 0 is the record this page edits.
        /// </summary>
        protected CDataTable m_dtProjectBudget;

        /// <summary>
        /// Copies the posted values into row 0. Numbers go through CValidate.ConvertDouble and
        /// dates through CValidate.ConvertDate, each given the field's caption as its first
        /// argument; the method then returns true.
        /// </summary>
        protected override bool tempSave()
        {
            // get the row that is the current project
            DataRow drProject = m_dtProjectBudget.Rows[0];

            // Estimated Hours
            if (Request.Form["txtProjectBudgetEstimatedHours"] != null)
            {
                // OnPreRender disables one of the two hours boxes and browsers do not post
                // disabled inputs, so this null check is what keeps the locked field's stored
                // value from being overwritten.
                drProject["HOURS"] = CValidate.ConvertDouble("Estimated Hours", Request.Form["txtProjectBudgetEstimatedHours"]);
            }

            // Adjustment
            if (Request.Form["txtProjectBudgetAdjustment"] != null)
            {
                // Same rule as HOURS: ADJHOURS is written only when the adjustment box was posted,
                // which happens when the project is not in estimate status.
                drProject["ADJHOURS"] = CValidate.ConvertDouble("Adjustment", Request.Form["txtProjectBudgetAdjustment"]);
            }

            // Rate Charged
            drProject["EMPRATE"] = CValidate.ConvertDouble("Rate Charged", Request.Form["txtProjectBudgetRateCharge"]);

            // Rate of Wages
            drProject["EMPCOST"] = CValidate.ConvertDouble("Rate of Wages" , Request.Form["txtProjectBudgetRateofWage"]);

            // <T> Prorating
            drProject["PRORATE"] = CValidate.ConvertDouble("<T> Prorating", Request.Form["txtProjectBudgetTaskProrating"]);
            
            // WBS Code
            drProject["WBS"] = Request.Form["txtProjectBudgetWBSCode"];


            // Start
            drProject["START"] = CValidate.ConvertDate("Start", dtpProjectBudgetStartDate.TEXT);
            
            // Finish
            drProject["FINISH"] = CValidate.ConvertDate("Finish", dtpProjectBudgetEndDate.TEXT);

            // Time billable checkbox
            drProject["TRABILLABLE"] = (Request.Form["chkProjectBudgetsTimeBillable"] == "on" ? CONSTANTS.DB_TRUE : CONSTANTS.DB_FALSE);

            // Add the SAVE extended property directly to the summary columns when they have none.
            // This is a workaround for an issue we experienced with setting the attributes previously.
            DataColumn dcHours = m_dtProjectBudget.Columns["SUMHOURS"];
            DataColumn dcCompany = m_dtProjectBudget.Columns["COMPANYCOST"];
            DataColumn dcClient = m_dtProjectBudget.Columns["CLIENTCOST"];

            // A column gets SAVE set to "false" only when its ExtendedProperties collection is
            // empty; a column already holding any property, even under another key, is left as it
            // is, and on repeated calls the check avoids adding the same key twice, which the
            // Hashtable-based PropertyCollection rejects.
            if (dcHours.ExtendedProperties.Count == 0)
            {
                dcHours.ExtendedProperties.Add("SAVE", "false");
            }

            if (dcCompany.ExtendedProperties.Count == 0)
            {
                dcCompany.ExtendedProperties.Add("SAVE", "false");
            }

            if (dcClient.ExtendedProperties.Count == 0)
            {
                dcClient.ExtendedProperties.Add("SAVE", "false");
            }

            return true;
        }
        

        private void Page_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Adds the AVAILABLEOTCOST and AVAILABLEOTRATE tables, each with string ID and NAME
        /// columns, to the shared data set; the Contains checks make repeated calls add nothing.
        /// </summary>
        protected override void CreateAdditionalDatasetTables()
        {
            // TABLE OTCost
            if (!m_dsCDataSet.Tables.Contains("AVAILABLEOTCOST")) 
            {
                CDataTable dtAvailOTCost = new CDataTable();
                dtAvailOTCost.Columns.Add("ID");
                dtAvailOTCost.Columns.Add("NAME");

                m_dsCDataSet.Tables.Add(dtAvailOTCost,"AVAILABLEOTCOST");
            }

            // TABLE OTRate
            if (!m_dsCDataSet.Tables.Contains("AVAILABLEOTRATE")) 
            {
                CDataTable dtAvailOTRate = new CDataTable();
                dtAvailOTRate.Columns.Add("ID");
                dtAvailOTRate.Columns.Add("NAME");
                m_dsCDataSet.Tables.Add(dtAvailOTRate,"AVAILABLEOTRATE");
            }
        }

        /// <summary>
        /// Builds the save XML from ASSIGNMENT with one extra fragment holding the ID lists of
        /// OTRATE and then OTCOST, marks the root element with ASSIGNEMPLOYEE="T", and posts it
        /// through AssignmentSave. The server's result string is stored in the currID cookie so the
        /// page returns to this record, and base.saveRecord runs only after the server call.
        /// </summary>
        public override void saveRecord()
        {
            string strResultSaveXML;

            // Get Assignment table
            CDataTable dtAssignment = m_dsCDataSet.Tables["ASSIGNMENT"];
            CDataTable dtOTRateCost = m_dsCDataSet.Tables["OTRATE"];
            CDataTable dtOTCost = m_dsCDataSet.Tables["OTCOST"];

            // Create incoming XML for Assignments  
            strResultSaveXML = CXMLHelpers.BuildSaveXML(dtAssignment, null, new string[] { BuildOTRateCostXML(new CDataTable[] { dtOTRateCost, dtOTCost }) }, ("Assignment:ASSIGNMENTS xmlns:Assignment=\"http://www.privotia.com/schemas/assignment.xsd\""), "Assignment:ASSIGNMENTS");

            // Instantiating an xml doc
            XmlDocument xdUserXML = new XmlDocument();

            // Loading Incoming XML
            xdUserXML.LoadXml(strResultSaveXML);

            // Creating a new attribute
            XmlAttribute xaEmployee = xdUserXML.CreateAttribute("ASSIGNEMPLOYEE");

            // Assigning it a value
            xaEmployee.Value = "T";

            // Attach this new attribute to the incoming xml
            xdUserXML.DocumentElement.SetAttributeNode(xaEmployee);

            // Save to server 
            string sResult = CDataWrapper.ExecuteSaveMethod("AssignmentSave", xdUserXML.InnerXml, m_objSessionToken);

            // Saving the current ID in a cookie to go back to the correct record
            CCookie.Set("currID", sResult);

            base.saveRecord();
        }
        /// <summary>
        /// Locks one hours field by status: in estimate status the adjustment is disabled and
        /// shown, otherwise the estimated hours are. The shown value is parsed as US English and
        /// printed with "F", two decimals in the current culture, so ADJHOURS "7.5" shows as "7.50"
        /// under en-US.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            // Overriding the disabling of fields (estimate & actual)
            if (m_sProjectStatus == CONSTANTS.PROJECT_STATUS_ESTIMATE)
            {
                txtProjectBudgetAdjustment.Enabled = false;
                txtProjectBudgetAdjustment.Text = Double.Parse(m_dtProjectBudget.Rows[0]["ADJHOURS"].ToString(), CONSTANTS.CULTURE_US_ENGLISH).ToString("F"); ;
            }
            else
            {
                // enable adjustment
                txtProjectBudgetEstimatedHours.Enabled = false;
                txtProjectBudgetEstimatedHours.Text = Double.Parse(m_dtProjectBudget.Rows[0]["HOURS"].ToString(), CONSTANTS.CULTURE_US_ENGLISH).ToString("F");
            }
            
            // If this is the first load then save the table to the session
            if (!IsPostBack)
            {
                // On first load only, each available-rate table is stored in session under its own
                // name, or null when the data set lacks it, which replaces whatever an earlier
                // page left under that key.
                if (m_dsCDataSet.Tables["AVAILABLEOTCOST"] != null)
                {
                    Session["AVAILABLEOTCOST"] = m_dsCDataSet.Tables["AVAILABLEOTCOST"];
                }
                else
                {
                    Session["AVAILABLEOTCOST"] = null;
                }

                if (m_dsCDataSet.Tables["AVAILABLEOTRATE"] != null)
                {
                    Session["AVAILABLEOTRATE"] = m_dsCDataSet.Tables["AVAILABLEOTRATE"];

                }
                else
                {
                    Session["AVAILABLEOTRATE"] = null;
                }
            }

            // Both list boxes are rebound on every request, after OnInit has handled any remove
            // postback, so they show the tables as they stand at render time.
            BuildOvertimeRatesListBox(cboProjectBudgetClientOvertimeRates);
            BuildOvertimeRatesListBox(cboProjectBudgetOvertimeRates);

            // Defaults come from the row's START and FINISH values, converted with
            // Convert.ToDateTime in the current culture.
            dtpProjectBudgetStartDate.DEFAULTDATE = Convert.ToDateTime(m_dtProjectBudget.Rows[0]["START"].ToString());
            dtpProjectBudgetEndDate.DEFAULTDATE = Convert.ToDateTime(m_dtProjectBudget.Rows[0]["FINISH"].ToString());
            base.OnPreRender(e);
        }

        /// <summary>
        /// Binds a list box to an assigned overtime table chosen by control ID: the client list
        /// shows OTRATE and any other list shows OTCOST, with ID as value and NAME as text. A table
        /// with rows is bound through its default view sorted by NAME; an empty one is bound
        /// directly with no sort set, which matters for the column-less tables changeRecord can
        /// add, since a DataView sort naming a missing column throws.
        /// </summary>
        private void BuildOvertimeRatesListBox(CListBox cboListBox)
        {
            cboListBox.Width = 154;
            if (cboListBox.ID == "cboProjectBudgetClientOvertimeRates")
            {
                CDataTable dtTempdataTable = m_dsCDataSet.Tables["OTRATE"];
                if (dtTempdataTable.Rows.Count > 0)
                {
                    dtTempdataTable.DefaultView.Sort = "NAME ASC";
                    cboListBox.DataSource = dtTempdataTable.DefaultView;
                }
                else
                {
                    cboListBox.DataSource = dtTempdataTable;
                }
            }
            else
            {
                CDataTable dtTempdataTable = m_dsCDataSet.Tables["OTCOST"];
                if (dtTempdataTable.Rows.Count > 0)
                {    
                    dtTempdataTable.DefaultView.Sort = "NAME ASC";
                    cboListBox.DataSource = dtTempdataTable.DefaultView;
                }
                else
                {
                    cboListBox.DataSource = dtTempdataTable;
                }
            }
            
            cboListBox.DataValueField = "ID";
            cboListBox.DataTextField = "NAME";
            cboListBox.DataBind();
        }

        /// <summary>
        /// Runs the base record change first, then checks the billable box when TRABILLABLE equals
        /// DB_TRUE. Empty, column-less OTRATE and OTCOST tables are added when missing, so
        /// BuildOvertimeRatesListBox and saveRecord find a table under each name.
        /// </summary>
        protected override void changeRecord()
        {
            base.changeRecord();
                     
            chkProjectBudgetsTimeBillable.Checked = (string)m_dsCDataSet.Tables["ASSIGNMENT"].Rows[0]["TRABILLABLE"] == Privotia.Shared.CONSTANTS.DB_TRUE;

            // adding overtime rates
            if (!m_dsCDataSet.Tables.Contains("OTRATE"))
            {
                CDataTable dtOTRate = new CDataTable();
                m_dsCDataSet.Tables.Add(dtOTRate, "OTRATE");
            }

            // adding overtime costs
            if (!m_dsCDataSet.Tables.Contains("OTCOST"))
            {
                CDataTable dtOTCost = new CDataTable();
                m_dsCDataSet.Tables.Add(dtOTCost, "OTCOST");
            }
        }

        /// <summary>
        /// The event target is read from the raw form before base initialisation; remove buttons
        /// arrive as postbacks naming the button in __EVENTTARGET, and that name selects the branch
        /// at the end.
        /// </summary>
        override protected void OnInit(EventArgs e)
		{
            string target = Request.Form["__EVENTTARGET"];
            string ids = string.Empty;

            InitializeComponent();
            base.OnInit(e);

            m_dtProjectBudget = m_dsCDataSet.Tables["ASSIGNMENT"];
            DataRow dr = m_dtProjectBudget.Rows[0];
            m_sProjectID = dr["PROJECT"].ToString();

            // Get project status
            CStringBuilderSQL sbSqlProject = new CStringBuilderSQL();
            sbSqlProject.Append("SELECT STATUS FROM PROJECT WHERE ID=",m_sProjectID);

           string projectStatus = CDataWrapper.ExecuteQuery(sbSqlProject.ToString(),m_objSessionToken);
			CNorleraXmlTextReader projectReader = new CNorleraXmlTextReader(projectStatus);
			projectReader.WhitespaceHandling = WhitespaceHandling.None;
			// The query reply is XML; the loop keeps the STATUS of the last RESULT element that
			// has attributes.
			while(projectReader.Read()) 
			{
				if(projectReader.Name == "RESULT")
				{
					if (projectReader.HasAttributes) 
					{
                        m_sProjectStatus = projectReader.GetAttribute("STATUS");
					}
				}
			}
            // only fill in the summary section if the page is initially loaded
            if (!IsPostBack)
            {
                // Summary literals are filled only on first load; on postbacks they keep their
                // text through view state, so the server call is not repeated.
                GetSummaryInfo();                
            }

            // if we are doing a temp save
            if (target == "cmdProjectBudgetRemoveClientOT") // remove client OT Rates
            {           
                // removing overtime rates
                ids = Request.Form["cboProjectBudgetClientOvertimeRates"];
                // A multi-select list box posts its selected values as one comma-joined field, so
                // "4,9" becomes {"4","9"}; with nothing selected the field is absent and nothing
                // is removed.
                if (ids != null)
                {
                    string[] arrIDs = ids.Split(',');
                    if (arrIDs.Length > 0)
                    {
                        CHelpers.AddRemoveOverTimeRate("OTRATE", "AVAILABLEOTRATE", arrIDs);
                    }
                }
            }

            // Same handling for the cost list, paired with OTCOST and AVAILABLEOTCOST; since the
            // target names one button, at most one of the two branches runs per request.
            if (target == "cmdProjectBudgetRemoveOTRates")  // remove cost OT Rates
            {                
                // removing overtime costs
                ids = Request.Form["cboProjectBudgetOvertimeRates"];
                if (ids != null)
                {
                    string[] arrIDs = ids.Split(',');
                    if (arrIDs.Length > 0)
                    {
                        CHelpers.AddRemoveOverTimeRate("OTCOST", "AVAILABLEOTCOST", arrIDs);
                    }
                }
            }            
       }
        #region Web Form Designer generated code
        /// <summary>
        /// Sets the page ID and hooks Page_Load; OnInit calls it before base.OnInit.
        /// </summary>
        private void InitializeComponent()
        {    
            this.ID = "frm_project_budgets";
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
        /// <summary>
        /// Sends the row's PROJECT, TASK and EMPLOYEE IDs as attributes of one
        /// AssignmentGetSummaryInfo element and fills the ETC, actual-hours and actual-cost
        /// literals from each ASSIGNMENTSUMMARY element with attributes in the reply; if no such
        /// element comes back, the literals are left unchanged.
        /// </summary>
        private void GetSummaryInfo()
        {
            // get employee, project, task
            DataTable dtAssignment = m_dsCDataSet.Tables["ASSIGNMENT"];
            DataRow drAssignment = dtAssignment.Rows[0];
            string projectID = drAssignment["PROJECT"].ToString();
            string employeeID = drAssignment["EMPLOYEE"].ToString();
            string taskID = drAssignment["TASK"].ToString();
            string etc = drAssignment["ETC"].ToString();

            CStringBuilderXML sqlAssignmentGetSummaryInfo = new CStringBuilderXML(false);
            sqlAssignmentGetSummaryInfo.Append("<AssignmentGetSummaryInfo:ASSIGNMENTGETSUMMARYINFO xmlns:AssignmentGetSummaryInfo=\"http://www.privotia.com/schemas/assignmentgetsummaryinfo.xsd\"");
            sqlAssignmentGetSummaryInfo.Append(" PROJECT=\"");
            sqlAssignmentGetSummaryInfo.Append(projectID);
            sqlAssignmentGetSummaryInfo.Append("\"");
            sqlAssignmentGetSummaryInfo.Append(" TASK=\"");
            sqlAssignmentGetSummaryInfo.Append(taskID);
            sqlAssignmentGetSummaryInfo.Append("\"");
            sqlAssignmentGetSummaryInfo.Append(" EMPLOYEE=\"");
            sqlAssignmentGetSummaryInfo.Append(employeeID);
            sqlAssignmentGetSummaryInfo.Append("\"/>");

            string summaryInfo = CDataWrapper.ExecuteMethod("AssignmentGetSummaryInfo", sqlAssignmentGetSummaryInfo.ToString(), m_objSessionToken);
            CNorleraXmlTextReader summaryReader = new CNorleraXmlTextReader(summaryInfo);
            summaryReader.WhitespaceHandling = WhitespaceHandling.None;
            while (summaryReader.Read())
            {
                if (summaryReader.Name == "ASSIGNMENTSUMMARY")
                {
                    if (summaryReader.HasAttributes)
                    {
                        // ETC comes from the assignment row, not the reply: "-1" shows the
                        // not-available text, "0" the complete text, and any other value is parsed
                        // as US English and shown with two decimals, e.g. "12.5" as "12.50" under
                        // en-US.
                        if (etc == "-1")
                            litProjectBudgetsETC.Text = CResource.GetString("IDS_ETC_NA");                            
                        else if (etc == "0")
                            litProjectBudgetsETC.Text = CResource.GetString("IDS_ETC_COMPLETE");
                        else
                            litProjectBudgetsETC.Text = Double.Parse(etc, CONSTANTS.CULTURE_US_ENGLISH).ToString("F"); ;
                        // Hours are read with GetAttDouble and printed with "F"; the two costs
                        // pass the raw attribute strings to CConvert.ToRegionalCurrency.
                        litProjectBudgetsBudgetActualHours.Text = summaryReader.GetAttDouble("ACTUALHOURS").ToString("F");
                        litProjectBudgetsActualCompanyCost.Text = CConvert.ToRegionalCurrency(summaryReader.GetAttribute("ACTUALCOMPANYCOST"));
                        litProjectBudgetsActualClientCost.Text = CConvert.ToRegionalCurrency(summaryReader.GetAttribute("ACTUALCLIENTCOST"));
                    }
                }
            }
        }
        /// <summary>
        /// Returns one element per table, in array order, tagged with the table's name and wrapping
        /// CHelpers.BuildIDsXML output for its IDs. IDs come from the first column only when it is
        /// named ID, skipping DBNull values; a table with no rows or no ID column still yields its
        /// tags around the fragment built from an empty list. For example, OTRATE rows with IDs 3
        /// and 7 followed by an empty OTCOST give an OTRATE element wrapping the fragment for "3"
        /// and "7", then an OTCOST element wrapping the fragment for no IDs.
        /// </summary>
        public string BuildOTRateCostXML(CDataTable[] dtTempTables)
        {
            CStringBuilderXML resultXML = new CStringBuilderXML(false);

            for (int i = 0; i < dtTempTables.Length; ++i)
            {
                ArrayList refIDs = new ArrayList();
                CDataTable extReferenceList = new CDataTable();
                
                extReferenceList = dtTempTables[i];
                resultXML.AppendStartTag(extReferenceList.TableName);
                for (int j = 0; j < extReferenceList.Rows.Count; ++j)
                {
                    DataRow dr = extReferenceList.Rows[j];
                    if ((dr[0] != System.DBNull.Value) && (extReferenceList.Columns[0].ColumnName == "ID"))
                    {
                        refIDs.Add(dr[0].ToString());
                    }
                }

                resultXML.Append(CHelpers.BuildIDsXML(refIDs));

                resultXML.AppendEndTag(extReferenceList.TableName);
            }
            return resultXML.ToString();
        }

    }
}
