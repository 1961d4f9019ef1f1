using System;

using Privotia.Shared;

namespace Privotia.TrackIT
{
	/// <summary>
	/// Enum that declares the Application modes available to Track-IT Applications and Components.
	/// </summary>
	public enum CAppMode
	{
		/// <summary>
		/// Default Apps unless overridden by web_service; DLLs statically link to the DB and data is transmitted local;
		/// </summary>
		in_process,

		/// <summary>
		/// Choosable by apps; If the app operates as a web_service then other desktop (e.g. MSI) apps can also choose to use the web_service.
		/// </summary>
		web_service
	}
} // End Namespace
