/*
 * Renders one employee's time entries for a date range from the from and to query values, grouped
 * by day with day totals and a grand total. Page_Load parses the dates into m_dtFrom and m_dtTo,
 * lets HandleHeader write the titles, and fetches rows from Trans.GetAllTransForUser. It walks
 * those rows in the order returned. A date heading opens each run of equal dates, and a Total row
 * closes the run when the date changes or the rows run out. NewRow builds seven-cell rows, so
 * index 4 is always the total column.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Privotia.TrackIT.TrackITComponent;

namespace Privotia.TrackIT.Web
{
	public class rep_time : WebEditionPage
	{
		
		private enum BackgroudColor
		{
			white=1,
			other=2			
		}

		/// <summary>
		/// Widths for NewRow's seven cells in cell order, summing to 100%.
		/// </summary>
		private struct WidthArray
		{
			public const string project = "24%";
			public const string task = "17%";
			public const string start = "9%";
			public const string stop = "9%";
			public const string total = "8%";
			public const string space = "3%";
			public const string description = "30%";
		}
		
		protected System.Web.UI.WebControls.Label Header;
		protected System.Web.UI.WebControls.Table TableReport;

		private DateTime m_dtFrom;
		private DateTime m_dtTo;
		
		protected System.Web.UI.WebControls.Label Title_DateRange;
		protected System.Web.UI.WebControls.Label Title;
		protected System.Web.UI.HtmlControls.HtmlInputHidden DateFrom;
		protected System.Web.UI.HtmlControls.HtmlInputHidden DateTo;


		private void HandleHeader()
		{
			this.Header.Text = "TIMESHEET FOR " +
				Server.HtmlEncode(UserName_FirstLast);

			this.Title_DateRange.Text = "REPORTING PERIOD: From " + m_dtFrom.ToString("D") + 
				" to " + m_dtTo.ToString("D");

		}

		/// <summary>
		/// Project, task and description are HTML-encoded. Start and stop go through
		/// CommonFunction.ChangeTimeFormat. The total text is placed as given, so callers pass it
		/// already formatted.
		/// </summary>
		TableRow NewRow(BackgroudColor backgroud, string strPro,string strTask, string strStart, string strStop, string strTotal, string strDesc)
		{

			TableRow newRow = new TableRow();
			if(backgroud == BackgroudColor.white)
				newRow.CssClass = "RowWhite";
			else
				newRow.CssClass = "RowColor";

			TableCell cell = new TableCell();
			cell.Text = Server.HtmlEncode(strPro); 
			cell.Width = new Unit(WidthArray.project);
			newRow.Cells.Add(cell);
			
			cell = new TableCell();
			cell.Text = Server.HtmlEncode(strTask);
			cell.Width = new Unit(WidthArray.task);
			newRow.Cells.Add(cell);


			cell = new TableCell();
			cell.Text = CommonFunction.ChangeTimeFormat(strStart);
			cell.HorizontalAlign = HorizontalAlign.Right; 
			cell.Width = new Unit(WidthArray.start);
			newRow.Cells.Add(cell);

			cell = new TableCell();
			cell.Text = CommonFunction.ChangeTimeFormat(strStop);
			cell.HorizontalAlign = HorizontalAlign.Right;			
			cell.Width = new Unit(WidthArray.stop);
			newRow.Cells.Add(cell);
		
			
			cell = new TableCell();
			cell.Text = strTotal;
			cell.Width = new Unit(WidthArray.total);
			cell.HorizontalAlign = HorizontalAlign.Right;			
			newRow.Cells.Add(cell);

			cell = new TableCell();
			cell.Text = "";
			cell.Width = new Unit(WidthArray.space);
			newRow.Cells.Add(cell);

			cell = new TableCell();
			cell.Text = Server.HtmlEncode(strDesc);
			cell.Width = new Unit(WidthArray.description);
			newRow.Cells.Add(cell);


			newRow.VerticalAlign = VerticalAlign.Top;
			return newRow;
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Raw query values are copied into the hidden fields, with a missing one stored as an
			// empty string.
			DateFrom.Value = Request["from"] == null ? "" : Request["from"];
			DateTo.Value = Request["to"] == null ? "" : Request["to"];

			// If either date is missing, the method returns before any header or rows are added.
			if( DateFrom.Value == "" || DateTo.Value == "" ) return;

			try 
			{
				m_dtFrom = DateTime.Parse(DateFrom.Value);
				m_dtTo = DateTime.Parse(DateTo.Value);
			}
			catch
			{
				// Date text that DateTime.Parse rejects ends the request with a script that closes
				// the browser window.
				Response.Write("<script>window.close();</script>");
				return;
			}
			HandleHeader();
			DataTable dt = null;
			try 
			{
				dt =  Privotia.TrackIT.TrackITComponent.Trans.GetAllTransForUser(EmployeeID, m_dtFrom, m_dtTo, PreferenceSetting.SHORTNAME);
			}
			catch
			{
				//we don't expect this to throw..
			}
			// A failed query leaves dt null, so it falls into the same single notice row as an
			// empty result.
			if(dt == null || dt.Rows.Count == 0)
			{
				TableCell cell = new TableCell();
				TableRow row = new TableRow();
				cell.Text = " No data available for this report. ";
				row.Cells.Add(cell);
				TableReport.Rows.Add(row);
				return;				
			}

			// A failure while building the rows is reported in a final row, after whatever
			// rows were added before the failure.
			try
			{
				// DatePre starts equal to DateInit, so the first row opens a day without a Total
				// row before it. A row dated exactly 1 January 1900 at midnight would get no
				// heading.
				DateTime DatePre = new DateTime(1900,1,1,0,0,0,0);
				DateTime DateInit = DatePre;
				
				TableRow newRow;
				double dSumOfDay = 0;
				double dGrandTotal= 0;
				double dblTotal=0;
				foreach(DataRow row in dt.Rows)
				{
					if(System.DateTime.Parse(row["date"].ToString())!= DatePre) 
					{
						if(DatePre != DateInit)
						{
							// total row
							if(TableReport.Rows.Count >= 1)
							{
								// The row above is always the closing day's last entry, because
								// each loop pass ends by adding one. Its total cell is underlined
								// above the sum.
								TableReport.Rows[TableReport.Rows.Count - 1].Cells[4].Font.Underline = true;
							}

							// Sums are converted to decimal before "F" formatting. Under a culture
							// with two default decimals, 7.25 plus 0.5 shows as "7.75".
							newRow = NewRow(BackgroudColor.white, "   Total", "", "", "", Convert.ToDecimal(dSumOfDay).ToString("F"), "");
							newRow.Cells[4].Font.Underline = true;							
							TableReport.Rows.Add(newRow);
						}

						DatePre = System.DateTime.Parse(row["date"].ToString());
						dSumOfDay = 0;

						// Date headings use the current culture's long date pattern. They sit in
						// the project cell, where they are HTML-encoded.
						newRow = NewRow(BackgroudColor.white, System.DateTime.Parse(row["date"].ToString()).ToString("D"), "", "", "", "", "");										

						TableReport.Rows.Add(newRow);
					}
		
					// The total column is parsed in the current culture. Null project, task, start,
					// stop and desc columns render as empty text.
					dblTotal = double.Parse(row["total"].ToString());

					newRow = NewRow(BackgroudColor.other, "   " + row["project"].ToString(), row["task"].ToString(), 
						row["start"].ToString(), row["stop"].ToString(),  Convert.ToDecimal(dblTotal).ToString("F"), row["desc"].ToString());
					TableReport.Rows.Add(newRow);

					dSumOfDay += dblTotal;
					dGrandTotal += dblTotal;
				}

				// Add the daily total row
				if(TableReport.Rows.Count >= 1)
				{
					TableReport.Rows[TableReport.Rows.Count - 1].Cells[4].Font.Underline = true;
				}

				// The last day is still open after the loop, so its Total row is added here,
				// followed by the grand total over every entry.
				newRow = NewRow(BackgroudColor.white, "   Total", "", "", "", Convert.ToDecimal(dSumOfDay).ToString("F"), "");
				newRow.Cells[4].Font.Underline = true;							
				TableReport.Rows.Add(newRow);

				//Add the Grand Total row
				newRow = NewRow(BackgroudColor.white, "   Grand Total", "", "", "", Convert.ToDecimal(dGrandTotal).ToString("F"), "");
				newRow.Cells[4].Font.Underline = true;			
				TableReport.Rows.Add(newRow);			
			}
			catch
			{
				TableCell cell = new TableCell();
				TableRow row = new TableRow();
				cell.Text = " An error occurred while building this report; it is incomplete. ";
				row.Cells.Add(cell);
				TableReport.Rows.Add(row);
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion


	}
}
