/*
 * Edits one project record held in row 0 of the PROJECT table of the inherited dataset, with
 * CUSTOMFIELDS saved alongside it. OnInit sets the list SQL for the client, leader and group
 * combos before the base initialization runs. On the first request, Load handlers add fixed items
 * to the leader, status and billing combos and select the bound value. changeRecord copies the
 * stored flag strings into checkboxes, and OnPreRender sets the date defaults and a script that
 * disables the restrict-entry box. tempSave copies the raw posted form back into the row;
 * saveRecord sends both tables as XML to ProjectSave and stores the returned ID.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using webservicesUI.classes;
using Privotia.Shared;
using webservicesUI.controls;


namespace webservicesUI
{
    /// <summary>
    /// Project edit form built on CForm, which supplies the dataset, session token and security
    /// object used below.
    /// </summary>
    public class frm_project : CForm
    {
		
        #region sBuilder CONTROLS

		/// <summary>
		/// The plain CheckBox fields below are filled from the row in changeRecord and read back
		/// from the raw form post in tempSave.
		/// </summary>
		protected webservicesUI.controls.CLabel lblProjectClient;
		protected webservicesUI.controls.CLabel lblProjectName;
		protected webservicesUI.controls.CLabel lblProjectLeader;
		protected webservicesUI.controls.CLabel lblProjectStatus;
		protected webservicesUI.controls.CLabel lblProjectGroup;
		protected webservicesUI.controls.CDropDownList cboProjectClient;
		protected webservicesUI.controls.CTextBox txtProjectName;
		protected webservicesUI.controls.CDropDownList cboProjectLeader;
		protected webservicesUI.controls.CDropDownList cboProjectStatus;
		protected webservicesUI.controls.CDropDownList cboProjectGroup;
		protected webservicesUI.controls.CDropDownList cboProjectBillingBy;
		protected webservicesUI.controls.CLabel lblProjectStart;
		protected webservicesUI.controls.CDatePicker dtpProjectStart;
		protected webservicesUI.controls.CLabel lblProjectEnd;
		protected webservicesUI.controls.CDatePicker dtpProjectEnd;
		protected webservicesUI.controls.CLabel lblProjectFixedCost;
		protected webservicesUI.controls.CTextBox txtProjectFixedCost;
		protected webservicesUI.controls.CLabel lblProjectDescription;
		protected webservicesUI.controls.CTextBox txtProjectDescription;
		protected webservicesUI.controls.CLabel lblProjectHide;
		protected webservicesUI.controls.CLabel lblProjectArchive;
		protected webservicesUI.controls.CLabel lblProjectLink;
		protected webservicesUI.controls.CLabel lblProjectLinkPath;
		protected webservicesUI.controls.CLabel lblProjectHideTasks;
		/// <summary>
		/// Controls whether the restrict-entry checkbox is loaded from the row and enabled in the
		/// browser.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox chkProjectHideTask;
		protected webservicesUI.controls.CLabel lblProjectRestrictEntry;
		protected System.Web.UI.WebControls.CheckBox chkProjectRestrictEntry;
		protected System.Web.UI.WebControls.CheckBox chkProjectHide;
		protected System.Web.UI.WebControls.CheckBox chkProjectArchive;
		protected webservicesUI.controls.CLabel lblProjectTaskAssignments;
		protected webservicesUI.controls.CCustomFields ctrlCustomFields;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected webservicesUI.controls.CLabel lblProjectHideInfo;
		protected webservicesUI.controls.CLabel lblProjectPreventEntriesInfo;
		protected webservicesUI.controls.CLabel CLabel1;
		protected webservicesUI.controls.CLabel CLabel2;
		protected webservicesUI.controls.CLabel lblProjectBillableOptions;
		protected webservicesUI.controls.CLabel lblProjectChargeTimeEntry;
		protected System.Web.UI.WebControls.CheckBox chkProjectChargeTimeEntry;
		protected webservicesUI.controls.CLabel lblProjectChargeExpense;
		protected System.Web.UI.WebControls.CheckBox chkProjectChargeExpense;
		protected webservicesUI.controls.CLabel lblProjectBillingBy;
		#endregion
		
		#region WEB FORM DESIGNER GENERATED CODE

        /// <summary>
        /// Wired to Page.Load in InitializeComponent but does nothing.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Adds no tables; the page works only with the PROJECT and CUSTOMFIELDS tables.
        /// </summary>
        protected override void CreateAdditionalDatasetTables()
        {
        }

        protected override void OnPreRender(EventArgs eArgs)
        {
            // The script disables the box by its element id, so the rendered id must stay
            // 'chkProjectRestrictEntry'. A disabled input is not posted, so tempSave then finds no
            // value and stores DB_FALSE for RESENTRY.
            if (!chkProjectHideTask.Checked)
            {
                this.RegisterStartupScript("DisablePreventEntry", "<script language=\"javascript\">document.getElementById('chkProjectRestrictEntry').disabled=true;</script>");
            }

            CDataTable dtAllRows = (CDataTable)m_dsCDataSet.Tables["PROJECT"];

            // Precondition: row 0 exists and START and END hold text that Convert.ToDateTime can
            // parse, since each value is turned into a string and parsed back.
            dtpProjectStart.DEFAULTDATE = Convert.ToDateTime(dtAllRows.Rows[0]["START"].ToString());
            dtpProjectEnd.DEFAULTDATE = Convert.ToDateTime(dtAllRows.Rows[0]["END"].ToString());

            // Called last so the script and date defaults are in place before the base pre-render
            // runs.
            base.OnPreRender(eArgs);
            
        }

        protected override void changeRecord()
        {
            // Base runs first; the flag reads below then work on row 0 of PROJECT.
            base.changeRecord();

            CDataTable dtAllRows = (CDataTable)m_dsCDataSet.Tables["PROJECT"];
            DataRow drProject = dtAllRows.Rows[0];

            // Flags are stored as strings and match only when equal to DB_TRUE; any other value
            // leaves the box unchecked. The cast requires a string, not DBNull.
            chkProjectHide.Checked = (string)drProject["HIDE"] == CONSTANTS.DB_TRUE;
            chkProjectArchive.Checked = (string)drProject["ARCHIVE"] == CONSTANTS.DB_TRUE;

            chkProjectHideTask.Checked = (string)drProject["ACTASSONLY"] == CONSTANTS.DB_TRUE;

            chkProjectChargeTimeEntry.Checked = (string)drProject["TRABILLABLE"] == CONSTANTS.DB_TRUE;
            chkProjectChargeExpense.Checked = (string)drProject["EXPBILLABLE"] == CONSTANTS.DB_TRUE;

            // RESENTRY is loaded only when ACTASSONLY is set; otherwise the box keeps its current
            // state and the client script disables it.
            if (chkProjectHideTask.Checked)
            {
                chkProjectRestrictEntry.Checked = (string)drProject["RESENTRY"] == CONSTANTS.DB_TRUE;
            }

            lblProjectLinkPath.Text = drProject["LINKPATH"].ToString();

            // A disabled select is not posted, which is why tempSave keeps the stored LEADER when
            // the form has no leader value.
            if (m_esCurrentSecurity.HasLimitedAccess(TRACKIT_ID.PROJECT_LEADER))
            {
                cboProjectLeader.Enabled = false;
            }
        }

		#region CODE TO SAVE MODS - CALLED BY APPLICATION ON SAVE

		#region COMMON CODE - NO MODS NECESSARY

        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();

            #region COMBO BOX SQL INITIALIZATION
            // Set before base.OnInit so each combo carries its query when the base initialization
            // runs.
            cboProjectClient.m_sSQL = "SELECT ID, NAME FROM CLIENT ORDER BY NAME";
            // Leader list shows trimmed "Last, First" names and includes only employees with ID of
            // 100 or more.
            cboProjectLeader.m_sSQL = "SELECT ID, RTRIM([LAST]) + ', ' + RTRIM([FIRST]) AS NAME FROM EMPLOYEE WHERE ID >= 100 ORDER BY [LAST],[FIRST]";
            cboProjectGroup.m_sSQL = WSCONSTANTS.SQL_LIST_PROJECT_GROUP;
            #endregion//COMBO BOX SQL INITIALIZATION

            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboProjectLeader.Load += new System.EventHandler(this.cboProjectLeader_Load);
            this.cboProjectStatus.Load += new System.EventHandler(this.cboProjectStatus_Load);
            this.cboProjectBillingBy.Load += new System.EventHandler(this.cboProjectBillingBy_Load);
            this.ID = "frm_project";
            this.Load += new System.EventHandler(this.Page_Load);
        }

        /// <summary>
        /// The purpose of the temp save button is to make a temporary save
        /// and then open another window so a user can come back to the
        /// page they were currently working on.
        /// CONCRETE CLASSES MUST IMPLEMENT THIS FUNCTION
        /// </summary>
        /// <returns>success</returns>
        protected override bool tempSave()
        {
            //MAKE CALL TO SAVE CUSTOM FIELDS IN THE USER CONTROL//
            CustomFieldsSave();

            // Values come from Request.Form instead of the control properties, as the existing
            // comment explains, so each key must match a control's posted name.
            CDataTable dtAllRows = (CDataTable)m_dsCDataSet.Tables["PROJECT"];
            DataRow drProject = dtAllRows.Rows[0];

            NameValueCollection nvcFormItems = Request.Form;

            //can't use the PostBackValue because the combo box is being built
            //manually and the name/value pair is different
            drProject["CLIENT"] = nvcFormItems["cboProjectClient"];
            drProject["NAME"] = nvcFormItems["txtProjectName"];

            // Null when the leader combo was disabled for limited access; the stored leader is
            // then left unchanged.
            if (nvcFormItems["cboProjectLeader"] != null)
                drProject["LEADER"] = nvcFormItems["cboProjectLeader"];

            drProject["STATUS"] = nvcFormItems["cboProjectStatus"];
            drProject["GROUP"] = nvcFormItems["cboProjectGroup"];
            drProject["BILL"] = nvcFormItems["cboProjectBillingBy"];
            drProject["COST"] = CValidate.ConvertDouble("Fixed Cost",nvcFormItems["txtProjectFixedCost"]);
            // Dates are read from the date picker TEXT property, not from the form collection.
            drProject["START"] = CValidate.ConvertDate("Start Date",dtpProjectStart.TEXT);
            drProject["END"] = CValidate.ConvertDate("End Date",dtpProjectEnd.TEXT);
            drProject["DESC"] = nvcFormItems["txtProjectDescription"];
            // A checked HTML checkbox with no value attribute posts "on", and an unchecked one
            // posts nothing, so a missing key becomes DB_FALSE.
            drProject["ARCHIVE"] = nvcFormItems["chkProjectArchive"] == "on" ? CONSTANTS.DB_TRUE : CONSTANTS.DB_FALSE;
            drProject["HIDE"] = nvcFormItems["chkProjectHide"] == "on" ? CONSTANTS.DB_TRUE : CONSTANTS.DB_FALSE;
            drProject["ACTASSONLY"] = nvcFormItems["chkProjectHideTask"] == "on" ? CONSTANTS.DB_TRUE : CONSTANTS.DB_FALSE;
            drProject["RESENTRY"] = nvcFormItems["chkProjectRestrictEntry"] == "on" ? CONSTANTS.DB_TRUE : CONSTANTS.DB_FALSE;
            drProject["TRABILLABLE"] = nvcFormItems["chkProjectChargeTimeEntry"] == "on" ? CONSTANTS.DB_TRUE : CONSTANTS.DB_FALSE;
            drProject["EXPBILLABLE"] = nvcFormItems["chkProjectChargeExpense"] == "on" ? CONSTANTS.DB_TRUE : CONSTANTS.DB_FALSE;

            // The base save runs after the row is updated; this method returns true whether or not
            // anything failed quietly.
            base.tempSave();
            return true;
        }

        /// <summary>
        /// This function is overrideable to provide the ablilty to save
        /// the data in a diffeent format.
        /// CONCRETE CLASSES MUST IMPLEMENT THIS FUNCTION
        /// </summary>
        public override void saveRecord()
        {

            CDataTable[] dtaTables = new CDataTable[]{m_dsCDataSet.Tables["CUSTOMFIELDS"]};
            // Only CUSTOMFIELDS is sent as a child table. ProjectSave returns the record ID, which
            // is written to row 0 so a new record carries its ID from then on.
            string sProjectXML = CXMLHelpers.BuildSaveXML(m_dsCDataSet.Tables["PROJECT"], dtaTables, "Project:PROJECTS xmlns:Project=\"http://www.vendor.example/schemas/project.xsd\"", "Project:PROJECTS");

            //exec the method and get back the new id
			string sID = CDataWrapper.ExecuteSaveMethod("ProjectSave", sProjectXML, m_objSessionToken);

			//set the ID
			m_dsCDataSet.Tables["PROJECT"].Rows[0]["ID"] = sID;

			//set cookies so the new values show up where they are supposed to
			CCookie.Set("currID", sID);
			// These cookies pass the current ID and a grid reload request to whatever reads them.
			CCookie.Set("ReloadGrid", "true");

			// Runs after the ID and cookies are set.
			base.saveRecord();
        }
        #endregion//COMMON CODE - NO MODS NECESSARY
        #region FORM SPECIFIC CODE
        #region COMBO BOX POPULATION

	    private void cboProjectLeader_Load(object sender, System.EventArgs e)
	    {
			// Inserted only when the page is not a postback, so the item is not added again. The
			// value "0" is formatted with US English culture.
			if (!this.IsPostBack)
			{
				// add None item
				cboProjectLeader.Items.Insert(0, new ListItem("[None]", 0L.ToString(CONSTANTS.CULTURE_US_ENGLISH)));
			}
	    }

		private void cboProjectStatus_Load(object sender, System.EventArgs e)
		{
			if (!this.IsPostBack)
			{
                // Six fixed statuses go in at indexes 0 to 5, ahead of any items already in the
                // list. Their text comes from custom terminology and their value from a constant.
                ListItemCollection liProjectStatus = cboProjectStatus.Items;

                // add Estimate item
                liProjectStatus.Insert(0, new ListItem(
                    CCustomTerminology.GetTerminology(CONSTANTS.CT_TAG_PROJECT_STATUS_ESTIMATE),
                    CONSTANTS.PROJECT_STATUS_ESTIMATE));

                // add Quotation item
                liProjectStatus.Insert(1, new ListItem(
                    CCustomTerminology.GetTerminology(CONSTANTS.CT_TAG_PROJECT_STATUS_QUOTATION),
                    CONSTANTS.PROJECT_STATUS_QUOTATION));

                // add Active item
                liProjectStatus.Insert(2, new ListItem(
                    CCustomTerminology.GetTerminology(CONSTANTS.CT_TAG_PROJECT_STATUS_ACTIVE),
                    CONSTANTS.PROJECT_STATUS_ACTIVE));

                // add Rejected item
                liProjectStatus.Insert(3, new ListItem(
                    CCustomTerminology.GetTerminology(CONSTANTS.CT_TAG_PROJECT_STATUS_REJECTED),
                    CONSTANTS.PROJECT_STATUS_REJECTED));

                // add Terminated item
                liProjectStatus.Insert(4, new ListItem(
                    CCustomTerminology.GetTerminology(CONSTANTS.CT_TAG_PROJECT_STATUS_TERMINATED),
                    CONSTANTS.PROJECT_STATUS_TERMINATED));

                // add Finished item
                liProjectStatus.Insert(5, new ListItem(
                    CCustomTerminology.GetTerminology(CONSTANTS.CT_TAG_PROJECT_STATUS_FINISHED),
                    CONSTANTS.PROJECT_STATUS_FINISHED));

                string sBoundValue = cboProjectStatus.GetBoundData();
				// If no item has the bound value, FindByValue returns null, IndexOf gives -1, and
				// the selection is cleared.
				cboProjectStatus.SelectedIndex = cboProjectStatus.Items.IndexOf(cboProjectStatus.Items.FindByValue(sBoundValue));
			}
		}
		private void cboProjectBillingBy_Load(object sender, System.EventArgs e)
		{
			// Read on every request, because the visibility rule below needs it on postbacks too.
			string strBillingBy = cboProjectBillingBy.GetBoundData();
            if (!this.IsPostBack)
            {
                ListItemCollection itemCollection = cboProjectBillingBy.Items;

                itemCollection.Insert(0, new ListItem(
                    CCustomTerminology.GetTerminology(CONSTANTS.CT_TAG_PROJECT_BILLING_ESTIMATED_HOURS),
                    CONSTANTS.PROJECT_BILLING_ESTIMATED_HOURS));

                itemCollection.Insert(1, new ListItem(
                    CCustomTerminology.GetTerminology(CONSTANTS.CT_TAG_PROJECT_BILLING_ACTUAL_HOURS),
                    CONSTANTS.PROJECT_BILLING_ACTUAL_HOURS));

                itemCollection.Insert(2, new ListItem(
                    CCustomTerminology.GetTerminology(CONSTANTS.CT_TAG_PROJECT_BILLING_FIXED_COST),
                    CONSTANTS.PROJECT_BILLING_FIXED_COST));
                
				// Same rule as the status combo: an unmatched bound value leaves nothing selected.
				cboProjectBillingBy.SelectedIndex = cboProjectBillingBy.Items.IndexOf(cboProjectBillingBy.Items.FindByValue(strBillingBy));
			}
            // Uses the bound value, not the posted selection. If the value equals
            // PROJECT_BILLING_FIXED_COST, the result is "visible"; any other value gives "hidden".
            // CSS visibility keeps the hidden controls in the layout and in the form post.
            string visibility = strBillingBy == CONSTANTS.PROJECT_BILLING_FIXED_COST ? "visible" : "hidden";
			lblProjectFixedCost.Style.Add("visibility", visibility);
			txtProjectFixedCost.Style.Add("visibility", visibility);
		}
        #endregion//COMBO BOX POPULATION
        #endregion//FORM SPECIFIC CODE
        #endregion//CODE TO SAVE MODS - CALLED BY APPLICATION ON SAVE
        #endregion//WEB FORM DESIGNER GENERATED CODE
		
    }
}
