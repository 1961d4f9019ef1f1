namespace webservicesUI.controls
{
	using System;
	using System.Data;
	using System.Globalization;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using webservicesUI.classes;

	/// <summary>
	/// Extends CTreeItem to have Employee/Team options.
	///		will  use CEmployeeTreeItem or CTeamTreeItem
	/// </summary>
	[Serializable]
	public class CProjectTreeItem : CTreeItem, INamingContainer
	{
		protected string sTeamsHasChildrenSQL;
		protected string sTeamsSQL;
		protected string sLink;

		/// <summary>
		/// Default Constructor.
		/// </summary>
		public CProjectTreeItem()
		{ 
		}
		/// <summary>
		/// Constructor with the project id param
		/// </summary>
		/// <param name="sID">project ID</param>
		/// <param name="sTitle">title</param>
		/// <param name="sLink">"T" to always show employees</param>
		public CProjectTreeItem(string sID, string sTitle, string sLink) : base(sID, null, sTitle)
		{
			this.sLink = sLink;
		}

		/// <summary>
		/// Init Event. Assigns SQL to use
		/// </summary>
		/// <param name="e">Event args</param>
		protected override void OnInit(EventArgs e)
		{
			// The project node is its own parent, so the employee and team queries are keyed on
			// this project's ID.
			m_sItemParentID = m_sItemID;
			m_sFolderImage = "Project.gif";
			this.ImagePath = "images/forms/";
			// Only a row with TASK, GROUP and GPAR all zero counts as a direct employee
			// assignment; the TOP 1 query just tests whether any exists.
			m_sHasChildrenSQL =" SELECT "+
				" TOP 1 ASSIGN.EMPLOYEE AS 'ID', RTRIM(EMPLOYEE.LAST)+','+RTRIM(EMPLOYEE.FIRST) AS 'NAME' "+ 
				" FROM "+
				" ASSIGN JOIN EMPLOYEE"+
				" ON EMPLOYEE.ID = ASSIGN.EMPLOYEE"+
				" WHERE ASSIGN.TASK = 0"+
				" AND ASSIGN.[GROUP] = 0" +
				" AND ASSIGN.GPAR = 0" +
				" AND ASSIGN.PROJECT = $PROJECTID$"+
				" ORDER BY EMPLOYEE.LAST+EMPLOYEE.FIRST ASC";
			m_sSQL = " SELECT "+
				" ASSIGN.EMPLOYEE AS 'ID', RTRIM(EMPLOYEE.LAST)+', '+RTRIM(EMPLOYEE.FIRST) AS 'NAME' "+ 
				" FROM "+
				" ASSIGN JOIN EMPLOYEE"+
				" ON EMPLOYEE.ID = ASSIGN.EMPLOYEE"+
				" WHERE ASSIGN.TASK = 0"+
				" AND ASSIGN.[GROUP] = 0" +
				" AND ASSIGN.GPAR = 0" +
				" AND ASSIGN.PROJECT = $PROJECTID$"+
				" ORDER BY EMPLOYEE.LAST+EMPLOYEE.FIRST ASC";
			// Teams are derived through the employees assigned to the project, so a team appears
			// once per project however many of its members are assigned.
			sTeamsHasChildrenSQL = "SELECT TOP 1 [GROUP].ID "+
				" FROM "+
				" ASSIGN, [GROUP], EMPLOYEE "+
				" WHERE ASSIGN.EMPLOYEE=EMPLOYEE.ID " +
				" AND EMPLOYEE.[GROUP]=[GROUP].ID " +
				" AND ASSIGN.PROJECT=$PROJECTID$ " +
				" GROUP BY [GROUP].ID ";
			sTeamsSQL = "SELECT [GROUP].ID, [GROUP].NAME "+
				" FROM "+
				" ASSIGN, [GROUP], EMPLOYEE "+
				" WHERE ASSIGN.EMPLOYEE=EMPLOYEE.ID " +
				" AND EMPLOYEE.[GROUP]=[GROUP].ID " +
				" AND ASSIGN.PROJECT=$PROJECTID$" +
				" GROUP BY [GROUP].ID, [GROUP].NAME "+
				" ORDER BY [GROUP].NAME ASC";
			
			// The SQL must be assigned before base.OnInit runs, in case the base class reads it
			// during init.
			base.OnInit (e);			
		}

		/// <summary>
		/// Load controls from DataSet rows
		/// </summary>
		protected override void CreateChildControls()
		{
			try
			{
				//Retrieve the Session Token
				this.SessionToken = ((CPage) this.Page).GetSessionToken();

				// The "T" link overrides the session preference and always shows employees; any
				// preference other than "E" falls through to teams.
				if(this.Page.Session["PREFASSIGN"].ToString() == "E" || sLink == "T")
				{
					CreateEmployeeChildControls();
				}
				else
				{
					CreateTeamChildControls();
				}
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.ToString());
			}
		}

		protected void CreateEmployeeChildControls()
		{
			m_bHasChildren = this.ChildrenCheck();
			// Children are built only once per request and only for an expanded node that the
			// check found to have rows.
			if(m_bExpanded && m_bHasChildren && this.Controls.Count == 0)
			{
				drCollection = FetchItemXml(this.m_sItemParentID);
				foreach(System.Data.DataRow dr in drCollection)
				{
					// Names are HTML-encoded here because the child item renders its title as
					// given.
					this.Controls.Add(new CEmployeeTreeItem (dr["ID"].ToString(), m_sItemID, HttpUtility.HtmlEncode(dr["NAME"].ToString())));
				}
			}
		}

		protected void CreateTeamChildControls()
		{	
			m_bHasChildren = this.TeamsChildrenCheck();
			if(m_bExpanded && m_bHasChildren && this.Controls.Count == 0)
			{
				drCollection = TeamsFetchItemXml(this.m_sItemParentID);
				foreach(System.Data.DataRow dr in drCollection)
				{
					this.Controls.Add(new CTeamTreeItem(dr["ID"].ToString(), m_sItemID.ToString(), HttpUtility.HtmlEncode(dr["NAME"].ToString())));
				}
			}
		}

		/// <summary>
		/// Check to see if item has children in DataStore
		/// </summary>
		/// <returns>true if has children false otherwise</returns>
		protected override bool ChildrenCheck()
		{
			// Check to see if we know if the node has children already
			if(ViewState["EmployeeChildren"] == null)
			{
				//Gets the full data list
				CDataTable dtColHasChildren = new CDataTable(CDataWrapper.ExecuteQuery(this.m_sHasChildrenSQL.Replace("$PROJECTID$", SqlNumber(this.m_sItemID)), this.SessionToken));
				// The answer is kept in ViewState so later postbacks skip the query; it is never
				// refreshed for the life of the page's view state.
				if(dtColHasChildren.Rows.Count > 0)
				{
					ViewState["EmployeeChildren"] = true;
					return true;
				}
				else
				{
					ViewState["EmployeeChildren"] = false;
					return false;
				}
			}
			else
			{	
				// Returns if we already know or not
				return(bool)ViewState["EmployeeChildren"];
			}
		}

		/// <summary>
		/// Retrieve the datarows
		/// </summary>
		/// <param name="sPID">parent id</param>
		/// <returns>Collection of datarows with data</returns>
		protected override System.Data.DataRowCollection FetchItemXml(string sPID)
		{
			//Gets the full data list
			CDataSet oDS = (CDataSet)this.Page.Session["ASSIGNMENTDATASET"];
			// Rows are cached in the session dataset under a name keyed by this control's
			// UniqueID, so each node position queries once per session.
			if(!oDS.Tables.Contains("EMPLOYEE_"+this.UniqueID))
			{
				CDataTable dt = new CDataTable(CDataWrapper.ExecuteQuery(this.m_sSQL.Replace("$PROJECTID$", SqlNumber(sPID)), this.SessionToken));
				dt.TableName = "EMPLOYEE_"+this.UniqueID;
				// The session dataset must already exist; a missing entry throws and the catch in
				// CreateChildControls traces it and leaves the node without children.
				oDS.Tables.Add(dt, dt.TableName);
			}
			// Returns the cached rows
			return oDS.Tables["EMPLOYEE_"+this.UniqueID].Rows;
		}

		/// <summary>
		/// Check to see if item has children in DataStore
		/// </summary>
		/// <returns>true if has children false otherwise</returns>
		protected bool TeamsChildrenCheck()
		{
			// Check to see if we know if the node has children already
			if(ViewState["TeamChildren"] == null)
			{
				//Gets the full data list
				CDataTable dtColHasChildren = new CDataTable(CDataWrapper.ExecuteQuery(this.sTeamsHasChildrenSQL.Replace("$PROJECTID$", SqlNumber(this.m_sItemID)), this.SessionToken));
				if(dtColHasChildren.Rows.Count > 0)
				{
					ViewState["TeamChildren"] = true;
					return true;
				}
				else
				{
					ViewState["TeamChildren"] = false;
					return false;
				}
			}
			else
			{	
				// Returns if we already know or not
				return(bool)ViewState["TeamChildren"];
			}
		}

		/// <summary>
		/// Retrieve the datarows
		/// </summary>
		/// <param name="sPID">parent id</param>
		/// <returns>Collection of datarows with data</returns>
		protected System.Data.DataRowCollection TeamsFetchItemXml(string sPID)
		{
			//Gets the full data list
			CDataSet oDS = (CDataSet)this.Page.Session["ASSIGNMENTDATASET"];
			// Team rows use a separate "TEAM_" table name so they never collide with the employee
			// rows of the same node.
			if(!oDS.Tables.Contains("TEAM_"+this.UniqueID))
			{
				CDataTable dt = new CDataTable(CDataWrapper.ExecuteQuery(this.sTeamsSQL.Replace("$PROJECTID$", SqlNumber(sPID)), this.SessionToken));
				dt.TableName = "TEAM_"+this.UniqueID;
				oDS.Tables.Add(dt, dt.TableName);
			}
			// Returns the cached rows
			return oDS.Tables["TEAM_"+this.UniqueID].Rows;
		}

		/// <summary>
		/// Does security check
		/// </summary>
		/// <returns>Always returns true</returns>
		protected override bool CheckSecurity()
		{
			return true;
		}

		/// <summary>
		/// Parsing as a decimal and re-emitting it in invariant culture lets only a plain number
		/// into the SQL text; anything else throws. For example "12" stays "12" and "1,000" becomes
		/// "1000".
		/// </summary>
		private static string SqlNumber(string sValue)
		{
			return decimal.Parse(sValue, NumberStyles.Number, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
		}
	}
}
