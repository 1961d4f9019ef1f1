/*
 * Shows the current employee's assignments with start, finish, budgeted and actual hours, and lets
 * them enter an estimate to complete per row, optionally filtered to one project. ListEstimate
 * rebuilds the grid on every request. It binds the query result, removes rows for other projects,
 * then FillETC puts an input box into each ETC cell and the header is merged into one "Hours"
 * block. Saving needs modify access to estimate entry. It reads the posted box values, builds one
 * batch of updates, runs it, then rebinds. A blank box is saved as -1, and FillETC shows any
 * negative estimate as an empty box again.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Privotia.TrackIT.TrackITComponent;
using Privotia.Shared;

namespace Privotia.TrackIT.Web 
{
	/// <summary>
	/// Summary description for estimate.
	/// </summary>
	public class estimate : WebEditionPage
	{
		protected System.Web.UI.WebControls.DropDownList cboProject;
		protected System.Web.UI.WebControls.Image homegif;
		protected System.Web.UI.WebControls.Image timergif;
		protected System.Web.UI.WebControls.Image bulktimegif;
		protected System.Web.UI.WebControls.Image expensegif;
		protected System.Web.UI.WebControls.Image estimategif;
		protected System.Web.UI.WebControls.Image reportgif;
		protected System.Web.UI.WebControls.Image submitgif;
		protected System.Web.UI.WebControls.Image optiongif;
		protected System.Web.UI.WebControls.Image helpgif;
		protected System.Web.UI.WebControls.Image logoutgif;
		protected System.Web.UI.WebControls.Image toplogobgif;	
		protected System.Web.UI.HtmlControls.HtmlInputHidden ErrorMsg;
		protected System.Web.UI.WebControls.ImageButton cmdSave;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		/// <summary>
		/// Cell positions in DataGrid1, used by both the header and the item code; cells 11 to 13
		/// hold the assignment, project and task ids that saving parses.
		/// </summary>
		public struct TableOrder
		{
			public const int proname = 0;
			public const int tasname = 1;
			public const int start = 2;
			public const int finish = 3;
			public const int space1 = 4;
			public const int budget_hours = 5;
			public const int space2 = 6;
			public const int acthours = 7;
			public const int space3 = 8;
			public const int ETC = 9;
			public const int HOURS = 10;
			public const int ID = 11;
			public const int PID = 12;
			public const int TID = 13;
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				PrepareDisplay();

				// Only assignments in the user's preferred date range (TDFROM to TDTO) are listed.
				WebEditionUI.FillProjectAssignmentIntoCombo(cboProject,EmployeeID,PreferenceSetting.TDFROM,PreferenceSetting.TDTO,false);
				
				// "-2" stands for every project; it sits at index 0, so it is the first selection
				// and ListEstimate then skips filtering.
				cboProject.Items.Insert(0, new ListItem("All  " + PreferenceSetting.ITEPROS,"-2"));
			}
			// This runs on every request before postback events; the project change and save
			// handlers then rebind again.
			ListEstimate();
 
		}

		private void DisableSaveButton()
		{
			cmdSave.ImageUrl="images/save_grey.gif";
			// The disabled attribute only blocks the click in the browser, so cmdSave_Click checks
			// the permission again on the server.
			cmdSave.Attributes.Add("disabled","disabled");
		}
		private bool IsEnoughSecurityLevel()
		{
			return SecurityPermissions.HasModifyAccess(CTIPermissions.PERM_EstimateTimeEntry);
		}

		private void PrepareDisplay()
		{
			estimategif.ImageUrl="images/estimate_on.gif";		

			if (IsEnoughSecurityLevel())
			{
				// Returning the client ValidateAll result lets the browser cancel the post when it
				// returns false.
				cmdSave.Attributes.Add("onClick","return ValidateAll() ; ");
			}
			else
			{
				DisableSaveButton();
			}

			DataGrid1.Columns[(int)TableOrder.proname].HeaderText = Server.HtmlEncode(PreferenceSetting.ITEPRO);
			DataGrid1.Columns[(int)TableOrder.tasname].HeaderText = Server.HtmlEncode(PreferenceSetting.ITETAS);
		}

		private void ListEstimate()
		{
			string sql = Assignment.GetEstimateRS(base.EmployeeID, base.PreferenceSetting.SHORTNAME);
			// Type codes for these columns, handed to CDataTable together with the query.
			Hashtable FieldNames = new Hashtable();
			FieldNames.Add("ACTHOURS","N");
			FieldNames.Add("START","D");
			FieldNames.Add("FINISH","D");
			FieldNames.Add("HOURS","N");
			FieldNames.Add("ETC","N");
			CDataTable dt;
			dt = new CDataTable(sql, "",FieldNames);
			DataGrid1.DataSource = dt;
			// Rows whose column 1 differs from the chosen project are removed. Removal shifts
			// later rows down, so i-- checks the same index again: with rows 5, 7, 5 and project
			// 5, removing row 1 makes the last 5 row 1, and it is kept.
			if(cboProject.SelectedItem.Value != "-2")
			{
				for(int i=0;i<dt.Rows.Count;i++)
				{
					if(dt.Rows[i][1].ToString() != cboProject.SelectedItem.Value)
					{
						dt.Rows.Remove(dt.Rows[i]);
						i--;
					}
				}
			}

			DataGrid1.DataBind();
			// Any failure while formatting rows or reshaping the header is swallowed, leaving the
			// grid as bound up to that point.
			try
			{
				FillETC();
				WebEditionUI.ArrangeEstimateBackgroud(DataGrid1,0);

				TableRow tr =(TableRow) DataGrid1.Controls[0].Controls[0];
				TableCell Hour = tr.Cells[(int)TableOrder.budget_hours];
				// The budget header cell is widened over five columns (budget through ETC) and
				// filled with a nested table. The four header cells it now covers, at 6 to 9, are
				// hidden below so the row still lines up.
				Hour.ColumnSpan = 5;
				Hour.Width = new Unit("33%");
				Hour.HorizontalAlign = HorizontalAlign.Left;
	            
				tr.Height = new Unit("50px");
				Hour.Text = "<table borderColor=#e7e7ef border=1 class=\"Header\"  cellPadding=0 cellSpacing=0 style=\"BORDER-COLLAPSE:  collapse; width:90%;\" ><tr><td colspan=3 align=center>Hours</td></tr><tr><td align=center style=\"width:26%;\">Budgeted</td><td align=center style=\"width:26%;\">Actual</td><td align=center  style=\"width:48%;\">Estimate to Complete</td></tr></table>";
				Hour = (TableCell)DataGrid1.Controls[0].Controls[0].Controls[7];
				Hour.Visible = false;
				Hour = (TableCell)DataGrid1.Controls[0].Controls[0].Controls[9];
				Hour.Visible = false;
				Hour = (TableCell)DataGrid1.Controls[0].Controls[0].Controls[6];
				Hour.Visible = false;
				Hour = (TableCell)DataGrid1.Controls[0].Controls[0].Controls[8];
				Hour.Visible = false;
			}
			catch{}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Designer support - Do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.cboProject.SelectedIndexChanged += new System.EventHandler(this.cboProject_SelectedIndexChanged);
			this.cmdSave.Click += new System.Web.UI.ImageClickEventHandler(this.cmdSave_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Formats each bound row: it encodes the first two cells, shows actual hours with two
		/// decimals (50 becomes "50.00", unparsable text becomes "0.00") and puts an input box for
		/// the estimate into the ETC cell. If the ETC text cannot be parsed, the exception leaves
		/// FillETC, and later rows keep their raw text.
		/// </summary>
		private void FillETC()
		{
			double Hours;
			foreach(DataGridItem dgi in DataGrid1.Items)
			{
				dgi.Cells[0].Text = Server.HtmlEncode(dgi.Cells[0].Text);
				dgi.Cells[1].Text = Server.HtmlEncode(dgi.Cells[1].Text);
				if(dgi.ItemType==ListItemType.Header)
					break;

				//Actual hours modified to display as a number with two decimal places.  Previously,
				//if the hours were 50.00, it would display as "50".  Now it displays as "50.00".
				try
				{
					dgi.Cells[TableOrder.acthours].Text = (Convert.ToDecimal(dgi.Cells[TableOrder.acthours].Text)).ToString("F");
				}
				catch (System.Exception)
				{
					dgi.Cells[TableOrder.acthours].Text = ((double)0d).ToString("F");
				}


				Hours = Convert.ToDouble(dgi.Cells[TableOrder.ETC].Text);
				TextBox t =new TextBox();
				// Every box gets the same ID, but each DataGridItem is a naming container, so
				// their UniqueIDs differ and saving can find each one.
				t.ID = "RemainingHours";
				t.Attributes.Add("size","6");
				t.Attributes.Add("MaxLength","15");
				t.Style["TEXT-ALIGN"] = "right";
				if (Hours == -1 || Hours < 0)
				{
					t.Text = "";
				}
				else
				{
					t.Text = ((double)Hours).ToString("F");
				}
				// The box is inserted at position 0, which ValidateAll and cmdSave_Click use as
				// Controls[0].
				dgi.Cells[TableOrder.ETC].Controls.AddAt(0,t);
				dgi.Cells[TableOrder.space1].Width = new Unit("5%");
				dgi.Cells[TableOrder.start].Width = new Unit("7%");
				dgi.Cells[TableOrder.finish].Width = new Unit("7%");
				dgi.Cells[TableOrder.budget_hours].Width = new Unit("6%");
				dgi.Cells[TableOrder.acthours].Width = new Unit("6%");
				dgi.Cells[TableOrder.ETC].HorizontalAlign = HorizontalAlign.Center;
			}
		}

		/// <summary>
		/// A blank box passes. Any other text must parse to 0 or more, so "-3" fails and "abc"
		/// fails through the catch.
		/// </summary>
		private bool ValidateAll()
		{
			double d;
			try
			{
				foreach(DataGridItem dgi in DataGrid1.Items)
				{
					if(((TableCell)dgi.Cells[TableOrder.ETC]).Controls[0].GetType().Name == "TextBox")
					{
						if(((TextBox)((TableCell)dgi.Cells[TableOrder.ETC]).Controls[0]).Text != "")
						{
							d = double.Parse(((TextBox)((TableCell)dgi.Cells[TableOrder.ETC]).Controls[0]).Text);
							if(d < 0)
							{
								return false;
							}
						}
					}
				}
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Values are read from Request.Form by each box's UniqueID; a blank or whitespace-only
		/// entry becomes -1. If anything throws before the batch runs, nothing is updated.
		/// </summary>
		private void cmdSave_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			if(!IsEnoughSecurityLevel())
			{
				return;
			}

			if(!ValidateAll())
			{
				// The hidden field carries the message back to the browser.
				ErrorMsg.Value = "One or more fields in the \"Estimate to Complete\" column contain invalid data.  Please enter a value that is 0 or greater.";
				return;
			}
			
			CStringBuilderSQL sql = new Privotia.Shared.CStringBuilderSQL();
			try {
				string idInput;
				foreach(DataGridItem dgi in DataGrid1.Items)
				{
					idInput = dgi.Cells[TableOrder.ETC].Controls[0].UniqueID;

					sql.Append(Assignment.UpdateETCSQL(
						TRACKIT_ID.Parse(dgi.Cells[TableOrder.ID].Text), //ass_id
						TRACKIT_ID.Parse(dgi.Cells[TableOrder.PID].Text), //pro_id
						TRACKIT_ID.Parse(dgi.Cells[TableOrder.TID].Text), //tas_id
						base.EmployeeID, Request.Form[idInput].Trim() == "" ? -1 : double.Parse(Request.Form[idInput]) //hours
						));
				}
			
				// All row updates are sent as one statement string, and ListEstimate then reloads
				// the grid with the saved values.
				TWDatabase.ExecuteQuery((string)sql,true);

				ListEstimate();
			}
			catch(Exception)
			{
				ErrorMsg.Value = "Saving Estimate error.";
			}
		}

		/// <summary>
		/// Rebinding applies the new project filter.
		/// </summary>
		private void cboProject_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ListEstimate();
		}
	}
}
