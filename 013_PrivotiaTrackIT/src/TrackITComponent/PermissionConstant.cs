namespace Privotia.TrackIT.TrackITComponent
{
	/// <summary>
	/// Permission levels
	/// </summary>
	internal enum PermissionConstant
	{
		/// <summary>
		/// Each level is a distinct power of two, so levels can be OR-combined into one value.
		/// </summary>
		access = 1,
		read = 2,
		modify = 4,
		delete = 8,
		limited = 16
	}
} // End of Namespace
