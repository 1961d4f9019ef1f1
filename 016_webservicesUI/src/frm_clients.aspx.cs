/*
 * Edits one client record. tempSave copies the posted fields into the first CLIENT row, and
 * saveRecord sends that row with its CUSTOMFIELDS table to the ClientSave method and stores the
 * returned ID. OnPreRender sets the hide and archive checkboxes from the row before rendering.
 */
namespace webservicesUI {
	using System;
	using System.Data;
	using Privotia.Shared;
	using webservicesUI.controls;
	using webservicesUI.classes;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;

	public class frm_clients : CForm {
		protected CLabel lblClientName;
		protected CTextBox txtName;
		protected CLabel lblClientAbbreviation;
		protected CTextBox txtAbbreviation;
		protected CLabel lblClientContact;
		protected CTextBox txtContact;
		protected CLabel lblClientEmail;
		protected CTextBox txtEmail;
		protected CLabel lblClientRegion;
		protected CDropDownList ddlRegion;
		protected CLabel lblClientHide;
		protected CLabel lblClientArchive;
		protected CCustomFields ctrlCustomFields;

		// defines
		public CStringBuilderEx sbexMessage;
		public CDataTable dtClient;
		protected CheckBox chkHide;
		protected System.Web.UI.WebControls.CheckBox chkARCHIVE;

		protected override void changeRecord() {
			base.changeRecord();
		}	// end function changeRecord

        protected override void CreateAdditionalDatasetTables() {
        }   // end function CreateAdditionalDatasetTables

		protected override bool tempSave() {
			DataRow drCLIENT = m_dsCDataSet.Tables["CLIENT"].Rows[0];
			// Form values are copied only when the current user ID is non-empty text; a ticked
			// checkbox posts "on" and is stored as T, otherwise F.
			if (m_tidCurrentUserID.ToString() != "")
            {
                drCLIENT["NAME"] = Request.Form["txtName"];
                drCLIENT["ACR"] = Request.Form["txtAbbreviation"];
                drCLIENT["CONTACT"] = Request.Form["txtContact"];
                drCLIENT["EMAIL"] = Request.Form["txtEmail"];
                drCLIENT["REGION"] = Request.Form["ddlRegion"];
                if (Request.Form["chkARCHIVE"] == "on")
                    drCLIENT["ARCHIVE"] = "T";
                else
                    drCLIENT["ARCHIVE"] = "F";
                if (Request.Form["chkHide"] == "on")
                    drCLIENT["HIDE"] = "T";
                else
                    drCLIENT["HIDE"] = "F";

                // Custom field values are gathered in the same pass, before the base save runs.
                CustomFieldsSave();
            }
            base.tempSave();
			return true;
		} // end function tempSave

		public override void saveRecord() {
			CDataTable[] dtRelatedTables = {
					m_dsCDataSet.Tables["CUSTOMFIELDS"]
											};
			// The client row is wrapped in Client:CLIENTS elements with CUSTOMFIELDS as a related
			// table.
			string sSaveXML = CXMLHelpers.BuildSaveXML(m_dsCDataSet.Tables["CLIENT"], dtRelatedTables, "Client:CLIENTS xmlns:Client=\"http://schemas.example/client.xsd\"", "Client:CLIENTS");
			string m_sCurrentID = CDataWrapper.ExecuteSaveMethod("ClientSave", sSaveXML, m_objSessionToken);
			// The returned ID is written back to the row and to the currID cookie, and ReloadGrid
			// is set to true.
			m_dsCDataSet.Tables["CLIENT"].Rows[0]["ID"] = m_sCurrentID;
			CCookie.Set("currID", m_sCurrentID);
            CCookie.Set("ReloadGrid", "true");
            base.saveRecord();
		} // end function saveRecord

		protected override void OnInit(EventArgs e) {
			base.OnInit(e);
			InitializeComponent();
		

			// Leaving the name field runs the client-side SetAbbreviation script.
			txtName.Attributes.Add("onBlur", "return SetAbbreviation()");

			ddlRegion.m_sSQL = "SELECT ID, NAME FROM REGION ORDER BY NAME ASC";
		} // end function OnInit

		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.Load += new System.EventHandler(this.frm_clients_Load);		
		}
	
		private void frm_clients_Load(object sender, System.EventArgs e) {
		}

		protected override void OnPreRender(EventArgs e) {
			// assign local table variable to reduce calls to the collections
			dtClient = m_dsCDataSet.Tables["CLIENT"];
			// Each checkbox is ticked when the stored HIDE or ARCHIVE value equals
			// CONSTANTS.DB_TRUE, set before the base pre-render.
			chkHide.Checked = ( ((string)dtClient.Rows[0]["HIDE"]) == CONSTANTS.DB_TRUE );
			chkARCHIVE.Checked = ( ((string)dtClient.Rows[0]["ARCHIVE"]) == CONSTANTS.DB_TRUE );
			base.OnPreRender(e);
		}
	} // end class frm_clients
}	// end namespace webservicesUI
