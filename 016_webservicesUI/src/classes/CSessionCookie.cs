/*
 * Reads and writes named fields in one fixed session cookie through CCookieManager.
 */
using System.Web;

namespace webservicesUI.classes
{
	/// <summary>
	/// Summary description for CSessionCookie.
	/// </summary>
	public class CSessionCookie
	{
		public static void Set(string sField, string sValue)
		{
			CCookieManager.SetCookie("NORLERASessionCookie", sField, sValue);
		}

		public static string Get(string sField)
		{
			return CCookieManager.GetCookie("NORLERASessionCookie", sField);
		}
	}
}
