/*
 * Edits or creates a matrix approval workflow, or a template that workflows can connect to, in a
 * popup window. On the first request Page_Load takes the workflow ID from the query string and the
 * project ID from a cookie and keeps both in view state. It then either loads an existing
 * workflow's XML into the name, type, description and four list boxes, or sets up an empty form by
 * asking the server for available employees. The session flag MatrixApprovalTab decides whether
 * template controls or workflow controls are shown, and later handlers read those Visible flags to
 * tell the two modes apart. On OK, BuildXmlForWorkflowSave serializes the form, which is either
 * saved at once or, for a template with connected workflows and an unchanged type, parked in
 * Session["MatrixSave"] for the template update popup.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using trackit_api;
using webservicesUI.classes;
using webservicesUI.controls;
using Privotia.Shared;
using System.Xml;
using System.Collections.Generic;

namespace webservicesUI
{
	public class frm_matrixapproval_edit : CPage
	{
		/// <summary>
		/// View state keys for the workflow ID string, the project ID string and the type the
		/// workflow had when it was loaded, read again by the postback handlers.
		/// </summary>
		public const string m_sKeyWorkflowID = "WorkflowID";
		public const string m_sKeyProjectID = "ProjectID";
		public const string m_sKeyWorkflowType = "WorkflowType";
		
		protected CTextBox txtMatAppEditName;
		protected CLabel lblMatAppEditTemplate;
		protected CDropDownList cboMatAppEditTemplate;
		protected CheckBox chkMatAppEditPublic;
		protected CLabel lblMatAppEditType;
		protected CDropDownList cboMatAppEditType;
		protected CLabel lblMatAppEditDescription;
		protected CTextBox txtMatAppEditDescription;
		protected CLabel lblMatAppEditAvaEmployees;
		protected CLabel lblMatAppEditEmployees;
		protected CClientSideListBox lstMatAppEditAvaEmployees;
		protected CClientSideListBox lstMatAppEditManagers;
		protected CClientSideListBox lstMatAppEditAvaManagers;
		protected CClientSideListBox lstMatAppEditEmployees;
		protected CLabel lblMatAppEditConnected;
		protected CLabel lblMatAppEditName;
		protected CLabel lblMatAppEditAvaManagers;
		protected CLabel lblMatAppEditManagers;
		protected Button cmdMatAppEditOk;
		protected CLabel lblMatAppEditConnectedValue;
		protected Literal ltlMatAppEditTitle;
		/// <summary>
		/// Template ID of the loaded workflow: above 0 means connected to that template, 0 means
		/// the record is itself a template, -1 means an unconnected workflow. It is only set during
		/// the first request, so on postbacks it is back to 0.
		/// </summary>
		protected TRACKIT_ID m_idTemplate = 0;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if( !IsPostBack ) {
				string sWorkflowID = Request.QueryString["ID"];	
				
				txtMatAppEditName.MaxLength = CDBSchema.GetColumnInfo("WORKFLOW","NAME",m_objSessionToken).MaxLength;
				txtMatAppEditDescription.MaxLength = CDBSchema.GetColumnInfo("WORKFLOW","DESC",m_objSessionToken).MaxLength;
				// The click handler repeats this rights check, so a re-enabled button still cannot
				// save without modify rights on item 114.
				cmdMatAppEditOk.Enabled = m_esCurrentSecurity.HasModify(114);
				// "T" selects template mode, where the public checkbox replaces the template
				// dropdown and the connected status.
				bool bUseTemplates = ((string)Session["MatrixApprovalTab"] == "T");				
				ShowWorkflowTemplateControls(bUseTemplates);
				string sProjectID = Global.GetCurrentIDCookie();				
				TRACKIT_ID projectID = TRACKIT_ID.Parse(sProjectID);

				// Both IDs are stored as strings so that the postback handlers and the XML
				// builders can read them on later requests.
				ViewState[m_sKeyProjectID] = sProjectID;				
				ViewState[m_sKeyWorkflowID] = sWorkflowID;

				TRACKIT_ID idWorkflow = TRACKIT_ID.Parse(sWorkflowID);
				// An ID of -1 means a new record, handled in the else branch below.
				if( idWorkflow != -1 ) {
					string sInfoResults = CDataWrapper.GetInfoXML(idWorkflow.ToString(),"WorkflowGetInfo",m_objSessionToken);
					CNorleraXmlTextReader xtrWorkflow = new CNorleraXmlTextReader(sInfoResults);
					// The first Read lands on the workflow element whose attributes are read next.
					xtrWorkflow.Read();
					txtMatAppEditName.Text = xtrWorkflow["NAME"];
				
					string strType = xtrWorkflow["TYPE"];
					ViewState[m_sKeyWorkflowType] = strType;
					FillTypeList(strType);
				
					m_idTemplate = xtrWorkflow.GetAttID("TEMPLATE");
					// A nonzero template ID means a workflow, so the dropdown of templates for its
					// type is filled.
					if (m_idTemplate != 0) {
						FillTemplateList(strType);
						ltlMatAppEditTitle.Text = CResource.GetString("IDS_MATAPP_EDIT_WORKFLOW");
					}
					else {
						ltlMatAppEditTitle.Text = CResource.GetString("IDS_MATAPP_EDIT_TEMPLATE");
					}

					// A connected workflow shows Yes, an unconnected one No, and a template shows
					// public when its EMPLOYEE attribute is 0.
					if (m_idTemplate > 0) {
						UpdateConnected(true);
					}
					else if (m_idTemplate == 0) {
						chkMatAppEditPublic.Checked = xtrWorkflow.GetAttID("EMPLOYEE")==0;
					}
					else if (m_idTemplate == -1) {
						UpdateConnected(false);
					}
				
					//select all the appropriate elements
					txtMatAppEditDescription.Text = xtrWorkflow["DESC"];
					// The rest of the document is scanned for the four list sections.
					// FillEmployeesList consumes each section's children and stops on the first
					// node with another name, normally the section's end tag, which this loop's
					// next Read moves past.
					while (xtrWorkflow.Read()){
						if((xtrWorkflow.NodeType == XmlNodeType.Element) && (xtrWorkflow.Name == CONSTANTS.XMLTAG_AVAILABLE_WORKFLOWEMPLOYEES)) {
							FillEmployeesList(lstMatAppEditAvaEmployees,xtrWorkflow, CONSTANTS.XMLTAG_WORKFLOWEMPLOYEE);
						}
						if((xtrWorkflow.NodeType == XmlNodeType.Element) && (xtrWorkflow.Name == CONSTANTS.XMLTAG_WORKFLOWEMPLOYEES)) {
							FillEmployeesList(lstMatAppEditEmployees,xtrWorkflow, CONSTANTS.XMLTAG_WORKFLOWEMPLOYEE);
						}
						if((xtrWorkflow.NodeType == XmlNodeType.Element) && (xtrWorkflow.Name == CONSTANTS.XMLTAG_AVAILABLE_WORKFLOWMANAGERS)) {
							FillEmployeesList(lstMatAppEditAvaManagers, xtrWorkflow,CONSTANTS.XMLTAG_WORKFLOWMANAGER);
						}
						if((xtrWorkflow.NodeType == XmlNodeType.Element) &&(xtrWorkflow.Name == CONSTANTS.XMLTAG_WORKFLOWMANAGERS)) {
							FillEmployeesList(lstMatAppEditManagers, xtrWorkflow, CONSTANTS.XMLTAG_WORKFLOWMANAGER);
						}
					}
					xtrWorkflow.Close();
				}
				else { //new workflow
					//fill the type list		
					FillTypeList(CONSTANTS.WORKFLOW_TYPE_TIMESHEET);
					// In workflow mode a new record starts unconnected, with timesheet templates
					// listed and available employees loaded for the current project.
					if (!bUseTemplates) {
						FillTemplateList(CONSTANTS.WORKFLOW_TYPE_TIMESHEET);
						UpdateConnected(false);
						//fill the available matrix approvers
					
						RefreshAvailableMatrixEmployees(TRACKIT_ID.Parse((string)ViewState[m_sKeyProjectID]),true);
						ltlMatAppEditTitle.Text = CResource.GetString("IDS_MATAPP_ADD_WORKFLOW");
					}
					else {
						//fill the available matrix approvers - ignore workflow
						RefreshAvailableMatrixEmployees(0,true);
						chkMatAppEditPublic.Checked = true;
						ltlMatAppEditTitle.Text = CResource.GetString("IDS_MATAPP_ADD_TEMPLATE");
					}
				}
			} // if (! IsPostBack)
		}

		/// <summary>
		/// Reads forward from a section element and adds one item per element named sKeyTag,
		/// showing EMPNAME and keeping EMPLOYEE as the value. End tags with the same name are
		/// skipped by the node type test, and the loop ends at the first node with any other name.
		/// </summary>
		protected void FillEmployeesList(CClientSideListBox lstEmployees, CNorleraXmlTextReader xtrWorkflow, string sKeyTag)
		{
			if (xtrWorkflow.Read()) {
				while (xtrWorkflow.Name == sKeyTag) {
					if (xtrWorkflow.NodeType == XmlNodeType.Element) {
						lstEmployees.Items.Add(new ListItem(xtrWorkflow["EMPNAME"],xtrWorkflow["EMPLOYEE"]));
					}
					xtrWorkflow.Read();
				}
			}
		}

		/// <summary>
		/// Items are appended, not replaced, so this is called once per first request. sType must
		/// be one of the two values added here, since FindByValue returns null for any other value.
		/// </summary>
		protected void FillTypeList(string sType)
		{	
			ListItemCollection items = cboMatAppEditType.Items;

			items.Add(new ListItem(CResource.GetString("IDS_TIMESHEET"),CONSTANTS.WORKFLOW_TYPE_TIMESHEET));			
			items.Add(new ListItem(CCustomTerminology.GetTerminology(CONSTANTS.CT_TAG_EXPENSE), CONSTANTS.WORKFLOW_TYPE_EXPENSES));
			
			cboMatAppEditType.Items.FindByValue(sType).Selected = true;
		}

		protected void FillTemplateList(string sType)
		{
			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			// Selects templates (TEMPLATE=0) of the given type that are public (EMPLOYEE=0) or
			// owned by the current user, plus the row with ID 0. The select handler treats that
			// row as the "(New)" entry.
			sbSQL.Append("SELECT ID, NAME FROM WORKFLOW WHERE (TEMPLATE=0 AND TYPE='", sType);
			sbSQL.Append("' AND (EMPLOYEE=0 OR EMPLOYEE=", (long)m_tidCurrentUserID);
			sbSQL.Append(")) OR (ID=0)");

			cboMatAppEditTemplate.m_sSQL = (string)sbSQL;
			cboMatAppEditTemplate.DataBind(true);
		}

		protected void UpdateConnected(bool bConnected)
		{
			lblMatAppEditConnectedValue.Text = CResource.GetString(bConnected ? "IDS_YES" : "IDS_NO");
		}

		/// <summary>
		/// Besides showing and hiding controls, this sets the Visible flags that
		/// BuildXmlForWorkflowSave, the OK handler and the type handler use to tell template mode
		/// from workflow mode on postback.
		/// </summary>
		protected void ShowWorkflowTemplateControls(bool bTemplate)
		{
			if (bTemplate) {
				lblMatAppEditTemplate.Text = CResource.GetString("IDS_PUBLIC");
				chkMatAppEditPublic.Visible = true;
				lblMatAppEditConnectedValue.Visible = false;
				cboMatAppEditTemplate.Visible = false;
				lblMatAppEditConnected.Visible = false;
			}
			else {
				lblMatAppEditTemplate.Text = CResource.GetString("IDS_TEMPLATE");
				chkMatAppEditPublic.Visible = false;
				lblMatAppEditConnectedValue.Visible = true;
				cboMatAppEditTemplate.Visible = true;
				lblMatAppEditConnected.Visible = true;
			}
		}

		/// <summary>
		/// Builds a single-workflow save message from the form and the view state IDs. The builder
		/// is returned through its conversion to string.
		/// </summary>
		public string BuildXmlForWorkflowSave()
		{	
			CStringBuilderXML xml = new CStringBuilderXML(false);
			xml.Append("<Workflow:WORKFLOWS xmlns:Workflow=\"http://www.privotia.com/schemas/workflow.xsd\">");
			xml.AppendStartTagNoClose(CONSTANTS.XMLTAG_WORKFLOW);
			xml.Append(" ID=\"",(string)ViewState[m_sKeyWorkflowID]);

			// Templates are saved with project 0, and workflows with the project from the cookie.
			string sProject = (chkMatAppEditPublic.Visible) ? "0" : (string)ViewState[m_sKeyProjectID];
			xml.Append("\" PROJECT=\"",sProject);

			TRACKIT_ID idTemplate = 0;
			// In workflow mode the "(New)" entry (value 0) becomes -1, meaning unconnected; in
			// template mode TEMPLATE stays 0, marking a template. Example: choosing template 12
			// writes TEMPLATE="12", while choosing "(New)" writes TEMPLATE="-1".
			if (cboMatAppEditTemplate.Visible) {
				idTemplate = TRACKIT_ID.Parse(cboMatAppEditTemplate.SelectedItem.Value);
				if (idTemplate == 0) {
					idTemplate = -1;
				}
			}
			xml.Append("\" TEMPLATE=\"", (long)idTemplate);


			// EMPLOYEE is the current user only for a template that is not public; public
			// templates and all workflows get 0.
			TRACKIT_ID idEmployee = 0;
			if (chkMatAppEditPublic.Visible) {
				if ( chkMatAppEditPublic.Checked == false) {
					idEmployee = m_tidCurrentUserID;
				}
				else
					idEmployee = 0;
			}
			xml.Append("\" EMPLOYEE=\"", (long)idEmployee);
			
			xml.Append("\" NAME=\"", txtMatAppEditName.Text);
			xml.Append("\" TYPE=\"", cboMatAppEditType.SelectedItem.Value);
			xml.Append("\" DESC=\"", txtMatAppEditDescription.Text);
			xml.Append("\" ARCHIVE=\"F\" OUTSIDE=\"\" HIDE=\"\">");

			xml.AppendStartTag(CONSTANTS.XMLTAG_WORKFLOWEMPLOYEES);
			ListItemCollection items = lstMatAppEditEmployees.Items;
			int count = items.Count;
			// Each selected employee becomes one element that carries only its ID.
			for (int i=0;i<count;i++) {
				ListItem item = items[i];
				xml.AppendStartTagNoClose(CONSTANTS.XMLTAG_WORKFLOWEMPLOYEE);
				xml.Append(" EMPLOYEE=\"", item.Value);
				xml.Append("\"/>");
			}
			xml.AppendEndTag(CONSTANTS.XMLTAG_WORKFLOWEMPLOYEES);

			xml.AppendStartTag(CONSTANTS.XMLTAG_WORKFLOWMANAGERS);
			items = lstMatAppEditManagers.Items;
			count =items.Count;
			// ORDER counts from 1 in list box order, so for managers A then B, A gets ORDER="1"
			// and B gets ORDER="2".
			for (int i=0;i<count;i++) {
				ListItem item= items[i];
				xml.AppendStartTagNoClose(CONSTANTS.XMLTAG_WORKFLOWMANAGER);
				xml.Append(" EMPLOYEE=\"", item.Value);
				xml.Append("\" ORDER=\"", i+1);
				xml.Append("\"/>");
			}
			xml.AppendEndTag(CONSTANTS.XMLTAG_WORKFLOWMANAGERS);

			xml.AppendEndTag(CONSTANTS.XMLTAG_WORKFLOW);
			xml.Append("</Workflow:WORKFLOWS>");

			return xml;
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{	

			cboMatAppEditTemplate.SelectedIndexChanged += new System.EventHandler(this.cboMatAppEditTemplate_SelectIndexChanged);
			this.cboMatAppEditTemplate.Load += new System.EventHandler(this.cboMatAppEditTemplate_Load);
			this.cboMatAppEditType.SelectedIndexChanged += new System.EventHandler(this.cboMatAppEditType_SelectedIndexChanged);
			this.cmdMatAppEditOk.Click += new System.EventHandler(this.cmdMatAppEditOk_Click);

			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void cmdMatAppEditOk_Click(object sender, System.EventArgs e)
		{
			// Repeats the rights check that set the button's Enabled state on the first request.
			if (!m_esCurrentSecurity.HasModify(114)) {
				return;
			}
			// Workflow mode saves at once; the check for connected workflows below applies only in
			// template mode.
			if (cboMatAppEditTemplate.Visible == true) {
				SaveAndClose();
				return;
			}
			//does this workflow have templates? if so prompt to save
			string sWorkflowID = (string)ViewState[m_sKeyWorkflowID];
			int iCountResult;
			// A new record, ID "-1" formatted the same way as the query string value, cannot have
			// connected workflows, so no count is run.
			if (sWorkflowID != (-1).ToString(CONSTANTS.CULTURE_US_ENGLISH)) {
				CStringBuilderSQL sbSQL = new CStringBuilderSQL();
				// Counts the workflows whose TEMPLATE column points at this record.
				sbSQL.Append("SELECT COUNT(ID) AS THECOUNT FROM WORKFLOW WHERE TEMPLATE=", (long)TRACKIT_ID.Parse(sWorkflowID));
				CDataTable dtCount = new CDataTable(CDataWrapper.ExecuteQuery((string)sbSQL, m_objSessionToken));
				iCountResult = int.Parse(dtCount.Rows[0][0].ToString());
			}
			else {
				iCountResult = 0;
			}
			if (iCountResult == 0) {
				SaveAndClose();
				return;
			}
			// If the type was changed, connected workflows are not offered the update and the
			// template is simply saved.
			object obj = ViewState[m_sKeyWorkflowType];
			if (obj != null) {
				string sType = (string)obj;
				if (sType != cboMatAppEditType.SelectedItem.Value) {
					SaveAndClose();
					return;
				}
			}

			//Prompt to update templates
			Session["MatrixSave"] = BuildXmlForWorkflowSave();
			CStringBuilderEx sbURL = new CStringBuilderEx();
			sbURL.Append("<script language=\"javascript\">");
			sbURL.Append("window.open('frm_matrixapproval_template_update.aspx?ID=");
			sbURL.Append(sWorkflowID);
			sbURL.Append("','MatrixApprovalTemplateUpdate','height=340,width=610,");
			sbURL.Append("resizable=yes,menubar=no,scrollbars=yes,status=no;');</script>");
			RegisterClientScriptBlock("templateupdate",(string)sbURL);
		}

		protected void SaveAndClose()
		{
			//save and close
			try {					
				// On success the opener is reloaded and this window closes; on failure the
				// exception message is shown in an alert and the window stays open.
				CDataWrapper.ExecuteMethod("WorkflowSave", BuildXmlForWorkflowSave(),m_objSessionToken);
				//close window
				Page.RegisterClientScriptBlock("SaveAndClose","<script language=\"javascript\">opener.location = opener.location;window.close();</script>");
			}
			catch (Exception ex) {
				CClientScript.RegisterAlertScriptBlock("AlertMessage",ex.Message, this, true);
			}
		}


		private void cboMatAppEditType_SelectedIndexChanged(object sender, System.EventArgs e)
		{	
			// Only workflow mode reacts. The available lists are reloaded for the new type, the
			// template dropdown is refilled, and the workflow is shown as unconnected.
			if (chkMatAppEditPublic.Visible) {
				return;
			}
			RefreshAvailableMatrixEmployees(TRACKIT_ID.Parse((string)ViewState[m_sKeyProjectID]),true);
			FillTemplateList(cboMatAppEditType.SelectedItem.Value);
			UpdateConnected(false);
		}

		/// <summary>
		/// Clears all four lists but refills only the two available lists, so the selected
		/// employees and managers are empty afterwards. The request sends the view state workflow
		/// ID, the currently selected type, the given project and the ignore flag.
		/// </summary>
		protected void RefreshAvailableMatrixEmployees(TRACKIT_ID idProject, bool bIgnoreWorkflow)
		{
			//clear the lists
			lstMatAppEditAvaEmployees.Items.Clear();
			lstMatAppEditEmployees.Items.Clear();
			lstMatAppEditAvaManagers.Items.Clear();
			lstMatAppEditManagers.Items.Clear();

			CStringBuilderXML xmlMessage = new CStringBuilderXML(false);
			xmlMessage.Append("<AvailableMatrixEmployees:AVAILABLEMATRIXEMPLOYEES xmlns:AvailableMatrixEmployees=\"http://www.privotia.com/schemas/availablematrixemployees.xsd\" WORKFLOWID=\"",(string)ViewState[m_sKeyWorkflowID]);
			xmlMessage.Append("\" WORKFLOWTYPE=\"", cboMatAppEditType.SelectedItem.Value);
			xmlMessage.Append("\" PROJECTID=\"", (long)idProject);
			xmlMessage.Append("\" IGNOREWORKFLOW=\"",  bIgnoreWorkflow ? CONSTANTS.TRUE : CONSTANTS.FALSE);
			xmlMessage.Append("\"/>");

			string sInfoResults =CDataWrapper.ExecuteMethod("WorkflowGetAvailableMatrixEmployees",xmlMessage, m_objSessionToken);
			CNorleraXmlTextReader xtrWorkflow = new CNorleraXmlTextReader(sInfoResults);

			while (xtrWorkflow.Read()){
				if ((xtrWorkflow.NodeType == XmlNodeType.Element) && (xtrWorkflow.Name == CONSTANTS.XMLTAG_AVAILABLE_WORKFLOWEMPLOYEES)) {
					FillEmployeesList(lstMatAppEditAvaEmployees,xtrWorkflow, CONSTANTS.XMLTAG_WORKFLOWEMPLOYEE);
				}	
				if ((xtrWorkflow.NodeType == XmlNodeType.Element) && (xtrWorkflow.Name == CONSTANTS.XMLTAG_AVAILABLE_WORKFLOWMANAGERS)) {
					FillEmployeesList(lstMatAppEditAvaManagers, xtrWorkflow,CONSTANTS.XMLTAG_WORKFLOWMANAGER);
				}
			}
			xtrWorkflow.Close();
		}

		private void cboMatAppEditTemplate_SelectIndexChanged(object sender, System.EventArgs e)
		{	
			// Picking "(New)" only marks the workflow unconnected and leaves the lists as they
			// are.
			string sWorkflowID = cboMatAppEditTemplate.SelectedItem.Value;
			if (sWorkflowID == "0" /*"(New)"*/) {
				UpdateConnected(false);
				return;
			}

			UpdateConnected(true);
			//remove the matrix available list - set flag to ignore existing connceted workflow in the list
			RefreshAvailableMatrixEmployees(TRACKIT_ID.Parse((string)ViewState[m_sKeyProjectID]),true);
			string sInfoResults = CDataWrapper.GetInfoXML(sWorkflowID, "WorkflowGetInfo",m_objSessionToken);
			CNorleraXmlTextReader xtrWorkflow = new CNorleraXmlTextReader(sInfoResults);			
			while (xtrWorkflow.Read()){
				if ((xtrWorkflow.NodeType == XmlNodeType.Element) && (xtrWorkflow.Name == CONSTANTS.XMLTAG_WORKFLOWEMPLOYEES)) {
					// The inner loop ends at the first end tag of any kind or at a node named like
					// the section, so it expects self-closing child elements.
					while ((xtrWorkflow.Read()) && 
						((xtrWorkflow.NodeType != XmlNodeType.EndElement) && (xtrWorkflow.Name != CONSTANTS.XMLTAG_WORKFLOWEMPLOYEES))) {
						if ((xtrWorkflow.NodeType == XmlNodeType.Element) && (xtrWorkflow.Name == CONSTANTS.XMLTAG_WORKFLOWEMPLOYEE)) {
							ListItem objLItem = lstMatAppEditAvaEmployees.Items.FindByValue(xtrWorkflow["EMPLOYEE"]);
							// Template members that are not in the available list are skipped, and
							// each moved employee is removed so that it appears in only one list.
							if (objLItem != default(ListItem)) {
								lstMatAppEditEmployees.Items.Add(new ListItem(objLItem.Text, objLItem.Value));
								lstMatAppEditAvaEmployees.Items.Remove(objLItem);
							}
						}	
					}
				}	
				if ((xtrWorkflow.NodeType == XmlNodeType.Element) && (xtrWorkflow.Name == CONSTANTS.XMLTAG_WORKFLOWMANAGERS)) {
					while ((xtrWorkflow.Read()) && 
						((xtrWorkflow.NodeType != XmlNodeType.EndElement)&&(xtrWorkflow.Name != CONSTANTS.XMLTAG_WORKFLOWMANAGERS))) {
						if ((xtrWorkflow.NodeType == XmlNodeType.Element) && (xtrWorkflow.Name == CONSTANTS.XMLTAG_WORKFLOWMANAGER)) {
							ListItem objLItem = lstMatAppEditAvaManagers.Items.FindByValue(xtrWorkflow["EMPLOYEE"]);
							if (objLItem != default(ListItem)) {
								lstMatAppEditManagers.Items.Add(new ListItem(objLItem.Text, objLItem.Value));
								lstMatAppEditAvaManagers.Items.Remove(objLItem);
							}
						}
					}
				}
			}
			xtrWorkflow.Close();
		} //cboMatAppEditTemplate_SelectIndexChanged

		private void cboMatAppEditTemplate_Load(object sender, System.EventArgs e)
		{
			// Child control Load runs after Page_Load, so m_idTemplate is already set here on the
			// first request; -1 and 0 select nothing. The ID must be among the items
			// FillTemplateList bound.
			if (m_idTemplate > 0) {
				cboMatAppEditTemplate.Items.FindByValue(m_idTemplate.ToString()).Selected =true;
			}
		}
	}
}
