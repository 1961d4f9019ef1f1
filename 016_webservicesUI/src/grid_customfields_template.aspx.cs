/*
 * Shows custom field templates in a grid, filtered by the entity link type chosen in a drop-down.
 * OnInit fills the drop-down on first load. OnPreRender restores the selection from a one-shot
 * cookie or from Session["linktype"], adds a hidden formurl field, and on a fresh load with no
 * stored filter calls UpdateFilter to store the link-type SQL filter in session. Render then
 * rewrites the coded columns of the session table Session["GRID"] into readable text, and fills
 * APPLIESTO by running two count queries per row.
 */
using System;

using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Privotia;
using Privotia.Shared;
using webservicesUI.classes;

namespace webservicesUI
{
	public class grid_customfields_template : CPage
	{
		protected PlaceHolder formurlspace;

		protected webservicesUI.controls.CLabel lblGridCustomFieldTemplatesView;

		protected webservicesUI.controls.CDropDownList ddlGridCustomFieldTemplatesView;

		private string m_sCookieAction = "";

		private string m_sCookieGridAction = "";

		/// <summary>
		/// View name from the session cookie; it is only acted on during a first (non-postback)
		/// load.
		/// </summary>
		private string m_sViewName = "";

		protected HtmlInputHidden hdnViewType;
		protected HtmlInputHidden firstload;
		protected webservicesUI.controls.CGrid grdCustomFieldsTemplate;

		protected override void OnPreRender(EventArgs eArgs)
		{
			base.OnPreRender(eArgs);

			m_sCookieAction = CCookie.Get("action");
			m_sCookieGridAction = CCookie.Get("GridAction");

			// On a first load, a non-empty view name picks the matching drop-down item. Teams,
			// Project_Group, Expense_Categories and Task_Group all map to LINKTYPE_GROUP, and
			// CustomFields_Template maps to LINKTYPE_ACTEXP; any other name leaves the selection
			// unchanged.
			m_sViewName = CCookieManager.GetCookie("NORLERASessionCookie", "CustomFieldView");

			if (!IsPostBack)
			{
				if (m_sViewName != "")
				{
					switch (m_sViewName)
					{
						case "ActExp":
							ddlGridCustomFieldTemplatesView.Items.FindByValue(CONSTANTS.LINKTYPE_ACTEXP).Selected = true;
							break;
						case "Client":
							ddlGridCustomFieldTemplatesView.Items.FindByValue(CONSTANTS.LINKTYPE_CLIENT).Selected = true;
							break;
						case "Employee":
							ddlGridCustomFieldTemplatesView.Items.FindByValue(CONSTANTS.LINKTYPE_EMPLOYEE).Selected = true;
							break;
						case "Estimated_Expense":
							ddlGridCustomFieldTemplatesView.Items.FindByValue(CONSTANTS.LINKTYPE_ESTEXP).Selected = true;
							break;
						case "Teams":
							ddlGridCustomFieldTemplatesView.Items.FindByValue(CONSTANTS.LINKTYPE_GROUP).Selected = true;
							break;
						case "Project_Group":
							ddlGridCustomFieldTemplatesView.Items.FindByValue(CONSTANTS.LINKTYPE_GROUP).Selected = true;
							break;
						case "Expense_Categories":
							ddlGridCustomFieldTemplatesView.Items.FindByValue(CONSTANTS.LINKTYPE_GROUP).Selected = true;
							break;
						case "Task_Group":
							ddlGridCustomFieldTemplatesView.Items.FindByValue(CONSTANTS.LINKTYPE_GROUP).Selected = true;
							break;
						case "Overtime":
							ddlGridCustomFieldTemplatesView.Items.FindByValue(CONSTANTS.LINKTYPE_OVERTIME).Selected = true;
							break;
						case "Projects":
							ddlGridCustomFieldTemplatesView.Items.FindByValue(CONSTANTS.LINKTYPE_PROJECT).Selected = true;
							break;
						case "Rates":
							ddlGridCustomFieldTemplatesView.Items.FindByValue(CONSTANTS.LINKTYPE_RATE).Selected = true;
							break;
						case "Regions":
							ddlGridCustomFieldTemplatesView.Items.FindByValue(CONSTANTS.LINKTYPE_REGION).Selected = true;
							break;
						case "Task":
							ddlGridCustomFieldTemplatesView.Items.FindByValue(CONSTANTS.LINKTYPE_TASK).Selected = true;
							break;
						case "Timesheets":
							ddlGridCustomFieldTemplatesView.Items.FindByValue(CONSTANTS.LINKTYPE_TRANS).Selected = true;
							break;
						case "CustomFields_Template":
							ddlGridCustomFieldTemplatesView.Items.FindByValue(CONSTANTS.LINKTYPE_ACTEXP).Selected = true;
							break;
					}

					// The cookie is cleared so the preset is applied only once. Clearing filtersql
					// makes the fresh-load check further down rebuild the filter for the new
					// selection.
					CCookieManager.SetCookie("NORLERASessionCookie", "CustomFieldView", "");

					Page.Session["linktype"] = this.ddlGridCustomFieldTemplatesView.SelectedItem.Value;
					Page.Session["filtersql"] = null;
				}
				else
				{
					// With no cookie preset, the last link type saved in session is reselected, so
					// returning to the page keeps the user's view.
					if ((Page.Session["linktype"] != null) && (m_sViewName == ""))
					{
						ddlGridCustomFieldTemplatesView.Items.FindByValue(Page.Session["linktype"].ToString()).Selected = true;
					}
				}
			}
				
			//Add the hidden element to the new button cell
				
			if (formurlspace.Controls != null)
			{
				// The hidden formurl value is the form source of the view named by the currView
				// query string, followed by "?currview=" and that view's name.
				CConfigReader configReader = (CConfigReader)Page.Application["ConfigReader"];
				formurlspace.Controls.Add(new LiteralControl("	<input type=hidden id=formurl name=formurl value='"+((CConfigReader.CViewConfig)configReader.View[Request.QueryString["currView"]]).Form.sSrc+"?currview="+((CConfigReader.CViewConfig)configReader.View[Request.QueryString["currView"]]).sName+"'>"));
			}
				
			// A first load without a stored filter builds one from the current selection.
			// Otherwise, after a delete action, only the hidden view type is re-synced with the
			// drop-down.
			if (!IsPostBack && Page.Session["filtersql"] == null)//on a fresh page load
			{
				this.UpdateFilter(null, System.EventArgs.Empty);	
			}
			else if (CCookie.Get("GridAction") == "deleteRecord")
			{
				hdnViewType.Value = this.ddlGridCustomFieldTemplatesView.SelectedItem.Value;
			}

		}

		/// <summary>
		/// Edits the rows of the session grid table in place before the grid renders. Codes that
		/// match no case below stay as they are.
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			string sSelectCountQuery;

			string sID = "";
			string sIsAssignedQuery = "";
			string sCustomTempAssignXML = "";
			string sCustomTempXML = "";
			int iTotalCount;
			int iCurrentCount;

			CDataTable dtGridSource = (CDataTable)Session["GRID"];

			for (int iOuter = 0; iOuter < dtGridSource.Rows.Count; iOuter++)
			{
				DataRow dr = dtGridSource.Rows[iOuter];
				
				switch (dr["TYPE"].ToString())
				{
					case "A":
						dr["TYPE"] = "Alphanumeric" ;
						break;

					case "N":
						dr["TYPE"] = "Numeric";
						break;

					case "X":
						dr["TYPE"] = "Single Choice";
						break;

					case "M":
						dr["TYPE"] = "Multiple Choice";
						break;

					case "D":
						dr["TYPE"] = "Date";
						break;
				}

				// REQUIRED and HIDE are both stored as T/F flags and shown as Yes/No.
				switch (dr["REQUIRED"].ToString())
				{
					case "T":
						dr["REQUIRED"] = "Yes";
						break;

					case "F":
						dr["REQUIRED"] = "No";
						break;

				}

				switch (dr["HIDE"].ToString())
				{
					case "T":
						dr["HIDE"] = "Yes";
						break;

					case "F":
						dr["HIDE"] = "No";
						break;

				}

				// APPLIESTO is only computed for the actual-expense and time-entry link types; all
				// other types show <N/A>.
				if((ddlGridCustomFieldTemplatesView.SelectedItem.Value == CONSTANTS.LINKTYPE_ACTEXP) || (ddlGridCustomFieldTemplatesView.SelectedItem.Value == CONSTANTS.LINKTYPE_TRANS))
				{
					sID = dr["ID"].ToString();			//This is the ID of the custom field to which the entity may under consideration may be linked

					if(ddlGridCustomFieldTemplatesView.SelectedItem.Value == CONSTANTS.LINKTYPE_ACTEXP)
						sSelectCountQuery = "SELECT COUNT (ID) AS 'COUNT' FROM [GROUP] WHERE TYPE ='E' AND ID <> 0";
					else
						sSelectCountQuery = "SELECT COUNT (ID) AS 'COUNT' FROM TASK WHERE ID <> 0";

                    // Despite the variable names, sCustomTempAssignXML holds the total number of
                    // candidate items, and sCustomTempXML holds how many of them this template is
                    // assigned to.
                    CStringBuilderSQL sb = new CStringBuilderSQL();
					sb.Append("SELECT COUNT (LINKID) AS 'COUNT' FROM CUSTOMTEMPLATEASSIGN WHERE CUSTOMTEMPLATE =");
					sb.Append(sID);
					sIsAssignedQuery = sb.ToString();

					sCustomTempAssignXML = CDataWrapper.ExecuteQuery(sSelectCountQuery, m_objSessionToken);
					sCustomTempXML = CDataWrapper.ExecuteQuery(sIsAssignedQuery, m_objSessionToken);

					iTotalCount = GetCountFromXML(sCustomTempAssignXML);
					iCurrentCount = GetCountFromXML(sCustomTempXML);

					// Worked example: with 5 tasks, 0 or 5 assignments give <All Items> and 2
					// assignments give <Specific Items>. If the assignment count exceeds the
					// total, APPLIESTO is left unchanged.
					if(iCurrentCount == 0)
					{
						dr["APPLIESTO"] = "<All Items>";
					}
					else if(iCurrentCount < iTotalCount)
					{
						dr["APPLIESTO"] = "<Specific Items>";
					}
					else if(iCurrentCount == iTotalCount)
					{
						dr["APPLIESTO"] = "<All Items>";
					}
				}
				else
				{
					dr["APPLIESTO"] = "<N/A>";
				}

			}

			// While a new record is being created, the view cannot be switched.
			if(CCookie.Get("action") == "newRecord")
			{
				ddlGridCustomFieldTemplatesView.Enabled=false;
			}

			base.Render(writer);
		}

		private void Page_Load(object sender, System.EventArgs e)
		{			

		}

		/// <summary>
		/// Builds a filter such as " (TABLE.LINKTYPE = 'value' )" using the grid table from the
		/// view config. It stores the filter together with the link type and a newfilter flag in
		/// session, and mirrors the value into the hidden field. It runs on drop-down changes and
		/// on fresh loads, and does nothing when no item is selected.
		/// </summary>
		private void UpdateFilter(object sender, System.EventArgs e)
		{
			if (this.ddlGridCustomFieldTemplatesView.SelectedItem != null)
			{
				CStringBuilderEx sFilter = new CStringBuilderEx();

				sFilter.Append(" (");
				sFilter.Append(m_vcViewConfig.Grid.sTable);
				sFilter.Append(".LINKTYPE = '");
				sFilter.Append(this.ddlGridCustomFieldTemplatesView.SelectedItem.Value);
				sFilter.Append("' ");
				sFilter.Append(")");

				Page.Session["linktype"] = this.ddlGridCustomFieldTemplatesView.SelectedItem.Value;
				hdnViewType.Value = ddlGridCustomFieldTemplatesView.SelectedItem.Value;
				Page.Session["filtersql"] = sFilter.ToString();
				Page.Session["newfilter"] = "true";
			}
		}	

		#region Web Form Designer generated code
		/// <summary>
		/// Items are added only on the first request; on postbacks the list is restored by the
		/// drop-down's view state. Labels come from custom terminology where a tag exists, and the
		/// list is sorted afterwards, so item order does not follow the order of these Add calls.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);

			if (!IsPostBack)
			{
				this.ddlGridCustomFieldTemplatesView.Items.Add(new ListItem("Actual " + CCustomTerminology.GetTerminology(CONSTANTS.CT_TAG_EXPENSES), CONSTANTS.LINKTYPE_ACTEXP));
				this.ddlGridCustomFieldTemplatesView.Items.Add(new ListItem(CCustomTerminology.GetTerminology(CONSTANTS.CT_TAG_CLIENT), CONSTANTS.LINKTYPE_CLIENT));
				this.ddlGridCustomFieldTemplatesView.Items.Add(new ListItem(CCustomTerminology.GetTerminology(CONSTANTS.CT_TAG_EMPLOYEE), CONSTANTS.LINKTYPE_EMPLOYEE));
				this.ddlGridCustomFieldTemplatesView.Items.Add(new ListItem("Estimated " + CCustomTerminology.GetTerminology(CONSTANTS.CT_TAG_EXPENSES), CONSTANTS.LINKTYPE_ESTEXP));
				this.ddlGridCustomFieldTemplatesView.Items.Add(new ListItem("Group",CONSTANTS.LINKTYPE_GROUP));
				this.ddlGridCustomFieldTemplatesView.Items.Add(new ListItem("Overtime", CONSTANTS.LINKTYPE_OVERTIME));
				this.ddlGridCustomFieldTemplatesView.Items.Add(new ListItem(CCustomTerminology.GetTerminology(CONSTANTS.CT_TAG_PROJECT), CONSTANTS.LINKTYPE_PROJECT));
				this.ddlGridCustomFieldTemplatesView.Items.Add(new ListItem(CCustomTerminology.GetTerminology(CONSTANTS.CT_TAG_RATE), CONSTANTS.LINKTYPE_RATE));				
				this.ddlGridCustomFieldTemplatesView.Items.Add(new ListItem(CCustomTerminology.GetTerminology(CONSTANTS.CT_TAG_RECEIVABLES), CONSTANTS.LINKTYPE_INVOICE));				
				this.ddlGridCustomFieldTemplatesView.Items.Add(new ListItem(CCustomTerminology.GetTerminology(CONSTANTS.CT_TAG_REGION), CONSTANTS.LINKTYPE_REGION));
				this.ddlGridCustomFieldTemplatesView.Items.Add(new ListItem(CCustomTerminology.GetTerminology(CONSTANTS.CT_TAG_TASK), CONSTANTS.LINKTYPE_TASK));
				this.ddlGridCustomFieldTemplatesView.Items.Add(new ListItem("Time Entry", CONSTANTS.LINKTYPE_TRANS));
				ddlGridCustomFieldTemplatesView.SortItems();
			}
			// CFLINKTYPE is reset on every request, postbacks included.
			Page.Session["CFLINKTYPE"] = null;
			
		}
		
		/// <summary>
		/// Connects drop-down selection changes to UpdateFilter, which makes the filter follow the
		/// user's choice on postback.
		/// </summary>
		private void InitializeComponent()
		{    
			this.ddlGridCustomFieldTemplatesView.SelectedIndexChanged += new EventHandler(this.UpdateFilter);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Scans the query result XML for the RESULT element, reads its COUNT value and closes the
		/// reader, which ends the loop. If no RESULT element appears, sCount stays empty and
		/// Convert.ToInt32 throws a FormatException.
		/// </summary>
		private int GetCountFromXML(string sXML)
		{
			string sCount = "";
			CNorleraXmlTextReader reader = new CNorleraXmlTextReader(sXML);

			// Whitespace nodes are skipped so that only real elements are compared against RESULT.
			reader.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
			while (reader.Read())
			{
				if (reader.Name == "RESULT")
				{
					sCount = reader["COUNT"].ToString();
					reader.Close();
				}
			}
			return Convert.ToInt32(sCount);
		}
	}
}
