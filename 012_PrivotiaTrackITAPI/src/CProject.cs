/*
 * Saves, reads, deletes and copies project records by building SQL text and running it on the
 * connection held in the CStateInfo that each call receives. Save reads a stream of project
 * elements from XML and sends each one to Insert when its ID is -1, or to Update otherwise. Both
 * call ValidateData first and may add audit SQL to the same batch. Delete collects the delete SQL
 * for dependent rows from several other classes into one builder, puts the project row and its
 * additional info last, and runs it all in one call. Copy runs GetInfo, a copy-values transform
 * and Save for each source ID, then copies assignments and workflows onto the new ID.
 */
using System;
using System.Xml;
using Privotia.Shared;
using System.Text;

namespace Privotia.TrackITAPI
{
    /// <summary>
    /// Summary description for CProject.
    /// </summary>
    public class CProject : CTrackITAPIBO
    {
        public CProject()
        {
        }

        /// <summary>
        /// Reads the XML one node at a time. Each project element's attributes become one insert or
        /// update, each outcome goes into a result list, and that list is returned as an XML
        /// document under the projects tag.
        /// </summary>
        [Privotia.TrackITAPI.WMSupport()]
        public static string Save(string sXml, CStateInfo siState)
        {
            CDBResultList oList = new CDBResultList();
            oList.ElementName = CONSTANTS.XMLTAG_PROJECTS;
            CDBResult oResult = null;
            CNorleraXmlTextReader oXML = new CNorleraXmlTextReader(sXml);
            // idItem starts at 0 and is not reset between nodes, so every later node is handled
            // with the most recent project's ID and result.
            TRACKIT_ID idItem = (TRACKIT_ID)0L;

            while (oXML.Read())
            {
                if (oXML.NodeType == XmlNodeType.Element && oXML.Name == CONSTANTS.XMLTAG_PROJECT)
                {
                    idItem = oXML.GetAttID("ID");
                    TRACKIT_ID idClient = oXML.GetAttID("CLIENT");
                    string sName = oXML["NAME"];
                    TRACKIT_ID idLeader = oXML.GetAttID("LEADER");
                    string sDesc = oXML["DESC"];
                    string sStatus = oXML["STATUS"];
                    TRACKIT_ID idGroup = oXML.GetAttID("GROUP");
                    DateTime dStart = oXML.GetAttDate("START");
                    DateTime dEnd = oXML.GetAttDate("END");
                    string sBill = oXML["BILL"];
                    double dCost = oXML.GetAttDouble("COST");
                    bool bActAssOnly = oXML.GetAttBool("ACTASSONLY");
                    bool bResEntry = oXML.GetAttBool("RESENTRY");
                    //For backwards compatibility, if TRABILLABLE isn't explicitly in the XML, get the default from the database
                    bool bTraBillable = (oXML["TRABILLABLE"] != null) ? oXML.GetAttBool("TRABILLABLE") : COptions.IsTraBillableDefault(siState.Connection);
                    bool bExpBillable = (oXML["EXPBILLABLE"] != null) ? oXML.GetAttBool("EXPBILLABLE") : COptions.IsExpBillableDefault(siState.Connection);
                    int iTarget = oXML.GetAttInt("TARGET");
                    string sLink = oXML["LINK"];
                    string sLinkpath = oXML["LINKPATH"];
                    bool bArchive = oXML.GetAttBool("ARCHIVE");
                    string sOutside = oXML["OUTSIDE"];
                    bool bHide = oXML.GetAttBool("HIDE");
                    string sIntegrate = oXML["INTEGRATE"];

                    // An ID of -1 marks a new project. Insert returns the newly allocated ID,
                    // which replaces idItem so that additional info read after this element links
                    // to the new row.
                    if ((long)idItem == -1)
                    {
                        idItem = Insert(idClient, sName, idLeader, sDesc, sStatus, idGroup, dStart, dEnd, sBill, dCost, bActAssOnly, bResEntry, bTraBillable, bExpBillable, iTarget, sLink, sLinkpath, bArchive, sOutside, bHide, sIntegrate, siState);
                        oResult = new CDBResult(idItem);
                        oList.AddInsertResult(oResult);
                    }
                    else
                    {
                        // Any other ID is treated as an existing row. Update does not check that
                        // the row exists, so an unknown ID changes no rows.
                        Update(idItem, idClient, sName, idLeader, sDesc, sStatus, idGroup, dStart, dEnd, sBill, dCost, bActAssOnly, bResEntry, bTraBillable, bExpBillable, iTarget, sLink, sLinkpath, bArchive, sOutside, bHide, sIntegrate, siState);
                        oResult = new CDBResult(idItem);
                        oList.AddUpdateResult(oResult);
                    }
                }
                // Runs for every node the reader visits, not just project elements. Before the
                // first project element it receives idItem 0 and a null oResult.
                CXmlGeneral.ParseAdditionalInfo(oXML, idItem, CONSTANTS.LINKTYPE_PROJECT, oResult, siState);
            }
            oXML.Close();
            return oList.ToXMLDocument();
        }

        /// <summary>
        /// Has BuildSqlForProjectInsert put the insert, and any audit insert, into one builder,
        /// then runs that builder in a single call. The ID it returns was reserved while the SQL
        /// was being built.
        /// </summary>
        public static TRACKIT_ID Insert(
            TRACKIT_ID idClient,
            string sName,
            TRACKIT_ID idLeader,
            string sDesc,
            string sStatus,
            TRACKIT_ID idGroup,
            DateTime dStart,
            DateTime dEnd,
            string sBill,
            double dCost,
            bool bActAssOnly,
            bool bResEntry,
            bool bTraBillable,
            bool bExpBillable,
            int iTarget,
            string sLink,
            string sLinkpath,
            bool bArchive,
            string sOutside,
            bool bHide,
            string sIntegrate,
            CStateInfo siState)
        {
            CStringBuilderSQL sb = new CStringBuilderSQL();

            TRACKIT_ID idItem = BuildSqlForProjectInsert(idClient, sName, idLeader, sDesc, sStatus, idGroup,
                dStart, dEnd, sBill, dCost, bActAssOnly, bResEntry, bTraBillable, bExpBillable, iTarget, sLink,
                sLinkpath, bArchive, sOutside, bHide, sIntegrate, sb, siState);
            siState.Connection.ExecuteNonQuery(sb);
            return idItem;
        }

        /// <summary>
        /// Only builds SQL and never runs it; the caller runs the builder it passed in. Validation
        /// happens first, so a rejected project adds nothing to sbInsert.
        /// </summary>
        public static TRACKIT_ID BuildSqlForProjectInsert(
            TRACKIT_ID idClient,
            string sName,
            TRACKIT_ID idLeader,
            string sDesc,
            string sStatus,
            TRACKIT_ID idGroup,
            DateTime dStart,
            DateTime dEnd,
            string sBill,
            double dCost,
            bool bActAssOnly,
            bool bResEntry,
            bool bTraBillable,
            bool bExpBillable,
            int iTarget,
            string sLink,
            string sLinkpath,
            bool bArchive,
            string sOutside,
            bool bHide,
            string sIntegrate,
            CStringBuilderSQL sbInsert,
            CStateInfo siState)
        {
            CNorleraConnection conTI = siState.Connection;
            // Passing -1 as the ID makes the duplicate-name check's ID<>-1 condition exclude no
            // stored project, so every project of the client is compared.
            ValidateData((TRACKIT_ID)(-1L), idClient, sName, dStart, dEnd, bArchive, conTI);
            TRACKIT_ID idItem = CDatabase.GetNextID("PROJECT", conTI);
            string sID = idItem.ToString();

            // The INSERT has no column list, so these values must follow the PROJECT table's
            // column order exactly. Text, dates and flags are wrapped in quotes; IDs and numbers
            // are not.
            sbInsert.Append("INSERT INTO PROJECT VALUES (", idItem);
            sbInsert.Append(",", idClient);
            sbInsert.Append(",\'", sName);
            sbInsert.Append("\',", idLeader);
            sbInsert.Append(",\'", sDesc);
            sbInsert.Append("\',\'", sStatus);
            sbInsert.Append("\',", idGroup);
            sbInsert.Append(",\'", dStart);
            sbInsert.Append("\',\'", dEnd);
            sbInsert.Append("\',\'", sBill);
            sbInsert.Append("\',", dCost);
            sbInsert.Append(",\'", bActAssOnly);
            sbInsert.Append("\',\'", bResEntry);
            sbInsert.Append("\',\'", bTraBillable);
            sbInsert.Append("\',\'", bExpBillable);
            sbInsert.Append("\',", iTarget);
            sbInsert.Append(",\'", sLink);
            sbInsert.Append("\',\'", sLinkpath);
            sbInsert.Append("\',\'", bArchive);
            sbInsert.Append("\',\'", sOutside);
            sbInsert.Append("\',\'", bHide);
            sbInsert.Append("\',\'", sIntegrate);
            sbInsert.Append("\');");

            // When the audit level is SIGNIFICANT or higher, the audit record is appended to the
            // same builder, so it runs in the same batch as the insert.
            if (siState.AuditLevel >= AUDIT_LEVEL.SIGNIFICANT)
            {
                CAuditTrail.BuildSqlForAddAuditInsert("Projects", sID, sName, sbInsert, siState);
            }
            return idItem;
        }

        /// <summary>
        /// Validates the data, then overwrites every column of the row in one UPDATE statement.
        /// Returns true in every case where it does not throw.
        /// </summary>
        public static bool Update(
            TRACKIT_ID idProject, 
            TRACKIT_ID idClient,
            string sName,
            TRACKIT_ID idLeader,
            string sDesc,
            string sStatus,
            TRACKIT_ID idGroup,
            DateTime dStart,
            DateTime dEnd,
            string sBill,
            double dCost,
            bool bActAssOnly,
            bool bResEntry,
            bool bTraBillable,
            bool bExpBillable,
            int iTarget,
            string sLink,
            string sLinkpath,
            bool bArchive,
            string sOutside,
            bool bHide,
            string sIntegrate,
            CStateInfo siState)            
        {
            CStringBuilderSQL sbUpdate = new CStringBuilderSQL();
            CNorleraConnection conTI = siState.Connection;
            string sID = idProject.ToString();

            ValidateData(idProject, idClient, sName, dStart, dEnd, bArchive, conTI);

            sbUpdate.Append("UPDATE PROJECT SET ");
            sbUpdate.Append("CLIENT=", idClient);
            sbUpdate.Append(",NAME=\'", sName);
            sbUpdate.Append("\',LEADER=", idLeader);
            // DESC, GROUP, START and END are written in brackets, the SQL Server way of quoting
            // identifiers, so they work as column names even where they clash with keywords.
            sbUpdate.Append(",[DESC]=\'", sDesc);
            sbUpdate.Append("\',STATUS=\'", sStatus);
            sbUpdate.Append("\',[GROUP]=", idGroup);
            sbUpdate.Append(",[START]=\'", dStart);
            sbUpdate.Append("\',[END]=\'", dEnd);
            sbUpdate.Append("\',BILL=\'", sBill);
            sbUpdate.Append("\',COST=", dCost);
            sbUpdate.Append(",ACTASSONLY=\'", bActAssOnly);
            sbUpdate.Append("\',RESENTRY=\'", bResEntry);
            sbUpdate.Append("\',TRABILLABLE=\'", bTraBillable);
            sbUpdate.Append("\',EXPBILLABLE=\'", bExpBillable);
            sbUpdate.Append("\',TARGET=", iTarget);
            sbUpdate.Append(",LINK=\'", sLink);
            sbUpdate.Append("\',LINKPATH=\'", sLinkpath);
            sbUpdate.Append("\',ARCHIVE=\'", bArchive);
            sbUpdate.Append("\',OUTSIDE=\'", sOutside);
            sbUpdate.Append("\',HIDE=\'", bHide);
            sbUpdate.Append("\',INTEGRATE=\'", sIntegrate);
            sbUpdate.Append("\' WHERE ID=", sID);
            sbUpdate.Append(";");

            // The audit SQL is added before the single ExecuteNonQuery, so the update and its
            // audit record run together.
            if (siState.AuditLevel >= AUDIT_LEVEL.SIGNIFICANT)
            {
                CAuditTrail.BuildSqlForAddAuditUpdate("Projects", sID, sbUpdate, siState);
            }
            conTI.ExecuteNonQuery(sbUpdate);
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="idProject"></param>
        /// <param name="idClient"></param>
        /// <param name="sProjectName"></param>
        /// <param name="dStart"></param>
        /// <param name="dFinish"></param>
        /// <param name="bArchive"></param>
        /// <param name="conTI"></param>
        internal static void ValidateData(TRACKIT_ID idProject, TRACKIT_ID idClient, string sProjectName, 
            DateTime dStart, DateTime dFinish, bool bArchive, CNorleraConnection conTI)
        {
            // Throws a CTIAPIException at the first rule that fails: a name that is blank after
            // trimming, a start date later than the finish date, a name already used by another
            // project of the same client, or project 99 flagged as archived. Equal start and
            // finish dates pass.
            CStringBuilderSQL sb = new CStringBuilderSQL();

            if (sProjectName.Trim() == "")
            {
                throw new CTIAPIException(GetValidateNameError(CONSTANTS.CT_TAG_PROJECT), CTIAPIException.ERROR_CODES.VALIDATE_NAME);
            }
            if (dStart > dFinish)
            {
                throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_PROJECT_START_DATE"), CTIAPIException.ERROR_CODES.VALIDATE_PROJECT_START_DATE);
            }

            // The name only has to be unique within one client. For example, updating project 12
            // of client 3 to the name Alpha counts the rows with ID<>12, CLIENT=3 and
            // NAME='Alpha'. Leaving out the row's own ID means that keeping an existing name is
            // not reported as a duplicate.
            sb.Append("SELECT COUNT(ID) FROM PROJECT WHERE ID<>", idProject);
            sb.Append(" AND CLIENT=", idClient);
            sb.Append(" AND NAME=\'", sProjectName);
            sb.Append("\'");
            int iCount = conTI.ExecuteScalarInt(sb);
            if (iCount > 0)
            {
                throw new CTIAPIException(GetValidateUniqueNameError(CONSTANTS.CT_TAG_PROJECT), CTIAPIException.ERROR_CODES.VALIDATE_UNIQUE_NAME);
            }
            // Project 99 can never be saved with the archive flag set. Its other fields are
            // checked the same way as any other project's.
            if ((long)idProject == 99)
            {
                if (bArchive)
                {
                    throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_PROJECT_ARCHIVE_LEAVE"), CTIAPIException.ERROR_CODES.VALIDATE_PROJECT_ARCHIVE_LEAVE);
                }
            }
        }


        /// <summary>
        /// Deletes the IDs in the order they were parsed. An exception for one ID stops the loop at
        /// that ID. On success the method returns an empty string.
        /// </summary>
        [Privotia.TrackITAPI.WMSupport()]
        public static string Delete(string sXml, CStateInfo siState)
        {
            CTRACKIT_IDList l = CTrackITAPIBO.ParseIDSchema(sXml);
            for (int i = 0; i < l.Count; i++)
            {
                Delete(l[i], siState);
            }
            return "";
        }

        /// <summary>
        /// Returns true and does nothing for ID -1 or for an ID with no PROJECT row. Project 99
        /// always throws. Otherwise every delete is added to sbDelete and runs in one
        /// ExecuteNonQuery at the end.
        /// </summary>
        public static bool Delete(TRACKIT_ID idItem, CStateInfo siState)
        {
            if ((long)idItem == -1)
            {
                return true;
            }
            if (!CTrackITAPIBO.ObjectExists("PROJECT", idItem, siState))
            {
                return true; //Success, since we ignore deletes if not found
            }
            if ((long)idItem == 99)
            {
                throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_PROJECT_DELETE_LEAVE"), CTIAPIException.ERROR_CODES.VALIDATE_PROJECT_DELETE_LEAVE);
            }

            CStringBuilderSQL sb = new CStringBuilderSQL();
            CStringBuilderSQL sbDelete = new CStringBuilderSQL();
            CNorleraConnection conTI = new CNorleraConnection();

            string sID = idItem.ToString();

            // Each helper only appends SQL that removes the project's rows in its own table.
            // Nothing runs until the final call, and these rows come before the project row
            // itself.
            CTrans.BuildSqlForRelationalTransDelete(idItem, "PROJECT", sbDelete, siState);
            CTempTrans.BuildSqlForRelationalTempTransDelete(idItem, "PROJECT", sbDelete, siState);
            CAssignment.BuildSqlForRelationalAssignDelete(idItem, "PROJECT", sbDelete, siState);
            CActualExpense.BuildSqlForRelationalActExpDelete(idItem, "PROJECT", sbDelete, siState);
            CTempActualExpense.BuildSqlForRelationalTempActExpDelete(idItem, "PROJECT", sbDelete, siState);
            CEstimatedExpense.BuildSqlForRelationalEstExpDelete(idItem, "PROJECT", sbDelete, siState);
            CSQL.BuildSqlForRelationalWorkflowDelete(idItem, sbDelete, siState);
            CSQL.BuildSqlForRelationalInvoiceDelete(idItem, sbDelete, siState);

            // For a project with LINK='T', tasks and groups whose OUTSIDE value starts with MSP:
            // and the project ID are deleted as well. For example, project 42 matches OUTSIDE LIKE
            // 'MSP:42%'.
            if (IsMSProject(idItem, siState))
            {
                //Unlinked project or group tasks should never be able to exist since the MSP bit is on the tasks
                sb.Append("SELECT ID FROM TASK WHERE OUTSIDE LIKE \'MSP:", sID);
                sb.Append("%'");
                // Unlike the deletes, these lookups run at once, because the IDs they return are
                // needed to build each task's delete SQL.
                CTRACKIT_IDList idsTask = BuildIDListFromSql(sb, siState);
                for (int i = 0; i < idsTask.Count; i++)
                {
                    CTask.BuildSqlForTaskDelete(idsTask[i], sbDelete, siState);
                }

                // sb is reused for the group query. Without Clear, the group SELECT would be added
                // to the end of the task SELECT.
                sb.Clear();
                sb.Append("SELECT ID FROM [GROUP] WHERE OUTSIDE LIKE \'MSP:", sID);
                sb.Append("%'");
                CTRACKIT_IDList idsGroup = BuildIDListFromSql(sb, siState);
                for (int i = 0; i < idsGroup.Count; i++)
                {
                    CGroup.BuildSqlForGroupDelete(idsGroup[i], sbDelete, siState);
                }
            }

            // The project row is deleted after all the SQL for its dependent rows.
            sbDelete.Append("DELETE FROM PROJECT WHERE ID=", sID);
            sbDelete.Append(";");

            //Additional Info deletes
            CSQL.BuildSQLForAdditionalInfoDelete(idItem, CONSTANTS.LINKTYPE_PROJECT, sbDelete, siState);

            // Deletes are audited from the CRITICAL level, while insert and update use the
            // SIGNIFICANT level.
            if (siState.AuditLevel >= AUDIT_LEVEL.CRITICAL)
            {
                CAuditTrail.BuildSqlForAddAuditDelete("Projects", sID, sbDelete, siState);
            }
            siState.Connection.ExecuteNonQuery(sbDelete);
            return true;
        }

        /// <summary>
        /// Reads one PROJECT row and writes it as a project element whose attribute names match the
        /// ones Save reads, which is what allows Copy to feed this output back into Save. Flag
        /// columns are returned as their stored strings.
        /// </summary>
        [Privotia.TrackITAPI.WMSupport(Transacted = false, ValidateXml = true)]
        public static string GetInfo(string sXml, CStateInfo siState)
        {
            CNorleraConnection conTI = siState.Connection;
            CStringBuilderSQL sb = new CStringBuilderSQL();
            CStringBuilderXML sbXML = new CStringBuilderXML(false);
            CNorleraDataReader rs;

            TRACKIT_ID idItem = CTrackITAPIBO.ParseGetInfoSchema(sXml);

            sb.Append("SELECT * FROM PROJECT WHERE ID=", idItem);
            rs = conTI.ExecuteReader(sb);
            try
            {
                // When no row matches, the not-found error is thrown here and then re-wrapped by
                // the catch below.
                if (rs.Read())
                {
                    sbXML.AppendStartTagNoClose(CONSTANTS.XMLTAG_PROJECT);
                    sbXML.Append(" ID=\"", rs.GetID("ID"));
                    sbXML.Append("\" CLIENT=\"", rs.GetID("CLIENT"));
                    sbXML.Append("\" NAME=\"", rs.GetString("NAME"));
                    sbXML.Append("\" LEADER=\"", rs.GetID("LEADER"));
                    sbXML.Append("\" DESC=\"", rs.GetString("DESC"));
                    sbXML.Append("\" STATUS=\"", rs.GetString("STATUS"));
                    sbXML.Append("\" GROUP=\"", rs.GetID("GROUP"));
                    sbXML.Append("\" START=\"", rs.GetDate("START"));
                    sbXML.Append("\" END=\"", rs.GetDate("END"));
                    sbXML.Append("\" BILL=\"", rs.GetString("BILL"));
                    sbXML.Append("\" COST=\"", rs.GetDouble("COST"));
                    sbXML.Append("\" ACTASSONLY=\"", rs.GetString("ACTASSONLY"));
                    sbXML.Append("\" RESENTRY=\"", rs.GetString("RESENTRY"));
                    sbXML.Append("\" TRABILLABLE=\"", rs.GetString("TRABILLABLE"));
                    sbXML.Append("\" EXPBILLABLE=\"", rs.GetString("EXPBILLABLE"));
                    sbXML.Append("\" TARGET=\"", rs.GetInt("TARGET"));
                    sbXML.Append("\" LINK=\"", rs.GetString("LINK"));
                    sbXML.Append("\" LINKPATH=\"", rs.GetString("LINKPATH"));
                    sbXML.Append("\" ARCHIVE=\"", rs.GetString("ARCHIVE"));
                    sbXML.Append("\" OUTSIDE=\"", rs.GetString("OUTSIDE"));
                    sbXML.Append("\" HIDE=\"", rs.GetString("HIDE"));
                    sbXML.Append("\" INTEGRATE=\"", rs.GetString("INTEGRATE"));
                    sbXML.Append("\">");
                    // Closes the reader before the common-data step, which gets siState and so the
                    // same connection. The finally block calls Close again.
                    rs.Close();

                    //Common data
                    CXmlGeneral.BuildXMLForCommonData(idItem, CONSTANTS.LINKTYPE_PROJECT, (TRACKIT_ID)0L, sbXML, siState);

                    sbXML.AppendEndTag(CONSTANTS.XMLTAG_PROJECT);
                }
                else
                {
                    throw new CTIAPIException(CTIResource.GetString("IDS_ERROR_RECORD_NOT_FOUND"));
                }
            }
            catch (Exception e)
            {
                // Every failure in the try block, including the not-found case, becomes a new
                // CTIAPIException built from the message text alone.
                throw new CTIAPIException(e.Message);
            }
            finally
            {
                rs.Close();
            }
            // The builder is returned where a string is expected, so this relies on
            // CStringBuilderXML converting to string.
            return sbXML;
        }

        /// <summary>
        /// Counts rows that have this ID and LINK='T'. A missing project gives 0 and so false.
        /// Delete uses this to decide whether to search for MSP-tagged tasks and groups.
        /// </summary>
        public static bool IsMSProject(TRACKIT_ID idProject, CStateInfo siState)
        {
            CStringBuilderSQL sb = new CStringBuilderSQL();
            sb.Append("SELECT COUNT(ID) FROM PROJECT WHERE LINK='T' AND ID=", idProject);
            if (siState.Connection.ExecuteScalarInt(sb) != 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determines if a project is a global project (has no assignments).  Note, this is different from item 99 which has special rules and can NEVER be deleted.
        /// </summary>
        /// <param name="idProject"></param>
        /// <param name="conTI"></param>
        /// <returns></returns>
        public static bool IsGlobalProject(TRACKIT_ID idProject, CNorleraConnection conTI)
        {
            // Only the ASSIGN table is checked, so an ID with no PROJECT row also counts zero and
            // returns true.
            CStringBuilderSQL sb = new CStringBuilderSQL();
            sb.Append("SELECT COUNT(ID) FROM ASSIGN WHERE PROJECT=", idProject);
            return (conTI.ExecuteScalarInt(sb) == 0);
        }

        public static string GetProjectNameFromID(TRACKIT_ID idProject, CStateInfo siState)
        {
            // Reads only the NAME column and does not check that the project exists.
            CStringBuilderSQL sb = new CStringBuilderSQL();
            sb.Append("SELECT NAME FROM PROJECT WHERE ID=", idProject);
            return siState.Connection.ExecuteScalarString(sb);
        }

        /// <summary>
        /// Runs in a transaction, as its attribute declares. For each source ID it reads the
        /// project, saves a transformed copy as a new project, and copies the source's assignments
        /// and workflows onto it. Each step's result XML is added to one response wrapped in the
        /// projects tag.
        /// </summary>
        [Privotia.TrackITAPI.WMSupport(Transacted = true, ValidateXml = true)]
        public static string Copy(string sXml, CStateInfo siState)
        {
            //Initialize
            CTRACKIT_IDList idList = CTrackITAPIBO.ParseIDSchema(sXml);
            XmlDocument xmlDocSave = new XmlDocument();
            CStringBuilderXML sb = new CStringBuilderXML(false);
            CStringBuilderXML sbResponseXML = new CStringBuilderXML(false);
            CNorleraConnection conTI = siState.Connection;

            //Build the beginning of the response.
            CTrackITAPIBO.BuildDBResultStartTag(CONSTANTS.XMLTAG_PROJECTS, sbResponseXML);

            int projCount = idList.Count;
            for (int projIndex = 0; projIndex < projCount; projIndex++)
            {
                TRACKIT_ID idCopyFromItem = idList[projIndex];

                //Build the xml for GetInfo
                sb.Clear();
                // Builds a GetInfo request for a single ID so that the source project can be read
                // through the same path the API offers to callers.
                sb.Append(CONSTANTS.XML_GETINFO_HEADER, idCopyFromItem);
                sb.Append(CONSTANTS.XML_GETINFO_FOOTER);

                //Call GetInfo
                string sXmlGetInfo = GetInfo(sb, siState);

                //Find out from the GetInfo result whether the project is linked
                CNorleraXmlTextReader saveXmlReader = new CNorleraXmlTextReader(sXmlGetInfo);
                // The first Read lands on the project element at the start of GetInfo's output, so
                // LINK is read from the source project before any transform.
                saveXmlReader.Read();
                bool bLinked = saveXmlReader.GetAttBool("LINK");
                saveXmlReader.Close();

                //Generate the xml needed to save BEFORE we get the data from the database.
                sXml = CCopyValues.GetSaveXml(sXmlGetInfo, siState);

                //Build the xml string
                sb.Clear();
                // Save looks for project elements under a projects root, so the single transformed
                // element is wrapped in one.
                sb.Append("<Project:PROJECTS xmlns:Project=\"http://www.privotia.com/schemas/project.xsd\">");
                sb.Append(sXml);
                sb.Append("</Project:PROJECTS>");
                string sSaveXml = CProject.Save(sb, siState);

                //Get the new id
                xmlDocSave.LoadXml(sSaveXml);
                // Picks the insert-results node from Save's answer. All of its content goes into
                // the response, and the text of its first child is parsed as the new project's ID.
                XmlNode nodeName = xmlDocSave.SelectSingleNode(CTrackITAPIBO.BuildInsertXPath(CONSTANTS.XMLTAG_PROJECTS));
                sbResponseXML.Append(nodeName.InnerXml);
                TRACKIT_ID idCopyToItem = TRACKIT_ID.Parse(nodeName.FirstChild.FirstChild.Value);

                //Copy the assignments (if unlinked)
                string sAssignmentXml;
                // Assignments are copied only for unlinked projects; linked projects skip this
                // step.
                if (!bLinked)
                {
                    sAssignmentXml = CAssignment.CopyByProject(idCopyFromItem, idCopyToItem, siState);
                    sbResponseXML.Append(sAssignmentXml);
                }

                //Copy the workflows
                //Save the Ids of the Workflows to be copied
                CStringBuilderSQL sbSQL = new CStringBuilderSQL();
                CStringBuilderXML sbIDList = new CStringBuilderXML(false);

                // Collects the source's workflow IDs into an IDS document for CWorkflow.Copy,
                // which attaches the copies to idCopyToItem. A project with no workflows sends an
                // empty IDS element.
                sbIDList.Append("<id:IDS xmlns:id=\"http://www.privotia.com/schemas/id.xsd\">");

                sbSQL.Append("SELECT ID FROM WORKFLOW WHERE PROJECT = ", idCopyFromItem);
                CNorleraDataReader rs = conTI.ExecuteReader(sbSQL);

                TRACKIT_ID idWorkflow;
                while (rs.Read())
                {
                    idWorkflow = rs.GetID("ID");
                    sbIDList.Append("<ID>", idWorkflow);
                    sbIDList.Append("</ID>");
                }

                sbIDList.Append("</id:IDS>");
                // The reader is closed before CWorkflow.Copy runs on the same connection.
                rs.Close();

                //Do the workflow copies
                string sWorkflowXML = CWorkflow.Copy(sbIDList, idCopyToItem, siState);
                sbResponseXML.Append(sWorkflowXML);
            }
            // Closes the response wrapper that was opened before the loop, so the response is
            // complete even when idList is empty.
            CTrackITAPIBO.BuildDBResultEndtTag(CONSTANTS.XMLTAG_PROJECTS, sbResponseXML);
            return sbResponseXML;
        }

        /// <summary>
        /// Returns whether time entries on the project are billable by default.
        /// </summary>
        /// <param name="idProject"></param>
        /// <param name="conTI"></param>
        /// <returns></returns>
        public static bool GetDefaultTransBillable(TRACKIT_ID idProject, CNorleraConnection conTI)
        {
            // Returns the project's own stored default, unlike Save, which falls back to the
            // COptions defaults. Only a stored value equal to CONSTANTS.TRUE gives true.
            CStringBuilderSQL sb = new CStringBuilderSQL();
            sb.Append("SELECT TRABILLABLE FROM PROJECT WHERE ID=", idProject);
            return conTI.ExecuteScalarString(sb) == CONSTANTS.TRUE;
        }


    }
}
