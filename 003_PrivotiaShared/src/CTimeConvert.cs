/*
 * Converts between four-digit "HHmm" time strings, DateTimes, durations held as decimal hours, and
 * month/day/year date strings. IsValidTime checks the same format that StringToTime parses without
 * any check, so callers should validate first.
 */
using System;

namespace Privotia.Shared
{	
	public class CTimeConvert
	{	
		static public bool IsValidTime(string sTime)
		{
			string s_hours;
			string s_minutes;
			int  i_hours;
			int  i_minutes;

			// Exactly four characters are required, for example "0930".
			if (sTime.Length != 4)
			{
				return false;
			}

			s_hours		= sTime.Substring(0, 2);
			s_minutes	= sTime.Substring(2);

			try
			{
				i_hours		= int.Parse(s_hours);
				i_minutes	= int.Parse(s_minutes);
			}
			catch
			{
				return false;
			}

			if (i_hours >= 24)
			{
				return false;
			}

			if (i_minutes >= 60)
			{
				return false;
			}

			return true;
		}

		static public DateTime StringToTime(DateTime dDate, string sTime)
		{
			string s_hours;
			string s_minutes;
			int  i_hours;
			int  i_minutes;
			DateTime date_time;

			// There is no validation here, so a malformed string throws. The date comes from dDate
			// and the seconds are always zero: "0930" gives 09:30:00.
			s_hours		= sTime.Substring(0, 2);
			s_minutes	= sTime.Substring(2);
			i_hours		= int.Parse(s_hours);
			i_minutes	= int.Parse(s_minutes);
			date_time	= new DateTime(dDate.Year, dDate.Month, dDate.Day, i_hours, i_minutes, 0);

			return date_time;
		}

		static public string TimeToString(DateTime dTime)
		{
			return dTime.ToString("HHmm");
		}

		static public TimeSpan DurationToTimeSpan(double dDuration)
		{
			int i_total_minutes;
			int i_hours;
			int i_minutes;
			
			// Rounds to whole minutes, with Math.Round's default to-even rounding at midpoints:
			// 1.26 hours is 75.6, which gives 76 minutes, or 1 h 16 min.
			i_total_minutes		= (int)Math.Round(dDuration * 60, 0);
			i_hours				= i_total_minutes / 60;
			i_minutes			= i_total_minutes % 60;

			TimeSpan max_time = new TimeSpan(i_hours, i_minutes, 0);

			return max_time;
		}

		static public double TimeSpanToDuration(TimeSpan tsDuration)
		{
			double total;
			// 90 minutes gives 1.5.
			total = tsDuration.TotalMinutes / 60;
			return total;
		}

		static public DateTime CustomFieldDateStringToDate(string sDate)
		{
			string[] s_split_date;

			// The parts are taken in month/day/year order: "03/15/2021" gives 15 March 2021.
			s_split_date = sDate.Split(new char[] {'/'});

			DateTime new_date;
			try{
				new_date = new DateTime(int.Parse(s_split_date[2]), int.Parse(s_split_date[0]), int.Parse(s_split_date[1]));
			}catch (Exception){
				// A missing part, a non-number or an impossible date all end up in this one
				// message.
				throw new Exception("Please ensure the custom field date is in the correct format.");
			}

			// This check sits outside the try block, so its own message is not replaced by the
			// format message.
			if(new_date < CONSTANTS.DATE_MINIMUM || new_date > CONSTANTS.DATE_MAXIMUM)
			{
				throw new Exception("Please ensure the date specified is between 1900 and 2200.");
			}

			return new_date;
		}

		static public string DateTimeToXmlString(DateTime dDateTime)
		{
			string s_date_time;
			s_date_time = dDateTime.ToString(CONSTANTS.XML_DATE_TIME_FORMAT);
			return s_date_time;
		}
	}
}
