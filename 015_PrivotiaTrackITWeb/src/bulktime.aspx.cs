/*
 * Serves a weekly bulk time-entry grid for the signed-in employee, covering the seven days that
 * end on the date in txtDate. Page_Load runs on every request, before the button click events. It
 * reads the user's modify and delete rights, resolves the week, fills the project and task combos,
 * and rebuilds tbMain through BulkTime.ListBulkTime, so the click handlers always work on a
 * freshly built table. Refresh validates a new date and redraws the grid. Save checks that the
 * shown week still matches hidden_calendar, validates every hour cell, builds an update table and
 * maps the returned code to a message. The per-day arrays m_bEditable and m_dInput are shared with
 * BulkTime.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Privotia.Shared;
using Privotia.TrackIT.TrackITComponent;

namespace Privotia.TrackIT.Web
{
	/// <summary>
	/// Bulk time entry page.
	/// </summary>
	public class bulktime : WebEditionPage
	{
		/// <summary>
		/// Negative results of BulkTime.UpdateBulkTime that cmdSave_Click turns into error
		/// messages; any other value counts as success.
		/// </summary>
		private const int ERROR_BULKTIME_DELETE_DATE_NOSEND = -1;
		private const int ERROR_BULKTIME_DELETE_FLAGGED = -2;
		private const int ERROR_BULKTIME_UPDATE = -3;
		private const int ERROR_BULKTIME_UPDATE_CF = -4;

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
		protected System.Web.UI.WebControls.Panel PanelMain;
		protected System.Web.UI.WebControls.TextBox txtDate ;
		public System.Web.UI.WebControls.Table tbMain ;
		public System.Web.UI.WebControls.Table tbInputRow ;
		public System.Web.UI.WebControls.TableRow rowInput;
		public System.Web.UI.WebControls.TableCell cellProject;
		public System.Web.UI.WebControls.TableCell cellTask;
		public System.Web.UI.WebControls.TableCell cellDay0;
		public System.Web.UI.WebControls.TableCell cellDay1;
		public System.Web.UI.WebControls.TableCell cellDay2;
		public System.Web.UI.WebControls.TableCell cellDay3;
		public System.Web.UI.WebControls.TableCell cellDay4;
		public System.Web.UI.WebControls.TableCell cellDay5;
		public System.Web.UI.WebControls.TableCell cellDay6;
		public System.Web.UI.HtmlControls.HtmlInputHidden ErrorMsg;
		public System.Web.UI.HtmlControls.HtmlInputHidden hidden_calendar;
		protected System.Web.UI.HtmlControls.HtmlInputHidden DateControl;
		public	System.Web.UI.HtmlControls.HtmlInputHidden	TextboxName;
		public System.Web.UI.WebControls.DropDownList cboProject;
		public System.Web.UI.WebControls.DropDownList cboTask;
		protected System.Web.UI.WebControls.ImageButton cmdRefresh;
		protected System.Web.UI.WebControls.ImageButton cmdSave;
		protected System.Web.UI.HtmlControls.HtmlInputHidden txtCustomFields;
		protected System.Web.UI.WebControls.Label lblExplanation;
		public TaskProgress tblTaskProgress;

		private bool m_bModify;
		private bool m_bDelete;
		private bool m_bDisableAllTextboxes;
		public System.DateTime m_dtStart;
		private System.DateTime m_dtStop;
    
		/// <summary>
		/// One flag per day of the week, indexed 0 to 6. The array is passed to both ListBulkTime
		/// and PrepareUpdate.
		/// </summary>
		public 		bool[]	m_bEditable = new bool[]{true,true,true,true,true,true,true} ;
		/// <summary>
		/// Hours typed into the new-entry line, one slot per day, filled by IfInputLine. Only
		/// nonzero values are stored, so an untouched slot stays 0.
		/// </summary>
		public 		double[]	m_dInput = new double[]{0,0,0,0,0,0,0} ; 

		/// <summary>
		// check if any textbox has input and valid input
		// 
		/// </summary>
		/// <returns></returns>
		public bool 	IfInputLine()
		{
			// Becomes true when at least one editable day cell holds a nonzero number.
			bool	bInput = false;
        
			// An empty grid has no input line to read.
			if (tbMain.Rows.Count <= 0)  
				return false;
				
			for (int i = 0; i < 7; i++)
			{
				// Days that are not editable keep their slot in m_dInput at 0.
				if (m_bEditable[i])
				{
					double	dValue = 0;
					try
					{
						// Reads the second-to-last row of tbMain. Day i sits in cell i+2, which
						// matches TableOrder.day0 to day6 (2 to 8).
						if (tbMain.Rows[ tbMain.Rows.Count - 2 ].Cells[i+2]. Controls[0].GetType().Name == "TextBox")
						{
							// A parse failure here is swallowed by the empty catch, so a
							// non-numeric cell is treated as no input for that day only.
							dValue =  double.Parse (((TextBox) (tbMain.Rows[ tbMain.Rows.Count - 2 ].Cells[i+2]).Controls[0]).Text);
							if (dValue !=0)
							{
								m_dInput[ i ] = dValue ;
								bInput = true ;
							}
						}
					}
					catch (Exception)
					{
					}
				}
			}
			return bInput ;
		}
		/// <summary>
		/// Greys out the save image and disables the button on the client. cmdSave_Click repeats
		/// the same rights check on the server.
		/// </summary>
		private void DisableSaveButton()
		{
			//Disable Save Button image
			cmdSave.ImageUrl = "images/save_grey.gif";
			//Disable Save Button
			cmdSave.Attributes.Add("disabled", "disabled");
		}

		/// <summary>
		/// Both access checks ask SecurityPermissions about the same fixed TRACKIT_ID.
		/// </summary>
		private bool HasModifyAccess()
		{
			TRACKIT_ID TrackITID;
			TrackITID = (TRACKIT_ID)127;
			return SecurityPermissions.HasModifyAccess(TrackITID); 
		}

		public bool HasDeleteAccess()
		{
			TRACKIT_ID TrackITID;
			TrackITID = (TRACKIT_ID)127;
			return SecurityPermissions.HasDeleteAccess(TrackITID);
		}

		private void cmdRefresh_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			//	when view is changed, refresh tbMain
			try 
			{ 
				// This first parse throws on a malformed date, and the catch maps that to the
				// generic format message.
				System.DateTime.Parse(txtDate.Text) ;  
				// Both the chosen date and the week's first day, six days earlier, must pass
				// ValidateDateRange. A true result from either one raises the range error.
				if (CommonFunction.ValidateDateRange(System.DateTime.Parse(txtDate.Text))
                || CommonFunction.ValidateDateRange(System.DateTime.Parse(txtDate.Text).AddDays(-6))) { throw new Exception(" Please enter a date between January 1, 1900 and December 31, 2199."); }
				// hidden_calendar records the date the grid was built for; cmdSave_Click compares
				// txtDate against it.
				hidden_calendar.Value = txtDate.Text ;
			}
			catch (Exception ex)
			{
				// The catch tells the two failures apart by comparing message text, so this string
				// must stay identical to the one thrown above.
				if (ex.Message == " Please enter a date between January 1, 1900 and December 31, 2199.")
				{
					ErrorMsg.Value = ex.Message;
				}
				else
				{
					ErrorMsg.Value = "Please enter the date in a valid date format." ;
				}
				// Redirect with endResponse true ends the request. The message reaches the fresh
				// GET through the query string, where Page_Load copies it into ErrorMsg.
				this.Page.Response.Redirect("bulktime.aspx?ErrorMsg=" + Server.UrlEncode (ErrorMsg.Value) , true);
				return ;
			}


			// The grid is rebuilt for the new week. For example, a Sunday in txtDate gives the
			// previous Monday as the first day.
			PrepareDisplay() ;
			BulkTime.ListBulkTime(	tbMain, 
				System.DateTime.Parse(txtDate.Text).AddDays(-6), 
				EmployeeID,	m_bEditable , 
				cboProject, cboTask, 
				PreferenceSetting.ITEPRO, 
				PreferenceSetting.ITETAS, 
				new ImageClickEventHandler (DetailBulkTime_Click), 
				HasDeleteAccess(), 
				m_bDisableAllTextboxes	);				
		}
		/// True if parse succeeds
		/// <summary>
		/// Try to parse a double from all TextBox cells and prepare the data
		/// called before preparedata as data validation
		/// </summary>
		/// <returns></returns>
		public bool	ValidateAll()
		{
			// Any exception, whether a bad number or a negative value, makes the method return
			// false. TextboxName then still holds the client ID of the cell being checked when it
			// failed.
			try
			{
				foreach( System.Web.UI.WebControls.TableRow r in tbMain.Rows )
				{
					foreach ( System.Web.UI.WebControls.TableCell c in r.Cells)
					{
						if (c.Controls.Count !=0 )
						{
							if (c.Controls [0].GetType().Name == "TextBox")
							{
								// A blank cell is treated as zero before parsing.
								if( ((System.Web.UI.WebControls.TextBox)c.Controls[0]).Text.Trim() == "" )
									((TextBox)c.Controls[0]).Text = (0.0).ToString("F");
								// Set before the parse so a failure leaves the offending box's ID
								// behind. It is cleared only on success.
								TextboxName.Value = ((TextBox)c.Controls[0]).ClientID;
								if( double.Parse(((TextBox)c.Controls[0]).Text) < 0 )
									throw new Exception("Duration can not be negative.");
								((TextBox) c.Controls [0]).Text = double.Parse( ((TextBox)c.Controls[0]).Text).ToString("F");
							}
						}
					}
				}	
				// The input row is only checked for parseable text. It is not rewritten, and a
				// blank value here fails the parse.
				TableRow r1 = tbInputRow.Rows[0];
				foreach ( System.Web.UI.WebControls.TableCell c in r1.Cells)
				{
					if (c.Controls.Count !=0 )
					{
						if (c.Controls [0].GetType().Name == "TextBox")
						{
							double.Parse(((TextBox)c.Controls[0]).Text);
						}
					}
				}
			}
			catch (Exception)
			{
				return false ;
			}
			TextboxName.Value = "";
			return true ;
		}

		/// <summary>
		/// Refills both combos on postback and restores the selections the browser posted. The
		/// project must be selected before the tasks are filled, because task filling reads
		/// cboProject.
		/// </summary>
		private void	DoDropdowlists() 
		{					
			WebEditionUI.FillProjectAssignmentIntoCombo(cboProject, 
				EmployeeID,	m_dtStart, m_dtStop, true);
						
			if (Request.Form["cboProject"] != null)
			{
				string strProjectIndex =  Request.Form["cboProject"]; 
				
				// If the posted value is no longer in the list, the first item stays selected.
				cboProject.SelectedIndex = 0;
				
				foreach ( ListItem item in cboProject.Items)
				{
					if ( item.Value == strProjectIndex)
					{
						cboProject.SelectedIndex = cboProject.Items.IndexOf(item) ;
						break ;
					}
				}
				WebEditionUI.FillTaskAssignmentIntoCombo(cboTask, cboProject, EmployeeID,
					m_dtStart, m_dtStop , true);
			}
			else
				WebEditionUI.FillTaskAssignmentIntoCombo(cboTask, cboProject, EmployeeID,
					m_dtStart, m_dtStop , true);

			// select the task dropdown
			if (Request.Form["cboTask"] != null)
			{
				string strTaskIndex =  Request.Form["cboTask"]; 
				// The same fallback applies to the task list: index 0 when the posted task is
				// missing.
				cboTask.SelectedIndex = 0;
				foreach ( ListItem item in cboTask.Items)
				{
					if ( item.Value == strTaskIndex)
					{
						cboTask.SelectedIndex = cboTask.Items.IndexOf(item) ;
						break ;
					}
				}
			}
		}

		protected override void OnInit(EventArgs e)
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
			this.cmdRefresh.Click += new System.Web.UI.ImageClickEventHandler(this.cmdRefresh_Click);
			this.cmdSave.Click += new System.Web.UI.ImageClickEventHandler(this.cmdSave_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		/// <summary>
		/// Column positions of a grid row: the names, seven day cells, delete, total, and hidden
		/// project and task IDs.
		/// </summary>
		public struct TableOrder{
			public const int	PRONAME = 0;
			public const int	TASNAME = 1;
			public const int	day0    = 2;
			public const int	day1    = 3;
			public const int	day2    = 4;
			public const int	day3    = 5;
			public const int	day4    = 6;
			public const int	day5    = 7;
			public const int	day6    = 8;
			public const int	Delete  = 9;
			public const int	Total   = 10;
			public const int	ProID   = 11;
			public const int	TasID   = 12;
		}

		private void PrepareDisplay()
		{
			bulktimegif.ImageUrl = "images/bulktime_on.gif";
			cboProject.Width = new System.Web.UI.WebControls.Unit("182px") ;
			cboTask.Width = new System.Web.UI.WebControls.Unit("182px") ;
			// The project and task terms come from user preferences and are HTML-encoded before
			// being placed in the markup.
			lblExplanation.Text =  	": When you edit time entries in the Bulk Time view, note that: <ul>" +
				"<li> Actual Start and Stop times could be changed. </li>" +
				"<li> Time entries using the same  " + Server.HtmlEncode(PreferenceSetting.ITEPRO) + "/" + Server.HtmlEncode(PreferenceSetting.ITETAS) +
				" combinations for one day will be combined and  the time summarized.  Descriptions and Custom Fields will " +
				"take the values of one of the multiple entries.</li></ul>To preserve the existing detail, enter time through the <A href='timerframe.aspx'>Timer view</A>";

			// A user with neither modify nor delete rights sees a disabled save button.
			if( (!m_bModify) && (!m_bDelete))
			{
				DisableSaveButton(); 
			}
			
		}

		private void cmdSave_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			if( (!m_bModify) && (!m_bDelete))
			{
				return;
			}

			// check if hidden_calendar matches to current date
			try 
			{ 
				// A changed date that was not refreshed would save hours against the wrong week.
				// In that case the grid is rebuilt for the previous week, stored in
				// hidden_calendar, and the save is abandoned.
				if (System.DateTime.Parse(txtDate.Text).Date != System.DateTime.Parse(hidden_calendar.Value).Date )
				{
					ErrorMsg.Value = "Please click the Refresh button first to accept the date change.";
					PrepareDisplay() ;
					BulkTime.ListBulkTime(	tbMain, 
						System.DateTime.Parse(hidden_calendar.Value).AddDays(-6), 
						EmployeeID,	m_bEditable , 
						cboProject, cboTask, 
						PreferenceSetting.ITEPRO, 
						PreferenceSetting.ITETAS, 
						new ImageClickEventHandler (DetailBulkTime_Click), 
						HasDeleteAccess(), 
						m_bDisableAllTextboxes	);				
					return  ;
				}
				else
					System.DateTime.Parse(txtDate.Text) ;  
			}
			catch 
			{
				ErrorMsg.Value = "Please enter the date in a valid date format." ;

				return ;
			}
			DataTable	dtPrepared ;
			
			try
			{					
				
				// validate data: date, all text is number
				
				if( !(ValidateAll()) )
				{
					// The sample value is formatted with the current culture, so the decimal
					// separator matches what the user must type.
					throw new Exception("Please enter time in a numeric format.  Example:  " + (1.5).ToString("F1") ) ;
					
				}
				// m_dInput is passed by reference before IfInputLine fills it. Arguments are
				// evaluated left to right, but PrepareUpdate runs only after all of them, so it
				// sees the filled array. An empty combo sends ID 0.
				dtPrepared = BulkTime.PrepareUpdate ( System.DateTime.Parse(hidden_calendar.Value).AddDays(-6), 
					tbMain, m_bEditable, m_dInput, IfInputLine(), 
					(cboProject.Items.Count == 0 ? (TRACKIT_ID)0 : TRACKIT_ID.Parse(cboProject.SelectedItem.Value)),
					(cboTask.Items.Count == 0 ? (TRACKIT_ID)0 : TRACKIT_ID.Parse(cboTask.SelectedItem.Value)), EmployeeID);

				// call UpdateBulkTime 
				int iReturn = BulkTime.UpdateBulkTime( EmployeeID, dtPrepared, System.DateTime.Parse(txtDate.Text).AddDays(-6), PreferenceSetting.DAYSTART, UserName_LastFirst );
				
				// known return integer +ve: number of total entries, -ve ERROR_CODE
				switch(iReturn)
				{
					case ERROR_BULKTIME_DELETE_DATE_NOSEND:{
						throw new Exception("Error occurred when delete not-sent time enties.");
						}
					case ERROR_BULKTIME_DELETE_FLAGGED:{
						throw new Exception("Error occurred when delete flagged time enties.");
						}
					case ERROR_BULKTIME_UPDATE:{
						throw new Exception("Time cannot be more than 23.98 hours per day.");
						}
					case ERROR_BULKTIME_UPDATE_CF:{
						throw new Exception("Error occurred when saving custom fields.");
						}
					default :{
						// save success, refresh the pages.

						// clean up the session
						// also when save, instead of refreshing tbMain, do onload if no onsubmit
						if(Session["BulkTimeTable"] != null) { Session.Remove ("BulkTimeTable"); }
						
						// refresh dropdownlist
						WebEditionUI.FillProjectAssignmentIntoCombo(cboProject, 
							EmployeeID,	m_dtStart, m_dtStop, true);

						WebEditionUI.FillTaskAssignmentIntoCombo(cboTask, cboProject , EmployeeID,
							m_dtStart, m_dtStop , true);
						
						// The grid is redrawn from the stored entries, so the combined and summed
						// rows become visible.
						BulkTime.ListBulkTime(	tbMain, 
							System.DateTime.Parse(txtDate.Text).AddDays(-6), 
							EmployeeID,	m_bEditable , 
							cboProject, cboTask, 
							PreferenceSetting.ITEPRO, 
							PreferenceSetting.ITETAS, 
							new ImageClickEventHandler (DetailBulkTime_Click), 
							HasDeleteAccess(),
							m_bDisableAllTextboxes );
						break; }
				} 
			}
			catch( Exception ex)
			{
				ErrorMsg.Value = ex.Message;
			}
		}

		#region Check Date and Textbox Validity 
		/// <summary>
		/// Sets m_dtStop to the date in txtDate and m_dtStart to six days earlier. The combo
		/// fillers use these bounds.
		/// </summary>
		private bool	CheckDate()
		{
			// check date,  = a specific day within the week
			try
			{
				m_dtStop = System.DateTime.Parse(txtDate.Text) ;
				m_dtStart = m_dtStop.AddDays(-6);
				return true;
			}
			catch
			{
				return false ;
			}
		}
		#endregion

		protected void Page_Load(object sender, System.EventArgs e)
		{
			try{
				m_bDelete = HasDeleteAccess();
				m_bModify = HasModifyAccess();
				// A user with delete rights but no modify rights gets read-only hour cells.
				m_bDisableAllTextboxes = !m_bModify && m_bDelete;

			if (!IsPostBack)	//only when first come here, prepare display, check Date
			{
				// This picks up errors passed along by cmdRefresh_Click's redirect.
				if (Request.QueryString["ErrorMsg"] != null  && Request.QueryString["ErrorMsg"] != "")
					ErrorMsg.Value = Request.QueryString["ErrorMsg"] ;
					
				PrepareDisplay() ;
				txtDate.Text = System.DateTime.Today.ToShortDateString() ;

				hidden_calendar.Value = txtDate.Text ;
				
				// Today's short date string normally parses, but CheckDate must still run so that
				// m_dtStart and m_dtStop are set.
				if (! CheckDate()) 
				{
					ErrorMsg.Value = "Please enter the date in a valid date format." ;
					return  ;
				}
				
				// create the dropdown list and the table
				WebEditionUI.FillProjectAssignmentIntoCombo(cboProject, 
					EmployeeID,	m_dtStart, m_dtStop, true);
					
				WebEditionUI.FillTaskAssignmentIntoCombo(cboTask, cboProject, EmployeeID,
					m_dtStart, m_dtStop , true);
					
				BulkTime.ListBulkTime(	tbMain, 
					System.DateTime.Parse(txtDate.Text).AddDays(-6), 
					EmployeeID,	m_bEditable , 
					cboProject, cboTask, 
					PreferenceSetting.ITEPRO, 
					PreferenceSetting.ITETAS  ,
					new ImageClickEventHandler (DetailBulkTime_Click), 
					HasDeleteAccess(),
					m_bDisableAllTextboxes	);
			}
			else
			{
				// On postback the table and combos have to be rebuilt before the click events run,
				// since those events read their controls.
				if (! CheckDate()) 
				{
					ErrorMsg.Value = "Please enter the date in a valid date format." ;
					return  ;
				}
				try
				{
					// preload the combobox
					DoDropdowlists();
				
					// get the value of the textbox
					// put inside a try/catch in case one of the default value ""
					BulkTime.ListBulkTime(	tbMain,
						System.DateTime.Parse(txtDate.Text).AddDays(-6),  
						EmployeeID,	m_bEditable , 
						cboProject, cboTask, 
						PreferenceSetting.ITEPRO, 
						PreferenceSetting.ITETAS,  
						new ImageClickEventHandler (DetailBulkTime_Click), 
						HasDeleteAccess(), 
						m_bDisableAllTextboxes	); 
				}
				catch (Exception ex)
				{
					ErrorMsg.Value = ex.Message ;
					return ;
				}
			}
			}
			catch {}
			// Runs even when loading failed, because the outer catch swallows exceptions.
			tblTaskProgress.SetTaskTerm(PreferenceSetting.ITETAS);
		}

		private void DetailBulkTime_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Each detail button carries its client script in a CFV attribute. The attribute is
			// removed before the script is sent.
			string cmdScript = ((ImageButton) sender).Attributes["CFV"] ;
			((ImageButton) sender).Attributes.Remove("CFV") ; 
			
			// The hidden field holding this row's custom-field values is found by replacing the
			// first seven characters of the button's client ID with "CFV_".
			string strText = ((HtmlInputHidden)this.FindControl("CFV_" + ((Control)sender).ClientID.Substring(7))).Value.Trim() ;
            
			// bulktimedetail loads its custom fields from Session["CFV"] when that value is
			// non-empty. Any earlier value is cleared so one row's data cannot reach another row.
			if (Session["CFV"] != null)	
				Session.Remove("CFV");
			if (strText != "")	
    			Session.Add("CFV",strText);
			
			if (cmdScript.Trim() != null )
			{
				this.Response.Write (" <script language='JavaScript'>");
				this.Response.Write (cmdScript) ;
				this.Response.Write (" </script>");
			}
		}
    }

}
