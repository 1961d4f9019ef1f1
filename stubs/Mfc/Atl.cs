// Stand-ins for the ATL classes (CString, CStringT, COleDateTime) whose fields or methods the
// desktop client (009) uses: only those members. The real ones are native code.
global using COleDateTime = ATL.COleDateTime;

namespace ATL
{
	public struct COleDateTime { public double m_dt; public int m_status; }
	internal unsafe struct CString { public sbyte* m_pszData; }
	internal struct CStringData { public int nDataLength, nAllocLength, nRefs; }
	internal unsafe struct CStringT<T, U> { public sbyte* GetString() => null; }
}
