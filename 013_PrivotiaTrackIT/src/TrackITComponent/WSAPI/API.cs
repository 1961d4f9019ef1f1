/*
 * A SOAP client for a remote tracking web service that covers sessions, database setup, reports,
 * queries and generic method calls, plus the two data types that travel over the wire. Every
 * remote operation has a blocking method that passes its arguments to Invoke and casts the first
 * result, and a Begin/End pair that does the same through BeginInvoke and EndInvoke. SessionLogin
 * turns connection info and credentials into a SessionToken, which the session, report, query,
 * schema and MethodInvoke calls then take back. DatabaseInitialize, EmployeeCreateAdmin,
 * DatabaseUpgrade and DatabaseRegister take a CConnectionInfo instead of a token. The constructor
 * chooses the endpoint once, and callers can overwrite Url afterwards.
 */
namespace Privotia.TrackIT.TrackITComponent.WSAPI {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.Data;
    
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these wrappers. WebServiceBinding names the
    /// SOAP binding and its XML namespace, and the SoapDocumentMethod attributes on the methods
    /// below refer to that namespace.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="APISoap", Namespace="http://www.privotia.com/TrackITWSAPI")]
    public class API : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Reads the endpoint from the appSettings key shown and uses the built-in address only
        /// when that key is absent, because a missing key comes back as null. Any value that is
        /// present, even a blank one, is assigned to Url unchanged, since appending "" to a
        /// non-null string leaves it as it is.
        /// </summary>
        public API() {
            string urlSetting = System.Configuration.ConfigurationSettings.AppSettings["TrackITComponent.WSAPI.API"];
            if ((urlSetting != null)) {
                this.Url = (urlSetting + "");
            }
            else {
                this.Url = "http://apiserver.example/trackitapi/trackitapi.asmx";
            }
        }
        
        /// <summary>
        /// Each SoapDocumentMethod attribute fixes the SOAPAction header, the request and response
        /// namespaces and a literal, wrapped encoding, so the arguments are sent as child elements
        /// of one element named after the operation. Invoke finds this attribute by the method-name
        /// string it receives, so the string and the C# method name have to stay the same.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.privotia.com/TrackITWSAPI/SessionLogin", RequestNamespace="http://www.privotia.com/TrackITWSAPI", ResponseNamespace="http://www.privotia.com/TrackITWSAPI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SessionToken SessionLogin(CConnectionInfo ciConnInfo, string sUserID, string sPassword, string sClientType) {
            // The argument array must follow the order of the method's parameters because Invoke
            // serializes the values by position. results[0] holds the deserialized return value,
            // and a SOAP fault from the server is thrown as an exception instead of being
            // returned.
            object[] results = this.Invoke("SessionLogin", new object[] {
                        ((object)(ciConnInfo)),
                        ((object)(sUserID)),
                        ((object)(sPassword)),
                        ((object)(sClientType))});
            return ((SessionToken)(results[0]));
        }
        
        /// <summary>
        /// Starts the same SessionLogin request without blocking. The callback runs when the call
        /// completes, and asyncState is handed back through the IAsyncResult that EndSessionLogin
        /// needs.
        /// </summary>
        public System.IAsyncResult BeginSessionLogin(CConnectionInfo ciConnInfo, string sUserID, string sPassword, string sClientType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SessionLogin", new object[] {
                        ((object)(ciConnInfo)),
                        ((object)(sUserID)),
                        ((object)(sPassword)),
                        ((object)(sClientType))}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke waits for the call to finish if it is still running and throws any fault the
        /// request produced. Only after that is results[0] cast to SessionToken, the same way the
        /// synchronous path does it.
        /// </summary>
        public SessionToken EndSessionLogin(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SessionToken)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.privotia.com/TrackITWSAPI/SessionLogout", RequestNamespace="http://www.privotia.com/TrackITWSAPI", ResponseNamespace="http://www.privotia.com/TrackITWSAPI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SessionLogout(SessionToken stToken) {
            this.Invoke("SessionLogout", new object[] {
                        ((object)(stToken))});
        }
        
        public System.IAsyncResult BeginSessionLogout(SessionToken stToken, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SessionLogout", new object[] {
                        ((object)(stToken))}, callback, asyncState);
        }
        
        public void EndSessionLogout(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.privotia.com/TrackITWSAPI/SessionValidate", RequestNamespace="http://www.privotia.com/TrackITWSAPI", ResponseNamespace="http://www.privotia.com/TrackITWSAPI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SessionValidate(SessionToken stToken) {
            this.Invoke("SessionValidate", new object[] {
                        ((object)(stToken))});
        }
        
        /// <summary>
        /// The async form of SessionValidate. The IAsyncResult must later be passed to
        /// EndSessionValidate so that a fault from the call can surface.
        /// </summary>
        public System.IAsyncResult BeginSessionValidate(SessionToken stToken, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SessionValidate", new object[] {
                        ((object)(stToken))}, callback, asyncState);
        }
        
        public void EndSessionValidate(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Sends the token and casts the single returned element to string. A null result stays
        /// null through the cast.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.privotia.com/TrackITWSAPI/SessionGetEmployeeIDFromSessionID", RequestNamespace="http://www.privotia.com/TrackITWSAPI", ResponseNamespace="http://www.privotia.com/TrackITWSAPI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SessionGetEmployeeIDFromSessionID(SessionToken stToken) {
            object[] results = this.Invoke("SessionGetEmployeeIDFromSessionID", new object[] {
                        ((object)(stToken))});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginSessionGetEmployeeIDFromSessionID(SessionToken stToken, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SessionGetEmployeeIDFromSessionID", new object[] {
                        ((object)(stToken))}, callback, asyncState);
        }
        
        public string EndSessionGetEmployeeIDFromSessionID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Sends the XML payload first and the token second, matching the order of the parameters,
        /// and returns the server's reply as a string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.privotia.com/TrackITWSAPI/ReportExportPDF", RequestNamespace="http://www.privotia.com/TrackITWSAPI", ResponseNamespace="http://www.privotia.com/TrackITWSAPI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ReportExportPDF(string sXml, SessionToken stToken) {
            object[] results = this.Invoke("ReportExportPDF", new object[] {
                        ((object)(sXml)),
                        ((object)(stToken))});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Takes the same two arguments in the same order as ReportExportPDF, followed by the
        /// callback and state. A call started here is finished with EndReportExportPDF.
        /// </summary>
        public System.IAsyncResult BeginReportExportPDF(string sXml, SessionToken stToken, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReportExportPDF", new object[] {
                        ((object)(sXml)),
                        ((object)(stToken))}, callback, asyncState);
        }
        
        public string EndReportExportPDF(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Both the query description and the result travel as XML text in plain strings. The proxy
        /// does no parsing on either side.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.privotia.com/TrackITWSAPI/DatabaseExecuteQuery", RequestNamespace="http://www.privotia.com/TrackITWSAPI", ResponseNamespace="http://www.privotia.com/TrackITWSAPI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DatabaseExecuteQuery(string sXml, SessionToken stToken) {
            object[] results = this.Invoke("DatabaseExecuteQuery", new object[] {
                        ((object)(sXml)),
                        ((object)(stToken))});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginDatabaseExecuteQuery(string sXml, SessionToken stToken, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DatabaseExecuteQuery", new object[] {
                        ((object)(sXml)),
                        ((object)(stToken))}, callback, asyncState);
        }
        
        public string EndDatabaseExecuteQuery(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Takes database connection details and a version string instead of a session token. This
        /// call, like EmployeeCreateAdmin, DatabaseUpgrade and DatabaseRegister, can therefore be
        /// made before any login.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.privotia.com/TrackITWSAPI/DatabaseInitialize", RequestNamespace="http://www.privotia.com/TrackITWSAPI", ResponseNamespace="http://www.privotia.com/TrackITWSAPI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DatabaseInitialize(CConnectionInfo ciConnInfo, string sVersion) {
            object[] results = this.Invoke("DatabaseInitialize", new object[] {
                        ((object)(ciConnInfo)),
                        ((object)(sVersion))});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginDatabaseInitialize(CConnectionInfo ciConnInfo, string sVersion, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DatabaseInitialize", new object[] {
                        ((object)(ciConnInfo)),
                        ((object)(sVersion))}, callback, asyncState);
        }
        
        public string EndDatabaseInitialize(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// The argument order here is the XML payload followed by the connection info, which is the
        /// reverse of DatabaseInitialize. The array must match that order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.privotia.com/TrackITWSAPI/EmployeeCreateAdmin", RequestNamespace="http://www.privotia.com/TrackITWSAPI", ResponseNamespace="http://www.privotia.com/TrackITWSAPI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string EmployeeCreateAdmin(string sXml, CConnectionInfo ciConnInfo) {
            object[] results = this.Invoke("EmployeeCreateAdmin", new object[] {
                        ((object)(sXml)),
                        ((object)(ciConnInfo))});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginEmployeeCreateAdmin(string sXml, CConnectionInfo ciConnInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EmployeeCreateAdmin", new object[] {
                        ((object)(sXml)),
                        ((object)(ciConnInfo))}, callback, asyncState);
        }
        
        public string EndEmployeeCreateAdmin(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Sends only the connection details and returns the server's string reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.privotia.com/TrackITWSAPI/DatabaseUpgrade", RequestNamespace="http://www.privotia.com/TrackITWSAPI", ResponseNamespace="http://www.privotia.com/TrackITWSAPI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DatabaseUpgrade(CConnectionInfo ciConnInfo) {
            object[] results = this.Invoke("DatabaseUpgrade", new object[] {
                        ((object)(ciConnInfo))});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginDatabaseUpgrade(CConnectionInfo ciConnInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DatabaseUpgrade", new object[] {
                        ((object)(ciConnInfo))}, callback, asyncState);
        }
        
        public string EndDatabaseUpgrade(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// The two key strings come before the connection info, both in the signature and in the
        /// array that is serialized.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.privotia.com/TrackITWSAPI/DatabaseRegister", RequestNamespace="http://www.privotia.com/TrackITWSAPI", ResponseNamespace="http://www.privotia.com/TrackITWSAPI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DatabaseRegister(string sCompanyKey, string sRegistrationKey, CConnectionInfo ciConnInfo) {
            object[] results = this.Invoke("DatabaseRegister", new object[] {
                        ((object)(sCompanyKey)),
                        ((object)(sRegistrationKey)),
                        ((object)(ciConnInfo))});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginDatabaseRegister(string sCompanyKey, string sRegistrationKey, CConnectionInfo ciConnInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DatabaseRegister", new object[] {
                        ((object)(sCompanyKey)),
                        ((object)(sRegistrationKey)),
                        ((object)(ciConnInfo))}, callback, asyncState);
        }
        
        public string EndDatabaseRegister(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// This is the only operation that returns a DataSet. The XML serializer rebuilds the
        /// DataSet from the schema and data in the response, and results[0] is cast to it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.privotia.com/TrackITWSAPI/DatabaseGetTableSchema", RequestNamespace="http://www.privotia.com/TrackITWSAPI", ResponseNamespace="http://www.privotia.com/TrackITWSAPI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet DatabaseGetTableSchema(string sTable, SessionToken stToken) {
            object[] results = this.Invoke("DatabaseGetTableSchema", new object[] {
                        ((object)(sTable)),
                        ((object)(stToken))});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public System.IAsyncResult BeginDatabaseGetTableSchema(string sTable, SessionToken stToken, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DatabaseGetTableSchema", new object[] {
                        ((object)(sTable)),
                        ((object)(stToken))}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the async schema request and returns the DataSet the same way
        /// DatabaseGetTableSchema does.
        /// </summary>
        public System.Data.DataSet EndDatabaseGetTableSchema(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// A general dispatch operation. The server-side method name and its XML arguments are sent
        /// as strings next to the token, so any operation reached this way has no typed wrapper in
        /// this proxy.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.privotia.com/TrackITWSAPI/MethodInvoke", RequestNamespace="http://www.privotia.com/TrackITWSAPI", ResponseNamespace="http://www.privotia.com/TrackITWSAPI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string MethodInvoke(string sMethodName, string sXml, SessionToken stToken) {
            object[] results = this.Invoke("MethodInvoke", new object[] {
                        ((object)(sMethodName)),
                        ((object)(sXml)),
                        ((object)(stToken))});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Starts MethodInvoke asynchronously. The three values are serialized in the same order
        /// the synchronous call uses.
        /// </summary>
        public System.IAsyncResult BeginMethodInvoke(string sMethodName, string sXml, SessionToken stToken, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MethodInvoke", new object[] {
                        ((object)(sMethodName)),
                        ((object)(sXml)),
                        ((object)(stToken))}, callback, asyncState);
        }
        
        public string EndMethodInvoke(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
    
    /// <summary>
    /// Carries the SQL Server location, database name and SQL login to the service. The XML
    /// serializer writes each public field as an element in the service namespace, in the order the
    /// fields are declared.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.privotia.com/TrackITWSAPI")]
    [System.SerializableAttribute()]
    public class CConnectionInfo {
        
        public string SQLServer;
        
        public string DatabaseName;
        
        public string SQLUserID;
        
        public string SQLPassword;
    }
    
    /// <summary>
    /// Wraps the session identifier that SessionLogin returns. Callers pass the same object back to
    /// later calls, and it is serialized in the service namespace like CConnectionInfo.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.privotia.com/TrackITWSAPI")]
    [System.SerializableAttribute()]
    public class SessionToken {
        
        public string SessionID;
    }
}
