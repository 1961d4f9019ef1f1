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
	/// Extends CTreeItem to work for task groups
	/// </summary>
	public class CTaskGroupTreeItem : CTreeItem, INamingContainer
	{
		protected string 	m_sProjectID;
		protected string 	m_sEmployeeID;
		protected string 	m_sHasChildrenSQL_TaskGroups;
		protected string 	m_sHasChildrenSQL_Tasks;
		protected string	m_sSQL_TaskGroups;
		protected string	m_sSQL_Tasks;

		/// <summary>
		/// Constructor.
		/// </summary>
		public CTaskGroupTreeItem()
		{
		}
		/// <summary>
		/// Constructor with the group/parent id params
		/// </summary>
		public CTaskGroupTreeItem(string sID, string sPID, string sTitle) : base(sID, sPID, sTitle)
		{
		}
		/// <summary>
		/// Constructor with the group/project/employee id params
		/// </summary>
		public CTaskGroupTreeItem(string sID, string sProjectID, string sEmployeeID, string sTitle) 
		{
			m_sItemID = sID;
			m_sProjectID = sProjectID;
			m_sEmployeeID = sEmployeeID;
			Title = sTitle;
		}
		/// <summary>
		/// Init Event. Assigns SQL to use
		/// </summary>
		/// <param name="e">Event args</param>
		protected override void OnInit(EventArgs e)
		{
			m_sFolderImage = "group_task.gif";
			this.ImagePath = "images/forms/";
			// Nested levels are selected by GPAR matching this group's ID, which lets the same
			// class recurse to any depth.
			m_sHasChildrenSQL_TaskGroups = "SELECT TOP 1" +
				" ASSIGN.[GROUP] AS 'ID', [GROUP].NAME " + 
				" FROM " +
				" ASSIGN JOIN [GROUP] " +
				" ON [GROUP].ID = ASSIGN.[GROUP] " +
				" WHERE ASSIGN.TASK = 0" +
				" AND ASSIGN.[GROUP] <> 0" +
				" AND ASSIGN.PROJECT = $PROJECTID$" + 
				" AND ASSIGN.EMPLOYEE = $EMPLOYEEID$ " +
				" AND ASSIGN.GPAR = $GROUPID$" +
				" ORDER BY [GROUP].NAME ASC";
			m_sHasChildrenSQL_Tasks = "SELECT" + 
				" TOP 1 ASSIGN.TASK AS 'ID', TASK.NAME, ASSIGN.HIDE" + 
				" FROM" + 
				" ASSIGN JOIN TASK" + 
				" ON TASK.ID = ASSIGN.TASK" +
				" WHERE ASSIGN.[GROUP] = 0" +
				" AND ASSIGN.TASK <> 0" +
				" AND ASSIGN.PROJECT = $PROJECTID$" +
				" AND ASSIGN.EMPLOYEE = $EMPLOYEEID$" +
				" AND ASSIGN.GPAR = $GROUPID$" +
				" ORDER BY TASK.NAME ASC";
			m_sSQL_TaskGroups = "SELECT ASSIGN.[GROUP] AS 'ID', [GROUP].NAME, ASSIGN.PROJECT, ASSIGN.EMPLOYEE " + 
				" FROM " +
				" ASSIGN JOIN [GROUP]" +
				" ON [GROUP].ID = ASSIGN.[GROUP]" +
				" WHERE ASSIGN.TASK = 0" +
				" AND ASSIGN.[GROUP] <> 0" + 
				" AND ASSIGN.PROJECT = $PROJECTID$" + 
				" AND ASSIGN.EMPLOYEE = $EMPLOYEEID$ " +
				" AND ASSIGN.GPAR = $GROUPID$" +
				" ORDER BY [GROUP].NAME ASC";
			m_sSQL_Tasks = "SELECT ASSIGN.TASK AS 'ID', TASK.NAME, ASSIGN.HIDE" +  
				" FROM" +
				" ASSIGN JOIN TASK" + 
				" ON TASK.ID = ASSIGN.TASK" +
				" WHERE ASSIGN.[GROUP] = 0" +
				" AND ASSIGN.TASK <> 0" + 
				" AND ASSIGN.PROJECT = $PROJECTID$" +
				" AND ASSIGN.EMPLOYEE = $EMPLOYEEID$" +
				" AND ASSIGN.GPAR = $GROUPID$" +
				" ORDER BY TASK.NAME ASC";
			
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

				// With || the task check is skipped once groups are found, so its ViewState entry
				// may stay empty until a later call needs it.
				if(this.ChildrenCheckTaskGroups() || this.ChildrenCheckTasks())
				{
					m_bHasChildren = true;
				}
				if(m_bExpanded && m_bHasChildren && this.Controls.Count == 0)
				{
					// Child groups carry the project and employee from their own row so the nested
					// queries stay scoped to the same assignment.
					drCollection = FetchItemXmlTaskGroups();
					foreach(System.Data.DataRow dr in drCollection)
					{
						this.Controls.Add(new CTaskGroupTreeItem(dr["ID"].ToString(), dr["PROJECT"].ToString(), 
							dr["EMPLOYEE"].ToString(), HttpUtility.HtmlEncode(dr["NAME"].ToString())));
					}		
					drCollection = FetchItemXmlTasks();
					foreach(System.Data.DataRow dr in drCollection)
					{
						// The HIDE column is fetched but not passed here, so tasks under a group
						// always get the normal task image.
						this.Controls.Add(new CTaskTreeItem(dr["ID"].ToString(), null, HttpUtility.HtmlEncode(dr["NAME"].ToString())));
					}
				}
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.ToString());
			}
		}

		/// Check to see if item has children in DataStore
		protected virtual bool ChildrenCheckTasks()
		{
			// Check to see if we know if the node has children already
			if(ViewState["TaskChildren"] == null)
			{
				//Gets the full data list
				CDataTable dtColHasChildren = new CDataTable(CDataWrapper.ExecuteQuery(m_sHasChildrenSQL_Tasks.Replace("$PROJECTID$", SqlNumber(this.m_sProjectID)).Replace("$EMPLOYEEID$",SqlNumber(this.m_sEmployeeID)).Replace("$GROUPID$",SqlNumber(this.m_sItemID)), this.SessionToken));
				if(dtColHasChildren.Rows.Count > 0)
				{
					ViewState["TaskChildren"] = true;
					return true;
				}
				else
				{
					ViewState["TaskChildren"] = false;
					return false;
				}
			}
			else
			{	
				// Returns if we already know or not
				return(bool)ViewState["TaskChildren"];
			}
		}
		/// Check to see if item has children in DataStore
		protected virtual bool ChildrenCheckTaskGroups()
		{
			// Check to see if we know if the node has children already
			if(ViewState["TaskGroupChildren"] == null)
			{
				//Gets the full data list
				CDataTable dtColHasChildren = new CDataTable(CDataWrapper.ExecuteQuery(m_sHasChildrenSQL_TaskGroups.Replace("$PROJECTID$", SqlNumber(this.m_sProjectID)).Replace("$EMPLOYEEID$",SqlNumber(this.m_sEmployeeID)).Replace("$GROUPID$",SqlNumber(this.m_sItemID)), this.SessionToken));
				if(dtColHasChildren.Rows.Count > 0)
				{
					ViewState["TaskGroupChildren"] = true;
					return true;
				}
				else
				{
					ViewState["TaskGroupChildren"] = false;
					return false;
				}
			}
			else
			{	
				// Returns if we already know or not
				return(bool)ViewState["TaskGroupChildren"];
			}
		}
		/// Retrieve the datarows
		protected virtual System.Data.DataRowCollection FetchItemXmlTasks()
		{
			//Gets the full data list
			CDataSet oDS = (CDataSet)this.Page.Session["ASSIGNMENTDATASET"];
			// The "TASK_" and "TASKGROUP_" names differ from the employee level's "TASKS_" and
			// "TASKGROUPS_", so the cache tables of the two classes never share a name.
			if(!oDS.Tables.Contains("TASK_"+this.UniqueID))
			{
				CDataTable dt = new CDataTable(CDataWrapper.ExecuteQuery(m_sSQL_Tasks.Replace("$PROJECTID$", SqlNumber(this.m_sProjectID)).Replace("$EMPLOYEEID$",SqlNumber(this.m_sEmployeeID)).Replace("$GROUPID$",SqlNumber(this.m_sItemID)), this.SessionToken));
				dt.TableName = "TASK_"+this.UniqueID;
				oDS.Tables.Add(dt, dt.TableName);
			}
			// Returns the cached rows
			return oDS.Tables["TASK_"+this.UniqueID].Rows;
		}
		/// Retrieve the datarows
		protected virtual System.Data.DataRowCollection FetchItemXmlTaskGroups()
		{
			//Gets the full data list
			CDataSet oDS = (CDataSet)this.Page.Session["ASSIGNMENTDATASET"];
			if(!oDS.Tables.Contains("TASKGROUP_"+this.UniqueID))
			{
				CDataTable dt = new CDataTable(CDataWrapper.ExecuteQuery(m_sSQL_TaskGroups.Replace("$PROJECTID$", SqlNumber(this.m_sProjectID)).Replace("$EMPLOYEEID$", SqlNumber(this.m_sEmployeeID)).Replace("$GROUPID$",SqlNumber(this.m_sItemID)), this.SessionToken));
				dt.TableName = "TASKGROUP_"+this.UniqueID;
				oDS.Tables.Add(dt, dt.TableName);
			}
			// Returns the cached rows
			return oDS.Tables["TASKGROUP_"+this.UniqueID].Rows;
		}
		protected override bool CheckSecurity()
		{
			return true;
		}
		private static string SqlNumber(string sValue)
		{
			return decimal.Parse(sValue, NumberStyles.Number, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
		}
	}
}
