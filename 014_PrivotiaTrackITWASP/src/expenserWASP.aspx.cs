/*
 * Drives a mobile page that adds, edits or shows an expense entry across several forms.
 * EntryObject holds the entry's fields; for an existing id it is filled from an XML reader, and it
 * is kept in Session["EntryObject"] between postbacks. Page_Load builds that object from the query
 * string id or for the add action. The date, project/category and amount forms each copy their
 * input into it, and the Fill methods refresh the summary links on the index form. During an add,
 * each step moves on to the next form; during an edit, each step returns to the index. cmdSave
 * writes the entry through Expenses.SaveExpense. If building the entry fails, the expense is shown
 * read-only from ActualExpenseGetInfo.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.MobileControls;
using System.Web.UI.HtmlControls;
using System.Xml;
using Privotia;
using Privotia.TrackIT;
using Privotia.TrackIT.TrackITComponent;
using Privotia.Shared;

namespace Privotia.TrackIT.WASP
{
    /// <summary>
    /// Marked serializable so the object can be stored in session state, including session stores
    /// that serialize their values.
    /// </summary>
    [Serializable]
    public class EntryObject
    {
        private string     m_strType;
        private Guid       m_guidId;
        private DateTime    m_dtDate;
        private TRACKIT_ID m_iProjectId;
        private TRACKIT_ID m_iTaskCateId;
        private double      m_dTotalAmount;
        private bool        m_bCTC;
        private string      m_strDescription;
        private string      m_strRef;
        private bool        m_bRR;
        private string      m_strProjectName;
        private string      m_strTaskCatName;

        /// <summary>
        /// The type is kept as a string. The setter stores "" for anything other than time or
        /// expense, and the getter maps any unknown string back to none.
        /// </summary>
        public EntryType TypeOfEntry
        {
            get
            {
                switch(m_strType)
                {
                    case "time": return EntryType.time;
                    case "expense": return EntryType.expense;
                    default: return EntryType.none;
                }
            }
            set
            {
                switch(value)
                {
                    case EntryType.time: m_strType = "time"; break;
                    case EntryType.expense: m_strType = "expense"; break;
                    default: m_strType = ""; break;
                }
            }
        }

        public Guid ID
        {
            get {return          m_guidId;}
            set {m_guidId = value;}
        }
        
        public DateTime EntryDate
        {
            get {return m_dtDate;}
            set {m_dtDate = value;}
        }
        
        public TRACKIT_ID ProjectId
        {
            get {return m_iProjectId;}
            set {m_iProjectId = value;}
        }
        
        public TRACKIT_ID TaskCateId
        {
            get {return m_iTaskCateId;}
            set {m_iTaskCateId = value;}
        }

        public double DurationAmount
        {
            get {return m_dTotalAmount;}
            set {m_dTotalAmount = value;}
        }

        public bool ChargeToClient
        {
            get {return m_bCTC;}
            set {m_bCTC = value;}
        }
        
        public string Description
        {
            get {return m_strDescription;}
            // Trim is called on the incoming value, so assigning null throws here. The same holds
            // for ReferenceNumber, ProjectName and TaskCategoryName.
            set {m_strDescription = value.Trim();}
        }
        
        public string ReferenceNumber
        {
            get {return m_strRef;}
            set {m_strRef = value.Trim();}
        }
        
        public bool RequestReimbursement
        {
            get {return m_bRR;}
            set {m_bRR = value;}
        }
        
        public string ProjectName
        {
            get {return m_strProjectName;}
            set {m_strProjectName = value.Trim();}
        }
        
        public string TaskCategoryName
        {
            get {return m_strTaskCatName;}
            set {m_strTaskCatName = value.Trim();}
        }

        /// <summary>
        /// With Guid.Empty the constructor returns right after setting the type. That leaves a
        /// blank entry: DateTime.MinValue for the date, zero amount, false flags and null strings.
        /// </summary>
        public EntryObject(string strType, Guid guidId)
        {
            switch(strType)
            {
                case "time": TypeOfEntry = EntryType.time; break;
                case "expense": TypeOfEntry = EntryType.expense; break;
                default: TypeOfEntry = EntryType.none; break;
            }

            if(guidId == Guid.Empty)
                return;

            // Only time and expense types load data; an entry of type none stays blank even with a
            // real id.
            if(TypeOfEntry == EntryType.time)
                GetTimeEntryData(guidId);
            else if(TypeOfEntry == EntryType.expense)
                GetExpenseEntryData(guidId);
        }

        /// <summary>
        /// Loads a time entry by reading attributes from the TEMPTRAN element returned for this
        /// transaction id.
        /// </summary>
        private void GetTimeEntryData(Guid guid)
        {
            CNorleraXmlTextReader xrReader = null;
            try
            {
                xrReader = Trans.GetTempTransFromTransID(guid);

                // Advances to the TEMPTRAN element before reading attributes; if none exists the
                // loop stops at end of input.
                while(xrReader.Name != "TEMPTRAN")
                    if (!xrReader.Read()) break;

                ID           = guid;
                ProjectId    = xrReader.GetAttID("PROJECT");
                TaskCateId   = xrReader.GetAttID("TASK");
                EntryDate    = xrReader.GetAttDate("DATE");
                Description  = xrReader.GetAttribute("DESC");
                // ChargeToClient is false only when OTRATEID equals 1; every other id makes it
                // true.
                ChargeToClient = (long)xrReader.GetAttID("OTRATEID") != 1L;
                DurationAmount = xrReader.GetAttDouble("TOTAL");
            }
            finally
            {
                // The reader is closed even when reading an attribute throws.
                if(xrReader != null)
                    xrReader.Close();
            }
        }

        /// <summary>
        /// Loads an expense by reading the TEMPACTEXP element; the category comes from GROUP,
        /// whereas time entries use TASK.
        /// </summary>
        private void GetExpenseEntryData(Guid guid)
        {
            CNorleraXmlTextReader xrReader = null;
            try
            {
                xrReader = Expenses.GetEditableExpenseByID(guid);
                // Advances to the TEMPACTEXP element; it also stops at end of input.
                while(xrReader.Name != "TEMPACTEXP")
                    if (!xrReader.Read()) break;

                ID           = guid;
                ProjectId    = xrReader.GetAttID("PROJECT");
                TaskCateId   = xrReader.GetAttID("GROUP");
                EntryDate    = xrReader.GetAttDate("DATE");
                Description  = xrReader.GetAttribute("DESC");
                // Each flag is true only when its attribute is exactly "T"; a missing attribute or
                // any other text gives false.
                ChargeToClient = xrReader.GetAttribute("BILLABLE") == "T";
                RequestReimbursement = xrReader.GetAttribute("REQREI") == "T";
                ReferenceNumber      = xrReader.GetAttribute("INVNUM");
                DurationAmount       = xrReader.GetAttDouble("AMOUNT");
            }
            finally
            {
                if(xrReader != null)
                    xrReader.Close();
            }
        }
    }

    public class expenserWASP : System.Web.UI.MobileControls.MobilePage
    {
        /// <summary>
        /// Label prefixes shared by FillDate and FillOthers.
        /// </summary>
        private const string DATE_HEAD = "Date:  ";
        private const string DESC_HEAD = "Description:  ";

        protected System.Web.UI.MobileControls.Command cmdExpCancel;
        protected System.Web.UI.MobileControls.Command cmdExpSub;
	    protected System.Web.UI.MobileControls.TextBox txtExpDesc;
		/// <summary>
		/// Resets the controls for a new entry: today's date, the first project, the first
		/// category, and both check boxes ticked. The session EntryObject keeps its blank values
		/// until the form handlers copy these selections into it.
		/// </summary>
		private void PrepareNewEntry()
		{
			EntryObject e = GetEntryObject();
            if(e == null)  return;

			Calendar1.SelectedDate = DateTime.Today;
            // Fills lstPro with the employee's project assignments, passing the EDFROM and EDTO
            // preference values.
            WASP_UI.FillProjectAssignmentIntoCombo(lstPro, init.EmployeeID, init.Prefs.EDFROM, init.Prefs.EDTO);
			if(lstPro.Items.Count >= 1)
                lstPro.Items[0].Selected = true;
           
            WASP_UI.FillCategoryList(lstCategory);
			if(lstCategory.Items.Count >= 1)
                lstCategory.Items[0].Selected = true; 
           
            CheckBoxes.Items.Clear();
            CheckBoxes.Items.Add(new MobileListItem("Billable"));
            CheckBoxes.Items.Add(new MobileListItem("Request reimbursement"));
            // Item 0 is Billable and item 1 is Request reimbursement. cmdExpSub_Click reads them
            // by these positions, so the order must not change.
            CheckBoxes.Items[0].Selected = true;
            CheckBoxes.Items[1].Selected = true;
        }

		private EntryObject GetEntryObject()
		{
			// Returns null when no entry is in session; the cast throws if the key holds another
			// type.
			return	(EntryObject)Session["EntryObject"];
		}

        /// <summary>
        /// Sets the controls from the stored entry. A list item is selected when its Value string
        /// equals the stored id's ToString(); if none matches, nothing is selected.
        /// </summary>
        private void PrepareEdittingData()
        {
            EntryObject e = GetEntryObject();
            if(e == null) return;

            Calendar1.SelectedDate = e.EntryDate;

            WASP_UI.FillProjectAssignmentIntoCombo(lstPro, init.EmployeeID, init.Prefs.EDFROM, init.Prefs.EDTO);
            foreach(MobileListItem i in lstPro.Items)
            {
                if(i.Value == e.ProjectId.ToString())
                {
                    i.Selected = true;
                    break;
                }
            }

            WASP_UI.FillCategoryList(lstCategory);
            foreach(MobileListItem i in lstCategory.Items)
            {
                if(i.Value == e.TaskCateId.ToString())
                {
                    i.Selected = true;
                    break;
                }
            }
            
            CheckBoxes.Items.Clear();
            CheckBoxes.Items.Add(new MobileListItem("Billable"));
            CheckBoxes.Items.Add(new MobileListItem("Request reimbursement"));
            CheckBoxes.Items[0].Selected = e.ChargeToClient;
            CheckBoxes.Items[1].Selected = e.RequestReimbursement;

            // The "F" format uses the culture's default of two decimals, so 12.5 shows as "12.50".
            txtAmount.Text = e.DurationAmount.ToString("F");
            txtExpDesc.Text = e.Description;
            txtRef.Text = e.ReferenceNumber;
        }

		private void FillDate()
		{
			EntryObject e = GetEntryObject();
            
            if(e == null) return;

            // ToShortDateString follows the current culture.
            lnkDate.Text = DATE_HEAD + e.EntryDate.ToShortDateString();
            lnkDate.NavigateUrl = "#frmDate";
        }

        private void FillProject()
        {
            EntryObject e = GetEntryObject();

            if(e == null) return;

            // The loop has no break, so if several items share the id the last one sets the text.
            // If none match, the link keeps its previous text.
            for(int i = 0;i < lstPro.Items.Count;i++)
                if(lstPro.Items[i].Value == e.ProjectId.ToString())
			        lnkProject.Text = Server.HtmlDecode(init.Prefs.ITEPRO).Trim() + ":\t" + lstPro.Items[i].Text;
            
			lnkProject.NavigateUrl = "#frmPro";
		}

		private void FillCategory()
		{
			EntryObject e = GetEntryObject();
            
            if(e == null) return;
			for(int i = 0;i < lstCategory.Items.Count;i++)
                if(lstCategory.Items[i].Value == e.TaskCateId.ToString())
			        lnkCategory.Text = "Category:\t" + lstCategory.Items[i].Text;
			// Category also links to frmPro, because project and category are chosen together on
			// that form.
			lnkCategory.NavigateUrl = "#frmPro";
		}

		private void FillOthers()
		{
            EntryObject e = GetEntryObject();

            if(e == null) return;

            lnkRefNum.Text = "Reference number:" + e.ReferenceNumber;
            lnkRefNum.NavigateUrl = "#frmExp";
            lnkAmount.Text = "Amount:" + e.DurationAmount.ToString("F");
            lnkAmount.NavigateUrl = "#frmExp";
            lnkDescription.Text = DESC_HEAD + e.Description;
            lnkDescription.NavigateUrl = "#frmExp";
            lnkCTC.Text = "Billable:\t" + (e.ChargeToClient ? "Yes" : "No");
            lnkCTC.NavigateUrl = "#frmExp";
            lnkReim.Text = "Request reimbursement:\t" + (e.RequestReimbursement ? "Yes" : "No");
            lnkReim.NavigateUrl = "#frmExp";
        }

		private void MakeEntryObject(string strID)
		{
            // The new EntryObject replaces any earlier one under the same key, since Session.Add
            // overwrites an existing item. new Guid throws FormatException for a malformed id,
            // which Page_Load's catch handles.
            init.RemoveUnusedSessionVariables();
			Session.Add("EntryObject", new EntryObject("expense",new Guid(strID)));

            // The Prepare methods run before FillProject and FillCategory because those look up
            // display text in the freshly filled lists.
            if(strID != Guid.Empty.ToString())
                PrepareEdittingData();
            else 
                PrepareNewEntry();

            FillDate();
            FillProject();
            FillCategory();
            FillOthers();

            // For the browse action every link returns to the index, Save is hidden and the back
            // button reads OK, giving a view-only page.
            if(init.GetAction() == Category.expense_browse)
            {
                lnkDate.NavigateUrl = "#frmIndex";
                lnkProject.NavigateUrl = "#frmIndex";
                lnkCategory.NavigateUrl = "#frmIndex";
                lnkRefNum.NavigateUrl = "#frmIndex";
                lnkAmount.NavigateUrl = "#frmIndex";
                lnkDescription.NavigateUrl = "#frmIndex";
                lnkCTC.NavigateUrl = "#frmIndex";
                lnkReim.NavigateUrl = "#frmIndex";
                cmdSave.Visible = false;
                cmdIndexBack.Text = "OK";
            }
        }

        /// <summary>
        /// Shows an expense without building an EntryObject: the id is sent to ActualExpenseGetInfo
        /// and the first element of the returned XML supplies the link texts. Save is always hidden
        /// here.
        /// </summary>
        private void FillUnchangableExpense(string strId)
        {            
            CNorleraXmlTextReader xrd = null;
			try
			{
				// SecurityElement.Escape replaces <, >, &, quotes and apostrophes so the id cannot
				// alter the XML structure.
				string strXml = "<GetInfo:ID xmlns:GetInfo=\"http://www.privotia.com/schemas/getinfo.xsd\">" + System.Security.SecurityElement.Escape(strId) + "</GetInfo:ID>";

				strXml = TWDatabase.ExecuteMethod("ActualExpenseGetInfo", strXml);
            
				xrd = CommonFunction.GetXmlReaderForElement(strXml);
                cmdSave.Visible = false;
                cmdIndexBack.Text = "OK";

                // The reader is not advanced inside the loop, so the loop reads the current
                // element once and then stops.
                while(!xrd.EOF && xrd.NodeType != XmlNodeType.EndElement)
				{
                    // This reply uses lowercase attribute names, unlike the uppercase names
                    // EntryObject reads.
                    lnkDate.Text = "date:" + xrd.GetAttDate("date").ToShortDateString();
                    lnkProject.Text = init.Prefs.ITEPRO.Trim() + ":\t" + xrd.GetAttribute("proname");
                    lnkCategory.Text = "Category:" + xrd.GetAttribute("category");

                    lnkRefNum.Text = "Reference Number:" + xrd.GetAttribute("invnum");
                    lnkAmount.Text = "Amount:" + xrd.GetAttDouble("amount").ToString("F");
                    lnkDescription.Text ="Description:" + xrd.GetAttribute("desc");
                    lnkCTC.Text = "Billable:" + (xrd.GetAttribute("billable") == "T" ? "Yes" : "No");
                    lnkReim.Text = "Request reimbursement:" + (xrd.GetAttribute("reqrei") == "T" ? "Yes" : "No");
                    
                    lnkDate.NavigateUrl = "#frmIndex";
                    lnkProject.NavigateUrl = "#frmIndex";
                    lnkCategory.NavigateUrl = "#frmIndex";
                    lnkRefNum.NavigateUrl = "#frmIndex";
                    lnkAmount.NavigateUrl = "#frmIndex";
                    lnkDescription.NavigateUrl = "#frmIndex";
                    lnkCTC.NavigateUrl = "#frmIndex";
                    lnkReim.NavigateUrl = "#frmIndex";
                    break;
                }
			}
			finally
			{
                if(xrd != null)
				    xrd.Close();
			}
        }
        
        protected System.Web.UI.MobileControls.Label Label3;
        protected System.Web.UI.MobileControls.TextBox txtRef;
        protected System.Web.UI.MobileControls.Label Label1;
        protected System.Web.UI.MobileControls.CompareValidator CompareValidator1;
        protected System.Web.UI.MobileControls.TextBox txtAmount;
        protected System.Web.UI.MobileControls.Label Label4;
        protected System.Web.UI.MobileControls.Form frmExp;
		protected System.Web.UI.MobileControls.Command cmdIndexBack;
		protected System.Web.UI.MobileControls.Command cmdSave;
		protected System.Web.UI.MobileControls.List lstData;
		protected System.Web.UI.MobileControls.Form frmIndex;
		protected System.Web.UI.MobileControls.Command cmdBack;
		protected System.Web.UI.MobileControls.Calendar Calendar1;
		protected System.Web.UI.MobileControls.Command cmdToday;
		protected System.Web.UI.MobileControls.Form frmDate;
		protected System.Web.UI.MobileControls.SelectionList lstPro;
		protected System.Web.UI.MobileControls.Command cmdProOK;
		protected System.Web.UI.MobileControls.Command cmdProCancel;
		protected System.Web.UI.MobileControls.Form frmPro;
        protected System.Web.UI.MobileControls.Label Label2;
        protected initial init;
        protected System.Web.UI.MobileControls.Label lblProject;
		protected System.Web.UI.MobileControls.SelectionList lstCategory;
        protected System.Web.UI.MobileControls.TextView tvErrorMsg;
        protected System.Web.UI.MobileControls.Command cmdErrorOK;
        protected System.Web.UI.MobileControls.Form frmError;
        protected System.Web.UI.MobileControls.SelectionList CheckBoxes;
        protected System.Web.UI.MobileControls.Link lnkDate;
        protected System.Web.UI.MobileControls.Link lnkProject;
        protected System.Web.UI.MobileControls.Link lnkCategory;
        protected System.Web.UI.MobileControls.Link lnkRefNum;
        protected System.Web.UI.MobileControls.Link lnkAmount;
        protected System.Web.UI.MobileControls.Link lnkDescription;
        protected System.Web.UI.MobileControls.Link lnkCTC;
        protected System.Web.UI.MobileControls.Link lnkReim;

        /// <summary>
        /// init is rebuilt on every request and is not kept between postbacks; the entry carries
        /// over only through session and the controls' view state. Entries are built only on the
        /// first request. With an id in the query string the entry is loaded for edit or browse.
        /// Without one, the add action gets a blank entry, and any other action builds nothing.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            init = new initial(this);

            if(!IsPostBack)
            {
                lblProject.Text = Server.HtmlDecode(init.Prefs.ITEPRO).Trim() + ":";

                if(this.Request.QueryString["id"] != null)
                {
                    try
                    {
                        MakeEntryObject(this.Request.QueryString["id"]);
                    }
                    catch
                    {
                        // Any exception from MakeEntryObject, such as a malformed id or a failed
                        // load, falls back to the read-only display.
                        FillUnchangableExpense(this.Request.QueryString["id"]);
                    }
                }
                else if(init.GetAction() == Category.expense_add)
                {
                    MakeEntryObject(Guid.Empty.ToString());
                    // An add starts at the date form and then steps through project and amount.
                    ActiveForm = this.frmDate;
                }
            }
        }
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
            this.cmdSave.Click += new EventHandler(cmdSave_Click);
            this.cmdIndexBack.Click += new EventHandler(this.GoHome);
            this.cmdToday.Click += new EventHandler(cmdToday_Click);
            this.Calendar1.SelectionChanged += new EventHandler(Calendar1_SelectionChanged);
            this.cmdBack.Click += new EventHandler( this.GoIndex );
            this.frmDate.Activate += new EventHandler(frmDate_Activate);
            this.cmdProOK.Click += new EventHandler( cmdProOK_Click );
            this.cmdProCancel.Click += new EventHandler( this.GoIndex );
            this.cmdExpSub.Click += new EventHandler( cmdExpSub_Click );
            this.cmdExpCancel.Click += new EventHandler( this.GoIndex );
            this.cmdErrorOK.Click += new System.EventHandler( this.GoIndex );
            this.Load += new System.EventHandler(this.Page_Load);
        }

		#endregion

        /// <summary>
        /// Sets both the calendar and the entry to today. An add moves on to the project form and
        /// an edit returns to the index; any other action stays on the current form.
        /// </summary>
        private void cmdToday_Click(object sender, EventArgs e)
        {
            EntryObject entryObject = GetEntryObject();
            if(entryObject == null)
				return;
            Calendar1.SelectedDate = DateTime.Today;
            entryObject.EntryDate = Calendar1.SelectedDate;
            FillDate();

            switch(init.GetAction())
			{
				case Category.expense_add:	 ActiveForm = this.frmPro;  break;
				case Category.expense_edit: ActiveForm = frmIndex;      break;
            }
        }

        private void Calendar1_SelectionChanged(object sender, EventArgs e)
        {
            EntryObject entryObject = GetEntryObject();
            if(entryObject == null)
				return;
            // The same flow as cmdToday_Click, but using the date the user picked.
            entryObject.EntryDate = Calendar1.SelectedDate;
            FillDate();

            switch(init.GetAction())
			{
				case Category.expense_add:	 ActiveForm = frmPro;  break;
				case Category.expense_edit: ActiveForm = frmIndex;      break;
            }
        }

        private void cmdProOK_Click(object sender, System.EventArgs e)
        {
            EntryObject entryObject = GetEntryObject();
			if(entryObject == null)
				return;

            // Stops with an error form when no project is chosen; the entry keeps its earlier
            // project.
            if(lstPro.Selection == null)
            {
                tvErrorMsg.Text = "You must select a project.";
                ActiveForm = frmError;
                return;
            }
			entryObject.ProjectName = lstPro.Selection.Text;
            entryObject.ProjectId   = TRACKIT_ID.Parse(lstPro.Selection.Value);
            FillProject();

            entryObject.TaskCategoryName = lstCategory.Selection.Text; 
            entryObject.TaskCateId       = TRACKIT_ID.Parse(lstCategory.Selection.Value);
            FillCategory();

            // An add moves on to the amount form and an edit returns to the index.
            switch(init.GetAction())
			{
				case Category.expense_add:	ActiveForm = frmExp;	break;
				case Category.expense_edit: ActiveForm = frmIndex;  break;
            }
        }

        /// <summary>
        /// During an add, the calendar keeps its current date. Otherwise the stored date is
        /// reloaded so the calendar shows the entry's date whenever the form is reopened.
        /// </summary>
        private void frmDate_Activate(object sender, System.EventArgs e)
        {
            if(init.GetAction() == Category.expense_add)
                return;

            EntryObject entryObject = GetEntryObject();
            if(entryObject == null) return;
            Calendar1.SelectedDate = entryObject.EntryDate;
        }
        
        private void cmdExpSub_Click(object sender, System.EventArgs e)
        {
            EntryObject entryObject = GetEntryObject();
            if(entryObject == null)
				return;

            try
            {
                // The amount is parsed first, so invalid input leaves every other field unchanged.
                // Double.Parse follows the current culture's number format.
                entryObject.DurationAmount = System.Double.Parse(txtAmount.Text);
            }
            catch
            {
                tvErrorMsg.Text = "Please enter a numeric value in the 'Amount' field.";
                ActiveForm = frmError;
                return;
            }
            // Relies on the item order set in the Prepare methods: 0 is Billable and 1 is Request
            // reimbursement.
            entryObject.ChargeToClient   = CheckBoxes.Items[0].Selected;
            entryObject.RequestReimbursement = CheckBoxes.Items[1].Selected;
            entryObject.ReferenceNumber  = txtRef.Text;
            entryObject.Description      = txtExpDesc.Text.Trim();
            FillOthers();

            ActiveForm = frmIndex;

        }

        private void cmdSave_Click(object sender, System.EventArgs e)
        {
			// Without a security object or modify access for expenses, Save silently does nothing.
			if (init.m_oSecurity == null || !init.m_oSecurity.HasModifyAccess(WASPSecurityBits.ExpenseWriteItem))
				return;

            EntryObject entryObject = GetEntryObject();
			if(entryObject == null)
				return;

			try
			{
				switch(init.GetAction())
				{
					case Category.expense_add:
                        // A new expense is saved with RECORD_NEW_GUID as its id, while an edit
                        // passes the entry's own ID. The other arguments are the same in both
                        // calls.
                        Expenses.SaveExpense(Privotia.TrackIT.CONSTANT.RECORD_NEW_GUID, entryObject.ProjectId, init.EmployeeID,
							entryObject.TaskCateId, entryObject.EntryDate, "", entryObject.ReferenceNumber,
							entryObject.DurationAmount, 0, 0, 0, 0, entryObject.Description, entryObject.RequestReimbursement,
							entryObject.ChargeToClient, null);

						// Only an add switches init to browse state before returning home; edits
						// leave the state unchanged.
						init.SetProgramStateBrowse();

						break;
					case Category.expense_edit:
                        Expenses.SaveExpense(entryObject.ID, entryObject.ProjectId, init.EmployeeID,
							entryObject.TaskCateId, entryObject.EntryDate, "", entryObject.ReferenceNumber,
							entryObject.DurationAmount, 0, 0, 0, 0, entryObject.Description,
							entryObject.RequestReimbursement, entryObject.ChargeToClient, null);
						break;
					default:
						RedirectToMobilePage("homeWASP.aspx");
						break;
				}
				RedirectToMobilePage("homeWASP.aspx");
			}
			catch(System.Exception ex)
			{
				// The exception's message is shown on frmError, and cmdErrorOK leads on to
				// GoIndex.
				tvErrorMsg.Text = ex.Message;
				ActiveForm = frmError;
			}
        }  

        private void GoHome(object sender, System.EventArgs e)
        {
            RedirectToMobilePage("homeWASP.aspx");
        }

        /// <summary>
        /// Clears any error text first. During a time or expense add it leaves for the home page;
        /// the partly filled entry stays in session but is not saved. Otherwise it returns to the
        /// index form.
        /// </summary>
        private void GoIndex(object sender, System.EventArgs e)
        {
            tvErrorMsg.Text = "";
            
            if(init.GetAction() ==  Category.time_add || init.GetAction() == Category.expense_add)
                RedirectToMobilePage("homeWASP.aspx");
            else
                ActiveForm = frmIndex;
        }
    }
}
