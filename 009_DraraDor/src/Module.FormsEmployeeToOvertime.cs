internal partial class Module {
    public static unsafe int iom(CFormEmployee* form) {
        return 1;
    }
    public static unsafe void ioo(CFormEmployee* form) {
        // Passes the form to idj as a CExDataForm; irw, iyf, isv, ipm and the two Gantt handlers
        // do the same for their own forms.
        idj((CExDataForm*)form);
    }
    public static unsafe int iop(CFormEmployee* form, uint wParam, int lParam, int* pResult) {
        // Forwards every message argument unchanged to mls and returns its result; pResult is
        // passed through and not written here.
        return mls((CWnd*)form, wParam, lParam, pResult);
    }
    /// <summary>
    /// Picks the control that gets mgi for a validation code. The code is offset by 100 so the
    /// cases run from 0 to 7: code 105 becomes case 5 and shares control 1429 with code 102. Codes
    /// below 100 or above 107 hit default and return without touching any control.
    /// </summary>
    public static unsafe void ios(CFormEmployee* form, int* iErrorCode) {
        CWnd* errorCtrl;
        switch (*iErrorCode - 100) {
        case 0:
            errorCtrl = mgt((CWnd*)form, 1029);
            break;
        case 1:
            errorCtrl = mgt((CWnd*)form, 1028);
            break;
        case 2:
        case 5:
            errorCtrl = mgt((CWnd*)form, 1429);
            break;
        case 3:
            errorCtrl = mgt((CWnd*)form, 1430);
            break;
        case 4:
            errorCtrl = mgt((CWnd*)form, 1432);
            break;
        case 6:
            errorCtrl = mgt((CWnd*)form, 1518);
            break;
        case 7:
            errorCtrl = mgt((CWnd*)form, 1014);
            break;
        default:
            return;
        }
        // mgt can return null when no child with that ID is found, and mgi is then skipped.
        if (errorCtrl != null) {
            mgi(errorCtrl);
        }
    }
    /// <summary>
    /// Binds dialog control IDs to control objects embedded in the form at fixed byte offsets.
    /// These offsets must match the form's layout because handlers address the same controls by raw
    /// offset: ipf uses the one at 188, which is bound here to ID 1605.
    /// </summary>
    public static unsafe void ioy(CFormEmployeeAdvanced* form, CDataExchange* pDX) {
        DDX_Control(pDX, 1605, (CWnd*)((nint)form + 188));
        DDX_Control(pDX, 1614, (CWnd*)((nint)form + 312));
        DDX_Control(pDX, 1233, (CWnd*)((nint)form + 436));
        DDX_Control(pDX, 1642, (CWnd*)((nint)form + 584));
        DDX_Control(pDX, 1730, (CWnd*)((nint)form + 732));
        DDX_Control(pDX, 1731, (CWnd*)((nint)form + 840));
        DDX_Control(pDX, 1743, (CWnd*)((nint)form + 964));
        DDX_Control(pDX, 1746, (CWnd*)((nint)form + 1068));
        DDX_Control(pDX, 2003, (CWnd*)((nint)form + 1148));
    }
    public static unsafe int ipc(CFormEmployeeAdvanced* form) {
        return 1;
    }
    public static unsafe int ipe(CFormEmployeeAdvanced* form, uint wParam, int lParam) {
        return 1;
    }
    public static unsafe int ipf(CFormEmployeeAdvanced* form, uint wParam, int lParam) {
        // Passes the control bound to ID 1605 in ioy to mgi; the handler reports 1 in every case.
        mgi((CWnd*)((nint)form + 188));
        return 1;
    }
    public static unsafe int ipg(CFormEmployeeAdvanced* form, uint wParam, int lParam) {
        return 1;
    }
    /// <summary>
    /// Only clears the notification result.
    /// </summary>
    public static unsafe void ipk(CFormEmployeeAdvanced* form, tagNMHDR* pNMHDR, int* pResult) {
        *pResult = 0;
    }
    public static unsafe void ipm(CFormEmployeeAdvanced* form) {
        idj((CExDataForm*)form);
    }
    public static unsafe int ipn(CFormEmployeeAdvanced* form, tagMSG* pMsg) {
        return mlp((CFormView*)form, pMsg);
    }
    /// <summary>
    /// Accepts an error code but leaves the form unchanged for every value, unlike ios for the
    /// other employee form.
    /// </summary>
    public static unsafe void ipo(CFormEmployeeAdvanced* form, int* iError) {
    }
    /// <summary>
    /// Copies a GCHandle-backed slot. The int at source is turned back into its GCHandle, a new
    /// handle to the same managed object is allocated, and the new handle's int is written to
    /// target. Source and target then hold distinct handles, each needing its own Free in the
    /// pattern ipv shows.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe bl* ipp(bl* target, bl* source) {
        // A zero in the source slot makes GCHandle.FromIntPtr throw, so source must hold a live
        // handle.
        System.Runtime.InteropServices.GCHandle sourceHandle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(int*)source));
        System.Runtime.InteropServices.GCHandle copyHandle = System.Runtime.InteropServices.GCHandle.Alloc(sourceHandle.Target);
        *(int*)target = System.Runtime.InteropServices.GCHandle.ToIntPtr(copyHandle).ToInt32();
        return target;
    }
    /// <summary>
    /// ipq through ipu repeat ipp's copy unchanged; they differ only in the slot pointer type.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe bm* ipq(bm* target, bm* source) {
        System.Runtime.InteropServices.GCHandle sourceHandle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(int*)source));
        System.Runtime.InteropServices.GCHandle copyHandle = System.Runtime.InteropServices.GCHandle.Alloc(sourceHandle.Target);
        *(int*)target = System.Runtime.InteropServices.GCHandle.ToIntPtr(copyHandle).ToInt32();
        return target;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe bn* ipr(bn* target, bn* source) {
        System.Runtime.InteropServices.GCHandle sourceHandle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(int*)source));
        System.Runtime.InteropServices.GCHandle copyHandle = System.Runtime.InteropServices.GCHandle.Alloc(sourceHandle.Target);
        *(int*)target = System.Runtime.InteropServices.GCHandle.ToIntPtr(copyHandle).ToInt32();
        return target;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe bo* ips(bo* target, bo* source) {
        System.Runtime.InteropServices.GCHandle sourceHandle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(int*)source));
        System.Runtime.InteropServices.GCHandle copyHandle = System.Runtime.InteropServices.GCHandle.Alloc(sourceHandle.Target);
        *(int*)target = System.Runtime.InteropServices.GCHandle.ToIntPtr(copyHandle).ToInt32();
        return target;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe bp* ipt(bp* target, bp* source) {
        System.Runtime.InteropServices.GCHandle sourceHandle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(int*)source));
        System.Runtime.InteropServices.GCHandle copyHandle = System.Runtime.InteropServices.GCHandle.Alloc(sourceHandle.Target);
        *(int*)target = System.Runtime.InteropServices.GCHandle.ToIntPtr(copyHandle).ToInt32();
        return target;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe bq* ipu(bq* target, bq* source) {
        System.Runtime.InteropServices.GCHandle sourceHandle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(int*)source));
        System.Runtime.InteropServices.GCHandle copyHandle = System.Runtime.InteropServices.GCHandle.Alloc(sourceHandle.Target);
        *(int*)target = System.Runtime.InteropServices.GCHandle.ToIntPtr(copyHandle).ToInt32();
        return target;
    }
    /// <summary>
    /// Frees the GCHandle whose int is stored at root and zeroes the slot, so a later read sees 0
    /// instead of a freed handle. Calling it on a slot that is already zero makes
    /// GCHandle.FromIntPtr throw.
    /// </summary>
    public static unsafe void ipv(ip* root) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(int*)root));
        handle.Free();
        *(int*)root = 0;
    }
    /// <summary>
    /// Binds seven controls. The one at 704 with ID 1521 is also the control iqj passes to mgi and
    /// the one iqq looks up by ID.
    /// </summary>
    public static unsafe void iqb(CFormEstExp* form, CDataExchange* pDX) {
        DDX_Control(pDX, 1525, (CWnd*)((nint)form + 160));
        DDX_Control(pDX, 1523, (CWnd*)((nint)form + 244));
        DDX_Control(pDX, 1522, (CWnd*)((nint)form + 392));
        DDX_Control(pDX, 1526, (CWnd*)((nint)form + 516));
        DDX_Control(pDX, 1524, (CWnd*)((nint)form + 596));
        DDX_Control(pDX, 1521, (CWnd*)((nint)form + 704));
        DDX_Control(pDX, 2002, (CWnd*)((nint)form + 1416));
    }
    public static unsafe int iqf(CFormEstExp* form) {
        return 1;
    }
    public static unsafe int iqi(CFormEstExp* form, uint wParam, int lParam) {
        return 1;
    }
    public static unsafe int iqj(CFormEstExp* form, uint wParam, int lParam) {
        // Passes control 1521 at offset 704 to mgi. This is the same control iqq finds through mgt
        // for error 500.
        mgi((CWnd*)((nint)form + 704));
        return 1;
    }
    /// <summary>
    /// Sets the int flag at offset 148 to 1; iqo calls this on a notification, and nothing in this
    /// class clears it.
    /// </summary>
    public static unsafe void iqk(CFormEstExp* form) {
        *(int*)((nint)form + 148) = 1;
    }
    public static unsafe void iqo(CFormEstExp* form, tagNMHDR* pNMHDR, int* pResult) {
        iqk(form);
        *pResult = 0;
    }
    /// <summary>
    /// Only error code 500 selects a control; every other code leaves the form unchanged.
    /// </summary>
    public static unsafe void iqq(CFormEstExp* form, int* iError) {
        if (*iError == 500) {
            CWnd* errorCtrl = mgt((CWnd*)form, 1521);
            if (errorCtrl != null) {
                mgi(errorCtrl);
            }
        }
    }
    /// <summary>
    /// Binds 19 controls. The first five, IDs 1785, 1786, 1806, 1807 and 1789 at offsets 188 to
    /// 780, are the ones irl compares incoming handles against.
    /// </summary>
    public static unsafe void iqw(CFormGantt* form, CDataExchange* pDX) {
        DDX_Control(pDX, 1785, (CWnd*)((nint)form + 188));
        DDX_Control(pDX, 1786, (CWnd*)((nint)form + 336));
        DDX_Control(pDX, 1806, (CWnd*)((nint)form + 484));
        DDX_Control(pDX, 1807, (CWnd*)((nint)form + 632));
        DDX_Control(pDX, 1789, (CWnd*)((nint)form + 780));
        DDX_Control(pDX, 1790, (CWnd*)((nint)form + 928));
        DDX_Control(pDX, 1791, (CWnd*)((nint)form + 1032));
        DDX_Control(pDX, 1792, (CWnd*)((nint)form + 1148));
        DDX_Control(pDX, 1799, (CWnd*)((nint)form + 1264));
        DDX_Control(pDX, 1797, (CWnd*)((nint)form + 1344));
        DDX_Control(pDX, 1798, (CWnd*)((nint)form + 1424));
        DDX_Control(pDX, 1793, (CWnd*)((nint)form + 1504));
        DDX_Control(pDX, 1794, (CWnd*)((nint)form + 1584));
        DDX_Control(pDX, 1795, (CWnd*)((nint)form + 1664));
        DDX_Control(pDX, 1796, (CWnd*)((nint)form + 1744));
        DDX_Control(pDX, 1809, (CWnd*)((nint)form + 1824));
        DDX_Control(pDX, 1810, (CWnd*)((nint)form + 1904));
        DDX_Control(pDX, 1829, (CWnd*)((nint)form + 1984));
        DDX_Control(pDX, 2026, (CWnd*)((nint)form + 2352));
    }
    public static unsafe int ira(CFormGantt* form, uint wParam, int lParam) {
        return 1;
    }
    public static unsafe int irb(CFormGantt* form, uint wParam, int lParam) {
        mgi((CWnd*)((nint)form + 188));
        return 1;
    }
    public static unsafe int ird(CFormGantt* form) {
        return 1;
    }
    public static unsafe void irj(CFormGantt* form) {
        idj((CExDataForm*)form);
    }
    /// <summary>
    /// Calls irk only when wParam matches the int at offset 28 of one of the first five controls
    /// bound in iqw. Any other value, including one from a later control, is ignored, and 1 is
    /// still returned.
    /// </summary>
    public static unsafe int irl(CFormGantt* form, uint wParam, int lParam) {
        CWnd* firstCtrl = (CWnd*)((nint)form + 188);
        CWnd* secondCtrl = (CWnd*)((nint)form + 336);
        CWnd* thirdCtrl = (CWnd*)((nint)form + 484);
        CWnd* fourthCtrl = (CWnd*)((nint)form + 632);
        CWnd* fifthCtrl = (CWnd*)((nint)form + 780);
        // A null control is treated as 0 here, so wParam 0 matches such an entry; the || chain
        // stops at the first match.
        if ((int)wParam == (firstCtrl == null ? 0 : *(int*)((nint)firstCtrl + 28))
            || (int)wParam == (secondCtrl == null ? 0 : *(int*)((nint)secondCtrl + 28))
            || (int)wParam == (thirdCtrl == null ? 0 : *(int*)((nint)thirdCtrl + 28))
            || (int)wParam == (fourthCtrl == null ? 0 : *(int*)((nint)fourthCtrl + 28))
            || (int)wParam == (fifthCtrl == null ? 0 : *(int*)((nint)fifthCtrl + 28))) {
            irk(form);
        }
        return 1;
    }
    public static unsafe void irm(CFormGantt* form, int* iError) {
    }
    public static unsafe void irn(CFormGantt* form) {
        idj((CExDataForm*)form);
    }
    /// <summary>
    /// Binds nine controls. The one at 160 with ID 1434 is also used by isc and by isi.
    /// </summary>
    public static unsafe void irt(CFormGroup* form, CDataExchange* pDX) {
        DDX_Control(pDX, 1434, (CWnd*)((nint)form + 160));
        DDX_Control(pDX, 1435, (CWnd*)((nint)form + 264));
        DDX_Control(pDX, 1112, (CWnd*)((nint)form + 388));
        DDX_Control(pDX, 1114, (CWnd*)((nint)form + 496));
        DDX_Control(pDX, 1113, (CWnd*)((nint)form + 576));
        DDX_Control(pDX, 1109, (CWnd*)((nint)form + 656));
        DDX_Control(pDX, 1063, (CWnd*)((nint)form + 736));
        DDX_Control(pDX, 1909, (CWnd*)((nint)form + 816));
        DDX_Control(pDX, 1933, (CWnd*)((nint)form + 1512));
    }
    public static unsafe void irw(CFormGroup* form) {
        idj((CExDataForm*)form);
    }
    public static unsafe int iry(CFormGroup* form, uint wParam, int lParam) {
        return 1;
    }
    public static unsafe int isc(CFormGroup* form, uint wParam, int lParam) {
        mgi((CWnd*)((nint)form + 160));
        return 1;
    }
    /// <summary>
    /// Calls idj as irw does, then clears the notification result.
    /// </summary>
    public static unsafe void ise(CFormGroup* form, tagNMHDR* pNMHDR, int* pResult) {
        idj((CExDataForm*)form);
        *pResult = 0;
    }
    public static unsafe int isf(CFormGroup* form) {
        return 1;
    }
    /// <summary>
    /// Codes 600 and 601 both select control 1434, which is bound at offset 160; code 602, for
    /// example, falls outside the range and does nothing.
    /// </summary>
    public static unsafe void isi(CFormGroup* form, int* iError) {
        CWnd* errorCtrl;
        int errorCode = *iError;
        if (errorCode >= 600 && errorCode <= 601) {
            errorCtrl = mgt((CWnd*)form, 1434);
            if (errorCtrl != null) {
                mgi(errorCtrl);
            }
        }
    }
    /// <summary>
    /// isn and iso both hand their list to mfx as a CPtrList.
    /// </summary>
    public static unsafe void isn(it* list) {
        mfx((CPtrList*)list);
    }
    public static unsafe void iso(iu* list) {
        mfx((CPtrList*)list);
    }
    /// <summary>
    /// Binds 21 controls. Later handlers read the int 28 bytes into some of these controls: offset
    /// 1072 lies in the control at 1044 (ID 1255), 1180 in the one at 1152 (ID 1274), and 432 in
    /// the one at 404 (ID 1280).
    /// </summary>
    public static unsafe void isq(CFormInvoice* form, CDataExchange* pDX) {
        DDX_Control(pDX, 1334, (CWnd*)((nint)form + 160));
        DDX_Control(pDX, 1228, (CWnd*)((nint)form + 240));
        DDX_Control(pDX, 1333, (CWnd*)((nint)form + 324));
        DDX_Control(pDX, 1280, (CWnd*)((nint)form + 404));
        DDX_Control(pDX, 1271, (CWnd*)((nint)form + 484));
        DDX_Control(pDX, 1270, (CWnd*)((nint)form + 564));
        DDX_Control(pDX, 1273, (CWnd*)((nint)form + 644));
        DDX_Control(pDX, 1275, (CWnd*)((nint)form + 724));
        DDX_Control(pDX, 1259, (CWnd*)((nint)form + 804));
        DDX_Control(pDX, 1257, (CWnd*)((nint)form + 884));
        DDX_Control(pDX, 1260, (CWnd*)((nint)form + 964));
        DDX_Control(pDX, 1255, (CWnd*)((nint)form + 1044));
        DDX_Control(pDX, 1274, (CWnd*)((nint)form + 1152));
        DDX_Control(pDX, 1254, (CWnd*)((nint)form + 1232));
        DDX_Control(pDX, 1265, (CWnd*)((nint)form + 1312));
        DDX_Control(pDX, 1253, (CWnd*)((nint)form + 1392));
        DDX_Control(pDX, 1264, (CWnd*)((nint)form + 1516));
        DDX_Control(pDX, 1269, (CWnd*)((nint)form + 1620));
        DDX_Control(pDX, 1268, (CWnd*)((nint)form + 1700));
        DDX_Control(pDX, 1938, (CWnd*)((nint)form + 3208));
        DDX_Control(pDX, 2018, (CWnd*)((nint)form + 3292));
    }
    public static unsafe int isu(CFormInvoice* form, uint wParam, int lParam) {
        return 1;
    }
    public static unsafe void isv(CFormInvoice* form) {
        idj((CExDataForm*)form);
    }
    public static unsafe void itd(CFormInvoice* form, tagNMHDR* pNMHDR, int* pResult) {
        // Sends message 4875 to the value stored 28 bytes into the control at 1152 and calls itc
        // only when that returns 0.
        if (SendMessageA(*(int*)((nint)form + 1180), 4875u, 0u, 0) == 0) {
            itc(form);
        }
        *pResult = 0;
    }
    /// <summary>
    /// Uses the count returned from the list control at 1044 as the loop bound and applies mku with
    /// 2u, 2u and mkv with 1 to each item. A count of 0 leaves the list unchanged.
    /// </summary>
    public static unsafe void itk(CFormInvoice* form) {
        int itemCount = SendMessageA(*(int*)((nint)form + 1072), 4100u, 0u, 0);
        CListCtrl* listCtrl = (CListCtrl*)((nint)form + 1044);
        for (int item = 0; item < itemCount; item++) {
            mku(listCtrl, item, 2u, 2u);
            mkv(listCtrl, item, 1);
        }
    }
    public static unsafe void itq(CFormInvoice* form, tagNMHDR* pNMHDR, int* pResult) {
        // The first block runs only while the control at 404 is visible and the flag at 3184 is 0.
        // Access check 112 then decides whether mix enables that control, but isv runs either way.
        if (IsWindowVisible(*(int*)((nint)form + 432)) != 0 && *(int*)((nint)form + 3184) == 0) {
            if (HasModifyAccess(112L) != 0) {
                mix((CWnd*)((nint)form + 404), 1);
            }
            isv(form);
        }
        // Per-item state handling runs only when bit 4 is set in the result of message 4151 sent
        // to the list control.
        if ((SendMessageA(*(int*)((nint)form + 1072), 4151u, 0u, 0) & 4) != 0) {
            CListCtrl* listCtrl = (CListCtrl*)((nint)form + 1044);
            // pNMHDR is read as a list-view change notification, with the item index at byte 12,
            // the new state at 20 and the old state at 24.
            int item = *(int*)((nint)pNMHDR + 12);
            uint newState = (uint)(*(int*)((nint)pNMHDR + 20));
            uint oldState = (uint)(*(int*)((nint)pNMHDR + 24));
            // The branches are exclusive and checked in order. For example, newState 0x2002 with
            // mkw returning 0 only calls mkv(item, 1), and the 8192 branch is skipped. A mkw
            // result other than 0 or 1 falls through the first two tests.
            if ((newState & 2u) != 0u && mkw(listCtrl, item) == 0) {
                mkv(listCtrl, item, 1);
            } else if ((oldState & 2u) != 0u && mkw(listCtrl, item) == 1) {
                mkv(listCtrl, item, 0);
            } else if ((newState & 8192u) != 0u) {
                mku(listCtrl, item, 2u, 2u);
            } else if ((newState & 4096u) != 0u) {
                mku(listCtrl, item, 0u, 2u);
            }
        }
        *pResult = 0;
    }
    public static unsafe void itt(CFormInvoice* form, tagNMHDR* pNMHDR, int* pResult) {
        *pResult = 0;
    }
    public static unsafe void itu(CFormInvoice* form, tagNMHDR* pNMHDR, int* pResult) {
        *pResult = 0;
    }
    /// <summary>
    /// Applies the same bEnable to six controls through mix. The ID 1253 control at 1392 is also
    /// the target of error 1000 in ivg.
    /// </summary>
    public static unsafe void itw(CFormInvoice* form, int bEnable) {
        mix((CWnd*)((nint)form + 1392), bEnable);
        mix((CWnd*)((nint)form + 1232), bEnable);
        mix((CWnd*)((nint)form + 1620), bEnable);
        mix((CWnd*)((nint)form + 1700), bEnable);
        mix((CWnd*)((nint)form + 1516), bEnable);
        mix((CWnd*)((nint)form + 324), bEnable);
    }
    public static unsafe void iuc(CFormInvoice* form, tagNMHDR* pNMHDR, int* pResult) {
        isv(form);
        *pResult = 0;
    }
    /// <summary>
    /// IDs 1000 and 1001 are drawn by iuj; every other ID goes to mjq with the form as a CWnd.
    /// </summary>
    public static unsafe void iui(CFormInvoice* form, int iCtrlID, tagDRAWITEMSTRUCT* lpDIS) {
        if (iCtrlID == 1000 || iCtrlID == 1001) {
            iuj(form, iCtrlID, lpDIS);
        } else {
            mjq((CWnd*)form, iCtrlID, lpDIS);
        }
    }
    /// <summary>
    /// Runs mhh on the view first, then iul, then ium, in that fixed order.
    /// </summary>
    public static unsafe void iuk(CFormInvoice* form) {
        mhh((CView*)form);
        iul(form);
        ium(form);
    }
    /// <summary>
    /// Walks the list whose head pointer sits at 3064, which is offset 4 of the list at 3060; each
    /// node keeps its next pointer at 0 and its data at 8. Returns the first payment whose leading
    /// 64-bit value equals qwID, or null after the last node. No node is changed.
    /// </summary>
    public static unsafe PaymentInfo* iux(CFormInvoice* form, long* qwID) {
        __POSITION* position = (__POSITION*)*(int*)((nint)form + 3064);
        long id = *qwID;
        while (position != null) {
            __POSITION* current = position;
            // The next link is taken before the current node is examined.
            position = (__POSITION*)*(int*)position;
            PaymentInfo* payment = (PaymentInfo*)*(int*)((nint)current + 8);
            if (*(long*)payment == id) {
                return payment;
            }
        }
        return null;
    }
    /// <summary>
    /// Finds the first payment with this ID and removes its node from the list at 3060. A negative
    /// ID is freed with iuz and delete; for a non-negative one, the int at 28 is set to 1 and the
    /// payment is added to the list at 3088. So ID -3 is destroyed, while ID 42 is kept in the
    /// second list. With no match, both lists stay unchanged.
    /// </summary>
    public static unsafe void iuy(CFormInvoice* form, long* qwID) {
        __POSITION* position = (__POSITION*)*(int*)((nint)form + 3064);
        while (position != null) {
            __POSITION* current = position;
            position = (__POSITION*)*(int*)position;
            PaymentInfo* payment = (PaymentInfo*)*(int*)((nint)current + 8);
            if (*(long*)payment == *qwID) {
                if (*(long*)payment < 0L) {
                    iuz(payment);
                    delete((void*)payment);
                } else {
                    *(int*)((nint)payment + 28) = 1;
                    mfy((CPtrList*)((nint)form + 3088), (void*)payment);
                }
                // Only the node is removed here. The method then returns, so at most one entry is
                // handled per call.
                mli((CPtrList*)((nint)form + 3060), current);
                return;
            }
        }
    }
    public static unsafe void ivc(CFormInvoice* form) {
        itr(form);
    }
    /// <summary>
    /// ivd and ive pass the same XML to ivh but target different co fields, at 3144 and 3116.
    /// </summary>
    public static unsafe void ivd(CFormInvoice* form, string gcsXml) {
        ivh(form, (co*)((nint)form + 3144), gcsXml);
    }
    public static unsafe void ive(CFormInvoice* form, string gcsXml) {
        ivh(form, (co*)((nint)form + 3116), gcsXml);
    }
    /// <summary>
    /// Only code 1000 selects a control, the one with ID 1253.
    /// </summary>
    public static unsafe void ivg(CFormInvoice* form, int* iError) {
        if (*iError == 1000) {
            CWnd* errorCtrl = mgt((CWnd*)form, 1253);
            if (errorCtrl != null) {
                mgi(errorCtrl);
            }
        }
    }
    /// <summary>
    /// Frees every non-null payment in the list with iuz and then delete, and only afterwards calls
    /// mgn on the list itself; null entries are skipped. The head is read at offset 4, as in iux.
    /// </summary>
    public static unsafe void FreeListMemory(it* lst) {
        __POSITION* position = (__POSITION*)*(int*)((nint)lst + 4);
        while (position != null) {
            __POSITION* current = position;
            position = (__POSITION*)*(int*)position;
            PaymentInfo* payment = (PaymentInfo*)*(int*)((nint)current + 8);
            if (payment != null) {
                iuz(payment);
                delete((void*)payment);
            }
        }
        // The nodes still point at freed payments until mgn runs, so nothing may read them in
        // between.
        mgn((CPtrList*)lst);
    }
    /// <summary>
    /// A null string is passed on with length 0 instead of calling strlen. ivl uses gqn and ivm
    /// uses gkh on the same field at 16, which the parameter names call the WHERE part; ivn and ivo
    /// write the fields at 12 and 8 with gkh.
    /// </summary>
    public static unsafe void ivl(CPaging* paging, sbyte* sSQLWhere) {
        int length = sSQLWhere == null ? 0 : (int)strlen(sSQLWhere);
        gqn((ATL.h*)((nint)paging + 16), sSQLWhere, length);
    }
    public static unsafe void ivm(CPaging* paging, sbyte* sSQLWhere) {
        int length = sSQLWhere == null ? 0 : (int)strlen(sSQLWhere);
        gkh((ATL.h*)((nint)paging + 16), sSQLWhere, length);
    }
    public static unsafe void ivn(CPaging* paging, sbyte* sSQLFrom) {
        int length = sSQLFrom == null ? 0 : (int)strlen(sSQLFrom);
        gkh((ATL.h*)((nint)paging + 12), sSQLFrom, length);
    }
    public static unsafe void ivo(CPaging* paging, sbyte* sSQLSelect) {
        int length = sSQLSelect == null ? 0 : (int)strlen(sSQLSelect);
        gkh((ATL.h*)((nint)paging + 8), sSQLSelect, length);
    }
    /// <summary>
    /// Copies every field from offset 8 to 56 of Other into matrix: four 64-bit values, three ATL.h
    /// fields through gkk, one byte and one int. The first 8 bytes keep their old value. Returns
    /// matrix so the call can be chained.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe CMatrixData* ivq(CMatrixData* matrix, CMatrixData* Other) {
        *(long*)((nint)matrix + 8) = *(long*)((nint)Other + 8);
        *(long*)((nint)matrix + 16) = *(long*)((nint)Other + 16);
        *(long*)((nint)matrix + 24) = *(long*)((nint)Other + 24);
        *(long*)((nint)matrix + 32) = *(long*)((nint)Other + 32);
        gkk((ATL.h*)((nint)matrix + 40), (ATL.h*)((nint)Other + 40));
        gkk((ATL.h*)((nint)matrix + 44), (ATL.h*)((nint)Other + 44));
        gkk((ATL.h*)((nint)matrix + 48), (ATL.h*)((nint)Other + 48));
        *(sbyte*)((nint)matrix + 52) = *(sbyte*)((nint)Other + 52);
        *(int*)((nint)matrix + 56) = *(int*)((nint)Other + 56);
        return matrix;
    }
    /// <summary>
    /// ivs and ivu write and read the 64-bit value at offset 8, which is the first field ivq
    /// copies.
    /// </summary>
    public static unsafe void ivs(CMatrixData* matrix, long qwID) {
        *(long*)((nint)matrix + 8) = qwID;
    }
    public static unsafe long ivu(CMatrixData* matrix) {
        return *(long*)((nint)matrix + 8);
    }
    /// <summary>
    /// idh runs on the base form before the five controls are bound.
    /// </summary>
    public static unsafe void iwg(CFormMatrixApprove* form, CDataExchange* pDX) {
        idh((CExDataForm*)form, pDX);
        DDX_Control(pDX, 1950, (CWnd*)((nint)form + 160));
        DDX_Control(pDX, 1954, (CWnd*)((nint)form + 240));
        DDX_Control(pDX, 1951, (CWnd*)((nint)form + 320));
        DDX_Control(pDX, 1952, (CWnd*)((nint)form + 400));
        DDX_Control(pDX, 1953, (CWnd*)((nint)form + 480));
    }
    public static unsafe void iwj(CFormMatrixApprove* form, uint nType, int cx, int cy) {
        // mlq handles the resize first, then iwk runs with the new size already applied.
        mlq((CScrollView*)form, nType, cx, cy);
        iwk(form);
    }
    /// <summary>
    /// Turns iwv's result into 1 or 0, so any nonzero value counts as true; iwx calls iwv and
    /// ignores the result.
    /// </summary>
    public static unsafe uint iwr(CFormMatrixApprove* form) {
        return iwv(form) != 0 ? 1u : 0u;
    }
    public static unsafe int iws(CFormMatrixApprove* form) {
        return 1;
    }
    public static unsafe long iwt(CFormMatrixApprove* form) {
        return 0L;
    }
    public static unsafe int iwu(CFormMatrixApprove* form, uint wParam, int lParam) {
        return 1;
    }
    public static unsafe void iwx(CFormMatrixApprove* form, tagNMHDR* pNMHDR, int* pResult) {
        iwv(form);
        *pResult = 0;
    }
    /// <summary>
    /// Message 4108, sent with uint.MaxValue and 2 to the control at 240 (ID 1954), counts as true
    /// unless it returns -1. In that case button 1 follows read access 114 and button 2 follows
    /// delete access 114, each enabled only when its check returns exactly 1. A -1 result disables
    /// both.
    /// </summary>
    public static unsafe void iwy(CFormMatrixApprove* form, tagNMHDR* pNMHDR, int* pResult) {
        if (SendMessageA(*(int*)((nint)form + 268), 4108u, uint.MaxValue, 2) + 1 != 0) {
            if (HasReadAccess(114L) == 1) {
                ixa(form, 1, 1);
            } else {
                ixa(form, 1, 0);
            }
            if (HasDeleteAccess(114L) == 1) {
                ixa(form, 2, 1);
            } else {
                ixa(form, 2, 0);
            }
        } else {
            ixa(form, 1, 0);
            ixa(form, 2, 0);
        }
        *pResult = 0;
    }
    /// <summary>
    /// Enables the control at 320 (ID 1951) only when HasModifyAccess(114) returns exactly 1; any
    /// other value disables it.
    /// </summary>
    public static unsafe void iwz(CFormMatrixApprove* form) {
        if (HasModifyAccess(114L) == 1) {
            mix((CWnd*)((nint)form + 320), 1);
        } else {
            mix((CWnd*)((nint)form + 320), 0);
        }
    }
    /// <summary>
    /// Button 1 is the control at 400 and button 2 the one at 480; any other number changes
    /// nothing. The focus is captured before mix runs, and when disabling, ixb gets that focus
    /// before the control's state changes.
    /// </summary>
    public static unsafe void ixa(CFormMatrixApprove* form, int iWhichButton, int bEnabled) {
        CWnd* focusWnd = mfa(GetFocus());
        if (iWhichButton != 1) {
            if (iWhichButton == 2) {
                if (bEnabled == 0) {
                    ixb(form, focusWnd, (CWnd*)((nint)form + 480));
                }
                mix((CWnd*)((nint)form + 480), bEnabled);
            }
        } else {
            if (bEnabled == 0) {
                ixb(form, focusWnd, (CWnd*)((nint)form + 400));
            }
            mix((CWnd*)((nint)form + 400), bEnabled);
        }
    }
    /// <summary>
    /// Acts only when the focused window and the control share the int at offset 28. In that case
    /// gqt(form, focus, 0) picks another control, which goes to mgi. A null argument, a different
    /// focus or a null from gqt does nothing.
    /// </summary>
    public static unsafe void ixb(CFormMatrixApprove* form, CWnd* pWndFocus, CWnd* pWndCtrlToDisable) {
        if (pWndFocus != null && pWndCtrlToDisable != null) {
            int focusHwnd = *(int*)((nint)pWndFocus + 28);
            CWnd* nextCtrl;
            int disableHwnd = *(int*)((nint)pWndCtrlToDisable + 28);
            if (focusHwnd == disableHwnd) {
                nextCtrl = gqt((CWnd*)form, pWndFocus, 0);
                if (nextCtrl != null) {
                    mgi(nextCtrl);
                }
            }
        }
    }
    /// <summary>
    /// ixi and ixs bind no controls.
    /// </summary>
    public static unsafe void ixi(CFormNavTab* form, CDataExchange* pDX) {
    }
    public static unsafe void ixs(CFormNull* form, CDataExchange* pDX) {
    }
    /// <summary>
    /// Binds six controls; the one at 160 with ID 1439 is reused by iyg, iyh and iyo.
    /// </summary>
    public static unsafe void ixz(CFormOvertime* form, CDataExchange* pDX) {
        DDX_Control(pDX, 1439, (CWnd*)((nint)form + 160));
        DDX_Control(pDX, 1440, (CWnd*)((nint)form + 264));
        DDX_Control(pDX, 1060, (CWnd*)((nint)form + 368));
        DDX_Control(pDX, 1063, (CWnd*)((nint)form + 448));
        DDX_Control(pDX, 1910, (CWnd*)((nint)form + 528));
        DDX_Control(pDX, 1942, (CWnd*)((nint)form + 1680));
    }
    public static unsafe int iyd(CFormOvertime* form, uint wParam, int lParam) {
        return 1;
    }
    public static unsafe void iyf(CFormOvertime* form) {
        idj((CExDataForm*)form);
    }
    public static unsafe int iyg(CFormOvertime* form, uint wParam, int lParam) {
        mgi((CWnd*)((nint)form + 160));
        return 1;
    }
    /// <summary>
    /// Reads pMsg as a MSG. When its message field is 256 and its wParam is 9, HandleTab gets the
    /// controls at 160 and 1304 with the form, and a nonzero result is returned without calling
    /// mlp. Any other message, or a 0 from HandleTab, goes to mlp.
    /// </summary>
    public static unsafe int iyh(CFormOvertime* form, tagMSG* pMsg) {
        if (*(int*)((nint)pMsg + 4) == 256 && *(int*)((nint)pMsg + 8) == 9) {
            int handled = HandleTab((CWnd*)((nint)form + 160), (CWnd*)((nint)form + 1304), (CWnd*)form);
            if (handled != 0) {
                return handled;
            }
        }
        return mlp((CFormView*)form, pMsg);
    }
    /// <summary>
    /// mfk gets the control at 368 (ID 1060) with 9 only when wParam equals the int at offset 28 of
    /// the control at 752; 1 is returned in every case.
    /// </summary>
    public static unsafe int iyj(CFormOvertime* form, uint wParam, int lParam) {
        CWnd* sourceCtrl = (CWnd*)((nint)form + 752);
        int sourceHwnd = sourceCtrl == null ? 0 : *(int*)((nint)sourceCtrl + 28);
        if ((int)wParam == sourceHwnd) {
            mfk((CWnd*)((nint)form + 368), 9);
        }
        return 1;
    }
    public static unsafe int iyl(CFormOvertime* form) {
        return 1;
    }
    /// <summary>
    /// Codes 700 and 701 select control 1439, the same one iyg passes to mgi at offset 160.
    /// </summary>
    public static unsafe void iyo(CFormOvertime* form, int* iError) {
        CWnd* errorCtrl;
        int errorCode = *iError;
        if (errorCode >= 700 && errorCode <= 701) {
            errorCtrl = mgt((CWnd*)form, 1439);
            if (errorCtrl != null) {
                mgi(errorCtrl);
            }
        }
    }
}
