/*
 * Runs a report-wizard popup step that lets the user pick custom-field name/value pairs, turns
 * them into the matching link IDs and adds those IDs to the report request XML kept in
 * Session["REPORTXML"]. OnInit reads the query string, maps the list type to a one-letter link
 * type and, on first load, sets the list box query and stores a return URL. The Back, Next and
 * Finish handlers each check the selection and call BuildReportXML, which reuses the session XML,
 * removes any earlier block for this list and appends a fresh one built from the posted selection.
 * Session["PAGE"] holds a stack of visited wizard URIs that OnPreRender and Next use to show the
 * back button and move forward.
 */
namespace webservicesUI {
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using webservicesUI.classes;
	using Privotia.Shared;
	using System.Collections;
	/// <summary>
	///		Summary description for pop_wizard_customfields.
	/// </summary>
	public class pop_wizard_customfields : CPage {
		protected System.Web.UI.WebControls.Button cmdBack;
		protected System.Web.UI.WebControls.CheckBox chkRprtCustomFieldsCustomFields;
		protected webservicesUI.controls.CLabel lblRprtCustomFieldsReportListBox;
		protected webservicesUI.controls.CNestedListBox lstRprtCustomFieldsFilterList;
		protected webservicesUI.controls.CBackButton cmdRprtCustomFieldsCBackButton;
		protected System.Web.UI.WebControls.Button cmdRprtCustomFieldsFinish;
		protected System.Web.UI.WebControls.Button cmdRprtCustomFieldsNext;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdnRprtCustomFieldsReportType;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdnRprtCustomFieldsColumn;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdnRprtCustomFieldsNext;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdnRprtCustomFieldsPrev;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdnRprtCustomFieldsReportID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdnRprtCustomFieldsListFilter;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdnRprtCustomFieldsTimeSheetOptions;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdnRprtCustomFieldsExpenseOptions;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdnRprtCustomFieldsDateFilter;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdnRprtCustomFieldsNextList;
	
		#region Private Class Member Declarations
		private string m_sReportType;
		private string m_sReportName;
		private string m_sReportID;
		private string m_sNextPageString;		
		private string m_sNextPage;
		private string m_sListFilter;
		private string m_sLabelText;
		/// <summary>
		/// Set while the XML is built: true once the posted selection matched at least one link ID,
		/// and false when nothing was posted for the list box.
		/// </summary>
		private bool m_bItem;
		private string m_ListID;
		/// <summary>
		/// Session key holding the URL to return to when the filter checkbox changes.
		/// </summary>
		private string m_sSessionVarID;
		private string m_sEventTarget;
		#endregion 

		/// <summary>
		/// Next shows only when a next page was recorded in the hidden field; otherwise Finish
		/// shows. The back button shows only when the session page stack has entries and its first
		/// entry is not this page's URL. When the first entry equals this URL, that entry is
		/// popped, so the popup's own entry never becomes a back target.
		/// </summary>
		protected override void OnPreRender(EventArgs eArgs) {

			if (Request.Browser.Browser != "IE" ||
				Request.Browser.MajorVersion < WSCONSTANTS.BROWSER_IE_MIN_VERSION) {
				lstRprtCustomFieldsFilterList.Width = new Unit(200);
			}	// end if(Request.Browser != "IE")...
			
			ArrayList myArray = new ArrayList();
			if (hdnRprtCustomFieldsNext.Value == "") {
				cmdRprtCustomFieldsNext.Visible = false;
			}
			else {
				cmdRprtCustomFieldsFinish.Visible = false;
			}
			if (Session["PAGE"] != null) {
				if (((ArrayList)Session["PAGE"]).Count > 0) {
					myArray = (ArrayList)Session["PAGE"];
					Uri temp = (Uri)myArray[0];
					//popup has open/close button
					if (temp.AbsoluteUri == Request.Url.AbsoluteUri) 
					{
						myArray.RemoveAt(0);
						cmdRprtCustomFieldsCBackButton.Visible = false;
					}
					else 
					{
						cmdRprtCustomFieldsCBackButton.Visible = true;
					}
				}
				else {
					cmdRprtCustomFieldsCBackButton.Visible = false;
				}
			}
			else {
				cmdRprtCustomFieldsCBackButton.Visible = false;
			}
	
			// The key checked here is the same string OnInit assigned as the list box ID and that
			// BuildListBoxCriteria passes to CHelpers.SetReportVariablesToSession. The selection
			// made on an earlier submit is therefore restored, and with nothing saved the
			// selection is cleared.
			if (Session["CUSTOMFIELDSFILTER" + m_sListFilter] != null) {
				lstRprtCustomFieldsFilterList.ItemsSelected = (String)Session[lstRprtCustomFieldsFilterList.ID];
			}
			else {
				lstRprtCustomFieldsFilterList.ItemsSelected = "";
			}

			base.OnPreRender(eArgs);
		}

		/// <summary>
		/// OnInit - Page Initialization includes setting up the query for the list box
		/// </summary>
		protected override void OnInit(EventArgs e) {
			lstRprtCustomFieldsFilterList.SelectionMode = ListSelectionMode.Multiple;
			lstRprtCustomFieldsFilterList.Height = new Unit(200);
			// Query string keys: ID is the report, NP the next-page code, LF the list filter, T
			// the label prefix, NAME the report name and RT the list type.
			m_sReportID = Request.QueryString["ID"];
			m_sNextPageString = Request.QueryString["NP"];
			m_sListFilter = Request.QueryString["LF"];
			m_sSessionVarID = "CF" + m_sListFilter;
			lstRprtCustomFieldsFilterList.ListID = m_sListFilter;
			// The list box ID is built from LF, so the posted form key, the session key and the
			// client onchange call all use CUSTOMFIELDSFILTER plus the filter. BuildListIDXML and
			// BuildListBoxCriteria read the selection back under this name.
			lstRprtCustomFieldsFilterList.ID = "CUSTOMFIELDSFILTER" + m_sListFilter;
			lstRprtCustomFieldsFilterList.Attributes["onchange"] = "Javascript:SelectionChanged('" + HttpUtility.JavaScriptStringEncode(lstRprtCustomFieldsFilterList.ID) + "','cmdRprtCustomFieldsSelectAll');";
			m_sLabelText = Request.QueryString["T"];
			//Get name of item clicked (that is if this is a postback)
			m_sEventTarget = Request.Form["__EVENTTARGET"];
			m_sReportName = Request.QueryString["NAME"];
			//Determine which list the user clicked on
			m_ListID = Request.QueryString["RT"];
			// This overwrites the key set from LF a few steps above, so the return URL is stored
			// under CF plus the RT list type.
			m_sSessionVarID = "CF" + m_ListID;

			// Maps the list type to the CUSTOMTEMPLATE.LINKTYPE letter used in both SQL queries.
			// The three group lists PGLIST, TGLIST and EGLIST share G, and an unknown RT leaves
			// m_sReportType null.
			switch (m_ListID)  {
				case "ELIST":
					m_sReportType = "E";
					break;
				case "PLIST":
					m_sReportType = "P";
					break;
				case "PGLIST":
					m_sReportType = "G";
					break;
				case "TLIST":
					m_sReportType = "T";
					break;
				case "TGLIST":
					m_sReportType = "G";
					break;
				case "EGLIST":
					m_sReportType = "G";
					break;
				case "RLIST":
					m_sReportType = "N";
					break;
				case "CLIST":
					m_sReportType = "C";
					break;

				default:
					break;
			}

			// With an empty NP, the next page comes from the posted hidden field, which carries it
			// across postbacks; otherwise CHelpers.FindNextPage resolves the code against the
			// report ID.
			if(m_sNextPageString == "") {
				m_sNextPage = Request.Form["hdnRprtCustomFieldsNext"];
			}
			else {
				m_sNextPage = CHelpers.FindNextPage(m_sNextPageString,m_sReportID);
			}
			
			// Populate the list box: Don't read from the database since name/value is not in Session
			if(!Page.IsPostBack) {
				// On first load only, this stores the next page in the hidden field that
				// OnPreRender tests, sets the list query and remembers the referring URL, so that
				// changing the checkbox can return there.
				hdnRprtCustomFieldsNext.Value = m_sNextPage;
					
				PopulateCustomFieldsListBox();
				chkRprtCustomFieldsCustomFields.Checked = true;
				chkRprtCustomFieldsCustomFields.AutoPostBack = true;
				this.chkRprtCustomFieldsCustomFields.Text = "Filter by Custom Field";
				if(Session[m_sSessionVarID] == null ||
					Session[m_sSessionVarID].ToString() == "") {
					Session[m_sSessionVarID] = this.Request.UrlReferrer;
				}

			}
			InitializeComponent();
			base.OnInit(e);
		}

		#region Helper Functions
		/// <summary>
		/// Builds a query that lists each distinct template name and value pair for one link type,
		/// sorted by name and then value, and hands it to the list box through m_sSQL. The link
		/// type comes from Session["REPORTTYPE"] when it is set and non-empty; otherwise it comes
		/// from the RT mapping. With T set to Project, the label reads Project Custom Fields:.
		/// </summary>
		private void PopulateCustomFieldsListBox() {
			CStringBuilderSQL sb = new CStringBuilderSQL();
			lstRprtCustomFieldsFilterList.Items.Clear();
			sb.Append("SELECT CUSTOMTEMPLATE.NAME, CUSTOMVALUE.VALUE FROM CUSTOM, CUSTOMVALUE, CUSTOMTEMPLATE WHERE CUSTOM.CUSTOMTEMPLATE=CUSTOMTEMPLATE.ID AND CUSTOMVALUE.CUSTOM=CUSTOM.ID AND CUSTOMTEMPLATE.LINKTYPE='");
			if(Session["REPORTTYPE"] == null || Session["REPORTTYPE"].ToString() == "") {
				sb.Append(m_sReportType);
			}
			else {
				sb.Append(Session["REPORTTYPE"].ToString());
			}
			sb.Append("' GROUP BY CUSTOMTEMPLATE.NAME, CUSTOMVALUE.VALUE ORDER BY CUSTOMTEMPLATE.NAME, CUSTOMVALUE.VALUE");
	
			lstRprtCustomFieldsFilterList.m_sSQL = sb.ToString();	
			this.chkRprtCustomFieldsCustomFields.Checked = true;
			lblRprtCustomFieldsReportListBox.Text = m_sLabelText + " Custom Fields:";
		}
		#endregion
		
		#region Web Form Designer generated code
		private void InitializeComponent() {
			this.chkRprtCustomFieldsCustomFields.CheckedChanged += new System.EventHandler(this.chkRprtCustomFieldsCustomFields_CheckedChanged);
			this.cmdRprtCustomFieldsCBackButton.Click += new System.EventHandler(this.cmdRprtCustomFieldsCBackButton_Click);
			this.cmdRprtCustomFieldsFinish.Click += new System.EventHandler(this.cmdRprtCustomFieldsFinish_Click);
			this.cmdRprtCustomFieldsNext.Click += new System.EventHandler(this.cmdRprtCustomFieldsNext_Click);
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// An empty selection clears the session entry named from the list ID plus the report ID
		/// and shows an alert, so the user stays on the page. Otherwise the list block is written
		/// into the session XML before the back control navigates.
		/// </summary>
		private void cmdRprtCustomFieldsCBackButton_Click(object sender, System.EventArgs e) {
			if (!CHelpers.ValidateReportListBox(lstRprtCustomFieldsFilterList)) {
				Session[lstRprtCustomFieldsFilterList.ID + m_sReportID] = null; 
				CClientScript.RegisterAlertScriptBlock("AlertMessage", "Please select at least one item to report on from the list.", this, false);
			}
			else {
				Session["REPORTXML"] = this.BuildReportXML("Back");
				cmdRprtCustomFieldsCBackButton.OnClick(e);
			}
		}

		/// <summary>
		/// If a return URL was stored in OnInit, it and the saved selection are cleared and the
		/// browser goes back to it. Otherwise a report wizard URL is rebuilt from the report ID,
		/// the session report name, the posted report type (or LF), the posted previous page (or
		/// NP) and the label text.
		/// </summary>
		private void chkRprtCustomFieldsCustomFields_CheckedChanged(object sender, System.EventArgs e) {
			if(Session[m_sSessionVarID] != null) {
				string sURL = Session[m_sSessionVarID].ToString();
				Session[m_sSessionVarID] = null;
				Session["CUSTOMFIELDSFILTER" + m_sListFilter] = null;
				Response.Redirect(sURL, true);
			}
			else {
				CStringBuilderEx sb = new CStringBuilderEx();
				sb.Append("pop_report_wizard.aspx?ID=");
				sb.Append(m_sReportID);
				sb.Append("&NAME=");
				sb.Append(Convert.ToString(Session["REPORTNAME"]));
				sb.Append("&LF=");
				if(Request.Form["hdnRprtCustomFieldsReportType"] == "") {
					sb.Append(m_sListFilter);
				}
				else {
					sb.Append(Request.Form["hdnRprtCustomFieldsReportType"]);
				}
				sb.Append("&NP=");
				if(Request.Form["hdnRprtCustomFieldsPrev"] == "") {
					sb.Append(m_sNextPageString);
				}
				else {
					sb.Append(Request.Form["hdnRprtCustomFieldsPrev"]);
				}
                sb.Append("&T=");
				sb.Append(this.lblRprtCustomFieldsReportListBox.Text.Replace("List:", " "));
				Response.Redirect(sb.ToString(), true);				
			}

		}

		/// <summary>
		/// After the check passes, the XML is built with its closing part. It is stored and the
		/// report window opened only when the selection matched at least one link ID or the list
		/// box is hidden, so a selection with no matches produces no report.
		/// </summary>
		private void cmdRprtCustomFieldsFinish_Click(object sender, System.EventArgs e) {
			if (!CHelpers.ValidateReportListBox(lstRprtCustomFieldsFilterList)) {
				Session[lstRprtCustomFieldsFilterList.ID + m_sReportID] = null; 
				CClientScript.RegisterAlertScriptBlock("AlertMessage", "Please select at least one item to report on from the list.", this, false);
			}
			else {
				CStringBuilderXML oReportXML = new CStringBuilderXML(false);
				oReportXML = this.BuildReportXML("Finish");
                if (m_bItem || !lstRprtCustomFieldsFilterList.Visible) {
                    Session["REPORTXML"] = oReportXML;
                    CClientScript.OpenReportWindow(this);
                }
			}
		}

		/// <summary>
		/// The XML is built before the check, so BuildListBoxCriteria runs its query even when the
		/// alert is then shown. On success with matches, the XML is stored and this URL is pushed
		/// onto the page stack for the back button.
		/// </summary>
		private void cmdRprtCustomFieldsNext_Click(object sender, System.EventArgs e) {
			CStringBuilderXML oReportXML = new CStringBuilderXML(false);
			ArrayList popArray = new ArrayList();
			oReportXML = this.BuildReportXML("Next");
			if (!CHelpers.ValidateReportListBox(lstRprtCustomFieldsFilterList)) {
				Session[lstRprtCustomFieldsFilterList.ID + m_sListFilter] = null; 
				CClientScript.RegisterAlertScriptBlock("AlertMessage", "Please select at least one item to report on from the list.", this, false);
			}
			else {
				if (m_bItem) {
					Session["REPORTXML"] = oReportXML;
					if (Session["PAGE"] != null) {
						popArray = (ArrayList)Session["PAGE"];
					}
					popArray.Add(Request.Url);
					this.Page.Session["PAGE"] = popArray;
					// Relative next pages resolve against this URL and keep its host. An absolute
					// URL on another host fails the case-insensitive host comparison and is not
					// followed.
					Uri nextUri = new Uri(Request.Url, m_sNextPage);
					if (String.Compare(nextUri.Host, Request.Url.Host, true) == 0) {
						Response.Redirect(m_sNextPage, true);
					}
				}
			}
		}
		#endregion
		#region XML Functions

		/// <summary>
		/// Wraps the link IDs in an element named after the list type, such as PLIST, with the list
		/// filter as its FIELD attribute and an IDS element inside. XmlConvert.EncodeLocalName
		/// makes the name a valid XML name. When nothing was posted for the list box, IDS stays
		/// empty and m_bItem is reset.
		/// </summary>
		private string BuildListIDXML(string sList) {
			CStringBuilderXML idXML = new CStringBuilderXML(false);
			sList = System.Xml.XmlConvert.EncodeLocalName(sList);
			idXML.Append("<" + sList + " FIELD=\"" + HttpUtility.HtmlAttributeEncode(m_sListFilter) + "\">");
			idXML.AppendStartTag("IDS");
			if(Request.Form["CUSTOMFIELDSFILTER" + m_sListFilter] != null) {
				idXML.Append(BuildListBoxCriteria());
			}
			else {
				m_bItem = false;
			}
			idXML.AppendEndTag("IDS");
			idXML.AppendEndTag(sList);		
			return idXML.ToString();
		}
	
		/// <summary>
		/// Takes the comma-separated selection posted by the list box and hands it to
		/// CHelpers.SetReportVariablesToSession. It then converts the link IDs returned by the
		/// filter query to XML through CHelpers.BuildIDsXML.
		/// </summary>
		private string BuildListBoxCriteria() {
		
			string sItems;
			string sLinkIDs;
			//store names only in session variables;
			string sSelItemsIDs = Request.Form["CUSTOMFIELDSFILTER" + m_sListFilter];
			ArrayList arrRetLinkIDs = new ArrayList();
			//save the selected items to the session		
			CHelpers.SetReportVariablesToSession("CUSTOMFIELDSFILTER" + m_sListFilter, sSelItemsIDs);
			// GetSQLForFilterCustomFields returns the result of running the query, not SQL text,
			// and CHelpers.GetExecuteQueryResults turns that result into the ID list.
			sItems = GetSQLForFilterCustomFields(sSelItemsIDs, m_sReportType);
			
			arrRetLinkIDs = CHelpers.GetExecuteQueryResults(sItems);

			//we have criteria in the listbox so we need to append the values ot the xml
			if(arrRetLinkIDs.Count > 0) {
				m_bItem = true;
			}
			sLinkIDs = CHelpers.BuildIDsXML(arrRetLinkIDs); 
			return sLinkIDs;
		}

		/// <summary>
		/// Each comma-separated item holds a template name and a value joined by the ~~+~~ marker.
		/// For example, Region~~+~~East adds (CUSTOMTEMPLATE.NAME='Region' AND
		/// CUSTOMVALUE.[VALUE]='East') OR, with single quotes doubled. An item without the marker
		/// has no t[1] and throws IndexOutOfRangeException.
		/// </summary>
		private string GetSQLForFilterCustomFields(string sSelectedItems, string sReportType) {
			CStringBuilderSQL sb = new CStringBuilderSQL();
			//this is a nonconcrete record so lets get the linkables
			sb.Append("SELECT LINKID FROM CUSTOM, CUSTOMTEMPLATE, CUSTOMVALUE WHERE CUSTOM.CUSTOMTEMPLATE=CUSTOMTEMPLATE.ID AND CUSTOMVALUE.CUSTOM=CUSTOM.ID AND CUSTOMTEMPLATE.LINKTYPE='" + sReportType + "' AND (");
			string[] sSelectedPropertyNames =  sSelectedItems.Split(new char[] {','});  //parse the results to build the in clause
			foreach(string s in sSelectedPropertyNames) {
                string temp = s.Replace("~~+~~", "`");
				string[] t = temp.Split(new char[] {'`'});
                sb.Append("(CUSTOMTEMPLATE.NAME='" + t[0].Replace("'", "''") + "' AND CUSTOMVALUE.[VALUE]='" + t[1].Replace("|``||``", ",").Replace("'", "''") + "') OR ");
			}
            string sRetSQL = sb.ToString();
			//remove the last OR
			sRetSQL = sRetSQL.Substring(0, sRetSQL.Length - 4);
			sb.Clear();
			sb.Append(sRetSQL);
			sb.Append(" ) GROUP BY LINKID");
			return CDataWrapper.ExecuteQuery(sb.ToString(), m_objSessionToken);			
		}

		/// <summary>
		/// Reuses the request XML stored in session so that earlier wizard steps are kept. On the
		/// first step it starts the ReportRequest root, a REPORTREQUEST element for this report ID
		/// and a PARAMETERS section.
		/// </summary>
		private CStringBuilderXML BuildReportXML(string sButton) {
			CStringBuilderXML reportXML = new CStringBuilderXML(false);
			CStringBuilderXML tempXML = new CStringBuilderXML(false);
			if(Session["REPORTXML"] != null) { //if we have some xml in the session then use it
				reportXML = (CStringBuilderXML) Session["REPORTXML"];
			}
			else {
				reportXML.Append("<ReportRequest:REPORTREQUESTS xmlns:ReportRequest=\"http://www.privotia.com/schemas/reportrequest.xsd\">");
				//add our report tag, use the report ID since this request has to tie into the preselected report
				if (reportXML.ToString().IndexOf("REPORTREQUEST ID", 0, reportXML.Length) < 0) {
					reportXML.Append("<REPORTREQUEST ID=\"" + m_sReportID +"\" PARAMETER=\""); 			
				}
				reportXML.Append("", "<PARAMETERS>");
			}
			// Removing any earlier block for this list type, matched by its escaped opening tag,
			// makes revisiting the step replace the block rather than repeat it.
			reportXML = CXMLHelpers.RemoveDuplicateXML("&lt;" + m_ListID,reportXML);
			reportXML.Append("", this.BuildListIDXML(m_ListID));
			if (sButton == "Finish") {
				reportXML.Append(CXMLHelpers.BuildReportEndXML());
			}
			return reportXML;
		}
		#endregion

	}
}	
