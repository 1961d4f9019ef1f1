/*
 * A mobile page that lets a user choose whether to submit time, expenses or both, pick from/to
 * dates for each on a calendar, then save those dates and submit the entries. A SubmitDates object
 * is kept in Session under "SubmitDates" so the choices survive postbacks. It is created on the
 * first load from init.Prefs. The flow runs from frmSubmit (checkbox list) to frmDates (date
 * commands) to frmDate (calendar) and back to frmDates, until OK saves, submits and redirects
 * home. Each handler returns quietly if the session object is missing.
 */
using System;
using System.Web.UI;
using System.Web.UI.MobileControls;
using Privotia.TrackIT.TrackITComponent;

namespace Privotia.TrackIT.WASP
{
	public class submit : System.Web.UI.MobileControls.MobilePage
	{
		/// <summary>
		/// Rebuilt in Page_Load on every request. Load runs before postback event handlers, so
		/// every handler can use it.
		/// </summary>
		protected initial init;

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
			this.cmdTimeExpenseOK.Click += new System.EventHandler(this.cmdTimeExpenseOK_Click);
			this.cmdTimeExpenseBack.Click += new System.EventHandler(this.GoHome);
			this.cmdTimeFrom.Click += new System.EventHandler(this.cmdTimeFrom_Click);
			this.cmdTimeTo.Click += new System.EventHandler(this.cmdTimeTo_Click);
			this.cmdExpenseFrom.Click += new System.EventHandler(this.cmdExpenseFrom_Click);
			this.cmdExpenseTo.Click += new System.EventHandler(this.cmdExpenseTo_Click);
			this.cmdDatesOK.Click += new System.EventHandler(this.cmdDatesOK_Click);
			this.cmdDatesBack.Click += new System.EventHandler(this.GoHome);
			this.cmdToday.Click += new System.EventHandler(this.cmdToday_Click);
			this.Calendar1.SelectionChanged += new System.EventHandler(this.Calendar1_SelectionChanged);
			this.cmdBack.Click += new System.EventHandler(this.cmdBack_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		protected System.Web.UI.MobileControls.SelectionList CheckBoxGroupSubmit;
		protected System.Web.UI.MobileControls.Form frmDates;
		protected System.Web.UI.MobileControls.Command cmdTimeExpenseOK;
		protected System.Web.UI.MobileControls.Command cmdTimeExpenseBack;

		protected System.Web.UI.MobileControls.Command cmdDatesOK;
		protected System.Web.UI.MobileControls.Command cmdDatesBack;

		protected System.Web.UI.MobileControls.Command cmdBack;
		protected System.Web.UI.MobileControls.Calendar Calendar1;
		protected System.Web.UI.MobileControls.Command cmdToday;
		protected System.Web.UI.MobileControls.Form frmDate;

		protected System.Web.UI.MobileControls.Command cmdTimeFrom;
		protected System.Web.UI.MobileControls.Command cmdTimeTo;
		protected System.Web.UI.MobileControls.Command cmdExpenseFrom;
		protected System.Web.UI.MobileControls.Command cmdExpenseTo;

		protected System.Web.UI.MobileControls.Label Label1;
		protected System.Web.UI.MobileControls.Form frmSubmit;

		/// <summary>
		/// Serializable so it can live in session state. The first two dates are the time range and
		/// the next two the expense range. point selects which of the four the calendar edits: 0
		/// time from, 1 time to, 2 expense from, 3 expense to. The defaults (time on, expense off)
		/// match the checkbox defaults in PrepareList.
		/// </summary>
		[Serializable]
		private class SubmitDates
		{
			public System.DateTime dtTF;
			public System.DateTime dtTT;
			public System.DateTime dtEF;
			public System.DateTime dtET;
			public int point;
			public bool bSubmitTime;
			public bool bSubmitExpense;

			public SubmitDates(initial init)
			{
				dtTF = init.Prefs.TSDFROM;
				dtTT = init.Prefs.TSDTO;
				dtEF = init.Prefs.ESDFROM;
				dtET = init.Prefs.ESDTO;
				point = 0;
				bSubmitTime = true;
				bSubmitExpense = false;
			}
		}



		/// <summary>
		/// Item order matters: PrepareDateList reads index 0 as the time choice and index 1 as the
		/// expense choice.
		/// </summary>
		private void PrepareList()
		{
			this.CheckBoxGroupSubmit.Items.Clear();

			this.CheckBoxGroupSubmit.Items.Add(new MobileListItem("Submit time", "time" ));
			this.CheckBoxGroupSubmit.Items.Add(new MobileListItem("Submit " + init.Prefs.ITEEXPS.Trim(), "expense" ));
			this.CheckBoxGroupSubmit.Items[0].Selected = true;
			this.CheckBoxGroupSubmit.Items[1].Selected = false;
		}


		/// <summary>
		/// Copies the checkbox state into the session object, then shows and labels the date
		/// commands for each chosen kind. For example, with time checked and dtTF set to today, the
		/// first command reads "Time from " plus today's short date.
		/// </summary>
		private void PrepareDateList()
		{
			SubmitDates objDates = (SubmitDates)Session["SubmitDates"];
			
			if ( objDates == null )
				return;

			//Show stored dates, from Session State
			// submit time
			objDates.bSubmitTime = this.CheckBoxGroupSubmit.Items[0].Selected;
			objDates.bSubmitExpense = this.CheckBoxGroupSubmit.Items[1].Selected;

			if ( objDates.bSubmitTime == true )
			{
				cmdTimeFrom.Visible = true;
				cmdTimeTo.Visible = true;
				cmdTimeFrom.Text = "Time from " + objDates.dtTF.ToShortDateString();
				cmdTimeTo.Text = "Time to " + objDates.dtTT.ToShortDateString();
			}

			if (objDates.bSubmitExpense == true)
			{
				cmdExpenseFrom.Visible =true;
				cmdExpenseTo.Visible = true;
				cmdExpenseFrom.Text = Server.HtmlDecode(init.Prefs.ITEEXPS).Trim() + " from " + objDates.dtEF.ToShortDateString();
				cmdExpenseTo.Text = Server.HtmlDecode(init.Prefs.ITEEXPS).Trim() + " to " + objDates.dtET.ToShortDateString();
			}
		}


		/// <summary>
		/// Runs only on the first, non-postback request. Session.Add overwrites any earlier
		/// SubmitDates, so each fresh visit starts again from the stored preference dates.
		/// </summary>
		private void Prepare()
		{
			init.RemoveUnusedSessionVariables();
			
			//init dates at first time, and store dates to session From session state
			Session.Add("SubmitDates", new SubmitDates(init));
			
			PrepareList();
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			init = new initial(this);

			if (!IsPostBack)
				Prepare();
		}

		private void GoHome(object sender, System.EventArgs e)
		{
			RedirectToMobilePage("homeWASP.aspx");
		}

		/// <summary>
		/// The checkbox choices must be copied before frmDates is shown, or the wrong date commands
		/// would be visible.
		/// </summary>
		private void cmdTimeExpenseOK_Click(object sender, System.EventArgs e)
		{
			PrepareDateList();
			this.ActiveForm = frmDates;
		}

		/// <summary>
		/// Sets whichever of the four dates point currently selects to today. An unknown point
		/// leaves the page on the current form.
		/// </summary>
		private void cmdToday_Click(object sender, System.EventArgs e)
		{
			SubmitDates objDates = (SubmitDates)Session["SubmitDates"];
			
			if ( objDates == null )
				return;

			switch ( objDates.point )
			{
				case 0:
					((SubmitDates)Session["SubmitDates"]).dtTF = System.DateTime.Today;
					break;

				case 1:
					((SubmitDates)Session["SubmitDates"]).dtTT = System.DateTime.Today;
					break;

				case 2:
					((SubmitDates)Session["SubmitDates"]).dtEF = System.DateTime.Today;
					break;

				case 3:
					((SubmitDates)Session["SubmitDates"]).dtET = System.DateTime.Today;
					break;

				default:
					return;
			}

			PrepareDateList();
			this.ActiveForm = frmDates;
		}

		/// <summary>
		/// Maps a command name to point and loads that date into the calendar. For example,
		/// "Expenseto" gives point 3, and the calendar then shows dtET. An unrecognised name keeps
		/// the previous point, so the calendar opens on whichever date was last being edited.
		/// </summary>
		private void HandleDates(string strDates)
		{
			if ( Session["SubmitDates"] == null )
				return;

			if ( strDates == "Timefrom" )
				((SubmitDates)Session["SubmitDates"]).point = 0;
			else if ( strDates == "Timeto" )
				((SubmitDates)Session["SubmitDates"]).point = 1;
			else if ( strDates == "Expensefrom" )
				((SubmitDates)Session["SubmitDates"]).point = 2;
			else if ( strDates == "Expenseto" )
				((SubmitDates)Session["SubmitDates"]).point = 3;
			
			switch ( ((SubmitDates)Session["SubmitDates"]).point )
			{
				case 0:
					//read stored dates from session state
					Calendar1.SelectedDate = ((SubmitDates)Session["SubmitDates"]).dtTF;
					break;

				case 1:
					Calendar1.SelectedDate = ((SubmitDates)Session["SubmitDates"]).dtTT;
					break;

				case 2:
					Calendar1.SelectedDate = ((SubmitDates)Session["SubmitDates"]).dtEF;
					break;

				case 3:
					Calendar1.SelectedDate = ((SubmitDates)Session["SubmitDates"]).dtET;
					break;

				default:
					return;
			}					

			this.ActiveForm =frmDate;
		}


		/// <summary>
		/// Writes the picked date back into the field that point selects. The labels are then
		/// refreshed so frmDates shows the new value.
		/// </summary>
		private void Calendar1_SelectionChanged(object sender, System.EventArgs e)
		{
			if ( Session["SubmitDates"] == null )
				return;

			switch ( ((SubmitDates)Session["SubmitDates"]).point )
			{
				case 0:
					((SubmitDates)Session["SubmitDates"]).dtTF = Calendar1.SelectedDate;
					break;

				case 1:
					((SubmitDates)Session["SubmitDates"]).dtTT = Calendar1.SelectedDate;
					break;

				case 2:
					((SubmitDates)Session["SubmitDates"]).dtEF = Calendar1.SelectedDate;
					break;
				case 3:
					((SubmitDates)Session["SubmitDates"]).dtET = Calendar1.SelectedDate;
					break;

				default:
					return;
			}					

			PrepareDateList();
			this.ActiveForm =frmDates;
		}

		/// <summary>
		/// Returns without writing anything. Dates change only through SelectionChanged or Today,
		/// so the stored value stays as it was.
		/// </summary>
		private void cmdBack_Click(object sender, System.EventArgs e)
		{
			this.ActiveForm =frmDates;
		}

		/// <summary>
		/// Saves both date ranges even if a kind is unchecked, then submits only the checked kinds.
		/// Each range goes in as its start, its length in days and its start's offset from today.
		/// For example, a time range starting 3 days ago and ending 6 days after its start passes 6
		/// and -3. The redirect comes last, so both calls finish first.
		/// </summary>
		private void cmdDatesOK_Click(object sender, System.EventArgs e)
		{ 
			SubmitDates objDates = (SubmitDates)Session["SubmitDates"];
			
			if ( objDates == null )
				return;

			//1. save the dates to DB
			Assignment.UpdateSubmitDate(init.EmployeeID, false, objDates.dtTF, (objDates.dtTT - objDates.dtTF).Days, (objDates.dtTF - System.DateTime.Today).Days, false, objDates.dtEF, (objDates.dtET - objDates.dtEF).Days, (objDates.dtEF - System.DateTime.Today).Days);
			
			//2. submit the entries
			if ( objDates.bSubmitTime )
				Submit.SubmitInfo(init.EmployeeID, objDates.dtTF, objDates.dtTT, "", "T");
			// Time and expense submissions are independent calls: "T" for time and "E" for
			// expense.
			if ( objDates.bSubmitExpense )
				Submit.SubmitInfo(init.EmployeeID, objDates.dtEF, objDates.dtET, "", "E");

			//3. back to home
			RedirectToMobilePage("homeWASP.aspx");
		}

		/// <summary>
		/// Each of the four date commands follows the same pattern. It stores its fixed point,
		/// loads the matching date into the calendar and shows frmDate, so a later selection writes
		/// to the right field.
		/// </summary>
		private void cmdTimeFrom_Click(object sender, System.EventArgs e)
		{
			if ( Session["SubmitDates"] == null )
				return;

			//store point to session State
			((SubmitDates)Session["SubmitDates"]).point = 0;
			
			//read stored dates from session state
			Calendar1.SelectedDate = ((SubmitDates)Session["SubmitDates"]).dtTF;

			this.ActiveForm =frmDate;
		}

		private void cmdTimeTo_Click(object sender, System.EventArgs e)
		{
			if ( Session["SubmitDates"] == null )
				return;

			//store point to session State
			((SubmitDates)Session["SubmitDates"]).point = 1;
			
			//read stored dates from session state
			Calendar1.SelectedDate = ((SubmitDates)Session["SubmitDates"]).dtTT;

			this.ActiveForm =frmDate;
		}

		private void cmdExpenseFrom_Click(object sender, System.EventArgs e)
		{
			if ( Session["SubmitDates"] == null )
				return;

			//store point to session State
			((SubmitDates)Session["SubmitDates"]).point = 2;
			
			//read stored dates from session state
			Calendar1.SelectedDate = ((SubmitDates)Session["SubmitDates"]).dtEF;

			this.ActiveForm =frmDate;
		}

		private void cmdExpenseTo_Click(object sender, System.EventArgs e)
		{
			if ( Session["SubmitDates"] == null )
				return;

			//store point to session State
			((SubmitDates)Session["SubmitDates"]).point = 3;
			
			//read stored dates from session state
			Calendar1.SelectedDate = ((SubmitDates)Session["SubmitDates"]).dtET;

			this.ActiveForm =frmDate;
		}
	}
}
