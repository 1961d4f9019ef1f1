// Stand-ins for the MFC/ATL/Win32/CRT/COM native types (and the part's own native C++
// classes) that part 017 (RemoteSyncConfigGen) uses only by address. Generated once
// from the compiler's type-not-found errors: each is an empty
// struct, enough for pointers and offsets. The code behind them needs Windows.
internal struct AFX_MODULE_STATE { }
internal struct CAboutDlg { }
internal struct CArchive { }
internal struct CDataExchange { }
internal struct CDialog { }
internal struct CFile { }
internal struct CFileDialog { }
internal struct CGopherLocator { }
internal struct CHttpFile { }
internal struct CIniInfo { }
internal struct CInternetSession { }
internal struct CMemFile { }
internal struct CMenu { }
internal struct CObject { }
internal struct COccManager { }
internal struct CPaintDC { }
internal struct CPtrList { }
internal struct CRemoteSyncConfigGenApp { }
internal struct CRemoteSyncConfigGenDlg { }
internal struct CRuntimeClass { }
internal struct CStdioFile { }
internal struct CWinApp { }
internal struct CWnd { }
internal struct HDC__ { }
internal struct HICON__ { }
internal struct HINSTANCE__ { }
internal struct HMENU__ { }
internal struct HRSRC__ { }
internal struct HWND__ { }
internal struct _OSVERSIONINFOA { }
internal struct __POSITION { }
internal struct b { }
internal struct c { }
internal struct tagRECT { }
namespace ATL { internal struct ATLSTRINGRESOURCEIMAGE { } }
namespace ATL { internal struct CStringData { } }
namespace ATL { internal struct IAtlStringMgr { } }
namespace ATL { internal struct a { } }
namespace ATL { internal struct l { } }
namespace ATL { internal struct m { } }
namespace ATL { internal struct n { } }
namespace PRIVOTIA { internal struct CPath { } }
