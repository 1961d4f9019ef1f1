using System;
using System.Data;
using System.Web;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using webservicesUI.configuration;
using webservicesUI.classes;
using webservicesUI.controls;
using Privotia.Shared;

namespace webservicesUI.grid_approval 
{
	/// <summary>
	/// Summary description for grid_approval.
	/// </summary>
	public class grid_approval : CPage
	{
		#region vars...
		protected webservicesUI.controls.CDropDownList ddlSheets;
		protected System.Web.UI.WebControls.PlaceHolder formurlspace;
		protected webservicesUI.controls.CLabel lblApprovalGridToBeApprovedLabel;
		protected webservicesUI.controls.CLabel lblApprovalGridToBeApproved;
		protected webservicesUI.controls.CLabel lblApprovalGridTotalLabel;
		protected webservicesUI.controls.CLabel lblApprovalGridTotal;
		protected webservicesUI.controls.CGrid CGrid1;
		#endregion

		#region Event handlers
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#endregion

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			base.OnInit(e);
			// Lists the sheets with status 'U' whose manager is the current employee. This is set
			// after base.OnInit and before the page loads.
			this.ddlSheets.m_sSQL = "SELECT ID, TITLE AS 'NAME' FROM SHEET WHERE MANAGER=" + CDataWrapper.GetEmployeeID(m_objSessionToken) + " AND STATUS='U' ORDER BY TITLE ASC;";
			ddlSheets.SaveState = false;
			InitializeComponent();
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		protected override void OnPreRender(EventArgs eArgs)
		{
			//Determine if a Command was pressed
			String sGridAction = CCookie.Get("GridAction");
			string sArg = "";
			// Without a colon, the whole cookie value is the action, e.g. "approve", and the
			// argument stays empty.
			if (sGridAction != null && sGridAction.IndexOf(":") > 0)
			{
				int iLen;
				int iEnd = sGridAction.IndexOf(":");
				iLen = sGridAction.Length - 1;
				sArg = sGridAction.Substring(iEnd+1,iLen - iEnd);
				sGridAction = sGridAction.Substring(0, iEnd);
			}
			try
			{
				switch (sGridAction)
				{
					case "approve":
						Approve();
						break;
					case "reject":
						Reject(sArg);
						break;
					case "approvebyexception":
						ApproveByException(sArg);
						break;
				}
			}
			catch(System.Exception ex)
			{
				// A failing action becomes a dialog instead of failing the page. The cookie is
				// cleared below either way, so the action does not repeat on the next postback.
				CHelpers.dialogBox(ex.Message, false);
			}
			//Clear Saved registry after being handled
			CCookie.Set("GridAction", "");

			// The labels are hidden by default. Only the timesheet branch turns them back on.
			lblApprovalGridToBeApproved.Visible = false;
			lblApprovalGridToBeApprovedLabel.Visible = false;
			lblApprovalGridTotal.Visible = false;
			lblApprovalGridTotalLabel.Visible = false;
			if( ((System.Web.UI.WebControls.ListControl)(this.ddlSheets)).SelectedItem != null 
				&& ((System.Web.UI.WebControls.ListControl)(this.ddlSheets)).SelectedItem.Value != "none" )
			{
				//Need to change the view of the grid based on the type of sheet the user has selected
				if( CApprove.SheetTypeTime(((System.Web.UI.WebControls.ListControl)(this.ddlSheets)).SelectedItem.Value, this.m_objSessionToken) )
				{
					// The view must be switched before the config lookup below, which reads
					// m_sView.
					this.m_sView = "Approve_Timesheet";
					formurlspace.Controls.Add( new LiteralControl("<input type=hidden id=useFormUrl name=useFormUrl value=true>" 
						+ "<input type=hidden id=formurl name=formurl value='frm_Approve_Timesheet.aspx?currview=Approve_Timesheet'>"));
					//Turn on labels
					lblApprovalGridToBeApproved.Visible = true;
					lblApprovalGridToBeApprovedLabel.Visible = true;
					lblApprovalGridTotal.Visible = true;
					lblApprovalGridTotalLabel.Visible = true;
					//Get the total hours for each
					string sSheetID = ((System.Web.UI.WebControls.ListControl)(this.ddlSheets)).SelectedItem.Value;
					CStringBuilderSQL strSQL = new CStringBuilderSQL();
					strSQL.Append("SELECT MAX([DATE]) AS 'ENDDATE', MIN([DATE]) AS 'STARTDATE', EMPLOYEE FROM TEMPTRANS WHERE SHEET='", sSheetID);
					strSQL.Append("' GROUP BY EMPLOYEE");
					// GROUP BY EMPLOYEE gives one row per employee, and only the first is used. A
					// sheet with no TEMPTRANS rows makes Rows[0] throw.
					DataRow vcSheet = new CDataTable(
						CDataWrapper.ExecuteQuery(strSQL.ToString(), this.m_objSessionToken)).Rows[0];
					DateTime dStartDate = DateTime.Parse(vcSheet["STARTDATE"].ToString());
					DateTime dEndDate = DateTime.Parse(vcSheet["ENDDATE"].ToString());
					TRACKIT_ID lEmployeeID = TRACKIT_ID.Parse(vcSheet["EMPLOYEE"].ToString());

					//Get temptrans hours first
					double dTempTransHours = CApprove.TempTransGetTotalHours(sSheetID, (TRACKIT_ID)0, dStartDate, dEndDate, this.m_objSessionToken);
					double dTotalHours = CApprove.TempTransGetTotalHours(null, lEmployeeID, dStartDate, dEndDate, this.m_objSessionToken);
					//Now Get Trans hours
					dTotalHours += CApprove.TransGetTotalHours(lEmployeeID, dStartDate, dEndDate, this.m_objSessionToken);
					
					//Set the totals
					this.lblApprovalGridToBeApproved.Text = dTempTransHours.ToString("f");
					// "f" prints two decimals in the current culture, e.g. 7.5 gives "7.50".
					this.lblApprovalGridTotal.Text = dTotalHours.ToString("f");
				}
				else if( CApprove.SheetTypeExpense(((System.Web.UI.WebControls.ListControl)(this.ddlSheets)).SelectedItem.Value, this.m_objSessionToken))
				{
					//expense
					this.m_sView = "Approve_Actual_Expense";
					formurlspace.Controls.Add( new LiteralControl("<input type=hidden id=useFormUrl name=useFormUrl value=true>" 
						+ "<input type=hidden id=formurl name=formurl value='frm_Approve_Actual_Expense.aspx?currview=Approve_Actual_Expense'>"));
				}

			
				//Update Config
				this.m_vcViewConfig = (CConfigReader.CViewConfig)((CConfigReader)this.Page.Application["ConfigReader"]).View[this.m_sView];
				// The grid gets the same view name and config as the page, so its columns match
				// the selected sheet type.
				this.CGrid1.m_vcViewConfig = this.m_vcViewConfig;
				this.CGrid1.m_sView = this.m_sView;

				//then populate the grid
				CStringBuilderSQL strSQL1 = new CStringBuilderSQL();
				strSQL1.Append("SELECT ");
				strSQL1.Append(this.m_vcViewConfig.Grid.sSQL);
				// The result has the shape "SELECT <Grid.sSQL> WHERE <table>.SHEET='<id>' ORDER BY
				// <order>". Grid.sSQL must therefore contain the FROM clause.
				strSQL1.Append(" WHERE ", this.m_vcViewConfig.Grid.sTable);
				strSQL1.Append(".SHEET='", ((System.Web.UI.WebControls.ListControl)(this.ddlSheets)).SelectedItem.Value);
				strSQL1.Append("' ORDER BY ", this.m_vcViewConfig.Grid.sOrderBy.Replace("$ORDER$", "ASC"));

				this.CGrid1.m_sSQL = strSQL1.ToString();
				if (this.CGrid1.m_SessionGridDataTable != null)
				{
					// Columns of the table kept in the session from an earlier query are cleared
					// before the new SQL is used.
					this.CGrid1.m_SessionGridDataTable.Columns.Clear();
				}
			}
			else
			{
				formurlspace.Controls.Add( new LiteralControl("<input type=hidden id=useFormUrl name=useFormUrl value=true>" 
					+ "<input type=hidden id=formurl name=formurl value='frm_Approve_Timesheet.aspx?currview=Approve_Timesheet'>"));
				if (ddlSheets.Items.Count == 0)
				{
					// The placeholder's value "none" is what every selection check treats as
					// nothing selected.
					ddlSheets.Items.Add(new ListItem("No Timesheets or " + CCustomTerminology.GetTerminology("<XS>") + " waiting for approval.", "none"));
				}
				// The grid is not shown until a sheet is selected.
				CGrid1.bDisplayGrid = false;
			}
			// The base runs last, after the view, SQL and grid flags are set for this request.
			base.OnPreRender (eArgs);
		}

		/// <summary>
		/// Approve Sheet
		/// </summary>
		protected void Approve()
		{
			//Ensure something is selected
			if (ddlSheets.SelectedItem != null && ddlSheets.SelectedItem.Value != "none")
			{
				//Get the id of the current sheet
				string sSheetID = ddlSheets.SelectedItem.Value;

				//Approve the sheet
				CApprove.Approve(sSheetID, this.m_objSessionToken);

				//Remove from list
				ddlSheets.Items.Remove(ddlSheets.SelectedItem);
				// After the removal nothing is selected, so the check in OnPreRender hides the
				// grid. "blank" is the currID value the pages test for no record.
				ddlSheets.SelectedIndex = -1;
				
				//Clear Controls
				CGrid1.Clear();
				CCookie.Set("currID", "blank");

			}
		}

		/// <summary>
		/// Reject Sheet
		/// </summary>
		protected void Reject(string sReason)
		{
			// The reason is capped at 100 characters.
			if (sReason.Length > 100)
			{
				sReason = sReason.Substring(0, 100);
			}

			//Ensure something is selected
			if (ddlSheets.SelectedItem != null && ddlSheets.SelectedItem.Value != "none")
			{
				//Get the id of the current sheet
				string sSheetID = ddlSheets.SelectedItem.Value;

				//Reject the sheet
				CApprove.RejectSheet(sSheetID, sReason, this.m_objSessionToken);

				//Remove from list
				ddlSheets.Items.Remove(ddlSheets.SelectedItem);
				ddlSheets.SelectedIndex = -1;
				
				//Clear Controls
				CGrid1.Clear();
				CCookie.Set("currID", "blank");

			}
		}

		/// <summary>
		/// Approve by Exception Sheet
		/// </summary>
		protected void ApproveByException(string sReason)
		{
			if (sReason.Length > 100)
			{
				sReason = sReason.Substring(0, 100);
			}
			
			//Ensure something is selected
			if (ddlSheets.SelectedItem != null && ddlSheets.SelectedItem.Value != "none")
			{
				//Get the id of the current sheet
				string sSheetID = ddlSheets.SelectedItem.Value;
				string[] keys = null;
				ArrayList alEmployee = new ArrayList();
				keys = base.Request.Form.AllKeys;
				// Posted keys containing "CheckBox_" are collected without the 9-character prefix,
				// e.g. "CheckBox_42" gives "42".
				for(int i=0;i<=keys.Length-1;i++)
				{
					if(keys[i].IndexOf("CheckBox_") >= 0)
					{
						alEmployee.Add(keys[i].Substring(9, keys[i].Length-9));
					}
				}
				//Approve the sheet by exception
				CApprove.ApproveByException(sSheetID, sReason, alEmployee, this.m_objSessionToken);

				//Remove from list
				ddlSheets.Items.Remove(ddlSheets.SelectedItem);
				ddlSheets.SelectedIndex = -1;
				
				//Clear Controls
				CGrid1.Clear();
				CCookie.Set("currID", "blank");

			}
		}
	}
}
