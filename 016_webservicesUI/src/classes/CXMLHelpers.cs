/*
 * Builds and reads the XML strings that the web UI exchanges with its services: the opening and
 * closing fragments for note, phone, address and report requests, save documents made from
 * CDataTable rows, and small readers that take an ID or one query result out of a reply. The save
 * path starts at the multi-table BuildSaveXML. It writes the parent row, then hands each child
 * table to BuildCustomFieldSaveXML or to the single-table BuildSaveXML, and both of those turn
 * rows into attributes. BuildReportStartXML and BuildReportEndXML must surround the parameter XML,
 * because the start leaves open what only the end closes. Several builders write back into the
 * tables they read, so calling them changes the caller's data.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Schema;
using Privotia.Shared;

namespace webservicesUI.classes
{
    public class CXMLHelpers
    {
		/// <summary>
		/// Builds the begin portion of the form specific portion of the save xml.
		/// Also builds temporary save xml
		/// </summary>
		/// <param name="sID">Primary ID</param>
		/// <param name="sView">Report ID</param>
		/// <param name="sLinkType">"temp" or "d"" for temporary save or database save. </param>
		/// <returns>Save xml</returns>
        static public string BuildNotesPhoneAddressStartXML (string sID, string sView, string sLinkType)
        {
            CStringBuilderXML sbXML = new CStringBuilderXML ();

            // Any view other than PHONE, NOTES or ADDRESS writes no opening element, so the result
            // starts with bare LINKID and LINKTYPE attributes.
            switch (sView)
            {
                case "PHONE":
                    sbXML.Append ("<Phone:PHONES xmlns:Phone=\"http://www.privotia.com/schemas/phone.xsd\" ");
                    break;
                case "NOTES":
                    sbXML.Append ("<Note:NOTES xmlns:Note=\"http://www.privotia.com/schemas/note.xsd\" ");
                    break;
                case "ADDRESS":
                    sbXML.Append ("<Address:ADDRESSES xmlns:Address=\"http://www.privotia.com/schemas/address.xsd\" ");
                    break;
            }

            // The tag chosen above stays open until the closing bracket below, so both attributes
            // land on that root; the matching close tag is not written here.
            sbXML.Append ("LINKID=\"");
            // The ID goes through the two-argument Append overload, while sLinkType below is
            // appended as given.
            sbXML.Append ("", sID); 
            sbXML.Append ("\" ");
            sbXML.Append ("LINKTYPE");
            sbXML.Append ("=\"");
            sbXML.Append (sLinkType);
            sbXML.Append ("\">");

            return sbXML.ToString ();
        }

		/// <summary>
		/// Build the beginning portion of the report xml
		/// </summary>
		/// <param name="sReportID">ID of the report</param>
		/// <returns>The header portion of the report xml</returns>
        static public string BuildReportStartXML (string sReportID)
        {
            CStringBuilderXML sbXML = new CStringBuilderXML ();
            sbXML.Append ("<ReportRequest:REPORTREQUESTS xmlns:ReportRequest=\"http://www.privotia.com/schemas/reportrequest.xsd\">");
            // sReportID is joined into the attribute as given. The PARAMETER value is left open
            // after its quote, and the PARAMETERS element written next sits inside that value
            // until BuildReportEndXML closes both.
            sbXML.Append ("<REPORTREQUEST ID=\"" + sReportID + "\" PARAMETER=\"");
            
            sbXML.Append("", "<PARAMETERS>");
            
            return sbXML.ToString ();
        }

        /// <summary>
        /// Scans node by node until it meets a node named ID or the end of input, then steps once
        /// more and returns that node's value, so a reply containing &lt;ID&gt;42&lt;/ID&gt; yields
        /// 42.
        /// </summary>
        static public string GetSaveID (string sXML)
        {
            CNorleraXmlTextReader xtr = new CNorleraXmlTextReader (sXML);
			// Whitespace nodes are dropped so the Read after the match lands on the ID element's
			// text and not on formatting between tags.
			xtr.WhitespaceHandling = WhitespaceHandling.None;

            while (xtr.Name != "ID" && !xtr.EOF)
            {
                xtr.Read ();
            }

            // MoveToContent leaves the reader in place when it already sits on the ID element, and
            // the Read that follows moves to the element's first child.
            xtr.MoveToContent ();
            xtr.Read ();
            if (xtr.Value != null)
            {
                return xtr.Value;
            }

            return null;
        }

        /// <summary>
		/// Build the ending portion of the report xml
		/// </summary>
		/// <returns>The footer portion of the report xml</returns>
        static public string BuildReportEndXML ()
        {
            CStringBuilderXML sbXML = new CStringBuilderXML ();
            
            // Closes PARAMETERS, then the PARAMETER attribute and REPORTREQUEST element left open
            // by BuildReportStartXML, then the root. The two outputs must be joined in that order
            // around the parameters.
            sbXML.Append ("", "</PARAMETERS>");
            sbXML.Append ("\"/></ReportRequest:REPORTREQUESTS>");

            return sbXML.ToString ();
        }

        /// <summary>
        /// take an input string builder and remove the duplicate xml.
        /// This is a safety check for web code to make sure we dont look at 2 xml schemas at the same time. 
        /// </summary>
        /// <param name="sDuplicate">xml to remove</param>
        /// <param name="sbXML">xml to remove the duplicate xml from</param>
		/// <returns>xml with the duplicate removed</returns>
        static public CStringBuilderXML RemoveDuplicateXML (string sDuplicate, CStringBuilderXML sbXML)
        {
            // Cuts the builder at the first occurrence of sDuplicate, dropping that text and
            // everything after it, and returns the same builder the caller passed in. With content
            // <A/><B/><A/> and sDuplicate <B/>, only <A/> remains. An absent sDuplicate leaves it
            // unchanged, while an empty one is found at index 0 and empties it.
            string sbChecker = sbXML.ToString();
            
            if (sbChecker.IndexOf(sDuplicate, 0, sbChecker.Length) >= 0)
            {
                string sCheckString = sbXML.ToString(); 
                string strXML;
                
                int iIndex = sCheckString.IndexOf(sDuplicate, 0);

                strXML = sCheckString.Substring(0, iIndex); 

                // Clear and re-append rewrite the caller's builder in place rather than making a
                // new one.
                sbXML.Clear();
                sbXML.Append(strXML);

            }
            return sbXML;
        }
        /// <summary>
        /// Parses with a format info whose short date pattern is the shared XML date-time constant.
        /// DateTime.Parse still accepts other layouts it recognises and throws FormatException on
        /// text it cannot read.
        /// </summary>
        static public DateTime ParseXMLDateFormat (string sDate)
        {
			System.Globalization.DateTimeFormatInfo dtfi = new System.Globalization.DateTimeFormatInfo ();
            dtfi.ShortDatePattern = CONSTANTS.XML_DATE_TIME_FORMAT;
            return System.DateTime.Parse (sDate, dtfi);
        }

        /// <summary>
        /// Writes sSchemaOpen as the root tag and copies each table-level extended property onto it
        /// as an attribute. It then writes one self-closing element per row whose second column is
        /// not null, and closes with sSchemaClose.
        /// </summary>
        static public string BuildSaveXML (CDataTable dtTempTable, string sSchemaOpen, string sSchemaClose)
        {
            CStringBuilderXML sbXML = new CStringBuilderXML ();
            sbXML.Append ("<");
            sbXML.Append (sSchemaOpen);

            //Build From extended props
            if (dtTempTable.ExtendedProperties.Count > 0)
            {
                System.Collections.IDictionaryEnumerator i = dtTempTable.ExtendedProperties.GetEnumerator();
                while (i.MoveNext())
                {
                    DictionaryEntry entry = (DictionaryEntry)i.Current;
                    sbXML.Append(" ");
                    sbXML.Append(entry.Key.ToString());
                    sbXML.Append("=\"", entry.Value.ToString());
                    sbXML.Append("\"");
                }
            }
            
            sbXML.Append (">");
            // A row whose value at column index 1 is DBNull is skipped entirely, so the column
            // order of the table matters here.
            for (int x = 0; x <= dtTempTable.Rows.Count - 1; x++)
            {
                if (dtTempTable.Rows[x][1] != DBNull.Value)
                {
                    sbXML.Append ("<");
                    if (dtTempTable.TableName == "EMPLOYEE")
                    {				
                        sbXML.Append (dtTempTable.TableName);
                    }
                    else
                    {
                        // Drops the last character of the table name, so a PHONES table gives
                        // PHONE elements; EMPLOYEE is the one name used whole.
                        sbXML.Append (dtTempTable.TableName.Substring (0, dtTempTable.TableName.Length - 1));
                    }
                    // BuildRowXML may overwrite null cells of this row with "0" while writing.
                    sbXML.Append (BuildRowXML (dtTempTable, x));
                    sbXML.Append ("/>");
                }
            }
            sbXML.Append ("</");
            sbXML.Append (sSchemaClose);
            sbXML.Append (">");
            return sbXML.ToString ();
        }

        /// <summary>
        /// Groups custom field rows by CUSTOMTEMPLATE and writes one element per template, with all
        /// of its values under VALUES. The APPENDED column marks rows already written, so the other
        /// rows of a template do not produce a second element. It is reset to F first because the
        /// same table can be saved more than once.
        /// </summary>
        static public string BuildCustomFieldSaveXML(CDataTable dtTempTable, string sSchemaOpen, string sSchemaClose)
        {
            string sFilter;

            CStringBuilderXML sbXML = new CStringBuilderXML();

            //Set APPENDED Column to False inital on all rows, Column may already exist from last save.
            if (!dtTempTable.Columns.Contains("APPENDED"))
            {
                // A newly added column starts as null in every row, and null reads as empty text,
                // which the T comparisons below treat as not yet written.
                dtTempTable.Columns.Add("APPENDED");
            }
            else
            {
                for (int y = 0; y < dtTempTable.Rows.Count; y++)
                {
                    dtTempTable.Rows[y]["APPENDED"] = "F";
                }
            }

            sbXML.Append("<" + sSchemaOpen);

            //Need LINKID for Save, taken from the currID cookie when the table carries no extended properties.
            if (dtTempTable.ExtendedProperties.Count == 0)
            {
                // A table that already has any extended property keeps its own and gets no LINKID
                // here; otherwise the currID cookie of the current request supplies it.
                dtTempTable.ExtendedProperties.Add("LINKID", HttpContext.Current.Request.Cookies["currID"].Value);
            }
            
            //Copy the extended properties (such as LINKID) to the save xml as attributes
            System.Collections.IDictionaryEnumerator i = dtTempTable.ExtendedProperties.GetEnumerator();
            while (i.MoveNext())
            {
                DictionaryEntry entry = (DictionaryEntry)i.Current;
                sbXML.Append(" ");
                sbXML.Append(entry.Key.ToString());
                sbXML.Append("=\"");
                sbXML.Append("", entry.Value.ToString());
                sbXML.Append("\"");
            }

            sbXML.Append(">");
            
            //Write one node per custom field with all of its values
            for (int x = 0; x <= dtTempTable.Rows.Count - 1; x++)
            {                  
                // Rows without an ID, and rows already used as extra values of an earlier
                // template, produce no element.
                if (dtTempTable.Rows[x]["ID"] != DBNull.Value && dtTempTable.Rows[x]["APPENDED"].ToString() != "T")
                {   
                    sbXML.Append("<");
                    sbXML.Append(dtTempTable.TableName.Substring(0, dtTempTable.TableName.Length - 1));
                    if (dtTempTable.Rows[x]["ID"] != DBNull.Value)
                    {
                        sbXML.Append(" ");
                        sbXML.Append(dtTempTable.Columns["ID"].ColumnName);
                        sbXML.Append("=\"");
                        sbXML.Append("", dtTempTable.Rows[x]["ID"].ToString());
                        sbXML.Append("\"");

                        sbXML.Append(" ");
                        sbXML.Append(dtTempTable.Columns["CUSTOMTEMPLATE"].ColumnName);
                        sbXML.Append("=\"");
                        sbXML.Append("", dtTempTable.Rows[x]["CUSTOMTEMPLATE"].ToString());
                        sbXML.Append("\"");

                    }
                    sbXML.Append(">");

                    sbXML.Append("<VALUES>");

                    string sPayloadItem = dtTempTable.Rows[x]["CUSTOMTEMPLATE"].ToString();
                    // Single quotes are doubled so a template name with an apostrophe stays a
                    // valid DataTable.Select string literal.
                    sFilter = "CUSTOMTEMPLATE = '" + sPayloadItem.Replace("'", "''") + "'";

                    DataRow[] drCustomFieldFilter = dtTempTable.Select(sFilter);

                    // One matching row writes its value even if empty. Several rows, as for a
                    // multi-select list, write each non-empty value and mark every match T. If
                    // rows 1 and 2 both have template Colour with Red and Blue, row 1 writes both
                    // and marks both, so row 2 is skipped above. A null template matches no row
                    // and leaves VALUES empty.
                    if (drCustomFieldFilter.Length == 1)
                    {
                        if (drCustomFieldFilter[0]["APPENDED"].ToString() != "T")
                        {
                            sbXML.Append("<VALUE>");
                            sbXML.Append("", drCustomFieldFilter[0]["VALUE"].ToString());
                            sbXML.Append("</VALUE>");
                            drCustomFieldFilter[0]["APPENDED"] = "T";
                        }
                    }
                    else
                    {
                        //Multi select lists write every non empty value of the template once
                        foreach (DataRow drValue in drCustomFieldFilter)
                        {
                            if (drValue["APPENDED"].ToString() != "T" && drValue["VALUE"].ToString() != "")
                            {
                                sbXML.Append("<VALUE>");
                                sbXML.Append("", drValue["VALUE"].ToString());
                                sbXML.Append("</VALUE>");
                            }
                            drValue["APPENDED"] = "T";
                        }
                    }
                    sbXML.Append("</VALUES>");

                    sbXML.Append("</");
                    sbXML.Append(dtTempTable.TableName.Substring(0, dtTempTable.TableName.Length - 1));
                    sbXML.Append(">");
                }
            }

            sbXML.Append("</");
            sbXML.Append(sSchemaClose);
            sbXML.Append(">");
           
            return sbXML.ToString();
        }
        
        static public string BuildSaveXML (CDataTable dtParentTable, CDataTable[] dtTempTables, string sSchemaOpen, string sSchemaClose)
        {
			// Passes null for sXMLTables, which the full overload then skips.
			return BuildSaveXML (dtParentTable, dtTempTables, null, sSchemaOpen, sSchemaClose);
		}



		/// <summary>
		/// Writes the schema root, then the parent element named through
		/// CHelpers.GetXmlElementFromTableName with attributes from the parent's first row. Each
		/// child table's save XML follows in array order, then any ready-made fragments in
		/// sXMLTables, and finally the parent and root are closed.
		/// </summary>
		static public string BuildSaveXML (CDataTable dtParentTable, CDataTable[] dtTempTables, string[] sXMLTables, string sSchemaOpen, string sSchemaClose)
		{
			CStringBuilderXML sbXML = new CStringBuilderXML ();
			sbXML.Append ("<" + sSchemaOpen + ">");
			sbXML.Append ("<" + CHelpers.GetXmlElementFromTableName(dtParentTable.TableName) );
			// Only row 0 of the parent is written; a parent table with no rows throws when row 0
			// is read.
			sbXML.Append (BuildRowXML (dtParentTable, 0));
			sbXML.Append(">");


            if (dtTempTables != null)
            {
                for (int x = 0; x < dtTempTables.Length; x++)
                {
                    if (dtTempTables[x] != null)
                    {
                        // CUSTOMFIELDS goes to the grouping builder even with no rows, so its
                        // wrapper element and LINKID are still written. Other child tables are
                        // left out when empty, and null entries are skipped.
                        if (dtTempTables[x].TableName == "CUSTOMFIELDS")
                        {
                            sbXML.Append(BuildCustomFieldSaveXML(dtTempTables[x], dtTempTables[x].TableName, dtTempTables[x].TableName));
                        }
                            
                        else if (dtTempTables[x].Rows.Count > 0)
                        {
                             sbXML.Append(BuildSaveXML(dtTempTables[x], dtTempTables[x].TableName, dtTempTables[x].TableName));
                        }
                    }
                }
            }

			if (sXMLTables != null)
			{
				foreach (string s in sXMLTables)
				{
					// Each fragment is appended as given, so it must already be well-formed XML.
					sbXML.Append (s);
				}
			}

			sbXML.Append ("</" + CHelpers.GetXmlElementFromTableName(dtParentTable.TableName) + ">");
			sbXML.Append ("</" + sSchemaClose + ">");


			return sbXML.ToString ();
		}

        /// <summary>
        /// Returns space-prefixed name="value" pairs for one row, for the caller to place inside an
        /// open tag. Columns without extended properties are written, except RecordID. Columns with
        /// extended properties are written only when SAVE allows, and their null cells come out as
        /// empty text.
        /// </summary>
        static public string BuildRowXML (CDataTable dtTempTable, int row)
        {
            CStringBuilderXML sbXML = new CStringBuilderXML ();
            for (int i = 0; i <= dtTempTable.Columns.Count - 1; i++)
            {
                if (dtTempTable.Columns[i].ExtendedProperties.Count == 0)
                {
                    if (dtTempTable.Columns[i].ColumnName != "RecordID")
                    {
                        sbXML.Append (" ");
                        sbXML.Append (dtTempTable.Columns[i].ColumnName);
                        if (dtTempTable.Rows[row][i] == DBNull.Value)
                        {
                            // The source row itself changes, so the table shows 0 afterwards and
                            // later saves see 0 rather than null.
                            dtTempTable.Rows[row][i] = "0";
                        }
                        sbXML.Append ("=\"", dtTempTable.Rows[row][i].ToString());
                        sbXML.Append ("\"");
                    }
                }
                else
                {
                    // SAVE is compared as text, so only the exact lowercase string false leaves
                    // the column out.
                    string sSearch = dtTempTable.Columns[i].ExtendedProperties["SAVE"].ToString();

                    if (sSearch != "false")
                    {
                        sbXML.Append(" ");
						sbXML.Append(dtTempTable.Columns[i].ColumnName);
						sbXML.Append ("=\"", dtTempTable.Rows[row][i].ToString());
						sbXML.Append ("\"");
                    }
                }

            }
            return sbXML.ToString();
        }

		/// <summary>
		/// Skips to the RESULTS node, then reads every remaining node and takes the first attribute
		/// of each node named RESULT. With several RESULT nodes the last one read wins; with none,
		/// the empty string is returned.
		/// </summary>
		static public string GetExecuteQuerySingleResult (string sResults)
		{
            string sQueryString = "";

            CNorleraXmlTextReader xtr = new CNorleraXmlTextReader (sResults);
            xtr.WhitespaceHandling = WhitespaceHandling.None;

            while (xtr.Name != "RESULTS" && !xtr.EOF)
            {
                xtr.Read ();
            }

            while (xtr.Read ())
            {
                if (xtr.Name == "RESULT")
                {
                    sQueryString = xtr[0];
                }
            }

			return sQueryString;
		}
    }
}
