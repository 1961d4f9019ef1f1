using System;

namespace Privotia.Shared
{
	/// <summary>
	/// Summary description for TRACKIT_ID.
	/// </summary>
	[Serializable]
	public struct TRACKIT_ID
	{
		/// <summary>
		/// A default TRACKIT_ID holds 0, the same value as CONSTANTS.RECORD_NONE.
		/// </summary>
		long	m_lID;

		/// <summary>
		/// No record (CONSTANTS.RECORD_NONE, 0).
		/// </summary>
		public static readonly TRACKIT_ID	None = new TRACKIT_ID(CONSTANTS.RECORD_NONE);

		/// <summary>
		/// A record not yet saved (CONSTANTS.RECORD_NEW, -1).
		/// </summary>
		public static readonly TRACKIT_ID	New = new TRACKIT_ID(CONSTANTS.RECORD_NEW);

		/// <summary>
		/// No record to leave out of a check, e.g. the unique-name check of a new record: -1, as New.
		/// </summary>
		public static readonly TRACKIT_ID	NO_VALUE = new TRACKIT_ID(CONSTANTS.RECORD_NEW);

		/// <summary>
		/// No valid record, e.g. the employee of a session that failed validation: -1, as New.
		/// </summary>
		public static readonly TRACKIT_ID	Invalid = new TRACKIT_ID(CONSTANTS.RECORD_NEW);

		/// <summary>
		/// The views whose limited access limits a leader field to the user's own records.
		/// </summary>
		public static readonly TRACKIT_ID	TEAM_LEADER = CONSTANTS.SECOBJ_EMPLOYEE, PROJECT_LEADER = CONSTANTS.SECOBJ_PROJECT, EDIT_TASK_LEADER = CONSTANTS.SECOBJ_TASK;

		public TRACKIT_ID(long lValue)
		{
			m_lID = lValue;
		}
			
		public long		ID
		{
			get
			{
				return m_lID;
			}

			set
			{
				m_lID = value;
			}
		}

		/// <summary>
		/// The same value as ID.
		/// </summary>
		public long		Val
		{
			get
			{
				return m_lID;
			}
		}

		public static implicit operator long	(TRACKIT_ID idItem) 
		{
			return idItem.m_lID;
		}

		public static implicit operator TRACKIT_ID	(long lID) 
		{
			// Implicit conversions both ways let a long and a TRACKIT_ID be used in place of each
			// other.
			return (new TRACKIT_ID() { ID = lID } );
		}

		public override string ToString()
		{
			// The ID is formatted with the invariant US English culture, so it matches the text
			// that Parse reads back.
			return m_lID.ToString(CONSTANTS.CULTURE_US_ENGLISH);
		}

		/// <summary>
		/// Throws on null, on text that isn't a number, or on a value outside the range of long.
		/// </summary>
		public static TRACKIT_ID	Parse(string sValue)
		{
			// set our id.
			return (new TRACKIT_ID() { ID = long.Parse(sValue, CONSTANTS.CULTURE_US_ENGLISH) } );
		}
	}
}
