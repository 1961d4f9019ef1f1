internal partial class Module
{
	public unsafe static int SetTreeItemText(CTreeCtrl* d, _TREEITEM* hItem, sbyte* lpszItem)
	{
		return mqn(d, hItem, 1u, lpszItem, 0, 0, 0u, 0u, 0);
	}

	/// <summary>
	/// Sends TVM_EDITLABELA (4366) to the tree's window handle, read from offset 28 of the control,
	/// to start in-place label editing of hItem. The returned edit-control handle is mapped through
	/// mfa to give the CEdit pointer.
	/// </summary>
	public unsafe static CEdit* EditTreeLabel(CTreeCtrl* d, _TREEITEM* hItem)
	{
		return (CEdit*)mfa((void*)SendMessageA(
			*(int*)((byte*)d + 28), 4366u, 0u, hItem));
	}
	/// <summary>
	/// Works like EditTreeLabel but sends TVM_GETEDITCONTROL (4367), asking the tree for the edit
	/// control used for label editing without starting an edit.
	/// </summary>
	public unsafe static CEdit* GetTreeEditControl(CTreeCtrl* d)
	{
		return (CEdit*)mfa((void*)SendMessageA(
			*(int*)((byte*)d + 28), 4367u, 0u, 0));
	}
	public unsafe static void OnDrawReportList(CViewReportList* d, CDC* pDC)
	{
	}
	/// <summary>
	/// lpn supplies the current report id, and only a positive id enables the item. Without modify
	/// rights on 103, the item stays enabled but is updated with 103 and state 4. With rights, it
	/// is updated with the id itself and state 1. An id of zero or below, such as -1, disables it
	/// with 103 and state 2.
	/// </summary>
	public unsafe static void OnUpdateEditReport(CViewReportList* d, CCmdUI* pCmdUI)
	{
		if (lpn(d) > 0L)
		{
			if (HasModifyAccess(103L) == 0)
			{
				UpdateMenuItem(pCmdUI, 103L, 4L, 0u, 1);
			}
			else
			{
				UpdateMenuItem(pCmdUI, lpn(d), 1L, 0u, 1);
			}
		}
		else
		{
			UpdateMenuItem(pCmdUI, 103L, 2L, 0u, 0);
		}
	}
	/// <summary>
	/// Follows the same three-way rule as OnUpdateEditReport.
	/// </summary>
	public unsafe static void OnUpdateRenameReport(CViewReportList* d, CCmdUI* pCmdUI)
	{
		if (lpn(d) > 0L)
		{
			if (HasModifyAccess(103L) == 0)
			{
				UpdateMenuItem(pCmdUI, 103L, 4L, 0u, 1);
			}
			else
			{
				UpdateMenuItem(pCmdUI, lpn(d), 1L, 0u, 1);
			}
		}
		else
		{
			UpdateMenuItem(pCmdUI, 103L, 2L, 0u, 0);
		}
	}
	/// <summary>
	/// There is no access check here. Any positive id enables the item with state 1; otherwise it
	/// is disabled with 103 and state 2.
	/// </summary>
	public unsafe static void OnUpdateRunReport(CViewReportList* d, CCmdUI* pCmdUI)
	{
		if (lpn(d) > 0L)
		{
			UpdateMenuItem(pCmdUI, lpn(d), 1L, 0u, 1);
		}
		else
		{
			UpdateMenuItem(pCmdUI, 103L, 2L, 0u, 0);
		}
	}
	public unsafe static int GetSelectedItemIndex(CViewReportList* d)
	{
		uint index;
		// Sends LVM_GETNEXTITEM (4108) with start -1 and the selected flag 2 to the list whose
		// handle is at offset 112, giving the first selected row. The +1 turns a "none" result of
		// -1 into zero, which yields the -1 return. Otherwise subtracting 1 restores the row, so a
		// selection on row 3 returns 3.
		__POSITION* next = (__POSITION*)SendMessageA(
			*(int*)((byte*)d + 112), 4108u, uint.MaxValue, 2) + 1;
		if (next == null)
		{
			return -1;
		}
		index = (uint)(int)((byte*)next - 1);
		SendMessageA(
			*(int*)((byte*)d + 112), 4108u, index, 2);
		return (int)index;
	}
	public unsafe static void RunSelectedReport(CViewReportList* d)
	{
		long reportId = lpn(d);
		// Any id except -1 is passed to kou.
		if (reportId != -1L)
		{
			kou(reportId);
		}
	}
	/// <summary>
	/// Uses the same positive-id test as the other update handlers. When modify rights are present,
	/// however, it reports the long stored at offset 208 rather than the lpn result.
	/// </summary>
	public unsafe static void OnUpdateContextReport(CViewReportList* d, CCmdUI* pCmdUI)
	{
		if (lpn(d) > 0L)
		{
			if (HasModifyAccess(103L) == 0)
			{
				UpdateMenuItem(pCmdUI, 103L, 4L, 0u, 1);
			}
			else
			{
				UpdateMenuItem(pCmdUI, *(long*)((byte*)d + 208), 1L, 0u, 1);
			}
		}
		else
		{
			UpdateMenuItem(pCmdUI, 103L, 2L, 0u, 0);
		}
	}
	public unsafe static void ProcessContextReport(CViewReportList* d)
	{
		// The report id lives in the view at offset 208. Its address, not a copy, is handed to lov
		// and posted below, so the receivers see the field itself.
		CViewReportList* reportIdField = (CViewReportList*)((byte*)d + 208);
		long reportId = *(long*)reportIdField;
		if (reportId != -1L)
		{
			kox(reportId, 0);
			lov(d, reportIdField, 0);
			// Posts message 1096 with the field address to the window reached through mjs from the
			// main window's member at offset 212. Because it is posted rather than sent, it is
			// handled after this method returns.
			PostMessageA(
				*(int*)((byte*)mjs(*(int*)((byte*)
				GetMainWindow() + 212), 0, 0) + 28), 1096u, reportIdField, 0u);
		}
	}
	/// <summary>
	/// Unlike OnUpdateContextReport, there is no id check. Access alone chooses between 103 with
	/// state 4 and the stored id at 208 with state 1, and the item is enabled either way.
	/// </summary>
	public unsafe static void OnUpdateContextReportCommand(CViewReportList* d, CCmdUI* pCmdUI)
	{
		if (HasModifyAccess(103L) == 0)
		{
			UpdateMenuItem(pCmdUI, 103L, 4L, 0u, 1);
		}
		else
		{
			UpdateMenuItem(pCmdUI, *(long*)((byte*)d + 208), 1L, 0u, 1);
		}
	}
	public unsafe static void OnReportListDoubleClick(CViewReportList* d, tagNMHDR* pNMHDR, int* pResult)
	{
		*pResult = 0;
		long reportId = lpn(d);
		if (reportId != -1L)
		{
			if (HasAccess(reportId) == 1)
			{
				lpg(d);
			}
			else
			{
				AfxMessageBox(61215u, 0u, uint.MaxValue);
			}
		}
	}
	public unsafe static void OnReportListDestroy(CViewReportList* d)
	{
		mhh((CView*)d);
		CViewReportList* imageList;
		CViewReportList* imageListField;
		CViewReportList* listControl = (CViewReportList*)((byte*)d + 84);
		// The list control embedded at offset 84 is released by lpu only when its handle at +28 is
		// nonzero. The image list at 192 is released by mjr only when its handle at +4 is nonzero.
		// A view whose controls were never created skips both calls.
		if (listControl != null && *(int*)((byte*)listControl + 28) != 0)
		{
			lpu(d);
		}
		imageListField = (CViewReportList*)((byte*)d + 192);
		imageList = imageListField;
		if (imageList != null && *(int*)((byte*)imageList + 4) != 0)
		{
			mjr((CImageList*)imageListField);
		}
	}

	public unsafe static void OnDrawTaskList(CViewTaskList* d, CDC* pDC)
	{
		// Drawing is delegated to ifp on the CExListView base; the same holds for the
		// time-and-attendance and workflow views.
		ifp((CExListView*)d, pDC);
	}
	public unsafe static void OnTaskListItemSelected(CViewTaskList* d, int iIndex)
	{
	}
	public unsafe static int CanSelectTaskListItem(CViewTaskList* d, int iIndex)
	{
		// Returns 1 for any index, so no row is refused. The item-selected handlers beside it do
		// nothing.
		return 1;
	}
	public unsafe static uint GetTaskListViewId(CViewTaskList* d)
	{
		// Each list view returns its own fixed id: 1000015 here, 1000021 for time and attendance,
		// 1000007 for transactions and 1000022 for workflow.
		return 1000015u;
	}

	public unsafe static void OnDrawTimeAndAttendanceList(CViewTimeAndAttendanceList* d, CDC* pDC)
	{
		ifp((CExListView*)d, pDC);
	}
	public unsafe static void OnTimeAndAttendanceListItemSelected(CViewTimeAndAttendanceList* d, int iIndex)
	{
	}
	public unsafe static int CanSelectTimeAndAttendanceListItem(CViewTimeAndAttendanceList* d, int iIndex)
	{
		return 1;
	}
	public unsafe static uint GetTimeAndAttendanceListViewId(CViewTimeAndAttendanceList* d)
	{
		return 1000021u;
	}

	public unsafe static void OnTransListInitialUpdate(CViewTransList* d)
	{
	}
	public unsafe static void OnTransListItemSelected(CViewTransList* d, int iIndex)
	{
	}
	public unsafe static int CanSelectTransListItem(CViewTransList* d, int iIndex)
	{
		return 1;
	}
	public unsafe static uint GetTransListViewId(CViewTransList* d)
	{
		return 1000007u;
	}
	public unsafe static void OnUpdateTransListCommand(CViewTransList* d, CCmdUI* pCmdUI)
	{
		// Always updates with 120 and state 4, leaving the item enabled.
		UpdateMenuItem(pCmdUI, 120L, 4L, 0u, 1);
	}

	public unsafe static void OnDrawWorkflowList(CViewWorkflowList* d, CDC* pDC)
	{
		ifp((CExListView*)d, pDC);
	}
	public unsafe static void OnWorkflowListInitialUpdate(CViewWorkflowList* d)
	{
		// Initial update is delegated to ifq on the base view.
		ifq((CExListView*)d);
	}
	public unsafe static void OnWorkflowListItemSelected(CViewWorkflowList* d, int iIndex)
	{
	}
	public unsafe static int CanSelectWorkflowListItem(CViewWorkflowList* d, int iIndex)
	{
		return 1;
	}
	public unsafe static uint GetWorkflowListViewId(CViewWorkflowList* d)
	{
		return 1000022u;
	}
    public static double CalculateEstimateCost(double dEstimatedHours, double dAdjustedHours, double dWageOrCharge)
    {
        // Adjusted hours are added to estimated hours before multiplying by the rate, so (8 + 2) *
        // 45.5 = 455. A negative adjustment lowers the total, and a NaN in any argument gives NaN.
        return (dEstimatedHours + dAdjustedHours) * dWageOrCharge;
    }

	public unsafe static CEdit* GetTextLimitEdit(CTextLimits* d)
	{
		// Returns the edit pointer held as a 32-bit value at offset 8. GetTextLimitText reads the
		// text pointer at offset 4 the same way.
		return (CEdit*)(*(int*)((byte*)d + 8));
	}
	public unsafe static sbyte* GetTextLimitText(CTextLimits* d)
	{
		return (sbyte*)(*(int*)((byte*)d + 4));
	}

	public unsafe static long GetMatrixDataId(CMatrixData* d)
	{
		// Returns the 64-bit id stored at offset 24 of the matrix data.
		return *(long*)((byte*)d + 24);
	}

	public unsafe static void ApplyTemplateChangesDoDataExchange(CdlgApplyTemplateChanges* d, CDataExchange* pDX)
	{
		// The base exchange in jqe runs first. Then each dialog control id is bound to the member
		// at the given offset, where 1 and 2 are the standard IDOK and IDCANCEL buttons.
		jqe((CGripDialog*)d, pDX);
		DDX_Control(pDX, 1986, (CWnd*)((byte*)d + 208));
		DDX_Control(pDX, 1983, (CWnd*)((byte*)d + 448));
		DDX_Control(pDX, 1982, (CWnd*)((byte*)d + 288));
		DDX_Control(pDX, 1984, (CWnd*)((byte*)d + 528));
		DDX_Control(pDX, 1985, (CWnd*)((byte*)d + 608));
		DDX_Control(pDX, 1987, (CWnd*)((byte*)d + 688));
		DDX_Control(pDX, 2, (CWnd*)((byte*)d + 768));
		DDX_Control(pDX, 1, (CWnd*)((byte*)d + 848));
		DDX_Control(pDX, 1989, (CWnd*)((byte*)d + 368));
	}
	public unsafe static void InitApplyTemplateChanges(CdlgApplyTemplateChanges* d, CMatrixData* pMatrixData)
	{
		// A null pMatrixData ends the dialog at once through mjm with result 2. Otherwise ivq
		// copies the data into the dialog's own CMatrixData at offset 936.
		if (pMatrixData == null)
		{
			mjm((CDialog*)d, 2);
		}
		else
		{
			ivq((CMatrixData*)((byte*)d + 936), pMatrixData);
		}
	}
	public unsafe static void ApplyTemplateChangesOnSize(CdlgApplyTemplateChanges* d, uint nType, int cx, int cy)
	{
		// Base grip-dialog sizing runs before lud, so lud works with the updated size.
		jqh((CGripDialog*)d, nType, cx, cy);
		lud((CdlgApplyTemplateChanges*)d);
	}

	public unsafe static void UpdateApplyTemplateChangesButtons(CdlgApplyTemplateChanges* d)
	{
		// The button at 608 is enabled only when the control bound at 448 or the one at 528
		// answers BM_GETCHECK (240) with 1, and the list at 288 has a selected row. Every other
		// combination falls through and disables it.
		if (SendMessageA(*(int*)((byte*)d + 476), 240u, 0u, 0) == 1
			|| SendMessageA(*(int*)((byte*)d + 556), 240u, 0u, 0) == 1)
		{
			if (SendMessageA(
				*(int*)((byte*)d + 316), 4108u, uint.MaxValue, 2) + 1 != 0)
			{
				mix((CWnd*)((byte*)d + 608), 1);
				return;
			}
		}
		mix((CWnd*)((byte*)d + 608), 0);
	}
	public unsafe static void CustomEntryDoDataExchange(CdlgCustomEntry* d, CDataExchange* pDX)
	{
		// Uses the same binding pattern as ApplyTemplateChangesDoDataExchange, for the entry
		// dialog's 19 controls.
		jqe((CGripDialog*)d, pDX);
		DDX_Control(pDX, 1880, (CWnd*)((byte*)d + 240));
		DDX_Control(pDX, 1889, (CWnd*)((byte*)d + 320));
		DDX_Control(pDX, 1881, (CWnd*)((byte*)d + 428));
		DDX_Control(pDX, 1887, (CWnd*)((byte*)d + 508));
		DDX_Control(pDX, 1885, (CWnd*)((byte*)d + 588));
		DDX_Control(pDX, 1894, (CWnd*)((byte*)d + 672));
		DDX_Control(pDX, 1895, (CWnd*)((byte*)d + 752));
		DDX_Control(pDX, 1896, (CWnd*)((byte*)d + 832));
		DDX_Control(pDX, 1888, (CWnd*)((byte*)d + 912));
		DDX_Control(pDX, 1860, (CWnd*)((byte*)d + 992));
		DDX_Control(pDX, 1891, (CWnd*)((byte*)d + 1072));
		DDX_Control(pDX, 1892, (CWnd*)((byte*)d + 1152));
		DDX_Control(pDX, 1893, (CWnd*)((byte*)d + 1232));
		DDX_Control(pDX, 1899, (CWnd*)((byte*)d + 1312));
		DDX_Control(pDX, 1900, (CWnd*)((byte*)d + 1392));
		DDX_Control(pDX, 1, (CWnd*)((byte*)d + 1472));
		DDX_Control(pDX, 2, (CWnd*)((byte*)d + 1552));
		DDX_Control(pDX, 1897, (CWnd*)((byte*)d + 1632));
		DDX_Control(pDX, 1898, (CWnd*)((byte*)d + 1712));
	}
	public unsafe static void CustomEntryOnSize(CdlgCustomEntry* d, uint nType, int cx, int cy)
	{
		jqh((CGripDialog*)d, nType, cx, cy);
		lvm((CdlgCustomEntry*)d);
	}

	public unsafe static void RefreshCustomEntry(CdlgCustomEntry* d,
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		bool bClearEntryList)
	{
		bool clear = true;
		// When bClearEntryList is true, the template item whose pointer is stored at offset 208 is
		// emptied first. Then lwf, lvr, the button update and lwg run in that order.
		if (bClearEntryList == clear)
		{
			ClearTemplateItem((CCustomFldTemplateItem*)(*(int*)((byte*)d + 208)));
		}
		lwf(d);
		lvr(d);
		UpdateCustomEntryButtons(d);
		lwg(d);
	}
	public unsafe static void OnCustomEntryFieldChanged(CdlgCustomEntry* d, tagNMHDR* pNMHDR, int* pResult)
	{
		lvs(d);
		*pResult = 0;
	}
	public unsafe static void OnCustomEntryValueChanged(CdlgCustomEntry* d, tagNMHDR* pNMHDR, int* pResult)
	{
		lvt(d);
		*pResult = 0;
	}
	public unsafe static void UpdateCustomEntryButtons(CdlgCustomEntry* d)
	{
		// Selection changes and clicks on the entry list refresh only through lvx, and those on
		// the value list only through lvy. This method runs both.
		lvx(d);
		lvy(d);
	}
	public unsafe static void OnCustomEntryListItemChanged(CdlgCustomEntry* d, tagNMHDR* pNMHDR, int* pResult)
	{
		lvx(d);
		*pResult = 0;
	}
	public unsafe static void OnCustomEntryValueListItemChanged(CdlgCustomEntry* d, tagNMHDR* pNMHDR, int* pResult)
	{
		lvy(d);
		*pResult = 0;
	}
	public unsafe static void OnCustomEntryListClick(CdlgCustomEntry* d, tagNMHDR* pNMHDR, int* pResult)
	{
		lvx(d);
		*pResult = 0;
	}
	public unsafe static void OnCustomEntryValueListClick(CdlgCustomEntry* d, tagNMHDR* pNMHDR, int* pResult)
	{
		lvy(d);
		*pResult = 0;
	}
	public unsafe static void OnCustomEntryRefresh(CdlgCustomEntry* d)
	{
		lwg(d);
	}
	public unsafe static void DeleteSelectedCustomValue(CdlgCustomEntry* d)
	{
		uint index;
		// The value list bound at 1632 has its handle at 1660. If a row is selected, mjv maps it
		// to its CCustFldItemValue, which is removed from the template item at 208. Lists and
		// buttons are then rebuilt. With nothing selected, nothing changes.
		__POSITION* next = (__POSITION*)SendMessageA(
			*(int*)((byte*)d + 1660), 4108u, uint.MaxValue, 2) + 1;
		if (next != null)
		{
			index = (uint)(int)((byte*)next - 1);
			SendMessageA(
				*(int*)((byte*)d + 1660), 4108u, index, 2);
			CCustFldItemValue* value = (CCustFldItemValue*)mjv((CListCtrl*)((byte*)d + 1632),
				(short)index);
			RemoveTemplateValue((CCustomFldTemplateItem*)(*(int*)((byte*)d + 208)), value);
			lvr(d);
			lwg(d);
			UpdateCustomEntryButtons(d);
		}
	}
	public unsafe static void EnableCustomEntryControls(CdlgCustomEntry* d)
	{
		// When byte 233 is 1, all twelve listed controls are disabled. Otherwise they are enabled,
		// except that the control at 992 follows byte 232. Bound controls not listed here keep
		// their state.
		if (*(byte*)((byte*)d + 233) == 1)
		{
			mix((CWnd*)((byte*)d + 240), 0);
			mix((CWnd*)((byte*)d + 992), 0);
			mix((CWnd*)((byte*)d + 320), 0);
			mix((CWnd*)((byte*)d + 428), 0);
			mix((CWnd*)((byte*)d + 508), 0);
			mix((CWnd*)((byte*)d + 1232), 0);
			mix((CWnd*)((byte*)d + 1312), 0);
			mix((CWnd*)((byte*)d + 1392), 0);
			mix((CWnd*)((byte*)d + 1472), 0);
			mix((CWnd*)((byte*)d + 1552), 0);
			mix((CWnd*)((byte*)d + 1632), 0);
			mix((CWnd*)((byte*)d + 1712), 0);
			return;
		}
		mix((CWnd*)((byte*)d + 240), 1);
		mix((CWnd*)((byte*)d + 992), *(byte*)((byte*)d + 232));
		mix((CWnd*)((byte*)d + 320), 1);
		mix((CWnd*)((byte*)d + 428), 1);
		mix((CWnd*)((byte*)d + 508), 1);
		mix((CWnd*)((byte*)d + 1232), 1);
		mix((CWnd*)((byte*)d + 1312), 1);
		mix((CWnd*)((byte*)d + 1392), 1);
		mix((CWnd*)((byte*)d + 1472), 1);
		mix((CWnd*)((byte*)d + 1552), 1);
		mix((CWnd*)((byte*)d + 1632), 1);
		mix((CWnd*)((byte*)d + 1712), 1);
	}
	public unsafe static void ClearList(ob* d)
	{
		// Each ClearList overload treats its argument as a CPtrList and empties it through mfx.
		mfx((CPtrList*)d);
	}
	public unsafe static void ClearList(oc* d)
	{
		mfx((CPtrList*)d);
	}
	public unsafe static CCustomFldTemplateItem* AssignTemplateItem(CCustomFldTemplateItem* d,
		CCustomFldTemplateItem* Other)
	{
		*(byte*)((byte*)d + 136) = *(byte*)((byte*)Other + 136);
		*(int*)((byte*)d + 196) = *(int*)((byte*)Other + 196);
		// After the byte at 136 and the int at 196 are copied, lxd runs before any node is
		// appended to d.
		lxd(d);
		__POSITION* valuePosition;
		// Walks Other's assigned-item list, whose CPtrList sits at 140 with its head at 144. Each
		// node holds the next pointer at offset 0 and its data at 8, and each item goes to
		// AddAssignedItem, which allocates a new object for it.
		__POSITION* assignPosition = (__POSITION*)(*(int*)((byte*)Other + 144));
		if (assignPosition != null)
		{
			do
			{
				__POSITION* node = assignPosition;
				assignPosition = (__POSITION*)(*(int*)assignPosition);
				int assignedItem = *(int*)((byte*)node + 8);
				AddAssignedItem((CCustomFldTemplateItem*)d, (CAllAssigns*)assignedItem);
			}
			while (assignPosition != null);
		}
		// Values come from the list at 168, with its head at 172. Each value gets a new 32-byte
		// block filled by gml and appended to d's list at 168. If @new returns 0, a zero entry is
		// appended. If gml throws, the block is deleted and the exception rethrown.
		valuePosition = (__POSITION*)(*(int*)((byte*)Other + 172));
		if (valuePosition != null)
		{
			CCustomFldTemplateItem* valueList = (CCustomFldTemplateItem*)((byte*)d + 168);
			int result;
			do
			{
				__POSITION* node = valuePosition;
				valuePosition = (__POSITION*)(*(int*)valuePosition);
				CCustFldItemValue* value = (CCustFldItemValue*)(*(int*)((byte*)node + 8));
				int copy = (int)@new((uint)32);
				try
				{
					if (copy != 0)
					{
						result = gml((int*)copy, value);
					}
					else
					{
						result = 0;
					}
				}
				catch
				{
					delete((void*)copy);
					throw;
				}
				mfy((CPtrList*)valueList, result);
			}
			while (valuePosition != null);
		}
		// gmv copies the CCustFldItem base part last, and d is returned so calls can be chained.
		gmv((CCustFldItem*)d, (CCustFldItem*)Other);
		return d;
	}
	public unsafe static __POSITION* AddAssignedItem(CCustomFldTemplateItem* d, CAllAssigns* pAssignedItem)
	{
		int result;
		// Allocates 24 bytes, fills them with lxf from pAssignedItem and appends them to the list
		// at offset 140, returning the new position. A zero allocation appends 0, and an exception
		// from lxf frees the block and rethrows.
		int copy = (int)@new((uint)24);
		try
		{
			if (copy != 0)
			{
				result = lxf((CAllAssigns*)copy, pAssignedItem);
			}
			else
			{
				result = 0;
			}
		}
		catch
		{
			delete((void*)copy);
			throw;
		}
		return mfy((CPtrList*)((byte*)d + 140), (CAllAssigns*)result);
	}

	public unsafe static void ClearTemplateItem(CCustomFldTemplateItem* d)
	{
		// The base item is cleared through gmy before this item's own data is cleared through lxb.
		gmy((CCustFldItem*)d);
		lxb((CCustomFldTemplateItem*)d);
	}
	public unsafe static void RemoveTemplateValue(CCustomFldTemplateItem* d,
		CCustFldItemValue* pItemToDelete)
	{
		__POSITION* position;
		CCustomFldTemplateItem* valueList = (CCustomFldTemplateItem*)((byte*)d +
			36);
		// mld searches the list at offset 36 from the head, since a start of 0 is passed. Only a
		// found value is unlinked and then appended to the list at 168; a value not in the list
		// leaves both lists as they were.
		position = mld((CPtrList*)valueList,
			pItemToDelete, 0);
		if (position != null)
		{
			mli((CPtrList*)valueList, position);
			mfy((CPtrList*)((byte*)d + 168), pItemToDelete);
		}
	}

	public unsafe static CAllAssigns* AssignAssignedItem(CAllAssigns* d, CAllAssigns* Other)
	{
		*(long*)((byte*)d + 8) = *(long*)((byte*)Other + 8);
		// Copies the 64-bit field at 8, then the ATL object at 16 through gkk, and returns d.
		gkk((ATL.h*)((byte*)d + 16), (ATL.h*)((byte*)Other +
			16));
		return d;
	}

	public unsafe static void ClearList(nz* d)
	{
		mfx((CPtrList*)d);
	}
	public unsafe static void ClearList(oa* d)
	{
		mfx((CPtrList*)d);
	}
	public unsafe static void CustomTemplateDoDataExchange(CdlgCustomTemplate* d, CDataExchange* pDX)
	{
		jqe((CGripDialog*)d, pDX);
		// Binds the template dialog's 20 controls the same way.
		DDX_Control(pDX, 1860, (CWnd*)((byte*)d + 208));
		DDX_Control(pDX, 1863, (CWnd*)((byte*)d + 288));
		DDX_Control(pDX, 1869, (CWnd*)((byte*)d + 368));
		DDX_Control(pDX, 1870, (CWnd*)((byte*)d + 448));
		DDX_Control(pDX, 1864, (CWnd*)((byte*)d + 528));
		DDX_Control(pDX, 1865, (CWnd*)((byte*)d + 608));
		DDX_Control(pDX, 1866, (CWnd*)((byte*)d + 688));
		DDX_Control(pDX, 1867, (CWnd*)((byte*)d + 768));
		DDX_Control(pDX, 1873, (CWnd*)((byte*)d + 848));
		DDX_Control(pDX, 1874, (CWnd*)((byte*)d + 928));
		DDX_Control(pDX, 1875, (CWnd*)((byte*)d + 1008));
		DDX_Control(pDX, 1876, (CWnd*)((byte*)d + 1088));
		DDX_Control(pDX, 1, (CWnd*)((byte*)d + 1168));
		DDX_Control(pDX, 2, (CWnd*)((byte*)d + 1248));
		DDX_Control(pDX, 1871, (CWnd*)((byte*)d + 1328));
		DDX_Control(pDX, 1872, (CWnd*)((byte*)d + 1408));
		DDX_Control(pDX, 1868, (CWnd*)((byte*)d + 1488));
		DDX_Control(pDX, 1879, (CWnd*)((byte*)d + 1568));
		DDX_Control(pDX, 1861, (CWnd*)((byte*)d + 1648));
		DDX_Control(pDX, 1862, (CWnd*)((byte*)d + 1728));
	}
	public unsafe static void CustomTemplateOnSize(CdlgCustomTemplate* d, uint nType, int cx, int cy)
	{
		jqh((CGripDialog*)d, nType, cx, cy);
		lxu((CdlgCustomTemplate*)d);
	}
	public unsafe static void ToggleCustomTemplateExpanded(CdlgCustomTemplate* d)
	{
		*(bool*)((byte*)d + 1816) = *(byte*)((byte*)d + 1816) == 0;
		lxt((CdlgCustomTemplate*)d);
		lxu((CdlgCustomTemplate*)d);
	}
	public unsafe static void RefreshCustomTemplate(CdlgCustomTemplate* d)
	{
		lxw(d);
		lxx(d);
		lxy(d);
	}

	public unsafe static void EnableCustomTemplateExpand(CdlgCustomTemplate* d,
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		bool bEnable)
	{
		bool enable = true;
		// True enables the expand button at 768 and returns. False disables it and, if byte 1816
		// is exactly 1, collapses the dialog: the flag is cleared, both value lists are emptied,
		// and lxt and lxu run as in ToggleCustomTemplateExpanded.
		if (bEnable == enable)
		{
			mix((CWnd*)((byte*)d + 768), 1);
			return;
		}
		mix((CWnd*)((byte*)d + 768), 0);
		if (*(byte*)((byte*)d + 1816) == 1)
		{
			*(sbyte*)((byte*)d + 1816) = 0;
			ClearTemplateValueLists(d);
			lxt(d);
			lxu(d);
		}
	}
	public unsafe static void RemoveTemplateItem(CdlgCustomTemplate* d,
		CCustomFldTemplateItem* pItemToDelete)
	{
		__POSITION* position;
		CdlgCustomTemplate* itemList = (CdlgCustomTemplate*)((byte*)d +
			1820);
		// Uses the same find, unlink and append pattern as RemoveTemplateValue, on the dialog's
		// lists at 1820 and 1848.
		position = mld((CPtrList*)itemList,
			pItemToDelete, 0);
		if (position != null)
		{
			mli((CPtrList*)itemList, position);
			mfy((CPtrList*)((byte*)d + 1848), pItemToDelete);
		}
	}

	public unsafe static void FillTemplateList(CdlgCustomTemplate* d)
	{
		// LVM_DELETEALLITEMS (4105) empties the template list bound at 288 before it is refilled.
		// Without this, rows would be added twice.
		SendMessageA(
			*(int*)((byte*)d + 316), 4105u, 0u, 0);
		__POSITION* position;
		// The head pointer at 1824 starts the walk. Each node's data at offset 8 is passed to lym
		// with true and 0, and lzb runs after the loop even when the list is empty.
		position = (__POSITION*)(*(int*)((byte*)d + 1824));
		if (position != null)
		{
			do
			{
				CPtrList.CNode* node = (CPtrList.CNode*)position;
				position = (__POSITION*)(*(int*)position);
				lym((CdlgCustomTemplate*)d,
					*(int*)((byte*)node + 8), true, 0);
			}
			while (position != null);
		}
		lzb(d);
	}

	public unsafe static void UpdateTemplateListButtons(CdlgCustomTemplate* d)
	{
		UpdateFieldButtons(d);
		UpdateValueButtons(d);
	}
	public unsafe static void UpdateFieldButtons(CdlgCustomTemplate* d)
	{
		// If the field list at 1328 (handle 1356) has rows by LVM_GETITEMCOUNT (4100), the button
		// at 928 is enabled and the one at 848 only with a selected row. An empty list disables
		// both.
		if (SendMessageA(
			*(int*)((byte*)d + 1356), 4100u, 0u, 0) > 0)
		{
			if (SendMessageA(
				*(int*)((byte*)d + 1356), 4108u, uint.MaxValue, 2) + 1 != 0)
			{
				mix((CWnd*)((byte*)d + 848), 1);
			}
			else
			{
				mix((CWnd*)((byte*)d + 848), 0);
			}
			mix((CWnd*)((byte*)d + 928), 1);
			return;
		}
		mix((CWnd*)((byte*)d + 848), 0);
		mix((CWnd*)((byte*)d + 928), 0);
	}
	public unsafe static void UpdateValueButtons(CdlgCustomTemplate* d)
	{
		// Applies the same rule to the value list at 1408 (handle 1436) and the buttons at 1008
		// and 1088.
		if (SendMessageA(
			*(int*)((byte*)d + 1436), 4100u, 0u, 0) > 0)
		{
			if (SendMessageA(
				*(int*)((byte*)d + 1436), 4108u, uint.MaxValue, 2) + 1 != 0)
			{
				mix((CWnd*)((byte*)d + 1008), 1);
			}
			else
			{
				mix((CWnd*)((byte*)d + 1008), 0);
			}
			mix((CWnd*)((byte*)d + 1088), 1);
			return;
		}
		mix((CWnd*)((byte*)d + 1008), 0);
		mix((CWnd*)((byte*)d + 1088), 0);
	}
	public unsafe static void OnValueListItemChanged(CdlgCustomTemplate* d, tagNMHDR* pNMHDR,
		int* pResult)
	{
		UpdateValueButtons(d);
		*pResult = 0;
	}
	public unsafe static void OnValueListDoubleClick(CdlgCustomTemplate* d, tagNMHDR* pNMHDR,
		int* pResult)
	{
		*pResult = 0;
		// Editing through lzf runs only with modify rights on 105; pResult is 0 either way.
		if (HasModifyAccess(105L) != 0)
		{
			lzf(d);
		}
	}
	public unsafe static void OnFieldListItemChanged(CdlgCustomTemplate* d, tagNMHDR* pNMHDR,
		int* pResult)
	{
		UpdateFieldButtons(d);
		*pResult = 0;
	}
	public unsafe static void OnFieldListDoubleClick(CdlgCustomTemplate* d, tagNMHDR* pNMHDR,
		int* pResult)
	{
		*pResult = 0;
		// Editing through lzd is likewise limited to modify rights on 105.
		if (HasModifyAccess(105L) != 0)
		{
			lzd((CdlgCustomTemplate*)d);
		}
	}
	public unsafe static void OnTemplateListItemChanged(CdlgCustomTemplate* d, tagNMHDR* pNMHDR,
		int* pResult)
	{
		int selected = -1;
		uint index;
		// Finds the selected row as GetSelectedItemIndex does, leaving -1 when none is selected.
		__POSITION* next = (__POSITION*)SendMessageA(
			*(int*)((byte*)d + 316), 4108u, uint.MaxValue, 2) + 1;
		if (next != null)
		{
			index = (uint)(int)((byte*)next - 1);
			SendMessageA(
				*(int*)((byte*)d + 316), 4108u, index, 2);
			selected = (int)index;
		}
		// Nothing happens unless the selection differs from the index stored at 1812.
		if (selected != *(int*)((byte*)d + 1812))
		{
			// The change is refused when the value list is empty while the field list has rows.
			// The old row at 1812 is reselected through mku with 3u and 3u, message 485 is shown,
			// and the stored index is kept.
			if (SendMessageA(*(int*)((byte*)d + 1436), 4100u, 0u, 0) == 0
				&& SendMessageA(*(int*)((byte*)d + 1356), 4100u, 0u, 0) != 0)
			{
				mku((CListCtrl*)((byte*)d + 288),
					*(int*)((byte*)d + 1812), 3u, 3u);
				AfxMessageBox(485u, 0u, uint.MaxValue);
				return;
			}
			*(int*)((byte*)d + 1812) = selected;
			lzb(d);
			UpdateFieldButtons(d);
			UpdateValueButtons(d);
			*pResult = 0;
		}
	}
	public unsafe static void OnTemplateListDoubleClick(CdlgCustomTemplate* d, tagNMHDR* pNMHDR,
		int* pResult)
	{
		// A double-click on the template list runs lye.
		lye(d);
		*pResult = 0;
	}

	public unsafe static void ClearTemplateValueLists(CdlgCustomTemplate* d)
	{
		SendMessageA(
			*(int*)((byte*)d + 1356), 4105u, 0u, 0);
		SendMessageA(
			*(int*)((byte*)d + 1436), 4105u, 0u, 0);
	}
	public unsafe static void OnCustomTemplateOk(CdlgCustomTemplate* d)
	{
		// The dialog closes with result 1 only when the save reports success; a refused save
		// leaves it open.
		if (SaveCustomTemplate((CdlgCustomTemplate*)d, true) != 0)
		{
			mjm((CDialog*)d, 1);
		}
	}
	public unsafe static int SaveCustomTemplate(CdlgCustomTemplate* d,
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		bool bSaveIfAutoSaveOn)
	{
		// Returns 1 without saving when the user has neither modify nor delete rights on 105.
		if (HasModifyAccess(105L) == 0 && HasDeleteAccess(105L) == 0)
		{
			return 1;
		}
		// Applies the same empty-value-list rule as OnTemplateListItemChanged, but here the save
		// fails with 0 after message 485.
		if (SendMessageA(*(int*)((byte*)d + 1436), 4100u, 0u, 0) == 0
			&& SendMessageA(*(int*)((byte*)d + 1356), 4100u, 0u, 0) != 0)
		{
			AfxMessageBox(485u, 0u, uint.MaxValue);
			return 0;
		}
		// lzm runs before lzn, which receives bSaveIfAutoSaveOn as 1 or 0.
		lzm((CdlgCustomTemplate*)d);
		lzn((CdlgCustomTemplate*)d, (int)(bSaveIfAutoSaveOn ? 1 : 0));
		return 1;
	}
	public unsafe static void OnTemplateListClick(CdlgCustomTemplate* d, tagNMHDR* pNMHDR,
		int* pResult)
	{
		*pResult = 0;
		// pResult is set first because OnTemplateListItemChanged can return without writing it.
		OnTemplateListItemChanged(d, pNMHDR, pResult);
	}

	public unsafe static sbyte GetMatrixDataFlag(CMatrixData* d)
	{
		// Returns the signed byte at offset 52 of the matrix data.
		return *(sbyte*)((byte*)d + 52);
	}

	public unsafe static void MatrixRuleDoDataExchange(CdlgMatrixRule* d, CDataExchange* pDX)
	{
		// Binds the rule dialog's 29 controls the same way.
		jqe((CGripDialog*)d, pDX);
		DDX_Control(pDX, 1973, (CWnd*)((byte*)d + 208));
		DDX_Control(pDX, 1974, (CWnd*)((byte*)d + 288));
		DDX_Control(pDX, 1975, (CWnd*)((byte*)d + 368));
		DDX_Control(pDX, 1976, (CWnd*)((byte*)d + 448));
		DDX_Control(pDX, 1977, (CWnd*)((byte*)d + 528));
		DDX_Control(pDX, 1978, (CWnd*)((byte*)d + 608));
		DDX_Control(pDX, 1980, (CWnd*)((byte*)d + 688));
		DDX_Control(pDX, 1979, (CWnd*)((byte*)d + 768));
		DDX_Control(pDX, 1955, (CWnd*)((byte*)d + 848));
		DDX_Control(pDX, 1988, (CWnd*)((byte*)d + 928));
		DDX_Control(pDX, 1956, (CWnd*)((byte*)d + 1008));
		DDX_Control(pDX, 1957, (CWnd*)((byte*)d + 1088));
		DDX_Control(pDX, 1958, (CWnd*)((byte*)d + 1168));
		DDX_Control(pDX, 1959, (CWnd*)((byte*)d + 1248));
		DDX_Control(pDX, 1960, (CWnd*)((byte*)d + 1356));
		DDX_Control(pDX, 1965, (CWnd*)((byte*)d + 1464));
		DDX_Control(pDX, 1966, (CWnd*)((byte*)d + 1572));
		DDX_Control(pDX, 1961, (CWnd*)((byte*)d + 1680));
		DDX_Control(pDX, 1962, (CWnd*)((byte*)d + 1760));
		DDX_Control(pDX, 1963, (CWnd*)((byte*)d + 1840));
		DDX_Control(pDX, 1964, (CWnd*)((byte*)d + 1920));
		DDX_Control(pDX, 1967, (CWnd*)((byte*)d + 2000));
		DDX_Control(pDX, 1968, (CWnd*)((byte*)d + 2080));
		DDX_Control(pDX, 1969, (CWnd*)((byte*)d + 2160));
		DDX_Control(pDX, 1970, (CWnd*)((byte*)d + 2240));
		DDX_Control(pDX, 1971, (CWnd*)((byte*)d + 2320));
		DDX_Control(pDX, 1972, (CWnd*)((byte*)d + 2400));
		DDX_Control(pDX, 1, (CWnd*)((byte*)d + 2480));
		DDX_Control(pDX, 2, (CWnd*)((byte*)d + 2560));
	}
	public unsafe static void MatrixRuleOnSize(CdlgMatrixRule* d, uint nType, int cx, int cy)
	{
		jqh((CGripDialog*)d, nType, cx, cy);
		mae((CdlgMatrixRule*)d);
	}
	public unsafe static void InitMatrixRule(CdlgMatrixRule* d, long qwProjectID,
		CMatrixData* pMatrixData, int bIsWorkflow)
	{
		// Without pMatrixData, ivx resets the dialog's own CMatrixData at 2656. For a workflow,
		// the project id is kept at 2680 and 2672 is set to -1; otherwise both are 0. The int at
		// 2732 becomes 1 on this path and 0 when ivq copies pMatrixData in.
		if (pMatrixData == null)
		{
			ivx((CMatrixData*)((byte*)d + 2656));
			*(long*)((byte*)d + 2680) = qwProjectID;
			if (bIsWorkflow == 1)
			{
				*(long*)((byte*)d + 2672) = -1L;
			}
			else
			{
				*(long*)((byte*)d + 2680) = 0L;
				*(long*)((byte*)d + 2672) = 0L;
			}
			*(int*)((byte*)d + 2732) = 1;
		}
		else
		{
			ivq((CMatrixData*)((byte*)d + 2656), pMatrixData);
			*(int*)((byte*)d + 2732) = 0;
		}
		*(int*)((byte*)d + 2728) = bIsWorkflow;
	}
	public unsafe static void ShowMatrixRuleControls(CdlgMatrixRule* d)
	{
		uint window;
		// In workflow mode, the controls at 448 and 848, and the window whose handle is at 2640,
		// get 5 through mfk while 928 gets 0. Otherwise the values are swapped, and a zero handle
		// at 2640 skips that window.
		if (*(int*)((byte*)d + 2728) == 1)
		{
			mfk((CWnd*)((byte*)d + 448), 5);
			mfk((CWnd*)((byte*)d + 848), 5);
			window = (uint)(*(int*)((byte*)d + 2640));
			if (window != 0)
			{
				mfk(window, 5);
			}
			mfk((CWnd*)((byte*)d + 928), 0);
			return;
		}
		mfk((CWnd*)((byte*)d + 448), 0);
		mfk((CWnd*)((byte*)d + 848), 0);
		window = (uint)(*(int*)((byte*)d + 2640));
		if (window != 0)
		{
			mfk(window, 0);
		}
		mfk((CWnd*)((byte*)d + 928), 5);
	}
	public unsafe static void OnMatrixRuleListItemChanged(CdlgMatrixRule* d, tagNMHDR* pNMHDR,
		int* pResult)
	{
		// The list bound at 1248 (handle 1276) drives maw entries 1 and 2, and the list at 1356
		// (handle 1384) drives 3 and 4. For each list, the second entry is on whenever the list
		// has rows, the first only when a row is also selected, and an empty list turns both off.
		if (SendMessageA(
			*(int*)((byte*)d + 1276), 4100u, 0u, 0) > 0)
		{
			if (SendMessageA(
				*(int*)((byte*)d + 1276), 4108u, uint.MaxValue, 2) + 1 != 0)
			{
				maw((CdlgMatrixRule*)d, 1, 1);
			}
			else
			{
				maw((CdlgMatrixRule*)d, 1, 0);
			}
			maw((CdlgMatrixRule*)d, 2, 1);
		}
		else
		{
			maw((CdlgMatrixRule*)d, 1, 0);
			maw((CdlgMatrixRule*)d, 2, 0);
		}
		if (SendMessageA(
			*(int*)((byte*)d + 1384), 4100u, 0u, 0) > 0)
		{
			if (SendMessageA(
				*(int*)((byte*)d + 1384), 4108u, uint.MaxValue, 2) + 1 != 0)
			{
				maw((CdlgMatrixRule*)d, 3, 1);
			}
			else
			{
				maw((CdlgMatrixRule*)d, 3, 0);
			}
			maw((CdlgMatrixRule*)d, 4, 1);
		}
		else
		{
			maw((CdlgMatrixRule*)d, 3, 0);
			maw((CdlgMatrixRule*)d, 4, 0);
		}
		*pResult = 0;
	}
}
