/*
 * Builds and manages an ASP.NET table of user-defined fields for a timesheet or expense entry.
 * LoadData(Page) finds the hosting page and reads the user, entry and category from it. It then
 * loads the field templates with their default values, or takes the list cached in ViewState,
 * hides fields assigned to other categories, applies a saved entry's values on first load, and
 * renders one row per visible field. SaveCustomFieldsFromPage copies the posted controls back into
 * CustomFieldsList, validating typed input and throwing exceptions with user-facing messages, then
 * stores the list in ViewState so postbacks reuse it. ToString writes the visible fields as
 * CUSTOMFIELDS XML, and LoadData(string) rebuilds the list and rows from that XML. Rows are tied
 * back to list entries by the name shown in the first cell, and choice options by their position.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Collections;
using System.Web.UI.WebControls;
using System.Xml;
using System.Drawing;
using System.Data;

using Privotia.Shared;
using Privotia.TrackIT.TrackITComponent;
using System.Globalization;

namespace Privotia.TrackIT.Web
{
	/// <summary>
	/// This object is used to encapsulate the creation, display, loading, 
	/// and saving of user-defined fields within the TimeSheet.
	/// </summary>
	
	[Serializable]
	public class CustomFieldsTable : System.Web.UI.WebControls.Table
	{
		#region constants
		/// <summary>
		/// VALUE_WIDTH and NAME_WIDTH size the two cells of each row; SetupDisplayAttributes adds
		/// 20 to their sum, so the table is 520px wide.
		/// </summary>
		private const int VALUE_WIDTH = 250;
		private const int NAME_WIDTH = 250;
		/// <summary>
		/// Passed to Color.FromArgb for the one-pixel border around both cells of every row.
		/// </summary>
		private const int COLOR_OUTERBOX = 15198191;
		/// <summary>
		/// Inserted into the alphanumeric text box's onkeyup script, which cuts the browser-side
		/// text to this many characters; SaveCustomFieldsFromPage applies no length check of its
		/// own.
		/// </summary>
		private const int MAXTEXTLENGTH = 250;
		private const int LEFT_MARGIN = 46;
		private const int RIGHT_MARGIN = 2;
		/// <summary>
		/// Same value as the literal that Initial returns on failure and that LoadData(Page)
		/// compares against.
		/// </summary>
		public const int ERROR_GENERAL = -10000;
		public const int ERROR_NOERROR = 1;
		/// <summary>
		/// Text and value of the placeholder that PopulateListBox puts at index 0 of every
		/// drop-down list; SaveCustomFieldsFromPage reads index 0 as "no choice".
		/// </summary>
		private const string SINGLE_CHOICE_EMPTY_NAME = "Select a choice...";
		public const int SINGLE_CHOICE_EMPTY_VALUE = -1;
		/// <summary>
		/// Codes returned by ValidateInput, where 0 means valid; SaveCustomFieldsFromPage turns
		/// each code into an exception message.
		/// </summary>
		private const int ERROR_REQUIRED_FIELD_NOT_FILLED = -100;
		private const int ERROR_INVALID_ALPHANUMERIC = -101;
		private const int ERROR_INVALID_DATE = -102;
		private const int ERROR_INVALID_NUMERIC = -103;
		private const int ERROR_INVALID_DATEOUTRANGE = -104;
		/// <summary>
		/// Bounds used by ValidateInput: a date passes from the first day of DATE_YEAR_MIN up to
		/// the first day of DATE_YEAR_MAX, both inclusive, because month and day are 1 for both
		/// limits.
		/// </summary>
		private const int DATE_YEAR_MAX = 2200;
		private const int DATE_YEAR_MIN = 1900;
		private const int DATE_MONTH_MAX = 1;
		private const int DATE_MONTH_MIN = 1;
		private const int DATE_DAY_MAX = 1;
		private const int DATE_DAY_MIN = 1;
		private const char ITEM_SEPERATOR = '\t';
		private const char VALUE_SEPERATOR = '\u000B';
		#endregion

		#region private resources
		/// <summary>
		/// Employee ID read from the hosting page by Initial; 0 when the page type is not
		/// recognised.
		/// </summary>
		private TRACKIT_ID m_iUserID;

		/// <summary>
		/// Decides whether SetEntryCF runs and which lookup it uses: none skips it, temporary looks
		/// up by m_guidEntryID, approved by m_iEntryID.
		/// </summary>
		private EntryType m_enumEntryType;
		public Guid m_guidEntryID;
		private TRACKIT_ID m_iEntryID;

        /// <summary>
        /// Category ID used by FilterCustomTemplateAssign; Initial parses it from the selected item
        /// of the host page's task or category drop-down.
        /// </summary>
        public TRACKIT_ID m_iTaskCategory;
		
		/// <summary>
		/// Selects which templates SetupArray fetches and, through TranslateEnumToLinkType, the
		/// link-type string passed to PopulateTable.
		/// </summary>
		private CFLinkType	m_viewtype;

		private System.Web.UI.Page	m_page;

		/// <summary>
		/// Holds CustomFieldItem objects in the order they were read; SaveCustomFieldsFromPage
		/// stores this same list in ViewState.
		/// </summary>
		private ArrayList m_arrayList;

        public ArrayList CustomFieldsList
        {
            get
            {
                return m_arrayList;
            }
            set
            {
                m_arrayList = value;
            }
        }
		#endregion

		#region Private methods
		/// <summary>
		/// This method is used to download all the information from the page which this object is 
		/// attached to used for calculation and display of the user-defined fields.
		/// </summary>
		/// <returns>Returns -10000 indicating a failure, in all other case, the method returns 
		/// the user's id</returns>
		private TRACKIT_ID Initial()
		{
			// Reset before the page is inspected, so an unrecognised page or a failed entry lookup
			// leaves SetEntryCF skipped.
			m_enumEntryType	= EntryType.none;
			m_iEntryID = -1;
			
			try
			{
				// Walks to the root of the control tree; if the table has no parent yet, the null
				// dereference is caught below and -10000 is returned.
				System.Web.UI.Control o_oParent = this.Parent;
				while (o_oParent.Parent != null)
				{
					o_oParent = o_oParent.Parent;
				}
				if (o_oParent is System.Web.UI.Page)
				{
					m_page = (Page)o_oParent;

					// Compares the runtime class name of the compiled page, which ends in "_aspx",
					// and then casts the page to its code-behind class to read its properties.
					switch(o_oParent.GetType().Name)
					{
						case "timer_aspx":
						{
							m_viewtype	= CFLinkType.timesheet;
							m_iUserID	= (((timer)o_oParent).EmployeeID);
							// Only an existing entry has an EntryID to read; if reading it throws,
							// the entry type stays none and no saved values are loaded.
							if (((timer)o_oParent).IsUpdate)//This is here to call appropriate methods
							{
								try
								{
									m_guidEntryID = (((timer)o_oParent).EntryID);
									m_enumEntryType = EntryType.temporary;
								}
								catch{};
							}
                            // Parse throws if nothing is selected or the value is not an ID, and
                            // the outer catch turns that into -10000.
                            m_iTaskCategory = TRACKIT_ID.Parse(((timer)o_oParent).cboTask.SelectedItem.Value);
							break;
						}	
						case "expenser_aspx":
						{
							m_viewtype	= CFLinkType.expense;
							m_iUserID	= (((expenser)o_oParent).EmployeeID);
							if (((expenser)o_oParent).IsUpdate)//This is here to call appropriate methods
							{
								try
								{
									m_guidEntryID = (((expenser)o_oParent).EntryID);
									m_enumEntryType = EntryType.temporary;
								}
								catch{};
							}
                            m_iTaskCategory = TRACKIT_ID.Parse(((expenser)o_oParent).cboCate.SelectedItem.Value);
							break;
						}
						case "bulktimedetail_aspx":
						{
							// Bulk entry marks the type as temporary but sets no entry GUID or
							// category here, so those fields keep whatever values they already
							// hold.
							m_iUserID	= (((bulktimedetail)o_oParent).EmployeeID);
							m_enumEntryType = EntryType.temporary;
							m_viewtype	= CFLinkType.timesheet;
							break;
						}
						default:
						{
							// An unknown page type still counts as success: user 0 is returned,
							// and LoadData(Page) goes on to build the table with the current
							// m_viewtype.
							m_iUserID = 0;
							break;
						}
					}
					return m_iUserID;
				}
			}
			catch
			{
				return -10000;
			}
			// Reached when the root control is not a Page.
			return -10000;
		}

		/// <summary>
		/// This method is used to gather all the necessary user-defined fields associated with 
		/// timesheet and expense report.
		/// </summary>
		/// <param name="strLinkType">The source of the calling method, it is either a Timesheet 
		/// or Expense Report</param>
		private void SetupArray(string strLinkType)
		{
			// On a postback after SaveCustomFieldsFromPage, the stored list already holds the
			// user's choices, so the templates are not read again.
			if (ViewState["CustomFieldsTableCustomFieldsList"] != null)
			{
				CustomFieldsList = (ArrayList)ViewState["CustomFieldsTableCustomFieldsList"];
			}
			else
			{
				CustomFieldsList = new ArrayList();
				// The loop treats consecutive nodes with the same ID as values of one field, with
				// the field's attributes repeated on each node.
				CNorleraXmlTextReader o_oReader	= TrackITComponent.CustomFields.GetAllCFTemplatesAndValues(m_viewtype);
				CustomFieldItem o_oItem = null;
			
				try
				{
                    // Stops at the end of the input or at the first end element.
                    while (!o_oReader.EOF && o_oReader.NodeType != XmlNodeType.EndElement)
					{
						// The first node always opens a new field, because there is no earlier
						// item to compare with.
						if (CustomFieldsList.Count==0)
						{
							o_oItem = new CustomFieldItem(o_oReader.GetAttID("ID"), 
								o_oReader.GetAttribute("NAME"),
								TrackITComponent.CustomFields.TranslateElementTypeToEnum(o_oReader.GetAttribute("TYPE")), 
								o_oReader.GetAttBool("REQUIRED"), 
								CONSTANT.RECORD_NEW_GUID);

							// The DEFAULT attribute is passed for both flag arguments of AddValue.
							o_oItem.AddValue(o_oReader.GetAttribute("VALUE"),o_oReader.GetAttBool("DEFAULT"), o_oReader.GetAttBool("DEFAULT"));
							CustomFieldsList.Add(o_oItem);
							o_oReader.Read();
                            continue;
						}
						else
						{
							// Only the most recently added field is compared, so the values of one
							// template must arrive together; if the same ID reappears after
							// another template, it starts a second field.
							o_oItem = (CustomFieldItem)CustomFieldsList[CustomFieldsList.Count-1];
							if (o_oItem.TemplateID == o_oReader.GetAttID("ID"))
							{
                                // Choice fields collect every node as an option; for example,
                                // three nodes with ID 4 give field 4 three options.
                                if (o_oItem.ElementType == CFElementType.exclusive_choice || o_oItem.ElementType == CFElementType.multiple_choice)
									o_oItem.AddValue(o_oReader.GetAttribute("VALUE"),o_oReader.GetAttBool("DEFAULT"), o_oReader.GetAttBool("DEFAULT"));
								else
								{
									// Other types keep one value: the list is cleared and the
									// latest node is stored with its last flag set to true, so the
									// last of several nodes wins.
									o_oItem.Value.Clear();
									o_oItem.AddValue(o_oReader.GetAttribute("VALUE"),o_oReader.GetAttBool("DEFAULT"), true); 
								}

								o_oReader.Read();
                                continue;
							}
							else
							{
                                // A new ID starts the next field, built the same way as the first.
                                o_oItem = new CustomFieldItem(o_oReader.GetAttID("ID"),
									o_oReader.GetAttribute("NAME"),
									TrackITComponent.CustomFields.TranslateElementTypeToEnum(o_oReader.GetAttribute("TYPE")),
									o_oReader.GetAttBool("REQUIRED"),
									CONSTANT.RECORD_NEW_GUID);

								o_oItem.AddValue(o_oReader.GetAttribute("VALUE"),o_oReader.GetAttBool("DEFAULT"), o_oReader.GetAttBool("DEFAULT"));
								CustomFieldsList.Add(o_oItem);
								o_oReader.Read();
                                continue;
							}
						}
					}
				}
				finally
				{
					// Closed even when reading throws; the exception still reaches the caller of
					// LoadData.
					if (o_oReader!=null)
					{
						o_oReader.Close();
					}
				}
			}
		}

		/// <summary>
		/// This method is used to populate all fields with appropriate value for a saved entry.
		/// </summary>
		private void SetEntryCF()
		{
			// Stays null when the entry type is none; PopulateTable calls this method only when it
			// is not none.
			CNorleraXmlTextReader o_oReader = null;
			
			if (m_enumEntryType==EntryType.temporary)
				o_oReader = TrackITComponent.CustomFields.GetCFForEntry(m_guidEntryID);
            else if (m_enumEntryType == EntryType.approved)
                o_oReader = TrackITComponent.CustomFields.GetCFForEntry(m_iEntryID);

			try
			{
                // Each node is one saved value of the entry, keyed by the template it belongs to.
                while (!o_oReader.EOF && o_oReader.NodeType != XmlNodeType.EndElement)
				{
					TRACKIT_ID TemplateID	= o_oReader.GetAttID("CUSTOMTEMPLATE");
					Guid ID		= o_oReader.GetAttGuid("ID");
					string Value= o_oReader.GetAttribute("VALUE");

					foreach (CustomFieldItem o_oItem in CustomFieldsList)
					{
						if (o_oItem.TemplateID==TemplateID)
						{
							// Records the saved row's GUID on the field; ToString writes it back
							// as the CUSTOMFIELD ID.
							o_oItem.ItemID = ID;
							switch (o_oItem.ElementType)
							{
                                case CFElementType.numeric:
                                case CFElementType.date:
                                case CFElementType.alphanumeric:
									{
										// Single-value types replace the default stored by
										// SetupArray with the saved text.
										o_oItem.Value.Clear();
										o_oItem.AddValue(Value, false, true);
									}
									break;
								case CFElementType.exclusive_choice:
									{
										// Every saved node for an exclusive choice clears all
										// selections first, so the last node decides the choice; a
										// value that matches no option leaves nothing selected.
										foreach (CustomFieldsSelectionValue v in o_oItem.Value)
										{
											v.Selected = false;
										}
										o_oItem.IsUsingDefault = false;

										foreach (CustomFieldsSelectionValue v in o_oItem.Value)
										{
											if (Value == v.Value)
											{
												v.Selected = true;
												break;
											}
										}
										break;
									}
                                case CFElementType.multiple_choice:
									{
										// A multiple choice is cleared only by its first saved
										// node, while IsUsingDefault is still true; later nodes
										// add to the selection. Example: saved values "A" then "C"
										// clear the defaults, select A, then also select C.
										if (o_oItem.IsUsingDefault)
										{
                                            foreach (CustomFieldsSelectionValue v in o_oItem.Value)
                                            {
                                                v.Selected = false;
                                                o_oItem.IsUsingDefault = false;
                                            }
                                            o_oItem.IsUsingDefault = false;
                                        }
                                        // Only the first option whose text equals the saved value
                                        // is selected; a value with no match is ignored.
                                        foreach (CustomFieldsSelectionValue v in o_oItem.Value)
                                        {
                                            if (Value == v.Value)
                                            {
                                                v.Selected = true;
                                                break;
                                            }
                                        }
                                        break;
                                    }
							}
						}
					}
                    // Advances whether or not any field matched the node's template.
                    o_oReader.Read();
                    continue;
				}
			}
			finally
			{
				if (o_oReader!=null)
				{
					o_oReader.Close();
				}
			}
		}

		/// <summary>
		/// This method is used to filter the user-defined fields by the Category drop-down list.
		/// </summary>
		/// <param name="iFilter">The ID of the selected Category.</param>
		private void FilterCustomTemplateAssign(TRACKIT_ID iFilter)
		{
			// Both flags are reset for every field inside the loop.
			bool o_bTemplateAssigned	= false;
			bool o_bForCategory			= false;
			int i = 0;

			try
			{
				// Each row links a template (CUSTOMTEMPLATE) to a category (LINKID); a template
				// with no rows applies to every category.
				DataTable o_dtTemplateAssign = TrackITComponent.CustomFields.GetCustomTemplateAssign();
				
				//Check if there is any template assignment.
				for(i=0; i<this.CustomFieldsList.Count; i++)
				{
                    CustomFieldItem o_oCustomField = (CustomFieldItem)CustomFieldsList[i];
						//Check all CF template, if all items are assigned to Category, no filtering is 
				        //necessary.
                    TRACKIT_ID  o_iTemplateID     = o_oCustomField.TemplateID;
					o_bTemplateAssigned			= false;
					o_bForCategory				= false;
					
					// Example: template 7 with rows for categories 3 and 5 stays visible when
					// iFilter is 5 and is hidden when iFilter is 4; a template with no rows stays
					// visible for any filter.
					foreach (System.Data.DataRow r in o_dtTemplateAssign.Rows)
					{
						if (o_iTemplateID == TRACKIT_ID.Parse(r["CUSTOMTEMPLATE"].ToString()))
						{
							o_bTemplateAssigned = true;
							if ((iFilter==TRACKIT_ID.Parse(r["LINKID"].ToString())))
							{
								o_bForCategory = true;
								break;
							}
						}
					}
					// Hidden fields keep their values in CustomFieldsList, but they get no row and
					// are left out of ToString.
					if (o_bTemplateAssigned && !o_bForCategory)
					{
						o_oCustomField.NoDisplay = true;
					}
					else
					{
						o_oCustomField.NoDisplay = false; 
					}
				}
			}
			catch
			{
				// A failure while fetching or parsing ends filtering silently; fields already
				// processed keep their new flag and the rest keep their old one.
				return;
			}
		}

		/// <summary>
		/// This method is used to create and populate user-defined fields.
		/// </summary>
		/// <param name="item">A CustomFieldsItem object that contains all information about the 
		/// custom field such as, the ID, Name, Value, and Type of the selected field.</param>
		/// <param name="lstData">The DropDownList or ListBox to populate.</param>
		private static void PopulateListBox(CustomFieldItem item,object lstData)
		{
			// The control kind is chosen by its exact runtime type name, so a subclass of either
			// list matches neither branch and gets no items.
			if (lstData.GetType().Name=="DropDownList")
			{
				ListItemCollection o_lstItemCollection = ((DropDownList)lstData).Items;
				// The placeholder at index 0 shifts every real option down by one;
				// SaveCustomFieldsFromPage subtracts that one again.
				string o_strChoose = SINGLE_CHOICE_EMPTY_NAME;
				int o_iValue       = SINGLE_CHOICE_EMPTY_VALUE;
				o_lstItemCollection.Add(new ListItem(o_strChoose, o_iValue.ToString()));
				foreach (CustomFieldsSelectionValue o_oValue in item.Value)
				{
					((DropDownList)lstData).Items.Add(o_oValue.Value);

					// While defaults apply, options flagged Default are selected; once the user or
					// a saved entry has set values, the Selected flags are used instead.
					if (item.IsUsingDefault)
					{
						if (o_oValue.Default)
						{
							((DropDownList)lstData).Items[((DropDownList)lstData).Items.Count-1].Selected = true;
						}
					}
					else
					{
						// IndexOf plus one maps a value to its drop-down position after the
						// placeholder; for example, the third value sits at index 3.
						if (o_oValue.Selected)
						{
							((DropDownList)lstData).Items[item.Value.IndexOf(o_oValue)+1].Selected = true;
						}
					}
				}
			}
			else if (lstData.GetType().Name=="ListBox")
			{
				// A list box has no placeholder, so option positions equal positions in
				// item.Value; SaveCustomFieldsFromPage relies on this when it copies selections
				// back.
				foreach (CustomFieldsSelectionValue o_oValue in item.Value)
				{
					((ListBox)lstData).Items.Add(o_oValue.Value);
					
					if (item.IsUsingDefault)
					{
						if (o_oValue.Default)
						{
							((ListBox)lstData).Items[((ListBox)lstData).Items.Count-1].Selected = true;
						}
					}
					else
					{
						if (o_oValue.Selected)
						{
							((ListBox)lstData).Items[item.Value.IndexOf(o_oValue)].Selected = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// This method is used to put individual row on the custom field information to the table
		/// by populating the controls on the row with information from CustomFieldsItem object.
		/// </summary>
		/// <param name="item">A CustomFieldsItem object that contains all information about the  
		/// custom field such as, the ID, Name, Value, and Type of the selected field.</param>
		/// <returns>The table row that contains the custom field.</returns>
		private System.Web.UI.WebControls.TableRow PutCFItemIntoTableRow(CustomFieldItem item)
		{
			// Each row has two cells, the encoded field name and the input control, and
			// SaveCustomFieldsFromPage reads both back by index.
			System.Web.UI.WebControls.TableRow oRow = new System.Web.UI.WebControls.TableRow();
			//Name section
			System.Web.UI.WebControls.TableCell oCell = new System.Web.UI.WebControls.TableCell();		 
			// Encoding stops markup in a field name from rendering; the decode in
			// SaveCustomFieldsFromPage reverses it before names are compared.
			oCell.Text = HttpContext.Current.Server.HtmlEncode(item.Name);
			oCell.BorderColor = Color.FromArgb(CustomFieldsTable.COLOR_OUTERBOX);
			oCell.BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
			oCell.BorderWidth = System.Web.UI.WebControls.Unit.Parse("1px");
			// Unit.Parse reads a bare number as pixels.
			oCell.Width = System.Web.UI.WebControls.Unit.Parse(CustomFieldsTable.NAME_WIDTH.ToString());
			oCell.Wrap = true;
			oCell.VerticalAlign = VerticalAlign.Top;
			oRow.Cells.Add(oCell);

			//Value section									
			oCell = new System.Web.UI.WebControls.TableCell();
			Control oControl = null;
			Control oCalButton = null;
			switch (item.ElementType)
			{
				case CFElementType.alphanumeric:
					{
						oControl = new TextBox();
						// The control's value is set from CustomFieldsList each time the row is
						// built, so its own view state is switched off; the posted text is still
						// read back.
						oControl.EnableViewState = false;
						((TextBox)oControl).Attributes.Add("onkeyup", "if (this.value.length>" + CustomFieldsTable.MAXTEXTLENGTH + ") this.value=this.value.substring(0," + CustomFieldsTable.MAXTEXTLENGTH +");");
						// IDs join a type prefix and the template ID, so they are unique only
						// while each template appears once; the date field's ID is also passed to
						// openCalendar by the link.
						oControl.ID = "txt_" + item.TemplateID.ToString();
						((TextBox)oControl).Width = System.Web.UI.WebControls.Unit.Parse((CustomFieldsTable.VALUE_WIDTH-2).ToString() + "px");
						((TextBox)oControl).TextMode = TextBoxMode.MultiLine;
						((TextBox)oControl).Font.Name = "arial";
						((TextBox)oControl).Text = ((CustomFieldsSelectionValue)(item.Value[0])).Value;
						break;
					}
                // Made 20 pixels narrower than the other inputs to leave room for the calendar
                // link placed after the text box.
                case CFElementType.date:
					{
						oControl = new TextBox();
						oControl.EnableViewState = false;
						((TextBox)oControl).Width = System.Web.UI.WebControls.Unit.Parse((CustomFieldsTable.VALUE_WIDTH-22).ToString() + "px");
						oControl.ID = "txt_" + item.TemplateID.ToString();
						
						oCalButton = new HyperLink();
						((HyperLink)oCalButton).NavigateUrl = "javascript:openCalendar('" + oControl.ID + "');";
						((HyperLink)oCalButton).ImageUrl = "images/calendar.gif";
						// The stored date is parsed as en-US and shown as a short date in the
						// current culture; an empty or unparsable value shows today's date
						// instead.
						try
						{
                            ((TextBox)oControl).Text = DateTime.Parse(((CustomFieldsSelectionValue)(item.Value[0])).Value, new CultureInfo("en-US", false)).ToShortDateString();
                        }
                        catch 
						{
							((TextBox)oControl).Text = DateTime.Today.ToShortDateString(); 
						}
						break;
					}
				case CFElementType.exclusive_choice:
					{
						oControl = new DropDownList();
						oControl.EnableViewState = false;
						oControl.ID = "ddl_" + item.TemplateID.ToString();
						((DropDownList)oControl).Width = System.Web.UI.WebControls.Unit.Parse((CustomFieldsTable.VALUE_WIDTH-2).ToString() + "px");
						PopulateListBox(item, (DropDownList)oControl);
						break;
					}
				case CFElementType.multiple_choice:
					{
						oControl = new ListBox();
						oControl.EnableViewState = false;
						oControl.ID = "lst_" + item.TemplateID.ToString();
						((ListBox)oControl).SelectionMode = ListSelectionMode.Multiple;
						((ListBox)oControl).Width = System.Web.UI.WebControls.Unit.Parse((CustomFieldsTable.VALUE_WIDTH-2).ToString() + "px");
						PopulateListBox(item, (ListBox)oControl);
						break;
					}
				// Limited to 15 characters and right-aligned. The stored en-US number is
				// reformatted with "F", so "12.5" becomes "12.50" where the current culture uses
				// two decimal digits. An empty value list leaves the box empty, and an unparsable
				// value clears it.
				case CFElementType.numeric:
					{
						oControl = new TextBox();
						oControl.EnableViewState = false;
						oControl.ID = "txt_" + item.TemplateID.ToString();
						((TextBox)oControl).MaxLength = 15;
						((TextBox)oControl).Style["TEXT-ALIGN"] = "right";
						((TextBox)oControl).Width = System.Web.UI.WebControls.Unit.Parse((CustomFieldsTable.VALUE_WIDTH-2).ToString() + "px");
						try
						{
							if (item.Value.Count!=0)
							{	
							((TextBox)oControl).Text = double.Parse(((CustomFieldsSelectionValue)(item.Value[0])).Value, new CultureInfo("en-US",false)).ToString("F");										
							}
						}
						catch
						{
							((TextBox)oControl).Text = "";
						}
						break;
					}

			}

			if (oControl != null)
			{
				// Required fields get a "* " prefix and others get two non-breaking spaces, so the
				// names start at about the same column.
				if (item.REQUIRED)
				{
					SetRequireFieldColor(oRow);
				}
				else
				{
					oRow.Cells[0].Text = "&nbsp;&nbsp;" + oRow.Cells[0].Text;
				}
				
				oCell.Controls.Add(oControl);
			}
			// The calendar link comes after the text box, so the input control is always
			// Controls[0] of the value cell.
			if (oCalButton != null)
			{
				oCell.Controls.Add(oCalButton);
			}
			oCell.BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
			oCell.BorderColor = Color.FromArgb(CustomFieldsTable.COLOR_OUTERBOX);
			oCell.BorderWidth =	System.Web.UI.WebControls.Unit.Parse("1px");
			oCell.Width = System.Web.UI.WebControls.Unit.Parse(CustomFieldsTable.VALUE_WIDTH.ToString());
			oRow.Cells.Add(oCell);
			return oRow;
	}

		/// <summary>
		/// This method is used to mark the user-defined field as required.
		/// </summary>
		/// <param name="row">Specifies the row in which the custom field is located. </param>
		private void SetRequireFieldColor(System.Web.UI.WebControls.TableRow row)
		{
			try
			{
				// SaveCustomFieldsFromPage strips this exact "* " prefix to recover the field
				// name, so the two must stay identical.
				row.Cells[0].Text = "* " + row.Cells[0].Text;
			}
			catch{}
		}
		
		/// <summary>
		/// This method is used to populate the table with all user-defined fields.
		/// </summary>
		/// <param name="sLinkType">The string representing the link type for the user-defined field.
		/// e.g. Timesheet or ExpenseSheet</param>
		private void PopulateTable(string sLinkType)
		{
			// Order matters: the list must exist before it is filtered, and the filter uses the
			// m_iTaskCategory set by Initial.
			SetupArray(sLinkType);
            FilterCustomTemplateAssign(m_iTaskCategory);

			// Saved entry values are applied only when no list came from ViewState, so a postback
			// does not overwrite the user's choices with stored ones.
			if ((ViewState["CustomFieldsTableCustomFieldsList"]==null)&&(m_enumEntryType!=EntryType.none))
			{
				SetEntryCF();	
			}

			for(int i=0;i<this.CustomFieldsList.Count;i++)
			{
				CustomFieldItem item = (CustomFieldItem)CustomFieldsList[i];
				if (!item.NoDisplay)
				{
					//Put item in Table Row	
					System.Web.UI.WebControls.TableRow trow = PutCFItemIntoTableRow(item);
					// Overrides the widths set by PutCFItemIntoTableRow, this time with an
					// explicit px unit.
					trow.Cells[0].Width = System.Web.UI.WebControls.Unit.Parse(NAME_WIDTH.ToString() + "px");
					trow.Cells[1].Width = System.Web.UI.WebControls.Unit.Parse(VALUE_WIDTH.ToString() + "px");
					this.Rows.Add(trow);
				}
			}
		}
	   
		
		/// <summary>
		/// This method is used to set the display attributes for CustomFieldsTable.
		/// </summary>
		private void SetupDisplayAttributes()
		{
			// 250 + 250 + 20 gives 520px; the table is shifted 46px to the right by relative
			// positioning, with a cell spacing of 2.
			this.Width = new System.Web.UI.WebControls.Unit((CustomFieldsTable.VALUE_WIDTH+CustomFieldsTable.NAME_WIDTH+20).ToString()+"px");
			this.GridLines = GridLines.Horizontal;	
			this.CellSpacing = CustomFieldsTable.RIGHT_MARGIN;
			this.Style.Add("left", CustomFieldsTable.LEFT_MARGIN.ToString() + "px");
			this.Style.Add("position", "relative");
            this.BorderStyle = BorderStyle.None;
		}
		#endregion

		#region public methods

		/// <summary>
		/// This method is used in loading CustomFieldsTable. A chance to modify the CustomFieldsTable
		/// attributes.
		/// </summary>
		/// <param name="page">Page the CustomFieldsTable is on</param>
		public void LoadData(System.Web.UI.Page page)
		{
			// A return of -10000 from Initial means no page was found or its data could not be
			// read, and the table stays empty; errors from loading templates are not caught here.
			if (Initial()!=-10000)
			{
				//Some chance to modify the CustomFieldsTable attributes.
				SetupDisplayAttributes();
				PopulateTable(TrackITComponent.CustomFields.TranslateEnumToLinkType(m_viewtype));
			}
		}

		/// <summary>
		/// This method is used to verify whether the entered value for a user-defined field is valid 
		/// or not based on the type of the user-defined field.
		/// </summary>
		/// <param name="strValue">Specifies the value to be checked against the user-defined fields type.</param>
		/// <param name="type">Specifies the type of the user-defined field.</param>
		/// <param name="bRequired">Indicates whether the user-defined field is required or not.</param>
		/// <returns>0 when the value is valid, otherwise an error code.</returns>
		private int ValidateInput(string strValue, CFElementType type, bool bRequired) 
		{
			// Empty input is valid unless the field is required; SaveCustomFieldsFromPage trims
			// the text before calling this method.
			if (bRequired && strValue == "")
			{
				return ERROR_REQUIRED_FIELD_NOT_FILLED;
			}
			else if (strValue=="")
			{
				return 0;
			}

			// Dates and numbers are parsed in the current culture, not in the en-US form used for
			// storage; alphanumeric input always passes.
			if (type==CFElementType.date)
			{
				//Test for valid Date format
				try
				{
                    System.DateTime o_dDateMinLimit = new DateTime(DATE_YEAR_MIN, DATE_MONTH_MIN, DATE_DAY_MIN);
                    System.DateTime o_dDateMaxLimit = new DateTime(DATE_YEAR_MAX, DATE_MONTH_MAX, DATE_DAY_MAX);
                    System.DateTime o_oDate = DateTime.Parse(strValue);
                    if (o_oDate > o_dDateMaxLimit || o_oDate < o_dDateMinLimit)
					{	
                        return ERROR_INVALID_DATEOUTRANGE;
					}
				}
				catch
				{
					return ERROR_INVALID_DATE;
				}
			}
			else if (type==CFElementType.numeric)
			{
				//Test for valid numeric format
				try
				{
                    if (strValue.Trim().Length == 0)
                    {
                        return 0;
                    }
					double o_oNumber = Double.Parse(strValue);
				}
				catch
				{
					return ERROR_INVALID_NUMERIC;
				}
			}
			// Valid input returns 0, not ERROR_NOERROR.
			return 0;
		
		}

		/// <summary>
		/// This method is used to read all the controls within the CustomFieldsTables, and 
		/// copy it back to the CustomFieldsList array.
		/// </summary>
		public void SaveCustomFieldsFromPage()
		{
			// Relies on every row having been built by PutCFItemIntoTableRow, with the name in
			// cell 0 and the input as the first control of cell 1.
			foreach (TableRow oRow in this.Rows)
			{
				int iRowIndex = this.Rows.GetRowIndex(oRow);
				System.Web.UI.Control oControl = oRow.Cells[1].Controls[0];
				// HtmlDecode turns the "&nbsp;" padding into non-breaking spaces, which Trim
				// removes. What is left is the plain name, or "* " followed by the name.
				string csName = HttpContext.Current.Server.HtmlDecode(oRow.Cells[0].Text).Trim();
				if (csName.StartsWith("* "))
				{
					csName = csName.Remove(0, "* ".Length);
				}
			
				// Fields are matched by display name, so when two fields share a name, the first
				// one in the list receives the values of both rows.
				CustomFieldItem item = null;
				foreach (Object o in this.CustomFieldsList)
				{
					if (((CustomFieldItem)o).Name==csName)
					{
						item = (CustomFieldItem)o;
						break;
					}
				}
	
				if (item!=null)
				{
					// Marks the field as set by the user, so later renders use the Selected flags
					// rather than the defaults.
					item.IsUsingDefault = false;

					switch (oControl.GetType().Name)
					{
						//Textbox, Date, Number controls
						case "TextBox":
						{
							((TextBox)oControl).Text = ((TextBox)oControl).Text.Trim();
							// A failed check throws with a message naming the field; fields on
							// earlier rows have already been updated and later rows have not.
							int iResult = ValidateInput(((TextBox)oControl).Text, item.ElementType, item.REQUIRED);
							switch(iResult)
							{	
								case ERROR_REQUIRED_FIELD_NOT_FILLED: 
									throw new Exception("Value(s) required for the custom field \"YOUR_CUSTOMFIELD_NAME_HERE\".".Replace("YOUR_CUSTOMFIELD_NAME_HERE", item.Name)); 
								case ERROR_INVALID_DATE: 
									throw new Exception(" Please enter the \"YOUR_CUSTOMFIELD_NAME_HERE\" field in a valid date format.".Replace("YOUR_CUSTOMFIELD_NAME_HERE", item.Name)); 
								case ERROR_INVALID_NUMERIC: 
									throw new Exception(" Please enter the \"YOUR_CUSTOMFIELD_NAME_HERE\" field in a valid numeric format.".Replace("YOUR_CUSTOMFIELD_NAME_HERE", item.Name));
                                case ERROR_INVALID_DATEOUTRANGE:
                                    throw new Exception(" Please enter a date between January 1, 1900 and December 31, 2199.");
								default: break;
							}
								
							// Values are stored in en-US form whatever the input culture; for
							// example, "1234,5" typed under a comma-decimal culture is stored as
							// "1234.5".
							switch (item.ElementType)
							{
                                case CFElementType.alphanumeric:
									{
										item.AddValue(((TextBox)oControl).Text, false, true);
										break;
									}
                                case CFElementType.date:
									{
										System.DateTime o_oDate = System.DateTime.Today;
										string strDate = ((TextBox)oControl).Text;
										try
										{
                                            o_oDate = System.DateTime.Parse(strDate);
                                            strDate = o_oDate.ToString("d", new CultureInfo("en-US", false));
                                            
                                        }
										catch
										{
											// A date that cannot be parsed, which ValidateInput
											// has already rejected with the same parse, falls back
											// to today.
											strDate = System.DateTime.Today.ToString("d",new System.Globalization.CultureInfo("en-US",false));
										}
										item.AddValue(strDate,false,true);
										break;
									}
								case CFElementType.numeric:
									{
										double o_dNumber = 0;
										string sNumber = ((TextBox)oControl).Text;
										try
										{
											o_dNumber = Double.Parse(sNumber);
											sNumber = o_dNumber.ToString(new System.Globalization.CultureInfo("en-US",false));
										}
										catch
										{
											// A number that cannot be parsed falls back to "0".
											sNumber = "0";
										}
										item.AddValue(sNumber,false,true);
										break;
									}
							}//End of Switch
							break;
						}
                        case "DropDownList":
                            {
                                DropDownList o_ddl = (DropDownList)oControl;
                                // Index 0 is the placeholder: a required field throws, and an
                                // optional field loses any earlier choice.
                                if (o_ddl.SelectedIndex == 0)
                                {
                                    if (item.REQUIRED)
                                    {
                                        throw new Exception("Value(s) required for the custom field \"YOUR_CUSTOMFIELD_NAME_HERE\".".Replace("YOUR_CUSTOMFIELD_NAME_HERE", item.Name));
                                    }
                                    foreach (CustomFieldsSelectionValue o_oValue in item.Value)
                                    {
                                        o_oValue.Selected = false;
                                    }
                                }
                                else
                                {
                                    // SelectedIndex minus one undoes the placeholder offset, so
                                    // index 3 maps to item.Value[2]; selections are reset only
                                    // when that option was not already the chosen one.
                                    CustomFieldsSelectionValue o_oValue = (CustomFieldsSelectionValue)item.Value[o_ddl.SelectedIndex - 1];
                                    if (!o_oValue.Selected)
                                    {
                                        foreach (CustomFieldsSelectionValue o_oVal in item.Value)
                                        {
                                            o_oVal.Selected = false;
                                        }
                                        if (o_ddl.SelectedIndex != 0)
                                        {
                                            o_oValue.Selected = true;
                                        }
                                    }
                                }
                                break;
                            }
						case "ListBox":
                            {
                                ListBox o_lstb = (ListBox)oControl;

                                // SelectedIndex is -1 when no option is selected.
                                if (item.REQUIRED && o_lstb.SelectedIndex == -1)
                                {
                                    throw new Exception("Value(s) required for the custom field \"YOUR_CUSTOMFIELD_NAME_HERE\".".Replace("YOUR_CUSTOMFIELD_NAME_HERE", item.Name));
                                }
                                // Copies each option's selected state to the value at the same
                                // position, which assumes the list box was filled from item.Value
                                // in the same order.
                                foreach (ListItem objItem in o_lstb.Items)
                                {
                                    int iPosition = o_lstb.Items.IndexOf(objItem);
                                    if (objItem.Selected != ((CustomFieldsSelectionValue)item.Value[iPosition]).Selected)
                                    {
                                        ((CustomFieldsSelectionValue)item.Value[iPosition]).Selected = objItem.Selected;
                                    }
                                }
                                break;
                            }
					}
				}
			}
			// Stored so that the next SetupArray reuses the list and PopulateTable skips the
			// saved-entry values; hidden fields are stored as well.
			ViewState["CustomFieldsTableCustomFieldsList"] = CustomFieldsList;
		}

        private string[] CFTypeChar = { "N", "D", "A", "X", "M" };

        /// <summary>
        /// This method is used to load information about all the user-defined fields in 
		/// XML string format into the CustomFieldsTable
        /// </summary>
        /// <param name="sHttpEncodedSource">The XML string containing all the information about user-defined fields.</param>
		public void LoadData(string sHttpEncodedSource)
		{	
			// The incoming text is canonicalized with the false flag, matching the true flag used
			// by ToString, before it is read as XML.
			string sSource = TrackITComponent.CommonFunction.CanonicalizeString(sHttpEncodedSource, false);
			// Starts from an empty list rather than from the templates, so only fields present in
			// the XML appear, and no category filter is applied.
			CustomFieldsList = new ArrayList();
			SetupDisplayAttributes();

			CNorleraXmlTextReader o_oReader = null;
			try
			{
				o_oReader = TrackITComponent.CommonFunction.GetXmlReaderForElement(sSource);
				CustomFieldItem o_oItem = null;

				// A CUSTOMFIELD start element creates the pending item; the VALUE element that
				// follows completes it, adds it to the list, appends its row and clears the
				// pending item.
				while (o_oReader.Read())
				{	
					//the value for custom field item
					if (o_oReader.Name == "VALUE" && o_oReader.NodeType != XmlNodeType.EndElement && o_oItem != null)
					{
						if (o_oItem.ElementType == CFElementType.exclusive_choice || o_oItem.ElementType==CFElementType.multiple_choice)
						{
							// A choice field reads consecutive VALUE elements, taking each
							// element's text as an option and its SELECTED attribute as the flag;
							// the loop ends at the first node not named VALUE.
							while(o_oReader.Name=="VALUE")
							{
								if (o_oReader.NodeType!=XmlNodeType.EndElement)	
								{
									// Moves to the attribute and back to the element so that
									// ReadString reads the element's text content.
									o_oReader.MoveToAttribute("SELECTED");
									bool bSelected = o_oReader.GetAttBool("SELECTED");
									o_oReader.MoveToElement();
									o_oItem.AddValue(o_oReader.ReadString(),false,bSelected);
								}
								o_oReader.Read();
								continue;
							}
							CustomFieldsList.Add(o_oItem);
							TableRow trow_1 = PutCFItemIntoTableRow(o_oItem);
							this.Rows.Add(trow_1);
							o_oItem = null;
						}
						else
						{
						
							// Other types take the text of the first VALUE element only.
							o_oItem.AddValue(o_oReader.ReadString(), false, true);
							CustomFieldsList.Add(o_oItem);
							TableRow trow = PutCFItemIntoTableRow(o_oItem);
							this.Rows.Add(trow);
							o_oItem = null;
						}
					}
					if (o_oReader.Name == "CUSTOMFIELD" && o_oReader.NodeType != XmlNodeType.EndElement)
					{								
						// The ID attribute is read as the saved value's GUID and CUSTOMTEMPLATE as
						// the template ID, the same attributes that ToString writes.
						o_oItem = new CustomFieldItem(o_oReader.GetAttID("CUSTOMTEMPLATE"),
							o_oReader.GetAttribute("NAME"),
							TrackITComponent.CustomFields.TranslateElementTypeToEnum(o_oReader.GetAttribute("TYPE")),
							o_oReader.GetAttBool("REQUIRED"),
							o_oReader.GetAttGuid("ID"));
                        // Selections come from the SELECTED attributes, so defaults are not
                        // applied, and the UsingDefault attribute is not read here.
                        o_oItem.IsUsingDefault = false;
					}
				}
			}
			finally
			{
                if (o_oReader != null)
                    o_oReader.Close();
			}
		}

		/// <summary>
		/// This overridden method is used to save information about all the user-defined fields in 
		/// XML string format into the CustomFieldsTable
		/// </summary>
		public override string ToString()
		{
			CStringBuilderXML o_oBuilder = new CStringBuilderXML(false);
			// Because the page is read first, ToString can throw the validation exceptions of
			// SaveCustomFieldsFromPage.
			this.SaveCustomFieldsFromPage();

			o_oBuilder.Append ("<CUSTOMFIELDS>");
			for(int i = 0; i<CustomFieldsList.Count; i++)
			{
                CustomFieldItem o_oItem = (CustomFieldItem)CustomFieldsList[i];
                // Hidden fields are left out, so a round trip through LoadData(string) drops them.
                if (!o_oItem.NoDisplay)
				{
					o_oBuilder.Append ("<CUSTOMFIELD ID=\"", o_oItem.ItemID);
					o_oBuilder.Append ("\" TYPE=\"", TrackITComponent.CustomFields.TranslateEnumToElementType(o_oItem.ElementType));
					o_oBuilder.Append ("\" NAME=\"", o_oItem.Name);
					o_oBuilder.Append ("\" CUSTOMTEMPLATE=\"", o_oItem.TemplateID);
					o_oBuilder.Append ("\" REQUIRED=\"", o_oItem.REQUIRED);
					o_oBuilder.Append ("\" UsingDefault=\"", o_oItem.IsUsingDefault);
					o_oBuilder.Append ("\"><VALUES>");
					
                    // Choice fields write every option with its SELECTED flag, which
                    // LoadData(string) reads back; other types write only their first value.
                    if (o_oItem.ElementType == CFElementType.multiple_choice || o_oItem.ElementType == CFElementType.exclusive_choice)
					{
						for(int j=0;j<o_oItem.Value.Count;j++)
						{
							CustomFieldsSelectionValue o_Value = (CustomFieldsSelectionValue)o_oItem.Value[j];
							o_oBuilder.Append("<VALUE SELECTED=\"", o_Value.Selected);
							o_oBuilder.Append("\">", o_Value.Value);
							o_oBuilder.Append("</VALUE>");
						}
					}
					else
					{
						CustomFieldsSelectionValue o_Value = (CustomFieldsSelectionValue)o_oItem.Value[0];
						o_oBuilder.Append ("<VALUE>", o_Value.Value);
						o_oBuilder.Append ("</VALUE>"); 
					}

					o_oBuilder.Append ("</VALUES></CUSTOMFIELD>");
				}
			}

			o_oBuilder.Append ("</CUSTOMFIELDS>");
			
			// Canonicalized with the true flag; LoadData(string) applies the false flag when
			// reading it.
			return CommonFunction.CanonicalizeString(o_oBuilder.ToString(), true);
		}
		#endregion
	}
}
