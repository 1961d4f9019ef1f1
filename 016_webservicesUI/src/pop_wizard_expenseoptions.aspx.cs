/*
 * Runs the expense-options step of the report wizard: one checkbox that limits the report to
 * billable expenses. The choice is saved through CHelpers.SetReportVariablesToSession and written
 * into the report request XML in Session["REPORTXML"] as an EXPENSEOPTIONS element that replaces
 * any earlier one. OnInit adds client script so that Next and Back write their own names into
 * __EVENTTARGET, which lets Page_Load recognise a Back submit and save the XML first. Next pushes
 * this URL onto the Session["PAGE"] stack and redirects; Finish closes the XML and opens the
 * report window.
 */
namespace webservicesUI
{
	using System;
	using System.Collections;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using webservicesUI.classes;
	using webservicesUI.controls;
	using Privotia.Shared;

	/// <summary>
	///		Summary description for pop_wizard_expenseoptions.
	/// </summary>
	public class pop_wizard_expenseoptions : CPage
	{
		protected System.Web.UI.WebControls.CheckBox chkRprtExpenseOptionsCheckBox;
		protected System.Web.UI.WebControls.Button cmdRprtExpenseOptionsFinish;
		protected System.Web.UI.WebControls.Button cmdRprtExpenseOptionsNext;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdnRprtExpenseOptionsNext;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdnRprtExpenseOptionsReportID;
		protected webservicesUI.controls.CBackButton cmdRprtExpenseOptionsCBackButton;
	
		#region Private Class Members
		private string m_sReportID;
		#endregion
        
		/// <summary>
		/// Restores the checkbox from the session value stored under its ID, where on means
		/// checked. With no saved value, the control keeps its posted state.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			//Since criteria may come from the back button then we need to check for the event target
			if(Request.Form["__EVENTTARGET"]=="cmdRprtExpenseOptionsBack") {
				// Passing Next here means no closing XML is added, because BuildReportXML adds it
				// only for FINISH.
				Session["REPORTXML"] = this.BuildReportXML("Next");
 			}
			if(Session[chkRprtExpenseOptionsCheckBox.ID] != null) {
				if(Session[chkRprtExpenseOptionsCheckBox.ID].ToString() == "on") {
					this.chkRprtExpenseOptionsCheckBox.Checked = true;
				}
				else {
					this.chkRprtExpenseOptionsCheckBox.Checked = false;
				}
			}
		}

		#region Overriden Functions
		/// <summary>
		/// The button logic matches the other wizard steps, except that F=T in the stacked URL is
		/// turned into F=F before the comparison. An entry recorded with F=T therefore still
		/// matches this page and is popped.
		/// </summary>
		protected override void OnPreRender(EventArgs eArgs) {
			ArrayList myArray = new ArrayList();
			if (hdnRprtExpenseOptionsNext.Value == "") {
				cmdRprtExpenseOptionsNext.Visible = false;
			}
			else {
				cmdRprtExpenseOptionsFinish.Visible = false;
			}
			if (Session["PAGE"] != null) {
				if (((ArrayList)Session["PAGE"]).Count > 0) {
					myArray = (ArrayList)Session["PAGE"];
					
					//popup has open/close button use the myarray before removing
					string tempURL = ((Uri)myArray[0]).AbsoluteUri;
					if (tempURL.IndexOf("F=T", 0, tempURL.Length) > 0) {
						tempURL = tempURL.Replace("F=T", "F=F");
					}
					if (tempURL == Request.Url.AbsoluteUri) {
						myArray.RemoveAt(0);
						this.cmdRprtExpenseOptionsCBackButton.Visible = false;
					}
					else {
						this.cmdRprtExpenseOptionsCBackButton.Visible = true;
					}
				}
				else {
					cmdRprtExpenseOptionsCBackButton.Visible = false;
				}
			}
			else {
				this.cmdRprtExpenseOptionsCBackButton.Visible = false;
			}			
			base.OnPreRender(eArgs);
		}

		override protected void OnInit(EventArgs e) {
			// These scripts set __EVENTTARGET, which Page_Load reads on the following request.
			this.cmdRprtExpenseOptionsNext.Attributes["onclick"] = "document.forms[0].__EVENTTARGET.value='cmdRprtExpenseOptionsNext'";
			this.cmdRprtExpenseOptionsCBackButton.Attributes["onclick"] = "document.forms[0].__EVENTTARGET.value='cmdRprtExpenseOptionsBack'";
			m_sReportID = Request.QueryString["ID"];
			this.hdnRprtExpenseOptionsReportID.Value = m_sReportID;
			this.chkRprtExpenseOptionsCheckBox.Text = "Show Billable Only";

			//populate the controls
			if(!Page.IsPostBack) {
				string sNextPageString;
				sNextPageString = Request.QueryString["NP"];
				if(sNextPageString != "") {
					hdnRprtExpenseOptionsNext.Value = CHelpers.FindNextPage(sNextPageString,m_sReportID);
				}
			}
			InitializeComponent();
			base.OnInit(e);
		}
		#endregion

		#region Web Form Designer generated code

		private void InitializeComponent() {
			this.cmdRprtExpenseOptionsNext.Click += new System.EventHandler(this.cmdRprtExpenseOptionsNext_Click);
			this.cmdRprtExpenseOptionsFinish.Click += new System.EventHandler(this.cmdRprtExpenseOptionsFinish_Click);
			this.ID = "pop_wizard_expenseoptions";
			this.Load += new System.EventHandler(this.Page_Load);
			this.cmdRprtExpenseOptionsCBackButton.Click += new System.EventHandler(this.cmdRprtExpenseOptionsCBackButton_Click);
		}
		#endregion

		/// <summary>
		/// The report ID is read back from the hidden field that OnInit filled in. A checked box
		/// posts on: the old EXPENSEOPTIONS element is removed and BILLABLE=T is appended, so
		/// repeated visits leave one element. An unchecked box removes the element and saves off.
		/// The closing XML is added only when sButton is exactly FINISH.
		/// </summary>
		private CStringBuilderXML BuildReportXML(string sButton) {
			string sAppendCriteria = "";
			m_sReportID = hdnRprtExpenseOptionsReportID.Value;
			CStringBuilderXML reportXML = new CStringBuilderXML(false);
			if(Session["REPORTXML"] != null) { //if we have some xml in the session then use it
				reportXML = (CStringBuilderXML) Session["REPORTXML"];
			}
			else {
				reportXML.Append(CXMLHelpers.BuildReportStartXML(m_sReportID));
			}

			if (Request.Form["chkRprtExpenseOptionsCheckBox"] == "on") {
				CHelpers.SetReportVariablesToSession("chkRprtExpenseOptionsCheckBox", "on");
				sAppendCriteria = "T"; //checked only want to show billable

				//  delete any existing XML
				reportXML = CXMLHelpers.RemoveDuplicateXML("&lt;EXPENSEOPTIONS BILLABLE",reportXML);

				//now lets add it back
				reportXML.Append("", "\t<EXPENSEOPTIONS BILLABLE=\""+ sAppendCriteria +"\"/> ");
			}
			else {
				CHelpers.SetReportVariablesToSession("chkRprtExpenseOptionsCheckBox", "off");
				reportXML = CXMLHelpers.RemoveDuplicateXML("&lt;EXPENSEOPTIONS BILLABLE",reportXML);
			}
			if (sButton == "FINISH") {
				reportXML.Append(CXMLHelpers.BuildReportEndXML());
			}
			return reportXML;
		}

		private void cmdRprtExpenseOptionsFinish_Click(object sender, System.EventArgs e) {
			Session["REPORTXML"] = this.BuildReportXML("FINISH");
			CClientScript.OpenReportWindow(this);
		}

		private void cmdRprtExpenseOptionsCBackButton_Click(object sender, System.EventArgs e) {
			cmdRprtExpenseOptionsCBackButton.OnClick(e);
		}
		
		private void cmdRprtExpenseOptionsNext_Click(object sender, System.EventArgs e) {
			ArrayList popArray = new ArrayList();
			Session["REPORTXML"] = this.BuildReportXML("NEXT");					
			if (Session["PAGE"] != null) {
 				popArray = (ArrayList)Session["PAGE"];
			}
			popArray.Add(Request.Url);
			this.Page.Session["PAGE"] = popArray;
			// The next page comes from the posted hidden field that was set on first load. The
			// redirect happens only when that page resolves to this request's host, compared
			// ignoring case.
			Uri nextUri = new Uri(Request.Url, Request.Form["hdnRprtExpenseOptionsNext"]);
			if (String.Compare(nextUri.Host, Request.Url.Host, true) == 0) {
				Response.Redirect(Request.Form["hdnRprtExpenseOptionsNext"], true);
			}

		}
	}
}
