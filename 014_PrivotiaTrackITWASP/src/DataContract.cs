/*
 * Declares enums for the mobile pages: action categories with distinct power-of-two values, two
 * device sizes, and entry types numbered from zero.
 */
using Privotia.Shared;
using Privotia.TrackIT.TrackITComponent ;

namespace Privotia.TrackIT.WASP
{
	/// <summary>
	/// Category of action.
	/// </summary>
	public enum Category
	{
		none			= 0,
		time_add		= 1, 
		time_edit		= 2, 
		time_delete	= 4, 
		time_browse	= 8, 
		time			    = 16,
		expense_add	= 32, 
		expense_edit	= 64, 
		expense_delete	= 128, 
		expense_browse	= 256, 
		expense		= 512
	}

	/// <summary>
	/// Device type.
	/// </summary>
	public enum DeviceType
	{
		big = 1, small = 2
	}

	public enum EntryType
	{
		time = 0, expense, none
	}

}
