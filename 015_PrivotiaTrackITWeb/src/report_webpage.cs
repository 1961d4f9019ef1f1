/*
 * Three Web Forms pages make up a time-report flow. The report page checks a From/To date range
 * and a radio-button choice, then writes a script that opens the chosen report page in a new
 * window with the dates in the "from" and "to" query string. It also saves the range to the
 * employee's preferences. rep_time_protas and rep_time_tas each read those two query values, parse
 * them into m_dtFrom/m_dtTo before HandleHeader uses them, fetch a DataTable for the employee and
 * period, and build TableReport row by row. rep_time_protas groups rows by project with subtotals;
 * rep_time_tas lists one row per task; both end with a grand total.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using Privotia.TrackIT.TrackITComponent;
using Privotia.Shared;

namespace Privotia.TrackIT.Web
{
	/// <summary>
	/// Renders hours per task, grouped by consecutive PROID values, with a subtotal after each
	/// project and a grand total at the end.
	/// </summary>
	public class rep_time_protas : TrackITComponent.WebEditionPage
	{
		/// <summary>
		/// Reporting period parsed from the query string in Page_Load; HandleHeader formats both
		/// with the long date pattern "D".
		/// </summary>
		private DateTime m_dtFrom;
		private DateTime m_dtTo;

		/// <summary>
		/// Chooses between the "RowWhite" and "RowColor" CSS classes in NewRow; other has the value
		/// 2.
		/// </summary>
		private enum BackgroudColor{white=1,other};

		/// <summary>
		/// Column widths for the six report columns, which add up to 100%.
		/// </summary>
		private struct WidthArray
		{
			public const String project = "30%";
			public const String task = "30%";
			public const String actual_hours = "10%";
			public const String pcent_ofTotal = "10%";
			public const String estimate = "10%";
			public const String pcent_comp = "10%";
		};

		protected System.Web.UI.WebControls.Label Header;
		protected System.Web.UI.WebControls.Label Title_DateRange;
		protected System.Web.UI.WebControls.Table TableReport;

		protected System.Web.UI.HtmlControls.HtmlInputHidden DateFrom;
		protected System.Web.UI.HtmlControls.HtmlInputHidden DateTo;

		/// <summary>
		/// Reads m_dtFrom and m_dtTo, so it is only called after Page_Load has parsed them.
		/// </summary>
		private void HandleHeader()
		{
			Header.Text = "TOTAL HOURS WORKED BY " + Server.HtmlEncode(PreferenceSetting.ITEPRO) + " AND " + Server.HtmlEncode(PreferenceSetting.ITETAS.Trim()) + " FOR " + Server.HtmlEncode(UserName_FirstLast);
			Title_DateRange.Text = "REPORTING PERIOD: From " + m_dtFrom.ToString("D") + " to " + m_dtTo.ToString("D");
		}

		/// <summary>
		/// Builds one six-cell row. Cells 2 to 4 hold actual hours, percent of total and estimate,
		/// which the callers underline by index.
		/// </summary>
		private TableRow NewRow(BackgroudColor backgroud, String strPro, String strTask, String strActual, String strPofT, String strEsti, String strPcom)
		{
			TableRow row = new TableRow();
			if(backgroud == BackgroudColor.white)
				row.CssClass = "RowWhite";
			else
				row.CssClass = "RowColor";

			TableCell cell = new TableCell();
			// Only the project and task names are HTML-encoded; the numeric columns are inserted
			// exactly as the caller formatted them.
			cell.Text = Server.HtmlEncode(strPro);
			cell.Width = new Unit(WidthArray.project);
			row.Cells.Add(cell);

			cell = new TableCell();
			cell.Text = Server.HtmlEncode(strTask);
			cell.Width = new Unit(WidthArray.task);
			row.Cells.Add(cell);

			cell = new TableCell();
			cell.Text = strActual;
			cell.HorizontalAlign = HorizontalAlign.Right;
			cell.Width = new Unit(WidthArray.actual_hours);
			row.Cells.Add(cell);

			cell = new TableCell();
			cell.Text = strPofT;
			cell.HorizontalAlign = HorizontalAlign.Right;
			cell.Width = new Unit(WidthArray.pcent_ofTotal);
			row.Cells.Add(cell);

			cell = new TableCell();
			cell.Text = strEsti;
			cell.HorizontalAlign = HorizontalAlign.Right;
			cell.Width = new Unit(WidthArray.estimate);
			row.Cells.Add(cell);

			cell = new TableCell();
			cell.Text = strPcom;
			cell.HorizontalAlign = HorizontalAlign.Right;
			cell.Width = new Unit(WidthArray.pcent_comp);
			row.Cells.Add(cell);

			row.VerticalAlign = VerticalAlign.Middle;

			return row;
		}

		/// <summary>
		/// Both query values must be present; otherwise the page renders without a header or table
		/// rows.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			DateFrom.Value = (Request["from"] == null)? "" : Request["from"];
			DateTo.Value = (Request["to"] == null)? "" : Request["to"];

			if(DateFrom.Value == "" || DateTo.Value == "")
				return;

			try
			{
				// If either date fails to parse, a window.close script is written, so the popup
				// closes instead of rendering.
				m_dtFrom = DateTime.Parse(DateFrom.Value);
				m_dtTo = DateTime.Parse(DateTo.Value);
			}
			catch
			{
				Response.Write( "<script>window.close();</script>" );
				return;
			}
			
			HandleHeader();

			DataTable tlb = null;
			try
			{
				// Any exception from the fetch leaves tlb null, which is reported the same way as
				// an empty result.
				tlb = Preference.GetTransSummaryRS(EmployeeID, m_dtFrom, m_dtTo);
			}
			catch {}

			if (tlb == null || tlb.Rows.Count == 0)
			{
				TableCell cell = new TableCell();
				TableRow row = new TableRow();
				cell.Text = " No data available for this report. ";
				row.Cells.Add(cell);
				TableReport.Rows.Add(row);
				return;
			}

			// diffPro_mark stays false until the first project starts, so no subtotal is emitted
			// before the first group.
			bool diffPro_mark = false;
			bool bWhite = true;

			// sum_actualhours is the grand total of TOTAL over all rows and is the divisor for
			// every percentage; hours_task, sum_actual_percent_of_hours and sum_estimate_hours are
			// reset for each project.
			double sum_actualhours = 0;
			double temp_actual;
			Double sum_actual_percent_of_hours=0;
			Double actual_percent_of_hours=0;

			double sum_estimate_hours=0;
			double temp_estimate=0;
			double user_estimate_hours=0;

			Double hours_task=0;
			double percent_comp=0;
			String percent_comp_str;
			// Starts at -1, so the first row is treated as a new project unless its PROID is -1.
			TRACKIT_ID temp_projectID = (TRACKIT_ID)(-1);
			String projec_name;
			String task_name;
			try
			{
				// A first pass is needed because each task's percentage divides by the total of
				// all rows. If every TOTAL is zero, the division gives NaN instead of throwing.
				foreach(DataRow row in tlb.Rows)
				{
					sum_actualhours += (double)(row["TOTAL"]);
				}

				foreach( DataRow db_row in tlb.Rows)
				{
					// Grouping depends on row order: a PROID that comes back after another project
					// starts a new group with its own subtotal.
					if ((TRACKIT_ID)db_row["PROID"] != temp_projectID)
					{
						// The subtotal for the previous project is added before bWhite flips, so
						// it keeps that project's row colour.
						if (diffPro_mark)
						{	
							//add underline to the numeric columns of the last row of the previous project.
							if (TableReport.Rows.Count>=1)
							{
								TableReport.Rows[TableReport.Rows.Count-1].Cells[2].Font.Underline = true;
								TableReport.Rows[TableReport.Rows.Count-1].Cells[3].Font.Underline = true;
								TableReport.Rows[TableReport.Rows.Count-1].Cells[4].Font.Underline = true;
							}

							//Project total summary line
							TableReport.Rows.Add(NewRow((bWhite)? BackgroudColor.white : BackgroudColor.other, "   Total:","" , sum_actual_percent_of_hours.ToString("F"),(hours_task*100).ToString("F")+"%", sum_estimate_hours.ToString("F"), ""));
						}
						else
						{
							diffPro_mark = true;
						}

						// Only the first row of each project shows the project name; the rows
						// after it get an empty string.
						hours_task=0;
						sum_actual_percent_of_hours=0;
						sum_estimate_hours=0;
							
						temp_projectID = (TRACKIT_ID)db_row["PROID"];
						projec_name = CStringBuilderSQL.FixDBString((string)db_row["PRONAME"]);
						// bWhite starts true and flips at each new project, so the first project
						// uses the "RowColor" class.
						bWhite = !bWhite;//backgroudcolor which used to display different projects alternately 
					}
					else
						projec_name = "";

					task_name = CStringBuilderSQL.FixDBString((string)db_row["TASNAME"]);
					
					percent_comp =(double)db_row["PERCOM"];
					// A PERCOM value of -1 is shown as N/A instead of a number.
					if (percent_comp==-1)
					{
						percent_comp_str = "N/A";
					}
					else
						percent_comp_str = percent_comp.ToString("F");

					temp_actual = (double)(db_row["TOTAL"]);
					sum_actual_percent_of_hours +=temp_actual;

					temp_estimate = (double)db_row["ESTTOTAL"];
					sum_estimate_hours +=temp_estimate;
					// user_estimate_hours is never reset, so it builds up the estimate for the
					// grand total row.
					user_estimate_hours +=temp_estimate;

					//calculate percent of total hours for the task.
					actual_percent_of_hours =  temp_actual/sum_actualhours;
					// Fractions add up per project. Example: TOTALs of 2 and 6 in project A and 2
					// in project B give a sum of 10, so the rows show 20% and 60%, and A's
					// subtotal shows 8.00 and 80.00%.
					hours_task += actual_percent_of_hours;
							
					//Task row
					TableReport.Rows.Add(NewRow((bWhite)? BackgroudColor.white : BackgroudColor.other, projec_name, task_name, temp_actual.ToString("F"), (actual_percent_of_hours*100).ToString("F")+"%", temp_estimate.ToString("F"), percent_comp_str));
				}

				// The loop adds a subtotal only when the next project starts, so the last
				// project's underline and subtotal are written here.
				if (TableReport.Rows.Count>=1)
				{
					TableReport.Rows[TableReport.Rows.Count-1].Cells[2].Font.Underline = true;
					TableReport.Rows[TableReport.Rows.Count-1].Cells[3].Font.Underline = true;
					TableReport.Rows[TableReport.Rows.Count-1].Cells[4].Font.Underline = true;
				}

				//Project total summary line
				TableRow rowProTot;
				rowProTot = NewRow((bWhite)? BackgroudColor.white : BackgroudColor.other, "   Total:","" , sum_actual_percent_of_hours.ToString("F"),(hours_task*100).ToString("F")+"%", sum_estimate_hours.ToString("F"), "");
				rowProTot.Cells[2].Font.Underline = true;
				rowProTot.Cells[3].Font.Underline = true;
				rowProTot.Cells[4].Font.Underline = true;
				TableReport.Rows.Add(rowProTot);

				//Grand total line
				TableRow rowGrandTot;
				// The grand total percentage is the fixed text 100%, not a sum of the rounded row
				// values.
				rowGrandTot = NewRow(BackgroudColor.white, "   Grand Total","" , sum_actualhours.ToString("F"),"100%", user_estimate_hours.ToString("F"), "");					  
				rowGrandTot.Cells[2].Font.Underline = true;
				rowGrandTot.Cells[3].Font.Underline = true;
				rowGrandTot.Cells[4].Font.Underline = true;
				TableReport.Rows.Add(rowGrandTot);
			}
			catch
			{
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

	/// <summary>
	/// Renders one row per task with its hours and share of the period total, followed by a grand
	/// total.
	/// </summary>
	public class rep_time_tas : TrackITComponent.WebEditionPage
	{
		private DateTime m_dtFrom;
		private DateTime m_dtTo;

		/// <summary>
		/// Same two-class row styling as the project report, but here the colour alternates on
		/// every row.
		/// </summary>
		private enum BackgroudColor{white=1,other};

		private struct WidthArray
		{
			public const String task = "50%";
			public const String actual_hours = "25%";
			public const String actual_percent = "25%";
		};

		protected System.Web.UI.WebControls.Label Header;
		protected System.Web.UI.WebControls.Label Title_DateRange;
		protected System.Web.UI.WebControls.Table TableReport;

		protected System.Web.UI.HtmlControls.HtmlInputHidden DateFrom;
		protected System.Web.UI.HtmlControls.HtmlInputHidden DateTo;

		/// <summary>
		/// Reads and parses from/to the same way as rep_time_protas: it returns on a missing value
		/// and closes the window on a parse failure.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			DateFrom.Value = (Request["from"] == null)? "" : Request["from"];
			DateTo.Value = (Request["to"] == null)? "" : Request["to"];

			if(DateFrom.Value == "" || DateTo.Value == "")
				return;

			try
			{
				m_dtFrom = DateTime.Parse(DateFrom.Value);
				m_dtTo = DateTime.Parse(DateTo.Value);
			}
			catch
			{
				Response.Write( "<script>window.close();</script>" );
				return;
			}
			
			HandleHeader();

			DataTable tlb = null;
			try
			{
				// If the fetch throws, tlb stays null and the no-data row is shown.
				tlb = Preference.GetTransTaskSummaryRS(EmployeeID, m_dtFrom, m_dtTo);
			}
			catch {}

			if (tlb == null || tlb.Rows.Count == 0)
			{
				TableCell cell = new TableCell();
				TableRow row = new TableRow();
				cell.Text = " No data available for this report. ";
				row.Cells.Add(cell);
				TableReport.Rows.Add(row);
				return;
			}

			bool bWhite = true;

			Double sum_actualhours = 0;
			try
			{
				// The total of all TOTAL values is the divisor for each row's percentage. Example:
				// TOTALs of 3 and 1 give 75.00% and 25.00%.
				foreach(DataRow row in tlb.Rows)
				{
					sum_actualhours += (double)(row["TOTAL"]);
				}

				foreach(DataRow row in tlb.Rows)
				{					
					// The task name goes to NewRow without FixDBString; NewRow HTML-encodes it.
					TableRow newRow = NewRow((bWhite)? BackgroudColor.white : BackgroudColor.other, (string)row["TASNAME"], ((double)(row["TOTAL"])).ToString("F"), ((double)(row["TOTAL"])/sum_actualhours*100).ToString("F")+"%");
					TableReport.Rows.Add(newRow);
					bWhite = !bWhite;
				}

				// Underlines the hours and percent cells (indexes 1 and 2) of the last task row,
				// above the grand total.
				if (TableReport.Rows.Count>=1)
				{
					TableReport.Rows[TableReport.Rows.Count-1].Cells[1].Font.Underline = true;
					TableReport.Rows[TableReport.Rows.Count-1].Cells[2].Font.Underline = true;
				}

				TableRow rowGrandTot;
				// Uses the next alternating colour after the last task row.
				rowGrandTot = NewRow((bWhite)? BackgroudColor.white : BackgroudColor.other, "   Grand Total:" , sum_actualhours.ToString("F"),"100%");
				rowGrandTot.Cells[1].Font.Underline = true;
				rowGrandTot.Cells[2].Font.Underline = true;
				TableReport.Rows.Add(rowGrandTot);
				TableReport.Rows.Add(rowGrandTot);
			}
			catch
			{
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

		/// <summary>
		/// Depends on m_dtFrom and m_dtTo being set first by Page_Load.
		/// </summary>
		private void HandleHeader()
		{
			Header.Text = "TOTAL HOURS WORKED BY " + Server.HtmlEncode(PreferenceSetting.ITETAS.Trim()) + " FOR " + Server.HtmlEncode(UserName_FirstLast);
			Title_DateRange.Text = "REPORTING PERIOD: From " + m_dtFrom.ToString("D") + " to " + m_dtTo.ToString("D");
		}

		/// <summary>
		/// Three cells: the encoded task name, then two right-aligned values inserted exactly as
		/// formatted.
		/// </summary>
		private TableRow NewRow(BackgroudColor backgroud, String strTask, String strActualHours, String strActualPercent)
		{
			TableRow row = new TableRow();
			if(backgroud == BackgroudColor.white)
				row.CssClass = "RowWhite";
			else
				row.CssClass = "RowColor";

			TableCell cell = new TableCell();
			cell.Text = Server.HtmlEncode(strTask);
			cell.Width = new Unit(WidthArray.task);
			row.Cells.Add(cell);

			cell = new TableCell();
			cell.Text = strActualHours;
			cell.Width = new Unit(WidthArray.actual_hours);
			cell.HorizontalAlign = HorizontalAlign.Right;
			row.Cells.Add(cell);

			cell = new TableCell();
			cell.Text = strActualPercent;
			cell.Width = new Unit(WidthArray.actual_percent);
			cell.HorizontalAlign = HorizontalAlign.Right;
			row.Cells.Add(cell);

			row.VerticalAlign = VerticalAlign.Middle;

			return row;
		}
	}


	/// <summary>
	/// Form for choosing a report and a date range. A valid preview writes a window.open script for
	/// the chosen page and stores the range in the employee's preferences.
	/// </summary>
	public class report : TrackITComponent.WebEditionPage
	{
		#region Private Members
		/// <summary>
		/// The ordinals are used as RadioButtonList item indexes, so item positions follow this
		/// order: TOTAL_HOUR_PRO_TASK is item 1, EXPENSE_CATE is item 5.
		/// </summary>
		private enum ReportName {TIMESHEET, TOTAL_HOUR_PRO_TASK,TOTAL_HOUR_TASK, EXPENSE, EXPENSE_PRO, EXPENSE_CATE};
		private enum CalendarTarget {FROM=1, TO=2};
		/// <summary>
		/// ValidateAll returns one of these codes, and cmdPreview_Click maps each one to a message
		/// in ErrorMsg.
		/// </summary>
		private const int ERROR_DATEFORMAT = -1;
		private const int ERROR_DATEFROMBEFORETO = -2;
		private const int ERROR_DATERANGE = -3;
		private const int ERROR_NOSELECTION = -4;
		private const int ERROR_GENERAL = -100;
		private const int ERROR_NOERROR = 0;
		#endregion

		#region controls required by the user control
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
		#endregion

		#region Controls required by the webpage
		/// <summary>
		/// Set by ValidateAll and read afterwards by SaveDateRange, so validation must run first.
		/// </summary>
		public DateTime m_dtStart;
		public DateTime m_dtStop;

		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
		protected System.Web.UI.WebControls.ImageButton cmdPreview;

		protected System.Web.UI.HtmlControls.HtmlInputHidden ErrorMsg;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidden_calendar;
		protected System.Web.UI.HtmlControls.HtmlInputHidden DateControl;

		protected System.Web.UI.WebControls.CheckBox ckbAuto;
		protected System.Web.UI.WebControls.TextBox txtTo;

		protected System.Web.UI.WebControls.TextBox txtFrom;

		#endregion


		#region Event Handlers
		private void Page_Load(object sender, System.EventArgs e)
		{
			// PrepareAll appends to the list item text with +=, so it runs only on the first
			// request and not on postbacks.
			if(!IsPostBack)
				PrepareAll();
		} //Page_Load
		#endregion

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
			this.cmdPreview.Click += new System.Web.UI.ImageClickEventHandler(this.cmdPreview_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region methods
		private void PrepareAll()
		{
			reportgif.ImageUrl = "images/report_on.gif";
			txtFrom.Text = PreferenceSetting.RDFROM.ToShortDateString();
			txtTo.Text = PreferenceSetting.RDTO.ToShortDateString();
			// The labels are built from the user's preference terms, HTML-encoded, around the text
			// the items already have.
			RadioButtonList1.Items[(int)ReportName.TOTAL_HOUR_PRO_TASK].Text += Server.HtmlEncode(PreferenceSetting.ITEPRO.Trim() + " and " + PreferenceSetting.ITETAS);
			RadioButtonList1.Items[(int)ReportName.TOTAL_HOUR_TASK].Text += Server.HtmlEncode(PreferenceSetting.ITETAS.Trim());
			RadioButtonList1.Items[(int)ReportName.EXPENSE].Text = Server.HtmlEncode(PreferenceSetting.ITEEXP.Trim())+ RadioButtonList1.Items[(int)ReportName.EXPENSE].Text;
			RadioButtonList1.Items[(int)ReportName.EXPENSE_PRO].Text = Server.HtmlEncode(PreferenceSetting.ITEEXP.Trim())+ RadioButtonList1.Items[(int)ReportName.EXPENSE_PRO].Text + Server.HtmlEncode(PreferenceSetting.ITEPRO.Trim());
			RadioButtonList1.Items[(int)ReportName.EXPENSE_CATE].Text = Server.HtmlEncode(PreferenceSetting.ITEEXP.Trim())+ RadioButtonList1.Items[(int)ReportName.EXPENSE_CATE].Text;
			// The checkbox is the inverse of the stored RDINC flag; SaveDateRange stores
			// !ckbAuto.Checked, so saving the range keeps the same meaning.
			ckbAuto.Checked = PreferenceSetting.RDINC != CONSTANTS.DB_TRUE;
		}

		/// <summary>
		/// The client function's return value decides whether the image button posts back.
		/// </summary>
		private void ClientHandler()
		{
			//Add client-side validation to the preview button
			cmdPreview.Attributes.Add("onClick", " return ValidateIt(); ");
		}

		/// <summary>
		/// ret is set before each check, so an exception thrown inside the try returns the code of
		/// the step that failed. Example: an unparsable To date returns ERROR_DATEFORMAT (-1).
		/// </summary>
		private int ValidateAll()
		{
			int ret = 0;
			try 
			{
				ret = ERROR_DATEFORMAT;
				m_dtStart = DateTime.Parse(txtFrom.Text);
				m_dtStop = DateTime.Parse(txtTo.Text);
				ret = ERROR_DATEFROMBEFORETO;
				// A From date equal to the To date passes; only a From date later than To fails.
				if (m_dtStart.CompareTo(m_dtStop)>0){
					return ret;
				}
				ret = ERROR_DATERANGE;
				// Returns ERROR_DATERANGE when ValidateDateRange returns true for either date.
				if (CommonFunction.ValidateDateRange(DateTime.Parse(txtFrom.Text)) || CommonFunction.ValidateDateRange(DateTime.Parse(txtTo.Text)))
					return ret;
				#region check select something
				if (RadioButtonList1.SelectedIndex == -1) 
				{
					return ERROR_NOSELECTION;
				}
				#endregion
				return ERROR_NOERROR;
			}
			catch(Exception)
			{
				return ret;
			}
		}

		private void SaveDateRange()
		{
			// Stores the range validated by ValidateAll and the inverted auto checkbox for the
			// employee.
			Preference.UpdateReportDateRange(EmployeeID, m_dtStart, m_dtStop, !ckbAuto.Checked);
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// On failure only ErrorMsg is set. On success the script is written to the response before
		/// the range is saved.
		/// </summary>
		private void cmdPreview_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			int result = ValidateAll();
			if (result != 0) 
			{
				switch (result)
				{
					case ERROR_DATEFORMAT:
						ErrorMsg.Value = "Please enter the date in a valid date format.";
						break;
					case ERROR_DATEFROMBEFORETO:
						ErrorMsg.Value = "The From date should be before the To date.";
						break;
					case ERROR_DATERANGE:
						ErrorMsg.Value = " Please enter a date between January 1, 1900 and December 31, 2199.";
						break;
					case ERROR_NOSELECTION:
						ErrorMsg.Value = "Please choose a report.";
						break;
					default:
						break;
				}
			}
			else 
			{
				//The preview window
				Response.Write("<script  language='javascript'> window.open('");
				// Builds the popup URL from the selected index; the rep_time pages read the from
				// and to values added below.
				switch(RadioButtonList1.SelectedIndex)
				{
					case (int)ReportName.TIMESHEET:
						Response.Write ("rep_time.aspx");
						break;

					case (int)ReportName.TOTAL_HOUR_PRO_TASK:
						Response.Write ("rep_time_protas.aspx");
						break;

					case (int)ReportName.TOTAL_HOUR_TASK:
						Response.Write ("rep_time_tas.aspx");
						break;

					case (int)ReportName.EXPENSE:
						Response.Write ("rep_expense.aspx");
						break;

					case (int)ReportName.EXPENSE_PRO:
						Response.Write ("rep_expense_pro.aspx");
						break;

					case (int)ReportName.EXPENSE_CATE:
						Response.Write ("rep_expense_cate.aspx");
						break;

                    // Selection index 6, one past EXPENSE_CATE, opens rep_accrue.aspx.
                    case (int)ReportName.EXPENSE_CATE + 1:
						Response.Write ("rep_accrue.aspx");
						break;
				}
				// The dates are passed exactly as typed, and the report pages parse them again
				// with DateTime.Parse.
				Response.Write ("?from=");
				Response.Write (txtFrom.Text);
				Response.Write ("&to=");
				Response.Write (txtTo.Text);
				Response.Write ("' );</script>");
				
				try
				{
					// A failed save only sets ErrorMsg; the popup script has already been written.
					SaveDateRange();
				}
				catch(Exception)
				{
					ErrorMsg.Value = "Update Report date error.";
				}
			}
		}
		#endregion
	}
}
