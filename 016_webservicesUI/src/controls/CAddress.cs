/*
 * Builds one editable table row for an address record: a delete cell, then text boxes for two
 * street lines, city, province or state, postal code, URL and email, plus a Yes/No display list.
 * The constructor stores the record values, and CreateChildControls turns them into child
 * controls, sizing each box from the ADDRESS table schema fetched with the page's session token.
 * An address ID of "-1" marks a new, unsaved row: it shows "*" in the delete cell and its first
 * street box gets focus. Counter has to be set before the children are created, or the delete cell
 * uses the default 0.
 */
namespace webservicesUI.controls
{
	using System.ComponentModel;
	using System.Data;
	using System.Web.UI.WebControls;
	using System.Web.UI;

	[
	ToolboxData("<{0}:CAddress runat=server></{0}:CAddress>"),
	DefaultProperty("Text")
	]
	public class CAddress : WebControl, INamingContainer
	{
		/// <summary>
		/// Record key. "-1" means a row not yet saved, which changes the delete cell text and
		/// registers the focus script.
		/// </summary>
		protected string m_sAddressID;
		protected CTextBox m_txtStreet1;
		protected CTextBox m_txtStreet2;
		protected CTextBox m_txtCity;
		protected CTextBox m_txtProvState;
		protected CTextBox m_txtPostalZip;
		protected CDropDownList m_ddlDisplay;
		protected CTextBox m_txtURL;
		protected CTextBox m_txtEmail;
		/// <summary>
		/// Row number for the delete cell, set only through the write-only Counter property.
		/// </summary>
		protected int m_count;
		/// <summary>
		/// Suffix of every child control ID, e.g. employee 42 gives "Street1_42" and "DISPLAY_42".
		/// </summary>
		protected long m_lngEmployeeID;
		/// <summary>
		/// Passed as RECORD to every text box and to the display list.
		/// </summary>
		protected int m_iRecordCount;
		protected string m_sAddressStreet1;
		protected string m_sAddressStreet2;
		protected string m_sAddressCity;
		protected string m_sAddressProvState;
		protected string m_sAddressPostal;
		protected string m_sAddressDisplay;
		protected string m_sAddressURL;
		protected string m_sAddressEmail;

		[
		Category("Appearance"),
		DefaultValue(""),
		Bindable(true)
		]

		public CAddress(long lngEmployeeID, int iRecordCount, string sAddressID, string sAddressStreet1, string sAddressStreet2, string sAddressCity, string sAddressProvState, string sAddressPostal, string sAddressDisplay, string sAddressURL, string sAddressEmail)
		{
			m_lngEmployeeID = lngEmployeeID;
			m_iRecordCount = iRecordCount;
			m_sAddressID = sAddressID;				 
			m_sAddressStreet1 = sAddressStreet1;
			m_sAddressStreet2 = sAddressStreet2;
			m_sAddressCity = sAddressCity;
			m_sAddressProvState = sAddressProvState;
			m_sAddressPostal = sAddressPostal;
			m_sAddressDisplay = sAddressDisplay;
			m_sAddressURL = sAddressURL;
			m_sAddressEmail = sAddressEmail;
		}

		public int Counter
		{
			set
			{
				m_count = value;
			}
		}

		// The pages add these rows while rendering, after the prerender pass that would create their children.
		protected override void Render(HtmlTextWriter htwWriter) { EnsureChildControls(); base.Render(htwWriter); }

		protected override void CreateChildControls()
		{
			EnsureChildControls();

			// The delete cell is built as one string. The row ID is "Row" plus the address ID, and
			// the cell's onclick calls the client Delete function with the same ID, e.g. ID 7
			// gives Row7 and Delete(7).
			Privotia.Shared.CStringBuilderEx sbRow = new Privotia.Shared.CStringBuilderEx();

			sbRow.Append("<TR ID=\"Row");
			sbRow.Append(m_sAddressID);
			sbRow.Append("\"><TD class=\"noteButton\"  onclick=\"Javascript:Delete(");
			sbRow.Append(m_sAddressID);

			// Saved rows pass the Counter value along with the closing markup, while the new row
			// shows "*" in its place.
			if (m_sAddressID != "-1")
			{
				sbRow.Append(");\">&nbsp;&nbsp;&nbsp;&nbsp;", m_count);
			}
			else
			{
				sbRow.Append(");\">&nbsp;&nbsp;&nbsp;&nbsp;*");
			}

			sbRow.Append("&nbsp;&nbsp;&nbsp;&nbsp;</TD>");

			Controls.Add(new LiteralControl((string)sbRow));

			// Column metadata for ADDRESS supplies each box's MaxLength. The Page must be a CPage
			// or the cast throws. A column name missing from the table leaves a null column, and
			// reading MaxLength on it then fails.
			System.Data.DataTable dat = webservicesUI.classes.CDBSchema.GetTableInfo("ADDRESS", ((webservicesUI.classes.CPage)Page).GetSessionToken());

			Controls.Add(new LiteralControl("<TD class=\"note\">"));

			// Every field follows the same pattern: open a cell, size and fill the box, tag it
			// through BuildTextBox, then close the cell.
			m_txtStreet1 = new CTextBox();
			m_txtStreet1.MaxLength = dat.Columns["LINE1"].MaxLength;
			m_txtStreet1.Text = m_sAddressStreet1;
			m_txtStreet1.Width = Unit.Pixel(188);
			Controls.Add(BuildTextBox(m_txtStreet1,"LINE1","Street1_"));
			Controls.Add(new LiteralControl("</TD>\n"));

			Controls.Add(new LiteralControl("<TD class=\"note\">"));
			m_txtStreet2 = new CTextBox();
			m_txtStreet2.MaxLength = dat.Columns["LINE2"].MaxLength;
			m_txtStreet2.Width = Unit.Pixel(188);
			m_txtStreet2.Text = m_sAddressStreet2;
			Controls.Add(BuildTextBox(m_txtStreet2,"LINE2","Street2_"));
			Controls.Add(new LiteralControl("</TD>\n"));

			Controls.Add(new LiteralControl("<TD class=\"note\">"));
			m_txtCity = new CTextBox();
			m_txtCity.MaxLength = dat.Columns["CITY"].MaxLength;
			m_txtCity.Width = Unit.Pixel(188);
			m_txtCity.Text = m_sAddressCity;
			Controls.Add(BuildTextBox(m_txtCity,"CITY","City_"));
			Controls.Add(new LiteralControl("</TD>\n"));

			Controls.Add(new LiteralControl("<TD class=\"note\">"));
			m_txtProvState = new CTextBox();			
			m_txtProvState.MaxLength = dat.Columns["STATE"].MaxLength;
			m_txtProvState.Width = Unit.Pixel(150);
			m_txtProvState.Text = m_sAddressProvState;
			Controls.Add(BuildTextBox(m_txtProvState,"STATE","ProvState_"));
			Controls.Add(new LiteralControl("</TD>\n"));

			Controls.Add(new LiteralControl("<TD class=\"note\">"));
			m_txtPostalZip = new CTextBox();
			m_txtPostalZip.MaxLength = dat.Columns["POSTAL"].MaxLength;
			m_txtPostalZip.Width = Unit.Pixel(90);
			m_txtPostalZip.Text = m_sAddressPostal;
			Controls.Add(BuildTextBox(m_txtPostalZip,"POSTAL","PostalZip_"));
			Controls.Add(new LiteralControl("</TD>\n"));

			Controls.Add(new LiteralControl("<TD class=\"note\">"));
			// The display list takes no schema length and no text. BuildDropDownList fills its
			// items and picks the selection from the stored display value.
			m_ddlDisplay = new CDropDownList();
			Controls.Add(BuildDropDownList(m_ddlDisplay,"DISPLAY","DISPLAY_"));
			Controls.Add(new LiteralControl("</TD>\n"));
			
			Controls.Add(new LiteralControl("<TD class=\"note\">"));
			m_txtURL = new CTextBox();
			m_txtURL.Text = m_sAddressURL;
			m_txtURL.MaxLength = dat.Columns["URL"].MaxLength;
			m_txtURL.Width = Unit.Pixel(150);
			Controls.Add(BuildTextBox(m_txtURL,"URL","URL_"));
			Controls.Add(new LiteralControl("</TD>\n"));
			
			Controls.Add(new LiteralControl("<TD class=\"note\">"));
			m_txtEmail = new CTextBox();
			m_txtEmail.MaxLength = dat.Columns["EMAIL"].MaxLength;
			m_txtEmail.Text = m_sAddressEmail;
			m_txtEmail.Width = Unit.Pixel(150);
			Controls.Add(BuildTextBox(m_txtEmail,"EMAIL","Email_"));
			Controls.Add(new LiteralControl("</TD>\n"));

			Controls.Add(new LiteralControl("</TR>\n"));		
		}

		/// <summary>
		/// Applies the settings shared by all text boxes (one row, table, field, record and type
		/// tag) and gives each box an ID that is unique per employee. For a new row, it also
		/// registers a startup script that focuses the LINE1 box. That script targets this
		/// control's ClientID, an underscore and the box ID, which matches the prefix the naming
		/// container gives its children. Because the script key is always "sf", only one such
		/// script registers per page, so when there are several new rows only the first gets focus.
		/// </summary>
		private TextBox BuildTextBox(CTextBox txtTextBox, string sField, string sID)
		{
			txtTextBox.Rows = 1;
			txtTextBox.Columns = 40;
			txtTextBox.TABLE = "ADDRESS";
			txtTextBox.FIELD = sField;
			txtTextBox.RECORD = m_iRecordCount;
			txtTextBox.ID = sID + m_lngEmployeeID;
			txtTextBox.TYPE = "A";
			if (m_sAddressID == "-1")
			{
				if(sField == "LINE1")
					Page.RegisterStartupScript("sf","<script language='javascript'>document.getElementById('" + this.ClientID + "_" + txtTextBox.ID + "').focus();</script>");
			}
			return txtTextBox;
		}

		/// <summary>
		/// Fills the list with Yes (Y) and No (N). Only a stored value of exactly "N" selects No;
		/// any other value, null included, leaves Yes selected as the first item.
		/// </summary>
		private DropDownList BuildDropDownList(CDropDownList ddlDropDownList, string sField, string sID)
		{
			ddlDropDownList.m_sSQL = "";
			ddlDropDownList.FIELD = sField;
			ddlDropDownList.TABLE = "ADDRESS";
			ddlDropDownList.RECORD = m_iRecordCount;
			ddlDropDownList.Items.Add(new ListItem("Yes", "Y"));
			ddlDropDownList.Items.Add(new ListItem("No", "N"));
			if (m_sAddressDisplay == "N")
			{
				ddlDropDownList.SelectedIndex = 1;
			}
			ddlDropDownList.ID = sID + m_lngEmployeeID;
			return ddlDropDownList;
		}
	}
}
