/*
 * Stores user preferences as fields of one fixed cookie through CCookieManager, which is created
 * if missing and given a seven-day expiry.
 */
using System;
using System.Web;

namespace webservicesUI.classes
{
	/// <summary>
	/// Summary description for CUserPrefCookie.
	/// </summary>
	public class CUserPrefCookie
	{
		/// <summary>
		/// A static initializer runs once per application domain, so this is a fixed instant seven
		/// days after the class first loads, not seven days from each call; SetPref reapplies this
		/// same instant.
		/// </summary>
		public static DateTime m_dtExpires = DateTime.Now.AddDays(7);

		public static void Initialize()
		{
			if (!CCookieManager.CookieManagerExists("NORLERAUserPrefs"))
			{
				CCookieManager.CreateCookieManager("NORLERAUserPrefs", m_dtExpires);
			}
		}

		public static void SetPref(string sPrefName, string sValue)
		{
			HttpCookie cookie = CCookieManager.SetCookie("NORLERAUserPrefs", sPrefName, sValue);
			cookie.Expires = m_dtExpires;
		}

		public static string GetPref(string sPrefName)
		{
			return CCookieManager.GetCookie("NORLERAUserPrefs", sPrefName);
		}
	}
}
