/*
 * Builds one editable table row for a phone entry: a delete cell, text boxes for PHONE.NUMBER and
 * PHONE.DESC, and a Yes/No list for PHONE.DISPLAY. All of them are tied to record m_iRecordCount
 * and filled from the constructor's values. Counter must be set before the children are built,
 * because it is only read then. An entry ID of "-1" marks a new row, which shows an asterisk and
 * takes the page's focus on the number box.
 */
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Privotia.Shared;
using webservicesUI.classes;

namespace webservicesUI.controls
{
	/// <summary>
	///		Summary description for CPhoneNumber.
	/// </summary>
	[DefaultProperty("Text"), ToolboxData("<{0}:CAddress runat=server></{0}:CAddress>")]
	public class CPhoneNumber : WebControl, INamingContainer
	{

		#region Member Variable Declarations
		protected string m_sPhoneNumberID;
		protected CTextBox m_txtNumber;
		protected CTextBox m_txtDescription;
		protected CDropDownList m_ddlDisplay;
		protected int m_count = 0;
		protected long m_lngEmployeeID;
		protected int m_iRecordCount = 0;
		protected string m_sPhoneNumber;
		protected string m_sPhoneDesc;
		protected string m_sPhoneDisplay;

		#endregion
		#region Constructors
		[Bindable(true), Category("Appearance"), DefaultValue("")]
		public CPhoneNumber(long lngEmployeeID, int iRecordCount, string sPhoneNumberID, 
			string sPhoneNumber, string sPhoneDesc, string sPhoneDisplay)
		{
			m_lngEmployeeID = lngEmployeeID;
			m_iRecordCount = iRecordCount;
			m_sPhoneNumberID = sPhoneNumberID;
			m_sPhoneNumber = sPhoneNumber;
			m_sPhoneDesc = sPhoneDesc;
			m_sPhoneDisplay = sPhoneDisplay;
		}
		#endregion

		#region Public members

		/// <summary>
		/// Number shown in the delete cell of a saved entry; new rows show an asterisk instead.
		/// </summary>
		public int Counter
		{
			set { m_count = value; }
		}

		// The pages add these rows while rendering, after the prerender pass that would create their children.
		protected override void Render(HtmlTextWriter htwWriter) { EnsureChildControls(); base.Render(htwWriter); }

		//Render HTML code for control
		protected override void CreateChildControls() 
		{
			EnsureChildControls();
			CStringBuilderEx sbTemp = new CStringBuilderEx();
			sbTemp.Append("<TR ID=\"Row");
			sbTemp.Append(m_sPhoneNumberID);
			sbTemp.Append("\"><TD class=\"noteButton\"  " );
			sbTemp.Append("onclick=\"Javascript:Delete(");
			sbTemp.Append(m_sPhoneNumberID);
			if(m_sPhoneNumberID != "-1")
			{
				// A saved entry's cell receives m_count after the padding, so the row label comes
				// from Counter, not from the record index.
				sbTemp.Append(");\">&nbsp;&nbsp;&nbsp;&nbsp;", m_count);
			}
			else
			{
				sbTemp.Append(");\">&nbsp;&nbsp;&nbsp;&nbsp;*");
			}
			sbTemp.Append("&nbsp;&nbsp;&nbsp;&nbsp;</TD><TD class=\"note\">\n");

			Controls.Add(new LiteralControl((string)sbTemp));
			
			// Number Column
			m_txtNumber = new CTextBox();
			m_txtNumber.Rows = 1;
			m_txtNumber.Columns = 20;
			m_txtNumber.TABLE = "PHONE";
			m_txtNumber.FIELD = "NUMBER";
			m_txtNumber.RECORD = m_iRecordCount;
			// Child IDs end in the employee ID, not the entry ID, so the boxes in every row share
			// IDs and are kept apart only by this control's naming container.
			m_txtNumber.ID = "Number_" + m_lngEmployeeID;
			m_txtNumber.TYPE = "A";
			m_txtNumber.MaxLength = 20;
			m_txtNumber.Text = m_sPhoneNumber;
			// The focus script uses the fixed key "sf", so one focus request reaches the page,
			// aimed at the new row's number box through its ClientID-prefixed ID.
			if(m_sPhoneNumberID == "-1") 
				this.Page.RegisterStartupScript("sf", "<script language='javascript'>document.getElementById('" + this.ClientID + "_" + m_txtNumber.ID + "').focus();</script>");
			Controls.Add(m_txtNumber);
			Controls.Add(new LiteralControl("</TD>\n"));

			Controls.Add(new LiteralControl("<TD class=\"note\">"));
			m_txtDescription = new CTextBox();
			m_txtDescription.Rows = 1;
			m_txtDescription.Columns = 62;
			m_txtDescription.TABLE = "PHONE";
			m_txtDescription.FIELD = "DESC";
			m_txtDescription.RECORD = m_iRecordCount;
			m_txtDescription.ID = "Desc_" + m_lngEmployeeID;
			m_txtDescription.TYPE = "A";
			m_txtDescription.MaxLength = 250;
			m_txtDescription.Width = Unit.Pixel(450);
			m_txtDescription.Text = m_sPhoneDesc;
			Controls.Add(m_txtDescription);
			Controls.Add(new LiteralControl("</TD>\n"));

			// Display Column
			Controls.Add(new LiteralControl("<TD class=\"note\">"));
			m_ddlDisplay = new CDropDownList();
			// BuildDropDownList returns the same instance it was given, already configured, so it
			// is added directly.
			Controls.Add(BuildDropDownList(m_ddlDisplay, "DISPLAY", "DISPLAY_"));
			Controls.Add(new LiteralControl("</TD>\n"));
			Controls.Add(new LiteralControl("</TD>\n"));

			Controls.Add(new LiteralControl("</TR>\n"));
		}

		#region Other Functions
		/// <summary>
		/// Binds the list to PHONE.sField at record m_iRecordCount and offers Yes (Y) then No (N).
		/// A stored display value of N selects index 1; any other value, null included, keeps the
		/// first item, Yes.
		/// </summary>
		private DropDownList BuildDropDownList(CDropDownList ddlDropDownList, string sField, string sID)
		{
			// Set up the custom drop down list
			ddlDropDownList.m_sSQL = "";
			ddlDropDownList.FIELD = sField;
			ddlDropDownList.TABLE = "PHONE";
			ddlDropDownList.RECORD = m_iRecordCount;

			// Add in the different display choices
			ddlDropDownList.Items.Add(new ListItem("Yes", "Y"));
			ddlDropDownList.Items.Add(new ListItem("No", "N"));
			if(m_sPhoneDisplay == "N")
				ddlDropDownList.SelectedIndex = 1;
			// ID becomes sID plus the employee ID, e.g. DISPLAY_ followed by that number.
			ddlDropDownList.ID = sID + m_lngEmployeeID;
			return ddlDropDownList;
		}
		#endregion
		#endregion
	}
}
