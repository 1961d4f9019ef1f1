/*
 * Serves the mobile start page: a home form with timesheet and expense buttons, a menu form of
 * add, edit, delete and browse commands, a date form and an error form, all switched through
 * ActiveForm within one page. Page_Load builds an initial object on every request and hides the
 * home buttons the user's security object grants no read access for. Picking timesheet or expense
 * records a category through init.SetProgramState and opens the menu, whose Activate handler
 * labels it and hides commands according to modify and delete rights. Menu choices refine that
 * state and either redirect to an editor page or open the date form, whose choice redirects to
 * makelist.aspx with a from date.
 */
namespace Privotia.TrackIT.WASP
{
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.MobileControls;

	public class home : System.Web.UI.MobileControls.MobilePage
	{
	    protected System.Web.UI.MobileControls.Form frmHome;
	    protected System.Web.UI.MobileControls.Form frmMenu;
	    protected System.Web.UI.MobileControls.Form frmError;
	    protected System.Web.UI.MobileControls.TextView tvErrorMsg;
		protected System.Web.UI.MobileControls.Command cmdErrorOK;
		protected System.Web.UI.MobileControls.Form frmDate;
		protected System.Web.UI.MobileControls.Command cmdThisWeek;
		protected System.Web.UI.MobileControls.Calendar Calendar1;
		protected System.Web.UI.MobileControls.Command cmdBack;
		protected System.Web.UI.MobileControls.Command cmdTimeSheet;
		protected System.Web.UI.MobileControls.Command cmdExpense;
		protected System.Web.UI.MobileControls.Command cmdSubmit;
		protected System.Web.UI.MobileControls.Command cmdOption;
		protected System.Web.UI.MobileControls.Command cmdLogout;
		protected System.Web.UI.MobileControls.Command cmdAddNew;
		protected System.Web.UI.MobileControls.Command cmdEdit;
		protected System.Web.UI.MobileControls.Command cmdDelete;
		protected System.Web.UI.MobileControls.Command cmdBrowse;
		protected System.Web.UI.MobileControls.Command cmdHome;
		protected System.Web.UI.MobileControls.Label lblTimeOrExp;
		/// <summary>
		/// Rebuilt in each Page_Load, so every click handler, which runs after Load, reads
		/// preferences, security and program state through a fresh instance.
		/// </summary>
		protected initial init;

		private void Prepare()
		{
			
			// The caption comes from the ITEEXPS preference, passed through Server.HtmlDecode so
			// HTML entities in it show as characters; the same text labels the menu in expense
			// mode.
			cmdExpense.Text = Server.HtmlDecode(init.Prefs.ITEEXPS);

			// Without a security object neither category can be opened from the home form.
			if (this.init.m_oSecurity == null)
			{
				this.cmdExpense.Visible = false;
				this.cmdTimeSheet.Visible = false;
			}
			else
			{
				if (!this.init.m_oSecurity.HasReadAccess(WASPSecurityBits.ExpenseWriteItem))
				{
					this.cmdExpense.Visible = false;
				}
				// The timesheet button stays when either the own-time bit or the
				// other-people's-time bit grants read access; both must be missing to hide it.
				if (!this.init.m_oSecurity.HasReadAccess(WASPSecurityBits.OtherPeoplesTimeWriteLock) &&
					!this.init.m_oSecurity.HasReadAccess(WASPSecurityBits.MyTimesheetWriteLock))
				{
					this.cmdTimeSheet.Visible = false;
				}
			}
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			init = new initial(this);
			// Runs on postbacks too, so button visibility is worked out again on every request.
			Prepare();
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
			this.cmdTimeSheet.Click += new System.EventHandler(this.cmdTimeSheet_Click);
			this.cmdExpense.Click += new System.EventHandler(this.cmdExpense_Click);
			this.cmdSubmit.Click += new System.EventHandler(this.cmdSubmit_Click);
			this.cmdOption.Click += new System.EventHandler(this.cmdOption_Click);
			this.cmdLogout.Click += new System.EventHandler(this.cmdLogout_Click);
			this.cmdErrorOK.Click += new System.EventHandler(this.GoHome);
			this.cmdAddNew.Click += new System.EventHandler(this.cmdAddNew_Click);
			this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
			this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
			this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
			this.cmdHome.Click += new System.EventHandler(this.cmdHome_Click);
			this.frmMenu.Activate += new System.EventHandler(this.frmMenu_Activate);
			this.cmdThisWeek.Click += new System.EventHandler(this.cmdThisWeek_Click);
			this.Calendar1.SelectionChanged += new System.EventHandler(this.Calendar1_SelectionChanged);
			this.cmdBack.Click += new System.EventHandler(this.Command1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void frmHome_Activate(object sender, System.EventArgs e)
		{
			init.SetProgramState(Category.none);
		}

		private void cmdThisWeek_Click(object sender, System.EventArgs e)
		{
			// Steps back to the most recent Sunday, since DayOfWeek counts Sunday as 0: on a
			// Wednesday (3) it subtracts 3 days, and on a Sunday it keeps today. The date is
			// written in the current culture's short format, which makelist parses back with
			// DateTime.Parse.
			RedirectToMobilePage("makelist.aspx?from=" + DateTime.Today.AddDays(0-(int)DateTime.Today.DayOfWeek).ToShortDateString());
		}

		private void Calendar1_SelectionChanged(object sender, System.EventArgs e)
		{
			// The chosen day itself becomes the start of the listed week, whatever weekday it is.
			RedirectToMobilePage("makelist.aspx?from=" + Calendar1.SelectedDate.ToShortDateString());
		}

		private void GoHome(object sender, System.EventArgs e)
		{
			this.ActiveForm = this.frmHome;
		}

		private void Command1_Click(object sender, System.EventArgs e)
		{
			this.ActiveForm = this.frmMenu;
		}

		private void cmdTimeSheet_Click(object sender, System.EventArgs e)
		{
			// Category.time falls in the group frmMenu_Activate treats as timesheet, so the menu
			// that opens next is labelled and filtered for time entries.
			init.SetProgramState(Category.time);
			this.ActiveForm = this.frmMenu;
		}

		private void cmdExpense_Click(object sender, System.EventArgs e)
		{
			init.SetProgramState(Category.expense);
			this.ActiveForm = this.frmMenu;
		}

		private void cmdSubmit_Click(object sender, System.EventArgs e)
		{
			RedirectToMobilePage("submitWASP.aspx");
		}

		private void cmdOption_Click(object sender, System.EventArgs e)
		{
			RedirectToMobilePage("optionWASP.aspx");
		}

		private void cmdLogout_Click(object sender, System.EventArgs e)
		{
			RedirectToMobilePage("logoutWASP.aspx");
		}

		private void cmdAddNew_Click(object sender, System.EventArgs e)
		{
			// SetProgramStateAdd derives the add state from the category already chosen; any
			// result other than time_add sends the user to the expense editor.
			init.SetProgramStateAdd();

			if (init.GetAction() == Category.time_add)
				RedirectToMobilePage("timerWASP.aspx");
			else
				RedirectToMobilePage("expenserWASP.aspx");

		}

		private void cmdEdit_Click(object sender, System.EventArgs e)
		{
			// The state has to be set before the date form is used, because makelist.aspx branches
			// on GetAction to decide which list to build and what selecting an item does.
			init.SetProgramStateEdit();
			this.ActiveForm = this.frmDate;
		}

		private void cmdDelete_Click(object sender, System.EventArgs e)
		{
			init.SetProgramStateDelete();
			this.ActiveForm = this.frmDate;
		}

		private void cmdBrowse_Click(object sender, System.EventArgs e)
		{
			init.SetProgramStateBrowse();
			this.ActiveForm = this.frmDate;
		}

		private void cmdHome_Click(object sender, System.EventArgs e)
		{
			this.ActiveForm = this.frmHome;
		}

		private void frmMenu_Activate(object sender, System.EventArgs e)
		{
			// Set the options available based on current state and security perms
			this.cmdAddNew.Visible = true;
			this.cmdDelete.Visible = true;
			this.cmdEdit.Visible = true;

			// Visibility is reset above so only the checks for the current state decide what is
			// hidden; a state outside both groups, such as none, leaves all three commands shown
			// and the label unchanged.
			switch (init.GetAction())
			{
				case Category.time:
				case Category.time_add:
				case Category.time_edit:
				case Category.time_delete:
				case Category.time_browse:
					lblTimeOrExp.Text = "Timesheet:";
					// Add and edit share the modify check; modify access on either time bit keeps
					// both, so a user with modify on MyTimesheetWriteLock alone still sees them.
					if (!this.init.m_oSecurity.HasModifyAccess(WASPSecurityBits.MyTimesheetWriteLock) &&
						!this.init.m_oSecurity.HasModifyAccess(WASPSecurityBits.OtherPeoplesTimeWriteLock))
					{
						this.cmdAddNew.Visible = false;
						this.cmdEdit.Visible = false;
					}
					if (!this.init.m_oSecurity.HasDeleteAccess(WASPSecurityBits.MyTimesheetWriteLock) &&
						!this.init.m_oSecurity.HasDeleteAccess(WASPSecurityBits.OtherPeoplesTimeWriteLock))
					{
						this.cmdDelete.Visible = false;
					}
					break;
				case Category.expense:
				case Category.expense_add:
				case Category.expense_edit:
				case Category.expense_delete:
				case Category.expense_browse:
					// Trim removes whitespace around the decoded preference so the colon follows
					// its text directly.
					lblTimeOrExp.Text = this.Server.HtmlDecode(init.Prefs.ITEEXPS).Trim() + ":";
					if (!this.init.m_oSecurity.HasModifyAccess(WASPSecurityBits.ExpenseWriteItem))
					{
						this.cmdAddNew.Visible = false;
						this.cmdEdit.Visible = false;
					}
					if (!this.init.m_oSecurity.HasDeleteAccess(WASPSecurityBits.ExpenseWriteItem))
					{
						this.cmdDelete.Visible = false;
					}
					break;
			}
		}


	}
}
