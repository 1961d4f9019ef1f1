namespace webservicesUI.controls{
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using webservicesUI.classes;
	using Privotia.Shared;

	/// <summary>
	///	CDropDownListLoad server control.
	///</summary>
	[DefaultProperty("Text"), 
	ToolboxData("<{0}:CDropDownList runat=server></{0}:CDropDownList>")]
	public class CDropDownList : System.Web.UI.WebControls.DropDownList, INamingContainer
	{
		/// <summary>
		/// This stores the value of the SQL query associated with the
		/// control.
		/// </summary>
		internal string m_sSQL;
		/// <summary>
		/// This stores the value of the field name associated with the
		/// control.
		/// </summary>
		private string			m_sField;
		/// <summary>
		/// This stores the value of the table name associated with the
		/// control.
		/// </summary>
		private string			m_sTable;
		/// <summary>
		/// This stores the value of the title associated with the
		/// control.
		/// </summary>
		private string			m_sTitle;
		/// <summary>
		/// This stores whether there are more items in the dropdown list
		/// </summary>
		private bool			m_bMore;
		/// <summary>
		/// This stores whether a custom attached is to be used
		/// </summary>
		private string			m_sCustomTemplateID;
		/// <summary>
		/// This stores a custom field ID
		/// </summary>
		private string 			m_sCustomFieldID;
		/// <summary>
		/// Is the field required?
		/// </summary>
		private string			m_sRequired;
		/// <summary>
		/// This stores the page associated with the control.
		/// </summary>
		protected CPage			m_cpPage;
		/// <summary>
		/// This stores the dataset from the session associated 
		/// with the control.
		/// </summary>
		protected CDataSet		m_dsSessionDataSet;
		/// <summary>
		/// This stores the datatable from the dataset from the 
		/// session associated with the control.
		/// </summary>
		protected CDataTable	m_dtSessionDataTable;
		/// <summary>
		/// This stores whether to sort the data
		/// </summary>
		private bool			m_bSort;

		/// <summary>
		/// This is used as a row index into the session table, not as a database key. The default
		/// of 0 reads the first row.
		/// </summary>
		private int				m_iRecordID = 0;

		/// <summary>
		/// When true, a table already cached in the session under this control's ID is reused
		/// instead of queried again.
		/// </summary>
		public bool				SaveState = true;
		
		/// <summary>
		/// This stores the session token from the page.
		/// </summary>
		protected object		m_objSessionToken;

		/// <summary>
		/// This gets or sets the custom template ID associated with the control.
		/// </summary>
		[Bindable(true), 
		Category("Appearance"), 
		DefaultValue("")]
		public string CUSTOMTEMPLATEID{
			set{m_sCustomTemplateID = value;}
			get{return m_sCustomTemplateID;}
		}
		/// <summary>
		/// Gets or sets the custom field ID associated with the control.
		/// </summary>
		public string CUSTOMFIELDID{
			set{m_sCustomFieldID = value;}
			get{return m_sCustomFieldID;}
		}
		/// <summary>
		/// Gets or sets the Required flag associated with the field the control represents.
		/// </summary>
		public string REQUIRED{
			set{m_sRequired = value;}
			get{return m_sRequired;}
		}
		/// <summary>
		/// This gets or sets the title of the dropdownlist.
		/// </summary>
		public string TITLE{
			set{m_sTitle = value;}
			get{return m_sTitle;}
		}
		/// <summary>
		/// Gets or sets the flag indicating whether there are more items in
		/// the dropdown list
		/// </summary>
		public bool MORE{
			set{m_bMore=value;}
			get{return m_bMore;}
		}
		/// <summary>
		/// Sets the field name for the DB accociated with the control.
		/// </summary>
		public string FIELD{
			set{m_sField = value;}
		}
		/// <summary>
		/// Sets the table name for the DB associated with the control.
		/// </summary>
		public string TABLE{
			set{m_sTable = value;}
		}
		/// <summary>
		/// Sets the record ID for the DB associated with the control.
		/// </summary>
		public int RECORD{
			set{m_iRecordID = value;}
		}

		/// <summary>
		/// Sets whether to use sorting or not.
		/// </summary>
		public bool SORT{
			set{m_bSort = value;}
		}

		/// <summary>
		/// constructor
		/// </summary>
		public CDropDownList(string sSql){
			this.m_sSQL = sSql;
		}
		/// <summary>
		/// constructor
		/// </summary>
		public CDropDownList(){}

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.Load += new System.EventHandler(Control_Load);

            // If the session has no "dataSet", m_dsSessionDataSet stays null and DataBind will
            // throw on its first use. This also reads the table named by TABLE, so TABLE must be
            // set before OnInit.
            if(Page.Session["dataSet"] != null)
            {
                m_dsSessionDataSet = (CDataSet) Page.Session["dataSet"];
                m_dtSessionDataTable = m_dsSessionDataSet.Tables[m_sTable];
            }
        }

		/// <summary>
		/// The load event
		/// </summary>
		public void Control_Load(object sender, EventArgs eArgs){
			if(!this.Page.IsPostBack){
                GetData();
			}
		}

		/// <summary>
		/// this method populates the property values of a child control
		/// </summary>
		public void GetData() {
			//get the session token; it will be throughout the entire web control
			m_objSessionToken = ((CPage)Page).GetSessionToken();

			// With no SQL the items are not rebound, so items added at design time or by code are
			// kept.
			if(this.m_sSQL != null && this.m_sSQL != ""){
				DataBind(false);
			}
			// Any failure in finding the stored value, such as a missing table, row or field, is
			// swallowed, and the list keeps its default selection.
			try{
				//only proceed if this is not being used as a client-side - server-side hybrid control
				if(this.m_sField != null && this.m_sTable != null){
					if (this.m_sField == "SOFTWARE")
						SoftwareWorkaround();
					else 
						SelectedIndex = Items.IndexOf(Items.FindByValue(this.getBoundData(m_sField, m_sTable, m_iRecordID)));
				}
			}catch{}
		}

        /// <summary>
        /// This method populates the items of the server control.
        /// </summary>
        /// <param name="bReBind">Whether to rebind.</param>
        public void DataBind(bool bReBind)
        {
            m_objSessionToken = ((CPage)Page).GetSessionToken();

            // The session cache is keyed by the control ID, so two lists with the same ID on
            // different pages share one cached table.
            if (m_dsSessionDataSet.Tables.Contains(ID))
                if (!SaveState || bReBind)
                    m_dsSessionDataSet.Tables.Remove(ID);

            // On a postback the items come back from view state, so the list is rebound only when
            // asked to or on the first request.
            if (bReBind || !Page.IsPostBack)
            {
                if (!m_dsSessionDataSet.Tables.Contains(ID))
                    m_dsSessionDataSet.Tables.Add(new CDataTable(CDataWrapper.ExecuteQuery(m_sSQL, m_objSessionToken)), ID);

                // When sorting is on and the table has no rows, DataSource is left unset, and
                // DataBind runs on whatever was bound before.
                if (m_bSort)
                {
                    CDataTable dtTable = m_dsSessionDataSet.Tables[ID];
                    if (dtTable.Rows.Count > 0)
                    {
                        // The query must return columns named ID and NAME. Sorting is done on
                        // NAME, and the same two columns are bound below.
                        dtTable.DefaultView.Sort = "NAME ASC";
                        DataSource = dtTable.DefaultView;
                    }
                }
                else
                    DataSource = m_dsSessionDataSet.Tables[ID];

                DataValueField = "ID";
                DataTextField = "NAME";
                DataBind();
            }
        }
		
		/// <summary>
		/// This is necessary for backwards compatibility.  The value in the database is different,
		/// and we don't feel like changing it.
		/// </summary>
		protected void SoftwareWorkaround()
		{
			// Row 0 is always read here, not m_iRecordID. Both the BOTH value and the
			// single-product value select index 1. Any other value leaves the selection unchanged.
			if (this.ID.Equals("ddlEmployeeSoftware"))
			{
				if (this.getBoundData(m_sField, m_sTable, 0).Equals(CONSTANTS.SOFTWARE_NONE))
					this.SelectedIndex = 0;
				if (this.getBoundData(m_sField, m_sTable, 0).Equals(CONSTANTS.SOFTWARE_TET))
					this.SelectedIndex = 1;
				if (this.getBoundData(m_sField, m_sTable, 0).Equals(CONSTANTS.SOFTWARE_BOTH))
					this.SelectedIndex = 1;
			}
			if (this.ID.Equals("ddlManagerSoftware"))
			{
				if (this.getBoundData(m_sField, m_sTable, 0).Equals(CONSTANTS.SOFTWARE_NONE))
					this.SelectedIndex = 0;
				if (this.getBoundData(m_sField, m_sTable, 0).Equals(CONSTANTS.SOFTWARE_PRO))
					this.SelectedIndex = 1;
				if (this.getBoundData(m_sField, m_sTable, 0).Equals(CONSTANTS.SOFTWARE_BOTH))
					this.SelectedIndex = 1;
			}
		}
		
		/// <summary>
		/// This method sorts the items in the list alphabetically.
		/// </summary>
		public void SortItems()
		{
			// The items are copied into an array because the collection cannot be sorted in place.
			// They are then cleared and re-added in the sorted order.
			ListItem[]	aliItems = new ListItem[Items.Count];
			int			i = 0;
			foreach(ListItem li in Items)
				aliItems[i++] = li;
			Array.Sort(aliItems, new ListItemComparer());
			Items.Clear();
			Items.AddRange(aliItems);
		}
        

		/// <summary>
		/// This function accesses the session to obtain
		/// the value of the field name for the given table
		/// name and record ID from the DB.
		/// </summary>
		/// <returns>The value of the field name.</returns>
		public string GetBoundData()
		{
			return getBoundData(m_sField, m_sTable, m_iRecordID);
		}

		/// <summary>
		/// This function accesses the session to obtain
		/// the value of this.field name for the given table
		/// name and record ID from the DB.
		/// </summary>
		/// <param name="sFieldName">The field name.</param>
		/// <param name="sTableName">The table name.</param>
		/// <param name="iRecordID">The record ID.</param>
		/// <returns>The value of the field name.</returns>
		protected string getBoundData(string sFieldName, string sTableName, int iRecordID)
		{
			// sTableName is ignored and m_sTable is always used. A missing table, row or field
			// throws here.
			return this.m_dsSessionDataSet.Tables[this.m_sTable].Rows[iRecordID][sFieldName].ToString();
		}
	}
}

public class ListItemComparer: System.Collections.IComparer 
{
    /// <summary>
    /// Compares two objects
    /// </summary>
    public int Compare(object a, object b)
    {
        // Comparison is on the display text only and ignores case, so "b" and "B" rank equal and
        // their final order is not defined.
        System.Collections.CaseInsensitiveComparer comp = new System.Collections.CaseInsensitiveComparer();
        return comp.Compare(((System.Web.UI.WebControls.ListItem)a).Text, ((System.Web.UI.WebControls.ListItem)b).Text);
    }

}
