/*
 * Edits one estimated-expense record held in the dataset's ESTEXP table. OnInit binds the project
 * and expense-category dropdowns to SQL and caches that table. tempSave copies the posted form
 * values into its first row. saveRecord sends ESTEXP, with CUSTOMFIELDS as a descendant table, to
 * EstimatedExpenseSave and writes the returned ID back.
 */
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
	public class frm_estimated_expenses : CForm
	{
		protected webservicesUI.controls.CLabel lblEstExpProject;
		protected webservicesUI.controls.CDropDownList ddlEstExpProject;
		protected webservicesUI.controls.CLabel lblEstExpExpenseCategory;
		protected webservicesUI.controls.CDropDownList ddlEstExpExpenseCategory;
		protected webservicesUI.controls.CLabel lblEstExpAmount;
		protected webservicesUI.controls.CLabel lblEstExpDate;
		protected webservicesUI.controls.CDatePicker dtpEstExpExpenseDate;
		protected webservicesUI.controls.CLabel lblEstExpDescription;
		protected webservicesUI.controls.CTextBox txtEstExpDescription;
		protected webservicesUI.controls.CCustomFields ctrlCustomFields;

		protected webservicesUI.controls.CTextBox txtEstExpAmount;
		/// <summary>
		/// Set in OnInit to the ESTEXP table. tempSave, saveRecord and OnPreRender all use Rows[0],
		/// so the table needs at least one row.
		/// </summary>
		public webservicesUI.classes.CDataTable m_dtEstimatedExpense;

        private void Page_Load(object sender, System.EventArgs e)
			{
					
			}
		#region Overrides
		protected override void CreateAdditionalDatasetTables()
		{
		}

		protected override void OnPreRender(System.EventArgs eArgs)
		{
			if(m_dtEstimatedExpense != null)//a-3270
			{
				// The DATE value is turned into a string and then parsed, so the row must hold
				// text that Convert.ToDateTime accepts.
				dtpEstExpExpenseDate.DEFAULTDATE = Convert.ToDateTime(m_dtEstimatedExpense.Rows[0]["DATE"].ToString());
			}
			base.OnPreRender(eArgs);
		}

		protected override bool tempSave()
		{
			DataRow dr = m_dtEstimatedExpense.Rows[0];
			dr["PROJECT"] = Request.Form["ddlEstExpProject"];
			dr["GROUP"] = Request.Form["ddlEstExpExpenseCategory"];
			dr["AMOUNT"] = CValidate.ConvertDouble("Amount", Request.Form["txtEstExpAmount"]);
			dr["DATE"] = CValidate.ConvertDate("Date", dtpEstExpExpenseDate.TEXT);
			dr["DESC"] = Request.Form["txtEstExpDescription"];
			// CustomFieldsSave runs after the row is filled and before base.tempSave.
			CustomFieldsSave();
			base.tempSave();

			return true;
		}


		public override void saveRecord()
		{
			CDataTable[] ctDescendants = {m_dsCDataSet.Tables["CUSTOMFIELDS"]};
			CDataTable ctTbl = m_dsCDataSet.Tables["ESTEXP"];
			
			string xml = CXMLHelpers.BuildSaveXML(ctTbl, ctDescendants, "EstExp:ESTEXPS xmlns:EstExp=\"http://schemas.example/schemas/estexp.xsd\"", "EstExp:ESTEXPS");    
			// The returned ID goes into the row and the currID cookie, so a record saved for the
			// first time keeps its new ID.
			string sID = CDataWrapper.ExecuteSaveMethod("EstimatedExpenseSave", xml, m_objSessionToken);
			//Return new ID to the subordinate easter egg (custom fields)
			m_dtEstimatedExpense.Rows[0]["ID"] = sID;

			CCookie.Set("currID", sID);
			CCookie.Set("ReloadGrid", "true");
			base.saveRecord();
		}

		#endregion
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//

			base.OnInit(e);

			// This runs after base.OnInit, and ESTEXP is read only after that, at the end of this
			// method.
			InitializeComponent();

			//Bind the drop downs
			ddlEstExpProject.m_sSQL = @"SELECT PROJECT.ID,RTRIM(CLIENT.ACR)+PROJECT.NAME AS 'NAME' FROM PROJECT JOIN CLIENT ON CLIENT.ID = PROJECT.CLIENT WHERE PROJECT.ID <> 0 ORDER BY NAME ASC";
			// GROUP is bracketed because it is an SQL keyword. Only type 'E' categories are
			// listed, and ID 0 is left out.
			ddlEstExpExpenseCategory.m_sSQL = @"SELECT ID, NAME FROM [GROUP] WHERE TYPE ='E' AND ID <> 0 ORDER BY NAME ASC";

			m_dtEstimatedExpense = m_dsCDataSet.Tables["ESTEXP"];
		}
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ddlEstExpProject.Load += new System.EventHandler(this.ddlEstExpProject_Load);
			this.ddlEstExpExpenseCategory.Load += new System.EventHandler(this.ddlEstExpExpenseCategory_Load);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region Change Events
		private void ddlEstExpExpenseCategory_Load(object sender, System.EventArgs e)
		{
			if (!this.IsPostBack)
			{
				// The "[None]" entry takes the value "0", the category ID that the query leaves
				// out.
				ddlEstExpExpenseCategory.Items.Insert(0, new System.Web.UI.WebControls.ListItem("[None]", 0L.ToString(CONSTANTS.CULTURE_US_ENGLISH)));
			}
		}
		#endregion
		private void ddlEstExpProject_Load(object sender, System.EventArgs e)
		{
		}
	}
}
