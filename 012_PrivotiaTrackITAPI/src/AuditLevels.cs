using System;

namespace Privotia.TrackITAPI
{
	// The classes name the audit levels in several vocabularies; every name here is one of the
	// values of the one enum AuditLevel (CDelegates.cs): None, Minimum, Medium, Detailed. An audit
	// record is written when PREFS.AUDLEVEL is at or above the level named.

	public class AUDIT_LEVEL
	{
		public const AuditLevel ERROR				= AuditLevel.Minimum;
		public const AuditLevel CRITICAL			= AuditLevel.Minimum;
		public const AuditLevel DELETE				= AuditLevel.Minimum;
		public const AuditLevel MEDIUM				= AuditLevel.Medium;
		public const AuditLevel ADD					= AuditLevel.Medium;
		public const AuditLevel SETUP				= AuditLevel.Medium;
		public const AuditLevel SIGNIFICANT			= AuditLevel.Medium;
		public const AuditLevel HIGH				= AuditLevel.Detailed;
		public const AuditLevel DEBUG				= AuditLevel.Detailed;
		public const AuditLevel ESTIMATEDEXPENSE	= AuditLevel.Detailed;
	}

	public class EAuditLevel
	{
		public const AuditLevel Default				= AuditLevel.Minimum;
		public const AuditLevel Admin				= AuditLevel.Medium;
		public const AuditLevel SuperAdmin			= AuditLevel.Detailed;
		public const AuditLevel Detailed			= AuditLevel.Detailed;
	}

	public class ESECURITYAUDITLEVELS
	{
		public const AuditLevel SECURITY_AUDIT_LEVEL_DELETE_SUCCESS	= AuditLevel.Minimum;
		public const AuditLevel SECURITY_AUDIT_LEVEL_ADD_SUCCESS	= AuditLevel.Medium;
	}

	public class AUDIT_TYPES
	{
		public const AuditLevel DELETE_ONLY			= AuditLevel.Minimum;
		public const AuditLevel ADD_UPDATE_DELETE	= AuditLevel.Medium;
	}

	public class CConst
	{
		public const AuditLevel AUDIT_DELETE		= AuditLevel.Minimum;
		public const AuditLevel AUDIT_ADD			= AuditLevel.Medium;
		public const AuditLevel AUDIT_CHANGE		= AuditLevel.Detailed;
	}

	public partial class CAuditTrail
	{
		public class eAuditLevel
		{
			public const AuditLevel Project			= AuditLevel.Medium;
		}
	}
}
