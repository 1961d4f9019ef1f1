/*
 * Code-behind for a time-entry form that saves a temporary timesheet entry for the current
 * employee: a new one, or an existing one loaded by the GUID in the EditItem query value. On the
 * first request it checks modify permission, attaches client-side handlers and fills the project
 * combo. Each project selection refills the tasks, and each task selection refills the two rate
 * combos, the description and the task progress. cmdSave_Click validates through ValidateAll's
 * numbered codes, saves custom fields and the entry through Trans, then writes a script that
 * reloads the parent's timer frame and list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Privotia.TrackIT.TrackITComponent;
using Privotia.Shared;
using System.Globalization;

namespace Privotia.TrackIT.Web
{
    /// <summary>
    /// Form for time entry, while using timer.
    /// </summary>
    public class timer : Privotia.TrackIT.TrackITComponent.WebEditionPage
    {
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

        protected System.Web.UI.WebControls.TextBox txtDate;
        /// <summary>
        /// Set to the current culture's short date pattern for new entries; after a successful save
        /// its value is copied into txtDate.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden txtDateFormat;
        protected System.Web.UI.WebControls.DropDownList cboProject;
        protected System.Web.UI.WebControls.DropDownList cboComCO;
        protected System.Web.UI.WebControls.TextBox txtStart;
        /// <summary>
        /// Public, unlike the other controls; its selection drives the rate combos, the description
        /// and the billable flag.
        /// </summary>
        public System.Web.UI.WebControls.DropDownList cboTask;
        protected System.Web.UI.WebControls.DropDownList cboCliCO;
        protected System.Web.UI.WebControls.TextBox txtStop;
        protected System.Web.UI.WebControls.TextBox txtDuration;
        protected System.Web.UI.WebControls.TextBox txtDescription;
        /// <summary>
        /// Carries error text back to the page; cmdSave_Click treats an empty value as success when
        /// deciding to reset fields and refresh the frames.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden ErrorMsg;
        protected System.Web.UI.WebControls.Image logoutgif;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidden_custom_field;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidden_calendar;
        protected System.Web.UI.HtmlControls.HtmlInputHidden DateControl;
        protected System.Web.UI.WebControls.Panel PanelMain;
        protected System.Web.UI.WebControls.Panel PanelCustomFields;
        protected System.Web.UI.WebControls.ImageButton cmdGeneral;
        protected System.Web.UI.WebControls.ImageButton cmdCustomField;
        protected System.Web.UI.WebControls.CheckBox ckbCTC;
        protected System.Web.UI.WebControls.ImageButton cmdSave;
        protected System.Web.UI.WebControls.Literal ltlRefresh;
        protected CustomFieldsTable tblCustomFields;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidden_timerOn;
        protected System.Web.UI.HtmlControls.HtmlInputHidden iTotalHours;
        protected System.Web.UI.HtmlControls.HtmlInputHidden PostBackFlag;
        protected System.Web.UI.HtmlControls.HtmlInputHidden iTotalMinutes;
        protected TaskProgress tblTaskProgress;

        private const int ERROR_GENERAL = -10000;
        private const int ERROR_NOERROR = 1;
        /// <summary>
        /// Either this permission or the on-behalf-of one below is enough for IsEnoughSecurityLevel
        /// to allow saving.
        /// </summary>
        private const long TIMESHEET_ENTRY_ACCESS = 124;
        private const long TIMESHEET_ENTRY_ONBEHALFOF_ACCESS = 125;
        /// <summary>
        /// Structure define columns in report table.
        /// </summary>
        public struct TableOrder
        {
            public const int edit = 0;
            public const int date = 1;
            public const int project = 2;
            public const int task = 3;
            public const int start = 4;
            public const int stop = 5;
            public const int wage = 6;
            public const int cost = 7;
            public const int duration = 8;
            public const int description = 9;
            public const int Edit_button = 10;
            public const int delete = 11;
            public const int ID = 12;
        }
        /// <summary>
        /// Filled by BuildEntryId on every load, including postbacks, so EntryID is set before
        /// cmdSave_Click passes it to Trans.SaveTempTrans.
        /// </summary>
        private Guid m_guidEntryID;
        /// <summary>
        /// Entry ID.
        /// </summary>
        public Guid EntryID { get { return m_guidEntryID; } }
        /// <summary>
        /// Indicating the add item or update item.
        /// </summary>
        public bool IsUpdate
        {
            get
            {
                // A missing or empty EditItem means add mode; any other text means edit mode, even
                // if it is not a valid GUID.
                string sItemID = Request.QueryString["EditItem"];
                if ((sItemID == null) || ((string)sItemID == ""))
                    return false;
                return true;
            }
        }
        /// <summary>
        /// The entry of the page: the one named by EditItem when editing, else a new one.
        /// </summary>
        private void BuildEntryId()
        {
            // An EditItem that is not GUID-shaped makes the Guid constructor throw
            // FormatException, which Page_Load catches and reports in ErrorMsg.
            m_guidEntryID = IsUpdate ? new Guid(Request.QueryString["EditItem"]) : CONSTANT.RECORD_NEW_GUID;
        }
        #region Event handler
        private void DisableSaveButton()
        {
            cmdSave.ImageUrl = "images/save_grey.gif";
            // Greying the image alone would not stop a click; the disabled attribute blocks it in
            // the browser, and cmdSave_Click still checks permission on the server.
            cmdSave.Attributes.Add("disabled", "disabled");
        }
        private void SetPostBackEvents()
        {
            // The combos post back through the client MyPostBack function, which leads to the
            // SelectedIndexChanged handlers wired in InitializeComponent.
            cboProject.Attributes.Add("onchange", "MyPostBack('cboProject');");
            cboTask.Attributes.Add("onchange", "MyPostBack('cboTask');");
        }
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Put user code to initialize the page here
            try
            {
                // Runs before the IsPostBack split because the save handler needs EntryID on
                // postbacks as well.
                BuildEntryId();
                if (!IsPostBack)
                {
                    // Set permissions for the current user.
                    if (!IsEnoughSecurityLevel())
                    {
                        DisableSaveButton();
                    }
                    // Control attributes are kept in view state, so these handlers and the
                    // client-side events below are added only on the first request.
                    SetPostBackEvents();
                    PanelMain.Visible = true;
                    PanelCustomFields.Visible = false;
                    this.cmdGeneral.ImageUrl = "images/tabdata_on.gif";
                    timergif.ImageUrl = "images/timer_on.gif";

                    // Starts from the user's preference; in add mode the project cascade below may
                    // overwrite it through SetBillable.
                    ckbCTC.Checked = PreferenceSetting.TRABILLABLE;
                    ArrangeClientSideEvent();
                    if (IsUpdate)
                    {
                        //Modify item
                        ArrangeEdit(this.m_guidEntryID);
                    }
                    else
                    {
                        //Add item
                        WebEditionUI.FillProjectAssignmentIntoCombo(cboProject, EmployeeID, PreferenceSetting.TDFROM, PreferenceSetting.TDTO, false);
                        // With no active project assignment in the preference period there is
                        // nothing to save against, so saving is disabled.
                        if (cboProject.Items.Count == 0)
                        {
                            DisableSaveButton();
                        }
                        else
                        {
                            // Passing the real non-null EventArgs makes the project handler
                            // cascade into the task handler and SetBillable, so the rates and
                            // billable flag match the first project and task.
                            cboProject_SelectedIndexChanged(sender, e);
                        }

                        txtDateFormat.Value = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
                        // Zero duration is the "nothing recorded" state; cmdSave_Click refreshes
                        // the frames without saving when the duration parses to zero.
                        txtDuration.Text = "0:00";
                    }
                }
                else
                {
                    //Reload custom field values.
                    tblCustomFields.LoadData(this);
                }
            }
            catch (Exception ex)
            {
                // Any failure during setup, including a bad EditItem GUID, leaves the page
                // rendered with this message instead of an error page.
                this.ErrorMsg.Value = "Error load page.\n" + ex.Message;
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
            this.cmdGeneral.Click += new System.Web.UI.ImageClickEventHandler(this.cmdGeneral_Click);
            this.cmdCustomField.Click += new System.Web.UI.ImageClickEventHandler(this.cmdCustomField_Click);
            this.cboProject.SelectedIndexChanged += new System.EventHandler(this.cboProject_SelectedIndexChanged);
            this.cboTask.SelectedIndexChanged += new System.EventHandler(this.cboTask_SelectedIndexChanged);
            this.cmdSave.Click += new System.Web.UI.ImageClickEventHandler(this.cmdSave_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion


        /// <summary>
        /// Loads a stored temporary entry into the form. The order matters: project first, then
        /// tasks, then the rate combos they produce, with the description set last because the task
        /// handler overwrites it with the task default.
        /// </summary>
        private void ArrangeEdit(Guid guidItem)
        {
            string sStart = "";
            string sStop = "";
            string sDescription = "";
            double dDuration = 0;
            System.DateTime dtmDate = System.DateTime.Today;
            TRACKIT_ID iRateID = 0;
            TRACKIT_ID iCostID = 0;
            TRACKIT_ID idProjectID = 0;
            TRACKIT_ID idTaskID = 0;

            CNorleraXmlTextReader Reader = null;
            try
            {
                // A null reader means there is no temporary entry for this ID; the page then
                // reloads itself in add mode and refreshes the list, writing nothing into the
                // form.
                Reader = Trans.GetTempTransFromTransID(guidItem);
                if (Reader == null)
                {
                    // The browser name check picks between a forced reload and reassigning href
                    // for the list frame; both reload the timer frame as a new entry.
                    if (Request.Browser.Browser.ToUpper().IndexOf("NETSCAPE") == -1)
                        ltlRefresh.Text = "<script>parent.timerFrame.location= 'timer.aspx';parent.timerList.location.reload(true); </script>";
                    else
                        ltlRefresh.Text = "<script>parent.timerFrame.location= 'timer.aspx';parent.timerList.location.href=parent.timerList.location.href; </script>";
                    return;
                }
                // Advances to the TEMPTRAN element; if the document ends first, the loop stops and
                // the attributes are read from wherever the reader stopped.
                while (Reader.Name != "TEMPTRAN")
                    if (!Reader.Read()) break;
                sStart = CommonFunction.InsertColon(Reader.GetAttribute("START"), true);
                sStop = CommonFunction.InsertColon(Reader.GetAttribute("STOP"), true);
                dDuration = Reader.GetAttDouble("TOTAL");
                dtmDate = Reader.GetAttDate("DATE");
                iRateID = Reader.GetAttID("OTRATEID");
                iCostID = Reader.GetAttID("OTCOSTID");
                idProjectID = Reader.GetAttID("PROJECT");
                idTaskID = Reader.GetAttID("TASK");
                sDescription = Reader.GetAttribute("DESC");
            }
            finally
            {
                // The reader is closed even when an attribute read throws; the exception still
                // goes up to Page_Load's handler.
                if (Reader != null)
                    Reader.Close();
            }
            txtStart.Text = sStart;
            txtStop.Text = sStop;
            txtDuration.Text = CommonFunction.FormatHHMM(dDuration);
            txtDate.Text = dtmDate.ToShortDateString();
            // A stored rate ID of 1 leaves the billable box unchecked, and any other ID checks it.
            // The client-rate combo is then enabled to match.
            ckbCTC.Checked = (iRateID != 1);

            cboCliCO.Enabled = ckbCTC.Checked;
            WebEditionUI.FillProjectAssignmentIntoCombo(cboProject, EmployeeID, PreferenceSetting.TDFROM, PreferenceSetting.TDTO, false);
            for (int i = 0; i < cboProject.Items.Count; ++i)
            {
                if (cboProject.Items[i].Value == idProjectID.ToString())
                {
                    // Clearing the selection first leaves only one selected item; a DropDownList
                    // with more than one selected item throws when it renders.
                    cboProject.SelectedIndex = -1;
                    cboProject.Items[i].Selected = true;
                    break;
                }
            }
            // A null EventArgs stops the cascade, so the task list is refilled for the chosen
            // project without also running the task handler and SetBillable.
            cboProject_SelectedIndexChanged(cboProject, null);

            for (int i = 0; i < cboTask.Items.Count; ++i)
            {
                if (cboTask.Items[i].Value == idTaskID.ToString())
                {
                    cboTask.SelectedIndex = -1;
                    cboTask.Items[i].Selected = true;
                    break;
                }
            }
            // A null EventArgs fills the rate combos but skips SetBillable, so the billable flag
            // set from the stored rate is kept.
            cboTask_SelectedIndexChanged(cboTask, null);
            // Checked after both lists are filled, because a project with no active tasks only
            // shows up once the task list is rebuilt.
            if (cboProject.Items.Count == 0 || cboTask.Items.Count == 0)
            {
                DisableSaveButton();
            }

            for (int i = 0; i < cboComCO.Items.Count; ++i)
            {
                // IDs are compared as numbers rather than strings, so differently formatted values
                // that parse to the same ID still match.
                if ((long)TRACKIT_ID.Parse(cboComCO.Items[i].Value) == (long)iCostID)
                {
                    cboComCO.SelectedIndex = -1;
                    cboComCO.Items[i].Selected = true;
                    break;
                }
            }
            for (int i = 0; i < cboCliCO.Items.Count; ++i)
            {
                if ((long)TRACKIT_ID.Parse(cboCliCO.Items[i].Value) == (long)iRateID)
                {
                    cboCliCO.SelectedIndex = -1;
                    cboCliCO.Items[i].Selected = true;
                    break;
                }
            }
            // Set after the task handler, which overwrites txtDescription with the task's default
            // text.
            txtDescription.Text = sDescription;
        }


        private void ArrangeClientSideEvent()
        {
            // Start, stop and duration are kept consistent in the browser: leaving start or stop
            // recomputes the total, and leaving the duration recomputes the stop time.
            txtStart.Attributes.Add("onBlur", "CalculateTotal();");
            txtStop.Attributes.Add("onBlur", "CalculateTotal();");
            txtDuration.Attributes.Add("onBlur", "CalculateStop();");
            // Mirrors ckbCTC_CheckedChanged on the client, enabling the client-rate combo only
            // while the box is checked.
            ckbCTC.Attributes.Add("onClick", " document.getElementById('cboCliCO').disabled = !( document.getElementById('ckbCTC').checked) ;");
            cmdSave.Attributes.Add("onClick", "StopTimer1()");
        }
        /// <summary>
        /// Returns 0 when valid, or a code that cmdSave_Click turns into a message. iReturn is set
        /// before each check, so an exception reports the step that was running. Example: a start
        /// time of "9x" makes the parse throw while iReturn is 2, so 2 is returned.
        /// </summary>
        private int ValidateAll()
        {
            int iReturn = 1;
            try
            {
                // Parsing only checks the format, and each parse uses the current culture. An
                // empty date throws here and returns 1.
                DateTime.Parse(txtDate.Text);
                iReturn = 2;
                if (txtStart.Text != "")
                    DateTime.Parse(txtStart.Text);
                iReturn = 3;
                if (txtStop.Text != "")
                    DateTime.Parse(txtStop.Text);
                iReturn = 5;
                if (txtStart.Text.Trim() != "" && txtStop.Text.Trim() != "" && DateTime.Parse(txtStart.Text) > DateTime.Parse(txtStop.Text))
                    return iReturn;
                iReturn = 6;
                if (CommonFunction.ValidateDateRange(DateTime.Parse(txtDate.Text)))
                    return iReturn;

                iReturn = 7;
                // Code 7 is returned only when both combos have a selection, so the caller's
                // message for code 7 can read both values.
                if (cboProject.SelectedItem != null && cboTask.SelectedItem != null && Trans.IfTaskRestricted(EmployeeID, TRACKIT_ID.Parse(cboProject.SelectedItem.Value), TRACKIT_ID.Parse(cboTask.SelectedItem.Value), DateTime.Parse(txtDate.Text)))
                    return iReturn;
                iReturn = 4;
                TimeSpan.Parse(txtDuration.Text);
                return 0;
            }
            catch (Exception)
            {
                // A duration that fails TimeSpan.Parse is retried as a decimal number of hours.
                // "1:30" passes the first parse and "2.5" the second, while "abc" fails both and
                // returns 4.
                if (iReturn == 4)
                {
                    try
                    {
                        decimal.Parse(txtDuration.Text);
                        return 0;
                    }
                    catch
                    {
                        return iReturn;
                    }
                }
                return iReturn;
            }
        }
        private void cboProject_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Tasks depend on the selected project, so the project must already be selected before
            // this runs.
            WebEditionUI.FillTaskAssignmentIntoCombo(cboTask, cboProject, EmployeeID, PreferenceSetting.TDFROM, PreferenceSetting.TDTO, false);
            if (cboTask.Items.Count == 0)
            {
                // Placeholders are replaced with the user's own names for task and project.
                this.ErrorMsg.Value = "No additional TASK_TERMINOLOGY for this PROJECT_TERMINOLOGY active during current period.".Replace("TASK_TERMINOLOGY", PreferenceSetting.ITETAS).Replace("PROJECT_TERMINOLOGY", this.PreferenceSetting.ITEPRO);
            }
            // Callers pass null EventArgs to fill only the task list; a real event also runs the
            // task handler for the first task.
            if (e != null)
                cboTask_SelectedIndexChanged(sender, e);
        }
        private void SetBillable()
        {
            // With no project selected, the entry is marked non-billable and the database is not
            // queried.
            if (cboProject == null || cboProject.SelectedIndex == -1)
            { ckbCTC.Checked = false; return; }
            CStringBuilderSQL sb = new CStringBuilderSQL();
            sb.Append(" SELECT TRABILLABLE FROM ASSIGN WHERE PROJECT = ", (long)TRACKIT_ID.Parse(cboProject.SelectedItem.Value));
            sb.Append(" AND TASK = ", (long)TRACKIT_ID.Parse(cboTask.SelectedItem.Value));
            sb.Append(" AND EMPLOYEE = ", (long)PreferenceSetting.EMPLOYEE);
            CNorleraXmlTextReader Reader = null;
            try
            {
                Reader = TWDatabase.GetDataToReader((string)sb);
                string sBillable = Reader.GetAttribute("TRABILLABLE");
                // Only a value of "T" counts as billable; any other value, or a missing one,
                // clears the box and disables the client-rate combo.
                if (sBillable == "T")
                {
                    ckbCTC.Checked = true;
                    cboCliCO.Enabled = true;
                }
                else
                {
                    ckbCTC.Checked = false;
                    cboCliCO.Enabled = false;
                }
            }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
        }
        private void cboTask_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Runs only when both a project and a task are selected; otherwise the rate combos,
            // description and progress keep their previous contents.
            if (cboProject.SelectedItem != null && cboTask.SelectedItem != null)
            {
                WebEditionUI.FillASSIGNOTCbo(cboComCO, cboCliCO, EmployeeID, TRACKIT_ID.Parse(cboProject.SelectedItem.Value), TRACKIT_ID.Parse(cboTask.SelectedItem.Value));
                //add description if there's default text
                txtDescription.Text = Trans.GetDefaultTaskDescription(TRACKIT_ID.Parse(cboTask.SelectedItem.Value));
                tblTaskProgress.RenderInfo(EmployeeID, TRACKIT_ID.Parse(cboProject.SelectedItem.Value), TRACKIT_ID.Parse(cboTask.SelectedItem.Value), PreferenceSetting.ITETAS);
                // A null EventArgs, as passed from ArrangeEdit, keeps the current billable flag
                // instead of reading the assignment's default.
                if (e != null)
                    SetBillable();
            }
        }
        private void cmdCustomField_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            PanelCustomFields.Visible = true;
            PanelMain.Visible = false;
            cmdCustomField.ImageUrl = "images/tabcustomfields_on.gif";
            cmdGeneral.ImageUrl = "images/tabdata.gif";
            // Save is hidden on the custom-fields tab, so custom values are stored by returning to
            // the general tab or by saving.
            cmdSave.Visible = false;
        }
        private void cmdGeneral_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            try
            {
                // Custom values are stored before leaving the tab; if that fails, the error is
                // shown and the custom-fields panel stays visible.
                tblCustomFields.SaveCustomFieldsFromPage();
            }
            catch (Exception ex)
            {
                this.ErrorMsg.Value = ex.Message;
                return;
            }
            // A click at coordinates 0,0 stores the values but returns without switching panels.
            if (e.X == 0 && e.Y == 0)
                return;
            PanelCustomFields.Visible = false;
            PanelMain.Visible = true;
            cmdCustomField.ImageUrl = "images/tabcustomfields.gif";
            cmdGeneral.ImageUrl = "images/tabdata_on.gif";
            cmdSave.Visible = true;
            // Showing Save again must not bypass permission, so the disabled state is applied
            // again for users without access.
            if (!IsEnoughSecurityLevel())
            {
                DisableSaveButton();
            }
        }

        private void ckbCTC_CheckedChanged(object sender, System.EventArgs e)
        {
            cboCliCO.Enabled = ckbCTC.Checked;
        }

        /// <summary>
        /// Check if has enough security level to modify the time sheet
        /// </summary>
        /// <returns></returns>
        private bool IsEnoughSecurityLevel()
        {
            // Either permission grants modify access; the on-behalf-of right is checked only when
            // the first is missing.
            bool bRet = SecurityPermissions.HasModifyAccess((TRACKIT_ID)TIMESHEET_ENTRY_ACCESS);
            if (bRet)
                return true;
            bRet = SecurityPermissions.HasModifyAccess((TRACKIT_ID)TIMESHEET_ENTRY_ONBEHALFOF_ACCESS);
            return bRet;
        }
        private void cmdSave_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Checked again on the server because the disabled button is only a client-side block.
            if (!IsEnoughSecurityLevel())
            {
                DisableSaveButton();
                return;
            }

            int iValR;
            int iVal;
            string[] sTimeVal;
            string sMsg, sDuration;
            string sStart, sStop;
            iVal = ValidateAll();
            if (iVal != 0)
            {
                iValR = iVal;
                switch (iValR)
                {
                    case 1: this.ErrorMsg.Value = "Please enter the date in a valid date format."; return;
                    case 2: this.ErrorMsg.Value = " Start time should be in HH:MM format."; return;
                    case 3: this.ErrorMsg.Value = "Stop time should be in HH:MM format."; return;
                    case 4: this.ErrorMsg.Value = "Duration should be in HH:MM format."; return;
                    case 5: this.ErrorMsg.Value = "The start time should be before the end time."; return;
                    case 6: this.ErrorMsg.Value = " Please enter a date between January 1, 1900 and December 31, 2199."; return;
                    case 7:
                        // Reached only when ValidateAll found both selections non-null, so reading
                        // SelectedItem here cannot hit a null. The two returned strings fill the
                        // availability window in the message.
                        sTimeVal = Trans.GetStartFinshDateForProject(EmployeeID, TRACKIT_ID.Parse(cboProject.SelectedItem.Value), TRACKIT_ID.Parse(cboTask.SelectedItem.Value));
                        sMsg = "You cannot enter time against this " + PreferenceSetting.ITETAS
                            + " for " + DateTime.Parse(txtDate.Text).ToLongDateString() + ". This "
                            + PreferenceSetting.ITETAS + " is only available for time entry from " + sTimeVal[0] + " until " + sTimeVal[1] + ".";
                        this.ErrorMsg.Value = sMsg;
                        return;
                    default: this.ErrorMsg.Value = "Please input data in a valid format."; return;
                }
            }
            try
            {
                tblCustomFields.SaveCustomFieldsFromPage();
            }
            catch (Exception ex)
            {
                this.ErrorMsg.Value = ex.Message;
                // Coordinates 0,0 mirror a programmatic call; this opens the custom-fields tab so
                // the user can see the field that failed.
                cmdCustomField_Click(this, new ImageClickEventArgs(0, 0));
                return;
            }

            sDuration = txtDuration.Text;

            try
            {
                // A plain number such as "2.5" is taken as hours; "0" refreshes the frames and
                // returns without saving. A value like "0:00" throws and is handled below.
                if (decimal.Parse(sDuration) == (decimal)0)
                {
                    if (Request.Browser.Browser.ToUpper().IndexOf("NETSCAPE") == -1)
                        ltlRefresh.Text = "<script>parent.timerFrame.location= 'timer.aspx';parent.timerList.location.reload(true); </script>";
                    else
                        ltlRefresh.Text = "<script>parent.timerFrame.location= 'timer.aspx';parent.timerList.location.href=parent.timerList.location.href; </script>";
                    return;
                }
                sDuration = CommonFunction.ConvertDoubleToStringByPoint(double.Parse(sDuration));
            }
            catch (System.Exception)
            {
                // The HH:MM form is converted by DecToTime and then parsed with en-US rules, so
                // the zero check does not depend on the current culture's decimal separator.
                sDuration = CommonFunction.DecToTime(sDuration, false);
                if (decimal.Parse(sDuration, new System.Globalization.CultureInfo("en-US", false)) == (decimal)0)
                {
                    if (Request.Browser.Browser.ToUpper().IndexOf("NETSCAPE") == -1)
                        ltlRefresh.Text = "<script>parent.timerFrame.location= 'timer.aspx';parent.timerList.location.reload(true); </script>";
                    else
                        ltlRefresh.Text = "<script>parent.timerFrame.location= 'timer.aspx';parent.timerList.location.href=parent.timerList.location.href; </script>";
                    return;
                }
            }
            sStart = "";
            sStop = "";
            try
            {
                // Empty start and stop times stay empty so an entry can be saved with only a
                // duration.
                sStart = txtStart.Text.Trim() == "" ? "" : CommonFunction.InsertColon(txtStart.Text, false);
                sStop = txtStop.Text.Trim() == "" ? "" : CommonFunction.InsertColon(txtStop.Text, false);
            }
            catch
            {
                this.ErrorMsg.Value = " Start and stop time should be in HH:MM format."; return;
            }
            try
            {
                // Missing selections are thrown as exceptions so the message goes to ErrorMsg
                // through the catch below, using the user's own terms.
                if (this.cboProject.SelectedItem == null)
                    throw new Exception("Please select a " + this.PreferenceSetting.ITEPRO + ".");
                if (this.cboTask.SelectedItem == null)
                    throw new Exception("Please select a " + this.PreferenceSetting.ITETAS + ".");
                Trans.SaveTempTrans(EntryID, TRACKIT_ID.Parse(cboProject.SelectedItem.Value), TRACKIT_ID.Parse(cboTask.SelectedItem.Value),
                    EmployeeID, System.DateTime.Parse(txtDate.Text), sStart, sStop, sDuration,
                    cboComCO.SelectedItem == null ? "-1" : cboComCO.SelectedItem.Value, cboCliCO.SelectedItem == null ? "-1" : cboCliCO.SelectedItem.Value,
                    txtDescription.Text.Trim(), PreferenceSetting.DAYSTART, ckbCTC.Checked, tblCustomFields.CustomFieldsList);

                // A message already set earlier, for example by the project handler, blocks the
                // field reset and the frame refresh even though the entry was saved.
                if (this.ErrorMsg.Value == "")
                {
                    txtStart.Text = "";
                    txtStop.Text = "";
                    this.txtDuration.Text = "0:00";
                    this.txtDate.Text = this.txtDateFormat.Value;
                    ckbCTC.Checked = true;
                    cboCliCO.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // Appended rather than assigned, so an earlier message is kept in front of the
                // save error.
                this.ErrorMsg.Value += ex.Message;
            }
            finally
            {
                // Runs after either path; only an empty ErrorMsg reloads the timer frame and the
                // list, so on failure the form keeps what the user typed.
                if (this.ErrorMsg.Value == "")
                {
                    if (Request.Browser.Browser.ToUpper().IndexOf("NETSCAPE") == -1)
                        ltlRefresh.Text = "<script>parent.timerFrame.location= 'timer.aspx';parent.timerList.location.reload(true); </script>";
                    else
                        ltlRefresh.Text = "<script>parent.timerFrame.location= 'timer.aspx';parent.timerList.location.href=parent.timerList.location.href; </script>";
                }
            }
        }
    }

}
