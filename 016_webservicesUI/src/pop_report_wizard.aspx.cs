namespace webservicesUI
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Collections;
	using Privotia.Shared;
	using webservicesUI.classes;
	using webservicesUI.controls;

	// purpose: This form is the first postBack of the report wizard.
	public class pop_report_wizard : CPage
	{
		// The views whose limited access limits the report lists: employees, projects, task groups, tasks
		const long kDragNDrop2_8_0Screens_Reporting_Employees_ID = CONSTANTS.SECOBJ_EMPLOYEE, kDragNDrop2_8_0Screens_Reporting_Projects_ID = CONSTANTS.SECOBJ_PROJECT,
			kDragNDrop2_8_0Screens_Reporting_TaskGroups_ID = CONSTANTS.SECOBJ_TASK_GROUP, kDragNDrop2_8_0Screens_Reporting_Tasks_ID = CONSTANTS.SECOBJ_TASK;
		protected System.Web.UI.WebControls.Button cmdRprtWizardBack;
		private bool m_bCustom;						//Flag for custom filter dialog
		private bool m_bItem;						//Flag to ensure criteria selected

		protected System.Web.UI.WebControls.CheckBox chkRprtWizardCheckBox;
		protected CLabel lblRprtWizardReportListBox;
		protected CNestedListBox lstRprtWizardFilterList;
		protected CBackButton cmdRprtWizardCBackButton;

		protected System.Web.UI.WebControls.Button		 cmdRprtWizardFinish;
		protected System.Web.UI.WebControls.Button		 cmdRprtWizardNext;

		protected HtmlInputHidden hdnRprtWizardReportType;
		protected HtmlInputHidden hdnRprtWizardNext;
		protected HtmlInputHidden hdnRprtWizardPrev;
		protected HtmlInputHidden hdnRprtWizardReportID;
		protected HtmlInputHidden hdnRprtWizardListFilter;
		protected HtmlInputHidden hdnRprtWizardNextList;
		protected HtmlInputButton cmdRprtWizardSelectAll;

		// The criteria selected on the main report page
		private string		m_sReportID = ""; 

		private string		m_sDateFilter     = "";
		private string		m_sReportType    = "";
		private string		m_sList    = "";
		private string		m_sListFilter    = "";
		private string		m_sNextPage    = "";
		private string		m_sEventTarget    = "";
		private string		m_sSessionVarID;

		#region EventMethods
		private void Page_Load(Object sender, System.EventArgs e)
		{
			if (IsPostBack)
			{
				m_sList = Request.Form["hdnRprtWizardReportType"];

				// When OnInit skipped its list switch for Next, Back or the checkbox, the list
				// still carries its designer ID. The posted selection is keyed by the list-type
				// ID, so the ID is set again here. ACTEMP and unknown types keep whatever ID they
				// already have.
				switch(m_sList)
				{

					case "ELIST":
						lstRprtWizardFilterList.ID = "REPORTEMPLOYEES";
						lstRprtWizardFilterList.Prefix = CCustomTerminology.GetTerminology("<EGS>") + ":";
						break;

					case "PLIST":
						lstRprtWizardFilterList.ID = "REPORTPROJECT";
						lstRprtWizardFilterList.Prefix = CCustomTerminology.GetTerminology("<CS>") + ":";
						break;

					case "PGLIST":
						lstRprtWizardFilterList.ID = "REPORTPROJECTGROUP";
						break;

					case "RLIST":
						lstRprtWizardFilterList.ID = "REPORTREGIONS";
						break;

					case "CLIST":
						lstRprtWizardFilterList.ID = "REPORTCLIENT";
						break;

					case "TGLIST":
						lstRprtWizardFilterList.ID = "REPORTTASKGROUP";
						break;

					case "TLIST":
						lstRprtWizardFilterList.ID = "REPORTTASK";
						break;

					case "EGLIST":
						lstRprtWizardFilterList.ID = "REPORTTEAMS";
						break;
				}
				// Mono looks posted fields up by the control IDs it cached before Load: the renamed list reads its selection here.
				((IPostBackDataHandler)lstRprtWizardFilterList).LoadPostData(lstRprtWizardFilterList.ID, Request.Form);

				if (((CheckBox)(sender as Page).FindControl("chkRprtWizardCheckBox")).Attributes["type"] == "ACTEMP")
				{
					lstRprtWizardFilterList.Visible = false;
				}
			}

			// Once the custom-field checkbox has stored this page under its CF key, any later load
			// with a non-empty PAGE history goes straight back to the custom fields page.
			if (Session[m_sSessionVarID] != null && Session["PAGE"] != null && ((ArrayList)Session["PAGE"]).Count > 0)
			{
				RedirectToCustomFields(chkRprtWizardCheckBox, null );
			}
		}
		#endregion

		#region Methods
		#region Overrides
		/// <summary>
		/// Decides which of Next and Finish is shown, whether Back is shown, and restores
		/// selections. It runs after the click handlers, so their session changes are already
		/// visible here.
		/// </summary>
		protected override void OnPreRender(EventArgs eArgs)
		{
			ArrayList alRedirect = new ArrayList();
			string sRedirect;

			// A next step exists only when hdnRprtWizardNext is set, so only one of Next and
			// Finish is shown.
			if (hdnRprtWizardNext.Value == "")
			{
				cmdRprtWizardNext.Visible = false;
			}
			else
			{
				cmdRprtWizardFinish.Visible = false;
			}

			if (Session["PAGE"] != null)
			{
				if (((ArrayList)Session["PAGE"]).Count > 0)
				{
					alRedirect = (ArrayList)Session["PAGE"];
					sRedirect = ((Uri)alRedirect[0]).AbsoluteUri;
					// Entries in the history were stored with F=T on the first visit, while a
					// return visit carries F=F. The stored URL is normalised before it is
					// compared.
					if (sRedirect.IndexOf("F=T", 0, sRedirect.Length) > 0) 
					{
						sRedirect = sRedirect.Replace("F=T", "F=F");
					}
					// If the head of the history is this page itself, it is taken off and Back is
					// hidden, because there is nothing earlier to go back to.
					if (sRedirect == Request.Url.AbsoluteUri)
					{
						alRedirect.RemoveAt(0);
						cmdRprtWizardCBackButton.Visible = false;
					}
					else
					{
						cmdRprtWizardCBackButton.Visible = true;
					}
				}
				else
				{
					cmdRprtWizardCBackButton.Visible = false;
				}
			}
			else
			{
				cmdRprtWizardCBackButton.Visible = false;
			}
			if (Session[lstRprtWizardFilterList.ID] != null)
			{
				// Restores the earlier selection saved under the list's current ID, so the ID must
				// be final before this point. Entries of "-100" are removed before the items are
				// marked.
				lstRprtWizardFilterList.ItemsSelected = ((string)Session[lstRprtWizardFilterList.ID]).Replace("-100","");
			}
			else
			{
				lstRprtWizardFilterList.ItemsSelected = "";
			}
			// These onclick handlers write the button's name into __EVENTTARGET so that OnInit on
			// the next request, which runs before any click event, can tell Next, Finish and Back
			// apart. The Back button writes 'cmdRprtWizardBack', which is the name OnInit tests
			// for, not the control's own ID.
			cmdRprtWizardNext.Attributes["onclick"] = "javascript:document.forms[0].__EVENTTARGET.value='cmdRprtWizardNext'";
			cmdRprtWizardFinish.Attributes["onclick"] = "javascript:document.forms[0].__EVENTTARGET.value='cmdRprtWizardFinish'";
			cmdRprtWizardSelectAll.Attributes["onclick"] = "Javascript:SelectAll('" + lstRprtWizardFilterList.ID + "','" + cmdRprtWizardSelectAll.ID + "');";
			lstRprtWizardFilterList.Attributes["onchange"] = "Javascript:SelectionChanged('" + lstRprtWizardFilterList.ID + "','" + cmdRprtWizardSelectAll.ID + "');";
			cmdRprtWizardCBackButton.Attributes["onclick"] = "javascript:document.forms[0].__EVENTTARGET.value='cmdRprtWizardBack'";
			RegisterClientScriptBlock("CheckIfAllSelected", "<script language=\"javascript\">function IsSelected(){CheckIfSelected('" + lstRprtWizardFilterList.ID  + "','" + cmdRprtWizardSelectAll.ID + "')}</script>");
			
			if (chkRprtWizardCheckBox.Attributes["type"] == "ACTEMP")
			{
				// The saved checked state is applied only when the checkbox did not cause this
				// post, so the user's own click is not overwritten.
				if (this.Page.Request.Form["__EVENTTARGET"] != chkRprtWizardCheckBox.ID)
				{
					if (Session[chkRprtWizardCheckBox.ID] != null && Session[chkRprtWizardCheckBox.ID].ToString() == "on")
					{
						chkRprtWizardCheckBox.Checked = true;
					}
				}
			}
			base.OnPreRender(eArgs);
		}

		/// <summary>
		/// Sets up the list before postback data is processed. The event target is read from the
		/// raw form here because click events have not run yet.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			string sFilterDialog = "";
			string sLimitedAccessSQL = "";
		
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
			base.OnInit(e);
			
			// IndexOf matches any browser name that occurs anywhere inside this string, not only
			// whole names.
			if ("netscape|gecko|opera".IndexOf(Request.Browser.Browser.ToLower()) >= 0)
			{
				ClientTarget = "Uplevel";
			}
			chkRprtWizardCheckBox.AutoPostBack = true;
			chkRprtWizardCheckBox.Text = "Filter by Custom Field";
			hdnRprtWizardReportType.EnableViewState = false;
			hdnRprtWizardNext.EnableViewState = false;
			lstRprtWizardFilterList.SelectionMode = ListSelectionMode.Multiple;
			lstRprtWizardFilterList.Width = Unit.Pixel(200);
			lstRprtWizardFilterList.Height = Unit.Pixel(200);

			//Get REPORTID off querystring
			m_sReportID = Request.QueryString["ID"];

			m_sListFilter = Request.QueryString["LF"];

			//Get DATEFILTER off querystring
			sFilterDialog = Request.QueryString["F"];

			//Get Eventtarget
			m_sEventTarget = Request.Form["__EVENTTARGET"];

			//Get Name Off Querystring
			if (Request.QueryString["NAME"] != null)
			{
				Session["REPORTNAME"] = Request.QueryString["NAME"];
			}

			m_sNextPage = Request.QueryString["NP"];

			string sReportID = Request.QueryString["ID"];

			//Fix for clicking back from analyze pages
			if (m_sNextPage != "" && m_sNextPage != null)
			{
					// An NP query value, set when coming back from a later page, names the
					// remaining steps. The next page is worked out again from it.
					hdnRprtWizardNext.Value = CHelpers.FindNextPage(m_sNextPage, sReportID);
				
			}
			//End Fix

			if (!IsPostBack)
			{
				// F=T on a first request starts a fresh report. Every redirect in
				// ParseReportParameters adds it.
				if (sFilterDialog == "T")
				{
					CHelpers.ClearReportState();
				}
			}
				
			hdnRprtWizardListFilter.Value = m_sListFilter;
			hdnRprtWizardReportID.Value = m_sReportID;		

			// If this is the first time the form as be posted...
			if (!IsPostBack && Request.QueryString["LI"] == null)
			{
				// Paarse the report parameter XML for the LIST captions, the type of report, and
				// size of list in the client's report list box
				ParseReportParameters();
			}
			//The controls hidden inside of the panel cause the following code to execute when the panel is expanded.
			//The following lines do not need to be executed upon the fitler panel expansion.
			if (m_sEventTarget != "cmdRprtWizardNext" && m_sEventTarget != "cmdRprtWizardBack" && m_sEventTarget != chkRprtWizardCheckBox.ID)
			{
				// OnInit runs before Page_Load, so on a postback m_sList is still empty here. It
				// is filled only by ParseReportParameters on the first request, or else taken from
				// the LI query value.
				if (m_sList == "")
				{
					m_sList = Request.QueryString["LI"];
				}

				CStringBuilderSQL sbSQLStatement = new CStringBuilderSQL();
				lstRprtWizardFilterList.Items.Clear();

				// An unmatched list type leaves the list empty and its ID unchanged.
				switch(m_sList) 
				{
					case "ELIST":														//If the report being run has an Employee/Group list
						sLimitedAccessSQL = "";
						if (m_esCurrentSecurity.HasLimitedAccess(kDragNDrop2_8_0Screens_Reporting_Employees_ID))				//if the user has limited access
						{
							sLimitedAccessSQL = BuildLimitedAccessSQL("ELIST");
						}
						sbSQLStatement.Append("SELECT [GROUP].NAME, FULLNAME=RTRIM(EMPLOYEE.LAST) + ', ' + RTRIM(EMPLOYEE.FIRST), EMPLOYEE.ID FROM [GROUP],EMPLOYEE WHERE EMPLOYEE.[GROUP]=[GROUP].ID AND [GROUP].HIDE='F' AND EMPLOYEE.ID>=100");
							sbSQLStatement.Append(sLimitedAccessSQL);
						sbSQLStatement.Append("ORDER BY [GROUP].NAME, EMPLOYEE.LAST, EMPLOYEE.FIRST");
						lstRprtWizardFilterList.m_sSQL = sbSQLStatement.ToString();
						lstRprtWizardFilterList.ID = "REPORTEMPLOYEES";
						lstRprtWizardFilterList.Prefix = CCustomTerminology.GetTerminology("<EGS>") + ":";
						lblRprtWizardReportListBox.Text = "<E> List:";
						hdnRprtWizardReportType.Value = "ELIST";
						break;

					case "PLIST":														//else if the report being run has a Project iist
						sLimitedAccessSQL = "";
						if (m_esCurrentSecurity.HasLimitedAccess(kDragNDrop2_8_0Screens_Reporting_Projects_ID))					//if the user has limited access
						{
							sLimitedAccessSQL = BuildLimitedAccessSQL("PLIST");
						}
						sbSQLStatement.Append("SELECT CLIENT.NAME AS CNAME, PROJECT.NAME AS PNAME, PROJECT.ID FROM CLIENT,PROJECT WHERE PROJECT.ID>=99 AND PROJECT.CLIENT=CLIENT.ID AND PROJECT.HIDE='F'");
						sbSQLStatement.Append(sLimitedAccessSQL);
						sbSQLStatement.Append("ORDER BY CLIENT.NAME, PROJECT.NAME");
						lstRprtWizardFilterList.m_sSQL = sbSQLStatement.ToString();
						lstRprtWizardFilterList.ID = "REPORTPROJECT";
						lstRprtWizardFilterList.Prefix = CCustomTerminology.GetTerminology("<CS>") + ":";
						lblRprtWizardReportListBox.Text = "<P> List:";
						hdnRprtWizardReportType.Value = "PLIST";
						break;

					case "CLIST":												//else if the report being run has a Client list
						lstRprtWizardFilterList.m_sSQL = "SELECT NAME, ID FROM CLIENT WHERE ID>=100 AND HIDE='F' ORDER BY NAME";
						lstRprtWizardFilterList.ID = "REPORTCLIENT";
						lblRprtWizardReportListBox.Text = "<C> List:";
						hdnRprtWizardReportType.Value = "CLIST";
						break;

					case "ACTEMP":
						lstRprtWizardFilterList.Visible = false;
						// The active-employee flag has no list. Disabling it makes Back skip list
						// validation, and hiding it makes Next and Finish skip it too.
						lstRprtWizardFilterList.ID = null;
						lblRprtWizardReportListBox.Visible = false;	
						cmdRprtWizardSelectAll.Visible = false;
						//Update the label text
						chkRprtWizardCheckBox.Text = HttpUtility.HtmlEncode(CCustomTerminology.EmbedTerminology("Active <ES> Only"));
						chkRprtWizardCheckBox.Attributes["type"] = "ACTEMP";
						hdnRprtWizardReportType.Value = "ACTEMP";
						lstRprtWizardFilterList.Enabled = false;
						break;

					case "RLIST":												//else if the report being run has a Regions list
						lstRprtWizardFilterList.m_sSQL = "SELECT NAME, ID FROM REGION WHERE ID>=100 AND HIDE='F' ORDER BY NAME";
						lstRprtWizardFilterList.ID = "REPORTREGIONS";
						lblRprtWizardReportListBox.Text = CCustomTerminology.GetTerminology("<NS>") + " List:";
						hdnRprtWizardReportType.Value = "RLIST";
						break;

					case "PGLIST":												//else if the report being run has a Project Group list
						lstRprtWizardFilterList.m_sSQL = "SELECT NAME, ID FROM [GROUP] WHERE [GROUP].TYPE = 'P' AND ID>=95 AND [GROUP].HIDE = 'F'  AND OUTSIDE= ' ' ORDER BY NAME";
						lstRprtWizardFilterList.ID = "REPORTPROJECTGROUP";
						lblRprtWizardReportListBox.Text = CCustomTerminology.GetTerminology("<PG>") + " List:";
						hdnRprtWizardReportType.Value = "PGLIST";
						break;

					case "TGLIST":											//else if the report being run has a Task Group list
						sLimitedAccessSQL = "";
						if (m_esCurrentSecurity.HasLimitedAccess(kDragNDrop2_8_0Screens_Reporting_TaskGroups_ID))			//if the user has limited access
						{
							sLimitedAccessSQL = BuildLimitedAccessSQL("TGLIST");
						}
						sbSQLStatement.Append("SELECT NAME, ID FROM [GROUP] WHERE [GROUP].TYPE = 'A' AND ID>=95 AND [GROUP].HIDE = 'F' AND OUTSIDE=' '");
						sbSQLStatement.Append(sLimitedAccessSQL);
						sbSQLStatement.Append("ORDER BY NAME");
						lstRprtWizardFilterList.m_sSQL = sbSQLStatement.ToString();
						lstRprtWizardFilterList.ID = "REPORTTASKGROUP";
						lblRprtWizardReportListBox.Text = CCustomTerminology.GetTerminology("<TG>") + " List:";
						hdnRprtWizardReportType.Value = "TGLIST";
						break;
					
					case "EGLIST":
						lstRprtWizardFilterList.m_sSQL = "SELECT  NAME, ID FROM [GROUP] WHERE [GROUP].TYPE = 'T' AND ID>=95 AND [GROUP].HIDE = 'F' AND OUTSIDE=' '" +
							" ORDER BY NAME";
						lstRprtWizardFilterList.ID = "REPORTTEAMS";
						lblRprtWizardReportListBox.Text = CCustomTerminology.GetTerminology("<EG>") + " List:";
						hdnRprtWizardReportType.Value = "EGLIST";
						break;

					case "TLIST":														//else if the report being run has a Task list
						sLimitedAccessSQL = "";
						if (m_esCurrentSecurity.HasLimitedAccess(kDragNDrop2_8_0Screens_Reporting_Tasks_ID))					//if the user has limited access
						{
							sLimitedAccessSQL = BuildLimitedAccessSQL("TLIST");
						}
						sbSQLStatement.Append("SELECT NAME, ID FROM TASK WHERE ID >= 100 AND HIDE='F'");
						sbSQLStatement.Append(sLimitedAccessSQL);
						sbSQLStatement.Append("ORDER BY NAME");
						lstRprtWizardFilterList.m_sSQL = sbSQLStatement.ToString();
						lstRprtWizardFilterList.ID = "REPORTTASK";
						lblRprtWizardReportListBox.Text = CCustomTerminology.GetTerminology("<T>") + " List:";
						hdnRprtWizardReportType.Value = "TLIST";
						break;
				}
			}
			// Create or Add the Session Var to hold the next screen in the chain		
			if (m_sList != "")
			{
				// Each list type has its own session key, for example "CFELIST". CFIDS keeps every
				// key in use, each only once.
				m_sSessionVarID = "CF" + m_sList;
			}
			else
			{
				// With no list type known from the parameters or LI, the posted hidden field
				// supplies it. It must be present, or ToString throws.
				m_sSessionVarID = "CF" + Request.Form["hdnRprtWizardReportType"].ToString();
			}
            ArrayList alSession = new ArrayList();
            if (Session["CFIDS"] != null)
            {
                alSession = (ArrayList)Session["CFIDS"];
            }
            if (!alSession.Contains(m_sSessionVarID))
            {
                alSession.Add(m_sSessionVarID);
            }

            Session["CFIDS"] = alSession;
		}

		#region web controls
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.chkRprtWizardCheckBox.CheckedChanged += new System.EventHandler(this.chkRprtWizardCheckBox_CheckedChanged);
			this.cmdRprtWizardCBackButton.Click += new System.EventHandler(this.cmdRprtWizardCBackButton_Click);
			this.cmdRprtWizardFinish.Click += new System.EventHandler(this.cmdRprtWizardFinish_Click);
			this.cmdRprtWizardNext.Click += new System.EventHandler(this.cmdRprtWizardNext_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#region Private Methods

		/// <summary>
		/// Limits the list to rows that have no leader (0) or are led by the current user. Only the
		/// four types that check limited access call this method.
		/// </summary>
		private string BuildLimitedAccessSQL(string sList)
		{
			CStringBuilderEx sbSQLStatement = new CStringBuilderEx();

			if(sList == "ELIST")
			{
				sbSQLStatement.Append("AND (EMPLOYEE.[GROUP]=0 OR [GROUP].LEADER=");
			}
			else if(sList == "PLIST")
			{
				sbSQLStatement.Append("AND (PROJECT.LEADER=0 OR PROJECT.LEADER=");
			}
			else if(sList == "TLIST")
			{
				sbSQLStatement.Append("AND (TASK.LEADER=0 OR TASK.LEADER=");
			}
			else if(sList == "TGLIST")
			{
				sbSQLStatement.Append(" AND ([GROUP].LEADER=0 OR [GROUP].LEADER= ");
			}

			sbSQLStatement.Append(m_tidCurrentUserID.ToString());
			sbSQLStatement.Append(")");

			return sbSQLStatement.ToString();
		}

		/// <summary>
		///		This method will build the XML for the report request
		///		May only contain partial XML if the user selected the
		///		Back button or has not yet completed all the steps of the wizard.
		/// </summary>
		/// <returns>
		///		A String containing partial or complete XML for the report request
		/// </returns>

		private CStringBuilderXML BuildReportXML(string sButton)
		{
		
			CStringBuilderXML sbReportXML = new CStringBuilderXML(false);
			string sTemp;
			CStringBuilderXML sbTempXML = new CStringBuilderXML(false);

			// Continue the report request already held in the session...
			if (Session["REPORTXML"] != null)
			{
				sbReportXML = (CStringBuilderXML)Session["REPORTXML"];
			}
			// ...or create it from scratch
			else
			{
				// Begin with the Report Request XML root
                sbReportXML.Append("<ReportRequest:REPORTREQUESTS xmlns:ReportRequest=\"http://www.reportrequest.example/schemas/reportrequest.xsd\">");
				// add the Report Request tag				
				if(sbReportXML.ToString().IndexOf("REPORTREQUEST ID", 0 , sbReportXML.Length) < 0)
				{
					// The posted hidden field is used when present. On the first request the ID
					// comes from the query string instead.
					if (Request.Form["hdnRprtWizardReportID"] == null)
					{
						sbReportXML.Append("<REPORTREQUEST ID=\"" + HttpUtility.HtmlAttributeEncode(m_sReportID) + "\" PARAMETER=\"");
					}
					else
					{
						sbReportXML.Append("<REPORTREQUEST ID=\"" + HttpUtility.HtmlAttributeEncode(Request.Form["hdnRprtWizardReportID"]) + "\" PARAMETER=\"");
					}
				}

				// Begin with the beginning parameter tag 
                sbReportXML.Append("", "<PARAMETERS>");
			}

			// Get the report Type  - EList, PList or Client is the only 
			// one that this pert actually cares about
			sTemp = Request.Form["hdnRprtWizardReportType"];

            if (sTemp != null)
            {
                switch (sTemp)
                {

                    case "ACTEMP": // If the List is the Active Employee Indicator Flag
                        sbReportXML.Append("", "<ACTEMP ACTIVEEMPLOYEES=\"");
                        // A checkbox posts "on" only when it is checked. An absent value therefore
                        // means F.
                        if (Request.Form["chkRprtWizardCheckBox"] == "on")
                        {
                            sbReportXML.Append("T");
                            CHelpers.SetReportVariablesToSession(chkRprtWizardCheckBox.ID, "on");
                        }
                        else
                        {
                            sbReportXML.Append("F");
                            CHelpers.SetReportVariablesToSession(chkRprtWizardCheckBox.ID, "off");
                        }
                        sbReportXML.Append("", "\"/>");

                        break;

                    default: // Otherwise the list is an ElistParameters or PList Parameter or OList Parameter 
                        //Remove Duplicate data for PList
                        sbReportXML = CXMLHelpers.RemoveDuplicateXML("&lt;" + sTemp + " FIELD", sbReportXML);
                        sbReportXML.Append("", BuildListIDXML(sTemp));
                        break;
                }
            }
			// if the user hit the Finish at the bottom of the form...
			// then append the termination tags
            if (sButton == "Finish")
			{
				sbReportXML.Append(CXMLHelpers.BuildReportEndXML());
			}

			// return the partial or complete XML back to the caller
			return (sbReportXML);		
		}

		private string BuildListIDXML(string sList)
		{
			CStringBuilderXML sbIDsXML = new CStringBuilderXML(false);
			// The list name becomes an element name, so it is encoded to a valid XML name. The
			// FIELD value is attribute-encoded.
			sList = System.Xml.XmlConvert.EncodeLocalName(sList);

			sbIDsXML.Append("<");
			sbIDsXML.Append(sList);
			sbIDsXML.Append(" FIELD=\"");
			sbIDsXML.Append(HttpUtility.HtmlAttributeEncode(Request.Form["hdnRprtWizardListFilter"]));
			sbIDsXML.Append("\">");

			sbIDsXML.AppendStartTag("IDS");

			// If nothing is selected, or the list has no posted field, an empty IDS element is
			// written and m_bItem stays false. Finish then does not open the report.
			if (Request.Form[lstRprtWizardFilterList.ID] != null)
			{
				sbIDsXML.Append(BuildListBoxCriteria());
			}
			else
			{
				m_bItem = false;
			}
			sbIDsXML.AppendEndTag("IDS");

			sbIDsXML.AppendEndTag(sList);

			return (sbIDsXML.ToString());
		}

		private string BuildListBoxCriteria()
		{
			string sSelectedItems;
			string sReturnXML;
			ArrayList alReportIDs = new ArrayList();

			sSelectedItems = Request.Form[lstRprtWizardFilterList.ID];

			CHelpers.SetReportVariablesToSession(lstRprtWizardFilterList.ID, sSelectedItems);

			if (!m_bCustom)
			{
				//Load non-custom id's to arraylist
				string[] sIDs = null;
				sIDs = sSelectedItems.Split(',');

				if (sIDs.Length > 0)
				{
					m_bItem = true;
				}

				sReturnXML = CHelpers.BuildIDsXML(sIDs);
			}
			else
			{
				string sSql = GetSQLForFilterCustomFields(sSelectedItems, m_sReportType);
				alReportIDs = CHelpers.GetExecuteQueryResults(sSql);
				if (alReportIDs.Count > 0)
				{
					m_bItem = true;
				}
				sReturnXML = CHelpers.BuildIDsXML(alReportIDs);
			}

			return (sReturnXML);
		}

		/// <summary>
		/// Each selected item is "name+value", and items are separated by commas. For example,
		/// "Dept+Sales,Region+East" gives (NAME='Dept' AND VALUE='Sales') OR (NAME='Region' AND
		/// VALUE='East'). Every item must contain '+', or sValue[1] throws. Single quotes are
		/// doubled.
		/// </summary>
		private string GetSQLForFilterCustomFields(string sSelectedItems, string sReportType)
		{
			CStringBuilderSQL sbSQLStatement = new CStringBuilderSQL();

			string sFilter;											// the stripped filter condition
			string[] sWhere;										// the strings and values within the filter
			string[] sValue;										// the string and the value within the above filter

			// Build the sql that will return all the Report IDs 
			// that match the options the user has selected
			sbSQLStatement.Append("SELECT LINKID " +
				"FROM CUSTOM, " +
				"CUSTOMTEMPLATE, " +
				"CUSTOMVALUE " +
				"WHERE CUSTOM.CUSTOMTEMPLATE=CUSTOMTEMPLATE.ID AND " +
				"CUSTOMVALUE.CUSTOM=CUSTOM.ID AND " +
                	"CUSTOMTEMPLATE.LINKTYPE='");
			sbSQLStatement.Append((sReportType ?? "").Replace("'", "''"));
			sbSQLStatement.Append("' AND (");

			foreach(string filter in sSelectedItems.Split(','))
			{
				// Note: Filters are broken up into the string and the value separated by a +
				// sFilter should equal to string+value
				sFilter = filter;
				// put filter into sWhere[]			
				sWhere = sFilter.Split('+');	
				// put filter into sValue[]
				sValue  = sFilter.Split('+');

				// Build the where statement
				sbSQLStatement.Append("(CUSTOMTEMPLATE.NAME='" + sWhere[0].Replace("'", "''") +
					"' AND CUSTOMVALUE.[VALUE]='" + sValue[1].Replace("'", "''") +
                    "') OR ");
			}//end foreach(split(',')

			//Truncate the previous OR
			string sSqlTemp = sbSQLStatement.ToString();
			// Cuts off the " OR " (4 characters) left after the last item.
			sSqlTemp = sSqlTemp.Substring(0, sSqlTemp.Length -4);
			sbSQLStatement.Clear();
			sbSQLStatement.Append(sSqlTemp);

			sbSQLStatement.Append(" ) GROUP BY LINKID");

			string sSql = sbSQLStatement.ToString();

            sSql = CDataWrapper.ExecuteQuery(sSql, m_objSessionToken);
			return sSql;
		}
		private void cmdRprtWizardCBackButton_Click(object sender, System.EventArgs e)
		{
			// The user pressed the back button, so store the
			// selections made so far and go back
			if (lstRprtWizardFilterList.Enabled)
			{
				// If validation fails, the saved selection for this list is cleared and an alert
				// is shown. The page stays where it is.
				if (!CHelpers.ValidateReportListBox(lstRprtWizardFilterList))
				{
					Session[lstRprtWizardFilterList.ID] = null;
					CClientScript.RegisterAlertScriptBlock("AlertMessage", "Please select at least one item to report on from the list.", this, false);

				}	
				else
				{
					CStringBuilderXML sbReportXML = new CStringBuilderXML(false);
					
					sbReportXML = BuildReportXML("Back");
					Session["REPORTXML"] = sbReportXML;
					((CBackButton)sender).OnClick(e);
				}

			}
			else
			{
				CStringBuilderXML sbReportXML = new CStringBuilderXML(false);
					
				sbReportXML = BuildReportXML("Back");
				Session["REPORTXML"] = sbReportXML;
				((CBackButton)sender).OnClick(e);
			}
		}			
		
		private void cmdRprtWizardNext_Click(object sender, System.EventArgs e)
		{
			// Declare local variables
			CStringBuilderXML sbReportXML = new CStringBuilderXML(false);
			CStringBuilderEx sbAnalyzeURL = new CStringBuilderEx();
			ArrayList alSelectedSession = new ArrayList();

			// Build the report XML from the selections the user has made so far
			sbReportXML = BuildReportXML("Next");

			// Redirect to the next proper page based on the list choice the user made on the first page
			string sRedirect = Request.Form["hdnRprtWizardNext"];

			// The list box is validated before anything is saved to the session, so a failed check
			// leaves the earlier REPORTXML and history as they were.
			if (lstRprtWizardFilterList.Visible == true)
			{
				if (!CHelpers.ValidateReportListBox(lstRprtWizardFilterList))
				{
					Session[lstRprtWizardFilterList.ID] = null;
					CClientScript.RegisterAlertScriptBlock("AlertMessage", "Please select at least one item to report on from the list.", this, false);
					return;

				}

			}

			// The next-page value comes from a posted field. Only a local target is followed;
			// otherwise nothing is saved and no redirect happens.
			if (!IsLocalRedirect(sRedirect))
			{
				return;
			}

			Session["REPORTTYPE"] = m_sReportType;
			Session["REPORTXML"] = sbReportXML;
			if (Session["PAGE"] != null)
			{
				alSelectedSession = (ArrayList)Session["PAGE"];
			}
			// Adds this page to the history, which OnPreRender reads to decide whether Back is
			// shown.
			alSelectedSession.Add(Request.Url);
			this.Page.Session["PAGE"] = alSelectedSession;
			Response.Redirect(sRedirect);

		}

		/// <summary>
		/// Null, empty or unparsable URLs are rejected. Relative URLs are accepted unless they
		/// start with "//", "/\" or "\", which browsers read as a link to another host. Absolute
		/// URLs must use http or https and name the same host as this request.
		/// </summary>
		private bool IsLocalRedirect(string sUrl)
		{
			Uri uri;
			if (String.IsNullOrEmpty(sUrl) || !Uri.TryCreate(sUrl.Trim(), UriKind.RelativeOrAbsolute, out uri))
			{
				return false;
			}
			if (!uri.IsAbsoluteUri)
			{
				string sTrimmed = sUrl.Trim();
				return !sTrimmed.StartsWith("//") && !sTrimmed.StartsWith("/\\") && !sTrimmed.StartsWith("\\");
			}
			return (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
				&& String.Equals(uri.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase);
		}
		
		private void cmdRprtWizardFinish_Click(object sender, System.EventArgs e)
		{
			if (lstRprtWizardFilterList.Visible == true)
			{
				if (!CHelpers.ValidateReportListBox(lstRprtWizardFilterList))
				{
					Session[lstRprtWizardFilterList.ID] = null;
					CClientScript.RegisterAlertScriptBlock("AlertMessage", "Please select at least one item to report on from the list.", this, false);
					return;

				}

			}


			CStringBuilderXML sbReportXML = new CStringBuilderXML(false);

			// The user pressed the finish button, so go ahead and
			// send the parameter to the report system
			sbReportXML = BuildReportXML("Finish");
			
			// Check to make sure some items where selected from the list box
			if (m_bItem == true || lstRprtWizardFilterList.Visible == false)
			{
				Session["REPORTXML"] = sbReportXML;
				CClientScript.OpenReportWindow(this);
			}

		}


		//************************************************************
		//Name:		chkRprtWizardCheckBox_CheckedChanged
		//Purpose:	To determine where transfer to; custom fields
		//or back to the report selection page.
		//Access:	Private
		//Parameters:	object sender, System.EventArgs e
		//returns:	none
		//************************************************************/				
		private void chkRprtWizardCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			RedirectToCustomFields(sender, e);
		}

		
		/// <summary>
		/// This function takes the sender control from the chkCustomField_CheckedChanged
		/// and redirects appropriately.
		/// </summary>
		private void RedirectToCustomFields(object sender, System.EventArgs e)
		{
			// Every list type redirects to the custom fields page except the active-employee flag,
			// whose checkbox only toggles the ACTEMP parameter.
			if (((CheckBox)sender).Attributes["type"] != "ACTEMP" ||sender == null  )
			{
				CStringBuilderEx sbAnalyzeURL = new CStringBuilderEx();

				sbAnalyzeURL.Append("pop_wizard_customfields.aspx?ID=");
				sbAnalyzeURL.Append(m_sReportID);
				sbAnalyzeURL.Append("&NAME=");
				sbAnalyzeURL.Append(Convert.ToString(Session["REPORTNAME"]));
				sbAnalyzeURL.Append("&RT=");
				if (Request.Form["hdnRprtWizardReportType"] == null)
				{
					sbAnalyzeURL.Append(m_sList);
				}
				else
				{
					sbAnalyzeURL.Append(Request.Form["hdnRprtWizardReportType"]);
				}

				sbAnalyzeURL.Append("&NP=");
				if (Request.Form["hdnRprtWizardPrev"] == null || Request.Form["hdnRprtWizardPrev"] == "")
				{
					sbAnalyzeURL.Append(Request.QueryString["NP"]);
				}
				else
				{
					sbAnalyzeURL.Append(Request.Form["hdnRprtWizardPrev"]);
				}
				sbAnalyzeURL.Append("&LF=");
				if (Request.Form["hdnRprtWizardListFilter"] == null)
				{
					sbAnalyzeURL.Append(m_sListFilter);
				}
				else
				{
					sbAnalyzeURL.Append(Request.Form["hdnRprtWizardListFilter"]);
				}
				sbAnalyzeURL.Append("&T=");
				sbAnalyzeURL.Append(lblRprtWizardReportListBox.Text.Replace("List:", " "));
			
				// The CF key gets this page's URL, which is what later makes Page_Load redirect
				// again. The Back visibility is saved so the custom fields page can restore it.
				this.Page.Session["BACK"] = cmdRprtWizardCBackButton.Visible;
				Session[m_sSessionVarID] = this.Page.Request.Url;
				Response.Redirect(sbAnalyzeURL.ToString());
			}
		}

		/// <summary>
		/// Routine to parse all the information out of the report parameter xml
		/// </summary>
		/// <returns></returns>
		private void ParseReportParameters()
		{

			string sReportXML;
			string sParameters;

			sReportXML = CDataWrapper.ReportGetReportParameters(m_sReportID, m_objSessionToken);
		
			// The parameter XML is expected to open with a tag whose name starts with "TPA",
			// followed only by whole tags. For example, "<ELIST-A><PLIST-B>" after the first tag
			// gives m_sList "ELIST", alLists ["ELIST-A","PLIST-B"], a previous list of "PLIST-B"
			// and a list filter of "A".
			if (sReportXML.Substring(sReportXML.IndexOf("<") + 1,3) == "TPA")
			{
				//Add the tilers to the tab strip and the table below. Use the parameter received,
				//rather than hardcoding the tabs.
				sParameters = sReportXML.Substring(sReportXML.IndexOf(">") + 1, sReportXML.Length - (sReportXML.IndexOf(">") + 1));
				if (sParameters.Length > 0)
				{

					ArrayList alLists = new ArrayList();
					CStringBuilderEx sbPrev = new CStringBuilderEx();
					
					// The first tag's name must contain '-'. Both this and sDateType[1] below
					// depend on it.
					m_sList = sParameters.Substring(sParameters.IndexOf("<") + 1,sParameters.IndexOf("-") - (sParameters.IndexOf("<") + 1));

					int i =0;
					// Each pass drops the text up to and including the next '>'. Text after the
					// last '>' that has no '>' of its own would never get shorter, so the
					// parameters must end on a '>'.
					while (sParameters.Length > 0)
					{
						alLists.Add(sParameters.Substring(sParameters.IndexOf("<") + 1, sParameters.IndexOf(">") - (sParameters.IndexOf("<") + 1)));
						
						sParameters = sParameters.Substring(sParameters.IndexOf(">") + 1, sParameters.Length - (sParameters.IndexOf(">") + 1));
						
						i++;
                        
					}
				
					//Get the sql necessary to create the current list values
					string[] sDateType = alLists[0].ToString().Split('-');
					if (alLists.Count > 1)
					{
						for(int j = 1; j <alLists.Count ; j++)
						{
							sbPrev.Append(alLists[j].ToString());
							sbPrev.Append(",");
						}
						string sTemp = sbPrev.ToString();
						sbPrev.Clear();
                        // Only the trailing comma is removed, so two tags give "B-x,C-y".
                        sbPrev.Append(sTemp.Remove(sTemp.LastIndexOf(","),1));
						hdnRprtWizardPrev.Value = sbPrev.ToString();
					}
					switch (m_sList)
					{
						// These steps have their own pages. The remaining tags go along as NP, and
						// F=T makes the target page start with cleared report state.
						case "FROMTODATE":
							//User needs to define date boundaries for further analysis
							Response.Redirect("pop_report_daterange.aspx?ID=" + m_sReportID + "&DF=" + sDateType[1] + "&NP=" + sbPrev.ToString() + "&F=T");
							break;
                        case "TIMESHEETOPTIONS":
                            Response.Redirect("pop_wizard_timesheetoptions.aspx?ID=" + m_sReportID + "&DF=" + sDateType[1] + "&NP=" + sbPrev.ToString() + "&F=T");
							break;
						case "EXPENSEOPTIONS":
                            Response.Redirect("pop_wizard_expenseoptions.aspx?ID=" + m_sReportID + "&DF=" + sDateType[1] + "&NP=" + sbPrev.ToString() + "&F=T");
							break;
						case "TIMESHEETOVER":
                            Response.Redirect("pop_wizard_overunder.aspx?ID=" + m_sReportID + "&DF=" + sDateType[1] + "&NP=" + sbPrev.ToString() + "&F=T&OU=O");
							break;
						case "TIMESHEETUNDER":
                            Response.Redirect("pop_wizard_overunder.aspx?ID=" + m_sReportID + "&DF=" + sDateType[1] + "&NP=" + sbPrev.ToString() + "&F=T&OU=U");
							break;				

						case "PSLIST": 
                            Response.Redirect("pop_report_projectstatus.aspx?ID=" + m_sReportID + "&DF=" + sDateType[1] + "&NP=" + sbPrev.ToString() + "&F=T");
							break;

						default:
							//no other listboxes require user additional input, so build form
							// taking into account date, listbox choice and tap clicks
							hdnRprtWizardListFilter.Value = sDateType[1];
							hdnRprtWizardNext.Value = CHelpers.FindNextPage(sbPrev.ToString(), m_sReportID);
							break;
				

					}//end switch lists

				}//ends if length > 0
				else
				{
					//There are no further parameters, just run the report
					Session["REPORTXML"] = BuildReportXML("Finish");
					// With no list tags at all, the report is built and opened at once, with no
					// wizard step.
					CClientScript.OpenReportWindow(this);
				}
			}//ends if ptrparameter
		}

		#endregion Private Methods

		#endregion Web Controls
		#endregion Overrides
		#endregion Methods
	}
}
