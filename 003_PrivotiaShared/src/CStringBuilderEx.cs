using System;
using System.Text;
using System.Globalization;

namespace Privotia.Shared
{
	/// <summary>
	/// Store of a string builder so that i don't have to type messy commands all of the function.
	/// </summary>
	[Serializable]
	public class CStringBuilderEx
	{
		/// <summary>
		/// Main string builder variable.
		/// </summary>
		protected StringBuilder m_sb;		
		
		/// <summary>
		/// However many decimal places our JavaScript env can handle
		/// </summary>
		protected static CultureInfo m_ciNumberFormat;

		/// <summary>
		/// Builds one shared number culture for every instance. It runs once, before first use, so
		/// CONSTANTS.CULTURE_US_ENGLISH must already be set by then.
		/// </summary>
		static CStringBuilderEx()
		{
			// Clone gives a writable copy, so the digit change below never touches the shared US
			// English culture.
			m_ciNumberFormat = (CultureInfo)CONSTANTS.CULTURE_US_ENGLISH.Clone();

			NumberFormatInfo nfi = m_ciNumberFormat.NumberFormat;
			// The digit count is raised on this private copy only; long and int values still
			// format with the plain shared culture.
			nfi.NumberDecimalDigits = 99;
		}

		/// <summary>
		/// constructor for our string builder extender
		/// </summary>
		public CStringBuilderEx()
		{
			// The buffer starts with room for 5000 characters and grows past that as needed.
			m_sb = new StringBuilder(5000);
		}

		/// <summary>
		/// Append a string + long value data type
		/// </summary>
		/// <param name="sString1"></param>
		/// <param name="lValue"></param>
		public	void	Append(string sString1, long lValue)
		{
			m_sb.Append(sString1);
			// The invariant US English format keeps the output the same on any server locale, for
			// example 1234 stays "1234" with no group separator.
			m_sb.Append(lValue.ToString(CONSTANTS.CULTURE_US_ENGLISH));			
		}

		/// <summary>
		/// Append a string + int value data type
		/// </summary>
		/// <param name="sString1"></param>
		/// <param name="iValue"></param>
		public void Append(string sString1, int iValue)
		{
			m_sb.Append(sString1);
			m_sb.Append(iValue.ToString(CONSTANTS.CULTURE_US_ENGLISH));
		}

		/// <summary>
		/// Append a string + double value data type
		/// </summary>
		/// <param name="sString1"></param>
		/// <param name="dValue"></param>
		public	void	Append(string sString1, double dValue)
		{
			m_sb.Append(sString1);
			// Doubles use the private culture set up in the static constructor, so the decimal
			// point is always '.'.
			m_sb.Append(dValue.ToString(m_ciNumberFormat));			
		}

		/// <summary>
		/// Append a string + bool value data type
		/// </summary>
		/// <param name="sString1"></param>
		/// <param name="bValue"></param>
		public	void	Append(string sString1, bool bValue)
		{
			m_sb.Append(sString1);
			// Booleans are written as "T" or "F", the same text as CONSTANTS.DB_TRUE and DB_FALSE.
			m_sb.Append(bValue ? "T" : "F");
		}

		/// <summary>
		/// Append a string + guid
		/// </summary>
		/// <param name="sString1"></param>
		/// <param name="guidValue"></param>
		public	void	Append(string sString1, Guid guidValue)
		{
			m_sb.Append(sString1);
			m_sb.Append(guidValue.ToString());			
		}

		/// <summary>
		/// Append a string with no conversions.
		/// </summary>
		/// <param name="sString"></param>
		public	void	Append(string sString)
		{
			m_sb.Append(sString);
		}

		/// <summary>
		/// String cast conversion from string builder to string.
		/// </summary>
		/// <param name="sb">the build object.</param>
		/// <returns>string version of the build object</returns>
		public static implicit operator string (CStringBuilderEx sb)
		{
			// A null builder throws here, because ToString is called on it.
			return sb.ToString();
		}

		/// <summary>
		/// Clear the internal string buffer.
		/// </summary>
		public	void	Clear()
		{	
			// clear the string builder.
			m_sb.Remove(0, m_sb.Length);
		}

		/// <summary>
		/// This is our length of the string builder.
		/// </summary>
		public	int	Length
		{
			get
			{
				return m_sb.Length;
			}
			set
			{
				// A shorter value cuts the text off. A longer value pads it with '\0' characters.
				m_sb.Length = value;
			}
		}

		/// <summary>
		/// convert our builder to a normal string.
		/// </summary>
		/// <returns>the object as a string value.</returns>
		public override string ToString()
		{
			return m_sb.ToString();
		}

		/// <summary>
		/// same as to string but replaces returns with \n's
		/// </summary>
		/// <returns></returns>
		public string ToJScriptString()
		{
			// Only "\n" is escaped. Carriage returns and quote characters pass through unchanged.
			return m_sb.ToString().Replace("\n", "\\n");
		}
	}
}
