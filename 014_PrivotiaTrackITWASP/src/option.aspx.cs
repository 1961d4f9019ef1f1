/*
 * Lets the user change the time the day starts and the password. Page_Load creates init on every
 * request but fills the boxes only on the first one, so values typed before a postback are not
 * overwritten. Saving checks the time, compares the two password boxes after trimming and
 * upper-casing, then passes both with the employee id to WASP_UI.UpdateOptions and redirects home.
 * A failed check shows frmError, whose OK returns to frmOption.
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
	using Privotia.TrackIT.TrackITComponent;
	
	public class option : System.Web.UI.MobileControls.MobilePage
	{
		protected initial init;
		protected System.Web.UI.MobileControls.Label Label1;
		protected System.Web.UI.MobileControls.TextBox txtDayStart;
		protected System.Web.UI.MobileControls.Label Label2;
		protected System.Web.UI.MobileControls.TextBox txtPassword;
		protected System.Web.UI.MobileControls.Label Label3;
		protected System.Web.UI.MobileControls.TextBox txtConfirm;
		protected System.Web.UI.MobileControls.Command cmdSave;
		protected System.Web.UI.MobileControls.Command cmdBack;
		protected System.Web.UI.MobileControls.Command cmdErrorOK;
		protected System.Web.UI.MobileControls.TextView tvErrorMsg;
		protected System.Web.UI.MobileControls.Form frmError;
		protected System.Web.UI.MobileControls.Form frmOption;

		private void Page_Load(object sender, System.EventArgs e)
		{
			init = new initial(this);
			if (!IsPostBack)
				Prepare();
		}

		private void Prepare()
		{
			// The stored DAYSTART preference is shown through InsertColon with true; both password
			// boxes start empty.
			txtDayStart.Text = CommonFunction.InsertColon(init.Prefs.DAYSTART, true);
			txtPassword.Text = String.Empty;
			txtConfirm.Text = String.Empty;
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
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			this.cmdBack.Click += new System.EventHandler(this.cmdBack_Click);
			this.cmdErrorOK.Click += new System.EventHandler(this.cmdErrorOK_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private bool IsValidateDayStart()
		{
			//Day Starts At should be a time.
			try
			{
				// The text InsertColon gives with false must parse as HHmm, four digits with no
				// separator such as 0830, in the current culture with surrounding whitespace
				// allowed; any exception counts as invalid and the parsed value is discarded.
				DateTime.ParseExact(CommonFunction.InsertColon(txtDayStart.Text, false),"HHmm",System.Threading.Thread.CurrentThread.CurrentCulture,System.Globalization.DateTimeStyles.AllowWhiteSpaces);
				return true;
			}
			catch
			{
				return false;
			}

		}
		private void cmdSave_Click(object sender, System.EventArgs e)
		{
			if (!IsValidateDayStart())
			{
				tvErrorMsg.Text = "'My Day Starts At'  time should be in HH:MM format.";
				this.ActiveForm = this.frmError;
				return;
			}

			//1. The two password text boxes must contain the same value.
			txtPassword.Text = txtPassword.Text.Trim().ToUpper();
			// Upper-casing both boxes makes the match case-insensitive, so 'abc ' and 'ABC' count
			// as equal, and the boxes keep the normalised text.
			txtConfirm.Text = txtConfirm.Text.Trim().ToUpper();

			if (txtPassword.Text != txtConfirm.Text)
			{
				tvErrorMsg.Text = "Password and confirm must be the same.";
				this.ActiveForm = this.frmError;
				return;
			}

			// An empty password box keeps the current password: UpdateOptions sets it only when one is given.
			string strPassword = txtPassword.Text;

			// The last argument is the EMPLOYEE value from a new preference lookup for the same
			// employee, converted to a string.
			WASP_UI.UpdateOptions(
				init.EmployeeID, 
				CommonFunction.InsertColon(txtDayStart.Text,false), 
				strPassword.ToUpper().Trim(),
				Preference.GetPref(init.EmployeeID).EMPLOYEE.ToString());

			RedirectToMobilePage("homeWASP.aspx");
		}

		private void cmdErrorOK_Click(object sender, System.EventArgs e)
		{
			this.ActiveForm = this.frmOption;
		}

		private void cmdBack_Click(object sender, System.EventArgs e)
		{
			RedirectToMobilePage("homeWASP.aspx");
		}
	}
}
