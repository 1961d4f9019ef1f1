namespace Privotia.TrackIT.TrackITComponent
{
	/// <summary>
	/// The SECURITY ids of the web views that WebEditionPage checks (seeded by CDatabase.Upgrade).
	/// </summary>
	public class CTIPermissions
	{
		public const long PERM_EstimateTimeEntry		= 122;
		public const long PERM_EnterPersonalTimeEntry	= 124;
		public const long PERM_EnterProjectTime			= 125;
		public const long PERM_EnterExpenseReport		= 126;
		public const long PERM_BulkTimeEntry			= 127;
	}
} // End of Namespace
