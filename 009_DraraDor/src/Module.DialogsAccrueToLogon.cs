/*
 * Provides helpers that work on native objects through raw pointers and fixed byte offsets:
 * archive serialization of element arrays, MFC-style linked-list cleanup and lookup, OLE date
 * values, thin Win32 control wrappers, and handlers for several dialogs. The list helpers share
 * one layout: the walk starts from the head at +4, the count is at +12, released nodes are pushed
 * onto a free list at +16, and a block chain at +20 is released when the list is reset. FreeNode
 * routines recycle one node and call the matching RemoveAll once the count drops to zero. Dialog
 * handlers bind embedded controls in DoDataExchange and later reach the same controls by offset,
 * reading a control's window handle at offset 28 of its object, so every offset must match the
 * native layout.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module
{
    public static unsafe void SerializeElements(CArchive* ar, long* pElements, int nCount)
    {
        uint num;
        uint num2;
        // Bit 0 of the int at offset 24 of the archive chooses the direction: clear means write,
        // set means read. Elements move in chunks of at most 268435455, so one byte count is at
        // most 268435455 * 8 = 2147483640 and still fits a signed 32-bit int. For example,
        // 300000000 elements go out as 268435455 and then 31564545. A count of zero skips the
        // loop.
        if ((~*(int*) (((byte*) ar) + 24) & 1) != 0)
        {
            num2 = (uint)nCount;
            long* ptr = pElements;
            if ((uint)nCount > 0u)
            {
                do
                {
                    num = ((num2 >= 268435455u) ? 268435455u : num2);
                    ArchiveWrite(ar, ptr, (uint)((int)num * 8));
                    num2 -= num;
                    // Advances by exactly the bytes just written, so the next chunk starts where
                    // this one ended.
                    ptr = (long*)(num * 8u + (byte*)ptr);
                }
                while (num2 > 0u);
            }
        }
        else
        {
            num2 = (uint)nCount;
            long* ptr2 = pElements;
            if ((uint)nCount > 0u)
            {
                do
                {
                    num = ((num2 >= 268435455u) ? 268435455u : num2);
                    uint num3 = num * 8u;
                    ArchiveRead(ar, ptr2, num3);
                    num2 -= num;
                    ptr2 = (long*)(num3 + (byte*)ptr2);
                }
                while (num2 > 0u);
            }
        }
    }

    public static unsafe void CellListRemoveAll(DirtyDataGridCellList* d)
    {
        // The walk starts at the head node stored at offset 4 of the list.
        DirtyDataGridCellList.CNode* proBase = *(DirtyDataGridCellList.CNode**) (((byte*) d) + 4);
        if (proBase != null)
        {
            do
            {
                // Each node carries its cell payload at offset 8, after the next link at offset 0,
                // so the link can still be read once the payload has been destroyed.
                DestroyDirtyDataGridCell((DirtyDataGridCell*) (((byte*) proBase) + 8));
                proBase = *(DirtyDataGridCellList.CNode**) proBase;
            }
            while (proBase != null);
        }
        *(int*) (((byte*) d) + 12) = 0;
        *(int*) (((byte*) d) + 16) = 0;
        *(int*) (((byte*) d) + 8) = 0;
        *(int*) (((byte*) d) + 4) = 0;
        // The head, tail, count and free-list fields are zeroed first, then the block chain is
        // released, which also drops every node that was on the free list.
        FreeDataChain(*(int*) (((byte*) d) + 20));
        *(int*) (((byte*) d) + 20) = 0;
    }

    public static unsafe void SerializeElements(CArchive* ar, DirtyDataGridCell* pElements, int nCount)
    {
        uint num;
        uint num2;
        uint num3;
        // Same direction bit as the 8-byte overload, but for 12-byte cells. The chunk limit
        // 178956970 keeps the byte count at 178956970 * 12 = 2147483640, inside a signed 32-bit
        // int.
        if ((~*(int*) (((byte*) ar) + 24) & 1) != 0)
        {
            num3 = (uint)nCount;
            DirtyDataGridCell* ptr2 = pElements;
            if ((uint)nCount > 0u)
            {
                do
                {
                    num2 = ((num3 >= 178956970u) ? 178956970u : num3);
                    uint num4 = num2 * 12u;
                    ArchiveWrite(ar, ptr2, num4);
                    num3 -= num2;
                    ptr2 = (DirtyDataGridCell*)(num4 + (byte*)ptr2);
                }
                while (num3 > 0u);
            }
        }
        else
        {
            num3 = (uint)nCount;
            DirtyDataGridCell* ptr3 = pElements;
            if ((uint)nCount > 0u)
            {
                do
                {
                    num = ((num3 >= 178956970u) ? 178956970u : num3);
                    uint num5 = num * 12u;
                    ArchiveRead(ar, ptr3, num5);
                    num3 -= num;
                    ptr3 = (DirtyDataGridCell*)(num5 + (byte*)ptr3);
                }
                while (num3 > 0u);
            }
        }
    }

    /// <summary>
    /// Resets the list and frees its block chain like CellListRemoveAll, but runs no destructor on
    /// the node payloads.
    /// </summary>
    public static unsafe void GridMasterListRemoveAll(GridMasterList* d)
    {
        GridMasterList.CNode* proBase = *(GridMasterList.CNode**) (((byte*) d) + 4);
        if (proBase != null)
        {
            do
            {
                proBase = *(GridMasterList.CNode**) proBase;
            }
            while (proBase != null);
        }
        *(int*) (((byte*) d) + 12) = 0;
        *(int*) (((byte*) d) + 16) = 0;
        *(int*) (((byte*) d) + 8) = 0;
        *(int*) (((byte*) d) + 4) = 0;
        FreeDataChain(*(int*) (((byte*) d) + 20));
        *(int*) (((byte*) d) + 20) = 0;
    }

    public static unsafe __POSITION* GridMasterListFindIndex(GridMasterList* d, int nIndex)
    {
        // Any index outside 0 to count-1 (count is at offset 12) returns null without touching the
        // chain.
        if ((nIndex < *(int*) (((byte*) d) + 12)) && (nIndex >= 0))
        {
            GridMasterList.CNode* proBase = *(GridMasterList.CNode**) (((byte*) d) + 4);
            if (nIndex != 0)
            {
                // Follows nIndex next links from the head. For example, index 2 takes two hops and
                // returns the third node.
                uint num = (uint) nIndex;
                do
                {
                    proBase = *(GridMasterList.CNode**) proBase;
                    num--;
                }
                while (num > 0u);
            }
            // The node's own address serves as the position value that other list calls use.
            return (__POSITION*) proBase;
        }
        return null;
    }

    public static unsafe void StringListFreeNode(StringList* d, StringList.CNode* __unnamed000)
    {
        // The string payload at node offset 8 is destroyed before the node is pushed onto the free
        // list at offset 16.
        DestroyString((ATL.CString*) (((byte*) __unnamed000) + 8));
        *(StringList.CNode**) __unnamed000 = *(StringList.CNode**) (((byte*) d) + 16);
        *(StringList.CNode**) (((byte*) d) + 16) = __unnamed000;
        *(int*) (((byte*) d) + 12) = *(int*) (((byte*) d) + 12) + -1;
        // When the last element is released, the whole list is reset and its blocks are freed, so
        // nodes on the free list are not kept.
        if (*(int*) (((byte*) d) + 12) == 0)
        {
            StringListRemoveAll(d);
        }
    }

    /// <summary>
    /// Pushes the node onto the free list at offset 16 and lowers the count. Values need no
    /// destruction.
    /// </summary>
    public static unsafe void ValueListFreeNode(ValueList* d, ValueList.CNode* __unnamed000)
    {
        *(ValueList.CNode**) __unnamed000 = *(ValueList.CNode**) (((byte*) d) + 16);
        *(ValueList.CNode**) (((byte*) d) + 16) = __unnamed000;
        *(int*) (((byte*) d) + 12) = *(int*) (((byte*) d) + 12) + -1;
        if (*(int*) (((byte*) d) + 12) == 0)
        {
            ValueListRemoveAll(d);
        }
    }

    public static unsafe void Int64ListFreeNode(Int64List* d, Int64List.CNode* __unnamed000)
    {
        *(Int64List.CNode**) __unnamed000 = *(Int64List.CNode**) (((byte*) d) + 16);
        *(Int64List.CNode**) (((byte*) d) + 16) = __unnamed000;
        *(int*) (((byte*) d) + 12) = *(int*) (((byte*) d) + 12) + -1;
        if (*(int*) (((byte*) d) + 12) == 0)
        {
            Int64ListRemoveAll(d);
        }
    }

    public static unsafe void SerializeElements(CArchive* ar, double* pElements, int nCount)
    {
        uint num;
        uint num2;
        if ((~*(int*) (((byte*) ar) + 24) & 1) != 0)
        {
            num2 = (uint)nCount;
            double* ptr = pElements;
            if ((uint)nCount > 0u)
            {
                do
                {
                    num = ((num2 >= 268435455u) ? 268435455u : num2);
                    ArchiveWrite(ar, ptr, (uint)((int)num * 8));
                    num2 -= num;
                    ptr = (double*)(num * 8u + (byte*)ptr);
                }
                while (num2 > 0u);
            }
        }
        else
        {
            num2 = (uint)nCount;
            double* ptr2 = pElements;
            if ((uint)nCount > 0u)
            {
                do
                {
                    num = ((num2 >= 268435455u) ? 268435455u : num2);
                    uint num3 = num * 8u;
                    ArchiveRead(ar, ptr2, num3);
                    num2 -= num;
                    ptr2 = (double*)(num3 + (byte*)ptr2);
                }
                while (num2 > 0u);
            }
        }
    }

    public static unsafe int CompareElements(int* pElement1, int* pElement2)
    {
        // Returns 1 for equal and 0 otherwise, so the result is an equality flag, not an ordering.
        return ((*pElement1 == *pElement2) ? 1 : 0);
    }

    public static unsafe void delete(void* __unnamed000, void* __unnamed001)
    {
    }

    public static unsafe void WndOnMouseDefault(CWnd* d, uint nFlags, CPoint point)
    {
        WndDefault(d);
    }

    public static unsafe void EditSetSel(CEdit* d, uint dwSelection, int bNoScroll)
    {
        // Sends EM_SETSEL with the start taken from the low 16 bits and the end from the high 16
        // bits. For example, 0x00050002 selects from 2 to 5.
        SendMessageA(*(int*) (((byte*) d) + 28), 177u, unchecked((ushort) dwSelection),
            unchecked((ushort) (dwSelection >> 16)));
        // Unless scrolling is suppressed, EM_SCROLLCARET brings the caret into view.
        if (bNoScroll == 0)
        {
            SendMessageA(*(int*) (((byte*) d) + 28), 183u, 0u, 0);
        }
    }

    /// <summary>
    /// Stores the date value and sets the status int at offset 8 to 0. SubtractOleDateTime and
    /// OleDateTimeGetAsSystemTime read that status.
    /// </summary>
    [SpecialName]
    public static unsafe ATL.COleDateTime* ConstructOleDateTime(ATL.COleDateTime* d, double dtSrc)
    {
        *(double*) d = dtSrc;
        *(int*) (((byte*) d) + 8) = 0;
        return d;
    }

    public static unsafe int DrawRectangle(CDC* d, tagRECT* lpRect)
    {
        // Uses the device-context handle at offset 4 and passes the rectangle's four ints in
        // order: left, top, right, bottom.
        return Rectangle(*(int*) (((byte*) d) + 4), *(int*) lpRect, *(int*) (((byte*) lpRect) + 4),
            *(int*) (((byte*) lpRect) + 8), *(int*) (((byte*) lpRect) + 12));
    }

    public static unsafe void DestroyDataObListA(DataObListA* d)
    {
        DestroyObList((CObList*) d);
    }

    public static unsafe void DestroyDataObListB(DataObListB* d)
    {
        DestroyObList((CObList*) d);
    }

    public static unsafe void DataListOnDraw(CDataList* d, CDC* pDC)
    {
    }

    public static unsafe void DataListOnItemNotify(CDataList* d, tagNMHDR* pNMHDR, int* pResult)
    {
        *pResult = 0;
    }

    public static unsafe int DataListCreate(CDataList* d, sbyte* lpszClassName, sbyte* lpszWindowName, uint dwStyle,
        tagRECT* rect, CWnd* pParentWnd, uint nID, CCreateContext* pContext)
    {
        // Bits 1 and 8 are always ORed into the caller's style before the base create runs.
        return WndCreate((CWnd*) d, lpszClassName, lpszWindowName, dwStyle | 9u, rect, pParentWnd, nID, pContext);
    }

    public static unsafe int DataListBaseHandler(CDataList* d)
    {
        return WndBaseHandler((CWnd*) d);
    }

    public static unsafe void DataListOnDestroy(CDataList* d)
    {
        // Base destroy handling runs first. After that, the int at offset 132 must hold a GCHandle
        // allocated for a CRecSet, whose record set is then closed.
        ViewOnDestroy((CView*) d);
        IntPtr handle = new IntPtr(*(int*) (((byte*) d) + 132));
        GCHandle recordSetHandle = (GCHandle) handle;
        ((DraraDor.CRecSet) recordSetHandle.Target).Close();
    }

    public static unsafe int DataListPreTranslateMessage(CDataList* d, tagMSG* pMsg)
    {
        // Two messages go to the window whose handle is at offset 276 before the base class sees
        // the message.
        SendMessageA(*(int*) (((byte*) d) + 276), 1025u, 1u, 0);
        SendMessageA(*(int*) (((byte*) d) + 276), 1031u, 0u, (int) pMsg);
        return WndPreTranslateMessage((CWnd*) d, pMsg);
    }

    /// <summary>
    /// Item data lives in an array embedded at offset 92. The element at iIndex is overwritten in
    /// place.
    /// </summary>
    public static unsafe void DataListSetItemData(CDataList* d, int iIndex, long qwItemData)
    {
        *ItemDataArrayElementAt((ItemDataArray*) (((byte*) d) + 92), iIndex) = qwItemData;
    }

    public static unsafe int DataListOnHelpHitTest(CDataList* d, uint wParam, int lParam)
    {
        // A null list yields a zero window handle instead of a dereference.
        int num = (d == null) ? 0 : *(int*) (((byte*) d) + 28);
        return HandleHelpHitTest(num, wParam, lParam);
    }

    public static unsafe void DataListOnMouseMessage(CDataList* d, uint nFlags, CPoint point)
    {
        // The list's own mouse handling runs before default processing.
        DataListHandleMouse(d, nFlags, point);
        WndOnMouseDefault((CWnd*) d, nFlags, point);
    }

    public static unsafe CWnd* WndFromPoint(tagPOINT point)
    {
        // Maps the window under the screen point to its CWnd wrapper.
        return WndFromHandle(WindowFromPoint(point));
    }

    public static unsafe uint ListCtrlGetItemState(CListCtrl* d, int nItem, uint nMask)
    {
        // LVM_GETITEMSTATE returns only the state bits selected by nMask.
        return (uint) SendMessageA(*(int*) (((byte*) d) + 28), 4140u, (uint) nItem, (int) nMask);
    }

    public static unsafe int ListCtrlGetItemCount(CListCtrl* d)
    {
        // LVM_GETITEMCOUNT.
        return SendMessageA(*(int*) (((byte*) d) + 28), 4100u, 0u, 0);
    }

    public static unsafe void DestroyListView(CListView* d)
    {
        DestroyCtrlView((CCtrlView*) d);
    }

    public static unsafe void DlgAccrueDoDataExchange(CDlgAccrue* d, CDataExchange* pDX)
    {
        // Binds control IDs to embedded objects. OnCheckChanged later uses the objects at 784
        // (1720), 932 (1721) and 1180 (1741).
        DDX_Control(pDX, 1713, (CWnd*) (((byte*) d) + 116));
        DDX_Control(pDX, 1714, (CWnd*) (((byte*) d) + 264));
        DDX_Control(pDX, 1715, (CWnd*) (((byte*) d) + 388));
        DDX_Control(pDX, 1711, (CWnd*) (((byte*) d) + 512));
        DDX_Control(pDX, 1722, (CWnd*) (((byte*) d) + 660));
        DDX_Control(pDX, 1720, (CWnd*) (((byte*) d) + 784));
        DDX_Control(pDX, 1721, (CWnd*) (((byte*) d) + 932));
        DDX_Control(pDX, 1738, (CWnd*) (((byte*) d) + 1056));
        DDX_Control(pDX, 1741, (CWnd*) (((byte*) d) + 1180));
    }

    public static unsafe void DlgAccrueOnCheckChanged(CDlgAccrue* d)
    {
        // BM_GETCHECK on control 1741, whose handle is at 1180 + 28. Only the unchecked state 0
        // takes the disable path, so an indeterminate check also enables the fields.
        if (SendMessageA(*(int*) (((byte*) d) + 1208), 240u, 0u, 0) == 0)
        {
            CDlgAccrue* d2 = (CDlgAccrue*) (((byte*) d) + 784);
            // The value is cleared to 0.0 before the edit is disabled, so no stale amount is left
            // in a field the user can't change.
            EditMulSetValue((CEditMul*) d2, 0.0);
            WndEnableWindow((CWnd*) d2, 0);
            WndEnableWindow((CWnd*) (((byte*) d) + 932), 0);
        }
        else
        {
            WndEnableWindow((CWnd*) (((byte*) d) + 784), 1);
            WndEnableWindow((CWnd*) (((byte*) d) + 932), 1);
        }
    }

    public static unsafe int DlgAccrueOnHelpInfo(CDlgAccrue* d, tagHELPINFO* pHelpInfo)
    {
        HandleHelpInfo(pHelpInfo);
        return WndOnHelpInfo((CWnd*) d, pHelpInfo);
    }

    public static unsafe void DlgAssPropDoDataExchange(CDlgAssProp* d, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1470, (CWnd*) (((byte*) d) + 152));
        DDX_Check(pDX, 2027, (int*) (((byte*) d) + 824));
    }

    public static unsafe void DlgAssPropOnOK(CDlgAssProp* d)
    {
        // Focus moves to item 1 before the four edit values are read.
        WndSetFocus(WndGetDlgItem((CWnd*) d, 1));
        *(double*) (((byte*) d) + 112) = EditMulGetValue((CEditMul*) (((byte*) d) + 232));
        *(double*) (((byte*) d) + 136) = EditMulGetValue((CEditMul*) (((byte*) d) + 676));
        *(double*) (((byte*) d) + 120) = EditMulGetValue((CEditMul*) (((byte*) d) + 380));
        *(double*) (((byte*) d) + 128) = EditMulGetValue((CEditMul*) (((byte*) d) + 528));
        DialogOnOK((CDialog*) d);
    }

    public static unsafe int DlgAssPropOnHelpInfo(CDlgAssProp* d, tagHELPINFO* pHelpInfo)
    {
        HandleHelpInfo(pHelpInfo);
        return WndOnHelpInfo((CWnd*) d, pHelpInfo);
    }

    public static unsafe void DestroyInt64PtrList(Int64PtrList* d)
    {
        DestroyPtrList((CPtrList*) d);
    }

    public static unsafe void DestroyAuxPtrList(AuxPtrList* d)
    {
        DestroyPtrList((CPtrList*) d);
    }

    public static unsafe void DlgAudTrailBackupDoDataExchange(CDlgAudTrailBackup* d, CDataExchange* pDX)
    {
        ContextHelpDialogDoDataExchange((CContextHelpDialog*) d, pDX);
        DDX_Control(pDX, 2002, (CWnd*) (((byte*) d) + 116));
        DDX_Control(pDX, 2010, (CWnd*) (((byte*) d) + 196));
        DDX_Control(pDX, 2014, (CWnd*) (((byte*) d) + 276));
        DDX_Control(pDX, 2015, (CWnd*) (((byte*) d) + 356));
        DDX_Control(pDX, 1941, (CWnd*) (((byte*) d) + 436));
        DDX_Control(pDX, 2016, (CWnd*) (((byte*) d) + 516));
    }

    public static unsafe int ClearReadOnlyAttribute(CDlgAudTrailBackup* d, ATL.CString* sFile)
    {
        int num = 0;
        // Returns 1 whenever the attributes can be read, that is, when GetFileAttributesA does not
        // return 0xFFFFFFFF, whether or not the read-only bit was set.
        uint num2 = GetFileAttributesA(*(int*) sFile);
        if (num2 != uint.MaxValue)
        {
            if ((num2 & 1u) != 0u)
            {
                // Clears only bit 0, FILE_ATTRIBUTE_READONLY, and keeps every other attribute.
                SetFileAttributesA(*(int*) sFile, num2 & 0xFFFFFFFEu);
            }
            num = 1;
        }
        return num;
    }

    public static unsafe int OpenBackupFile(CDlgAudTrailBackup* d, void** hFile, ATL.CString* sFile,
        int bOverwriteFile, int* bFileAlreadyHasData)
    {
        int num = 0;
        // Opens for read and write with no sharing, using OPEN_ALWAYS so a missing file is
        // created, and normal attributes. The handle is stored at once, even when it is
        // INVALID_HANDLE_VALUE.
        int proBase = CreateFileA(*(int*) sFile, 3221225472u, 0u, null, 4u, 128u, null);
        *(int*) hFile = proBase;
        if (proBase != -1)
        {
            // Only the exact value 1 selects overwrite. Any other value appends.
            if (bOverwriteFile == 1)
            {
                // Overwrite means seeking to offset 0 and truncating there. Both steps must
                // succeed to return 1.
                if ((SetFilePointer(proBase, 0, null, 0u) != uint.MaxValue) && (SetEndOfFile(*(int*) hFile) == 1))
                {
                    return 1;
                }
            }
            else if (SetFilePointer(proBase, 0, null, 2u) != uint.MaxValue)
            {
                // After seeking to the end, the current position equals the file size. A nonzero
                // size reports that the file already has data.
                uint num2 = GetFilePosition(d, hFile);
                if (num2 != uint.MaxValue)
                {
                    *bFileAlreadyHasData = ((num2 != 0u) ? 1 : 0);
                }
                // Returns 1 even when the position could not be read. In that case the data flag
                // is left unchanged.
                return 1;
            }
            // Any failed seek or truncate closes the handle and zeroes it, so the caller never
            // keeps a handle after a 0 result.
            CloseHandle(*(int*) hFile);
            *(int*) hFile = 0;
        }
        return num;
    }

    public static unsafe void FreeBackupEntries(CDlgAudTrailBackup* d)
    {
        // The pointer list is embedded at offset 596, so its head field is at 600.
        __POSITION* proBase = *(__POSITION**) (((byte*) d) + 600);
        if (proBase != null)
        {
            do
            {
                __POSITION* proBase2 = proBase;
                // The next link is read before the payload at node offset 8 is deleted.
                proBase = *(__POSITION**) proBase;
                delete(*(void**) (((byte*) proBase2) + 8));
            }
            while (proBase != null);
        }
        // The nodes themselves are released only here, after all payloads have been freed.
        PtrListRemoveAll((CPtrList*) (((byte*) d) + 596));
    }

    public static unsafe void DlgAudTrailBackupOnDestroy(CDlgAudTrailBackup* d)
    {
        // Base destroy handling runs before the backup entries are freed.
        WndOnDestroy((CWnd*) d);
        FreeBackupEntries(d);
    }

    public static unsafe uint GetFilePosition(CDlgAudTrailBackup* d, void** hFile)
    {
        // Moving by 0 from FILE_CURRENT returns the current offset without moving it. Only the low
        // 32 bits are returned, and 0xFFFFFFFF signals failure.
        return SetFilePointer(*(int*) hFile, 0, null, 1u);
    }

    public static unsafe __POSITION* Int64PtrListAddTail(Int64PtrList* d, long* newElement)
    {
        // Hands the pointer to the generic pointer list.
        return PtrListAddTail((CPtrList*) d, (void*) newElement);
    }

    [SpecialName]
    public static unsafe ATL.COleDateTime* ConstructOleDateTimeAlt(ATL.COleDateTime* d, double dtSrc)
    {
        *(double*) d = dtSrc;
        *(int*) (((byte*) d) + 8) = 0;
        return d;
    }

    public static unsafe ATL.COleDateTimeSpan* SubtractOleDateTime(ATL.COleDateTime* d,
        ATL.COleDateTimeSpan* e, ATL.COleDateTime* date)
    {
        double left;
        // Negative OLE dates keep the time of day as a positive fraction, so they are first turned
        // into a continuous number line. For example, -1.25 gives ceiling -1, then -1 - (-0.25) =
        // -0.75.
        double value = *(double*) d;
        if (value >= 0.0)
        {
            left = value;
        }
        else
        {
            double whole = Math.Ceiling(value);
            left = whole - (value - whole);
        }
        double right;
        double other = *(double*) date;
        if (other >= 0.0)
        {
            right = other;
        }
        else
        {
            double whole2 = Math.Ceiling(other);
            right = whole2 - (other - whole2);
        }
        // The difference is stored with status 0. A magnitude above 3615897.0 sets status 1
        // instead.
        double num = left - right;
        *(double*) e = num;
        *(int*) (((byte*) e) + 8) = 0;
        if ((num < -3615897.0) || (num > 3615897.0))
        {
            *(int*) (((byte*) e) + 8) = 1;
        }
        return e;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool OleDateTimeGetAsSystemTime(ATL.COleDateTime* d, _SYSTEMTIME* sysTime)
    {
        // Converts only when the status is 0, so a span or date flagged as status 1 returns false
        // without calling VariantTimeToSystemTime.
        return ((*(int*) (((byte*) d) + 8) == 0) && (VariantTimeToSystemTime(*(double*) d, sysTime) != 0));
    }

    public static unsafe void DlgBroadcastDoDataExchange(CDlgBroadcast* d, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1300, (CWnd*) (((byte*) d) + 112));
        DDX_Control(pDX, 1302, (CWnd*) (((byte*) d) + 192));
        DDX_Control(pDX, 1303, (CWnd*) (((byte*) d) + 272));
        // Text values for 1803 to 1805 and for controls 1300 and 1302 go to the string and int
        // fields from offset 388 on.
        DDX_Text(pDX, 1803, (ATL.CString*) (((byte*) d) + 388));
        DDX_Text(pDX, 1804, (int*) (((byte*) d) + 392));
        DDX_Text(pDX, 1805, (ATL.CString*) (((byte*) d) + 396));
        DDX_Text(pDX, 1300, (ATL.CString*) (((byte*) d) + 400));
        DDX_Text(pDX, 1302, (ATL.CString*) (((byte*) d) + 404));
        DDX_Control(pDX, 1831, (CWnd*) (((byte*) d) + 408));
    }

    public static unsafe int DlgBroadcastOnHelpInfo(CDlgBroadcast* d, tagHELPINFO* pHelpInfo)
    {
        HandleHelpInfo(pHelpInfo);
        // Returns 1 after help handling without calling the base handler.
        return 1;
    }

    public static unsafe sbyte* OptionsGetText(COptions* d)
    {
        // Returns the stored pointer itself, not a copy of the text.
        return *(sbyte**) (((byte*) d) + 20);
    }

    public static unsafe sbyte* ColumnGetTitle(CListViewColumn* d)
    {
        return *(sbyte**) (((byte*) d) + 4);
    }

    public static unsafe void DlgColumnsDoDataExchange(CDlgColumns* d, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1035, (CWnd*) (((byte*) d) + 224));
        DDX_Control(pDX, 1036, (CWnd*) (((byte*) d) + 304));
        DDX_Control(pDX, 1043, (CWnd*) (((byte*) d) + 384));
        DDX_Control(pDX, 1044, (CWnd*) (((byte*) d) + 464));
        DDX_Control(pDX, 1037, (CWnd*) (((byte*) d) + 544));
        DDX_Control(pDX, 1038, (CWnd*) (((byte*) d) + 624));
    }

    public static unsafe int DlgColumnsOnInitDialog(CDlgColumns* d)
    {
        DialogOnInitDialog((CDialog*) d);
        // The metric comes from the object whose pointer is at offset 212 of the main window. It
        // is widened by 184 before the layout is adjusted.
        int num = QueryViewMetric(*(int*) (((byte*) GetMainWindow()) + 212), 0, 0);
        DlgColumnsAdjustLayout(d, num + 184);
        return 1;
    }

    public static unsafe int DlgColumnsOnHelpInfo(CDlgColumns* d, tagHELPINFO* pHelpInfo)
    {
        HandleHelpInfo(pHelpInfo);
        return WndOnHelpInfo((CWnd*) d, pHelpInfo);
    }

    public static unsafe void DlgColumnsOnDestroy(CDlgColumns* d)
    {
        WndOnDestroy((CWnd*) d);
        CDlgColumns* num = (CDlgColumns*) (((byte*) d) + 704);
        // The image list at 704 and the GDI object at 712 are deleted only when their handle at
        // offset 4 is nonzero, so one that was never created is skipped.
        if (num != null)
        {
            if (*(int*) (((byte*) num) + 4) != 0)
            {
                ImageListDeleteImageList((CImageList*) num);
            }
        }
        CDlgColumns* num2 = (CDlgColumns*) (((byte*) d) + 712);
        if (num2 != null)
        {
            if (*(int*) (((byte*) num2) + 4) != 0)
            {
                GdiObjectDeleteObject((CGdiObject*) num2);
            }
        }
    }

    public static unsafe void DlgColumnsClickFirstButton(CDlgColumns* d)
    {
        // Sends WM_LBUTTONDOWN to control 1043, whose handle is at 384 + 28. The second button
        // targets 1044 at 464 + 28.
        SendMessageA(*(int*) (((byte*) d) + 412), 513u, 0u, 0);
    }

    public static unsafe void DlgColumnsClickSecondButton(CDlgColumns* d)
    {
        SendMessageA(*(int*) (((byte*) d) + 492), 513u, 0u, 0);
    }

    public static unsafe CListViewColumn** ColumnListGetNext(ColumnPtrList* d, __POSITION** rPosition)
    {
        // rPosition must point at a valid node. It moves to that node's next link, which is null
        // after the last node, and the data slot at node offset 8 is returned.
        CPtrList.CNode* proBase = *(CPtrList.CNode**) rPosition;
        *(CPtrList.CNode**) rPosition = *(CPtrList.CNode**) proBase;
        return (CListViewColumn**) (((byte*) proBase) + 8);
    }

    public static unsafe int ListBoxSetItemData(CListBox* d, int nIndex, uint dwItemData)
    {
        // LB_SETITEMDATA. LB_GETCOUNT is used below.
        return SendMessageA(*(int*) (((byte*) d) + 28), 410u, (uint) nIndex, (int) dwItemData);
    }

    public static unsafe int ListBoxGetCount(CListBox* d)
    {
        return SendMessageA(*(int*) (((byte*) d) + 28), 395u, 0u, 0);
    }

    public static unsafe void DlgConvertDoDataExchange(CDlgConvert* d, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1626, (CWnd*) (((byte*) d) + 128));
        DDX_Control(pDX, 1624, (CWnd*) (((byte*) d) + 276));
        DDX_Control(pDX, 1629, (CWnd*) (((byte*) d) + 400));
        DDX_Control(pDX, 1627, (CWnd*) (((byte*) d) + 524));
    }

    public static unsafe void DlgConvertOnStop(CDlgConvert* d)
    {
        DlgConvertStop(d);
    }

    public static unsafe int DlgConvertOnStopMessage(CDlgConvert* d, uint wParam, int lParam)
    {
        DlgConvertStop(d);
        return 1;
    }

    public static unsafe void DlgCostsWizardDoDataExchange(CDlgCostsWizard* d, CDataExchange* pDX)
    {
    }

    public static unsafe void DlgCostsWizardDefault(CDlgCostsWizard* d)
    {
        WndDefault((CWnd*) d);
    }

    public static unsafe int DlgCostsWizardSaveOption(CDlgCostsWizard* d)
    {
        // IsDlgButtonChecked returns 0, 1 or 2, and XOR 1 inverts it. Unchecked stores 1, checked
        // stores 0, and indeterminate stores 3.
        OptionsSetFlag(GetOptions(), (int) WndIsDlgButtonChecked((CWnd*) d, 1678) ^ 1);
        // Base handling always runs after the option is saved.
        return WndBaseHandler((CWnd*) d);
    }

    public static unsafe int DlgCostsWizardOnHelpInfo(CDlgCostsWizard* d, tagHELPINFO* pHelpInfo)
    {
        HandleHelpInfo(pHelpInfo);
        return WndOnHelpInfo((CWnd*) d, pHelpInfo);
    }

    public static unsafe void DlgCreateAdminDoDataExchange(CDlgCreateAdmin* d, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1421, (CWnd*) (((byte*) d) + 112));
        DDX_Control(pDX, 1030, (CWnd*) (((byte*) d) + 192));
        DDX_Control(pDX, 1008, (CWnd*) (((byte*) d) + 272));
        DDX_Control(pDX, 1418, (CWnd*) (((byte*) d) + 352));
        DDX_Control(pDX, 1417, (CWnd*) (((byte*) d) + 432));
        // Each edit bound as a control is also bound to a string field from offset 512 on.
        DDX_Text(pDX, 1417, (ATL.CString*) (((byte*) d) + 512));
        DDX_Text(pDX, 1418, (ATL.CString*) (((byte*) d) + 516));
        DDX_Text(pDX, 1008, (ATL.CString*) (((byte*) d) + 520));
        DDX_Text(pDX, 1030, (ATL.CString*) (((byte*) d) + 524));
        DDX_Text(pDX, 1421, (ATL.CString*) (((byte*) d) + 528));
    }

    public static unsafe int DlgCreateAdminOnHelpInfo(CDlgCreateAdmin* d, tagHELPINFO* pHelpInfo)
    {
        HandleHelpInfo(pHelpInfo);
        return WndOnHelpInfo((CWnd*) d, pHelpInfo);
    }

    public static unsafe int DlgCreateAdminOnInitDialog(CDlgCreateAdmin* d)
    {
        DialogOnInitDialog((CDialog*) d);
        // EM_LIMITTEXT caps five edits at 50 characters. Their handles at 460, 380, 220, 300 and
        // 140 belong to the controls bound at 432, 352, 192, 272 and 112.
        SendMessageA(*(int*) (((byte*) d) + 460), 197u, 50u, 0);
        SendMessageA(*(int*) (((byte*) d) + 380), 197u, 50u, 0);
        SendMessageA(*(int*) (((byte*) d) + 220), 197u, 50u, 0);
        SendMessageA(*(int*) (((byte*) d) + 300), 197u, 50u, 0);
        SendMessageA(*(int*) (((byte*) d) + 140), 197u, 50u, 0);
        return 1;
    }

    public static unsafe CListCtrl* ExListViewGetListCtrl(CExListView* d)
    {
        // The list control is embedded at offset 84.
        return (CListCtrl*) (((byte*) d) + 84);
    }

    public static unsafe void DlgDeleteDoDataExchange(CDlgDelete* d, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1493, (CWnd*) (((byte*) d) + 112));
        DDX_Control(pDX, 1495, (CWnd*) (((byte*) d) + 192));
        DDX_Text(pDX, 1587, (ATL.CString*) (((byte*) d) + 272));
    }

    public static unsafe void DlgDeleteCollectSelection(CDlgDelete* d)
    {
        // The main window's pointer at 236 is treated as a 32-bit address, and its list control is
        // taken from offset 84 of that object.
        int num = *(int*) (((byte*) GetMainWindow()) + 236);
        CListCtrl* ptr = (CListCtrl*) (num + 84);
        Int64List* d2 = (Int64List*) (((byte*) d) + 304);
        // The previous selection is discarded before collecting again.
        Int64ListRemoveAll(d2);
        // LVM_GETNEXTITEM with LVNI_SELECTED, starting from -1, finds the first selected row.
        // Positions are stored as index+1, so 0 means no more rows. For example, with rows 3 and 7
        // selected, the positions go 4, 8, 0 and rows 3 and 7 are added in that order.
        int num2 = SendMessageA(*(int*) (((byte*) ptr) + 28), 4108u, uint.MaxValue, 2) + 1;
        if (num2 != 0)
        {
            do
            {
                uint num3 = (uint) (num2 - 1);
                num2 = SendMessageA(*(int*) (((byte*) ptr) + 28), 4108u, num3, 2) + 1;
                CRowValue* num4 = ListCtrlGetItemData(ptr, (int) num3);
                // Appends the 64-bit value at offset 8 of each row's item data.
                Int64ListAddTail(d2, (long*) (((byte*) num4) + 8));
            }
            while (num2 != 0);
        }
    }

    public static unsafe int ListCtrlGetNextSelectedItem(CListCtrl* d, __POSITION** pos)
    {
        // Uses the same index+1 encoding: it returns the current index and advances the position
        // to the next selected row, or to 0 when none is left.
        uint num = (uint) (*(int*) pos - 1);
        *(int*) pos = SendMessageA(*(int*) (((byte*) d) + 28), 4108u, num, 2) + 1;
        return (int) num;
    }

    public static unsafe void DlgEmployeeAccrualAdjustmentDoDataExchange(CDlgEmployeeAccrualAdjustment* d,
        CDataExchange* pDX)
    {
        DDX_Control(pDX, 1733, (CWnd*) (((byte*) d) + 112));
        DDX_DateTimeCtrl(pDX, 1732, (ATL.COleDateTime*) (((byte*) d) + 272));
        DDX_Control(pDX, 1732, (CWnd*) (((byte*) d) + 284));
    }

    public static unsafe int DlgEmployeeAccrualAdjustmentOnInitDialog(CDlgEmployeeAccrualAdjustment* d)
    {
        DialogOnInitDialog((CDialog*) d);
        CDlgEmployeeAccrualAdjustment* d2 = (CDlgEmployeeAccrualAdjustment*) (((byte*) d) + 112);
        // The edit gets two decimals and its int at offset 112 is cleared before the stored amount
        // at 264 is shown.
        EditMulSetDecimals((CEditMul*) d2, 2);
        *(int*) (((byte*) d) + 224) = 0;
        EditMulSetValue((CEditMul*) d2, *(double*) (((byte*) d) + 264));
        return 1;
    }

    public static unsafe void DlgEmployeeAccrualAdjustmentOnOK(CDlgEmployeeAccrualAdjustment* d)
    {
        *(double*) (((byte*) d) + 264) = EditMulGetValue((CEditMul*) (((byte*) d) + 112));
        DialogOnOK((CDialog*) d);
    }

    public static unsafe int DlgEmployeeAccrualAdjustmentOnHelpInfo(CDlgEmployeeAccrualAdjustment* d,
        tagHELPINFO* pHelpInfo)
    {
        HandleHelpInfo(pHelpInfo);
        return WndOnHelpInfo((CWnd*) d, pHelpInfo);
    }

    public static unsafe void DlgEstimatedHoursDoDataExchange(CDlgEstimatedHours* d, CDataExchange* pDX)
    {
    }

    public static unsafe int DlgEstimatedHoursOnInitDialog(CDlgEstimatedHours* d)
    {
        DialogOnInitDialog((CDialog*) d);
        CDlgEstimatedHours* d2 = (CDlgEstimatedHours*) (((byte*) d) + 120);
        // The edit at 120 is subclassed only while its handle at offset 28 is still 0, so a second
        // call does not attach it again.
        if ((d2 == null) || (*(int*) (((byte*) d2) + 28) == 0))
        {
            WndSubclassDlgItem((CWnd*) d2, 1579u, (CWnd*) d);
            *(int*) (((byte*) d) + 232) = 0;
            EditMulSetDecimals((CEditMul*) d2, 2);
            EditMulSetValue((CEditMul*) d2, *(double*) (((byte*) d) + 112));
        }
        return 1;
    }

    public static unsafe void DlgEstimatedHoursOnOK(CDlgEstimatedHours* d)
    {
        *(double*) (((byte*) d) + 112) = EditMulGetValue((CEditMul*) (((byte*) d) + 120));
        DialogOnOK((CDialog*) d);
    }

    public static unsafe void DlgImportRecoveryDoDataExchange(CDlgImportRecovery* d, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1670, (CWnd*) (((byte*) d) + 112));
    }

    public static unsafe int ListCtrlDeleteItem(CListCtrl* d, int nItem)
    {
        // LVM_DELETEITEM.
        return SendMessageA(*(int*) (((byte*) d) + 28), 4104u, (uint) nItem, 0);
    }

    public static unsafe int ListCtrlInsertItem(CListCtrl* d, int nItem, sbyte* lpszItem)
    {
        // Mask 1 (LVIF_TEXT) with every other item field zero.
        return ListCtrlInsertItem(d, 1u, nItem, lpszItem, 0u, 0u, 0, 0);
    }

    public static unsafe void DlgInputDoDataExchange(CDlgInput* d, CDataExchange* pDX)
    {
        DDX_Text(pDX, 1107, (ATL.CString*) (((byte*) d) + 116));
        DDX_Text(pDX, 1106, (ATL.CString*) (((byte*) d) + 120));
        DDX_Control(pDX, 1107, (CWnd*) (((byte*) d) + 124));
    }

    public static unsafe int DlgInputOnHelpInfo(CDlgInput* d, tagHELPINFO* pHelpInfo)
    {
        HandleHelpInfo(pHelpInfo);
        return WndOnHelpInfo((CWnd*) d, pHelpInfo);
    }

    public static unsafe int DlgInputOnInitDialog(CDlgInput* d)
    {
        DialogOnInitDialog((CDialog*) d);
        int num = *(int*) (((byte*) d) + 112);
        // A stored limit of -1 means no limit is applied. Otherwise EM_LIMITTEXT caps edit 1107,
        // whose handle is at 124 + 28.
        if (num != -1)
        {
            SendMessageA(*(int*) (((byte*) d) + 152), 197u, (uint) num, 0);
        }
        return 1;
    }

    public static unsafe void DestroyInputPtrListA(InputPtrListA* d)
    {
        DestroyPtrList((CPtrList*) d);
    }

    public static unsafe void DestroyInputPtrListB(InputPtrListB* d)
    {
        DestroyPtrList((CPtrList*) d);
    }

    public static unsafe void DlgInvoiceDetailsDoDataExchange(CDlgInvoiceDetails* d, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1338, (CWnd*) (((byte*) d) + 112));
        DDX_Control(pDX, 1337, (CWnd*) (((byte*) d) + 192));
        DDX_Control(pDX, 1335, (CWnd*) (((byte*) d) + 272));
        DDX_Control(pDX, 1336, (CWnd*) (((byte*) d) + 380));
        DDX_Text(pDX, 1336, (ATL.CString*) (((byte*) d) + 460));
        DDX_Text(pDX, 1335, (ATL.CString*) (((byte*) d) + 464));
        DDX_Text(pDX, 1337, (ATL.CString*) (((byte*) d) + 468));
        DDX_Text(pDX, 1338, (ATL.CString*) (((byte*) d) + 472));
    }

    public static unsafe int DlgInvoiceDetailsOnHelpInfo(CDlgInvoiceDetails* d, tagHELPINFO* pHelpInfo)
    {
        HandleHelpInfo(pHelpInfo);
        return WndOnHelpInfo((CWnd*) d, pHelpInfo);
    }

    public static unsafe void DlgListDoDataExchange(CDlgList* d, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1207, (CWnd*) (((byte*) d) + 168));
    }

    public static unsafe void DlgLogonDoDataExchange(CDlgLogon* d, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1584, (CWnd*) (((byte*) d) + 112));
        DDX_Control(pDX, 1436, (CWnd*) (((byte*) d) + 192));
        DDX_Control(pDX, 1437, (CWnd*) (((byte*) d) + 272));
        // The object at 112 (1584) and the one at 2272 (2020) are the controls DlgLogonValidate
        // queries through handles at 140 and 2300.
        DDX_Control(pDX, 1943, (CWnd*) (((byte*) d) + 2020));
        DDX_Control(pDX, 1944, (CWnd*) (((byte*) d) + 2104));
        DDX_Control(pDX, 1945, (CWnd*) (((byte*) d) + 2188));
        DDX_Control(pDX, 2020, (CWnd*) (((byte*) d) + 2272));
        DDX_Text(pDX, 1438, (ATL.CString*) (((byte*) d) + 2352));
        DDX_Control(pDX, 1438, (CWnd*) (((byte*) d) + 352));
        DDX_Control(pDX, 1946, (CWnd*) (((byte*) d) + 432));
        DDX_Control(pDX, 1586, (CWnd*) (((byte*) d) + 516));
        DDX_Control(pDX, 1585, (CWnd*) (((byte*) d) + 596));
        DDX_Control(pDX, 1, (CWnd*) (((byte*) d) + 676));
    }

    public static unsafe int DlgLogonValidate(CDlgLogon* d)
    {
        // CB_GETCOUNT on control 1584. An empty list fails validation.
        if (SendMessageA(*(int*) (((byte*) d) + 140), 326u, 0u, 0) == 0)
        {
            // TCM_GETCURSEL on control 2020 picks the message. Tab 0 and every other tab get
            // different texts.
            if (SendMessageA(*(int*) (((byte*) d) + 2300), 4875u, 0u, 0) == 0)
            {
                AfxMessageBox(61399u, 0u, uint.MaxValue);
            }
            else
            {
                AfxMessageBox(482u, 0u, uint.MaxValue);
            }
            // Returns 0 after the message so the caller treats validation as failed.
            return 0;
        }
        return 1;
    }

    public static unsafe int DlgLogonOnHelpInfo(CDlgLogon* d, tagHELPINFO* pHelpInfo)
    {
        HandleHelpInfo(pHelpInfo);
        return WndOnHelpInfo((CWnd*) d, pHelpInfo);
    }

    public static unsafe void DlgLogonBringToFront(CDlgLogon* d)
    {
        HWND__* hWnd = GetForegroundWindow();
        int num = (d == null) ? 0 : *(int*) (((byte*) d) + 28);
        // Does nothing when the dialog is already foreground, is null, or has no window.
        if (((int) hWnd != num) && (d != null) && (*(int*) (((byte*) d) + 28) != 0))
        {
            uint currentThreadId = GetCurrentThreadId();
            uint windowThreadProcessId = GetWindowThreadProcessId(hWnd, null);
            // SetForegroundWindow is restricted for a thread that does not own the foreground
            // input. Attaching this thread's input to the foreground thread lets the call take
            // effect, and the input is detached right afterwards.
            AttachThreadInput(windowThreadProcessId, currentThreadId, 1);
            SetForegroundWindow(*(int*) (((byte*) d) + 28));
            AttachThreadInput(windowThreadProcessId, currentThreadId, 0);
        }
    }
}
