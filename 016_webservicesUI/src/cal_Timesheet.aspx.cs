using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.UI.WebControls;
using System.Xml;
using Privotia.Shared;
using webservicesUI.classes;
namespace webservicesUI
{
	/// <summary>
	/// Shows a month calendar with the hours an employee has entered on each day.
	/// </summary>
	public class cal_Timesheet : CPage
	{
		protected System.Web.UI.WebControls.DropDownList ddlMonth;
		protected System.Web.UI.WebControls.DropDownList ddlYear;
		protected webservicesUI.controls.CDropDownList ddlEmployee;
		protected System.Web.UI.WebControls.Calendar calTimesheet;
		
		protected CDataTable dtMonthHours;

		protected System.Web.UI.WebControls.Literal litTotalRegHours;
		protected System.Web.UI.WebControls.Literal litTotalOTHours;
		protected System.Web.UI.WebControls.Literal litTotalActualHours;
		protected System.Web.UI.WebControls.Literal litAverageHours;
		protected System.Web.UI.WebControls.Literal litProjectMostWorked;

		protected System.DateTime calDate;
		protected string m_sUrlSafeDateFormat = "yyyy-MM-dd";

		/// <summary>
		/// Information required to load the page.
		/// </summary>
		protected override void OnInit(System.EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
			base.OnInit(e);

			double dZero = 0.0;
			litAverageHours.Text = dZero.ToString("F");
			litTotalActualHours.Text = dZero.ToString("F");
			litTotalOTHours.Text = dZero.ToString("F");
			litTotalRegHours.Text = dZero.ToString("F");
			litProjectMostWorked.Text = "?";

			DateTimeFormatInfo dtFormat = CultureInfo.CurrentCulture.DateTimeFormat;
			ddlMonth.DataSource = dtFormat.MonthNames;
			ddlMonth.DataBind();
			// MonthNames has 13 entries, and the last is empty in 12-month calendars. Removing it
			// leaves index 0 as January, so SelectedIndex + 1 is the month number.
			ddlMonth.Items.Remove("");

			// The list index equals year - 1900; the saved TimesheetYearSI preference relies on
			// this order.
			for (int i = 1900; i <= 2199; i++)
				ddlYear.Items.Add(new ListItem(i.ToString(),i.ToString()));

			//With limited access only list the employees you're responsible for, otherwise list all employees
			if(m_esCurrentSecurity.HasLimitedAccess((TRACKIT_ID)106L))
				ddlEmployee.m_sSQL = "SELECT EMPLOYEE.ID, RTRIM(EMPLOYEE.[LAST]) + ', ' + RTRIM(EMPLOYEE.[FIRST]) AS NAME "+
									 "FROM EMPLOYEE "+
									 "JOIN [GROUP] ON EMPLOYEE.[GROUP] = [GROUP].ID "+
									 "WHERE EMPLOYEE.ID>=100 "+
									 "AND ([GROUP].LEADER = " + m_tidCurrentUserID.ToString() + ") OR " +
									 " (EMPLOYEE.[GROUP] = 0) "+
									 "ORDER BY [LAST],[FIRST]";
			else
				ddlEmployee.m_sSQL = "SELECT ID, RTRIM([LAST]) + ', ' + RTRIM([FIRST]) AS NAME FROM EMPLOYEE WHERE ID >= 100 ORDER BY [LAST],[FIRST]";
		}


		/// <summary>
		/// This runs after the control change events, so RefreshDate below always rebuilds the
		/// calendar data that CalendarDayRender reads.
		/// </summary>
		protected override void OnPreRender(System.EventArgs eArgs)
		{
			if (! IsPostBack)
			{			
				if (!LoadUserPrefs())
				{
					DateTime dtNow = DateTime.Now;
					ddlMonth.SelectedIndex = dtNow.Month - 1;
					// If the current year is not listed, FindByText returns null and IndexOf gives
					// -1.
					ddlYear.SelectedIndex = ddlYear.Items.IndexOf(ddlYear.Items.FindByText(dtNow.Year.ToString()));
				}
			}
			else
			{
				// Client script posts back with these event targets for the reject and
				// open-timesheet actions.
				if (Request.Form["__EVENTTARGET"].ToString() == "reject")
					RejectSelectedDays();
				if (Request.Form["__EVENTTARGET"].ToString() == "TimeSheet")
					RedirectToTimeSheet();
			}

			RefreshDate(null,null);
			base.OnPreRender(eArgs);
		}
		
		/// <summary>
		/// Redirect the user to the timesheet with the currently selected day.
		/// </summary>
		protected void RedirectToTimeSheet()
		{
			ArrayList aDates = new ArrayList();
			NameValueCollection postData = Request.Form;
			string[] sFormKeys = postData.AllKeys;

			// iterate through controls to pull the form fields
			foreach (string sKey in sFormKeys)
			{
				string sControlKey = sKey.ToString();

				// Keys have the form "hdn_cell_" + yyyy-MM-dd, written by CalendarDayRender. The 9
				// characters are the prefix, and the rest is parsed as the date.
				if (sControlKey.Length >= 9)
				{
					if (sControlKey.Substring(0, 9) == "hdn_cell_")
					{
						// if the form variable has hdn_cell_ and is selected,
						// include in the date list, otherwise skip it.
						if (postData[sControlKey].ToString().Equals("selected"))
						{
							int iLength = sControlKey.Length - 9;
							DateTime dtDate = DateTime.Parse(sControlKey.Substring(9, iLength));
							aDates.Add(dtDate);
						}
					}
				}
			}
			
			//If any dates are selected, go to the first one in the list
			if(aDates.Count > 0)
			{
				// Sorting the DateTime values chronologically puts the earliest selected day
				// first.
				aDates.Sort();
				CStringBuilderEx sbex = new CStringBuilderEx();
				sbex.Append("<script language=\"Javascript\">");
				sbex.Append("window.parent.location = 'main.aspx?currView=Timesheets&");
				sbex.Append("EmployeeID=", TRACKIT_ID.Parse(ddlEmployee.SelectedItem.Value));
				sbex.Append("&Date=");
				sbex.Append(((DateTime)aDates[0]).ToString(m_sUrlSafeDateFormat));
				sbex.Append("';</script>");
				// Setting the parent's location replaces the whole frameset with the timesheet
				// view.
				RegisterClientScriptBlock("redirect", sbex);
			}
		}

		private void InitializeComponent()
		{
		
			ddlMonth.SelectedIndexChanged += new System.EventHandler(RefreshDate);
			ddlYear.SelectedIndexChanged += new System.EventHandler(RefreshDate);
			ddlEmployee.SelectedIndexChanged += new EventHandler(RefreshDate);
			calTimesheet.DayRender += new DayRenderEventHandler(CalendarDayRender);

		}


		/// <summary>
		/// Saves the index of the following controls:
		/// Month drop down
		/// Year dropdown
		/// Employee dropdown
		/// </summary>
		protected void SaveUserPrefs()
		{
			CUserPrefCookie.SetPref("TimesheetMonthSI", ddlMonth.SelectedIndex.ToString());
			CUserPrefCookie.SetPref("TimesheetYearSI", ddlYear.SelectedIndex.ToString());

			// With no employee selected, the previously saved employee preference is kept.
			if (ddlEmployee.SelectedIndex != -1)
				CUserPrefCookie.SetPref("TimesheetEmployeeID", ddlEmployee.SelectedItem.Value.ToString());
		}


		/// <summary>
		/// Loads the month,year, and employee from the user's preferences
		/// </summary>
		/// <returns>True if the preferences are successfully loaded. False otherwise.</returns>
		protected bool LoadUserPrefs()
		{
			try
			{
				// Any missing or unparseable preference throws and returns false. The caller then
				// resets month and year even if the month was already set.
				ddlMonth.SelectedIndex = int.Parse(CUserPrefCookie.GetPref("TimesheetMonthSI"));
				ddlYear.SelectedIndex = int.Parse(CUserPrefCookie.GetPref("TimesheetYearSI"));

				string sEmployeeID = CUserPrefCookie.GetPref("TimesheetEmployeeID");
				// An employee who is no longer listed gives -1, which clears the selection; the
				// method still returns true.
				int i = ddlEmployee.Items.IndexOf(ddlEmployee.Items.FindByValue(sEmployeeID));
				ddlEmployee.SelectedIndex = i;
				return true;
			}
			catch
			{
				return false;
			}
		}

		protected void RefreshDate(object sender, System.EventArgs e)
		{
			if(IsPostBack)
				SaveUserPrefs();

			// TodaysDate is the first of the selected month, and the calendar shows this month.
			calTimesheet.TodaysDate = new DateTime(int.Parse(ddlYear.SelectedItem.Value), ddlMonth.SelectedIndex + 1, 1);


			//Get all the transactions in the month
			if (ddlEmployee.SelectedIndex != -1) 
			{
				CStringBuilderSQL sbSQL = new CStringBuilderSQL();
				sbSQL.Append("SELECT DATE, TOTAL, OTCOSTID, OTRATEID FROM TRANS WHERE EMPLOYEE=", ddlEmployee.SelectedItem.Value);
				// The range is half-open: from the first of the month up to, but not including,
				// the first of the next month.
				sbSQL.Append(" AND (DATE >='", calTimesheet.TodaysDate);
				sbSQL.Append("' AND DATE <'", calTimesheet.TodaysDate.AddMonths(1));
				sbSQL.Append("') ");
				dtMonthHours = new CDataTable(CDataWrapper.ExecuteQuery(sbSQL.ToString(), m_objSessionToken));

				// Without a selected employee, the totals keep the zeros and "?" set in OnInit.
				CalculateMonthlyTotals();
			}
		}

		/// <summary>
		/// Gets the most worked project for the month
		/// </summary>
		protected string GetMostWorkedProject()
		{
			string sMostWorkedProject = "?";

			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			// When PREFS.SHORTNAME is 'T', the client acronym is prefixed to the project name. The
			// highest summed total wins.
			sbSQL.Append("SELECT TOP 1 (CASE WHEN PREFS.SHORTNAME = 'T' THEN RTRIM(CLIENT.ACR) + RTRIM(PROJECT.NAME) ELSE RTRIM(PROJECT.NAME) END) AS PROJECTNAME, SUM(TRANS.TOTAL) AS PTOTAL " +
				"FROM TRANS " +
				"INNER JOIN PROJECT ON TRANS.PROJECT=PROJECT.ID " +
				"INNER JOIN CLIENT ON PROJECT.CLIENT=CLIENT.ID " +
				"CROSS JOIN PREFS " +
				"WHERE TRANS.EMPLOYEE=", ddlEmployee.SelectedItem.Value);
			sbSQL.Append(    " AND TRANS.[DATE]>='", calTimesheet.TodaysDate);
			sbSQL.Append(    "' AND TRANS.[DATE]< '", calTimesheet.TodaysDate.AddMonths(1));
			sbSQL.Append(    "' GROUP BY (CASE WHEN PREFS.SHORTNAME = 'T' THEN RTRIM(CLIENT.ACR) + RTRIM(PROJECT.NAME) ELSE RTRIM(PROJECT.NAME) END) ORDER BY PTOTAL DESC");

            string sResult = CDataWrapper.ExecuteQuery(sbSQL.ToString(), m_objSessionToken);

            CNorleraXmlTextReader doc = new CNorleraXmlTextReader(sResult);

            try
            {
                doc.MoveToContent();
                while (!doc.EOF && doc.Read())
                {
                    if (doc.Name == "RESULT")
                    {
                        sMostWorkedProject = doc["PROJECTNAME"].ToString();
                        break;
                    }
                }
                doc.Close();

            }
            catch { }

            return sMostWorkedProject;
		}

		/// <summary>
		/// Gets the total days worked in the month.
		/// </summary>
		protected int GetTotalDaysWorked()
		{
			//Count how many days were worked
			int iDayCount = 0;

			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			sbSQL.Append("SELECT DATE FROM TRANS WHERE EMPLOYEE=", ddlEmployee.SelectedItem.Value);
			sbSQL.Append(" AND (DATE >= '", calTimesheet.TodaysDate);
			sbSQL.Append("' AND DATE < '", calTimesheet.TodaysDate.AddMonths(1));
			// Grouping by DATE returns one row per distinct date, so the count is the number of
			// days with any transaction.
			sbSQL.Append("') GROUP BY DATE");

            string sResult = CDataWrapper.ExecuteQuery(sbSQL.ToString(), m_objSessionToken);

            CNorleraXmlTextReader doc = new CNorleraXmlTextReader(sResult);
			
            try
            {
                doc.MoveToContent();
                while (!doc.EOF && doc.Read())
                {
                    // Only element nodes are counted, so a RESULT end tag does not add a second
                    // count.
                    if (doc.Name == "RESULT" && doc.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        iDayCount++;
                    }
                }
                doc.Close();

            }
            catch { }			

			return iDayCount;
		}

		protected void CalculateMonthlyTotals()
		{
			// Each total is rounded to 2 places before they are added. For example, 7.456 regular
			// and 1.004 overtime give 7.46 + 1.00 = 8.46. Over 2 days worked, the average is 4.23.
			double dRegHours = System.Math.Round(RegTotal(dtMonthHours.Select()),2);
			double dOverHours = System.Math.Round(OTTotal(dtMonthHours.Select()),2);
			

			int iDaysWorked = GetTotalDaysWorked();
			double dTotalHours = dRegHours + dOverHours;
			double dAverageHours = 0;

			// With no days worked the average stays 0 rather than dividing by zero, which would
			// give NaN or Infinity.
			if(iDaysWorked > 0) 
				dAverageHours = dTotalHours / iDaysWorked;

			litTotalRegHours.Text = dRegHours.ToString("F");
			litTotalOTHours.Text = dOverHours.ToString("F");
			litTotalActualHours.Text = dTotalHours.ToString("F");
			litAverageHours.Text = dAverageHours.ToString("F");
			// The project name comes from the database and is HTML-encoded before display.
			litProjectMostWorked.Text = HttpUtility.HtmlEncode(GetMostWorkedProject());
		}

		/// <summary>
		/// Displays the hours worked on the day. Also defines the cell used for selection of a timesheet day.
		/// </summary>
		protected void CalendarDayRender(Object objSender, DayRenderEventArgs eDay)
		{
			CStringBuilderEx sbex = new CStringBuilderEx();
			sbex.Append("<TABLE width='100%' height='100%' cellpadding=0 cellspacing=0 border=0><tr  height=\"100%\" >");

			// Only days of the shown month with an employee selected get the click (select) and
			// double-click (open timesheet) handlers.
			if(!eDay.Day.IsOtherMonth && ddlEmployee.SelectedIndex != -1)
			{
				sbex.Append("<td height=\"100%\" valign=\"top\" onclick=\"Javascript:Select('");
				sbex.Append(eDay.Day.Date.ToString(m_sUrlSafeDateFormat));
				sbex.Append("');\"");
				sbex.Append(" ondblclick=\"Javascript:window.parent.location = 'main.aspx?currView=Timesheets&");
				sbex.Append("EmployeeID=",TRACKIT_ID.Parse(ddlEmployee.SelectedItem.Value));
				sbex.Append("&Date=");
				sbex.Append(eDay.Day.Date.ToString(m_sUrlSafeDateFormat));
				sbex.Append("';\">");
			}
			else if(ddlEmployee.SelectedIndex == -1)
			{
				// The text sits inside a single-quoted JavaScript string within a double-quoted
				// attribute, so it is HTML-encoded and its single quotes escaped.
				string sAlert = HttpUtility.HtmlEncode(CCustomTerminology.EmbedTerminology(CResource.GetString("IDS_TIMESHEET_SELECT_EMPLOYEE"))).Replace("'", @"\'"); // HtmlEncode and replace single quote with escaped quote
				sbex.Append("<td height=\"100%\" valign=\"top\" onclick=\"Javascript:alert('");
				sbex.Append(sAlert);
				sbex.Append("');\">");
			}
			else
				sbex.Append("<td valign=\"top\" >");

				sbex.Append("<TABLE width='100%' height=\"100%\" cellpadding=0 cellspacing=0 border=0>");

					sbex.Append("<TR class='dayHeader' id=\"header" + eDay.Day.Date.ToString(m_sUrlSafeDateFormat) + "\">");
						sbex.Append("<TD align='right'>");
						if(!eDay.Day.IsOtherMonth)
						{
							// This name is what RedirectToTimeSheet and GetSelectedEntries look
							// for; a day counts as chosen when its value is "selected".
							sbex.Append("<input type=\"hidden\" id=\"hdn_cell_" + eDay.Day.Date.ToString(m_sUrlSafeDateFormat) + "\" name=\"hdn_cell_" + eDay.Day.Date.ToString(m_sUrlSafeDateFormat)+"\" >");
						}
						sbex.Append(eDay.Day.DayNumberText);
						sbex.Append("</TD>");
					sbex.Append("</TR>");

					sbex.Append("<TR>");
					if(!eDay.Day.IsOtherMonth)
						sbex.Append("<TD height=\"100%\" style=\"unselected\" id=\"cell_" + eDay.Day.Date.ToString(m_sUrlSafeDateFormat) + "\" valign='middle' align='center'><br>");
					else
						sbex.Append("<TD height=\"100%\" style=\"unselected\"><br>");

					if(ddlEmployee.SelectedIndex != -1)
						sbex.Append(GetTotalHoursOutput(eDay.Day.Date));
					sbex.Append("<br></TD>");
					sbex.Append("</TR>");

				sbex.Append("</TABLE>");

			sbex.Append("</TD></TR></TD></TABLE>");
			eDay.Cell.Text = sbex.ToString();
		}

		/// <summary>
		/// Takes data rows and totals the regular hours within the result set.
		/// The data must contain the OTCOSTID and the OTRATEID field.
		/// </summary>
		/// <param name="drHours">Data rows with the regular hours.</param>
		/// <returns>Total hours of regular time</returns>
		protected double RegTotal(DataRow[] drHours)
		{
			double dHour = 0;

			foreach(DataRow drHour in drHours)
			{
				// A row is regular only when both OTCOSTID and OTRATEID are "0" or "1". OTTotal
				// takes exactly the other rows, so each row counts once.
				if((drHour["OTCOSTID"].ToString() == "0" || drHour["OTCOSTID"].ToString() == "1") && (drHour["OTRATEID"].ToString() == "0" || 
					drHour["OTRATEID"].ToString() == "1"))
						dHour += double.Parse(drHour["TOTAL"].ToString(), CONSTANTS.CULTURE_US_ENGLISH);
			}
			return dHour;
		}

		/// <summary>
		/// Takes data rows and totals the overtime hours within the result set.
		/// The data must contain the OTCOSTID and the OTRATE ID field.
		/// </summary>
		/// <param name="drHours">Data rows with the overtime hours.</param>
		/// <returns>Total hours of overtime</returns>
		protected double OTTotal(DataRow[] drHours)
		{
			double dHour = 0;

			foreach(DataRow drHour in drHours)
			{
				if(((drHour["OTRATEID"].ToString() != "0" && drHour["OTRATEID"].ToString() != "1") ||
					(drHour["OTCOSTID"].ToString() != "0" && drHour["OTCOSTID"].ToString() != "1")))
						dHour += double.Parse(drHour["TOTAL"].ToString(), CONSTANTS.CULTURE_US_ENGLISH);
			}
			return dHour;
		}

		/// <summary>
		/// Gets the total hours worked for the specified day.
		/// </summary>
		/// <param name="dtRenderDay">The day to total the hours for</param>
		protected string GetTotalHoursOutput(DateTime dtRenderDay)
		{
			CStringBuilderEx sbHourOutput = new CStringBuilderEx();

			DataRow[] aHours = null;
			double dRegHours = 0;
			double dOverHours = 0;
			
			try
			{
				// get all the transactions in the day
				CStringBuilderSQL sbSQLMonth = new CStringBuilderSQL();
				sbSQLMonth.Append("DATE='", CTimeConvert.DateTimeToXmlString(dtRenderDay));
				sbSQLMonth.Append("'");

				aHours = dtMonthHours.Select(sbSQLMonth.ToString());

				dRegHours = RegTotal(aHours);
				dOverHours = OTTotal(aHours);
			}
			catch{}

			sbHourOutput.Append("<span class='regHours'>");
			// Zero hours print nothing, but both spans are always emitted so every cell keeps the
			// same layout.
			if(dRegHours != 0)
			{
				sbHourOutput.Append("Reg:&nbsp;");
				sbHourOutput.Append(dRegHours.ToString("F"));
				sbHourOutput.Append(" hrs");
			}
			sbHourOutput.Append("</span>");
			sbHourOutput.Append("<BR>");
			sbHourOutput.Append("<span class='OTHours'>");
			if(dOverHours != 0)
			{
				sbHourOutput.Append("OT:&nbsp;");
				sbHourOutput.Append(dOverHours.ToString("F"));
				sbHourOutput.Append(" hrs");
			}
			sbHourOutput.Append("</span>");
			return sbHourOutput.ToString();
		}

		protected void RejectSelectedDays()
		{
			ArrayList aEntryIDs = GetSelectedEntries();
			
			// The rejection is sent only when at least one entry was found for the selected days.
			// The reason comes from the hdnReason field.
			if(aEntryIDs.Count > 0)
				CApprove.RejectEntries(aEntryIDs,Request.Form["hdnReason"].ToString(),CONSTANTS.WORKFLOW_TYPE_TIMESHEET,m_objSessionToken);
		}

		protected ArrayList GetSelectedEntries()
		{
			ArrayList aEntryIDs = new ArrayList();

			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			NameValueCollection postData = Request.Form;
			string[] sFormKeys = postData.AllKeys;
			int iFormCount = sFormKeys.Length;
			
			sbSQL.Append("SELECT ID FROM TRANS WHERE EMPLOYEE=", ddlEmployee.SelectedItem.Value);
			sbSQL.Append(" AND (");
			for(int i=0; i < iFormCount; i++)
			{
				string sControlKey = sFormKeys[i].ToString();

				if(sControlKey.Length >= 9)
				{
					if(sControlKey.Substring(0,9) == "hdn_cell_")
					{
						// if the form variable has hdn_cell_ and is selected,
						// include in the date list, otherwise skip it.
						if(postData[sControlKey].ToString().Equals("selected"))
						{
							int iLength = sControlKey.Length - 9;
							DateTime dtDate = DateTime.Parse(sControlKey.Substring(9,iLength));
							sbSQL.Append("DATE='", dtDate);
							sbSQL.Append("' OR ");
						}
					}
				}
			}

			//Remove the trailing "OR " and close the bracket
			if(sbSQL.ToString().IndexOf("DATE") != -1)
			{
				// Removes the trailing "OR " appended after the last date. The base query contains
				// no "DATE", so this branch runs only if a day was selected.
				sbSQL.Length -= 3;
				sbSQL.Append(")");
			
				string sData = CDataWrapper.ExecuteQuery(sbSQL,m_objSessionToken);

				CNorleraXmlTextReader doc = new CNorleraXmlTextReader(sData);
				doc.MoveToContent();
				while (! doc.EOF)
				{
					if (doc.Name == "RESULT")
					{
						aEntryIDs.Add(doc["ID"].ToString());
					}
					doc.Read();
				}
				doc.Close();
			}
			
			return aEntryIDs;
		}
	}
}
