using System.Web;
using System.Text.RegularExpressions;
using Privotia.Shared;
using Privotia.TrackIt;

namespace webservicesUI.classes
{
	/// <summary>
	/// Static helpers for application preferences. Every call runs its own query with the caller's
	/// session token.
	/// </summary>
	public class CApplicationHandler
	{
        /// <summary>
        /// This function does the following:
        /// 1.) Builds a query requesting the application preference passed in.
        /// 2.) Executes the query using the string built in the previous step.
        /// 3.) Loads the CDataTable object with the result of the query.
        /// 4.) Returns the value of the first column of the first row of the CDataTable object.
        /// </summary>
        /// <param name="sPrefName">Preferance to be read.</param>
        /// <param name="objSessionToken">token for the current session.</param>
        /// <returns>value of the applciation preferance.</returns>
        public static string GetPreference(string sPrefName, object objSessionToken)
        {
            //Only plain column names may be read
            if (sPrefName == null || !Regex.IsMatch(sPrefName, "^[A-Za-z0-9_]+$"))
                return "";

            //Create the Query string
            CStringBuilderSQL strbQuery = new CStringBuilderSQL();
            strbQuery.Append("SELECT ");
            strbQuery.Append(sPrefName);
            strbQuery.Append(" FROM PREFS");

            // The regex check above lets only letters, digits and underscore reach the column
            // name, because the name is appended to the SQL text as is.
            CDataTable dtPreferences = new CDataTable(CDataWrapper.ExecuteQuery(strbQuery, objSessionToken));

            // Only the first row and first column are read. An empty PREFS table returns "".
            if (dtPreferences.Rows.Count == 0)
                return "";
            return dtPreferences.Rows[0][0].ToString();
        }
	}
}
