/*
 * Keeps several named values in one browser cookie, whose value is a run of "~~name~value"
 * segments with URL-encoded values. CreateCookieManager writes a new cookie to the response, and
 * GetCookie reads one segment from the request cookie. SetCookie edits the request cookie's value
 * and copies the result to the response cookie of the same name. Each method goes through
 * HttpContext.Current, so it needs a live request.
 */
using System;
using System.Web;
namespace webservicesUI.classes
{
	public class CCookieManager
	{
		public CCookieManager()
		{
		}

		public static void CreateCookieManager(string sCookieManagerName, DateTime dExpires) 
		{
			HttpCookie cookieManager = new HttpCookie(sCookieManagerName, "~~Initialized~true");
			cookieManager.Expires = dExpires;
			// An Expires of DateTime.MinValue leaves the cookie without an expiry date, so the
			// browser keeps it only for the session; the value then records "Session" instead of a
			// date.
			if(dExpires == DateTime.MinValue) {
				cookieManager.Value = "~~Expires~Session";
			} else {
				// Format RFC1123
				cookieManager.Value = "~~Expires~" + dExpires.ToString("r");
			}
			// Path "/" makes the browser send the cookie with every request on the site.
			cookieManager.Path = "/";
			HttpContext.Current.Response.Cookies.Add(cookieManager);
		}

		public static string GetCookie(string sCookieManagerName, string sFieldName) 
		{
			HttpCookie cookieManager = HttpContext.Current.Request.Cookies[sCookieManagerName];
			if (cookieManager == null) {
				return null;
			}
			string sCookieData = cookieManager.Value;
			string sFieldValue = "";
			// Look for requested field in cookie
			int iStart = sCookieData.IndexOf(BuildCookieField(sFieldName), 0);
			if (iStart != -1) {
				// Skips the "~~", the name and the "~" to land on the value: in
				// "~~Expires~Session~~lang~en" with "lang", the match is at 17, 17+4+3 = 24, and
				// there is no later "~~", so the value is "en". A missing field yields "" and a
				// missing cookie yields null.
				iStart = iStart + sFieldName.Length + 3;
				int iEnd = sCookieData.IndexOf("~~", iStart);
				if (iEnd == -1) {
					iEnd = sCookieData.Length;
				}
				sFieldValue = sCookieData.Substring(iStart, iEnd - iStart);
			}
			return HttpUtility.UrlDecode(sFieldValue);
		}

		public static HttpCookie SetCookie(string sCookieManagerName, string sFieldName, string sFieldValue) 
		{
			HttpCookieCollection cookieRequestCollection = HttpContext.Current.Request.Cookies;
			HttpCookie cookieManagerRequest = cookieRequestCollection[sCookieManagerName];
			if(cookieManagerRequest == null) {
				// Only a cookie sent back by the browser is found here; one just written by
				// CreateCookieManager is in the response, not yet in the request.
				throw new NullReferenceException("The cookie manager name specified does not exist within the cookies collection");
			}
			string sCookieData = cookieManagerRequest.Value;
			string sField = BuildCookieField(sFieldName);
			int iStart = sCookieData.IndexOf(sField, 0);
			if (iStart != -1) {
				// Moving 3 past the match puts the search inside the name, so the next "~" is the
				// one closing the name: for "lang" above, 17 becomes 20, "~" is at 23 and the
				// value starts at 24, running to the end at 26.
				iStart += 3;
				int iValueStart = sCookieData.IndexOf("~", iStart) + 1;
				int iValueEnd = sCookieData.IndexOf("~~", iStart);
				if(iValueEnd == -1) {
					iValueEnd = sCookieData.Length;
				}
				string sValue = "";
				if(iValueStart < iValueEnd) {
					sValue = sCookieData.Substring(iValueStart, iValueEnd - iValueStart);
				}
				//replaces the old value with the new value
				sCookieData = sCookieData.Replace(sField + sValue, sField + HttpUtility.UrlEncode(sFieldValue));
			} else {
				sCookieData = sCookieData + sField + HttpUtility.UrlEncode(sFieldValue);
			}

			HttpCookieCollection cookieResponseCollection = HttpContext.Current.Response.Cookies;
			HttpCookie cookieManagerResponse = cookieResponseCollection[sCookieManagerName];
			cookieManagerResponse.Value = sCookieData;
			//updates the request value also
			cookieManagerRequest.Value = sCookieData;
			return cookieManagerResponse;
		}

		public static string BuildCookieField(string sFieldName)
		{
			return "~~" + sFieldName + "~";
		}
		public static bool CookieManagerExists(string sCookieManagerName)
		{
			HttpCookieCollection cookieManagerCollection = HttpContext.Current.Request.Cookies;
			HttpCookie cookieManager = cookieManagerCollection[sCookieManagerName];
			if(cookieManager == null) {
				return false;
			}
			return true;
		}
	}
}
