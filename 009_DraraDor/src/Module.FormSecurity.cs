/*
 * Drives the security form's permission check boxes and writes their states back into the
 * permission set at offset 160 for the principal ID at offset 152. jbz and jca set the check and
 * enabled state of the four boxes bound to 1847, 1837, 1838 and 1839 and of the box bound to 1841.
 * jcb and jcc later read those same boxes to rebuild the bits of each entry in two lists. A check
 * state of 1 grants the bit or takes it from the defaults, 2 keeps the stored bit, and 0 leaves it
 * clear. jcd shows a message instead of refreshing for principal IDs below 100 other than -1.
 */
using System;
using trackit2;
using System.Web.Services;
using System.Web.Services.Description;

/// <summary>
/// Summary description for CFormSecurity
/// </summary>
partial class Module
{
    public static unsafe void jbo(CFormSecurity* d, CDataExchange* pDX)
    {
        // Each box's window handle sits 28 bytes after its member, e.g. 712 + 28 = 740 for ID 1847
        // and 1032 + 28 = 1060 for ID 1841; jbz, jca, jcb and jcc use those handles.
        DDX_Control(pDX, 1835, (CWnd*)((nint)d + 272));
        DDX_Control(pDX, 1836, (CWnd*)((nint)d + 376));
        DDX_Control(pDX, 1832, (CWnd*)((nint)d + 480));
        DDX_Control(pDX, 1834, (CWnd*)((nint)d + 596));
        DDX_Control(pDX, 1847, (CWnd*)((nint)d + 712));
        DDX_Control(pDX, 1837, (CWnd*)((nint)d + 792));
        DDX_Control(pDX, 1838, (CWnd*)((nint)d + 872));
        DDX_Control(pDX, 1839, (CWnd*)((nint)d + 952));
        DDX_Control(pDX, 1841, (CWnd*)((nint)d + 1032));
        DDX_Control(pDX, 1063, (CWnd*)((nint)d + 1112));
        DDX_Control(pDX, 1946, (CWnd*)((nint)d + 1192));
    }

    public static unsafe int jbr(CFormSecurity* d)
    {
        return 1;
    }

    public static unsafe int jbu(CFormSecurity* d, uint wParam, int lParam)
    {
        return 1;
    }

    public static unsafe int jbv(CFormSecurity* d, uint wParam, int lParam)
    {
        mgi((CWnd*)((nint)d + 272));
        return 1;
    }

    public static unsafe void jbx(CFormSecurity* d)
    {
        idj((CExDataForm*)d);
    }

    public static unsafe void jbz(CFormSecurity* d, int iCheckedState, int bEnable)
    {
        // BM_SETCHECK (241) applies one shared state (0, 1 or 2) to all four permission boxes, and
        // mix then enables or disables the same four boxes together.
        SendMessageA(*(int*)((nint)d + 740), 241u, (uint)iCheckedState, 0);
        SendMessageA(*(int*)((nint)d + 820), 241u, (uint)iCheckedState, 0);
        SendMessageA(*(int*)((nint)d + 900), 241u, (uint)iCheckedState, 0);
        SendMessageA(*(int*)((nint)d + 980), 241u, (uint)iCheckedState, 0);
        mix((CWnd*)((nint)d + 712), bEnable);
        mix((CWnd*)((nint)d + 792), bEnable);
        mix((CWnd*)((nint)d + 872), bEnable);
        mix((CWnd*)((nint)d + 952), bEnable);
    }

    public static unsafe void jca(CFormSecurity* d, int iCheckedState, int bEnable)
    {
        // This does the same as jbz for the single box bound to 1841, which jcc reads back.
        SendMessageA(*(int*)((nint)d + 1060), 241u, (uint)iCheckedState, 0);
        mix((CWnd*)((nint)d + 1032), bEnable);
    }

    /// <summary>
    /// Walks the list whose head node pointer is at offset 220. Each node keeps its next pointer at
    /// offset 0 and an entry ID (a long) at offset 8. The next pointer is read before the node is
    /// used, and an empty list writes nothing.
    /// </summary>
    public static unsafe int jcb(CFormSecurity* d)
    {
        long num;
        __POSITION* item = *(__POSITION**)(((nint)d + 220));
        if (item != null)
        {
            do
            {
                var pos = item;
                item = *(__POSITION**)item;
                long num3 = *(long*)((nint)pos + 8);
                // fields holds the stored bits for this principal and entry, and defaultStates
                // (below) holds the defaults from the list at offset 1372.
                long fields = mdf((CSecurityPermissions*)((nint)d + 160), *(long*)((nint)d + 152), num3);
                // num is rebuilt from zero for each entry, so it only ever holds bits 2, 4, 8 and
                // 16, one per box.
                num = 0L;

                CFormSecurity* ptr4 = (CFormSecurity*)((nint)d + 1372);
                long defaultStates = mdq((CSecurityDefaultAccessList*)ptr4, num3);
                CFormSecurity* ptr = (CFormSecurity*)((nint)d + 740);
                // Example: fields = 6, defaults = 10, and the boxes read 1, 2, 0, 1. Bit 2 comes
                // from the defaults (10 & 2 = 2), bit 4 is kept from fields (6 & 4 = 4), bit 8
                // stays clear and bit 16 is 10 & 16 = 0, so num = 6.
                int iCheck = SendMessageA(*(int*)ptr, 240, 0, 0);
                switch (iCheck)
                {
                    case 1:
                        num |= defaultStates & 2L;
                        break;
                    case 2:
                        num |= fields & 2L;
                        break;
                }

                CFormSecurity* ptr2 = (CFormSecurity*)((nint)d + 820);
                iCheck = SendMessageA(*(int*)ptr2, 240, 0, 0);
                switch (iCheck)
                {
                    case 1:
                        num |= defaultStates & 4L;
                        break;
                    case 2:
                        num |= fields & 4L;
                        break;
                }

                CFormSecurity* ptr3 = (CFormSecurity*)((nint)d + 900);
                iCheck = SendMessageA(*(int*)ptr3, 240, 0, 0);
                switch (iCheck)
                {
                    case 1:
                        num |= defaultStates & 8L;
                        break;
                    case 2:
                        num |= fields & 8L;
                        break;
                }

                CFormSecurity* ptr5 = (CFormSecurity*)((nint)d + 980);
                iCheck = SendMessageA(*(int*)ptr5, 240, 0, 0);
                switch (iCheck)
                {
                    case 1:
                        num |= defaultStates & 16L;
                        break;
                    case 2:
                        num |= fields & 16L;
                        break;
                }

                // The rebuilt bits are written back for the same principal and entry. Every entry
                // in the list gets the same box states.
                mdl((CSecurityPermissions*)((nint)d + 160), *(long*)((nint)d + 152), num3, num);
            }
            while (item != null);
        }
        return 1;
    }

    /// <summary>
    /// Walks the list at offset 248 the same way and rebuilds only bit 1 from the box bound to
    /// 1841.
    /// </summary>
    public static unsafe int jcc(CFormSecurity* d)
    {
        long fields;
        __POSITION* item = *(__POSITION**)(((nint)d + 248));
        if (item != null)
        {
            do
            {
                var pos = item;
                item = *(__POSITION**)item;
                long num3 = *(long*)((nint)pos + 8);
                fields = mdf((CSecurityPermissions*)((nint)d + 160), *(long*)((nint)d + 152), num3);
                long perms = 0L;
                CFormSecurity* ptr = (CFormSecurity*)((nint)d + 1060);

                // Unlike jcb, state 1 grants bit 1 outright instead of taking it from defaults.
                // State 2 keeps the stored bit, and any other state writes 0.
                int iCheck = SendMessageA(*(int*)ptr, 240, 0, 0);
                switch (iCheck)
                {
                    case 1:
                        perms = 1L;
                        break;
                    case 2:
                        perms = fields & 1L;
                        break;
                    default:
                        perms = 0L;
                        break;
                }
                mdl((CSecurityPermissions*)((nint)d + 160), *(long*)((nint)d + 152), num3, perms);
            }
            while (item != null);
        }
        return 1;
    }

    public static unsafe void jcd(CFormSecurity* d)
    {
        // Example: an ID of 5 shows the message and unchecks the box, while 100 or -1 refreshes
        // through jbx.
        var uid = *(long*)((nint)d + 152);
        if (uid < 100L && uid != -1L)
        {
            // The message box takes a numeric string resource ID.
            AfxMessageBox(61019u, 0u, uint.MaxValue);
            // BM_SETCHECK 0 goes to the handle at 1112 + 28, the control bound to 1063.
            SendMessageA(*(int*)((nint)d + 1140), 241u, 0u, 0);
        }
        else
        {
            jbx(d);
        }
    }

    public static unsafe int jce(CFormSecurity* d, tagMSG* pMsg)
    {
        if (*(int*)((nint)pMsg + 4) == 256)
        {
            if (*(int*)((nint)pMsg + 8) == 9)
            {
                // Any nonzero HandleTab result is reported as 1 rather than passed through, and
                // otherwise mlp handles the message.
                if (HandleTab((CWnd*)((nint)d + 272), (CWnd*)((nint)d + 1112), (CWnd*)d) != 0)
                    return 1;
            }
        }
        return mlp((CFormView*)d, pMsg);
    }

    public static unsafe void jcf(CFormSecurity* d, int* iError)
    {
        int a = *(int*)iError;
        // Only codes 600 and 601 move focus, to ID 1835, and only when mgt finds that child.
        if (a >= 600 && a <= 601)
        {
            CWnd* pWnd = mgt((CWnd*)d, 1835);
            if (pWnd != null)
            {
                mgi(pWnd);
            }
        }
    }
}
