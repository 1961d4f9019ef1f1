/*
 * Builds an HTML table of custom-field inputs from an XML field description, and keeps the session
 * CUSTOMFIELDS table of saved values in step with it. CreateChildControls either reuses the XML
 * cached in session CFXML or calls GetCustomFieldsXML, which queries the data wrapper and caches
 * the reply. It then walks each CUSTOMFIELD element and hands each visible field to one of four
 * builders, with the reader advanced one node. Each builder emits the row's label literal and
 * returns an input seeded from XML defaults and saved rows. After a postback from
 * ddlActualExpenseGROUP or ddlTASK, saved rows still marked for erasure are removed at the end.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Collections;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;

using Privotia.Shared;
using webservicesUI.classes;

namespace webservicesUI.controls
{
	[ToolboxData("<{0}:CCustomFieldsrunat=server></{0}:WCCustomFields>")]
	[DefaultProperty("Text")]
	public class CCustomFields : System.Web.UI.WebControls.WebControl, INamingContainer
	{

		/// <summary>
		/// Scratch text shared by BuildTextBox and BuildDatePicker. Each resets it to empty on
		/// entry; a DEFAULT="T" value, then a matching saved row, can overwrite it.
		/// </summary>
		private string m_sTextBoxText ="";
		/// <summary>
		/// Incremented once for each control that a builder returns.
		/// </summary>
		private int m_iCounter = 1;
		/// <summary>
		/// XML describing the fields, either read back from session CFXML or freshly fetched;
		/// CreateChildControls parses it.
		/// </summary>
		private string m_sCustomFieldsXML = "";
		/// <summary>
		/// Link type taken from the page's view config; the types "X" and "M" take their link id
		/// from the session.
		/// </summary>
		private string m_sLinkType = "";
		/// <summary>
		/// ID of the control that caused the postback, read from the __EVENTTARGET form field; null
		/// when that field was not posted.
		/// </summary>
		private string m_sEventTarget ="";
		[
		Bindable(true), 
		Category("Appearance"), 
		DefaultValue("")
		] 
		public void BuildChildren()
		{
			// Runs the whole build directly rather than through EnsureChildControls, so each call
			// appends its rows to Controls again.
			CreateChildControls();
		}

		/// <summary>
		/// Sends a one-element query with LINKTYPE and LINKID attributes and the page's session
		/// token, then caches the reply in session CFXML. For types X and M, LINKID comes from
		/// session CUSTOMFIELDID and is copied to CFLINKID so later requests can compare them. Any
		/// other type, or a missing id, sends LINKID 0. Example: type X with CUSTOMFIELDID 42 gives
		/// LINKTYPE="X" LINKID="42".
		/// </summary>
		public string GetCustomFieldsXML()
		{
            CStringBuilderXML sXML = new CStringBuilderXML(false);

            sXML.Append("<CustomFieldQuery:CUSTOMFIELDQUERY xmlns:CustomFieldQuery=\"http://www.privotia.com/schemas/customfieldquery.xsd\" ");
            sXML.Append("LINKTYPE");
            sXML.Append("=\"");
            sXML.Append(m_sLinkType);
            sXML.Append("\" ");
            sXML.Append("LINKID");
            sXML.Append("=\"");

            string sCustomFieldID = "0";

			// if expenses then go get the ID from the session
			if(m_sLinkType=="X" || m_sLinkType=="M")
			{
				if (Page.Session["CUSTOMFIELDID"]!=null)
				{
                    sCustomFieldID = Page.Session["CUSTOMFIELDID"].ToString();
					Page.Session["CFLINKID"] = (Object) sCustomFieldID;
				}
			}
            sXML.Append(sCustomFieldID);
            sXML.Append("\"/>");

			// The page must be a CPage to supply the session token; the reply is returned and
			// cached as received.
			string sResults = CDataWrapper.CustomFieldsGetInfo(sXML.ToString(), ((CPage)this.Page).GetSessionToken());
			
			Page.Session["CFXML"] = (Object) sResults;
			return sResults;
		}
		/// <summary>
		/// Reads the CUSTOMFIELDS table of the session's dataSet, whose rows hold saved values
		/// keyed by CUSTOMTEMPLATE. The builders read it for preselection, and this method may
		/// remove rows from it. The page must be a CPage and the session must hold dataSet, or the
		/// casts fail.
		/// </summary>
		protected override void CreateChildControls()
		{
#region Create Child Controls
			// Create the child controls

			CDataTable dtTempData = ((CDataSet)HttpContext.Current.Session["dataSet"]).Tables["CUSTOMFIELDS"];

			m_sEventTarget = Page.Request.Form["__EVENTTARGET"];

            m_sLinkType = ((CPage)Page).m_vcViewConfig.sLinkType;

			if(m_sLinkType=="X" || m_sLinkType=="M")
			{
				// A change of expense group or task can change the field set, so every saved row
				// is first marked ERASE=T. Rows whose template reappears in the XML are set to F
				// below, and the rest are removed after the loop.
				if(m_sEventTarget=="ddlActualExpenseGROUP" || m_sEventTarget=="ddlTASK")
				{
					DataColumn dcTemp;
					// The column is added once and stays on the session table for later requests.
					if(!dtTempData.Columns.Contains("ERASE"))
					{
						dcTemp = new DataColumn("ERASE");
						dcTemp.DefaultValue="T";
						dtTempData.Columns.Add(dcTemp);
					}
					foreach(DataRow drTemp in dtTempData.Rows)
					{
						drTemp["ERASE"]="T";
					}
				}
			}
			// With no remembered link type, the XML is always fetched, after the current type is
			// stored.
			if (Page.Session["CFLINKTYPE"]==null || Page.Session["CFLINKTYPE"].ToString()=="")
			{
				Page.Session["CFLINKTYPE"]=m_sLinkType;
				m_sCustomFieldsXML = GetCustomFieldsXML();
			}
			else
			{
				// For the same link type as before, the cached CFXML is reused only when the
				// CFLINKID and CUSTOMFIELDID session entries compare equal with ==. X and M pages
				// not posted back by the group or task lists always refetch.
				if(Page.Session["CFLINKTYPE"].ToString()==m_sLinkType)
				{
					

					if(m_sLinkType=="X" || m_sLinkType=="M")
					{
						if(m_sEventTarget=="ddlActualExpenseGROUP" || m_sEventTarget=="ddlTASK")
						{
							if(Page.Session["CFLINKID"] == Page.Session["CUSTOMFIELDID"] )
							{
								m_sCustomFieldsXML = Page.Session["CFXML"].ToString();
							}
							else
							{
								m_sCustomFieldsXML=GetCustomFieldsXML();
							}
						}
						else
						{
							m_sCustomFieldsXML = GetCustomFieldsXML();
						}
					}
					else
					{
						if(Page.Session["CFLINKID"] == Page.Session["CUSTOMFIELDID"] )
						{
							m_sCustomFieldsXML = Page.Session["CFXML"].ToString();
						}
						else
						{
							m_sCustomFieldsXML=GetCustomFieldsXML();
						}
					}
				}
				else
				{
					// A different link type replaces the remembered one and forces a fresh fetch.
					Page.Session["CFLINKTYPE"]=m_sLinkType;
					m_sCustomFieldsXML = GetCustomFieldsXML();
				}
			}
			
			CNorleraXmlTextReader xtrReader = new CNorleraXmlTextReader(m_sCustomFieldsXML);
			xtrReader.WhitespaceHandling = WhitespaceHandling.None;
			
			// Each builder adds the opening literal of its row before returning its control; the
			// loop below adds the row's closing tags.
			Controls.Add(new LiteralControl ("	<table style=\"BORDER-RIGHT: 3px groove; BORDER-TOP: 3px groove; BORDER-LEFT: 3px groove;BORDER-BOTTOM: 3px groove;\" cellSpacing=\"0\" cellPadding=\"1\" border=\"0\" width=\"648px\">\n"));

			while (xtrReader.Read())
			{ 
				// Only CUSTOMFIELD elements that carry attributes start a field; every other node
				// is passed over.
				if(  xtrReader.Name == "CUSTOMFIELD" && xtrReader.HasAttributes  )
				{
					//set up attributes
					string sCustomTemplateID = xtrReader.GetAttribute("ID").ToString(); //Note the id for this custom field
					
					if(m_sEventTarget=="ddlActualExpenseGROUP" || m_sEventTarget=="ddlTASK")
					{
						DataRow[] bagDT;

						// Quotes in the id are doubled so that it stays one string literal inside
						// the Select filter.
						bagDT = dtTempData.Select("CUSTOMTEMPLATE='" + sCustomTemplateID.Replace("'", "''") + "'");
						if(bagDT.Length>0)
						{
							// Only the first matching row is marked as kept.
							bagDT[0]["ERASE"]="F";
						}
					}
					
					string sName = xtrReader.GetAttribute("NAME"); //Name of field
					
					// Names longer than 15 characters are cut to 15 plus "...", so a 20-character
					// name becomes 18 characters. Encoding happens afterwards, so an entity is
					// never split.
					if(sName.Length>15)
					{
						sName=sName.Substring(0,15) + "...";
					}				
					sName=HttpUtility.HtmlEncode(sName);
					
					string sType = xtrReader.GetAttribute("TYPE"); //Type of field
					string sRequired = xtrReader.GetAttribute("REQUIRED"); //Whether value for custom field is required or not
					string sDesc = xtrReader.GetAttribute("DESC"); //Label for the custom field
					string sHide = xtrReader.GetAttribute("HIDE"); //Whether custom field should be viewable or not.
					string sDenote = "";
					
					// Required fields get an asterisk before their label.
					if (sRequired=="T")
					{
						sDenote = "* ";
					}
					else
					{
						sDenote = "";
					}
											
					//Go to the nodes for this CUSTOM_FIELD element
					xtrReader.Read();
					
					// The reader now sits one node past CUSTOMFIELD. Each builder expects that
					// node to be the VALUES element and returns null, adding nothing, when it is
					// not.
					if(sHide=="F")
					{
						// Alphanumeric and numeric fields share BuildTextBox; a type matching none
						// of these constants produces no control.
						if(sType==CONSTANTS.CF_TYPE_MULTI_CHOICE)
						{
							//Get multiple choices for multi-select	
							AddControlIfNotNull(BuildMultipleSelect(sHide, sRequired, sDenote, sName, sCustomTemplateID,dtTempData, xtrReader));
						}
						else if(sType==CONSTANTS.CF_TYPE_ALPHANUMERIC)
						{
							AddControlIfNotNull(BuildTextBox(sType, sHide, sRequired, sDenote, sName, sCustomTemplateID,dtTempData, xtrReader));
						}
						else if(sType==CONSTANTS.CF_TYPE_DATE)
						{
							AddControlIfNotNull(BuildDatePicker(sHide, sRequired, sDenote, sName, sCustomTemplateID,dtTempData, xtrReader));
						}
						else if(sType==CONSTANTS.CF_TYPE_NUMERIC)
						{
							AddControlIfNotNull(BuildTextBox(sType, sHide, sRequired, sDenote, sName, sCustomTemplateID,dtTempData, xtrReader));
						}
						else if(sType==CONSTANTS.CF_TYPE_EXCLUSIVE_CHOICE)
						{
							AddControlIfNotNull(BuildDropDownList(sHide, sRequired, sDenote, sName, sCustomTemplateID,dtTempData, xtrReader));
						}
					}
					else
					{
						// this will hide the custom fields set to hide
						DataRow[] bagDT;
						// A hidden field loses its first saved row, so that value is dropped from
						// the table.
						bagDT = dtTempData.Select("CUSTOMTEMPLATE='" + sCustomTemplateID.Replace("'", "''") + "'");
						if(bagDT.Length>0)
						{
							dtTempData.Rows.Remove(bagDT[0]);
						}
					}
					
					Controls.Add(new LiteralControl("	</TD></TR>"));
				}
			}
			xtrReader.Close();
			
			Controls.Add(new LiteralControl("</TABLE>"));

			if(m_sEventTarget=="ddlActualExpenseGROUP" || m_sEventTarget=="ddlTASK")
			{
				// Removes each row not marked F. x steps back after a removal because the next row
				// shifts into the same index. Example: with rows T,F,T, index 0 is removed, the F
				// now at 0 is rechecked, and the T at index 1 is removed.
				for (int x=0; x<dtTempData.Rows.Count; x++)
				{
					if (dtTempData.Rows[x]["ERASE"].ToString()!="F")
					{
						dtTempData.Rows.Remove(dtTempData.Rows[x]);
						x--;
					}
				}
			}
#endregion Create Child Controls
		}

		private void AddControlIfNotNull(Control ctlField)
		{
			if (ctlField != null)
			{
				Controls.Add(ctlField);
			}
		}


		/// <summary>
		/// Returns a single-choice list, or null when the reader is not on VALUES. ReadOuterXml
		/// copies the VALUES subtree into its own reader and moves the outer reader past it. Items
		/// flagged DEFAULT=T start selected. On first load, a saved row for this template clears
		/// those defaults and selects its own value, or selects [None] when the value is empty or
		/// not in the list.
		/// </summary>
		private CDropDownList BuildDropDownList(string sHide, string sRequired, string sDenote, string sName, string sCustomTemplateID, CDataTable dtTempData, CNorleraXmlTextReader xtrReader)
		{
			CDropDownList ddlReturnDropDown = new CDropDownList();

			// [None] stays at index 0, so SelectedIndex 0 means that no value is chosen.
			ddlReturnDropDown.Items.Insert(0, new ListItem("[None]", "0" ));
			if (xtrReader.NodeType == XmlNodeType.Element && xtrReader.Name == CONSTANTS.XMLTAG_VALUES)
			{
				//Reader <VALUE element 
				int intNodeCount = 0;
				CNorleraXmlTextReader xtrSubReader = new CNorleraXmlTextReader(xtrReader.ReadOuterXml());
				xtrSubReader.Read();
				while ( !xtrSubReader.EOF)
				{
					//Loop through the nodes aka the values for the dropDownLists 
					if ( xtrSubReader.NodeType == XmlNodeType.Element &&
						( xtrSubReader.Name == CONSTANTS.XMLTAG_VALUE && xtrSubReader.HasAttributes ))
					{
						ddlReturnDropDown.Items.Add(xtrSubReader.GetAttribute("VALUE"));
						if (xtrSubReader.GetAttribute("DEFAULT") == "T" )
						{ 
							//set as default
							ddlReturnDropDown.Items[ddlReturnDropDown.Items.Count - 1].Selected = true; 
						}
					}
					intNodeCount ++;
					xtrSubReader.Read();
				}
				// Saved rows are applied only on first load; on postback only the XML defaults are
				// set here.
				if(!Page.IsPostBack)
				{
					//Check if this item is preselected.  If so we want to select
					//the  item in the DropDown
					bool boolCustomFieldLabel = false; //Insure we only deselect on the first match
					// The selection is cleared only at the first matching row; later matching rows
					// select their values on top of it.
					for (int x = 0; x < dtTempData.Rows.Count; x++ )
					{
						if (dtTempData.Rows[x]["CUSTOMTEMPLATE"].ToString() == sCustomTemplateID)
						{
							if (!boolCustomFieldLabel )
							{ 
								//deselect everything
								ddlReturnDropDown.SelectedIndex = -1;
								boolCustomFieldLabel = true; 
							}

							//Get default value for the custom field
							string sDefaultValue = dtTempData.Rows[x]["VALUE"].ToString();
							if(sDefaultValue=="")
							{
                                ddlReturnDropDown.SelectedIndex = 0;
							}
							else
							{
                                // IndexOf compares both text and value. Items added from a string
                                // have both set to that string, so the lookup matches on the saved
                                // text.
                                int pos = ddlReturnDropDown.Items.IndexOf(new ListItem(sDefaultValue));
                                if (pos < 0)
                                {
                                    ddlReturnDropDown.SelectedIndex = 0;
                                }
                                else
                                {
                                    ddlReturnDropDown.Items.FindByText(sDefaultValue).Selected = true;
                                    ddlReturnDropDown.Items[pos].Selected = true;
                                }
                                
							}
						}
					}
				}


				//HTML for this item
				Controls.Add(new LiteralControl ("	<TR>\n		<TD width= \"26px\">&nbsp;</TD><TD with=\"95px\">" +
					sDenote + sName + ":</TD><TD width=\"510px\">\n		"));
		
				//Set the properties for the DropDown

				ddlReturnDropDown.REQUIRED = sRequired;
				ddlReturnDropDown.CUSTOMTEMPLATEID = sCustomTemplateID;
				ddlReturnDropDown.TITLE = sName;
				ddlReturnDropDown.Width = Unit.Parse("510px");
				// The control ID is the bare template id; the multi-select list uses a Multi
				// prefix instead.
				ddlReturnDropDown.ID = sCustomTemplateID; //we use this so we can access it later. the button event etc.
				ddlReturnDropDown.EnableViewState=false;

				m_iCounter++;

				return ddlReturnDropDown;
			}
			return null;
		}

		/// <summary>
		/// Parses VALUES in the same way as BuildDropDownList, but allows multiple selection and
		/// has no [None] item. On first load, the first saved row for the template clears the
		/// defaults, and each saved row then selects one value. Several rows with the same
		/// CUSTOMTEMPLATE therefore select several items. Empty or unlisted values select nothing.
		/// </summary>
		private CListBox BuildMultipleSelect(string sHide, string sRequired, string sDenote, string sName, string sCustomTemplateID, CDataTable dtTempData, CNorleraXmlTextReader xtrReader)
		{
			CListBox lstReturnList = new CListBox();
			lstReturnList.SelectionMode = ListSelectionMode.Multiple;

			if (xtrReader.NodeType == XmlNodeType.Element && xtrReader.Name == CONSTANTS.XMLTAG_VALUES)
			{
				ArrayList alSelectedMulti = new ArrayList();
				//Reader <VALUE element 
				int intNodeCount = -1;
				CNorleraXmlTextReader xtrSubReader = new CNorleraXmlTextReader(xtrReader.ReadOuterXml());
				xtrSubReader.Read();
				while ( !xtrSubReader.EOF)
				{
					//Loop through the nodes aka the values for the list
					if ( xtrSubReader.NodeType == XmlNodeType.Element &&
						( xtrSubReader.Name == CONSTANTS.XMLTAG_VALUE && xtrSubReader.HasAttributes ))
					{
						//Add Multi-Select list item
						lstReturnList.Items.Add(xtrSubReader.GetAttribute("VALUE"));
						if (xtrSubReader.GetAttribute("DEFAULT") == "T" )
						{ 
							//set as default
							lstReturnList.Items[lstReturnList.Items.Count - 1].Selected = true; 
						}
					}
					intNodeCount ++;
					xtrSubReader.Read();
				}
				int x;
				bool boolCustomFieldLabel = false;
				if(!Page.IsPostBack)
				{
					for (x = 0; x < dtTempData.Rows.Count; x++ )
					{
						if (dtTempData.Rows[x]["CUSTOMTEMPLATE"].ToString() == sCustomTemplateID)
						{
							if (!boolCustomFieldLabel) 
							{ 
								lstReturnList.SelectedIndex = -1; 
								boolCustomFieldLabel = true; 
							}
							string sDefaultValue = dtTempData.Rows[x]["VALUE"].ToString();
							if(sDefaultValue!="")
							{
							int pos = lstReturnList.Items.IndexOf(new ListItem(sDefaultValue));
							if(pos!=-1)
							{
								lstReturnList.Items[pos].Selected = true;
							}
							}
						}
					}
				}
				

				//HTML for this item
				Controls.Add(new LiteralControl ("	<TR valign=\"top\">\n		<TD width= \"26px\">&nbsp;</TD><TD width=\"95px\">" +
					sDenote + sName + ":</TD><TD width=\"510px\">\n		"));
		
				//Set the properties for the ListBox

				lstReturnList.REQUIRED = sRequired;
				lstReturnList.CUSTOMTEMPLATEID = sCustomTemplateID;
				lstReturnList.TITLE = sName;
				// For example, template id 17 gives the ID Multi17.
				lstReturnList.ID = "Multi" + sCustomTemplateID; //we use this so we can access it later. the button event etc.

				lstReturnList.Width = Unit.Parse("510px");

				m_iCounter++;

				return lstReturnList;
			}
			return null;
		}

		/// <summary>
		/// Returns a text box for alphanumeric or numeric fields, or null when the reader is not on
		/// VALUES. The text is set, each step overriding the last, from: a zero pattern for type N,
		/// the last DEFAULT=T value, and on first load the last saved row for the template.
		/// </summary>
		private CTextBox BuildTextBox(string sType, string sHide, string sRequired, string sDenote, string sName, string sCustomTemplateID, CDataTable dtTempData, CNorleraXmlTextReader xtrReader)
		{
			m_sTextBoxText = "";

			//Check to see if VALUES element is here.
			if (xtrReader.NodeType == XmlNodeType.Element && xtrReader.Name == CONSTANTS.XMLTAG_VALUES)
			{
				//Reader <VALUE element 
				CNorleraXmlTextReader xtrSubReader = new CNorleraXmlTextReader(xtrReader.ReadOuterXml());
				xtrSubReader.Read();
				while ( !xtrSubReader.EOF)
				{
					
					//Loop through the nodes aka the values
					if(xtrSubReader.NodeType==XmlNodeType.Element && 
						xtrSubReader.Name == CONSTANTS.XMLTAG_VALUE && 
						xtrSubReader.HasAttributes && 
						xtrSubReader.GetAttribute("DEFAULT") == "T" )
					{
						//set as default
						m_sTextBoxText = xtrSubReader.GetAttribute("VALUE");
					}

					//Get next node
					xtrSubReader.Read();
				}

				int x;
				// On postback, saved rows are skipped and only the XML default remains.
				if(!Page.IsPostBack)
				{
					for (x = 0; x < dtTempData.Rows.Count; x++ )
					{
						if (dtTempData.Rows[x]["CUSTOMTEMPLATE"].ToString() == sCustomTemplateID)
						{
							m_sTextBoxText = dtTempData.Rows[x]["VALUE"].ToString();
						}
					}
				}
				

				Controls.Add(new LiteralControl ("	<TR>\n		<TD width= \"26px\">&nbsp;</TD><TD width=\"95px\">" + sDenote + sName + ":</TD><TD width=\"510px\">\n		"));
				
				CTextBox txtReturnTextBox = new CTextBox();

				txtReturnTextBox.REQUIRED = sRequired;
				txtReturnTextBox.TYPE = sType;
				txtReturnTextBox.EnableViewState=false;
				
				txtReturnTextBox.ID = sCustomTemplateID; //we use this so we can access it later.
				
				// The zero pattern follows the current culture's currency format. Two digits with
				// a "." separator give 0.00; zero digits give "0" followed by the separator alone.
				int iCurrencyDigits=System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalDigits;
				string sDecimal=System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator.ToString();
				
				CStringBuilderEx sbDigits = new CStringBuilderEx();
				sbDigits.Append("0");
				sbDigits.Append(sDecimal);
				string sPlaces="";
				for (int i=0;i<iCurrencyDigits;i++)
				{
					sPlaces+="0";
				}
				sbDigits.Append(sPlaces);

                if (sType == "N")
                {
                    txtReturnTextBox.Text = sbDigits.ToString();
                }

				// An empty result leaves the zero pattern, or empty text for other types.
				if ( m_sTextBoxText != "" )
				{
					txtReturnTextBox.Text = m_sTextBoxText;
				}

				// Type "A" gets a three-row multiline box.
				if (sType == "A" ) 
				{
					txtReturnTextBox.TextMode = TextBoxMode.MultiLine;
					txtReturnTextBox.Rows = 3;
				}
									
				

				txtReturnTextBox.Width = Unit.Parse("510px");
				txtReturnTextBox.CUSTOMTEMPLATEID = sCustomTemplateID;
				txtReturnTextBox.TITLE = sName;
				m_iCounter++;

				return txtReturnTextBox;
			}
			return null;
		}

		/// <summary>
		/// Returns a date picker seeded in the same way as BuildTextBox, or null when the reader is
		/// not on VALUES.
		/// </summary>
		private CDatePicker BuildDatePicker(string sHide, string sRequired, string sDenote, string sName, string sCustomTemplateID, CDataTable dtTempData, CNorleraXmlTextReader xtrReader)
		{
			m_sTextBoxText = "";

			//Check to see if VALUES element is here.
			if (xtrReader.NodeType == XmlNodeType.Element && xtrReader.Name == CONSTANTS.XMLTAG_VALUES)
			{
				//Reader <VALUE element 
				CNorleraXmlTextReader xtrSubReader = new CNorleraXmlTextReader(xtrReader.ReadOuterXml());
				xtrSubReader.Read();
				while ( !xtrSubReader.EOF)
				{
					
					//Loop through the nodes aka the values
					if(xtrSubReader.NodeType==XmlNodeType.Element && 
						xtrSubReader.Name == CONSTANTS.XMLTAG_VALUE && 
						xtrSubReader.HasAttributes && 
						xtrSubReader.GetAttribute("DEFAULT") == "T" )
					{
						//set as default
						m_sTextBoxText = xtrSubReader.GetAttribute("VALUE");
					}

					//Get next node
					xtrSubReader.Read();
				}

				int x;
				// Unlike in BuildTextBox, this runs on every request, so a saved row also
				// overrides the default on postbacks.
				for (x = 0; x < dtTempData.Rows.Count; x++ )
				{
					if (dtTempData.Rows[x]["CUSTOMTEMPLATE"].ToString() == sCustomTemplateID)
					{
						m_sTextBoxText = dtTempData.Rows[x]["VALUE"].ToString();
					}
				}
				

				Controls.Add(new LiteralControl ("	<TR>\n		<TD width= \"26px\">&nbsp;</TD><TD width=\"95px\">" + sDenote + sName + ":</TD><TD width=\"510px\">\n		"));
				CDatePicker dteReturnDatePicker =  new CDatePicker();
				dteReturnDatePicker.TOP="300";
				dteReturnDatePicker.LEFT="470";
				dteReturnDatePicker.REQUIRED = sRequired;
				dteReturnDatePicker.CUSTOMTEMPLATEID = sCustomTemplateID;
				dteReturnDatePicker.ID = sCustomTemplateID; //we use this so we can access it later.
				dteReturnDatePicker.EnableViewState=false;

				// With no text, DEFAULTDATE stays unset and the picker shows today's date.
				if ( m_sTextBoxText != "" )
				{
					try
					{
						// The round trip through ToShortDateString drops the time part. Text that
						// cannot be converted to a date falls to the catch, which sets the current
						// date and time.
						string sTemp = CTimeConvert.CustomFieldDateStringToDate(m_sTextBoxText).ToShortDateString();
						dteReturnDatePicker.DEFAULTDATE = Convert.ToDateTime(sTemp);
					}
					catch( System.Exception)
					{
                        dteReturnDatePicker.DEFAULTDATE = System.DateTime.Now;
					}
				}

				dteReturnDatePicker.TITLE = sName;
					
				dteReturnDatePicker.TEXTWIDTH = Unit.Parse("492px");
				m_iCounter++;

				return dteReturnDatePicker;
			}
			return null;
		}
	}
}
