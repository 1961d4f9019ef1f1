namespace Privotia.TrackIT.TrackITComponent
{
	using Privotia.TrackITAPI;

	/// <summary>
	/// Audit levels of the web edition's own changes, compared with PREFS.AUDLEVEL as the API's are.
	/// </summary>
	public class APP_AUD_TRACKIT
	{
		public const AuditLevel Employees_Modify = AuditLevel.Medium;
	}
} // End of Namespace
