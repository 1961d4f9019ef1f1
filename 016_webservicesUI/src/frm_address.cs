/*
 * Shows and edits the list of addresses linked to the record whose ID is in the currID cookie,
 * using the dataset table "ADDRESS". Render builds one CAddress control per row into PlaceHolder2
 * and adds a blank row with ID -1 for a new entry when none is pending. tempSave copies each
 * posted group of address fields into the table row at the same position. saveRecord sends the
 * non-blank rows, plus the IDs of saved rows the user blanked, as one XML request through
 * CDataWrapper.SaveAddress. deleteRecord removes the single address named by the currNoteID
 * cookie.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Privotia.Shared;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Specialized;
using webservicesUI.classes;
using webservicesUI.controls;

namespace webservicesUI
{
    public class frm_address : webservicesUI.classes.CForm
    {
        protected System.Web.UI.WebControls.PlaceHolder PlaceHolder2;
        protected CAddress m_Address;
        /// <summary>
        /// Counts controls built during the request; CreateAddressControl increments it once per
        /// address.
        /// </summary>
        protected int  iCount = 0;
        /// <summary>
        /// Parsed from the currID cookie in OnInit; Int64.Parse throws when the cookie text is not
        /// a whole number.
        /// </summary>
        protected Int64 m_lngLinkID;
        protected string m_sLinkType;
        protected CDataTable m_dtAddresses;

        /// <summary>
        /// Load Page
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void Page_Load( System.Object sender, System.EventArgs e )
        {
            // strange Netscape
            if ("netscape|gecko|opera".IndexOf(Request.Browser.Browser.ToLower()) >= 0)
            {
                // The browser name is matched as a substring of the pipe-separated list, so
                // Netscape, Gecko and Opera browsers get uplevel rendering.
                ClientTarget = "Uplevel";
            }
        }

        protected override void CreateAdditionalDatasetTables()
        {
            CHelpers.TimeAttFix();
        }
        private void CreateAddressControl(Int64 lLinkID, string sAddressID, string sAddressStreet1, string sAddressStreet2, string sAddressCity,
                                                            string sAddressProvState, string sAddressPostal, string sAddressDisplay, string sAddressURL, string sAddressEmail)
        {
            // The control is constructed with the counter before incrementing, then Counter is set
            // to the incremented value. For example, the first address is built with 0 and gets
            // Counter 1. m_Address holds only the latest control, which the caller adds to the
            // page right away.
            m_Address = new CAddress(m_lngLinkID, iCount, sAddressID, sAddressStreet1, sAddressStreet2, sAddressCity, sAddressProvState,
                                            sAddressPostal, sAddressDisplay, sAddressURL, sAddressEmail);
            
            m_Address.Counter = ++iCount;      
        }
        /// <summary>
        /// Page Initializer
        /// </summary>
        /// <param name="e">e</param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // These fields are read after base.OnInit has run.
            m_sLinkType = m_vcViewConfig.sLinkType;
            m_dtAddresses = this.m_dsCDataSet.Tables["ADDRESS"]; 
            m_lngLinkID = Int64.Parse(CCookie.Get("currID"));

            InitializeComponent();
        }
        /// <summary>
        /// Initializes the components.
        /// </summary>
        private void InitializeComponent()
        {    
        }
        /// <summary>
        /// Changes the record.
        /// </summary>
        protected override void changeRecord()
        {
            base.changeRecord();
        }
        /// <summary>
        /// Saves the record.
        /// </summary>
        public override void saveRecord()
        {
            string sIDs = "";
		    bool bDeleted = false;
            CStringBuilderXML m_sbSource = new CStringBuilderXML(false);
            CStringBuilderXML m_sbIDsRemoved = new CStringBuilderXML(false);

            // Deleted IDs are gathered in a separate builder and appended only if at least one
            // exists.
            m_sbIDsRemoved.AppendStartTag(CONSTANTS.XMLTAG_DELETED);

            m_sbSource.Append(CXMLHelpers.BuildNotesPhoneAddressStartXML(this.m_lngLinkID.ToString(), "ADDRESS", this.m_sLinkType));

	        for (int i = 0 ; i < this.m_dtAddresses.Rows.Count ; i++)
	        {
                DataRow drTemp = m_dtAddresses.Rows[i];

		        string sID ="";
		        string sStreet1 ="";
		        string sStreet2 ="";
		        string sCity ="";
		        string sState ="";
                string sPostal = "";
                string sURL = "";
                string sEmail = "";
                string sDisplay = "";
                
                sID		    = drTemp["ID"].ToString().Trim();
                sStreet1	= drTemp["LINE1"].ToString().Trim();
                sStreet2	= drTemp["LINE2"].ToString().Trim();
                sCity	    = drTemp["CITY"].ToString().Trim();
                sState	    = drTemp["STATE"].ToString().Trim();
                sPostal		= drTemp["POSTAL"].ToString().Trim();
                sURL		= drTemp["URL"].ToString().Trim();
                sEmail		= drTemp["EMAIL"].ToString().Trim();
                sDisplay    = drTemp["DISPLAY"].ToString().Trim();

                // DISPLAY is not part of the test, so a row with only its display flag set counts
                // as blank. A blank row with ID -1 is the unsaved entry row and is neither written
                // nor deleted.
                if (sStreet1 !="" || sStreet2 != "" || sCity != "" || sState != "" || sPostal != "" || sURL != "" || sEmail != "")
                {
                    m_sbSource.Append("<ADDRESS ID=\"", sID);
                    m_sbSource.Append("\" LINE1=\"", sStreet1);
                    m_sbSource.Append("\" LINE2=\"", sStreet2);
                    m_sbSource.Append("\" CITY=\"", sCity);
                    m_sbSource.Append("\" STATE=\"", sState);
                    m_sbSource.Append("\" POSTAL=\"", sPostal);
                    m_sbSource.Append("\" DISPLAY=\"", sDisplay);
                    m_sbSource.Append("\" URL=\"", sURL);
                    m_sbSource.Append("\" EMAIL=\"", sEmail);
                    m_sbSource.Append("\" />");
                }
                else if (sID != "-1")
                {
                    bDeleted = true;
                    // IDs build up with a leading comma: blanked rows 5 and 9 give ",5,9".
                    sIDs = sIDs + "," + sID;

                    m_sbIDsRemoved.AppendStartTag(CONSTANTS.XMLTAG_ID);
                    m_sbIDsRemoved.Append(sID);
                    m_sbIDsRemoved.AppendEndTag(CONSTANTS.XMLTAG_ID);
                }
            }

		    if (bDeleted)
		    {
			    // Strips the leading comma, so ",5,9" becomes "5,9" and splits into "5" and "9".
			    sIDs = sIDs.Remove(0,1);
			    string[] sArr =  sIDs.Split(',');
			    for(int i=0 ; i < sArr.Length ; i++)
				{
					// Rows are removed here rather than inside the loop above, because removing
					// them there would shift the row indices it walks. Each ID came from a row in
					// the table, so the Select finds it.
					DataRow[] dr = m_dtAddresses.Select("ID='" + sArr[i] + "'");
					m_dtAddresses.Rows.Remove(dr[0]);
				}

               // The deleted block is closed and added to the request only when something was
               // removed.
               m_sbIDsRemoved.AppendEndTag(CONSTANTS.XMLTAG_DELETED);
               m_sbSource.Append(m_sbIDsRemoved.ToString());
            }

            // The same closing tag ends the delete request built in deleteRecord.
            m_sbSource.Append("</Address:ADDRESSES>");
            
            string output = CDataWrapper.SaveAddress(m_sbSource.ToString(), m_objSessionToken);
            if (output != "")
            {
                // A non-empty result is taken as the new address ID and given to the last row,
                // which is the entry row Render appended. It is also stored in the currNoteID
                // cookie that deleteRecord reads.
                m_dtAddresses.Rows[m_dtAddresses.Rows.Count - 1]["ID"] = output;
                CCookie.Set("currNoteID", output);
            }
            CCookie.Set("action", "");
        }

        /// <summary>
        /// Temps the save.
        /// </summary>
        /// <returns></returns>
        protected override bool tempSave() //updates dataset with form data and skips verifychange by returning false
        {

            // This local counter shadows the field and gives the table row index for each posted
            // address group.
            int iCount = 0;
            string  sStreet1 = "";
            string  sStreet2 = "";
            string  sCity = "";
            string  sState = "";
            string  sPostal = "";
            string  sDisplay ="";
            string  sURL = "";
            string  sEmail = "";

            NameValueCollection nvcForm = Request.Form;

            for (int i = 0; i < nvcForm.AllKeys.Length; i++)
            {

                // grabbing of one reference item for our row
                if (nvcForm.AllKeys[i].ToString().IndexOf("Street1") != -1)
                {
                    // Needs at least as many rows as posted groups; Render adds the entry row to
                    // the table for this reason.
                    DataRow dtrTemp = this.m_dtAddresses.Rows[iCount];
                    
                    sStreet1 = Request.Form[nvcForm.AllKeys[i].ToString()];
                    // Each ++i takes the next key and also advances the loop. The seven keys after
                    // Street1 must arrive in the order Street2, City, State, Postal, Display, URL,
                    // Email.
                    sStreet2 = Request.Form[nvcForm.AllKeys[++i].ToString()];
                    sCity = Request.Form[nvcForm.AllKeys[++i].ToString()];
                    sState = Request.Form[nvcForm.AllKeys[++i].ToString()];
                    sPostal = Request.Form[nvcForm.AllKeys[++i].ToString()];
                    sDisplay = Request.Form[nvcForm.AllKeys[++i].ToString()];
                    sURL = Request.Form[nvcForm.AllKeys[++i].ToString()];
                    sEmail = Request.Form[nvcForm.AllKeys[++i].ToString()];

                    dtrTemp["LINE1"] = sStreet1;
                    dtrTemp["LINE2"] = sStreet2;
                    dtrTemp["CITY"] = sCity;
                    dtrTemp["STATE"] = sState;
                    dtrTemp["POSTAL"] = sPostal;
                    dtrTemp["DISPLAY"] = sDisplay;
                    dtrTemp["URL"] = sURL;
                    dtrTemp["EMAIL"] = sEmail;
                   
                    iCount++;
                }
            }

            // Only when the table holds exactly one row, that row is unsaved (ID -1), and every
            // field except DISPLAY is empty is there nothing worth storing.
            if (this.m_dtAddresses.Rows[this.m_dtAddresses.Rows.Count - 1]["ID"].ToString() == "-1" 
                && this.m_dtAddresses.Rows.Count == 1 && this.m_dtAddresses.Rows[this.m_dtAddresses.Rows.Count - 1]["LINE1"].ToString() == ""
                && this.m_dtAddresses.Rows[this.m_dtAddresses.Rows.Count - 1]["LINE2"].ToString() == ""
                && this.m_dtAddresses.Rows[this.m_dtAddresses.Rows.Count - 1]["CITY"].ToString() == ""
                && this.m_dtAddresses.Rows[this.m_dtAddresses.Rows.Count - 1]["STATE"].ToString() == ""
                && this.m_dtAddresses.Rows[this.m_dtAddresses.Rows.Count - 1]["POSTAL"].ToString() == ""
                && this.m_dtAddresses.Rows[this.m_dtAddresses.Rows.Count - 1]["URL"].ToString() == ""
                && this.m_dtAddresses.Rows[this.m_dtAddresses.Rows.Count - 1]["EMAIL"].ToString() == "")
            {
                return false;
            }
            
            base.tempSave();
            return true;
        }
        /// <summary>
        /// Deletes the record.
        /// </summary>
        protected override void deleteRecord()
        {
            // Refetched from the dataset instead of relying on the field set in OnInit.
            this.m_dtAddresses = this.m_dsCDataSet.Tables["ADDRESS"];

            // General variables
            CStringBuilderXML m_sbSource = new CStringBuilderXML(false);

            // Without the cookie no request is sent, but the grid and action cookies below are
            // still reset.
            if (Request.Cookies["currNoteID"] != null)
            {
                m_sbSource.Append(CXMLHelpers.BuildNotesPhoneAddressStartXML(this.m_lngLinkID.ToString(), "ADDRESS", this.m_sLinkType));
                m_sbSource.AppendStartTag(CONSTANTS.XMLTAG_DELETED);
                m_sbSource.AppendStartTag(CONSTANTS.XMLTAG_ID);
                m_sbSource.Append(Request.Cookies["currNoteID"].Value);
                m_sbSource.AppendEndTag(CONSTANTS.XMLTAG_ID);
                m_sbSource.AppendEndTag(CONSTANTS.XMLTAG_DELETED);
                m_sbSource.Append("</Address:ADDRESSES>");

                CDataWrapper.SaveAddress(m_sbSource.ToString(), m_objSessionToken);

                // The removed row is found by the same cookie value that was sent for deletion.
                DataRow[] dr = m_dtAddresses.Select("ID='" + CCookie.Get("currNoteID") + "'");
                m_dtAddresses.Rows.Remove(dr[0]);
            }

            CCookie.Set("GridAction", "");
            CCookie.Set("ReloadGrid", "false");
            CCookie.Set("action", "blank");
        }
        /// <summary>
        /// Renders the Address Controls
        /// </summary>
        /// <param name="htwWriter">htwWriter</param>
        protected override void Render(HtmlTextWriter htwWriter)
        {
            // Starts true so an empty table still gets an entry row.
            bool blnProvider = true;
            int count = this.m_dtAddresses.Rows.Count;

            string sID = "";
            string sStreet1 = "";
            string sStreet2 = "";
            string sCity = "";
            string sState = "";
            string sPostal = "";
            string sURL = "";
            string sEmail = "";
            string sDisplay = "";

            for (int i = 0; i < count ; i++)
            {
                DataRow drTemp = m_dtAddresses.Rows[i];

                sID = drTemp["ID"].ToString().Trim();
                sStreet1 = drTemp["LINE1"].ToString().Trim();
                sStreet2 = drTemp["LINE2"].ToString().Trim();
                sCity = drTemp["CITY"].ToString().Trim();
                sState = drTemp["STATE"].ToString().Trim();
                sPostal = drTemp["POSTAL"].ToString().Trim();
                sURL = drTemp["URL"].ToString().Trim();
                sEmail = drTemp["EMAIL"].ToString().Trim();
                sDisplay = drTemp["DISPLAY"].ToString().Trim();
                
                // Only the last row decides; a blank entry row is added only when the last row is
                // already saved or the table is empty, so at most one unsaved row ever exists.
                if (sID != "-1")
                {
                    blnProvider = true;
                }
                else
                {
                    blnProvider = false;
                }

                this.CreateAddressControl(this.m_lngLinkID, sID, sStreet1, sStreet2,
                                                        sCity, sState, sPostal, sDisplay, sURL, sEmail);
                this.PlaceHolder2.Controls.Add(this.m_Address);
            }

            if (blnProvider)
            {
                // The new row goes into m_dtAddresses itself, so a later tempSave has a row for
                // the entry control's posted fields.
                this.m_dtAddresses.Rows.Add(new object[] { -1, "", "", "", "", "", "", "", "" });

                // A new entry control starts with its display flag set to "Y".
                this.CreateAddressControl(this.m_lngLinkID, "-1", "", "", "", "", "", "Y", "", "");
                this.PlaceHolder2.Controls.Add(this.m_Address);
            }
     
            // The address controls are added before the base render so they are written out with
            // the page.
            base.Render(htwWriter);
        }
    }
}
