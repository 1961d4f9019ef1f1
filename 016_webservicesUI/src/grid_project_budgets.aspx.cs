/*
 * Shows budget-versus-actual hours and costs for one project and narrows a grid's rows by project,
 * employee and task. Three drop-downs drive it. OnInit picks their starting list queries from the
 * user's access. Every selection change goes through UpdateFilter, which stores the choices in
 * preference cookies, rebuilds the dependent lists and writes a WHERE fragment into
 * Session["filtersql"]. OnPreRender runs after those change events. On a first request it adds the
 * "All" rows and builds the first filter, and on every request it fetches the project totals, so
 * the summary follows the final project selection.
 */
namespace webservicesUI
{
	using System;
	using System.ComponentModel;
	using System.Web.Security;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Resources;
	using trackit2;
	using Privotia.Shared;
	using webservicesUI.classes;
	using CGridData = webservicesUI.classes.CDataTable;
	using System.Xml;
    using webservicesUI.controls;
	

	/// <summary>
	///		Summary description for grid_project_budgets.
	/// </summary>
	public class grid_project_budgets : CPage
	{
		protected System.Web.UI.WebControls.PlaceHolder formurlspace;
		protected webservicesUI.controls.CDropDownList ddlProject;
		protected webservicesUI.controls.CDropDownList ddlEmployee;
		protected webservicesUI.controls.CDropDownList ddlTask;
		protected webservicesUI.controls.CLabel lblGridProjectBudgetProject;
		protected webservicesUI.controls.CLabel lblGridProjectBudgetEmployee;
		protected webservicesUI.controls.CLabel lblGridProjectBudgetTask;
		protected webservicesUI.controls.CLabel lblProjectBudgetEstimateCostSummary;
		protected webservicesUI.controls.CLabel lblProjectBudgetClientCost;
		protected System.Web.UI.WebControls.Literal litProjectBudgetsBudgetClientCost;
		protected System.Web.UI.WebControls.Literal litProjectBudgetsActualClientCost;
		protected webservicesUI.controls.CLabel lblProjectBudgetCompanyCost;
		protected System.Web.UI.WebControls.Literal litProjectBudgetsBudgetCompanyCost;
		protected System.Web.UI.WebControls.Literal litProjectBudgetsActualCompanyCost;
		protected webservicesUI.controls.CLabel lblProjectBudgetCompanyEstimatedHours;
		protected System.Web.UI.WebControls.Literal litProjectBudgetsBudgetHours;
		protected System.Web.UI.WebControls.Literal litProjectBudgetsActualHours;
		protected CGrid CGrid1;

		protected override void OnPreRender(EventArgs eArgs)
		{
			base.OnPreRender(eArgs);

			// The hidden formurl field holds the configured form source of the view named by the
			// currView query value, plus currview set to that view's name, both read from the
			// application-wide config reader.
			formurlspace.Controls.Add(new LiteralControl("\t<input type=hidden id=formurl name=formurl value='"+ ((CConfigReader.CViewConfig)(this.Page.Application["ConfigReader"] as CConfigReader).View[Request.QueryString["currView"]]).Form .sSrc+"?currview="+((CConfigReader.CViewConfig)(this.Page.Application["ConfigReader"] as CConfigReader).View[Request.QueryString["currView"]]).sName+"'>"));

			if(!IsPostBack)
			{
				// On the first request the "All" rows have a single space as value.
				// UpdateTaskDropdown treats " " and "0" alike as no employee, and the filter tests
				// SelectedIndex rather than value, so either placeholder means no restriction.
				ddlEmployee.Items.Insert(0, new ListItem("All", " "));
				ddlTask.Items.Insert(0, new ListItem("All ", " "));

				ddlEmployee.SelectedIndex = 0;
				ddlTask.SelectedIndex = 0;

				// A null sender makes UpdateFilter act as if the project changed: it loads prefs
				// from cookies, rebuilds both dependent lists and stores the first filter.
				UpdateFilter(null, EventArgs.Empty);
			}
			
			GetSummaryInfo();


		
		}

		/// <summary>
		/// Asks the AssignmentGetSummaryInfo service method for the selected project's totals,
		/// sending one empty element whose PROJECT attribute is the project list's value. It copies
		/// the six attributes of each ASSIGNMENTSUMMARY element into the literals, so a later such
		/// element overwrites an earlier one, and with none the literals keep their previous text.
		/// </summary>
		private void GetSummaryInfo()
		{
			CStringBuilderXML objQuery = new CStringBuilderXML( false );
			objQuery.Append( "<AssignmentGetSummaryInfo:ASSIGNMENTGETSUMMARYINFO xmlns:AssignmentGetSummaryInfo=\"http://www.privotia.com/schemas/assignmentgetsummaryinfo.xsd\"" );
			objQuery.Append( " PROJECT=\"");
			objQuery.Append(ddlProject.SelectedItem.Value.ToString());
			objQuery.Append("\"/>");

			string sXMLOut = CDataWrapper.ExecuteMethod( "AssignmentGetSummaryInfo", objQuery.ToString(), m_objSessionToken );  
			
			CNorleraXmlTextReader objResult = new CNorleraXmlTextReader( sXMLOut );
			objResult.WhitespaceHandling = WhitespaceHandling.None;

			while (objResult.Read()) 
			{
				if (objResult.Name == "ASSIGNMENTSUMMARY" && objResult.HasAttributes) 
				{
					// Budget hours use the "N" format, which adds group separators, while actual
					// hours use "F", which does not; costs go through the regional currency
					// formatter.
					litProjectBudgetsBudgetHours.Text = Double.Parse(objResult.GetAttribute("BUDGETHOURS")).ToString("N");
					litProjectBudgetsBudgetCompanyCost.Text = CConvert.ToRegionalCurrency(objResult.GetAttribute("BUDGETCOMPANYCOST"));
					litProjectBudgetsBudgetClientCost.Text = CConvert.ToRegionalCurrency(objResult.GetAttribute("BUDGETCLIENTCOST"));
                    litProjectBudgetsActualHours.Text = objResult.GetAttDouble("ACTUALHOURS").ToString("F");
					litProjectBudgetsActualCompanyCost.Text = CConvert.ToRegionalCurrency(objResult.GetAttribute("ACTUALCOMPANYCOST"));
					litProjectBudgetsActualClientCost.Text = CConvert.ToRegionalCurrency(objResult.GetAttribute("ACTUALCLIENTCOST"));
				}		
			}
			objResult.Close();	 
		}

        protected override void Render(System.Web.UI.HtmlTextWriter htwWriter)
        {
            base.Render(htwWriter);
        } 
		

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
            InitializeComponent();
            base.OnInit(e);

			// Each list's starting query depends on whether the user has limited access to the
			// matching task ID, and the limited form replaces the $EMPLOYEEID$ token with the
			// current user's ID. UpdateEmployeeDropdown and UpdateTaskDropdown later swap in
			// project-scoped queries.
			if( m_esCurrentSecurity.HasLimitedAccess( CONSTANTS.TASKID_VIEW_SCHEDULING ) )
			{
				ddlProject.m_sSQL=WSCONSTANTS.SQL_LIST_PROJECT_LIMITED.Replace("$EMPLOYEEID$",m_tidCurrentUserID.ToString());
			}
			else
			{
				// Each project name is the client's trimmed ACR joined directly to the project
				// name, and project ID 0 is left out.
				ddlProject.m_sSQL="SELECT PROJECT.ID,RTRIM(CLIENT.ACR)+PROJECT.NAME AS 'NAME' FROM PROJECT JOIN CLIENT ON CLIENT.ID = PROJECT.CLIENT WHERE PROJECT.ID <> 0 ORDER BY NAME ASC";
			}

			if( m_esCurrentSecurity.HasLimitedAccess( CONSTANTS.TASKID_VIEW_GROUPS ) )
			{
				ddlEmployee.m_sSQL="SELECT EMPLOYEE.ID, RTRIM(EMPLOYEE.[LAST]) + ', ' + RTRIM(EMPLOYEE.[FIRST]) AS NAME FROM EMPLOYEE JOIN [GROUP] ON EMPLOYEE.[GROUP] = [GROUP].ID WHERE EMPLOYEE.ID>=100 AND ([GROUP].LEADER = $EMPLOYEEID$) OR  (EMPLOYEE.[GROUP] = 0) ORDER BY [LAST],[FIRST]".Replace("$EMPLOYEEID$",m_tidCurrentUserID.ToString());	
			}
			else
			{
				// Only employees with ID 100 or above are listed.
				ddlEmployee.m_sSQL="SELECT ID, RTRIM([LAST]) + ', ' + RTRIM([FIRST]) AS NAME FROM EMPLOYEE WHERE ID >= 100 ORDER BY [LAST],[FIRST]";
			}

			if( m_esCurrentSecurity.HasLimitedAccess( CONSTANTS.TASKID_VIEW_TASKS ) )
			{
				ddlTask.m_sSQL="SELECT ID, NAME FROM TASK WHERE ID <> 0 AND RTRIM(OUTSIDE) = '' AND (LEADER = $EMPLOYEEID$ OR LEADER = 0) ORDER BY NAME ASC;".Replace("$EMPLOYEEID$",m_tidCurrentUserID.ToString());
			}
			else
			{
				// Only tasks with a non-zero ID and a blank OUTSIDE value are listed.
				ddlTask.m_sSQL="SELECT ID, NAME FROM TASK WHERE ID <> 0 AND RTRIM(OUTSIDE) = '' ORDER BY NAME ASC;";
			}
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			ddlProject.SelectedIndexChanged += new EventHandler(UpdateFilter);
			ddlEmployee.SelectedIndexChanged += new EventHandler(UpdateFilter);
			ddlTask.SelectedIndexChanged += new EventHandler(UpdateFilter);
		}
		#endregion


		/// <summary>
		/// Rebinds the employee list to employees with at least one ASSIGN row on the selected
		/// project, grouped so each appears once. The selected text is read before the rebind so
		/// the same person can be reselected by name. If that name is gone, FindByText gives null
		/// and the index becomes -1. The new "All" row has value "0", unlike the space used on
		/// first load.
		/// </summary>
		protected void UpdateEmployeeDropdown()
		{
			if(ddlProject.SelectedItem!=null)
			{
				CStringBuilderSQL sb = new CStringBuilderSQL();		
				string sSelectedItem=ddlEmployee.SelectedItem.Text;
				sb.Append("SELECT ID, RTRIM(LAST) + ',' + RTRIM(FIRST) AS 'NAME' FROM EMPLOYEE WHERE ID IN(");
				sb.Append("SELECT EMPLOYEE FROM ASSIGN WHERE PROJECT=", ddlProject.SelectedItem.Value);
				sb.Append(" GROUP BY EMPLOYEE) ORDER BY NAME ASC");			
				ddlEmployee.m_sSQL=sb;
				ddlEmployee.DataBind(true);
				ddlEmployee.Items.Insert(0, new ListItem("All", "0"));				
				ddlEmployee.SelectedIndex=ddlEmployee.Items.IndexOf(ddlEmployee.Items.FindByText(sSelectedItem));
			}
		}

		/// <summary>
		/// Rebinds the task list to tasks assigned on the selected project. These are either the
		/// chosen employee's tasks or, when the employee value is " " or "0" (an "All" row), tasks
		/// of any employee with ID above 0. Task ID 0 is excluded, and no earlier selection is
		/// restored here; callers do that from the cookie.
		/// </summary>
		protected void UpdateTaskDropdown()
		{
			if(ddlProject.SelectedItem!=null)
			{
                CStringBuilderSQL sb = new CStringBuilderSQL();

				sb.Append("SELECT ID, NAME FROM TASK WHERE ID IN(");
				if(ddlEmployee.SelectedItem.Value==" " || ddlEmployee.SelectedItem.Value=="0")
				{
					sb.Append("SELECT TASK FROM ASSIGN WHERE EMPLOYEE >0");
				}
				else
				{
					sb.Append("SELECT TASK FROM ASSIGN WHERE EMPLOYEE=", ddlEmployee.SelectedItem.Value);
				}

                sb.Append(" AND PROJECT=", ddlProject.SelectedItem.Value);
				sb.Append(" ) AND ID > 0 ORDER BY NAME ASC;");
				ddlTask.m_sSQL=sb;
				ddlTask.DataBind(true);
				ddlTask.Items.Insert(0, new ListItem("All ", "0"));
			}
		}

		/// <summary>
		/// Stores the three selected values under the cookie keys that LoadUserPrefs and
		/// UpdateFilter read back.
		/// </summary>
		protected void SaveUserPrefs()
		{
			CUserPrefCookie.SetPref("ProjectBudgetsProjectID", ddlProject.SelectedItem.Value);
			CUserPrefCookie.SetPref("ProjectBudgetsEmployeeID", ddlEmployee.SelectedItem.Value);
			CUserPrefCookie.SetPref("ProjectBudgetsTaskID", ddlTask.SelectedItem.Value);			
		}

		protected void LoadUserPrefs()
		{
			SetDropDownIndexFromValue(ddlProject, CUserPrefCookie.GetPref("ProjectBudgetsProjectID"));
			SetDropDownIndexFromValue(ddlEmployee, CUserPrefCookie.GetPref("ProjectBudgetsEmployeeID"));
			SetDropDownIndexFromValue(ddlTask, CUserPrefCookie.GetPref("ProjectBudgetsTaskID"));
		}

		/// <summary>
		/// Selects the item whose value equals sIDValue. A null or blank value sets the index to
		/// -1. A value missing from the list also gives -1, because FindByValue returns null and
		/// IndexOf of null is -1.
		/// </summary>
		protected void SetDropDownIndexFromValue(CDropDownList ddlList, string sIDValue)
		{
			if (sIDValue != null && sIDValue.Trim() != "")
			{
				int index = ddlList.Items.IndexOf(ddlList.Items.FindByValue(sIDValue));
				ddlList.SelectedIndex = index;
			}
			else
			{
				ddlList.SelectedIndex = -1;
			}
		}

		/// <summary>
		/// Handles change events from all three lists, with sender telling which one changed. On a
		/// postback the new choices are saved first, so the cookie reads below return the values
		/// just picked; on the first request the saved choices are loaded instead. A project change
		/// rebuilds both lower lists, and an employee change rebuilds only tasks, each then
		/// restored from the cookie. A task change rebuilds nothing.
		/// </summary>
		private void UpdateFilter(object sender, EventArgs e)
		{
            if (IsPostBack) SaveUserPrefs(); else LoadUserPrefs();

			if( sender==null || sender==ddlProject )
			{
                UpdateEmployeeDropdown();
                UpdateTaskDropdown();

                SetDropDownIndexFromValue(ddlEmployee, CUserPrefCookie.GetPref("ProjectBudgetsEmployeeID"));
                SetDropDownIndexFromValue(ddlTask, CUserPrefCookie.GetPref("ProjectBudgetsTaskID"));
			}
			else if( sender==ddlEmployee )
			{
				UpdateTaskDropdown();
                SetDropDownIndexFromValue(ddlTask, CUserPrefCookie.GetPref("ProjectBudgetsTaskID"));
			}		

			//set/clear filter results
			if(ddlProject.SelectedItem!=null)
			{				
				// Builds a parenthesised WHERE fragment on the configured grid table, and only a
				// selection past index 0 (the "All" row) adds a clause. Example: project 12,
				// employee at index 0 and task value 7 give " (T.PROJECT = 12 AND T.TASK = 7 )",
				// with T the table name.
				CStringBuilderEx sbFilter = new CStringBuilderEx();
				sbFilter.Append(" (");
				sbFilter.Append(m_vcViewConfig.Grid.sTable );
				sbFilter.Append(".PROJECT = ");
				sbFilter.Append(ddlProject.SelectedItem.Value);
				sbFilter.Append(" ");
				
				if(ddlEmployee.SelectedIndex>0)
				{
					sbFilter.Append("AND ");
					sbFilter.Append(m_vcViewConfig.Grid.sTable);
					sbFilter.Append(".EMPLOYEE = ");
					sbFilter.Append(ddlEmployee.SelectedItem.Value);
					sbFilter.Append(" ");
				}

				if(ddlTask.SelectedIndex>0)
				{
					sbFilter.Append("AND ");
					sbFilter.Append(m_vcViewConfig.Grid.sTable);
					sbFilter.Append(".TASK = ");
					sbFilter.Append(ddlTask.SelectedItem.Value);
					sbFilter.Append(" ");
				}
				sbFilter.Append(")");
				
				//save filter SQL
				Page.Session["filtersql"] = sbFilter.ToString();
				// The newfilter flag is set each time a filter string is stored, and the stored
				// filter is left untouched when no project is selected.
				Page.Session["newfilter"] = "true";
			}
		}
		
	}
}
