/*
 * Static helpers that let web pages reach the data layer in one of two modes, read from
 * Application["AppMode"]. In web service mode, calls go to the API proxy in Application["WSAPI"]
 * together with the token from Session["SessionToken"]. Otherwise they run in process, looking up
 * a CStandardMethod in Application["MethodTable"] and using a fresh connection built from
 * Session["ConnectionInfo"]. ExecuteMethod, InitializeDatabase, UpgradeDatabase and ExecuteQuery
 * each branch on the mode to a WS or IP variant, and database names and login details come from
 * database.config in the application folder. Most members read HttpContext.Current, so they work
 * only inside a request.
 */
namespace Privotia.TrackIT.TrackITComponent {
	using Privotia.Shared;
	using Privotia.TrackIT.TrackITComponent.WSAPI;
	using Privotia.TrackITAPI;
	using System;
	using System.ComponentModel;
	using System.Collections;
	using System.Data.SqlClient;
	using System.Web;
	using System.Xml;
	using DBAccess=Privotia.TrackITAPI.CDatabase;
	using SessionToken=Privotia.TrackIT.TrackITComponent.WSAPI.SessionToken;

	public class TWDatabase : System.ComponentModel.Component{
		const int ERROR_NOERROR = 1;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Values of the RETURNCODE attribute in the initialize reply: DemoExpired and NeedsUpgrade
		/// become exceptions, while Success and any other value return normally.
		/// </summary>
		private enum InitDatabaseResult {
			Success = 0,
			NeedsUpgrade = 1,
			DemoExpired = 2
		}

		public TWDatabase(System.ComponentModel.IContainer container){
			container.Add(this);
			InitializeComponent();
		}

		public TWDatabase(){
			InitializeComponent();
		}

		private void InitializeComponent(){
			this.components = new System.ComponentModel.Container();
		}


		/// <summary>
		/// Wraps the message in a script tag that shows a browser alert. Double quotes are escaped
		/// and newlines become \n so the text stays inside one JavaScript string literal, and
		/// carriage returns become spaces, so "a\r\nb" ends up as a \nb in the script. The builder
		/// is returned through its conversion to string.
		/// </summary>
		public static string RegisterAlertScriptBlock(string sMessage) {
			CStringBuilderEx strbScript = new CStringBuilderEx();
			strbScript.Append("<script language=\"javascript\">alert(\"");
			sMessage = sMessage.Replace("\"", "\\\"");
			sMessage = sMessage.Replace("\n", "\\n");
			sMessage = sMessage.Replace('\r', ' ');
			strbScript.Append(sMessage);
			strbScript.Append("\");</script>");
			return strbScript;
		}

		//Get the database names from the config file and return them in an arraylist
		public static ArrayList GetAllDatabaseName(){
			// Each DATABASE element's text is one name, in file order; any failure to load or read
			// the file becomes a single exception whose message contains HTML help text.
			ArrayList al = new ArrayList();
			try{
				HttpContext objAppContext = HttpContext.Current;
				XmlDocument xDoc = new XmlDocument();
				xDoc.Load(objAppContext.Server.MapPath("database.config"));
				XmlNodeList xList = xDoc.GetElementsByTagName("DATABASE");
				foreach(XmlNode node in xList){
					if(node.Name.ToLower() == "database"){
						al.Add(node.InnerText);
					}
				}
			}catch{
				throw new System.Exception("Track-IT web edition could not locate the database.config file, or the contents of the file are incorrect.  Please see <a href='http://www.vendor.example/KBase/WebHelp/kbase2/generating_your_database_configuration_files.html'>how to create the database.config file</a>. ");
			}
			return al;
		}

		//Given the database name return the connectionstring information
		public static string[] GetLoginConnectionInfo(string sDBname){
			// Returns four strings in the order server, database, user id, password, which is the
			// order InitializeDatabase and UpgradeDatabase read by index. The first three pass
			// through CEncryption.Encrypt and the password is returned as read. The server is the
			// first SERVER element, and the rest come from the DATABASE element whose text equals
			// sDBname. If no name matches, those three stay empty; any exception, such as a
			// missing file or attribute, gives null.
			try{
				HttpContext objAppContext = HttpContext.Current;
				XmlDocument xDoc = new XmlDocument();
				xDoc.Load(objAppContext.Server.MapPath("database.config"));
				string sServer = "";
				string sDatabase = "";
				string sUserid = "";
				string sPassword = "";
				XmlNodeList xList = xDoc.GetElementsByTagName("SERVER");
				if(xList.Count >= 0){
					sServer = xList[0].InnerText;
				}
				xList = xDoc.GetElementsByTagName("DATABASE");
				for(int i = 0; i < xList.Count; i++){
					if(xList[i].InnerText == sDBname){
						sDatabase = xList[i].InnerText;
						sUserid = xList[i].Attributes["userid"].InnerText;
						sPassword = xList[i].Attributes["password"].InnerText;
						break;
					}
				}
				return new string[]{CEncryption.Encrypt(sServer),CEncryption.Encrypt(sDatabase),CEncryption.Encrypt(sUserid),sPassword};
			}catch{
				return null;
			}
		}

		//Gets a method from the method table that is a static member
		private static CStandardMethod GetMethod(string sMethodName) {

			try {
				// Gives null when the name is not in the table, and the catch also turns a missing
				// table or request context into null, which IPExecuteMethod reports as an
				// unavailable method.
				return (CStandardMethod)(((Hashtable)HttpContext.Current.Application["MethodTable"])[sMethodName]);
			} catch {
				return null;
			}
		}
		public static string ExecuteMethod(string sMethodName, string sXml) {
			if(GetAppMode()==CAppMode.web_service){
				return WSExecuteMethod(sMethodName, sXml);
			}
			return IPExecuteMethod(sMethodName, sXml);
		}

		private static string IPExecuteMethod(string sMethodName, string sXml) {
			CStateInfo stateInfo = GetStateInfoOpenConnection();
			string result = "";

			CStandardMethod method = GetMethod(sMethodName);
			if (method == null) {
				throw new CTIAPIException(CTIResource.GetString("IDS_ERROR_WEB_METHOD_NOT_AVAILABLE"));
			}

			// Only methods flagged Transacted run inside a transaction; on an exception it is
			// rolled back and the exception is rethrown. The connection opened by
			// GetStateInfoOpenConnection is closed in every case.
			if (method.Transacted) stateInfo.Connection.BeginTransaction();
			try {
				result = method.StandardMethod(sXml, stateInfo);
				if (method.Transacted) stateInfo.Connection.CommitTransaction();
			} catch (Exception e) {
				if (method.Transacted) stateInfo.Connection.RollbackTransaction();
				throw e;
			} finally {
				if((stateInfo.Connection!=null)){stateInfo.Connection.Close();}
			}

			return result;
		}

		private static string WSExecuteMethod(string sMethodName, string sXml) {
			// The method name and XML are passed through unchanged, along with the token from
			// Session["SessionToken"].
			SessionToken sessionToken=(SessionToken)(GetSessionToken());
			API apiService = GetAPI();
			return apiService.MethodInvoke(sMethodName, sXml, sessionToken);
		}


		public static void InitializeDatabase(string[] sConnectionString, string sVersion) {

			if(GetAppMode()==CAppMode.web_service){
				WSInitializeDatabase(sConnectionString, sVersion);
				return;
			}
			IPInitializeDatabase(sConnectionString, sVersion);
		}

		private static void WSInitializeDatabase(string[] sConnectionString, string sVersion) {

			API apiService = GetAPI();
			// The connection array is read by index as server, database, user id, password.
			WSAPI.CConnectionInfo connectionInfo = new WSAPI.CConnectionInfo();
			connectionInfo.SQLServer = sConnectionString[0];
			connectionInfo.DatabaseName = sConnectionString[1];
			connectionInfo.SQLUserID = sConnectionString[2];
			connectionInfo.SQLPassword = sConnectionString[3];
			string strRet = apiService.DatabaseInitialize(connectionInfo, sVersion);
			CNorleraXmlTextReader xmlReader = CommonFunction.GetXmlReaderForElement(strRet);
			try {
				// Read moves to the reply's first element, which carries RETURNCODE. DemoExpired
				// throws a contact message, and NeedsUpgrade throws with the key text
				// MESSAGE_ERROR_LOGIN_UPGRADE as its message; the reader is closed in finally
				// either way.
				xmlReader.Read();

				int iRet = xmlReader.GetAttInt("RETURNCODE");
				switch ((InitDatabaseResult)iRet) {
					case InitDatabaseResult.DemoExpired:
						throw new Exception("Your demo version of Track-IT Suite has expired.\\n\\nPlease contact your company's Track-IT Suite administrator or \\ncontact PRIVOTIA directly:\\n - Fax: +1-555-0100\\n - Email: info@vendor.example\\n - Toll free: North America: 1-800-555-0199, International: +800 5550 0199\\n - http://www.vendor.example.");
					case InitDatabaseResult.NeedsUpgrade:
						throw new Exception("MESSAGE_ERROR_LOGIN_UPGRADE");
				}
				return;
			} catch (Exception exception) {
				throw exception;
			} finally {
				if (xmlReader != null) {
					xmlReader.Close();
				}
			}
		}

		private static void IPInitializeDatabase(string[] sConnectionString, string sVersion) {
			// Follows the same steps and RETURNCODE check as WSInitializeDatabase, but calls the
			// in-process data layer directly and also passes the report template file path.
			Privotia.TrackITAPI.CConnectionInfo connectionInfo = new Privotia.TrackITAPI.CConnectionInfo();
			connectionInfo.SQLServer = sConnectionString[0];
			connectionInfo.DatabaseName = sConnectionString[1];
			connectionInfo.SQLUserID = sConnectionString[2];
			connectionInfo.SQLPassword = sConnectionString[3];


			// We want to get the template filename from the application path,
			// so use HttpContext.Current.Server.MapPath to get the path.
			string strRet=DBAccess.Initialize(
						HttpContext.Current.Server.MapPath(CONSTANTS.REPORT_TEMPLATE_FILENAME)
						, connectionInfo, sVersion);
			CNorleraXmlTextReader xmlReader =CommonFunction.GetXmlReaderForElement(strRet);
			try {
				xmlReader.Read();

				int iRet = xmlReader.GetAttInt("RETURNCODE");
				switch ((InitDatabaseResult)iRet) {
					case InitDatabaseResult.DemoExpired:
						throw new Exception("Your demo version of Track-IT Suite has expired.\\n\\nPlease contact your company's Track-IT Suite administrator or \\ncontact PRIVOTIA directly:\\n - Fax: +1-555-0100\\n - Email: info@vendor.example\\n - Toll free: North America: 1-800-555-0199, International: +800 5550 0199\\n - http://www.vendor.example.");
					case InitDatabaseResult.NeedsUpgrade:
						throw new Exception("MESSAGE_ERROR_LOGIN_UPGRADE");
				}
			} catch (Exception exception) {
				throw exception;
			} finally {
				if (xmlReader != null) {
					xmlReader.Close();
				}
			}

			return;
		}

		public static void UpgradeDatabase(string[] sConnectionString) {

			// The upgrade result string from either variant is dropped here, so only exceptions
			// reach the caller.
			if(GetAppMode()==CAppMode.web_service){
				WSUpgradeDatabase(sConnectionString);
				return;
			}
			IPUpgradeDatabase(sConnectionString);
		}

		private static string WSUpgradeDatabase(string[] sConnectionString) {
			try {
				API apiService = GetAPI();
				WSAPI.CConnectionInfo connectionInfo = new WSAPI.CConnectionInfo();
				connectionInfo.SQLServer = sConnectionString[0];
				connectionInfo.DatabaseName = sConnectionString[1];
				connectionInfo.SQLUserID = sConnectionString[2];
				connectionInfo.SQLPassword = sConnectionString[3];

				return apiService.DatabaseUpgrade(connectionInfo);
			} catch (Exception exception) {
				throw exception;
			}
		}

		private static string IPUpgradeDatabase(string[] sConnectionString) {
			try {
				Privotia.TrackITAPI.CConnectionInfo connectionInfo = new Privotia.TrackITAPI.CConnectionInfo();
				connectionInfo.SQLServer = sConnectionString[0];
				connectionInfo.DatabaseName = sConnectionString[1];
				connectionInfo.SQLUserID = sConnectionString[2];
				connectionInfo.SQLPassword = sConnectionString[3];

				return DBAccess.Upgrade(connectionInfo);
			} catch (Exception exception) {
				throw exception;
			}
		}


		//Get the centralized API
		public static API GetAPI() {
			return (API)HttpContext.Current.Application["WSAPI"];
		}

		//Get the validated origin information
		public static bool IfValidateOrigin() {
			// True only when Application["ValidateOrigin"] reads "true" in any letter case; a
			// missing entry raises NullReferenceException.
			return HttpContext.Current.Application["ValidateOrigin"].ToString().ToLower() == "true";
		}

		//Get the web mode (IP vs Web Service)
		public static CAppMode GetAppMode() {
			return (CAppMode)HttpContext.Current.Application["AppMode"];
		}

		//Get the methodtable (IP)
		public static Hashtable GetMethodTable() {
			return (Hashtable)HttpContext.Current.Application["MethodTable"];
		}

		//Get the maximum record number allowd for the select statement
		public static int GetMaxRecordNumber() {
			// Falls back to 500 when the setting is missing or not an integer.
			try {
				return int.Parse(HttpContext.Current.Application["MaximumRecordNumber"].ToString());
			} catch {
				return 500;
			}
		}

		//Get the sessiontoken (WebService)
		public static object GetSessionToken() {
			return HttpContext.Current.Session["SessionToken"];

		}
		public static CStateInfo GetStateInfo() {
			try {
			// Every call wraps a new connection object built from the in-process connection info
			// in session; any failure, such as missing session data, gives null.
			CNorleraConnection conn = new CNorleraConnection((Privotia.TrackITAPI.CConnectionInfo)HttpContext.Current.Session["ConnectionInfo"]);
			CStateInfo stateInfo = new CStateInfo(conn);
			return stateInfo;
			} catch {
			return null;
			}
		}


		public static CStateInfo GetStateInfoOpenConnection() {
			// The caller owns the opened connection and must close it, as IPExecuteMethod and
			// ExecuteQuery do in their finally blocks.
			CStateInfo stateInfo=GetStateInfo();
			if (stateInfo == null) {
				return null;
			}
			//open the connection
			if(stateInfo.Connection!=null && stateInfo.Connection.State != System.Data.ConnectionState.Open){
				//State is currently closed open.
				stateInfo.Connection.Open();
			}
			//the signed-in employee and audit level come from the session
			if(GetSessionToken()!=null){
				// Rebuilding with the token string replaces the state from GetStateInfo but keeps
				// its open connection.
				stateInfo = new CStateInfo(stateInfo.Connection, GetSessionToken().ToString());
			}
			return stateInfo;
		}

		public static CStateInfo GetStateInfoCloseConnection() {
			// Gives the same state as GetStateInfo with any open connection closed, and without
			// the session token.
			CStateInfo stateInfo=GetStateInfo();
			if (stateInfo == null) {
				return null;
			}

			if(stateInfo.Connection!=null && stateInfo.Connection.State != System.Data.ConnectionState.Closed){
				//State is currently open, be sure to close first.
				stateInfo.Connection.Close();
			}
			return stateInfo;
		}

		//Get the connectiontoken (WebService Mode)
		private static WSAPI.CConnectionInfo GetConnectionInfo() {

			// GetStateInfo casts the same session key to the in-process CConnectionInfo type, so
			// which cast succeeds depends on the type stored there.
			return (WSAPI.CConnectionInfo)HttpContext.Current.Session["ConnectionInfo"];
		}

		public static string ExecuteQuery(string sQuery, bool bTransacted) {
			if(GetAppMode()==CAppMode.web_service){
				// In web service mode the SQL travels inside a QUERY element with ASYNC FALSE; a
				// transacted query is sent as chunk 0 of 1 and a plain one as chunk -1 of -1.
				CStringBuilderXML sbXMLQuery = new CStringBuilderXML(false);
				sbXMLQuery.Append("<Query:QUERY xmlns:Query=\"http://www.privotia.com/schemas/query.xsd\" ");
				if (bTransacted){
					sbXMLQuery.Append(" CHUNKNUMBER=\"0\" TOTALCHUNKS=\"1\" ");
				}else{
					sbXMLQuery.Append(" CHUNKNUMBER=\"-1\" TOTALCHUNKS=\"-1\" ");
				}
				sbXMLQuery.Append(" SQL=\"", sQuery);
				sbXMLQuery.Append("\" ASYNC=\"FALSE\"/>");
				string sRes = GetAPI().DatabaseExecuteQuery(sbXMLQuery.ToString(), (SessionToken)GetSessionToken());
				return sRes;
			}else{
				// In process, the query runs on a newly opened connection, inside a transaction
				// only when bTransacted is set, and the result is the XML text that ExecuteXML
				// returns.
				CStateInfo stateInfo = GetStateInfoOpenConnection();
				string strResult = "";
				try {
					if (bTransacted) {
						stateInfo.Connection.BeginTransaction();
					}

					strResult = stateInfo.Connection.ExecuteXML(sQuery);

					if (bTransacted) {
						stateInfo.Connection.CommitTransaction();
					}
				}
				catch {
					// On any failure a rollback is called and the method returns an empty string,
					// so the return value alone does not separate an error from an empty result.
					if((stateInfo.Connection!=null)){
                        		stateInfo.Connection.RollbackTransaction();
					}
					return "";
				}
				finally {
					if((stateInfo.Connection!=null)){stateInfo.Connection.Close();}
				}
				return strResult;
			}
		}

		//Run the query and return its result in an XMLTextReader
		public static CNorleraXmlTextReader GetDataToReader(string sSQL) {
			// Runs the query without a transaction and returns a reader already positioned on the
			// first node with attributes, using the same skip loop as CDataTable.ReadXml. Any
			// exception gives null, and the caller must close the reader.
			try {
				string strXml = TWDatabase.ExecuteQuery(sSQL, false);	//no transaction
				CNorleraXmlTextReader xtrReader = new CNorleraXmlTextReader(strXml);
				xtrReader.WhitespaceHandling=WhitespaceHandling.None;
				xtrReader.MoveToContent();

				//Loop through to the first node with attribute
				while (!xtrReader.HasAttributes) {
					xtrReader.Read();
					if (xtrReader.Name == "") break;
				}
				return xtrReader;
			} catch {
				return null;
			}
		}
	}	//class TWDatabase
}	//namespace Privotia
