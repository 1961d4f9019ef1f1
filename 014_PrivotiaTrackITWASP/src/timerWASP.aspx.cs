/*
 * Runs a mobile wizard that adds, edits or shows one time entry. The entry being built is kept in
 * the session under EntryObject, so it survives postbacks as the user moves between forms. On
 * first load, an id in the query string opens an existing entry. The time_add action instead
 * starts a blank entry keyed by the empty Guid, and if building the entry throws, a read-only
 * summary is loaded from the database. In add mode each OK button steps forward through date,
 * project, task and duration to the index form; in edit mode each one returns straight to the
 * index. Most handlers return quietly when the session entry is missing, and Save writes through
 * Trans.SaveTempTrans and then redirects to the weekly list.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.MobileControls;
using Privotia.TrackIT.TrackITComponent;
using Privotia.Shared;


namespace Privotia.TrackIT.WASP
{
	/// <summary>
	/// Programmatical flow: PAGE_Load()==>frmDate==>MakeEntryObject()==>FillDate()==>frmPro
	///==>FillProject()==>frmTask==>FillTask==>frmDuration==>FillOthers()==>frmIndex
	///frmIndex==>when time add, cmdSave==>validate==>save
	///frmIndex==>when time edit, cmdSave==>validate==>save
	///frmIndex==>when time browse, goback
	/// </summary>
	public class timerWASP : MobilePage
	{
		//Duration converting helper function
		public static double DurationFromHHMMToDouble(string s)
		{
			// Left-pads to four characters so short input still reads as HHMM: "130" becomes
			// "0130", giving hour 1 and minute 30, which is 1.5.
			string aString = s.PadLeft(4, '0');
			int iMin = 0;
			int iHour = 0;

			try
			{
				// Only the first four characters are parsed, so "12345" reads as hour 12 and
				// minute 34; minutes are not range-checked, so "0090" yields 1.5.
				iMin = Int32.Parse(aString.Substring(2, 2));
				iHour = Int32.Parse(aString.Substring(0, 2));
			}
			catch
			{
				// Rethrows the parse error unchanged, so cmdDurationOK_Click catches it and shows
				// the HHMM format message.
				throw;
			}

			// Dividing by 60.0 keeps the fraction; integer division by 60 would drop the minutes.
			return (iHour + iMin / 60.0);
		}


		#region private enumarator
		/// <summary>
		/// order for the select command
		/// </summary>
		private enum ListOrder
		{
			date,
			project,
			task,
			charge_to_client,
			duration,
			description
		}
		#endregion

		#region Private Constant
		private const string DATE_HEAD = "Date:  ";
		private const string DESC_HEAD = "Description:  ";
		private const string DURATION_HEAD = "Duration:  ";
		/// <summary>
		/// Return codes of ValidateData: 0 for no error and 100 when the session entry is missing;
		/// 1, 2 and 4 mark the project, task and duration steps.
		/// </summary>
		private const int VALIDATIONERROR_NOERROR = 0;
		private const int VALIDATIONERROR_GENERAL = 100;
		#endregion

		#region UI part
		protected System.Web.UI.MobileControls.Command cmdToday;
		protected System.Web.UI.MobileControls.Calendar Calendar1;
		protected System.Web.UI.MobileControls.Command cmdBack;
		protected System.Web.UI.MobileControls.Form frmDate;
		protected System.Web.UI.MobileControls.Command cmdErrorOK;
		protected System.Web.UI.MobileControls.TextView tvErrorMsg;
		protected System.Web.UI.MobileControls.Form frmError;
		protected System.Web.UI.MobileControls.TextBox txtTmsDesc;
		protected System.Web.UI.MobileControls.Label Label5;
		protected System.Web.UI.MobileControls.TextBox txtDuration;
		protected System.Web.UI.MobileControls.Label Label6;
		protected System.Web.UI.MobileControls.Form frmDuration;
		protected System.Web.UI.MobileControls.Command cmdTaskCancel;
		protected System.Web.UI.MobileControls.Command cmdTaskOK;
		protected System.Web.UI.MobileControls.SelectionList lstTask;
		protected System.Web.UI.MobileControls.Form frmTask;
		protected System.Web.UI.MobileControls.Command cmdProCancel;
		protected System.Web.UI.MobileControls.Command cmdProOK;
		protected System.Web.UI.MobileControls.SelectionList lstPro;
		protected System.Web.UI.MobileControls.Form frmPro;
		protected System.Web.UI.MobileControls.Form frmIndex;
		protected System.Web.UI.MobileControls.SelectionList ckbCTC;
		protected System.Web.UI.MobileControls.Command cmdDurationOK;
		protected System.Web.UI.MobileControls.Command cmdDurationCancel;
		/// <summary>
		/// Created anew in Page_Load on every request; it supplies the employee id, the preferences
		/// such as the project and task terminology, the current action and the security object.
		/// </summary>
		public initial init;
		protected System.Web.UI.MobileControls.Command cmdSave;
		protected System.Web.UI.MobileControls.Command cmdIndexBack;
		protected System.Web.UI.MobileControls.Link lnkDate;
		protected System.Web.UI.MobileControls.Link lnkProject;
		protected System.Web.UI.MobileControls.Link lnkTask;
		protected System.Web.UI.MobileControls.Link lnkCTC;
		protected System.Web.UI.MobileControls.Link lnkDuration;
		protected System.Web.UI.MobileControls.Link lnkDescription;
		protected System.Web.UI.MobileControls.Label lblTask;
		protected System.Web.UI.MobileControls.Label lblProject;
		#endregion

		#region Page Load
		/// <summary>
		/// Fill the Date in frmIndex
		/// </summary>
		private void FillDate()
		{
			// Points the date link at the calendar form so tapping it reopens date selection;
			// browse mode later points it back to frmIndex.
			EntryObject search = GetEntryObject();
			if(search == null)
				return;

			lnkDate.Text = DATE_HEAD + search.EntryDate.ToShortDateString();
			lnkDate.NavigateUrl = "#frmDate";

		}
		/// <summary>
		/// Fill the Project in frmIndex
		/// </summary>
		private void FillProject()
		{
			EntryObject search = GetEntryObject();
			if(search == null)
				return;

			// The loop does not break, so the link keeps the last item whose value matches the
			// entry's project id, and it stays unchanged when nothing matches.
			for(int i=0; i<lstPro.Items.Count; i++)
			{
				if(lstPro.Items[i].Value == search.ProjectId.ToString())
				{
					// The project terminology preference is HTML-decoded and trimmed before being
					// used as the label.
					lnkProject.Text = Server.HtmlDecode(init.Prefs.ITEPRO).Trim() + ":\t" + lstPro.Items[i].Text;
				}
			}
			lnkProject.NavigateUrl = "#frmPro";
		}
		/// <summary>
		/// Fill the Task in frmIndex
		/// </summary>
		private void FillTask()
		{
			EntryObject search = GetEntryObject();
			if(search == null)
				return;

			// Same matching as FillProject, but against the task id, and the task terminology is
			// not trimmed.
			for(int i=0; i<lstTask.Items.Count; i++)
			{
				if(lstTask.Items[i].Value == search.TaskCateId.ToString())
				{
					lnkTask.Text = Server.HtmlDecode(init.Prefs.ITETAS) + ":" + lstTask.Items[i].Text;
				}
			}
			lnkTask.NavigateUrl = "#frmTask";
		}
		/// <summary>
		/// Fill the duration, ctc in frmIndex
		/// </summary>
		private void FillOthers()
		{
			EntryObject search = GetEntryObject();
			if(search == null)
				return;

			// All three links open frmDuration, because the billable flag, duration and
			// description are edited together on that form.
			lnkCTC.Text = "Billable:\t" + (search.ChargeToClient?"Yes":"No");
			lnkCTC.NavigateUrl = "#frmDuration";

			lnkDuration.Text = DURATION_HEAD + CommonFunction.FormatHHMM(search.DurationAmount);
			lnkDuration.NavigateUrl = "#frmDuration";

			lnkDescription.Text = DESC_HEAD + search.Description;
			lnkDescription.NavigateUrl = "#frmDuration";
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Page fields do not survive between requests, so init is rebuilt on postbacks as
			// well; only the session entry carries state across forms.
			init = new initial(this);
			if (!IsPostBack)
			{
				lblTask.Text = Server.HtmlDecode(init.Prefs.ITETAS + CONSTANT.SEPERATOR);
				lblProject.Text = Server.HtmlDecode(init.Prefs.ITEPRO + CONSTANT.SEPERATOR);

				// If the id is not a valid Guid or preparing the entry throws, the catch falls
				// back to the read-only view built by FillUnchangableTrans.
				if(Request.QueryString["id"] != null)
				{
					try
					{
						MakeEntryObject(Request.QueryString["id"]);
					}
					catch
					{
						FillUnchangableTrans(Request.QueryString["id"]);
					}
				}
				else if (init.GetAction() == Category.time_add)
				{
					// The empty Guid marks a new entry; MakeEntryObject compares against its
					// string form to choose PrepareNewEntry.
					Guid strInvalidGuid = Guid.Empty;
					MakeEntryObject(strInvalidGuid.ToString());
					// Add mode opens the date form first, the start of the wizard sequence.
					ActiveForm = frmDate;
				}
			}
		}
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
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			this.cmdIndexBack.Click += new System.EventHandler(this.GoHome);
			this.cmdToday.Click += new System.EventHandler(this.cmdToday_Click);
			this.Calendar1.SelectionChanged += new System.EventHandler(this.Calendar1_SelectionChanged);
			this.cmdBack.Click += new System.EventHandler(this.GoIndex);
			this.frmDate.Activate += new System.EventHandler(this.frmDate_Activate);
			this.cmdErrorOK.Click += new System.EventHandler(this.GoIndex);
			this.lstPro.SelectedIndexChanged += new System.EventHandler(this.lstPro_SelectedIndexChanged);
			this.cmdProOK.Click += new System.EventHandler(this.cmdProOK_Click);
			this.cmdProCancel.Click += new System.EventHandler(this.GoIndex);
			this.cmdTaskOK.Click += new System.EventHandler(this.cmdTaskOK_Click);
			this.cmdTaskCancel.Click += new System.EventHandler(this.GoIndex);
			this.cmdDurationOK.Click += new System.EventHandler(this.cmdDurationOK_Click);
			this.cmdDurationCancel.Click += new System.EventHandler(this.GoIndex);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region frmDate
		/// <summary>
		/// calculate the EntryDate to today and go next form. time_add-->frmPro, time_edit-->frmIndex
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdToday_Click(object sender, System.EventArgs e)
		{
			EntryObject search = GetEntryObject();
			if(search == null)
				return;
			
			// Also setting the calendar keeps it in step if the date form is shown again.
			Calendar1.SelectedDate = DateTime.Today;
			search.EntryDate = Calendar1.SelectedDate;
			FillDate();

			// Any other action, such as browse, leaves the active form unchanged.
			switch(init.GetAction())
			{
				case Category.time_add:
					ActiveForm = frmPro;
					break;
				case Category.time_edit:
					ActiveForm = frmIndex;
					break;
				default:
					break;
			}
		}
		/// <summary>
		/// calculate the EntryDate to selected day and go next form. time_add-->frmPro, time_edit-->frmIndex
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Calendar1_SelectionChanged(object sender, System.EventArgs e)
		{
			EntryObject search = GetEntryObject();
			if(search == null)
				return;
			
			search.EntryDate = Calendar1.SelectedDate;
			FillDate();

			switch(init.GetAction())
			{
				case Category.time_add:
					ActiveForm = frmPro;
					break;
				case Category.time_edit:
					ActiveForm = frmIndex;
					break;
				default:
					break;
			}
		}
		#endregion		
		#region common methods
		private EntryObject GetEntryObject()
		{
			// Returns null when nothing is stored under the key; the cast throws
			// InvalidCastException if the key holds another type.
			return ( (EntryObject) Session["EntryObject"]);
		}

		#endregion
		
		#region EXPENSE MODE:TIMER.ASPX frmTime frmPro frmIndex
		#region OtherFunctions
		/// <summary>
		/// time_edit load data, fill in the selected item
		/// </summary>
		private void PrepareEdittingData()
		{
			EntryObject search = GetEntryObject();
			if(search == null)
				return;

			Calendar1.SelectedDate = search.EntryDate;
			
			// Projects are loaded and the entry's project is selected before tasks are loaded,
			// because the task fill is given lstPro.
			WASP_UI.FillProjectAssignmentIntoCombo(lstPro, init.EmployeeID, init.Prefs.TDFROM, init.Prefs.TDTO);
							
			foreach(MobileListItem item in lstPro.Items)
				if( item.Value == search.ProjectId.ToString())
				{
					item.Selected = true;
					break;
				}

			WASP_UI.FillTaskAssignmentIntoCombo(lstTask, lstPro, init.EmployeeID, init.Prefs.TDFROM, init.Prefs.TDTO);

			foreach(MobileListItem item in lstTask.Items)
				if( item.Value == search.TaskCateId.ToString())
				{
					item.Selected = true;
					break;
				}

			//	CTC	
			ckbCTC.Items.Clear();
			ckbCTC.Items.Add("Billable");
			ckbCTC.Items[0].Selected = search.ChargeToClient;

			//	Duration
			txtDuration.Text = DurationToHHMM(search.DurationAmount);
				
			//	Description
			txtTmsDesc.Text = search.Description;

		}		
		/// <summary>
		/// convert a double to HHMM
		/// </summary>
		/// <param name="duration"></param>
		/// <returns></returns>
		private string DurationToHHMM(double duration)
		{
			// Splits the value into hours and minutes: 1.75 gives hour 1 and 0.75*60 = 45, so
			// "0145", which DurationFromHHMMToDouble reads back as 1.75.
			string retStr = "0000";
			double iHour = Math.Floor(duration);
			try
			{
				retStr = Convert.ToInt32(iHour).ToString("D2");
				retStr += Convert.ToInt32((duration - iHour) * 60.0).ToString("D2");
			}
			catch
			{
			}
			return retStr;
		}
		/// <summary>
		/// new transaction, fill in the form with default value
		/// </summary>
		private void PrepareNewEntry()
		{
			EntryObject search = GetEntryObject();
			if(search == null)
				return;

			Calendar1.SelectedDate = DateTime.Today;

			WASP_UI.FillProjectAssignmentIntoCombo(lstPro, init.EmployeeID, init.Prefs.TDFROM, init.Prefs.TDTO);
			// The first project is preselected so the task list can be filled for it; with no
			// projects, the error form is shown and the remaining defaults are skipped.
			if(lstPro.Items.Count >= 1)
			{
				lstPro.Items[0].Selected = true;
			}
			else
			{
				tvErrorMsg.Text = CONSTANT.MESSAGE_ERROR_TIME_NOPROJECT;
				ActiveForm = frmError;
				return;
			}
			
			WASP_UI.FillTaskAssignmentIntoCombo(lstTask, lstPro, init.EmployeeID, init.Prefs.TDFROM, init.Prefs.TDTO);
			if(lstTask.Items.Count >= 1)
			{
				lstTask.Items[0].Selected = true;
			}
			else
			{
				// The message placeholders are replaced with the user's task and project
				// terminology.
				tvErrorMsg.Text = CONSTANT.MESSAGE_ERROR_TIME_NOTASK.Replace("TASK_TERMINOLOGY", init.Prefs.ITETAS).Replace("PROJECT_TERMINOLOGY", init.Prefs.ITEPRO);
				ActiveForm = frmError;
				return;
			}
			
			//	CTC
			ckbCTC.Items.Clear();
			ckbCTC.Items.Add("Billable");
			// New entries default to billable, with a duration of "0" and an empty description.
			ckbCTC.Items[0].Selected = true;
			
			//	Duration
			txtDuration.Text = "0";
			
			//	Description
			txtTmsDesc.Text = "";
		}
		/// <summary>
		/// add/edit time_entry object, decide the mode of this form
		/// </summary>
		private void MakeEntryObject(string strID)
		{
			//the strID is a time transaction ID
			init.RemoveUnusedSessionVariables();
			// Unused session variables are cleared first, then a fresh entry replaces any earlier
			// one; new Guid(strID) throws on a malformed id, and Page_Load catches that.
			Session["EntryObject"] = new EntryObject(CONSTANT.ENTRYTYPE_NAME_TIME, new Guid(strID));

			// Any id other than the empty Guid's string form is treated as an existing entry.
			if(strID != Guid.Empty.ToString())//edit
				PrepareEdittingData();
			else// add
				PrepareNewEntry();
		
			// The Fill calls run after the Prepare step because FillProject and FillTask search
			// lists that the Prepare step populates.
			FillDate();
			FillProject();
			FillTask();
			FillOthers();
			// In browse mode every link points back to frmIndex and Save is hidden, so the index
			// becomes a read-only view whose back button reads OK.
			if(init.GetAction() == Category.time_browse)
			{
				lnkDate.NavigateUrl = "#frmIndex";
				lnkProject.NavigateUrl = "#frmIndex";
				lnkTask.NavigateUrl = "#frmIndex";
				lnkCTC.NavigateUrl = "#frmIndex";
				lnkDuration.NavigateUrl = "#frmIndex";
				lnkDescription.NavigateUrl = "#frmIndex";
				//button
				cmdSave.Visible = false;
				cmdIndexBack.Text = "OK";
			}
		}
		#endregion

		#region frmPro
		private void cmdProOK_Click(object sender, System.EventArgs e)
		{
			EntryObject search = GetEntryObject();
			if(search == null)
				return;

			// Selection is null when the user confirms without picking a project.
			if(lstPro.Selection == null)
			{
				tvErrorMsg.Text = CONSTANT.MESSAGE_ERROR_TIME_NOPROJECTSELECTED;
				ActiveForm = frmError;
				return;
			}

			search.ProjectName = lstPro.Selection.Text;

			search.ProjectId = TRACKIT_ID.Parse(lstPro.Selection.Value);
			FillProject();

			switch(init.GetAction())
			{
				case Category.time_add:
					ActiveForm = frmTask;
					break;
				case Category.time_edit:
					ActiveForm = frmIndex;
					break;
				default:
					break;
			}
			
		}
		private void frmDate_Activate(object sender, System.EventArgs e)
		{
			// When adding, the calendar keeps the date already chosen or set by PrepareNewEntry;
			// in other modes it is reset to the stored entry date each time the form opens.
			if(init.GetAction() == Category.time_add)
				return;

			EntryObject search = GetEntryObject();
			if(search == null)
				return;

			Calendar1.SelectedDate = search.EntryDate;
		}

		#endregion

		#region frmTask
		private void cmdTaskOK_Click(object sender, System.EventArgs e)
		{
			EntryObject search = GetEntryObject();
			if(search == null)
				return;

			// With no task selected, the no-task message is reused with its terminology
			// placeholders filled in.
			if(lstTask.Selection == null)
			{
				tvErrorMsg.Text = CONSTANT.MESSAGE_ERROR_TIME_NOTASK.Replace("TASK_TERMINOLOGY", init.Prefs.ITETAS).Replace("PROJECT_TERMINOLOGY", init.Prefs.ITEPRO);
				ActiveForm = frmError;
				return;
			}

			search.TaskCategoryName = lstTask.Selection.Text;

			search.TaskCateId = TRACKIT_ID.Parse(lstTask.Selection.Value);
			FillTask();

			switch(init.GetAction())
			{
				case Category.time_add:
					ActiveForm = frmDuration;
					break;
				case Category.time_edit:
					ActiveForm = frmIndex;
					break;
				default:
					break;
			}
			
		}
		#endregion

		#region frmDuration
		private void cmdDurationOK_Click(object sender, System.EventArgs e)
		{
			EntryObject search = GetEntryObject();
			if(search == null)
				return;

			//Duration validate
			double dbDuration = 0;
			string timeDuration = txtDuration.Text.PadLeft(4,'0');
			try
			{
				// Only durations strictly between 0 and 24 hours pass; zero, 24 or more, and
				// unparsable text all raise and show the HHMM message, so the add default "0" must
				// be changed before continuing.
				dbDuration = timerWASP.DurationFromHHMMToDouble(txtDuration.Text);
				if (dbDuration > 0 && dbDuration < 24)
				{
					search.DurationAmount = dbDuration;
				}
				else
				{
					throw new Exception();
				}
			}
			catch
			{
				tvErrorMsg.Text = CONSTANT.MESSAGE_ERROR_TIME_VALIDATION_DURATIONFORMAT_WASP;
				ActiveForm = frmError;
				return;
			}
			
			//CTC
			search.ChargeToClient = ckbCTC.Items[0].Selected;

			//Description
			search.Description = txtTmsDesc.Text.Trim();

			FillOthers();
			ActiveForm = frmIndex;
		}
		#endregion
	
		#region frmIndex
		/// <summary>
		/// Validate the transaction
		/// </summary>
		private int ValidateData()
		{
			// Starts at the general code so a missing session entry returns 100; tvErrorMsg is set
			// only when an exception is caught, using the last step code reached.
			int iReturn = VALIDATIONERROR_GENERAL;
			try
			{
				EntryObject search = GetEntryObject();
				if(search == null)
					return iReturn;
				iReturn = VALIDATIONERROR_NOERROR;

				//Project validation
				iReturn = 1;

				//Task Validation
				iReturn = 2;

				//Duration validation
				iReturn = 4;

				iReturn = VALIDATIONERROR_NOERROR;
			}
			catch
			{
				switch(iReturn)
				{
					case VALIDATIONERROR_GENERAL:
						tvErrorMsg.Text = CONSTANT.MESSAGE_ERROR_TIME_VALIDATION_GENERAL;
						break;
					case 1:
						tvErrorMsg.Text = CONSTANT.MESSAGE_ERROR_TIME_VALIDATION_PROJECT;
						break;
					case 2:
						tvErrorMsg.Text = CONSTANT.MESSAGE_ERROR_TIME_VALIDATION_TASK;
						break;
					case VALIDATIONERROR_NOERROR:
						tvErrorMsg.Text = CONSTANT.MESSAGE_ERROR_TIME_VALIDATION_TASK;
						break;
					case 4:
						tvErrorMsg.Text = CONSTANT.MESSAGE_ERROR_TIME_VALIDATION_DURATIONFORMAT;
						break;
				}
			}

			return iReturn;
		}
		
		/// <summary>
		/// check and save new/edit transaction
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdSave_Click(object sender, System.EventArgs e)
		{
			// Saving requires a security object that grants modify access on either the
			// own-timesheet bit or the other-people's-time bit; otherwise the click does nothing.
			if (init.m_oSecurity == null ||
				(!init.m_oSecurity.HasModifyAccess(WASPSecurityBits.MyTimesheetWriteLock) &&
				!init.m_oSecurity.HasModifyAccess(WASPSecurityBits.OtherPeoplesTimeWriteLock)))
				return;

			// Test result: there is a possilbility that connection is time out during the following clause
			//if so, throw an exection, shout the user to relogon
			
			EntryObject search = GetEntryObject();
			if(search == null)
				return;

			// validate
			ValidateData();
			string setting = "";
			try
			{
				switch(init.GetAction())
				{
					case Category.time_add:
						// New entries are saved with the new-record id constant, blank start and
						// stop times, "0" rate type ids and the user's day-start preference; an
						// empty result string counts as failure.
						setting = Trans.SaveTempTrans(Privotia.TrackIT.CONSTANT.RECORD_NEW_GUID,
							search.ProjectId,
							search.TaskCateId,
							init.EmployeeID,
							search.EntryDate,
							"",					//start time
							"",					//stop time
							CommonFunction.ConvertDoubleToStringByPoint(search.DurationAmount),//duration
							"0",	//ratetypeid
							"0",//otratetypeid
							search.Description,
							init.Prefs.DAYSTART,
							search.ChargeToClient,
							null);			
						if(setting == "")
						{
							tvErrorMsg.Text = CONSTANT.MESSAGE_ERROR_TIME_ADDNEW_GENERAL;
							ActiveForm = frmError;
							return;
						}

						// Only the add path switches the program state to browse before
						// redirecting.
						init.SetProgramStateBrowse();
						// The list opens at the week containing the entry: subtracting DayOfWeek
						// steps back to Sunday, so a Wednesday moves back 3 days.
						RedirectToMobilePage("makelist.aspx?from=" + search.EntryDate.AddDays(0-(int)search.EntryDate.DayOfWeek).ToShortDateString());
						break;

					case Category.time_edit:
						// An edit saves under the entry's own id, with the same fixed arguments as
						// an add.
						setting = Trans.SaveTempTrans(search.ID,
							search.ProjectId,
							search.TaskCateId,
							init.EmployeeID,
							search.EntryDate,
							"",					//start time
							"",					//stop time
							CommonFunction.ConvertDoubleToStringByPoint(search.DurationAmount),//duration
							"0",	//ratetypeid
							"0",//otratetypeid
							search.Description,
							init.Prefs.DAYSTART,
							search.ChargeToClient,
							null);			
						if(setting == "")
						{
							tvErrorMsg.Text = CONSTANT.MESSAGE_ERROR_TIME_EDIT_GENERAL;
							ActiveForm = frmError;
							return;
						}
						RedirectToMobilePage("makelist.aspx?from=" + search.EntryDate.AddDays(0-(int)search.EntryDate.DayOfWeek).ToShortDateString());
					break;

					default:
					// Any other action, such as browse, goes to the home page without saving.
					RedirectToMobilePage("homeWASP.aspx");
					break;
					
				}
			}
			catch(Exception ex)
			{
				// Exceptions raised while saving show their message on the error form.
				tvErrorMsg.Text = ex.Message;
				ActiveForm = frmError;
			}

		}

		/// <summary>
		/// go back to main menu
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void GoHome(object sender, System.EventArgs e)
		{
			RedirectToMobilePage("homeWASP.aspx");
		}
		/// <summary>
		/// go back to the form before frmIndex
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void GoIndex(object sender, System.EventArgs e)
		{
			tvErrorMsg.Text = "";
			// Cancel in add mode, or OK on the error form during an add, leaves for the home page;
			// in other modes the user returns to frmIndex.
			if(init.GetAction() == Category.time_add || init.GetAction() == Category.expense_add)
			{
				RedirectToMobilePage("homeWASP.aspx");
				return;
			}
			ActiveForm = frmIndex;
		}
		#endregion
        #endregion
		
		#region Common methods
		/// <summary>
		/// if the prj is changed, update the tasklist
		/// </summary>
		private void lstPro_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			EntryObject search = GetEntryObject();
			if(search == null)
				return;

			// Reloads tasks for the newly chosen project; if none are assigned, the method returns
			// and the entry keeps its previous task id.
			WASP_UI.FillTaskAssignmentIntoCombo(lstTask, lstPro, init.EmployeeID, init.Prefs.TDFROM, init.Prefs.TDTO);
			if(lstTask.Items.Count <= 0)
				return;

			// Defaults to the first task; in edit mode, the entry's current task is kept instead
			// when the new project also offers it.
			lstTask.SelectedIndex = 0;
			if(init.GetAction() == Category.time_edit)
			{
				//only when user changed prj then try to set default value for this task
				foreach(MobileListItem item in lstTask.Items)
					if( item.Value == search.TaskCateId.ToString())
					{
						lstTask.Items[0].Selected = false;
						item.Selected = true;
						break;
					}
			}

			// The chosen task is written to the session entry at once, without waiting for
			// cmdTaskOK_Click.
			search.TaskCateId = TRACKIT_ID.Parse(lstTask.Selection.Value);
			search.TaskCategoryName = lstTask.Selection.Text;
			FillTask();
		}
		private void FillUnchangableTrans(string strId)
		{
			CNorleraXmlTextReader xmlReader = null;
			try
			{
				// The id is XML-escaped before being embedded in the request element, so
				// characters such as < or & do not change the element's structure.
				string strRequest = "<GetInfo:ID xmlns:GetInfo=\"http://www.privotia.com/schemas/getinfo.xsd\">" + System.Security.SecurityElement.Escape(strId) + "</GetInfo:ID>";
				// The XML response from the database method replaces strRequest and is then read
				// as a single element.
				strRequest = TWDatabase.ExecuteMethod("TransGetInfo", strRequest);

				xmlReader = CommonFunction.GetXmlReaderForElement(strRequest);

				// As in browse mode, every link points to frmIndex and Save is hidden, so the
				// entry is display only.
				lnkDate.NavigateUrl = "#frmIndex";
				lnkProject.NavigateUrl = "#frmIndex";
				lnkTask.NavigateUrl = "#frmIndex";
				lnkCTC.NavigateUrl = "#frmIndex";
				lnkDuration.NavigateUrl = "#frmIndex";
				lnkDescription.NavigateUrl = "#frmIndex";
				//button
				cmdSave.Visible = false;
				cmdIndexBack.Text = "OK";

				xmlReader.Read();
				lnkDate.Text = "date:" + xmlReader.GetAttDate("date").ToShortDateString();
				lnkProject.Text = init.Prefs.ITEPRO.Trim() + ":" + xmlReader.GetAttribute("proname");
				lnkTask.Text = init.Prefs.ITETAS + ":"  + xmlReader.GetAttribute("tasname");
				// The billable text shows No only when otrateid equals 1, and Yes otherwise.
				lnkCTC.Text = "Billable:" + (((long)xmlReader.GetAttID("otrateid") == 1)? "No" : "Yes");
				// The duration is shown as a decimal using the "F" format, e.g. 1.50, rather than
				// as HHMM.
				lnkDuration.Text = "Duration:" + xmlReader.GetAttDouble("total").ToString("F");
				lnkDescription.Text = "Description:" + xmlReader.GetAttribute("desc");
			}
			finally
			{
				// The reader is closed even when the request or parsing throws; the exception
				// still propagates out of Page_Load.
				if(xmlReader != null)
					xmlReader.Close();
			}

		}
		#endregion
	}
}
