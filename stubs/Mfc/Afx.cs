// Stand-ins for the MFC classes and Win32 structures that the desktop client (009) derives from,
// calls or reads fields of: only the members 009 uses, virtual where 009 overrides them. They do
// nothing; the real ones are native code that needs Windows.
using System;

public class CWnd
{
	public int m_hWnd;
	public virtual int PreTranslateMessage(MSG pMsg) => 0;
	/// <summary>
	/// PreCreateWindow returns 0 in this stub, while MFC's CWnd version returns TRUE so that window
	/// creation goes on.
	/// </summary>
	public virtual int PreCreateWindow(CREATESTRUCT cs) => 0;
	public virtual void DoDataExchange(CDataExchange pDX) { }
	/// <summary>
	/// GetSafeHwnd gives IntPtr.Zero here even for a created window, while MFC returns the window's
	/// m_hWnd.
	/// </summary>
	public IntPtr GetSafeHwnd() => IntPtr.Zero;
	public void GetClientRect(CRect lpRect) { }
	public void Invalidate(bool bErase) { }
	public int SendMessage(uint message, uint wParam, int lParam) => 0;
	public int Default() => 0;
	public int OnQueryNewPalette() => 0;
	public int OnHelpInfo(HELPINFO pHelpInfo) => 0;
	public void OnSize(uint nType, int cx, int cy) { }
	public void OnDestroy() { }
	public void OnLButtonUp(uint nFlags, CPoint point) { }
	public void OnRButtonDown(uint nFlags, CPoint point) { }
}

public class CView : CWnd
{
	public virtual void OnDraw(CDC pDC) { }
	public virtual void OnInitialUpdate() { }
	public virtual int OnPreparePrinting(CPrintInfo pInfo) => 0;
	public int DoPreparePrinting(CPrintInfo pInfo) => 0;
}

public class CScrollView : CView { }
public class CFormView : CView { }
public class CListView : CView { }
/// <summary>
/// GetTreeCtrl gives null in this stub, while MFC's CTreeView returns its own tree control.
/// </summary>
public class CTreeView : CView { public CTreeCtrl GetTreeCtrl() => null; }

public class CTreeCtrl : CWnd
{
	public bool ItemHasChildren(IntPtr hItem) => false;
	public uint GetItemData(IntPtr hItem) => 0;
	public IntPtr GetChildItem(IntPtr hItem) => IntPtr.Zero;
	public IntPtr GetNextSiblingItem(IntPtr hItem) => IntPtr.Zero;
	public IntPtr GetPrevSiblingItem(IntPtr hItem) => IntPtr.Zero;
	public IntPtr GetParentItem(IntPtr hItem) => IntPtr.Zero;
	public IntPtr GetRootItem() => IntPtr.Zero;
	public IntPtr GetSelectedItem() => IntPtr.Zero;
	public bool SelectItem(IntPtr hItem) => false;
	public void EditLabel(IntPtr hItem) { }
}

public class CSplitterWnd : CWnd { public CWnd GetPane(int row, int col) => null; public void RecalcLayout() { } }
public class CHeaderCtrl : CWnd { }
public class CButton : CWnd { }
public class CStatic : CWnd { }
public class CListCtrl : CWnd { }
public class CListBox : CWnd { }
public class CImageList { public IntPtr GetSafeHandle() => IntPtr.Zero; public void DeleteImageList() { } }

public class POSITION { }
public unsafe class CPtrList
{
	public struct CNode { public CNode* pNext; public void* data; }
	public int m_nCount;
	/// <summary>
	/// GetCount returns 0 whatever m_nCount holds, while MFC's CPtrList returns its element count.
	/// </summary>
	public int GetCount() => 0;
	public POSITION FindIndex(int nIndex) => null;
	public POSITION Find(object searchValue) => null;
	public object GetAt(POSITION position) => null;
	public void RemoveAt(POSITION position) { }
	public void RemoveAll() { }
}
public class CUIntArray { public void RemoveAll() { } }

public class CDC { }
public class CCmdUI { }
public class CDataExchange { }
public class CPrintInfo { }
public class CRect { public int left, top, right, bottom; }
public class CPoint { public int y; }
public class CSize { public int cx, cy; }
public class MSG { public IntPtr hwnd; public uint message, wParam; }
public class NMHDR { }
public class NMTREEVIEW : NMHDR { public TVITEM itemNew; }
public struct TVITEM { public IntPtr hItem; }
public class CREATESTRUCT { public string lpszClass; }
public class HELPINFO { }

// The MFC/Win32 structures whose fields Module reads, and MFC CList instantiations (named after
// their elements) with the CList fields Module walks.
internal unsafe struct AFX_MODULE_STATE { public CWinApp* m_pCurrentWinApp; }
internal struct CFont { public int m_hObject; }
internal unsafe struct CMenu { public HMENU__* m_hMenu; }
internal unsafe struct tagCREATESTRUCTA { public sbyte* lpszClass; }
internal struct tagMSG { public uint message; public int wParam; }
internal struct tagRECT { public int left, top, right, bottom; }
internal struct tagNMLISTVIEW { public int iItem; public uint uNewState, uOldState, uChanged; }
internal unsafe struct RowIdList { public struct CNode { public CNode* pNext; public long data; } public CNode* m_pNodeHead, m_pNodeTail, m_pNodeFree; public int m_nCount; public CPlex* m_pBlocks; }
internal unsafe struct PtrItemList { public struct CNode { public CNode* pNext; } public CNode* m_pNodeHead; public int m_nCount; }
internal unsafe struct CObList { public struct CNode { public CObject* data; } }
internal unsafe struct ElementList { public struct CNode { public CNode* pPrev; public ElementList data; } public CNode* m_pNodeTail; }

// gcroot<T> (vcclr.h): one GCHandle, which Module reads and writes as an int.
internal struct GcRootApi { int _handle; }
internal struct GcRootConnection { int _handle; }
internal struct GcRootDataTable { int _handle; }
internal struct GcRootHashtable { int _handle; }
internal struct GcRootObject { int _handle; }
internal struct GcRootRecSet { int _handle; }
internal struct GcRootSessionToken { int _handle; }
internal struct GcRootStateInfo { int _handle; }
internal struct GcRootString { int _handle; }
