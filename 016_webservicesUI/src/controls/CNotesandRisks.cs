/*
 * Builds one editable table row for a note: a delete cell, a text box for NOTES.NOTE and a date
 * picker for NOTES.DATE, both tied to record m_iRecordCount. The constructor fixes the employee,
 * record, note ID and default date. Top, Left and DEFAULTDATE are copied into the date picker when
 * the children are built, so they must be set before then. A note ID of "-1" marks a new row: it
 * shows an asterisk, gets the date picker ID DATE0 and takes the page's focus.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Privotia.Shared;


namespace webservicesUI.controls
{
	/// <summary>
	///		Summary description for CNotesAndRisks.
	/// </summary>
	[DefaultProperty("Text"), ToolboxData("<{0}:CNotesandRisks runat=server></{0}:CNotesandRisks>")]
	public class CNotesandRisks : WebControl, INamingContainer
	{
		#region Member Variable Declarations
		protected string m_Top, m_Left;
		protected string m_sDefaultDate;
		protected webservicesUI.classes.CDataSet m_dsNotes;
		protected Calendar m_calCalendar;
		protected DropDownList m_ddlMonth;
		protected DropDownList m_ddlYear;
		protected CTextBox m_txtDateTextBox;
		protected CTextBox m_txtNoteTextBox;
		protected CDatePicker m_dteDatePicker;
		protected long m_lngEmployeeID;
		private int count = 0;
		protected int m_iRecordCount=0;
		protected bool bPost = false;
		protected string m_sNoteID;
		
		#endregion

		#region Constructors
		[Bindable(true), Category("Appearance"), DefaultValue("")]
		public CNotesandRisks(long lngEmployeeID, int iRecordCount, string sNoteID, string sDefaultDate)
		{
			m_lngEmployeeID = lngEmployeeID;
			m_iRecordCount = iRecordCount;
			m_sNoteID = sNoteID;
			m_sDefaultDate = sDefaultDate;
			bPost = false;
		}
		#endregion

		#region Public members
		public int Counter
		{
			set { count = value; }
			get { return count; }
		}

		/// <summary>
		/// Copied into the date picker's TOP when the children are built, so it must be set before
		/// then.
		/// </summary>
		public string Top
		{
			set { m_Top = value; }
		}

		/// <summary>
		/// Copied into the date picker's LEFT at the same point as Top.
		/// </summary>
		public string Left
		{
			set { m_Left = value; }
		}

		public string DEFAULTDATE
		{
			set { m_sDefaultDate = value; }
		}

		// The pages add these rows while rendering, after the prerender pass that would create their children.
		protected override void Render(HtmlTextWriter htwWriter) { EnsureChildControls(); base.Render(htwWriter); }

		//Render HTML code for control
		protected override void CreateChildControls() 
		{			
			CStringBuilderEx sbTemp = new CStringBuilderEx();
			sbTemp.Append("<TR ID=\"Row");
			sbTemp.Append(m_sNoteID);
			sbTemp.Append("\"><TD class=\"noteButton\" " );
			sbTemp.Append("onclick=\"Javascript:Delete(");
			sbTemp.Append(m_sNoteID);
            if (m_sNoteID != "-1")
            {
                // A saved note's cell receives m_iRecordCount + 1 after the closing markup, so
                // record 0 is labelled 1; a new row shows an asterisk instead.
                sbTemp.Append(");\">",  m_iRecordCount + 1);
            }
            else
            {
                sbTemp.Append(");\">*");
            }
            sbTemp.Append("</TD><TD class=\"note\">\n");

			Controls.Add(new LiteralControl((string)sbTemp));
			
			//Note Text Box
			m_txtNoteTextBox = new CTextBox();
			m_txtNoteTextBox.TABLE = "NOTES";
			m_txtNoteTextBox.FIELD = "NOTE";
			m_txtNoteTextBox.RECORD = m_iRecordCount;
			m_txtNoteTextBox.Rows = 1;
			m_txtNoteTextBox.Columns = 62;
			// The employee ID suffix is the same for every row of one employee, so rows rely on
			// this control being a naming container to keep their client IDs apart.
			m_txtNoteTextBox.ID = "Note_" + m_lngEmployeeID;
			m_txtNoteTextBox.Width = Unit.Pixel(510);
            m_txtNoteTextBox.bHasState = false;
			// Registered under the fixed key "sf", so only one focus script reaches the page; the
			// element ID joins this control's ClientID and the box ID with an underscore, matching
			// the naming-container prefix.
			if (m_sNoteID == "-1") 
				this.Page.RegisterStartupScript("sf", "<script language='javascript'>document.getElementById('" + this.ClientID + "_" + m_txtNoteTextBox.ID + "').focus();</script>");
			m_txtNoteTextBox.MaxLength = 255;	
			Controls.Add(m_txtNoteTextBox);
			Controls.Add(new LiteralControl("</TD>\n"));

			// Date Column
			Controls.Add(new LiteralControl("<TD class=\"date\">"));
			m_dteDatePicker = new CDatePicker();
			m_dteDatePicker.LEFT = this.m_Left;
			m_dteDatePicker.TOP = this.m_Top;
            // New rows get DATE0 rather than DATE-1.
            m_dteDatePicker.ID = "DATE" + (m_sNoteID =="-1"?"0":m_sNoteID);
			m_dteDatePicker.TABLE = "NOTES";
			m_dteDatePicker.FIELD = "DATE";
			m_dteDatePicker.RECORDID = this.m_iRecordCount;
            try
            {
                // An unparsable default date falls to the catch, which uses the current date and
                // time instead.
                m_dteDatePicker.DEFAULTDATE = System.Convert.ToDateTime(this.m_sDefaultDate);
            }
            catch{m_dteDatePicker.DEFAULTDATE = System.DateTime.Now;}
            m_txtNoteTextBox.bHasState = false;

			Controls.Add(m_dteDatePicker);
			Controls.Add(new LiteralControl("</TD></TR>\n"));
		}

		
		#endregion
	}
}
