/*
 * Renders one employee's expense totals per category for a date range taken from the from and to
 * query values. Page_Load parses the dates into m_dtFrom and m_dtTo, has HandleHeader write the
 * titles, and fetches rows from Preference.GetExpenseCategoryRS. It adds one NewRow per category
 * with alternating colors, then a grand total row. Missing dates end the request with no rows, and
 * unparseable ones write a window-closing script. An empty or failed query produces a single
 * notice row.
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
	public class rep_expense_cate : WebEditionPage
	{
		protected System.Web.UI.WebControls.Label Header;
		protected System.Web.UI.WebControls.Label Title_DateRange;
		protected System.Web.UI.WebControls.Table TableReport;
		protected System.Web.UI.HtmlControls.HtmlInputHidden DateFrom;
		protected System.Web.UI.HtmlControls.HtmlInputHidden DateTo;
		private DateTime m_dtFrom;
		private DateTime m_dtTo;

		private enum BackgroudColor
		{
			white=1,
			other=2			
		}

		/// <summary>
		/// Widths for NewRow's two cells, category then amount, summing to 100%.
		/// </summary>
		private struct WidthArray
		{
			public const string category = "70%";
			public const string amount = "30%";	
		}

		private void HandleHeader()
		{
			this.Header.Text = "TOTAL " + Server.HtmlEncode(PreferenceSetting.ITEEXPS.Trim()) + 
				" BY CATEGORY   FOR " + Server.HtmlEncode(UserName_FirstLast);
			this.Title_DateRange.Text = "REPORTING PERIOD: From " + m_dtFrom.ToString("D") + 
				" to " + m_dtTo.ToString("D");

		}

		/// <summary>
		/// Builds a two-cell row, so Cells[1] is always the amount. The category text is
		/// HTML-encoded. A non-empty amount is parsed in the current culture and rewritten as
		/// currency, while an empty one stays blank.
		/// </summary>
		TableRow NewRow(BackgroudColor backgroud, string strCate, string strAmount)
		{
			TableRow newRow = new TableRow();
			if(backgroud == BackgroudColor.white)
				newRow.CssClass = "RowWhite";
			else
				newRow.CssClass = "RowColor";

			TableCell cell = new TableCell();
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
				dt =  Privotia.TrackIT.TrackITComponent.Preference.GetExpenseCategoryRS(EmployeeID, m_dtFrom, m_dtTo);
			}
			catch
			{
				//I don't think the ex will be thrown
			}
			// A failed query leaves dt null, so it shows the same notice row as an empty result.
			if(dt == null || dt.Rows.Count == 0)
			{
				TableCell cell = new TableCell();
				TableRow row = new TableRow();
				cell.Text = " No data available for this report. ";
				row.Cells.Add(cell);
				TableReport.Rows.Add(row);
				return;				
			}
							
			// Colors alternate starting from white. With three categories the rows are white,
			// other, white, and the grand total takes the next color, other.
			bool b_OddRow = true;
			string strCategory;
			double dblAmount = 0;
			double dGrandTotal = 0;
			TableRow newRow;
			foreach(DataRow row in dt.Rows)
			{		
				// TOTAL must hold a boxed double for this unboxing cast. Each value is also added
				// to the grand total.
				dblAmount = (double)row["TOTAL"];
				strCategory = CStringBuilderSQL.FixDBString((string)row["CATNAME"]);
				dGrandTotal += dblAmount;

				newRow = NewRow(b_OddRow? BackgroudColor.white : BackgroudColor.other, strCategory, dblAmount.ToString("F"));
				TableReport.Rows.Add(newRow);	
				b_OddRow = !b_OddRow;
			} 

			// Add the Grand Total row 
			if(TableReport.Rows.Count >= 1)
			{
				// The last row here is always a category row, since the empty case returned
				// earlier. Its amount is underlined above the grand total.
				TableReport.Rows[TableReport.Rows.Count - 1].Cells[1].Font.Underline = true;
			}
			newRow = NewRow(b_OddRow? BackgroudColor.white : BackgroudColor.other, "   Grand Total:",  dGrandTotal.ToString("F"));			
			newRow.Cells[1].Font.Underline = true;			
			TableReport.Rows.Add(newRow);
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
