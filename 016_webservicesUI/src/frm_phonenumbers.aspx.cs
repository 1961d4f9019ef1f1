/*
 * Edits the phone numbers attached to one linked record, stored as rows of the PHONE table. OnInit
 * reads the link type, the table and the link ID from the currID cookie. Render builds a
 * CPhoneNumber control per row and, when the last row is a saved one, appends a blank row and
 * control for a new number. tempSave copies the posted number, description and display values back
 * into rows in order, and saveRecord builds a phone XML package of kept numbers and deleted IDs
 * for CDataWrapper.SavePhoneNumber. deleteRecord removes one number named by the currNoteID
 * cookie, which saveRecord also sets to a new phone ID.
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
	public class frm_phonenumbers : CForm
	{
		#region Global Variables
		/// <summary>
		/// Running index for phone controls. It rises by one per control built in a Render.
		/// </summary>
		private int iCount = 0;
		protected System.Web.UI.WebControls.PlaceHolder PlaceHolder2;
		protected CPhoneNumber m_PhoneNumber;
		protected long m_lngLinkID;
		protected string m_sLinkType;
		protected CDataTable	m_dtPhones;
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{      
			if("netscape|gecko|opera".IndexOf(Request.Browser.Browser.ToLower()) >= 0)
			{//Set the client target for Netscape;
				ClientTarget = "Uplevel";			
			}
		}

		#region CForm Overrides
		override protected void CreateAdditionalDatasetTables()
		{
			CHelpers.TimeAttFix();		
		}
		#endregion

		#region Helper functions
		// Create the controls at runtime so that each element of the Phone and Notes tables can be added
		// to a seperate control and displayed.  This way we don't have to know the number of rows before this time.
		private void CreatePhoneControl(long lLinkID, string sPhoneNumberID, string sPhoneNumber, 
			string sPhoneDesc, string sPhoneDisplay)
		{
			// The constructor receives the current index and Counter receives that index plus one,
			// so the first control is built with 0 and gets Counter 1.
			m_PhoneNumber = new CPhoneNumber(m_lngLinkID, iCount, sPhoneNumberID, 
				sPhoneNumber, sPhoneDesc, sPhoneDisplay); 
			m_PhoneNumber.Counter = ++iCount;

		}

		#endregion
	
		#region Event Handlers
		override protected void OnInit(EventArgs e)
		{
			base.OnInit(e);

			m_sLinkType = m_vcViewConfig.sLinkType;			

			m_dtPhones = m_dsCDataSet.Tables["PHONE"];	

			// Int64.Parse throws if the currID cookie value is not a whole number.
			m_lngLinkID = Int64.Parse(CCookie.Get("currID"));

		}

		override protected void Render(System.Web.UI.HtmlTextWriter htwWriter)
		{
			// Starts true so that an empty table still gets a blank row. After the loop it
			// reflects only the last row, and a last row with ID -1 means a blank row is already
			// present.
			bool bAtLeastOne = true;
			int iPhonesCount = m_dtPhones.Rows.Count;
			string sPhoneID = "";
			string sPhoneNumber = "";
			string sPhoneDesc = "";
			string sPhoneDisplay = "";
			
			for(int i=0; i < iPhonesCount;i++)
			{
				DataRow drPhone = m_dtPhones.Rows[i];
				sPhoneID = drPhone["ID"].ToString();
				sPhoneNumber = drPhone["NUMBER"].ToString();
				sPhoneDesc = drPhone["DESC"].ToString();
				sPhoneDisplay = drPhone["DISPLAY"].ToString();

				if(sPhoneID != "-1")
					bAtLeastOne = true;
				else
					bAtLeastOne = false;

				// Create the phone control with the same LinkID for each phone number and add it to its parent.
				CreatePhoneControl(m_lngLinkID, sPhoneID, sPhoneNumber, sPhoneDesc, sPhoneDisplay);
				PlaceHolder2.Controls.Add(m_PhoneNumber);
			}

			if(bAtLeastOne)
			{
				// The new row holds ID -1 with empty number, description and display, matching the
				// control created for it.
				m_dtPhones.Rows.Add(new object[] { -1,"","",""});
				CreatePhoneControl(m_lngLinkID, "-1", "", "", "");
				PlaceHolder2.Controls.Add(m_PhoneNumber);
			}

			base.Render (htwWriter);
		}

		#region Form Designer generated code

		private void InitializeComponent()
		{
			this.ID = "frm_phonenumbers";
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		public  override void saveRecord()
		{
			string sMatchIndex = "";
			bool bFoundDelete = false;
			CStringBuilderXML sbPhoneXML = new CStringBuilderXML(false);
			CStringBuilderXML sbPhoneDeletedXML = new CStringBuilderXML(false);
			sbPhoneDeletedXML.AppendStartTag(CONSTANTS.XMLTAG_DELETED);

			sbPhoneXML.Append(CXMLHelpers.BuildNotesPhoneAddressStartXML(m_lngLinkID.ToString(), "PHONE", m_sLinkType));
			for(int i = 0; i < m_dtPhones.Rows.Count; i++)
			{
				DataRow drPhone = m_dtPhones.Rows[i];
				// Values are trimmed, so a number made only of spaces counts as empty.
				string sPhoneID = drPhone["ID"].ToString().Trim();
				string sPhoneNumber = drPhone["NUMBER"].ToString().Trim(); 
				string sPhoneDesc = drPhone["DESC"].ToString().Trim();
				string sPhoneDisplay = drPhone["DISPLAY"].ToString().Trim();

				// A row is kept if either its number or its description has text; display text
				// alone does not keep it. A blank row with a stored ID is queued for deletion, and
				// a blank -1 row is skipped.
				if(sPhoneNumber != "" || sPhoneDesc != "")
				{
					//Start tags			
					sbPhoneXML.Append("<PHONE ID=\"", sPhoneID);
					// Number, description and display are escaped so quotes or angle brackets
					// cannot break the attributes. The ID is written as it stands.
					sbPhoneXML.Append("\" NUMBER=\"", SecurityElement.Escape(sPhoneNumber));
					sbPhoneXML.Append("\" DESC=\"", SecurityElement.Escape(sPhoneDesc));
					sbPhoneXML.Append("\" DISPLAY=\"",SecurityElement.Escape(sPhoneDisplay));
					sbPhoneXML.Append("\"/>");
				}
				else if(sPhoneID != "-1")
				{
					bFoundDelete = true;
			
					// Builds a comma-led ID list. IDs 7 and 9 give ",7,9", and the leading comma
					// is removed before splitting.
					sMatchIndex = sMatchIndex + "," + sPhoneID;
			
					sbPhoneDeletedXML.AppendStartTag(CONSTANTS.XMLTAG_ID);
					sbPhoneDeletedXML.Append(sPhoneID);
					sbPhoneDeletedXML.AppendEndTag(CONSTANTS.XMLTAG_ID);
				}

			}

			//Delete Phones...
			if(bFoundDelete)
			{
				//Remove empty characters for first loop
				sMatchIndex = sMatchIndex.Remove(0,1);

				string[] MatchIndexes = sMatchIndex.Split(',');

				for(int i = 0; i < MatchIndexes.Length; i++)
				{
					// Rows are removed only after the loop above has finished, so removal cannot
					// disturb its indices. Each ID came from a row, so Select finds it.
					DataRow[]  drDelete = m_dtPhones.Select("ID='" + MatchIndexes[i] + "'");
					m_dtPhones.Rows.Remove(drDelete[0]);
				}

				sbPhoneDeletedXML.AppendEndTag(CONSTANTS.XMLTAG_DELETED);
				sbPhoneXML.Append(sbPhoneDeletedXML.ToString());
			}
		
			// The phone package will always require at least one PHONE element.  If 
			// there aren't any Phones after deleting, then just send an empty element
			sbPhoneXML.Append("</Phone:PHONES>");

			// Get Back the new PHONE's ID that was saved
			string sNewID = CDataWrapper.SavePhoneNumber(sbPhoneXML.ToString(), m_objSessionToken);
			
			if(sNewID != "")
			{
				// A non-empty return is the new phone's ID. It goes into the last row, the blank
				// one Render appended, and into the currNoteID cookie that deleteRecord reads.
				m_dtPhones.Rows[m_dtPhones.Rows.Count-1]["ID"] = sNewID;
				CCookie.Set("currNoteID",sNewID);
			}
			
			CCookie.Set("action", "");
		}


		override protected void changeRecord()
		{
			base.changeRecord();
		}


		override protected bool tempSave()
		{
			int iPhoneCounter = 0;
			string sNumber = "";
			string sDesc = "";
			string sDisplay = "";

			System.Collections.Specialized.NameValueCollection myCol = Request.Form;
			for(int i=0; i < myCol.AllKeys.Length; i++)
			{
				// A key containing "Number_" starts a group. The next two keys are read as the
				// description and the display, and i moves past them so they are not scanned
				// again. The form must post the three fields together and in row order.
				if(myCol.AllKeys[i].ToString().IndexOf("Number_") != -1)
				{
					DataRow drPhone = m_dtPhones.Rows[iPhoneCounter];
					sNumber = Request.Form[myCol.AllKeys[i].ToString()];
					sDesc = Request.Form[myCol.AllKeys[++i].ToString()];
					sDisplay = Request.Form[myCol.AllKeys[++i].ToString()];
					
					drPhone["NUMBER"] = sNumber;
					drPhone["DESC"] = sDesc;
					drPhone["DISPLAY"]  = sDisplay;
					
					iPhoneCounter++;

				}
				
			}

			//Don't save the Phones record if the new Phone record is left blank. Do not insert a new DB record for a blank phone number.
			if(m_dtPhones.Rows[m_dtPhones.Rows.Count-1]["ID"].ToString() == "-1" && m_dtPhones.Rows.Count == 1 && m_dtPhones.Rows[m_dtPhones.Rows.Count-1]["NUMBER"].ToString() == "" && m_dtPhones.Rows[m_dtPhones.Rows.Count-1]["DESC"].ToString() == "")
			{
				return false;
			} 		

			// Reached unless the table holds only the unsaved -1 row with both NUMBER and DESC
			// empty. In that case false is returned and the base save is skipped.
			base.tempSave();

			return true;
		}
		override protected void deleteRecord()
		{
	
			HttpCookie objNoteCookie = Request.Cookies["currNoteID"];

			// Only when the currNoteID cookie exists is a package sent. It holds just a deleted
			// element with that ID, and the matching local row is then removed.
			if(objNoteCookie != null)
			{
				m_dtPhones = m_dsCDataSet.Tables["PHONE"];

				CStringBuilderXML sbPhoneXML = new CStringBuilderXML(false);

				sbPhoneXML.Append(CXMLHelpers.BuildNotesPhoneAddressStartXML(m_lngLinkID.ToString(), "PHONE", m_sLinkType));
				sbPhoneXML.AppendStartTag(CONSTANTS.XMLTAG_DELETED);
				sbPhoneXML.AppendStartTag(CONSTANTS.XMLTAG_ID);
				sbPhoneXML.Append(SecurityElement.Escape(CCookie.Get("currNoteID")));
				sbPhoneXML.AppendEndTag(CONSTANTS.XMLTAG_ID);
				sbPhoneXML.AppendEndTag(CONSTANTS.XMLTAG_DELETED);
				sbPhoneXML.Append("</Phone:PHONES>");
			
				CDataWrapper.SavePhoneNumber(sbPhoneXML.ToString(), m_objSessionToken);		

				DataRow[] drDelete = m_dtPhones.Select("ID='" + CCookie.Get("currNoteID") + "'");
				m_dtPhones.Rows.Remove(drDelete[0]);
			}

			// The grid and action cookies are reset whether or not a phone number was deleted.
			CCookie.Set("GridAction", "");
			CCookie.Set("ReloadGrid", "false");
			CCookie.Set("action", "blank");
		}
		#endregion

	}
}
