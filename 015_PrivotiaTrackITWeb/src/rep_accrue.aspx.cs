/*
 * Pop-up report of the employee's accrual results. Page_Load needs "from" and "to" request values
 * that parse as dates; otherwise it stops with an empty table or closes the window. Rows come from
 * Submit.GetAccrualList for EmployeeID. Each entry is a string array of result, from value and
 * adjustment, drawn as a three-column row with alternating RowWhite and RowColor classes.
 */
using System;
using System.Collections;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Privotia.TrackIT.TrackITComponent;
using Privotia.Shared;

namespace Privotia.TrackIT.Web
{
	/// <summary>
	/// Summary description for rep_accural.
	/// </summary>
	public class rep_accrue : WebEditionPage
	{
		private enum BackgroudColor {white=1,other=2}

		private DateTime m_dtFrom;
		private DateTime m_dtTo;
		
		protected Label Header;
		protected Table TableReport;
		
		protected HtmlInputHidden DateFrom;
		protected HtmlInputHidden DateTo;
        protected HtmlInputHidden ErrorMsg;
		
		/// <summary>
		/// Column widths used by NewRow; the three add up to 100%.
		/// </summary>
		private struct WidthArray 
		{
			public const string result="70%" ;
			public const string from="15%";
			public const string adjustment="15%";
		}
	
		private void HandleHeader()
		{
			Header.Text = "Accrual Results FOR " + Server.HtmlEncode(UserName_FirstLast);
		}

		/// <summary>
		/// Only the result column is HTML-encoded; the from and adjustment text are written as
		/// given. The adjustment gets an "h" suffix, so "8" shows as "8h".
		/// </summary>
		private TableRow NewRow(BackgroudColor backgroud,string strResult,string strFrom,string strAdjustment)
		{
			TableRow tableRow = new TableRow();
			if (backgroud == BackgroudColor.white)
				tableRow.CssClass = "RowWhite";
			else
				tableRow.CssClass = "RowColor";
			
			TableCell tableCell = new TableCell();
			tableCell.Text = Server.HtmlEncode(strResult);
			tableCell.Width = new Unit(WidthArray.result);
			tableRow.Cells.Add(tableCell);

			tableCell = new TableCell();
			tableCell.Text = strFrom;
			tableCell.Width = new Unit(WidthArray.from);
			tableRow.Cells.Add(tableCell);

			tableCell = new TableCell();
			tableCell.Text = strAdjustment + "h";
			tableCell.Width = new Unit(WidthArray.adjustment);
			tableCell.HorizontalAlign = HorizontalAlign.Right;
			tableRow.Cells.Add(tableCell);

			tableRow.VerticalAlign = VerticalAlign.Top;
			return tableRow;
		}    
		
		private void Page_Load(object sender, EventArgs e)
		{
			DateFrom.Value = (Request["from"]==null ? "" : Request["from"]);
			DateTo.Value   = (Request["to"]==null ? "" : Request["to"]);

			// If either value is missing, loading ends here with the table empty, before any date
			// parsing.
			if (DateFrom.Value == "" || DateTo.Value == "")
				return;
			try 
			{
				m_dtFrom = DateTime.Parse(DateFrom.Value);
				m_dtTo = DateTime.Parse(DateTo.Value);
			} 
			catch 
			{
				// Dates that fail to parse write a script that closes the window instead of
				// drawing a report.
				Response.Write("<script>window.close();</script>");
				return;
			}     
			// display title
			HandleHeader();
			ArrayList arrayAccList = null;
			try 
			{  
                arrayAccList = Submit.GetAccrualList(EmployeeID);
			}
			catch 
			{
			}
	
			// A failed fetch leaves the list null and shows the same single no-data row as an
			// empty list.
			if( arrayAccList == null || arrayAccList.Count == 0) 
			{
				// no accrue time
				TableCell tc2= new TableCell();
				TableRow tr2= new TableRow();
				tc2.Text = " No data available for this report. ";
				tr2.Cells.Add(tc2);
				TableReport.Rows.Add(tr2);
				return;
			}
	
			bool bBackgound = true;
			TableRow tr = null;
			// Each item must be a string array with at least three entries. A row whose NewRow
			// call throws is skipped and does not flip the colour.
			foreach (string [] item in arrayAccList) 
			{
				try 
				{
					tr = NewRow(bBackgound?BackgroudColor.white:BackgroudColor.other, item[0],item[1],item[2]);
					bBackgound = !bBackgound;
					TableReport.Rows.Add(tr);
				}
				catch 
				{
					// add row error
				}
			}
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
