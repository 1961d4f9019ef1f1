/*
 * Base record set whose GetDateTime returns the same double as GetDate unless a subclass overrides
 * it.
 */
namespace DraraDor
{
	// CRecSet ////////////////////////////////////////////////////////////
	internal partial class CRecSet
	{
		public CRecSet()
		{}

		public virtual double GetDateTime(string gcsField)
		{
			return GetDate(gcsField);
		}

	} // class CRecSet
} // namespace DraraDor
