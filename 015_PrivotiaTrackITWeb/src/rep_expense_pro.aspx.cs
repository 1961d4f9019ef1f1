/*
 * Renders one employee's expense totals per project and category for a date range from the from
 * and to query values. Page_Load parses the dates, fills the titles through HandleHeader, and
 * walks the rows from Preference.GetExpenseSummaryRS. A new project block starts whenever PROID
 * changes, and the previous block is closed with a Total row. NewRow builds three-cell rows, so
 * index 2 is always the amount. All rows of one project block share a color, and the color
 * alternates from block to block.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Privotia.TrackIT.TrackITComponent;
using Privotia.Shared;

namespace Privotia.TrackIT.Web
{
	public class rep_expense_pro : WebEditionPage
	{
		private DateTime m_dtFrom;
		private DateTime m_dtTo;	
		private enum BackgroudColor
		{
			white=1,
			other=2			
		}

		/// <summary>
		/// Widths for NewRow's project, category and amount cells, summing to 100%.
		/// </summary>
		private struct WidthArray
		{
			public const string project = "40%";
			public const string category = "40%";
			public const string amount = "20%";	
		}
		protected System.Web.UI.WebControls.Label Header;
		protected System.Web.UI.WebControls.Label Title_DateRange;
		protected System.Web.UI.WebControls.Table TableReport;
		protected System.Web.UI.HtmlControls.HtmlInputHidden DateFrom;
		protected System.Web.UI.HtmlControls.HtmlInputHidden DateTo;

		private void HandleHeader()
		{
			this.Header.Text = "TOTAL " + Server.HtmlEncode(PreferenceSetting.ITEEXPS.Trim()) + 
				" BY  " + Server.HtmlEncode(PreferenceSetting.ITEPRO) + 
				" FOR " + Server.HtmlEncode(UserName_FirstLast);
			this.Title_DateRange.Text = "REPORTING PERIOD: From " + m_dtFrom.ToString("D") + 
				" to " + m_dtTo.ToString("D");

		}

		/// <summary>
		/// Project and category text is HTML-encoded. A non-empty amount is parsed and rewritten as
		/// currency in the current culture, while an empty one stays blank.
		/// </summary>
		TableRow NewRow(BackgroudColor backgroud, string strPro,string strCate, string strAmount)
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
			cell.Text = Server.HtmlEncode(strCate);
			cell.Width = new Unit(WidthArray.category);
			newRow.Cells.Add(cell);

			cell = new TableCell();
			if(strAmount != "")
				strAmount = Convert.ToDouble(strAmount).ToString("C", System.Threading.Thread.CurrentThread.CurrentCulture);
			cell.Text = strAmount;
			cell.Width = new Unit(WidthArray.amount);
			cell.HorizontalAlign = HorizontalAlign.Right;
			newRow.Cells.Add(cell);
			
			newRow.VerticalAlign = VerticalAlign.Top;
			return newRow;
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			DateFrom.Value = Request["from"] == null ? "" : Request["from"];
			DateTo.Value = Request["to"] == null ? "" : Request["to"];

			// If either date is missing, the request ends without a header or rows. Unparseable
			// dates write a window-closing script instead.
			if( DateFrom.Value == "" || DateTo.Value == "" ) return;
			try 
			{
				m_dtFrom = DateTime.Parse(DateFrom.Value);
				m_dtTo = DateTime.Parse(DateTo.Value);
			}
			catch
			{
				Response.Write("<script>window.close();</script>");
				return;
			}
			HandleHeader();
			DataTable dt  = null;
			try 
			{
				dt =  Privotia.TrackIT.TrackITComponent.Preference.GetExpenseSummaryRS(EmployeeID, m_dtFrom, m_dtTo);
			}
			catch
			{
				// we don't expect this to throw ..
			}
			// A failed query leaves dt null and shows the same notice row as an empty result.
			if(dt == null || dt.Rows.Count == 0)
			{
				TableCell cell = new TableCell();
				TableRow row = new TableRow();
				cell.Text = " No data available for this report. ";
				row.Cells.Add(cell);
				TableReport.Rows.Add(row);
				return;				
			}

			// b_OddRow is flipped whenever a project starts. As a result, the first project's rows
			// use RowColor, the second's use RowWhite, and so on.
			bool b_OddRow = true;
			double GrandTotal = 0;
			string strProject;
			string strCategory;
			double dblAmount = 0;
			// PROID 0 serves as the "no project yet" value. A first row whose PROID is 0 therefore
			// would not start a block or show its project name.
			Privotia.Shared.TRACKIT_ID proid_previous = (Privotia.Shared.TRACKIT_ID)0;
			double dSumOfProject = 0;
			TableRow newRow;
			foreach(DataRow row in dt.Rows)
			{
				// Blocks follow runs of equal PROID in the order returned, so a project that
				// recurs after another one starts a second block. A closing block whose sum is
				// zero or below gets no Total row. The very first row also skips it, since the sum
				// starts at 0.
				if((Privotia.Shared.TRACKIT_ID)row["PROID"] != proid_previous ) 
				{
					// a new project is there, we need to end previous one
					if(dSumOfProject > 0)
					{
						if(TableReport.Rows.Count >= 1)
						{
							TableReport.Rows[TableReport.Rows.Count - 1].Cells[2].Font.Underline = true;
						}
						// This Total row is added before b_OddRow flips, so it keeps the closing
						// project's color.
						newRow = NewRow(b_OddRow? BackgroudColor.white : BackgroudColor.other, "   Total:", "", dSumOfProject.ToString("F"));
						TableReport.Rows.Add(newRow);
					}

					// initial the new project
					dSumOfProject = 0;
					proid_previous = (Privotia.Shared.TRACKIT_ID)row["PROID"];
					strProject = CStringBuilderSQL.FixDBString((string)row["PRONAME"]);				
					b_OddRow = !b_OddRow;
				}
				else 
				{
					// Only a block's first row shows the project name. Later rows in the block
					// leave that cell empty.
					strProject = "";
				}
				// TOTAL must hold a boxed double for this unboxing cast. The value feeds both the
				// project sum and the grand total.
				dblAmount = (double)row["TOTAL"];
				strCategory = CStringBuilderSQL.FixDBString((string)row["CATNAME"]);
				dSumOfProject += dblAmount;
				GrandTotal += dblAmount;
			
				newRow = NewRow(b_OddRow? BackgroudColor.white : BackgroudColor.other, strProject, strCategory, dblAmount.ToString("F"));
				TableReport.Rows.Add(newRow);												
			}

			// Add the last Total for the last project
			if(TableReport.Rows.Count >= 1)
			{
				TableReport.Rows[TableReport.Rows.Count - 1].Cells[2].Font.Underline = true;
			}
			// The last block is closed here without the positive-sum check, since the loop never
			// closes it. The grand total row that follows is always white.
			newRow = NewRow(b_OddRow? BackgroudColor.white : BackgroudColor.other, "   Total:", "", dSumOfProject.ToString("F"));
			newRow.Cells[2].Font.Underline = true;			
			TableReport.Rows.Add(newRow);

			// Add the Grand Total row 
			newRow = NewRow(BackgroudColor.white, "   Grand Total", "", GrandTotal.ToString("F"));
			newRow.Cells[2].Font.Underline = true;			
			TableReport.Rows.Add(newRow);			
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
