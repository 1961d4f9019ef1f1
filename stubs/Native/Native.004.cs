// Stand-ins for the MFC/ATL/Win32/CRT/COM native types (and the part's own native C++
// classes) that part 004 (DraraDor.Punch) uses only by address. Generated once
// from the compiler's type-not-found errors: each is an empty
// struct, enough for pointers and offsets. The code behind them needs Windows.
internal struct AFX_MODULE_STATE { }
internal struct CAboutDlg { }
internal struct CArchive { }
internal struct CButton { }
internal struct CCmdTarget { }
internal struct CComboBox { }
internal struct CDC { }
internal struct CDataExchange { }
internal struct CDialog { }
internal struct CEdit { }
internal struct CExComboBox { }
internal struct CGdiObject { }
internal struct CItem { }
internal struct CItemPtrList { }
internal struct CMenu { }
internal struct CObject { }
internal struct CPaintDC { }
internal struct CProjectPtrList { }
internal struct CPtrList { }
internal struct CPunchApp { }
internal struct CPunchDlg { }
internal struct CStatic { }
internal struct CTaskPtrList { }
internal struct CUser { }
internal struct CUserPtrList { }
internal struct CWinApp { }
internal struct CWnd { }
internal struct ConnectionRoot { }
internal struct HDC__ { }
internal struct HICON__ { }
internal struct HINSTANCE__ { }
internal struct HMENU__ { }
internal struct HRSRC__ { }
internal struct HWND__ { }
internal struct HashtableRoot { }
internal struct StateInfoRoot { }
internal struct StringRoot { }
internal struct UDATE { }
internal struct _GUID { }
internal struct _OSVERSIONINFOA { }
internal struct _SYSTEMTIME { }
internal struct __POSITION { }
internal struct tagMSG { }
internal struct tagRECT { }
internal struct tagSIZE { }
internal struct tm { }
namespace ATL { internal struct ATLSTRINGRESOURCEIMAGE { } }
namespace ATL { internal struct COleDateTime { } }
namespace ATL { internal struct COleDateTimeSpan { } }
namespace ATL { internal struct CSimpleString { } }
namespace ATL { internal struct CString { } }
namespace ATL { internal struct CStringData { } }
namespace ATL { internal struct CTime { } }
namespace ATL { internal struct IAtlStringMgr { } }
namespace DraraDor { internal struct CDBConnection { } }
