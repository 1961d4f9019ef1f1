/*
 * Base class of static helpers shared by business objects. It parses small request XML shapes
 * (lists of IDs, GUIDs or values, and single-value get-info requests), builds ID lists from
 * queries, runs count queries for existence and name uniqueness, formats validation messages, and
 * maps table names to link types. The XML parsers step the reader a fixed number of nodes rather
 * than matching element names, so they depend on the exact node layout of the request.
 */
using System;
using System.Data;
using System.Collections.Specialized;
using System.Xml;
using System.Xml.Schema;
using System.Resources;

using Privotia.Shared;
namespace Privotia.TrackITAPI
{
	public class CTrackITAPIBO
	{
		public CTrackITAPIBO()
		{
		}

		/// <summary>
		/// For "&lt;R&gt;&lt;I&gt;5&lt;/I&gt;&lt;I&gt;7&lt;/I&gt;&lt;/R&gt;" the reads land on R,
		/// I, "5", /I, I, "7", /I, then /R; the next Read fails, the loop breaks, and the list
		/// holds 5 and 7. Extra nodes between items shift this count.
		/// </summary>
		public static CTRACKIT_IDList ParseIDSchema(string sXML)
		{
			CNorleraXmlTextReader xmlr = new CNorleraXmlTextReader(sXML);
			CTRACKIT_IDList idl = new CTRACKIT_IDList();

			// Schema
			xmlr.Read();
			do
			{
				// Start Item
				xmlr.Read();
				// Move to next node (Whitespace)
				if (!xmlr.Read())
					break;
				// Item Text (Read TRACKIT_ID as Text)
				idl.Add(TRACKIT_ID.Parse(xmlr.Value));
				// End Item
				xmlr.Read();
			}
			while(true);
			xmlr.Close();

			return idl;
		}

		/// <summary>
		/// Same node stepping as ParseIDSchema, but each text value is kept as a string without
		/// conversion.
		/// </summary>
		public static StringCollection ParseGuidSchema(string sGuidXml)
		{
			CNorleraXmlTextReader xmlr = new CNorleraXmlTextReader(sGuidXml);
			StringCollection sc = new StringCollection();

			// Schema
			xmlr.Read();
			do
			{
				// Start Item
				xmlr.Read();
				// Move to next node (Whitespace)
				if (!xmlr.Read())
					break;
				// Item Text
				sc.Add(xmlr.Value);
				// End Item
				xmlr.Read();
			}
			while(true);
			xmlr.Close();

			return sc;
		}

		/// <summary>
		/// Expects the ID as text directly under the root element; for "&lt;X&gt;12&lt;/X&gt;" the
		/// second Read lands on the text node and the result is 12.
		/// </summary>
		public static TRACKIT_ID ParseGetInfoSchema(string sXml)
		{
			return TRACKIT_ID.Parse(ParseGetInfoSchemaForString(sXml));
		}

		public static Guid ParseGetInfoSchemaForGuid(string sXml)
		{
			return XmlConvert.ToGuid(ParseGetInfoSchemaForString(sXml));
		}

		/// <summary>
		/// Reads only the root and the node after it, and ignores the rest of the document.
		/// </summary>
		protected static string ParseGetInfoSchemaForString(string sXml)
		{
			CNorleraXmlTextReader xmlr = new CNorleraXmlTextReader(sXml);
			string s;

			xmlr.Read();
			xmlr.Read();
			s = xmlr.Value;
			xmlr.Close();

			return s;
		}

		/// <summary>
		/// The loop's Read moves to an item's start tag, the inner Read to its text, and the last
		/// Read to its end tag; a failed inner Read ends parsing.
		/// </summary>
		public static StringCollection ParseValuesSchema(string sXml)
		{
			StringCollection scReturn = new StringCollection();
			CNorleraXmlTextReader xmlr = new CNorleraXmlTextReader(sXml);

			xmlr.Read();
			while(xmlr.Read())
			{
				if (!xmlr.Read())
					break;
				scReturn.Add(xmlr.Value);
				xmlr.Read();
			}
			xmlr.Close();

			return scReturn;	
		}

		/// <summary>
		/// Expects the query to return a column named ID; the reader is closed after the loop
		/// completes.
		/// </summary>
		public static CTRACKIT_IDList BuildIDListFromSql(CStringBuilderSQL sbSql, CStateInfo siState)
		{
			CTRACKIT_IDList idl = new CTRACKIT_IDList();

			CNorleraDataReader conSel = siState.Connection.ExecuteReader(sbSql);
			while(conSel.Read())
			{
				idl.Add(conSel.GetID("ID"));
			}
			conSel.Close();

			return idl;
		}	

		internal static string GetValidateNameError(string sString)
		{
			return string.Format(CTIResource.GetString("IDS_VALIDATE_NAME"), sString);
		}

		internal static string GetValidateUniqueNameError(string sString)
		{
			return string.Format(CTIResource.GetString("IDS_VALIDATE_UNIQUE_NAME"), sString);
		}

		/// <summary>
		/// Counts rows with the same name, excluding the given ID, so a record that keeps its own
		/// name still counts as unique; it returns true only for a count of 0.
		/// </summary>
		public static bool IsNameUnique(TRACKIT_ID idExclude, string sName, string sTable, string sColumn, CNorleraConnection conTI)
		{
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
		
			sbSql.Append("SELECT COUNT(", sColumn);
			sbSql.Append(") FROM ", sTable);
			sbSql.Append(" WHERE ID<>", (long)idExclude);
			sbSql.Append(" AND ", sColumn);
			sbSql.Append("='", sName);
			sbSql.Append("'");

			return conTI.ExecuteScalarInt(sbSql) == 0;
		}

		/// <summary>
		/// The table name is bracketed so that keyword names such as GROUP work; the result is true
		/// when at least one row has the ID.
		/// </summary>
		public static bool ObjectExists(string sTable, TRACKIT_ID idCheck, CStateInfo siState)
		{
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
		
			sbSql.Append("SELECT COUNT(ID) FROM [", sTable);
			sbSql.Append("] WHERE ID=", (long)idCheck);

			return (siState.Connection.ExecuteScalarInt(sbSql) > 0);
		}

		/// <summary>
		/// Matches the ID column against the quoted GUID; sColumnToCount changes only what COUNT
		/// counts.
		/// </summary>
		public static bool ObjectExists(string sTable, string sColumnToCount, Guid guidCheck, CStateInfo siState)
		{
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
		
			sbSql.Append("SELECT COUNT(", sColumnToCount);
			sbSql.Append(") FROM [", sTable);
			sbSql.Append("] WHERE ID='", guidCheck);
			sbSql.Append("'");

			return (siState.Connection.ExecuteScalarInt(sbSql) > 0);
		}

		/// <summary>
		/// Any table not listed maps to an empty string.
		/// </summary>
		public static string GetLinkTypeFromTable(string sTableName)
		{
			switch(sTableName)
			{
				case "TRANS":
					return CONSTANTS.LINKTYPE_TRANS;
				case "ACTEXP":
					return CONSTANTS.LINKTYPE_ACTEXP;
				case "GROUP":
					return CONSTANTS.LINKTYPE_GROUP;
				case "PROJECT":
					return CONSTANTS.LINKTYPE_PROJECT;
				case "EMPLOYEE":
					return CONSTANTS.LINKTYPE_EMPLOYEE;
				case "ESTEXP":
					return CONSTANTS.LINKTYPE_ESTEXP;
				case "CLIENT":
					return CONSTANTS.LINKTYPE_CLIENT;
				case "TASK":
					return CONSTANTS.LINKTYPE_TASK;
				case "RATE":
					return CONSTANTS.LINKTYPE_RATE;
				case "OVERTIME":
					return CONSTANTS.LINKTYPE_OVERTIME;
				case "REGION":
					return CONSTANTS.LINKTYPE_REGION;
				case "INVOICE":
					return CONSTANTS.LINKTYPE_INVOICE;
			}
			return "";
		}

        #region Get TrackIT 7.0 remote compatibility functions

		/// <summary>
		/// For "ACTEXP" the result is "/ACTEXP/INSERTED".
		/// </summary>
		public static string BuildInsertXPath(string sObjectTag)
		{
			CStringBuilderEx sbReturn = new CStringBuilderEx();
			sbReturn.Append("/");
			sbReturn.Append(sObjectTag);
			sbReturn.Append("/INSERTED");
			return sbReturn.ToString();
		}

		/// <summary>
		/// Must be paired with BuildDBResultEndtTag, which closes the two tags in reverse order so
		/// that INSERTED nests inside the object tag.
		/// </summary>
		public static void BuildDBResultStartTag(string sObjectTag, CStringBuilderXML sbXml)
		{
			sbXml.AppendStartTag(sObjectTag);
			sbXml.AppendStartTag("INSERTED");
		}

		public static void BuildDBResultEndtTag(string sObjectTag, CStringBuilderXML sbXml)
		{
			sbXml.AppendEndTag("INSERTED");
			sbXml.AppendEndTag(sObjectTag);
		}

        #endregion
	}
}
