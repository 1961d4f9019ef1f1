using System;
using System.Collections;
using System.Data;
using Privotia.Shared;
using webservicesUI.classes;
using webservicesUI.controls;

namespace webservicesUI
{
	/// <summary>
	/// Advanced settings page for a custom field template: it fills the available and assigned item
	/// lists and saves the template with its values and assignments in one service call.
	/// </summary>
	public class frm_customfields_template_advanced : CForm
	{
		protected CClientSideListBox lstCustFieldTempAdvAvailableCategories;
		protected CLabel lblCustFieldTempAdvAvailableCategories;
        protected CLabel lblCustFieldTempAdvAssignedCategories;
        protected CClientSideListBox lstCustFieldTempAdvAssignedCategories;
	
		#region Methods

        protected override void changeRecord()
        {
            base.changeRecord();
        }

        private void Page_Load(Object sender, EventArgs e)
        {
            string s_LinkType = "";

			if (!IsPostBack)
			{	
                // These lists are bound only on the first load. On postback their contents come
                // from the client-side list state.
                if (m_dsCDataSet.Tables["AVAILABLEITEMS"] != null)
                    FillCategoriesList(lstCustFieldTempAdvAvailableCategories, m_dsCDataSet.Tables["AVAILABLEITEMS"]);

                if (m_dsCDataSet.Tables["ASSIGNEDITEMS"] != null)
                    FillCategoriesList(lstCustFieldTempAdvAssignedCategories, m_dsCDataSet.Tables["ASSIGNEDITEMS"]);
			}

            // This is read on every request, postbacks included, so the lists are disabled again
            // each time. The label text below is set only on the first load.
            s_LinkType = Session["linktype"].ToString();

            // Disable list unless linktype is X (categories) or M (time sheets)
            if (s_LinkType != "X" && s_LinkType != "M")
            {
                lstCustFieldTempAdvAssignedCategories.Enabled = false;
                lstCustFieldTempAdvAvailableCategories.Enabled = false;
                lstCustFieldTempAdvAssignedCategories.BackColor = System.Drawing.Color.Gray;
                lstCustFieldTempAdvAvailableCategories.BackColor = System.Drawing.Color.Gray;
            }

            if (!IsPostBack)
            {
                // Any link type other than X gets the time sheet label, including link types whose
                // lists were just disabled.
                if (s_LinkType == "X")
                    s_LinkType = "<X> categories";
                else
                    s_LinkType = "<TS>";

                lblCustFieldTempAdvAvailableCategories.Text = "Available " + s_LinkType + ":";
                lblCustFieldTempAdvAssignedCategories.Text = s_LinkType + " assigned to:";
            }

		}

        
        public override void saveRecord()
        {
            // if we are doing an auto save and have the value page in the dataset, remove the blank item
            // to prevent ID -100 from being assigned to the default
            if (m_dsCDataSet.Tables.Contains("VALUES")) {
                // The filter compares ID as a string, so it only matches a row whose ID is exactly
                // "-100".
                DataRow[] dr = m_dsCDataSet.Tables["VALUES"].Select("ID='-100'");
                if (dr.Length > 0) {
                    dr[0].Delete();
                }
            }

            CDataTable cdtTemplate = m_dsCDataSet.Tables["CUSTOMTEMPLATE"];
            string s_SaveXml;
            string s_RecordID;
            // The two child fragments are passed in this order: assignments first, then values.
            string[] s_Tables = new string[2];

            // build the assignment xml and put it in a string[]
            s_Tables[0] = BuildSaveAssignmentsXML();
            // Save CustomTemplateValuesSave
            s_Tables[1] = CXMLHelpers.BuildSaveXML(
                m_dsCDataSet.Tables["VALUES"],
                "VALUES",
                "VALUES"
            );

            // build the template xml
            s_SaveXml = CXMLHelpers.BuildSaveXML(
                cdtTemplate,
                (CDataTable[])null,
                s_Tables,
                "CustomTemplate:CUSTOMTEMPLATES xmlns:CustomTemplate=\"http://www.privotia.com/schemas/customtemplate.xsd\"",
                "CustomTemplate:CUSTOMTEMPLATES"
            );

            // The returned record ID goes to the cookie so that the list page and a later
            // GetAssignmentsXML call refer to the saved template.
            s_RecordID = CDataWrapper.ExecuteSaveMethod("CustomTemplateSave", s_SaveXml, m_objSessionToken);

            // store the customtemplateid in cookie for return to 'list' page.
            CCookie.Set("currID", s_RecordID);
            CCookie.Set("ReloadGrid", "true");

			// The base save runs only after the service call has returned and the cookies are set.
			// An exception before this point skips it.
			base.saveRecord();
        }

        protected override void CreateAdditionalDatasetTables()
        {
            // create VALUES to support default value
            if (!m_dsCDataSet.Tables.Contains("VALUES")) {
                CDataTable cdtValues = new CDataTable();

                cdtValues.Columns.Add("ID");
                cdtValues.Columns.Add("VALUE");
                cdtValues.Columns.Add("DEFAULT");

                // Seed row used as the placeholder value: ID -1, empty text and DEFAULT "F", so it
                // is not the default.
                cdtValues.Rows.Add(
                    "-1",
                    "",
                    "F"
                );

                // This runs only when VALUES is missing, so an existing values table is never
                // overwritten.
                m_dsCDataSet.Tables.Add(cdtValues, "VALUES");
            }

            // Create AVAILABLEITEMS to support available item list
            if (!m_dsCDataSet.Tables.Contains("AVAILABLEITEMS")) {
                CDataTable cdtAvailableItems = new CDataTable();

                cdtAvailableItems.Columns.Add("ID");
                cdtAvailableItems.Columns.Add("NAME");

                m_dsCDataSet.Tables.Add(cdtAvailableItems, "AVAILABLEITEMS");
            }

            // create the ASSIGNEDITEMS to support assigned items list
            if (!m_dsCDataSet.Tables.Contains("ASSIGNEDITEMS")) {
                // The table is built from the assignments the service returns for the current
                // template and link type. With no assignments it may have no columns, so ID and
                // NAME are added to keep binding and the primary key lookup below working.
                CDataTable cdtAssignedItems = new CDataTable(GetAssignmentsXML());
                if (cdtAssignedItems.Columns.Count == 0) {
                    cdtAssignedItems.Columns.Add("ID");
                    cdtAssignedItems.Columns.Add("NAME");
                }
                m_dsCDataSet.Tables.Add(cdtAssignedItems, "ASSIGNEDITEMS");
            }
        }

        /// <summary>
        /// Returns a list (ID's) of assignad Category/Timesheet items that should also be assigned to this custom template
        /// </summary>
        private string GetAssignmentsXML()
        {
            CStringBuilderXML cSb = new CStringBuilderXML(false);

            cSb.Append("<CustomTemplateGetAssignments:CUSTOMTEMPLATEGETASSIGNMENTS xmlns:CustomTemplateGetAssignments=\"http://www.privotia.com/schemas/customtemplategetassignments.xsd\"");
            cSb.Append(" CUSTOMTEMPLATEID=\"");
            // Both values are escaped because they are placed inside XML attribute quotes.
            cSb.Append(System.Security.SecurityElement.Escape(CCookie.Get("currID")));
            cSb.Append("\"");
            cSb.Append(" CUSTOMTEMPLATELINKTYPE=\"");
            cSb.Append(System.Security.SecurityElement.Escape(Session["linktype"].ToString()));
            cSb.Append("\"/>");
        
            return CDataWrapper.ExecuteMethod("CustomTemplateGetAssignments", cSb.ToString(), m_objSessionToken);
        }

        /// <summary>
        /// builds the save xml for assigned items
        /// </summary>
        private string BuildSaveAssignmentsXML()
        {
            CStringBuilderXML cSb = new CStringBuilderXML(false);
            ArrayList al_assignedItems = new ArrayList();
            CDataTable cdtAssignedItems = m_dsCDataSet.Tables["ASSIGNEDITEMS"];
            // make sure that this has a primary key on it...
            cdtAssignedItems.PrimaryKey = new DataColumn[] { cdtAssignedItems.Columns["ID"] };
            // get the available items and set primary key on them
            CDataTable cdtAvailableItems = m_dsCDataSet.Tables["AVAILABLEITEMS"];
            // set the primary key on the dataset
            cdtAvailableItems.PrimaryKey = new DataColumn[] { cdtAvailableItems.Columns["ID"] };
            // start ASSIGNEDITEMS, add ASSIGNEDITEM nodes
            cSb.AppendStartTag("ASSIGNEDITEMS");
        
            // any items in the assigned list should be put into the assigned items xml and removed in the available items dataset
            if (lstCustFieldTempAdvAssignedCategories.Items.Count > 0)
            {
                // for each in the assigned list
                for (int i = 0; i < lstCustFieldTempAdvAssignedCategories.Items.Count; i++)
                {
                    // get a list of the IDs for building the save xml
                    if (lstCustFieldTempAdvAvailableCategories.Items.Count > 0)
                        al_assignedItems.Add(lstCustFieldTempAdvAssignedCategories.Items[i].Value);
                    // add to the assigned items table if it doesn't already have it
                    if (!cdtAssignedItems.Rows.Contains(lstCustFieldTempAdvAssignedCategories.Items[i].Value))
                    {
                        // add a new datarow to the AssignedItems
                        cdtAssignedItems.Rows.Add(
                            lstCustFieldTempAdvAssignedCategories.Items[i].Value,
                            lstCustFieldTempAdvAssignedCategories.Items[i].Text
                        );
                        // remove the corresponding item from the available items dataset, if present
                        DataRow[] dr = cdtAvailableItems.Select("ID='" + lstCustFieldTempAdvAssignedCategories.Items[i].Value.Replace("'", "''") + "'");
                        if (dr.Length > 0)
                            cdtAvailableItems.Rows.Remove(dr[0]);
                    }
                }
            }
            else
            {
                // Assignments are built before the save call, so an empty assigned list aborts the
                // whole save and nothing is sent to CustomTemplateSave.
                throw new Exception(CResource.GetString("IDS_CUSTOMFIELDTEMPLATE_VALUE_SELECTITEM"));
            }

            // any items in the available list should be removed from the assigned items dataset
            if (lstCustFieldTempAdvAvailableCategories.Items.Count > 0)
            {
                // The available list is reconciled the same way, so an item moved back to
                // available is dropped from ASSIGNEDITEMS.
                for (int i = 0; i < lstCustFieldTempAdvAvailableCategories.Items.Count; i++)
                {
                    if (!cdtAvailableItems.Rows.Contains(lstCustFieldTempAdvAvailableCategories.Items[i].Value))
                    {
                        // add a new datarow to the AvailableItems
                        cdtAvailableItems.Rows.Add(
                            lstCustFieldTempAdvAvailableCategories.Items[i].Value,
                            lstCustFieldTempAdvAvailableCategories.Items[i].Text
                        );
                        // remove the corresponding item from the assigned items dataset, if present
                        DataRow[] dr = cdtAssignedItems.Select("ID='" + lstCustFieldTempAdvAvailableCategories.Items[i].Value.Replace("'", "''") + "'");
                        if (dr.Length > 0)
                            cdtAssignedItems.Rows.Remove(dr[0]);
                    }
                }
            }
            // build the assigned items xml
            cSb.Append(CHelpers.BuildIDsXML(al_assignedItems));

            // close the table
            cSb.AppendEndTag("ASSIGNEDITEMS");

            return cSb.ToString();

        }

        /// <summary>
        /// Fills a list with Category or Timesheet items
        /// </summary>
        /// <param name="lstCategories">The list to fill</param>
        /// <param name="cdtCategories">The source dataset table</param>
        protected void FillCategoriesList(CClientSideListBox lstCategories, CDataTable cdtCategories)
        {
            // The sort is applied to DefaultView, and binding to the table lists it through that
            // view, so items appear ordered by NAME.
            cdtCategories.DefaultView.Sort = "NAME ASC";
            lstCategories.DataSource = cdtCategories;
            lstCategories.DataTextField = "NAME";
            lstCategories.DataValueField = "ID";
            lstCategories.DataBind();
        }
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
            // This runs after base.OnInit and before Load, so Page_Load finds AVAILABLEITEMS and
            // ASSIGNEDITEMS already present in the dataset.
            CreateAdditionalDatasetTables();
        }

        private void InitializeComponent()
        {    
            this.Load += new EventHandler(this.Page_Load);
        }
		#endregion
	}
}
