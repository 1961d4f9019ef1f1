/*
 * Binds the task form's controls plus one text value, refreshes the form through idj, and manages
 * focus. Initial focus goes to the control at offset 160. A notification from the member at offset
 * 892 also triggers mfk on the control bound to 1060. Error codes 1500 and 1501 focus ID 1110.
 */
using System;

/// <summary>
/// Summary description for CFormTask
/// </summary>
partial class Module
{
    public static unsafe void jde(CFormTask* d, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1110, (CWnd*)((nint)d + 160));
        DDX_Control(pDX, 1122, (CWnd*)((nint)d + 264));
        DDX_Control(pDX, 1127, (CWnd*)((nint)d + 388));
        DDX_Control(pDX, 1457, (CWnd*)((nint)d + 468));
        DDX_Control(pDX, 1060, (CWnd*)((nint)d + 572));
        DDX_Control(pDX, 1109, (CWnd*)((nint)d + 652));
        DDX_Control(pDX, 1063, (CWnd*)((nint)d + 732));
        DDX_Control(pDX, 1914, (CWnd*)((nint)d + 812));
        DDX_Control(pDX, 1860, (CWnd*)((nint)d + 1776));
        DDX_Control(pDX, 1935, (CWnd*)((nint)d + 1900));
        // DDX_Text exchanges the value at offset 1984 with control 2023, unlike the DDX_Control
        // calls above, which only link controls.
        DDX_Text(pDX, 2023, (ATL.g*)((nint)d + 1984));
    }

    public static unsafe int jdi(CFormTask* d, uint wParam, int lParam)
    {
        return 1;
    }

    public static unsafe void jdj(CFormTask* d)
    {
        idj((CExDataForm*)d);
    }

    public static unsafe int jdl(CFormTask* d, uint wParam, int lParam)
    {
        mgi((CWnd*)((nint)d + 160));
        return 1;
    }

    public static unsafe int jdp(CFormTask* d, uint wParam, int lParam)
    {
        int a;
        CFormTask* item = (CFormTask*)((nint)d + 892);
        if (item == null)
            a = 0;
        else
            a = *(int*)((nint)item + 28);

        // wParam is compared with the handle stored 28 bytes into the member at offset 892. Only a
        // match calls mfk with 9 on the control at offset 572, but the refresh through idj below
        // happens for every call.
        if ((int)wParam == a)
        {
            mfk((CWnd*)((nint)d + 572), 9);
        }
        idj((CExDataForm*)d);
        return 1;
    }

    public static unsafe int jdq(CFormTask* d)
    {
        return 1;
    }

    public static unsafe void jdt(CFormTask* d, int* iError)
    {
        int a = *(int*)iError;

        // Only codes 1500 and 1501 move focus. A null from mgt leaves focus unchanged.
        if (a >= 1500 && a <= 1501)
        {
            CWnd* pWnd = mgt((CWnd*)d, 1110);
            if (pWnd != null)
            {
                mgi(pWnd);
            }
        }
    }
}
