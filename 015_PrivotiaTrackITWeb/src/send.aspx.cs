namespace Privotia.TrackIT.Web 
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Privotia.Shared;
	using Privotia.TrackIT.TrackITComponent;


	/// <summary>
	/// Page where the employee picks timesheet and expense date ranges and submits them; it also
	/// stores those ranges back into the preferences.
	/// </summary>
	public class send : Privotia.TrackIT.TrackITComponent.WebEditionPage
	{
		// error messages
		private const int ERROR_DATEFORMAT = -1;
		/// <summary>
		/// Error codes are negative so that ValidateAll can return zero for success and one int for
		/// every failure.
		/// </summary>
		private const int ERROR_DATEFROMBEFORETO = -2;
		private const int ERROR_DATERANGE = -3;
		private const int ERROR_GENERAL = -4;
		private const int ERROR_NOERROR = 0;		

		// controls
		protected System.Web.UI.WebControls.Image homegif;			
		protected System.Web.UI.WebControls.Image timergif;
		protected System.Web.UI.WebControls.Image bulktimegif;
		protected System.Web.UI.WebControls.Image expensegif;
		protected System.Web.UI.WebControls.Image estimategif;
		protected System.Web.UI.WebControls.Image reportgif;
		protected System.Web.UI.WebControls.Image submitgif;
		protected System.Web.UI.WebControls.Image optiongif;
		protected System.Web.UI.WebControls.Image helpgif;
		protected System.Web.UI.WebControls.Image toplogobgif;
		protected System.Web.UI.WebControls.CheckBox ckbT;
		protected System.Web.UI.WebControls.TextBox txtTimesheetTitle;
		protected System.Web.UI.WebControls.TextBox txtExpenseTitle;
		protected System.Web.UI.WebControls.TextBox txtTFrom;
		protected System.Web.UI.WebControls.TextBox txtTTo;		
		protected System.Web.UI.WebControls.TextBox txtEFrom;
		protected System.Web.UI.WebControls.TextBox txtETo;
		protected System.Web.UI.WebControls.CheckBox ckbE;
		protected System.Web.UI.HtmlControls.HtmlInputHidden ErrorMsg;
		protected System.Web.UI.WebControls.Image logoutgif;
		protected System.Web.UI.WebControls.CheckBox ckbTAuto;
		protected System.Web.UI.WebControls.CheckBox ckbEAuto;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidden_calendar;
		protected System.Web.UI.HtmlControls.HtmlInputHidden DateControl;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidden_if_exceed;
		protected System.Web.UI.WebControls.ImageButton cmdSend;
		protected System.Web.UI.WebControls.ImageButton cmdGo;


		/// <summary>
		///		OnInit - Required by the ASP.NET Web Form Designer.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnInit(EventArgs e)
		{
			// Event wiring must happen before base.OnInit so the Load handler is attached before
			// the page raises Load.
			InitializeComponent();
			base.OnInit(e);									
		}


		/// <summary>
		///		Initializes component - Required by the ASP.NET Web Form Designer.
		/// </summary>
		private void InitializeComponent()
		{    
			this.ckbT.CheckedChanged							+= new System.EventHandler(this.ckbT_CheckedChanged);
			this.ckbE.CheckedChanged							+= new System.EventHandler(this.ckbE_CheckedChanged);
			this.cmdSend.Click									+= new System.Web.UI.ImageClickEventHandler(this.cmdSend_Click);
			this.cmdGo.Click									+= new System.Web.UI.ImageClickEventHandler(this.cmdGo_Click);
			this.Load											+= new System.EventHandler(this.Page_Load);
		}
		
		#region Event handlers and functions

		/// <summary>
		///		Page_Load
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// if first time coming to the page
			if (!IsPostBack)
			{		
				// Runs only on the first request; on postback the text boxes keep the user's
				// values through view state.
				PrepareDisplay();
				// Loads the list frames for the default ranges so they match the dates just shown.
				FreshFrames();
			}
		}
 

		/// <summary>
		///		Peforms the following
		///		- Prepare for the page display
		/// </summary>
		private void PrepareDisplay()
		{			
			submitgif.ImageUrl			= "images/submit_on.gif";
			// The name is HTML-decoded here and again when submitted, so the title is stored
			// decoded.
			txtTimesheetTitle.Text		= "Timesheet for " + Server.HtmlDecode(UserName_FirstLast);
			txtExpenseTitle.Text		= Server.HtmlDecode(PreferenceSetting.ITEEXP) + " sheet for " + Server.HtmlDecode(UserName_FirstLast);
			
			txtTFrom.Text				= PreferenceSetting.TSDFROM.ToShortDateString();
			txtTTo.Text					= PreferenceSetting.TSDTO.ToShortDateString();

			txtEFrom.Text				= PreferenceSetting.ESDFROM.ToShortDateString();
			txtETo.Text					= PreferenceSetting.ESDTO.ToShortDateString();

			// A stored "T" means auto advance is off; any other value, including empty, checks the
			// box.
			ckbTAuto.Checked			= (PreferenceSetting.TSDINC != "T");
			ckbEAuto.Checked			= (PreferenceSetting.ESDINC != "T");

			// The expense term is encoded here for display but only decoded in the titles above.
			ckbE.Text					= "Submit " +  Server.HtmlEncode(PreferenceSetting.ITEEXP);

		}


		/// <summary>
		/// When the click the timesheet checkbox call this change the states of the boxes
		/// </summary>
		private void ckbT_CheckedChanged(object sender, System.EventArgs e)
		{
			// Are we currently checked?
			txtTFrom.Enabled			= ckbT.Checked;
			txtTTo.Enabled				= ckbT.Checked;
			txtTimesheetTitle.Enabled	= ckbT.Checked;
			ckbTAuto.Enabled			= ckbT.Checked;
			// This sets the expense auto box from ckbE, so toggling the timesheet box also
			// re-syncs the expense auto box.
			ckbEAuto.Enabled			= ckbE.Checked;
		}


		/// <summary>
		/// When the checkbox for the expense is clicked we need to stand up and take notice
		/// </summary>
		private void ckbE_CheckedChanged(object sender, System.EventArgs e)
		{
			txtEFrom.Enabled			= ckbE.Checked;
			txtETo.Enabled				= ckbE.Checked;
			txtExpenseTitle.Enabled		= ckbE.Checked;
			ckbEAuto.Enabled			= ckbE.Checked;
		}
		
		#endregion


		/// <summary>
		///		Validates all controls (assumes that the timesheet and expense/time items on if checked).
		/// </summary>
		/// <returns>0 for success, a negative number of an error code otherwise.</returns>
		private int ValidateAll()
		{
			int ret = 0;
			try
			{
				// Any exception from Parse lands in the catch, which returns this value as the
				// date format error.
				ret = ERROR_DATEFORMAT;

				if(ckbT.Checked)
				{
					ret = ERROR_DATEFORMAT;
					// Equal From and To dates pass; only a From later than To is rejected.
					if (System.DateTime.Parse(txtTFrom.Text) > System.DateTime.Parse(txtTTo.Text)) 
						return ERROR_DATEFROMBEFORETO;
					// A true result from ValidateDateRange means the date is out of range, so true
					// is an error here.
					if (CommonFunction.ValidateDateRange(System.DateTime.Parse(txtTFrom.Text)) || CommonFunction.ValidateDateRange(System.DateTime.Parse(txtTTo.Text)))
						return ERROR_DATERANGE;
				}
			
				if(ckbE.Checked)
				{
					ret = ERROR_DATEFORMAT;
					if(System.DateTime.Parse(txtEFrom.Text) > System.DateTime.Parse(txtETo.Text))
						return ERROR_DATEFROMBEFORETO;
					if (CommonFunction.ValidateDateRange(System.DateTime.Parse(txtEFrom.Text)) || CommonFunction.ValidateDateRange(System.DateTime.Parse(txtETo.Text)))
						return ERROR_DATERANGE;
				}
				
			}
			catch
			{
				// Only Parse failures reach this point, so the format error is the code returned.
				return ret;
			}
		
			// With neither box checked nothing is parsed and validation always succeeds.
			return ERROR_NOERROR;
		}


		/// <summary>
		///		Go button click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdGo_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The Go button only refreshes the frames for the chosen ranges; nothing is saved or
			// submitted.
			int error = ValidateAll();
			if (error != ERROR_NOERROR)
			{
				switch (error)
				{
					case ERROR_DATEFORMAT:
						ErrorMsg.Value			= "Please enter the date in a valid date format.";
						break;

					case ERROR_DATEFROMBEFORETO:   
						ErrorMsg.Value			= "The From date should be before the To date.";
						break;

					case ERROR_DATERANGE:
						ErrorMsg.Value			= " Please enter a date between January 1, 1900 and December 31, 2199.";
						break;

					case ERROR_GENERAL: // General Error message
					default:
						// Unknown codes leave ErrorMsg as it was and skip the refresh.
						return;
				}
			}
			else
			{
				FreshFrames();
			}
		}


		/// <summary>
		///		Submits the expense information.
		/// </summary>
		private void SubmitExpense() 
		{
			TRACKIT_ID employeeID		= EmployeeID;

			System.DateTime startDate	= System.DateTime.Parse(txtEFrom.Text);
			System.DateTime endDate		= System.DateTime.Parse(txtETo.Text);

			string expenseTitle			= "";

			//--------------------------------------------------------------------------------
			// title we submit should have been shown to the user that its is changeable
			if (txtExpenseTitle.Text	!= "")						
			{
				// The range is appended to every title, so the same title text still gives a
				// distinct sheet per range.
				expenseTitle			= Server.HtmlDecode(txtExpenseTitle.Text) + " from " + txtEFrom.Text + " to " + txtETo.Text;
			}
			//--------------------------------------------------------------------------------
			else
			{
				expenseTitle			= PreferenceSetting.ITEEXP + " sheet for " + Server.HtmlDecode(UserName_FirstLast) + " from " + txtEFrom.Text + " to " + txtETo.Text;
			}
			
				// Submit expense
			Submit.SubmitInfo(employeeID, startDate, endDate, expenseTitle, CONSTANTS.SHEET_TYPE_TEMPACTEXP);
			
		}


		/// <summary>
		///		Refreshes the main frame and the calendar frame to a valid state.  
		/// </summary>
		private void FreshFrames()
		{
			// The script reloads both list frames in the parent frameset with the chosen ranges
			// and submit=Y.
			Response.Write("<script > ");
			Response.Write(" if (parent.timeAndExpenseFrame.timesheetFrame!=null) parent.timeAndExpenseFrame.timesheetFrame.location= 'timerlist.aspx?submit=Y&from=");
			// Dates are URL-encoded because short date strings may hold slashes or other
			// separators.
			Response.Write(Server.UrlEncode(txtTFrom.Text)); 
			Response.Write("&to=");
			Response.Write(Server.UrlEncode(txtTTo.Text) + "' ; ");
						
			// The null test checks timesheetFrame, not expensesheetFrame, so the expense frame
			// reload depends on the timesheet frame existing.
			Response.Write("  if (parent.timeAndExpenseFrame.timesheetFrame!=null) parent.timeAndExpenseFrame.expensesheetFrame.location = 'expenseList.aspx?submit=Y&from=");
			Response.Write(Server.UrlEncode(txtEFrom.Text));
			Response.Write("&to=");
			Response.Write(Server.UrlEncode(txtETo.Text));
			Response.Write("' ;");
			Response.Write("</script> ");
			
		}


		/// <summary>
		///		Send button click.
		///		
		///		Have to run the following
		///		- Validate (must be valid).
		///		- Update date information.
		///		- Submit the time and/or expense if applicable.
		///		- Refresh the frames for the timetable and calendar.
		/// </summary>
		/// <param name="sender">Send button</param>
		/// <param name="e"></param>
		private void cmdSend_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			try
			{
				// Validation skips unchecked sections, yet both ranges are parsed below, so an
				// invalid unchecked range throws into the catch.
				int error = ValidateAll();
				if (error != ERROR_NOERROR)
				{
					switch (error)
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

						case ERROR_GENERAL: // General Error message
						default:
							break;
					}
					return;
				}

				// Everythings Validated and Ok -> Prepare to Submit
				System.DateTime startDate, endDate;

				// Both ranges are stored even when their submit box is unchecked, so the next
				// visit opens on these dates.
				startDate	= System.DateTime.Parse(txtTFrom.Text);
				endDate		= System.DateTime.Parse(txtTTo.Text);

				PreferenceSetting.SetProperty("TSDFROM",	startDate);
				PreferenceSetting.SetProperty("TSDTO",		endDate);
				// The offset is relative to today; a From date three days ago gives -3, and a
				// range from the 1st to the 7th gives TSDDAYS 6.
				PreferenceSetting.SetProperty("TSDOFFSET",	(startDate - System.DateTime.Today).Days);
				PreferenceSetting.SetProperty("TSDDAYS",	(endDate - startDate).Days);

				startDate	= System.DateTime.Parse(txtEFrom.Text);
				endDate		= System.DateTime.Parse(txtETo.Text);

				PreferenceSetting.SetProperty("ESDFROM",	startDate);
				PreferenceSetting.SetProperty("ESDTO",		endDate);
				PreferenceSetting.SetProperty("ESDOFFSET",	(startDate - System.DateTime.Today).Days);
				PreferenceSetting.SetProperty("ESDDAYS",	(endDate - startDate).Days);

				// Update the preference Values
				Assignment.UpdateSubmitDate(EmployeeID, !ckbTAuto.Checked, PreferenceSetting.TSDFROM, PreferenceSetting.TSDDAYS, PreferenceSetting.TSDOFFSET, !ckbEAuto.Checked, PreferenceSetting.ESDFROM, PreferenceSetting.ESDDAYS, PreferenceSetting.ESDOFFSET);
			
				// Preferences are saved before submitting, so a failed submission still keeps the
				// new dates.
				if (ckbT.Checked)
					SubmitTimesheet();

				if (ckbE.Checked)	
					SubmitExpense();

			}
			catch (System.Exception ex) 
			{
				// An exception that wraps an inner exception goes to hidden_if_exceed, and then
				// the frames still refresh.
				if (ex.InnerException != null) 
				{
					this.hidden_if_exceed.Value = ex.Message;
				}
				else 
				{
					this.ErrorMsg.Value = ex.Message;
				}
			}
			finally
			{
				// Frames refresh only when no error was shown, so a failed send leaves the lists
				// as they were.
				if ("" == this.ErrorMsg.Value)
				{
					this.FreshFrames();
				}
			}
		}


		/// <summary>
		///		Submits the timesheet part onto the server.
		/// </summary>
		private void SubmitTimesheet()
		{
			try
			{
				TRACKIT_ID employeeID		= EmployeeID;

				System.DateTime startDate	= System.DateTime.Parse(txtTFrom.Text);
				System.DateTime endDate		= System.DateTime.Parse(txtTTo.Text);

				if (txtTimesheetTitle.Text	!= "")
				{
					
					Submit.SubmitInfo(employeeID, startDate, endDate, Server.HtmlDecode(txtTimesheetTitle.Text) + " from " + txtTFrom.Text + " to " + txtTTo.Text, CONSTANTS.SHEET_TYPE_TEMPTRANS);
				}
				else
				{
					Submit.SubmitInfo(employeeID, startDate, endDate, "Timesheet for " + Server.HtmlDecode(UserName_FirstLast) + " from " + txtTFrom.Text + " to " + txtTTo.Text, CONSTANTS.SHEET_TYPE_TEMPTRANS);
				}

			}
			catch (System.Exception ex)
			{
				throw ex;
			}
		}
	}
}
