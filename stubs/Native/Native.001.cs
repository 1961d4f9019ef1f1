// Stand-ins for the MFC/ATL/Win32/CRT/COM native types (and the part's own native C++
// classes) that part 001 (SQLServer) uses only by address. Generated once
// from the compiler's type-not-found errors: each is an empty
// struct, enough for pointers and offsets. The code behind them needs Windows.
internal struct CSQLServer { }
internal struct HINSTANCE__ { }
internal struct HKEY__ { }
internal struct HRSRC__ { }
internal struct HWND__ { }
internal struct ITypeLib { }
internal struct IUnknown { }
internal struct _Connection { }
internal struct _FILETIME { }
/// <summary>
/// Win32's GUID is 16 bytes (a DWORD, two WORDs and eight bytes); this stub has no fields, so
/// sizeof gives 1 and pointer arithmetic on it steps one byte, not sixteen.
/// </summary>
internal struct _GUID { }
internal struct _OSVERSIONINFOA { }
internal struct _RTL_CRITICAL_SECTION { }
internal struct _SECURITY_ATTRIBUTES { }
/// <summary>
/// Win32's SYSTEMTIME holds eight WORD fields, 16 bytes in all; this stub holds none.
/// </summary>
internal struct _SYSTEMTIME { }
internal struct _bstr_t { internal struct Data_t { } }
internal struct _s__ThrowInfo { }
internal struct _variant_t { }
internal struct bp { }
internal struct bq { }
internal struct ca { }
internal struct cb { }
internal struct cd { }
internal struct ce { }
internal struct cf { }
internal struct cg { }
internal struct ci { }
internal struct cj { }
internal struct cl { }
internal struct cn { }
internal struct cr { }
internal struct cs { }
internal struct ct { }
internal struct d { }
internal struct exception { }
internal struct tagVARIANT { }
namespace ADODB { internal struct tagVARIANT { } }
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
namespace ATL { internal struct CRegKey { } }
namespace ATL { internal struct CRegObject { } }
namespace ATL { internal struct CRegParser { internal struct CParseBuffer { } } }
namespace ATL { internal struct CStringData { } }
namespace ATL { internal struct IAtlStringMgr { } }
namespace ATL { internal struct _ATL_CATMAP_ENTRY { } }
namespace ATL { internal struct _ATL_MODULE70 { } }
namespace ATL { internal struct _ATL_REGMAP_ENTRY { } }
namespace ATL { internal struct ad { } }
namespace ATL { internal struct ae { } }
namespace ATL { internal struct af { } }
namespace ATL { internal struct an { } }
namespace ATL { internal struct aq { } }
namespace ATL { internal struct b { } }
namespace ATL { internal struct bd { } }
namespace ATL { internal struct be { } }
namespace ATL { internal struct bx { } }
namespace ATL { internal struct c { } }
namespace ATL { internal struct ek { } }
namespace ATL { internal struct g { } }
namespace ATL { internal struct i { } }
namespace ATL { internal struct j { } }
namespace ATL { internal struct k { } }
namespace ATL { internal struct l { } }
namespace ATL { internal struct t { } }
namespace ATL { internal struct u { } }
namespace ATL { internal struct v { } }
namespace ATL { internal struct x { } }
namespace ATL { internal struct y { } }
namespace PRIVOTIA { internal struct CPath { } }
namespace SQLDMO { internal struct DBFiles { } }
namespace SQLDMO { internal struct Databases { } }
namespace SQLDMO { internal struct FileGroups { } }
namespace SQLDMO { internal struct Indexes { } }
namespace SQLDMO { internal struct LogFiles { } }
namespace SQLDMO { internal struct Tables { } }
namespace SQLDMO { internal struct TransactionLog { } }
namespace SQLDMO { internal struct _DBFile { } }
namespace SQLDMO { internal struct _Database { } }
namespace SQLDMO { internal struct _Database2 { } }
namespace SQLDMO { internal struct _FileGroup { } }
namespace SQLDMO { internal struct _LogFile { } }
namespace SQLDMO { internal struct _SQLServer { } }
namespace SQLDMO { internal struct _Table { } }
