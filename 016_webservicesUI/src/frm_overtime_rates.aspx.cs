/*
 * Edits one overtime rate record held in row 0 of the OVERTIME table. tempSave copies the posted
 * name, description, prorating and archive flag into that row, and it logs a rate change when
 * prorating moves. saveRecord sends OVERTIME, together with its custom field and rate change
 * tables, to the OvertimeSave method and stores the returned ID. OnPreRender pushes the stored
 * archive value back into the checkbox.
 */
using System;
using System.Web.UI;
using System.Data;
using webservicesUI.controls;
using System.Web.UI.WebControls;
using webservicesUI.classes;
using Privotia.Shared;
namespace webservicesUI
{
	public class frm_overtime_rates : CForm
	{
		#region Global _Variables
		protected CTextBox txtOvertimeRatesName;
		protected CTextBox txtOverTimeRatesDescription;
		protected CMoreControl txtOvertimeRatesProrating;
		protected CLabel lblOvertimeRatesName;
		protected CLabel lblOvertimeRatesDescription;
		protected CLabel lblOvertimeRatesProrating;
		protected CLabel lblOvertimeRatesArchive;
		protected CCustomFields ctrlCustomFields;
		protected CheckBox chkOvertimeRatesArchive;
		#endregion

		override protected void OnInit(EventArgs e)
		{
			// InitializeComponent runs before base.OnInit, so the Load handler is attached before
			// the rest of initialisation.
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.frm_overtime_rates_Load);		
		}

		#region CForm overrides
		override protected void CreateAdditionalDatasetTables()
		{
		}

		
		override protected void changeRecord()
		{
			base.changeRecord();
			
			// After the base class loads the record, the BEFORE and AFTER columns are dropped from
			// OVERTIME when present, so they are not part of the table later built into the save
			// XML.
			DataColumnCollection dcc = m_dsCDataSet.Tables["OVERTIME"].Columns;

			if (dcc.Contains("BEFORE"))
				dcc.Remove("BEFORE");

			if (dcc.Contains("AFTER"))
				dcc.Remove("AFTER");
		}

		
		override protected bool tempSave()
		{
			// Save TextBox content back to cd_dataset
			System.Collections.Specialized.NameValueCollection collection = Request.Form;
			DataRow drOT = m_dsCDataSet.Tables["OVERTIME"].Rows[0];
				
			drOT["NAME"] = collection["txtOvertimeRatesName"].ToString();

			string sProrating = CValidate.ConvertDouble("Prorating", collection["txtOvertimeRatesProrating"]);
			// When the posted prorating differs from the stored one and no prorating rate change
			// is recorded yet, the old stored value is recorded first. For example, stored "1" and
			// posted "1.5" log "1" before the row takes "1.5".
			if(sProrating != drOT["PRORATE"].ToString())
				if(!frm_findreplace.RateChangeExists(CONSTANTS.RATECHANGE_OVERTIME_PRORATE))
					frm_findreplace.UpdateRateChangeDataTable(0, drOT["PRORATE"].ToString(), CONSTANTS.RATECHANGE_OVERTIME_PRORATE, DateTime.MinValue);

			drOT["PRORATE"] = sProrating;
				
			drOT["DESC"] = collection["txtOvertimeRatesDescription"].ToString();

			// A checked box posts "on". Anything else, including an absent field, stores DB_FALSE.
			drOT["ARCHIVE"] = collection["chkOvertimeRatesArchive"] == "on"? CONSTANTS.DB_TRUE : CONSTANTS.DB_FALSE;

			CustomFieldsSave();
			
			base.tempSave();
			return true;
		}

		override public void saveRecord()
		{
			DataColumnCollection dcc = m_dsCDataSet.Tables["OVERTIME"].Columns;

			// Custom fields and pending rate changes are passed along so they go in the same save
			// package as the overtime row.
			CDataTable[] dtChanges = new CDataTable[2]{m_dsCDataSet.Tables["CUSTOMFIELDS"],m_dsCDataSet.Tables["RATECHANGES"]};			

			string sOvertime = CXMLHelpers.BuildSaveXML(m_dsCDataSet.Tables["OVERTIME"],dtChanges, "Overtime:OVERTIMES xmlns:Overtime=\"http://www.privotia.com/schemas/overtime.xsd\"", "Overtime:OVERTIMES");

			string sOvertimeID = CDataWrapper.ExecuteSaveMethod("OvertimeSave", sOvertime, m_objSessionToken);
			
			//Remove the Rate Changes
			if(m_dsCDataSet.Tables.Contains("RATECHANGES"))
				m_dsCDataSet.Tables.Remove("RATECHANGES");

			// Update dataset and cookie with ID.
			m_dsCDataSet.Tables["OVERTIME"].Rows[0]["ID"] = sOvertimeID;
			// The returned ID also goes into the currID cookie, which the notes and phone forms
			// parse as their link ID.
			CCookie.Set("currID",sOvertimeID);

			base.saveRecord();
		
		}
		
		#endregion
		
		private void frm_overtime_rates_Load(object sender, System.EventArgs e)
		{
						
		}
				
		protected override void OnPreRender(EventArgs e)
		{
			//The checkbox rendering mechanism is a little strange so we just pre-set the value here
			chkOvertimeRatesArchive.Checked = (string)m_dsCDataSet.Tables["OVERTIME"].Rows[0]["ARCHIVE"] == CONSTANTS.DB_TRUE;
			base.OnPreRender(e);
		}
		
	}
}
