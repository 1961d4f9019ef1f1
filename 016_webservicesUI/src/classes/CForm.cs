/*
 * Base page for record forms that acts on an action name read from the "action" cookie. OnInit
 * runs the record-loading actions (change, new, delete, copy), which fill the session "dataSet"
 * through CDataWrapper. The Load handler runs tab changes and saves, and calls saveRecord only
 * when tempSave returns true. Most paths set the action cookie back to "blank" and set the
 * GridAction and ReloadGrid cookies. Errors other than the thread aborts from Response.End and
 * Response.Redirect are shown as an alert, and CustomFieldsSave copies posted custom-field
 * controls into the session's CUSTOMFIELDS table.
 */
namespace webservicesUI.classes
{
	using System;
    using System.Data;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    using Privotia.Shared;
    using webservicesUI.controls;

	public class CForm : CPage
	{
		/// <summary>
		/// Action name taken from the "action" cookie in OnInit; both OnInit and pageload switch on
		/// it.
		/// </summary>
		protected string m_sAction;
		/// <summary>
		/// Read from session "dataSet" in OnInit before any action runs, so after changeRecord
		/// stores a new dataset in session this field still refers to the one read earlier.
		/// </summary>
		protected CDataSet m_dsCDataSet = null;
		/// <summary>
		/// Record ID from the "currID" cookie; "-1" marks a new, unsaved record and CopyRecord also
		/// tests it for "blank".
		/// </summary>
		protected string m_sCurrentID = null;

		protected override void OnInit(System.EventArgs e)
		{
			// base.OnInit runs first, so CPage has checked the session and set m_vcViewConfig and
			// m_objSessionToken before any action uses them.
			base.OnInit(e);
			if( Request.Cookies["currID"] != null && Request.Cookies["currID"].Value != null )
				m_sCurrentID = Request.Cookies["currID"].Value.ToString();

			m_dsCDataSet = (CDataSet)Session["dataSet"];

			// Without a current ID no record can be shown, so an empty form page is written and
			// Response.End stops the request; this is outside the try below, so its thread abort
			// is not caught here.
			if( m_sCurrentID == null || m_sCurrentID == "" )
			{
				//indicates a problem, so let's blank out the form
				Response.Write("<html><head><LINK href='css/form.css' type='text/css' rel='stylesheet'><script language='javascript' src='js/form.js'></script></head><body><form></form></body><script language=\"javascript\">SetToolbarImages();</script></html>");
				Page.Response.End();
			}

			m_sAction = Request.Cookies["action"].Value;
			try
			{
				// Only these actions run during Init; changeTab and saveRecord fall through to
				// pageload, and unknown names do nothing.
				switch( m_sAction )
				{
					case "changeRecord":
						changeRecord();
						break;

					case "newRecord":
						newRecord();
						break;

					case "deleteRecord":
						deleteRecord();
						break;

					case "Copy":
						CopyRecord();
						break;
				}
			}
			catch( System.Threading.ThreadAbortException tExp )
			{
			}
			catch( System.Exception exp )
			{
				// The ThreadAbortException from Response.End and Response.Redirect is caught
				// separately so it is not shown as an error; any other exception becomes an alert
				// on the page.
				CClientScript.RegisterAlertScriptBlock("Error Message", exp.Message, this, true);
			}

			// pageload runs on this page's Load event, which ASP.NET raises after Init once posted
			// values are in the controls; it is still attached after an action's ordinary
			// exception was turned into an alert.
			this.Load += new EventHandler(pageload);
		}

		protected void pageload(object sender, EventArgs e)
		{
            // A substring test: "gecko" is found and switches to the uplevel target, while "ie" is
            // not; an empty browser name also matches, since IndexOf of an empty string returns 0.
            if ("netscape|gecko|opera".IndexOf(Request.Browser.Browser.ToLower()) >= 0)
			{
				 this.Page.ClientTarget = "Uplevel";
			}

			try
			{
				switch( m_sAction )
				{
					case "changeTab":
						ChangeTab();
						break;

					case "saveRecord":
						// tempSave lets a subclass move posted values into the dataset and stop
						// the save by returning false; the base version always returns true.
						if( tempSave() )
							saveRecord();
						break;
				}
			}
			catch(System.Threading.ThreadAbortException tExp)
			{
			}
			catch( System.Exception exp )
			{
				CClientScript.RegisterAlertScriptBlock("Error Message", exp.Message, this, true);
			}

			//create the buttons if they exist
			this.RegisterStartupScript("startscript", "<script language=\"javascript\">SetToolbarImages();</script>");

			//add a variable to see if we have just posted back

			for( int c = 0; c < this.Controls.Count; c++ )
			{
				// GetType equality matches only an exact HtmlForm, not a subclass; each such
				// top-level form gets the hidden formloaded field.
				if( this.Controls[c].GetType() == typeof( HtmlForm ) )
				{
					((HtmlForm)this.Controls[c]).Controls.Add(new LiteralControl("<input type=\"hidden\" name=\"formloaded\" id=\"formloaded\" value=\"true\">"));
				}
			}
		}

		protected virtual void ChangeTab()
		{
			// A plain tab change, with a temporary save only for a new record.
			ChangeTab( false );
		}

		/// <summary>
		/// Tab changes take two requests: the first saves if needed, sets Session endChangeTab and
		/// redirects to the goHref cookie; the redirected request finds the flag, blanks the action
		/// and tells the tabs frame to select the saved tab.
		/// </summary>
		protected virtual void ChangeTab( bool bTempSave )
		{
			//if the session variable	"endChangeTab" is set to true, clear the action and restore the currently selected tab
			if( Session["endChangeTab"] != null && (bool)Session["endChangeTab"] )
			{
				CCookie.Set("action", "blank");
				string sSelectedTab = CCookie.Get("selectedTab");
				// Only an integer is written into the script text; anything else becomes the
				// literal null, e.g. "3" gives ChangeTab('',3) and "x" gives ChangeTab('',null).
				if( !IsInteger(sSelectedTab) )
					sSelectedTab = "null";
				Response.Write("<script language='Javascript'>this.parent.frames['tabs'].ChangeTab('',"+sSelectedTab+");</script>");
				// Clearing the flag makes the next request start a fresh tab change.
				Session["endChangeTab"] = false;
				return;
			}

			if( this.IsPostBack && m_sAction == "changeTab")
			{
				// An empty __EVENTTARGET means no server control raised this postback, so it is
				// taken as the tab-change submit itself.
				if( Request.Form["__EVENTTARGET"] == "" || Request.Form["__EVENTTARGET"] == null )
				{
					string sHref = CCookie.Get("goHref");
					int iQuery = sHref.IndexOf("?");
					if( iQuery >= 0 ) sHref = sHref.Substring(0,iQuery);
					if( bTempSave )
						tempSave();
					else if( m_sCurrentID == (-1).ToString() )
					{
						tempSave();
						// A new record is kept through tempSave but the tab change is refused;
						// pageload catches this and shows the message as an alert, and no redirect
						// happens.
						throw new Exception("You must save this record before changing the tab");
					}
					Session["endChangeTab"] = true;
					// Redirect with endResponse true aborts the thread; pageload's
					// ThreadAbortException catch keeps that from showing as an error.
					Response.Redirect( Request.Cookies["goHref"].Value, true );
				}
			}
		}

		/// <summary>
		/// Accepts an optional leading minus followed by one or more ASCII digits: "-12" is true,
		/// while "", "-", "+3" and "1.5" are false; length is not limited, so values beyond int
		/// range still pass.
		/// </summary>
		private static bool IsInteger(string sValue)
		{
			if( sValue == null || sValue.Length == 0 )
				return false;
			int iStart = sValue[0] == '-' ? 1 : 0;
			if( iStart == sValue.Length )
				return false;
			for( int i = iStart; i < sValue.Length; i++ )
			{
				if( sValue[i] < '0' || sValue[i] > '9' )
					return false;
			}
			return true;
		}

		protected virtual void changeRecord()
		{
			changeRecord(null);
		}

		protected virtual void changeRecord(string sID)
		{
			try
			{
				if ( sID == null )
				{
					// With no ID given, the record comes from the currID cookie.
					sID = HttpContext.Current.Request.Cookies.Get("currID").Value.ToString();
				}
				
				if ( sID == ((long)-1).ToString() )
				{
					// ID -1 loads an empty new record and marks the grid action as newRecord.
					CCookie.Set("GridAction", "newRecord");
				}		

				// The fetched dataset for the view named in the currView query string replaces the
				// session "dataSet", and the subclass hook then adds its tables to it.
				HttpContext.Current.Session["dataSet"] = CDataWrapper.GetInfo(sID, HttpContext.Current.Request.QueryString["currView"].ToString(), m_objSessionToken);
                CreateAdditionalDatasetTables();
				CCookie.Set("action", "blank");				
			}
			catch(NorleraException dovexp)
			{
				// NorleraException goes back to the caller, where OnInit shows its message as an
				// alert.
				throw dovexp;
			}
			catch
			{
				// If the current view is the custom fields screen, the tabs.js head is required
				if (Page.Request.QueryString["currView"] == "CustomFields_Template")
				{
					Response.Write("<html><head><LINK href='css/form.css' type='text/css' rel='stylesheet'><script language='javascript' src='js/form.js'></script><script language='javascript' src='js/tabs.js'></script></head><body onload=\"RefreshTabs('" + this.Page.GetType().Name + "');\"><form><input type=\"hidden\" name=\"formloaded\" id=\"formloaded\" value=\"true\"></form></body><script language=\"javascript\">SetToolbarImages();</script></head></html>");
				}
				else
				{
					Response.Write("<html><head><LINK href='css/form.css' type='text/css' rel='stylesheet'><script language='javascript' src='js/form.js'></script></head><body><form><input type=\"hidden\" name=\"formloaded\" id=\"formloaded\" value=\"true\"></form></body><script language=\"javascript\">SetToolbarImages();</script></head></html>");					
				}

				// Any other failure writes a blank form page and ends the request; the custom
				// fields view also loads tabs.js and calls RefreshTabs with this page's type name.
				Page.Response.End();
			}
		}

		protected virtual void CopyRecord()
		{
			// Nothing happens unless the view's form config names a copy method.
			if (m_vcViewConfig.Form.sCopyMethod != null && m_vcViewConfig.Form.sCopyMethod.Trim() != "")
			{
                // The source record ID comes from the CopyID session cookie, not from currID.
                string sInfoXML = CHelpers.BuildIDXML(CSessionCookie.Get("CopyID"));

				
				string sSaveID = null;
				try
				{
                    sSaveID = CXMLHelpers.GetSaveID(CDataWrapper.ExecuteMethod(m_vcViewConfig.Form.sCopyMethod, sInfoXML, m_objSessionToken));

					Session["NewCopyID"] = sSaveID;
					// With no record open, currID is set through the cookie helper and in both
					// request and response cookies, so the changeRecord call below, which reads
					// the request cookie, loads the new copy.
					if (CCookie.Get("currID") == "blank")
					{
						CCookie.Set("currID", sSaveID);
						Request.Cookies["currID"].Value = sSaveID;
						Response.Cookies["currID"].Value = sSaveID;
					}

					CCookie.Set("ReloadGrid", "true");
					CCookie.Set("GridAction", "Copy");
					changeRecord();
				}
				catch(Exception exp)
				{
					// With no record open there is no form to carry the error, so a blank form
					// page plus an alert with the JavaScript-encoded message is written and the
					// request ends; otherwise the error goes to OnInit's alert handler.
					if( m_sCurrentID == "blank" )
					{
						string sMsg = CCustomTerminology.EmbedTerminology( exp.Message );
						Response.Write("<html><head><LINK href='css/form.css' type='text/css' rel='stylesheet'><script language='javascript' src='js/form.js'></script></head><body><form><input type=\"hidden\" name=\"formloaded\" id=\"formloaded\" value=\"true\"></form></body><script language=\"javascript\">SetToolbarImages();</script></head></html>");
						Response.Write("<script language=\"Javascript\">");
						Response.Write("alert('" + HttpUtility.JavaScriptStringEncode(sMsg) + "');");
						Response.Write("</script>");
						Response.End();
					}
					else
					{
						throw exp;
					}
				}
			}
		}
        
        /// <summary>
        /// Hook that changeRecord runs right after the session dataset is replaced; the base
        /// version does nothing.
        /// </summary>
        protected virtual void CreateAdditionalDatasetTables()
        {
            // NUC --> this function should be called just after the changeRecord sets up the original data set            
        }

		protected virtual void deleteRecord()
		{
			// A new record ("-1") was never stored, so no delete method runs, but the grid is
			// still told to reload.
			if (m_sCurrentID != "-1") //if not new record
			{
                CDataWrapper.ExecuteMethod(m_vcViewConfig.Form.sDeleteMethod, CHelpers.BuildDeleteXML(m_sCurrentID), m_objSessionToken);
            }
			CCookie.Set("GridAction", "deleteRecord");
			CCookie.Set("ReloadGrid", "true");
			CCookie.Set("action", "blank");
		}

		public virtual void saveRecord()
		{
			saveRecord(null);
		}

		public virtual void saveRecord(string sNewID)
		{
			// A supplied ID goes into the first row of the view's form table in m_dsCDataSet.
			if(sNewID != null)
				m_dsCDataSet.Tables[m_vcViewConfig.Form.sTableName].Rows[0]["ID"] = sNewID;
			
			CCookie.Set("ReloadGrid", "true");
			CCookie.Set("GridAction", "saveRecord");
			CCookie.Set("action", "blank");
		}

		/// <summary>
		/// Gives other classes in this assembly access to the protected tempSave.
		/// </summary>
		internal void TempSave()
		{
			tempSave();
		}

		protected virtual bool tempSave()
		{
			// The base version only clears the action; overrides can return false to stop
			// saveRecord.
			CCookie.Set("action", "blank");
			return true;
		}

		protected virtual void newRecord()
		{
			// New records reuse changeRecord; with a currID of -1 it loads an empty record and
			// sets GridAction to newRecord.
			changeRecord();
		}
		
		public override object GetSessionToken()
		{
		    return m_objSessionToken;
		}

        // Save for the customFields_form
		public void CustomFieldsSave()
		{
			string sFilterString = "";
			string sControlID ="";
			// Edits go straight into the CUSTOMFIELDS table of the session dataset; rows are
			// matched to a field by CUSTOMTEMPLATE, and new rows get ID -1.
			CDataTable cdtTemp = ((CDataSet)Session["dataSet"]).Tables["CUSTOMFIELDS"];

            // The first save records the currID cookie value as the table's LINKID property; later
            // saves keep that first value.
            if (cdtTemp.ExtendedProperties.Count == 0)
            {
                cdtTemp.ExtendedProperties.Add("LINKID", System.Web.HttpContext.Current.Request.Cookies["currID"].Value);
            }

			CCustomFields ctrlCustomFields = (CCustomFields)this.FindControl("ctrlCustomFields");
		
			// Only direct children of ctrlCustomFields are examined, each matched by its exact
			// type name, so other control types are skipped.
			for(int i = 0; i < ctrlCustomFields.Controls.Count; i++)
			{
                //////////////////////////////////////////////////////////
                // CDatePicker
                /////////////////////////////////
                if (ctrlCustomFields.Controls[i].GetType().ToString().Equals("webservicesUI.controls.CDatePicker"))
                {
                    CTextBox ctrlCustomFieldTB = (CTextBox)((CDatePicker)ctrlCustomFields.Controls[i]).Controls[0];
                    // The date picker's value is read from the posted form by the inner text box's
                    // UniqueID and copied into that box.
                    sControlID = ((CTextBox)((CDatePicker)ctrlCustomFields.Controls[i]).Controls[0]).UniqueID.ToString();
                    string sValue = Request.Form[sControlID];

                    ctrlCustomFieldTB.Text = sValue;

                    // A date field with an empty TYPE is not saved.
                    if(ctrlCustomFieldTB.TYPE != "")
                    {
                        // An empty optional date leaves any stored row unchanged.
                        if( ctrlCustomFieldTB.Text.Trim() == "")
                        {
                            if( ctrlCustomFieldTB.REQUIRED == "T" )
                                ThrowRequiredCustomFieldError(ctrlCustomFieldTB.TITLE);
                        }
                        else if(ctrlCustomFieldTB.Validate())
                        {
                            sFilterString = "CUSTOMTEMPLATE = '" + ctrlCustomFieldTB.CUSTOMTEMPLATEID + "'";
                            DataRow[] drrCustomFields = cdtTemp.Select(sFilterString);
                            if(drrCustomFields.Length == 0)
                            {
                                // Value set in backend
                                AddCustomFieldDataRow(cdtTemp, "-1", ctrlCustomFieldTB.CUSTOMTEMPLATEID, DateTime.Parse(ctrlCustomFieldTB.Text).ToString(CONSTANTS.XML_CF_DATE_FORMAT));
                            }
                            else
                            {
                                // Dates are rewritten in CONSTANTS.XML_CF_DATE_FORMAT; only the
                                // first row for the template is updated.
                                drrCustomFields[0]["VALUE"] = DateTime.Parse(ctrlCustomFieldTB.Text).ToString(CONSTANTS.XML_CF_DATE_FORMAT);
                            }
                        }
                        else
                        {
                            throw new Exception("Please enter a valid date for \"" + ctrlCustomFieldTB.TITLE + "\".");
                        }
                    }
                }
                //////////////////////////////////////////////////////////
                // CTextBox
                /////////////////////////////////
                else if(ctrlCustomFields.Controls[i].GetType().ToString().Equals("webservicesUI.controls.CTextBox"))
                {
                    CTextBox ctrlCustomFieldTB = (CTextBox)ctrlCustomFields.Controls[i];
                    // TYPE "A" is stored as typed text; any other type goes through
                    // CValidate.ConvertDouble, which also gets the field title.
                    if (ctrlCustomFieldTB.TYPE == "A")
                    {
                        // Unlike dates, an empty optional text box still writes an empty value.
                        if(ctrlCustomFieldTB.REQUIRED == "T" && ctrlCustomFieldTB.Text.Trim() == "")
                        {
                            ThrowRequiredCustomFieldError(ctrlCustomFieldTB.TITLE);
                        }
                        else
                        {
                            sFilterString = "CUSTOMTEMPLATE = '" + ctrlCustomFieldTB.CUSTOMTEMPLATEID + "'";
                            DataRow[] drrCustomFields = cdtTemp.Select(sFilterString);
                            if(drrCustomFields.Length == 0)
                            {
                                AddCustomFieldDataRow(cdtTemp, "-1", ctrlCustomFieldTB.CUSTOMTEMPLATEID, ctrlCustomFieldTB.Text);
                            }
                            else
                            {
                                drrCustomFields[0]["VALUE"] = ctrlCustomFieldTB.Text;
                            }
                        }
                    }
                    else
                    {
                        if(ctrlCustomFieldTB.REQUIRED == "T" && ctrlCustomFieldTB.Text.Trim() == "")
                        {
                            ThrowRequiredCustomFieldError(ctrlCustomFieldTB.TITLE);
                        }
                        else
                        {
                            sFilterString = "CUSTOMTEMPLATE = '" + ctrlCustomFieldTB.CUSTOMTEMPLATEID + "'";
                            DataRow[] drrCustomFields = cdtTemp.Select(sFilterString);
                            if(drrCustomFields.Length == 0)
                            {
                                AddCustomFieldDataRow(cdtTemp, "-1", ctrlCustomFieldTB.CUSTOMTEMPLATEID, CValidate.ConvertDouble(ctrlCustomFieldTB.TITLE.ToString(), ctrlCustomFieldTB.Text));
                            }
                            else
                            {
                                drrCustomFields[0]["VALUE"] = CValidate.ConvertDouble(ctrlCustomFieldTB.TITLE.ToString(), ctrlCustomFieldTB.Text);
                            }
                        }
                    }
                }
                //////////////////////////////////////////////////////////
                // CListBox
                /////////////////////////////////
                else if(ctrlCustomFields.Controls[i].GetType().ToString().Equals("webservicesUI.controls.CListBox"))
                {
                    /*
                    Scenarios:
                    1) All Unselected items don't exist in custom fields table - Doesn't save anything to the DB (new record)
                    2) One unselected items exist in custom fields table - Doesn't save anything to the DB (existing record)
                    3) All unselected items exists in custom fields table - delete from the DB	
                    4) One selected items exist in custom fields table -  Doesn't save anything to the DB (existing record)
                    5) One selected items don't exist in custom fields table - save the selected items to the DB (existing record)
                    */

                    string sCustomFieldID = "";
                    CListBox ctrlCustomFieldLB = (CListBox)ctrlCustomFields.Controls[i];
                    string sCustomTemplateID = ctrlCustomFieldLB.CUSTOMTEMPLATEID;

                    // A required list box with no selection fails before any rows change.
                    if(ctrlCustomFieldLB.REQUIRED == "T" && ctrlCustomFieldLB.SelectedItem == null)
                    {
                        ThrowRequiredCustomFieldError(ctrlCustomFieldLB.TITLE);
                    }

                    // Each selected value gets its own row, reusing the ID of the template's first
                    // row; an unselected value's row is removed when exactly one matches. Order
                    // matters: with A selected, B unselected and one stored row (ID 7, B), A adds
                    // (7, A) and then B's row is removed, but if B came first, A would get ID -1.
                    for(int j = 0; j < ctrlCustomFieldLB.Items.Count; j++)
                    {
                        // selected item
                        if(ctrlCustomFieldLB.Items[j].Selected)
                        {
                            sFilterString = "CUSTOMTEMPLATE = '" + ctrlCustomFieldLB.CUSTOMTEMPLATEID + "'";
                            DataRow[] drrCustomFields = cdtTemp.Select(sFilterString);
                            if(drrCustomFields.Length > 0)
                            {
                                sCustomFieldID = drrCustomFields[0]["ID"].ToString();
                                // Doubling single quotes escapes the value inside the
                                // DataTable.Select string literal, e.g. O'Neil becomes 'O''Neil'.
                                string sValue = ctrlCustomFieldLB.Items[j].Value.Replace("'", "''");				
                                sFilterString += " AND VALUE = '" + sValue + "'";
                                drrCustomFields = cdtTemp.Select(sFilterString);
                                if(drrCustomFields.Length == 0)
                                {
                                    AddCustomFieldDataRow(cdtTemp, sCustomFieldID, ctrlCustomFieldLB.CUSTOMTEMPLATEID, ctrlCustomFieldLB.Items[j].Value);
                                }
                            }
                            else
                            {
                                AddCustomFieldDataRow(cdtTemp, "-1", sCustomTemplateID, ctrlCustomFieldLB.Items[j].Value);
                            }			
                        }
                        else // unselected item
                        {
                            string sValue = ctrlCustomFieldLB.Items[j].Value.Replace("'", "''");				
                            sFilterString = "CUSTOMTEMPLATE= '" + ctrlCustomFieldLB.CUSTOMTEMPLATEID + "'";
                            sFilterString += " AND VALUE = '" + sValue + "'";
                            DataRow[] drrCustomFields = cdtTemp.Select(sFilterString);
                            if(drrCustomFields.Length == 1)
                            {
                                sCustomFieldID = drrCustomFields[0]["ID"].ToString();
                                cdtTemp.Rows.Remove(drrCustomFields[0]);
                            }
                        }
                    }
                }
                //////////////////////////////////////////////////////////
                // CDropDownList
                /////////////////////////////////
                else if(ctrlCustomFields.Controls[i].GetType().ToString().Equals("webservicesUI.controls.CDropDownList"))
                {
                    CDropDownList ctrlCustomFieldDD = (CDropDownList)ctrlCustomFields.Controls[i];

                    // Item value "0" counts as no choice for a required list.
                    if(ctrlCustomFieldDD.REQUIRED == "T" && ctrlCustomFieldDD.SelectedItem.Value == "0")
                    {
                        ThrowRequiredCustomFieldError(ctrlCustomFieldDD.TITLE);
                    }

                    sFilterString = "CUSTOMTEMPLATE = '" + ctrlCustomFieldDD.CUSTOMTEMPLATEID + "'";
                    DataRow[] drrCustomFields = cdtTemp.Select(sFilterString);
                    // The display Text, not the Value, is stored; an existing row changes only
                    // when Text is non-empty, so picking an item with empty text keeps the
                    // previous value.
                    if(drrCustomFields.Length == 0)
                    {
                        AddCustomFieldDataRow(cdtTemp, "-1", ctrlCustomFieldDD.CUSTOMTEMPLATEID, ctrlCustomFieldDD.SelectedItem.Text);
                    }
                    else if(ctrlCustomFieldDD.SelectedItem.Text != "")
                    {
                        drrCustomFields[0]["VALUE"] = ctrlCustomFieldDD.SelectedItem.Text;
                    }
                }
            }
		}

		/// <summary>
		/// Only ID, CUSTOMTEMPLATE and VALUE are set on the new row; other columns keep their
		/// defaults.
		/// </summary>
		public void AddCustomFieldDataRow(CDataTable cdtTemp, string sCustomFieldID, string sCustomTemplateID, string sValue)
		{
			DataRow drNewRow = cdtTemp.NewRow();
			drNewRow ["ID"]	= sCustomFieldID;
			drNewRow ["CUSTOMTEMPLATE"]	= sCustomTemplateID;
			drNewRow ["VALUE"]	= sValue;
			
			// Add Row to DataTable
			cdtTemp.Rows.Add(drNewRow);
		}

		public void ThrowRequiredCustomFieldError(string sCustomFieldTitle)
		{
            // The title is HTML-decoded before it goes into the IDS_REQUIRED_CUSTOM_FIELD message,
            // and the thrown exception stops the rest of CustomFieldsSave.
            string sMsg = string.Format( CResource.GetString("IDS_REQUIRED_CUSTOM_FIELD"),
                HttpUtility.HtmlDecode(sCustomFieldTitle));			
			throw new Exception( sMsg );
		}
	}
}
