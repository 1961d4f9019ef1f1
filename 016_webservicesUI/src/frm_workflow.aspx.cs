/*
 * Edits a workflow record that has an approval type and an ordered list of managers. changeRecord
 * shows the WORKFLOW, WORKFLOWMANAGERS and AVAILABLEWORKFLOWMANAGERS tables in the archive
 * checkbox and two client-side list boxes. tempSave copies posted values into the WORKFLOW row and
 * rebuilds WORKFLOWMANAGERS from the managers list box, numbering ORDER from 1. saveRecord
 * serializes WORKFLOW with WORKFLOWMANAGERS as its child, saves it and puts the returned ID in
 * cookies. Once the record has an ID, the type dropdown is disabled and TYPE is no longer written.
 */
namespace webservicesUI
{
	using System;
	using webservicesUI.classes;
	using webservicesUI.controls;
	using System.Data;
	using System.Collections.Specialized;
	using System.Web.UI.WebControls;
	using Privotia.Shared;
	/// <summary>
	/// Summary description for frm_workflow.
	/// </summary>
	public class frm_workflow : CForm
	{
		protected CTextBox txtWorkflowName;
		protected CLabel lblWorkflowAppovalType;
		protected CLabel lblWorkflowAvaManagers;
		protected CLabel lblWorkflowAppManagers;
		protected CClientSideListBox lstWorkflowAvaManagers;
		protected CClientSideListBox lstWorkflowManagers;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdnMatAppEditManagers;
		protected CDropDownList ddlWorkflowType;
		protected CLabel lblWorkflowName;
		protected CDataTable m_dtWorkflowManagers;
		protected CLabel lblWorkflowDesc;
		protected CLabel lblWorkflowArchive;
		protected CheckBox chkProjectRestrictEntry;
		protected CTextBox txtWorkflowDesc;
		protected CheckBox chkWorkflowArchive;
		protected CDataTable  m_dtWorkflow;


		#region Page Control events
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);

			// Type options are added only on the first request; the expense label uses the
			// configured custom term for expenses.
			if(Page.IsPostBack == false)
			{
				//Add List Items for 'Approval Type' drop down
				this.ddlWorkflowType.Items.Add(new ListItem("Timesheet Approval", CONSTANTS.WORKFLOW_TYPE_TIMESHEET));

				string sExpenseAlias = CCustomTerminology.GetTerminology(CONSTANTS.CT_TAG_EXPENSE);
				this.ddlWorkflowType.Items.Add(new ListItem(sExpenseAlias + " Approval", CONSTANTS.WORKFLOW_TYPE_EXPENSES));
			}
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.ddlWorkflowType.Load += new System.EventHandler(this.ddlWorkflowType_Load);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		
		protected override void CreateAdditionalDatasetTables()
		{
		}


		#region checking tables

		/// <summary>
		/// True only when all three workflow tables are present in the dataset.
		/// </summary>
		protected bool WorkflowTablesExist()
		{
			if (m_dsCDataSet.Tables.Contains("WORKFLOW") == false ||
				m_dsCDataSet.Tables.Contains("WORKFLOWMANAGERS") == false ||
				m_dsCDataSet.Tables.Contains("AVAILABLEWORKFLOWMANAGERS") == false)
			{
				return false;
			}

			return true;
		}
		#endregion

		#region save, change and temp record calls

		protected override void changeRecord()
		{
			base.changeRecord();

            // For a new record both list boxes and any manager rows are cleared, so nothing from
            // the previously shown record carries over.
            if (m_sCurrentID == (-1).ToString())
			{
				this.lstWorkflowAvaManagers.Items.Clear();
				this.lstWorkflowManagers.Items.Clear();

                if (m_dsCDataSet.Tables.Contains("WORKFLOWMANAGERS") == true)
				{
					m_dsCDataSet.Tables["WORKFLOWMANAGERS"].Clear();
				}
			}

			m_dtWorkflow = m_dsCDataSet.Tables["WORKFLOW"];
			m_dtWorkflowManagers = m_dsCDataSet.Tables["WORKFLOWMANAGERS"];

			chkWorkflowArchive.Checked= (string)m_dtWorkflow.Rows[0]["ARCHIVE"] == CONSTANTS.DB_TRUE;
                
            FillListBox(lstWorkflowAvaManagers, "AVAILABLEWORKFLOWMANAGERS");
			FillListBox(lstWorkflowManagers, "WORKFLOWMANAGERS");
		}

		/// <summary>
		/// Appends one item per row, with EMPNAME as text and EMPLOYEE as value; a missing table
		/// adds nothing.
		/// </summary>
		protected void FillListBox(CClientSideListBox csListBox, string sDataTableName)
		{
			CDataTable dtWorkflowManagers = this.m_dsCDataSet.Tables[sDataTableName];

			if(dtWorkflowManagers != null)
			{
				for (int iRow = 0 ; iRow < dtWorkflowManagers.Rows.Count ; iRow++)
				{
					DataRow drRow= dtWorkflowManagers.Rows[iRow];
					ListItem li = new ListItem(drRow["EMPNAME"].ToString(),drRow["EMPLOYEE"].ToString());
					csListBox.Items.Add(li);
				}
			}
		}
		
		public override void saveRecord()
		{
			// EMPNAME is flagged SAVE=false once, since the hashtable Add would throw on a second
			// call.
			if(m_dsCDataSet.Tables["WORKFLOWMANAGERS"].Columns["EMPNAME"].ExtendedProperties.Contains("SAVE") == false)
				m_dsCDataSet.Tables["WORKFLOWMANAGERS"].Columns["EMPNAME"].ExtendedProperties.Add("SAVE","false");

			CDataTable[] dtaChildren = {m_dsCDataSet.Tables["WORKFLOWMANAGERS"]};
			string sXML = CXMLHelpers.BuildSaveXML(m_dsCDataSet.Tables["WORKFLOW"], dtaChildren,"Workflow:WORKFLOWS xmlns:Workflow=\"http://www.privotia.com/schemas/workflow.xsd\"","Workflow:WORKFLOWS");

			string sResult = CDataWrapper.ExecuteSaveMethod("WorkflowSave",sXML, m_objSessionToken);

            ddlWorkflowType.Enabled = false;

			CCookie.Set("currID", sResult);
			// Besides the new ID, a ReloadGrid flag is set in a cookie after each save.
			CCookie.Set("ReloadGrid", "true");
			base.saveRecord(sResult);
		}

		protected override bool tempSave()
		{
			DataRow drWorkflow = m_dsCDataSet.Tables["WORKFLOW"].Rows[0];

			NameValueCollection nvFormValues = Request.Form;

			drWorkflow["NAME"] = nvFormValues["txtWorkflowName"].ToString();

			//Only save the workflow type while it can still be changed
            if(ddlWorkflowType.Enabled == true)
			{
                drWorkflow["TYPE"] = nvFormValues["ddlWorkflowType"].ToString();
			}

			drWorkflow["DESC"] = nvFormValues["txtWorkflowDesc"].ToString();
			drWorkflow["ARCHIVE"] = nvFormValues["chkWorkflowArchive"] == "on" ? CONSTANTS.DB_TRUE : CONSTANTS.DB_FALSE;

			// Creates an empty manager table when none was loaded, so FillDataTableFromListbox has
			// a destination.
			if(m_dsCDataSet.Tables.Contains("WORKFLOWMANAGERS") == false)
			{
				CDataTable dtWorkflowManagers= new CDataTable();
				dtWorkflowManagers.TableName = "WORKFLOWMANAGERS";
				m_dsCDataSet.Tables.Add(dtWorkflowManagers, dtWorkflowManagers.TableName);
			}

			FillDataTableFromListbox(m_dsCDataSet.Tables["WORKFLOWMANAGERS"], lstWorkflowManagers);

			return true;
		}

		protected void FillDataTableFromListbox(CDataTable dtDataTableDestination, CClientSideListBox csListboxSource)
		{

			// An empty table gets the EMPLOYEE, EMPNAME and ORDER columns; otherwise its existing
			// rows are cleared and rebuilt.
			if (dtDataTableDestination.Columns.Count == 0)
			{
				dtDataTableDestination.Columns.Add("EMPLOYEE");
				dtDataTableDestination.Columns.Add("EMPNAME");
				dtDataTableDestination.Columns.Add("ORDER");
			}
			else
			{
				dtDataTableDestination.Clear();
			}
		
			//add new data from the listbox
			int iOrder = 1;
			ListItemCollection lcItems = csListboxSource.Items;
			for(int i = 0; i < lcItems.Count; i++)
			{
				ListItem liItem = lcItems[i];
				string sListItemValue = liItem.Value;
				string sListItemName = liItem.Text;

				DataRow drRow = dtDataTableDestination.NewRow();

				drRow["EMPLOYEE"] = sListItemValue;
				drRow["EMPNAME"] = sListItemName;
				// ORDER follows list box order, so three managers get 1, 2 and 3.
				drRow["ORDER"] = iOrder++;

				dtDataTableDestination.Rows.Add(drRow);
			}
		}

		#endregion
		#region Event overrides

		private void ddlWorkflowType_Load(object sender, System.EventArgs e)
		{
            // Any ID other than -1 locks the approval type during the dropdown's Load.
            if (TRACKIT_ID.Parse(m_sCurrentID) != -1)
			{
                ddlWorkflowType.Enabled = false;
			}
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
		}
	}
}
