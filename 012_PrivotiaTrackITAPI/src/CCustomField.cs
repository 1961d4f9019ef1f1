/*
 * Saves and reads the custom fields attached to an item. Save walks an XML list of fields,
 * inserting new ones through Insert or replacing the values of existing ones through Update. It
 * then deletes the item's other visible fields of the same link type. Insert and Update build SQL
 * batches with the shared value-insert helper and run them on the connection held by the state
 * object. GetInfo returns XML describing the templates that apply to a link type and item, each
 * with its list of allowed values.
 */
using System;
using System.Collections.Specialized;
using System.Data.SqlTypes;
using System.Xml;

using Privotia.Shared;

namespace Privotia.TrackITAPI
{
  public class CCustomField : CTrackITAPIBO  
  {

		#region Constructors

		public CCustomField()
		{

		}

		#endregion Constructors



    #region Public and Protected Methods


    /// <summary>
    /// Returns a result list with one inserted or updated entry per field that was saved; fields
    /// that are skipped appear in neither list.
    /// </summary>
    public static CDBResultList Save(string sXML, TRACKIT_ID idNewItem, String sLinkType, CStateInfo siState)
    {
      CDBResultList dblResults = new CDBResultList();
      dblResults.ElementName = CONSTANTS.XMLTAG_CUSTOMFIELDS;
      CDBResult dbrItem;

      CNorleraConnection dcnCon = siState.Connection;

      TRACKIT_ID idCustomField;
      TRACKIT_ID idLink;
      TRACKIT_ID idCustomTemplate;
      StringCollection scValues;

      CTRACKIT_IDList idlCustomFieldSaveList = new CTRACKIT_IDList();
      String sType = "";

      CStringBuilderSQL sqlText = new CStringBuilderSQL();

      CNorleraXmlTextReader xRead = new CNorleraXmlTextReader(sXML);
      // The first Read lands on the root element, so the loop below only visits its descendants.
      xRead.Read();

      String sCustomFieldXml;

      while (xRead.Read())
      {
        if (xRead.NodeType == XmlNodeType.Element)
        {

          // Each field element carries its own ID and its template ID as attributes; the link is
          // always the item passed in.
          idCustomField = xRead.GetAttID("ID");
          idLink = idNewItem;
          idCustomTemplate = xRead.GetAttID("CUSTOMTEMPLATE");
          sqlText.Clear();
          sqlText.Append("SELECT TYPE FROM CUSTOMTEMPLATE WHERE ID=",idCustomTemplate);
          sType = dcnCon.ExecuteScalarString(sqlText);

          // Read steps to the field's first child, and ReadOuterXml takes that child's markup,
          // which ParseValuesSchema turns into the value strings.
          xRead.Read();
          sCustomFieldXml = xRead.ReadOuterXml();


          scValues = CTrackITAPIBO.ParseValuesSchema(sCustomFieldXml);
          if (sType == CONSTANTS.CF_TYPE_DATE && scValues.Count > 0)
            CTimeConvert.CustomFieldDateStringToDate(scValues[0]);

          // An ID of -1 marks a field that does not exist yet, so a new CUSTOM row and its values
          // are created.
          if (idCustomField == -1)
          {
            idCustomField = CCustomField.Insert(idLink,idCustomTemplate, scValues,siState);
            dbrItem = new CDBResult(idCustomField);
            dblResults.InsertedDBResults.Add(dbrItem);
          }
          else
          {
            sqlText.Clear();
            // An existing ID is only updated when its CUSTOM row belongs to idNewItem; otherwise
            // it is skipped and never added to the saved list.
            sqlText.Append("SELECT COUNT(*) FROM CUSTOM WHERE ID=", idCustomField);
            sqlText.Append(" AND LINKID=", idLink);
            if (dcnCon.ExecuteScalarInt(sqlText) == 0)
              continue;
            CCustomField.Update(idCustomField, scValues, siState);
            dbrItem = new CDBResult(idCustomField);
            dblResults.UpdatedDBResults.Add(dbrItem);
          }
          // The saved IDs are the ones the cleanup below keeps.
          idlCustomFieldSaveList.Add(idCustomField);

        }
      }
      xRead.Close();

      int iNumFields = idlCustomFieldSaveList.Count;

      // With idNewItem of -1 no cleanup runs, so only inserts and updates take effect.
      if (idNewItem != -1)
      {
        CStringBuilderSQL sqlText2 = new CStringBuilderSQL();
        sqlText2.Append("DELETE FROM CUSTOMVALUE WHERE CUSTOM IN (SELECT CUSTOM.ID FROM CUSTOM, CUSTOMTEMPLATE WHERE CUSTOM.CUSTOMTEMPLATE=CUSTOMTEMPLATE.ID AND CUSTOMTEMPLATE.HIDE='F' AND CUSTOMTEMPLATE.LINKTYPE='", EscapeSqlLiteral(sLinkType));
        sqlText2.Append("' AND CUSTOM.LINKID=", idNewItem);
        CStringBuilderSQL sqlText3 = new CStringBuilderSQL();      
        sqlText3.Append("DELETE FROM CUSTOM WHERE ID IN (SELECT CUSTOM.ID FROM CUSTOM, CUSTOMTEMPLATE WHERE CUSTOM.CUSTOMTEMPLATE=CUSTOMTEMPLATE.ID AND CUSTOMTEMPLATE.HIDE='F' AND CUSTOMTEMPLATE.LINKTYPE='", EscapeSqlLiteral(sLinkType));
        sqlText3.Append("' AND CUSTOM.LINKID=", idNewItem);

        // Each kept ID narrows both deletes; with saved IDs 5 and 9 the subqueries end in " AND
        // CUSTOM.ID<>5 AND CUSTOM.ID<>9". With no saved IDs, every visible field of the link type
        // on this item is removed.
        for (int i = 0; i < iNumFields; i++)
        {
          idCustomField = idlCustomFieldSaveList[i];
          sqlText2.Append(" AND ");
          sqlText2.Append("CUSTOM.ID<>", idCustomField);
          sqlText3.Append(" AND ");
          sqlText3.Append("CUSTOM.ID<>", idCustomField);
        }
        sqlText2.Append(");");
        sqlText3.Append(");");
        // Both deletes go out as one batch, removing the values first and then the CUSTOM rows
        // they point to.
        sqlText2.Append(sqlText3);

        
        dcnCon.ExecuteNonQuery(sqlText2);
      }
      return dblResults;
    }

    
    /// <summary>
    /// Builds the full insert batch and runs it in a single call, returning the ID reserved for the
    /// new field.
    /// </summary>
    public static TRACKIT_ID Insert(TRACKIT_ID idLinkID, TRACKIT_ID idCustomTemplate, StringCollection scValues, CStateInfo siState)
    {
      CStringBuilderSQL sqlSQL = new CStringBuilderSQL();
      TRACKIT_ID idCustomField = CCustomField.BuildSqlForCustomFieldInsert(idLinkID, idCustomTemplate, scValues, sqlSQL, siState);

      CNorleraConnection dcnCon = siState.Connection;

      dcnCon.ExecuteNonQuery(sqlSQL);

      return idCustomField;
    }

    public static TRACKIT_ID BuildSqlForCustomFieldInsert(TRACKIT_ID idLinkID, TRACKIT_ID idCustomTemplate, StringCollection scValues, CStringBuilderSQL sbSql, CStateInfo siState)
    {
      CNorleraConnection dcnCon = siState.Connection;

      // The ID is reserved before any SQL runs, so the caller knows it even though the batch is
      // only appended here.
      TRACKIT_ID idCustomField = CDatabase.GetNextID("CUSTOM", dcnCon);

      sbSql.Append("INSERT INTO CUSTOM VALUES (", idCustomField);
      sbSql.Append(",", idLinkID);
      sbSql.Append(",", idCustomTemplate);
      // For ID 12, link 3, template 7 and two values, the batch is one CUSTOM insert followed by
      // two CUSTOMVALUE inserts.
      sbSql.Append("); ");

      int iNumValues = scValues.Count;

      for (int i = 0; i < iNumValues; i++)
      {
        GetSQLForCustomValueInsert(idCustomField, scValues[i], sbSql);
      }
      return idCustomField;
    }


    /// <summary>
    /// Replaces all stored values of the field: old values are deleted and the new ones inserted in
    /// the same batch. An empty collection leaves the field with no values. The method always
    /// returns true.
    /// </summary>
    public static bool Update(TRACKIT_ID idCustomField, StringCollection scValues, CStateInfo siState)
    {
      CNorleraConnection dcnCon = siState.Connection;
      CStringBuilderSQL sqlText = new CStringBuilderSQL();

      sqlText.Append("DELETE FROM CUSTOMVALUE WHERE CUSTOM=", idCustomField);
      sqlText.Append("; ");

      int iNumValues = scValues.Count;

      for (int i = 0; i < iNumValues; i++)
      {
        GetSQLForCustomValueInsert(idCustomField, scValues[i], sqlText);
      }

      dcnCon.ExecuteNonQuery(sqlText);

      return true;
    }


    /// <summary>
    /// Appends one CUSTOMVALUE insert to the caller's builder; nothing is executed here, and it
    /// always returns true.
    /// </summary>
    protected static bool GetSQLForCustomValueInsert(TRACKIT_ID idCustomField, String sValue, CStringBuilderSQL sbSQL)
    {
      sbSQL.Append("INSERT INTO CUSTOMVALUE VALUES (", idCustomField);
      sbSQL.Append(",'", sValue);
      sbSQL.Append("'); ");
      return true;
    }


    /// <summary>
    /// Doubles single quotes so the value can sit inside a quoted SQL literal, turning a'b into
    /// a''b; null is returned unchanged.
    /// </summary>
    private static String EscapeSqlLiteral(String sValue)
    {
      return sValue == null ? sValue : sValue.Replace("'", "''");
    }


    /// <summary>
    /// Reads LINKTYPE and LINKID from the root element of the request and hands them to the typed
    /// overload.
    /// </summary>
    [WMSupport(Transacted = false, ValidateXml=true)]
    public static String GetInfo(String sXml, CStateInfo siState)
    {
      CNorleraXmlTextReader xRead = new CNorleraXmlTextReader(sXml);

      xRead.Read();

      String sLinkType = xRead["LINKTYPE"];
      TRACKIT_ID idLinkID = xRead.GetAttID("LINKID");

      String sRet = CCustomField.GetInfo(sLinkType, idLinkID, siState);

      xRead.Close();

      return sRet;
    }


    public static String GetInfo(String sLinkType, TRACKIT_ID idLinkID, CStateInfo siState)
    {
      CNorleraConnection dcnCon = siState.Connection;

      CStringBuilderXML sbXml = new CStringBuilderXML(false);
      sbXml.AppendStartTag(CONSTANTS.XMLTAG_CUSTOMFIELDS);


      CStringBuilderSQL sbSql = new CStringBuilderSQL();
      // The first query part picks templates of the link type that are not assigned to any
      // specific item.
      sbSql.Append("SELECT CUSTOMTEMPLATE.ID, CUSTOMTEMPLATE.NAME, CUSTOMTEMPLATE.TYPE, CUSTOMTEMPLATE.REQUIRED, CUSTOMTEMPLATE.[DESC], CUSTOMTEMPLATE.HIDE FROM CUSTOMTEMPLATE WHERE ID NOT IN (SELECT CUSTOMTEMPLATE FROM CUSTOMTEMPLATEASSIGN) AND CUSTOMTEMPLATE.LINKTYPE='", EscapeSqlLiteral(sLinkType));
      sbSql.Append("'");
      // A link ID of 0 returns only those unassigned templates; otherwise templates assigned to
      // that item are added.
      if (idLinkID != 0)
      {
        sbSql.Append(" UNION SELECT CUSTOMTEMPLATE.ID, CUSTOMTEMPLATE.NAME, CUSTOMTEMPLATE.TYPE, CUSTOMTEMPLATE.REQUIRED, CUSTOMTEMPLATE.[DESC], CUSTOMTEMPLATE.HIDE FROM CUSTOMTEMPLATE INNER JOIN CUSTOMTEMPLATEASSIGN ON CUSTOMTEMPLATE.ID=CUSTOMTEMPLATEASSIGN.CUSTOMTEMPLATE WHERE CUSTOMTEMPLATE.LINKTYPE='", EscapeSqlLiteral(sLinkType));
        sbSql.Append("' AND CUSTOMTEMPLATEASSIGN.LINKID=", idLinkID);
      }
      // UNION drops duplicate rows, and the ordering applies to the combined result, so templates
      // come back sorted by name.
      sbSql.Append(" ORDER BY CUSTOMTEMPLATE.NAME");

      TRACKIT_ID idCustomTemplate;


      CNorleraDataSet dsdData = dcnCon.ExecuteDataSet(sbSql);

      while (dsdData.Read())
      {
        idCustomTemplate = dsdData.GetID("ID");

        // Each template becomes a field element with its attributes and a nested values list.
        sbXml.AppendStartTagNoClose(CONSTANTS.XMLTAG_CUSTOMFIELD);
        sbXml.Append(" ID=\"", idCustomTemplate);
        sbXml.Append("\" NAME=\"", dsdData.GetString("NAME"));
        sbXml.Append("\" TYPE=\"", dsdData.GetString("TYPE"));
        sbXml.Append("\" REQUIRED=\"", dsdData.GetString("REQUIRED"));
        sbXml.Append("\" DESC=\"", dsdData.GetString("DESC"));
        sbXml.Append("\" HIDE=\"", dsdData.GetString("HIDE"));

        sbXml.Append("\">");
        sbXml.AppendStartTag(CONSTANTS.XMLTAG_VALUES);

        // The same builder is reused for the per-template value query, which is safe because the
        // template query has already been executed.
        sbSql.Clear();
        sbSql.Append("SELECT [VALUE],[DEFAULT] FROM CUSTOMTEMPLATEVALUE WHERE CUSTOMTEMPLATE=", idCustomTemplate);
        sbSql.Append(" ORDER BY [VALUE]");

        // The value reader is closed before the next template is read, so only one reader is open
        // at a time.
        CNorleraDataReader drdData = dcnCon.ExecuteReader(sbSql);

        while (drdData.Read())
        {
          sbXml.AppendStartTagNoClose(CONSTANTS.XMLTAG_VALUE);
          sbXml.Append(" VALUE=\"", drdData.GetString("VALUE"));
          sbXml.Append("\" DEFAULT=\"", drdData.GetString("DEFAULT"));
          sbXml.Append("\"/>");
        }
        drdData.Close();
        sbXml.AppendEndTag(CONSTANTS.XMLTAG_VALUES);
        sbXml.AppendEndTag(CONSTANTS.XMLTAG_CUSTOMFIELD);
      }

      sbXml.AppendEndTag(CONSTANTS.XMLTAG_CUSTOMFIELDS);

      return sbXml;
    }

    #endregion Public and Protected Methods
  }
}
