/*
 * Fills session state from a session token, and separately reads database connection entries from
 * a local configuration file; the two methods share no state.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using Privotia.Shared;
using trackit_api;
using System.Xml;


namespace webservicesUI.classes
{
    /// <summary>
    /// Summary description for SessionHandler.
    /// </summary>
    public class CSessionHandler
    {
        /// <summary>
        /// Stores the employee ID first, then loads the custom terminology and the permissions for
        /// the token, and calls GetDefaultView(0) only after the permissions are loaded on the same
        /// object.
        /// </summary>
        public static void startSession(object objSessionToken)
        {
            //Add the EmployeeID to the httpContext
			HttpContext.Current.Session["EmployeeID"] = CDataWrapper.GetEmployeeID(objSessionToken);

            CCustomTerminology cTerm = new CCustomTerminology();
            cTerm.LoadIntoSessionState(objSessionToken);

            CEmployeeSecurity cES = new CEmployeeSecurity();
            cES.LoadPermissionsIntoSession(objSessionToken);
            cES.GetDefaultView(0);
        }

        /// <summary>
        /// Will retrieve the database information by reading the database.config file instead of querying the
        /// database.
        /// </summary>
        /// <returns></returns>
        public static CDataTable LoadDatabaseConfig()
        {
            // Returns null when database.config cannot be loaded or parsed. Otherwise it returns a
            // table with NAME, SERVER, USERID and PASSWORD columns and one row per
            // /WCSHOST/DATABASES/DATABASE node.
            XmlDocument objConfig = new XmlDocument();

            try
            {
                objConfig.Load(HttpContext.Current.Server.MapPath("database.config"));
            }
            catch (Exception)
            {
                return null;
            }

            // Every row gets the same server, taken from /WCSHOST/SERVER, or "localhost" when that
            // node is missing.
            string sServer = "localhost";

            XmlNode node = objConfig.SelectSingleNode("/WCSHOST/SERVER");
            if (node != null)
                sServer = node.InnerText;

            CDataTable cdt = new CDataTable();
            cdt.Columns.Add("NAME", typeof(string));
            cdt.Columns.Add("SERVER", typeof(string));
            cdt.Columns.Add("USERID", typeof(string));
            cdt.Columns.Add("PASSWORD", typeof(string));

            XmlNodeList nodes = objConfig.SelectNodes("/WCSHOST/DATABASES/DATABASE");
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode nodeTemp = nodes[i];

                // NAME is the node's text, and the userid and password come from its attributes; a
                // node that lacks either attribute throws, because Attributes[...] returns null.
                cdt.Rows.Add(new string[] {
					nodeTemp.InnerText, 
					sServer, 
					nodeTemp.Attributes["userid"].Value,
					nodeTemp.Attributes["password"].Value});

            }

            return cdt;

        }
    }
}
