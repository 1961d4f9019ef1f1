using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Privotia;
using Privotia.Shared;
using webservicesUI.classes;

using Privotia.Shared;

namespace webservicesUI
{
	/// <summary>
	/// Summary description for frm_matrixapproval.
	/// </summary>
	public class frm_matrixapproval : CForm
	{
		#region Variables
		protected System.Web.UI.WebControls.ImageButton cmdMatAppWorkflows;
		protected System.Web.UI.WebControls.Repeater rptApprovalList;
		protected System.Web.UI.WebControls.ImageButton cmdMatAppTemplates;
		protected System.Web.UI.WebControls.Literal ltlMatAppInitProjectID;
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Check if the page is posting back
			if (!IsPostBack)
			{
                // If the Form has been recreated, ensure the correct tab set is shown
                string matrixTab = (string)Session["MatrixApprovalTab"];
                // The last tab viewed is kept in the session, so a recreated form returns to it;
                // any other value shows Workflows.
                if(matrixTab != null && matrixTab == "T")
                {
                    // Show Templates
                    cmdMatAppTemplates_Click(null, null);
                }
                else
                {
                    // Show Workflows
                    cmdMatAppWorkflows_Click(null, null);
                }
			}
			//Make sure the Add/Edit/Delete buttons are intialized correctly
			InitializeAddEditDeleteButtons();
		}

		#region Override methods
		#region CreateAdditionalDatasetTables
		/******************************************************************************
			Function:			CreateAdditionalDatasetTables
			Description:		Adds additional information to the dataset
			Parameters:		    None
			Return:				None
		******************************************************************************/
		#endregion
		protected override void CreateAdditionalDatasetTables()
		{
		}
		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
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
			cmdMatAppWorkflows.Click += new System.Web.UI.ImageClickEventHandler(this.cmdMatAppWorkflows_Click);
			cmdMatAppTemplates.Click += new System.Web.UI.ImageClickEventHandler(this.cmdMatAppTemplates_Click);
			this.rptApprovalList.ItemCreated += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.rptApprovalList_ItemCreated);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		#endregion

		private void cmdMatAppWorkflows_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{				
			//Show the Workflows listing
			CStringBuilderSQL objSQL = new CStringBuilderSQL();
			// Workflows are filtered by the current record's ID in the PROJECT column.
			objSQL.Append("SELECT ID,NAME,TYPE,[DESC] FROM WORKFLOW WHERE PROJECT=", m_sCurrentID);
			objSQL.Append(" ORDER BY NAME");
			CDataTable dt = new CDataTable(webservicesUI.classes.CDataWrapper.ExecuteQuery(objSQL, m_objSessionToken));
			DataSet ds = new DataSet();
			ds.Tables.Add(dt);
			this.rptApprovalList.DataSource = ds;
			this.rptApprovalList.DataBind();
			InitializeAddEditDeleteButtons();
			cmdMatAppWorkflows.ImageUrl = "images/tabs/approvworkflow_on.gif";
			cmdMatAppTemplates.ImageUrl = "images/tabs/approvtemplate_off.gif";
			Session["MatrixApprovalTab"] = "W";
		}

		private void cmdMatAppTemplates_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{				

			//Show the Templates listing
			CStringBuilderSQL objSQL = new CStringBuilderSQL();
			// Templates list the rows with TEMPLATE=0 that are shared (EMPLOYEE=0) or belong to
			// the current employee.
			objSQL.Append("SELECT ID,NAME,TYPE,[DESC] FROM WORKFLOW WHERE TEMPLATE=0 AND (EMPLOYEE=0 OR EMPLOYEE=", Global.GetEmployeeID());
			objSQL.Append(") ORDER BY NAME");
			CDataTable dt = new CDataTable(webservicesUI.classes.CDataWrapper.ExecuteQuery(objSQL, m_objSessionToken));
			DataSet ds = new DataSet();
			ds.Tables.Add(dt);
			this.rptApprovalList.DataSource = ds;
			this.rptApprovalList.DataBind();
			InitializeAddEditDeleteButtons();
			cmdMatAppWorkflows.ImageUrl = "images/tabs/approvworkflow_off.gif";
			cmdMatAppTemplates.ImageUrl = "images/tabs/approvtemplate_on.gif";
			Session["MatrixApprovalTab"] = "T";
		}

		#region InitializeAddEditDeleteButtons
		protected void InitializeAddEditDeleteButtons()
		{
			//Initialize the security
			Control currentRow = (Control)this.rptApprovalList.Controls[this.rptApprovalList.Controls.Count - 1];	//Get the footer from the repeater
			Button cmdMatAppDelete = (Button)currentRow.FindControl("cmdMatAppDelete");
			HtmlInputButton cmdMatAppAdd = (HtmlInputButton)currentRow.FindControl("cmdMatAppAdd");
			CEmployeeSecurity objSecurity = this.m_esCurrentSecurity;

			//If the user doesn't have the ability to modify or delete the approval matrix, disable the button
			if(!objSecurity.HasModify(CONSTANTS.TRACKIT_APPROVAL_MATRIX))
				cmdMatAppAdd.Disabled = true;

			if(!objSecurity.HasDelete(CONSTANTS.TRACKIT_APPROVAL_MATRIX))
				cmdMatAppDelete.Enabled = false;

			//Only add the onclick javascript confirmation for delete if it wasn't 
			//coded in the .aspx source already
			string sOnClick = cmdMatAppDelete.Attributes["onclick"];
			if(sOnClick == null)
				cmdMatAppDelete.Attributes.Add("onclick", "return ConfirmDelete();");

			// This can run more than once in a single request (from Page_Load and again after
			// binding), so the delete handler may be attached more than once.
			cmdMatAppDelete.Click += new EventHandler(cmdMatAppDelete_Click);
		}
		#endregion

		#region cmdMatAppDelete_Click
		private void cmdMatAppDelete_Click(object sender, System.EventArgs e)
		{
			if(!m_esCurrentSecurity.HasDelete(CONSTANTS.TRACKIT_APPROVAL_MATRIX))
				return;

			CStringBuilderXML objSaveXML = new CStringBuilderXML(false);
			// A missing field gives null rather than an empty string, and null is not caught by
			// this check.
			string sSelectedID = Request.Form["hdnSelectedID"];
			//There wasn't a record selected so just return
			if(sSelectedID == "")
				return;

			string sSaveXML = CHelpers.BuildIDXML(sSelectedID);
			try
			{
				//Delete the record
				CDataWrapper.ExecuteMethod("WorkflowDelete", sSaveXML, m_objSessionToken);
			}			
			catch(Exception ex)
			{
				// After a failed delete the alert is shown and the list is still refreshed below.
				CClientScript.RegisterAlertScriptBlock("AlertMessage", ex.Message, this, true);
			}

			//Before showing the list again, check to see which tab we need to show
			if((string)Session["MatrixApprovalTab"] == "W")
				cmdMatAppWorkflows_Click(null, null);
			else	//Otherwise show the Templates tab
				cmdMatAppTemplates_Click(null, null);
		}
		#endregion

		#region rptApprovalList_ItemCreated
		private void rptApprovalList_ItemCreated(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
		{
			DataRowView drView = (DataRowView)e.Item.DataItem;
			if(drView != null)
			{
				// Only expense workflows show the custom term; every other type is shown as
				// timesheet.
				if(drView["TYPE"].ToString() == CONSTANTS.WORKFLOW_TYPE_EXPENSES)
				{
					// Writing through the row view changes the bound data table itself, and the
					// text is HTML-encoded before it is rendered.
					drView["TYPE"] = HttpUtility.HtmlEncode(CCustomTerminology.GetTerminology(CONSTANTS.CT_TAG_EXPENSE));
				}
				else
					drView["TYPE"] = HttpUtility.HtmlEncode(CResource.GetString("IDS_TIMESHEET"));
			}
		}
		#endregion

	}
}
