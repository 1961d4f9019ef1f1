using System;
using System.Collections.Specialized;
using System.Xml;

using Privotia.Shared;

namespace Privotia.TrackITAPI
{
	/// <summary>
	/// Custom field values of unapproved entries (TEMPTRANS, TEMPACTEXP). The same as CCustomField
	/// over TEMPCUSTOM/TEMPCUSTOMVALUE, keyed by Guid instead of a numeric ID.
	/// </summary>
	public class CTempCustomField : CTrackITAPIBO
	{
		public CTempCustomField()
		{
		}

		#region Save
		/// <summary>
		/// Saves every field in sXml against the entry guidLinkID, then removes that entry's other
		/// visible fields of sLinkType. A field with ID RECORD_NEW_GUID gets a new row.
		/// </summary>
		public static CDBResultList Save(string sXml, Guid guidLinkID, string sLinkType, CStateInfo siState)
		{
			CDBResultList dblResults = new CDBResultList();
			dblResults.ElementName = CONSTANTS.XMLTAG_CUSTOMFIELDS;
			CDBResult dbrItem;

			CNorleraConnection conTI = siState.Connection;
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			StringCollection scSavedIDs = new StringCollection();

			CNorleraXmlTextReader xRead = new CNorleraXmlTextReader(sXml);
			// Skip the root element; every later element is one field
			xRead.Read();
			while (xRead.Read())
			{
				if (xRead.NodeType == XmlNodeType.Element)
				{
					Guid guidCustomField = xRead.GetAttGuid("ID");
					TRACKIT_ID idCustomTemplate = xRead.GetAttID("CUSTOMTEMPLATE");

					sbSql.Clear();
					sbSql.Append("SELECT TYPE FROM CUSTOMTEMPLATE WHERE ID=", idCustomTemplate);
					string sType = conTI.ExecuteScalarString(sbSql);

					// Step into the field so ReadOuterXml returns its values
					xRead.Read();
					StringCollection scValues = ParseValuesSchema(xRead.ReadOuterXml());

					// A date value must convert
					if (sType == CONSTANTS.CF_TYPE_DATE && scValues.Count > 0)
					{
						CTimeConvert.CustomFieldDateStringToDate(scValues[0]);
					}

					if (guidCustomField == CONSTANTS.RECORD_NEW_GUID)
					{
						guidCustomField = Insert(guidLinkID, idCustomTemplate, scValues, siState);
						dbrItem = new CDBResult(guidCustomField);
						dblResults.AddInsertResult(dbrItem);
					}
					else
					{
						sbSql.Clear();
						sbSql.Append("SELECT COUNT(*) FROM TEMPCUSTOM WHERE ID='", guidCustomField);
						sbSql.Append("' AND LINKID='", guidLinkID);
						sbSql.Append("'");
						if (conTI.ExecuteScalarInt(sbSql) == 0)
							continue;
						Update(guidCustomField, scValues, siState);
						dbrItem = new CDBResult(guidCustomField);
						dblResults.AddUpdateResult(dbrItem);
					}
					scSavedIDs.Add(guidCustomField.ToString());
				}
			}
			xRead.Close();

			//
			// Fields of this entry left out of the submission are removed (hidden ones stay)
			//
			if (guidLinkID != CONSTANTS.RECORD_NEW_GUID)
			{
				CStringBuilderSQL sbFilter = new CStringBuilderSQL();
				sbFilter.Append("SELECT TEMPCUSTOM.ID FROM TEMPCUSTOM, CUSTOMTEMPLATE WHERE TEMPCUSTOM.CUSTOMTEMPLATE=CUSTOMTEMPLATE.ID AND CUSTOMTEMPLATE.HIDE='F' AND CUSTOMTEMPLATE.LINKTYPE='", sLinkType);
				sbFilter.Append("' AND TEMPCUSTOM.LINKID='", guidLinkID);
				sbFilter.Append("'");
				for (int i = 0; i < scSavedIDs.Count; i++)
				{
					sbFilter.Append(" AND TEMPCUSTOM.ID<>'", scSavedIDs[i]);
					sbFilter.Append("'");
				}

				sbSql.Clear();
				sbSql.Append("DELETE FROM TEMPCUSTOMVALUE WHERE TEMPCUSTOM IN (");
				sbSql.Append(sbFilter.ToString());
				sbSql.Append(");DELETE FROM TEMPCUSTOM WHERE ID IN (");
				sbSql.Append(sbFilter.ToString());
				sbSql.Append(");");
				conTI.ExecuteNonQuery(sbSql);
			}

			return dblResults;
		}

		public static Guid Insert(Guid guidLinkID, TRACKIT_ID idCustomTemplate, StringCollection scValues, CStateInfo siState)
		{
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			Guid guidCustomField = BuildSqlForTempCustomInsert(guidLinkID, idCustomTemplate, scValues, sbSql);
			siState.Connection.ExecuteNonQuery(sbSql);
			return guidCustomField;
		}

		/// <summary>
		/// Only appends to sbSql, so a caller can batch the insert with other statements. Each value
		/// becomes its own TEMPCUSTOMVALUE row.
		/// </summary>
		public static Guid BuildSqlForTempCustomInsert(Guid guidLinkID, TRACKIT_ID idCustomTemplate, StringCollection scValues, CStringBuilderSQL sbSql)
		{
			Guid guidCustomField = Guid.NewGuid();

			sbSql.Append("INSERT INTO TEMPCUSTOM VALUES ('", guidCustomField);
			sbSql.Append("','", guidLinkID);
			sbSql.Append("',", idCustomTemplate);
			sbSql.Append(");");

			for (int i = 0; i < scValues.Count; i++)
			{
				BuildSqlForTempCustomValueInsert(guidCustomField, scValues[i], sbSql);
			}
			return guidCustomField;
		}

		public static bool Update(Guid guidCustomField, StringCollection scValues, CStateInfo siState)
		{
			CStringBuilderSQL sbSql = new CStringBuilderSQL();

			// Values are replaced as a whole
			sbSql.Append("DELETE FROM TEMPCUSTOMVALUE WHERE TEMPCUSTOM='", guidCustomField);
			sbSql.Append("';");
			for (int i = 0; i < scValues.Count; i++)
			{
				BuildSqlForTempCustomValueInsert(guidCustomField, scValues[i], sbSql);
			}

			siState.Connection.ExecuteNonQuery(sbSql);
			return true;
		}

		protected static void BuildSqlForTempCustomValueInsert(Guid guidCustomField, string sValue, CStringBuilderSQL sbSql)
		{
			sbSql.Append("INSERT INTO TEMPCUSTOMVALUE VALUES ('", guidCustomField);
			sbSql.Append("','", sValue);
			sbSql.Append("');");
		}
		#endregion

		#region Delete
		/// <summary>
		/// Appends the deletes of all custom fields of the entry guidLinkID, values first.
		/// </summary>
		internal static void BuildSqlForTempCustomDelete(Guid guidLinkID, CStringBuilderSQL sbDelete)
		{
			sbDelete.Append("DELETE FROM TEMPCUSTOMVALUE WHERE TEMPCUSTOM IN (SELECT ID FROM TEMPCUSTOM WHERE LINKID='", guidLinkID);
			sbDelete.Append("');DELETE FROM TEMPCUSTOM WHERE LINKID='", guidLinkID);
			sbDelete.Append("';");
		}
		#endregion
	}
}
