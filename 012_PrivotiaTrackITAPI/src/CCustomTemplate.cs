using System;
using System.Xml;
using System.Data;
using Privotia.Shared;
namespace Privotia.TrackITAPI
{
	/// <summary>
	/// Summary description for CCustomTemplate.
	/// </summary>
	public class CCustomTemplate : CTrackITAPIBO
	{
		public CCustomTemplate()
		{
		}
		#region WEBMETHODS

		/// <summary>
		/// Inserts or updates the custom field template type and value as needed.
		/// </summary>
		/// <param name="sXml">XML representing the custom field templates to save.</param>
		/// <param name="siState">siState used to access user info for this call.</param>
		/// <returns>XML with the ID of each inserted custom field template type. 
		/// Global error handler should handle all failures.</returns>
		[WMSupport()]
		public static string Save(string sXml, CStateInfo siState)
		{
			CDBResultList dbrl = new CDBResultList();
			dbrl.ElementName = CONSTANTS.XMLTAG_CUSTOMTEMPLATE;
			CDBResult dbr = null;
			CNorleraXmlTextReader xmlReader = new CNorleraXmlTextReader(sXml);
			TRACKIT_ID idCustomTemplate = 0;
			string sLinkType = "";
			string sType = "";
			string sName = "";
			string sDesc = "";
			bool bRequired = false;
			bool bHide = false;
			CTRACKIT_IDList arrAssignments = null;

			while(xmlReader.Read())
			{
				if (xmlReader.NodeType == System.Xml.XmlNodeType.Element &&
					xmlReader.Name == CONSTANTS.XMLTAG_CUSTOMTEMPLATE)
				{
					idCustomTemplate = xmlReader.GetAttID("ID");
					sLinkType = xmlReader["LINKTYPE"];
					sType = xmlReader["TYPE"];
					sName = xmlReader["NAME"];
					bRequired = xmlReader.GetAttBool("REQUIRED");
					sDesc = xmlReader["DESC"];
					bHide = xmlReader.GetAttBool("HIDE");
										
					// An ID of -1 marks a new template. Any other ID is taken as an existing
					// template to update.
					if (idCustomTemplate == -1)
					{
						idCustomTemplate = Insert(sLinkType, sType, sName, bRequired, sDesc, bHide, siState);
						dbr = new CDBResult(idCustomTemplate);
						dbrl.AddInsertResult(dbr);						
					}
					else
					{
						Update(idCustomTemplate, sLinkType, sType, sName, bRequired, sDesc, bHide, siState);
						dbr = new CDBResult(idCustomTemplate);
						dbrl.AddUpdateResult(dbr);						
					}
				}

				// Assignment and value elements use the ID, link type and type of the template
				// element read just before them. That template element must come first in the XML.
				if (xmlReader.NodeType == System.Xml.XmlNodeType.Element &&
					xmlReader.Name == CONSTANTS.XMLTAG_CUSTOMTEMPLATE_ASSIGNED)
				{
					// ReadOuterXml moves the reader past this element, so its children are not
					// seen again by this loop.
					arrAssignments = CTrackITAPIBO.ParseIDSchema(xmlReader.ReadOuterXml());
					ChangeAssignments(idCustomTemplate, sLinkType, arrAssignments, siState);
				}
							
				if (xmlReader.NodeType == System.Xml.XmlNodeType.Element && xmlReader.Name == CONSTANTS.XMLTAG_CUSTOMTEMPLATE_VALUES)
				{					
					// The value results are nested under the result of the template element read
					// most recently.
					dbr.DBResults.Add(SaveValues(xmlReader.ReadOuterXml(), idCustomTemplate, sType, siState));
				}

			}
			xmlReader.Close();
			return dbrl.ToXMLDocument();
		}
		/// <summary>
		/// Inserts a new custom field template type.
		/// </summary>
		/// <param name="sLinktype">The link type.</param>
		/// <param name="sType">The custom field type.</param>
		/// <param name="sName">The name.</param>
		/// <param name="bRequired">Whether or not this custom field is required.</param>
		/// <param name="sDesc">The description.</param>
		/// <param name="bHide">Whether or not the custom field is hidden.</param>
		/// <param name="siState">siState used to access user info for this call.</param>
		/// <returns>The new ID.</returns>
		public static TRACKIT_ID Insert(string sLinktype, string sType, string sName, bool bRequired, string sDesc, bool bHide, CStateInfo siState)
		{
			CStringBuilderSQL sqlCmd = new CStringBuilderSQL();
			CNorleraConnection con = siState.Connection;

			// A new template is validated with ID -1, so the name check compares against every
			// existing row.
			ValidateData(-1, sLinktype, sType, sName, con);
			// The ID is taken before the insert. The column order in the INSERT must match the
			// table, because no column names are given.
			TRACKIT_ID id = CDatabase.GetNextID("CUSTOMTEMPLATE", con);
			
			sqlCmd.Append("INSERT INTO CUSTOMTEMPLATE VALUES (", id);
			sqlCmd.Append(",'", sLinktype);
			sqlCmd.Append("','", sType);
			sqlCmd.Append("','", sName);
			sqlCmd.Append("','", bRequired);
			sqlCmd.Append("','", sDesc);
			sqlCmd.Append("','", bHide);
				sqlCmd.Append("');");

			// The audit SQL is appended to the same batch, so the change and its audit record run
			// in a single statement.
			if (siState.AuditLevel >= EAuditLevel.Admin )
			{
				CAuditTrail.BuildSqlForAddAuditInsert(GetAuditObjectForType(sLinktype), id.ToString(), (string)sName,  sqlCmd, siState);
			}
				
			con.ExecuteNonQuery(sqlCmd);	
			return id;
		}
		/// <summary>
		/// Updates a custom field template type.
		/// </summary>
		/// <param name="idId">The id of the custom field template to update.</param>
		/// <param name="sLinktype">The link type.</param>
		/// <param name="sType">The custom field type.</param>
		/// <param name="sName">The name.</param>
		/// <param name="bRequired">Whether or not this custom field is required.</param>
		/// <param name="sDesc">The description.</param>
		/// <param name="bHide">Whether or not the custom field is hidden.</param>
		/// <param name="siState">siState used to access user info for this call.</param>
		/// <returns>True once the update has been performed.</returns>
		public static bool Update(TRACKIT_ID idId, string sLinktype, string sType, string sName, bool bRequired, string sDesc, bool bHide, CStateInfo siState)
		{
			CStringBuilderSQL sqlCmd = new CStringBuilderSQL();
			CNorleraConnection con = siState.Connection;

			// Validation rejects any change to the type or the link type, so only the name,
			// required flag, description and hide flag can change in practice.
			ValidateData(idId, sLinktype, sType, sName, con);

			sqlCmd.Append("UPDATE CUSTOMTEMPLATE SET ");
			sqlCmd.Append("LINKTYPE='", sLinktype);
			sqlCmd.Append("',TYPE='", sType);				
			sqlCmd.Append("',NAME='", sName);
			sqlCmd.Append("',REQUIRED='", bRequired);
			sqlCmd.Append("',[DESC]='", sDesc);
			sqlCmd.Append("',HIDE='", bHide);
				sqlCmd.Append("' WHERE ID=", idId);
				sqlCmd.Append(";");

			if (siState.AuditLevel >= EAuditLevel.Admin )
			{
				CAuditTrail.BuildSqlForAddAuditUpdate(GetAuditObjectForType(sLinktype), idId.ToString(), sqlCmd, siState);
			}
				
			con.ExecuteNonQuery(sqlCmd);
			return true;
		}
		/// <summary>
		/// Validate the data and ensure the name is unique for the link type and the custom field type is the same.
		/// </summary>
		/// <param name="idID">The id of the customer field currently being edited, if any.</param>
		/// <param name="sLinkType">The link type.</param>
		/// <param name="sType">The custom field type.</param>
		/// <param name="sName">The name.</param>
		/// <param name="conTI">The connection object to use.</param>
		public static void ValidateData(TRACKIT_ID idID, string sLinkType, string sType, string sName, CNorleraConnection conTI)
		{
			// A name made only of whitespace counts as empty. A null name throws before reaching
			// any query.
			if (sName.Trim() == "")
			{
				throw new CTIAPIException(GetValidateNameError("Custom Field Template"), ECustomTemplateAPIError.eValidateCustomTemplateNameEmpty);
			}

			CStringBuilderSQL sqlCmd = new CStringBuilderSQL();
			// Names must be unique only within one link type. The same name may be used under
			// different link types.
			sqlCmd.Append("SELECT COUNT(ID) FROM CUSTOMTEMPLATE WHERE LINKTYPE='", sLinkType);
			sqlCmd.Append("' AND NAME='", sName);
			sqlCmd.Append("' AND ID<>", idID);

			int iCnt = conTI.ExecuteScalarInt(sqlCmd);
			if (iCnt > 0)
			{
				throw new CTIAPIException(GetValidateUniqueNameError("Custom Field Template"), ECustomTemplateAPIError.eValidateCustomTemplateNameUnique);
			}
			
			// A missing row is not reported here. The type and link type checks apply only when
			// the row exists.
			if (idID != -1)
			{
				sqlCmd.Clear();
				sqlCmd.Append("SELECT TYPE, LINKTYPE FROM CUSTOMTEMPLATE WHERE ID=", idID); 
				CNorleraDataReader dreader = conTI.ExecuteReader(sqlCmd);	
				if (dreader.Read())
				{
					//Make sure the custom templates type wasn't changed
					if (dreader.GetString("TYPE") != sType)
					{
						// The reader is closed before each throw, so the connection is not left
						// with an open reader.
						dreader.Close();
						throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_CUSTOMTEMPLATE_TYPE"), ECustomTemplateAPIError.eValidateCustomTemplateType);
					}
					if (dreader.GetString("LINKTYPE") != sLinkType)
					{
						dreader.Close();
						throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_CUSTOMTEMPLATE_LINKTYPE"), ECustomTemplateAPIError.eValidateCustomTemplateLinktype);
					}
				}
				dreader.Close();
			}
		}
		/// <summary>
		/// Changes the assignments for a specific custom field.
		/// </summary>
		/// <param name="idCustomTemplate">The id of the custom field template.</param>
		/// <param name="sLinkType">The link type.</param>
		/// <param name="arrAssignedItems">The list of id's for assigned items.</param>
		/// <param name="siState">siState used to access user info for this call.</param>
		public static void ChangeAssignments(TRACKIT_ID idCustomTemplate, string sLinkType, CTRACKIT_IDList arrAssignedItems, CStateInfo siState)
		{
			CStringBuilderSQL sqlCmd = new CStringBuilderSQL();
			CNorleraConnection con = siState.Connection;
			// A null list leaves the current assignments unchanged. An empty list removes them
			// all.
			if (arrAssignedItems == null)
				return;

			int nUbound = arrAssignedItems.Count;

			// Only the time entry and actual expense link types keep assignments. For any other
			// type the call does nothing.
			if (sLinkType != CONSTANTS.LINKTYPE_ACTEXP && sLinkType != CONSTANTS.LINKTYPE_TRANS)
				return;

			// Assignments are replaced as a whole: existing rows are deleted first, then the new
			// list is inserted.
			sqlCmd.Append("DELETE FROM CUSTOMTEMPLATEASSIGN WHERE CUSTOMTEMPLATE=", idCustomTemplate);
			con.ExecuteNonQuery(sqlCmd);	//Remove all current assignments
			sqlCmd.Clear();
		
			for (int idx = 0; idx<nUbound;idx++)
			{
				TRACKIT_ID idLinkID = arrAssignedItems[idx];
				sqlCmd.Append("INSERT INTO CUSTOMTEMPLATEASSIGN VALUES(", idCustomTemplate);
				sqlCmd.Append(",", idLinkID);
				sqlCmd.Append(");");
			}

			// This is skipped when the list is empty, which leaves the template with no
			// assignments.
			if (sqlCmd.Length > 0)
			{
				con.ExecuteNonQuery(sqlCmd);
			}			
		}
		/// <summary>
		/// Saves the values to a custom field template.
		/// </summary>
		/// <param name="sXml">The xml to use to save the values.</param>
		/// <param name="idCustomTemplate">The custom template id.</param>
		/// <param name="sType">The type.</param>
		/// <param name="siState">siState used to access user info for this call.</param>
		/// <returns>The results of the inserted and updated values.</returns>
		public static CDBResultList SaveValues(string sXml, TRACKIT_ID idCustomTemplate, string sType, CStateInfo siState)
		{
			CDBResultList dbrl = new CDBResultList();
			dbrl.ElementName = CONSTANTS.XMLTAG_CUSTOMTEMPLATE_VALUES;
			CDBResult dbr = null;

			TRACKIT_ID idValueID;
			string sValue;
			bool bDefault;

			CNorleraXmlTextReader xmlReader = new CNorleraXmlTextReader(sXml);

			//Delete the records first, in case two have the same value but different ID's an error does not occur on update
			while(xmlReader.Read())
			{
				if (xmlReader.NodeType == System.Xml.XmlNodeType.Element)
				{
					string sNodeName = xmlReader.Name;
					switch (sNodeName)
					{
						case CONSTANTS.XMLTAG_DELETED:
						XmlTextReader rdDeletedNames = 
							new XmlTextReader(xmlReader.ReadInnerXml(), System.Xml.XmlNodeType.Element, null);
						while(rdDeletedNames.Read())
							if (rdDeletedNames.Name == "ID" && rdDeletedNames.NodeType == System.Xml.XmlNodeType.Element)
							{
								//Move to Value
								rdDeletedNames.Read();
								DeleteValue(TRACKIT_ID.Parse(rdDeletedNames.Value), siState);
							}
							break;		
					}
				}
			}
			// The XML is read a second time, because the first pass consumed the reader.
			xmlReader = new CNorleraXmlTextReader(sXml);
			while(xmlReader.Read())
			{
				if (xmlReader.NodeType == System.Xml.XmlNodeType.Element)
				{
					string sNodeName = xmlReader.Name;
					switch (sNodeName)
					{
						case CONSTANTS.XMLTAG_CUSTOMTEMPLATE_VALUE:
							idValueID = xmlReader.GetAttID("ID");
							sValue = xmlReader["VALUE"];
							bDefault = xmlReader.GetAttBool("DEFAULT");

							if (idValueID == -1)
							{
								// Blank new values are silently ignored rather than rejected.
								if (sValue.Length > 0)	//Save new values only if not blank
								{
									idValueID = InsertValue(idCustomTemplate, sType, sValue, bDefault, siState);
									dbr = new CDBResult(idValueID);
									dbrl.AddInsertResult(dbr);
								}
							}
							else 
							{
								if (sValue.Length > 0)
								{
									UpdateValue(idValueID, idCustomTemplate, sType, sValue, bDefault, siState);
									dbr = new CDBResult(idValueID);
									dbrl.AddUpdateResult(dbr);
								}
								else
								{
									// Clearing the text of an existing value deletes that value.
									DeleteValue(idValueID, siState);
								}
							}
						break;						
					}
				}
			}
			return dbrl;
		}
		/// <summary>
		/// Inserts a new custom field template value.
		/// </summary>
		/// <param name="idCustomTemplate">The id of the custom field.</param>
		/// <param name="sType">The type of the custom field.</param>
		/// <param name="sValue">The value.</param>
		/// <param name="bDefault">Whether or not this value is the default for this field.</param>
		/// <param name="siState">siState used to access user info for this call.</param>
		/// <returns>The new ID.</returns>
		public static TRACKIT_ID InsertValue(TRACKIT_ID idCustomTemplate, string sType, string sValue, bool bDefault, CStateInfo siState)
		{
			CStringBuilderSQL sqlCmd = new CStringBuilderSQL();
			CNorleraConnection con = siState.Connection;

			ValidateValueData(-1, idCustomTemplate, sType, sValue, bDefault, con);
			TRACKIT_ID id = CDatabase.GetNextID("CUSTOMTEMPLATEVALUE", con);

			sqlCmd.Append("INSERT INTO CUSTOMTEMPLATEVALUE VALUES (", id);
			sqlCmd.Append(",", idCustomTemplate);
			sqlCmd.Append(",'", sValue);
			sqlCmd.Append("','", bDefault);
			sqlCmd.Append("');");

			con.ExecuteNonQuery(sqlCmd);
			return id;
		}
		/// <summary>
		/// Updates an existing custom field template value.
		/// </summary>
		/// <param name="idId">The id of the custom field value to update.</param>
		/// <param name="idCustomTemplate">The id of the custom field.</param>
		/// <param name="sType">The type of the custom field.</param>
		/// <param name="sValue">The value.</param>
		/// <param name="bDefault">Whether or not this value is the default for this field.</param>
		/// <param name="siState">siState used to access user info for this call.</param>
		/// <returns>True once the update has been performed.</returns>
		public static bool UpdateValue(TRACKIT_ID idId, TRACKIT_ID idCustomTemplate, string sType, string sValue, bool bDefault, CStateInfo siState)
		{
			CStringBuilderSQL sqlCmd = new CStringBuilderSQL();
			CNorleraConnection con = siState.Connection;

			ValidateValueData(idId, idCustomTemplate, sType, sValue, bDefault, con);

			sqlCmd.Append("UPDATE CUSTOMTEMPLATEVALUE SET ");

			sqlCmd.Append("CUSTOMTEMPLATE='", idCustomTemplate);
			sqlCmd.Append("',VALUE='", sValue);
			sqlCmd.Append("',[DEFAULT]='", bDefault);
			sqlCmd.Append("'");
	
			sqlCmd.Append(" WHERE ID=", idId);
			sqlCmd.Append(";");

			con.ExecuteNonQuery(sqlCmd);
			return true;
		}
		/// <summary>
		/// Deletes an existing custom field template value.
		/// </summary>
		/// <param name="idItem">The id of the custom field value to delete.</param>
		/// <param name="siState">siState used to access user info for this call.</param>
		/// <returns>True once the delete has been performed.</returns>
		public static bool DeleteValue(TRACKIT_ID idItem, CStateInfo siState)
		{
			CStringBuilderSQL sqlCmd = new CStringBuilderSQL();
			CNorleraConnection con = siState.Connection; 

			sqlCmd.Append("DELETE CUSTOMTEMPLATEVALUE WHERE ID=", idItem);
			sqlCmd.Append(";");
			
			con.ExecuteNonQuery(sqlCmd);
			return true;
		}	
		/// <summary>
		/// Validate the data and ensure the value is unique for the custom field template.
		/// </summary>
		/// <param name="idId">The id of the customer field value currently being edited, if any.</param>
		/// <param name="idCustomTemplate">The id of the parent custom field.</param>
		/// <param name="sType">The type of the parent custom field.</param>
		/// <param name="sValue">The value.</param>
		/// <param name="bDefault">Whether or not this is the default for this field.</param>
		/// <param name="conTI">The connection object to use.</param>
		public static  void ValidateValueData(TRACKIT_ID idId, TRACKIT_ID idCustomTemplate, string sType, string sValue, bool bDefault, CNorleraConnection conTI)
		{
			if (sValue.Trim() == "")
			{
				throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_CUSTOMTEMPLATE_VALUE"), ECustomTemplateAPIError.eValidateCustomTemplateValueEmpty);
			}

			// The result is discarded. The call is made only to check that the string is in the
			// custom field date format.
			if (sType == CONSTANTS.CF_TYPE_DATE)
			{
				CTimeConvert.CustomFieldDateStringToDate(sValue);
			}								
			
			CStringBuilderSQL sqlCmd = new CStringBuilderSQL();
			sqlCmd.Append("SELECT VALUE, [DEFAULT] FROM CUSTOMTEMPLATEVALUE WHERE CUSTOMTEMPLATE=", idCustomTemplate);
			// The row being updated is excluded, so it is not counted against itself. -1 matches
			// no row when inserting.
			sqlCmd.Append(" AND  ID<>", idId);
			
			// The count starts at 1 for the row being saved. For example, two other values plus
			// this one gives iCnt = 3, which is rejected unless the field is a choice type.
			int iCnt = 1;  //We are going to insert/update a record, thats why we start at 1, accounts for new row
			// The default count works the same way: one existing default plus a new default gives
			// 2, which only multi choice fields allow.
			int iDefaultCount = bDefault ? 1 : 0;  //Assume we are edit/inserting a default

			CNorleraDataReader dreader = conTI.ExecuteReader(sqlCmd);	
			while (dreader.Read())
			{
				// The comparison is done in C# and is case sensitive. "A" and "a" count as
				// different values here.
				if (sValue == dreader.GetString("VALUE"))
				{
					throw new CTIAPIException(GetValidateUniqueNameError("Custom Field Template Value"), ECustomTemplateAPIError.eValidateCustomTemplateValueUnique);
				}
				if (dreader.GetBool("DEFAULT"))
					iDefaultCount++;
				iCnt++;
				
			}
			dreader.Close();	//Close the reader early just in case we have error

			// Fields that are not choice fields hold exactly one value, and that value must be
			// flagged as the default.
			if (sType != CONSTANTS.CF_TYPE_MULTI_CHOICE &&
				sType != CONSTANTS.CF_TYPE_EXCLUSIVE_CHOICE)
			{
				if (iCnt > 1)
				{
					throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_CUSTOMTEMPLATE_VALUE_ENTRIES"), ECustomTemplateAPIError.eValidateCustomTemplateValueEntries);
				}
				if (!bDefault)
				{
					throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_CUSTOMTEMPLATE_VALUE_SINGLE_DEFAULT"), ECustomTemplateAPIError.eValidateCustomTemplateSingleValueDefault);
				}
			}

			//Only multi choice can have more than one default
			if (sType != CONSTANTS.CF_TYPE_MULTI_CHOICE && iDefaultCount > 1)
			{
				throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_CUSTOMTEMPLATE_VALUE_DEFAULTS"), ECustomTemplateAPIError.eValidateCustomTemplateValueDefaults);
			}
							
		}
		/// <summary>
		/// Deletes existing custom field template types.
		/// </summary>
		/// <param name="sXml">XML representing the ids of the custom templates to delete.</param>
		/// <param name="siState">siState used to access user info for this call.</param>
		/// <returns>Global error handler should handle all failures.</returns>
		[WMSupport()]
		public static string Delete(string sXml, CStateInfo siState)
		{
			CTRACKIT_IDList arrIDList = CTrackITAPIBO.ParseIDSchema(sXml);
			int iCnt = arrIDList.Count;
			//Delete records
			for (int i = 0; i < iCnt; i++)
			{
				Delete(arrIDList[i], siState);
			}
			return "";
		}
		/// <summary>
		/// Deletes one custom template type.
		/// </summary>
		/// <param name="idItem">The ID.</param>
		/// <param name="siState">siState used to access user info for this call.</param>
		/// <returns>True once the delete has been performed or the item does not exist.</returns>
		public static bool Delete(TRACKIT_ID idItem, CStateInfo siState)
		{
			CStringBuilderSQL sqlCmd = new CStringBuilderSQL();			
			CNorleraConnection con = siState.Connection;

			//Dont perform delete if item does not exist
			if (idItem == -1 || !CTrackITAPIBO.ObjectExists("CUSTOMTEMPLATE", idItem, siState))
				return true;

			//Get the link type to get the proper audit element
			sqlCmd.Append("SELECT LINKTYPE FROM CUSTOMTEMPLATE WHERE ID=", idItem);
			string sLinkType = con.ExecuteScalarString(sqlCmd);
			sqlCmd.Clear();

			// Child rows are deleted before their parents: entered values, custom rows, template
			// values, assignments, and finally the template row itself.
			sqlCmd.Append("DELETE FROM TEMPCUSTOMVALUE WHERE TEMPCUSTOM IN (SELECT ID FROM TEMPCUSTOM WHERE CUSTOMTEMPLATE=", idItem);
			sqlCmd.Append(");");
			sqlCmd.Append("DELETE FROM TEMPCUSTOM WHERE CUSTOMTEMPLATE=", idItem);
			sqlCmd.Append(";");
			
			sqlCmd.Append("DELETE FROM CUSTOMVALUE WHERE CUSTOM IN (SELECT ID FROM CUSTOM WHERE CUSTOMTEMPLATE=", idItem);
			sqlCmd.Append(");");
			sqlCmd.Append("DELETE FROM CUSTOM WHERE CUSTOMTEMPLATE=", idItem);
			sqlCmd.Append(";");
						
			sqlCmd.Append("DELETE FROM CUSTOMTEMPLATEVALUE WHERE CUSTOMTEMPLATE=", idItem);
			sqlCmd.Append(";");

			sqlCmd.Append("DELETE FROM CUSTOMTEMPLATEASSIGN WHERE CUSTOMTEMPLATE=", idItem);
			sqlCmd.Append(";");

			sqlCmd.Append("DELETE FROM CUSTOMTEMPLATE WHERE ID=", idItem);
			sqlCmd.Append(";");

			// Deletes are audited only at the SuperAdmin level, while inserts and updates are
			// audited at the Admin level.
			if (siState.AuditLevel >= EAuditLevel.SuperAdmin )
			{
				CAuditTrail.BuildSqlForAddAuditDelete(GetAuditObjectForType(sLinkType), idItem.ToString(), sqlCmd, siState);
			}

			siState.Connection.ExecuteNonQuery(sqlCmd);
			return true;
		}		
		/// <summary>
		///Returns the xml for a custom field template type and its values.
		/// </summary>
		/// <param name="sXml">XML holding the ID of the custom template type.</param>
		/// <param name="siState">siState used to access user info for this call.</param>
		/// <returns>XML describing the custom template, its assignments and its values.</returns>
		[WMSupport(Transacted=false, ValidateXml=true)]
		public static string GetInfo(string sXml, CStateInfo siState)
		{
			CNorleraConnection con = siState.Connection;		
			CStringBuilderSQL sqlCmd = new CStringBuilderSQL();
			CStringBuilderXML sbXml = new CStringBuilderXML(false);

			TRACKIT_ID idID = CTrackITAPIBO.ParseGetInfoSchema(sXml);
			sqlCmd.Append("SELECT * FROM CUSTOMTEMPLATE WHERE ID=", idID);
			
			CNorleraDataReader dreader = con.ExecuteReader(sqlCmd);	
			try
			{
				if (dreader.Read()) //If not return..
				{
					TRACKIT_ID id = dreader.GetID("ID");
					string sLinkType = dreader.GetString("LINKTYPE");
					
					// <CUSTOMTEMPLATE ID="" LINKTYPE="" TYPE="" NAME="" REQUIRED="" DESC="" HIDE="">
					sbXml.AppendStartTagNoClose(CONSTANTS.XMLTAG_CUSTOMTEMPLATE);
					sbXml.Append(" ID=\"", id);
					sbXml.Append("\" LINKTYPE=\"", sLinkType);
					sbXml.Append("\" TYPE=\"", dreader.GetString("TYPE"));
					sbXml.Append("\" NAME=\"", dreader.GetString("NAME"));
					sbXml.Append("\" REQUIRED=\"", dreader.GetString("REQUIRED"));
					sbXml.Append("\" DESC=\"", dreader.GetString("DESC"));
					sbXml.Append("\" HIDE=\"", dreader.GetString("HIDE"));
					sbXml.Append("\">");
					// The reader is closed before the nested queries run on the same connection.
					// The finally block closes it a second time.
					dreader.Close();
					
					BuildXmlForAssignments(id, sLinkType, sbXml, true, siState);
					BuildXmlForAssignments(id, sLinkType, sbXml, false, siState);
					BuildXmlForValues(id, sbXml, siState);
					sbXml.AppendEndTag(CONSTANTS.XMLTAG_CUSTOMTEMPLATE);										
				}
				else
				{
					throw new CTIAPIException(CTIResource.GetString("IDS_ERROR_RECORD_NOT_FOUND"));
				}
								
			}
			catch(Exception exp) 
			{							
				// Every failure, including the not found error above, is rethrown carrying only
				// the message. The original error code and stack are lost.
				throw new CTIAPIException(exp.Message);
			}
			finally
			{				
				dreader.Close();
			}
			return sbXml;			
		}
		/// <summary>
		/// Builds the XML for the custom field template values.
		/// </summary>
		/// <param name="idCustomTemplate">The id of the parent custom field value.</param>
		/// <param name="sbXml">The string builder to place the xml in.</param>
		/// <param name="siState">siState used to access user info for this call.</param>
		public static void BuildXmlForValues(TRACKIT_ID idCustomTemplate, CStringBuilderXML sbXml, CStateInfo siState)
		{
			CNorleraConnection con = siState.Connection;		
			CStringBuilderSQL sqlCmd = new CStringBuilderSQL();
			
			sqlCmd.Append("SELECT ID, VALUE, [DEFAULT] FROM CUSTOMTEMPLATEVALUE WHERE CUSTOMTEMPLATE=", idCustomTemplate);
			sbXml.AppendStartTag(CONSTANTS.XMLTAG_CUSTOMTEMPLATE_VALUES);

			CNorleraDataReader dreader = con.ExecuteReader(sqlCmd);	
			while (dreader.Read()) 
			{					
				sbXml.AppendStartTagNoClose(CONSTANTS.XMLTAG_CUSTOMTEMPLATE_VALUE);
				sbXml.Append(" ID=\"", dreader.GetID("ID"));
				sbXml.Append("\" VALUE=\"", dreader.GetString("VALUE"));
				// DEFAULT is read as a bool here, while GetInfo writes REQUIRED and HIDE as raw
				// strings.
				sbXml.Append("\" DEFAULT=\"", dreader.GetBool("DEFAULT"));
				sbXml.Append("\"/>");
			}
			dreader.Close();	
						
			sbXml.AppendEndTag(CONSTANTS.XMLTAG_CUSTOMTEMPLATE_VALUES);
		}
		/// <summary>
		///Returns the available and assigned items for the custom template.
		/// </summary>
		/// <param name="sXml">XML representing the id and link type of the custom template.</param>
		/// <param name="siState">siState used to access user info for this call.</param>
		/// <returns>XML with the available and assigned items.</returns>
		[WMSupport(Transacted=false, ValidateXml=true)]
		public static string GetAssignments(string sXml, CStateInfo siState)
		{
			CNorleraXmlTextReader xmlReader = new CNorleraXmlTextReader(sXml);		
			CStringBuilderXML sbXml = new CStringBuilderXML(false);
				
			// Only the first node is read, so the ID and link type must be attributes of the root
			// element.
			xmlReader.Read(); 
			TRACKIT_ID idCustomTemplate = xmlReader.GetAttID("CUSTOMTEMPLATEID");
			string sCustomTemplateLinkType = xmlReader["CUSTOMTEMPLATELINKTYPE"];
					
			sbXml.AppendStartTag(CONSTANTS.XMLTAG_RESULTS);                    
			
			BuildXmlForAssignments(idCustomTemplate, sCustomTemplateLinkType, sbXml, true, siState);
			BuildXmlForAssignments(idCustomTemplate, sCustomTemplateLinkType, sbXml, false, siState);

			sbXml.AppendEndTag(CONSTANTS.XMLTAG_RESULTS);

			xmlReader.Close();
			return sbXml;
		}
		/// <summary>
		/// Builds the XML for available and assigned lists.
		/// </summary>
		/// <param name="idCustomTemplate">The id of the custom template.</param>
		/// <param name="sLinkType">The link type.</param>
		/// <param name="sbXml">The string builder to place the xml in.</param>
		/// <param name="bAvailable">Whether or not the lists is for available (true) or assigned (false) items.</param>
		/// <param name="siState">siState used to access user info for this call.</param>
		public static void BuildXmlForAssignments(TRACKIT_ID idCustomTemplate, string sLinkType, CStringBuilderXML sbXml, bool bAvailable, CStateInfo siState)
		{
			CStringBuilderSQL sqlCmd = new CStringBuilderSQL();
			CNorleraConnection con = siState.Connection;

			sqlCmd.Append("SELECT COUNT(*) FROM CUSTOMTEMPLATEASSIGN WHERE CUSTOMTEMPLATE = ", idCustomTemplate);
			// This is true when the template has no assignment rows at all, despite the name. The
			// XOR below depends on this exact meaning.
			bool bIsAssigned = (con.ExecuteScalarInt(sqlCmd) == 0);
			
			string sName;
			if (bAvailable)
				sName = CONSTANTS.XMLTAG_CUSTOMTEMPLATE_AVAILABLE_ASSIGNS;
			else
				sName = CONSTANTS.XMLTAG_CUSTOMTEMPLATE_ASSIGNED_ASSIGNS;

            sbXml.AppendStartTag(sName);
			if (sLinkType != CONSTANTS.LINKTYPE_TRANS && sLinkType != CONSTANTS.LINKTYPE_ACTEXP)
			{				
				sbXml.AppendEndTag(sName);
				return;
			}

			// With no assignment rows every item appears in the assigned list, so the available
			// list stays empty.
			if (bAvailable && bIsAssigned)
			{
				// There are no available items because all items have been assigned
				sbXml.AppendEndTag(sName);
				return;
			}

			string sTable, sWhere;
			GetSqlInfoForLinkType(sLinkType, out sTable, out sWhere);
			
			CStringBuilderSQL sqlWhere = new CStringBuilderSQL();
			
			sqlWhere.Append(sWhere);
			
			// For a template not yet saved (-1) no assignment filter is added, so every item of
			// the link type is returned in both lists.
			if (idCustomTemplate != -1)
			{
				if (sqlWhere.Length > 0)
				{
					// This needs no leading space because the link type clause always ends in a
					// number.
					sqlWhere.Append("AND ");
				}
				
				// With the XOR, a template that has assignments lists unassigned items as
				// available (NOT IN) and its assigned items as assigned (IN). A template with none
				// lists every item as assigned (NOT IN an empty set), so having no assignments
				// means it applies to all items.
				if (bAvailable ^ bIsAssigned)
				{
					sqlWhere.Append("ID NOT IN (SELECT LINKID FROM CUSTOMTEMPLATEASSIGN WHERE CUSTOMTEMPLATE=", idCustomTemplate);
				}
				else
				{
					sqlWhere.Append("ID IN (SELECT LINKID FROM CUSTOMTEMPLATEASSIGN WHERE CUSTOMTEMPLATE=", idCustomTemplate);
				}
				
				sqlWhere.Append(")");
					
			}
			
			sqlCmd.Clear();
			sqlCmd.Append("SELECT ID,NAME FROM ");
			sqlCmd.Append(sTable);
			sqlCmd.Append(" WHERE ");
			sqlCmd.Append(sqlWhere);

			CNorleraDataReader dreader = con.ExecuteReader(sqlCmd);	
			while (dreader.Read()) 
			{					
				sbXml.AppendStartTagNoClose(CONSTANTS.XMLTAG_CUSTOMTEMPLATE_ASSIGN_ITEM);
				sbXml.Append(" ID=\"", dreader.GetID("ID"));
				sbXml.Append("\" NAME=\"", dreader.GetString("NAME"));
				sbXml.Append("\"/>");
			}
			dreader.Close();	
		
			sbXml.AppendEndTag(sName);
		}		
		/// <summary>
		/// Gets the SQL table and where information for the given link type.
		/// </summary>
		/// <param name="sLinkType">The sLinkType.</param>
		/// <param name="sTable">The sTable out parameter that the table should be placed in.</param>
		/// <param name="sWhere">The sWhere out parameter that the where portion of the query should be placed in.</param>
		protected static void GetSqlInfoForLinkType(string sLinkType, out string sTable, out string sWhere)
		{		
			CStringBuilderSQL sqlWhere = new CStringBuilderSQL();

			// Other link types leave the table and the where clause empty. Callers check the link
			// type before calling.
			sTable = "";

			if (sLinkType == CONSTANTS.LINKTYPE_TRANS)
			{
				sTable = "TASK";
				// Rows with an ID below 100 are left out of the list of items that can be
				// assigned.
				sqlWhere.Append("ID>=", 100);
			}
			else if (sLinkType == CONSTANTS.LINKTYPE_ACTEXP)
			{
				sTable = "[GROUP]";
				// Only groups of the expense type can be assigned for the actual expense link
				// type.
				sqlWhere.Append("TYPE='", CONSTANTS.GROUP_TYPE_EXPENSE);
				sqlWhere.Append("' AND ID>=", 100);
			}
		
			sWhere = sqlWhere;
		}
		/// <summary>
		/// Gets the audit type based on the link type.
		/// </summary>
		/// <param name="sLinkType">Type of the link.</param>
		/// <returns>The audit object name for the link type.</returns>
		public static string GetAuditObjectForType(string sLinkType)
		{
			// A link type with no match returns " Custom Field Template", starting with a space
			// and with no prefix.
			string sRetVal = "";
			if (sLinkType == CONSTANTS.LINKTYPE_ACTEXP)
			{
				sRetVal = "Actual Expenses";
			}
			if (sLinkType == CONSTANTS.LINKTYPE_CLIENT)
			{
				sRetVal = "Clients";
			}
			if (sLinkType == CONSTANTS.LINKTYPE_EMPLOYEE)
			{
				sRetVal = "Employees";
			}
			if (sLinkType == CONSTANTS.LINKTYPE_GROUP)
			{
				sRetVal = "Groups";
			}
			if (sLinkType == CONSTANTS.LINKTYPE_INVOICE)
			{
				sRetVal = "Receivables";
			}
			if (sLinkType == CONSTANTS.LINKTYPE_OVERTIME)
			{
				sRetVal = "Overtime";
			}
			if (sLinkType == CONSTANTS.LINKTYPE_PROJECT)
			{
				sRetVal = "Projects";
			}
			if (sLinkType == CONSTANTS.LINKTYPE_RATE)
			{
				sRetVal = "Rates";
			}
			if (sLinkType == CONSTANTS.LINKTYPE_REGION)
			{
				sRetVal = "Regions";
			}
			if (sLinkType == CONSTANTS.LINKTYPE_TASK)
			{
				sRetVal = "Tasks";
			}
			if (sLinkType == CONSTANTS.LINKTYPE_TRANS)
			{
				sRetVal = "Time Entry";
			}
			if (sLinkType == CONSTANTS.LINKTYPE_ESTEXP)
			{
				sRetVal = "Estimated Expenses";
			}
			return sRetVal + " Custom Field Template";
		}
		#endregion
	}
}
