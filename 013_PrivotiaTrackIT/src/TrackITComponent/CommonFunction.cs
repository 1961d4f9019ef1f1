using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Threading;
using System.Xml;
using Privotia.TrackITAPI;
using Privotia.Shared;

namespace Privotia.TrackIT.TrackITComponent
{
    /// <summary>
    /// Helps simplify common operations.
    /// </summary>
    public class CommonFunction
    {
        private const int Year_MIN = 1900;
        private const int Year_MAX = 2200;

        public CommonFunction()
        {
        }
        /// <summary>
        /// Hours are truncated and the fraction becomes minutes: 2.25 gives "2:15" and 0.5 gives
        /// "0:30".
        /// </summary>
        public static string FormatHHMM(double dTotal)
        {
            int iHour = (int)dTotal;
            int iMin = (int) System.Math.Round(dTotal * 60 % 60);

            string sHHMM = iHour.ToString() + ":" + iMin.ToString().PadLeft(2, '0');
            return sHHMM;
        }

        // this uses the "en-US" culture so the decimal separator is always "."
        public static string ConvertDoubleToStringByPoint(double dValue)
        {
            // useUserOverride false keeps user settings from changing the format. "F" gives two
            // decimals, so 1.5 becomes "1.50".
            CultureInfo ci = new CultureInfo("en-US", false);
            return dValue.ToString("F", ci);
        }

        /// <summary>
        /// Removes at most one quote from each end, so a lone quote becomes "". A null input
        /// throws.
        /// </summary>
        public static string TrimQuotationMarks(string sIn)
        {
            string sResult = sIn;
            if (sResult.StartsWith("\""))
            {
                sResult = sResult.Remove(0, 1);
            }
            if (sResult.EndsWith("\""))
            {
                sResult = sResult.Remove(sResult.Length - 1, 1);
            }
            return sResult;
        }

        /// <summary>
        /// Reads a value from "a=1&amp;b=2" style text: item "b" gives "2". The first matching key
        /// wins and a missing key gives "". Anything after a second "=" in the segment is dropped.
        /// </summary>
        public static string AnalyzeString(string sIn, string sItemName)
        {
            string sResult = sIn;
            for (int i = 0; i < sResult.Split('&').Length; i++)
            {
                if (sResult.Split('&')[i].Split('=')[0] == sItemName)
                {
                    sResult = sResult.Split('&')[i].Split('=')[1];
                    return sResult;
                }
            }
            sResult = "";
            return sResult;
        }

        /// <summary>
        /// Works on a copy, so the caller's collection is unchanged. Set replaces every value of
        /// the field, or appends the field last if it is new. A key with several values is written
        /// comma-joined. For example, {a=1,b=2} with b=3 gives "a=1&amp;b=3&amp;", including the
        /// trailing "&amp;".
        /// </summary>
        public static string SetString(NameValueCollection sIn, string sField, string sValue)
        {
            NameValueCollection nvcNew = new NameValueCollection(sIn);
            nvcNew.Set(sField, sValue);
            string sNew = "";

            for (int i = 0; i < nvcNew.Count; i++)
            {
                sNew = sNew + nvcNew.AllKeys[i] + "=" + nvcNew[i] + "&";
            }
            return sNew;
        }

        /// <summary>
        /// Empty segments are skipped, so the trailing "&amp;" from either overload parses again. A
        /// segment without "=" throws IndexOutOfRangeException. Repeated keys are merged before Set
        /// replaces them.
        /// </summary>
        public static string SetString(string sIn, string sField, string sValue)
        {
            NameValueCollection nvcNew = new NameValueCollection();
            for (int i = 0; i < sIn.Split('&').Length; i++)
            {
                if (sIn.Split('&')[i].Length == 0)
                    continue;
                nvcNew.Add(sIn.Split('&')[i].Split('=')[0], sIn.Split('&')[i].Split('=')[1]);
            }
            nvcNew.Set(sField, sValue);
            string sNew = "";

            for (int i = 0; i < nvcNew.Count; i++)
            {
                sNew = sNew + nvcNew.AllKeys[i] + "=" + nvcNew[i] + "&";
            }
            return sNew;
        }

        public static string[] SplitStringByDelimiterString(string sSource)
        {
            //Break the Xml File into multiple part
            string p_sSource = sSource.Replace("|~~|", "\n");
            // A newline already in the source also splits, since "|~~|" is first turned into "\n".
            return p_sSource.Split('\n');
        }

        /// <summary>
        /// flag true turns decimal hours into "H:MM", padding the digits after the point to two:
        /// "1.5" gives "1:30" and "1.25" gives "1:15". flag false goes the other way: "1:30" gives
        /// "1.50". A missing separator counts as zero minutes.
        /// </summary>
        public static string DecToTime(string dec, bool flag)
        {
            string str_return = dec;
            if (flag == true)
            {
                if (str_return.IndexOf(".") == -1)
                    str_return = str_return + ".0";
            }
            else
            {
                if (str_return.IndexOf(":") == -1)
                    str_return = str_return + ":0";
            }

            if (flag == true)
            {
                str_return = str_return.Split('.')[0] + ":" + Convert.ToString(Math.Round(Convert.ToInt64(str_return.Split('.')[1].PadRight(2, '0')) * 6.0 / 10.0)).PadLeft(2, '0');
            }
            else
            {
                double int_result = double.Parse(str_return.Split(':')[0]);
                int_result = int_result + double.Parse(str_return.Split(':')[1]) / 60;
                str_return = CommonFunction.ConvertDoubleToStringByPoint(int_result);
            }
            return str_return;
        }

        /// <summary>
        /// Inputs shorter than three characters come back unchanged. flag false turns "9:05" into
        /// "0905", and flag true turns "0905" into "09:05" and expects four digits. Without ":" the
        /// false branch throws.
        /// </summary>
        public static string InsertColon(string src, bool flag)
        {
            if (src.Length < 3)
                return src;

            if (flag == false)
            {
                string result = src.Split(':')[0].PadLeft(2, '0') + src.Split(':')[1].PadLeft(2, '0');
                return result;
            }
            else
                return src.Insert(2, ":");
        }

        /// <summary>
        /// Pass in a string in 24-hour time (HH:mm) and it will return the short time format of the current culture.
        /// Returns an empty string if the input can't be parsed.
        /// </summary>
        public static string ChangeTimeFormat(string sInput)
        {
            try
            {
                // "HH:mm" needs a two-digit 24-hour hour, so "9:30" fails and returns "".
                DateTime dtStart = DateTime.ParseExact(sInput, "HH:mm", Thread.CurrentThread.CurrentCulture);
                return dtStart.ToShortTimeString();
            }
            catch (Exception) 
            {
                return "";
            }
        }

        /// <summary>
        /// Given a page, return the security permissions if they are available.
        /// </summary>
        public static CSecurityPermissions GetSecurityPermissionObject(System.Web.UI.Page page)
        {
            try
            {
                // Returns null when the key is missing, when the stored object has another type,
                // or when the page has no session.
                return (CSecurityPermissions)page.Session["SecurityPermissions"];
            }
            catch
            {
                return null;
            }
        }

        public static CultureInfo SetDecimalSeperator(string sSeperator)
        {
            // clone the Thread's CurrentCulture and change its decimal separator
            CultureInfo c = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            // The clone is writable and leaves the thread's own culture untouched.
            c.NumberFormat.NumberDecimalSeparator = sSeperator;
            return c;
        }

        // HtmlEncode doesn't encode "\r\n", so it is replaced to allow the result to be stored in an XML attribute.
        public static string CanonicalizeString(string sInput, bool bCanonicalize)
        {
			if (bCanonicalize)
            {
                // The marker is added after encoding, so a literal "&#0a&#0d" in the input gets
                // encoded and is never mistaken for a line break. Only "\r\n" pairs are replaced.
                return System.Web.HttpUtility.HtmlEncode(sInput).Replace("\r\n", "&#0a&#0d");
            }
			else
            {
                // Decoding undoes the steps in reverse: the marker goes back to "\r\n" first, then
                // HtmlDecode runs.
                return System.Web.HttpUtility.HtmlDecode(sInput.Replace("&#0a&#0d", "\r\n"));
			}
        }

        /// <summary>
        /// Validate the date range so it isn't out of the ranges accepted by CStringBuilderSQL.AppendQuotedDateTime()
        /// </summary>
        /// <returns>True if the date is out of range</returns>
        public static bool ValidateDateRange(DateTime dt)
        {
            // True means out of range; the years 1900 and 2200 themselves are accepted.
            return ((dt.Year < Year_MIN) || (dt.Year > Year_MAX));
        }

        /// <summary>
        /// Create a simple IXmlTextReader with a string as a node (not as its own document)
        /// </summary>
        public static CNorleraXmlTextReader GetXmlReaderForElement(string sXmlString)
        {
            return new CNorleraXmlTextReader(sXmlString, XmlNodeType.Element, new XmlParserContext(null, null, null, XmlSpace.None));
        }

        /// <summary>
        /// Create a simple IXmlTextReader with a string as a document.
        /// </summary>
        public static CNorleraXmlTextReader GetXmlReaderForDocument(string sXmlString)
        {
            return new CNorleraXmlTextReader(sXmlString, XmlNodeType.Document, new XmlParserContext(null, null, null, XmlSpace.None));
        }


        //****************************************************
        // used by the WebServices API
        //****************************************************
        /// <summary>
        /// Convert the API CConnectionInfo type to the WebServices CConnectionInfo type.
        /// </summary>
        public static Privotia.TrackIT.TrackITComponent.WSAPI.CConnectionInfo ConvertConnectionInfoType(CConnectionInfo ci)
        {
            // Only the four connection fields are copied.
            Privotia.TrackIT.TrackITComponent.WSAPI.CConnectionInfo ws_ci = new Privotia.TrackIT.TrackITComponent.WSAPI.CConnectionInfo();
            ws_ci.DatabaseName = ci.DatabaseName;
            ws_ci.SQLPassword = ci.SQLPassword;
            ws_ci.SQLServer = ci.SQLServer;
            ws_ci.SQLUserID = ci.SQLUserID;
            return ws_ci;
        }
        /// <summary>
        /// Convert the WebSerivces SessionToken type to the API SessionToken type
        /// </summary>
        public static Privotia.TrackITAPI.SessionToken ConvertSessionTokenType(Privotia.TrackIT.TrackITComponent.WSAPI.SessionToken ws_st)
        {
            Privotia.TrackITAPI.SessionToken st = new Privotia.TrackITAPI.SessionToken();
            st.SessionID = ws_st.SessionID;
            return st;
        }
        /// <summary>
        /// Convert the API SessionToken type to the WebSerivces SessionToken type
        /// </summary>
        public static Privotia.TrackIT.TrackITComponent.WSAPI.SessionToken ConvertSessionTokenType(Privotia.TrackITAPI.SessionToken st)
        {
            Privotia.TrackIT.TrackITComponent.WSAPI.SessionToken ws_st = new Privotia.TrackIT.TrackITComponent.WSAPI.SessionToken();
            ws_st.SessionID = st.SessionID;
            return ws_st;
        }
    }
}
