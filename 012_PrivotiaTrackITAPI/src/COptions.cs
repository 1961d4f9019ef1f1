/*
 * Reads settings from the PREFS table. The four Is… checks each run a single-column scalar query
 * and turn its string into a bool. Three of them are true only for "T", while the assign check is
 * true for anything other than "E". GetCustomTerminology reads the first PREFS row and returns an
 * XML element with one TAG per configurable term, each pairing a code constant with that row's
 * term text. The checks take a connection directly, while GetCustomTerminology takes it from the
 * state object.
 */
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using Privotia.Shared;
using Privotia.Shared.Reports;


namespace Privotia.TrackITAPI
{
	public class COptions
	{
		public COptions()
		{
		}
		
		/// <summary>
		/// Any value other than exactly "E" returns true, so an unexpected value such as "X" is
		/// also treated as team assignment.
		/// </summary>
		public static bool IsTeamAssign(CNorleraConnection conTI)
		{
			string strSQL = "SELECT ASSIGN FROM PREFS";
            
			// Open a recordset based on the Prefs table
			string strAssign = conTI.ExecuteScalarString(strSQL);
           
			//If Assigned to is a team, return true
			if (strAssign != "E")
				return true;
			else
				return false;

		}

		/// <summary>
		/// Only an exact "T" gives true; "F", a lowercase "t" or an empty string all give false.
		/// </summary>
		public static bool IsCreateProjectWithClient(CNorleraConnection conTI)
		{
			string strSQL = "SELECT NEWPROJECT FROM PREFS";
            
			// Open a recordset based on the Prefs table
			bool bCreate = (conTI.ExecuteScalarString(strSQL) == "T");
           
			return bCreate;
		}

		/// <summary>
		/// Same rule as the other flags: only an exact "T" makes transactions billable by default.
		/// </summary>
		public static bool IsTraBillableDefault(CNorleraConnection conTI)
		{
			string strSQL = "SELECT TRABILLABLE FROM PREFS";
            
			// Open a recordset based on the Prefs table
			bool bCreate = (conTI.ExecuteScalarString(strSQL) == "T");
           
			return bCreate;
		}

		/// <summary>
		/// Same rule for expenses: only an exact "T" yields true.
		/// </summary>
		public static bool IsExpBillableDefault(CNorleraConnection conTI)
		{
			string strSQL = "SELECT EXPBILLABLE FROM PREFS";
            
			// Open a recordset based on the Prefs table
			bool bCreate = (conTI.ExecuteScalarString(strSQL) == "T");
           
			return bCreate;
		}

        [WMSupport(Transacted = false, ValidateXml = false)]
		public static string GetCustomTerminology(string sXml, CStateInfo siState)
		{
			CNorleraConnection con = siState.Connection;

			CNorleraDataReader rdr = con.ExecuteReader("SELECT * FROM PREFS");

			CStringBuilderXML sbXML = new CStringBuilderXML(false);
			sbXML.Append("<", CONSTANTS.XMLTAG_CUSTOMTERMINOLOGY);
			sbXML.Append(">");

			// Only the first PREFS row is used. With no row, the result is just the opening and
			// closing tags with no TAG children.
			if (rdr.Read())
			{
				// Each TAG pairs a fixed code constant with the term text from its own PREFS
				// column. For example, the employee code takes ITEEMP and the plural code takes
				// ITEEMPS. Singular and plural forms are emitted as separate tags.
				sbXML.Append("<TAG CODE=\"", CONSTANTS.CT_TAG_EMPLOYEE);
				sbXML.Append("\" TERM=\"", rdr.GetString("ITEEMP"));
				sbXML.Append("\"/>");
			
				sbXML.Append("<TAG CODE=\"", CONSTANTS.CT_TAG_EMPLOYEES);
				sbXML.Append("\" TERM=\"", rdr.GetString("ITEEMPS"));
				sbXML.Append("\"/>");
			
				sbXML.Append("<TAG CODE=\"", CONSTANTS.CT_TAG_TEAM);
				sbXML.Append("\" TERM=\"", rdr.GetString("ITETEA"));
				sbXML.Append("\"/>");
			
				sbXML.Append("<TAG CODE=\"", CONSTANTS.CT_TAG_TEAMS);
				sbXML.Append("\" TERM=\"", rdr.GetString("ITETEAS"));
				sbXML.Append("\"/>");
			
				sbXML.Append("<TAG CODE=\"", CONSTANTS.CT_TAG_TASK);
				sbXML.Append("\" TERM=\"", rdr.GetString("ITETAS"));
				sbXML.Append("\"/>");
			
				sbXML.Append("<TAG CODE=\"", CONSTANTS.CT_TAG_TASKS);
				sbXML.Append("\" TERM=\"", rdr.GetString("ITETASS"));
				sbXML.Append("\"/>");
			
				sbXML.Append("<TAG CODE=\"", CONSTANTS.CT_TAG_PROJECT);
				sbXML.Append("\" TERM=\"", rdr.GetString("ITEPRO"));
				sbXML.Append("\"/>");
			
				sbXML.Append("<TAG CODE=\"", CONSTANTS.CT_TAG_PROJECTS);
				sbXML.Append("\" TERM=\"", rdr.GetString("ITEPROS"));
				sbXML.Append("\"/>");

				sbXML.Append("<TAG CODE=\"", CONSTANTS.CT_TAG_CLIENT);
				sbXML.Append("\" TERM=\"", rdr.GetString("ITECLI"));
				sbXML.Append("\"/>");
			
				sbXML.Append("<TAG CODE=\"", CONSTANTS.CT_TAG_CLIENTS);
				sbXML.Append("\" TERM=\"", rdr.GetString("ITECLIS"));
				sbXML.Append("\"/>");
			
				sbXML.Append("<TAG CODE=\"", CONSTANTS.CT_TAG_RECEIVABLE);
				sbXML.Append("\" TERM=\"", rdr.GetString("ITEREC"));
				sbXML.Append("\"/>");
			
				sbXML.Append("<TAG CODE=\"", CONSTANTS.CT_TAG_RECEIVABLES);
				sbXML.Append("\" TERM=\"", rdr.GetString("ITERECS"));
				sbXML.Append("\"/>");
			
				sbXML.Append("<TAG CODE=\"", CONSTANTS.CT_TAG_EXPENSE);
				sbXML.Append("\" TERM=\"", rdr.GetString("ITEEXP"));
				sbXML.Append("\"/>");
			
				sbXML.Append("<TAG CODE=\"", CONSTANTS.CT_TAG_EXPENSES);
				sbXML.Append("\" TERM=\"", rdr.GetString("ITEEXPS"));
				sbXML.Append("\"/>");

				sbXML.Append("<TAG CODE=\"", CONSTANTS.CT_TAG_REGION);
				sbXML.Append("\" TERM=\"", rdr.GetString("ITEREG"));
				sbXML.Append("\"/>");
			
				sbXML.Append("<TAG CODE=\"", CONSTANTS.CT_TAG_REGIONS);
				sbXML.Append("\" TERM=\"", rdr.GetString("ITEREGS"));
				sbXML.Append("\"/>");
			
				sbXML.Append("<TAG CODE=\"", CONSTANTS.CT_TAG_RATE);
				sbXML.Append("\" TERM=\"", rdr.GetString("ITERAT"));
				sbXML.Append("\"/>");
			
				sbXML.Append("<TAG CODE=\"", CONSTANTS.CT_TAG_RATES);
				sbXML.Append("\" TERM=\"", rdr.GetString("ITERATS"));
				sbXML.Append("\"/>");

				sbXML.Append("<TAG CODE=\"", CONSTANTS.CT_TAG_VAT);
				sbXML.Append("\" TERM=\"", rdr.GetString("ITEVAT"));
				sbXML.Append("\"/>");

				sbXML.Append("<TAG CODE=\"", CONSTANTS.CT_TAG_VATCOL1);
				sbXML.Append("\" TERM=\"", rdr.GetString("ITEVATCOL1"));
				sbXML.Append("\"/>");

				sbXML.Append("<TAG CODE=\"", CONSTANTS.CT_TAG_VATCOL2);
				sbXML.Append("\" TERM=\"", rdr.GetString("ITEVATCOL2"));
				sbXML.Append("\"/>");
			}
			rdr.Close();

			// The closing tag is appended after the reader is closed, so the element is complete
			// whether or not a row was found.
			sbXML.Append("</", CONSTANTS.XMLTAG_CUSTOMTERMINOLOGY);
			sbXML.Append(">");

			return sbXML.ToString();
		}
	}
}
