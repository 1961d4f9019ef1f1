using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Privotia.TrackIT.TrackITComponent;
using Privotia.Shared;

namespace Privotia.TrackIT.Web
{
	/// <summary>
	/// Summary description for timerlist.
	/// </summary>
	public class timerlist : WebEditionPage
	{
		#region TableOrder struct
		// define the columns order of Table which will be used to set the column width later
		public struct TableOrder
		{
			/// <summary>
			/// These indexes must match DataGrid1's column order; PrepareDisplay and
			/// DataGrid1_PreRender index Columns with them.
			/// </summary>
			public const int edit = 0;
			public const int date = 1;
			public const int project = 2;
			public const int task = 3;
			public const int start = 4;
			public const int stop = 5;
			public const int duration = 6;
			public const int space = 7;
			public const int wage = 8;
			public const int cost = 9;
			public const int description = 10;
			public const int delete = 11;
			public const int ID = 12;
			public const int SHEET = 13;
			public const int deletable = 14;
			public const int status = 15;
		}
		#endregion
		#region Width_Arrangement struct
		// define the column width for different setting of DETTIM
		private struct Width_Arrangement
		{
			/// <summary>
			/// Twelve widths cover the columns from edit to delete by position, so columns from ID
			/// onward get no width. Non-detailed gives 0% to start, stop, wage and cost, which
			/// PreRender also hides.
			/// </summary>
			public const string Detailed = "2% 7% 15% 14% 5% 5% 6% 5px 10% 10% 17% 6%";
			public const string NonDetailed = "2% 11% 20% 20% 0% 0% 5% 5% 0% 0% 30% 6%";		
		}
		#endregion
		/// <summary>
		/// DeleteRows returns one of these two values.
		/// </summary>
		private const int ERROR_GENERAL = -10000;
		private const int ERROR_NOERROR = 1;

		#region controls
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label lblListTitle;
		protected System.Web.UI.HtmlControls.HtmlInputHidden ErrorMsg;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.LinkButton LinkButton1;
		#endregion

		#region dispose and initialize
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			// add event handler here
			DataGrid1.PreRender += new System.EventHandler(this.DataGrid1_PreRender);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Delete access under either of the two permission ids is enough.
		/// </summary>
		private bool HasDeleteSecurityLevel()
		{
			bool results = SecurityPermissions.HasDeleteAccess((Privotia.Shared.TRACKIT_ID)124L);

			if (results)
				return true;
			
			results = SecurityPermissions.HasDeleteAccess((Privotia.Shared.TRACKIT_ID)125L);
			return results;
		}
		/// <summary>
		/// Rejected entries are fetched without the date-range preferences. The string casts
		/// require PROJECT, TASK and DESC to be non-null, and encoding makes their text render
		/// literally in the grid.
		/// </summary>
		private void RejectedList()
		{
			PrepareDisplay();
			DataTable dt = Trans.GetRejectedTimeDetail(EmployeeID, PreferenceSetting.SHORTNAME);
			foreach (DataRow dr in dt.Rows)
			{
				dr["PROJECT"] = Server.HtmlEncode((string)dr["PROJECT"]);
				dr["TASK"] = Server.HtmlEncode((string)dr["TASK"]);
				dr["DESC"] = Server.HtmlEncode((string)dr["DESC"]);
			}
			DataGrid1.DataSource = dt;
			DataGrid1.DataBind();
			
			// Deletion runs after binding so that DataGrid1.Items exist for DeleteRows to match
			// the posted checkboxes.
			CheckForDeletedRows(true);

			// Any message already in ErrorMsg, including a failed delete, is rethrown and ends up
			// back in ErrorMsg through Page_Load's handler.
			if(ErrorMsg.Value != "")
			{
                throw new Exception("Can't display rejected time lists.\n" + ErrorMsg.Value);
			}
		}

		private void InitialPage()
		{
			//verify query string 
			if ( Request.QueryString.Count > 0 )
			{
				// Both from and to must be present; if only one is given, both are ignored.
				if( Request.QueryString["from"] != null && Request.QueryString["to"] != null )
				{
					DateTime from;
					DateTime to;

					try
					{
						from = DateTime.Parse(Request.QueryString["from"]);
						to = DateTime.Parse(Request.QueryString["to"]);

						// The range is written to both the TD and TSD preference pairs.
						PreferenceSetting.SetProperty("TDFROM", from);
						PreferenceSetting.SetProperty("TDTO", to);
						PreferenceSetting.SetProperty("TSDFROM", from);
						PreferenceSetting.SetProperty("TSDTO", to);
					}
					catch(Exception)
					{
						throw new Exception("The FROM or TO parameter is invalid.");
					}
				}
			}
			PrepareDisplay();
			FillTimeList();
		}

		#region page event

		/// <summary>
		/// A reject query string takes precedence over postback handling. Any exception is shown
		/// through ErrorMsg instead of escaping the page.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				if (Request.QueryString["reject"] != null)
				{
					RejectedList();
					return;
				}

				if (!IsPostBack)
				{
					InitialPage();
				}
				else
				{
					// On postback the grid is rebound before deletes are checked, so checkbox
					// names match the rendered rows.
					PrepareDisplay();
					FillTimeList();
					CheckForDeletedRows(false);
				}
			}
			catch (Exception exc)
			{
				ErrorMsg.Value = exc.Message;
			}
		}

		#endregion

		#region private procedures

		private void CheckForDeletedRows(bool bRejectedFilter)
		{
			//dim get the event target text
			if (Request.Form["__EVENTTARGET"] != null)
			{
				// The event target is matched case-insensitively to delete. Without delete access,
				// the request is silently ignored.
				if (Request.Form["__EVENTTARGET"].ToLower() == "delete" && HasDeleteSecurityLevel())
				{
					if (DeleteRows() != ERROR_NOERROR)
					{
						ErrorMsg.Value = "Error occurred when deleting timesheet.";
					}
					else
					{
						// refresh the display
						Response.Clear();
						// Redirect with true ends the response, so nothing after it runs. The
						// reject filter is carried into the reloaded page.
						Response.Redirect("timerlist.aspx" + (bRejectedFilter ? "?reject=Y" : ""), true);
					}
				}
			}
		}

		private void PrepareDisplay()
		{
			// change display due to submitted timesheet filter
			if (Request.QueryString["reject"] != null)
			{
				lblListTitle.Text = "Rejected Entries:";
			}
			else
			{
				// Submitted views get the same title without the link to option.aspx.
				if (Request.QueryString["submit"] != "Y")
				{
					lblListTitle.Text = "<A href='option.aspx'  target='_top'  id ='WhiteVisitedTitle' >Hours worked from " + PreferenceSetting.TDFROM.ToShortDateString() 
						+ "  to " + PreferenceSetting.TDTO.ToShortDateString() + ":</A>";
				}
				else
				{
					lblListTitle.Text = "<A id ='WhiteVisitedTitle' >Hours worked from " + PreferenceSetting.TDFROM.ToShortDateString() 
						+ "  to " + PreferenceSetting.TDTO.ToShortDateString() + ":</A>";
				}
			}
			// change the column display according to company setting ( client, project, and task label name)
			DataGrid1.Columns[TableOrder.cost].HeaderText = Server.HtmlEncode(PreferenceSetting.ITECLI.Trim()) + " Overtime Rate";
			// Preference labels are HTML-encoded because header text is rendered as markup.
			DataGrid1.Columns[TableOrder.project].HeaderText = Server.HtmlEncode(PreferenceSetting.ITEPRO.Trim());
			DataGrid1.Columns[TableOrder.task].HeaderText = Server.HtmlEncode(PreferenceSetting.ITETAS.Trim());
			if (Request.QueryString["submit"] == "Y")
			{
				DataGrid1.ShowFooter = false;
			}
			else
			{
				if (HasDeleteSecurityLevel())
				{
					DataGrid1.Columns[TableOrder.delete].HeaderText = "<A id='unusedlink'  href='javascript:deleteClick();'><img id='DeleteButton'  runat=server border=0 src='images/delete.gif'></A>";
				}
				else
				{
					DataGrid1.Columns[TableOrder.delete].HeaderText = "<img id='DeleteButton' runat=server border=0 src='images/delete_grey.gif'>";
				}
				// arrange the DeleteButton's Header text for the Footer
				foreach(DataGridColumn dgc in DataGrid1.Columns)
				{
					// The footer repeats each header with the image id renamed, so the page never
					// holds two elements with id DeleteButton.
					dgc.FooterText = dgc.HeaderText.Replace("DeleteButton", "DeleteButton1");
				}
			}
		}
		private void FillTimeList()
		{
			DataTable dt = Trans.GetAllTransForUser(EmployeeID, PreferenceSetting.TDFROM, PreferenceSetting.TDTO, 
				PreferenceSetting.SHORTNAME);
			foreach (DataRow dr in dt.Rows)
			{
				dr["PROJECT"] = Server.HtmlEncode((string)dr["PROJECT"]);
				dr["TASK"] = Server.HtmlEncode((string)dr["TASK"]);
				dr["DESC"] = Server.HtmlEncode((string)dr["DESC"]);
			}
			DataGrid1.DataSource = dt;
			DataGrid1.DataBind();
		}
		#endregion

		#region datagrid event
		/// <summary>
		/// Runs after binding. It enables edit and delete for rows not marked A or U on
		/// non-submitted views, adds status icons, bands rows by date, then sets column widths.
		/// </summary>
		private void DataGrid1_PreRender(object sender, System.EventArgs e)
		{
			System.Web.UI.WebControls.Image imgStatus;
			foreach (DataGridItem dgi in DataGrid1.Items)
			{
				imgStatus = new System.Web.UI.WebControls.Image();
				// if it is not a approved or unapproved time then enable the edit function
				// and it isn't a submitted timesheet 
				if(dgi.Cells[TableOrder.status].Text != "A" 
					&& dgi.Cells[TableOrder.status].Text != "U"
					&& Request.QueryString["submit"] != "Y")
				{
					// The date text is copied into BACKGROUD_INDEX before it is wrapped in the
					// edit link, so banding compares plain dates rather than link markup.
					dgi.Cells[TableOrder.delete].Text = "&nbsp;";

					// add background index to identify order the row should keep
					dgi.Cells[TableOrder.date].Attributes.Add("BACKGROUD_INDEX", dgi.Cells[TableOrder.date].Text);
					// add edit function here 
					dgi.Cells[TableOrder.date].Text = "<a href=\"javascript:EditRow('" + dgi.Cells[TableOrder.ID].Text + "');\" >"
						+ dgi.Cells[TableOrder.date].Text + "</A> ";
					// add delete function here
					if(Request.QueryString["submit"] != "Y")
					{
						// The name is the item's UniqueID plus :ckbDelete, which DeleteRows reads
						// back from Request.Form.
						dgi.Cells[TableOrder.delete].Text = "<input id='" + dgi.UniqueID + ":ckbDelete'  name='" 
							+ dgi.UniqueID + ":ckbDelete' type='checkbox' />";
					}

				}
				else
				{
					//arrange the item background index base on the this item's date
					// to make sure the row background will keep arrange same order 
					// when comepany change the date
					dgi.Cells[TableOrder.date].Attributes.Add("BACKGROUD_INDEX", dgi.Cells[TableOrder.date].Text);
				}
				// add the statul leading image 
				switch(dgi.Cells[TableOrder.status].Text)
				{
					// Statuses other than U, R and A get no icon.
					case "U":
						imgStatus.ImageUrl = "images\\sent.gif";
						break;
					case "R":
						imgStatus.ImageUrl = "images\\unapproved.gif";
						break;
					case "A":
						imgStatus.ImageUrl = "images\\approved.gif";
						break;

				}
				if(imgStatus.ImageUrl != "")
				{
					dgi.Cells[TableOrder.edit].Controls.Add(imgStatus);
				}

			}

			// arrange the row background color
			WebEditionUI.ArrangeDataGridItemBackgroud(DataGrid1, TableOrder.date);

			//arrange table columns width 
			string[] arrColumnWidth;
			// Only T selects the detailed widths; any other value hides start, stop, wage and
			// cost.
			if(PreferenceSetting.DETTIM == "T")
			{
				arrColumnWidth = Width_Arrangement.Detailed.Split(' ');
			}
			else
			{
				arrColumnWidth = Width_Arrangement.NonDetailed.Split(' ');
				DataGrid1.Columns[TableOrder.start].Visible = false;
				DataGrid1.Columns[TableOrder.stop].Visible = false;
				DataGrid1.Columns[TableOrder.cost].Visible = false;
				DataGrid1.Columns[TableOrder.wage].Visible = false;
			}
			// Widths are applied by column position, so the width strings must follow TableOrder.
			for (int i = 0; i < arrColumnWidth.Length; i++)
			{
				DataGrid1.Columns[i].HeaderStyle.Width = new Unit(arrColumnWidth[i]);
			}

			// hide the delete column if it is a submitted timesheet
			if(Request.QueryString["submit"] == "Y")
			{
				foreach(DataGridColumn dgc in DataGrid1.Columns)
				{
					if(dgc.HeaderText.IndexOf("deleteClick", 0) != -1)
					{
						dgc.Visible = false;
						break;
					}
				}
			}
			
			// if only a few records hide the footer
			if(DataGrid1.Items.Count < 3)
			{
				DataGrid1.ShowFooter = false;
			}
		}
		private void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{			
			DataGrid1.SelectedIndex = e.Item.ItemIndex;
		}
		#endregion

		/// <summary>
		/// Collects the Guids of checked rows and deletes them in one call; no checked rows counts
		/// as success. Any exception, including an ID cell that is not a Guid, yields
		/// ERROR_GENERAL.
		/// </summary>
		private int DeleteRows()
		{
			ArrayList al = new ArrayList();
			try
			{
				foreach (DataGridItem dgi in DataGrid1.Items)
				{
					// A checked checkbox without a value attribute is posted as on; unchecked ones
					// are absent from the form.
					if (Request.Form[dgi.UniqueID + ":ckbDelete"] == "on")
					{
						System.Guid id = new System.Guid(dgi.Cells[TableOrder.ID].Text);
						al.Add(id);
					}
				}
				if (al.Count == 0)
				{
					return ERROR_NOERROR;
				}
				Trans.DeleteTime(al);
			}
			catch(Exception)
			{
				return ERROR_GENERAL;
			}
			return ERROR_NOERROR;
		}

	}
}
