// Stand-ins for the MFC/ATL/Win32/CRT/COM native types (and the part's own native C++
// classes) that part 011 (TPSchedule) uses only by address. Generated once
// from the compiler's type-not-found errors: each is an empty
// struct, enough for pointers and offsets. The code behind them needs Windows.
internal struct AFX_MODULE_STATE { }
internal struct CAboutDlg { }
internal struct CArchive { }
internal struct CBitmap { }
internal struct CBrush { }
internal struct CButton { }
internal struct CCmdTarget { }
internal struct CComboBox { }
internal struct CCommandLineInfo { }
internal struct CControlBar { }
internal struct CCreateContext { }
internal struct CCtrlView { }
internal struct CDC { }
internal struct CDataExchange { }
internal struct CDateTimeCtrl { }
internal struct CDialog { }
internal struct CDlgChooseJob { }
internal struct CDlgDataMaintenance { }
internal struct CDlgJobName { }
internal struct CDlgNotification { }
internal struct CDlgOptions { }
internal struct CDlgPublish { }
internal struct CDlgRecipients { }
internal struct CDlgReportsSelect { }
internal struct CDlgScheduler { }
internal struct CDocTemplate { }
internal struct CDocument { }
internal struct CEdit { }
internal struct CExListBox { }
internal struct CException { }
internal struct CFile { }
internal struct CFileException { }
internal struct CFont { }
internal struct CFrameWnd { }
internal struct CGdiObject { }
internal struct CImageList { }
internal struct CJob { }
internal struct CJobs { }
internal struct CListBox { }
internal struct CListCtrl { }
internal struct CListView { }
internal struct CMainFrame { }
internal struct CMenu { }
internal struct CMenuBar { }
internal struct CObject { }
internal struct COptions { }
internal struct CPageReportParameters { }
internal struct CPaintDC { }
internal struct CPlex { }
internal struct CPoint { }
internal struct CPropertyPage { }
internal struct CPropertySheet { }
internal struct CPtrList { }
internal struct CReBar { }
internal struct CRect { }
internal struct CReportFrame { }
internal struct CReportOptions { }
internal struct CRuntimeClass { }
internal struct CScheduleConfig { }
internal struct CScheduleConfigException { }
internal struct CSecurity { }
internal struct CSecurityPermissions { }
internal struct CSingleDocTemplate { }
internal struct CSpinButtonCtrl { }
internal struct CSplitterWnd { }
internal struct CStatic { }
internal struct CStatusBar { }
internal struct CTPScheduleApp { }
internal struct CTPScheduleDoc { }
internal struct CToolBar { }
internal struct CToolBarCtrl { }
internal struct CTreeCtrl { }
internal struct CView { }
internal struct CViewReportFolders { }
internal struct CViewReportList { }
internal struct CViewSchedule { }
internal struct CWinApp { }
internal struct CWinThread { }
internal struct CWindowDC { }
internal struct CWnd { }
internal struct HBITMAP__ { }
internal struct HBRUSH__ { }
internal struct HDC__ { }
internal struct HFONT__ { }
internal struct HHOOK__ { }
internal struct HICON__ { }
internal struct HINSTANCE__ { }
internal struct HMENU__ { }
internal struct HRSRC__ { }
internal struct HWND__ { }
internal struct IUnknown { }
internal struct UDATE { }
internal struct _FILETIME { }
internal struct _GUID { }
internal struct _IMAGEINFO { }
internal struct _IMAGELIST { }
internal struct _ITEMIDLIST { }
internal struct _OSVERSIONINFOA { }
internal struct _SECURITY_ATTRIBUTES { }
/// <summary>
/// Win32's SYSTEMTIME is eight WORDs, 16 bytes; this stub has no fields.
/// </summary>
internal struct _SYSTEMTIME { }
internal struct _TREEITEM { }
internal struct __POSITION { }
internal struct _browseinfoA { }
internal struct _bstr_t { internal struct Data_t { } }
internal struct _com_error { }
internal struct _s__ThrowInfo { }
internal struct _variant_t { }
internal struct bo { }
internal struct bp { }
internal struct bu { }
internal struct bv { }
internal struct bx { }
internal struct cg { }
internal struct ci { }
internal struct cl { }
internal struct co { }
internal struct cq { }
internal struct cr { }
internal struct ct { }
internal struct db { }
internal struct dd { }
internal struct dw { }
internal struct eb { }
internal struct em { }
internal struct exception { }
internal struct fd { }
internal struct fe { }
internal struct n { }
internal struct o { }
internal struct q { }
internal struct r { }
internal struct tagCREATESTRUCTA { }
/// <summary>
/// Win32's LOGFONTA has five LONGs, eight BYTE fields and a 32-character face name, 60 bytes in
/// all; this stub is empty, with sizeof 1.
/// </summary>
internal struct tagLOGFONTA { }
internal struct tagMENUITEMINFOA { }
internal struct tagMSG { }
internal struct tagNMHDR { }
/// <summary>
/// Win32's POINT holds two LONG fields, x and y (8 bytes); this stub holds none.
/// </summary>
internal struct tagPOINT { }
/// <summary>
/// Win32's RECT is four LONGs (left, top, right, bottom), 16 bytes; this stub has no fields, so
/// sizeof gives 1.
/// </summary>
internal struct tagRECT { }
internal struct tagSIZE { }
internal struct tagTEXTMETRICA { }
internal struct tagVARIANT { }
internal struct tm { }
namespace ATL { internal struct ATLSTRINGRESOURCEIMAGE { } }
namespace ATL { internal struct CComBSTR { } }
namespace ATL { internal struct COleDateTime { } }
namespace ATL { internal struct COleDateTimeSpan { } }
namespace ATL { internal struct CStringData { } }
namespace ATL { internal struct CTime { } }
namespace ATL { internal struct IAtlStringMgr { } }
namespace ATL { internal struct dr { } }
namespace ATL { internal struct h { } }
namespace ATL { internal struct u { } }
namespace DraraDor { internal struct CDBConnection { } }
namespace MSXML { internal struct IXMLDOMDocument { } }
namespace MSXML { internal struct IXMLDOMElement { } }
namespace MSXML { internal struct IXMLDOMNodeList { } }
namespace PRIVOTIA { internal struct CPath { } }
namespace std { internal struct _Nonscalar_ptr_iterator_tag { } }
namespace std { internal struct _String_base { } }
namespace std { internal struct ah { } }
namespace std { internal struct ai { } }
namespace std { internal struct at { } }
namespace std { internal struct au { } }
namespace std { internal struct av { } }
namespace std { internal struct bi { } }
namespace std { internal struct bj { } }
namespace std { internal struct cc { } }
namespace std { internal struct cz { } }
namespace std { internal struct ek { } }
namespace std { internal struct logic_error { } }
