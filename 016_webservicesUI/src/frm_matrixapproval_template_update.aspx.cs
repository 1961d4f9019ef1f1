/*
 * Popup opened by the workflow edit page that offers to push a template's employees and managers
 * to the workflows connected to it. The first request lists those workflows, with their project
 * names, in a repeater. On OK it first saves the template from the XML left in
 * Session["MatrixSave"]. If employees or managers were ticked, it then sends an update that joins
 * the checked workflow IDs with the matching sections of that saved XML. It finishes by reloading
 * the window two levels up and closing both popups.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using trackit_api;
using webservicesUI.classes;
using webservicesUI.controls;
using Privotia.Shared;
using System.Xml;

namespace webservicesUI
{
	public class frm_matrixapproval_template_update : CPage
	{
		/// <summary>
		/// Prefix of the form keys of the row checkboxes; the rest of each key is read as a
		/// workflow ID.
		/// </summary>
		protected static string m_sCheckSelected = "chkSelected";

		protected System.Web.UI.WebControls.CheckBox chkMatAppTemUpdEmployees;
		protected System.Web.UI.WebControls.CheckBox chkMatAppTemUpdManagers;
		protected CLabel lblMatAppTemUpdEmployees;
		protected CLabel CLabel2;
		protected Button cmdMatAppTemUpdOK;
		protected CLabel lblMatAppTemUpdTitle;
		protected System.Web.UI.WebControls.Repeater rptMatAppTemUpdateList;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if( !IsPostBack ) {
				string sID= Request.QueryString["ID"];
				if (sID == null) {
					throw new Exception("ID for workflow serving as template not specified in query string");
				}
				CStringBuilderSQL sbSQL = new CStringBuilderSQL();
				sbSQL.Append("SELECT WORKFLOW.ID, WORKFLOW.NAME AS WORNAME, WORKFLOW.TYPE, WORKFLOW.[DESC], PROJECT.NAME AS PRONAME ");
				// Lists the workflows whose TEMPLATE is the given ID and that join to a project
				// row.
				sbSQL.Append("FROM WORKFLOW,PROJECT WHERE WORKFLOW.PROJECT=PROJECT.ID AND WORKFLOW.TEMPLATE=", (long)TRACKIT_ID.Parse(sID));
				
				CDataTable datatable = new CDataTable( CDataWrapper.ExecuteQuery(sbSQL, m_objSessionToken));
				rptMatAppTemUpdateList.DataSource = datatable;
				rptMatAppTemUpdateList.DataBind();
			}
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
			this.cmdMatAppTemUpdOK.Click += new System.EventHandler(this.cmdMatAppTemUpdOK_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void cmdMatAppTemUpdOK_Click(object sender, System.EventArgs e)
		{
			
			//double save - update the current object since those [hide between the step - easier that way
			string strXmlMsg = (string)Session["MatrixSave"];
			try {
				CDataWrapper.ExecuteMethod("WorkflowSave",strXmlMsg,m_objSessionToken);
			}
			catch (Exception ex) {
				CClientScript.RegisterAlertScriptBlock("AlertMessage",ex.Message, this, true);
				RegisterClientScriptBlock("closenow","<script language=\"javascript\">window.close();</script>");
				return;
			}
			
			bool bSaveEmployees = chkMatAppTemUpdEmployees.Checked;
			bool bSaveManagers = chkMatAppTemUpdManagers.Checked;

			// With neither box ticked, only the template save has happened, and the windows close.
			if (!bSaveEmployees && !bSaveManagers) {
				SaveAndClose();
				return;
			}

			//convert to a WorkflowTemplateUpdate
			//<WorkflowTemplateUpdate:WORKFLOWTEMPLATEUPDATE xmlns:WorkflowTemplateUpdate="http://www.privotia.com/schemas/workflowtemplateupdate.xsd">
			//<WORKFLOWS>
			//<WORKFLOW ID="45" />
			//<WORKFLOW ID="65" />
			//</WORKFLOWS>
			//<WORKFLOWEMPLOYEES>
			//<WORKFLOWEMPLOYEE EMPLOYEE="45" />
			//<WORKFLOWEMPLOYEE EMPLOYEE="65" />
			//</WORKFLOWEMPLOYEES>
			//<WORKFLOWMANAGERS>
			//<WORKFLOWMANAGER EMPLOYEE="45" ORDER="1" />
			//<WORKFLOWMANAGER EMPLOYEE="65" ORDER="2" />
			//</WORKFLOWMANAGERS>
			//</WorkflowTemplateUpdate:WORKFLOWTEMPLATEUPDATE>

			CStringBuilderXML xmlMessage = new CStringBuilderXML(false);
			xmlMessage.Append("<WorkflowTemplateUpdate:WORKFLOWTEMPLATEUPDATE xmlns:WorkflowTemplateUpdate=\"http://www.privotia.com/schemas/workflowtemplateupdate.xsd\">");
			xmlMessage.AppendStartTag(CONSTANTS.XMLTAG_WORKFLOWS);

			// Browsers post only ticked checkboxes. Each posted key longer than the prefix and
			// starting with it adds one ID; for example, key "chkSelected45" adds workflow 45.
			string[] astrKeys = Request.Form.AllKeys;
			int iLastKey = astrKeys.GetUpperBound(0);
			int iExtensionLen = m_sCheckSelected.Length;
			for (int i = 0;i <= iLastKey;i++) {
				string sFormKey = astrKeys[i];
				int iKeyLen = sFormKey.Length;
				if ((iKeyLen > iExtensionLen ) && sFormKey.Substring(0,iExtensionLen)==m_sCheckSelected) {
					string strID = sFormKey.Substring(iExtensionLen);
					xmlMessage.AppendIDTag(TRACKIT_ID.Parse(strID));
				}
			}
			xmlMessage.AppendEndTag(CONSTANTS.XMLTAG_WORKFLOWS);

			//modify the xml so that it's no longer a save - extract the appropriate nodes
			XmlDocument xmlDoc = new XmlDocument();
			// With no resolver, loading the XML does not fetch external resources.
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(strXmlMsg);
			XmlNamespaceManager nsmxml = new XmlNamespaceManager(xmlDoc.NameTable);
			// Only the root of the saved XML is prefixed, so the steps below the root are written
			// without a prefix.
			nsmxml.AddNamespace("Workflow","http://www.privotia.com/schemas/workflow.xsd");

			if (bSaveEmployees) {
				// The whole employee section is copied unchanged; if it is absent, nothing is
				// added.
				XmlElement eleEmployees = (XmlElement)xmlDoc.SelectSingleNode("/Workflow:WORKFLOWS/WORKFLOW/WORKFLOWEMPLOYEES", nsmxml);
				if (eleEmployees != null) {
					xmlMessage.Append(eleEmployees.OuterXml);
				}
			}
			if (bSaveManagers) {
				XmlElement eleManagers = (XmlElement)xmlDoc.SelectSingleNode("/Workflow:WORKFLOWS/WORKFLOW/WORKFLOWMANAGERS", nsmxml);
				if (eleManagers != null) {
					xmlMessage.Append(eleManagers.OuterXml);
				}
			}
			

			// The closing tag repeats the prefixed root name opened above.
			xmlMessage.AppendEndTag("WorkflowTemplateUpdate:WORKFLOWTEMPLATEUPDATE");
			

			try{
				CDataWrapper.ExecuteMethod("WorkflowTemplateUpdate",xmlMessage, m_objSessionToken);
			}
			catch (Exception ex) {
				// At this point the template is already saved; on failure only the alert is shown
				// and both windows stay open.
				CClientScript.RegisterAlertScriptBlock("AlertMessage",ex.Message, this, true);
				return;
			}
			SaveAndClose();
		}

		protected void SaveAndClose()
		{
			//clos thte sub window, then refresh the parent window -
			CStringBuilderEx sbClientScript = new CStringBuilderEx();
			sbClientScript.Append("<script language=\"javascript\">");
			// window.opener is the edit popup and its opener the page that launched it, which is
			// reloaded before both popups close.
			sbClientScript.Append("window.opener.opener.location=window.opener.opener.location;");
			sbClientScript.Append("window.opener.close();\r\n");
			sbClientScript.Append("window.close();");
			sbClientScript.Append("</script>");
			RegisterClientScriptBlock("SaveAndClose",(string)sbClientScript);
		}
	} // class
} //Namespace
