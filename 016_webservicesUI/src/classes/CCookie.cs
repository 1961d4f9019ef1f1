/*
 * Reads cookies from the current request, and sets or clears them by writing inline script that
 * assigns document.cookie into the response rather than using the Response.Cookies collection. The
 * Set overloads turn long, int and bool values into text and send them through SetBase.
 */
using System;
using System.Web;
using System.Web.UI ; 

namespace webservicesUI.classes
{
    public class CCookie
    {
        public static void Remove (string sName)
        {
            // A semicolon would end the name=value pair in the cookie string, so it becomes the
            // text &semi; removal only writes an empty value.
            sName = sName.Replace (";", "&semi");
            HttpContext.Current.Response.Write ("<script language=\"Javascript\">document.cookie=\"" + sName + "=\";</script>"); 
        }

        public static string Get (string sName)
        {
            try
            {
                // A missing cookie makes the indexer return null, so the .Value access throws and
                // the catch returns null.
                return HttpUtility.UrlDecode (HttpContext.Current.Request.Cookies[sName].Value);
            }
            catch 
            {
                return null;
            }
        } 
        
        public static void Set (string sName, long lValue)
        {
            string sValue = lValue.ToString (); 
            SetBase (sName, sValue);
		}

        public static void Set (string sName, int lValue)
        {
            string sValue = lValue.ToString (); 
            SetBase (sName, sValue);
        }

		public static void Set (string sName, bool lValue)
		{
			string sValue = lValue.ToString ();
			SetBase (sName, sValue);
		}

		public static void Set (string sName, string sValue)
		{
			SetBase (sName, sValue);
		}

        protected static void SetBase (string sName, string sValue)
        {
            // A null value is written as an empty string, giving name= in the cookie.
            if (sValue == null)
            {
                sValue = "";
            }

            sName = sName.Replace (";", "&semi");
            sValue = sValue.Replace (";", "&semi");

            HttpResponse rResp = HttpContext.Current.Response ;
            rResp.Write ("<script language=\"Javascript\">document.cookie=\"" + sName + "=" + sValue + "\";</script>") ;
        }
    }


}
