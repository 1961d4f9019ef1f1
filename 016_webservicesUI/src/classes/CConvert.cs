/*
 * Formats numbers for display in the current culture, "C" for currency and "F" for fixed-point,
 * and parses string input as US English first.
 */
using System;
using System.Resources;
using System.Web;
using Privotia.Shared;

namespace webservicesUI.classes
{
	/// <summary>
	/// Summary description for CConvert.
	/// </summary>
	public class CConvert
	{
		public CConvert()
		{
		}

		public static string ToRegionalCurrency(string sValue)
		{
			// For example, "1234.5" parses as 1234.5 and prints as "$1,234.50" under an en-US
			// current culture.
			return Double.Parse(sValue, CONSTANTS.CULTURE_US_ENGLISH).ToString("C");
		}
		
		public static string ToRegionalCurrency(double dValue)
		{
			return dValue.ToString("C");
		}

		public static string ToRegionalNumeric(double dValue)
		{
			return dValue.ToString("F");
		}
	}
}
