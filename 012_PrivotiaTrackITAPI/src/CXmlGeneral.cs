/*
 * Reads and writes the custom fields, notes, phone numbers and addresses attached to a record,
 * which is identified by a link ID together with a link type string. Parsing walks an XML reader
 * sitting on the first of these sections, hands each section's outer XML to the matching Save
 * method and collects each returned result in the CDBResult. Building goes the other way: each
 * section runs a SQL query on siState.Connection and appends one XML element per row to a shared
 * CStringBuilderXML. Custom fields merge stored values, template defaults and templates with no
 * defaults into one UNION query. Temporary custom fields use the same shape, keyed by a Guid and
 * read from the TEMPCUSTOM tables.
 */
using System;

using Privotia;
using Privotia.Shared;

namespace Privotia.TrackITAPI
{
    /// <summary>
    /// Holds only static helpers and no state, so the public constructor is never needed to use it.
    /// </summary>
    public class CXmlGeneral
    {
        #region Methods: Constructor
            public CXmlGeneral()
            {
            }
        #endregion
        #region Methods: General
            /// <summary>
            /// The reader must already sit on an element. Sections are matched only in the fixed
            /// order custom fields, notes, phones, addresses. Any section may be missing, but one
            /// that appears earlier than its place in that order is not saved. Each Save result is
            /// added to dbrResult.DBResults, in the order the sections were handled.
            /// </summary>
            public static void ParseAdditionalInfo(CNorleraXmlTextReader xtrXML, TRACKIT_ID idNew, string sLinkType, CDBResult dbrResult, CStateInfo siState)
            {
                string sTagName = xtrXML.Name;
                if (sTagName == CONSTANTS.XMLTAG_CUSTOMFIELDS)
                {
                    dbrResult.DBResults.Add(CCustomField.Save(xtrXML.ReadOuterXml(), idNew, sLinkType, siState));
                    // The tag name is read again after ReadOuterXml, so the next check tests
                    // whichever element the reader moved on to, not the section just saved.
                    sTagName = xtrXML.Name;
                }

                if (sTagName == CONSTANTS.XMLTAG_NOTES)
                {
                    dbrResult.DBResults.Add(CNote.Save(xtrXML.ReadOuterXml(), idNew, sLinkType, siState));
                    sTagName = xtrXML.Name;
                }

                if (sTagName == CONSTANTS.XMLTAG_PHONES)
                {
                    dbrResult.DBResults.Add(CPhone.Save(xtrXML.ReadOuterXml(), idNew, sLinkType, siState));
                    sTagName = xtrXML.Name;
                }

                if (sTagName == CONSTANTS.XMLTAG_ADDRESSES)
                {
                    // Addresses is the last section checked, so the tag name is not read again
                    // here.
                    dbrResult.DBResults.Add(CAddress.Save(xtrXML.ReadOuterXml(), idNew, sLinkType, siState));
                }
            }

            /// <summary>
            /// Only a custom fields section is handled here, and it is saved to the temporary
            /// tables under a Guid link. Any other tag under the reader is left unread.
            /// </summary>
            public static void ParseTempAdditionalInfo(CNorleraXmlTextReader xtrXml, Guid guidLinkID, string sLinkType, CDBResult dbResult, CStateInfo siState)
            {
                if (xtrXml.Name == CONSTANTS.XMLTAG_CUSTOMFIELDS)
                {
                    dbResult.DBResults.Add(CTempCustomField.Save(xtrXml.ReadOuterXml(), guidLinkID, sLinkType, siState));
                }
                
            }

            /// <summary>
            /// Appends the four sections in the same order that ParseAdditionalInfo matches them,
            /// all written into the one sbXml.
            /// </summary>
            public static void BuildXMLForCommonData(TRACKIT_ID idLinkID, string sLinkType, TRACKIT_ID idCFFilter, CStringBuilderXML sbXml, CStateInfo siState )
            {
                BuildXMLForCustomFields(idLinkID, sLinkType, idCFFilter, sbXml, siState);
                BuildXMLForNotes(idLinkID, sLinkType, sbXml, siState);
                BuildXMLForPhoneNumbers(idLinkID, sLinkType, sbXml, siState);
                BuildXMLForAddresses(idLinkID, sLinkType, sbXml, siState);
            }
        #endregion
        #region Methods: Custom fields
            /// <summary>
            /// Joins up to six SELECTs with UNION. The first three use filter 0, and three more are
            /// added when idCFFilter is non-zero. For example, suppose template 5 has stored
            /// values, template 7 has only a default and template 9 has neither. Template 5 then
            /// yields rows with its CUSTOM IDs and stored values, template 7 yields rows with ID -1
            /// and its default values, and template 9 yields one row with ID -1 and an empty value.
            /// </summary>
            public static void BuildXMLForCustomFields(TRACKIT_ID idLinkID, string sLinkType, TRACKIT_ID idCFFilter, CStringBuilderXML sbXml, CStateInfo siState)
            {
                string sLinkID = idLinkID.ToString();
                CStringBuilderSQL sbSql = new CStringBuilderSQL();

                BuildSqlForCustomFieldValues(sLinkType, idLinkID, (TRACKIT_ID)0, sbSql);
                sbSql.Append(" UNION ");
                BuildSqlForCustomFieldDefaults(sLinkType, idLinkID, (TRACKIT_ID)0, sbSql);
                sbSql.Append(" UNION ");
                BuildSqlForCustomFieldsWithNoDefaults(sLinkType, idLinkID, (TRACKIT_ID)0, sbSql);

                // A non-zero filter adds the templates assigned to that filter ID on top of the
                // unfiltered set, so both groups appear in the result.
                if (idCFFilter != (TRACKIT_ID)0)
                {
                    sbSql.Append(" UNION ");
                    BuildSqlForCustomFieldValues(sLinkType, idLinkID, idCFFilter, sbSql);
                    sbSql.Append(" UNION ");
                    BuildSqlForCustomFieldDefaults(sLinkType, idLinkID, idCFFilter, sbSql);
                    sbSql.Append(" UNION ");
                    BuildSqlForCustomFieldsWithNoDefaults(sLinkType, idLinkID, idCFFilter, sbSql);
                }

                // Sorting by template keeps all rows of one template together, which the XML
                // builder below needs in order to group them into one field element.
                sbSql.Append(" ORDER BY CUSTOM.CUSTOMTEMPLATE");

                CNorleraDataReader drCustomField = siState.Connection.ExecuteReader((string)sbSql);
                BuildXmlForCustomFieldsFromDataReader(drCustomField, false, sbXml);
                drCustomField.Close();
            }

            /// <summary>
            /// Returns one row per stored value, so a field with several values yields several rows
            /// with the same CUSTOM.ID. With a non-zero filter, only templates assigned to that
            /// filter through CUSTOMTEMPLATEASSIGN are kept. With filter 0 and link type ACTEXP or
            /// TRANS, any template that has an assignment is left out. Other link types get no
            /// assignment condition.
            /// </summary>
            protected static void BuildSqlForCustomFieldValues(string sLinkType, TRACKIT_ID idLinkID, TRACKIT_ID idCFFilter, CStringBuilderSQL sbSql)
            {
                string sLinkTypeSql = EscapeSqlText(sLinkType);
                sbSql.Append("SELECT CUSTOM.ID,CUSTOM.CUSTOMTEMPLATE,CUSTOMVALUE.[VALUE] FROM CUSTOM,CUSTOMVALUE,CUSTOMTEMPLATE");
                if (idCFFilter != (TRACKIT_ID)0)
                    sbSql.Append(",CUSTOMTEMPLATEASSIGN");
                sbSql.Append(" WHERE CUSTOM.ID=CUSTOMVALUE.CUSTOM AND CUSTOM.CUSTOMTEMPLATE=CUSTOMTEMPLATE.ID AND CUSTOMTEMPLATE.LINKTYPE='", sLinkTypeSql);
                // The ID is cast to long so it is written as a bare number, not as a quoted
                // string.
                sbSql.Append("' AND CUSTOM.LINKID=", (long)idLinkID);
                if (idCFFilter != (TRACKIT_ID)0)
                    sbSql.Append(" AND CUSTOMTEMPLATE.ID=CUSTOMTEMPLATEASSIGN.CUSTOMTEMPLATE AND CUSTOMTEMPLATEASSIGN.LINKID=", (long)idCFFilter);
                else if (sLinkType == CONSTANTS.LINKTYPE_ACTEXP || sLinkType == CONSTANTS.LINKTYPE_TRANS)
                    sbSql.Append(" AND CUSTOMTEMPLATE.ID NOT IN (SELECT CUSTOMTEMPLATE FROM CUSTOMTEMPLATEASSIGN GROUP BY CUSTOMTEMPLATE)");
                sbSql.Append(" ");
            }

            /// <summary>
            /// Selects the default values of templates for this link type that have no CUSTOM row
            /// for this link ID. The ID column is the constant -1, which marks that no stored
            /// record exists. A template with two default values yields two rows.
            /// </summary>
            protected static void BuildSqlForCustomFieldDefaults(string sLinkType, TRACKIT_ID idLinkID, TRACKIT_ID idCFFilter, CStringBuilderSQL sbSql)
            {
                string sLinkTypeSql = EscapeSqlText(sLinkType);
                sbSql.Append("SELECT ", (long)-1);
                sbSql.Append(" AS ID, CUSTOMTEMPLATE.ID AS CUSTOMTEMPLATE, CUSTOMTEMPLATEVALUE.VALUE FROM CUSTOMTEMPLATE, CUSTOMTEMPLATEVALUE");
                if (idCFFilter != (TRACKIT_ID)0)
                    sbSql.Append(",CUSTOMTEMPLATEASSIGN");
                sbSql.Append(" WHERE CUSTOMTEMPLATE.ID=CUSTOMTEMPLATEVALUE.CUSTOMTEMPLATE AND CUSTOMTEMPLATEVALUE.[DEFAULT]='T' AND CUSTOMTEMPLATE.LINKTYPE='", sLinkTypeSql);
                // This subquery drops templates that already have a stored record for this link,
                // so their defaults are not listed next to their real values.
                sbSql.Append("' AND CUSTOMTEMPLATE.ID NOT IN (SELECT CUSTOM.CUSTOMTEMPLATE FROM CUSTOM,CUSTOMTEMPLATE WHERE CUSTOM.CUSTOMTEMPLATE=CUSTOMTEMPLATE.ID AND CUSTOM.LINKID=", (long)idLinkID);
                sbSql.Append(" AND CUSTOMTEMPLATE.LINKTYPE='", sLinkTypeSql);
                sbSql.Append("') ");
                // The clause starts with AND and no leading space; it relies on the preceding
                // fragment ending in a space.
                if (idCFFilter != (TRACKIT_ID)0)
                    sbSql.Append("AND CUSTOMTEMPLATE.ID=CUSTOMTEMPLATEASSIGN.CUSTOMTEMPLATE AND CUSTOMTEMPLATEASSIGN.LINKID=", (long)idCFFilter);
                else if (sLinkType == CONSTANTS.LINKTYPE_ACTEXP || sLinkType == CONSTANTS.LINKTYPE_TRANS)
                    sbSql.Append(" AND CUSTOMTEMPLATE.ID NOT IN (SELECT CUSTOMTEMPLATE FROM CUSTOMTEMPLATEASSIGN GROUP BY CUSTOMTEMPLATE)");
                sbSql.Append(" ");
            }

            /// <summary>
            /// Covers templates of the link type that have no default value and no stored record
            /// for this link, giving one row each with an empty VALUE. Together with the two
            /// queries above, this lists every template of the link type at least once.
            /// </summary>
            protected static void BuildSqlForCustomFieldsWithNoDefaults(string sLinkType, TRACKIT_ID idLinkID, TRACKIT_ID idCFFilter, CStringBuilderSQL sbSql)
            {
                string sLinkTypeSql = EscapeSqlText(sLinkType);
                sbSql.Append("SELECT ", (long)-1);
                sbSql.Append(" AS ID, CUSTOMTEMPLATE.ID AS CUSTOMTEMPLATE, '' AS [VALUE] FROM CUSTOMTEMPLATE");
                if (idCFFilter != (TRACKIT_ID)0)
                    sbSql.Append(",CUSTOMTEMPLATEASSIGN");
                sbSql.Append(" WHERE CUSTOMTEMPLATE.LINKTYPE='", sLinkTypeSql);
                sbSql.Append("' AND (SELECT COUNT(CUSTOMTEMPLATEVALUE.CUSTOMTEMPLATE) FROM CUSTOMTEMPLATEVALUE WHERE CUSTOMTEMPLATEVALUE.CUSTOMTEMPLATE=CUSTOMTEMPLATE.ID AND CUSTOMTEMPLATEVALUE.[DEFAULT]='T')=0");
                sbSql.Append(" AND CUSTOMTEMPLATE.ID NOT IN (SELECT CUSTOM.CUSTOMTEMPLATE FROM CUSTOM,CUSTOMTEMPLATE WHERE CUSTOM.CUSTOMTEMPLATE=CUSTOMTEMPLATE.ID AND CUSTOM.LINKID=", (long)idLinkID);
                sbSql.Append(" AND CUSTOMTEMPLATE.LINKTYPE='", sLinkTypeSql);
                sbSql.Append("') ");
                if (idCFFilter != (TRACKIT_ID)0)
                    sbSql.Append("AND CUSTOMTEMPLATE.ID=CUSTOMTEMPLATEASSIGN.CUSTOMTEMPLATE AND CUSTOMTEMPLATEASSIGN.LINKID=", (long)idCFFilter);
                else if (sLinkType == CONSTANTS.LINKTYPE_ACTEXP || sLinkType == CONSTANTS.LINKTYPE_TRANS)
                    sbSql.Append(" AND CUSTOMTEMPLATE.ID NOT IN (SELECT CUSTOMTEMPLATE FROM CUSTOMTEMPLATEASSIGN GROUP BY CUSTOMTEMPLATE)");
                sbSql.Append(" ");
            }

            /// <summary>
            /// Opens a CUSTOMFIELD element, with a VALUES element inside it, each time the
            /// CUSTOMTEMPLATE column changes, and closes the previous one first. Rows must arrive
            /// sorted by template; otherwise one template would be split into repeated elements.
            /// The field's ID attribute comes from the first row of each group. In temp mode that
            /// ID is read as a Guid, in stored mode as a numeric ID.
            /// </summary>
            protected static void BuildXmlForCustomFieldsFromDataReader(CNorleraDataReader drCustomField, bool bTempCustomFields, CStringBuilderXML sbXml)
            {
                int iCount = 0;
                // A start value of zero stands for "no field open yet", so template IDs are taken
                // to be non-zero.
                TRACKIT_ID idCurrent = (TRACKIT_ID)0;

                sbXml.Append("<", CONSTANTS.XMLTAG_CUSTOMFIELDS);
                sbXml.Append(">");
                while (drCustomField.Read() == true)
                {
                    iCount++;
                    TRACKIT_ID idCFTemplate = drCustomField.GetID("CUSTOMTEMPLATE");
                    if (idCFTemplate != idCurrent)
                    {
                        if (idCurrent != (TRACKIT_ID)0)
                        {
                            sbXml.AppendEndTag(CONSTANTS.XMLTAG_VALUES);
                            sbXml.AppendEndTag(CONSTANTS.XMLTAG_CUSTOMFIELD);
                        }
                        if (bTempCustomFields == true)
                            sbXml.Append("<CUSTOMFIELD ID=\"", drCustomField.GetGuid("ID"));
                        else
                            sbXml.Append("<CUSTOMFIELD ID=\"", (long)drCustomField.GetID("ID"));
                        sbXml.Append("\" CUSTOMTEMPLATE=\"", (long)idCFTemplate);
                        sbXml.Append("\">");
                        sbXml.AppendStartTag(CONSTANTS.XMLTAG_VALUES);
                        idCurrent = idCFTemplate;
                    }
                    // Each row contributes one VALUE element to the field that is currently open.
                    BuildXmlForCustomFieldValue(sbXml, drCustomField.GetString("VALUE"));
                }
                // The last field is closed only if any row was read. An empty result gives an
                // empty CUSTOMFIELDS element.
                if (iCount > 0)
                {
                    sbXml.AppendEndTag(CONSTANTS.XMLTAG_VALUES);
                    sbXml.AppendEndTag(CONSTANTS.XMLTAG_CUSTOMFIELD);
                }
                sbXml.AppendEndTag(CONSTANTS.XMLTAG_CUSTOMFIELDS);
            }

            /// <summary>
            /// Unlike the stored version, this one always appends the three filtered SELECTs. When
            /// idCFFilter is 0 they repeat the unfiltered ones, and UNION removes the duplicate
            /// rows.
            /// </summary>
            public static void BuildXMLForTempCustomFields(Guid guidItem, string sLinkType, TRACKIT_ID idCFFilter, CStringBuilderXML sbXml, CStateInfo siState)
            {
                CStringBuilderSQL sbSql = new CStringBuilderSQL();
                BuildSqlForTempCustomFieldValues(guidItem, (TRACKIT_ID)0, sbSql);
                sbSql.Append(" UNION ");
                BuildSqlForTempCustomFieldDefaults(sLinkType, guidItem, (TRACKIT_ID)0, sbSql);
                sbSql.Append(" UNION ");
                BuildSqlForTempCustomFieldsWithNoDefaults(sLinkType, guidItem, (TRACKIT_ID)0, sbSql);
                sbSql.Append(" UNION ");
                BuildSqlForTempCustomFieldValues(guidItem, idCFFilter, sbSql);
                sbSql.Append(" UNION ");
                BuildSqlForTempCustomFieldDefaults(sLinkType, guidItem, idCFFilter, sbSql);
                sbSql.Append(" UNION ");
                BuildSqlForTempCustomFieldsWithNoDefaults(sLinkType, guidItem, idCFFilter, sbSql);

                sbSql.Append(" ORDER BY TEMPCUSTOM.CUSTOMTEMPLATE");

                CNorleraDataReader drCustomField = siState.Connection.ExecuteReader((string)sbSql);
                BuildXmlForCustomFieldsFromDataReader(drCustomField, true, sbXml);
                drCustomField.Close();
            }

            /// <summary>
            /// Selects stored temporary values for the Guid, which is quoted as a string literal.
            /// There is no link type condition here. With filter 0, templates that have any
            /// assignment are always excluded, whatever the link type.
            /// </summary>
            protected static void BuildSqlForTempCustomFieldValues(Guid guidLinkID, TRACKIT_ID idCFFilter, CStringBuilderSQL sbSql)
            {
                sbSql.Append("SELECT TEMPCUSTOM.ID, TEMPCUSTOM.CUSTOMTEMPLATE, TEMPCUSTOMVALUE.[VALUE] FROM TEMPCUSTOM,TEMPCUSTOMVALUE,CUSTOMTEMPLATE");
                if (idCFFilter != (TRACKIT_ID)0)
                    sbSql.Append(",CUSTOMTEMPLATEASSIGN");
                sbSql.Append(" WHERE TEMPCUSTOM.ID=TEMPCUSTOMVALUE.TEMPCUSTOM AND TEMPCUSTOM.CUSTOMTEMPLATE=CUSTOMTEMPLATE.ID");
                sbSql.Append(" AND TEMPCUSTOM.LINKID='", guidLinkID);
                sbSql.Append("'");
                if (idCFFilter != (TRACKIT_ID)0)
                    sbSql.Append(" AND CUSTOMTEMPLATE.ID=CUSTOMTEMPLATEASSIGN.CUSTOMTEMPLATE AND CUSTOMTEMPLATEASSIGN.LINKID=", (long)idCFFilter);
                else
                    sbSql.Append(" AND CUSTOMTEMPLATE.ID NOT IN (SELECT CUSTOMTEMPLATE FROM CUSTOMTEMPLATEASSIGN GROUP BY CUSTOMTEMPLATE)");
                sbSql.Append(" ");
            }


            /// <summary>
            /// Same selection as the stored defaults query, keyed on TEMPCUSTOM and the Guid. The
            /// ID column is CONSTANTS.RECORD_NEW_GUID instead of -1, so the builder's Guid read of
            /// the ID column works for these rows too.
            /// </summary>
            protected static void BuildSqlForTempCustomFieldDefaults(string sLinkType, Guid guidLinkID, TRACKIT_ID idCFFilter, CStringBuilderSQL sbSql)
            {
                string sLinkTypeSql = EscapeSqlText(sLinkType);
                sbSql.Append("SELECT '", CONSTANTS.RECORD_NEW_GUID);
                sbSql.Append("' AS ID, CUSTOMTEMPLATE.ID AS CUSTOMTEMPLATE, CUSTOMTEMPLATEVALUE.VALUE FROM CUSTOMTEMPLATE, CUSTOMTEMPLATEVALUE");
                if (idCFFilter != (TRACKIT_ID)0)
                    sbSql.Append(",CUSTOMTEMPLATEASSIGN");
                sbSql.Append(" WHERE CUSTOMTEMPLATE.ID=CUSTOMTEMPLATEVALUE.CUSTOMTEMPLATE AND CUSTOMTEMPLATEVALUE.[DEFAULT]='T' AND CUSTOMTEMPLATE.LINKTYPE='", sLinkTypeSql);
                sbSql.Append("' AND CUSTOMTEMPLATE.ID NOT IN (SELECT TEMPCUSTOM.CUSTOMTEMPLATE FROM TEMPCUSTOM,CUSTOMTEMPLATE WHERE TEMPCUSTOM.CUSTOMTEMPLATE=CUSTOMTEMPLATE.ID AND TEMPCUSTOM.LINKID='", guidLinkID);
                sbSql.Append("' AND CUSTOMTEMPLATE.LINKTYPE='", sLinkTypeSql);
                sbSql.Append("') ");
                if (idCFFilter != (TRACKIT_ID)0)
                    sbSql.Append("AND CUSTOMTEMPLATE.ID=CUSTOMTEMPLATEASSIGN.CUSTOMTEMPLATE AND CUSTOMTEMPLATEASSIGN.LINKID=", (long)idCFFilter);
                else if (sLinkType == CONSTANTS.LINKTYPE_ACTEXP || sLinkType == CONSTANTS.LINKTYPE_TRANS)
                    sbSql.Append(" AND CUSTOMTEMPLATE.ID NOT IN (SELECT CUSTOMTEMPLATE FROM CUSTOMTEMPLATEASSIGN GROUP BY CUSTOMTEMPLATE)");
                sbSql.Append(" ");
            }

            /// <summary>
            /// Temporary counterpart of the no-defaults query: one empty-valued row per template of
            /// the link type with no default and no TEMPCUSTOM record for this Guid.
            /// </summary>
            protected static void BuildSqlForTempCustomFieldsWithNoDefaults(string sLinkType, Guid guidLinkID, TRACKIT_ID idCFFilter, CStringBuilderSQL sbSql)
            {
                string sLinkTypeSql = EscapeSqlText(sLinkType);
                sbSql.Append("SELECT '", CONSTANTS.RECORD_NEW_GUID);
                sbSql.Append("' AS ID, CUSTOMTEMPLATE.ID AS CUSTOMTEMPLATE, '' AS [VALUE] FROM CUSTOMTEMPLATE");
                if (idCFFilter != (TRACKIT_ID)0)
                    sbSql.Append(",CUSTOMTEMPLATEASSIGN");
                sbSql.Append(" WHERE CUSTOMTEMPLATE.LINKTYPE='", sLinkTypeSql);
                sbSql.Append("' AND (SELECT COUNT(CUSTOMTEMPLATEVALUE.CUSTOMTEMPLATE) FROM CUSTOMTEMPLATEVALUE WHERE CUSTOMTEMPLATEVALUE.CUSTOMTEMPLATE=CUSTOMTEMPLATE.ID AND CUSTOMTEMPLATEVALUE.[DEFAULT]='T')=0");
                sbSql.Append(" AND CUSTOMTEMPLATE.ID NOT IN (SELECT TEMPCUSTOM.CUSTOMTEMPLATE FROM TEMPCUSTOM,CUSTOMTEMPLATE WHERE TEMPCUSTOM.CUSTOMTEMPLATE=CUSTOMTEMPLATE.ID AND TEMPCUSTOM.LINKID='", guidLinkID);
                sbSql.Append("' AND CUSTOMTEMPLATE.LINKTYPE='", sLinkTypeSql);
                sbSql.Append("') ");
                if (idCFFilter != (TRACKIT_ID)0)
                    sbSql.Append("AND CUSTOMTEMPLATE.ID=CUSTOMTEMPLATEASSIGN.CUSTOMTEMPLATE AND CUSTOMTEMPLATEASSIGN.LINKID=", (long)idCFFilter);
                else if (sLinkType == CONSTANTS.LINKTYPE_ACTEXP || sLinkType == CONSTANTS.LINKTYPE_TRANS)
                    sbSql.Append(" AND CUSTOMTEMPLATE.ID NOT IN (SELECT CUSTOMTEMPLATE FROM CUSTOMTEMPLATEASSIGN GROUP BY CUSTOMTEMPLATE)");
                sbSql.Append(" ");
            }

            /// <summary>
            /// Writes a single VALUE element around sValue. It is used for both stored and
            /// temporary fields.
            /// </summary>
            public static void BuildXmlForCustomFieldValue(CStringBuilderXML sbXml, string sValue)
            {
                sbXml.AppendStartTag(CONSTANTS.XMLTAG_VALUE);
                sbXml.Append("", sValue);
                sbXml.AppendEndTag(CONSTANTS.XMLTAG_VALUE);
            }

            /// <summary>
            /// Doubles each single quote so the text can sit inside a SQL string literal; for
            /// example, a'b becomes a''b. Null is treated as an empty string.
            /// </summary>
            private static string EscapeSqlText(string sText)
            {
                return (sText ?? "").Replace("'", "''");
            }
        #endregion
        #region Methods: Notes
            /// <summary>
            /// Writes one self-closing NOTE element per row, with ID, NOTE and DATE attributes,
            /// newest first by DATE. The link ID goes into the SQL as its unquoted ToString form.
            /// </summary>
            public static void BuildXMLForNotes(TRACKIT_ID idLinkID, string sLinkType, CStringBuilderXML sbXML, CStateInfo siState)
            {
                string sLinkID = idLinkID.ToString();
                sbXML.Append("<", CONSTANTS.XMLTAG_NOTES);
                sbXML.Append(">");
                CStringBuilderSQL sbSql = new CStringBuilderSQL();
                sbSql.Append("SELECT * FROM NOTES WHERE LINKID=", sLinkID);
                sbSql.Append(" AND LINKTYPE='", EscapeSqlText(sLinkType));
                sbSql.Append("' ORDER BY [DATE] DESC");

                CNorleraDataReader drNotes = siState.Connection.ExecuteReader((string)sbSql);
                while (drNotes.Read() == true)
                {
                    sbXML.Append("<NOTE ID=\"", (long)drNotes.GetID("ID"));
                    sbXML.Append("\" NOTE=\"", drNotes.GetString("NOTE"));
                    sbXML.Append("\" DATE=\"", drNotes.GetDate("DATE") );
                    sbXML.Append("\"/>");
                }
                drNotes.Close();
                sbXML.Append("</", CONSTANTS.XMLTAG_NOTES);
                sbXML.Append(">");
            }
        #endregion
        #region Methods: Phone Numbers
            /// <summary>
            /// Writes one PHONE element per row with the ID, NUMBER, DESC and DISPLAY columns.
            /// There is no ORDER BY, so rows come in whatever order the database returns them.
            /// </summary>
            public static void BuildXMLForPhoneNumbers(TRACKIT_ID idLinkID, string sLinkType, CStringBuilderXML sbXML, CStateInfo siState)
            {
                string sLinkID = idLinkID.ToString();
                sbXML.Append("<", CONSTANTS.XMLTAG_PHONES);
                sbXML.Append(">");
                // Doubles quotes the same way as EscapeSqlText before the link type is placed in
                // the literal.
                string sSafeLinkType = (sLinkType ?? "").Replace("'", "''");
                CNorleraDataReader drPhone = siState.Connection.ExecuteReader("SELECT * FROM PHONE WHERE LINKID=" + sLinkID + " AND LINKTYPE='" + sSafeLinkType + "'");
                while (drPhone.Read() == true)
                {
                    sbXML.Append("<PHONE ID=\"", (long)drPhone.GetID("ID"));
                    sbXML.Append("\" NUMBER=\"", drPhone.GetString("NUMBER"));
                    sbXML.Append("\" DESC=\"", drPhone.GetString("DESC"));
                    sbXML.Append("\" DISPLAY=\"", drPhone.GetString("DISPLAY"));
                    sbXML.Append("\"/>");
                }
                drPhone.Close();
                sbXML.Append("</", CONSTANTS.XMLTAG_PHONES);
                sbXML.Append(">");
            }
        #endregion
        #region Methods: Addresses
            /// <summary>
            /// Writes one ADDRESS element per row with the ID, address line, city, state, postal,
            /// display, URL and email columns. It is unordered, like phones, and doubles quotes in
            /// the link type the same way.
            /// </summary>
            public static void BuildXMLForAddresses(TRACKIT_ID idLinkID, string sLinkType, CStringBuilderXML sbXML, CStateInfo siState)
            {
                string sLinkID = idLinkID.ToString();
                sbXML.Append("<", CONSTANTS.XMLTAG_ADDRESSES);
                sbXML.Append(">");
                string sSafeLinkType = (sLinkType ?? "").Replace("'", "''");
                CNorleraDataReader drAddress = siState.Connection.ExecuteReader("SELECT * FROM ADDRESS WHERE LINKID=" + sLinkID + " AND LINKTYPE='" + sSafeLinkType + "'");
                while (drAddress.Read() == true)
                {
                    sbXML.Append("<ADDRESS ID=\"", (long)drAddress.GetID("ID"));
                    sbXML.Append("\" LINE1=\"", drAddress.GetString("LINE1"));
                    sbXML.Append("\" LINE2=\"", drAddress.GetString("LINE2"));
                    sbXML.Append("\" CITY=\"", drAddress.GetString("CITY"));
                    sbXML.Append("\" STATE=\"", drAddress.GetString("STATE"));
                    sbXML.Append("\" POSTAL=\"", drAddress.GetString("POSTAL"));
                    sbXML.Append("\" DISPLAY=\"", drAddress.GetString("DISPLAY"));
                    sbXML.Append("\" URL=\"", drAddress.GetString("URL"));
                    sbXML.Append("\" EMAIL=\"", drAddress.GetString("EMAIL"));
                    sbXML.Append("\"/>");
                }
                drAddress.Close();
                sbXML.Append("</", CONSTANTS.XMLTAG_ADDRESSES);
                sbXML.Append(">");
            }
        #endregion
    }

}
