/*
 * Drives one step of a multi-page report wizard in which the user can limit the report to a
 * from/to date range. The resulting FROMTODATE element is added to the report XML kept in
 * Session["REPORTXML"]. OnInit copies the query-string values into hidden fields on the first
 * request, works out the next page, and restores the checkbox and date-picker state from
 * Session["DATERANGE"]. Page_Load then fills the pickers from saved session dates, or else from
 * the user-preference cookie. Next and Finish both call BuildReportXML; Next then records the
 * current URL in Session["PAGE"] and redirects, and OnPreRender reads that list to decide whether
 * the Back button shows.
 */
namespace webservicesUI
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Xml.Xsl;
	using webservicesUI.classes;
	using webservicesUI.controls;
	using Privotia.Shared;


	/// <summary>
	/// Next, Finish and Back all write the checkbox state to session before leaving, so the state
	/// survives when the user returns to this step.
	/// </summary>
	public class pop_report_daterange : webservicesUI.classes.CPage
	{
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdnRprtDateRangeReportID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdnRprtDateRangeExpenseFilter;
		protected System.Web.UI.WebControls.CheckBox chkRprtDateRangeDateRange;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdnRprtDateRangeNext;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdnRprtDateRangeDateFilter;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdnRprtDateRangePrev;
		protected webservicesUI.controls.CDatePicker dtpRprtDateRangeStartDate;
		protected webservicesUI.controls.CDatePicker dtpRprtDateRangeEndDate;
		protected webservicesUI.controls.CBackButton cmdRprtDateRangeCBackButton;
		protected System.Web.UI.WebControls.Button cmdRprtDateRangeFinish;
		protected System.Web.UI.WebControls.Button cmdRprtDateRangeNext;
		protected webservicesUI.controls.CLabel lblRprtDateRangeFrom;
		protected webservicesUI.controls.CLabel lblRprtDateRangeTo;
	

		/// <summary>
		/// Set from the query string on the first request and from the hidden field inside
		/// BuildReportXML; on other postbacks it stays null until BuildReportXML runs.
		/// </summary>
		string m_sReportID;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// A postback whose event target is "cmdRprtDateRangeBack" saves the current dates as
			// an open (non-Finish) build and stores the checkbox flag before the pickers are
			// refilled below.
			if(Request.Form["__EVENTTARGET"] == "cmdRprtDateRangeBack")
			{
				Session["REPORTXML"] = BuildReportXML("Next");
				CheckDateRangeCheckbox();
			}

			string sStartDate;
			string sEndDate;

			//if the DateRange checkbox hasn't been resubmitted with postback
			if(Request.Form["__EVENTTARGET"] != "chkRprtDateRangeDateRange")
			{
				// When the checkbox caused the postback, its posted value is kept; otherwise the
				// session flag "T" or "F" overrides it, and with no flag the control keeps its own
				// state.
				if( Session["DATERANGE"] != null)
				{
					if (Session["DATERANGE"].ToString() == "T")
						chkRprtDateRangeDateRange.Checked = true;
					else
						chkRprtDateRangeDateRange.Checked = false;
				}
			}
			
			// The key "dtpRprtDateRangeStartDate:dtpRprtDateRangeStartDate_Date" is the one
			// BuildReportXML writes, so dates entered on an earlier pass take priority over cookie
			// preferences.
			if(Session["dtpRprtDateRangeStartDate" + ":" + "dtpRprtDateRangeStartDate" 
				+ "_" + "Date"] != null)
			{
				sStartDate = Session["dtpRprtDateRangeStartDate" + ":" + "dtpRprtDateRangeStartDate" 
					+ "_" + "Date"].ToString();
				dtpRprtDateRangeStartDate.DEFAULTDATE = System.Convert.ToDateTime(sStartDate);
			}

			// The cookie fallback depends only on the end-date key, so when the start key exists
			// and the end key does not, the else branch also replaces the start date with the
			// cookie value when that value is non-empty.
			if(Session["dtpRprtDateRangeEndDate" + ":" + "dtpRprtDateRangeEndDate" 
				+ "_" + "Date"] != null)
			{
				sEndDate = Session["dtpRprtDateRangeEndDate" + ":" + "dtpRprtDateRangeEndDate" 
					+ "_" + "Date"].ToString();
				dtpRprtDateRangeEndDate.DEFAULTDATE = System.Convert.ToDateTime(sEndDate);
			}
			else
			{
				// An empty preference means no date was ever saved, and the picker keeps its
				// default; a non-empty value that Convert.ToDateTime cannot parse throws out of
				// Page_Load.
				string strReportStartDate = CUserPrefCookie.GetPref("ReportStartDate").ToString();
				string strReportEndDate = CUserPrefCookie.GetPref("ReportEndDate").ToString();

				if(strReportStartDate != "")
					dtpRprtDateRangeStartDate.DEFAULTDATE = System.Convert.ToDateTime(strReportStartDate);

				if(strReportEndDate != "")
					dtpRprtDateRangeEndDate.DEFAULTDATE = System.Convert.ToDateTime(strReportEndDate);
			}
		}

		//View the Back Button
		protected override void OnPreRender(System.EventArgs eArgs)
		{
			ArrayList objURLS = new ArrayList();

			// Only one of Next and Finish is shown: an empty next-page value marks this as the
			// last step, so only Finish remains.
			if (this.hdnRprtDateRangeNext.Value == "")
			{
				this.cmdRprtDateRangeNext.Visible = false;
			}
			else
			{
				this.cmdRprtDateRangeFinish.Visible = false;
			}

			if (Session["PAGE"] != null)
			{
				//Retrieve Session and List based on the top page
				if (((ArrayList)Session["PAGE"]).Count > 0)
				{
					objURLS = (ArrayList)Session["PAGE"];
					// Only the first entry of the URL list is compared with the current request,
					// even though Next appends to the end of the list.
					string objUrl = ((Uri)objURLS[0]).AbsoluteUri;

					//Replace F=T or F=F, otherwise the Back Button doesn't work
					if (objUrl.IndexOf("F=T", 0, objUrl.Length) > 0)
						objUrl = objUrl.Replace("F=T","F=F");


					//If the current URL is the top of the stack, remove it
					if (objUrl == this.Request.Url.AbsoluteUri)
					{
						// The list object is the one held in session, so removing the entry here
						// takes effect without writing it back.
						objURLS.RemoveAt(0);
						cmdRprtDateRangeCBackButton.Visible = false;
					}
					else
					{
						cmdRprtDateRangeCBackButton.Visible = true;
					}
				}
				else
				{
					cmdRprtDateRangeCBackButton.Visible = false;
				}							 
			}
			else
			{
				cmdRprtDateRangeCBackButton.Visible = false;
			}
			base.OnPreRender(eArgs);
		}

		/// <summary>
		/// An unchecked range uses the fixed bounds 1900-01-01 and 2100-12-31 so that the report is
		/// not date-limited; only dates the user picked are saved to the preference cookie. Only
		/// "Finish" (case-sensitive) closes the XML, so "Next" and "NEXT" both return an open
		/// document.
		/// </summary>
		private CStringBuilderXML BuildReportXML(string sButton)
		{
			m_sReportID = this.hdnRprtDateRangeReportID.Value;
			string sFromDate;
			string sToDate;
			string sDateFilter = this.hdnRprtDateRangeDateFilter.Value;

			CStringBuilderXML sbReport = new CStringBuilderXML(false);

			//the FROM DATE
			if (chkRprtDateRangeDateRange.Checked)
			{
				// Saving to the cookie here is what lets Page_Load prefill the picker on a later
				// visit when no session date exists.
				sFromDate = CValidate.ConvertDate("From Date", this.dtpRprtDateRangeStartDate.TEXT);
				CUserPrefCookie.SetPref("ReportStartDate", sFromDate);
			}
			else
			{
				sFromDate = CValidate.ConvertDate("From Date", "1900-01-01");
			}

			CHelpers.SetReportVariablesToSession("dtpRprtDateRangeStartDate" + ":" + "dtpRprtDateRangeStartDate" 
				+ "_" + "Date", sFromDate);

			//the TO DATE
			if (chkRprtDateRangeDateRange.Checked)
			{
				sToDate = CValidate.ConvertDate("To Date", this.dtpRprtDateRangeEndDate.TEXT);
				CUserPrefCookie.SetPref("ReportEndDate", sToDate);
			}
			else
			{
				sToDate = CValidate.ConvertDate("To Date", "2100-12-31");
			}

			CHelpers.SetReportVariablesToSession("dtpRprtDateRangeEndDate" + ":" + "dtpRprtDateRangeEndDate" 
				+ "_" + "Date", sToDate);

			// The stored builder is reused and changed in place across wizard pages; the fresh
			// instance created above is used only when nothing is stored yet.
			if (Session["REPORTXML"] != null)
			{
				sbReport = (CStringBuilderXML)Session["REPORTXML"];
			}
			else
			{
				sbReport.Append(CXMLHelpers.BuildReportStartXML(m_sReportID));
			}

			//Remove duplicate "&lt;FROMTODATE" XML
			sbReport = CXMLHelpers.RemoveDuplicateXML("&lt;FROMTODATE", sbReport);

			// FIELD comes from the DF query value kept in the hidden field; the earlier FROMTODATE
			// was removed just before, so the XML holds only one range.
			sbReport.Append("", "<FROMTODATE FIELD=\"" + sDateFilter + 
				"\" FROMDATE=\"" + sFromDate + 
				"\" TODATE=\"" + sToDate + "\"/>");

			// The closing XML is added only for Finish; the Next result stays open so that later
			// steps can append to it.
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

		/// <summary>
		/// Runs before Page_Load, so the checkbox and picker state restored here can still be
		/// changed by Page_Load and by the event handlers.
		/// </summary>
		protected override void OnInit(System.EventArgs e)
		{
			string sNextPage = "";

			this.chkRprtDateRangeDateRange.AutoPostBack = true;
			// Writing the button name into __EVENTTARGET on the client makes the event target
			// visible in Request.Form on the next postback.
			this.cmdRprtDateRangeNext.Attributes["onclick"] = "document.forms[0].__EVENTTARGET.value='cmdRprtDateRangeNext'";

			if (!IsPostBack)
			{
				this.hdnRprtDateRangeDateFilter.Value = Request.QueryString["DF"];
				this.hdnRprtDateRangeExpenseFilter.Value = Request.QueryString["EO"];
				m_sReportID = Request.QueryString["ID"];
				this.hdnRprtDateRangeReportID.Value = m_sReportID;
				sNextPage = Request.QueryString["NP"];
			}

			// On postbacks sNextPage stays "", so the hidden field keeps its posted value. On the
			// first request a missing NP gives null rather than "", so FindNextPage is still
			// called.
			if (Request.Form["__EVENTTARGET"] != "cmdNext")
			{
				if (sNextPage != "")
					 this.hdnRprtDateRangeNext.Value = CHelpers.FindNextPage(sNextPage, m_sReportID);
				else
					this.hdnRprtDateRangeNext.Value = Request.Form["hdnRprtDateRangeNext"];
			}

			// The pickers are enabled only when the saved flag is "T"; the checkbox handler later
			// toggles them, which relies on them starting in step with the checkbox.
			if(Session["DATERANGE"] != null)
			{
				if (Session["DATERANGE"].ToString() == "T")
				{
					chkRprtDateRangeDateRange.Checked = true;
					dtpRprtDateRangeStartDate.Enabled = true;
					dtpRprtDateRangeEndDate.Enabled = true;
				}
				else
				{
					chkRprtDateRangeDateRange.Checked = false;
					dtpRprtDateRangeStartDate.Enabled = false;
					dtpRprtDateRangeEndDate.Enabled = false;
				}
			}
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.chkRprtDateRangeDateRange.CheckedChanged += new System.EventHandler(this.chkRprtDateRangeDateRange_CheckedChanged);
			this.cmdRprtDateRangeCBackButton.Click += new System.EventHandler(this.cmdRprtDateRangeCBackButton_Click);
			this.cmdRprtDateRangeFinish.Click += new System.EventHandler(this.cmdRprtDateRangeFinish_Click);
			this.cmdRprtDateRangeNext.Click += new System.EventHandler(this.cmdRprtDateRangeNext_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// Stores "T" or "F", which OnInit and Page_Load read on later requests to restore the
		/// checkbox and pickers.
		/// </summary>
		private void CheckDateRangeCheckbox()
		{
			if (chkRprtDateRangeDateRange.Checked)
				Session["DATERANGE"] = "T";
			else
				Session["DATERANGE"] = "F";
		}

		/// <summary>
		/// The flag is saved before the back control handles the click, because navigating away
		/// would otherwise lose the checkbox state.
		/// </summary>
		private void cmdRprtDateRangeCBackButton_Click(object sender, System.EventArgs e)
		{
			CheckDateRangeCheckbox();
			((CBackButton)sender).OnClick(e);
		}

		/// <summary>
		/// Any exception thrown while building the XML or redirecting is shown to the user as an
		/// alert instead of an error page.
		/// </summary>
		private void cmdRprtDateRangeNext_Click(object sender, System.EventArgs e)
		{
			CheckDateRangeCheckbox();
			ArrayList objURLS = new ArrayList();

			try
			{
				Session["REPORTXML"] = BuildReportXML("NEXT");

				//Add this URL to the the Session
				if (Session["PAGE"] != null)
				{
					objURLS = (ArrayList)Session["PAGE"];
				}

				// The current URL goes to the end of the session list, and that list is written
				// back in case it was just created.
				objURLS.Add(Request.Url);
				this.Page.Session["PAGE"] = objURLS;
				// A relative next-page value is resolved against the current URL; the redirect
				// happens only when the host matches case-insensitively, and otherwise the page
				// simply renders again.
				Uri nextUri = new Uri(Request.Url, Request.Form["hdnRprtDateRangeNext"]);
				if (String.Compare(nextUri.Host, Request.Url.Host, true) == 0)
				{
					Response.Redirect(Request.Form["hdnRprtDateRangeNext"], true);
				}
			}
			catch(Exception ex)
			{
				CClientScript.RegisterAlertScriptBlock("alertbox", ex.Message, this.Page, true);
			}
		}

		/// <summary>
		/// The checkbox posts back automatically (see OnInit); flipping Enabled on each picker
		/// assumes they already match the checkbox state.
		/// </summary>
		private void chkRprtDateRangeDateRange_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckDateRangeCheckbox();
			if(dtpRprtDateRangeStartDate.Enabled)
				dtpRprtDateRangeStartDate.Enabled = false;
			else
				dtpRprtDateRangeStartDate.Enabled = true;

			if(dtpRprtDateRangeEndDate.Enabled)
				dtpRprtDateRangeEndDate.Enabled = false;
			else
				dtpRprtDateRangeEndDate.Enabled = true;
		}
		
		/// <summary>
		/// The posted picker fields are checked only when the end-date field is present. Each date
		/// must parse and fall between 1900-01-01 and 2199-12-31. A parse failure becomes a
		/// localized message naming "To" or "From", and the range exception reaches the outer catch
		/// unchanged.
		/// </summary>
		private void cmdRprtDateRangeFinish_Click(object sender, System.EventArgs e)
		{
			try
			{				
				DateTime dtDataBaseDateMinimum = new DateTime(1900, 1, 1);
				DateTime dtDataBaseDateMaximum = new DateTime(2199, 12, 31);

				if(Request.Form[dtpRprtDateRangeEndDate.ID + ":" + dtpRprtDateRangeEndDate.ID + "_" + "Date"] != null)
				{
					try
					{
						DateTime dtEndDate =  DateTime.Parse(Request.Form[dtpRprtDateRangeEndDate.ID + ":" + dtpRprtDateRangeEndDate.ID + "_" + "Date"]);

						// For example, 2250-01-01 parses but is later than 2199-12-31, so the
						// IDS_DATE_NOT_IN_RANGE message is shown.
						if(dtEndDate < dtDataBaseDateMinimum || dtEndDate > dtDataBaseDateMaximum)
							throw new Exception(CResource.GetString("IDS_DATE_NOT_IN_RANGE"));
					}
					catch(FormatException)
					{
						string sError = String.Format(CResource.GetString("IDS_DATE_NOT_VALID"), "\"To\"");
						throw new Exception(sError);
					}

					try
					{
						DateTime dtStartDate =  DateTime.Parse(Request.Form[dtpRprtDateRangeStartDate.ID + ":" + dtpRprtDateRangeStartDate.ID + "_" + "Date"]);

						if(dtStartDate < dtDataBaseDateMinimum || dtStartDate > dtDataBaseDateMaximum)
							throw new Exception(CResource.GetString("IDS_DATE_NOT_IN_RANGE"));
					}
					catch(FormatException)
					{
						string sError = String.Format(CResource.GetString("IDS_DATE_NOT_VALID"), "\"From\"");
						throw new Exception(sError);
					}
				}
				
					Session["REPORTXML"] = BuildReportXML("Finish");
					CClientScript.OpenReportWindow(this.Page);
			}
			catch(Exception ex)
			{
				CClientScript.RegisterAlertScriptBlock("alertbox", ex.Message, this.Page, true);
			}
		}
	}
}
