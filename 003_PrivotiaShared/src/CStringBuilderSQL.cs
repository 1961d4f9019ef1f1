using System;

namespace Privotia.Shared
{
	/// <summary>
	/// Store of a string builder so that i don't have to type messy commands all of the function.
	/// </summary>
	[Serializable]
	public class CStringBuilderSQL : CStringBuilderEx
	{
		/// <summary>
		/// Our string builder constructor.
		/// </summary>
		public CStringBuilderSQL()
		{
		}

		/// <summary>
		/// Overridden append for the date type
		/// </summary>
		/// <param name="sString1"></param>
		/// <param name="dValue"></param>
		public	void	Append(string sString1, DateTime dValue)
		{
			m_sb.Append(sString1);
			// The date is written with CONSTANTS.SQL_DATE_FORMAT; DateTime.ToString takes the
			// format from that constant.
			m_sb.Append(dValue.ToString(CONSTANTS.SQL_DATE_FORMAT));			
		}

		/// <summary>
		/// Fix a string for db usage
		/// </summary>
		/// <param name="sString1"></param>
		/// <param name="sValue"></param>
		public	void	Append(string sString1, string sValue)
		{
			// The text is appended as it stands. Only sValue is escaped.
			m_sb.Append(sString1);

			// fix the string
			m_sb.Append(FixDBString(sValue).Trim());			
		}

		/// <summary>
		/// Fix the input output string.
		/// </summary>
		/// <param name="sValue">
		/// the string value
		/// </param>
		/// <returns>
		/// just the string value for db usage
		/// </returns>
		public static string	FixDBString(string sValue)
		{
			// get our input string.
			return sValue.Replace("'", "''");
		}
	}
}
