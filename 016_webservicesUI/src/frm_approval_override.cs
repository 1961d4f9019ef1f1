using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Privotia.Shared;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Text;
using webservicesUI.classes;
using webservicesUI.controls;

namespace webservicesUI
{
    /// <summary>
    /// Lists sheets under review and lets a payroll manager approve one directly, bypassing the
    /// normal approver.
    /// </summary>
    public class frm_approval_override : CPage
    {
        protected CSimpleGrid sgApprovalOverrideGrid;
        protected System.Web.UI.WebControls.Button cmdApprovalOverride;
        protected CLabel lblApprovalOverrideMessage1, lblApprovalOverrideMessage2;
        protected CDataTable dtSheets;

        /// <summary>
        /// As the page loads we fill in the textboxes and a list of submitted timesheets that can be overriden
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void Page_Load(Object sender, EventArgs e)
        {
            // The employee column title uses the custom term, HTML-encoded because it is
            // user-defined text.
            this.sgApprovalOverrideGrid.Columns[1].Title = HttpUtility.HtmlEncode(CCustomTerminology.GetTerminology(CONSTANTS.CT_TAG_EMPLOYEE));

            if (!this.IsPostBack)
            {
                //build query to get submitted timesheets/actual expense sheets/transaction sheets
                CStringBuilderSQL m_sbSQL = new CStringBuilderSQL();
                m_sbSQL.Append("SELECT SHEET.ID AS 'ID', SHEET.TITLE AS 'TITLE', RTRIM(EMPLOYEE.[LAST]) + ', ' + RTRIM(EMPLOYEE.[FIRST]) AS 'EMPLOYEE', RTRIM(MANAGER.[LAST]) + ', ' + RTRIM(MANAGER.[FIRST]) AS 'MANAGER', ");
                // {0} is the detail table, {1} the sheet type returned per row, {2} the
                // under-review status and {3} the no-sheet ID that is excluded.
                m_sbSQL.Append("MIN({0:G}.[DATE]) AS MINDATE, MAX({0:G}.[DATE]) AS MAXDATE, '{1:G}' AS TYPE FROM SHEET LEFT OUTER JOIN EMPLOYEE AS MANAGER ON SHEET.MANAGER = MANAGER.ID ,");
                // Sheets with no detail rows drop out of the inner join, so only sheets with dated
                // entries are listed.
                m_sbSQL.Append("EMPLOYEE, {0:G} WHERE SHEET.STATUS='{2:G}' AND SHEET.EMPLOYEE=EMPLOYEE.ID AND SHEET.ID<>'{3:G}' AND SHEET.ID={0:G}.SHEET ");
                m_sbSQL.Append("GROUP BY SHEET.ID, SHEET.TITLE, EMPLOYEE.ID, RTRIM(EMPLOYEE.[LAST]) + ', ' + RTRIM(EMPLOYEE.[FIRST]), RTRIM(MANAGER.[LAST]) + ', ' + RTRIM(MANAGER.[FIRST]) ");
                string sSQLExpenseSheet = m_sbSQL.ToString();
                // One template serves both sheet kinds; only the detail table and type constant
                // differ.
                string sSQLExpenseSheetsSAVE = string.Format(sSQLExpenseSheet, "TEMPACTEXP", CONSTANTS.SHEET_TYPE_TEMPACTEXP, CONSTANTS.SHEET_UNDER_REVIEW, CONSTANTS.NO_SHEET);

                string sSQLTransactionSheet = m_sbSQL.ToString();
                string sSQLTransactionSheetsSAVE = string.Format(sSQLTransactionSheet, "TEMPTRANS", CONSTANTS.SHEET_TYPE_TEMPTRANS, CONSTANTS.SHEET_UNDER_REVIEW, CONSTANTS.NO_SHEET);

                m_sbSQL.Clear();
                m_sbSQL.Append(sSQLTransactionSheetsSAVE);
                m_sbSQL.Append(" UNION ");
                m_sbSQL.Append(sSQLExpenseSheetsSAVE);
                // No leading space is needed because each part ends with a space after its GROUP
                // BY.
                m_sbSQL.Append("ORDER BY SHEET.TITLE ASC");
                string output = CDataWrapper.ExecuteQuery(m_sbSQL.ToString(), this.m_objSessionToken);

                //turn xml into something usable by the grid by
                //pulling out the mindate, maxdate, combining them into a daterange and creating a new column called DATERANGE
                this.dtSheets = new CDataTable(output);
                // Dates are combined on the server into one short-date range per row, for example
                // "01/03 - 01/09" in the current culture.
                this.dtSheets.Columns.Add("DATERANGE");

                for (int i = 0; i < this.dtSheets.Rows.Count; i++)
                {
                    DataRow drTemp = this.dtSheets.Rows[i];

                    string sMinDate = CXMLHelpers.ParseXMLDateFormat(drTemp["MINDATE"].ToString()).ToShortDateString();
                    string sMaxDate = CXMLHelpers.ParseXMLDateFormat(drTemp["MAXDATE"].ToString()).ToShortDateString();
                    drTemp["DATERANGE"] = sMinDate + " - " + sMaxDate;
                }

                //save the new created datatable to the session so it can be accessed after postback
                Session["dtSheets"] = this.dtSheets;
                this.sgApprovalOverrideGrid.Datasource = this.dtSheets;
                this.sgApprovalOverrideGrid.DataBind();
            }

        }
        /// <summary>
        /// Page Initializer
        /// </summary>
        /// <param name="e">e</param>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            this.InitializeComponent();
            base.OnInit(e);
        }
        /// <summary>
        /// Initializes the components.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdApprovalOverride.Click += new System.EventHandler(this.cmdApprovalOverride_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        /// <summary>
        /// Allows a payroll manager to override the approval process to approve a sheet that for some reason can't be approved
        /// by its regular approver.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void cmdApprovalOverride_Click(object sender, System.EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected.
            if (this.sgApprovalOverrideGrid.SelectedIndex != -1) //make sure something is selected
            {
                //get both the id and type from the grid

                string sID = this.sgApprovalOverrideGrid.SelectedDataRow["ID"].ToString();
                string sType = this.sgApprovalOverrideGrid.SelectedDataRow["TYPE"].ToString();

                //approve the selected sheet and remove it from the grid
                CApprove.ApprovalOverride(sID, sType, this.m_objSessionToken);
                // The table is read back from session because it is only built on the first
                // request; the session must still hold it and its row order must match the grid
                // for RemoveAt.
                this.dtSheets = (CDataTable)Session["dtSheets"];
                // Removes the approved row from the session copy too, since the grid and session
                // share the same table.
                this.dtSheets.Rows.RemoveAt(this.sgApprovalOverrideGrid.SelectedIndex);
                this.sgApprovalOverrideGrid.Datasource = this.dtSheets;
                this.sgApprovalOverrideGrid.DataBind();
                this.sgApprovalOverrideGrid.SelectedIndex = -1; //reset selected index
            }
            else
            {
                CClientScript.RegisterAlertScriptBlock("NothingSelected", CResource.GetString("IDS_SELECT_SHEET"), this, false);
            }

        }



    }
}
