using System;

namespace Privotia.Shared
{
	/// <summary>
	/// Store of a string builder so that i don't have to type messy commands all of the function.
	/// </summary>
	[Serializable]
	public class CStringBuilderXML : CStringBuilderEx
	{
		/// <summary>
		/// A builder without the XML header.
		/// </summary>
		public CStringBuilderXML() : this(false) {}

		/// <summary>
		/// Our string builder constructor.
		/// </summary>
		public CStringBuilderXML(bool bAppendHeader)
		{
			// append the header if need be.
			if ( bAppendHeader )
			{
				// The header goes first, so it must be requested here, before any other text is
				// added.
				m_sb.Append(GetXmlHeader());
			}
		}

		/// <summary>
		/// Overridden append for the string type
		/// </summary>
		/// <param name="sString"></param>
		/// <param name="sValue"></param>
		public	void	Append(string sString, string sValue)
		{
			// need to fix the string first.
			m_sb.Append(sString);
			// Only the value is escaped. sString is passed through as markup, for example tags.
			m_sb.Append(FixXMLString(sValue));
		}

		/// <summary>
		/// Overridden append for the date type
		/// </summary>
		/// <param name="sString"></param>
		/// <param name="dDate"></param>
		public	void	Append(string sString, DateTime dDate)
		{
			m_sb.Append(sString);

			// make sure our date is valid.
			dDate = TruncateTimeFromDateTime(dDate);

			// The time has already been cut to midnight, so this format always ends in
			// "00:00:00.000".
			m_sb.Append(dDate.ToString(CONSTANTS.XML_DATE_TIME_FORMAT));			
		}

		/// <summary>
		/// Truncate the time from the datetime
		/// </summary>
		/// <param name="dDateTime">
		/// the datetime to truncate.
		/// </param>
		/// <returns>
		/// The new date time to truncate.
		/// </returns>
		public static DateTime	TruncateTimeFromDateTime(DateTime dDateTime)
		{
			// convert to double, then back to int (truncates), then back to double, then to datetime
			return DateTime.FromOADate((double)((int)dDateTime.ToOADate()));
		}

		/// <summary>
		/// Append the date using our xml time format.
		/// </summary>
		/// <param name="sString"></param>
		/// <param name="dDate"></param>
		public	void	AppendDateTime(string sString, DateTime dDate)
		{
			m_sb.Append(sString);
			// Unlike Append(string, DateTime), this keeps the time of day.
			m_sb.Append(dDate.ToString(CONSTANTS.XML_DATE_TIME_FORMAT));			
		}

		/// <summary>
		/// Append the elementID to the xml string
		/// </summary>
		/// <param name="id"></param>
		public void				AppendIDTag(TRACKIT_ID id)
		{
			m_sb.Append("<");
			m_sb.Append(CONSTANTS.XMLTAG_ID);
			// TRACKIT_ID converts implicitly only to long, so the long overload runs. For example
			// ID 42 gives "<ID>42</ID>".
			Append(">", id );
			m_sb.Append("</");
			m_sb.Append(CONSTANTS.XMLTAG_ID);
			m_sb.Append(">");
		}

		/// <summary>
		/// Append just the starting tag
		/// </summary>
		/// <param name="sTag"></param>
		public	void	AppendStartTagNoClose(string sTag)
		{
			m_sb.Append("<");
			// The tag is left open so the caller can add attributes and then close it with ">".
			m_sb.Append(sTag);
		}

		/// <summary>
		/// Append the complete start tag
		/// </summary>
		/// <param name="sTag"></param>
		public	void	AppendStartTag(string sTag)
		{
			AppendStartTagNoClose(sTag);
			m_sb.Append(">");
		}

		/// <summary>
		/// Append the end tag.
		/// </summary>
		/// <param name="sTag"></param>
		public	void	AppendEndTag(string sTag)
		{
			m_sb.Append("</");
			m_sb.Append(sTag);
			m_sb.Append(">");				
		}

		/// <summary>
		/// get the xml input header
		/// </summary>
		/// <returns>
		/// the string value of the header
		/// </returns>
		public static string	GetXmlHeader()
		{
			// add the xml structure header
			return CONSTANTS.XML_HEADER;
		}

		/// <summary>
		/// Fix the string that we are sending to our API
		/// </summary>
		/// <param name="sValue">the string value that needs to be fixed</param>
		/// <returns>our fixed string</returns>
		public	static string	FixXMLString(string sValue)
		{
			// replace and's first
			sValue = sValue.Replace("&" , "&amp;");
			sValue = sValue.Replace("'" , "&apos;");
			sValue = sValue.Replace("\"" , "&quot;");
			sValue = sValue.Replace("<" , "&lt;");
			sValue = sValue.Replace(">" , "&gt;");
			
			// put the string back
			return sValue;
		}
	}
}
