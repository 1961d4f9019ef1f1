/*
 * Drives a report-wizard step where the user picks one or more project statuses, which are
 * recorded as a PSLIST element in the report XML kept in Session["REPORTXML"]. OnInit renames the
 * list box to "PROJECTSTATUS", the name used both as the form field and as the session key for the
 * selection. On the first request it also fills six status options and works out the next page.
 * The Next, Finish and Back handlers require at least one selection. OnPreRender restores the
 * saved selection from session and shows or hides Back using the Session["PAGE"] URL list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml.Xsl;
using webservicesUI.classes;
using webservicesUI.controls;
using Privotia.Shared;

namespace webservicesUI
{
	public class pop_report_projectstatus : webservicesUI.classes.CPage
	{
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdnReportID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdnStatusFilter;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdnNext;
		protected System.Web.UI.HtmlControls.HtmlInputHidden __EVENTTARGET;
		protected System.Web.UI.WebControls.Button cmdSelectAll;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdnDateFilter;
		protected webservicesUI.controls.CListBox lstProjectStatus;
		protected webservicesUI.controls.CBackButton cmdCBackButton;
		protected System.Web.UI.WebControls.Button cmdFinish;
		protected System.Web.UI.WebControls.Button cmdNext;

		/// <summary>
		/// Assigned only on the first request; on postbacks BuildReportXML reads the posted
		/// hdnReportID instead.
		/// </summary>
		string m_sReportID;
		protected webservicesUI.controls.CLabel lblProjectStatus;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdnMoveBack;


		/// <summary>
		/// A postback whose event target is "cmdBack" saves the current selection as an open
		/// (non-Finish) build before any handler runs.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{	
			//******Persist Session for back buttons******
			if(Request.Form["__EVENTTARGET"] == "cmdBack")
				Session["REPORTXML"] = BuildReportXML("Next");
		}

		// View the Back Button
		protected override void OnPreRender(System.EventArgs eArgs)
		{
			ArrayList objURLS = new ArrayList();

			// With no next page this is the last step, so only Finish is shown; otherwise only
			// Next is shown.
			if (this.hdnNext.Value == "")
			{
				this.cmdNext.Visible = false;
			}
			else
			{
				this.cmdFinish.Visible = false;
			}

			if (Session["PAGE"] != null)
			{
				//Retrieve Session and List based on the top page
				if (((ArrayList)Session["PAGE"]).Count > 0)
				{
					objURLS = (ArrayList)Session["PAGE"];
					string objUrl = ((Uri)objURLS[0]).AbsoluteUri;

					//Replace F=T or F=F, otherwise the Back Button doesn't work
					if (objUrl.IndexOf("F=T", 0, objUrl.Length) > 0)
						objUrl = objUrl.Replace("F=T","F=F");

					//If the current URL is the top of the stack, remove it
					if (objUrl == this.Request.Url.AbsoluteUri)
					{
						// The session list itself is changed here, so the removal lasts without
						// writing it back.
						objURLS.RemoveAt(0);
						cmdCBackButton.Visible = false;
					}
					else
					{
						cmdCBackButton.Visible = true;
					}
				}
				else
				{
					cmdCBackButton.Visible = false;
				}							 
			}
			else
			{
				cmdCBackButton.Visible = false;
			}

			// This runs after the handlers, so when validation has failed and cleared the session
			// key, the list renders with nothing selected.
			if(Session[lstProjectStatus.ID] != null)
				lstProjectStatus.ItemsSelected = (string)Session[lstProjectStatus.ID];
			else
				lstProjectStatus.ItemsSelected = "";
			base.OnPreRender(eArgs);
		}

		protected override void OnInit(System.EventArgs e)
		{
			this.lstProjectStatus.SelectionMode = ListSelectionMode.Multiple;
			this.lstProjectStatus.Width = 300;
			this.lstProjectStatus.Height = 200;
			// Changing the ID before postback data loads keeps the posted field name and the
			// session key both "PROJECTSTATUS".
			this.lstProjectStatus.ID = "PROJECTSTATUS";

			if (!IsPostBack)
			{
				this.hdnStatusFilter.Value = Request.QueryString["DF"];
				string sNextPage = Request.QueryString["NP"];
				m_sReportID = Request.QueryString["ID"];
				this.hdnReportID.Value = m_sReportID;
				
				if (sNextPage != "")
					this.hdnNext.Value = CHelpers.FindNextPage(sNextPage,m_sReportID);

				// The single-letter values E, Q, A, R, T and F are what the browser posts and what
				// goes into the IDS element; only the display text comes from custom terminology.
				this.lstProjectStatus.Items.Add(new ListItem(CCustomTerminology.GetTerminology("<PSE>"), "E"));
				this.lstProjectStatus.Items.Add(new ListItem(CCustomTerminology.GetTerminology("<PSQ>"), "Q"));
				this.lstProjectStatus.Items.Add(new ListItem(CCustomTerminology.GetTerminology("<PSA>"), "A"));
				this.lstProjectStatus.Items.Add(new ListItem(CCustomTerminology.GetTerminology("<PSR>"), "R"));
				this.lstProjectStatus.Items.Add(new ListItem(CCustomTerminology.GetTerminology("<PST>"), "T"));
				this.lstProjectStatus.Items.Add(new ListItem(CCustomTerminology.GetTerminology("<PSF>"), "F"));

				// Override terminology, when being displayed to user in other place instead of single letters
				this.lblProjectStatus.Text = "<P> Status List:";
			}

			InitializeComponent();
			base.OnInit(e);
		}
		
		///	Required method for Designer support - do not modify
		///	the contents of this method with the code editor.
		private void InitializeComponent()
		{    
			this.cmdCBackButton.Click += new System.EventHandler(this.cmdCBackButton_Click);
			this.cmdFinish.Click += new System.EventHandler(this.cmdFinish_Click);
			this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// The argument is used only to test for "Finish"; "Back" and "NEXT" both return open XML
		/// that a later page can extend.
		/// </summary>
		private CStringBuilderXML BuildReportXML(string sButton)
		{
			string sStatus;
			string[] objStatus=null;

			// Build XML for report selection
			CStringBuilderXML sbReport = new CStringBuilderXML(false);

			if (Session["REPORTXML"] != null)
			{
				sbReport = (CStringBuilderXML)Session["REPORTXML"];
			}
			else
			{
				// With no stored XML, the report ID comes from the posted hidden field, which
				// falls back to m_sReportID on a first-request build.
				if (Request.Form["hdnReportID"] == null)
					sbReport.Append(CXMLHelpers.BuildReportStartXML(m_sReportID));
				else
					sbReport.Append(CXMLHelpers.BuildReportStartXML(Request.Form["hdnReportID"]));
			}

			//the project statuses
			sStatus = Request.Form[lstProjectStatus.ID];

			// A multi-select list posts its values joined by commas, for example "E,A,T", which
			// the split turns into three IDs. With nothing selected the field is absent, so no
			// PSLIST is written and any earlier one stays.
			if (sStatus != null)
			{	
				CHelpers.SetReportVariablesToSession(lstProjectStatus.ID, sStatus);

                objStatus = sStatus.Split(',');

				//Remove duplicate "&lt;PSLIST"
				sbReport = CXMLHelpers.RemoveDuplicateXML("&lt;PSLIST",sbReport);

				// FIELD is the DF query value that OnInit copied into hdnStatusFilter.
				sbReport.Append("", "<PSLIST FIELD=\"" + Request.Form["hdnStatusFilter"] + "\"><IDS>");
				sbReport.Append("", (string)CHelpers.BuildIDsXML(objStatus));
				sbReport.Append("", "</IDS></PSLIST>");
			}

			if (sButton == "Finish")
			{
				sbReport.Append(CXMLHelpers.BuildReportEndXML());
				return sbReport;
			}
			else
			{
				return sbReport;
			}
		}

		private void cmdCBackButton_Click(object sender, System.EventArgs e)
		{
			//Check for item in the list before page loads
			if (!CHelpers.ValidateReportListBox(lstProjectStatus))
			{
				// Set Session variable to null to clear selected values
				Session[lstProjectStatus.ID] = null;
				CClientScript.RegisterAlertScriptBlock("AlertMessage", "Please select at least one item to report on from the list.", this, false);
				return;
			}

			// Builds and stores the XML only after validation passes; the back control then
			// performs the navigation.
			Session["REPORTXML"] = BuildReportXML("Back");
			((CBackButton)sender).OnClick(e);
		}

		private void cmdNext_Click(object sender, System.EventArgs e)
		{
			// The XML is stored before validation, so a failed check leaves the session XML
			// updated but clears the saved selection.
			Session["REPORTXML"] = BuildReportXML("NEXT");

			if (CHelpers.ValidateReportListBox(lstProjectStatus))
			{
				ArrayList objURLS = new ArrayList();

				//Add this URL to the the Session
				if (Session["PAGE"] != null)
				{
					objURLS = (ArrayList)Session["PAGE"];
				}

				// The URL is appended to the end of the list, while OnPreRender compares only the
				// first entry.
				objURLS.Add(Request.Url);
				this.Page.Session["PAGE"] = objURLS;
				// A relative hdnNext is resolved against the current URL, and the redirect happens
				// only when the host matches case-insensitively.
				Uri nextUri = new Uri(Request.Url, Request.Form["hdnNext"]);
				if (String.Compare(nextUri.Host, Request.Url.Host, true) == 0)
				{
					Response.Redirect(Request.Form["hdnNext"], true);
				}
			}
			else
			{
				// Set Session variable to null to clear selected values
				Session[lstProjectStatus.ID] = null;
				CClientScript.RegisterAlertScriptBlock("AlertMessage", "Please select at least one item to report on from the list.", this, false);
			}
		}

		private void cmdFinish_Click(object sender, System.EventArgs e)
		{
			//Check for item in the list before page loads
			if (CHelpers.ValidateReportListBox(lstProjectStatus))
			{
				// Appends the closing XML and then opens the report window, which the display page
				// fills from session.
				Session["REPORTXML"] = BuildReportXML("Finish");
				CClientScript.OpenReportWindow(this);
			}
			else
			{
				// Set Session variable to null to clear selected values
				Session[lstProjectStatus.ID] = null;
				CClientScript.RegisterAlertScriptBlock("AlertMessage", "Please select at least one item to report on from the list.", this, false);
			}
		}
	}
}
