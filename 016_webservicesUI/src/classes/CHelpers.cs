/*
 * Static helpers for pages that work on per-user session state and the shared data layer. They
 * patch and move tables in the session data set, translate between XML element names and table
 * names, run small billing and overtime queries, build ID XML fragments and drive the report
 * wizard. The report helpers share session keys: SetReportVariablesToSession records each field
 * name in the REPORTFIELDS list so that ClearReportState can later null it, and FindNextPage turns
 * a queued page list into the next wizard URL. Most methods read HttpContext.Current, so they only
 * work during a request that has session state.
 */
using System;
using System.Data;
using System.Web;
using System.Collections;
using service = trackit_common;
using trackit_api;
using Privotia.Shared;
using System.Xml;
using webservicesUI.controls;

namespace webservicesUI.classes
{
	/// <summary>
	/// Summary description for CHelpers.
	/// </summary>
	public class CHelpers
	{
		public CHelpers()
		{
		}

        /// <summary>
        /// Ensures that the session data set's EMPLOYEETIMATTACC table has TASNAME and ACCRUED
        /// columns, and that these columns, plus EMPLOYEE when it exists, carry the extended
        /// property SAVE set to "false". Every add is guarded by a Contains check, so a repeat call
        /// changes nothing; adding an extended property key that already exists would throw. The
        /// session must already hold a "dataSet" entry, and nothing happens when the table is
        /// absent.
        /// </summary>
        public static void TimeAttFix()
        {
            if (((CDataSet)HttpContext.Current.Session["dataSet"]).Tables.Contains("EMPLOYEETIMATTACC"))
            {
                CDataTable cdt = ((CDataSet)HttpContext.Current.Session["dataSet"]).Tables["EMPLOYEETIMATTACC"];
                if (!cdt.Columns.Contains("TASNAME"))
                {
                    DataColumn dc = new DataColumn("TASNAME");
                    dc.ExtendedProperties.Add("SAVE", "false");
                    cdt.Columns.Add(dc);
                }
                else
                {
                    if (!cdt.Columns["TASNAME"].ExtendedProperties.Contains("SAVE"))
                        cdt.Columns["TASNAME"].ExtendedProperties.Add("SAVE", "false");
                }
                if (!cdt.Columns.Contains("ACCRUED"))
                {
                    DataColumn dc = new DataColumn("ACCRUED");
                    dc.ExtendedProperties.Add("SAVE", "false");
                    cdt.Columns.Add(dc);
                }
                else
                {
                    if (!cdt.Columns["ACCRUED"].ExtendedProperties.Contains("SAVE"))
                        cdt.Columns["ACCRUED"].ExtendedProperties.Add("SAVE", "false");
                }
                if (cdt.Columns.Contains("EMPLOYEE"))
                {
                    if (!cdt.Columns["EMPLOYEE"].ExtendedProperties.Contains("SAVE"))
                        cdt.Columns["EMPLOYEE"].ExtendedProperties.Add("SAVE", "false");
                }
            }
        }

		//Methd to add or remove patterns
        public static void AddRemoveOverTimeRate(string sRemoveFromTable, string sAddToTable, string[] arrItemstoRemove)
        {

            // Moves the rows whose IDs are listed from table sRemoveFromTable to table
            // sAddToTable, copying only ID and NAME. Both tables come from the session data set
            // and are changed in place, and each is also stored in session under its own name. The
            // target table must exist in the data set, and it gets ID and NAME columns when it has
            // no columns. A source table that is missing or empty does nothing, and no session
            // writes happen.
            CDataSet dataSet = (CDataSet)HttpContext.Current.Session["dataSet"];
            CDataTable cdtPatternDayOVD = new CDataTable();
            CDataTable cdtPatternDaysOVDSELECTED = new CDataTable();

            //If Days not present, create a dummy CDataTable object
            if (!dataSet.Tables.Contains(sRemoveFromTable))
                cdtPatternDayOVD = new CDataTable();
            else
                cdtPatternDayOVD = dataSet.Tables[sRemoveFromTable];
            DataRow[] drPatternDaysOVD;

            //For each element in the removal array, remove from the big table and put to the smaller one
            if (cdtPatternDayOVD.Rows.Count > 0)
            {
                for (int i = 0; i < arrItemstoRemove.Length; i++)
                {
                    // For example, the IDs {"3","8"} run Select("ID=3") and then Select("ID=8"),
                    // and the first match of each is moved.
                    drPatternDaysOVD = cdtPatternDayOVD.Select("ID=" + arrItemstoRemove[i].ToString());

                    cdtPatternDaysOVDSELECTED = dataSet.Tables[sAddToTable];
                    if (cdtPatternDaysOVDSELECTED.Columns.Count == 0)
                    {
                        cdtPatternDaysOVDSELECTED.Columns.Add("ID");
                        cdtPatternDaysOVDSELECTED.Columns.Add("NAME");
                    }
                    cdtPatternDaysOVDSELECTED.Rows.Add(new string[2] { 
															drPatternDaysOVD[0]["ID"].ToString(), 
															drPatternDaysOVD[0]["NAME"].ToString()});

                    // The row is removed after its values are copied. An ID listed twice therefore
                    // finds no row on its second pass, and indexing the empty result throws.
                    cdtPatternDayOVD.Rows.Remove(drPatternDaysOVD[0]);
                }

                //Save back in the dataset
                HttpContext.Current.Session[sAddToTable] = cdtPatternDaysOVDSELECTED;
                HttpContext.Current.Session[sRemoveFromTable] = cdtPatternDayOVD;
            }
        }

		/// <summary>
		/// Maps a plural XML element name to its table name, such as "ADDRESSES" to "ADDRESS" or
		/// "PERMISSIONS" to "PERMISSION"; NOTES and ASSIGNMENT map to themselves. An unlisted name
		/// passes through unchanged, or becomes an empty string when bForceMapping is true, so
		/// "FOO" gives "" with forcing and "FOO" without it.
		/// </summary>
		public static string GetTableNameFromXmlElement(string sXmlElementName, bool bForceMapping)
		{
			string sReturnString = bForceMapping ? string.Empty : sXmlElementName;

			switch( sXmlElementName )
			{
				case "NOTES":
					sReturnString = "NOTES";
					break;

				case "ADDRESSES":
					sReturnString = "ADDRESS";
					break;

				case "PHONES":
					sReturnString = "PHONE";
					break;

				case "EMPLOYEETIMATTACCS":
					sReturnString = "EMPLOYEETIMATTACC";
					break;

				case "ASSIGNMENT":
					sReturnString = "ASSIGNMENT";
					break;

				case "PERMISSIONS":
					sReturnString = "PERMISSION";
					break;
			}

			return sReturnString;
		}

		/// <summary>
		/// Maps a table name to its XML element name: ASSIGN becomes ASSIGNMENT and TRANS becomes
		/// TRAN, and any unlisted name such as NOTES is returned unchanged.
		/// </summary>
		public static string GetXmlElementFromTableName(string sTableName)
		{
			string sReturnString = sTableName;

			switch (sTableName)
			{
				case "ADDRESS":
					sReturnString = "ADDRESSES";
					break;

				case "PHONE":
					sReturnString = "PHONES";
					break;

				case "EMPLOYEETIMATTACC":
					sReturnString = "EMPLOYEETIMATTACCS";
					break;

				case "ASSIGN":
					sReturnString = "ASSIGNMENT";
					break;

				case "TRANS":
					sReturnString = "TRAN";
					break;
			}

			return sReturnString;
		}

		/// <summary>
		/// Reads one column of the PROJECT row with the given ID and returns true only when that
		/// value, cast to string, equals CONSTANTS.DB_TRUE. The field name goes inside square
		/// brackets with each ']' doubled, so a]b becomes [a]]b]. The query must return a row and
		/// the value must be a string, or the row index or the cast throws.
		/// </summary>
		public static bool GetProjectDefautBilling(TRACKIT_ID tidProjectID, string sField, object objSessionToken)
		{
			
			CStringBuilderSQL csb = new CStringBuilderSQL();
			csb.Append("SELECT [", sField.Replace("]", "]]"));
			csb.Append("] FROM PROJECT WHERE ID=", (long)tidProjectID);

			string sXML = CDataWrapper.ExecuteQuery(csb, objSessionToken);

			CDataTable cdt = new CDataTable(sXML);
			return ((string)cdt.Rows[0][sField] == CONSTANTS.DB_TRUE);
		}

		/// <summary>
		/// Returns the TRABILLABLE value of the assignment with the given ID as text; a result with
		/// no rows makes Rows[0] throw.
		/// </summary>
		public static string GetAssignmentDefaultBilling(TRACKIT_ID tidAssignmentID, object objSessionToken)
		{
			CStringBuilderSQL csb = new CStringBuilderSQL();

			csb.Append("SELECT TOP 1 TRABILLABLE  FROM ASSIGN WHERE ID=", (long)tidAssignmentID); //Obtain the first value

			string sXML = CDataWrapper.ExecuteQuery(csb, objSessionToken);

			CDataTable cdt = new CDataTable(sXML);
			
			return cdt.Rows[0]["TRABILLABLE"].ToString();
		}

		/// <summary>
		/// Capitalises the first character and lower-cases the rest in the current culture, so
		/// "hELLO" gives "Hello"; an empty string makes Substring throw.
		/// </summary>
		public static string FirstLetterUpper(string sString)
		{
			return sString.Substring(0, 1).ToUpper() + sString.Substring(1).ToLower();
		}

		/// <summary>
		/// Writes a JavaScript alert into the response. The message first has its custom
		/// terminology expanded and is encoded for a double-quoted script string. Any raw line feed
		/// or carriage return left over becomes the two-character \n escape, which keeps the
		/// literal on one line. When bBackup is true, a second script sends the browser back one
		/// page after the alert is dismissed.
		/// </summary>
		public static void dialogBox(string sMessage, bool bBackup)
		{
			string sUpdate = HttpUtility.JavaScriptStringEncode(CCustomTerminology.EmbedTerminology(sMessage));

			sUpdate = sUpdate.Replace (((char)10).ToString(), "\\n");
			sUpdate = sUpdate.Replace (((char)13).ToString(), "\\n");

			HttpContext.Current.Response.Write("<script language=\"Javascript\"> alert(\"" + sUpdate + "\");</script>");
			if (bBackup)
				HttpContext.Current.Response.Write("<script language=\"Javascript\">history.back();</script>");
		}

		/// <summary>
		/// Wraps the ID in a namespaced GetInfo:ID element and appends sID as given.
		/// </summary>
		public static string BuildGetInfoIdXML(string sID)
		{
			CStringBuilderXML xml = new CStringBuilderXML(false);
			xml.Append ("<GetInfo:ID xmlns:GetInfo=\"http://www.vendor.example/schemas/getinfo.xsd\">");
			xml.Append (sID);
			xml.Append ("</GetInfo:ID>");
			return xml.ToString();
		}

		/// <summary>
		/// Produces an ID:IDS root element holding one ID element; BuildDeleteXML builds the
		/// identical string.
		/// </summary>
		public static string BuildIDXML(string sID)
		{
			CStringBuilderXML xml = new CStringBuilderXML(false);
			xml.Append ("<ID:IDS xmlns:ID=\"http://www.vendor.example/schemas/id.xsd\">");
				xml.Append ("<ID>");
					xml.Append (sID);
				xml.Append ("</ID>");
			xml.Append ("</ID:IDS>");

			return xml.ToString();
		}

		/// <summary>
		/// Appends one ID element per list entry, using ToString on each, with no enclosing root
		/// element. An empty list gives an empty result, and a null entry makes ToString throw.
		/// </summary>
		public static string BuildIDsXML(ArrayList arrIDs)
		{			
			CStringBuilderXML xml = new CStringBuilderXML(false);	
			
			for (int i = 0; i <= arrIDs.Count-1; i++)
			{ 
				xml.Append ("<ID>");
					xml.Append (arrIDs[i].ToString());
				xml.Append ("</ID>");
			}
            
			return xml.ToString();
		}

		/// <summary>
		/// Collects the LINKID attribute of each node named RESULT that follows the RESULTS
		/// element, in document order. The first loop only skips forward until the reader sits on
		/// RESULTS or reaches the end, and the second loop reads every remaining node. Without a
		/// RESULTS element the list comes back empty.
		/// </summary>
		public static ArrayList GetExecuteQueryResults(string sIDS)
		{
			ArrayList arrTRANSIDS = new ArrayList();
			CNorleraXmlTextReader xmlTextIDs = new CNorleraXmlTextReader(sIDS);
			xmlTextIDs.WhitespaceHandling = WhitespaceHandling.None;

 			while (xmlTextIDs.Name != "RESULTS" && !xmlTextIDs.EOF) xmlTextIDs.Read();						

			while (xmlTextIDs.Read())
			{
				if (xmlTextIDs.Name == "RESULT")
				{
					arrTRANSIDS.Add(xmlTextIDs.GetAttribute("LINKID"));
				}
			}

			return arrTRANSIDS;
		}

		/// <summary>
		/// Works like the ArrayList overload but skips null entries, so {"1", null, "2"} gives ID
		/// elements for 1 and 2 only.
		/// </summary>
		public static string BuildIDsXML(string[] arrIDs)
		{
			CStringBuilderXML xml = new CStringBuilderXML(false);	
						
			for (int i = 0; i <= arrIDs.Length-1; i++)
			{		
				if (arrIDs[i] != null)
				{
					xml.Append ("<ID>");
					xml.Append (arrIDs[i].ToString());
					xml.Append ("</ID>");
				}
			}
            
			return xml.ToString();
		}

		public static string BuildDeleteXML(string sID)
		{
            CStringBuilderXML xml = new CStringBuilderXML(false);
			xml.Append ("<ID:IDS xmlns:ID=\"http://www.vendor.example/schemas/id.xsd\">");
				xml.Append ("<ID>");
					xml.Append (sID);
				xml.Append ("</ID>");
			xml.Append ("</ID:IDS>");
            
			return xml.ToString();
		}

		/// <summary>
		/// Stores sReportData in session under the key sFieldName and appends that key to the
		/// REPORTFIELDS list, creating the list on first use, so that ClearReportState can null
		/// every stored field. A name saved twice is listed twice.
		/// </summary>
		public static void SetReportVariablesToSession(string sFieldName, string sReportData)
		{
			ArrayList arrFields = new ArrayList();

			//Session Field Needs to be erased only at the beginning of a wizard
			if (HttpContext.Current.Session["REPORTFIELDS"] != null)
			{
				arrFields = (ArrayList)HttpContext.Current.Session["REPORTFIELDS"];
			}

			
			arrFields.Add(sFieldName);
			HttpContext.Current.Session["REPORTFIELDS"] = arrFields;

			//Erase it
			HttpContext.Current.Session[sFieldName] = null;

			HttpContext.Current.Session[sFieldName] = sReportData;
		}

		/// <summary>
		/// Deselects every item whose value is "-100", which changes the list box's selection. It
		/// then returns true only if some other item is still selected, and false when nothing is
		/// selected.
		/// </summary>
		public static bool ValidateReportListBox(CListBox lstListBox)
		{
			for (int i = 0; i < lstListBox.Items.Count; i++)
			{
				if ( (lstListBox.Items[i].Value == "-100") && (lstListBox.Items[i].Selected == true) )
				{
					lstListBox.Items[i].Selected = false;
				}
			}

			if(lstListBox.SelectedIndex == 0 && lstListBox.SelectedItem.Value == "-100")
			{
				return false;
			}

			if(lstListBox.SelectedIndex < 0)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		public static void ClearReportState()
		{
			//This Clears the Report State on Session
			ArrayList arrFields = new ArrayList();
			ArrayList arrCFFields = new ArrayList();

			// Nulls every session key named in the REPORTFIELDS list and in the CFIDS list, then a
			// fixed set of wizard keys; either list may be absent. The REPORTFIELDS list itself
			// stays in session, so later calls to SetReportVariablesToSession keep appending to
			// it.
			arrFields = (ArrayList)HttpContext.Current.Session["REPORTFIELDS"];
			if (arrFields != null)
			{
				for (int i = 0; i < arrFields.Count; i ++)
				{
					HttpContext.Current.Session[arrFields[i].ToString()] = null;
				}
			}

			arrCFFields = (ArrayList)HttpContext.Current.Session["CFIDS"];
			if (arrCFFields != null)
			{
				for(int i = 0; i < arrCFFields.Count; i++)
				{
					HttpContext.Current.Session[arrCFFields[i].ToString()] = null;
				}
			}

			HttpContext.Current.Session["CUSTOMFIELD"] = null;
			HttpContext.Current.Session["REPORTTYPE"] = null;
			HttpContext.Current.Session["REPORTXML"] = null;
			HttpContext.Current.Session["FIRSTPAGE"] = null;
			HttpContext.Current.Session["LASTPAGE"] = null;
			HttpContext.Current.Session["PAGE"] = null;
			HttpContext.Current.Session["DATERANGE"] = null;
			HttpContext.Current.Session["SELECTALL"] = null;
			HttpContext.Current.Session["CFRETURNPAGE"] = null;
			HttpContext.Current.Session["CFPAGE"] = null;
		}

		/// <summary>
		/// Receives an ordered string representing the next page(s) to load
		/// </summary>
		/// <param name="sNextPage"></param>
		/// <returns></returns>
		public static string FindNextPage(string sNextPage, string sReportID)
		{

			// sNextPage is a comma-separated queue of KEY-VALUE entries, and the first entry picks
			// the page. Its key selects the URL, and its value goes into DF for date and option
			// pages or into LF for list pages; the remaining entries, trimmed and rejoined with
			// commas, go into NP. For example, "ELIST-5, FROMTODATE-2" with report ID 9 gives
			// "pop_report_wizard.aspx?ID=9&LF=5&NP=FROMTODATE-2&LI=ELIST". An unlisted key returns
			// an empty string, the first entry is not trimmed, and a listed key without a '-' part
			// makes arrPipe[1] throw.
			string sReturn = "";
			string[] arrPipe;

			CStringBuilderEx cPipeBuilder = new CStringBuilderEx();
			
			string[] arrComma = sNextPage.Split(',');

			arrPipe = arrComma[0].Split('-');

			//We have multiple pages to pass
			if (arrComma.Length > 1)
			{
				for(int i = 1; i < arrComma.Length; i++)
				{
					cPipeBuilder.Append(arrComma[i].Trim());
					cPipeBuilder.Append(",");
				}
				string sTemp = cPipeBuilder.ToString();

				cPipeBuilder.Clear();

				// Drops the trailing comma left by the loop, so "A-1,B-2," becomes "A-1,B-2"; a
				// single-entry queue leaves NP empty.
				cPipeBuilder.Append(sTemp.Remove(sTemp.LastIndexOf(","), 1));
			}

			switch(arrPipe[0])
			{
 
 				case "FROMTODATE":
					sReturn = "pop_report_daterange.aspx?ID=" + sReportID + "&DF=" + arrPipe[1] + "&NP=" + cPipeBuilder.ToString();
					break;

				case "TIMESHEETOPTIONS": 
					sReturn = "pop_wizard_timesheetoptions.aspx?ID=" + sReportID + "&DF=" + arrPipe[1] + "&NP=" + cPipeBuilder.ToString();
					break;

				case "EXPENSEOPTIONS": 
					sReturn = "pop_wizard_expenseoptions.aspx?ID=" + sReportID + "&DF=" + arrPipe[1] + "&NP=" + cPipeBuilder.ToString();
					break;

				// The over and under choices open the same page and are told apart by OU=O or
				// OU=U.
				case "TIMESHEETOVER":
					sReturn = "pop_wizard_overunder.aspx?ID=" + sReportID + "&DF=" + arrPipe[1] + "&NP=" + cPipeBuilder.ToString() + "&OU=O";
					break;

				case "TIMESHEETUNDER":
					sReturn = "pop_wizard_overunder.aspx?ID=" + sReportID + "&DF=" + arrPipe[1] + "&NP=" + cPipeBuilder.ToString() + "&OU=U";
					break;

				case "PSLIST":
					sReturn = "pop_report_projectstatus.aspx?ID=" + sReportID + "&DF=" + arrPipe[1] + "&NP=" + cPipeBuilder.ToString();
					break;

				case "ELIST": //Group by Employee List - Either Single or Multi
					sReturn = "pop_report_wizard.aspx?ID=" + sReportID + "&LF=" + arrPipe[1] + "&NP=" + cPipeBuilder.ToString() + "&LI=ELIST";
					break;

				case "PLIST": //Group by Project List - Either Single or Multi
					sReturn = "pop_report_wizard.aspx?ID=" + sReportID + "&LF=" + arrPipe[1] + "&NP=" + cPipeBuilder.ToString() + "&LI=PLIST";
					break;

				case "CLIST":
					sReturn = "pop_report_wizard.aspx?ID=" + sReportID + "&LF=" + arrPipe[1] + "&NP=" + cPipeBuilder.ToString() + "&LI=CLIST";
					break;

				case "RLIST":
					sReturn = "pop_report_wizard.aspx?ID=" + sReportID + "&LF=" + arrPipe[1] + "&NP=" + cPipeBuilder.ToString() + "&LI=RLIST";
					break;

				case "TLIST": 
					sReturn = "pop_report_wizard.aspx?ID=" + sReportID + "&LF=" + arrPipe[1] + "&NP=" + cPipeBuilder.ToString() + "&LI=TLIST";
					break;

				case "EGLIST":
					sReturn = "pop_report_wizard.aspx?ID=" + sReportID + "&LF=" + arrPipe[1] + "&NP=" + cPipeBuilder.ToString() + "&LI=EGLIST";
					break;

				case "PGLIST": 
					sReturn = "pop_report_wizard.aspx?ID=" + sReportID + "&LF=" + arrPipe[1] + "&NP=" + cPipeBuilder.ToString() + "&LI=PGLIST";
					break;

				case "TGLIST": 
					sReturn = "pop_report_wizard.aspx?ID=" + sReportID + "&LF=" + arrPipe[1] + "&NP=" + cPipeBuilder.ToString() + "&LI=TGLIST";
					break;

				case "ACTEMP":
					sReturn = "pop_report_wizard.aspx?ID=" + sReportID + "&LF=" + arrPipe[1] + "&NP=" + cPipeBuilder.ToString() + "&LI=ACTEMP";
					break;
			}

			return sReturn;
		}

		/// <summary>
		/// Replaces the session data set's EMPLOYEETIMATTACC table with cdtAccrual by removing the
		/// old table and adding the new one under the same name. When no such table exists, nothing
		/// is added.
		/// </summary>
		public static void AccrualChange(CDataTable cdtAccrual)
		{
			CDataSet cAccrualChange = new CDataSet();
			cAccrualChange = (CDataSet)HttpContext.Current.Session["dataSet"];

			if (cAccrualChange.Tables.Contains("EMPLOYEETIMATTACC"))
			{
				cAccrualChange.Tables.Remove("EMPLOYEETIMATTACC");
				cAccrualChange.Tables.Add(cdtAccrual, "EMPLOYEETIMATTACC");
			}
		}


		/// <summary>
		/// Refills the overtime drop-down from the rows with ID 0 or ID 100 and above, sorted by
		/// name. Each item's value is the ID and its text is the name. For every ID other than 0,
		/// the PRORATE value, parsed as US English, is appended in "F" format in the current
		/// culture, so a name of "Weekend" with "1.5" shows "Weekend - (1.50)" under en-US.
		/// </summary>
		public static void FillOvertimeDropdown(CDropDownList cboOvertime, object objSessionToken)
		{
            string sResults = CDataWrapper.ExecuteQuery("SELECT ID, NAME, PRORATE FROM OVERTIME WHERE ID=0 OR ID>=100 ORDER BY NAME", objSessionToken);
            CDataTable dtbl = new CDataTable(sResults);
		
			cboOvertime.Items.Clear();
			for (int iRow = 0; iRow < dtbl.Rows.Count; iRow++) 
			{
				DataRow drTemp = dtbl.Rows[iRow];
				System.Web.UI.WebControls.ListItem liOT = new System.Web.UI.WebControls.ListItem();

				liOT.Text = drTemp["NAME"].ToString();
			
				string sOTID = drTemp["ID"].ToString();

				if(sOTID != "0") //if not multiplier
					liOT.Text = liOT.Text + " - (" + Double.Parse(drTemp["PRORATE"].ToString(), CONSTANTS.CULTURE_US_ENGLISH).ToString("F") + ")";
			
				liOT.Value = drTemp["ID"].ToString();
				cboOvertime.Items.Add(liOT);
			}
		}
	}
}
