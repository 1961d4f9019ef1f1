/*
 * Edits one region record held in the first row of the REGION table. On the first load the hide
 * and archive boxes come from that row. tempSave copies the posted fields into the row, and
 * saveRecord sends it with the custom fields to RegionSave and stores the returned id in the
 * currID cookie. changeRecord clears both boxes for id -1, and OnPreRender re-reads them from the
 * row before every render.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using webservicesUI.controls;
using webservicesUI.classes;
using Privotia.Shared;

namespace webservicesUI
{
	/// <summary>
	/// Summary description for frm_Regions.
	/// </summary>
	public class frm_region : CForm
	{
        //Lables & tab contols
        protected CLabel lblRegionName;
        protected CLabel lblTaxOnLabor;
        protected CLabel lblTaxOnExpense;
        protected CLabel lblDescription;
        protected CLabel lblPercentageMark1;
        protected CLabel lblPercentageMark2;
        protected CTextBox txtName;
        protected CTextBox txtTaxOnLabor;
        protected CTextBox txtTaxOnExpense;
        protected CTextBox txtDescription;
        

        protected CLabel lblClientHide;
        protected CheckBox chkHide;
        protected CLabel lblClientArchive;
        protected CheckBox chkARCHIVE;

        protected CCustomFields ctrlCustomFields;

        public CStringBuilderEx sbexMessage;




        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                if (m_dsCDataSet.Tables["REGION"] != null)
                {
                    DataRow dRow = m_dsCDataSet.Tables["REGION"].Rows[0];
                    chkHide.Checked = ((string)dRow["HIDE"] == CONSTANTS.DB_TRUE);
                    chkARCHIVE.Checked = ((string)dRow["ARCHIVE"] == CONSTANTS.DB_TRUE);
                }
            }
        }
		#region Web Form Designer generated code
		protected override void CreateAdditionalDatasetTables()
		{
		}


		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

        protected override bool tempSave()
        {
            DataRow dr = m_dsCDataSet.Tables["REGION"].Rows[0];

            // The posted fields are copied only when the current user id has text; base.tempSave
            // runs either way and true is always returned.
            if (m_tidCurrentUserID.ToString() != "")
            {
                dr["NAME"] = Request.Form["txtName"];
                // Both tax fields go through CValidate.ConvertDouble, whose first argument is a
                // label string.
                dr["LABOR"] = CValidate.ConvertDouble("Tax on labor", Request.Form["txtTaxOnLabor"]);
                dr["GOODS"] = CValidate.ConvertDouble("Tax on <XS>", Request.Form["txtTaxOnExpense"]);
                dr["DESC"] = Request.Form["txtDescription"];
                // A browser posts a checkbox only when it is checked, with the value "on"; an
                // unchecked box is absent and stores DB_FALSE.
                dr["HIDE"] = (Request.Form["chkHide"] == "on" ? CONSTANTS.DB_TRUE : CONSTANTS.DB_FALSE);
                dr["ARCHIVE"] = (Request.Form["chkARCHIVE"] == "on" ? CONSTANTS.DB_TRUE : CONSTANTS.DB_FALSE);
                CustomFieldsSave();
            }
            base.tempSave();
            return true;
        }

        public override void saveRecord()
        {
            string strMethod = "RegionSave";
            CDataTable data = m_dsCDataSet.Tables["REGION"];

            // The string returned by the save call is used as the record id, both for the cookie
            // and for base.saveRecord.
            string strOut = CDataWrapper.ExecuteSaveMethod(strMethod, CXMLHelpers.BuildSaveXML(data, new CDataTable[] {m_dsCDataSet.Tables["CUSTOMFIELDS"]},
                                                                                                "Region:REGIONS xmlns:Region=\"http://www.privotia.com/schemas/region.xsd\"", "Region:REGIONS"), m_objSessionToken);
            classes.CCookie.Set("currID",strOut);

            base.saveRecord(strOut);
        }

        protected override void changeRecord()
        {
            base.changeRecord();	//The following code is for the resetting the tabs to be uninitialized when a new ressource is choosen.
            // An id of -1 marks a new record, so both boxes start unchecked.
            if (this.m_sCurrentID == (-1).ToString())
            {
                chkARCHIVE.Checked = false;
                chkHide.Checked = false;
            }
        }

        protected override void OnPreRender(System.EventArgs e)
        {
            // Whatever the checkboxes were set to earlier in the request, the row's values win at
            // render time. Unlike Page_Load, this does not test for a missing table, so a REGION
            // row must exist.
            DataRow dr = m_dsCDataSet.Tables["REGION"].Rows[0];
            chkHide.Checked = ((string)dr["HIDE"] == CONSTANTS.DB_TRUE);
            chkARCHIVE.Checked = ((string)dr["ARCHIVE"] == CONSTANTS.DB_TRUE);
            base.OnPreRender(e);
        }
	}
}
