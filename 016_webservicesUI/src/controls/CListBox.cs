using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using webservicesUI.classes;
using Privotia.Shared;

namespace webservicesUI.controls
{
	/// <summary>
	/// List box filled from a query result that is cached in the session data set, in a table named
	/// after the control ID.
	/// </summary>
	[
		DefaultProperty("Text"),
			ToolboxData("<{0}:CListBox runat=server></{0}:CListBox>")
	]
	public class CListBox : System.Web.UI.WebControls.ListBox
	{
		#region Properties
		internal string m_sSQL;
		internal bool m_bRefresh;

		string m_sField;
		string m_sTable;
		string m_sTitle;
		int m_iRecordID;
		string m_sCustomTemplateID;
		string m_sCustomFieldID;
		string m_sRequired;	// Made this a string so we could have three possible states

		string m_itemsselected;
		int m_iSelectedItemsCount;
		bool m_bSort = false;

		[
			Bindable(true),
			Category("Appearance"),
			DefaultValue("")
		]
		public string CUSTOMTEMPLATEID
		{
			get {return m_sCustomTemplateID;}
			set {m_sCustomTemplateID = value;}
		}

		public string CUSTOMFIELDID
		{
			get {return m_sCustomFieldID;}
			set {m_sCustomFieldID = value;}
		}

		public string TITLE
		{
			get {return m_sTitle;}
			set {m_sTitle = value;}
		}

		public string REQUIRED
		{
			get {return m_sRequired;}
			set {m_sRequired = value;}
		}

		public string FIELD
		{
			set {m_sField = value;}
		}

		public string TABLE
		{
			set {m_sTable = value;}
		}

		public int RECORD
		{
			set {m_iRecordID = value;}
		}

		public string ItemsSelected
		{
			set {m_itemsselected = value;}
		}

		public int SelectedItemsCount
		{
			get {return m_iSelectedItemsCount;}
		}

		public bool SORT
		{
			set {m_bSort = value;}
		}
		#endregion


		#region Event Handling
		protected override void OnPreRender(EventArgs e)
		{
			// ItemsSelected is a comma-separated list of values. Matching items are selected and
			// other items are not deselected. Entries are not trimmed, so "1, 2" will not match
			// the value "2".
			if(m_itemsselected != null && m_itemsselected.Length > 0)
			{
				string temp = m_itemsselected;
				string[] arr = temp.Split(',');
				for(int i = 0; i<this.Items.Count; i++)
				{
					if(arr.Length > 0)
					{
						for(int j=0; j<arr.Length; j++)
						{
							if(this.Items[i].Value == arr[j].ToString())
							{
								Items[i].Selected = true;
							}
						}
					}
				}
			}
			base.OnPreRender(e);
		}
		#endregion


		#region Loaded Event
		
		protected override void OnInit(EventArgs e)
		{
			Load += new System.EventHandler(this.Control_Load);
			base.OnInit(e);
		}
		
		//Control Load event handler
		protected virtual void Control_Load(object o, EventArgs eArg)
		{
			// Bind the text for the control.
			if (!(Page.IsPostBack))
			{
				// Postbacks keep the items from view state, so the query runs only on the first
				// request or through DataBind(bool).
				GetData();
			}
		}
		#endregion


	
		#region Data Binding
		public void DataBind(bool bRebind)
		{
			// The flag stays set on this instance, so later GetData calls also drop the cached
			// table and rebind.
			m_bRefresh = bRebind;
			GetData();
		}


		// Called by Control_Load() to execute the stored SQL statement (m_sSQL) then
		// create a data object to bind with this control
		internal void GetData()
		{
			if(this.m_sSQL != null && m_sSQL != "")
			{
				// if the refresh flag is set, remove the table first
				if(m_bRefresh && ((CDataSet) Page.Session["dataSet"]).Tables.Contains(this.ID))
					((CDataSet) Page.Session["dataSet"]).Tables.Remove(this.ID);

				// The cache is keyed only by control ID, so boxes with the same ID share one table
				// for the session.
				if(!((CDataSet) Page.Session["dataSet"]).Tables.Contains(this.ID))
				{
					// add the table to the data set
					CDataTable table = new CDataTable();
					table.TableName = this.ID;
					
					// add the base columns
					table.Columns.Add("ID");
					table.Columns.Add("NAME");

					CNorleraXmlTextReader reader = new CNorleraXmlTextReader(CDataWrapper.ExecuteQuery(m_sSQL, ((CPage)Page).GetSessionToken()));

					// Find the RESULTS element (if it exists), and advance to the first RESULT element (if it exists)
					do
					{
						if(reader.Name == "RESULTS")
							break;
					}while(reader.Read());

					reader.Read();

					while(reader.Name == "RESULT")
					{
						table.Rows.Add(new object [] {reader["ID"], CCustomTerminology.EmbedTerminology(reader["NAME"])});
						reader.Read();
					}

					// save the table
					((CDataSet) Page.Session["dataSet"]).Tables.Add(table, this.ID);
					reader.Close();
				}


				// bind it to the list box
				// only if there isn't existing items or if want to refresh
				if(Items.Count <= 0 || m_bRefresh)
				{
					CDataTable dataView;
					if(m_bSort)
					{
						// sort the items
						dataView = ((CDataSet) Page.Session["dataSet"]).Tables[this.ID];
						// The sort is set on the cached table's default view, so it stays on that
						// table for later binds.
						dataView.DefaultView.Sort = "NAME ASC";
						DataSource = dataView.DefaultView;
					} else {
						this.DataSource = ((CDataSet)Page.Session["dataSet"]).Tables[this.ID];
					}

					// assign a text column and a value column
					DataValueField = "ID";
					DataTextField = "NAME";
			
					// Bind
					DataBind();	
				} // end if
			}	// end if m_sSQL !=

			// check to see if bound field and table was set
			if(this.m_sField != null && this.m_sTable != null)
			{
				// When no item has the bound value, IndexOf gives -1, which clears the selection.
				// m_iRecordID is the row index and is 0 if never set.
				SelectedIndex = Items.IndexOf(Items.FindByValue(getBoundData(m_sField, m_sTable, m_iRecordID)));
			} else
				// this triggered when data is pulled from a view and not a table host
				if(this.m_sField != null && this.m_sTable == null)
				{
					this.SelectedIndex = Items.IndexOf(Items.FindByValue(getBoundData(m_sField)));	
				}
		}

		// returns the data of the first record in a view
		protected string getBoundData(string sFieldName)
		{
			// Requires the currView query parameter; the view table name is its upper-cased value.
			CDataTable viewData = ((CDataSet) Page.Session["dataSet"]).Tables[Page.Request.QueryString["currView"].ToUpper()];

			// The table must have at least one row.
			return viewData.Rows[0][sFieldName].ToString();
		}

		// returns the data of the record specified in a view
		protected string getBoundData(string sFieldName, int iRecordID)
		{
			CDataTable viewData = ((CDataSet) Page.Session["dataSet"]).Tables[Page.Request.QueryString["currView"].ToUpper()];

			return viewData.Rows[iRecordID][sFieldName].ToString();
		}

		// returns the data of the first record
		protected string getBoundData (string sFieldName, string sTableName)
		{
			CDataTable viewData = ((CDataSet) Page.Session["dataSet"]).Tables[sTableName];
			
			return viewData.Rows[0][sFieldName].ToString();
		}

		// returns the data of the record specified
		protected string getBoundData(string sFieldName, string sTableName, int iRecordID)
		{
			CDataTable viewData = ((CDataSet) Page.Session["dataSet"]).Tables[sTableName];

			return viewData.Rows[iRecordID][sFieldName].ToString();
		}
		#endregion
	}
}
