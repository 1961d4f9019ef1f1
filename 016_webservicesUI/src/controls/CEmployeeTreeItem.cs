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
	/// Extends CTreeItem to work for employees
	/// </summary>
	public class CEmployeeTreeItem : CTreeItem, INamingContainer
	{
		/// <summary>
		/// Both IDs are copied from the base item fields in OnInit; CTeamTreeItem replaces the
		/// employee ID after that.
		/// </summary>
		protected string 	m_sProjectID;
		protected string 	m_sEmployeeID;
		protected string 	m_sHasChildrenSQL_TaskGroups;
		protected string 	m_sHasChildrenSQL_Tasks;
		protected string	m_sSQL_TaskGroups;
		protected string	m_sSQL_Tasks;

		/// <summary>
		/// Constructor.
		/// </summary>
		public CEmployeeTreeItem()
		{
		}
		/// <summary>
		/// Constructor with the employee/project id params
		/// </summary>
		public CEmployeeTreeItem(string sID, string sPID, string sTitle) : base(sID, sPID, sTitle)
		{
		}
		/// <summary>
		/// Init Event. Assigns SQL to use
		/// </summary>
		/// <param name="e">Event args</param>
		protected override void OnInit(EventArgs e)
		{
			m_sFolderImage = "Employee.gif";
			this.ImagePath = "images/forms/";
			// Top-level task groups for this employee have GPAR = 0 and a nonzero GROUP; nested
			// groups are left to CTaskGroupTreeItem.
			m_sHasChildrenSQL_TaskGroups = "SELECT "+
				" TOP 1 ASSIGN.[GROUP] AS 'ID', [GROUP].NAME "+ 
				" FROM "+
				" ASSIGN JOIN [GROUP]"+
				" ON [GROUP].ID = ASSIGN.[GROUP]"+
				" WHERE ASSIGN.TASK = 0"+
				" AND ASSIGN.GPAR = 0" +
				" AND ASSIGN.[GROUP] <> 0" +
				" AND ASSIGN.PROJECT = $PROJECTID$"+ 
				" AND ASSIGN.EMPLOYEE = $EMPLOYEEID$"+ 
				" ORDER BY [GROUP].NAME ASC";
			m_sHasChildrenSQL_Tasks = "SELECT "+
				" TOP 1 ASSIGN.TASK AS 'ID', TASK.NAME, ASSIGN.HIDE "+ 
				" FROM "+
				" ASSIGN JOIN TASK "+
				" ON TASK.ID = ASSIGN.TASK "+
				" WHERE ASSIGN.[GROUP] = 0"+
				" AND ASSIGN.GPAR = 0" +
				" AND ASSIGN.TASK <> 0" +
				" AND ASSIGN.PROJECT = $PROJECTID$"+
				" AND ASSIGN.EMPLOYEE = $EMPLOYEEID$"+
				" ORDER BY TASK.NAME ASC";
			m_sSQL_TaskGroups = " SELECT "+
				" ASSIGN.[GROUP] AS 'ID', [GROUP].NAME, ASSIGN.PROJECT, ASSIGN.EMPLOYEE " +
				" FROM "+
				" ASSIGN JOIN [GROUP]"+
				" ON [GROUP].ID = ASSIGN.[GROUP]"+
				" WHERE ASSIGN.TASK = 0"+
				" AND ASSIGN.GPAR = 0" +
				" AND ASSIGN.[GROUP] <> 0" +
				" AND ASSIGN.PROJECT = $PROJECTID$"+ 
				" AND ASSIGN.EMPLOYEE = $EMPLOYEEID$"+ 
				" ORDER BY [GROUP].NAME ASC";
			m_sSQL_Tasks = " SELECT "+
				" ASSIGN.TASK AS 'ID', TASK.NAME, ASSIGN.HIDE "+ 
				" FROM "+
				" ASSIGN JOIN TASK"+
				" ON TASK.ID = ASSIGN.TASK"+
				" WHERE ASSIGN.[GROUP] = 0"+
				" AND ASSIGN.GPAR = 0" +
				" AND ASSIGN.TASK <> 0" +
				" AND ASSIGN.PROJECT = $PROJECTID$"+
				" AND ASSIGN.EMPLOYEE = $EMPLOYEEID$"+
				" ORDER BY TASK.NAME ASC";
			// The constructor passes the project as the parent ID, so the parent field holds the
			// project here.
			m_sProjectID = m_sItemParentID;
			m_sEmployeeID = m_sItemID;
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

                // Either kind of child is enough to mark the node expandable; both checks are
                // cached in ViewState separately.
                if((this.ChildrenCheckTaskGroups()) ||
					(this.ChildrenCheckTasks()))
				{
					m_bHasChildren = true;
				}
				if(m_bExpanded && m_bHasChildren && this.Controls.Count == 0)
				{
					// Groups are added before loose tasks, so groups always list first under the
					// employee.
					drCollection = FetchItemXmlTaskGroups();
					foreach(System.Data.DataRow dr in drCollection)
					{
						this.Controls.Add(new CTaskGroupTreeItem(dr["ID"].ToString(), dr["PROJECT"].ToString(), 
							 dr["EMPLOYEE"].ToString(), HttpUtility.HtmlEncode(dr["NAME"].ToString())));
					}		
					drCollection = FetchItemXmlTasks();
					foreach(System.Data.DataRow dr in drCollection)
					{
						// The HIDE value picks the hidden-task image in CTaskTreeItem.
						this.Controls.Add(new CTaskTreeItem(dr["ID"].ToString(), null, 
							HttpUtility.HtmlEncode(dr["NAME"].ToString()), dr["HIDE"].ToString()));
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
				CDataTable dtColHasChildren = new CDataTable(CDataWrapper.ExecuteQuery(m_sHasChildrenSQL_Tasks.Replace("$PROJECTID$", SqlNumber(this.m_sProjectID)).Replace("$EMPLOYEEID$",SqlNumber(this.m_sEmployeeID)), this.SessionToken));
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
				CDataTable dtColHasChildren = new CDataTable(CDataWrapper.ExecuteQuery(m_sHasChildrenSQL_TaskGroups.Replace("$PROJECTID$", SqlNumber(this.m_sProjectID)).Replace("$EMPLOYEEID$",SqlNumber(this.m_sEmployeeID)), this.SessionToken));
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
			if(!oDS.Tables.Contains("TASKS_"+this.UniqueID))
			{
				CDataTable dt = new CDataTable(CDataWrapper.ExecuteQuery(m_sSQL_Tasks.Replace("$PROJECTID$", SqlNumber(this.m_sProjectID)).Replace("$EMPLOYEEID$", SqlNumber(this.m_sEmployeeID)), this.SessionToken));
				dt.TableName = "TASKS_"+this.UniqueID;
				oDS.Tables.Add(dt, dt.TableName);
			}
			// Returns the cached rows
			return oDS.Tables["TASKS_"+this.UniqueID].Rows;
		}
		/// Retrieve the datarows
		protected virtual System.Data.DataRowCollection FetchItemXmlTaskGroups()
		{
			//Gets the full data list
			CDataSet oDS = (CDataSet)this.Page.Session["ASSIGNMENTDATASET"];
			if(!oDS.Tables.Contains("TASKGROUPS_"+this.UniqueID))
			{
				CDataTable dt = new CDataTable(CDataWrapper.ExecuteQuery(m_sSQL_TaskGroups.Replace("$PROJECTID$", SqlNumber(this.m_sProjectID)).Replace("$EMPLOYEEID$",SqlNumber(this.m_sEmployeeID)), this.SessionToken));
				dt.TableName = "TASKGROUPS_"+this.UniqueID;
				oDS.Tables.Add(dt, dt.TableName);
			}
			// Returns the cached rows
			return oDS.Tables["TASKGROUPS_"+this.UniqueID].Rows;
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
