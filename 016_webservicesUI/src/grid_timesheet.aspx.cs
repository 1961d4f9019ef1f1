/*
 * Shows one employee's timesheet entries for a single day, named by the EmployeeID and Date query
 * values, with links to the previous and next day. Page_Load writes the title and a TRANS WHERE
 * fragment into Session["filtersql"] for the grid. If either value is missing, it sends the parent
 * window back to the calendar view. On postback OnInit first reads the GridAction cookie, and for
 * a rejection it rejects the entry and removes its row from the grid table cached in
 * Session["GRID"].
 */
namespace webservicesUI
{
	using System;
	using System.Data;
	using System.ComponentModel;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Resources;
	using trackit2;
	using trackit2.Expense.tasks;
	using Privotia.Shared;
	using webservicesUI.classes;
	using CGridData = webservicesUI.classes.CDataTable;
	

	/// <summary>
	///		Summary description for grid_timesheet.
	/// </summary>
	public class grid_timesheet : CPage
	{
		protected System.Web.UI.WebControls.PlaceHolder formurlspace;
		protected System.Web.UI.WebControls.PlaceHolder phTitle;
		protected System.Web.UI.WebControls.Literal litPrevDate;
		protected System.Web.UI.WebControls.Literal litNextDate;
		protected webservicesUI.controls.CGrid CGrid1;
		/// <summary>
		/// Link dates use this year-month-day form, which DateTime.Parse reads back on the next
		/// request.
		/// </summary>
		protected string m_sUrlSafeDateFormat="yyyy-MM-dd";

		private void Page_Load(object sender, System.EventArgs e)
		{
			
			if(Request.QueryString["EmployeeID"]==null || Request.QueryString["Date"]==null)
			{
				// this is a new report.  javascript back to background to load the report for the first time.
				Response.Write("<script language='javascript'>window.parent.location='main.aspx?currView=TimesheetCalendar';</script>");
				// Response.End stops the request here, so the code below runs only when both
				// values are present.
				Response.End();
			}
			else
			{
				//Record the opened parameters
				string sEmployeeName= GetEmployeeName(Request.QueryString["EmployeeID"].ToString());
				string sSeperator=" - ";

				//Get page label
				DateTime dtParsedDate=DateTime.Parse((String)Request.QueryString["Date"]);

				string sTL = dtParsedDate.ToLongDateString();
				string sTitle = sEmployeeName + sSeperator + sTL;

				phTitle.Controls.Add(new LiteralControl(HttpUtility.HtmlEncode(sTitle)));


				// Build WHERE filter
				DateTime dtDate=DateTime.Parse((String)Request.QueryString["Date"]);
				

				long lEmployeeID = long.Parse(Request.QueryString["EmployeeID"].ToString());

				// The filter matches TRANS rows for the parsed employee ID on the requested date;
				// how the date is written into the text depends on CStringBuilderSQL.
				CStringBuilderSQL sb = new CStringBuilderSQL();
				sb.Append("(TRANS.EMPLOYEE = ", lEmployeeID.ToString());
				sb.Append(" AND TRANS.DATE ='",dtDate);
				sb.Append("' )");
				
				Session["filtersql"] = sb.ToString();
			}

			// These bounds keep the links inside the SQL datetime range. On the first day of the
			// range no previous link is drawn, and on the last day no next link.
			DateTime dtBlankCalDate = new DateTime(1900,1,1); //SQL start
			DateTime dtlastCalDate = new DateTime(2199,12,31); //SQL end

			DateTime dtcurDate=DateTime.Parse((String)Request.QueryString["Date"]);
			DateTime dtTempDate = dtcurDate.AddDays(-1); ///One day before that date, month could have changed
			
			dtcurDate=DateTime.Parse((String)Request.QueryString["Date"]);
			DateTime dtTempNextDate = dtcurDate.AddDays(1); ////One day after for next days url
			
			if (dtTempDate>= dtBlankCalDate)
			{
				// Each link sets the PageOffSet cookie to -1 or 1 and ReloadForm to true, then
				// loads this page for the adjacent day with refresh=true.
				litPrevDate.Text = "<a  onclick=\"Javascript:document.cookie='PageOffSet=-1';document.cookie='ReloadForm=true';\" href=\"grid_timesheet.aspx?currView=" + m_sView + "&EmployeeID=" + Request.QueryString["EmployeeID"].ToString()+ "&Date=" + dtTempDate.ToString(m_sUrlSafeDateFormat) + "&refresh=true\"><img border=0 src=\"images/tsprevious_on.gif\" alt=\"Previous Day\"></a>";
			}

			if (dtTempNextDate<= dtlastCalDate)
			{
				litNextDate.Text = "<a  onclick=\"Javascript:document.cookie='PageOffSet=1';document.cookie='ReloadForm=true';\" href=\"grid_timesheet.aspx?currView=" + m_sView + "&EmployeeID=" + Request.QueryString["EmployeeID"].ToString()+ "&Date=" + dtTempNextDate.ToString(m_sUrlSafeDateFormat) + "&refresh=true\"><img border=0 src=\"images/tsnext_on.gif\" alt=\"Next Day\"></a>";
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

			//If a row was rejected
			if ( IsPostBack )
			{
				string sGridAction = CCookie.Get( "GridAction" );
				string sNote = "";

				// The cookie has the form action:note, split at the first colon, and a colon at
				// index 0 is not accepted. Example: "reject:late" has length 11 and its colon at
				// 6, so iCenter is 10 - 6 = 4 and the note is "late".
				if(sGridAction != null && sGridAction.IndexOf(":")>0)
				{	
					int iColon = sGridAction.IndexOf(":");
					int iRight = sGridAction.Length-1;
					int iCenter = iRight - iColon;

					sNote = sGridAction.Substring(iColon+1,iCenter);
					sGridAction = sGridAction.Substring(0,iColon);		

					//handle rejection action
					if( sGridAction == "reject" && Request.Cookies["currID"] != null && Request.Cookies["currID"].Value != "blank" )
					{
						// A currID of "blank" or -1 means no row is selected, so nothing is
						// rejected.
						if( Request.Cookies["currID"].Value != (-1L).ToString()) 
						{
							CApprove.RejectEntry( Request.Cookies["currID"].Value, sNote, CONSTANTS.WORKFLOW_TYPE_TIMESHEET, m_objSessionToken );		
							// After the rejection, the matching row is taken out of the grid table
							// held in the session, so the grid no longer lists it.
							CGridData gridData = (CGridData)Session["GRID"];
							DataRow[] deletedRows = gridData.Select("ID='"+CCookie.Get("currID")+"'");
							gridData.Rows.Remove(deletedRows[0]);
						}
					}

				}				

			}//end isPostback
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



		/// <summary>
		/// Returns the employee's "LAST, FIRST" name, or null when sID is not a number or no RESULT
		/// element is found. The reader moves one node at a time until it reaches a RESULT element
		/// and reads NAME from it.
		/// </summary>
		protected string GetEmployeeName(string sID)
		{
			string m_sEmployeeName = null;

			long lID;
			if (!long.TryParse(sID, out lID))
			{
				return m_sEmployeeName;
			}

			CNorleraXmlTextReader xmlRdr= new CNorleraXmlTextReader(CDataWrapper.ExecuteQuery("SELECT LAST+', '+FIRST AS 'NAME' FROM EMPLOYEE WHERE ID=" + lID.ToString(),m_objSessionToken));

			while(!xmlRdr.EOF)
			{
				if(xmlRdr.Name=="RESULT")
				{
                    m_sEmployeeName = xmlRdr["NAME"].ToString();
					xmlRdr.Close();
					return m_sEmployeeName;
				}
				else
				{
					xmlRdr.Read();
				}
			}
			return m_sEmployeeName;
		}

		protected override void OnPreRender(EventArgs eArgs)
		{
			base.OnPreRender(eArgs);

			// The hidden formurl keeps the whole current query string, unlike the budgets page, so
			// a post keeps the same EmployeeID and Date.
			formurlspace.Controls.Add(new LiteralControl("\t<input type=hidden id=formurl name=formurl value='"+ ((CConfigReader.CViewConfig)(this.Page.Application["ConfigReader"] as CConfigReader).View[Request.QueryString["currView"]]).Form .sSrc+"?"+Request.QueryString+"'>"));
		} 
	}
}
