/*
 * CDataSet adapts a wrapped CNorleraDataSet to the CRecSet interface, turning bools into 1 or 0,
 * IDs into long and dates into OLE Automation doubles.
 */
using System;

namespace DraraDor
{

partial class CDataSet : CRecSet
{
	private Privotia.TrackITAPI.CNorleraDataSet m_gcDataSet;

	public override int Read() 
	{
		// True maps to 1 and false to 0.
		return m_gcDataSet.Read() == true ? 1 : 0;
	}
	
	/// <summary>
	/// Does nothing, so the wrapped dataset stays open.
	/// </summary>
	public override void Close() {}
	
	public override void MoveFirst() 
	{
		m_gcDataSet.MoveFirst();				
	}
	
	public override int GetBool(string gcsField) 
	{
		return m_gcDataSet.GetBool(gcsField) == true ? 1 : 0;
	}
	
	public override double GetDouble(string gcsField) 
	{
		return m_gcDataSet.GetDouble(gcsField);
	}
	
	public override long GetID(string gcsField) {
		Privotia.Shared.TRACKIT_ID gcId = m_gcDataSet.GetID(gcsField);
		return (long)gcId;
	}
	
	public override int GetInt(string gcsField) 
	{
		return m_gcDataSet.GetInt(gcsField);
	}
	
	public override double GetDate(string gcsField) 
	{
		DateTime gcDate = m_gcDataSet.GetDate(gcsField);
		// The OLE date is whole days plus the time as a fraction of a day, so 6 a.m. adds 0.25.
		return gcDate.ToOADate();
	}
	
	public override System.Guid GetGuid(string gcsField) 
	{
		Guid gcId = m_gcDataSet.GetGuid(gcsField);
		return gcId;
	}

	public Privotia.TrackITAPI.CNorleraDataSet GetDataSet() 
	{
		return m_gcDataSet;
	}
}

partial class CRecSet
{
	public CRecSet()
	{}

	public virtual double GetDateTime(string gcsField) 
	{
		// For CDataSet this returns the same double as GetDate.
		return this.GetDate(gcsField);
	}

}

}
