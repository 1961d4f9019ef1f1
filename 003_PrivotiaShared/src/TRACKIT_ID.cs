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
