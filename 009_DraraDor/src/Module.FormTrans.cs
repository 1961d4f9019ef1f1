/*
 * Binds the transaction form's controls, tracks editing through flags at offsets 148 and 2048, and
 * fills the custom-field control at offset 1648 once, from a timer. jgg is reached directly
 * through jgd or from the timer callback jgf. It kills the timer whose ID is at 2032 and, guarded
 * by the flags at 2036 and 2040, runs the fill sequence only once. jgl keeps the box bound to 1685
 * in step with a billable flag and calls jfw only when the box changes.
 */
using System;

/// <summary>
/// Summary description for CFormTrans
/// </summary>
partial class Module
{
    public static unsafe void jfg(CFormTrans* d, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1238, (CWnd*)((nint)d + 160));
        DDX_Control(pDX, 1173, (CWnd*)((nint)d + 308));
        DDX_Control(pDX, 1175, (CWnd*)((nint)d + 432));
        DDX_Control(pDX, 1236, (CWnd*)((nint)d + 620));
        DDX_Control(pDX, 1237, (CWnd*)((nint)d + 700));
        DDX_Control(pDX, 1118, (CWnd*)((nint)d + 780));
        DDX_Control(pDX, 1229, (CWnd*)((nint)d + 888));
        DDX_Control(pDX, 1228, (CWnd*)((nint)d + 972));
        DDX_Control(pDX, 1915, (CWnd*)((nint)d + 1056));
        DDX_Control(pDX, 1739, (CWnd*)((nint)d + 1136));
        DDX_Control(pDX, 1740, (CWnd*)((nint)d + 1260));
        DDX_Control(pDX, 1811, (CWnd*)((nint)d + 2060));
        DDX_Control(pDX, 1685, (CWnd*)((nint)d + 2140));
    }

    public static unsafe int jfk(CFormTrans* d, uint wParam, int lParam)
    {
        return 1;
    }

    public static unsafe void jfm(CFormTrans* d)
    {
        idj((CExDataForm*)d);
    }

    public static unsafe void jfp(CFormTrans* d, tagNMHDR* pNMHDR, int* pResult)
    {
        // After jgi, the edit flag at 148 is set and the flag at 2048 is cleared. jfv sets both
        // flags to 1 instead.
        jgi(d);
        *(int*)((nint)d + 148) = 1;
        *(int*)((nint)d + 2048) = 0;
        *pResult = 0;
    }

    public static unsafe void jfq(CFormTrans* d, tagNMHDR* pNMHDR, int* pResult)
    {
        jgi(d);
        *(int*)((nint)d + 148) = 1;
        *(int*)((nint)d + 2048) = 0;
        *pResult = 0;
    }

    public static unsafe int jfs(CFormTrans* d)
    {
        return 1;
    }

    public static unsafe int jft(CFormTrans* d, uint wParam, int lParam)
    {
        mgi((CWnd*)((nint)d + 432));
        return 1;
    }

    public static unsafe void jfv(CFormTrans* d)
    {
        int a;
        CFormTrans* pWnd = (CFormTrans*)((nint)d + 160);
        if (pWnd == null)
            a = 0;
        else
            a = *(int*)((nint)pWnd + 28);

        // Both flags are set only when the window with focus is the control bound to 1238 (its
        // handle is 28 bytes into offset 160).
        if ((void*)GetFocus() == (void*)(uint)a)
        {
            *(int*)((nint)d + 148) = 1;
            *(int*)((nint)d + 2048) = 1;
        }
    }

    public static unsafe void jfx(CFormTrans* d)
    {
    }

    public static unsafe long jfz(CFormTrans* d)
    {
        // Negative results are clamped, so -1 becomes 0 and 42 stays 42.
        long num = jgk(d);
        if (num < 0L)
            num = 0L;

        return num;
    }

    public static unsafe void jgd(CFormTrans* d)
    {
        jgg(d);
    }

    public static unsafe void jge(CFormTrans* d)
    {
        CFormTrans* item = (CFormTrans*)((nint)d + 336);
        // Message 335 is sent to the handle at 308 + 28, the control bound to 1173, before jga
        // runs.
        SendMessageA(*(int*)item, 335, 0, 0);
        jga(d);
    }

    /// <summary>
    /// Has the shape of a timer callback. mlo maps the window handle back to the form, and a null
    /// result skips the fill.
    /// </summary>
    public static unsafe void jgf(HWND__* hWnd, uint uiMsg, uint idEvent, uint dwTime)
    {
        CFormTrans* item = (CFormTrans*)mlo(hWnd);
        if (item != null)
        {
            jgg(item);
        }
    }

    public static unsafe void jgg(CFormTrans* d)
    {
        int a;
        if (d == null)
            a = 0;
        else 
            a = *(int*)((nint)d + 28);

        // The timer is killed on every call, including calls after the fill has already run.
        KillTimer(a, (uint)(*(int*)((nint)d + 2032)));
        // 2036 marks a fill in progress and 2040 marks a finished fill. Once 2040 is 1, later
        // calls only kill the timer, and a call made during the fill cannot start it again.
        if (*(int*)((nint)d + 2036) != 1 && *(int*)((nint)d + 2040) != 1)
        {
            *(int*)((nint)d + 2036) = 1;
            // WM_SETREDRAW (11) with 0 suspends painting of the custom-field control's window
            // (1648 + 28) while it is filled. Redraw is turned back on with 1 before gnq and gpj
            // run.
            SendMessageA(*(int*)((nint)d + 1676), 11u, 0u, 0);
            *(long*)((nint)d + 1992) = jfz(d);
            CFormTrans* dwNewValue = (CFormTrans*)((nint)d + 1648);
            gou((CCustomFieldCtrl*)dwNewValue, 1);
            SendMessageA(*(int*)((nint)d + 1676), 11u, 1u, 0);
            gnq((CCustomFieldCtrl*)dwNewValue);
            gpj((CCustomFieldCtrl*)dwNewValue);
            jgb(d);
            *(int*)((nint)d + 2036) = 0;
            *(int*)((nint)d + 2040) = 1;
        }
    }

    public static unsafe void jgh(CFormTrans* d, int* iError)
    {
        int a = *(int*)iError;
        CWnd* pWnd;
        // Code 1900 focuses ID 1175, 1901 focuses 1173, and any other code returns without
        // changing focus.
        if (a != 1900)
        {
            if (a != 1901)
            {
                return;
            }
            pWnd = mgt((CWnd*)d, 1173);
        }
        else
        {
            pWnd = mgt((CWnd*)d, 1175);
        }
        if (pWnd != null)
        {
            mgi(pWnd);
        }
    }

    public static unsafe void jgl(CFormTrans* d, int bBillable)
    {
        // Example: with bBillable = 1 and the box unchecked, it is checked and jfw runs. If the
        // box is already checked, nothing happens. With bBillable = 0, only a box in state 1 is
        // cleared, so an indeterminate box (2) is left alone.
        if (bBillable != 0)
        {
            if (SendMessageA(*(int*)((nint)d + 2168), 240u, 0u, 0) == 0)
            {
                SendMessageA(*(int*)((nint)d + 2168), 241u, 1u, 0);
                jfw(d);
            }
        }
        else if (SendMessageA(*(int*)((nint)d + 2168), 240u, 0u, 0) == 1)
        {
            SendMessageA(*(int*)((nint)d + 2168), 241u, 0u, 0);
            jfw(d);
        }
    }
}
