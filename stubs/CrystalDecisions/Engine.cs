// Stand-in for Crystal Reports for .NET, namespace CrystalDecisions.CrystalReports.Engine
// (CrystalDecisions.CrystalReports.Engine.dll), which can't be had. Only the types and members
// that Privotia.TrackITAPI's CReport uses.
//
// A report file (.rpt) can't be laid out without the real engine. The stand-in's report file is
// plain UTF-8 lines: "Title: ...", "Command: ..." (the SQL of the report's one table, as Crystal's
// Command table), "Selection: ..." (its record selection formula) and "{%NAME}: ..." (the SQL of a
// SQL expression field); the parameter fields are the {?NAME} that it names. It has no sections or
// subreports. Its PDF export writes a one-page PDF that lists the report's title (else the file name),
// its record selection formula, the current values of its parameters and the rows that the command,
// narrowed by the selection formula turned into SQL, returns from the table's logon database.

using System;
using System.Collections;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
	/// <summary>
	/// Thrown by Load when the licensed number of reports is already open.
	/// </summary>
	public class OutOfLicenseException : Exception
	{
		public OutOfLicenseException(string sMessage) : base(sMessage)
		{
		}
	}

	public class ReportDocument
	{
		/// <summary>
		/// Number of reports that may be open at the same time.
		/// </summary>
		protected const int m_iLicensedUsages = 5;
		protected static int m_iConcurrentUsage = 0;

		protected string m_sFileName;
		protected string m_sName = "";
		protected ExportOptions m_eoExportOptions = new ExportOptions();
		protected Database m_dbDatabase = new Database();
		protected ReportDefinition m_rdReportDefinition = new ReportDefinition();
		protected DataDefinition m_ddDataDefinition = new DataDefinition();
		protected string m_sCommand;
		protected Hashtable m_htFields = new Hashtable();

		public ReportDocument()
		{
		}

		/// <summary>
		/// Reports loaded and not yet closed, in this process.
		/// </summary>
		public static int GetConcurrentUsage()
		{
			return m_iConcurrentUsage;
		}

		public ExportOptions ExportOptions
		{
			get { return m_eoExportOptions; }
		}

		public string RecordSelectionFormula { get; set; } = "";

		public Database Database
		{
			get { return m_dbDatabase; }
		}

		public ReportDefinition ReportDefinition
		{
			get { return m_rdReportDefinition; }
		}

		public DataDefinition DataDefinition
		{
			get { return m_ddDataDefinition; }
		}

		public void Load(string sFileName)
		{
			byte[] bReport = File.ReadAllBytes(sFileName);

			if (m_sFileName == null)
			{
				if (Interlocked.Increment(ref m_iConcurrentUsage) > m_iLicensedUsages)
				{
					Interlocked.Decrement(ref m_iConcurrentUsage);
					throw new OutOfLicenseException("The maximum report processing jobs limit has been reached.");
				}
			}
			m_sFileName = sFileName;
			m_sName = Path.GetFileNameWithoutExtension(sFileName);
			foreach (string sLine in Encoding.UTF8.GetString(bReport).Split('\n'))
			{
				int iColon = sLine.IndexOf(": ");
				string sKey = iColon < 0 ? "" : sLine.Substring(0, iColon), sValue = iColon < 0 ? "" : sLine.Substring(iColon + 2).Trim();
				if (sKey == "Title")
					m_sName = sValue;
				else if (sKey == "Selection")
					RecordSelectionFormula = sValue;
				else if (sKey.StartsWith("{%"))
					m_htFields[sKey] = sValue;
				else if (sKey == "Command")
				{
					m_sCommand = sValue;
					m_dbDatabase.Tables.Add(new Table());
				}
			}

			// Parameter fields as the report's formulas name them, in 8-bit or UTF-16 text.
			ArrayList alNames = new ArrayList();
			string[] sTexts = new string[] { Encoding.GetEncoding(28591).GetString(bReport), Encoding.Unicode.GetString(bReport) };
			foreach (string sText in sTexts)
			{
				foreach (Match mParameter in Regex.Matches(sText, @"\{\?([A-Za-z0-9_]+)\}"))
				{
					string sName = mParameter.Groups[1].Value;
					if (!alNames.Contains(sName))
					{
						alNames.Add(sName);
						m_ddDataDefinition.ParameterFields.Add(new ParameterFieldDefinition(sName));
					}
				}
			}
		}

		public void Close()
		{
			if (m_sFileName != null)
			{
				m_sFileName = null;
				Interlocked.Decrement(ref m_iConcurrentUsage);
			}
		}

		/// <summary>
		/// Subreports aren't read from the file, so no name is found.
		/// </summary>
		public ReportDocument OpenSubreport(string sSubreportName)
		{
			throw new ArgumentException("The subreport " + sSubreportName + " was not found.");
		}

		public Stream ExportToStream(ExportFormatType eftFormat)
		{
			if (m_sFileName == null)
			{
				throw new InvalidOperationException("Load report failed.");
			}

			ArrayList alLines = new ArrayList();
			alLines.Add("Report: " + m_sName);
			alLines.Add("Record selection: " + RecordSelectionFormula);
			for (int i = 0; i < m_ddDataDefinition.ParameterFields.Count; i++)
			{
				ParameterFieldDefinition pfdField = m_ddDataDefinition.ParameterFields[i];
				StringBuilder sbValues = new StringBuilder();
				for (int j = 0; j < pfdField.CurrentValues.Count; j++)
				{
					object objValue = ((ParameterDiscreteValue)pfdField.CurrentValues[j]).Value;
					if (j > 0)
						sbValues.Append(", ");
					sbValues.Append(Text(objValue));
				}
				alLines.Add("Parameter " + pfdField.Name + ": " + sbValues.ToString());
			}

			if (m_sCommand != null)
			{
				AddRows(alLines);
			}

			MemoryStream msPDF = new MemoryStream(CPdfWriter.Write(m_sName, (string[])alLines.ToArray(typeof(string))));
			return msPDF;
		}

		/// <summary>
		/// The command's rows, as the table's logon database returns them for the record selection.
		/// </summary>
		protected void AddRows(ArrayList alLines)
		{
			string sSql = m_sCommand, sWhere = RecordSelectionFormula.Trim();
			if (sWhere != "")
			{
				// The formula as SQL: fields and parameters by their SQL, Crystal's dates and LIKE wildcards as SQL Server's.
				sWhere = Regex.Replace(sWhere, @"\{%[A-Za-z0-9_]+\}", m => (string)m_htFields[m.Value] ?? m.Value);
				sWhere = Regex.Replace(sWhere, @"\{\?([A-Za-z0-9_]+)\}", m => Literal(m.Groups[1].Value));
				sWhere = Regex.Replace(sWhere, @"Date\('?(\d{4}),(\d{2}),(\d{2})'?\)", "'$1$2$3'");
				sWhere = " AND (" + Regex.Replace(sWhere, @"LIKE '([^']*)'", m => "LIKE '" + m.Groups[1].Value.Replace('*', '%').Replace('?', '_') + "'") + ")";
				int iOrder = sSql.LastIndexOf(" ORDER BY ", StringComparison.OrdinalIgnoreCase);
				sSql = iOrder < 0 ? sSql + sWhere : sSql.Insert(iOrder, sWhere);
			}

			ConnectionInfo ciLogOn = m_dbDatabase.Tables[0].LogOnInfo.ConnectionInfo;
			using (SqlConnection scData = new SqlConnection("Data Source=" + ciLogOn.ServerName + ";Initial Catalog=" + ciLogOn.DatabaseName + ";User ID=" + ciLogOn.UserID + ";Password=" + ciLogOn.Password))
			{
				scData.Open();
				SqlDataReader sdrRows = new SqlCommand(sSql, scData).ExecuteReader();
				string[] sValues = new string[sdrRows.FieldCount];
				for (int i = 0; i < sValues.Length; i++)
					sValues[i] = sdrRows.GetName(i);
				alLines.Add(String.Join(" | ", sValues));
				while (sdrRows.Read())
				{
					for (int i = 0; i < sValues.Length; i++)
						sValues[i] = Text(sdrRows.GetValue(i)).Trim();
					alLines.Add(String.Join(" | ", sValues));
				}
				sdrRows.Close();
			}
		}

		/// <summary>
		/// A parameter's current value as a SQL literal.
		/// </summary>
		protected string Literal(string sName)
		{
			for (int i = 0; i < m_ddDataDefinition.ParameterFields.Count; i++)
			{
				ParameterValues pvValues = m_ddDataDefinition.ParameterFields[i].CurrentValues;
				if (m_ddDataDefinition.ParameterFields[i].Name == sName && pvValues.Count > 0)
				{
					object objValue = ((ParameterDiscreteValue)pvValues[0]).Value;
					return objValue is string ? "'" + ((string)objValue).Replace("'", "''") + "'" : objValue is DateTime ? ((DateTime)objValue).ToString("\\'yyyyMMdd\\'") : Text(objValue);
				}
			}
			return "NULL";
		}

		protected static string Text(object objValue)
		{
			return objValue is DateTime ? ((DateTime)objValue).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : Convert.ToString(objValue, CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// Writes a one-page PDF 1.4 file of text lines in Helvetica.
	/// </summary>
	internal class CPdfWriter
	{
		public static byte[] Write(string sTitle, string[] sLines)
		{
			StringBuilder sbContent = new StringBuilder();
			sbContent.Append("BT /F1 11 Tf 14 TL 56 780 Td\n");
			foreach (string sLine in sLines)
			{
				sbContent.Append("(").Append(Escape(sLine)).Append(") Tj T*\n");
			}
			sbContent.Append("ET\n");
			string sContent = sbContent.ToString();

			string[] sObjects = new string[]
			{
				"<< /Type /Catalog /Pages 2 0 R >>",
				"<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
				"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
				"<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
				"<< /Length " + Latin1.GetByteCount(sContent) + " >>\nstream\n" + sContent + "endstream",
				"<< /Title (" + Escape(sTitle) + ") /Producer (CrystalDecisions stand-in) >>",
			};

			StringBuilder sbPDF = new StringBuilder("%PDF-1.4\n");
			int[] iOffsets = new int[sObjects.Length];
			for (int i = 0; i < sObjects.Length; i++)
			{
				iOffsets[i] = Latin1.GetByteCount(sbPDF.ToString());
				sbPDF.Append(i + 1).Append(" 0 obj\n").Append(sObjects[i]).Append("\nendobj\n");
			}
			int iXref = Latin1.GetByteCount(sbPDF.ToString());
			sbPDF.Append("xref\n0 ").Append(sObjects.Length + 1).Append("\n0000000000 65535 f \n");
			foreach (int iOffset in iOffsets)
			{
				sbPDF.Append(iOffset.ToString("D10")).Append(" 00000 n \n");
			}
			sbPDF.Append("trailer\n<< /Size ").Append(sObjects.Length + 1).Append(" /Root 1 0 R /Info 6 0 R >>\n");
			sbPDF.Append("startxref\n").Append(iXref).Append("\n%%EOF\n");

			return Latin1.GetBytes(sbPDF.ToString());
		}

		protected static Encoding Latin1
		{
			get { return Encoding.GetEncoding(28591); }
		}

		/// <summary>
		/// A PDF literal string: backslash, parentheses and line breaks escaped; characters outside
		/// Latin-1 become '?'.
		/// </summary>
		protected static string Escape(string sText)
		{
			StringBuilder sbText = new StringBuilder();
			foreach (char c in sText ?? "")
			{
				if (c == '\\' || c == '(' || c == ')')
					sbText.Append('\\').Append(c);
				else if (c == '\r' || c == '\n')
					sbText.Append(' ');
				else if (c > 255)
					sbText.Append('?');
				else
					sbText.Append(c);
			}
			return sbText.ToString();
		}
	}

	public class Database
	{
		protected Tables m_tTables = new Tables();

		public Tables Tables
		{
			get { return m_tTables; }
		}
	}

	public class Tables : CollectionBase
	{
		public Table this[int iIndex]
		{
			get { return (Table)List[iIndex]; }
		}

		internal int Add(Table tTable)
		{
			return List.Add(tTable);
		}
	}

	public class Table
	{
		protected TableLogOnInfo m_tloiLogOnInfo = new TableLogOnInfo();

		public TableLogOnInfo LogOnInfo
		{
			get { return m_tloiLogOnInfo; }
		}

		public string Location { get; set; } = "";

		public void ApplyLogOnInfo(TableLogOnInfo tloiLogOnInfo)
		{
			m_tloiLogOnInfo = tloiLogOnInfo;
		}
	}

	public class ReportDefinition
	{
		protected Sections m_sSections = new Sections();

		public Sections Sections
		{
			get { return m_sSections; }
		}
	}

	public class Sections : CollectionBase
	{
		public Section this[int iIndex]
		{
			get { return (Section)List[iIndex]; }
		}
	}

	public class Section
	{
		protected ReportObjects m_roObjects = new ReportObjects();

		public ReportObjects ReportObjects
		{
			get { return m_roObjects; }
		}
	}

	public class ReportObjects : CollectionBase
	{
		public ReportObject this[int iIndex]
		{
			get { return (ReportObject)List[iIndex]; }
		}
	}

	public abstract class ReportObject
	{
		public abstract ReportObjectKind Kind { get; }
	}

	public class SubreportObject : ReportObject
	{
		public override ReportObjectKind Kind
		{
			get { return ReportObjectKind.SubreportObject; }
		}

		public string SubreportName { get; set; } = "";
	}

	public class DataDefinition
	{
		protected ParameterFieldDefinitions m_pfdFields = new ParameterFieldDefinitions();

		public ParameterFieldDefinitions ParameterFields
		{
			get { return m_pfdFields; }
		}
	}

	public class ParameterFieldDefinitions : CollectionBase
	{
		public ParameterFieldDefinition this[int iIndex]
		{
			get { return (ParameterFieldDefinition)List[iIndex]; }
		}

		internal int Add(ParameterFieldDefinition pfdField)
		{
			return List.Add(pfdField);
		}
	}

	public class ParameterFieldDefinition
	{
		protected string m_sName;
		protected ParameterValues m_pvCurrentValues = new ParameterValues();

		internal ParameterFieldDefinition(string sName)
		{
			m_sName = sName;
		}

		public string Name
		{
			get { return m_sName; }
		}

		/// <summary>
		/// A copy of the current values; ApplyCurrentValues makes changes to it take effect.
		/// </summary>
		public ParameterValues CurrentValues
		{
			get
			{
				ParameterValues pvCopy = new ParameterValues();
				foreach (ParameterValue pvValue in m_pvCurrentValues)
				{
					pvCopy.Add(pvValue);
				}
				return pvCopy;
			}
		}

		public void ApplyCurrentValues(ParameterValues pvValues)
		{
			m_pvCurrentValues = pvValues;
		}
	}
}
