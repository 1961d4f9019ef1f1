/*
 * Builds a composite date picker from a month dropdown, a year dropdown and an ASP.NET Calendar,
 * added as children in that order by CreateChildControls. Both dropdowns post back on change.
 * Their handlers pass the chosen month or year, with the calendar's other date parts, to SetDate,
 * which moves the calendar's SelectedDate and TodaysDate. DEFAULTDATE must be set before the
 * children are built, because it seeds the calendar and the dropdowns' starting selections.
 * Clicking a day does not post back: each day becomes a javascript link carrying TEXTBOXID and the
 * date.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Globalization;
using webservicesUI.classes;

namespace webservicesUI.controls
{
	public class CCalendar : System.Web.UI.WebControls.WebControl, System.Web.UI.INamingContainer
	{
		/// <summary>
		/// Id of the client-side element passed as the first argument of every day link's
		/// javascript SetDate call.
		/// </summary>
		string m_sID;
		DateTime m_dteDefaultDate;
		protected DropDownList m_ddlMonth;
		protected DropDownList m_ddlYear;
		protected System.Web.UI.WebControls.Calendar m_calCalendar;

		#region Properties
		public string TEXTBOXID
		{
			set { m_sID = value; }
		}

		public DateTime DEFAULTDATE
		{
			set { m_dteDefaultDate = value; }
		}
		#endregion

		#region CalendarControl Setup
		protected override void CreateChildControls()
		{
			EnsureChildControls();
			
			m_ddlYear = new DropDownList();
			m_ddlMonth = new DropDownList();
			m_calCalendar = new System.Web.UI.WebControls.Calendar();

			// add the month dropdown
			Controls.Add(BuildMonthDropDown(m_ddlMonth));

			// add the year dropdown
			Controls.Add(BuildYearDropDown(m_ddlYear));

			// add the CalendarControl
			Controls.Add(BuildCalendar(m_calCalendar));
		}

		private System.Web.UI.WebControls.Calendar BuildCalendar(System.Web.UI.WebControls.Calendar calCalendar)
		{
			// Prefixing UniqueID keeps the calendar id distinct when several of these controls
			// share a page.
			calCalendar.ID = UniqueID + "_Calendar";
			calCalendar.SelectedDate = m_dteDefaultDate;
			// TodaysDate follows SelectedDate so the calendar opens on the default date's month.
			calCalendar.TodaysDate = calCalendar.SelectedDate;
			calCalendar.CssClass = "calendar";

			calCalendar.BackColor = System.Drawing.Color.White;
			calCalendar.DayRender += new DayRenderEventHandler(this.MyCal_DayRender);

			// With month navigation hidden, the two dropdowns are the only way to change the shown
			// month.
			calCalendar.ShowNextPrevMonth = false;

			return calCalendar;
		}

		private DropDownList BuildYearDropDown(DropDownList m_ddlYear)
		{
			// The handlers look the dropdowns up by these fixed ids through FindControl, so the
			// ids must stay in step with those lookups.
			m_ddlYear.ID = "_Year";
			m_ddlYear.Visible = true;
			m_ddlYear.AutoPostBack = true;
			m_ddlYear.DataSource = DateDropDown();
			m_ddlYear.DataBind();

			if(m_dteDefaultDate.ToString() != "")
				m_ddlYear.SelectedIndex = m_ddlYear.Items.IndexOf(m_ddlYear.Items.FindByText(m_dteDefaultDate.Year.ToString()));
			else
				m_ddlYear.SelectedIndex = m_ddlYear.Items.IndexOf(m_ddlYear.Items.FindByText(System.DateTime.Now.Year.ToString()));

			m_ddlYear.SelectedIndexChanged += new System.EventHandler(this.CCalendar_YearSelectedIndexChanged);

			return m_ddlYear;
		}

		private DropDownList BuildMonthDropDown(DropDownList m_ddlMonth)
		{
			DateTime currDate = System.DateTime.Now;
			DateTimeFormatInfo f = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;

			m_ddlMonth.ID = "_Month";
			m_ddlMonth.Visible = true;
			m_ddlMonth.AutoPostBack = true;
			m_ddlMonth.DataSource = f.MonthNames;
			m_ddlMonth.DataBind();

			// MonthNames has thirteen entries and the last is empty, so removing it leaves twelve
			// items whose index plus one is the month number.
			m_ddlMonth.Items.Remove("");	//remove the blank space at the end of the array list

			if(m_dteDefaultDate.ToString() != "")
				m_ddlMonth.SelectedIndex = m_ddlMonth.Items.IndexOf(m_ddlMonth.Items.FindByText(f.MonthNames[m_dteDefaultDate.Month - 1]));
			else
				m_ddlMonth.SelectedIndex = m_ddlMonth.Items.IndexOf(m_ddlMonth.Items.FindByText(f.MonthNames[currDate.Month - 1]));
			
			m_ddlMonth.SelectedIndexChanged += new System.EventHandler(this.CCalendar_MonthSelectedIndexChanged);

			return m_ddlMonth;
		}

		private void CCalendar_YearSelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(((DropDownList)sender).ID == "_Year")
			{
				int iYear = int.Parse(((DropDownList)FindControl("_Year")).SelectedItem.Value);
				SetDate(iYear, m_calCalendar.SelectedDate.Month, m_calCalendar.SelectedDate.Day);
			}
		}

		private void CCalendar_MonthSelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(((DropDownList)sender).ID == "_Month")
			{
				// Index 0 is January, so SelectedIndex 1 gives month 2.
				int iMonth = ((DropDownList)FindControl("_Month")).SelectedIndex + 1;
				SetDate(m_calCalendar.SelectedDate.Year, iMonth, m_calCalendar.SelectedDate.Day);
			}
		}

		protected void SetDate(int iYear, int iMonth, int iDay)
		{
			string sDate;
			int iDays = System.DateTime.DaysInMonth(iYear, iMonth);

			// Clamps the day to the target month: 31 January moved to February 2023 gives
			// DaysInMonth 28, so the day becomes 28.
			if(iDay > iDays)
				iDay = iDays;

			// The year and the padded month and day are joined with hyphens, giving a string such
			// as "2023-02-28" for Convert.ToDateTime.
			sDate = iYear.ToString() + "-";
			sDate += CStringManipulation.PadWithZeros(iMonth.ToString(),2) + "-";
			sDate += CStringManipulation.PadWithZeros(iDay.ToString(),2);
			m_calCalendar.SelectedDate = Convert.ToDateTime(sDate);
			// Setting TodaysDate as well makes the calendar display the newly selected month.
			m_calCalendar.TodaysDate = m_calCalendar.SelectedDate;
		}

		private System.Collections.ArrayList DateDropDown()
		{
			System.Collections.ArrayList m_aItems = new System.Collections.ArrayList();

			// Gives 300 entries, 1900 through 2199 inclusive, each with the same text and value.
			for (int iYear = 1900; iYear <= 2199; iYear++)
			{
				m_aItems.Add(new ListItem(iYear.ToString(), iYear.ToString()));
			}
			return m_aItems;
		}

		protected void MyCal_DayRender(object sender, DayRenderEventArgs e)
		{
			HyperLink daynum = new HyperLink();
			// The day number is read from the cell's first control before the cell is cleared.
			daynum.Text = ((LiteralControl)e.Cell.Controls[0]).Text;
			bool done = false;
			// Days from neighbouring months are blanked, so only days of the shown month can be
			// clicked.
			if (e.Day.IsOtherMonth)
			{
				e.Cell.Text = "&nbsp;";
			}
			else
			{
				// The flag's text is "False", so the link calls SetDate with the textbox id, the
				// short date string and "False".
				daynum.NavigateUrl="javascript:SetDate(\"" + m_sID + "\",\"" + e.Day.Date.ToShortDateString() + "\",\"" + done + "\")";
				e.Cell.Controls.Clear();
				e.Cell.Controls.Add(daynum);
			}
		}
		#endregion
	}
}
