/*
 * Checks Privotia.Shared's helpers by direct calls with no database or site: the SQL string
 * builder and its date formats, the encryption round trip, time and date conversions, and typed
 * reads of XML attributes.
 */
using System;
using Privotia.Shared;
using Xunit;

namespace Privotia.Tests
{
	/// <summary>
	/// Privotia.Shared: the rules that the SQL, the XML and the logins rest on.
	/// </summary>
	public class SharedTests
	{
		[Fact]
		public void SqlBuilderQuotesValuesAndWritesSqlServerDates()
		{
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			// The value "O'Brien " gets its quote doubled and its trailing space trimmed, and a
			// DateTime appended this way is written as yyyyMMdd with its time dropped, as the
			// expected SQL shows; SQL_DATE_TIME_FORMAT keeps the time.
			sbSql.Append("SELECT * FROM CLIENT WHERE NAME='", "O'Brien ");
			sbSql.Append("' AND CREATED>='", new DateTime(2021, 3, 4, 13, 5, 9));
			sbSql.Append("'");

			Assert.Equal("SELECT * FROM CLIENT WHERE NAME='O''Brien' AND CREATED>='20210304'", sbSql.ToString());
			Assert.Equal("20210304 13:05:09", new DateTime(2021, 3, 4, 13, 5, 9).ToString(CONSTANTS.SQL_DATE_TIME_FORMAT));
		}

		[Fact]
		public void EncryptedLoginDecryptsToItself()
		{
			string sEncrypted = CEncryption.Encrypt("ADMIN");

			Assert.NotEqual("ADMIN", sEncrypted);
			Assert.Equal("ADMIN", CEncryption.Decrypt(sEncrypted));
		}

		[Fact]
		public void TimeConversionsKeepTheirRules()
		{
			// Times are four-digit HHMM: 2400 is out of range and three digits are refused.
			Assert.True(CTimeConvert.IsValidTime("0930"));
			Assert.False(CTimeConvert.IsValidTime("2400"));
			Assert.False(CTimeConvert.IsValidTime("930"));
			Assert.Equal(new TimeSpan(1, 16, 0), CTimeConvert.DurationToTimeSpan(1.26));
			// Custom field dates read month first; a year of 1850 throws an Exception of exactly
			// that type, as Assert.Throws requires.
			Assert.Equal(new DateTime(2021, 3, 4), CTimeConvert.CustomFieldDateStringToDate("03/04/2021"));
			Assert.Throws<Exception>(() => CTimeConvert.CustomFieldDateStringToDate("03/04/1850"));
		}

		[Fact]
		public void XmlReaderReadsTypedAttributes()
		{
			CNorleraXmlTextReader xrReader = new CNorleraXmlTextReader("<Trans ID='42' DATE='2021-03-04T10:30:15' HOURS='1.5' BILL='T' OT='t'/>");
			xrReader.Read();

			Assert.Equal(42L, (long)xrReader.GetAttID("ID"));
			Assert.Equal(new DateTime(2021, 3, 4, 10, 30, 15), xrReader.GetAttDateTime("DATE"));
			Assert.Equal(1.5, xrReader.GetAttDouble("HOURS"));
			// Only upper-case T reads as true; lower-case t gives false.
			Assert.True(xrReader.GetAttBool("BILL"));
			Assert.False(xrReader.GetAttBool("OT"));
		}
	}
}
