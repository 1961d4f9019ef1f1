// Stand-in for Crystal Reports for .NET, namespace CrystalDecisions.Shared (CrystalDecisions.Shared.dll),
// which can't be had. Only the types and members that Privotia.TrackITAPI's CReport uses.

using System;
using System.Collections;

namespace CrystalDecisions.Shared
{
	/// <summary>
	/// Database logon of a report table.
	/// </summary>
	public class ConnectionInfo
	{
		public string ServerName { get; set; } = "";
		public string DatabaseName { get; set; } = "";
		public string UserID { get; set; } = "";
		public string Password { get; set; } = "";
	}

	public class TableLogOnInfo
	{
		public ConnectionInfo ConnectionInfo { get; set; } = new ConnectionInfo();
	}

	public enum ExportFormatType
	{
		PortableDocFormat = 5,
	}

	public enum ExportDestinationType
	{
		DiskFile = 1,
	}

	public class PdfRtfWordFormatOptions
	{
		public bool UsePageRange { get; set; }
	}

	public class DiskFileDestinationOptions
	{
		public string DiskFileName { get; set; }
	}

	public class ExportOptions
	{
		public object DestinationOptions { get; set; }
		public ExportFormatType ExportFormatType { get; set; }
		public ExportDestinationType ExportDestinationType { get; set; }
		public object FormatOptions { get; set; }
	}

	public abstract class ParameterValue
	{
	}

	public class ParameterDiscreteValue : ParameterValue
	{
		public object Value { get; set; }
	}

	public class ParameterValues : CollectionBase
	{
		public ParameterValue this[int iIndex]
		{
			get { return (ParameterValue)List[iIndex]; }
		}

		public int Add(ParameterValue pvValue)
		{
			return List.Add(pvValue);
		}
	}

	public enum ReportObjectKind
	{
		SubreportObject = 5,
	}
}
