/*
 * Shows a task's progress panel, with start and finish dates, budgeted hours against worked hours
 * and the user's estimate to complete. The panel is filled either from assignment statistics
 * through RenderInfo or from preformatted strings through ForBulkTimeView. Page_Load sets the
 * title from the term passed earlier to SetTaskTerm. On a first request inside the bulk time page
 * it swaps the caption labels for a refresh button. That button's handler reads the selected grid
 * cell from the hosting bulktime page, works out its project and task, and reads progress data
 * from an XML reader. It then hands the formatted values to the page's own panel through
 * ForBulkTimeView, and any failure on that path becomes text in the page's ErrorMsg field.
 */
namespace Privotia.TrackIT.Web
{

	using System;
	using System.Data;
	using System.Web.UI.WebControls;
	using Privotia.Shared;
	using Privotia.TrackIT.TrackITComponent;
	using System.Data.SqlClient;


	public abstract class TaskProgress : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label lblTitle;
		protected System.Web.UI.WebControls.Label lblStartDate;
		protected System.Web.UI.WebControls.Label lblFinishDate;
		protected System.Web.UI.WebControls.Label lblActToBudget;
		protected System.Web.UI.WebControls.Label lblTaskProgressETC;

		protected System.Web.UI.WebControls.Label lblStatsStartDate;
		protected System.Web.UI.WebControls.Label lblStatsFinishDate;
		protected System.Web.UI.WebControls.Label lblStatsActToBudget;
		protected System.Web.UI.WebControls.Label lblTaskProgressStatsETC;

		protected System.Web.UI.WebControls.Label lblNoEstimate;
		protected System.Web.UI.HtmlControls.HtmlTable tblTaskProgress;

		protected System.Web.UI.WebControls.ImageButton cmdTaskProgress;

		/// <summary>
		/// Term used in the title and no-estimate text. SetTaskTerm must be called before Load for
		/// Page_Load to use it; otherwise those labels keep their markup text.
		/// </summary>
		protected string m_sTaskTerm;
		
		public void SetTaskTerm(string sTerm)
		{
			m_sTaskTerm				= sTerm;
		}


		/// <summary>
		///		Page_Load
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (m_sTaskTerm!= null)
			{
				lblTitle.Text			= Server.HtmlEncode(m_sTaskTerm) + " Progress";
				// bulktime_aspx is the class name ASP.NET generates for bulktime.aspx, so this
				// checks whether the control sits in the bulk time grid, where stats appear only
				// after a refresh.
				if (Page.GetType().Name != "bulktime_aspx")
				{
					lblNoEstimate.Text	= "No estimate information available for this " + Server.HtmlEncode(m_sTaskTerm) + ".";
				}
				else
				{
					lblNoEstimate.Text	= "Select Refresh to show estimate information for the currently selected cell.";
				}
			}

			if(!IsPostBack)
			{
				// Only on the first request. On postbacks, the visibility set here or later by
				// ForBulkTimeView is carried by view state.
				if (Page.GetType().Name == "bulktime_aspx")
				{
					cmdTaskProgress.Visible		= true;
					lblStartDate.Visible		= false;
					lblFinishDate.Visible		= false;
					lblActToBudget.Visible		= false;
					lblTaskProgressETC.Visible	= false;
				}
				else
				{
					cmdTaskProgress.Visible		= false;
				}
			}

		}


		/// <summary>
		///		RenderInfo
		/// </summary>
		public void RenderInfo(TRACKIT_ID iUser, TRACKIT_ID iProject, TRACKIT_ID iTask, string sTaskTerminology) 
		{
			lblTitle.Text				= Server.HtmlEncode(sTaskTerminology) + " Progress";
			lblNoEstimate.Text			= "No estimate information available for this " + Server.HtmlEncode(sTaskTerminology) + ".";

			// A true result shows the no-estimate message with the captions hidden. Otherwise the
			// captions and the stats labels passed in are all made visible.
			if (Assignment.GetAssignmentStats(iUser, iProject, iTask, sTaskTerminology, lblStatsStartDate, lblStatsFinishDate, lblStatsActToBudget, lblTaskProgressStatsETC))
			{
				lblNoEstimate.Visible	= true;
				lblStartDate.Visible	= false;
				lblFinishDate.Visible	= false;
				lblActToBudget.Visible	= false;
				lblTaskProgressETC.Visible		= false;
			}
			else
			{
				lblNoEstimate.Visible	= false;

				lblStartDate.Visible	= true;
				lblFinishDate.Visible	= true;
				lblActToBudget.Visible	= true;
				lblTaskProgressETC.Visible		= true;

				lblStatsStartDate.Visible	= true;
				lblStatsFinishDate.Visible	= true;
				lblStatsActToBudget.Visible	= true;
				lblTaskProgressStatsETC.Visible		= true;
			}

		}
		
		public void ForBulkTimeView(bool bIfNoEstimate, string sStartDate,
			string sFinishDate, string sEstimate, string sUserEstimate, string sTaskTerminology)
		{
			lblTitle.Text				= Server.HtmlEncode(sTaskTerminology) + " Progress";
			lblNoEstimate.Text			= "No estimate information available for this " + Server.HtmlEncode(sTaskTerminology) + ".";

			// Every caption and value is hidden first, so only the branch below decides what
			// shows.
			cmdTaskProgress.Visible		= true;

			lblStartDate.Visible		= false;
			lblFinishDate.Visible		= false;
			lblActToBudget.Visible		= false;
			lblTaskProgressETC.Visible	= false;

			lblStatsStartDate.Visible	= false;
			lblStatsFinishDate.Visible	= false;
			lblStatsActToBudget.Visible	= false;
			lblTaskProgressStatsETC.Visible	= false;

			if (bIfNoEstimate)
			{				
				lblNoEstimate.Visible	= true;
				lblStartDate.Visible	= false;
				lblFinishDate.Visible	= false;
				lblActToBudget.Visible	= false;
				lblTaskProgressETC.Visible		= false;
			}
			else
			{
				lblNoEstimate.Visible	= false;

				lblStatsStartDate.Text		= sStartDate;
				lblStartDate.Visible		= true;
				lblStatsStartDate.Visible	= true;

				lblStatsFinishDate.Text		= sFinishDate;
				lblFinishDate.Visible		= true;
				lblStatsFinishDate.Visible	= true;

				// Assigned unencoded because the estimate string carries a <br> line break built
				// in cmdTaskProgress_Click.
				lblStatsActToBudget.Text	= sEstimate;
				lblActToBudget.Visible		= true;
				lblStatsActToBudget.Visible	= true;

				lblTaskProgressStatsETC.Text= sUserEstimate ;
				lblTaskProgressETC.Visible	= true;
				lblTaskProgressStatsETC.Visible	= true;
			}

		}

		/// <summary>
		/// OnInit - Required by the ASP.NET Web Form Designer.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);									
		}


		/// <summary>
		///	Initializes component - Required by the ASP.NET Web Form Designer.
		/// </summary>
		private void InitializeComponent()
		{    
			this.cmdTaskProgress.Click			+= new System.Web.UI.ImageClickEventHandler(this.cmdTaskProgress_Click);
			this.Load							+= new System.EventHandler(this.Page_Load);
		}


		/// <summary>
		///		cmdTaskProgress_Click
		/// </summary>
		private void cmdTaskProgress_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// TextboxName holds the id of the selected grid cell. A blank value means nothing is
			// selected, so the panel is left untouched.
			string sCellInfo			= ((bulktime)Page).TextboxName.Value;
			if (sCellInfo.Trim()		== "")
			{
				return;
			}

			string sRow					= "";
			string sDay					= "";
			int iRow					= -1;

			bool bIfCanInsert			= ((bulktime)Page).IfInputLine();

			// Cell ids are split on underscores. txtDayInput_a_3 is the input line and gives row
			// -1 and day 3, while an id like x_4_2 gives row 4 and day 2. A missing part or a
			// non-numeric part throws and lands in the outer catch.
			try
			{
				//If the cell info is starting with "txtDayInput", it's an input line, just parse from a different index.
				if (sCellInfo.Split('_')[0] == "txtDayInput")
				{
					sRow				= "-1";
					sDay				= sCellInfo.Split('_')[2];
				}
				else
				{
					sRow				= sCellInfo.Split('_')[1];
					sDay				= sCellInfo.Split('_')[2];		
				}


				iRow= System.Int32.Parse(sRow);
				int iDay= System.Int32.Parse(sDay);
				// Time entries are validated before PrepareUpdate reads the grid. The example
				// number is formatted with the current culture, so its decimal separator matches
				// what the user should type.
				if (!((bulktime)Page).ValidateAll())
				{
					throw new System.Exception("Please enter time in a numeric format.  Example:  " + (1.5).ToString("F1"));
				}
				((bulktime)Page).TextboxName.Value	= sCellInfo;

				TRACKIT_ID selectedProjectKey		= TRACKIT_ID.Invalid;
				TRACKIT_ID selectedTaskKey			= TRACKIT_ID.Invalid;
				
				try
				{
					// Missing or unparsable selections leave both keys at TRACKIT_ID.Invalid.
					selectedProjectKey				= TRACKIT_ID.Parse(((bulktime)Page).cboProject.SelectedItem.Value);
					selectedTaskKey					= TRACKIT_ID.Parse(((bulktime)Page).cboTask.SelectedItem.Value);
				}
				catch  
				{
				}
				
				// PrepareUpdate receives the date six days before the calendar's reference date;
				// for example, a reference of the 14th gives the 8th.
				DateTime dtRefDate					= DateTime.Parse(((bulktime)Page).hidden_calendar.Value);
				
				DataTable dt						= BulkTime.PrepareUpdate(dtRefDate.AddDays ( - 6),((bulktime)Page).tbMain, ((bulktime)Page).m_bEditable,((bulktime)Page).m_dInput,
					bIfCanInsert, selectedProjectKey, selectedTaskKey, ((bulktime)Page).EmployeeID);

				TRACKIT_ID iProject						= TRACKIT_ID.Invalid;
				TRACKIT_ID iTask						= TRACKIT_ID.Invalid;
				DataRow dr							= null;

				//If the row is an input line and no row is clicked first, the selected project and task.
				if (bIfCanInsert && iRow == -1)
				{
					// For the input line with insertion allowed, the row is taken to be the last
					// row of the prepared table.
					iRow							= dt.Rows.Count - 1;
				}

				if (iRow >= 0)
				{
					dr							= dt.Rows[iRow];
				}

				//If the row is an input line and task clicked first, the selected project and task.
				if (iRow == -1 && !bIfCanInsert)
				{
					// Project and task come straight from the drop-downs here, and stay Invalid if
					// either selection is missing or unparsable.
					try
					{
						iProject					= TRACKIT_ID.Parse(((bulktime)Page).cboProject.SelectedItem.Value);
						iTask						= TRACKIT_ID.Parse(((bulktime)Page).cboTask.SelectedItem.Value);				
					}
					catch 
					{ 
					}
				}
				else
				{
					// In every other case, project and task come from the grid row's PROJECT and
					// TASK columns.
					iProject					= (TRACKIT_ID)dr["PROJECT"];
					iTask						= (TRACKIT_ID)dr["TASK"];
				}

				CNorleraXmlTextReader dreader			= null;
				double dAvgHour						= 0;
				string sDateStart					= "";
				string sDateFinish					= "";
				string sUserEstimate				= "";
				string sEstimate					= "";

				//Set default value.
				double dHour						= 0;
				double dETC							= 0;
				double dActHour						= 0;

				bool bIfNoEstimate					= true;

				// Besides the reader, this returns through dAvgHour an hour figure that is added
				// to the actual hours below.
				dreader								= BulkTime.GetTaskProgressInfo(dr,((bulktime)Page).EmployeeID, iProject, iTask, ref dAvgHour);

				// A null reader leaves the panel as it was.
				if (dreader == null)
				{
					return;
				}

				// An empty reader, or one positioned on an end element, keeps bIfNoEstimate true,
				// so the panel shows the no-estimate message.
				if(!dreader.EOF && dreader.NodeType != System.Xml.XmlNodeType.EndElement)
				{
					bIfNoEstimate				= false;

					dtRefDate						= dreader.GetAttDate("START");
					sDateStart					= dtRefDate.ToShortDateString();

					dtRefDate						= dreader.GetAttDate("FINISH");
					sDateFinish					= dtRefDate.ToShortDateString();

					dETC						= dreader.GetAttDouble("ETC");
					dHour						= dreader.GetAttDouble("HOURS");
					dActHour					= dreader.GetAttDouble("ACTHOURS") + dAvgHour;


					// Budget minus actual. For example, HOURS 10 and ACTHOURS plus dAvgHour of 3.5
					// give 10.00h - 3.50h =<br>6.50h. With a zero budget the result is the negated
					// actual hours.
					sEstimate					= (dHour != 0) ? dHour.ToString("F") + "h - " + dActHour.ToString("F") + "h =<br>" + (dHour - dActHour).ToString("F") + "h" : dHour.ToString("F") + "h - " + dActHour.ToString("F") + "h =<br>" + ( -dActHour).ToString("F") + "h";

					// An ETC equal to CONSTANTS.ETC_NONE_ENTERED is shown as N/A.
					sUserEstimate				= (dETC == CONSTANTS.ETC_NONE_ENTERED) ? "N/A" : dETC.ToString("F") + "h";

					if (dreader != null)
						dreader.Close();
				}
			
				((bulktime)Page).tblTaskProgress.ForBulkTimeView(bIfNoEstimate, sDateStart, sDateFinish, sEstimate,  sUserEstimate, ((bulktime)Page).PreferenceSetting.ITETAS);

			}
			catch (System.Exception ex)
			{
				((bulktime)Page).ErrorMsg.Value	= ex.Message;
				// Validation, parse and data errors from this handler are reported through the
				// page's ErrorMsg field instead of being rethrown.
				return;
			}
		}

	}

}
