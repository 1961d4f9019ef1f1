/*
 * Declares a three-value enumeration of entry states: temporary, approved, none.
 */
namespace Privotia.TrackIT.Web
{
	#region enum section
	public enum EntryType{temporary, approved, none}
	#endregion
}
