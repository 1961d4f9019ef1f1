/*
 * Routes data calls from the web pages either to a SOAP web-service proxy or to the in-process
 * API, choosing by the static m_bWebservices flag that Initialize sets from the Mode app setting.
 * Initialize has to run before the other members, because it sets that flag and, in inproc mode,
 * loads the method table that ExecuteMethod looks names up in. Connection-info and session-token
 * objects travel as plain object and are cast to the web-service type or the in-process type to
 * match the flag, so an object built under one mode fails its cast under the other. Most get-info
 * and save helpers funnel through ExecuteMethod and then parse the XML reply, either to pull out
 * an inserted ID or to fill tables of the CDataSet kept in the ASP.NET session under "dataSet".
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Web.Services;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Collections;
using System.Configuration;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Security.Cryptography;
using System.Text; //for encoding a byte[] into a string
using Privotia;
using Privotia.Shared;
using Privotia.TrackIT.TrackITComponent.WSAPI;
using WSAPI = Privotia.TrackIT.TrackITComponent.WSAPI;

namespace webservicesUI.classes
{

	/// <summary>
	/// Wrapper around the webservices/traditional API. Has logic to determine
	/// whether or not webservices are available, based on the config file.
	/// </summary>
	public class CDataWrapper
	{
        /// <summary>
        /// One proxy instance is shared by every request and every web-mode call in this class; its
        /// timeout is set once in the static constructor.
        /// </summary>
        protected static WSAPI.API wsapi = new WSAPI.API();
        /// <summary>
        /// True only when the Mode setting is exactly "webservices". Any other value, including
        /// "inproc" or a missing setting, sends each call down the in-process branches.
        /// </summary>
        public static bool m_bWebservices;
        protected static bool m_bWebServiceValid = false;		//assumes webservices are not valid, unless set to TRUE by the Validate function.
        /// <summary>
        /// Maps method names to in-process method handles for ExecuteMethod. It stays null until
        /// Initialize runs with Mode set to "inproc", so an in-process ExecuteMethod call made
        /// before that dereferences null.
        /// </summary>
        protected static System.Collections.Hashtable m_hshWebMethods = null;
        protected bool m_bCreateObject;
        /// <summary>
        /// Passed to the in-process session validation. It is true until Initialize runs, and after
        /// that it is true only when the ValidateOrigin setting is exactly "true".
        /// </summary>
        protected static bool m_bValidateOrigin = true;

        protected static string sOldID;

        static CDataWrapper()
        {
            // Set web service timeout to infinite wait
            wsapi.Timeout = -1;
        }

        /// <summary>
        /// Reports the result of the URL probe in Initialize. It stays false when that probe is
        /// skipped, as on the first inproc initialization.
        /// </summary>
        public static bool WebServiceValid
        {
            get { return m_bWebServiceValid; }
        }
                
        /// <summary>
		/// Inits the Webservice mode value.
		/// </summary>
		public static void Initialize()
		{
            // Init webservice mode
            string sMode = ConfigurationSettings.AppSettings["Mode"];
            // The method table is loaded only for inproc mode and only while it is still null.
            if (sMode == "inproc" && m_hshWebMethods == null)
            {
                // In-proc mode: load the method table once
                m_hshWebMethods = Privotia.TrackITAPI.CAPISupport.LoadWebMethods();
            }
            else
            {
                // The probe only checks that the service URL can be opened, and any exception
                // counts as unavailable. It does not change m_bWebservices, which still follows
                // the config setting.
                try
                {
                    // Check that Web service is accessible/started
                    System.Net.WebClient objWebClient = new System.Net.WebClient();
                    System.IO.Stream objStream = objWebClient.OpenRead(wsapi.Url);
                    objStream.Close();

                    // Set webservice mode flag
                    m_bWebServiceValid = true;
                }
                catch
                {
                    // Cannot access Web service
                    m_bWebServiceValid = false;
                }
            }
            // The comparison is case-sensitive, so "WebServices" selects in-process mode.
            m_bWebservices = (sMode == "webservices");
            m_bValidateOrigin = (ConfigurationSettings.AppSettings["ValidateOrigin"] == "true");
		}

        /// <summary>
        /// Builds a CConnectionInfo object out of data pieces.
        /// </summary>
        /// <param name="sSQLServer"></param>
        /// <param name="sDatabase"></param>
        /// <param name="sSQLUserID"></param>
        /// <param name="sSQLPassword"></param>
        /// <param name="bEncryptThree"></param>
        /// <returns></returns>
        public static object BuildConnectionInfo(string sSQLServer,
            string sDatabase, string sSQLUserID, string sSQLPassword, bool bEncryptThree)
        {
            // Encrypts the server, database and user ID, but never the password.
            // DatabaseInitialize always decrypts DatabaseName, so connection info passed to it is
            // expected to have been built with this flag set.
            if (bEncryptThree)
            {
                sSQLServer = CEncryption.Encrypt(sSQLServer);
                sDatabase = CEncryption.Encrypt(sDatabase);
                sSQLUserID = CEncryption.Encrypt(sSQLUserID);
            }


            // The two branches build different types that share the same property names. The
            // caller has to keep the returned object for the same mode, because every later method
            // casts it by m_bWebservices.
            if (!m_bWebservices)
            {
                Privotia.TrackITAPI.CConnectionInfo objConnectionInfo =
                    new Privotia.TrackITAPI.CConnectionInfo();
                objConnectionInfo.SQLServer = sSQLServer;
                objConnectionInfo.DatabaseName = sDatabase;
                objConnectionInfo.SQLUserID = sSQLUserID;
                objConnectionInfo.SQLPassword = sSQLPassword;
                return objConnectionInfo;
            }
            else
            {
                CConnectionInfo objConnectionInfo = new CConnectionInfo();
                objConnectionInfo.SQLServer = sSQLServer;
                objConnectionInfo.DatabaseName = sDatabase;
                objConnectionInfo.SQLUserID = sSQLUserID;
                objConnectionInfo.SQLPassword = sSQLPassword;

                return objConnectionInfo;
            }
            
        }

        /// <summary>
        /// Switches by value passed to method, not by Session value. 
        /// </summary>
        /// <param name="objConnInfo"></param>
        /// <returns></returns>
        public static bool DatabaseInitialize(object objConnInfo, Page pgExecutingPage)
        {
            string sDatabaseName;
            String sXml;
            try
            {
                // The cast follows the current mode flag, not the runtime type of objConnInfo, so
                // a mismatched object throws inside the try block and is reported as an alert.
                if (!m_bWebservices)
                {
                    sDatabaseName = CEncryption.Decrypt(((Privotia.TrackITAPI.CConnectionInfo)objConnInfo).DatabaseName);
                    // The report template path is resolved against the web application root. Both
                    // branches pass the same version string.
                    sXml = Privotia.TrackITAPI.CDatabase.Initialize(HttpContext.Current.Server.MapPath(CONSTANTS.REPORT_TEMPLATE_FILENAME),
                        (Privotia.TrackITAPI.CConnectionInfo)objConnInfo, "11.0");
                }
                else
                {
                    sDatabaseName = CEncryption.Decrypt(((WSAPI.CConnectionInfo)objConnInfo).DatabaseName);
                    sXml = wsapi.DatabaseInitialize((WSAPI.CConnectionInfo)objConnInfo, "11.0");
                }
            }
            catch (Exception e1)
            {
                // When initialization throws, the user sees the exception message as an alert and
                // the method returns false before any session values are written.
                CClientScript.RegisterAlertScriptBlock("Error", e1.Message, pgExecutingPage, false);
                return false;
            }

            // The reply's root element carries the return code, the remaining days and the license
            // counts as attributes, and these are read right after the first Read.
            CNorleraXmlTextReader dovxmlreader = new CNorleraXmlTextReader(sXml);
            dovxmlreader.Read();

            int nReturnCode = dovxmlreader.GetAttInt("RETURNCODE");
            int nDaysLeft = dovxmlreader.GetAttInt("DAYSLEFT");

            int nTotalLicenses = dovxmlreader.GetAttInt("TOTALLICENSES");
            int nLicensesUsed = dovxmlreader.GetAttInt("LICENSESUSED");

            // These session values are stored before the return code is checked, so they are set
            // even when initialization ends in one of the failing cases below.
            HttpContext.Current.Session["TOTALLICENSES"] = nTotalLicenses;
            HttpContext.Current.Session["LICENSESUSED"] = nLicensesUsed;

            HttpContext.Current.Session["DAYSLEFT"] = nDaysLeft;
            dovxmlreader.Close();

            // Each non-OK code registers a confirm prompt that opens a popup for the matching page
            // with DBName in its query string, and then returns false. A code that matches no case
            // also falls through to false.
            switch (nReturnCode)
            {
                case (int)CONSTANTS.DATABASEINITIALIZERESULT_MUSTUPGRADE:
                    CStringBuilderEx sbScript1 = new CStringBuilderEx();
                    sbScript1.Append("<script language=\"javascript\">if (confirm('");
                    sbScript1.Append(CResource.GetString("IDS_UPGRADE_DATABASE"));
                    sbScript1.Append("')) {window.open('frm_upgrade.aspx?");
                    // Adds "DBName=" followed by the decrypted database name to the popup URL, for
                    // example frm_upgrade.aspx?DBName=Sales.
                    AppendDBNameToQueryString(sbScript1, sDatabaseName);
                    sbScript1.Append("', 'UpgradeDatabase', 'height=100,width=400,menubar=no,scrollbars=no,status=no');}</script>");

                    // Client notification about upgrade link
                    pgExecutingPage.RegisterClientScriptBlock("upgrade", sbScript1);
                    return false;

                case (int)CONSTANTS.DATABASEINITIALIZERESULT_REQUIREREGISTRATION:

                    CStringBuilderEx sbScript = new CStringBuilderEx();
                    sbScript.Append("<script language=\"javascript\">if (confirm(\"");
                    sbScript.Append(CResource.GetString("IDS_DEMO_EXPIRED"));
                    sbScript.Append("\")) {window.open('frm_register_database.aspx?");
                    AppendDBNameToQueryString(sbScript, sDatabaseName);
                    sbScript.Append("', 'RegisterDatabase', 'height=270,width=400,menubar=no,scrollbars=no,status=no');}</script>");
                    pgExecutingPage.RegisterClientScriptBlock("register", sbScript);
                    return false;

                case (int)CONSTANTS.DATABASEINITIALIZERESULT_REQUIREADMINISTRATOR:
                    CStringBuilderEx sbScript2 = new CStringBuilderEx();
                    // On the client, gbShowPopupWarning stays true only when the user confirms and
                    // window.open returns null. It is cleared when the window opens or when the
                    // user declines.
                    sbScript2.Append("<script language=\"javascript\">gbShowPopupWarning = true; if (confirm('");
                    sbScript2.Append(CResource.GetString("IDS_CREATE_ADMIN"));
                    sbScript2.Append("')) { bNewAdmin=true; if (window.open('frm_create_admin.aspx?login=txtLogin&password=txtPassword&");
                    AppendDBNameToQueryString(sbScript2, sDatabaseName);
                    sbScript2.Append("', 'CreateAdmin', 'height=270,width=340,menubar=no,scrollbars=no,status=no') != null) {gbShowPopupWarning = false;}");
                    sbScript2.Append("}else {gbShowPopupWarning = false;}</script>");
                    pgExecutingPage.RegisterClientScriptBlock("adminaccount", sbScript2);
                    return false;

                case (int)CONSTANTS.DATABASEINITIALIZERESULT_OK:
                    // Example: with nDaysLeft equal to 3 and no DemoWarning cookie, an alert shows
                    // and the cookie is set. With 0 or 6 days left, or with the cookie already
                    // present, no alert shows. In every one of these cases the method still
                    // returns true.
                    if ((nDaysLeft > 0) && (nDaysLeft < 6) && (pgExecutingPage.Request.Cookies["DemoWarning"] == null))
                    {
                        // NOTE: This warning only appears once per day per user, since it is saved as a cookie
                        string sWarning = String.Format(CResource.GetString("IDS_DEMO_DAYS_LEFT"), nDaysLeft);
                        CClientScript.RegisterAlertScriptBlock("daysleft", sWarning, pgExecutingPage, false);
                        pgExecutingPage.Response.Cookies.Add(new HttpCookie("DemoWarning", "T"));
                    }
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the query-string pair by appending the key, "=" and the name straight into the
        /// script builder, with no separator before the key.
        /// </summary>
        protected static void AppendDBNameToQueryString(CStringBuilderEx sbScript, string sDatabaseName)
        {
            sbScript.Append("DBName");
            sbScript.Append("=");
            sbScript.Append(sDatabaseName);
        }

		/// <summary>
		/// Runs the upgrade through whichever API matches the mode, casting the connection info to
		/// that mode's type.
		/// </summary>
		public static void DatabaseUpgrade(object objConnInfo)
		{
			if (!m_bWebservices)
			{
                Privotia.TrackITAPI.CDatabase.Upgrade((Privotia.TrackITAPI.CConnectionInfo)objConnInfo);
			}
			else
			{
                wsapi.DatabaseUpgrade((WSAPI.CConnectionInfo)objConnInfo);
			}
		}

		/// <summary>
		/// Sends the company and key for registration through the API that matches the mode.
		/// </summary>
		public static void DatabaseRegister(string sCompany, string sKey, object objConnInfo)
		{
			if (!m_bWebservices)
			{
				Privotia.TrackITAPI.CDatabase.Register(sCompany, sKey, (Privotia.TrackITAPI.CConnectionInfo)objConnInfo);
			}
			else
			{
                wsapi.DatabaseRegister(sCompany, sKey, (WSAPI.CConnectionInfo)objConnInfo);
			}
		}

		/// <summary>
		/// Creates the administrator account from the supplied XML, using the connection info
		/// instead of a session token.
		/// </summary>
		public static void EmployeeCreateAdmin(string sCreateAdminXml, object objConnInfo)
		{
			if (!m_bWebservices)
			{
                Privotia.TrackITAPI.CEmployee.CreateAdmin(sCreateAdminXml, (Privotia.TrackITAPI.CConnectionInfo)objConnInfo);
			}
			else
			{
                wsapi.EmployeeCreateAdmin(sCreateAdminXml, (WSAPI.CConnectionInfo)objConnInfo);
			}
		}

		/// <summary>
		/// In-process mode builds a fresh state object that copies only the Connection from the
		/// supplied token, so no other state on that token reaches the delete call.
		/// </summary>
		public static string EmployeeDelete(string sXML, object objSessionToken)
		{
			if (m_bWebservices)
			{
                return wsapi.MethodInvoke("EmployeeDelete", sXML, (WSAPI.SessionToken)objSessionToken);
			}
			else
			{
				Privotia.TrackITAPI.CStateInfo objStateInfo = new Privotia.TrackITAPI.CStateInfo();
				objStateInfo.Connection = ((Privotia.TrackITAPI.CStateInfo)objSessionToken).Connection;
				return Privotia.TrackITAPI.CEmployee.Delete(sXML, objStateInfo);
			}
		}

		/// <summary>
		/// Wraps the ID in get-info request XML and invokes the named method through ExecuteMethod.
		/// </summary>
		public static string GetInfoXML(string sID, string sGetInfoMethodName, object objSessionToken)
		{
			return ExecuteMethod(sGetInfoMethodName, CHelpers.BuildGetInfoIdXML(sID), objSessionToken);
		}

		/// <summary>
		/// Fills the session CDataSet for a view. It reads the view's form config from the
		/// application "ConfigReader", loads the record XML (or the new-record defaults when sID is
		/// "-1"), fills or refreshes the detail table, rebuilds CUSTOMFIELDS and then turns each
		/// remaining child element into its own table. Without a session dataset, a new one is
		/// created and returned but not stored back.
		/// </summary>
		public static CDataSet GetInfo(string sID, string sView, object objSessionToken)
		{
			CDataSet DataSet = (CDataSet)HttpContext.Current.Session["dataSet"];
			CConfigReader.CViewConfig objViewConfig = (CConfigReader.CViewConfig)((CConfigReader)HttpContext.Current.Application["ConfigReader"]).View[sView];
			CConfigReader.CFormConfig objFormConfig = objViewConfig.Form;
			string sTableName = objFormConfig.sTableName;
			string sGetInfoMethodName = objFormConfig.sGetInfoMethod;
			string sGetInfoXmlElement = objFormConfig.sGetInfoXmlElement;
			bool bAddTable = false;

			if (DataSet == null)
			{
				DataSet = new CDataSet();
			}

			string sGetInfo = "";

            // "-1" marks a new record. Its XML comes from the table's new-record defaults, so the
            // element name used for the detail table becomes the table name.
            if (sID == "-1")
            {
                sGetInfo = NewRecordDefaults(sTableName, objSessionToken);
                sGetInfoXmlElement = sTableName;
            }
            else
            {
                sGetInfo = ExecuteMethod(sGetInfoMethodName, CHelpers.BuildGetInfoIdXML(sID), objSessionToken);
            }

			// MoveToContent puts the reader on the root element, so the indexer further down reads
			// the detail record's attributes.
			CNorleraXmlTextReader NorleraReader = new CNorleraXmlTextReader(sGetInfo);
			NorleraReader.WhitespaceHandling = WhitespaceHandling.None;
			NorleraReader.MoveToContent();

			//Add Detail Table
			if (!DataSet.Tables.Contains(sTableName))
			{				
                DataSet.Tables.Add(new CDataTable(sGetInfo, sGetInfoXmlElement), sTableName);				
			}
			else
			{
				DataSet.Tables[sTableName].Clear();
				DataRow row = DataSet.Tables[sTableName].NewRow();
				for (int i = 0; i < DataSet.Tables[sTableName].Columns.Count; i++ )
				{
					try
					{
						// Every existing column must match a root attribute. A missing attribute
						// gives null from the indexer, ToString then throws, and the catch turns
						// that into a NorleraException naming the column.
						row[DataSet.Tables[sTableName].Columns[i].ColumnName] = NorleraReader[DataSet.Tables[sTableName].Columns[i].ColumnName].ToString();
					}
					catch
					{
						throw new NorleraException("Column Names" + DataSet.Tables[sTableName].Columns[i].ColumnName + "do not match attribute names");
					}
				}
				DataSet.Tables[sTableName].Rows.Add(row);
			}

			// Moves past the root to its first child, which is checked for CUSTOMFIELDS next.
			NorleraReader.Read();
			//Add Custom Fields Table
            if (NorleraReader.Name == "CUSTOMFIELDS" && NorleraReader.NodeType == XmlNodeType.Element)
            {
                // The custom-fields table is dropped and rebuilt on every call, so no rows remain
                // from a previous record.
                if (DataSet.Tables.Contains("CUSTOMFIELDS"))
                {
                    DataSet.Tables.Remove("CUSTOMFIELDS");
                }

                // For a new record, the field templates are fetched with LINKID 0 and the view's
                // link type. BuildCustomFieldsDataTable then keeps only the default values.
                if (sID == "-1")
                {
                    // Create empty CustomField XML for new item
                    string sLinkType = objViewConfig.sLinkType;

                    CStringBuilderXML sb = new CStringBuilderXML(false);
                    sb.Append("<CustomFieldQuery:CUSTOMFIELDQUERY xmlns:CustomFieldQuery=\"http://www.privotia.com/schemas/customfieldquery.xsd\" ");
                    sb.Append("LINKTYPE=\"", sLinkType);
                    sb.Append("\" ");
                    sb.Append("LINKID=\"", 0);
                    sb.Append("\"></CustomFieldQuery:CUSTOMFIELDQUERY>");

                    // Get and merge CustomField XML for this record
                    DataSet.Tables.Add(BuildCustomFieldsDataTable(ExecuteMethod("CustomFieldGetInfo", sb.ToString(), objSessionToken), sID), "CUSTOMFIELDS");
                }
                else
                {
                    // ReadOuterXml consumes the whole CUSTOMFIELDS element and leaves the reader
                    // on the next node, where the loop below starts.
                    DataSet.Tables.Add(BuildCustomFieldsDataTable(NorleraReader.ReadOuterXml(), sID), "CUSTOMFIELDS");
                }
            }

			//if there are more elements than just CustomFields
			//so all the clean XML elements to tables
            while(!NorleraReader.EOF)
            {
                if (NorleraReader.Name != "CUSTOMFIELDS" && NorleraReader.NodeType == XmlNodeType.Element)
                {
                    // we need to deal with elements that contain and element, such as TIMECARDINCORRECT
                    // check to see if the current table (sTableName) contains this column name
                    // if it does than do not add and make sure MAININCORRECT element (for example) is cleared from the column
                    string outerXML = NorleraReader.Name;
                    // The dataset table name comes from the element name, and any table of that
                    // name from an earlier call is removed first.
                    string dataSetTableName = CHelpers.GetTableNameFromXmlElement(outerXML, false);
                    if (DataSet.Tables.Contains(dataSetTableName))
			        {
				        DataSet.Tables.Remove( dataSetTableName  );
			        }

                    string sReadString = NorleraReader.ReadOuterXml();
                    CDataTable dtNew = new CDataTable(sReadString);
                    // An empty child element is filled with new-record defaults only when the
                    // helper maps it to a sub-element table. Otherwise the table is not added, so
                    // the one removed above stays gone.
                    if (dtNew.Rows.Count == 0)
                    {
                        string sSubElementTable = CHelpers.GetTableNameFromXmlElement(outerXML, true);
                        if (sSubElementTable != "")
                        {
                            bAddTable = true;
                            dtNew.ReadMultipleXmlElements(NewRecordDefaults(sSubElementTable, objSessionToken));
                        }
                    }
                    else {
                        bAddTable = true;
                    }

                    if (bAddTable)
                    {
                        DataSet.Tables.Add(dtNew, dataSetTableName);
                    }

                    // Reset for each element, so one element's decision does not carry over to the
                    // next.
                    bAddTable = false;
                }
                else
                {
                    NorleraReader.Read();
                }
            }

			return DataSet;

		}

		/// <summary>
		/// Runs the employee save method and returns the raw reply XML.
		/// </summary>
		public static string EmployeeSave(string sXML, object objSessionToken)
		{			
			String sReturn = ExecuteMethod("EmployeeSave", sXML, objSessionToken);
			return sReturn;
		}

        /// <summary>
        /// Despite its name, this fetches assignment info for the given ID.
        /// </summary>
        public static string ProjectBudgetGetInfo(string sAssignmentID, object objSessionToken)
        {
            string sGetInfoXML = CHelpers.BuildGetInfoIdXML(sAssignmentID);
            return ExecuteMethod("AssignmentGetInfo", sGetInfoXML, objSessionToken);
        }

        public static string ReportGetReportParameters(string sReportID, object objSessionToken)
        {
            string sGetInfoXML = CHelpers.BuildGetInfoIdXML(sReportID);
            return ExecuteMethod("ReportGetReportParameters", sGetInfoXML, objSessionToken);
        }
		 

		/// <summary>
		/// Saves through the API for the mode and returns the text of the first ID element that
		/// directly follows an INSERTED element, or "" when there is none. Example: a reply
		/// containing &lt;INSERTED&gt;&lt;ID&gt;42&lt;/ID&gt;&lt;/INSERTED&gt; returns "42".
		/// </summary>
		public static string SaveNote(string sXML, object objSessionToken)
		{
			string sReturn;
			string sID = "";
			Privotia.TrackITAPI.CDBResultList oResult = new Privotia.TrackITAPI.CDBResultList();
			if (m_bWebservices) 
			{
				sReturn = wsapi.MethodInvoke("NoteSave", sXML, (WSAPI.SessionToken)objSessionToken);				
			}
			else
			{				
				sReturn = Privotia.TrackITAPI.CNote.Save(sXML, (Privotia.TrackITAPI.CStateInfo)objSessionToken);								
			}

			CNorleraXmlTextReader Reader = new CNorleraXmlTextReader(sReturn);
			Reader.WhitespaceHandling = WhitespaceHandling.None;
			Reader.MoveToContent();

			// The loop reads node by node and stops at the first INSERTED/ID pair.
			while(!Reader.EOF)
			{
				Reader.Read();				
				if (Reader.Name == "INSERTED")
				{
					Reader.Read();					
					if (Reader.Name == "ID")
					{						
						sID = Reader.ReadString();
						return sID;
					}
				}
			}
			return sID;
		}

		/// <summary>
		/// Same parsing as SaveNote, except that it keeps scanning to the end and returns the last
		/// matching ID found, or "" when there is none.
		/// </summary>
		public static string SaveAddress(string sXML, object objSessionToken)
		{
			string sReturn;
			string sID = "";
			Privotia.TrackITAPI.CDBResultList oResult = new Privotia.TrackITAPI.CDBResultList();
			if (m_bWebservices) 
			{
				sReturn = wsapi.MethodInvoke("AddressSave", sXML, (WSAPI.SessionToken)objSessionToken);				
			}
			else
			{				
				sReturn = Privotia.TrackITAPI.CAddress.Save(sXML, (Privotia.TrackITAPI.CStateInfo)objSessionToken);								
			}

			CNorleraXmlTextReader Reader = new CNorleraXmlTextReader(sReturn);
			Reader.WhitespaceHandling = WhitespaceHandling.None;
		
			while(!Reader.EOF)
			{
				Reader.Read();
                // MoveToContent after each Read skips non-content nodes, so Name checks land on
                // elements or text.
                Reader.MoveToContent();
				if (Reader.Name == "INSERTED")
				{
					Reader.Read();					
					if (Reader.Name == "ID")
					{						
						sID = Reader.ReadString();
					}
				}
			}
			return sID;
        }

		/// <summary>
		/// Same parsing as SaveNote: the first ID after INSERTED is returned at once, and "" is
		/// returned when the reply has none.
		/// </summary>
		public static string SavePhoneNumber(string sXML, object objSessionToken)
		{
			string sReturn;
			string sID = "";
			if (m_bWebservices) 
			{
				sReturn = wsapi.MethodInvoke("PhoneSave", sXML, (WSAPI.SessionToken)objSessionToken);				
			}
			else
			{				
				sReturn = Privotia.TrackITAPI.CPhone.Save(sXML, (Privotia.TrackITAPI.CStateInfo)objSessionToken);							
			}
			CNorleraXmlTextReader Reader = new CNorleraXmlTextReader(sReturn);
			Reader.WhitespaceHandling = WhitespaceHandling.None;

			while(!Reader.EOF)
			{
				Reader.Read();
                Reader.MoveToContent();
				if (Reader.Name == "INSERTED")
				{
					Reader.Read();					
					if (Reader.Name == "ID")
					{						
						sID = Reader.ReadString();
						return sID;
					}
				}
			}
			return sID;
		}

        /// <summary>
		/// Builds the CustomFields data table.
		/// </summary>
		/// <param name="sXML"></param>
		/// <param name="sID"></param>
		/// <returns></returns>
        public static CDataTable BuildCustomFieldsDataTable(string sXML, string sID)
        {        
            //create and return a table filled with custom field entries and values
            string strID = "";
            string strCustomTemplate = "";
            CDataTable dtCustomFields = new CDataTable();
            dtCustomFields.TableName = "CUSTOMFIELDS";
            //add the columns needed for building
            dtCustomFields.Columns.Add("RecordID");
            dtCustomFields.Columns.Add("ID");
            dtCustomFields.Columns.Add("CUSTOMTEMPLATE");
            dtCustomFields.Columns.Add("VALUE");

            //import the XML
            //Sample XML
            //<CUSTOMFIELD ID="{C8D588DD-0DF7-46F8-BB39-BA46F1C1B2A8}" CUSTOMTEMPLATE="{8F01FD9E-9EC5-442A-BC99-71DE1F17E439}"><VALUES><VALUE VALUE="123"/></VALUES></CUSTOMFIELD>	
            CNorleraXmlTextReader rdrXML = new CNorleraXmlTextReader(sXML);
            // If the first node read is not the CUSTOMFIELDS element, nothing is parsed and the
            // table comes back with its columns but no rows.
            rdrXML.Read();

            //when adding a new item or dealing with an old item
            if (rdrXML.NodeType == XmlNodeType.Element && rdrXML.Name == CONSTANTS.XMLTAG_CUSTOMFIELDS)
            {
                while (rdrXML.Read())
                {
                    if (rdrXML.NodeType == XmlNodeType.Element && rdrXML.Name == CONSTANTS.XMLTAG_CUSTOMFIELD)
                    {
                        if (rdrXML.HasAttributes)
                        {
                            // Attributes are taken by position, not by name, so their order in the
                            // XML matters. A field with only one attribute makes GetAttribute(1)
                            // throw. A field with no attributes reuses the values from the
                            // previous field.
                            strID = rdrXML.GetAttribute(0).ToString();
                            strCustomTemplate = rdrXML.GetAttribute(1);
                        }
                        // The VALUES element must be the very next node after CUSTOMFIELD, or that
                        // field's values are skipped.
                        rdrXML.Read();
                        if (rdrXML.NodeType == XmlNodeType.Element && rdrXML.Name == CONSTANTS.XMLTAG_VALUES)
                        {
                            // The VALUES subtree gets its own reader, so scanning its values
                            // cannot move the outer reader. ReadOuterXml also advances the outer
                            // reader past VALUES.
                            CNorleraXmlTextReader rdrValue = new CNorleraXmlTextReader(rdrXML.ReadOuterXml());							
                            int nRows = 0;
                            while (rdrValue.Read())
                            {                                
                                if (rdrValue.NodeType == XmlNodeType.Element && rdrValue.Name == CONSTANTS.XMLTAG_VALUE)
                                {
                                    // For a new record, only VALUE elements with DEFAULT="T"
                                    // become rows, taking their VALUE attribute. For an existing
                                    // record, every VALUE becomes a row, taking the element's text
                                    // through ReadString.
                                    if (sID == "-1")
                                    {
                                        string strValueAttr = rdrValue.GetAttribute("VALUE");
                                        string sDefault = rdrValue.GetAttribute("DEFAULT");
                                         
                                        //for a new item only default values are added
                                        if (sDefault == "T")                                            
                                        {
                                            DataRow row = dtCustomFields.NewRow();
                                            row["ID"] = sID;
                                            row["CUSTOMTEMPLATE"] = strID; // CustomFieldGetInfo's CUSTOMFIELD carries the template as its ID
                                            row["VALUE"] = strValueAttr;
                                            dtCustomFields.Rows.Add(row);
                                            nRows++;
                                        }										
                                    }
                                    else
                                    {
                                        DataRow row = dtCustomFields.NewRow();
                                        row["ID"] = strID;
                                        row["CUSTOMTEMPLATE"] = strCustomTemplate;									
                                        row["VALUE"] = rdrValue.ReadString();
                                        dtCustomFields.Rows.Add(row);
                                        nRows++;
                                    }
                                }
                            }//end while reading the XML
                        }
                    }
                }
            }//end if this node is the XMLTAG_CUSTOMFIELDS element
            return dtCustomFields;
        }

        /// <summary>
        /// Fetches custom-field info through the API that matches the mode.
        /// </summary>
        public static string CustomFieldsGetInfo(string sXML, object objSessionToken)
        {
			if (m_bWebservices)
			{
                return wsapi.MethodInvoke("CustomFieldGetInfo", sXML, (WSAPI.SessionToken)objSessionToken);
			}
			else
			{
                return Privotia.TrackITAPI.CCustomField.GetInfo(sXML, (Privotia.TrackITAPI.CStateInfo)objSessionToken);
			}		
        }

		public static bool Login(string sUserID, string sPassword, object objConnInfo)
		{
			return true;
		}
		
		/// <summary>
		/// In web mode this returns the service's session token. In-process mode opens a
		/// connection, logs in with the client's IP address and returns a state object that holds
		/// the open connection. If login throws, the connection is closed and the exception
		/// rethrown.
		/// </summary>
		public static object SessionLogin(string sUserID, string sPassword, object objConnInfo)
		{
			if (m_bWebservices)
			{
                return wsapi.SessionLogin((WSAPI.CConnectionInfo)objConnInfo, sUserID, sPassword, CONSTANTS.CLIENT_PRO_WEB);
			}
			else
			{
				Privotia.TrackITAPI.CConnectionInfo objConnInfo2 = (Privotia.TrackITAPI.CConnectionInfo)objConnInfo;

				Privotia.TrackITAPI.CNorleraConnection objConnection = new Privotia.TrackITAPI.CNorleraConnection(objConnInfo2);
				objConnection.Open();
                string sSessionID;
                try
                {
                    sSessionID = Privotia.TrackITAPI.CTISession.Login(sUserID, sPassword, HttpContext.Current.Request.UserHostAddress, CONSTANTS.CLIENT_PRO_WEB, objConnInfo2);
                }
                catch
                {
                    objConnection.Close();
                    throw;
                }
				// The session ID is stored even when it is empty. An empty ID closes the
				// connection and returns null, which signals a failed login.
				HttpContext.Current.Session["SessionID"] = sSessionID;

				if (sSessionID != "")
				{
					return new Privotia.TrackITAPI.CStateInfo(objConnection, sSessionID);
				}
				else
				{
					objConnection.Close();
					return null;
				}
			}
		}
		
		/// <summary>
		/// Only web mode calls the service to end the session. Both branches return null, and the
		/// in-process branch does nothing else.
		/// </summary>
		public static object Logout(object objSessionToken)
		{
			if (m_bWebservices)
            {
                wsapi.SessionLogout((WSAPI.SessionToken)objSessionToken);
				return null;
			}
			else
			{
				return null;			
            }
		}

		/// <summary>
		/// In web mode the service reply is parsed as XML, and the text of its root element is
		/// converted to an ID. In-process mode reads the ID straight from the state object.
		/// </summary>
		public static TRACKIT_ID GetEmployeeID(object objSessionToken) 
		{
			if (m_bWebservices)
			{
				CNorleraXmlTextReader xmlQuery = new CNorleraXmlTextReader(wsapi.SessionGetEmployeeIDFromSessionID((WSAPI.SessionToken)objSessionToken));
				xmlQuery.WhitespaceHandling = WhitespaceHandling.None;
				xmlQuery.MoveToContent();
                TRACKIT_ID eid = TRACKIT_ID.Parse(xmlQuery.ReadString());
				return eid;		
                
			}
			else
			{
				return ((Privotia.TrackITAPI.CStateInfo)objSessionToken).EmployeeID;
			}
		}

		/// <summary>
		/// Disposes the state object stored under "sessionKey". The cast requires the in-process
		/// state type, so a value of any other type throws.
		/// </summary>
		public static void SessionDispose()
		{
            ((Privotia.TrackITAPI.CStateInfo)HttpContext.Current.Session["sessionKey"]).Dispose();
		}
		/// <summary>
		/// Web mode validates the session token stored in the session and returns null. In-process
		/// mode opens a new connection from the session's ConnectionInfo and validates the stored
		/// SessionID against the client address, using the origin flag.
		/// </summary>
		public static Privotia.TrackITAPI.CStateInfo SessionValidate()
		{
			System.Web.SessionState.HttpSessionState objSession = HttpContext.Current.Session;
			
			if (m_bWebservices) 
			{
                wsapi.SessionValidate((WSAPI.SessionToken)objSession["sessionKey"]);
				return null;				
			}
			else
			{
				//create session
				Privotia.TrackITAPI.CNorleraConnection objConnection = new Privotia.TrackITAPI.CNorleraConnection((Privotia.TrackITAPI.CConnectionInfo)objSession["ConnectionInfo"]);
				objConnection.Open();
				Privotia.TrackITAPI.CStateInfo objStateInfo = new Privotia.TrackITAPI.CStateInfo(objConnection);
				string sSessionID;

				try
				{
					sSessionID = (string)objSession["SessionID"];
					Privotia.TrackITAPI.CTISession.Validate(sSessionID, HttpContext.Current.Request.UserHostAddress.ToString(), m_bValidateOrigin, objStateInfo);
				}
				catch (Exception ex)
				{
                    // Rethrows as a plain Exception that keeps only the message, so the original
                    // exception type is not passed on to callers.
                    throw (new Exception(ex.Message));
				}
				finally
				{
					// Close connection after each method call
					objStateInfo.Dispose();
				}
				return objStateInfo;				
			}
		}

        /// <summary>
        /// Runs a save method and returns the saved object's ID. Any custom-field IDs in the reply
        /// are written by position into the session CUSTOMFIELDS table: the x-th ID goes into row
        /// x. For example, two IDs update rows 0 and 1, so that table must have at least as many
        /// rows as IDs.
        /// </summary>
        public static string ExecuteSaveMethod(string sMethodName, string sXML, object objSessionToken)
        {
            try
            {
                string sReturnXML = ExecuteMethod(sMethodName, sXML, objSessionToken);
                // A null reply is returned as is, before the session table or the XML parser is
                // touched.
                if (sReturnXML == null)
                {
                    return sReturnXML;
                }
				CDataTable dt = ((CDataSet)HttpContext.Current.Session["dataSet"]).Tables["CUSTOMFIELDS"];
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(sReturnXML);
                XmlNodeList CustomFieldList = doc.SelectNodes("//INSERTED/ID/CUSTOMFIELDS/INSERTED/ID");
				if(CustomFieldList.Count > 0)
				{
					for(int x = 0; x<CustomFieldList.Count; x++)
					{					
						dt.Rows[x]["ID"] = CustomFieldList[x].InnerText;
					}
				}
                // take the reply XML and get the ID of the object the caller wants back
                return CXMLHelpers.GetSaveID(sReturnXML);
            }
            catch (Exception exc)
            {
                throw (exc);
            }
        }

        /// <summary>
        /// In web mode the method is invoked by name on the service. In-process mode looks the name
        /// up in the method table, and an unknown name throws a NorleraException whose message is
        /// that name.
        /// </summary>
        public static string ExecuteMethod(string sMethodName, string sXML, object objSessionToken)
        {
            if (m_bWebservices)
            {
               return wsapi.MethodInvoke(sMethodName, sXML.ToString(), (WSAPI.SessionToken)objSessionToken);
            }
			else
			{
                string sReturnXML;
                Privotia.TrackITAPI.CStandardMethod CMethod;

                // Get method handle for supplied method name
                CMethod = (Privotia.TrackITAPI.CStandardMethod)m_hshWebMethods[sMethodName];
                if (CMethod == null)
                {
                    throw (new NorleraException(sMethodName));        // Method not supported
                }

                // The transaction is begun before the try block, so a failure in BeginTransaction
                // does not trigger a rollback. Inside the try, a transacted method either commits
                // on success or rolls back before the exception is rethrown.
                if (CMethod.Transacted)
                {
                    ((Privotia.TrackITAPI.CStateInfo)objSessionToken).Connection.BeginTransaction();
                }

                // Invoke method with supplied xml
                try
                {
                    sReturnXML = CMethod.StandardMethod((string)sXML, (Privotia.TrackITAPI.CStateInfo)objSessionToken);

                    if (CMethod.Transacted)
                    {
                        ((Privotia.TrackITAPI.CStateInfo)objSessionToken).Connection.CommitTransaction();
                    }
                    return sReturnXML;
                }
                catch (Exception Exc)
                {
                    if (CMethod.Transacted)
                    {
                        ((Privotia.TrackITAPI.CStateInfo)objSessionToken).Connection.RollbackTransaction();
                    }
                    throw (Exc);
                }
			}
		}

		/// <summary>
		/// In web mode the SQL is wrapped in query XML with chunking disabled (CHUNKNUMBER and
		/// TOTALCHUNKS set to -1) and ASYNC set to FALSE. In-process mode runs the SQL directly on
		/// the token's connection.
		/// </summary>
		public static string ExecuteQuery(string sQuery, object objSessionToken)
		{		
			if (m_bWebservices)
			{
				CStringBuilderXML sbXML = new CStringBuilderXML(false);
				sbXML.Append("<Query:QUERY xmlns:Query=\"http://www.privotia.com/schemas/query.xsd\" SQL=\"", sQuery);
				sbXML.Append("\" CHUNKNUMBER=\"-1\" TOTALCHUNKS=\"-1\" ASYNC=\"FALSE\"/>");
				return wsapi.DatabaseExecuteQuery(sbXML.ToString(), (WSAPI.SessionToken)objSessionToken);

			}
			else
			{
				Privotia.TrackITAPI.CNorleraConnection objConnection = ((Privotia.TrackITAPI.CStateInfo)objSessionToken).Connection;
				return objConnection.ExecuteXML(sQuery);
			}
		}

		/// <summary>
		/// Runs the quick-assign method and discards its reply.
		/// </summary>
		public static void QuickAssign(string sXML, object objSessionToken)
		{
			ExecuteMethod("AssignmentQuickAssign", sXML, objSessionToken);
		}

		/// <summary>
		/// Runs the quick-unassign method and discards its reply.
		/// </summary>
		public static void QuickUnassign(string sXML, object objSessionToken)
		{
			ExecuteMethod("AssignmentQuickUnassign", sXML, objSessionToken);
		}        

        /// <summary>
        /// Builds the defaults request with the table name as the TABLE attribute and returns the
        /// reply XML, which GetInfo uses both for new records and for empty sub-element tables.
        /// </summary>
        public static string NewRecordDefaults(string sTable, object objSessionToken)
        {
            CStringBuilderXML sb = new CStringBuilderXML(false);
            sb.Append("<NewRecordDefaults:NEWRECORDDEFAULTS xmlns:NewRecordDefaults=\"http://www.privotia.com/schemas/newrecorddefaults.xsd\" TABLE=\"");
            sb.Append(sTable);
            sb.Append("\"></NewRecordDefaults:NEWRECORDDEFAULTS>");
            return ExecuteMethod("DatabaseGetNewRecordDefaults", sb.ToString(), objSessionToken);

        }

		/// <summary>
		/// Returns a Hashtable from ID to NAME. In web mode the query goes through MethodInvoke
		/// under the name "ExecuteQuery". The reader skips to the RESULTS element and adds each
		/// RESULT element's ID and NAME attributes. A duplicate ID makes Hashtable.Add throw.
		/// </summary>
		public static System.Collections.Hashtable getIdNameList(string sQuery, object objSessionToken)
		{
			System.Collections.Hashtable dict = new Hashtable();
			string sReturnedList;
			if (m_bWebservices)
			{				
				sReturnedList = wsapi.MethodInvoke("ExecuteQuery", sQuery, (WSAPI.SessionToken)objSessionToken);				
			}
			else
			{
				sReturnedList = ((Privotia.TrackITAPI.CStateInfo)objSessionToken).Connection.ExecuteXML(sQuery);
			}
			
			CNorleraXmlTextReader Reader = new CNorleraXmlTextReader(sReturnedList);
			Reader.WhitespaceHandling = WhitespaceHandling.None;			
			
			// If RESULTS never appears, the reader reaches the end and the second loop adds
			// nothing, so an empty table is returned.
			while (Reader.Name != "RESULTS")
			{
				if (!Reader.Read()) break;
			}

			while(Reader.Read())
			{				
				if (Reader.Name == "RESULT")
				{		
					dict.Add(Reader["ID"], Reader["NAME"]);
				}
			}

			return dict;
		}
        /// <summary>
        /// Loads the employee's permission elements into a table through the API that matches the
        /// mode.
        /// </summary>
        public static CDataTable GetSecurity(string sXML, object objSessionToken)
		{
            CDataTable dt = new CDataTable();
			if (m_bWebservices)
			{
                dt.ReadMultipleXmlElements(wsapi.MethodInvoke("SecurityGetPermissionsForEmployee", sXML, (WSAPI.SessionToken)objSessionToken));
			}
			else
			{
                dt.ReadMultipleXmlElements(Privotia.TrackITAPI.CSecurity.GetPermissionsForEmployee(sXML, (Privotia.TrackITAPI.CStateInfo)objSessionToken));
			}
            return dt;
		}

		/// <summary>
		/// In web mode the session token is read from Session["sessionKey"] rather than from the
		/// parameter. In-process mode passes the application's TemporaryFilesFolder and the
		/// session's ConnectionInfo along with the token.
		/// </summary>
		public static string ReportExportPDF(string sXML, object objSessionToken)
		{
			string sReportPath = HttpContext.Current.Server.MapPath("reports");
			HttpApplicationState objApplication = HttpContext.Current.Application;

			if (m_bWebservices)
			{
          		return wsapi.ReportExportPDF(sXML, (WSAPI.SessionToken)HttpContext.Current.Session["sessionKey"]);				
			}
			else
			{				
                return Privotia.TrackITAPI.CReport.ExportPDF(sXML, objApplication["TemporaryFilesFolder"].ToString(), 
                    (Privotia.TrackITAPI.CConnectionInfo)HttpContext.Current.Session["ConnectionInfo"], (Privotia.TrackITAPI.CStateInfo)objSessionToken);				
			}
		}

		/// <summary>
		/// The employee ID is taken from the "currID" request cookie, and a missing cookie throws.
		/// Both values are escaped with SecurityElement.Escape before they are placed inside XML
		/// attributes.
		/// </summary>
		public static string ChangeAccrual(string sTimeAtt, object objSessionToken)
		{
			CStringBuilderXML sb = new CStringBuilderXML(false);
			sb.Append("<ChangeAccrual:CHANGEACCRUAL xmlns:ChangeAccrual=\"http://www.privotia.com/schemas/changeaccrual.xsd\" ");
			sb.Append("EMPLOYEE=\"" + System.Security.SecurityElement.Escape(HttpContext.Current.Request.Cookies["currID"].Value) + "\" " + 
					 "TIMATT=\"" + System.Security.SecurityElement.Escape(sTimeAtt) + "\"/>");
			
			// Web mode uses the session's "sessionKey" token, while in-process mode uses the token
			// that was passed in.
			if (m_bWebservices)
			{
                return wsapi.MethodInvoke("EmployeeChangeAccrual", sb.ToString(), (WSAPI.SessionToken)HttpContext.Current.Session["sessionKey"]);
			}
			else
			{                                
                return Privotia.TrackITAPI.CEmployee.ChangeAccrual(sb.ToString(), (Privotia.TrackITAPI.CStateInfo)objSessionToken);                
			}	
		}

		/// <summary>
		/// Returns the schema of the named table as a DataSet from the API that matches the mode.
		/// </summary>
		public static DataSet DatabaseGetTableSchema(string sTable, object objSessionToken)
		{						
			if (m_bWebservices)
			{
                return wsapi.DatabaseGetTableSchema(sTable, (WSAPI.SessionToken)objSessionToken);				
			}
			else
			{
				return Privotia.TrackITAPI.CDatabase.GetTableSchema(sTable, (Privotia.TrackITAPI.CStateInfo)objSessionToken);
			}					
		}
	}
}
