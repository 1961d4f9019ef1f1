// Stand-ins for the MFC/ATL/Win32/CRT/COM native types (and the part's own native C++
// classes) that part 010 (DraraDor.TPAService) uses only by address. Generated once
// from the compiler's type-not-found errors: each is an empty
// struct, enough for pointers and offsets. The code behind them needs Windows.
internal struct CJob { }
internal struct CJobInfo { }
internal struct CJobs { }
internal struct CLookup { }
internal struct CReportOptions { }
internal struct CScheduleConfig { }
internal struct CScheduleConfigException { }
internal struct CTPAServiceApp { }
internal struct CWCSDatabase { }
internal struct CWinService { }
internal struct GcRootConnection { }
internal struct GcRootHashtable { }
internal struct GcRootStateInfo { }
internal struct GcRootString { }
internal struct HINSTANCE__ { }
internal struct HKEY__ { }
internal struct HRSRC__ { }
internal struct HWND__ { }
internal struct IUnknown { }
internal struct SC_HANDLE__ { }
internal struct SERVICE_STATUS_HANDLE__ { }
internal struct UDATE { }
internal struct XmlDocument2Ptr { }
internal struct XmlDocumentPtr { }
internal struct XmlElementPtr { }
internal struct XmlNodeListPtr { }
internal struct XmlNodePtr { }
internal struct XmlProcessingInstructionPtr { }
/// <summary>
/// Win32's FILETIME is two DWORDs (8 bytes); this stub has no fields and sizeof gives 1.
/// </summary>
internal struct _FILETIME { }
internal struct _GUID { }
internal struct _OSVERSIONINFOA { }
internal struct _SECURITY_ATTRIBUTES { }
/// <summary>
/// Win32's SERVICE_STATUS holds seven DWORD fields (28 bytes); this stub holds none, so sizeof
/// gives 1 rather than 28.
/// </summary>
internal struct _SERVICE_STATUS { }
/// <summary>
/// Win32's SERVICE_TABLE_ENTRYA pairs a pointer to the service name with a pointer to its
/// ServiceMain function; this stub has neither.
/// </summary>
internal struct _SERVICE_TABLE_ENTRYA { }
internal struct _SHELLEXECUTEINFOA { }
internal struct _SYSTEMTIME { }
internal struct _bstr_t { internal struct Data_t { } }
internal struct _s__ThrowInfo { }
internal struct _variant_t { }
internal struct exception { }
internal struct tagMSG { }
internal struct tagVARIANT { }
internal struct tm { }
namespace ATL { internal struct ATLSTRINGRESOURCEIMAGE { } }
namespace ATL { internal struct CAtlBaseModule { } }
namespace ATL { internal struct CAtlException { } }
namespace ATL { internal struct CComBSTR { } }
namespace ATL { internal struct COleDateTime { } }
namespace ATL { internal struct COleDateTimeSpan { } }
namespace ATL { internal struct CSimpleStringA { } }
namespace ATL { internal struct CStringA { } }
namespace ATL { internal struct CStringData { } }
namespace ATL { internal struct CTime { } }
namespace ATL { internal struct IAtlStringMgr { } }
namespace DraraDor { internal struct CDBConnection { } }
namespace MSXML { internal struct IXMLDOMDocument { } }
namespace MSXML { internal struct IXMLDOMElement { } }
namespace MSXML { internal struct IXMLDOMNode { } }
namespace MSXML { internal struct IXMLDOMNodeList { } }
namespace MSXML { internal struct IXMLDOMProcessingInstruction { } }
namespace PRIVOTIA { internal struct CPath { } }
namespace std { internal struct CharAllocator { } }
namespace std { internal struct DatabaseAllocator { } }
namespace std { internal struct DatabaseIterator { } }
namespace std { internal struct DatabaseVector { } }
namespace std { internal struct DatabaseVectorVal { } }
namespace std { internal struct Int64PtrAllocator { } }
namespace std { internal struct Int64PtrIterator { } }
namespace std { internal struct Int64PtrVector { } }
namespace std { internal struct Int64PtrVectorVal { } }
namespace std { internal struct JobAllocator { } }
namespace std { internal struct JobInfoAllocator { } }
namespace std { internal struct JobInfoIterator { } }
namespace std { internal struct JobInfoVector { } }
namespace std { internal struct JobInfoVectorVal { } }
namespace std { internal struct JobIterator { } }
namespace std { internal struct JobVector { } }
namespace std { internal struct JobVectorVal { } }
namespace std { internal struct ReportOptionsAllocator { } }
namespace std { internal struct ReportOptionsIterator { } }
namespace std { internal struct ReportOptionsVector { } }
namespace std { internal struct ReportOptionsVectorVal { } }
namespace std { internal struct String { } }
namespace std { internal struct StringVal { } }
namespace std { internal struct _Nonscalar_ptr_iterator_tag { } }
namespace std { internal struct _String_base { } }
namespace std { internal struct logic_error { } }
