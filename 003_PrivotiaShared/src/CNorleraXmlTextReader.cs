/*
 * Wraps XmlTextReader with typed getters for the attributes of the current node: each getter reads
 * the raw text through the reader's name indexer and converts it. The date getters share ParseDate
 * and ParseDateTime, which read digits at fixed character positions. ParseDateTime builds on
 * ParseDate and then adds the time of day.
 */
using System;
using System.Xml;

namespace Privotia.Shared
{	
	public class CNorleraXmlTextReader : XmlTextReader
	{
		public CNorleraXmlTextReader() : base()
		{
		}

		/// <summary>
		/// The string is parsed as the document text itself, not as a URL.
		/// </summary>
		public CNorleraXmlTextReader(string sXMLDocument) : base(sXMLDocument, XmlNodeType.Document, null)
		{
		}

		public CNorleraXmlTextReader(string sXMLFragment, XmlNodeType xntNodeType, XmlParserContext xpcContext) : base(sXMLFragment, xntNodeType, xpcContext)
		{
		}

		public TRACKIT_ID GetAttID(string sAttributeName)
		{
			return TRACKIT_ID.Parse(this[sAttributeName]);
		}

		public DateTime GetAttDate(string sAttributeName)
		{
			return ParseDate(this[sAttributeName]);
		}

		public DateTime GetAttDateTime(string sAttributeName)
		{
			return ParseDateTime(this[sAttributeName]);
		}

		public double GetAttDouble(string sAttributeName)
		{
			double return_val;
			
			// The indexer returns null for a missing attribute, and double.Parse then throws. The
			// US English culture makes '.' the decimal separator whatever the machine's locale.
			string s_number = this[sAttributeName];
			return_val = double.Parse(s_number, CONSTANTS.CULTURE_US_ENGLISH);

			return return_val;
		}

		public bool GetAttBool(string sAttributeName)
		{
			// Only an exact "T" gives true, so a missing attribute, "t" or "True" all give false.
			if(this[sAttributeName] == "T")
			{
				return true;
			}

			return false;
		}

		public int GetAttInt(string sAttributeName)
		{
			return int.Parse(this[sAttributeName], CONSTANTS.CULTURE_US_ENGLISH);
		}

		public Guid GetAttGuid(string sAttributeName)
		{
			return XmlConvert.ToGuid(this[sAttributeName]);
		}
		
		public byte[] GetAttBase64Binary(string sAttributeName)
		{
			// A missing attribute gives null here, unlike the other getters, which throw.
			if(this[sAttributeName] == null)
			{
				return null;
			}else{
				return Convert.FromBase64String(this[sAttributeName]);
			}
		}

		static public DateTime ParseDate(string sXMLDate)
		{
			string s_year;
			string s_month; 
			string s_day;
			DateTime date;

			// The separators are never checked, only skipped by position: "2021-03-15" gives year
			// 2021, month 3, day 15.
			s_year	= sXMLDate.Substring(0, 4);
			s_month	= sXMLDate.Substring(5, 2);
			s_day	= sXMLDate.Substring(8, 2);

			date = new DateTime(int.Parse(s_year), int.Parse(s_month), int.Parse(s_day));

			// The range check covers only the date part, before ParseDateTime adds any time to it.
			if(date < CONSTANTS.DATE_MINIMUM || date > CONSTANTS.DATE_MAXIMUM)
			{
				throw new Exception("Please ensure the date specified is between 1900 and 2200.");
			}

			return date;
		}

		static public DateTime ParseDateTime(string sXMLDate)
		{
			string s_hour;
			string s_minute;
			string s_second;
			DateTime date_time;

			date_time = ParseDate(sXMLDate);
			
			// For "2021-03-15T08:30:05", the time digits are read at 11, 14 and 17 and added as 8
			// h, 30 min and 5 s.
			s_hour		= sXMLDate.Substring(11, 2);
			s_minute	= sXMLDate.Substring(14, 2);
			s_second	= sXMLDate.Substring(17, 2);

			date_time	= date_time.AddHours(int.Parse(s_hour));
			date_time	= date_time.AddMinutes(int.Parse(s_minute));
			date_time	= date_time.AddSeconds(int.Parse(s_second));

			return date_time;
		}
	}
}
