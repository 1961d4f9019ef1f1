/*
 * Options page where the user edits timesheet and expense date ranges, day start time, nonbillable
 * and detailed-time flags, default view and password. On first load PrepareDisplay fills the
 * controls from PreferenceSetting. Saving runs ValidateAll, whose nonzero code cmdSave_Click turns
 * into text in the hidden ErrorMsg field. When the input is valid, each range is stored as dates
 * plus a day offset and length, and all options go to Preference.UpdateOptions.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Privotia.TrackIT.TrackITComponent;
using Privotia.Shared;

namespace Privotia.TrackIT.Web
{
    public class option : WebEditionPage
    {
        private enum CalendarType { TDFROM, TDTO, EDFROM, EDTO }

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
        protected DropDownList cboDEFView;
        protected TextBox txtDayStart;
        protected TextBox txtEDTo;
        protected TextBox txtEDFrom;
        protected CheckBox cbxE;
        protected TextBox txtTDTo;
        protected TextBox txtTDFrom;
        protected CheckBox cbxT;
        protected CheckBox ckbDetailed;
        protected HtmlInputHidden hidden_calendar;
        protected HtmlInputHidden DateControl;
        protected HtmlInputHidden hidden_custom_field;
        protected TextBox txtPWD;
        protected TextBox txtPWDConfirm;
        protected ImageButton cmdSave;
        protected HtmlInputHidden ErrorMsg;

        #region Web Form Designer generated code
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
            this.cmdSave.Click += new System.Web.UI.ImageClickEventHandler(this.cmdSave_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
		
        private void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                PrepareDisplay();
            }
            else
            {
                // Copies the posted text into the value attribute, so the boxes show what was
                // typed when the page comes back after a failed save.
                txtPWD.Attributes.Add("value", txtPWD.Text);
                txtPWDConfirm.Attributes.Add("value", txtPWDConfirm.Text);
            }
        }

        private void PrepareDisplay()
		{
			optiongif.ImageUrl = "images/option_on.gif" ;

			txtTDFrom.Text = PreferenceSetting.TDFROM.ToShortDateString();
			txtTDTo.Text = PreferenceSetting.TDTO.ToShortDateString();
			txtDayStart.Text = CommonFunction.InsertColon(PreferenceSetting.DAYSTART, true);
			txtEDFrom.Text = PreferenceSetting.EDFROM.ToShortDateString();
			txtEDTo.Text = PreferenceSetting.EDTO.ToShortDateString();

			// The list must have at least four items, with the relabelled one at index 3; a
			// shorter list throws here.
			cboDEFView.Items[3].Text = PreferenceSetting.ITEEXPS;					// Customizable field Item/Expense.

			ckbDetailed.Checked = (PreferenceSetting.DETTIM == "T");			// Time Detailed
			// The box is ticked unless the flag is "T". cmdSave_Click sends !Checked back, so the
			// stored flag round-trips unchanged.
			cbxT.Checked = (PreferenceSetting.TDINC != "T");						// Time nonbillable
			cbxE.Checked = (PreferenceSetting.EDINC != "T");						// Expense nonbillable
            // Client-side Validate() runs first; returning false cancels the postback.
            cmdSave.Attributes.Add("onClick", " return Validate();");				// Ok button

			// go to the corresponding view
			foreach(ListItem item in cboDEFView.Items)
			{
				if (item.Value == PreferenceSetting.DEFVIEW)
				{
					// Clearing the selection first keeps the list from having two selected items.
					// If no value matches DEFVIEW, the list keeps its default selection.
					cboDEFView.SelectedIndex = -1;
					item.Selected = true;
					break;
				}
			}// end foreach
		}

        /// <summary>
        /// Checks fields in order and returns the first failure code, or 0 when every check passes.
        /// iErrorCode moves forward after each parse, so an exception maps to the field that threw;
        /// for example, unparsable TDTo text throws while the code is 2. After the day start
        /// passes, the code is 6, so an exception from the later checks gives the generic message.
        /// </summary>
        private int ValidateAll()
        {
            int iErrorCode = 1;

            //makes PWD UPPER for all checking	
            txtPWD.Text = txtPWD.Text.ToUpper();
            // The text is changed in place, so the uppercase form is also what cmdSave_Click
            // saves.
            txtPWDConfirm.Text = txtPWDConfirm.Text.ToUpper();

            try
            {
                DateTime.Parse(txtTDFrom.Text);	// ERROR Code 1.
                iErrorCode = 2;

                DateTime.Parse(txtTDTo.Text);	// ERROR Code 2.
                iErrorCode = 3;

                DateTime.Parse(txtEDFrom.Text);	// ERROR Code 3.
                iErrorCode = 4;

                DateTime.Parse(txtEDTo.Text);	// ERROR Code 4.
                iErrorCode = 5;

                // The day start must parse as a time such as "8:30". Text containing "." or "-" is
                // refused with code 5 even if it parses.
                DateTime.Parse(txtDayStart.Text);

                if(txtDayStart.Text.IndexOf(".",0) != -1) return iErrorCode; //ERROR Code 5.

                if(txtDayStart.Text.IndexOf("-",0) != -1) return iErrorCode; //ERROR Code 5.

                iErrorCode = 6;

                if(txtPWD.Text != txtPWDConfirm.Text) return 7;

                // A password made only of spaces gives 10. An empty password passes, and the save
                // then keeps the current one.
                if (txtPWD.Text != "" && txtPWD.Text.Trim() == "") return 10;         // ERROR Code 10.

                // A range must not run backwards; equal from and to dates pass.
                if(DateTime.Parse(txtTDFrom.Text) > DateTime.Parse(txtTDTo.Text) || DateTime.Parse(txtEDFrom.Text) > DateTime.Parse(txtEDTo.Text)) return 8;

                // A true result from ValidateDateRange for any of the four dates gives 9.
                if (CommonFunction.ValidateDateRange(DateTime.Parse(txtTDFrom.Text)) || 
                    CommonFunction.ValidateDateRange(DateTime.Parse(txtTDTo.Text))) return 9;
                
                if (CommonFunction.ValidateDateRange(DateTime.Parse(txtEDFrom.Text)) || 
                    CommonFunction.ValidateDateRange(DateTime.Parse(txtEDTo.Text))) return 9;
            }
            catch (Exception)
            {
                return iErrorCode;
            }

            return 0;
        }
		
        private void cmdSave_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            int iErrorCode = ValidateAll();
            DateTime dtFrom, dtTo;

            if (iErrorCode != 0)
            {
                // Codes 3 and 4 name the item/expense field by the trimmed ITEEXP preference. Code
                // 6 and any unknown code share the generic text.
                switch ((int)iErrorCode)
                {
                    case 1: ErrorMsg.Value = " Please enter the \"YOUR_DATE_FIELD_HERE\" date in a valid date format."
                        .Replace("YOUR_DATE_FIELD_HERE", "Timesheet from"); break;
                    case 2: ErrorMsg.Value = " Please enter the \"YOUR_DATE_FIELD_HERE\" date in a valid date format."
                        .Replace("YOUR_DATE_FIELD_HERE", "Timesheet to"); break;
                    case 3: ErrorMsg.Value = " Please enter the \"YOUR_DATE_FIELD_HERE\" date in a valid date format."
                        .Replace("YOUR_DATE_FIELD_HERE", PreferenceSetting.ITEEXP.Trim() + " from"); break;
                    case 4: ErrorMsg.Value = " Please enter the \"YOUR_DATE_FIELD_HERE\" date in a valid date format."
                        .Replace("YOUR_DATE_FIELD_HERE", PreferenceSetting.ITEEXP.Trim() + " to"); break;
                    case 5: ErrorMsg.Value = " \"My Day Starts At\"  time should be in HH:MM format."; break;
                    case 6: ErrorMsg.Value = "Error occurred. Please check your input data and try again.";	break;
                    case 7: ErrorMsg.Value = "\"Password\" and \"Confirm password\" do not match. Please enter the password and confirmation password again.  "; break;
                    case 8: ErrorMsg.Value = "The From date should be before the To date."; break;
                    case 9: ErrorMsg.Value = " Please enter a date between January 1, 1900 and December 31, 2199."; break;
                    case 10: ErrorMsg.Value = "Please enter a \"Password\"."; break;
                    default: ErrorMsg.Value = "Error occurred. Please check your input data and try again.";	break;
                }
                // Returning here leaves every preference unchanged; the message is shown after the
                // postback.
                return;
            }

            try
            {
                dtFrom = DateTime.Parse(txtTDFrom.Text);
                dtTo = DateTime.Parse(txtTDTo.Text);

                PreferenceSetting.SetProperty("TDFROM", dtFrom);
                PreferenceSetting.SetProperty("TDTO", dtTo);
                PreferenceSetting.SetProperty("TSDFROM", dtFrom);
                PreferenceSetting.SetProperty("TSDTO", dtTo);
				
                PreferenceSetting.TSDFROM.ToShortDateString();
                PreferenceSetting.TSDTO.ToShortDateString();
                
				// The offset counts whole days from today, and the length counts days from start
				// to end. For example, a range from 2 to 9 days ahead stores offset 2 and 7 days.
				// A start date in the past gives a negative offset.
				PreferenceSetting.SetProperty("TDOFFSET", (dtFrom - DateTime.Today.Date).Days);
                PreferenceSetting.SetProperty("TDDAYS", (dtTo - dtFrom).Days);

                // dtFrom and dtTo are reused for the expense range.
                dtFrom = DateTime.Parse(txtEDFrom.Text);
                dtTo = DateTime.Parse(txtEDTo.Text);

                PreferenceSetting.SetProperty("EDFROM", dtFrom);
                PreferenceSetting.SetProperty("EDTO", dtTo);
				PreferenceSetting.SetProperty("EDOFFSET", (dtFrom - DateTime.Today.Date).Days);
                PreferenceSetting.SetProperty("EDDAYS", (dtTo - dtFrom).Days);

                // an empty password field keeps the current password
                string strPWD = txtPWD.Text;
                // The stored password is decrypted and uppercased, so UpdateOptions receives the
                // current password in the same case as a typed one.
                if (strPWD == "")
                    strPWD = CEncryption.Decrypt(WebSession.GetPWDForUser(EmployeeID)).ToUpper();

                // The nonbillable flags are sent as the inverse of the ticks, matching
                // PrepareDisplay. The day start goes through InsertColon with false, where the
                // display used true.
                Preference.UpdateOptions(EmployeeID,
                    PreferenceSetting.TDFROM, PreferenceSetting.TDDAYS, PreferenceSetting.TDOFFSET, //time date and # of days
                    !cbxT.Checked,                                                                  //time nonbillable? 
                    PreferenceSetting.EDFROM, PreferenceSetting.EDDAYS, PreferenceSetting.EDOFFSET, //expense date and # of days 
                    !cbxE.Checked,                                                                  //expense nonbillable? 
                    CommonFunction.InsertColon(txtDayStart.Text, false),                            //start time
                    cboDEFView.SelectedItem.Value,                                                  //default view
                    ckbDetailed.Checked,                                                            //detailed time?
                    strPWD,                                                                         //password
                    UserName_LastFirst);                                                            //modified history                
            }
            catch (Exception)
            {
                // Any failure while saving shows one generic message, and properties already set
                // above stay set.
                ErrorMsg.Value = " Save Option Error.";
            }
        }
    }
}
