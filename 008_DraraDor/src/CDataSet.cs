/*
 * Adapts a wrapped data set to the CRecSet overrides, passing reads and field lookups through and
 * converting results to ints, longs and doubles.
 */
namespace DraraDor
{
	internal partial class CDataSet : CRecSet
	{
		private Privotia.TrackITAPI.CNorleraDataSet m_gcDataSet;
		
		public override int Read()
		{
			bool blnReturn = true;
			// Gives 1 when the wrapped Read returns true and 0 otherwise.
			return (m_gcDataSet.Read() == blnReturn) ? 1 : 0;
		}

		public override void Close()
		{
		}

		public override void MoveFirst()
		{
			m_gcDataSet.MoveFirst();
		}

		public override int GetBool(string gcsField)
		{
			return m_gcDataSet.GetBool(gcsField) ? 1 : 0;
		}

		public override double GetDouble(string gcsField)
		{
			return m_gcDataSet.GetDouble(gcsField);
		}

		public override long GetID(string gcsField)
		{
			Privotia.Shared.TRACKIT_ID idValue = m_gcDataSet.GetID(gcsField);
			return (long)idValue;
		}

		public override int GetInt(string gcsField)
		{
			return m_gcDataSet.GetInt(gcsField);
		}

		public override double GetDate(string gcsField)
		{
			System.DateTime dDate = m_gcDataSet.GetDate(gcsField);
			// Returns an OLE Automation date: whole days since 30 December 1899, time as a
			// fraction, so noon on 1 January 1900 gives 2.5.
			return dDate.ToOADate();
		}

		public override System.Guid GetGuid(string gcsField)
		{
			System.Guid guidResult = m_gcDataSet.GetGuid(gcsField);
			return guidResult;
		}

		public Privotia.TrackITAPI.CNorleraDataSet GetDataSet()
		{
			return m_gcDataSet;
		}
	}
}
