using System;
using System.Runtime.Serialization;

using Privotia.Shared;

namespace Privotia.TrackITAPI
{
	/// <summary>
	/// The exception the API throws for a rule a request breaks. ErrorCode carries one of the
	/// CONSTANTS.ERROR_* codes (0 when the message alone tells the error), so the front ends can
	/// react to particular errors.
	/// </summary>
	[Serializable]
	public class CTIAPIException : ApplicationException
	{
		protected int m_iErrorCode;

		public CTIAPIException(string sMessage) : base(sMessage)
		{
			m_iErrorCode = 0;
		}

		public CTIAPIException(string sMessage, int iErrorCode) : base(sMessage)
		{
			m_iErrorCode = iErrorCode;
		}

		/// <summary>
		/// For the error-code enums (ERROR_CODES, TIAPIERROR, ReturnCode, ...), whose values are
		/// CONSTANTS.ERROR_* codes.
		/// </summary>
		public CTIAPIException(string sMessage, Enum eErrorCode) : this(sMessage, Convert.ToInt32(eErrorCode))
		{
		}

		protected CTIAPIException(SerializationInfo siInfo, StreamingContext scContext) : base(siInfo, scContext)
		{
			m_iErrorCode = siInfo.GetInt32("ErrorCode");
		}

		public override void GetObjectData(SerializationInfo siInfo, StreamingContext scContext)
		{
			base.GetObjectData(siInfo, scContext);
			siInfo.AddValue("ErrorCode", m_iErrorCode);
		}

		public int ErrorCode
		{
			get
			{
				return m_iErrorCode;
			}
		}

		/// <summary>
		/// Error codes of project, group, estimated expense and copy validation.
		/// </summary>
		public enum ERROR_CODES
		{
			GLOBAL_TRUNCATE_ERROR			= CONSTANTS.ERROR_COPY_TOO_LONG,
			ESTEXP_BLANK_PROJECT			= CONSTANTS.ERROR_ESTEXP_NEED_PROJECT,
			GROUP_BLANK_NAME				= CONSTANTS.ERROR_GROUP_NEED_NAME,
			GROUP_DUPLICATE_NAME			= CONSTANTS.ERROR_GROUP_NEED_UNIQUE_NAME,
			GROUP_INTERNAL					= CONSTANTS.ERROR_GROUP_INTERNAL_SECURITY_GROUP,
			VALIDATE_NAME					= CONSTANTS.ERROR_PROJECT_NEED_NAME,
			VALIDATE_UNIQUE_NAME			= CONSTANTS.ERROR_PROJECT_NEED_UNIQUE_NAME,
			VALIDATE_PROJECT_START_DATE		= CONSTANTS.ERROR_PROJECT_END_BEFORE_START,
			VALIDATE_PROJECT_DELETE_LEAVE	= CONSTANTS.ERROR_PROJECT_DELETE_LEAVE,
			VALIDATE_PROJECT_ARCHIVE_LEAVE	= CONSTANTS.ERROR_PROJECT_ARCHIVE_LEAVE,
		}
	}
}
