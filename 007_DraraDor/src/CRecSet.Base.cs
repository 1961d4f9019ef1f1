namespace DraraDor
{

/// <summary>
/// The row-by-row interface every DraraDor record set gives its callers: CDataSet over a
/// CNorleraDataSet, CXmlRecSet over an XML reply. Each reader supplies all of these itself;
/// GetDateTime alone has a shared body. Flags come back as 1 or 0, dates as OLE automation days.
/// One copy of this file is built into every part that holds the record sets (002, 004, 007, 010).
/// </summary>
abstract partial class CRecSet
{
	/// <summary>
	/// Moves to the next row (the first row on the first call). 1 when a row was read, 0 at the end.
	/// </summary>
	public abstract int Read();

	public abstract void Close();

	/// <summary>
	/// Goes back before the first row, so the next Read returns the first row again.
	/// </summary>
	public abstract void MoveFirst();

	public abstract string GetString(string gcsField);

	public abstract int GetBool(string gcsField);

	public abstract double GetDouble(string gcsField);

	public abstract long GetID(string gcsField);

	public abstract int GetInt(string gcsField);

	public abstract double GetDate(string gcsField);

	public abstract System.Guid GetGuid(string gcsField);
}

partial class CDataSet
{
	/// <summary>
	/// Wraps the result of CNorleraConnection.ExecuteDataSet; reading starts before its first row.
	/// </summary>
	public CDataSet(Privotia.TrackITAPI.CNorleraDataSet gcDataSet)
	{
		m_gcDataSet = gcDataSet;
	}

	/// <summary>
	/// The field as text, trimmed; an empty string for a null field.
	/// </summary>
	public override string GetString(string gcsField)
	{
		return m_gcDataSet.GetString(gcsField);
	}
}

}
