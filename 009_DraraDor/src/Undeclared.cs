/*
 * Gives the desktop client's classes the members that its managed classes and Module reach: plain
 * fields, and methods marked MethodImplOptions.Unmanaged so their bodies are native. These externs
 * carry neither PreserveSig nor SuppressUnmanagedCodeSecurity, unlike Module's. CDBConnection is
 * the only type with managed method bodies. Both of its methods pin the struct with fixed and pass
 * its address to a Module function, so every query on a connection goes through Module. The
 * structs that follow mirror native objects field by field, and Module's nested CExListView,
 * CMainFrame and CPaging shadow the top-level types of the same names inside Module.
 */
using System;
using System.Runtime.CompilerServices;
using static System.Runtime.CompilerServices.MethodImplOptions;

// The desktop client's own classes (native C++ in the binary) as far as its managed classes and
// Module use them but the decompiled source never declared them: fields as the callers read them,
// methods as native externs like Module's.

public class CExListView : CListView
{
	/// <summary>
	/// These are virtual externs, so a C# subclass can override them; a call through a CExListView
	/// reference then runs the override instead of the native body.
	/// </summary>
	[MethodImpl(Unmanaged)] public virtual extern void OnOpenItem(int iIndex);
	[MethodImpl(Unmanaged)] public virtual extern int CanDeleteItem(int iIndex);
	[MethodImpl(Unmanaged)] public virtual extern uint GetListID();
}

/// <summary>
/// All fields are public and start at 0 and IntPtr.Zero until a caller sets them.
/// </summary>
public class SAssInfo { public long lngID, qwProjectID, qwEmployeeID, qwTaskID, qwAssignmentID; public IntPtr hAssignment; }

public class CTimeEntry { }

/// <summary>
/// Outside Module the name CMainFrame means this class, for example as the return type of
/// CTVAssignment.GetMainWindow.
/// </summary>
public class CMainFrame { public string m_sFindText; public CSplitterWnd m_pSplitter; }

public partial class CTVAssignment
{
	CPtrList m_pCoImages, m_pResultElements, m_pFolderElements;
	/// <summary>
	/// These externs are private, so only CTVAssignment's own partial declarations can call them.
	/// The IntPtr arguments go by value as raw native values.
	/// </summary>
	[MethodImpl(Unmanaged)] extern void LoadChildItems(IntPtr hItem);
	[MethodImpl(Unmanaged)] extern IntPtr FindItem(string sText, int bMatchCase, int bDown, int bWholeWord, int bWrap);
	[MethodImpl(Unmanaged)] extern void EditClear();
	[MethodImpl(Unmanaged)] extern void OnUpdateFilePrint(CCmdUI pCmdUI);
	/// <summary>
	/// Returns the managed CMainFrame class, not Module.CMainFrame, because this declaration sits
	/// outside Module.
	/// </summary>
	[MethodImpl(Unmanaged)] extern CMainFrame GetMainWindow();
}

public partial class CViewGantt
{
	/// <summary>
	/// Private fields hold C# default values (null, 0 or IntPtr.Zero) until code of the partial
	/// class assigns them.
	/// </summary>
	CPtrList m_Estimates, m_listBars;
	CSplitterWnd m_wndSplitter;
	CHeaderCtrl m_wndHeader;
	int m_iBarHeight, m_iBarWidth, m_iRowCount, m_nTimeScale;
	CSize m_sizeChart;
	IntPtr m_hCursor, m_hArrowCursor;
	[MethodImpl(Unmanaged)] extern int GetChartWidth();
	[MethodImpl(Unmanaged)] extern int GetChartLeft();
	[MethodImpl(Unmanaged)] extern void UpdateScrollSizes();
	[MethodImpl(Unmanaged)] extern void AddMonths(COleDateTime podtDate, int iMonths);
}

public partial class CViewCalendar
{
	string m_sClassName;
	int m_bDragging;
	[MethodImpl(Unmanaged)] extern void RefreshCalendar(int iFrom, int iTo);
}

public partial class CViewReportFolders
{
	CTreeCtrl m_ctlTree;
	CImageList m_ImageList;
	[MethodImpl(Unmanaged)] extern long GetFolderID(IntPtr hItem);
	[MethodImpl(Unmanaged)] extern void EditFolderSecurity(long lngFolderID);
	[MethodImpl(Unmanaged)] extern void SaveExpandedState();
}

public partial class CViewProjectTimesheet
{
	CButton m_btnPrevious, m_btnNext;
	CStatic m_stcPeriod;
	CGridCtrl m_Grid;
}

public partial class CViewReport : CView
{
	int m_nReportID;
	CRect m_rectMessage;
}

public partial class CURL : CStatic { IntPtr m_hLinkCursor; }

public partial class CPaging { string m_sSQLFrom, m_sSQLSelect; }

namespace Pro
{
	internal partial class CTransactionList
	{
		[MethodImpl(Unmanaged)] extern void RemoveAllEntries();
		/// <summary>
		/// Takes the abstract CRecSet, so any of its subclasses can be passed.
		/// </summary>
		[MethodImpl(Unmanaged)] extern void AddTimeEntry(DraraDor.CRecSet gcRS);
	}
}

namespace DraraDor
{
	/// <summary>
	/// The connection the client works through: local (the API in process) or remote (the web
	/// service). Its methods are Module's functions over a CDBConnection* (Module.DbConnectionAndDataGrid.cs).
	/// </summary>
	internal unsafe struct CDBConnection
	{
		public int m_connectionType, m_connectionStatus, m_dbName, m_password, m_serverName, m_login;
		public GcRootConnection m_connection;
		public GcRootStateInfo m_stateInfo;
		public GcRootString m_sessionId, m_serviceUrl;
		public GcRootApi m_api;
		public GcRootSessionToken m_token;

		/// <summary>
		/// fixed pins this struct, so d stays valid while Module.Execute runs; a copy of d kept
		/// after the block may point at moved memory. The CRecSet that Module.Execute returns is
		/// handed back unchanged.
		/// </summary>
		public CRecSet ExecuteDataSet(string sSql, int bDisplayWaitToUser) { fixed (CDBConnection* d = &this) return Module.Execute(d, sSql, bDisplayWaitToUser); }
		/// <summary>
		/// Pins the struct the same way and forwards to Module.ExecuteNoRecordset. Nothing comes
		/// back, so the caller gets no rows or count from it.
		/// </summary>
		public void ExecuteNonQuery(string sSql, int bDisplayWaitToUser) { fixed (CDBConnection* d = &this) Module.ExecuteNoRecordset(d, sSql, bDisplayWaitToUser); }
	}
}

// Native objects whose fields Module reads.
internal unsafe struct CDataGrid { public int m_bShowHeader, m_bAllDynamic; public CDataGridView* m_pGridView; public HICON__* m_stcur; }
/// <summary>
/// C# lays out a struct's fields sequentially by default, so these field lists fix the offsets used
/// by reads through a pointer. Inserting or reordering a field moves every later one.
/// </summary>
internal unsafe struct CDataGridView { public int m_hWnd, m_bAllDynamic, m_bShiftKeyDown, m_iCurrentGridX, m_iCurrentGridY, m_iGridRowCount, m_idGrid, m_nSelCount; public uint m_dwHelpID; public sbyte* m_lpszClassName; public HICON__* m_stcur, m_stcurNormal; public CObList* m_colcaArrMaster; public RowIdList m_rlMaster; }
internal struct CExTab { public int m_hWnd, m_iSelected; public CPtrList m_lstTabs; }
internal struct CExTabItem { public ATL.h m_sText; }
internal struct CFindCombo { public int m_hWnd, m_nTimerID; public CFont m_Font; }
internal struct CCustomFieldCtrl { public int m_hWnd; }
internal struct CFormActExp { public int m_hWnd, m_nCustomFieldTimerID, m_bCustomFieldsLoaded, m_bLoadingCustomFields, m_bModified, m_lCustomFieldKey; public CCustomFieldCtrl m_CustomFields; public CWnd m_ctl1529, m_ctl1531, m_ctl1532, m_ctl1533, m_ctl1534, m_ctl1535, m_ctl1536, m_ctl1537, m_ctl1538, m_ctl1539, m_ctl1540, m_ctl1541, m_ctl1542, m_ctl1547, m_ctl1549, m_ctl1550, m_ctl1581, m_ctl1630, m_ctl1631, m_ctl1636, m_ctl1637, m_ctl1662, m_ctl1666, m_ctl1681, m_ctl1908, m_ctl1927, m_ctl1932; }
internal struct CFormClient { public CWnd m_ctl1002, m_ctl1003, m_ctl1063, m_ctl1109, m_ctl1343, m_ctl1425, m_ctl1426, m_ctl1916, m_ctl1926, m_ctl1936, m_ctl2008; }
internal struct CFormCurrency { public CWnd m_ctl1063, m_ctl1109, m_ctl1621, m_ctl1622, m_ctl1623, m_ctl1949; }
internal struct CFormEmployee { public int m_bModified; public CWnd m_ctl1014, m_ctl1024, m_ctl1025, m_ctl1027, m_ctl1028, m_ctl1029, m_ctl1033, m_ctl1034, m_ctl1052, m_ctl1053, m_ctl1063, m_ctl1215, m_ctl1341, m_ctl1429, m_ctl1430, m_ctl1431, m_ctl1432, m_ctl1433, m_ctl1496, m_ctl1518, m_ctl1519, m_ctl1586, m_ctl1901, m_ctl1928, m_ctl1929, m_ctl1930, m_ctl1931; }
internal struct CdlgMatrixRule { public int m_bModified; public CButton m_btnAddItem, m_btnAddRule, m_btnEditItem, m_btnEditRule, m_btnMoveDown, m_btnMoveUp, m_btnRemoveAllItems, m_btnRemoveAllRules, m_btnRemoveItem, m_btnRemoveRule; public CListBox m_lstItems, m_lstRules; }
internal struct CAboutDlg { public CStatic m_staticTextHeader, m_staticTextCopyright, m_staticTextVersion; public CURL m_linkWebsite; }
internal unsafe struct COptions { public sbyte* szLoginName; }
internal struct CProApp { public long m_qwUserSecurityGroup; public COptions m_gcOptions; public CRegional m_gcRegionalOptions; public CSecurityPermissions m_gcPermissions; }
internal unsafe struct CRowValue { public long m_lID; public CSortField* m_pSortField; }
internal struct CSortField { public int m_iValue; }
internal struct CSecurity { public long m_qwSecurityGroupID, m_qwSecurityObjectID, m_qwAccess; }
internal struct CSecurityDefaultAccess { public long m_qwID, m_qwAccess; }
/// <summary>
/// In MFC's CPtrList a walk starts at the head node and follows each node's pNext until it is null.
/// Only the head and the count are declared here.
/// </summary>
internal unsafe struct CSecurityPermissions { public CPtrList.CNode* m_pNodeHead; public int m_nCount; }
internal unsafe struct CSecurityDefaultAccessList { public CPtrList.CNode* m_pNodeHead; }
internal unsafe struct CItemPtrList { public CPtrList.CNode* m_pNodeHead; }
internal struct CColumn { public int m_iWidth; }
internal struct RecSetRoot { public int m_handle; }

// The native objects of the classes that are also hand-translated here (CExListView, CMainFrame,
// CPaging): Module takes the addresses of their fields and reads CMainFrame's splitter as a
// pointer, where the hand-translated classes hold objects; one C# type cannot be both, so Module
// sees the native objects as nested structs of the same name.
internal unsafe partial class Module
{
	/// <summary>
	/// Inside Module, the field type CPaging resolves to the nested Module.CPaging struct, because
	/// names inside a class find nested types before top-level ones. RecSetRoot holds only an int
	/// handle.
	/// </summary>
	internal struct CExListView { public int m_hWnd, m_bEditMode, m_bRecSetOpen, m_bSelectionPending, m_iBusyCount, m_iLastSelected; public CListCtrl m_wndList; public CButton m_btnNext, m_btnPrevious; public CFindCombo m_cboFind; public RecSetRoot m_RecSet; public CPaging m_Paging; }
	/// <summary>
	/// For the same reason, m_pActiveListView points at the nested Module.CExListView struct, not
	/// at the managed class.
	/// </summary>
	internal struct CMainFrame { public int m_hWnd, PrevFocus; public CSplitterWnd* m_pSplitter; public CExListView* m_pActiveListView; }
	/// <summary>
	/// This struct declares only this one field, so the top-level CPaging's m_sSQLFrom and
	/// m_sSQLSelect cannot be reached through it.
	/// </summary>
	internal struct CPaging { public ATL.h m_sPagingSQLFindWhereClause; }
}
