/*
 * Shows the single PREFS row and the single COMPANY row in a settings form and writes the edited
 * values back when Apply is clicked. On the first request Page_Load calls SetFormData, which fills
 * the checkboxes, dropdowns and text boxes and keeps the current assignment target in view state.
 * Later postbacks only reopen the section named in a hidden field. The Apply click runs
 * UpdateDatabaseOptions, which validates the SMTP port, clears assignments if the assignment
 * target changed, and writes an audit row if a hidden flag says so. It then updates both tables in
 * one query, and any exception on that path is shown to the user as a script alert.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml;
using Privotia.Shared;
using webservicesUI.classes;
using webservicesUI.controls;
using trackit_api;
namespace webservicesUI
{
	/// <summary>
	/// Summary description for frm_dboptions_general.
	/// </summary>
	public class frm_dboptions_general : CPage
	{
		protected System.Web.UI.WebControls.Label lblDBOptionsDbTerminology;
		protected System.Web.UI.WebControls.Label lblDBOptionsOtherTerms;
		protected System.Web.UI.WebControls.Label lblDBOptionsCompanyProfile;
		protected System.Web.UI.WebControls.Label lblDBOptionsAssignmentOptions;
		protected System.Web.UI.WebControls.CheckBox chkDBOptionsAutoCreateProjectForClient;
		protected System.Web.UI.WebControls.CheckBox chkDBOptionsIncludeClientShortname;
		protected System.Web.UI.WebControls.CheckBox chkDBOptionsNewTaskGlobal;
		protected CLabel lblDBOptionsAutoCreateProjectForClient;
		protected CLabel lblDBOptionsIncludeClientShortname;
		protected CLabel lblDBOptionsNewTaskGlobal;
		protected CLabel lblDBOptionsAssignProjectTaskTo;
		protected System.Web.UI.WebControls.DropDownList ddlDBOptionsAssignProjectTaskTo;
		protected System.Web.UI.WebControls.Label lblDBOptionsEmailNotifications;
		protected System.Web.UI.WebControls.Label lblDBOptionsSMTPServer;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsSMTPServer;
		protected System.Web.UI.WebControls.Label lblDBOptionsSMTPPort;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsSMTPPort;
		protected System.Web.UI.WebControls.Label lblDBOptionsApproveView;
		protected System.Web.UI.WebControls.CheckBox chkDBOptionsShowAllEntriesInDateRange;
		protected CLabel lblDBOptionsShowAllEntriesInDateRange;
		protected System.Web.UI.WebControls.Label lblDBOptionsAuditTrail;
		protected CLabel chkDBOptionsLogingLevel;
		protected System.Web.UI.WebControls.DropDownList ddlDBOptionsLogingLevel;
		protected CLabel lblDBOptionsBillableOptions;
		protected System.Web.UI.WebControls.CheckBox chkDBOptionsBillableTime;
		protected CLabel lblDBOptionsBillableTime;
		protected System.Web.UI.WebControls.CheckBox chkDBOptionsBillableExpense;
		protected CLabel lblDBOptionsBillableExpense;
		protected System.Web.UI.HtmlControls.HtmlInputButton cmdDBOptionsApply;
		protected System.Web.UI.WebControls.Label lblDBOptionsSingular;
		protected System.Web.UI.WebControls.Label lblDBOptionsPlural;
		protected System.Web.UI.WebControls.Label lblDBOptionsEmployee;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsEmployeeS;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsEmployeeP;
		protected System.Web.UI.WebControls.Label lblDBOptionsTeam;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsTeamS;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsTeamP;
		protected System.Web.UI.WebControls.Label lblDBOptionsTask;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsTaskS;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsTaskP;
		protected System.Web.UI.WebControls.Label lblDBOptionsProject;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsProjectS;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsProjectP;
		protected System.Web.UI.WebControls.Label lblDBOptionsClient;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsClientS;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsClientP;
		protected System.Web.UI.WebControls.Label lblDBOptionsReceivables;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsReceivablesS;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsReceivablesP;
		protected System.Web.UI.WebControls.Label lblDBOptionsExpense;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsExpenseS;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsExpenseP;
		protected System.Web.UI.WebControls.Label lblDBOptionsRegion;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsRegionS;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsRegionP;
		protected System.Web.UI.WebControls.Label lblDBOptionsRate;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsRateS;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsRateP;
		protected System.Web.UI.WebControls.Label lblDBOptionsVAT;
		protected System.Web.UI.WebControls.Label lblDBOptionsVATmain;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsVAT;
		protected System.Web.UI.WebControls.Label lblDBOptionsVAT1;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsVAT1;
		protected System.Web.UI.WebControls.Label lblDBOptionsVAT2;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsVAT2;
		protected System.Web.UI.WebControls.Panel DBOptionsGeneralDiv;
		protected System.Web.UI.WebControls.Panel DBOptionsTerminologyDiv;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsEsitmate;
		protected System.Web.UI.WebControls.Label lblDBOptionsEsitmate;
		protected System.Web.UI.WebControls.Label lblDBOptionsQuotation;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsQuotation;
		protected System.Web.UI.WebControls.Label lblDBOptionsActive;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsActive;
		protected System.Web.UI.WebControls.Label lblDBOptionsRejected;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsRejected;
		protected System.Web.UI.WebControls.Label lblDBOptionsTerminated;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsTerminated;
		protected System.Web.UI.WebControls.Label lblDBOptionsFinished;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsFinished;
		protected System.Web.UI.WebControls.Panel DBOptionsOtherTerminologyDiv;
		protected System.Web.UI.WebControls.Label lblDBOptionsCompanyName;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsCompanyName;
		protected System.Web.UI.WebControls.Label lblDBOptionsMailingAddress;
		protected System.Web.UI.WebControls.Label lblDBOptionsStreetAddress;
		protected System.Web.UI.WebControls.Label lblDBOptionsStreet1;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsStreet1;
		protected System.Web.UI.WebControls.Label lblDBOptionsStreet2;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsStreet2;
		protected System.Web.UI.WebControls.Label lblDBOptionsCity1;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsCity1;
		protected System.Web.UI.WebControls.Label lblDBOptionsCity2;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsCity2;
		protected System.Web.UI.WebControls.Label lblDBOptionsState1;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsState1;
		protected System.Web.UI.WebControls.Label lblDBOptionsState2;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsState2;
		protected System.Web.UI.WebControls.Label lblDBOptionsZip1;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsZip1;
		protected System.Web.UI.WebControls.Label lblDBOptionsZip2;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsZip2;
		protected System.Web.UI.WebControls.Label lblDBOptionsPhone;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsPhone;
		protected System.Web.UI.WebControls.Label lblDBOptionsFax;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsFax;
		protected System.Web.UI.WebControls.Label lblDBOptionsEmail;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsEmail;
		protected System.Web.UI.WebControls.Label lblDBOptionsWebsite;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsWebsite;
		protected System.Web.UI.WebControls.Panel DBOptionsCompanyProfileDiv;
		protected System.Web.UI.WebControls.Label lblDBOptionsFixedCost;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsFixedCost;
		protected System.Web.UI.WebControls.Label lblDBOptionsActualHours;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsActualHours;
		protected System.Web.UI.WebControls.Label lblDBOptionsEstimatedHours;
		protected System.Web.UI.WebControls.TextBox txtDBOptionsEstimatedHours;

		protected System.Web.UI.WebControls.Label lblDBOptionsTerminologyWarning;
		protected System.Web.UI.WebControls.Label lblDBOptionsOtherTermWarning;
		protected System.Web.UI.WebControls.Label lblDBOptionsBillingBy;
		protected System.Web.UI.WebControls.Label lblDBOptionsProjectStatus;
        protected System.Web.UI.HtmlControls.HtmlImage imgDBOptionsGeneral;
		protected System.Web.UI.HtmlControls.HtmlImage imgDBOptionsTerminology;
		protected System.Web.UI.HtmlControls.HtmlImage imgDBOptionsOtherTerminology;
		protected System.Web.UI.HtmlControls.HtmlImage imgDBOptionsCompanyProfile;
		/// <summary>
		/// Holds the name of the form section to reopen; Page_Load reads it on every postback and
		/// passes it to the client ShowDiv call.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdnShowDiv;
		/// <summary>
		/// Only read and reset in this code: when it equals DB_TRUE at Apply time, an audit row is
		/// written and the flag is set back to DB_FALSE.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdnAuditChanged;
		protected System.Web.UI.WebControls.Label lbldbOptionsGeneral;

		/// <summary>
		/// Kept in view state so the ASSIGN value loaded on the first request survives postbacks.
		/// The getter calls ToString on the stored entry, so SetFormData must have set it before
		/// Apply reads it.
		/// </summary>
		protected string m_sAssignTo
		{
			get { return ViewState["m_sAssignTo"].ToString(); }
			set { ViewState["m_sAssignTo"] = value; }
		}

		private void Page_Load(object objSender, EventArgs eArgs)
		{
			// The message ID is registered on every request, postbacks included, so the client
			// script always has the text for the assignment-change notice.
			string[] strMessageIDs = {"IDS_DBOPTIONS_ASSIGN_CHANGE"};
			CClientScript.RegisterIDSMessages(this, strMessageIDs);

			// The form is filled only on the first request. On postback the controls keep their
			// posted values, so refilling would overwrite the user's edits and add the E and T
			// dropdown items a second time.
			if (!IsPostBack)
			{
				RegisterStartupScript("ShowDiv","<script language=\"Javascript\">ShowDiv('DBOptionsGeneral');</script>");
				
				SetFormData();
			}
			else
			{
				// The section name comes from the posted hidden field and is JavaScript-string
				// encoded, because it is placed inside a quoted script argument; a quote in the
				// value then cannot end that string early.
				RegisterStartupScript("ShowDiv", "<script language=\"Javascript\">ShowDiv('"+HttpUtility.JavaScriptStringEncode(hdnShowDiv.Value)+"');</script>");
			}
		}

		protected void SetFormData()
		{
			lblDBOptionsTerminologyWarning.Text = CResource.GetString("IDS_TERMINOLOGY_WARNING");
			lblDBOptionsOtherTermWarning.Text = CResource.GetString("IDS_TERMINOLOGY_WARNING");

			//Assignment Options DropDownList
			ddlDBOptionsAssignProjectTaskTo.Items.Add(new ListItem(CCustomTerminology.GetTerminology(CONSTANTS.CT_TAG_EMPLOYEE), "E"));
			// The values E and T are what PREFS.ASSIGN holds and what m_sAssignTo is compared
			// against on Apply.
			ddlDBOptionsAssignProjectTaskTo.Items.Add(new ListItem(CCustomTerminology.GetTerminology(CONSTANTS.CT_TAG_TEAM), "T"));

			//Create CDataTable objects
			string strXmlData = CDataWrapper.ExecuteQuery("SELECT TOP 1 * FROM PREFS;", m_objSessionToken);
			CDataTable objCDataTablePrefs = new CDataTable(strXmlData);

			strXmlData = CDataWrapper.ExecuteQuery("SELECT TOP 1 * FROM COMPANY", m_objSessionToken);

			CDataTable objCDataTableCompany = new CDataTable(strXmlData);

			//Create DataRow objects
			DataRow dtPrefsRow = objCDataTablePrefs.Rows[0];
			DataRow dtCompRow = objCDataTableCompany.Rows[0];

			// A box is checked only when the stored text equals DB_TRUE exactly. Any other value
			// leaves it unchecked, including a NULL column, which DBNull.ToString turns into an
			// empty string.
			chkDBOptionsAutoCreateProjectForClient.Checked = dtPrefsRow["NEWPROJECT"].ToString() == CONSTANTS.DB_TRUE;
			chkDBOptionsIncludeClientShortname.Checked = dtPrefsRow["SHORTNAME"].ToString() == CONSTANTS.DB_TRUE;
			chkDBOptionsNewTaskGlobal.Checked = dtPrefsRow["GLOBAL"].ToString() == CONSTANTS.DB_TRUE;
			
			// FindByValue returns null when no item matches, IndexOf(null) gives -1, and
			// SelectedIndex -1 clears the selection. For example, ASSIGN 'T' selects index 1,
			// while an unknown code selects nothing.
			int iListIndex = ddlDBOptionsAssignProjectTaskTo.Items.IndexOf(ddlDBOptionsAssignProjectTaskTo.Items.FindByValue(dtPrefsRow["ASSIGN"].ToString()));
			ddlDBOptionsAssignProjectTaskTo.SelectedIndex = iListIndex;
			// The raw database value is stored rather than the selected item, so the change check
			// on Apply compares against what PREFS holds.
			m_sAssignTo = dtPrefsRow["ASSIGN"].ToString();

			txtDBOptionsSMTPServer.Text = dtPrefsRow["SMTPSERVER"].ToString();
			txtDBOptionsSMTPPort.Text = dtPrefsRow["SMTPPORT"].ToString();

			chkDBOptionsShowAllEntriesInDateRange.Checked = dtPrefsRow["APPDISALL"].ToString() == CONSTANTS.DB_TRUE;
			
			// The same lookup is used for the logging level. This list is not filled in this
			// method, so its items must already exist when this runs, and their values must match
			// AUDLEVEL.
			iListIndex = ddlDBOptionsLogingLevel.Items.IndexOf(ddlDBOptionsLogingLevel.Items.FindByValue(dtPrefsRow["AUDLEVEL"].ToString()));
			ddlDBOptionsLogingLevel.SelectedIndex = iListIndex;

			chkDBOptionsBillableTime.Checked = dtPrefsRow["TRABILLABLE"].ToString() == CONSTANTS.DB_TRUE;
			chkDBOptionsBillableExpense.Checked = dtPrefsRow["EXPBILLABLE"].ToString() == CONSTANTS.DB_TRUE;

			// The terminology columns come in pairs: the name without a trailing S is the singular
			// form and the name with S is the plural. For example, ITEEMP fills the singular
			// employee box and ITEEMPS fills the plural one.
			txtDBOptionsEmployeeS.Text = dtPrefsRow["ITEEMP"].ToString();
			txtDBOptionsEmployeeP.Text = dtPrefsRow["ITEEMPS"].ToString();
			txtDBOptionsTeamS.Text = dtPrefsRow["ITETEA"].ToString();
			txtDBOptionsTeamP.Text = dtPrefsRow["ITETEAS"].ToString();
			txtDBOptionsTaskS.Text = dtPrefsRow["ITETAS"].ToString();
			txtDBOptionsTaskP.Text = dtPrefsRow["ITETASS"].ToString();
			txtDBOptionsProjectS.Text = dtPrefsRow["ITEPRO"].ToString();
			txtDBOptionsProjectP.Text = dtPrefsRow["ITEPROS"].ToString();
			txtDBOptionsClientS.Text = dtPrefsRow["ITECLI"].ToString();
			txtDBOptionsClientP.Text = dtPrefsRow["ITECLIS"].ToString();
			txtDBOptionsReceivablesS.Text = dtPrefsRow["ITEREC"].ToString();
			txtDBOptionsReceivablesP.Text = dtPrefsRow["ITERECS"].ToString();
			txtDBOptionsExpenseS.Text = dtPrefsRow["ITEEXP"].ToString();
			txtDBOptionsExpenseP.Text = dtPrefsRow["ITEEXPS"].ToString();
			txtDBOptionsRegionS.Text = dtPrefsRow["ITEREG"].ToString();
			txtDBOptionsRegionP.Text = dtPrefsRow["ITEREGS"].ToString();
			txtDBOptionsRateS.Text = dtPrefsRow["ITERAT"].ToString();
			txtDBOptionsRateP.Text = dtPrefsRow["ITERATS"].ToString();
			txtDBOptionsVAT.Text = dtPrefsRow["ITEVAT"].ToString();
			txtDBOptionsVAT1.Text = dtPrefsRow["ITEVATCOL1"].ToString();
			txtDBOptionsVAT2.Text = dtPrefsRow["ITEVATCOL2"].ToString();

			txtDBOptionsEsitmate.Text = dtPrefsRow["STAEST"].ToString();
			txtDBOptionsQuotation.Text = dtPrefsRow["STAQUO"].ToString();
			txtDBOptionsActive.Text = dtPrefsRow["STAACT"].ToString();
			txtDBOptionsRejected.Text = dtPrefsRow["STAREJ"].ToString();
			txtDBOptionsTerminated.Text = dtPrefsRow["STATER"].ToString();
			txtDBOptionsFinished.Text = dtPrefsRow["STAFIN"].ToString();

			txtDBOptionsFixedCost.Text = dtPrefsRow["BBYFIX"].ToString();
			txtDBOptionsActualHours.Text = dtPrefsRow["BBYACT"].ToString();
			txtDBOptionsEstimatedHours.Text = dtPrefsRow["BBYEST"].ToString();


			// The MAI columns fill the boxes numbered 1 and the ACT columns fill the boxes
			// numbered 2, matching the two address blocks on the form.
			txtDBOptionsCompanyName.Text = dtCompRow["NAME"].ToString();
			txtDBOptionsStreet1.Text = dtCompRow["MAISTREET"].ToString();
			txtDBOptionsCity1.Text =dtCompRow["MAICITY"].ToString();
			txtDBOptionsState1.Text = dtCompRow["MAISTATE"].ToString();
			txtDBOptionsZip1.Text = dtCompRow["MAICODE"].ToString();
			txtDBOptionsStreet2.Text =dtCompRow["ACTSTREET"].ToString();
			txtDBOptionsCity2.Text = dtCompRow["ACTCITY"].ToString();
			txtDBOptionsState2.Text = dtCompRow["ACTSTATE"].ToString();
			txtDBOptionsZip2.Text = dtCompRow["ACTCODE"].ToString();
			txtDBOptionsPhone.Text = dtCompRow["PHONE"].ToString();
			txtDBOptionsFax.Text = dtCompRow["FAX"].ToString();
			txtDBOptionsEmail.Text = dtCompRow["EMAIL1"].ToString();
			txtDBOptionsWebsite.Text = dtCompRow["URL1"].ToString();
		}

		/// <summary>
		/// Add a row to the audit trail and update the NEXTID table.
		/// </summary>
		protected void UpdateAuditTrail(string sAuditLevel)
		{
			// The counter update and the insert go as one batch. The insert takes its key as
			// AUDIT-1 after the increment, which is the counter's old value. For example, if AUDIT
			// is 41, NEXTID becomes 42 and the new audit row gets 41.
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			sbSql.Append("UPDATE NEXTID SET AUDIT = (SELECT AUDIT FROM NEXTID)+1; ");
			// The timestamp is taken from the web server's clock, not the database's, and is
			// formatted with SQL_DATE_TIME_FORMAT so it can be embedded as a quoted literal.
			sbSql.Append("INSERT AUDIT SELECT [AUDIT]-1,'", DateTime.Now.ToString(CONSTANTS.SQL_DATE_TIME_FORMAT));
			sbSql.Append("',", m_tidCurrentUserID);
			// GetEmployeeName sends its own query to look up the user's name before this batch is
			// built and sent.
			sbSql.Append(",'", GetEmployeeName());
			sbSql.Append("','Audit Trail");
			sbSql.Append("','", -1L);
			// The message ends with the text of the selected logging level, not its numeric value.
			sbSql.Append("','Audit trail level changed to ", sAuditLevel);
			sbSql.Append("',''");
			sbSql.Append("FROM NEXTID");
			CDataWrapper.ExecuteQuery(sbSql, m_objSessionToken);
		}

		protected string GetEmployeeName()
		{
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			// Builds the display name as LAST, FIRST with trailing spaces trimmed from each part.
			// For example, 'LAST   ' and 'FIRST  ' become 'LAST, FIRST'.
			sbSql.Append("SELECT RTRIM(EMPLOYEE.LAST) + ', '+RTRIM(EMPLOYEE.FIRST) AS 'EMPNAME' FROM EMPLOYEE WHERE EMPLOYEE.ID=", m_tidCurrentUserID);
			// The query result comes back as XML. The loop below calls Read until the reader
			// stands on the first element named RESULT or runs out of nodes.
			string strXmlData = CDataWrapper.ExecuteQuery(sbSql, m_objSessionToken);
			//Create XmlTextReader
			CNorleraXmlTextReader objXmlTR = new CNorleraXmlTextReader(strXmlData);
			//Advance to RESULT element.
			do {} 
			while (objXmlTR.Read() && objXmlTR.Name != "RESULT");
			// The name is read from the RESULT element the loop stopped on, so the current user ID
			// must match an EMPLOYEE row.
			return objXmlTR["EMPNAME"].ToString();

		}


		/// <summary>
		/// Update the database
		/// </summary>
		protected void UpdateDatabaseOptions()
		{
			// A blank or spaces-only port is rejected with its own message before parsing is
			// tried.
			if (txtDBOptionsSMTPPort.Text.Trim() == "")
			{
				throw new Exception(CResource.GetString("IDS_DBOPTIONS_ENTER_INT"));
			}
			int iSmtpPort;
			try {
				// Int32.Parse accepts surrounding whitespace and a sign, so ' 25 ' gives 25.
				// 'abc', or a number too large for an int, lands in the catch. That catch turns it
				// into IDS_VALIDATE_NUMBER, formatted with the port label's text.
				iSmtpPort = Int32.Parse(txtDBOptionsSMTPPort.Text);
				} 
			catch {
				throw new Exception(string.Format(CResource.GetString("IDS_VALIDATE_NUMBER"),lblDBOptionsSMTPPort.Text));
			}

			// Changing the target, for example from E to T, clears the existing assignments.
			// m_sAssignTo is then updated so a second Apply in the same page session does not
			// clear them again.
			if(ddlDBOptionsAssignProjectTaskTo.SelectedItem.Value != m_sAssignTo)
			{
				// This runs after the SMTP port check and before the PREFS update.
				ClearAssignments();
				m_sAssignTo = ddlDBOptionsAssignProjectTaskTo.SelectedItem.Value;
			}

			//Record audit in database according to selected option.
			if(hdnAuditChanged.Value == CONSTANTS.DB_TRUE)
			{
				// Like the clearing above, the audit row is written before the PREFS update, so
				// it is logged even if the save then fails.
				UpdateAuditTrail(ddlDBOptionsLogingLevel.SelectedItem.Text);
				// The reset is posted back with the page, so a later Apply does not log again
				// unless the flag is set to DB_TRUE once more.
				hdnAuditChanged.Value = CONSTANTS.DB_FALSE;
			}
			// One batch is built that updates PREFS and then COMPANY. Neither UPDATE has a WHERE
			// clause, so every row of each table gets these values, while SetFormData shows only
			// the first row.
			CStringBuilderSQL sbSql = new CStringBuilderSQL();

			sbSql.Append("UPDATE PREFS SET ");
			sbSql.Append(" NEWPROJECT='", chkDBOptionsAutoCreateProjectForClient.Checked);
			sbSql.Append("', SHORTNAME='", chkDBOptionsIncludeClientShortname.Checked);
			sbSql.Append("', GLOBAL='", chkDBOptionsNewTaskGlobal.Checked);

			sbSql.Append("', ASSIGN='", ddlDBOptionsAssignProjectTaskTo.SelectedItem.Value);
			sbSql.Append("', SMTPSERVER='", txtDBOptionsSMTPServer.Text);
			// The parsed integer is written, not the raw text, so ' 25 ' is stored as 25.
			sbSql.Append("', SMTPPORT='", iSmtpPort);

			sbSql.Append("', APPDISALL='", chkDBOptionsShowAllEntriesInDateRange.Checked);
			// A non-numeric item value makes Int32.Parse throw a FormatException before anything
			// in this batch is sent. The click handler catches it and shows it as an alert.
			sbSql.Append("', AUDLEVEL='", Int32.Parse(ddlDBOptionsLogingLevel.SelectedItem.Value));
			sbSql.Append("', TRABILLABLE='", chkDBOptionsBillableTime.Checked);
			sbSql.Append("', EXPBILLABLE='", chkDBOptionsBillableExpense.Checked);
			sbSql.Append("', ITEEMP='", txtDBOptionsEmployeeS.Text);
			sbSql.Append("', ITEEMPS='", txtDBOptionsEmployeeP.Text);
			sbSql.Append("', ITETEA='", txtDBOptionsTeamS.Text);
			sbSql.Append("', ITETEAS='", txtDBOptionsTeamP.Text);
			sbSql.Append("', ITETAS='", txtDBOptionsTaskS.Text);
			sbSql.Append("', ITETASS='", txtDBOptionsTaskP.Text);
			sbSql.Append("', ITEPRO='", txtDBOptionsProjectS.Text);
			sbSql.Append("', ITEPROS='", txtDBOptionsProjectP.Text);
			sbSql.Append("', ITECLI='", txtDBOptionsClientS.Text);
			sbSql.Append("', ITECLIS='", txtDBOptionsClientP.Text);
			sbSql.Append("', ITEREC='", txtDBOptionsReceivablesS.Text);
			sbSql.Append("', ITERECS='", txtDBOptionsReceivablesP.Text);
			sbSql.Append("', ITEEXP='", txtDBOptionsExpenseS.Text);
			sbSql.Append("', ITEEXPS='", txtDBOptionsExpenseP.Text);
			sbSql.Append("', ITEREG='", txtDBOptionsRegionS.Text);
			sbSql.Append("', ITEREGS='", txtDBOptionsRegionP.Text);
			sbSql.Append("', ITERAT='", txtDBOptionsRateS.Text);
			sbSql.Append("', ITERATS='", txtDBOptionsRateP.Text);
			sbSql.Append("', ITEVAT='", txtDBOptionsVAT.Text);
			sbSql.Append("', ITEVATCOL1='", txtDBOptionsVAT1.Text);
			sbSql.Append("', ITEVATCOL2='", txtDBOptionsVAT2.Text);
			sbSql.Append("', STAEST='", txtDBOptionsEsitmate.Text);
			sbSql.Append("', STAQUO='", txtDBOptionsQuotation.Text);
			sbSql.Append("', STAACT='", txtDBOptionsActive.Text);
			sbSql.Append("', STAREJ='", txtDBOptionsRejected.Text);
			sbSql.Append("', STATER='", txtDBOptionsTerminated.Text);
			sbSql.Append("', STAFIN='", txtDBOptionsFinished.Text);
			
			sbSql.Append("', BBYFIX='", txtDBOptionsFixedCost.Text);
			sbSql.Append("', BBYACT='", txtDBOptionsActualHours.Text);
			sbSql.Append("', BBYEST='", txtDBOptionsEstimatedHours.Text);
			sbSql.Append("';");

			sbSql.Append(" UPDATE COMPANY SET");
			sbSql.Append(" NAME='", txtDBOptionsCompanyName.Text);
			sbSql.Append("', MAISTREET='", txtDBOptionsStreet1.Text);
			sbSql.Append("', MAICITY='", txtDBOptionsCity1.Text);
			sbSql.Append("', MAISTATE='", txtDBOptionsState1.Text);
			sbSql.Append("', MAICODE='", txtDBOptionsZip1.Text);
			sbSql.Append("', ACTSTREET='", txtDBOptionsStreet2.Text);
			sbSql.Append("', ACTCITY='", txtDBOptionsCity2.Text);
			sbSql.Append("', ACTSTATE='", txtDBOptionsState2.Text);
			sbSql.Append("', ACTCODE='", txtDBOptionsZip2.Text);
			sbSql.Append("', PHONE='", txtDBOptionsPhone.Text);
			sbSql.Append("', FAX='", txtDBOptionsFax.Text);
			sbSql.Append("', EMAIL1='", txtDBOptionsEmail.Text);
			sbSql.Append("', URL1='", txtDBOptionsWebsite.Text);
			sbSql.Append("';");

			// Both UPDATE statements go to the database in this single call.
			CDataWrapper.ExecuteQuery(sbSql, m_objSessionToken);
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so the Load and ServerClick handlers are
		/// attached before the page raises those events.
		/// </summary>
		override protected void OnInit(EventArgs eArgs)
		{
			InitializeComponent();
			base.OnInit(eArgs);
		}
		
		private void InitializeComponent()
		{    
			this.cmdDBOptionsApply.ServerClick += new System.EventHandler(this.cmdDBOptionsApply_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// Deletes ASSIGN rows for projects whose LINK is 'F' and every row of ASSIGNOT, in one
		/// call. Only UpdateDatabaseOptions calls it, when the assignment target differs from the
		/// stored one.
		/// </summary>
		protected void ClearAssignments()
		{
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			sbSql.Append("DELETE FROM ASSIGN WHERE PROJECT IN (SELECT ID FROM PROJECT WHERE LINK='F');");
			sbSql.Append("DELETE FROM ASSIGNOT;");
			CDataWrapper.ExecuteQuery(sbSql, m_objSessionToken);
		}

		private void cmdDBOptionsApply_ServerClick(object sender, System.EventArgs e)
		{
			// Validation messages, parse failures and database errors from UpdateDatabaseOptions
			// all end up in the catch below.
			try
			{
				UpdateDatabaseOptions();
			}
			catch (Exception ex)
			{
				// The exception text is shown as a browser alert under the key ErrorAlert and
				// nothing is rethrown. The page then renders normally with the user's posted
				// values still in the controls.
				CClientScript.RegisterAlertScriptBlock("ErrorAlert", ex.Message, this, false);
			}
		}

		#endregion
	}

}
