using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using Privotia.Shared;

namespace webservicesUI.classes
{
	/// <summary>
	/// This Class houses common validation functionality
	/// common to one or more individual pages
	/// </summary>
    public class CValidate
    {
		/// <summary>
		/// convert form object text strings into appropriate Xml strings
		/// </summary>
		/// <param name="sFieldName">name of the element being converted</param>
        /// <param name ="sDate">the date portion of the element being converted</param>
		/// <returns>returns an xml formatted datetime</returns>
        static public string ConvertDate(string sFieldName, string sDate)
        {

			// The field name is quoted for the error message only.
			sFieldName = "\"" + sFieldName + "\"";

            string sConvertedDate="";

			try
			{
				// Parsing uses the current culture. Null, empty or unparsable input raises a new
				// Exception with the IDS_VALIDATE_DATE text, and the original exception is
				// dropped.
				System.DateTime d = System.DateTime.Parse(sDate);
				sConvertedDate = CTimeConvert.DateTimeToXmlString(d);
			}
			catch (Exception)
            {
                // The resource string must contain a {0} placeholder, which receives the quoted
                // field name.
                string sMessage = string.Format(CResource.GetString("IDS_VALIDATE_DATE"), sFieldName);
                throw new Exception(sMessage);
            }

			return sConvertedDate;
        }

        static public string ConvertInt(string sFieldName, string sInt)
        {
			sFieldName = "\"" + sFieldName + "\"";

			CStringBuilderEx sbInt = new CStringBuilderEx();

			try
			{
				// Overflow, null and non-numeric text all end up here as the same
				// IDS_VALIDATE_NUMBER message.
				int i = int.Parse(sInt);
				sbInt.Append("", i);
			}
			catch
			{
				string sMessage = string.Format(CResource.GetString("IDS_VALIDATE_NUMBER"), sFieldName);
				throw new Exception(sMessage);
			}

			return sbInt;
        }

        static public string ConvertDouble(string sFieldName, string sDouble)
        {
			sFieldName = "\"" + sFieldName + "\"";

			CStringBuilderEx sbDouble = new CStringBuilderEx();

			try
			{
				// Parsing uses the current culture's decimal separator. Any failure raises the
				// IDS_VALIDATE_NUMBER message.
				double d = double.Parse (sDouble);
				sbDouble.Append ("", d);
			}
			catch
			{
				string sMessage = string.Format (CResource.GetString ("IDS_VALIDATE_NUMBER"), sFieldName);
				throw new Exception (sMessage);
			}

			return sbDouble;
        }
    }
}
