/*
 * Custom field data access: translates the one-letter link and element type codes stored in the
 * database to and from enums, builds and runs SQL to read templates and the values saved for an
 * entry, and turns lists of CustomFieldItem into either an XML document or a SQL batch for the
 * TEMPCUSTOM and TEMPCUSTOMVALUE tables. Entries are read either by GUID from the TEMPCUSTOM
 * tables or by numeric ID from the CUSTOM tables. Nothing is cached; every method is static apart
 * from the component plumbing.
 */
using System;
using System.Data;
using System.ComponentModel;
using Privotia.TrackIT.TrackITComponent;
using Privotia.Shared;

namespace Privotia.TrackIT.TrackITComponent
{
    /// <summary>
    /// This class contains all function relative to custom fields
    /// </summary>
    [Serializable()]
    public class CustomFields : System.ComponentModel.Component
    {
        //Error Syntax
        const int ERROR_GENERAL = -10000;
        const int ERROR_NOERROR = 1;

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Registers the component with the given container before creating its own internal
        /// container.
        /// </summary>
        public CustomFields(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }
        public CustomFields()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Any code other than "M" or "X", including null, falls back to timesheet. The same
        /// letters mean something else for element types, where "M" is multiple choice and "X"
        /// exclusive choice.
        /// </summary>
        private static CFLinkType TranslateLinkTypeToEnum(string sType)
        {
            if (sType == "M") return CFLinkType.timesheet;
            if (sType == "X") return CFLinkType.expense;
            return CFLinkType.timesheet;
        }

        public static string TranslateEnumToLinkType(CFLinkType type)
        {
            switch (type)
            {
                case CFLinkType.timesheet:
                    return "M";
                case CFLinkType.expense:
                    return "X";
                default:
                    return "M";
            }
        }

        /// <summary>
        /// Unknown codes fall back to alphanumeric, so "Z" becomes alphanumeric and converts back
        /// as "A", not "Z".
        /// </summary>
        public static CFElementType TranslateElementTypeToEnum(string sType)
        {
            if (sType == "A") return CFElementType.alphanumeric;
            if (sType == "D") return CFElementType.date;
            if (sType == "X") return CFElementType.exclusive_choice;
            if (sType == "M") return CFElementType.multiple_choice;
            if (sType == "N") return CFElementType.numeric;
            return CFElementType.alphanumeric;
        }

        public static string TranslateEnumToElementType(CFElementType type)
        {
            switch (type)
            {
                case CFElementType.alphanumeric:
                    return "A";
                case CFElementType.date:
                        return "D";
                case CFElementType.exclusive_choice:
                    return "X";
                case CFElementType.multiple_choice:
                    return "M";
                case CFElementType.numeric:
                    return "N";
                default:
                    return "A";
            }

        }

        // return all templates for a given CF link type
        private static string GetSQLAllCFTemplatesAndValues(string sType)
        {
            CStringBuilderSQL strSQL = new CStringBuilderSQL();

            strSQL.Append(" SELECT  [CUSTOMTEMPLATE].[ID], [CUSTOMTEMPLATE].[TYPE],[CUSTOMTEMPLATE].[NAME], "
                                                + "[CUSTOMTEMPLATE].[REQUIRED],[CUSTOMTEMPLATE].[DESC], "
                                                + "[CUSTOMTEMPLATEVALUE].[VALUE] ,[CUSTOMTEMPLATEVALUE].[DEFAULT] "
                                                + "FROM [CUSTOMTEMPLATE] LEFT OUTER JOIN  "
                                                + "[CUSTOMTEMPLATEVALUE] "
                                                + "ON [CUSTOMTEMPLATE].[ID] = [CUSTOMTEMPLATEVALUE].[CUSTOMTEMPLATE] "
                                                + "WHERE [CUSTOMTEMPLATE].[LINKTYPE] = '", sType);

            // Only templates whose HIDE column is 'F' are returned.
            strSQL.Append("' AND [CUSTOMTEMPLATE].[HIDE] = '", "F");

            strSQL.Append("'  ORDER BY [CUSTOMTEMPLATE].[NAME] , [VALUE]  ");

            return strSQL;
        }

        /// <summary>
        /// Get All Custom Fields Templates by type.  Each template that has multiple values will include all
        /// values for each template.
        /// </summary>
        public static CNorleraXmlTextReader GetAllCFTemplatesAndValues(CFLinkType type)
        {
            // Uses the same letters as TranslateEnumToLinkType: "M" for timesheet and any other
            // value, "X" for expense.
            string sType = "M";
            switch (type)
            {
                case CFLinkType.timesheet:
                    sType = "M";			//Timesheet and alltran should share the same Template
                    break;
                case CFLinkType.expense:
                    sType = "X";
                    break;

                default:
                    sType = "M";
                    break;
            }

            // sType is reused here to hold the whole SQL text, no longer the one-letter code.
            sType = GetSQLAllCFTemplatesAndValues(sType);

            CNorleraXmlTextReader xdrReader;
            // Any exception while running the query gives a null reader, so callers must test for
            // null before reading.
            try
            {
                xdrReader = TWDatabase.GetDataToReader(sType);
            }
            catch
            {
                xdrReader = null;
            }
            return xdrReader;
        }

        public static DataTable GetCustomTemplateAssign()
        {
            // Returns every assignment row, unfiltered.
            string sSQL = " SELECT * FROM CUSTOMTEMPLATEASSIGN ";

            return new CDataTable(TWDatabase.ExecuteQuery(sSQL, false));
        }

        /// <summary>
        /// Get Full Fields values for a given Entry
        /// </summary>
        private static string GetSQLCFForEntry(Guid guid)
        {
            // The inner join drops TEMPCUSTOM rows that have no matching value row.
            CStringBuilderSQL strSQL = new CStringBuilderSQL();

            strSQL.Append(" SELECT * FROM [TEMPCUSTOM] "
                     + " JOIN  [TEMPCUSTOMVALUE] "
                     + " ON [TEMPCUSTOM].[ID] = [TEMPCUSTOMVALUE].[TEMPCUSTOM]"
                     + " WHERE [TEMPCUSTOM].[LINKID] = '", guid);
            strSQL.Append("'  ");

            return strSQL;
        }

        /// <summary>
        /// Get Full Fields values for a given Entry
        /// </summary>
        private static string GetSQLCFForEntry(Privotia.Shared.TRACKIT_ID iEntry)
        {
            // Reads saved values from the CUSTOM tables by numeric link ID, passed as long. As
            // with the GUID overload, fields without value rows are left out.
            CStringBuilderSQL strSQL = new CStringBuilderSQL();

            strSQL.Append(" SELECT * , [CUSTOMVALUE].[VALUE] FROM [CUSTOM] "
                     + " JOIN  [CUSTOMVALUE] "
                     + " ON [CUSTOM].[ID] = [CUSTOMVALUE].[CUSTOM]"
                     + " WHERE [CUSTOM].[LINKID] = ", (long)iEntry);

            return strSQL;
        }

        public static CNorleraXmlTextReader GetCFForEntry(Guid guid)
        {
            return TWDatabase.GetDataToReader(GetSQLCFForEntry(guid));
        }

        public static CNorleraXmlTextReader GetCFForEntry(Privotia.Shared.TRACKIT_ID id)
        {
            return TWDatabase.GetDataToReader(GetSQLCFForEntry(id));
        }

        /// <summary>
        /// Build the custom fields XML for a given link ID
        /// </summary>
        public static string AddCustomInBulk(string sLinkID, string sType, System.Collections.ArrayList array)
        {
            // Produces CUSTOMFIELDS LINKID, with one CUSTOMFIELD (ID, CUSTOMTEMPLATE) per shown
            // item, each holding a VALUES list. A null or empty array gives just the empty
            // CUSTOMFIELDS element.
            CStringBuilderXML strXML = new CStringBuilderXML(false);

            strXML.Append("<CUSTOMFIELDS LINKID=\"", sLinkID);
            strXML.Append("\">");

            CustomFieldItem fieldItem = null;

            if (array != null)
            {
                for (int i = 0; i < array.Count; i++)
                {
                    fieldItem = (CustomFieldItem)array[i];

                    // Items marked NoDisplay are left out of the XML entirely.
                    if (!fieldItem.NoDisplay)
                    {
                        strXML.Append("<CUSTOMFIELD ID=\"", fieldItem.ItemID);
                        strXML.Append("\" CUSTOMTEMPLATE=\"", (long)fieldItem.TemplateID);
                        strXML.Append("\"><VALUES>");

                        // Only selected options are written. With options A (selected), B and C
                        // (selected), the result is <VALUE>A</VALUE><VALUE>C</VALUE>.
                        if (fieldItem.ElementType == CFElementType.multiple_choice || fieldItem.ElementType == CFElementType.exclusive_choice)
                        {
                            bool bNoneSelected = true;
                            for (int j = 0; j < fieldItem.Value.Count; j++)
                            {
                                CustomFieldsSelectionValue cfsv = (CustomFieldsSelectionValue)fieldItem.Value[j];
                                if (cfsv.Selected)
                                {
                                    strXML.Append("<VALUE>", cfsv.Value);
                                    strXML.Append("</VALUE>");
                                    bNoneSelected = false;
                                }
                            }

                            // if none were selected then add an empty value
                            if (bNoneSelected)
                            {
                                // Writes one empty VALUE so that a choice field with nothing
                                // selected still carries a value element.
                                strXML.Append("<VALUE></VALUE>");
                            }
                        }
                        else
                        {
                            // Other types read only Value[0], relying on CustomFieldItem.AddValue
                            // keeping a single entry for them. An item with an empty Value list
                            // throws here.
                            strXML.Append("<VALUE>", ((CustomFieldsSelectionValue)fieldItem.Value[0]).Value);
                            strXML.Append("</VALUE>");
                        }
                        strXML.Append("</VALUES></CUSTOMFIELD>");
                    }
                }
            }
            strXML.Append("</CUSTOMFIELDS>");

            return strXML;
        }


        /// <summary>
        /// Builds one semicolon-separated SQL batch: it first deletes any existing temporary rows
        /// for the link ID, then adds one TEMPCUSTOM row and its TEMPCUSTOMVALUE rows for each
        /// shown item.
        /// </summary>
        public static string GetSQLAddCustomInBulk(string sID, string sType, System.Collections.ArrayList array, Guid guidOldID)
        {
            string sSQLResult = "";
            string sNewID = "";

            if (sID != null)
            {
                // The ID is passed through FixDBString before the empty check; a null ID is left
                // null here.
                sID = CStringBuilderSQL.FixDBString(sID);
            }

            // An empty or null ID is replaced by Guid.Empty's string, and no DELETE statements are
            // emitted for it.
            if (sID == "" || sID == null)
            {
                sID = Guid.Empty.ToString();
            }
            else
            {
                // Values are deleted before their parent rows because the subquery finds the value
                // rows through TEMPCUSTOM; deleting the parents first would leave the value rows
                // behind.
                sSQLResult = " DELETE FROM [TEMPCUSTOMVALUE] WHERE [TEMPCUSTOM] IN "
                              + " ( SELECT DISTINCT [ID] FROM [TEMPCUSTOM] WHERE "
                              + " [LINKID] ='" + sID + "' ) ; ";

                sSQLResult += " DELETE FROM [TEMPCUSTOM] " + " WHERE [LINKID] ='" + sID + "' ; ";
            }



            // With no items, the batch holds only the deletes, or is empty when there was no ID.
            if (array == null) return sSQLResult;
            if (array.Count == 0) return sSQLResult;

            foreach (CustomFieldItem fieldItem in array)
            {
                if (!fieldItem.NoDisplay)
                {
                    // A new GUID per item serves as the TEMPCUSTOM ID and as the key of each value
                    // row inserted for it.
                    sNewID = System.Guid.NewGuid().ToString();

                    switch (fieldItem.ElementType)
                    {
                        case CFElementType.numeric:
                        case CFElementType.date:
                        case CFElementType.alphanumeric:
                            // Single-value types insert one parent row and one value row. The
                            // value is passed through FixDBString and then HTML-encoded by
                            // CanonicalizeString, with line breaks replaced, before being quoted.
                            sSQLResult = sSQLResult + " INSERT INTO TEMPCUSTOM VALUES (  '" + sNewID + "' ,  '" + sID + "' , " + fieldItem.TemplateID.ToString() + " ) ; ";
                            // handle encoding entities
                            sSQLResult = sSQLResult + " INSERT INTO TEMPCUSTOMVALUE VALUES (  '" + sNewID + "' , "
                                + " '" + CommonFunction.CanonicalizeString(CStringBuilderSQL.FixDBString(((CustomFieldsSelectionValue)fieldItem.Value[0]).Value), true) + "'  ) ; ";
                            break;

                        // Only the first selected option is stored. If none is selected, bResult
                        // stays true and the prepared text in sTemp is dropped, so the item gets
                        // no rows at all.
                        case CFElementType.exclusive_choice:
                            string sTemp = "";
                            bool bResult = true;
                            sTemp = " INSERT INTO TEMPCUSTOM VALUES (  '" + sNewID + "' ,  '" + sID + "' , " + fieldItem.TemplateID.ToString() + " ) ; ";
                            sTemp = sTemp + " INSERT INTO TEMPCUSTOMVALUE VALUES (  '" + sNewID + "' , ";
                            foreach (CustomFieldsSelectionValue selectionValue in fieldItem.Value)
                            {
                                if (selectionValue.Selected)
                                {
                                    bResult = false;
                                    // handle encoding entities
                                    sTemp = sTemp + " '" + CommonFunction.CanonicalizeString(CStringBuilderSQL.FixDBString(selectionValue.Value), true) + "' ) ;";
                                    break;
                                }
                            }
                            if (!bResult) sSQLResult += sTemp;
                            break;
                        // One parent row plus one value row per selected option, so two selected
                        // options give one TEMPCUSTOM insert and two TEMPCUSTOMVALUE inserts.
                        case CFElementType.multiple_choice:
                            System.Collections.ArrayList itemList = new System.Collections.ArrayList();
                            foreach (CustomFieldsSelectionValue selectionValue in fieldItem.Value)
                            {
                                if (selectionValue.Selected)
                                {
                                    itemList.Add(selectionValue.Value);
                                }
                            }

                            // The continue skips to the next item in the foreach, so a
                            // multiple-choice field with no selection gets no parent row either.
                            if (itemList.Count == 0) continue;

                            sSQLResult = sSQLResult + " INSERT INTO TEMPCUSTOM VALUES (  '" + sNewID + "' ,  '" + sID + "' , " + fieldItem.TemplateID.ToString() + " ) ; ";
                            foreach (CustomFieldsSelectionValue selectionValue in fieldItem.Value)
                            {
                                if (selectionValue.Selected)
                                {
                                    sSQLResult = sSQLResult + " INSERT INTO TEMPCUSTOMVALUE VALUES (  '" + sNewID + "' , ";
                                    // handle encoding entities
                                    sSQLResult = sSQLResult + " '" + CommonFunction.CanonicalizeString(CStringBuilderSQL.FixDBString(selectionValue.Value), true) + "' ) ;";
                                }
                            }
                            break;
                    }
                }
            }

            // Every statement ends in ";", so the batch can be run as is or joined to other SQL.
            return sSQLResult;
        }

    }
}
