/*
 * Edits the list of notes attached to one linked record, holding each note as a row of the NOTES
 * table in the page's dataset. OnInit picks up the link type, the NOTES table and the link ID from
 * the currID cookie. Render adds one CNotesandRisks control per row, plus a blank row and control
 * for a new note when one is needed. On postback tempSave copies the posted text and dates back
 * into those rows in order, and saveRecord turns the rows into a notes XML package of kept notes
 * and deleted IDs for CDataWrapper.SaveNote. deleteRecord removes the single note named by the
 * currNoteID cookie, which saveRecord sets to a newly saved ID.
 */
using System;
using System.Data;
using System.Security;
using System.Web;
using webservicesUI.classes;
using webservicesUI.controls;
using Privotia.Shared;

namespace webservicesUI
{
	public class frm_notesandrisks : CForm
	{
		/// <summary>
		/// Holds the control most recently built by CreateNoteControl, which Render then adds to
		/// PlaceHolder1.
		/// </summary>
		protected CNotesandRisks m_objNotesandRisks;
		protected System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
		/// <summary>
		/// Running index handed to each note control. It rises by one per control, so the controls
		/// built in one Render get 0, 1, 2 and so on.
		/// </summary>
		protected int iCount = 0;
		protected long m_lngLinkID;
		public CStringBuilderEx sbexMessage;
		protected string m_sLinkType;
		protected CDataTable	m_dtNotes;

		private void Page_Load(object Sender, EventArgs e)
		{
			// The lower-cased browser name is looked for as a substring of the pipe-separated
			// list, so a name such as "gecko" or "opera" switches the page to uplevel rendering.
			if("netscape|gecko|opera".IndexOf(Request.Browser.Browser.ToLower()) >= 0)
			{//Set the client target for Netscape;
				ClientTarget = "Uplevel";			
			}
		}

		override protected void CreateAdditionalDatasetTables()
		{
			CHelpers.TimeAttFix();		
		}

		private void CreateNoteControl(long lLinkID, string sNoteID, string sDefaultDate)
		{
			m_objNotesandRisks = new CNotesandRisks(lLinkID, iCount, sNoteID, sDefaultDate); 
			iCount++;
		}

		override protected void changeRecord()
		{
			base.changeRecord();
		}

		public override void saveRecord()
		{
			string sMatchIndex = "";
			bool bFoundDelete = false;
			CStringBuilderXML sbNoteXML = new CStringBuilderXML(false);
			CStringBuilderXML sbNoteDeletedXML = new CStringBuilderXML(false);
			sbNoteDeletedXML.AppendStartTag(CONSTANTS.XMLTAG_DELETED);

			sbNoteXML.Append(CXMLHelpers.BuildNotesPhoneAddressStartXML(m_lngLinkID.ToString(), "NOTES", m_sLinkType));
		
			// Rows with text become NOTE elements. Rows whose text is blank but that have a stored
			// ID are queued for deletion. Blank rows with ID -1 are the unsaved placeholder and
			// are skipped.
			for(int i = 0; i < m_dtNotes.Rows.Count; i++)
			{
				DataRow drNote = m_dtNotes.Rows[i];
				string sNoteID = drNote["ID"].ToString();
				string sNote = drNote["NOTE"].ToString(); 
				DateTime dtNote = DateTime.Now;
				
				try
				{
					dtNote = System.DateTime.Parse(drNote["DATE"].ToString());
				}
				catch(Exception e)
				{
					throw e;
				}
		
				if(sNote.Trim() != "")
				{
					if(sNoteID == "")
					{
						// A row with no ID is sent as -1, the same ID Render gives a new, unsaved
						// note.
						sNoteID = "-1";
					}

					sbNoteXML.Append("<NOTE ID=\"", sNoteID);
					sbNoteXML.Append("\" ");

					// The note text is escaped so quotes or angle brackets in it cannot break the
					// attribute.
					sbNoteXML.Append("NOTE=\"", SecurityElement.Escape(sNote));
					sbNoteXML.Append("\" ");

					sbNoteXML.Append("DATE=\"", dtNote);
					sbNoteXML.Append("\" />");
					
				}
				else if(sNoteID != "-1")
				{
					bFoundDelete = true;

					// Collects IDs as a comma-led list: IDs 12 and 15 give ",12,15". The leading
					// comma is dropped below, so the split yields "12" and "15".
					sMatchIndex = sMatchIndex + "," + sNoteID;
			
					sbNoteDeletedXML.AppendStartTag(CONSTANTS.XMLTAG_ID);
					sbNoteDeletedXML.Append(sNoteID);
					sbNoteDeletedXML.AppendEndTag(CONSTANTS.XMLTAG_ID);
				}

			}
		
			// Delete Notes...
			if(bFoundDelete)
			{
				//Remove empty characters for first loop
				sMatchIndex = sMatchIndex.Remove(0,1);

				string[] MatchIndexes = sMatchIndex.Split(',');			
				for(int i = 0; i < MatchIndexes.Length; i++)
				{
					// Rows are removed only after the loop above has finished, so the removals
					// cannot shift the indices that loop walks. Each ID was read from a row, so
					// Select finds a match.
					DataRow[]  drDelete = m_dtNotes.Select("ID='" + MatchIndexes[i] + "'");
					m_dtNotes.Rows.Remove(drDelete[0]);
				}

				sbNoteDeletedXML.AppendEndTag(CONSTANTS.XMLTAG_DELETED);

				sbNoteXML.Append(sbNoteDeletedXML.ToString());
			}
		
			// The note package will always require at least one NOTE element.  If there aren't any notes after deleting, then just send an empty element
			sbNoteXML.Append("</Note:NOTES>");
						
			// A non-empty return is taken as the ID of a newly inserted note. It is written into
			// the last row, which is the blank row Render appended.
			string sNewID = CDataWrapper.SaveNote(sbNoteXML.ToString(), m_objSessionToken);		
			if(sNewID != "")
			{
				CCookie.Set("currNoteID",sNewID);
				m_dtNotes.Rows[m_dtNotes.Rows.Count-1]["ID"] = sNewID;
			}
			
			CCookie.Set("action", "");

		}

		/// <summary>
		/// Runs every posted field whose name contains "DATE_Date" through CValidate.ConvertDate
		/// without keeping the converted value, then stores the form through tempSave.
		/// </summary>
		private void ValidateNote()
		{
			string sDate = "";
			sbexMessage = new CStringBuilderEx();

			System.Collections.Specialized.NameValueCollection myCol = Request.Form;

			for(int i=0; i < myCol.AllKeys.Length; i++)
			{
				//Looking for Date Fields only
				if(myCol.AllKeys[i].ToString().IndexOf("DATE_Date") != -1)
				{
					sDate = Request.Form[myCol.AllKeys[i].ToString()];
					CValidate.ConvertDate("Date", sDate);
				}
			}

			tempSave();

		}

		protected override bool tempSave()
		{
			int iNoteCounter = 0;
			string sNote = "";

			System.Collections.Specialized.NameValueCollection myCol = Request.Form;

			for(int i=0; i < myCol.AllKeys.Length; i++)
			{

				// Each posted field whose name contains "Note" is matched to the next row in table
				// order. The field right after it (++i) is taken as that note's date, so the form
				// must post fields in row order with each date directly after its note.
				if(myCol.AllKeys[i].ToString().IndexOf("Note") != -1)
				{
					DataRow drNote = m_dtNotes.Rows[iNoteCounter];
					sNote = Request.Form[myCol.AllKeys[i].ToString()];
					drNote["NOTE"] = sNote;
		
					try
					{
						drNote["DATE"] = CValidate.ConvertDate("note date",Request.Form[myCol.AllKeys[++i].ToString()]);
					}
					catch(Exception e)
					{
						throw e;
					}

					// A date that converts to a single space is replaced with today's date.
					if(drNote["DATE"].ToString() == " ")
					{
						drNote["DATE"] = CValidate.ConvertDate("note date",DateTime.Now.ToShortDateString());
					}

					iNoteCounter++;
				}				
			}

			//Don't save the Notes record if the new note record is left blank. Do not insert a new DB record for a blank note.
			if(m_dtNotes.Rows[m_dtNotes.Rows.Count-1]["ID"].ToString() == "-1" && m_dtNotes.Rows.Count == 1 && m_dtNotes.Rows[m_dtNotes.Rows.Count-1]["NOTE"].ToString() == "")
			{
				return false;
			} 		

			// Reached unless the table holds only the unsaved -1 row with empty text. In that case
			// false is returned and the base save is skipped.
			base.tempSave();

			return true;
		}

		override protected void deleteRecord()
		{
			
			m_dtNotes = m_dsCDataSet.Tables["NOTES"];

			HttpCookie objNoteCookie = Request.Cookies["currNoteID"];

			// Only when the currNoteID cookie exists is a package sent. It holds just a deleted
			// element with that ID, and the matching local row is then removed.
			if(objNoteCookie != null)
			{
				CStringBuilderXML sbNoteXML = new CStringBuilderXML(false);
				sbNoteXML.Append(CXMLHelpers.BuildNotesPhoneAddressStartXML(m_lngLinkID.ToString(),"NOTES", m_sLinkType));

				sbNoteXML.AppendStartTag(CONSTANTS.XMLTAG_DELETED);
				sbNoteXML.AppendStartTag(CONSTANTS.XMLTAG_ID);
				sbNoteXML.Append(SecurityElement.Escape(CCookie.Get("currNoteID")));
				sbNoteXML.AppendEndTag(CONSTANTS.XMLTAG_ID);
				sbNoteXML.AppendEndTag(CONSTANTS.XMLTAG_DELETED);

				sbNoteXML.Append("</Note:NOTES>");
			
				CDataWrapper.SaveNote(sbNoteXML.ToString(), m_objSessionToken);		

				DataRow[] drDelete = m_dtNotes.Select("ID='" + CCookie.Get("currNoteID") + "'");
				m_dtNotes.Rows.Remove(drDelete[0]);
			}
		
			// The grid and action cookies are reset whether or not a note was deleted.
			CCookie.Set("GridAction", "");
			CCookie.Set("ReloadGrid", "false");
			CCookie.Set("action", "blank");
		}


		private void InitializeComponent()
		{

		}
		#region Event Handlers and Overrides
		override protected void OnInit(EventArgs e)
		{
			base.OnInit(e);

			m_sLinkType = m_vcViewConfig.sLinkType;			

			// This should be a single select from a list box...
			m_dtNotes = m_dsCDataSet.Tables["NOTES"];

			// Int64.Parse throws if the currID cookie value is not a whole number.
			m_lngLinkID = Int64.Parse(CCookie.Get("currID"));


		}


	
		override protected void Render(System.Web.UI.HtmlTextWriter htwWriter)
		{
			// Starts true so that an empty table still gets a blank row. Each row then overwrites
			// it, so after the loop it reflects only the last row. A last row with ID -1 means a
			// blank row already exists, and no second one is added.
			bool bAtLeastOne = true;
			int iNotesCount = m_dtNotes.Rows.Count;
			string sNoteID = "";
			string sDefaultDate = "";
			string sNote;
			for(int i=0; i < iNotesCount;i++)
			{
				DataRow drNote = m_dtNotes.Rows[i];
				sNoteID = drNote["ID"].ToString();
				sDefaultDate = drNote["DATE"].ToString();
				sNote = drNote["NOTE"].ToString();

				if(sNoteID != "-1")
					bAtLeastOne = true;
				else
					bAtLeastOne = false;

				// Create the note control with the same LinkID for each note and add it to its parent.
				CreateNoteControl(m_lngLinkID, sNoteID, sDefaultDate);
				this.PlaceHolder1.Controls.Add(m_objNotesandRisks);
			}
		
			if(bAtLeastOne)
			{
				// The new row holds ID -1, empty text and today's date as converted by
				// CValidate.ConvertDate, the same values its control is built with.
				m_dtNotes.Rows.Add(new object[] { -1,"",CValidate.ConvertDate("",System.DateTime.Now.ToShortDateString())});
				CreateNoteControl(m_lngLinkID, "-1", CValidate.ConvertDate("",System.DateTime.Now.ToShortDateString()));
				this.PlaceHolder1.Controls.Add(m_objNotesandRisks);
			}

			base.Render (htwWriter);

		}

		#endregion	
	}
}
