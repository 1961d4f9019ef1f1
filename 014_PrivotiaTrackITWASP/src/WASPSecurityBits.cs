using Privotia.TrackIT.TrackITComponent;

namespace Privotia.TrackIT.WASP
{
	/// <summary>
	/// The SECURITY ids of the views that the mobile home menu checks: the web views of the
	/// employee site (CTIPermissions) for personal time, project time and expenses.
	/// </summary>
	public class WASPSecurityBits
	{
		public const long MyTimesheetWriteLock			= CTIPermissions.PERM_EnterPersonalTimeEntry;
		public const long OtherPeoplesTimeWriteLock		= CTIPermissions.PERM_EnterProjectTime;
		public const long ExpenseWriteItem				= CTIPermissions.PERM_EnterExpenseReport;
	}
}
