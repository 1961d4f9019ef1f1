/*
 * Edits one actual expense record held in the first row of the dataset table "ACTEXP". On the
 * first request, OnInit sets the SQL for the project, group and employee dropdowns and writes the
 * current culture's currency format into hidden fields for client script. Page_Load then fills the
 * date and the two checkboxes from the row. On postback, tempSave copies the posted form values
 * back into the row. saveRecord then sends ACTEXP with the CUSTOMFIELDS table as XML to
 * "ActualExpenseSave" and stores the returned ID. Session["CUSTOMFIELDID"] carries the selected
 * group between requests so custom fields follow group changes.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Privotia.Shared;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using webservicesUI.classes;
using webservicesUI.controls;

namespace webservicesUI
{
    public class frm_actual_expenses : CForm
    {
        protected CLabel lblActualExpenseDate, lblActualExpenseEmployee, lblActualExpensePurchaseOrder, lblActualExpenseReferenceNumber,
        lblActualExpenseAmount, lblActualExpenseReimbursement, lblActualExpenseChargeto, lblActualExpenseMarkup, lblActualExpenseFixedAmount,
        lblActualExpenseVAT1, lblActualExpenseVAT2, lblActualExpenseCostText, lblActualExpenseExpenseCat, lblActualExpenseCost, lblActualExpenseDescription;
        protected CTextBox txtActualExpenseDESC, txtActualExpenseDATE, txtActualExpensePURORD, txtActualExpenseINVNUM, txtActualExpenseAMOUNT,
            txtActualExpenseMARKUP, txtActualExpenseFIXED, txtActualExpenseTAX1, txtActualExpenseTAX2;
        protected CDropDownList ddlActualExpensePROJECT, ddlActualExpenseGROUP, ddlActualExpenseEMPLOYEE;
        protected CCustomFields ctrlCustomFields;
        protected CDatePicker dtpActualExpenseExpenseDate;
        protected CLabel lblActualExpenseProject;
        protected System.Web.UI.WebControls.CheckBox chkRequestReimbursment, chkChargeToClient;
        /// <summary>
        /// Points at the ACTEXP table; Page_Load and tempSave both reassign it before use, so it
        /// holds no state across requests.
        /// </summary>
        public CDataTable dtTempData;

        protected HtmlInputHidden hdnActualExpenseCurrencyDecimals;
        protected bool m_bHidden = false;
        protected HtmlInputHidden hdnActualExpenseCurrencySeperator;
        /// <summary>
        /// Filled from the current culture only on the first request, so it stays null on
        /// postbacks.
        /// </summary>
        protected string m_sCurrencySymbol;
        protected HtmlInputHidden hdnActualExpenseCurrencyThousandSeperator;
        protected HtmlInputHidden hdnActualExpenseCurrencyNegative;
        
        /// <summary>
        /// Gets the data from the session and fills the columns
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Runs only on the first request; on postbacks the controls keep their posted values
            // instead of being reset from the row.
            if (!this.IsPostBack)
            {

                this.dtTempData = this.m_dsCDataSet.Tables["ACTEXP"];

                if (this.dtTempData != null)
                {
                    // The form edits a single record, so ACTEXP must hold at least one row or this
                    // indexer throws.
                    DataRow dtrTemp = this.dtTempData.Rows[0];

                    // Setting Defaults for new Actual Expenses.

                    if (CCookie.Get("action") == "newRecord")
                    {
                        // A new record (action cookie "newRecord") defaults to the current date
                        // and time rather than the row's date.
                        this.dtpActualExpenseExpenseDate.DEFAULTDATE = System.DateTime.Now;
                    }
                    else
                    {
                        // The DATE column is parsed with Convert.ToDateTime, which uses the
                        // current culture.
                        this.dtpActualExpenseExpenseDate.DEFAULTDATE = Convert.ToDateTime(dtrTemp["DATE"].ToString());
                    }

                    // Any stored value other than CONSTANTS.DB_FALSE checks the box; REQREI below
                    // follows the same rule.
                    if (dtrTemp["BILLABLE"].ToString() == CONSTANTS.DB_FALSE)
                    {
                        chkChargeToClient.Checked = false;
                    }
                    else
                    {
                        chkChargeToClient.Checked = true;
                    }
                    if (dtrTemp["REQREI"].ToString() == CONSTANTS.DB_FALSE)
                        chkRequestReimbursment.Checked = false;
                    else
                        chkRequestReimbursment.Checked = true;
                }
            }
        }

        protected override void CreateAdditionalDatasetTables() { }

        /// <summary>
        /// Saves the record.
        /// </summary>
        public override void saveRecord()
        {
            // The custom field values are saved in the same XML request as the expense row.
            CDataTable[] dtFields = { this.m_dsCDataSet.Tables["CUSTOMFIELDS"] };
            string xmlsource = CXMLHelpers.BuildSaveXML(this.m_dsCDataSet.Tables["ACTEXP"], dtFields, "ActExp:ACTEXPS xmlns:ActExp=\"http://www.vendor.example/schemas/actualexpense.xsd\"", "ActExp:ACTEXPS");
            string input;

            input = CDataWrapper.ExecuteSaveMethod("ActualExpenseSave", xmlsource, this.m_objSessionToken);

            // The returned ID is kept in three places, the form, the row and the currID cookie, so
            // later requests address the saved record instead of a new one.
            this.m_sCurrentID = input;
            this.m_dsCDataSet.Tables["ACTEXP"].Rows[0]["ID"] = input;
            CCookie.Set("currID", input);

            // Called last, after the new ID is in place.
            base.saveRecord();
        }
        protected override bool tempSave()
        {
            this.dtTempData = this.m_dsCDataSet.Tables["ACTEXP"];

            DataRow dtrTemp = dtTempData.Rows[0];

            // Dropdown values are read straight from Request.Form by control name, so they reflect
            // the posted choice regardless of when control events fire.
            dtrTemp["PROJECT"] = Request.Form["ddlActualExpensePROJECT"];
            dtrTemp["EMPLOYEE"] = Request.Form["ddlActualExpenseEMPLOYEE"];
            dtrTemp["GROUP"] = Request.Form["ddlActualExpenseGROUP"];
            dtrTemp["DATE"] = CValidate.ConvertDate("Date", dtpActualExpenseExpenseDate.TEXT);

            dtrTemp["PURORD"] = Request.Form["txtActualExpensePURORD"];
            dtrTemp["INVNUM"] = Request.Form["txtActualExpenseINVNUM"];

            dtrTemp["AMOUNT"] = CValidate.ConvertDouble("Amount", Request.Form["txtActualExpenseAMOUNT"]);

            // A null value means the key was absent from the post; an empty posted string still
            // goes through ConvertDouble.
            if (Request.Form["txtActualExpenseMARKUP"] == null)
            {//If no markup enter, assume non-billable expense.
                dtrTemp["MARKUP"] = CValidate.ConvertDouble("Markup", "-100.00");
            }
            else
            {
                dtrTemp["MARKUP"] = CValidate.ConvertDouble("Markup", Request.Form["txtActualExpenseMARKUP"]);
            }
            // As with markup, an absent FIXED field becomes 0.00 instead of failing conversion.
            if (Request.Form["txtActualExpenseFIXED"] == null)
            {
                dtrTemp["FIXED"] = CValidate.ConvertDouble("Fixed", "0.00");
            }
            else
            {
                dtrTemp["FIXED"] = CValidate.ConvertDouble("Fixed", Request.Form["txtActualExpenseFIXED"]);
            }

            // The tax field labels come from custom terminology, so they match the names shown to
            // the user.
            dtrTemp["TAX1"] = CValidate.ConvertDouble(CCustomTerminology.GetTerminology("<VAT1>"), Request.Form["txtActualExpenseTAX1"]);
            dtrTemp["TAX2"] = CValidate.ConvertDouble(CCustomTerminology.GetTerminology("<VAT2>"), Request.Form["txtActualExpenseTAX2"]);
            dtrTemp["DESC"] = Request.Form["txtActualExpenseDESC"];

            // A browser posts "on" for a checked checkbox and omits it when unchecked, so absence
            // means false.
            if (Request.Form["chkRequestReimbursment"] == "on" )
                dtrTemp["REQREI"] = CONSTANTS.DB_TRUE;
            else
                dtrTemp["REQREI"] = CONSTANTS.DB_FALSE;

            if (Request.Form["chkChargeToClient"] == "on" )
                dtrTemp["BILLABLE"] = CONSTANTS.DB_TRUE;
            else
                dtrTemp["BILLABLE"] = CONSTANTS.DB_FALSE;

            // On a group-change postback, OnInit has already switched Session["CUSTOMFIELDID"] to
            // the new group. Custom field saving is therefore skipped so the old group's posted
            // values aren't stored under it.
            if (Request.Form["__EVENTTARGET"] != "ddlActualExpenseGROUP")
            {
                this.CustomFieldsSave();
            }

            base.tempSave();
            // Always returns true, regardless of what base.tempSave does.
            return true;
        }
                
        protected override void OnPreRender(System.EventArgs e)
        {
            // Sets the GROUP ID to use when loading custom fields an a GROUP change
            Session["CUSTOMFIELDID"] = ddlActualExpenseGROUP.SelectedItem.Value;
            
            // When cloning- need to uncheck reimbursment box.
            if (CCookie.Get("action") == "newRecord")
            {
                // OnPreRender runs after Page_Load, so this overrides the REQREI value loaded from
                // a cloned row.
                this.chkRequestReimbursment.Checked = false;
            }
            base.OnPreRender(e);
        }
        /// <summary>
        /// Page Initializer
        /// </summary>
        /// <param name="e">e</param>
        protected override void OnInit(System.EventArgs e)
        {
            // Event handlers, including the Page_Load handler, are attached before base.OnInit so
            // they are in place for the Load phase.
            this.InitializeComponent();
            base.OnInit(e);

            //setup the project and user drop downs


            if (!IsPostBack)
            {

                // Project names are the trimmed client acronym followed by the project name; ID 0
                // is excluded from the list.
                this.ddlActualExpensePROJECT.m_sSQL
                    = "SELECT PROJECT.ID,RTRIM(CLIENT.ACR)+PROJECT.NAME AS 'NAME'"
                    + " FROM PROJECT"
                    + " JOIN CLIENT"
                    + " ON CLIENT.ID = PROJECT.CLIENT"
                    + " WHERE PROJECT.ID <> 0 ORDER BY NAME ASC";

                // GROUP is bracketed because it is a reserved SQL word; only TYPE 'E' groups are
                // listed, and ID 0 is left for the "[None]" item added on load.
                this.ddlActualExpenseGROUP.m_sSQL
                    = "SELECT ID, NAME"
                    + " FROM [GROUP]"
                    + " WHERE TYPE ='E'"
                    + " AND ID <> 0"
                    + " ORDER BY NAME ASC";

                // Changing the group posts back at once, so the custom fields can be reloaded for
                // the new group.
                this.ddlActualExpenseGROUP.AutoPostBack = true;

                // Lists employees as "Last, First", leaving out IDs below 100.
                this.ddlActualExpenseEMPLOYEE.m_sSQL
                                        = "SELECT ID, RTRIM([LAST]) + ', ' + RTRIM([FIRST]) AS NAME FROM EMPLOYEE"
                                        + " WHERE ID >= 100"
                                        + " ORDER BY [LAST],[FIRST]"; 


                //Write out the currency defaults needed by the client-side calculation routines
                //dump these into hidden fields to be read by Javascript routines later

                this.hdnActualExpenseCurrencyDecimals.Value = CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalDigits.ToString();
                // The hidden fields and symbol are written only on the first request.
                this.hdnActualExpenseCurrencySeperator.Value = CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator.ToString();
                this.hdnActualExpenseCurrencyNegative.Value = CultureInfo.CurrentCulture.NumberFormat.NegativeSign;
                this.hdnActualExpenseCurrencyThousandSeperator.Value = CultureInfo.CurrentCulture.NumberFormat.CurrencyGroupSeparator.ToString();
                this.m_sCurrencySymbol = CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;

                //Checking events
                this.txtActualExpenseAMOUNT.Attributes.Add("onBlur", "return CalculateClientCost()");
                // Each of amount, markup and fixed amount recalculates the client cost in the
                // browser when it loses focus.
                this.txtActualExpenseMARKUP.Attributes.Add("onBlur", "return CalculateClientCost()");
                this.txtActualExpenseFIXED.Attributes.Add("onBlur", "return CalculateClientCost()");
                // Toggling "charge to client" shows or hides controls client-side without a
                // postback.
                this.chkChargeToClient.Attributes.Add("onClick", "ShowHideControls();");
            }

            // ASP.NET's postback script sets __EVENTTARGET to the control that fired. A group
            // change therefore stores the new group ID here, early in the request, before tempSave
            // checks the same target.
            if (Request.Form["__EVENTTARGET"] == "ddlActualExpenseGROUP")
            {
                string selectedGroup = Request.Form["ddlActualExpenseGROUP"];
                Session["CUSTOMFIELDID"] = selectedGroup;
            }

        }
        /// <summary>
        /// Initializes the components.
        /// </summary>
        private void InitializeComponent()
        {
            this.ddlActualExpensePROJECT.SelectedIndexChanged += new System.EventHandler(this.ddlActualExpensePROJECT_SelectedIndexChanged);
            this.ddlActualExpensePROJECT.Load += new System.EventHandler(this.ddlActualExpensePROJECT_Load);
            this.ddlActualExpenseGROUP.Load += new System.EventHandler(this.ddlActualExpenseGROUP_Load);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        /// <summary>
        /// Dropdown Load
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void ddlActualExpenseGROUP_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                // Inserted at index 0 on the first request only. Its value is the long 0 formatted
                // in US English, giving "[None]" the ID the group query excludes.
                this.ddlActualExpenseGROUP.Items.Insert(0, new ListItem("[None]", ((long)0).ToString(CONSTANTS.CULTURE_US_ENGLISH)));
            }
        }
        /// <summary>
        /// Dropdown Load
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void ddlActualExpensePROJECT_Load(object sender, System.EventArgs e)
        {
            // Applies only to a new record (current ID "-1") on its first request. The checkbox
            // takes the selected project's default EXPBILLABLE setting.
            if (this.m_sCurrentID == (-1L).ToString() && !this.IsPostBack)
            {
                TRACKIT_ID lPID;
                lPID = TRACKIT_ID.Parse(this.ddlActualExpensePROJECT.SelectedItem.Value);
                chkChargeToClient.Checked = CHelpers.GetProjectDefautBilling(lPID, "EXPBILLABLE", m_objSessionToken);
                
                if (this.chkChargeToClient.Checked)
                {
                    // For a billable default, markup starts at zero. The "F" format uses the
                    // current culture with two decimals, e.g. "0.00" in en-US and "0,00" in de-DE.
                    this.txtActualExpenseMARKUP.Text = double.Parse("0").ToString("F");
                }
            }
        }

        /// <summary>
        /// Event Handler For ProjectList Change Event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void ddlActualExpensePROJECT_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //Check the project default for billable checkbox check state only if the project has changed
            TRACKIT_ID lPID;
            lPID = TRACKIT_ID.Parse(this.ddlActualExpensePROJECT.SelectedItem.Value);
            // A project change overwrites the user's checkbox state with the new project's billing
            // default.
            chkChargeToClient.Checked = CHelpers.GetProjectDefautBilling(lPID, "EXPBILLABLE", m_objSessionToken);

            // Only the -100 non-billable marker is replaced; a markup the user entered is kept,
            // and an empty or mistyped one is left for the save's check.
            double dMarkup;
            if (chkChargeToClient.Checked && double.TryParse(txtActualExpenseMARKUP.Text, out dMarkup) && dMarkup == -100d)
            {
                this.txtActualExpenseMARKUP.Text = double.Parse("0").ToString("F");
            }
        }

    }
}
