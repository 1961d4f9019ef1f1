/*
 * Stores report definitions and report folders as rows in the REPORT table, and renders stored
 * reports to PDF. Save and Delete take XML requests and hand each REPORT element or ID to Insert,
 * Update or Delete. Those methods check names through ValidateData, build one SQL batch with any
 * audit statements appended, and run it on the state's connection, inside its open transaction
 * when one exists. Deleting a folder collects its whole subtree through BuildDeleteCriteria, so
 * the REPORT and PERMISSION rows go in a single batch. ExportPDF writes each requested blob to a
 * temporary .rpt file, loads it into a ReportDocument, points every table at the given database,
 * applies parameters and selection criteria built by ParseParameters, and returns the PDFs
 * base64-encoded. Refresh reads a binary template file and re-inserts its reports, replacing
 * entries that clash with them.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using System.Collections.Specialized;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

using Privotia.Shared;

namespace Privotia.TrackITAPI
{
	/// <summary>
	/// Stateless API object: every member is static and works only through the connection and audit
	/// settings carried in the CStateInfo it is given.
	/// </summary>
	public class CReport : CTrackITAPIBO
	{
		#region "Constructors"

		public CReport()
		{
		}

		// This is the current version of the storage method used for
        // the binary file that contains report objects to refresh
		protected static int m_iVersion = 589824;
		/// <summary>
		/// Refresh decodes the 24 bytes that follow the version number and compares them with this
		/// text, so it must stay exactly 24 characters long.
		/// </summary>
		protected static string m_sHeader = "Track-IT Reports        ";

		#endregion

        #region Reports

        //*****************************************************************************
        //*****************************************************************************
        [WMSupport]
        public static string Save(string sXML, CStateInfo siState)
        {
            // Collects one insert or update result per REPORT element and is returned as the
            // response document.
            CDBResultList dbrlResults = new CDBResultList();
            CDBResult dbrResult = new CDBResult();
            TRACKIT_ID idReport;
            TRACKIT_ID idParent;

            dbrlResults.ElementName = CONSTANTS.XMLTAG_REPORTS;

            CNorleraXmlTextReader xrReader = new CNorleraXmlTextReader(
                sXML, XmlNodeType.Element, null);
            while (xrReader.Read())
            {
                if (xrReader.NodeType == XmlNodeType.Element
                    && xrReader.Name == CONSTANTS.XMLTAG_REPORT)
                {
                    // An ID of -1 marks a new report and takes the Insert path. Any other ID
                    // updates that existing row.
                    idReport = xrReader.GetAttID("ID");
                    idParent = xrReader.GetAttID("PARENT");
                    string sName = xrReader["NAME"];
                    string sDescription = xrReader["DESC"];
                    string sParameter = xrReader["PARAMETER"];
                    bool bFolder = xrReader.GetAttBool("FOLDER");
                    // When REPORTBLOB decodes to null, Insert stores NULL and Update leaves the
                    // stored blob untouched.
                    byte[] bReportBlob = xrReader.GetAttBase64Binary("REPORTBLOB");

                    if ((long)idReport == -1)
                    {
                        // Insert allocates the new ID, and the result carries it back so the
                        // caller can learn the ID its new row received.
                        idReport = CReport.Insert(idParent, sName, sDescription,
                            sParameter, bFolder, bReportBlob, siState);
                        dbrResult = new CDBResult(idReport);
                        dbrlResults.AddInsertResult(dbrResult);
                    }
                    else
                    {
                        CReport.Update(idReport, idParent, sName, sDescription,
                            sParameter, bFolder, bReportBlob, siState);
                        dbrResult = new CDBResult(idReport);
                        dbrlResults.AddUpdateResult(dbrResult);
                    }

                }
            }
            xrReader.Close();

            return dbrlResults.ToXMLDocument();
        }

        //*****************************************************************************
        //*****************************************************************************
        [WMSupport]
        public static string Delete(string sXML, CStateInfo siState)
        {
			// Each ID is deleted in its own call. IDs of -1 and IDs with no row are skipped
			// quietly, and the empty return means there is no result document.
			CTRACKIT_IDList ridList = CTrackITAPIBO.ParseIDSchema(sXML);
			int iCount = ridList.Count;
			for (int i=0;i<iCount;i++)
			{
				CReport.Delete(ridList[i], siState);	
			}
            return "";
        }

        //*****************************************************************************
        //*****************************************************************************
        public static TRACKIT_ID Insert(TRACKIT_ID idParent,
            string sName, string sDescription, string sParameter, bool bFolder,
            byte[] bReportBlob, CStateInfo siState)
        {
            TRACKIT_ID idReport;
            CNorleraConnection conTI = siState.Connection;

            // Takes the next value from the REPORT ID sequence before inserting. bReportsRefresh
            // is passed as false, so a clashing name raises ValueNotUnique instead of replacing
            // the old row.
            idReport = CDatabase.GetNextID("REPORT", conTI);

            Insert(idReport, idParent, sName, sDescription, sParameter, 
				bFolder, bReportBlob, false, siState);

            return idReport;
        }

        //*****************************************************************************
        //*****************************************************************************
        public static void Insert(TRACKIT_ID idReport, TRACKIT_ID idParent,
            string sName, string sDescription, string sParameter, bool bFolder,
            byte[] bReportBlob, bool bReportsRefresh, CStateInfo siState)
        {
            CNorleraConnection conTI = siState.Connection;
            CStringBuilderSQL sbSQL = new CStringBuilderSQL();

            // Passes -1 as the ID to exclude, so every existing row with the same parent, name and
            // folder flag counts as a clash, even when Refresh supplies idReport.
            CReport.ValidateData((TRACKIT_ID)(-1L), sName, idParent, bFolder, bReportsRefresh, siState);

            // Inserts positionally, so the values must stay in REPORT's column order: ID, PARENT,
            // NAME, DESC, PARAMETER, FOLDER, REPORTBLOB.
            sbSQL.Append("INSERT INTO REPORT VALUES (", idReport);
            sbSQL.Append("," , idParent);
            sbSQL.Append(",'", sName);
            sbSQL.Append("','", sDescription);
            sbSQL.Append("','", sParameter);
            sbSQL.Append("','", bFolder);
            if (bReportBlob != null)
            {
                // The blob is bound below as the @BLOB parameter instead of being written into the
                // SQL text. Without a blob the column gets NULL and no parameter is added.
                sbSQL.Append("',@BLOB);");
            }
            else
            {
                sbSQL.Append("',NULL);");
            }
            
            if (siState.AuditLevel >= AuditLevel.Normal)
            {
                // Appends the audit SQL to the same builder, so the insert and its audit record
                // run as one command.
                CAuditTrail.BuildSqlForAddAuditInsert("Reports", idReport.ToString(), sName, sbSQL, siState);
            }

            CNorleraCommand dcSQL;
            // Joins the caller's open transaction when there is one, so a Save of several reports
            // commits or rolls back together.
            if (conTI.Transaction != null)
                dcSQL = new CNorleraCommand(sbSQL, conTI, conTI.Transaction);
            else
                dcSQL = new CNorleraCommand(sbSQL, conTI);

            if (bReportBlob != null)
            {
                // The size is the array length: a 1024-byte blob has an upper bound of 1023,
                // giving 1024.
                dcSQL.AddParameter("@BLOB", SqlDbType.Image, bReportBlob.GetUpperBound(0) + 1,
                    ParameterDirection.Input, true, DataRowVersion.Proposed, bReportBlob);
            }
            dcSQL.ExecuteNonQuery();


        }

        //*****************************************************************************
        //*****************************************************************************
        public static bool Update(TRACKIT_ID idReport, TRACKIT_ID idParent,
            string sName, string sDescription, string sParameter, bool bFolder,
            byte[] bReportBlob, CStateInfo siState)
        {
            CStringBuilderSQL sbSQL = new CStringBuilderSQL();
            CNorleraConnection conTI = siState.Connection;
            string sReportID = idReport.ToString();

            // Passes the report's own ID so its current row is not counted as a clash with itself.
            // bReportsRefresh is false, so a clash throws.
            CReport.ValidateData(idReport, sName, idParent, bFolder, false, siState);

            sbSQL.Append("UPDATE REPORT SET PARENT=", idParent);
            sbSQL.Append(",NAME='", sName);
            sbSQL.Append("',[DESC]='", sDescription);
            sbSQL.Append("',PARAMETER='", sParameter);
            sbSQL.Append("',FOLDER='", bFolder);

            // With no blob, the REPORTBLOB column is left out of the SET list and keeps its stored
            // value.
            if (bReportBlob != null)
            {
                sbSQL.Append("',REPORTBLOB=@BLOB WHERE ID=", sReportID);
            }
            else
            {
                sbSQL.Append("' WHERE ID=", sReportID);
            }

            sbSQL.Append(";");

            // Updates are audited from Normal level upward. Deletes, by contrast, are audited only
            // at Detailed.
            if (siState.AuditLevel >= AuditLevel.Normal)
            {
                CAuditTrail.BuildSqlForAddAuditUpdate("Reports", sReportID, sbSQL, siState);
            }

            CNorleraCommand dcSQL;
            if (conTI.Transaction != null)
                dcSQL = new CNorleraCommand(sbSQL, conTI, conTI.Transaction);
            else
                dcSQL = new CNorleraCommand(sbSQL, conTI);

            if (bReportBlob != null)
            {
                dcSQL.AddParameter("@BLOB", SqlDbType.Image, bReportBlob.GetUpperBound(0) + 1,
                    ParameterDirection.Input, true, DataRowVersion.Proposed, bReportBlob);
            }

            dcSQL.ExecuteNonQuery();

            // Returns true whenever the statement ran. Failures arrive as exceptions instead of a
            // false return.
            return true;
        }

        //*****************************************************************************
        //*****************************************************************************
        internal static void ValidateData(TRACKIT_ID idReport, string sReportName,
		   TRACKIT_ID idParent, bool bFolder, bool bReportsRefresh, CStateInfo siState)
        {
            // A name made only of whitespace is rejected the same way as an empty one.
            if (sReportName.Trim() == "")
            {
                throw new CTIAPIException(GetValidateNameError("Report/Report Folder"),
                    (int)TrackitError.NameRequired);
            }

            // Users can't have the same Report in the same folder.
            CNorleraConnection conTI = siState.Connection;

            CStringBuilderSQL sbSQL = new CStringBuilderSQL();
            // A clash needs the same parent, name and FOLDER value, so a folder and a report may
            // share a name in one parent.
            sbSQL.Append("SELECT COUNT(ID) FROM REPORT WHERE PARENT=", idParent);
            sbSQL.Append(" AND NAME='", sReportName);
            sbSQL.Append("' AND FOLDER='", bFolder);
            sbSQL.Append("' AND ID<>", idReport);

            int i = conTI.ExecuteScalarInt(sbSQL);
            // During a template refresh, clashing rows are deleted instead of rejected, so the
            // template row takes their place.
            if (bReportsRefresh && i > 0)
            {
                sbSQL.Length = 0;

                // This query does not exclude idReport. Refresh always arrives here with -1, so
                // nothing is lost.
                sbSQL.Append("SELECT ID FROM REPORT WHERE PARENT=", idParent);
                sbSQL.Append(" AND NAME='", sReportName);
                sbSQL.Append("' AND FOLDER='", bFolder);
                sbSQL.Append("'");

                CNorleraDataSet ds = conTI.ExecuteDataSet(sbSQL);
                while (ds.Read())
                {
                    // Delete also removes any folder's descendants and their permissions, so
                    // refreshing a folder discards its old contents.
                    CReport.Delete(ds.GetID("ID"), siState);
                }

                ds.Dispose();
            }
            else if (i > 0)
            {
                throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_REPORT_UNIQUE_NAME"),
                    (int)TrackitError.ValueNotUnique);
            }
        }

        //*****************************************************************************
        //*****************************************************************************
        public static bool Delete(TRACKIT_ID idReport, CStateInfo siState)
        {
            // IDs of -1 and missing rows make this a no-op that still returns true.
            if ((long)idReport != -1
                && CTrackITAPIBO.ObjectExists("REPORT", idReport, siState))
            {
                CStringBuilderSQL sbSQL = new CStringBuilderSQL();
                CStringBuilderSQL sbPermissionsSQL = new CStringBuilderSQL();

                // The base statements each hold one condition. BuildDeleteCriteria extends them
                // with an OR term for every descendant. For example, folder 10 holding report 11
                // and subfolder 12, which holds report 13, yields WHERE ID=10 OR ID=11 OR ID=12 OR
                // ID=13.
                sbSQL.Append("DELETE FROM REPORT WHERE ID=", idReport);
                sbPermissionsSQL.Append("DELETE FROM PERMISSION WHERE SECURITY=", idReport);

                BuildDeleteCriteria(idReport, sbSQL, sbPermissionsSQL, siState);
                
                sbSQL.Append(";");
                // The REPORT and PERMISSION deletes are sent as one batch, separated by
                // semicolons.
                sbSQL.Append(sbPermissionsSQL);
                sbSQL.Append(";");

                if (siState.AuditLevel >= AuditLevel.Detailed)
                {
                    CAuditTrail.BuildSqlForAddAuditDelete("Reports", idReport.ToString(), sbSQL, siState);
                }
                
                siState.Connection.ExecuteNonQuery(sbSQL);
            }
            return true;
        }

        //*****************************************************************************
        //*****************************************************************************
        protected static void BuildDeleteCriteria(TRACKIT_ID idParent, 
            CStringBuilderSQL sbReportDelete, CStringBuilderSQL sbPermissionsDelete,
            CStateInfo siState)
        {
            CNorleraConnection conTI = siState.Connection;
            CStringBuilderSQL sbSQL = new CStringBuilderSQL();
            
            // Lists the direct children of idParent and recurses depth first into those whose
            // FOLDER equals DB_TRUE. This way, every level below the starting folder adds its IDs
            // to both builders.
            sbSQL.Append("SELECT ID,FOLDER FROM REPORT WHERE PARENT=", idParent);
            CNorleraDataSet ds = conTI.ExecuteDataSet(sbSQL);
            while (ds.Read())
            {
                TRACKIT_ID idReport = ds.GetID("ID");
                sbReportDelete.Append(" OR ID=", idReport);
                sbPermissionsDelete.Append(" OR SECURITY=", idReport);
                
                if (ds.GetString("FOLDER") == CONSTANTS.DB_TRUE)
                {
                    BuildDeleteCriteria(idReport, sbReportDelete, sbPermissionsDelete, siState);	
                }
            }
        }
		#endregion
		#region ExportPDF

		//*****************************************************************************
		//*****************************************************************************
        public static string ExportPDF(string sXML, string sExportFolder, 
            CConnectionInfo ciConnection, CStateInfo siState)
		{
            CNorleraXmlTextReader xrReader = new CNorleraXmlTextReader(sXML);
            CNorleraConnection conTI = siState.Connection;

            // Accumulates one REPORT element per REPORTREQUEST, in request order. The elements are
            // concatenated without a wrapping root.
            CStringBuilderXML sbXML = new CStringBuilderXML(false);
			while (xrReader.Read())
			{
				if (xrReader.NodeType == XmlNodeType.Element
					&& xrReader.Name == "REPORTREQUEST")
				{
					TRACKIT_ID idReport = xrReader.GetAttID("ID");
					string sParameter = xrReader["PARAMETER"];
						
					// Writes the stored blob to a uniquely named .rpt file, which is removed once
					// the export loop ends.
					CPath sPath = new CPath(
						CReport.SaveReportRequestedToDisk(idReport, sExportFolder, conTI));
					
					Stream stPDF = null;
					// Both the concurrency wait and a license failure use up an attempt. If all
					// attempts are spent, stPDF stays null and an empty REPORT element is
					// returned.
					int iAttempts = 84; // Try to connect every 5 seconds for up to 7 minutes
					while (iAttempts-- > 0)
					{
						// CR10 has a limit of 5 concurrent usages
						if (ReportDocument.GetConcurrentUsage() >= 5)
						{
							Thread.Sleep(5000);
							continue;
						}

						try
						{
							ReportDocument rdReport = new ReportDocument();
							rdReport.Load(sPath);
							// Redirects the master report and its subreports to the target
							// database before export.
							CReport.ConnectToDatabase(rdReport, ciConnection);

							PdfRtfWordFormatOptions pdfOptions = new PdfRtfWordFormatOptions();
							pdfOptions.UsePageRange = false;

							DiskFileDestinationOptions diskOptions = new DiskFileDestinationOptions();
							// The PDF is taken from ExportToStream below, not from this file name.
							diskOptions.DiskFileName = "irrelevant";

							rdReport.ExportOptions.DestinationOptions = diskOptions;
							rdReport.ExportOptions.ExportFormatType = ExportFormatType.PortableDocFormat;
							rdReport.ExportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
							rdReport.ExportOptions.FormatOptions = pdfOptions;

							// Sets REPORTID only if the report defines that parameter.
							// ApplyParameterValue ignores names the report lacks.
							CReport.ApplyParameterValue(rdReport, "REPORTID", idReport.ID);
							// Besides returning criteria, ParseParameters may set report
							// parameters such as FROMDATE, TODATE, HIDESTARTSTOP, TIMEOVER and
							// TIMEUNDER.
							string sCriteria = CReport.ParseParameters(sParameter, rdReport);
							// Combines any existing selection formula with the new criteria, each
							// side in parentheses. For example, {a}=1 and {b}=2 become ({a}=1) AND
							// ({b}=2). With an empty formula the criteria are used alone.
							if (rdReport.RecordSelectionFormula.Trim() != ""
								&& sCriteria != "")
							{
								rdReport.RecordSelectionFormula = "(" + rdReport.RecordSelectionFormula
									+ ") AND (" + sCriteria + ")";
							}
							else if (sCriteria != "")
							{
								rdReport.RecordSelectionFormula = sCriteria;
							}

							stPDF = rdReport.ExportToStream(ExportFormatType.PortableDocFormat);

							rdReport.Close();		
						}
						catch (OutOfLicenseException)
						{
							// When licenses run out, waits 5 seconds and retries, using up an
							// attempt.
							Thread.Sleep(5000);
							continue;
						}

						// Reached only after a successful export, and ends the retry loop.
						break;
					}
					
					File.Delete(sPath);			
					string sPDFBlob = "";
					if (stPDF != null)
					{
                        // Reads the whole stream into a buffer sized to its length. The length is
                        // cast to int for Read and for the encoding.
                        long lStreamLength = stPDF.Length;
                        byte[] binPDFBlob = new byte[lStreamLength];
                        stPDF.Read(binPDFBlob, 0, (int)lStreamLength);
						stPDF.Close();

						sPDFBlob = Convert.ToBase64String(binPDFBlob, 0, (int)lStreamLength);
					}
					
					sbXML.Append("<REPORT>", sPDFBlob);
					sbXML.Append("</REPORT>");
				}
			}
			xrReader.Close();

		    return sbXML;
		}

        //*****************************************************************************
        //*****************************************************************************
        protected static string SaveReportRequestedToDisk(TRACKIT_ID idReport,
            string sExportFolder, CNorleraConnection conTI)
        {
            // Reads the REPORTBLOB column of the requested report so it can be written to disk for
            // loading.
            CNorleraDataReader drReader = conTI.ExecuteReader(
                "SELECT REPORTBLOB FROM REPORT WHERE ID=" + idReport.ToString());
            drReader.Read();
            byte[] bReportBlob = drReader.GetBytes(0);
            drReader.Close();

            // Builds the path as the export folder plus a placeholder file name. Each attempt
            // below swaps the placeholder for a new GUID with a .rpt extension.
            CPath sPath = new CPath();
            sPath.AddFile(sExportFolder);
            sPath.AddFile("1");

            int iFailures = 0;
            FileStream fsStream;
            while (true)
            {
                try
                {
                    sPath.ChangeFileName(System.Guid.NewGuid().ToString() + ".rpt");
                    // CreateNew fails when the file already exists, so a name collision falls into
                    // the general catch and is retried with a fresh GUID.
                    fsStream = File.Open(sPath, FileMode.CreateNew, FileAccess.Write, FileShare.None);
                }
                catch (UnauthorizedAccessException)
                {
                    // Access denied fails at once, because retrying with another name cannot help.
                    throw new CTIAPIException(CTIResource.GetString("IDS_REPORT_NO_ACCESS"),
                        (int)TrackitError.ReportNoAccess);
                }
                catch
                {
                    // Other failures are retried up to 10 attempts in total, then reported with
                    // the same no-access error.
                    iFailures++;
                    if (iFailures >= 10)
                    {
                        throw new CTIAPIException(CTIResource.GetString("IDS_REPORT_NO_ACCESS"),
                            (int)TrackitError.ReportNoAccess);
                    }
                    continue;
                }
                break;
            }

            // Writes the whole blob: its upper bound plus one is its length.
            fsStream.Write(bReportBlob, 0, bReportBlob.GetUpperBound(0) + 1);
            fsStream.Close();

            return sPath;
        }

        //*****************************************************************************
        //*****************************************************************************
        protected static void ConnectToDatabase(ReportDocument rdReport, 
            CConnectionInfo ciConnection)
        {
            ConnectionInfo crConnectionInfo = new ConnectionInfo();
            // The stored connection values are decrypted before being given to the report engine.
            crConnectionInfo.ServerName = CEncryption.Decrypt(ciConnection.SQLServer);
            crConnectionInfo.DatabaseName = CEncryption.Decrypt(ciConnection.DatabaseName);
            crConnectionInfo.UserID = CEncryption.Decrypt(ciConnection.SQLUserID);
            crConnectionInfo.Password = CEncryption.Decrypt(ciConnection.SQLPassword);

            // Always set the connection for the master report
            CReport.ChangeDatabaseConnection(rdReport, crConnectionInfo);
		
            // The master also has to have its subreports point to the right databse
            Sections rsegSections = rdReport.ReportDefinition.Sections;
            // Checks every object in every section of the master report, and redirects each
            // subreport it finds with the same connection values.
            for (int isec = 0; isec < rsegSections.Count; isec++)
            {
                ReportObjects rboObjects = rsegSections[isec].ReportObjects;
                for (int iro = 0; iro < rboObjects.Count; iro++)
                {
                    if (rboObjects[iro].Kind == ReportObjectKind.SubreportObject)
                    {
                        SubreportObject srsoSubReport = 
                            (SubreportObject)rboObjects[iro];
                        ReportDocument Subrdoc = 
                            rdReport.OpenSubreport(srsoSubReport.SubreportName);
                        CReport.ChangeDatabaseConnection(Subrdoc, crConnectionInfo);
                    }
                }
            }
        }

        //*****************************************************************************
        //*****************************************************************************
        protected static void ChangeDatabaseConnection(ReportDocument rdReport,
            ConnectionInfo crConnectionInfo)
        {
            TableLogOnInfo crTableLogOnInfo = new TableLogOnInfo();
            Database crDatabase = rdReport.Database;
            Tables crTables = crDatabase.Tables;
            int iCount = crTables.Count;
            for (int iCounter = 0; iCounter < iCount; iCounter++)
            {
                Table crTable = crTables[iCounter];
                // Takes each table's current logon info, overwrites only its database, server,
                // user and password, and applies it back to that table.
                crTableLogOnInfo = crTable.LogOnInfo;
                crTableLogOnInfo.ConnectionInfo.DatabaseName = crConnectionInfo.DatabaseName;
                crTableLogOnInfo.ConnectionInfo.ServerName = crConnectionInfo.ServerName;
                crTableLogOnInfo.ConnectionInfo.UserID = crConnectionInfo.UserID;
                crTableLogOnInfo.ConnectionInfo.Password = crConnectionInfo.Password;
                crTable.ApplyLogOnInfo(crTableLogOnInfo);
				crTable.Location = crTable.Location;
            }
        }

        //*****************************************************************************
        //*****************************************************************************
        protected static string ParseParameters(string sParameters, 
            ReportDocument rdReport)
        {
            // An empty parameter string yields no criteria, so ExportPDF leaves the selection
            // formula as it was.
            if (sParameters == "")
                return "";

            CStringBuilderSQL sbCriteria = new CStringBuilderSQL();
            CNorleraXmlTextReader xrReader = new CNorleraXmlTextReader(sParameters);

            // ReadInnerXml and ReadOuterXml already move the reader to the next node. bSkipRead
            // stops the loop from calling Read again, which would skip that node.
            bool bSkipRead = false;
            while (bSkipRead || xrReader.Read())
            {
                bSkipRead = false;
                if (xrReader.NodeType == XmlNodeType.Element)
                {
                    string sParTag = xrReader.Name;
                    if (sParTag == CONSTANTS.REPPAR_EMPLOYEE_LIST
                        || sParTag == CONSTANTS.REPPAR_PROJECT_LIST
                        || sParTag == CONSTANTS.REPPAR_TASK_LIST
                        || sParTag == CONSTANTS.REPPAR_CLIENT_LIST
                        || sParTag == CONSTANTS.REPPAR_REGION_LIST
                        || sParTag == CONSTANTS.REPPAR_PROJECT_GROUP_LIST
                        || sParTag == CONSTANTS.REPPAR_TASK_GROUP_LIST
                        || sParTag == CONSTANTS.REPPAR_TEAM_LIST
                        || sParTag == CONSTANTS.REPPAR_STANDARD_LIST)
                    {
                        string sField = xrReader["FIELD"];
                        sbCriteria.Append("(");

						// Parses the element's children as an ID list and moves the reader past
						// the element.
						CTRACKIT_IDList ridList =
							CTrackITAPIBO.ParseIDSchema(xrReader.ReadInnerXml());
						int iCount = ridList.Count;
						for (int i=0;i<iCount;i++)
						{
							// Each ID becomes {%FIELD}=id joined with OR. With FIELD EMP and IDs 3
							// and 7 the result is ({%EMP}=3 OR {%EMP}=7) AND.
							sbCriteria.Append("{%");
							sbCriteria.Append(sField);
							sbCriteria.Append("}=", ridList[i]);
							sbCriteria.Append(" OR ");
						}

						if (iCount > 0)
						{
							// Removes the trailing " OR " (four characters) before closing the
							// group.
							sbCriteria.Length = sbCriteria.Length - 4;
							sbCriteria.Append(") AND ");
						}
						else
						{
							// An empty list adds no clause: only the "(" appended above is
							// removed.
							sbCriteria.Length = sbCriteria.Length - 1;   
						}
                        bSkipRead = true;
                    }
					else if (sParTag == CONSTANTS.REPPAR_PROJECT_STATUS_LIST)
					{
						string sField = xrReader["FIELD"];
						sbCriteria.Append("(");

						// Steps onto the first child element, whose outer XML is parsed as a list
						// of GUID strings.
						xrReader.Read();
						StringCollection strcIDList = 
							CTrackITAPIBO.ParseGuidSchema(xrReader.ReadOuterXml());
                        for (var i = 0; i < strcIDList.Count; i++)
                        {
							sbCriteria.Append("{%");
							sbCriteria.Append(sField);
							// GUID values are quoted as strings, unlike the numeric IDs in the
							// list branch.
							sbCriteria.Append("}='", strcIDList[i]);
							sbCriteria.Append("' OR ");
						}

						if (strcIDList.Count > 0)
						{
							sbCriteria.Length = sbCriteria.Length - 4;
							sbCriteria.Append(") AND ");
						}
						else
						{
							sbCriteria.Length = sbCriteria.Length - 1;   
						}
                        bSkipRead = true;
					}
                    else if (xrReader.Name == CONSTANTS.REPPAR_DATE_RANGE)
                    {
                        DateTime dFrom = xrReader.GetAttDate("FROMDATE");
                        DateTime dTo = xrReader.GetAttDate("TODATE");
                        string sField = xrReader["FIELD"];
                        // A FIELD of NOSQL adds no selection clause, but the FROMDATE and TODATE
                        // parameters below are still set.
                        if (sField != "NOSQL")
                        {
                            sbCriteria.Append("{%");
                            sbCriteria.Append(sField);
                            // Dates are written as Date(yyyy,MM,dd), and the range includes both
                            // ends.
                            sbCriteria.Append("}>=Date(", dFrom.ToString("yyyy,MM,dd"));
                            sbCriteria.Append(") AND {%");
                            sbCriteria.Append(sField);
                            sbCriteria.Append("}<=Date(", dTo.ToString("yyyy,MM,dd"));
                            sbCriteria.Append(") AND ");
                        }

                        // In addition, add any concatenation for the label parameters
                        CReport.ApplyParameterValue(rdReport, "FROMDATE", dFrom);
                        CReport.ApplyParameterValue(rdReport, "TODATE", dTo);
                    }

                    else if (xrReader.Name == CONSTANTS.REPPAR_TIMESHEET_OPTIONS)
                    {
                        bool bErrorsOnly = xrReader.GetAttBool("ERRORSONLY");
                        bool bOvertimeOnly = xrReader.GetAttBool("OVERTIMEONLY");
                        bool bHideStartStop = xrReader.GetAttBool("HIDESTARTSTOP");
                        string sDescription = xrReader["DESCRIPTION"];
                        sbCriteria.Append("(");
                        if (bErrorsOnly)
                        {
                            // TRANS_ERROR is always constrained: errors-only keeps rows marked T,
                            // and otherwise rows marked T are excluded.
                            sbCriteria.Append("{%TRANS_ERROR}='T' AND ");
                        }
                        else
                        {
                            sbCriteria.Append("{%TRANS_ERROR}='F' AND ");
                        }

                        if (bOvertimeOnly || sDescription != "")
                        {
                            if (bOvertimeOnly)
                            {
                                sbCriteria.Append("({%TRANS_OTRATEID}>=100 OR {%TRANS_OTCOSTID}>=100) AND ");
                            }
                            if (sDescription != "")
                            {
                                sbCriteria.Append("{%TRANS_DESC} LIKE '", sDescription);
                                sbCriteria.Append("' AND ");
                            }
                        }
                        // Strips the trailing " AND " (five characters). The TRANS_ERROR clause is
                        // always present, so there is always one to strip.
                        sbCriteria.Length = sbCriteria.Length - 5;

                        sbCriteria.Append(") AND ");
                        // The report receives HIDESTARTSTOP as 1 or 0, not as a boolean.
                        CReport.ApplyParameterValue(rdReport, "HIDESTARTSTOP", (bHideStartStop ? 1 : 0) );
                    }
                    else if (xrReader.Name == CONSTANTS.REPPAR_TIMESHEET_OVER)
                    {
                        double dTimeOver = xrReader.GetAttDouble("TIMEOVER");
                        CReport.ApplyParameterValue(rdReport, "TIMEOVER", dTimeOver);
                    }
                    else if (xrReader.Name == CONSTANTS.REPPAR_TIMESHEET_UNDER)
                    {
                        double dTimeUnder = xrReader.GetAttDouble("TIMEUNDER");
                        CReport.ApplyParameterValue(rdReport, "TIMEUNDER", dTimeUnder);
                    }
                    else if (xrReader.Name == CONSTANTS.REPPAR_EXPENSE_OPTIONS)
                    {
                        bool bBillable = xrReader.GetAttBool("BILLABLE");
                        // An unset BILLABLE adds no clause, so billable and non-billable expenses
                        // both stay in.
                        if (bBillable)
                        {
                            sbCriteria.Append("{%ACTEXP_BILLABLE}='T' AND ");
                        }
                    }
                    else if (xrReader.Name == CONSTANTS.REPPAR_ACTIVE_EMPLOYEE)
                    {
                        bool bActive = xrReader.GetAttBool("ACTIVEEMPLOYEES");
                        if (bActive)
                        {
                            // Uses the server's current local date to keep employees whose end
                            // date has not yet passed.
                            sbCriteria.Append("{%EMPLOYEE_END}>=Date('", 
                                DateTime.Now.ToString("yyyy,MM,dd"));
                            sbCriteria.Append("') AND ");
                        }
                    }
                }
            }
            // Every clause ends with " AND ", so removing the last five characters leaves a
            // well-formed conjunction.
            if (sbCriteria.Length > 0)
            {
                sbCriteria.Length = sbCriteria.Length - 5;
            }
            
            xrReader.Close();

            return sbCriteria;
        }

        //*****************************************************************************
        //*****************************************************************************
        protected static bool ApplyParameterValue(ReportDocument rdReport,
            string sParameterName, object objParameterValue)
        {
            ParameterFieldDefinitions rpfffParamColl = 
                rdReport.DataDefinition.ParameterFields;
            ParameterFieldDefinition rpfffParameterField = null;

            int iCount = rpfffParamColl.Count;
            // Finds the first parameter whose name matches exactly.
            for (int j = 0; j < iCount; j++)
            {
                ParameterFieldDefinition rpfParameterField = rpfffParamColl[j];

                if (rpfParameterField.Name == sParameterName)
                {
                    rpfffParameterField = rpfParameterField;
                    break;
                }
            }

            if (rpfffParameterField == null)
            {
                // Returns false when the report lacks the parameter. Callers in this class do not
                // check the result.
                return false;
            }

            ParameterDiscreteValue crValueToAdd = new ParameterDiscreteValue();
            crValueToAdd.Value = objParameterValue;

            // Adds the value to the parameter's existing current values instead of replacing them,
            // then applies the combined set.
            ParameterValues rpvValues = rpfffParameterField.CurrentValues;
            rpvValues.Add(crValueToAdd);
            rpfffParameterField.ApplyCurrentValues(rpvValues);

            return true;
        }

        #endregion
		#region GetInfo/GetReportParameters/Refresh

		//*****************************************************************************
		//*****************************************************************************
		[WMSupport(Transacted=false, ValidateXml=true)]
		public static string GetInfo(string sXml,CStateInfo siState)
		{			
			CNorleraConnection conTI = siState.Connection;

			CStringBuilderSQL sbSQL=new CStringBuilderSQL();
			CStringBuilderXML sbXML = new CStringBuilderXML(false);

			// The request carries a single report ID.
			TRACKIT_ID ridId = ParseGetInfoSchema(sXml);

			sbSQL.Append("SELECT * FROM REPORT WHERE ID=", ridId);
			      
			CNorleraDataReader drReader = conTI.ExecuteReader(sbSQL);
			try
			{	
				if (drReader.Read())
				{
					// Emits one self-closing REPORT element using the attribute names that Save
					// reads.
					sbXML.AppendStartTagNoClose(CONSTANTS.XMLTAG_REPORT);
					sbXML.Append(" ID=\"", drReader.GetID("ID"));
					sbXML.Append("\" PARENT=\"", drReader.GetID("PARENT"));
					sbXML.Append("\" NAME=\"", drReader.GetString("NAME"));
					sbXML.Append("\" DESC=\"", drReader.GetString("DESC"));
					sbXML.Append("\" PARAMETER=\"", drReader.GetString("PARAMETER"));
					sbXML.Append("\" FOLDER=\"", drReader.GetString("FOLDER"));

                    byte[] bReportBlob = drReader.GetBytes("REPORTBLOB");
					// A NULL blob gives an empty REPORTBLOB attribute. Otherwise the blob is read
					// again and written as base64.
					if (bReportBlob == null)
					{
						sbXML.Append("\" REPORTBLOB=\"");
					}
					else
					{
                        sbXML.Append("\" REPORTBLOB=\"", Convert.ToBase64String(drReader.GetBytes("REPORTBLOB")));
					}
   					sbXML.Append("\"/>");
				}
				else
				{
					// Having no matching row is an error, not an empty result.
					throw new CTIAPIException(CTIResource.GetString("IDS_ERROR_RECORD_NOT_FOUND"));
				}
			}
			catch (Exception exc)
			{
				// Any failure, including the not-found case above, is rethrown as a
				// CTIAPIException carrying only the original message.
				throw new CTIAPIException(exc.Message);
			}
			finally
			{
				// The reader is closed on success and on failure.
				drReader.Close();
			}
		
			return sbXML;
		}
		
	
		//*****************************************************************************
		//*****************************************************************************
		[WMSupport(Transacted=false, ValidateXml=true)]
		public static string GetReportParameters(string sXml, CStateInfo siState)
		{			
			CNorleraConnection conTI = siState.Connection;

			CStringBuilderSQL sbSQL=new CStringBuilderSQL();

			TRACKIT_ID ridId = ParseGetInfoSchema(sXml);
			sbSQL.Append("SELECT PARAMETER FROM REPORT WHERE ID=", ridId);
			      
			// Returns the stored PARAMETER text unchanged.
			string sValue = conTI.ExecuteScalarString(sbSQL);
			return sValue;
		}

		//*****************************************************************************
		//*****************************************************************************
		public static void Refresh(string sReportTemplatePath, CNorleraConnection conTI)
		{			
			FileStream fsTemplate = 
				File.Open(sReportTemplatePath, FileMode.Open, FileAccess.Read, FileShare.Read);
			BinaryReader brBinaryReader =  new BinaryReader(fsTemplate);
			// Builds a system state for the inserts: Detailed auditing, employee 0 with a fixed
			// system name, and the caller's connection.
			CStateInfo siState = new CStateInfo();
			siState.AuditLevel = AuditLevel.Detailed;
			siState.EmployeeID = 0;
			siState.EmployeeName = "Track-IT System";
            siState.Connection = conTI;

			// Verify that it's the right template file type
			int iVersion = brBinaryReader.ReadInt32();
			if (iVersion != m_iVersion)
			{
				throw new CTIAPIException(CTIResource.GetString(
					"IDS_ERROR_BAD_REPORT_TEMPLATE"), (int)TrackitError.ReportsRefresh);
			}
			// The 24 header bytes are followed by one extra byte, which is skipped before the
			// comparison.
			byte[] bHeader = brBinaryReader.ReadBytes(24);

			brBinaryReader.BaseStream.Seek(1, SeekOrigin.Current);
			if (CReport.BufferToString(bHeader) != m_sHeader)
			{
				throw new CTIAPIException(CTIResource.GetString(
					"IDS_ERROR_BAD_REPORT_TEMPLATE"), (int)TrackitError.ReportsRefresh);		
			}

			// An Int32 count of report records follows the header.
			int iNumReports = brBinaryReader.ReadInt32();
			while (iNumReports-- > 0)
			{
                // The ID and parent are stored as Int64 values and become TRACKIT_IDs.
                TRACKIT_ID idReport = brBinaryReader.ReadInt64();
                TRACKIT_ID idParent = brBinaryReader.ReadInt64();
				// Each string is stored as an Int32 byte count that includes one trailing byte.
				// For example, a count of 6 decodes 5 bytes and skips the sixth.
				int iNumBytes = brBinaryReader.ReadInt32();
				bHeader = brBinaryReader.ReadBytes(iNumBytes - 1);
				brBinaryReader.BaseStream.Seek(1, SeekOrigin.Current);
				string sName = CReport.BufferToString(bHeader);
				iNumBytes = brBinaryReader.ReadInt32();
				bHeader = brBinaryReader.ReadBytes(iNumBytes - 1);
				brBinaryReader.BaseStream.Seek(1, SeekOrigin.Current);
				string sDescription = CReport.BufferToString(bHeader);
				iNumBytes = brBinaryReader.ReadInt32();
				bHeader = brBinaryReader.ReadBytes(iNumBytes - 1);
				brBinaryReader.BaseStream.Seek(1, SeekOrigin.Current);
				string sParameter = CReport.BufferToString(bHeader);
				// The folder flag is a single byte, decoded and compared with CONSTANTS.TRUE.
				bHeader = brBinaryReader.ReadBytes(1);
				bool bFolder = (CReport.BufferToString(bHeader) == CONSTANTS.TRUE);
				// A blob length of zero or less leaves the blob null, so the row is inserted with
				// a NULL REPORTBLOB.
				iNumBytes = brBinaryReader.ReadInt32();
				byte[] binReportBlob = null;
				if (iNumBytes > 0)
				{
					binReportBlob = brBinaryReader.ReadBytes(iNumBytes);
				}

				// Inserts with the template's own ID and bReportsRefresh set, so any same-named
				// entry under the same parent is deleted first.
				CReport.Insert(idReport, idParent, sName, 
					sDescription, sParameter, bFolder, binReportBlob, true, siState);
			}
			
			// Closing the BinaryReader also closes the underlying file stream.
			brBinaryReader.Close();
		}

		/// <summary>
		/// Decodes bytes as UTF-8. The header, names, descriptions, parameters and folder flag in
		/// the template are all read this way.
		/// </summary>
		protected static string BufferToString(byte[] bBuffer)
		{
			return Encoding.UTF8.GetString(bBuffer);
		}
        #endregion
    }
}
