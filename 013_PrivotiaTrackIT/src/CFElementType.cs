using System;

using Privotia.TrackITAPI;

using Privotia.Shared;

namespace Privotia.TrackIT
{
	/// <summary>
	/// Enum that defines the Functional Element type.
	/// </summary>
	public enum CFElementType
	{
		/// <summary>
		/// Members are numbered by declaration order, so numeric is 0 and multiple_choice is 4.
		/// Reordering changes every later value.
		/// </summary>
		numeric,        ///<description>Numeric value</description>
		date,           ///<description>Date value</description>
		alphanumeric,   ///<description>String value</description>
		exclusive_choice,///<description>Multiple location values, one of which can be selected</description>
		multiple_choice  ///<description>Multple location values, any number of which can be selected</description>
	};
}
