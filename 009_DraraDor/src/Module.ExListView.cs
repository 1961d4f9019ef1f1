/*
 * Implements the handlers of a list view wrapper, plus helpers for a tab control, a find combo
 * box, several data-entry forms and small comparers. The list view handlers move to the first,
 * last, next or previous row, select all or none, report a single-row selection change, page
 * through a record set and keep a busy count. The move, select and page handlers first call
 * ExListViewCanChangeSelection, which asks the window returned by mjs for its state with message
 * 1040 and may leave edit mode, before they call ifu, ifv and ift and scroll with
 * LVM_ENSUREVISIBLE. ExListViewOnItemChanged can undo a change the pane refuses by going back to
 * m_iLastSelected; otherwise it sends the row's m_lID address to the main frame. Paging closes the
 * CRecSet reached through the GCHandle in m_RecSet before ifz reloads, and ExListViewUpdatePaging
 * hands the first and last rows' keys to m_Paging.
 */
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module
{
	/// <summary>
	/// The LVM_, BM_, CB_ and WM_ values are the standard Win32 message codes, and the VK_ values
	/// are the standard virtual-key codes for Tab, Enter and Delete.
	/// </summary>
	private const uint LVM_GETITEMCOUNT = 0x1004;
	private const uint LVM_ENSUREVISIBLE = 0x1013;
	private const uint LVM_GETSELECTEDCOUNT = 0x1032;
	private const uint BM_GETCHECK = 0x00F0;
	private const uint CB_SETCURSEL = 0x014E;
	private const uint CB_SHOWDROPDOWN = 0x014F;
	private const uint WM_SETREDRAW = 0x000B;
	internal const int WM_KEYDOWN = 0x0100;
	private const int WM_KEYUP = 0x0101;
	private const int VK_TAB = 9;
	private const int VK_RETURN = 13;
	internal const int VK_DELETE = 46;

	/// <summary>
	/// Returns -1 when ifw already gives 0 and exactly one row is counted as selected, so callers
	/// can tell nothing moved. Otherwise returns 0, including for an empty list or when
	/// ExListViewCanChangeSelection refuses. With one selected row, only that row goes to ifu; with
	/// several, ifv is called instead.
	/// </summary>
	public static int ExListViewMoveFirst(CExListView* d, uint wParam, int lParam)
	{
		// The count is read before ExListViewCanChangeSelection and ExListViewCommitPendingEdit
		// run, so it reflects the selection as it stood on entry.
		int selectedCount = SendMessageA(d->m_wndList.m_hWnd, LVM_GETSELECTEDCOUNT, 0u, 0);
		if (SendMessageA(d->m_wndList.m_hWnd, LVM_GETITEMCOUNT, 0u, 0) == 0)
		{
			return 0;
		}
		if (ExListViewCanChangeSelection(d) == 1)
		{
			ExListViewCommitPendingEdit(d);
			int selected = ifw(d);
			if (selected == 0)
			{
				if (selectedCount == 1)
				{
					return -1;
				}
				ifv(d);
			}
			else if (selected > -1)
			{
				if (selectedCount == 1)
				{
					ifu(d, selected);
				}
				else
				{
					ifv(d);
				}
			}
			ift(d, 0);
			// lParam 1 lets the control accept a row that is only partly in view.
			SendMessageA(d->m_wndList.m_hWnd, LVM_ENSUREVISIBLE, 0u, 1);
		}
		return 0;
	}

	/// <summary>
	/// Moves to count - 1 and returns it, or returns -1 if that row is already the single
	/// selection. With 5 rows, ifw giving 4 and one row selected, the result is -1. With ifw giving
	/// 2 instead, the code calls ifu(d, 2), then ift(d, 4), and returns 4.
	/// </summary>
	public static int ExListViewMoveLast(CExListView* d, uint wParam, int lParam)
	{
		CListCtrl* list = &d->m_wndList;
		int result = 0;
		int selectedCount = SendMessageA(d->m_wndList.m_hWnd, LVM_GETSELECTEDCOUNT, 0u, 0);
		int count = SendMessageA(d->m_wndList.m_hWnd, LVM_GETITEMCOUNT, 0u, 0);
		if (count == 0)
		{
			return 0;
		}
		if (ExListViewCanChangeSelection(d) == 1)
		{
			ExListViewCommitPendingEdit(d);
			int selected = ifw(d);
			int last = count - 1;
			if (selected == last && selectedCount == 1)
			{
				return -1;
			}
			if (selected > -1)
			{
				if (selectedCount == 1)
				{
					ifu(d, selected);
				}
				else
				{
					ifv(d);
				}
			}
			result = last;
			ift(d, result);
			SendMessageA(list->m_hWnd, LVM_ENSUREVISIBLE, (uint)result, 1);
		}
		return result;
	}

	/// <summary>
	/// Returns -1 when ExListViewCanChangeSelection refuses, because selected keeps its initial
	/// value; the first, last and previous handlers return 0 in that case.
	/// </summary>
	public static int ExListViewMoveNext(CExListView* d, uint wParam, int lParam)
	{
		CListCtrl* list = &d->m_wndList;
		int selected = -1;
		int selectedCount = SendMessageA(d->m_wndList.m_hWnd, LVM_GETSELECTEDCOUNT, 0u, 0);
		int count = SendMessageA(d->m_wndList.m_hWnd, LVM_GETITEMCOUNT, 0u, 0);
		if (count == 0)
		{
			return 0;
		}
		if (ExListViewCanChangeSelection(d) == 1)
		{
			ExListViewCommitPendingEdit(d);
			selected = ifw(d);
			// At the last row, wParam 0 makes the call report -1. Any other wParam hands over to
			// igu and reports count - 1 without calling ifu, ifv or ift here.
			if (selected == count - 1)
			{
				if (wParam == 0u)
				{
					return -1;
				}
				igu(d, 0u, 0);
				return count - 1;
			}
			if (selected > -1)
			{
				if (selectedCount == 1)
				{
					ifu(d, selected);
				}
				else
				{
					ifv(d);
				}
			}
			// With ifw giving -1 the move lands on row 0; with 3 rows and ifw giving 1 it lands on
			// row 2.
			selected = selected + 1;
			ift(d, selected);
			SendMessageA(list->m_hWnd, LVM_ENSUREVISIBLE, (uint)selected, 1);
		}
		return selected;
	}

	/// <summary>
	/// Returns the row moved to, or -1 when ifw gives 0 and only one row is selected. A refused
	/// change returns 0.
	/// </summary>
	public static int ExListViewMovePrevious(CExListView* d, uint wParam, int lParam)
	{
		int selected = 0;
		int selectedCount = SendMessageA(d->m_wndList.m_hWnd, LVM_GETSELECTEDCOUNT, 0u, 0);
		if (SendMessageA(d->m_wndList.m_hWnd, LVM_GETITEMCOUNT, 0u, 0) == 0)
		{
			return 0;
		}
		if (ExListViewCanChangeSelection(d) == 1)
		{
			ExListViewCommitPendingEdit(d);
			selected = ifw(d);
			// With no selection selected is -1, and the move below lands on row 0, as it does when
			// row 0 is part of a multiple selection.
			if (selected == 0 && selectedCount == 1)
			{
				return -1;
			}
			if (selected > -1)
			{
				if (selectedCount == 1)
				{
					ifu(d, selected);
				}
				else
				{
					ifv(d);
				}
			}
			// Clamping at 0 keeps the -1 and 0 cases from producing a negative index.
			selected = selected > 0 ? selected - 1 : 0;
			ift(d, selected);
			SendMessageA(d->m_wndList.m_hWnd, LVM_ENSUREVISIBLE, (uint)selected, 1);
		}
		return selected;
	}

	/// <summary>
	/// Returns -1 when ifw gives -1. Otherwise it returns the address of the m_lID field of the
	/// object mjv gives for that row, cast to int, and not the id value. ifw is called a second
	/// time to pick the row.
	/// </summary>
	public static int ExListViewGetSelectedRowKey(CExListView* d, uint wParam, int lParam)
	{
		if (ifw(d) == -1)
		{
			return -1;
		}
		return (int)&((CRowValue*)mjv(&d->m_wndList, ifw(d)))->m_lID;
	}

	public static void ExListViewOnItemChanged(CExListView* d, tagNMHDR* pNMHDR)
	{
		tagNMLISTVIEW* item = (tagNMLISTVIEW*)pNMHDR;
		// Only notifications with bit 8 of uChanged set go any further.
		if ((item->uChanged & 8) == 0)
		{
			return;
		}
		uint newState = (uint)item->uNewState;
		// Proceeds only when bits 2 and 1 are both set in the new state and bit 2 was clear in the
		// old state. Repeated notifications for a row that already had bit 2 are therefore
		// ignored.
		if ((newState & 2u) == 0u || (newState & 1u) == 0u || (item->uOldState & 2) != 0)
		{
			return;
		}
		// Changes that leave more than one row selected, or none, are not reported.
		if (SendMessageA(d->m_wndList.m_hWnd, LVM_GETSELECTEDCOUNT, 0u, 0) != 1)
		{
			return;
		}
		int selected = ifw(d);
		if (selected == -1)
		{
			return;
		}
		CRowValue* row = (CRowValue*)mjv(&d->m_wndList, selected);
		CMainFrame* frame = GetMainWindow();
		CWnd* pane = mjs(frame->m_pSplitter, 1, 0);
		// Message 1044 returns a pointer to a 64-bit key held by the pane; a null pointer or a
		// zero key skips the check below.
		long* currentKey = (long*)SendMessageA(pane->m_hWnd, 1044u, 0u, 0);
		int lastSelected = d->m_iLastSelected;
		// The pane is consulted only when a different row was selected before. If it answers 1042
		// with zero, or 1040 with -2, the ifu and ift calls go back to m_iLastSelected and the
		// frame is not told.
		if (lastSelected != -1 && lastSelected != selected && currentKey != null && *currentKey != 0L)
		{
			if (SendMessageA(pane->m_hWnd, 1042u, 0u, 0) != 0)
			{
				int state = SendMessageA(pane->m_hWnd, 1040u, 0u, 0);
				if (state == -2)
				{
					ifu(d, selected);
					ift(d, d->m_iLastSelected);
					return;
				}
				if (state == 1)
				{
					// For state 1, message 1041 goes to this view and the change then goes ahead.
					SendMessageA(d->m_hWnd, 1041u, 0u, 0);
				}
			}
			else
			{
				ifu(d, selected);
				ift(d, d->m_iLastSelected);
				return;
			}
		}
		// The frame receives the address of the row's m_lID field as wParam, not the id value.
		SendMessageA(frame->m_hWnd, 1043u, (uint)&row->m_lID, 0);
		// iItem from the notification is stored here rather than the ifw result. The revert paths
		// above and ExListViewRestoreSelection fall back to this value.
		d->m_iLastSelected = item->iItem;
		d->m_bSelectionPending = 0;
	}

	/// <summary>
	/// Clears m_bSelectionPending, which ExListViewOnItemChanged also clears after a reported
	/// change, and returns 1.
	/// </summary>
	public static int ExListViewOnClearPending(CExListView* d, uint wParam, int lParam)
	{
		d->m_bSelectionPending = 0;
		return 1;
	}

	/// <summary>
	/// Calls mku with 2u, 2u for every row index from 0 to count - 1, but only when
	/// ExListViewCanChangeSelection allows it. Returns 1 either way.
	/// </summary>
	public static int ExListViewSelectAll(CExListView* d, uint wParam, int lParam)
	{
		if (ExListViewCanChangeSelection(d) == 1)
		{
			CListCtrl* list = &d->m_wndList;
			int count = SendMessageA(list->m_hWnd, LVM_GETITEMCOUNT, 0u, 0);
			for (int index = 0; index < count; index++)
			{
				mku(list, index, 2u, 2u);
			}
		}
		return 1;
	}

	public static int ExListViewDeselectAll(CExListView* d, uint wParam, int lParam)
	{
		if (ExListViewCanChangeSelection(d) == 1)
		{
			ifv(d);
		}
		return 1;
	}

	/// <summary>
	/// Runs ifu over every row and then ift on m_iLastSelected, without asking
	/// ExListViewCanChangeSelection first.
	/// </summary>
	public static int ExListViewRestoreSelection(CExListView* d, uint wParam, int lParam)
	{
		int count = SendMessageA(d->m_wndList.m_hWnd, LVM_GETITEMCOUNT, 0u, 0);
		for (int index = 0; index < count; index++)
		{
			ifu(d, index);
		}
		ift(d, d->m_iLastSelected);
		return 1;
	}

	/// <summary>
	/// Does nothing unless kga returns 0 for the options. If message 1040 returns state 1 or -3,
	/// message 1041 goes to this view; any other state calls ihm, and only while m_bEditMode is
	/// nonzero. Message 1072 then goes to the pane whenever kga gave 0.
	/// </summary>
	public static void ExListViewCommitPendingEdit(CExListView* d)
	{
		GetMainWindow();
		if (kga(GetOptions()) == 0)
		{
			CWnd* pane = mjs(GetMainWindow()->m_pSplitter, 1, 0);
			int state = SendMessageA(pane->m_hWnd, 1040u, 0u, 0);
			if (state != 1 && state != -3)
			{
				if (d->m_bEditMode != 0)
				{
					ihm(d, 0u, 0);
				}
			}
			else
			{
				SendMessageA(d->m_hWnd, 1041u, 0u, 0);
			}
			SendMessageA(pane->m_hWnd, 1072u, 0u, 0);
		}
	}

	/// <summary>
	/// Stores wParam as the flag read by ExListViewCommitPendingEdit and
	/// ExListViewCanChangeSelection, and echoes it back.
	/// </summary>
	public static int ExListViewSetEditMode(CExListView* d, uint wParam, int lParam)
	{
		d->m_bEditMode = (int)wParam;
		return (int)wParam;
	}

	public static int ExListViewGetEditMode(CExListView* d, uint wParam, int lParam)
	{
		return d->m_bEditMode;
	}

	/// <summary>
	/// Each call raises m_iBusyCount and sends the new count as wParam of message 1073 to the main
	/// window; ExListViewEndBusy lowers it and sends it again. Calls must pair: Begin, Begin, End
	/// sends 1, 2, 1. An End at count 0 sends (uint)-1, which is 4294967295.
	/// </summary>
	public static void ExListViewBeginBusy(CExListView* d)
	{
		d->m_iBusyCount = d->m_iBusyCount + 1;
		uint busyCount = (uint)d->m_iBusyCount;
		SendMessageA(GetMainWindow()->m_hWnd, 1073u, busyCount, 0);
	}

	public static void ExListViewEndBusy(CExListView* d)
	{
		d->m_iBusyCount = d->m_iBusyCount - 1;
		uint busyCount = (uint)d->m_iBusyCount;
		SendMessageA(GetMainWindow()->m_hWnd, 1073u, busyCount, 0);
	}

	/// <summary>
	/// A null d passes window handle 0 to HandleHelpHitTest instead of dereferencing it.
	/// </summary>
	public static int ExListViewOnHelpHitTest(CExListView* d, uint wParam, int lParam)
	{
		int hWnd = d == null ? 0 : d->m_hWnd;
		return HandleHelpHitTest(hWnd, wParam, lParam);
	}

	/// <summary>
	/// mib runs first, and then the main window's m_pActiveListView is pointed at this view, so the
	/// view that last took focus is the one recorded.
	/// </summary>
	public static void ExListViewOnSetFocus(CExListView* d, CWnd* pOldWnd)
	{
		mib((CWnd*)d, pOldWnd);
		GetMainWindow()->m_pActiveListView = d;
	}

	/// <summary>
	/// Items from control IDs 1000 and 1001 are drawn by ihw; all others go to mjq.
	/// </summary>
	public static void ExListViewOnDrawItem(CExListView* d, int iCtrlID, tagDRAWITEMSTRUCT* lpDIS)
	{
		if (iCtrlID == 1000 || iCtrlID == 1001)
		{
			ihw(d, iCtrlID, lpDIS);
		}
		else
		{
			mjq((CWnd*)d, iCtrlID, lpDIS);
		}
	}

	public static void ExListViewOnDestroy(CExListView* d)
	{
		mhh((CView*)d);
		ihy(d);
	}

	/// <summary>
	/// Both page handlers return 1 whether or not a page was loaded.
	/// </summary>
	public static int ExListViewOnPreviousPage(CExListView* d, uint wParam, int lParam)
	{
		ExListViewLoadPreviousPage(d);
		return 1;
	}

	public static int ExListViewOnNextPage(CExListView* d, uint wParam, int lParam)
	{
		ExListViewLoadNextPage(d);
		return 1;
	}

	/// <summary>
	/// Proceeds only when ExListViewCanChangeSelection allows it and kjd reports 1 for m_Paging.
	/// Both buttons get mix with 0, and the record set is closed and m_bRecSetOpen cleared before
	/// ifz is asked to reload.
	/// </summary>
	public static void ExListViewLoadNextPage(CExListView* d)
	{
		if (ExListViewCanChangeSelection(d) == 1 && kjd(&d->m_Paging) == 1)
		{
			mix((CWnd*)&d->m_btnPrevious, 0);
			mix((CWnd*)&d->m_btnNext, 0);
			// m_handle holds the IntPtr of a GCHandle as set by InitRecSetRoot; FromIntPtr
			// rebuilds the handle so its target can be reached.
			GCHandle handle = GCHandle.FromIntPtr(new IntPtr(d->m_RecSet.m_handle));
			((DraraDor.CRecSet)handle.Target).Close();
			d->m_bRecSetOpen = 0;
			ifz(d, 0, 1);
		}
	}

	public static void ExListViewLoadPreviousPage(CExListView* d)
	{
		if (ExListViewCanChangeSelection(d) == 1 && kje(&d->m_Paging) == 1)
		{
			mix((CWnd*)&d->m_btnPrevious, 0);
			mix((CWnd*)&d->m_btnNext, 0);
			GCHandle handle = GCHandle.FromIntPtr(new IntPtr(d->m_RecSet.m_handle));
			((DraraDor.CRecSet)handle.Target).Close();
			d->m_bRecSetOpen = 0;
			// ExListViewLoadNextPage uses kjd and passes 1 here, while this method uses kje and
			// passes 2; nothing else differs.
			ifz(d, 0, 2);
		}
	}

	/// <summary>
	/// When the list has rows and kgy returns more than 0, the first row's id and sort value go to
	/// kjc and the last row's go to kjb. A row whose m_pSortField is null is skipped. With one row,
	/// both calls use row 0.
	/// </summary>
	public static void ExListViewUpdatePaging(CExListView* d)
	{
		CListCtrl* list = &d->m_wndList;
		int count = SendMessageA(list->m_hWnd, LVM_GETITEMCOUNT, 0u, 0);
		if (count > 0 && kgy(GetOptions()) > 0)
		{
			CRowValue* first = (CRowValue*)mjv(list, 0);
			if (first->m_pSortField != null)
			{
				kjc(&d->m_Paging, first->m_lID, first->m_pSortField->m_iValue);
			}
			CRowValue* last = (CRowValue*)mjv(list, count - 1);
			if (last->m_pSortField != null)
			{
				kjb(&d->m_Paging, last->m_lID, last->m_pSortField->m_iValue);
			}
		}
		// mix with 1 is applied only when both button windows exist, undoing the mix with 0 done
		// in the page loaders.
		if (d->m_btnPrevious.m_hWnd != 0 && d->m_btnNext.m_hWnd != 0)
		{
			mix((CWnd*)&d->m_btnPrevious, 1);
			mix((CWnd*)&d->m_btnNext, 1);
		}
	}

	/// <summary>
	/// CB_SETCURSEL with uint.MaxValue, the bit pattern of -1, removes the combo box selection and
	/// clears its edit text.
	/// </summary>
	public static int ExListViewClearFind(CExListView* d, uint wParam, int lParam)
	{
		if (d->m_cboFind.m_hWnd != 0)
		{
			SendMessageA(d->m_cboFind.m_hWnd, CB_SETCURSEL, uint.MaxValue, 0);
		}
		return 1;
	}

	/// <summary>
	/// Returns 1 only when the button window exists and mlk returns 1 for it;
	/// ExListViewCanGoPrevious does the same for the other button.
	/// </summary>
	public static int ExListViewCanGoNext(CExListView* d, uint wParam, int lParam)
	{
		if (d->m_btnNext.m_hWnd != 0 && mlk((CWnd*)&d->m_btnNext) == 1)
		{
			return 1;
		}
		return 0;
	}

	public static int ExListViewCanGoPrevious(CExListView* d, uint wParam, int lParam)
	{
		if (d->m_btnPrevious.m_hWnd != 0 && mlk((CWnd*)&d->m_btnPrevious) == 1)
		{
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Returns 1 only when iga gives 1 and the pane answers message 1040 with -3, 0, 1, 2 or 3; -2
	/// or any other value returns 0. States -3, 2 and 3 call ihm while m_bEditMode is set and send
	/// 1072 to the pane. State 1 sends 1041 to this view, and state 0 allows the change with no
	/// side effect. Callers get these side effects even when they then move nothing.
	/// </summary>
	public static int ExListViewCanChangeSelection(CExListView* d)
	{
		CWnd* pane = mjs(GetMainWindow()->m_pSplitter, 1, 0);
		int result = 0;
		if (iga(d) == 1)
		{
			int state = SendMessageA(pane->m_hWnd, 1040u, 0u, 0);
			if (state == -3 || state == 2 || state == 3)
			{
				if (d->m_bEditMode != 0)
				{
					ihm(d, 0u, 0);
				}
				SendMessageA(pane->m_hWnd, 1072u, 0u, 0);
				result = 1;
			}
			if (state == 1)
			{
				SendMessageA(d->m_hWnd, 1041u, 0u, 0);
				result = 1;
			}
			else if (state == 0)
			{
				result = 1;
			}
		}
		return result;
	}

	/// <summary>
	/// With *bSortAscending equal to 1, values 5 and 3 give -1, and 3 and 5 give 1; any other flag
	/// value swaps the signs. Equal values give 0, and so does any pair containing a NaN, since
	/// every comparison then fails.
	/// </summary>
	public static int CompareDoubles(double* dValue1, double* dValue2, int* bSortAscending)
	{
		if (*bSortAscending == 1)
		{
			if (*dValue2 < *dValue1)
			{
				return -1;
			}
			if (*dValue2 > *dValue1)
			{
				return 1;
			}
			return 0;
		}
		if (*dValue2 > *dValue1)
		{
			return -1;
		}
		if (*dValue2 < *dValue1)
		{
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Allocates a normal GCHandle so t stays reachable while only an int is kept in native memory,
	/// and stores the handle's IntPtr in m_handle as that int.
	/// </summary>
	public static RecSetRoot* InitRecSetRoot(RecSetRoot* d, DraraDor.CRecSet t)
	{
		GCHandle handle = GCHandle.Alloc(t);
		d->m_handle = GCHandle.ToIntPtr(handle).ToInt32();
		return d;
	}

	/// <summary>
	/// Allocates a second, separate handle to the same CRecSet that r refers to, so d and r each
	/// hold their own handle.
	/// </summary>
	public static RecSetRoot* InitRecSetRoot(RecSetRoot* d, RecSetRoot* r)
	{
		GCHandle source = GCHandle.FromIntPtr(new IntPtr(r->m_handle));
		GCHandle handle = GCHandle.Alloc(source.Target);
		d->m_handle = GCHandle.ToIntPtr(handle).ToInt32();
		return d;
	}

	public static void PagingSetFindWhereClause(CPaging* d, sbyte* sPagingSQLFindWhereClause)
	{
		// A null clause is passed to gkh with length 0.
		int length = sPagingSQLFindWhereClause == null ? 0 : (int)strlen(sPagingSQLFindWhereClause);
		gkh(&d->m_sPagingSQLFindWhereClause, sPagingSQLFindWhereClause, length);
	}

	public static CMenu* MenuGetSubMenu(CMenu* d, int nPos)
	{
		return mlj(GetSubMenu(d->m_hMenu, nPos));
	}

	/// <summary>
	/// This is an equality test, not an ordering: it returns 1 when the two 64-bit values match and
	/// 0 otherwise.
	/// </summary>
	public static int CompareElements(long* pElement1, long* pElement2)
	{
		return *pElement1 == *pElement2 ? 1 : 0;
	}

	public static void DestroyTypedListA(TypedListA* d)
	{
		mfx((CPtrList*)d);
	}

	public static void DestroyTypedListB(TypedListB* d)
	{
		mfx((CPtrList*)d);
	}

	public static int ExTabAddTab(CExTab* d, sbyte* sTab)
	{
		CExTabItem* item;
		int memory = (int)@new(24u);
		bool constructed = false;
		try
		{
			item = memory != 0 ? ijj(memory) : null;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(memory);
			}
		}
		int length = sTab == null ? 0 : (int)strlen(sTab);
		gkh(&item->m_sText, sTab, length);
		mfy(&d->m_lstTabs, (void*)item);
		ExTabRedraw(d);
		return d->m_lstTabs.m_nCount - 1;
	}

	/// <summary>
	/// Stores iSel without a range check and repaints.
	/// </summary>
	public static void ExTabSetCurSel(CExTab* d, int iSel)
	{
		d->m_iSelected = iSel;
		ExTabRedraw(d);
	}

	/// <summary>
	/// Skips a null control or one without a window. InvalidateRect with a null rectangle and
	/// bErase set repaints the whole client area with the background erased.
	/// </summary>
	public static void ExTabRedraw(CExTab* d)
	{
		if (d != null && d->m_hWnd != 0)
		{
			InvalidateRect(d->m_hWnd, 0, 1);
		}
	}

	/// <summary>
	/// Hands the font handle from CreateFontIndirectA to mhj and returns mhj's result.
	/// </summary>
	public static int FontCreateFontIndirect(CFont* d, tagLOGFONTA* lpLogFont)
	{
		return mhj((CGdiObject*)d, (void*)CreateFontIndirectA(lpLogFont));
	}

	/// <summary>
	/// Enter on key-down runs iko with 1, and returning 1 stops further dispatch. Delete on key-up
	/// is swallowed with no action. Everything else goes to mgu.
	/// </summary>
	public static int FindComboPreTranslateMessage(CFindCombo* d, tagMSG* pMsg)
	{
		uint message = (uint)pMsg->message;
		if (message == WM_KEYDOWN && pMsg->wParam == VK_RETURN)
		{
			iko(d, 1);
			return 1;
		}
		if (message == WM_KEYUP && pMsg->wParam == VK_DELETE)
		{
			return 1;
		}
		return mgu((CWnd*)d, pMsg);
	}

	public static void FindComboOnSelChange(CFindCombo* d)
	{
		iko(d, 0);
	}

	/// <summary>
	/// The result of mlo(hWnd) is taken as the combo, and iko runs with 1 only when it is not null.
	/// </summary>
	public static void FindComboTimerProc(HWND__* hWnd, uint uiMsg, uint idEvent, uint dwTime)
	{
		CFindCombo* combo = (CFindCombo*)mlo(hWnd);
		if (combo != null)
		{
			iko(combo, 1);
		}
	}

	public static void FindComboKillTimer(CFindCombo* d)
	{
		int hWnd = d == null ? 0 : d->m_hWnd;
		KillTimer(hWnd, (uint)d->m_nTimerID);
	}

	/// <summary>
	/// mje and iku run first; the font object goes to mgb only when it holds a handle.
	/// </summary>
	public static void FindComboOnDestroy(CFindCombo* d)
	{
		mje((CWnd*)d);
		iku(d);
		if (d->m_Font.m_hObject != 0)
		{
			mgb((CGdiObject*)&d->m_Font);
		}
	}

	/// <summary>
	/// Binds each dialog control ID to the member named with the same number.
	/// </summary>
	public static void FormActExpDoDataExchange(CFormActExp* d, CDataExchange* pDX)
	{
		DDX_Control(pDX, 1550, (CWnd*)&d->m_ctl1550);
		DDX_Control(pDX, 1549, (CWnd*)&d->m_ctl1549);
		DDX_Control(pDX, 1666, (CWnd*)&d->m_ctl1666);
		DDX_Control(pDX, 1547, (CWnd*)&d->m_ctl1547);
		DDX_Control(pDX, 1537, (CWnd*)&d->m_ctl1537);
		DDX_Control(pDX, 1681, (CWnd*)&d->m_ctl1681);
		DDX_Control(pDX, 1534, (CWnd*)&d->m_ctl1534);
		DDX_Control(pDX, 1536, (CWnd*)&d->m_ctl1536);
		DDX_Control(pDX, 1662, (CWnd*)&d->m_ctl1662);
		DDX_Control(pDX, 1538, (CWnd*)&d->m_ctl1538);
		DDX_Control(pDX, 1529, (CWnd*)&d->m_ctl1529);
		DDX_Control(pDX, 1531, (CWnd*)&d->m_ctl1531);
		DDX_Control(pDX, 1539, (CWnd*)&d->m_ctl1539);
		DDX_Control(pDX, 1540, (CWnd*)&d->m_ctl1540);
		DDX_Control(pDX, 1532, (CWnd*)&d->m_ctl1532);
		DDX_Control(pDX, 1533, (CWnd*)&d->m_ctl1533);
		DDX_Control(pDX, 1535, (CWnd*)&d->m_ctl1535);
		DDX_Control(pDX, 1541, (CWnd*)&d->m_ctl1541);
		DDX_Control(pDX, 1542, (CWnd*)&d->m_ctl1542);
		DDX_Control(pDX, 1908, (CWnd*)&d->m_ctl1908);
		DDX_Control(pDX, 1581, (CWnd*)&d->m_ctl1581);
		DDX_Control(pDX, 1630, (CWnd*)&d->m_ctl1630);
		DDX_Control(pDX, 1631, (CWnd*)&d->m_ctl1631);
		DDX_Control(pDX, 1636, (CWnd*)&d->m_ctl1636);
		DDX_Control(pDX, 1637, (CWnd*)&d->m_ctl1637);
		DDX_Control(pDX, 1927, (CWnd*)&d->m_ctl1927);
		DDX_Control(pDX, 1932, (CWnd*)&d->m_ctl1932);
	}

	public static int FormActExpOnNotify(CFormActExp* d, uint wParam, int lParam)
	{
		return 1;
	}

	public static int FormActExpOnSetDefaultFocus(CFormActExp* d, uint wParam, int lParam)
	{
		mgi((CWnd*)&d->m_ctl1531);
		return 1;
	}

	/// <summary>
	/// Always reports success; no field is checked here or in the other forms' Validate methods.
	/// </summary>
	public static int FormActExpValidate(CFormActExp* d)
	{
		return 1;
	}

	public static void FormActExpSetModified(CFormActExp* d)
	{
		d->m_bModified = 1;
	}

	public static void FormActExpOnTypeChanged(CFormActExp* d)
	{
		// BM_GETCHECK returns nonzero for a checked or an indeterminate box, so both take this
		// branch. Here six controls get mfk with 5, both CEditMul fields get iad with 0, and then
		// iln runs. The other branch passes 0 to mfk and -100 to iad for 1539 and 0 for 1540, and
		// it skips iln.
		if (SendMessageA(d->m_ctl1681.m_hWnd, BM_GETCHECK, 0u, 0) != 0)
		{
			mfk((CWnd*)&d->m_ctl1549, 5);
			mfk((CWnd*)&d->m_ctl1539, 5);
			iad((CEditMul*)&d->m_ctl1539, 0d);
			mfk((CWnd*)&d->m_ctl1550, 5);
			mfk((CWnd*)&d->m_ctl1540, 5);
			iad((CEditMul*)&d->m_ctl1540, 0d);
			mfk((CWnd*)&d->m_ctl1541, 5);
			mfk((CWnd*)&d->m_ctl1542, 5);
			iln(d);
		}
		else
		{
			mfk((CWnd*)&d->m_ctl1549, 0);
			mfk((CWnd*)&d->m_ctl1539, 0);
			iad((CEditMul*)&d->m_ctl1539, -100d);
			mfk((CWnd*)&d->m_ctl1550, 0);
			mfk((CWnd*)&d->m_ctl1540, 0);
			iad((CEditMul*)&d->m_ctl1540, 0d);
			mfk((CWnd*)&d->m_ctl1541, 0);
			mfk((CWnd*)&d->m_ctl1542, 0);
		}
	}

	public static int FormActExpOnRecalculate(CFormActExp* d, uint wParam, int lParam)
	{
		iln(d);
		return 1;
	}

	/// <summary>
	/// Sets m_bModified and reports 0 through pResult.
	/// </summary>
	public static void FormActExpOnDateChange(CFormActExp* d, tagNMHDR* pNMHDR, int* pResult)
	{
		FormActExpSetModified(d);
		*pResult = 0;
	}

	public static void FormActExpOnLoadCustomFields(CFormActExp* d)
	{
		FormActExpLoadCustomFields(d);
	}

	public static void FormActExpOnCloseDropDown(CFormActExp* d)
	{
		// The drop-down of control 1534 is closed with CB_SHOWDROPDOWN false before ilt runs.
		SendMessageA(d->m_ctl1534.m_hWnd, CB_SHOWDROPDOWN, 0u, 0);
		ilt(d);
	}

	public static void FormActExpTimerProc(HWND__* hWnd, uint uiMsg, uint idEvent, uint dwTime)
	{
		CFormActExp* form = (CFormActExp*)mlo(hWnd);
		if (form != null)
		{
			// The timer is killed by the ID it fired with before the load, so it fires only once.
			KillTimer(form->m_hWnd, idEvent);
			FormActExpLoadCustomFields(form);
		}
	}

	/// <summary>
	/// Kills the stored timer first, so a direct call cancels a pending timer load.
	/// m_bLoadingCustomFields blocks re-entry while the load runs, and m_bCustomFieldsLoaded makes
	/// later calls do nothing; both are tested against exactly 1. Redraw of the custom-field
	/// control is off around gou and back on before gnq, gpj and ilu run.
	/// </summary>
	public static void FormActExpLoadCustomFields(CFormActExp* d)
	{
		int hWnd = d == null ? 0 : d->m_hWnd;
		KillTimer(hWnd, (uint)d->m_nCustomFieldTimerID);
		if (d->m_bLoadingCustomFields != 1 && d->m_bCustomFieldsLoaded != 1)
		{
			d->m_bLoadingCustomFields = 1;
			SendMessageA(d->m_CustomFields.m_hWnd, WM_SETREDRAW, 0u, 0);
			d->m_lCustomFieldKey = ils(d);
			CCustomFieldCtrl* fields = (CCustomFieldCtrl*)&d->m_CustomFields;
			gou(fields, 1);
			SendMessageA(d->m_CustomFields.m_hWnd, WM_SETREDRAW, 1u, 0);
			gnq(fields);
			gpj(fields);
			ilu(d);
			d->m_bLoadingCustomFields = 0;
			d->m_bCustomFieldsLoaded = 1;
		}
	}

	public static void FormActExpFocusError(CFormActExp* d, int* iError)
	{
		CWnd* control;
		// Error 200 focuses control 1531 and error 201 focuses control 1533. Other codes, and an
		// ID that mgt returns null for, leave the focus where it is.
		switch (*iError)
		{
			case 200:
				control = mgt((CWnd*)d, 1531);
				break;
			case 201:
				control = mgt((CWnd*)d, 1533);
				break;
			default:
				return;
		}
		if (control != null)
		{
			mgi(control);
		}
	}

	public static void FormClientDoDataExchange(CFormClient* d, CDataExchange* pDX)
	{
		DDX_Control(pDX, 1426, (CWnd*)&d->m_ctl1426);
		DDX_Control(pDX, 1425, (CWnd*)&d->m_ctl1425);
		DDX_Control(pDX, 1003, (CWnd*)&d->m_ctl1003);
		DDX_Control(pDX, 1002, (CWnd*)&d->m_ctl1002);
		DDX_Control(pDX, 1343, (CWnd*)&d->m_ctl1343);
		DDX_Control(pDX, 1109, (CWnd*)&d->m_ctl1109);
		DDX_Control(pDX, 1063, (CWnd*)&d->m_ctl1063);
		DDX_Control(pDX, 1916, (CWnd*)&d->m_ctl1916);
		DDX_Control(pDX, 1926, (CWnd*)&d->m_ctl1926);
		DDX_Control(pDX, 1936, (CWnd*)&d->m_ctl1936);
		DDX_Control(pDX, 2008, (CWnd*)&d->m_ctl2008);
	}

	public static int FormClientOnNotify(CFormClient* d, uint wParam, int lParam)
	{
		return 1;
	}

	public static void FormClientOnChange(CFormClient* d)
	{
		idj((CExDataForm*)d);
	}

	public static int FormClientOnSetDefaultFocus(CFormClient* d, uint wParam, int lParam)
	{
		mgi((CWnd*)&d->m_ctl1425);
		return 1;
	}

	public static int FormClientValidate(CFormClient* d)
	{
		return 1;
	}

	public static void FormClientFocusError(CFormClient* d, int* iError)
	{
		CWnd* control;
		// Errors 300 and 302 focus control 1425, and 301 and 303 focus control 1002; other codes
		// are ignored.
		switch (*iError)
		{
			case 300:
			case 302:
				control = mgt((CWnd*)d, 1425);
				break;
			case 301:
			case 303:
				control = mgt((CWnd*)d, 1002);
				break;
			default:
				return;
		}
		if (control != null)
		{
			mgi(control);
		}
	}

	public static void FormCurrencyDoDataExchange(CFormCurrency* d, CDataExchange* pDX)
	{
		DDX_Control(pDX, 1621, (CWnd*)&d->m_ctl1621);
		DDX_Control(pDX, 1623, (CWnd*)&d->m_ctl1623);
		DDX_Control(pDX, 1622, (CWnd*)&d->m_ctl1622);
		DDX_Control(pDX, 1109, (CWnd*)&d->m_ctl1109);
		DDX_Control(pDX, 1063, (CWnd*)&d->m_ctl1063);
		DDX_Control(pDX, 1949, (CWnd*)&d->m_ctl1949);
	}

	public static int FormCurrencyOnSetDefaultFocus(CFormCurrency* d, uint wParam, int lParam)
	{
		mgi((CWnd*)&d->m_ctl1621);
		return 1;
	}

	public static int FormCurrencyOnNotify(CFormCurrency* d, uint wParam, int lParam)
	{
		return 1;
	}

	public static int FormCurrencyValidate(CFormCurrency* d)
	{
		return 1;
	}

	public static void FormCurrencyOnChange(CFormCurrency* d)
	{
		idj((CExDataForm*)d);
	}

	public static int FormCurrencyOnChangeMessage(CFormCurrency* d, uint wParam, int lParam)
	{
		FormCurrencyOnChange(d);
		return 1;
	}

	public static int FormCurrencyPreTranslateMessage(CFormCurrency* d, tagMSG* pMsg)
	{
		// Tab on key-down calls HandleTab with controls 1621 and 1063 and the form. The message
		// still goes on to mlp, so the result is always mlp's.
		if (pMsg->message == WM_KEYDOWN && pMsg->wParam == VK_TAB)
		{
			HandleTab((CWnd*)&d->m_ctl1621, (CWnd*)&d->m_ctl1063, (CWnd*)d);
		}
		return mlp((CFormView*)d, pMsg);
	}

	public static void FormCurrencyFocusError(CFormCurrency* d, int* iError)
	{
		CWnd* control;
		// Errors 400 and 402 focus control 1621, and 401 focuses control 1622.
		switch (*iError)
		{
			case 400:
			case 402:
				control = mgt((CWnd*)d, 1621);
				break;
			case 401:
				control = mgt((CWnd*)d, 1622);
				break;
			default:
				return;
		}
		if (control != null)
		{
			mgi(control);
		}
	}

	public static void FormEmployeeDoDataExchange(CFormEmployee* d, CDataExchange* pDX)
	{
		DDX_Control(pDX, 1215, (CWnd*)&d->m_ctl1215);
		DDX_Control(pDX, 1586, (CWnd*)&d->m_ctl1586);
		DDX_Control(pDX, 1519, (CWnd*)&d->m_ctl1519);
		DDX_Control(pDX, 1518, (CWnd*)&d->m_ctl1518);
		DDX_Control(pDX, 1496, (CWnd*)&d->m_ctl1496);
		DDX_Control(pDX, 1033, (CWnd*)&d->m_ctl1033);
		DDX_Control(pDX, 1052, (CWnd*)&d->m_ctl1052);
		DDX_Control(pDX, 1431, (CWnd*)&d->m_ctl1431);
		DDX_Control(pDX, 1027, (CWnd*)&d->m_ctl1027);
		DDX_Control(pDX, 1014, (CWnd*)&d->m_ctl1014);
		DDX_Control(pDX, 1430, (CWnd*)&d->m_ctl1430);
		DDX_Control(pDX, 1429, (CWnd*)&d->m_ctl1429);
		DDX_Control(pDX, 1028, (CWnd*)&d->m_ctl1028);
		DDX_Control(pDX, 1029, (CWnd*)&d->m_ctl1029);
		DDX_Control(pDX, 1433, (CWnd*)&d->m_ctl1433);
		DDX_Control(pDX, 1432, (CWnd*)&d->m_ctl1432);
		DDX_Control(pDX, 1034, (CWnd*)&d->m_ctl1034);
		DDX_Control(pDX, 1341, (CWnd*)&d->m_ctl1341);
		DDX_Control(pDX, 1063, (CWnd*)&d->m_ctl1063);
		DDX_Control(pDX, 1053, (CWnd*)&d->m_ctl1053);
		DDX_Control(pDX, 1024, (CWnd*)&d->m_ctl1024);
		DDX_Control(pDX, 1025, (CWnd*)&d->m_ctl1025);
		DDX_Control(pDX, 1901, (CWnd*)&d->m_ctl1901);
		DDX_Control(pDX, 1928, (CWnd*)&d->m_ctl1928);
		DDX_Control(pDX, 1929, (CWnd*)&d->m_ctl1929);
		DDX_Control(pDX, 1930, (CWnd*)&d->m_ctl1930);
		DDX_Control(pDX, 1931, (CWnd*)&d->m_ctl1931);
	}

	/// <summary>
	/// Marks the form modified directly rather than through idj, which the change handlers use, and
	/// passes 9 to mfk for controls 1053 and 1052.
	/// </summary>
	public static void FormEmployeeShowDetails(CFormEmployee* d)
	{
		d->m_bModified = 1;
		mfk((CWnd*)&d->m_ctl1053, 9);
		mfk((CWnd*)&d->m_ctl1052, 9);
	}

	public static void FormEmployeeOnEditChange(CFormEmployee* d)
	{
		idj((CExDataForm*)d);
	}

	public static void FormEmployeeOnSelChange(CFormEmployee* d)
	{
		idj((CExDataForm*)d);
	}

	public static int FormEmployeeOnNotify(CFormEmployee* d, uint wParam, int lParam)
	{
		return 1;
	}

	public static int FormEmployeeOnSetDefaultFocus(CFormEmployee* d, uint wParam, int lParam)
	{
		mgi((CWnd*)&d->m_ctl1028);
		return 1;
	}

	/// <summary>
	/// Calls idj and reports 0 through pResult; the item-changed handler below does the same.
	/// </summary>
	public static void FormEmployeeOnDateChange(CFormEmployee* d, tagNMHDR* pNMHDR, int* pResult)
	{
		idj((CExDataForm*)d);
		*pResult = 0;
	}

	public static void FormEmployeeOnItemChanged(CFormEmployee* d, tagNMHDR* pNMHDR, int* pResult)
	{
		idj((CExDataForm*)d);
		*pResult = 0;
	}
} // Module
