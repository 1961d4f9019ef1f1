/*
 * Lets a user pick projects, employees and tasks, then write the chosen budget fields into every
 * matching ASSIGN row. On first load, OnInit sets the three list boxes' SQL and OnPreRender
 * preselects the row passed in from the grid. The view-by-assignment checkbox narrows the employee
 * and task lists to people and tasks assigned to the selected projects. When the Apply button
 * posts back, OnPreRender runs the click handler. It parses the enabled fields from the raw form
 * into the m_b and m_d members, builds shared SET and WHERE fragments, then issues one UPDATE per
 * selected project. SetEnabledValues must run before BuildStaticUpdateString and UpdateProject,
 * since both read the flags it sets.
 */
namespace webservicesUI {
	using System;
	using System.Data;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.Security;
	using System.Text;
	using System.Xml.Serialization;
	using System.Collections.Specialized;
	using System.Threading.Tasks;
	using Privotia.Shared;
	using webservicesUI.controls;
	using webservicesUI.classes;

	public class frm_budgetwizard : CForm {
		/// <summary>
		/// Page IDs cast to TRACKIT_ID for security checks: the wizard's own modify right gates
		/// Apply, and limited access on the client, employee and task pages narrows the matching
		/// list queries in SetListSQL.
		/// </summary>
		private const long PAGE_BUDGET_WIZARD_ID = 132;
		private const long PAGE_CLIENT_ID = 114;
		private const long PAGE_EMPLOYEE_ID = 106;
		private const long PAGE_TASK_ID = 118;

		protected CTextBox txtBudgetWizardEstimatedHours;
		protected CTextBox txtBudgetWizardAdjustment;
		protected CTextBox txtBudgetWizardRateCharged;
		protected CTextBox txtBudgetWizardRateOfWages;
		protected CTextBox txtBudgetWizardTaskProrating;
		protected CTextBox txtBudgetWizardWBSCode;
		protected CLabel lblBudgetWizardEstimatedHours;
		protected CLabel lblBudgetWizardAdjustment;
		protected CLabel lblBudgetWizardRateCharged;
		protected CLabel lblBudgetWizardRateOfWages;
		protected CLabel lblBudgetWizardTaskProrating;
		protected CLabel lblBudgetWizardWBSCode;
		protected CLabel lblBudgetWizardStartDate;
		protected CDatePicker txtBudgetWizardStartDate;
		protected CLabel lblBudgetWizardFinishDate;
		protected CLabel lblBudgetWizardProjects;
		protected CLabel lblBudgetWizardEmployees;
		protected CLabel lblBudgetWizardTasks;
		protected CListBox lstBudgetWizardProjects;
		protected CListBox Clistbox1;
		protected CListBox Clistbox2;		
		protected CheckBox chkBudgetWizardViewByAssignment;
		protected CLabel lblBudgetWizardViewByAssignment;
		protected HtmlInputButton cmdBudgetWizardApply;
		protected CListBox lstBudgetWizardEmployees;
		protected CListBox lstBudgetWizardTasks;
		protected CLabel lblBudgetWizardNote;
		protected CDatePicker txtBudgetWizardFinishDate;
		/// <summary>
		/// Enable flags and parsed values are filled by SetEnabledValues from the posted form and
		/// start false or zero on each request, so a field is written only if its checkbox was
		/// posted as on in this request.
		/// </summary>
		protected bool m_bEstimatedHours;
		protected bool m_bAdjustment;
		protected bool m_bRateCharged;
		protected bool m_bRateOfWages;
		protected bool m_bTaskProrating;
		protected bool m_bStartDate;
		protected bool m_bFinishDate;
		protected bool m_bWBSCode;
		protected bool m_bDefaultBillable;
		protected double m_dEstimatedHours;
		protected double m_dAdjustment;
		protected double m_dRateCharged;
		protected double m_dRateOfWages;
		protected double m_dTaskProrating;
		protected string m_sDefaultBillable;
		protected DateTime m_dtStartDate;
		protected DateTime m_dtFinishDate;
		protected CheckBox chkBudgetWizardEstimatedHours;
		protected CheckBox chkBudgetWizardAdjustment;
		protected CheckBox chkBudgetWizardRateCharged;
		protected CheckBox chkBudgetWizardRateOfWages;
		protected CheckBox chkBudgetWizardTaskProrating;
		protected CheckBox chkBudgetWizardWBSCode;
		protected CheckBox chkBudgetWizardStartDate;
		protected CheckBox chkBudgetWizardFinishDate;
		protected Literal litCustomTerminology;
		protected CLabel lblBudgetWizardDefaultBillable;
		protected DropDownList ddlBudgetWizardDefaultBillable;
		protected CheckBox chkBudgetWizardDefaultBillable;
		protected string m_sWBSCode;

		/// <summary>
		/// Stored in ViewState so the value survives postbacks.
		/// </summary>
		protected string m_sIDSHiddenFieldHtml
		{
			get { return (string)ViewState["m_sIDSHiddenFieldHtml"]; }
			set { ViewState["m_sIDSHiddenFieldHtml"] = value; }
		}

		protected override void OnInit(EventArgs e) {
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
			
			// List SQL and the WBS length limit are set only on first load, while the message IDs
			// below are registered on every request.
			if (!IsPostBack) {
				SetListSQL();

				// Limits the WBS input to the width of the ASSIGN.WBS column that the UPDATE
				// writes to.
				txtBudgetWizardWBSCode.MaxLength = CDBSchema.GetColumnInfo("ASSIGN", "WBS", m_objSessionToken).MaxLength;
				// Without modify rights the button gets no onclick handler, and OnPreRender checks
				// the same right again before applying.
				if (m_esCurrentSecurity.HasModify((TRACKIT_ID)PAGE_BUDGET_WIZARD_ID)) {	// javascript will check for lack of modify privileges
					cmdBudgetWizardApply.Attributes.Add("onclick", "Javascript:ApplyChanges(this.id);");
				}
			}
			
			var arrMsgIDs = new string[] {
				"IDS_BUDGETWIZARD_SELECT_PROJECT",
				"IDS_BUDGETWIZARD_SELECT_EMPLOYEE",
				"IDS_BUDGETWIZARD_SELECT_TASK",
				"IDS_BUDGETWIZARD_NO_CHECKBOX"
			};
			CClientScript.RegisterIDSMessages(this, arrMsgIDs);
		}

		protected override void changeRecord() {
			// A blank record clears all three list selections so no earlier choice carries over.
			if (m_sCurrentID == "blank") {
				lstBudgetWizardEmployees.SelectedIndex = -1;
				lstBudgetWizardProjects.SelectedIndex = -1;
				lstBudgetWizardTasks.SelectedIndex = -1;
			}
		}

		protected override void OnPreRender(EventArgs eArgs) {
			base.OnPreRender(eArgs);

			if (IsPostBack) {
				// The Apply button posts back with its own ID as the event target; the click
				// handler runs here, after the base pre-render, and only if the user holds modify
				// rights on the wizard page.
				if (Request.Form["__EVENTTARGET"].ToString() == cmdBudgetWizardApply.ID && m_esCurrentSecurity.HasModify((TRACKIT_ID)PAGE_BUDGET_WIZARD_ID)) {
					cmdBudgetWizardApply_Click(cmdBudgetWizardApply, EventArgs.Empty);
				}
			}
			else {
				// On first load the assignment handed in from the grid is preselected.
				SelectStartupProject();
			}
		} // end function OnPreRender

		//Start up from individual forms does not pop the lookup dialog.  This selects the item coming from the grid.
		protected void SelectStartupProject() {
			try {
				// Uses the first ASSIGNMENT row; if the row is absent or a value is not in its
				// list, the resulting exception is swallowed, leaving that list and any later ones
				// unselected.
				DataRow dr = m_dsCDataSet.Tables["ASSIGNMENT"].Rows[0];
				string m_sStartUpProject = dr["PROJECT"].ToString();
				string m_sStartUpEmployee = dr["EMPLOYEE"].ToString();
				string m_sStartUpTask = dr["TASK"].ToString();
				lstBudgetWizardProjects.Items.FindByValue(m_sStartUpProject).Selected=true; 
				lstBudgetWizardEmployees.Items.FindByValue(m_sStartUpEmployee).Selected=true; 
				lstBudgetWizardTasks.Items.FindByValue(m_sStartUpTask).Selected=true;
			}
			catch{}
		}


		protected void SetListSQL() {
			// Under limited client access, only projects led by the current user or with LEADER=0
			// are listed; names are prefixed with the client ACR and only LINK='F' projects
			// appear.
			if (m_esCurrentSecurity.HasLimitedAccess((TRACKIT_ID)PAGE_CLIENT_ID)) {
				CStringBuilderSQL sb = new CStringBuilderSQL();
				sb.Append(@"SELECT PROJECT.ID,CLIENT.ACR+PROJECT.NAME AS 'NAME' FROM PROJECT JOIN CLIENT ON CLIENT.ID = PROJECT.CLIENT WHERE  (LEADER = ", m_tidCurrentUserID);
				sb.Append(@" OR LEADER=0)  AND PROJECT.ID <> 0 AND LINK='F' ORDER BY NAME ASC;");
				lstBudgetWizardProjects.m_sSQL =  sb.ToString();
			}
			else
				lstBudgetWizardProjects.m_sSQL = @"SELECT PROJECT.ID,CLIENT.ACR+PROJECT.NAME AS 'NAME' FROM PROJECT JOIN CLIENT ON CLIENT.ID = PROJECT.CLIENT WHERE PROJECT.ID <> 0 AND LINK='F' ORDER BY CLIENT.ACR + PROJECT.NAME ASC";

			// Under limited employee access the $EMPLOYEEID$ token is replaced with the current
			// user's ID to filter on group leader.
			if (m_esCurrentSecurity.HasLimitedAccess((TRACKIT_ID)PAGE_EMPLOYEE_ID))
				lstBudgetWizardEmployees.m_sSQL = @"SELECT EMPLOYEE.ID, RTRIM(EMPLOYEE.[LAST]) + ', ' + RTRIM(EMPLOYEE.[FIRST]) AS NAME FROM EMPLOYEE JOIN [GROUP] ON EMPLOYEE.[GROUP] = [GROUP].ID WHERE EMPLOYEE.ID>=100 AND ([GROUP].LEADER = $EMPLOYEEID$) OR  (EMPLOYEE.[GROUP] = 0) ORDER BY [LAST],[FIRST]".Replace("$EMPLOYEEID$", m_tidCurrentUserID.ToString());
			else
				lstBudgetWizardEmployees.m_sSQL = @"SELECT ID, RTRIM([LAST]) + ', ' + RTRIM([FIRST]) AS NAME FROM EMPLOYEE WHERE ID >= 100 ORDER BY [LAST],[FIRST]";

			// Tasks with a non-blank OUTSIDE value are left out; limited access also keeps only
			// tasks led by the current user or with no leader.
			if (m_esCurrentSecurity.HasLimitedAccess((TRACKIT_ID)PAGE_TASK_ID))
				lstBudgetWizardTasks.m_sSQL = @"SELECT ID, NAME FROM TASK WHERE ID <> 0 AND RTRIM(OUTSIDE) = '' AND (LEADER = $EMPLOYEEID$ OR LEADER = 0) ORDER BY NAME ASC;".Replace("$EMPLOYEEID$", m_tidCurrentUserID.ToString());
			else
				lstBudgetWizardTasks.m_sSQL = @"SELECT ID, NAME FROM TASK WHERE ID <> 0 AND RTRIM(OUTSIDE) = '' ORDER BY NAME ASC;";

		}

		#region Web Form Designer generated code
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.chkBudgetWizardViewByAssignment.CheckedChanged += new System.EventHandler(this.chkBudgetWizardViewByAssignment_CheckedChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void chkBudgetWizardViewByAssignment_CheckedChanged(object sender, EventArgs e) {
			// Nothing to filter when no project is selected.
			if (lstBudgetWizardProjects.SelectedIndex == -1)
				return;

			if (chkBudgetWizardViewByAssignment.Checked) {
				CStringBuilderSQL sbProjectSQL = new CStringBuilderSQL();
				ListItemCollection lstProjectItems = lstBudgetWizardProjects.Items;
				int nIndexMax = lstProjectItems.Count;

				// Unselected projects are removed from the list itself; decrementing i and
				// nIndexMax after a removal revisits the index the next item shifted into, so no
				// item is skipped. Each selected project adds an ASSIGN.PROJECT=id OR term.
				for (int i=0; i < nIndexMax; i++) {
					ListItem item = lstProjectItems[i];
					if (!item.Selected) {
						lstBudgetWizardProjects.Items.Remove(item);
						nIndexMax--;
						i--;
					}
					else {
						sbProjectSQL.Append(" ASSIGN.PROJECT=", TRACKIT_ID.Parse(item.Value));
						sbProjectSQL.Append(" OR");
					}
				}

				//	Make Sure something was selected...
				if (sbProjectSQL.Length == 0)
					return;

				//	Fix the parenthesis...
				sbProjectSQL.Length -= 3;
				// Cutting three characters drops the trailing " OR", and the ")" closes the
				// "(SELECT ... WHERE" subquery opened below, giving for two projects
				// ASSIGN.PROJECT=a OR ASSIGN.PROJECT=b).
				sbProjectSQL.Append(")");

				//	Build SQL...
				CStringBuilderSQL sbSQL = new CStringBuilderSQL();
				// Employees are limited to those with an ASSIGN row on any selected project.
				sbSQL.Append(@"SELECT EMPLOYEE.ID AS 'ID', RTRIM(EMPLOYEE.LAST)+', '+RTRIM(EMPLOYEE.FIRST) AS 'NAME'FROM EMPLOYEE WHERE EMPLOYEE.ID IN ");
				sbSQL.Append(@"(SELECT ASSIGN.EMPLOYEE AS 'ID' FROM ASSIGN WHERE ");
				sbSQL.Append(sbProjectSQL.ToString());
				sbSQL.Append(@" ORDER BY LAST, FIRST");

				//	Bind to Employee CListbox
				lstBudgetWizardEmployees.m_sSQL = sbSQL.ToString();
				lstBudgetWizardEmployees.DataBind(true);

				//	Rebuild SQL...
				sbSQL.Clear();
				// Tasks are filtered the same way, reusing the same project clause.
				sbSQL.Append(@"SELECT TASK.ID, TASK.NAME FROM TASK WHERE TASK.ID <> 0 AND TASK.ID IN ");
				sbSQL.Append(@"(SELECT ASSIGN.TASK AS 'ID' FROM ASSIGN WHERE ");
				sbSQL.Append(sbProjectSQL.ToString());
				sbSQL.Append(@" ORDER BY NAME");

				//	Bind to Task CListbox
				lstBudgetWizardTasks.m_sSQL = sbSQL.ToString();
				lstBudgetWizardTasks.DataBind(true);
			}
			else {
				// Unchecking restores the normal queries and rebinds all three lists, which brings
				// back projects removed above.
				SetListSQL();
				lstBudgetWizardProjects.DataBind(true);
				lstBudgetWizardEmployees.DataBind(true);
				lstBudgetWizardTasks.DataBind(true);
			}
		} // end function chkBudgetWizardViewByAssignment_CheckedChanged

		protected override void CreateAdditionalDatasetTables() {
		}	// end function CreateAdditionalDatasetTables

		private void cmdBudgetWizardApply_Click(object sender, EventArgs e) {
			try{
				string sPreGeneratedSQL;
				string sEmployeeSQL;
				string sTaskSQL;
				TRACKIT_ID tidProjectID;

				// Must run first because both builders below read the flags it sets; a parse or
				// date-range failure throws here, before any project is updated.
				SetEnabledValues(Request.Form);

				// SET and WHERE fragments are built once and shared by every selected project;
				// only HOURS and ADJHOURS depend on each project's status.
				sPreGeneratedSQL = BuildStaticUpdateString();
				sEmployeeSQL = BuildWhereSQL("EMPLOYEE", lstBudgetWizardEmployees);
				sTaskSQL = BuildWhereSQL("TASK", lstBudgetWizardTasks);

				ListItemCollection lstProjectItems = lstBudgetWizardProjects.Items;

				int iListMax = lstProjectItems.Count;

				for(int i=0; i<iListMax; i++){
					ListItem objItem = lstProjectItems[i];

					// Each selected project gets its own UPDATE.
					if (objItem.Selected) {
						tidProjectID = TRACKIT_ID.Parse(objItem.Value);
						UpdateProject(tidProjectID, sPreGeneratedSQL, sEmployeeSQL, sTaskSQL);
					}
				}	// end for each item in lstProjectItems

			}
			catch(Exception err) {
				// Any failure, from parsing or from a query, is shown to the user as a script
				// alert.
				CClientScript.RegisterAlertScriptBlock("Error", err.Message, this, true);
			}
		} // end function cmdBudgetWizardApply_Click



		/// <summary>
		/// Reads each field's enable checkbox straight from the posted form, where a ticked box
		/// arrives as "on", and parses its paired value: numbers through CValidate.ConvertDouble
		/// and then US English culture, dates from the date pickers' TEXT rather than the form.
		/// </summary>
		protected void SetEnabledValues(NameValueCollection nvcForm) {

			//	The minimum supported date for SQL Server is January 1, 1753
			DateTime dtSQLDateMin = new DateTime(1900,1,1);
			// Accepted dates run from 1900-01-01 inclusive up to but not including 2200-01-01, so
			// 2199-12-31 passes and 2200-01-01 throws IDS_DATE_NOT_IN_RANGE.
			DateTime dtSQLDateMax = new DateTime(2200,1,1);
			
			if(nvcForm["chkBudgetWizardEstimatedHours"]!=null && nvcForm["chkBudgetWizardEstimatedHours"].ToString().ToLower()=="on"){
				m_bEstimatedHours = true;
				m_dEstimatedHours = double.Parse(CValidate.ConvertDouble("Estimated hours", nvcForm["txtBudgetWizardEstimatedHours"].ToString()),
					Privotia.Shared.CONSTANTS.CULTURE_US_ENGLISH);
			}

			if(nvcForm["chkBudgetWizardAdjustment"]!=null && nvcForm["chkBudgetWizardAdjustment"].ToString().ToLower()=="on"){
				m_bAdjustment = true;
				m_dAdjustment = double.Parse(CValidate.ConvertDouble("Adjustment", nvcForm["txtBudgetWizardAdjustment"].ToString()),
					Privotia.Shared.CONSTANTS.CULTURE_US_ENGLISH);
			}

			if(nvcForm["chkBudgetWizardRateCharged"]!=null && nvcForm["chkBudgetWizardRateCharged"].ToString().ToLower()=="on"){
				m_bRateCharged = true;
				m_dRateCharged = double.Parse(CValidate.ConvertDouble("Rate charged", nvcForm["txtBudgetWizardRateCharged"].ToString()),
					Privotia.Shared.CONSTANTS.CULTURE_US_ENGLISH);
			}

			if(nvcForm["chkBudgetWizardRateOfWages"]!=null && nvcForm["chkBudgetWizardRateOfWages"].ToString().ToLower()=="on"){
				m_bRateOfWages = true;
				m_dRateOfWages = double.Parse(CValidate.ConvertDouble("Rate of wages", nvcForm["txtBudgetWizardRateOfWages"].ToString()),
					Privotia.Shared.CONSTANTS.CULTURE_US_ENGLISH);
			}

			if(nvcForm["chkBudgetWizardTaskProrating"]!=null && nvcForm["chkBudgetWizardTaskProrating"].ToString().ToLower()=="on"){
				m_bTaskProrating = true;
				m_dTaskProrating = double.Parse(CValidate.ConvertDouble("Task prorating", nvcForm["txtBudgetWizardTaskProrating"].ToString()),
					Privotia.Shared.CONSTANTS.CULTURE_US_ENGLISH);
			}

			if(nvcForm["chkBudgetWizardWBSCode"]!=null && nvcForm["chkBudgetWizardWBSCode"].ToString().ToLower()=="on") {
				m_bWBSCode = true;
				m_sWBSCode = nvcForm["txtBudgetWizardWBSCode"].ToString();
			}
			if(nvcForm["chkBudgetWizardStartDate"]!=null && nvcForm["chkBudgetWizardStartDate"].ToString().ToLower()=="on") {
				m_bStartDate = true;
				m_dtStartDate = DateTime.Parse(CValidate.ConvertDate("Start date", txtBudgetWizardStartDate.TEXT),
					Privotia.Shared.CONSTANTS.CULTURE_US_ENGLISH);
				
				if(m_dtStartDate <dtSQLDateMin || m_dtStartDate >= dtSQLDateMax)
					throw new Exception(CResource.GetString("IDS_DATE_NOT_IN_RANGE"));
			}
			if(nvcForm["chkBudgetWizardFinishDate"]!=null && nvcForm["chkBudgetWizardFinishDate"].ToString().ToLower()=="on") {
				m_bFinishDate = true;
				m_dtFinishDate = DateTime.Parse(CValidate.ConvertDate("Finish date", txtBudgetWizardFinishDate.TEXT),
					Privotia.Shared.CONSTANTS.CULTURE_US_ENGLISH);
				
				if(m_dtFinishDate <dtSQLDateMin || m_dtFinishDate >= dtSQLDateMax)
					throw new Exception(CResource.GetString("IDS_DATE_NOT_IN_RANGE"));
			}
			// The order check applies only when both dates are enabled; a start equal to the
			// finish is allowed.
			if (m_bStartDate && m_bFinishDate && m_dtStartDate > m_dtFinishDate) {
				throw new Exception(CResource.GetString("IDS_BUDGETWIZARD_STARTBEFOREFINISH"));
			}

			if(nvcForm["chkBudgetWizardDefaultBillable"]!=null && nvcForm["chkBudgetWizardDefaultBillable"].ToString().ToLower()=="on") {
				m_bDefaultBillable = true;
				// Kept as the raw dropdown value; quotes are doubled later when it goes into the
				// SET clause.
				m_sDefaultBillable = nvcForm["ddlBudgetWizardDefaultBillable"].ToString();
			}

		} // end function SetEnabledValues	


		protected string GetProjectStatus(TRACKIT_ID tidProjectID) {
			CStringBuilderSQL sb = new CStringBuilderSQL();
			sb.Append("SELECT STATUS FROM PROJECT WHERE ID=", tidProjectID);
			string sReturnXML = CDataWrapper.ExecuteQuery(sb.ToString(), m_objSessionToken);
			CNorleraXmlTextReader objReader = new CNorleraXmlTextReader(sReturnXML);

			// Skips nodes until the reader reaches an element named RESULT, then reads STATUS from
			// it.
			do{}while (objReader.Read() && objReader.Name != "RESULT");
			string sStatus = objReader["STATUS"].ToString();
			objReader.Close();
			return sStatus;
		}

		protected string BuildStaticUpdateString() {
				
			// Each enabled field adds COL=value followed by a comma, so the result is empty or
			// ends in a comma that UpdateProject trims; single quotes are doubled inside the text
			// literals, so WBS A'1 alone gives WBS='A''1',.
			CStringBuilderSQL sb = new CStringBuilderSQL();

			if(m_bRateCharged) {
				sb.Append("EMPRATE=",m_dRateCharged);
				sb.Append(",");
			}
			if(m_bRateOfWages) {
				sb.Append("EMPCOST=",m_dRateOfWages);
				sb.Append(",");
			}
			if(m_bTaskProrating) {
				sb.Append("PRORATE=",m_dTaskProrating);
				sb.Append(",");
			}
						
			if(m_bWBSCode) {
				sb.Append("WBS='",m_sWBSCode.Replace("'", "''"));
				sb.Append("',");
						
			}
			if(m_bStartDate) {
				sb.Append("START='",m_dtStartDate);
				sb.Append("',");
			}
			if(m_bFinishDate) {
				sb.Append("FINISH='",m_dtFinishDate);
				sb.Append("',");
			}
			if(m_bDefaultBillable) {
				sb.Append("TRABILLABLE='",m_sDefaultBillable.Replace("'", "''"));
				sb.Append("',");
			}

			return sb.ToString();
		} // end function BuildStaticUpdateString

		protected void UpdateProject(TRACKIT_ID tidProjectID, string sPreGeneratedSQL, string sEmployeeSQL, string sTaskSQL) {			
			string sStatus = GetProjectStatus(tidProjectID);

				
			CStringBuilderSQL sbSetFields = new CStringBuilderSQL();

			// Estimated hours go only to estimate-status projects and adjustment only to active
			// ones, so one request can set different columns per project; with only Adjustment
			// enabled, an estimate project gets nothing and the method returns without a query.
			if(m_bEstimatedHours && sStatus == CONSTANTS.PROJECT_STATUS_ESTIMATE) {
				sbSetFields.Append("HOURS=",m_dEstimatedHours);
				sbSetFields.Append(",");
			}
			if(m_bAdjustment && sStatus == CONSTANTS.PROJECT_STATUS_ACTIVE) {
				sbSetFields.Append("ADJHOURS=",m_dAdjustment);
				sbSetFields.Append(",");
			}
			
			sbSetFields.Append(sPreGeneratedSQL);

			//trim off the ',' at the end.
			if(sbSetFields.Length > 0)
				sbSetFields.Length -= 1;
			else
				return;
			
			// The WHERE clause keeps this project and, when given, the selected employees and
			// tasks, each as an OR group joined with AND.
			CStringBuilderSQL sbSaveXML = new CStringBuilderSQL();
			sbSaveXML.Append("UPDATE ASSIGN SET ");
			sbSaveXML.Append(sbSetFields.ToString());
			sbSaveXML.Append(" WHERE PROJECT=",tidProjectID);
			// An empty fragment means no employee selection, so every employee's row on the
			// project is updated; the task fragment works the same way.
			if(sEmployeeSQL.Length > 0) {
				sbSaveXML.Append(" AND");
				sbSaveXML.Append(sEmployeeSQL);
			}
			if(sTaskSQL.Length > 0) {
				sbSaveXML.Append(" AND");
				sbSaveXML.Append(sTaskSQL);
			}

			CDataWrapper.ExecuteQuery(sbSaveXML.ToString(), m_objSessionToken);

		} // end function UpdateProject

		protected string BuildWhereSQL(string sFieldName, CListBox lstSourceListbox) {
			// Returns an empty string when nothing is selected, which UpdateProject treats as no
			// filter.
			if(lstSourceListbox.SelectedIndex == -1)
				return "";

			CStringBuilderSQL sb = new CStringBuilderSQL();

			sb.Append(" (");
			ListItemCollection lstSelectedListItems = lstSourceListbox.Items;
			for(int i=0;i<lstSelectedListItems.Count;i++) {
				ListItem item = lstSelectedListItems[i];
				
				if(item.Selected) {
					TRACKIT_ID tid = TRACKIT_ID.Parse(item.Value);
					sb.Append(" ", sFieldName);
					sb.Append("=", tid);
					sb.Append(" OR");
				}
			}
			
			// " (" alone has length 2, so a longer builder holds at least one term; cutting three
			// characters drops the last " OR", so employees 3 and 9 give " ( EMPLOYEE=3 OR
			// EMPLOYEE=9) ".
			if(sb.Length > 2) {
				sb.Length -= 3; 
				sb.Append(") ");
			}
			else
				sb.Clear();

			return sb.ToString();
		}	// end function BuildWhereSQL	


		private void Page_Load(object sender, System.EventArgs e) {
		} // end function Page_Load
	} // end class frm_budgetwizard
} // end namespace webservicesUI
