// Stand-ins for the MFC/ATL/Win32/CRT/COM native types (and the part's own native C++
// classes) that part 002 (DraraDor.Import) uses only by address. Generated once
// from the compiler's type-not-found errors: each is an empty
// struct, enough for pointers and offsets. The code behind them needs Windows.
internal struct CFastString { }
internal struct CImport { }
internal struct CLink { }
internal struct CLinks { }
internal struct CTable { }
internal struct CTables { }
internal struct HINSTANCE__ { }
internal struct HKEY__ { }
internal struct HRSRC__ { }
internal struct HWND__ { }
internal struct ILink { }
internal struct ITable { }
internal struct ITypeLib { }
internal struct IUnknown { }
internal struct UDATE { }
/// <summary>
/// Win32's FILETIME is two DWORDs, 8 bytes; this stub has no fields.
/// </summary>
internal struct _FILETIME { }
internal struct _GUID { }
internal struct _OSVERSIONINFOA { }
internal struct _OVERLAPPED { }
internal struct _RTL_CRITICAL_SECTION { }
internal struct _SECURITY_ATTRIBUTES { }
internal struct _SYSTEMTIME { }
internal struct _bstr_t { internal struct Data_t { } }
internal struct _s__ThrowInfo { }
internal struct exception { }
internal struct n { }
internal struct o { }
internal struct q { }
internal struct r { }
/// <summary>
/// Win32's RECT has four LONG fields (left, top, right, bottom), 16 bytes; this stub is empty, with
/// sizeof 1, so no field can be read through a pointer to it.
/// </summary>
internal struct tagRECT { }
/// <summary>
/// The C runtime's tm holds nine int fields for the parts of a date and time; this stub holds none.
/// </summary>
internal struct tm { }
namespace ATL { internal struct ATLSTRINGRESOURCEIMAGE { } }
namespace ATL { internal struct CAtlBaseModule { } }
namespace ATL { internal struct CAtlModule { } }
namespace ATL { internal struct CComAutoCriticalSection { } }
namespace ATL { internal struct CComBSTR { } }
namespace ATL { internal struct CComClassFactory { } }
namespace ATL { internal struct CComCriticalSection { } }
namespace ATL { internal struct CComModule { } }
namespace ATL { internal struct CComTypeInfoHolder { internal struct stringdispid { } } }
namespace ATL { internal struct CExpansionVector { } }
namespace ATL { internal struct COleDateTime { } }
namespace ATL { internal struct CRegKey { } }
namespace ATL { internal struct CRegObject { } }
namespace ATL { internal struct CRegParser { internal struct CParseBuffer { } } }
namespace ATL { internal struct CStringData { } }
namespace ATL { internal struct IAtlStringMgr { } }
namespace ATL { internal struct _ATL_CATMAP_ENTRY { } }
namespace ATL { internal struct _ATL_MODULE70 { } }
namespace ATL { internal struct _ATL_REGMAP_ENTRY { } }
namespace ATL { internal struct aa { } }
namespace ATL { internal struct ab { } }
namespace ATL { internal struct ah { } }
namespace ATL { internal struct ai { } }
namespace ATL { internal struct aj { } }
namespace ATL { internal struct ak { } }
namespace ATL { internal struct al { } }
namespace ATL { internal struct am { } }
namespace ATL { internal struct an { } }
namespace ATL { internal struct ao { } }
namespace ATL { internal struct ap { } }
namespace ATL { internal struct aq { } }
namespace ATL { internal struct ar { } }
namespace ATL { internal struct au { } }
namespace ATL { internal struct av { } }
namespace ATL { internal struct aw { } }
namespace ATL { internal struct ax { } }
namespace ATL { internal struct ay { } }
namespace ATL { internal struct az { } }
namespace ATL { internal struct bj { } }
namespace ATL { internal struct bk { } }
namespace ATL { internal struct bl { } }
namespace ATL { internal struct bn { } }
namespace ATL { internal struct bo { } }
namespace ATL { internal struct bt { } }
namespace ATL { internal struct bu { } }
namespace ATL { internal struct bv { } }
namespace ATL { internal struct ce { } }
namespace ATL { internal struct ci { } }
namespace ATL { internal struct cr { } }
namespace ATL { internal struct cs { } }
namespace ATL { internal struct dt { internal struct Wrapper { } } }
namespace ATL { internal struct i { } }
namespace ATL { internal struct u { } }
namespace ATL { internal struct w { } }
namespace ATL { internal struct x { } }
namespace ATL { internal struct y { } }
namespace ATL { internal struct z { } }
namespace DraraDor { internal struct CDBConnection { } }
namespace std { internal struct _Nonscalar_ptr_iterator_tag { } }
namespace std { internal struct _String_base { } }
namespace std { internal struct ac { } }
namespace std { internal struct ad { } }
namespace std { internal struct ae { } }
namespace std { internal struct af { } }
namespace std { internal struct at { } }
namespace std { internal struct logic_error { } }
