/*
 * Builds a composite control that lays out, in one HTML table row, a left list box, a pair of
 * transfer buttons, a right list box and a pair of reorder buttons. CreateChildControls copies the
 * SQL strings and widths held in the internal fields into the two list boxes, so those fields must
 * be set before the children are built. The click handlers move the selected item between the two
 * lists or swap it with a neighbour in the right list, and each works on the list boxes' current
 * items and selection.
 */
namespace webservicesUI.controls{
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using webservicesUI.classes;

	/// <summary>
	///	CDoubleListbox server control.
	///</summary>
	[DefaultProperty("Text"), 
	ToolboxData("<{0}:CDoubleListBox runat=server></{0}:CDoubleListBox>")]
	public class CDoubleListBox : System.Web.UI.WebControls.WebControl, INamingContainer
	{
		/// <summary>
		/// constructor
		/// </summary>
		[Bindable(true), 
		Category("Appearance"), 
		DefaultValue("")]
		public CDoubleListBox(){
		}

		/// <summary>
		/// the sql statement for the left list box
		/// </summary>
		internal string m_sSQLLeftSide;
		/// <summary>
		/// the sql statement for the right list box
		/// </summary>
		internal string m_sSQLRightSide;
		/// <summary>
		/// the width of the left list box
		/// </summary>
		internal int m_iLeftListBoxWidth;
		/// <summary>
		/// the width of the right list box
		/// </summary>
		internal int m_iRightListBoxWidth;
		/// <summary>
		/// the record id from the left list box
		/// </summary>
		internal int m_iRecordID;
		/// <summary>
		/// the table name from the DB
		/// </summary>
		internal string m_sTable;
		/// <summary>
		/// the field name from the DB
		/// </summary>
		internal string m_sField;
		private string m_sTitle;

		protected CClientSideListBox m_lstLeftSide;
		protected CClientSideListBox m_lstRightSide;
		protected System.Web.UI.WebControls.Button m_btnOver;
		protected System.Web.UI.WebControls.Button m_btnBack;
		protected System.Web.UI.WebControls.Button m_btnUp;
		protected System.Web.UI.WebControls.Button m_btnDown;

		/// <summary>
		/// These return null until CreateChildControls has run, because the list box fields are
		/// only assigned there.
		/// </summary>
		public CClientSideListBox LEFTBOX{get{return m_lstLeftSide;}}
		public CClientSideListBox RIGHTBOX{get{return m_lstRightSide;}}
		/// <summary>
		/// The width is read only while the children are built, so setting it after
		/// CreateChildControls does not resize an existing list box.
		/// </summary>
		public int LEFTWIDTH{set{m_iLeftListBoxWidth = value;}}
		public int RIGHTWIDTH{set{m_iRightListBoxWidth = value;}}
		public string TITLE{set{m_sTitle = value;} get{return m_sTitle;}}

		protected override void OnPreRender(EventArgs e){
			base.OnPreRender(e);
		}
		
		/// <summary>
		/// Controls are added strictly in rendering order, and the literal fragments open and close
		/// the table cells around them, so moving an Add call breaks the table markup. The click
		/// handlers are wired each time the children are built, which lets clicks raised on a
		/// postback reach them.
		/// </summary>
		protected override void CreateChildControls() {			
			Controls.Add(new LiteralControl("<table><tr><td>"));
			m_lstLeftSide = new CClientSideListBox();
			m_lstLeftSide.ID = "lstLeftSide";
			m_lstLeftSide.Width = Unit.Pixel(m_iLeftListBoxWidth);
			m_lstLeftSide.m_sSQL = m_sSQLLeftSide;
			Controls.Add(m_lstLeftSide);
			Controls.Add(new LiteralControl("</TD>\n"));
			Controls.Add(new LiteralControl("<TD>\n"));
			m_btnOver = new System.Web.UI.WebControls.Button();
			m_btnOver.Width=Unit.Pixel(25);
			m_btnOver.Height=Unit.Pixel(25);
			m_btnOver.Click += new System.EventHandler(m_btnOver_Click);
			m_btnOver.Text = ">>";
			Controls.Add(m_btnOver);
			Controls.Add(new LiteralControl("<br>"));
			m_btnBack = new System.Web.UI.WebControls.Button();
			m_btnBack.Width=Unit.Pixel(25);
			m_btnBack.Height=Unit.Pixel(25);
			m_btnBack.Click += new System.EventHandler(m_btnBack_Click);
			m_btnBack.Text = "<<";
			Controls.Add(m_btnBack);
			Controls.Add(new LiteralControl("</TD>\n"));
			Controls.Add(new LiteralControl("<TD>\n"));
			m_lstRightSide = new CClientSideListBox();
			m_lstRightSide.ID = "lstRightSide";
			m_lstRightSide.m_sSQL = m_sSQLRightSide;
			m_lstRightSide.Width = Unit.Pixel(m_iRightListBoxWidth);
			Controls.Add(m_lstRightSide);
			Controls.Add(new LiteralControl("</TD>\n"));
			Controls.Add(new LiteralControl("<TD>\n"));
			m_btnUp = new System.Web.UI.WebControls.Button();
			m_btnUp.Width=Unit.Pixel(25);
			m_btnUp.Height=Unit.Pixel(25);
			m_btnUp.Text="/\\";
			m_btnUp.Click += new System.EventHandler(m_btnUp_Click);
			Controls.Add(m_btnUp);
			Controls.Add(new LiteralControl("<br>"));
			m_btnDown = new System.Web.UI.WebControls.Button();
			m_btnDown.Width=Unit.Pixel(25);
			m_btnDown.Height=Unit.Pixel(25);
			m_btnDown.Text="V";
			m_btnDown.Click += new System.EventHandler(m_btnDown_Click);
			Controls.Add(m_btnDown);
			Controls.Add(new LiteralControl("</TD>\n</tr></table>"));
		}

		//EVENTS
		private void m_btnOver_Click(object sender, System.EventArgs e){
			//move items from left listbox to right listbox
			if(m_lstLeftSide.SelectedIndex >=0){
				// The same ListItem is added to the right list before it is removed from the left.
				// The left index is still read before the removal, so it points at the moved item
				// and not at the one after it.
				m_lstRightSide.Items.Add(m_lstLeftSide.Items[m_lstLeftSide.SelectedIndex]);
				m_lstLeftSide.Items.Remove(m_lstLeftSide.Items[m_lstLeftSide.SelectedIndex]);
				// The moved item keeps its selected state, so the right list's selection is
				// cleared to avoid leaving it selected there.
				m_lstRightSide.SelectedIndex = -1;
			}
		}

		private void m_btnBack_Click(object sender, System.EventArgs e){
			//move items from right listbox to left listbox
			if(m_lstRightSide.SelectedIndex >= 0){
				// This mirrors the move to the right, and the same order of add then remove
				// applies.
				m_lstLeftSide.Items.Add(m_lstRightSide.Items[m_lstRightSide.SelectedIndex]);
				m_lstRightSide.Items.Remove(m_lstRightSide.Items[m_lstRightSide.SelectedIndex]);
				m_lstLeftSide.SelectedIndex = -1;
			}
		}

		/// <summary>
		/// Only the right list can be reordered. Index 0 is rejected because the top item has
		/// nothing above it.
		/// </summary>
		private void m_btnUp_Click(object sender, System.EventArgs e){
			//move items up
			if(m_lstRightSide.SelectedIndex >= 1){
				// Text and Value are swapped together, so after a move each position keeps a
				// matching text and value pair.
				string sSwapText = m_lstRightSide.Items[m_lstRightSide.SelectedIndex-1].Text;
				string sSwapValue = m_lstRightSide.Items[m_lstRightSide.SelectedIndex-1].Value;
				m_lstRightSide.Items[m_lstRightSide.SelectedIndex-1].Text = m_lstRightSide.Items[m_lstRightSide.SelectedIndex].Text;
				m_lstRightSide.Items[m_lstRightSide.SelectedIndex-1].Value = m_lstRightSide.Items[m_lstRightSide.SelectedIndex].Value;
				m_lstRightSide.Items[m_lstRightSide.SelectedIndex].Text = sSwapText;
				m_lstRightSide.Items[m_lstRightSide.SelectedIndex].Value = sSwapValue;
				// The selection follows the moved item. For example, an item at index 3 swaps with
				// the one at 2, and the selection becomes 2, so repeated clicks keep moving the
				// same item.
				m_lstRightSide.SelectedIndex = m_lstRightSide.SelectedIndex-1;
			}
		}
		
		private void m_btnDown_Click(object sender, System.EventArgs e){
			//move items down
			if(m_lstRightSide.SelectedIndex >= 0 && m_lstRightSide.SelectedIndex < m_lstRightSide.Items.Count -1){
				string sSwapText = m_lstRightSide.Items[m_lstRightSide.SelectedIndex+1].Text;
				string sSwapValue = m_lstRightSide.Items[m_lstRightSide.SelectedIndex+1].Value;
				m_lstRightSide.Items[m_lstRightSide.SelectedIndex+1].Text = m_lstRightSide.Items[m_lstRightSide.SelectedIndex].Text;
				m_lstRightSide.Items[m_lstRightSide.SelectedIndex+1].Value = m_lstRightSide.Items[m_lstRightSide.SelectedIndex].Value;
				m_lstRightSide.Items[m_lstRightSide.SelectedIndex].Text = sSwapText;
				m_lstRightSide.Items[m_lstRightSide.SelectedIndex].Value = sSwapValue;
				// The selection moves down with the item so that it stays on the entry the user
				// picked.
				m_lstRightSide.SelectedIndex = m_lstRightSide.SelectedIndex+1;
			}
		}
	}
}
