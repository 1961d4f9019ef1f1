using System;

namespace Privotia.TrackITAPI
{
	/// <summary>
	/// How a change of a rate's amount reaches the time entries that use the rate
	/// (CRate.ChangeRateAmount). Any other value leaves the time entries alone.
	/// </summary>
	public class CRATE_CHANGE
	{
		/// <summary>
		/// All previous time entries for the rate take the new amount.
		/// </summary>
		public const int TYPE_ALL		= 1;
		/// <summary>
		/// Only time entries on or after the effective date take the new amount.
		/// </summary>
		public const int TYPE_EFFDATE	= 2;
	}
}
