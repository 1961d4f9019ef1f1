/*
 * A list box that fills itself from a query and can group rows under header items. Control_Load
 * checks the session data set for a table named after this control's ID. When a refresh is
 * requested, an existing table with that ID is dropped first. Items are built only when no such
 * table is present, from a fresh query whose result is also stored in the session.
 */
namespace webservicesUI.controls
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.ComponentModel;
	using webservicesUI.classes;	

	[DefaultProperty("Text"), ToolboxData("<{0}:CNestedListBox runat=server></{0}:CNestedListBox>")]
	public class CNestedListBox : webservicesUI.controls.CListBox
	{
		private string text;
		private string m_sPrefix = "";
		private string m_sListID = "";
		
		[Category("Appearance"), DefaultValue(""), Bindable(true)]
		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}

		
		public string Prefix
		{
			set
			{
				m_sPrefix = value;
			}
		}

		public string ListID
		{
			set
			{
				m_sListID = value;
			}
		}

		protected override void Control_Load(object o, EventArgs eArg)
		{
		
			// HtmlDecode turns the entities into non-breaking spaces, which indent the child items
			// in the rendered list.
			string sSpace = " &nbsp;&nbsp;&nbsp;";

			if(m_sSQL != null && m_sSQL != "")
			{				
				if ( m_bRefresh == true && 
					((CDataSet)this.Page.Session["dataSet"]).Tables.Contains(this.ID) == true)
					((CDataSet)this.Page.Session["dataSet"]).Tables.Remove(this.ID);
					
				if(((CDataSet)this.Page.Session["dataSet"]).Tables.Contains(this.ID) == false)
				{
				
					CDataTable dtNestedList = new CDataTable(CDataWrapper.ExecuteQuery(m_sSQL, ((webservicesUI.classes.CPage)this.Page).GetSessionToken()));
					this.Page.Session["nestedlsttable"] = dtNestedList;	
					

				
					for (int i = 0; i <= dtNestedList.Rows.Count- 1; i ++)
					{
						// With a prefix, rows are grouped by column 0, which works only when the
						// query returns them sorted by it. For example, (A,x,1),(A,y,2),(B,z,3)
						// give header A valued -100, then x=1 and y=2, then header B and z=3.
						if( m_sPrefix != "" )
						{
							if( i == 0 )
							{
								Items.Add(new ListItem(m_sPrefix + dtNestedList.Rows[i][0].ToString(), "-100"));
								Items.Add(new ListItem(HttpUtility.HtmlDecode(sSpace) + dtNestedList.Rows[i][1].ToString(), dtNestedList.Rows[i][2].ToString()));
							}
							else if( dtNestedList.Rows[i][0].ToString() != dtNestedList.Rows[i-1][0].ToString() )
							{
								Items.Add(new ListItem(m_sPrefix + dtNestedList.Rows[i][0].ToString(), "-100"));
								Items.Add(new ListItem(HttpUtility.HtmlDecode(sSpace) + dtNestedList.Rows[i][1].ToString(), dtNestedList.Rows[i][2].ToString()));
							}
							else
							{
								Items.Add(new ListItem(HttpUtility.HtmlDecode(sSpace) + dtNestedList.Rows[i][1].ToString(), dtNestedList.Rows[i][2].ToString()));
							}
						}
						else
						{
							if(this.ID == "CUSTOMFIELDSFILTER" + m_sListID)
							{
								// Filter entries show both columns and carry both in the value
								// joined by ~~+~~. Commas in the second column are replaced, so
								// the value contains none.
								Items.Add(new ListItem(dtNestedList.Rows[i][0].ToString() + HttpUtility.HtmlDecode(sSpace) + "||" + HttpUtility.HtmlDecode(sSpace) + dtNestedList.Rows[i][1].ToString(), dtNestedList.Rows[i][0].ToString() + "~~+~~" + dtNestedList.Rows[i][1].ToString().Replace(",", "|``||``")));
							}
							else
							{
								Items.Add(new ListItem(dtNestedList.Rows[i][0].ToString(), dtNestedList.Rows[i][1].ToString()));

							}
						}
					}	
				}
			}	
			
		}
	}
}
