/*
 * Renders one employee's expense items for a date range as an HTML table, grouped by day. The
 * range comes from the from and to query values. Page_Load parses the dates, fills the titles
 * through HandleHeader, and fetches rows from Preference.GetExpenseList. It walks those rows in
 * the order returned, adding a date heading whenever the date changes and a sum row when a day
 * closes. NewRow builds every six-cell row, so in Page_Load cell index 3 always means the amount
 * column. The parsed dates are kept in m_dtFrom and m_dtTo, which must be set before HandleHeader
 * reads them.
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
	public class rep_expense : WebEditionPage
	{
		private DateTime m_dtFrom;
		private DateTime m_dtTo;

		/// <summary>
		/// Selects the CSS class that NewRow assigns: white gives RowWhite and any other value
		/// gives RowColor.
		/// </summary>
		private enum BackgroudColor
		{
			white=1,
			other=2			
		}

		/// <summary>
		/// Percentage widths for NewRow's six cells, in cell order. They add up to 100%.
		/// </summary>
		private struct WidthArray
		{
			public const string project = "25%";
			public const string category = "20%";
			public const string ref_num = "12%";
			public const string amount = "10%";
			public const string space = "3%";
			public const string description = "30%";
		}

		protected System.Web.UI.WebControls.Label Header;
		protected System.Web.UI.WebControls.Label Title_DateRange;
		protected System.Web.UI.WebControls.Table TableReport;
		protected System.Web.UI.HtmlControls.HtmlInputHidden DateFrom;
		protected System.Web.UI.HtmlControls.HtmlInputHidden DateTo;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The hidden fields receive the raw query values before any parsing. A missing value
			// is stored as an empty string.
			DateFrom.Value = Request["from"] == null ? "" : Request["from"];
			DateTo.Value = Request["to"] == null ? "" : Request["to"];

			// If either date is missing, the method returns before any header text or table rows
			// are added.
			if( DateFrom.Value == "" || DateTo.Value == "" ) return;
			try 
			{
				m_dtFrom = DateTime.Parse(DateFrom.Value);
				m_dtTo = DateTime.Parse(DateTo.Value);
			}
			catch
			{
				// Text that DateTime.Parse rejects ends the request with a script that closes the
				// browser window, before any header or rows are built.
				Response.Write("<script>window.close();</script>");
				return;
			}
			HandleHeader();
			DataTable dt = null;
			try 
			{
				dt =  Privotia.TrackIT.TrackITComponent.Preference.GetExpenseList(EmployeeID, m_dtFrom, m_dtTo);
			}
			catch
			{
				// I don't think an error will be thrown.
			}
			// A failed query leaves dt null, so it gets the same single notice row as an empty
			// result.
			if(dt == null || dt.Rows.Count == 0)
			{
				TableCell cell = new TableCell();
				TableRow row = new TableRow();
				cell.Text = " No data available for this report. ";
				row.Cells.Add(cell);
				TableReport.Rows.Add(row);
				return;				
			}

			// date_pre starts equal to date_init, so the first row opens a day without emitting a
			// sum row first. A row dated exactly 1 January 1900 at midnight would get no date
			// heading.
			DateTime date_pre = new DateTime(1900,1,1,0,0,0,0);
			DateTime date_init = date_pre;
			TableRow newRow;
			double dSumOfDay = 0;
			double dGrandTotal = 0;
			string strProject;
			string strCategory;
			string strRefNum;
			string strDesc;
			double dblAmount = 0;
			string strAmount;
			foreach(DataRow row in dt.Rows)
			{
				// Rows are grouped only by runs of equal dates in the order returned. The same
				// date appearing again after a different date opens a second group.
				if(System.DateTime.Parse(row["date"].ToString())!= date_pre) 
				{
					if(date_pre != date_init)
					{
						// total row
						if(TableReport.Rows.Count >= 1)
						{
							// The row above is always the closing day's last item row, because
							// each loop pass ends by adding one. Its amount is underlined to mark
							// the sum placed beneath it.
							TableReport.Rows[TableReport.Rows.Count - 1].Cells[3].Font.Underline = true;
						}

						// Day sums go through NewRow like item rows. For example, 12.5 becomes
						// "12.50" here and is then turned into currency text inside NewRow.
						newRow = NewRow(BackgroudColor.white, "", "", "", dSumOfDay.ToString("F"), "");
						newRow.Cells[3].Font.Underline = true;							
						TableReport.Rows.Add(newRow);
					}

					date_pre = System.DateTime.Parse(row["date"].ToString());
					dSumOfDay = 0;

					// Date headings use the current culture's long date pattern "D". They are
					// passed in the project cell, so they are HTML-encoded.
					newRow = NewRow(BackgroudColor.white, System.DateTime.Parse(row["date"].ToString()).ToString("D"), "", "", "", "");										
					TableReport.Rows.Add(newRow);
				}
		
				strProject = (string)row["PRONAME"];				
				if( strProject == null || strProject == "" ) 
				{
					strProject = "?";
				}
				else 
				{
					strProject = CStringBuilderSQL.FixDBString(strProject);
				}
				
				strCategory = (string)row["CATNAME"];
				if( strCategory == null || strCategory == "" ) 
				{
					strCategory = "[None]";
				}
				else
				{
					strCategory = CStringBuilderSQL.FixDBString(strCategory);
				}

				
				strAmount = row["AMOUNT"].ToString();
				// The amount text is parsed as US English number text. The result feeds both the
				// day sum and the grand total.
				dblAmount = double.Parse (strAmount, Privotia.Shared.CONSTANTS.CULTURE_US_ENGLISH);


				strRefNum = (string)row["INVNUM"]; 		
				strDesc = CStringBuilderSQL.FixDBString((string)row["DESC"]);
				if( strRefNum == "" || strRefNum == null ) 
				{
					strRefNum = "";		
				}
				else
				{
					strRefNum = CStringBuilderSQL.FixDBString(strRefNum);
				}
				if( strDesc == "" || strDesc == null) 
				{
					strDesc = "";
				}
				else
				{
					strDesc = CStringBuilderSQL.FixDBString(strDesc);
				}
				newRow = NewRow(BackgroudColor.other, "   " + strProject, strCategory, strRefNum, dblAmount.ToString("F"), strDesc);
				TableReport.Rows.Add(newRow);	
				// Fixed table layout makes the browser size columns from the set widths rather
				// than from cell content.
				TableReport.Style.Add("table-layout", "fixed");				
								
				dSumOfDay += dblAmount;
				dGrandTotal += dblAmount;			
			}

			// Add the daily total row
			if(TableReport.Rows.Count >= 1)
			{
				TableReport.Rows[TableReport.Rows.Count - 1].Cells[3].Font.Underline = true;
			}

			// After the loop the last day is still open, so its sum row is added here with a Total
			// label. The grand total of all items follows it.
			newRow = NewRow(BackgroudColor.white, "   Total", "", "", dSumOfDay.ToString("F"), "");
			newRow.Cells[3].Font.Underline = true;							
			TableReport.Rows.Add(newRow);

			//Add the Grand Total row
			newRow = NewRow(BackgroudColor.white, "   Grand Total", "", "", dGrandTotal.ToString("F"), "");
			newRow.Cells[3].Font.Underline = true;			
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

		private void HandleHeader()
		{
			this.Header.Text = "" + Server.HtmlEncode(PreferenceSetting.ITEEXPS) + " FOR " +
				Server.HtmlEncode(UserName_FirstLast);

			this.Title_DateRange.Text = "REPORTING PERIOD: From " + m_dtFrom.ToString("D") + 
				" to " + m_dtTo.ToString("D");

		}


		/// <summary>
		/// Builds one six-cell row: project, category, reference, amount, an empty spacer and
		/// description, with widths from WidthArray. Text cells are HTML-encoded, while the amount
		/// cell holds formatted currency text. An empty amount string stays empty, as it does on
		/// date headings.
		/// </summary>
		TableRow NewRow(BackgroudColor backgroud, string strPro, string strCate, string strRefNum,  string strAmount, string strDesc)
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
			cell.Text = Server.HtmlEncode(strRefNum);
			cell.Width = new Unit(WidthArray.ref_num);
			newRow.Cells.Add(cell);

			cell = new TableCell();
			// The "F" text from Page_Load is parsed back and reformatted in the current culture.
			// For example, 8.5 becomes "8.50" and then "$8.50" under en-US.
			if(strAmount != "")
				strAmount = Convert.ToDouble(strAmount).ToString("C", System.Threading.Thread.CurrentThread.CurrentCulture);
			cell.Text = strAmount;
			cell.Width = new Unit(WidthArray.amount);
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

	}
}
