using System;

using Privotia.Shared;

namespace Privotia.TrackITAPI
{
	/// <summary>
	/// The reply of the submit and workflow actions: the sheets they made or changed,
	/// &lt;SHEETS&gt;&lt;ID&gt;guid&lt;/ID&gt;...&lt;/SHEETS&gt;.
	/// </summary>
	public class CSubmitSheetXml : CStringBuilderXML
	{
		public CSubmitSheetXml() : base(false)
		{
			AppendStartTag(CONSTANTS.XMLTAG_SHEETS);
		}

		public void AppendSheetID(Guid guidSheet)
		{
			AppendStartTag(CONSTANTS.XMLTAG_ID);
			Append("", guidSheet);
			AppendEndTag(CONSTANTS.XMLTAG_ID);
		}

		public void AppendClosingTag()
		{
			AppendEndTag(CONSTANTS.XMLTAG_SHEETS);
		}
	}
}
