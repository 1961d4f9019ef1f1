using System;

using Privotia.TrackITAPI;

using Privotia.Shared;

namespace Privotia.TrackIT
{
	/// <summary>
	/// Enum that defines the link type.
	/// </summary>
	public enum CFLinkType
	{
		/// <summary>
		/// timesheet is 0 and expense is 1. Inserting a member shifts these values.
		/// </summary>
		timesheet,  ///<description>A Timesheet functional link</description>
		expense     ///<description>An Expense functional link</description>
	}
}
