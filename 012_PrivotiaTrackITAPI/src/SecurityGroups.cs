using System;

using Privotia.Shared;

namespace Privotia.TrackITAPI
{
	/// <summary>
	/// The five internal security groups that the database is created with (IDs 95 to 99, seeded
	/// by CDatabase); they can't be deleted.
	/// </summary>
	public enum GROUP_ID : long
	{
		WEB_USER		= CONSTANTS.SECURITY_GROUP_TET,
		ADMINISTRATOR	= CONSTANTS.SECURITY_GROUP_ADMINISTRATOR,
		MANAGER			= CONSTANTS.SECURITY_GROUP_MANAGER,
		STANDARD		= CONSTANTS.SECURITY_GROUP_LEADER,
		ADMIN_WEB_USER	= CONSTANTS.SECURITY_GROUP_AUDITOR,
	}

	/// <summary>
	/// Security group given to a new employee when none is sent.
	/// </summary>
	public enum Security
	{
		/// <summary>
		/// Timesheet Entry Tools, the group that goes with the default software (SOFTWARE_TET).
		/// </summary>
		ManageBasic		= CONSTANTS.SECURITY_GROUP_TET,
	}
}
