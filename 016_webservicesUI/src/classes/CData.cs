/*
 * Builds an empty CDataTable with the given name and one column for each string in the argument
 * array, in array order.
 */
using trackit_common;
using Privotia.Shared;
using trackit_api;

namespace webservicesUI.classes
{
    /// <summary>
    /// Summary description for CData.
    /// </summary>
    public class CData
    {
        /// <summary>
        /// An empty array yields a named table with no columns.
        /// </summary>
        public static CDataTable CreateDataTable(string sTableName, string[] sArgArray)
        {
            CDataTable cdt = new CDataTable();
            cdt.TableName = sTableName;

            foreach (string sArg in sArgArray)
            {
                cdt.Columns.Add(sArg);
            }

            return cdt;
        }
    }
}
