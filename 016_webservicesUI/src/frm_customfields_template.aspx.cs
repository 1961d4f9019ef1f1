/*
 * Code-behind for a page that edits one custom field template: its name, description, type, hide
 * and required flags, and its default or allowed values. The template row lives in the
 * CUSTOMTEMPLATE table and the values in a VALUES table (ID, VALUE, DEFAULT), where ID "-1" marks
 * an unsaved row and ID "-100" marks an "add new row" placeholder kept last in the grid. OnInit
 * reads the action cookies and binds the values table, tempSave copies posted fields into the
 * rows, and the grid event handlers change the values under a per-request m_sState. saveRecord
 * serializes template, assigned items and values to XML, calls the CustomTemplateSave service and
 * writes the returned IDs back.
 */
using System; 
using System.Web.UI;
using System.Web.UI.WebControls; 
using System.Xml;
using webservicesUI.classes; 
using webservicesUI.controls;
using System.Data;
using System.Web;
using Privotia;
using Privotia.Shared;

namespace webservicesUI
{
	public class frm_customfields_template : CForm
	{
		/// <summary>
		/// Grid state for this request: "" when no grid event ran, otherwise "Add", "Edit",
		/// "Delete", "Cancel", "Save" or "Error". UpdateGrid, ItemValueBound, CreateGridItem and
		/// ShowDefaultValuesGrid branch on it.
		/// </summary>
		protected string m_sState            = ""; 
        /// <summary>
        /// Taken from the "action" cookie in OnInit; Render and Page_Load compare it with "blank",
        /// "changeRecord" and "newRecord".
        /// </summary>
        protected string m_sActionCookie     = ""; 
        protected string m_sGridActionCookie = ""; 
		protected string m_sNewID            = ""; 
		/// <summary>
		/// Template ID from the "currID" cookie; "-1" means the template has not been saved yet.
		/// </summary>
		protected string m_sCurrID           = ""; 
		/// <summary>
		/// Working reference to the session "DELETEDVALUES" table of value IDs removed in the grid
		/// since the last save.
		/// </summary>
		private CDataTable m_cdtDeletedValues = null; 
		/// <summary>
		/// Same object as the dataset's VALUES table, bound in OnInit and shared by all value
		/// handlers and the grid binding.
		/// </summary>
		private CDataTable m_cdtValues = null; 
		protected System.Web.UI.WebControls.Repeater rptTest1;
		protected System.Web.UI.HtmlControls.HtmlInputButton cmdMatAppAdd;
		protected System.Web.UI.WebControls.DataGrid grdCustomFieldTemplatesValues;
		protected System.Web.UI.WebControls.Button cmdCustomFieldTemplatesAdd;
		protected System.Web.UI.WebControls.CheckBox chkCustomFieldTemplatesHide;
		protected System.Web.UI.WebControls.CheckBox chkCustomFieldTemplatesRequired;
		protected System.Web.UI.WebControls.Panel pnlCustomFieldTemplatesValue; 
		protected System.Web.UI.WebControls.Panel pnlCustomFieldTemplatesValues; 
		protected CLabel lblCustomFieldTemplatesName; 
		protected CTextBox txtCustomFieldTemplatesName; 
		protected CLabel lblCustomFieldTemplatesType; 
		protected CDropDownList ddlCustomFieldTemplatesType; 
		protected CLabel lblCustomFieldTemplatesDescription; 
		protected CTextBox txtCustomFieldTemplatesValueNumeric; 
		protected CTextBox txtCustomFieldTemplatesValueAlphanumeric; 
		protected CTextBox txtCustomFieldTemplatesDesc;
		protected CLabel lblCustomFieldTemplatesHide; 
		protected CLabel lblCustomFieldTemplatesRequired; 
		protected CLabel lblCustomFieldTemplatesvalue;
		protected CDatePicker dtpCustomFieldTemplatesDateValue;
		protected CLabel lblCustomFieldTemplatesForcedEntry;
        /// <summary>
        /// Reused by saveRecord and BuildValuesXML; saveRecord calls BuildValuesXML before it loads
        /// the service reply here, so the reply is not overwritten.
        /// </summary>
        protected XmlDocument m_xdoc; 
        protected XmlNode     m_node; 

        /// <summary>
        /// For an unsaved date template on a blank or changed record, the date picker's text box is
        /// cleared just before output, so a new record shows an empty default date.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            if (ddlCustomFieldTemplatesType.SelectedItem.Value == CONSTANTS.CF_TYPE_DATE)
            {
                if (m_sCurrID == (-1).ToString())
                {
                    if (m_sActionCookie == "blank" || m_sActionCookie == "changeRecord")
                    {
                        ((CTextBox)dtpCustomFieldTemplatesDateValue.Controls[0]).Text = "";
                    }
                }
            }
            base.Render(writer);
        }

        /// <summary>
        /// Runs the base record change first, then removes the item tables for an unsaved template.
        /// The deleted-value list is dropped so deletions from the previous record are not sent
        /// with the next save.
        /// </summary>
        protected override void changeRecord()
        {
            base.changeRecord();

            if (m_sCurrentID == (-1).ToString())
            {
                m_dsCDataSet.Tables.Remove("ASSIGNEDITEMS");
                m_dsCDataSet.Tables.Remove("AVAILABLEITEMS");
            }
            Session["DELETEDVALUES"] = null;
        }

		/// <summary>
		/// The type can only be chosen while the template is unsaved (ID "-1"); after that the list
		/// is disabled. It then shows the value editor that fits the type before the base
		/// pre-render runs.
		/// </summary>
		protected override void OnPreRender(System.EventArgs eArgs)
		{
			if (m_dsCDataSet.Tables["CUSTOMTEMPLATE"].Rows[0]["ID"].ToString() == (-1).ToString())
			{
				ddlCustomFieldTemplatesType.Enabled = true;
			}
			else
			{
				ddlCustomFieldTemplatesType.Enabled = false;
			}
			DataRow[] drCheck;
			// The editor is chosen on first load and on every postback of an unsaved template, so
			// a type change is reflected. For a saved template on postback, only a save rebuilds
			// the grid.
			if (!IsPostBack || (IsPostBack && m_sCurrID == (-1).ToString()))
			{
				if (ddlCustomFieldTemplatesType.SelectedItem.Value == "D")
				{
					ShowDatePicker();
					// On first load of a date template the "-100" placeholder row is replaced with
					// one blank unsaved row, because a date has one default value and no list.
					if (!IsPostBack)
					{
						drCheck = m_cdtValues.Select("ID='-100'");
						if (drCheck.Length > 0)
						{
							drCheck[0].Delete();
							m_cdtValues.Rows.Add(new object[]{"-1", "", "F"});
						}
					}
				}
				else if (ddlCustomFieldTemplatesType.SelectedItem.Value == CONSTANTS.LINKTYPE_ACTEXP || ddlCustomFieldTemplatesType.SelectedItem.Value == CONSTANTS.LINKTYPE_TRANS)
				{
					ShowDefaultValuesGrid();
				}
				else
				{
					ShowValuesTextbox();
				}
			}
			else if (IsPostBack && m_sActionCookie == "saveRecord")
			{
                if (ddlCustomFieldTemplatesType.SelectedItem.Value == CONSTANTS.LINKTYPE_ACTEXP || ddlCustomFieldTemplatesType.SelectedItem.Value == CONSTANTS.LINKTYPE_TRANS)
				{
					ShowDefaultValuesGrid();
				}
			}
			base.OnPreRender(eArgs);
		}

		/// <summary>
		/// When the action is "newRecord", the link type stored in session is copied onto the
		/// template row. On first load the two checkboxes are set from HIDE and REQUIRED, checked
		/// only when the value equals DB_TRUE.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			DataRow drParam;
			if (m_sActionCookie == "newRecord")
			{
                
				drParam = m_dsCDataSet.Tables["CUSTOMTEMPLATE"].Rows[0];
                drParam["LINKTYPE"] = Session["linktype"];
			}

			CDataTable cdtCustomTemplate = m_dsCDataSet.Tables["CUSTOMTEMPLATE"]; 

			if (!IsPostBack)
			{
                chkCustomFieldTemplatesHide.Checked     = ((string)cdtCustomTemplate.Rows[0]["HIDE"]     == CONSTANTS.DB_TRUE ? true : false);
				chkCustomFieldTemplatesRequired.Checked = ((string)cdtCustomTemplate.Rows[0]["REQUIRED"] == CONSTANTS.DB_TRUE ? true : false);
			}
		}

		/// <summary>
		/// Shows only the date picker and disables the grid. tempSave then reads the default from
		/// the picker because it is visible.
		/// </summary>
		private void ShowDatePicker()
		{
			txtCustomFieldTemplatesValueNumeric.Visible = false;
			txtCustomFieldTemplatesValueAlphanumeric.Visible = false;
			pnlCustomFieldTemplatesValues.Visible = false;
			grdCustomFieldTemplatesValues.Enabled = false;
			dtpCustomFieldTemplatesDateValue.Visible = true;
			lblCustomFieldTemplatesvalue.Text = "Default Value:";
		}

		/// <summary>
		/// Hides the picker and the grid, then shows the numeric text box for the numeric type and
		/// the alphanumeric box for any other type.
		/// </summary>
		private void ShowValuesTextbox()
		{
			dtpCustomFieldTemplatesDateValue.Visible = false;
			pnlCustomFieldTemplatesValues.Visible = false;
			grdCustomFieldTemplatesValues.Enabled = false;
			lblCustomFieldTemplatesvalue.Text = "Default Value:";

            if (ddlCustomFieldTemplatesType.SelectedItem.Value == CONSTANTS.CF_TYPE_NUMERIC)
			{
				txtCustomFieldTemplatesValueNumeric.Visible = true;
				txtCustomFieldTemplatesValueAlphanumeric.Visible = false;
			}
			else
			{
				txtCustomFieldTemplatesValueNumeric.Visible = false;
				txtCustomFieldTemplatesValueAlphanumeric.Visible = true;
			}
		}

		/// <summary>
		/// Shows the values grid with no label. It binds only when no grid handler has run in this
		/// request (m_sState is ""), because those handlers have already called UpdateGrid
		/// themselves.
		/// </summary>
		private void ShowDefaultValuesGrid()
		{
			dtpCustomFieldTemplatesDateValue.Visible = false;
			txtCustomFieldTemplatesValueNumeric.Visible = false;
			txtCustomFieldTemplatesValueAlphanumeric.Visible = false;
			pnlCustomFieldTemplatesValues.Visible = true;
			grdCustomFieldTemplatesValues.Enabled = true;
			lblCustomFieldTemplatesvalue.Text = "";
			if (m_sState == "")
			{
				UpdateGrid();
			}
		}

		#region CreatingForm, Overrides

		/// <summary>
		/// Adds the VALUES table once, with one blank unsaved row that is not the default. tempSave
		/// writes the single default value into row 0 of this table.
		/// </summary>
		protected override void CreateAdditionalDatasetTables()
		{
			if (!m_dsCDataSet.Tables.Contains("VALUES"))
			{
				CDataTable tblNew = new CDataTable(); 
				tblNew.Columns.Add("ID");
				tblNew.Columns.Add("VALUE"); 
				tblNew.Columns.Add("DEFAULT"); 
				tblNew.Rows.Add(new object[]{"-1", "", "F"});
				m_dsCDataSet.Tables.Add(tblNew, "VALUES"); 
			}
		}

		/// <summary>
		/// Events are wired before base.OnInit runs. The cookies and the VALUES reference are read
		/// after it, when the dataset is available. The type list is filled only on the first
		/// request.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
			
			m_sActionCookie     = CCookie.Get("action"); 
            m_sGridActionCookie = CCookie.Get("GridAction"); 
            m_sCurrID = CCookie.Get("currID"); 

			dtpCustomFieldTemplatesDateValue.AllowBlanks = true;
			if (m_dsCDataSet.Tables["VALUES"] != null)
			{
				m_cdtValues = m_dsCDataSet.Tables["VALUES"];
			}
		
			if (!IsPostBack)
			{
				// populate the dropdown list
				ddlCustomFieldTemplatesType.Items.Add(new ListItem("Alphanumeric", CONSTANTS.CF_TYPE_ALPHANUMERIC));
				ddlCustomFieldTemplatesType.Items.Add(new ListItem("Date", CONSTANTS.CF_TYPE_DATE));
				ddlCustomFieldTemplatesType.Items.Add(new ListItem("Multiple Choice", CONSTANTS.CF_TYPE_MULTI_CHOICE));
				ddlCustomFieldTemplatesType.Items.Add(new ListItem("Numeric", CONSTANTS.CF_TYPE_NUMERIC));
				ddlCustomFieldTemplatesType.Items.Add(new ListItem("Single Choice", CONSTANTS.CF_TYPE_EXCLUSIVE_CHOICE));
			}
		}
				 
		private void InitializeComponent()
		{
			this.ddlCustomFieldTemplatesType.SelectedIndexChanged += new EventHandler(this.ddlCustomFieldTemplatesType_SelectedIndexChanged);
			this.cmdCustomFieldTemplatesAdd.Click                 += new EventHandler(this.ValueAdd);
			this.Load                                             += new EventHandler(this.Page_Load);
		}


		#endregion
		#region Button Default Actions

		/// <summary>
		/// The save has a fixed order: build the assigned-items XML, refuse to save while a grid
		/// row is still in edit mode, strip the placeholder, build and send the XML, map the new
		/// IDs back, then restore the placeholder. The catch block rethrows only the message as a
		/// new Exception.
		/// </summary>
		public override void saveRecord()
		{
            try
            {
                string sAssignedXML = "";

                if (m_dsCDataSet.Tables["ASSIGNEDITEMS"] != null)
                {
                    // When ASSIGNEDITEMS exists but AVAILABLEITEMS does not, an empty
                    // ASSIGNEDITEMS element is sent instead of the table's rows.
                    if (m_dsCDataSet.Tables["AVAILABLEITEMS"] == null) //This if statement checks to see if this record is a NEW record
                    {
                        sAssignedXML = "<ASSIGNEDITEMS></ASSIGNEDITEMS>";
                           
                    }
                    else
                    {
                        sAssignedXML = BuildAssignedItemsXML(m_dsCDataSet.Tables["ASSIGNEDITEMS"]);
                    }
                }
                else
                {
                    sAssignedXML = "<ASSIGNEDITEMS></ASSIGNEDITEMS>";
                }

                // If a value row is still being edited, its text is kept in the row and shown
                // again, and the save is stopped with a message. State "Error" lets later code
                // know the edit was interrupted.
                if (grdCustomFieldTemplatesValues.Enabled && grdCustomFieldTemplatesValues.EditItemIndex != -1)
                {
                    //save the state when saving the value grid so we know to cancel it when an error occurs.
                    this.m_sState = "Error";

                    TextBox txtSaveValue = (TextBox)grdCustomFieldTemplatesValues.Items[grdCustomFieldTemplatesValues.EditItemIndex].Cells[0].Controls[1];
                    m_cdtValues.Rows[grdCustomFieldTemplatesValues.EditItemIndex]["VALUE"] = txtSaveValue.Text;
                    UpdateGrid();
                    throw (new Exception(CResource.GetString("IDS_CUSTOMFIELDTEMPLATE_VALUE_SAVEDVALUES")));
                }

                // The "-100" placeholder is only for display and must not be sent with the values.
                DataRow[] drTemp = m_cdtValues.Select("ID='-100'");
                if (drTemp.Length > 0)
                {
                    drTemp[0].Delete();
                }

                // The values XML must hold at least one row, so a blank unsaved row is put back
                // when the table is empty.
                if (m_cdtValues.Rows.Count == 0)
                {
                    //must add the blank row
                    m_cdtValues.Rows.Add(new object[] { "-1", "", "F" });
                }
                CDataTable cdtCFParam = m_dsCDataSet.Tables["CUSTOMTEMPLATE"];

                string sCFParam; //in and out variable
                string[] sNestedXML = { sAssignedXML, BuildValuesXML(m_cdtValues) };
                sCFParam = CXMLHelpers.BuildSaveXML(cdtCFParam, null, (string[])(sNestedXML), "CustomTemplate:CUSTOMTEMPLATES xmlns:CustomTemplate=\"http://schemas.example/schemas/customtemplate.xsd\"", "CustomTemplate:CUSTOMTEMPLATES");

                string sResult = CDataWrapper.ExecuteMethod("CustomTemplateSave", sCFParam, m_objSessionToken); 
				m_xdoc = new XmlDocument(); 
				m_xdoc.LoadXml(sResult); 

				// A new template reports its ID under INSERTED and an existing one under UPDATED.
				// The IDs of newly inserted values sit below that ID in the same branch.
				XmlNodeList xnlNewID = m_xdoc.DocumentElement.SelectNodes("/CUSTOMTEMPLATE/INSERTED/ID");
				XmlNodeList xnlNewValueID; 
				if (xnlNewID.Count == 0) 
				{ 
					xnlNewID = m_xdoc.DocumentElement.SelectNodes("/CUSTOMTEMPLATE/UPDATED/ID");
					xnlNewValueID = m_xdoc.DocumentElement.SelectNodes("/CUSTOMTEMPLATE/UPDATED/ID/VALUES/INSERTED/ID"); 
				} 
				else
				{ 
					xnlNewValueID = m_xdoc.DocumentElement.SelectNodes("/CUSTOMTEMPLATE/INSERTED/ID/VALUES/INSERTED/ID");
				}
				if (xnlNewID.Count > 0)
				{
					m_sNewID = xnlNewID[0].FirstChild.Value;

					// Returned value IDs are matched by position to the rows still marked "-1", in
					// table order. For example, with rows "5", "-1", "-1" and returned IDs 12 and
					// 13, the second row becomes 12 and the third becomes 13.
					DataRow[] drUpdateValueIDs = m_cdtValues.Select("ID='-1'");
					for (int i = 0; i < xnlNewValueID.Count; i++)
					{
						drUpdateValueIDs[i]["ID"] = xnlNewValueID[i].FirstChild.Value; 
					}
					// The new ID goes both to the cookie and to the template row, so later
					// requests and OnPreRender treat the template as saved.
					CCookie.Set("currID", m_sNewID);
					m_dsCDataSet.Tables["CUSTOMTEMPLATE"].Rows[0]["ID"] = m_sNewID;
				}
				
				// The placeholder row is appended again after every successful save so the grid
				// can offer "add new row".
				m_cdtValues.Rows.Add(new object[]{"-100", CResource.GetString("IDS_CUSTOMFIELDTEMPLATE_ADD_NEW_ROW"), ""});
				m_sState = "";
				base.saveRecord();
			}
				// We want to replace the exception thrown from the code in the try block with an exception from the code below.
			catch (Exception e)
			{
				throw (new Exception(e.Message));
			}
		}

		/// <summary>
		/// Copies the posted form fields into the template row and into row 0 of VALUES. A checkbox
		/// that is not checked is not posted, so a missing key means false. A hidden text box is
		/// not rendered or posted, so only the value editor that is visible writes the default.
		/// </summary>
		protected override bool tempSave()
		{
			DataRow drParam = m_dsCDataSet.Tables["CUSTOMTEMPLATE"].Rows[0]; 
			drParam["NAME"] = Request.Form["txtCustomFieldTemplatesName"];
			drParam["DESC"] = Request.Form["txtCustomFieldTemplatesDesc"];
			
			if (Request.Form["chkCustomFieldTemplatesRequired"] == null)
			{
                drParam["REQUIRED"] = CONSTANTS.DB_FALSE;
			}
			else
			{
                drParam["REQUIRED"] = CONSTANTS.DB_TRUE;
			}
			
			drParam["TYPE"] = ddlCustomFieldTemplatesType.SelectedItem.Value;
			
			if (Request.Form["chkCustomFieldTemplatesHide"] == null)
			{
                drParam["HIDE"] = CONSTANTS.DB_FALSE;
			}
			else
			{
                drParam["HIDE"] = CONSTANTS.DB_TRUE;
			}
			
			if (Request.Form["txtCustomFieldTemplatesValueNumeric"] != null)
			{
				string sNumericValue = Request.Form["txtCustomFieldTemplatesValueNumeric"].Trim(); 
				if (sNumericValue != "")
				{ 
					// A numeric default is checked and converted by CValidate.ConvertDouble under
					// the label "Default Value"; an empty entry is stored as an empty string.
					m_cdtValues.Rows[0]["VALUE"] = CValidate.ConvertDouble("Default Value", Request.Form["txtCustomFieldTemplatesValueNumeric"]); 
				} 
				else
				{
					m_cdtValues.Rows[0]["VALUE"] = sNumericValue; 
				}
				m_cdtValues.Rows[0]["DEFAULT"] = "T";
			}

			if (Request.Form["txtCustomFieldTemplatesValueAlphanumeric"] != null)
			{
				m_cdtValues.Rows[0]["VALUE"] = Request.Form["txtCustomFieldTemplatesValueAlphanumeric"];
				m_cdtValues.Rows[0]["DEFAULT"] = "T";
			}
			
			if (dtpCustomFieldTemplatesDateValue.Visible)
			{
				string sDate = dtpCustomFieldTemplatesDateValue.TEXT; 
				if (sDate !="")
				{
					try
					{
                        // The date is parsed with DateTime.Parse and stored in XML_CF_DATE_FORMAT.
                        // Any parse failure becomes the localized date error message.
                        m_cdtValues.Rows[0]["VALUE"] = DateTime.Parse(sDate).ToString(CONSTANTS.XML_CF_DATE_FORMAT); 
					}
					catch
					{
						string sErrorMessage = string.Format(CResource.GetString("IDS_CUSTOMFIELDTEMPLATE_DATE")); 
						throw (new Exception(sErrorMessage)); 
					}
				} 
				else
				{
					m_cdtValues.Rows[0]["VALUE"] = sDate; 
				}
				m_cdtValues.Rows[0]["DEFAULT"] = "T";
			}
            
			base.tempSave();
			return true;
		}

		/// <summary>
		/// The placeholder is always the last row, so it is deleted and replaced by a blank unsaved
		/// row. That new row is put in edit mode, and state "Add" keeps other rows from being
		/// edited until it is saved or cancelled.
		/// </summary>
		public void ValueAdd(object sender, System.EventArgs e)
		{
			m_sState = "Add"; 
			m_cdtValues.Rows[m_cdtValues.Rows.Count -1].Delete();
			DataRow drEdit = m_cdtValues.NewRow(); 
			drEdit["ID"] = -1;
			drEdit["VALUE"] = "";
			m_cdtValues.Rows.Add(drEdit); 
			grdCustomFieldTemplatesValues.EditItemIndex = m_cdtValues.Rows.Count -1;
			UpdateGrid();
		}

		/// <summary>
		/// Edit requests are ignored while a new row is being added.
		/// </summary>
		public void ValueEdit(object sender, DataGridCommandEventArgs e)
		{
            if (m_sState != "Add")
			{
				m_sState = "Edit"; 
				this.grdCustomFieldTemplatesValues.EditItemIndex = Convert.ToInt32(e.Item.ItemIndex);
				UpdateGrid();
			}
		}

		/// <summary>
		/// The removed row's ID is recorded in the session list, which is created on first use, so
		/// that BuildValuesXML can send it under DELETED at the next save. Edit mode is left before
		/// the grid is bound again.
		/// </summary>
		public void ValueDelete(object sender, DataGridCommandEventArgs e)
		{
			m_sState = "Delete"; 
			int iRowToDelete = Convert.ToInt32(e.Item.ItemIndex);
			if (Session["DELETEDVALUES"] == null)
			{
				m_cdtDeletedValues = new CDataTable();
				m_cdtDeletedValues.Columns.Add("ID"); 
				Session["DELETEDVALUES"] = m_cdtDeletedValues; 
			}
			else
			{
				m_cdtDeletedValues = (CDataTable)Session["DELETEDVALUES"];
			}
			m_cdtDeletedValues.Rows.Add(new object[]{m_cdtValues.Rows[iRowToDelete]["ID"].ToString()});
			m_cdtValues.Rows[iRowToDelete].Delete();
			this.grdCustomFieldTemplatesValues.EditItemIndex = -1;
			UpdateGrid();
		}

		/// <summary>
		/// A cancelled row is deleted only if its value is still empty, which is the case for a row
		/// just added and never filled. State "Cancel" makes UpdateGrid put the placeholder back.
		/// </summary>
		public void ValueAddCancel(object sender, DataGridCommandEventArgs e)
		{
			int iCancelRow = Convert.ToInt32(e.Item.ItemIndex);
			if (m_cdtValues.Rows[iCancelRow]["VALUE"].ToString() == "")
			{
				m_cdtValues.Rows[iCancelRow].Delete(); 
			}
            
			this.grdCustomFieldTemplatesValues.EditItemIndex = -1;
			m_sState = "Cancel";
			UpdateGrid();
		}

		/// <summary>
		/// Checks the text of the edited row and writes it back. An empty value or a value already
		/// used by another row raises an alert and sets "Error", which leaves the row in edit mode.
		/// </summary>
		public void ValueSave(int iSaveRow)
		{
			m_sState = "Save";
            TextBox txtSaveValue = (TextBox)grdCustomFieldTemplatesValues.Items[iSaveRow].Cells[0].Controls[1];
            CheckBox cbxSaveDefault;
            string sValue;

            sValue = txtSaveValue.Text.Trim();

            if (sValue == "")
            {
                m_sState = "Error";
                CClientScript.RegisterAlertScriptBlock("value", CResource.GetString("IDS_CUSTOMFIELDTEMPLATE_NO_VALUE"), this, true);
            }
            else
            {
                // Single quotes are doubled because they would otherwise end the string literal in
                // the DataTable filter. A match counts as a duplicate only when the edited row's
                // stored value differs, so saving a row unchanged is allowed.
                DataRow[] drUpdateRows = m_cdtValues.Select("VALUE='" + sValue.Replace("'", "''") + "'");
                if (drUpdateRows.Length > 0 && m_cdtValues.Rows[iSaveRow]["VALUE"].ToString() != sValue)
                {
                    m_sState = "Error";
                    CClientScript.RegisterAlertScriptBlock("value", CResource.GetString("IDS_CUSTOMFIELDTEMPLATE_VALUE_ALREADYEXISTS"), this, true);
                    UpdateGrid();
                    // After the duplicate alert the grid is bound again, and the Edit and Delete
                    // links of every other row are disabled so that only the row in error can be
                    // acted on.
                    for (int i = 0; grdCustomFieldTemplatesValues.Items.Count > i; i++)
                    {
                        if (i != iSaveRow)
                        {
                            ((LinkButton)(grdCustomFieldTemplatesValues.Items[i]).Cells[2].Controls[1]).Enabled = false;
                            ((LinkButton)(grdCustomFieldTemplatesValues.Items[i]).Cells[2].Controls[3]).Enabled = false;
                        }
                    }
                }
                else
                {
                    m_cdtValues.Rows[iSaveRow]["VALUE"] = sValue;
                    // The default flag is read only when the control in the second cell is a
                    // CheckBox; otherwise DEFAULT keeps its value.
                    if (((grdCustomFieldTemplatesValues.Items[iSaveRow].Cells[1].Controls[1])).GetType().ToString().Equals("System.Web.UI.WebControls.CheckBox"))
                    {
                        cbxSaveDefault = (CheckBox)grdCustomFieldTemplatesValues.Items[iSaveRow].Cells[1].Controls[1];
                        if (cbxSaveDefault.Checked)
                        {
                            m_cdtValues.Rows[iSaveRow]["DEFAULT"] = CONSTANTS.DB_TRUE;
                        }
                        else
                        {
                            m_cdtValues.Rows[iSaveRow]["DEFAULT"] = CONSTANTS.DB_FALSE;
                        }
                    }
                    grdCustomFieldTemplatesValues.EditItemIndex = -1;
                    UpdateGrid();
                }
            }
		}

		/// <summary>
		/// Grid command entry point; it passes the item index to the save by row.
		/// </summary>
		public void ValueSave(object sender, DataGridCommandEventArgs e)
		{
            int iSaveRow = Convert.ToInt32(e.Item.ItemIndex);
			ValueSave(iSaveRow);
		}

		/// <summary>
		/// Display rows show the VALUE column HTML-encoded. For types other than multiple choice,
		/// an edit row's default checkbox is disabled when another row is already the default, so a
		/// type with a single default gets only one.
		/// </summary>
		public void ItemValueBound(object sender, DataGridItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				e.Item.Cells[0].Text = HttpUtility.HtmlEncode(((System.Data.DataRowView)e.Item.DataItem).Row.ItemArray[1].ToString());
			}

			//if the Value of a row is not multiple choice, then...
            if (ddlCustomFieldTemplatesType.SelectedItem.Value != CONSTANTS.CF_TYPE_MULTI_CHOICE)
			{
				//if the row is the EditItemTemplate...
				if (e.Item.ItemType == ListItemType.EditItem)
				{
					//get the rows with default checked = T
					DataRow[] dr = m_cdtValues.Select("DEFAULT='T'");
					//if the row doesn't already have the default value set to T...
					if (dr.Length > 0 && !((CheckBox)e.Item.Cells[1].Controls[1]).Checked)
					{
						((CheckBox)e.Item.Cells[1].Controls[1]).Enabled = false;
						((CheckBox)e.Item.Cells[1].Controls[1]).Attributes.Add("onclick", "javascript:CheckBoxDisable('" + ((CheckBox)e.Item.Cells[1].Controls[1]).UniqueID + "','" + ((CheckBox)e.Item.Cells[1].Controls[1]).Checked + "');");
					}
				}
			}

			// Edit and Delete links are disabled on every display row while another row is in edit
			// mode, on the placeholder row, and for the whole grid while a row is being added.
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				if (m_sState == "Edit")
				{
					((LinkButton)e.Item.FindControl("lkbEdit")).Enabled = false; 
					((LinkButton)e.Item.FindControl("lkbDelete")).Enabled = false;
				}
				((CheckBox)e.Item.FindControl("grdDisplayCheckBox")).Attributes.Add("onclick", "javascript:CheckBoxDisable('" + ((CheckBox)e.Item.Cells[1].Controls[1]).UniqueID + "','" + ((CheckBox)e.Item.Cells[1].Controls[1]).Checked + "');");
				if (m_cdtValues.Rows[e.Item.ItemIndex]["ID"].ToString() ==  "-100" || m_sState == "Add")
				{
					((LinkButton)e.Item.FindControl("lkbEdit")).Enabled = false; 
					((LinkButton)e.Item.FindControl("lkbDelete")).Enabled = false;
				}
			}
			// A startup script puts focus in the edit text box, so the user can type the value at
			// once.
			if (e.Item.ItemType == ListItemType.EditItem)
			{
				e.Item.Cells[0].Attributes.Add("onclick", null); 
				RegisterStartupScript("focus", "<script>javascript:document.forms[0].elements['" + ((CTextBox)e.Item.Cells[0].Controls[1]).ClientID.ToString() + "'].focus();</script>");
			}
		}

		/// <summary>
		/// While no row is being added or edited, clicking the first cell of the last row (the
		/// placeholder) posts back as a click on the add button, which runs ValueAdd.
		/// </summary>
		public void CreateGridItem(Object sender, DataGridItemEventArgs e)
		{
			if (m_sState != "Add" && m_sState != "Edit")
			{
				if (e.Item.ItemIndex == m_cdtValues.Rows.Count - 1)
				{
					e.Item.Cells[0].Attributes.Add("onclick", this.Page.GetPostBackClientHyperlink(cmdCustomFieldTemplatesAdd, "")); 
				}
			}
		}
		
		/// <summary>
		/// Multiple and single choice types need at least one entry, checked on row 0. After the
		/// VALUES XML is built, the session's deleted IDs are added as a DELETED element and the
		/// session list is cleared, so each deletion is sent once.
		/// </summary>
		private string BuildValuesXML(CDataTable cdtTemp)
		{

            if (ddlCustomFieldTemplatesType.SelectedItem.Value == CONSTANTS.CF_TYPE_EXCLUSIVE_CHOICE || ddlCustomFieldTemplatesType.SelectedItem.Value == CONSTANTS.CF_TYPE_MULTI_CHOICE)
			{
				if (m_cdtValues.Rows[0]["VALUE"].ToString() == "")
				{
					this.m_sState = "Error"; 
					throw (new Exception(CResource.GetString("IDS_CUSTOMFIELDTEMPLATE_ENTRIES"))); 
				}
			}

			// build the default values xml
			string sXML = CXMLHelpers.BuildSaveXML(m_cdtValues, "VALUES", "VALUES"); 
			
			// This runs after the XML is built, so only later saves see an empty row 0 as unsaved
			// again.
			if (m_cdtValues.Rows[0]["VALUE"].ToString() == "" && m_cdtValues.Rows[0]["ID"].ToString() != "-1")
			{
				m_cdtValues.Rows[0]["ID"] = "-1";
			}
  
			m_xdoc = new XmlDocument(); 
			m_xdoc.LoadXml(sXML); 
			m_node = m_xdoc.FirstChild;
			
			XmlNode xnLastChild = m_xdoc.SelectSingleNode("/VALUES"); 
			if (Session["DELETEDVALUES"] != null)
			{
				m_cdtDeletedValues = (CDataTable)Session["DELETEDVALUES"];
				if (m_cdtDeletedValues != null && m_cdtDeletedValues.Rows.Count > 0)
				{
					XmlNode xnDeleted = m_xdoc.CreateElement("DELETED") ; 
					xnLastChild.AppendChild(xnDeleted);
					for (int i = 0; i < m_cdtDeletedValues.Rows.Count; i++)
					{
						XmlNode xnTempID = m_xdoc.CreateElement("ID"); 
						xnTempID.InnerText = m_cdtDeletedValues.Rows[i]["ID"].ToString(); 
						xnDeleted.AppendChild(xnTempID);
					}
				}
				m_cdtDeletedValues.Clear();
			}
			return m_xdoc.InnerXml; 
		}

		/// <summary>
		/// Builds an ASSIGNEDITEMS element with one ID child per row; for example, rows with IDs 5
		/// and 9 give
		/// &lt;ASSIGNEDITEMS&gt;&lt;ID&gt;5&lt;/ID&gt;&lt;ID&gt;9&lt;/ID&gt;&lt;/ASSIGNEDITEMS&gt;.
		/// </summary>
		private string BuildAssignedItemsXML(CDataTable cdtTemp)
		{
			CStringBuilderXML sbAssigned = new CStringBuilderXML(false);
			sbAssigned.AppendStartTag("ASSIGNEDITEMS");
			for (int i = 0; i < cdtTemp.Rows.Count; i++)
			{
				sbAssigned.AppendStartTag("ID");
				sbAssigned.Append(cdtTemp.Rows[i]["ID"].ToString());
				sbAssigned.AppendEndTag("ID");
			}
			sbAssigned.AppendEndTag("ASSIGNEDITEMS"); 
			return sbAssigned.ToString();
		}

		private void UpdateGrid()
		{

            // The placeholder is ensured on a plain bind of a choice type, after a cancel and
            // after a save. If it is missing, the first blank unsaved row is removed and the
            // placeholder appended, so the grid shows "add new row" in place of an empty line.
            if ((m_sState == "" && (ddlCustomFieldTemplatesType.SelectedItem.Value == CONSTANTS.CF_TYPE_EXCLUSIVE_CHOICE || 
                 ddlCustomFieldTemplatesType.SelectedItem.Value == CONSTANTS.CF_TYPE_MULTI_CHOICE)) || 
                 m_sState == "Cancel" || m_sState == "Save")
            {
                DataRow[] drCheck = m_cdtValues.Select("ID='-100'");
                if (drCheck.Length == 0)
                {
                    DataRow[] drCheckNew = m_cdtValues.Select("ID='-1' AND VALUE=''");
                    if (drCheckNew.Length > 0)
                    {
                        drCheckNew[0].Delete();
                    }

                    m_cdtValues.Rows.Add(new object[]{"-100", CResource.GetString("IDS_CUSTOMFIELDTEMPLATE_ADD_NEW_ROW"), ""});
                }
            }

            // Binds to the dataset's VALUES table, the same object that m_cdtValues refers to.
            grdCustomFieldTemplatesValues.DataSource = m_dsCDataSet.Tables["VALUES"]; 
            grdCustomFieldTemplatesValues.DataBind(); 
        }
		
		/// <summary>
		/// Resets the values to the starting state created by CreateAdditionalDatasetTables: one
		/// blank unsaved row that is not the default.
		/// </summary>
		protected void ClearValues()
		{
			if (m_dsCDataSet.Tables.Contains("VALUES"))
			{
				CDataTable vals = m_dsCDataSet.Tables["VALUES"]; 
				vals.Clear(); 
				vals.Rows.Add(new object[]{"-1", "", "F"});
			}

		}

		/// <summary>
		/// A type change leaves any grid edit mode and discards the existing values, since the
		/// values of one type do not carry over to another.
		/// </summary>
		private void ddlCustomFieldTemplatesType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (grdCustomFieldTemplatesValues.Enabled)
			{
				grdCustomFieldTemplatesValues.EditItemIndex = -1;
			}
			ClearValues();
		}
		#endregion
	}
}
