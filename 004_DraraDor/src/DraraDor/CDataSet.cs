/*
 * Adapts a wrapped CNorleraDataSet to the CRecSet interface, passing each read, move and field
 * call through and converting the results: booleans to 1 or 0, IDs to long, and dates to OLE
 * Automation doubles.
 */
using System;
using Privotia.Shared;
using Privotia.TrackITAPI;

namespace DraraDor
{
	// CDataSet ////////////////////////////////////////////////////////////
	internal partial class CDataSet : CRecSet
	{
		private CNorleraDataSet m_gcDataSet;

		public override int Read()
		{
			bool bNoError = true;
			// A true result from the wrapped Read gives 1 and false gives 0.
			return m_gcDataSet.Read() == bNoError ? 1 : 0;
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
			TRACKIT_ID gcId = m_gcDataSet.GetID(gcsField);
			// Depends on an implicit conversion from TRACKIT_ID to long.
			long lId = gcId;
			return lId;
		}

		public override int GetInt(string gcsField)
		{
			return m_gcDataSet.GetInt(gcsField);
		}

		public override double GetDate(string gcsField)
		{
			DateTime gcDate = m_gcDataSet.GetDate(gcsField);
			DateTime gdtDate = gcDate;
			// Gives an OLE Automation date: whole days plus the time as a fraction of a day.
			return gdtDate.ToOADate();
		}

		public override Guid GetGuid(string gcsField)
		{
			Guid gcGuid = m_gcDataSet.GetGuid(gcsField);
			Guid gguidGuid = gcGuid;
			return gguidGuid;
		}

		public CNorleraDataSet GetDataSet()
		{
			return m_gcDataSet;
		}
	} // class CDataSet

} // namespace DraraDor
