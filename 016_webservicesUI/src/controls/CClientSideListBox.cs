/*
 * Extends CListBox so the browser can add, remove and reorder items and the server can replay
 * those changes at postback. Render writes the list and a hidden input named "hdn" plus ID, which
 * starts empty and is read back from the posted form. When IndexManagement is on, Render also
 * writes a second hidden input holding each item's position and value. On postback, LoadViewState
 * applies the add and delete records to Items first and then moves items to the posted positions.
 * On the first request OnLoad stores a placeholder ViewState entry, so that saved view state
 * exists and LoadViewState runs on the next postback.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Security.Principal;
using webservicesUI.classes;
using Privotia.Shared;

namespace webservicesUI.controls
{
	public class CClientSideListBox : CListBox
	{
		#region Class Variables
			protected static System.Text.RegularExpressions.Regex m_rexAction;
			protected static System.Text.RegularExpressions.Regex m_rexIndexes;
			protected bool m_bIndexManagement;
			protected System.Web.UI.WebControls.ListItemCollection m_licTempItems; //Used for ViewState only
		#endregion
			
		#region Constructors
			public CClientSideListBox()
			{
				m_bIndexManagement = false;
			}

			static CClientSideListBox() 
			{
				// Matches records such as "2~~15~~~", meaning value 15 at index 2. Only digit
				// values match, so items with other values are never reordered.
				m_rexIndexes = new System.Text.RegularExpressions.Regex("(?<index>[\\d]+)~~(?<value>[\\d]+)~~~", System.Text.RegularExpressions.RegexOptions.Compiled);
			}

		#endregion

		#region Properties
			public bool IndexManagement
			{
				get { return m_bIndexManagement; }
				set { m_bIndexManagement = value; }
			}
		#endregion
		
		
		#region Render
			protected override void Render(HtmlTextWriter writer)
			{
				base.Render(writer);

				string sHiddenID = GetHiddenID();
				CStringBuilderEx strHidden = new CStringBuilderEx();

				strHidden.Append("<INPUT id=\"");
				strHidden.Append(sHiddenID);
				strHidden.Append("\" name=\"");
				strHidden.Append(sHiddenID);
				strHidden.Append("\" type=\"hidden\" value=\"\">");

				// Writes "index~~value~~~" for each item. For values "a" and "b" the result is
				// "0~~a~~~1~~b~~~".
				if (m_bIndexManagement) 
				{
					string sHiddenIndexesID = GetHiddenIndexesID();
					
					strHidden.Append("<INPUT id=\"");
					strHidden.Append(sHiddenIndexesID);
					strHidden.Append("\" name=\"");
					strHidden.Append(sHiddenIndexesID);
					strHidden.Append("\" type=\"hidden\" value=\"");
					
					for (int i = 0; i < Items.Count; i++) 
					{
						System.Web.UI.WebControls.ListItem li = Items[i];
						
						strHidden.Append(i.ToString());
						strHidden.Append("~~");
						strHidden.Append(HttpUtility.HtmlAttributeEncode(li.Value));
						strHidden.Append("~~~");
					}

					strHidden.Append("\">");
				}

				writer.Write((string)strHidden);
			}

			protected string GetHiddenID() 
			{
				return "hdn" + this.ID;
			}

			protected string GetHiddenIndexesID() 
			{
				return "hdnIndexes" + this.ID;
			}
		#endregion
		
		#region Initialize
			protected override void OnInit(EventArgs e)
			{
				base.OnInit(e);

				//Register the Client Side script
				if (!this.Page.IsClientScriptBlockRegistered("clientsidelistbox")) 
				{
					// The script text comes from Application state, and registering it under a
					// fixed key puts it on the page once however many of these lists the page
					// holds.
					this.Page.RegisterClientScriptBlock("clientsidelistbox", (string)Page.Application["ClientSideListBoxScript"]);
				}
			}
		#endregion
		
		#region Data Load/Save
			protected override void LoadViewState(object savedState) 
			{
				base.LoadViewState (savedState);
				// Form data is read here, after the base restores the items from view state, so
				// the posted changes are applied to the restored list.
				if (Page.IsPostBack) 
				{
					#region Add/Remove Handling
						//First, handle any adds/removes
						string sList = Page.Request.Form[GetHiddenID()];
					
						if (sList != null && sList != "") 
						{
							//Enumerate the original list as a seed
							m_licTempItems = new ListItemCollection();
							for (int i = 0; i < this.Items.Count; i++) 
							{
								ListItem li = this.Items[i];
								m_licTempItems.Add(new ListItem(li.Text, li.Value));
							}

							//Enumerate all adds/removes
							for (int idxPos = 0, idxOldPos; idxPos < sList.Length;) 
							{
								//At this point, the remaining string will be: "{A|D}~~(value)~~~(text)~~~", which we will break up manually.
								string sAction = sList[idxPos].ToString();
								// Skips the action letter and the two tildes after it. If fewer
								// characters remain, parsing stops.
								idxPos += 3;
								if (idxPos > sList.Length)
									break;
				
								//At this point, the remaining string will be: "(value)~~~(text)~~~", which we will break up manually.
								idxOldPos = sList.IndexOf("~~", idxPos);
								if (idxOldPos < 0)
									break;
								// The value runs up to the next "~~" and the text runs up to the
								// following "~~~". For example "A~~5~~Red~~~" adds value 5 with
								// text "Red".
								string sValue = sList.Substring(idxPos, idxOldPos - idxPos);
								idxPos = idxOldPos + 2;
				
								//At this point, the remaining string will be: "(text)~~~", which we will break up manually.
								idxOldPos = sList.IndexOf("~~~", idxPos);
								if (idxOldPos < 0)
									break;
								string sText = sList.Substring(idxPos, idxOldPos - idxPos);
								idxPos = idxOldPos + 3;
								// Adds are skipped when the value already exists, and any action
								// other than "A" is treated as a removal.
								if (sAction == "A")
								{          //Add
									if (this.Items.FindByValue(sValue) == null)
										this.Items.Add(new ListItem(sText, sValue));
								}
								else 
									this.Items.Remove(this.Items.FindByValue(sValue));
							}
						}
					#endregion
					
					#region Index management
						if (m_bIndexManagement) 
						{
							//Now, handle the index management

							string sIndexes = Page.Request.Form[GetHiddenIndexesID()];
							// Each match is handled in order, so later moves can shift items that
							// earlier moves placed.
							if (sIndexes != null) 
							{
								System.Text.RegularExpressions.MatchCollection mcolItems = m_rexIndexes.Matches(sIndexes);

								//Enumerate each item
								for (int i = 0; i < mcolItems.Count; i++) 
								{
									System.Text.RegularExpressions.Match match = mcolItems[i];

									//Obtain the necessary information
									string strIndex = match.Groups["index"].Value;
									// Nine digits always fit in an int, so longer indexes are
									// skipped before int.Parse.
									if (strIndex.Length > 9)
										continue;
									int intPlacement = int.Parse(strIndex);
									string strValue = match.Groups["value"].Value;
									

									//Obtain the list item
									ListItem li = Items.FindByValue(strValue);
									// Unknown values and positions past the end are ignored.
									if (li == null || intPlacement >= Items.Count)
										continue;

									//See if the list item has been reordered
									if (Items.IndexOf(li) != intPlacement) 
									{
										//Remove and re-insert the item to change the index position
										ListItem newItem = new ListItem(li.Text, li.Value);
										// The reinserted copy carries only text and value, so any
										// other state of the old item is lost.
										Items.Remove(li);
										Items.Insert(intPlacement, newItem);
									}
								}
							}
						}
					#endregion
				}
			}

			protected override void OnLoad(EventArgs e)
			{
				if (!Page.IsPostBack) 
					ViewState["ForceLoadViewState"] = "T";
			}
		#endregion
	}
}
