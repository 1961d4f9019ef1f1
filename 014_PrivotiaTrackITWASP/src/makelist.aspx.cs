/*
 * Lists one week of the user's time or expense entries starting at the date in the 'from' query
 * value, and lets the user open or delete one of them. frmMakeList_Activate picks the builder from
 * init.GetAction: add, edit and delete states read an XML reader from WASP_UI, browse states read
 * a DataTable, and each list item carries the entry's id as its value. Selecting an item redirects
 * to the matching editor page with that id or, in a delete state, stores the id in session and
 * shows frmConfirm. Confirming re-checks delete rights, deletes that one entry and returns to the
 * list, which reactivation rebuilds.
 */
namespace Privotia.TrackIT.WASP
{
	using System;
	using System.Xml;
	using System.Data;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.MobileControls;
	using Privotia.TrackIT.TrackITComponent;
	using Privotia.Shared;

	public class makelist : System.Web.UI.MobileControls.MobilePage
	{
		protected System.Web.UI.MobileControls.List lstList;
		protected System.Web.UI.MobileControls.Command cmd_TO_Back;
		protected System.Web.UI.MobileControls.Form frmMakeList;
		protected System.Web.UI.MobileControls.Label Label1;
		protected System.Web.UI.MobileControls.Command cmdY;
		protected System.Web.UI.MobileControls.Command cmdN;
		protected System.Web.UI.MobileControls.Form frmConfirm;
		protected System.Web.UI.MobileControls.Command cmdErrorOK;
		protected System.Web.UI.MobileControls.TextView tvErrorMsg;
		protected System.Web.UI.MobileControls.Form frmError;
		protected System.Web.UI.MobileControls.Label lblEmpty;

		protected initial init;
		/// <summary>
		/// Session key under which lstList_ItemCommand leaves the id chosen for deletion for
		/// cmdY_Click, which runs on a later postback.
		/// </summary>
		private const string DELETEID = "deleteid";

		private void Page_Load(object sender, System.EventArgs e)
		{
			init = new initial(this);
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
			this.lstList.ItemCommand += new System.Web.UI.MobileControls.ListCommandEventHandler(this.lstList_ItemCommand);
			this.cmd_TO_Back.Click += new System.EventHandler(this.GoHome);
			this.frmMakeList.Activate += new System.EventHandler(this.frmMakeList_Activate);
			this.cmdY.Click += new System.EventHandler(this.cmdY_Click);
			this.cmdN.Click += new System.EventHandler(this.cmd_TO_Back_Click);
			this.cmdErrorOK.Click += new System.EventHandler(this.cmd_TO_Back_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void frmMakeList_Activate(object sender, System.EventArgs e)
		{
			// Without a 'from' value no builder runs and the list and lblEmpty keep their current
			// contents; the add states share the change lists with edit and delete.
			switch (init.GetAction())
			{
				case Category.time_add:
				case Category.time_edit:
				case Category.time_delete:
					if (Request.QueryString["from"] != null)
						DisplayTransForChange(Request.QueryString["from"]);
					break;
				case Category.time_browse:
					if (Request.QueryString["from"] != null)
						DisplayTransForBrowse(Request.QueryString["from"]);
					break;

				case Category.expense_add:
				case Category.expense_edit:
				case Category.expense_delete:
					if (Request.QueryString["from"] != null)
						DisplayExpenseForChange(Request.QueryString["from"]);
					break;
				case Category.expense_browse:
					if (Request.QueryString["from"] != null)
						DisplayExpenseForBrowse(Request.QueryString["from"]);
					break;
			}

		}

		private void DisplayExpenseForBrowse(string strStartDate)
		{
			DateTime dtStart;
			DataTable dt = null;

			// Any failure here, such as an unparsable 'from' value or a failing query, is
			// swallowed by the catch below, leaving lblEmpty untouched.
			try
			{
				dtStart = DateTime.Parse(strStartDate);

				lstList.Items.Clear();
				// The period passed runs from the start date to seven days later, so a Sunday
				// start ends on the following Sunday.
				dt = Expenses.GetAllExpenseForUser(init.EmployeeID, dtStart, dtStart.AddDays(7), false);

				// An empty result sets the notice text and returns before lblEmpty is hidden, so
				// the notice stays on screen.
				if (dt.Rows.Count < 1)
				{
					lblEmpty.Text = "No entry found.";
					return;
				}

				foreach(DataRow dr in dt.Rows)
				{
					// Display text is date:project:category:amount; the value is the id string
					// that lstList_ItemCommand later passes on.
					lstList.Items.Add
						( 
						new MobileListItem(
						Convert.ToDateTime(dr["date"]).ToShortDateString() + ":"
						+ dr["project"] + ":" + dr["category"] + ":" + dr["amount"].ToString(),
						dr["id"].ToString()));
				}
				lblEmpty.Visible = false;
			}
			catch
			{
			}
		}

		// Build the maintainable expense list if any expense items
		private void DisplayExpenseForChange(string strStartDate)
		{
			bool bEmpty = true;
			DateTime dtStart;
			CNorleraXmlTextReader xReader = null;

			try
			{
				dtStart = DateTime.Parse(strStartDate);
				lstList.Items.Clear();
				// The change list reads XML attributes rather than table columns, over the same
				// seven-day span as the browse list.
				xReader = WASP_UI.GetChangableExpense(init.EmployeeID, dtStart, dtStart.AddDays(7));

				// Each pass reads one entry's attributes and then Read advances; the loop stops at
				// end of input or at the first closing element, and stopping at once leaves bEmpty
				// true so the notice is shown.
				while(!xReader.EOF)
				{
					if (xReader.NodeType == XmlNodeType.EndElement) break;
					bEmpty = false;
					// Amounts use the 'F' fixed-point format at the culture's default decimal
					// count, so 12.5 shows as 12.50 where that count is two.
					lstList.Items.Add(
						new MobileListItem(
						xReader.GetAttDate("DATE").ToShortDateString() + ":" 
						+ xReader.GetAttribute("PROJECT") + ":" + xReader.GetAttribute("CATOGORY")
						+ ":" +  xReader.GetAttDouble("AMOUNT").ToString("F"),
						xReader.GetAttGuid("ID").ToString()));

					xReader.Read();
				}
				if (bEmpty)
					lblEmpty.Text = "No entry found.";
				else
					lblEmpty.Visible = false;
			}
			finally
			{
				// The reader is closed even when parsing or reading throws; there is no catch
				// here, so such errors leave this method.
				if (xReader != null)
					xReader.Close();
			}
		}

		// Build the maintainable transaction list if any transaction items
		private void DisplayTransForChange(string strStartDate)
		{
			bool bEmpty = true;
			DateTime dtStart;
			CNorleraXmlTextReader xReader = null;

			try
			{
				dtStart = DateTime.Parse(strStartDate);
				lstList.Items.Clear();

				// Time change lists span the start date plus six days, the same range
				// DisplayTransForBrowse passes.
				xReader = WASP_UI.GetChangableTrans(init.EmployeeID, dtStart, dtStart.AddDays(6));

				while(!xReader.EOF)
				{
					if (xReader.NodeType == XmlNodeType.EndElement) break;

					bEmpty = false;
					// Hours are appended with no space, so a TOTAL of 7.5 shows as 7.50hours where
					// the default decimal count is two.
					lstList.Items.Add(
						new MobileListItem(
						xReader.GetAttDate("DATE").ToShortDateString() + ":" 
						+ xReader.GetAttribute("PROJECT") + ":" + xReader.GetAttribute("TASK")
						+ ":" + xReader.GetAttDouble("TOTAL").ToString("F") + "hours",
						xReader.GetAttGuid("ID").ToString()));

					xReader.Read();
				}
				if (bEmpty)
				{
					lblEmpty.Text = "No entry found.";
				}
				else
					lblEmpty.Visible = false;
			}
			finally
			{
				if (xReader != null)
					xReader.Close();
			}

		}

		// Build the browse transaction list if any transaction items
		private void DisplayTransForBrowse(string strStartDate)
		{
			DateTime dtStart;
			DataTable dt = null;

			try
			{
				dtStart = DateTime.Parse(strStartDate);

				lstList.Items.Clear();
				dt = Trans.GetAllTransForUser(init.EmployeeID, dtStart, dtStart.AddDays(6), false);

				if (dt.Rows.Count < 1)
				{
					lblEmpty.Text = "No entry found.";
					return;
				}

				foreach(DataRow dr in dt.Rows)
				{
					// TOTAL goes through ToString and double.Parse so whatever numeric type the
					// column holds is formatted the same way.
					lstList.Items.Add
						( 
						new MobileListItem(
						Convert.ToDateTime(dr["DATE"]).ToShortDateString() + ":"
						+ dr["PROJECT"] + ":" + dr["TASK"] + ":" + double.Parse(dr["TOTAL"].ToString()).ToString("F")
						+ "hours",
						dr["ID"].ToString()));
				}
				lblEmpty.Visible = false;
			}
			catch
			{
			}
		}

		private void lstList_ItemCommand(object sender, System.Web.UI.MobileControls.ListCommandEventArgs e)
		{
			// Edit and browse both open the editor page with the selected id; the add states and
			// any other value fall to the default and redirect to logoutWASP.aspx.
			switch (init.GetAction())
			{
				case Category.time_edit:
				case Category.time_browse:
					RedirectToMobilePage("timerWASP.aspx?id=" + e.ListItem.Value);
					break;
				case Category.time_delete:
					// Session.Add replaces an earlier value under the same key, so only the latest
					// selection is confirmed.
					Session.Add(DELETEID, e.ListItem.Value);
					this.ActiveForm = this.frmConfirm;
					break;
				case Category.expense_edit:
				case Category.expense_browse:
					RedirectToMobilePage("expenserWASP.aspx?id=" + e.ListItem.Value);
					break;
				case Category.expense_delete:
					Session.Add(DELETEID, e.ListItem.Value);
					this.ActiveForm = this.frmConfirm;
					break;
				default:
					RedirectToMobilePage("logoutWASP.aspx");
					break;
			}
		}

		/// <summary>
		/// Wraps the single id in a list because Expenses.DeleteExpense is called with a collection
		/// of ids.
		/// </summary>
		private void DeleteExpense(Guid id)
		{
			System.Collections.ArrayList arrayExpenseIDs = new System.Collections.ArrayList();

			arrayExpenseIDs.Add(id);

			// the guids passed into the function will always be user's own Guid. So no check for lock 
			Expenses.DeleteExpense (arrayExpenseIDs);
		}

		private void DeleteTime(Guid id)
		{
			System.Collections.ArrayList arrayRecordSetIDs = new System.Collections.ArrayList();

			arrayRecordSetIDs.Add(id);

			// the guids passed into the function will always be user's own Guid. So no check for lock 
			Trans.DeleteTime (arrayRecordSetIDs);
		}

		private void cmdY_Click(object sender, System.EventArgs e)
		{
			
			Guid delid = Guid.Empty;
			
			try
			{
				switch(init.GetAction())
				{

					case Category.time_delete:
						// A missing session value throws on ToString and a malformed one throws in
						// the Guid constructor; both land in the catch below, which returns to the
						// list without deleting.
						delid = new Guid(this.Session[DELETEID].ToString());
						// Delete rights are checked here at confirmation, since selecting the item
						// did not check them; without them nothing is deleted but the list is
						// still shown.
						if (delid != Guid.Empty && init.m_oSecurity != null &&
							(init.m_oSecurity.HasDeleteAccess(WASPSecurityBits.MyTimesheetWriteLock) ||
							init.m_oSecurity.HasDeleteAccess(WASPSecurityBits.OtherPeoplesTimeWriteLock)))
						{
							DeleteTime(delid);
						}
						// Making frmMakeList active raises its Activate event, which rebuilds the
						// list for the current state.
						this.ActiveForm = this.frmMakeList;
						break;

					case Category.expense_delete:
						delid = new Guid(this.Session[DELETEID].ToString());
						if (delid != Guid.Empty && init.m_oSecurity != null &&
							init.m_oSecurity.HasDeleteAccess(WASPSecurityBits.ExpenseWriteItem))
						{
							DeleteExpense(delid);
						}
						this.ActiveForm = this.frmMakeList;
						break;
					default:
						this.RedirectToMobilePage("logoutWASP.aspx");
						break;
				}
			}

			catch
			{
				// Mirrors the main switch without deleting: delete states return to the list and
				// any other state redirects to logoutWASP.aspx.
				switch(init.GetAction())
				{

					case Category.time_delete:
						this.ActiveForm = this.frmMakeList;
						break;

					case Category.expense_delete:
						this.ActiveForm = this.frmMakeList;
						break;
					default:
						this.RedirectToMobilePage("logoutWASP.aspx");
						break;
				}

			}
		}

		/// <summary>
		/// Shared by cmdN and the error form's OK; returning to the list form rebuilds it through
		/// its Activate handler.
		/// </summary>
		private void cmd_TO_Back_Click(object sender, System.EventArgs e)
		{
			this.ActiveForm = this.frmMakeList;
		}

		private void GoHome(object sender, System.EventArgs e)
		{
			// Leaves by redirect, so homeWASP.aspx loads afresh and runs its own Page_Load.
			RedirectToMobilePage("homeWASP.aspx");
		}

	}
}
