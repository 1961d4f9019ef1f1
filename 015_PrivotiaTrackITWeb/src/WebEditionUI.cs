/*
 * Provides static helpers for Web Forms pages. Three of them fill a DropDownList by binding text
 * and value columns from tables returned by Assignment and Expenses queries. A fourth fills two
 * lists from string results loaded into a CDataTable. Two more recolor DataGrid rows in bands:
 * each run of consecutive rows with an equal key gets one shade, the shade flips when the key
 * changes, and the selected row's highlight is restored at the end. The helpers keep no state
 * between calls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using Privotia.TrackIT.TrackITComponent;
using Privotia.Shared;

namespace Privotia.TrackIT.Web
{
	/// <summary>
	/// Summary description for WebEditionUI.
	/// </summary>
	public class WebEditionUI : System.ComponentModel.Component
	{
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Adds the component to the supplied container before initializing it.
		/// </summary>
		public WebEditionUI(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}
		public WebEditionUI()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		#region Initialize dropdown boxes
		public static void FillProjectAssignmentIntoCombo(DropDownList cbo, TRACKIT_ID iUserID, DateTime dtStart, 
			DateTime dtStop, bool bBulkTime) 
		{
			
			// Clearing first means a null query result leaves the list empty instead of showing
			// stale items.
			cbo.Items.Clear();
			
			DataTable dt = Assignment.GetProjectAssignment(iUserID, dtStart, dtStop, bBulkTime);
			
			if(dt == null)
				return;
		
			cbo.Items.Clear();
			cbo.DataTextField ="NAME";
			cbo.DataValueField = "ID";
			cbo.DataSource = dt;
			cbo.DataBind();
		}

		public static void FillTaskAssignmentIntoCombo(DropDownList cbo, DropDownList cboProject, TRACKIT_ID iUserID, 
			DateTime dtFrom, DateTime dtTo, bool bBulkTime)
		{
			cbo.Items.Clear();
			// Without a selected project the task list stays empty; otherwise the selected value
			// is parsed as the project ID for the query.
			if(cboProject == null || cboProject.SelectedIndex == -1)
				return;
			
			DataTable dt = Assignment.GetTaskAssignmentWithProject(iUserID, TRACKIT_ID.Parse(cboProject.SelectedItem.Value), dtFrom, dtTo, bBulkTime);
			cbo.Items.Clear();	
			cbo.DataTextField = "TASNAME";
			cbo.DataValueField = "TASID";
			cbo.DataSource = dt;
			cbo.DataBind();
				
		}

		public static void FillCategoryCombo(DropDownList cbo)
		{
			DataTable dt = Expenses.GetAllCategory();
			cbo.Items.Clear();
			cbo.DataTextField = "NAME";
			cbo.DataValueField = "ID";
			cbo.DataSource = dt;
			cbo.DataBind();
			// The entry is inserted after DataBind so the binding does not remove it; it sits at
			// index 0 with value "0".
			cbo.Items.Insert(0, new ListItem("[None]", "0"));
		}

		public static void FillASSIGNOTCbo(DropDownList cboCompany, DropDownList cboClient, TRACKIT_ID iUserID, TRACKIT_ID iProject, TRACKIT_ID iTask)
		{
			string results = null;
			results = Assignment.GetASSIGNOT_Company(iUserID, iProject, iTask);
			
			// One CDataTable serves both lists: it is built from the company result here, then
			// cleared and refilled from the client result through ReadXml.
			CDataTable cdt = new CDataTable(results);
			cboCompany.Items.Clear();
			cboCompany.DataTextField = "NAME";
			cboCompany.DataValueField = "ID";
			// if there is some categories, sort the list
			if (cdt.Rows.Count > 0)
			{
				// Sorting is done on the default view, so the list binds to the view when rows
				// exist and to the bare table otherwise.
				cdt.DefaultView.Sort = "NAME ASC";
				cboCompany.DataSource = cdt.DefaultView;
			}
			else
			{
				cboCompany.DataSource = cdt;
			}
			cboCompany.DataBind();
			cboCompany.Items.Insert(0, new ListItem("[None]", "0"));
			
			results = Assignment.GetASSIGNOT_Client(iUserID, iProject, iTask);
			cdt.Clear();
			cdt.ReadXml(results);
			cboClient.Items.Clear();
			cboClient.DataTextField = "NAME";
			cboClient.DataValueField = "ID";
			// if there is some categories, sort the list
			if (cdt.Rows.Count > 0)
			{
				cdt.DefaultView.Sort = "NAME ASC";
				cboClient.DataSource = cdt.DefaultView;
			}
			else
			{
				cboClient.DataSource = cdt;
			}
			cboClient.DataBind();
			cboClient.Items.Insert(0, new ListItem("[None]", "0"));
		}
		#endregion

		#region Arrangement Code
		/// <summary>
		/// arrange the dataGrid Item background color index by given column index
		/// </summary>
		/// <param name="datagrid">DataGrid need be changed</param>
		/// <param name="iItemIndex">the item index which identify two items have save background color</param>
		public static void ArrangeDataGridItemBackgroud(DataGrid datagrid, int iItemIndex)
		{
			// Fewer than two rows need no banding, and a column index past the first row's cell
			// count makes the method do nothing.
			if(datagrid.Items.Count < 2)
				return;
			if(iItemIndex >= datagrid.Items[0].Cells.Count)
				return;
			// The selected index is saved here and reassigned at the end, where the selected row
			// is repainted 0xD6D6EA over its band shade.
			int selectIndex = datagrid.SelectedIndex;
			bool HighLighted;
			
			bool bFirstItemIsAlternating = (datagrid.Items[0].ItemType == ListItemType.AlternatingItem);

			// The starting shade follows the first row's item type: an alternating item starts
			// with 0xFFFFFF, any other with 0xE7E7EF.
			HighLighted = bFirstItemIsAlternating;
			
			for (int i = 0;i < datagrid.Items.Count;i++)
			{
				datagrid.Items[i].BackColor = HighLighted?Color.FromArgb(0xFFFFFF):Color.FromArgb(0xE7E7EF);
				// Each following row that matches row i gets row i's shade. At the first mismatch,
				// i is set to j - 1 so the outer i++ resumes at j, and the shade flips. Example:
				// keys A, A, B with a non-alternating first row give rows 0 and 1 the 0xE7E7EF
				// shade and row 2 the 0xFFFFFF shade.
				for (int j = i + 1;j < datagrid.Items.Count;j++)
				{
                    // If the column doesn't have any controls (rows with a LinkButton have 
                    // their column value set in a control at index 0, so we have to check for that, too)
					if (datagrid.Items[i].Cells[iItemIndex].Controls.Count == 0)
                    {
                        // attributes will be added by the edit button for rows that can be edited, so if we don't have that, use the column value for the background-color
						if( datagrid.Items[j].Cells[iItemIndex].Attributes["BACKGROUD_INDEX"] != null 
							&&
							datagrid.Items[i].Cells[iItemIndex].Attributes["BACKGROUD_INDEX"] != null
							&&
							datagrid.Items[j].Cells[iItemIndex].Attributes["BACKGROUD_INDEX"] == datagrid.Items[i].Cells[iItemIndex].Attributes["BACKGROUD_INDEX"])
						{
							datagrid.Items[j].BackColor = HighLighted?Color.FromArgb(0xFFFFFF):Color.FromArgb(0xE7E7EF);
							continue;
						}
						i = j - 1;
						HighLighted = !HighLighted;
						break;
					}
					else
						if((((LinkButton)datagrid.Items[j].Cells[iItemIndex].Controls[0]).Text
							== ((LinkButton)datagrid.Items[i].Cells[iItemIndex].Controls[0]).Text))
					{
						datagrid.Items[j].BackColor = HighLighted?Color.FromArgb(0xFFFFFF):Color.FromArgb(0xE7E7EF);
					}
					else
					{
						i = j - 1;
						HighLighted = !HighLighted;
						break;
					}
				}
			}
			datagrid.SelectedIndex = selectIndex;
			if(datagrid.SelectedItem != null)
                datagrid.SelectedItem.BackColor = Color.FromArgb(0xD6D6EA);
		}
		public static void ArrangeEstimateBackgroud(DataGrid datagrid, int iItemIndex)
		{
			if(datagrid.Items.Count < 2)
				return;

			int selectIndex = datagrid.SelectedIndex;
			bool HighLighted;
			bool bOver = false;
			int iHighLightedRow = 0;
			
			bool bFirstItemIsAlternating = (datagrid.Items[0].ItemType == ListItemType.AlternatingItem);
			HighLighted = bFirstItemIsAlternating;
			
			for (int i = 0;i < datagrid.Items.Count;i++)
			{
				datagrid.Items[i].BackColor = HighLighted?Color.FromArgb(0xFFFFFF):Color.FromArgb(0xE7E7EF);
				if(Convert.ToDouble(datagrid.Items[i].Cells[7].Text) != 0 
					&&
					Convert.ToDouble(datagrid.Items[i].Cells[5].Text) != 0
					&&
					Convert.ToDouble(datagrid.Items[i].Cells[7].Text) > Convert.ToDouble(datagrid.Items[i].Cells[5].Text))
				{
					datagrid.Items[i].BackColor = Color.FromArgb(0xFF5151);
					bOver = true;
					iHighLightedRow = i;
				}
				for (int j = i + 1;j < datagrid.Items.Count;j++)
				{
					if (datagrid.Items[i].Cells[iItemIndex].Controls.Count == 0)
					{
						if( datagrid.Items[j].Cells[iItemIndex].Text == datagrid.Items[i].Cells[iItemIndex].Text)
						{
							datagrid.Items[j].BackColor = HighLighted?Color.FromArgb(0xFFFFFF):Color.FromArgb(0xE7E7EF);
							if(Convert.ToDouble(datagrid.Items[j].Cells[7].Text) != 0 
								&&
								Convert.ToDouble(datagrid.Items[j].Cells[5].Text) != 0
								&&
								Convert.ToDouble(datagrid.Items[j].Cells[7].Text) > Convert.ToDouble(datagrid.Items[j].Cells[5].Text))
							{
								datagrid.Items[j].BackColor = Color.FromArgb(0xFF5151);
							}
							continue;
						}
						i = j - 1;
						HighLighted = !HighLighted;
						break;
					}
					else
						if((((LinkButton)datagrid.Items[j].Cells[iItemIndex].Controls[0]).Text
						== ((LinkButton)datagrid.Items[i].Cells[iItemIndex].Controls[0]).Text))
					{
						datagrid.Items[j].BackColor = HighLighted?Color.FromArgb(0xFFFFFF):Color.FromArgb(0xE7E7EF);
					}
					else
					{
						i = j - 1;
						HighLighted = !HighLighted;
						break;
					}
				}
				// The flagged row is repainted 0xFF5151 after its group's scan, and the flag is
				// cleared before the next row.
				if(bOver)
				{
					datagrid.Items[iHighLightedRow].BackColor = Color.FromArgb(0xFF5151);
					bOver = false;
				}
			}
			datagrid.SelectedIndex = selectIndex;
			if(datagrid.SelectedItem != null)
                datagrid.SelectedItem.BackColor = Color.FromArgb(0xD6D6EA);
		}

		#endregion
	}
}
