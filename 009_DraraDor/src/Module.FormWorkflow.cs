/*
 * Binds the workflow form's controls, refreshes the form through idj, and manages focus. Error
 * codes 2000 and 2001 focus ID 1132, and 2002 focuses 1673. Teardown calls the base view's mhh and
 * then releases two graphics members only if they hold a handle. jhl and jhm simulate a left click
 * on the controls bound to 1609 and 1610.
 */
using System;

/// <summary>
/// Summary description for CFormWorkflow
/// </summary>
partial class Module
{
    public static unsafe void jgs(CFormWorkflow* d, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1132, (CWnd*)((nint)d + 532));
        DDX_Control(pDX, 1607, (CWnd*)((nint)d + 636));
        DDX_Control(pDX, 1673, (CWnd*)((nint)d + 740));
        DDX_Control(pDX, 1094, (CWnd*)((nint)d + 856));
        DDX_Control(pDX, 1609, (CWnd*)((nint)d + 212));
        DDX_Control(pDX, 1610, (CWnd*)((nint)d + 292));
        DDX_Control(pDX, 1613, (CWnd*)((nint)d + 972));
        DDX_Control(pDX, 1063, (CWnd*)((nint)d + 1052));
        DDX_Control(pDX, 1948, (CWnd*)((nint)d + 1132));
        DDX_Control(pDX, 1657, (CWnd*)((nint)d + 372));
        DDX_Control(pDX, 1608, (CWnd*)((nint)d + 452));
    }

    /// <summary>
    /// DumpPickList is applied to the two pick-list controls bound to 1673 and 1094 before 1 is
    /// returned.
    /// </summary>
    public static unsafe int jgw(CFormWorkflow* d)
    {
        DumpPickList((CWnd*)((nint)d + 740));
        DumpPickList((CWnd*)((nint)d + 856));
        return 1;
    }

    public static unsafe int jgy(CFormWorkflow* d, uint wParam, int lParam)
    {
        return 1;
    }

    public static unsafe int jha(CFormWorkflow* d, uint wParam, int lParam)
    {
        mgi((CWnd*)((nint)d + 532));
        return 1;
    }

    public static unsafe void jhf(CFormWorkflow* d)
    {
        idj((CExDataForm*)d);
    }

    public static unsafe int jhh(CFormWorkflow* d, tagMSG* pMsg)
    {
        if (*(int*)((nint)pMsg + 4) == 256)
        {
            if (*(int*)((nint)pMsg + 8) == 9)
            {
                // The HandleTab result is discarded, so every message, Tab included, reaches mlp.
                HandleTab((CWnd*)((nint)d + 532), (CWnd*)((nint)d + 1052), (CWnd*)d);
            }
        }
        return mlp((CFormView*)d, pMsg);
    }

    public static unsafe void jhi(CFormWorkflow* d, int* iError)
    {
        int a = *(int*)iError;
        // Codes below 2000 return early. 2000 and 2001 pick ID 1132, 2002 picks 1673, and anything
        // above 2002 returns without moving focus.
        if (a >= 2000)
        {
            CWnd* pWnd;
            if (a <= 2001)
            {
                pWnd = mgt((CWnd*)d, 1132);
            }
            else
            {
                if (a != 2002)
                {
                    return;
                }
                pWnd = mgt((CWnd*)d, 1673);
            }
            if (pWnd != null)
            {
                mgi(pWnd);
            }
        }
    }

    public static unsafe void jhk(CFormWorkflow* d)
    {
        mhh((CView*)d);

        void* pReq = (CFormWorkflow*)((nint)d + 188);
        // The image list at offset 188 is released through mjr only when the int 4 bytes into it
        // is nonzero.
        if (pReq != null && *(int*)((nint)pReq + 4) != 0)
        {
            mjr((CImageList*)((nint)d + 188));
        }

        void* pFont = (CFormWorkflow*)((nint)d + 196);
        // In the same way, the GDI object at offset 196 goes to mgb only when its int at offset 4
        // is nonzero.
        if (pFont != null && *(int*)((nint)pFont + 4) != 0)
        {
            mgb((CGdiObject*)((nint)d + 196));
        }
    }

    public static unsafe void jhl(CFormWorkflow* d)
    {
        // Message 513 is WM_LBUTTONDOWN, sent to the handle at 212 + 28, the control bound to
        // 1609. jhm does the same for 1610 (292 + 28).
        SendMessageA(*(int*)((nint)d + 240), 513u, 0u, 0);
    }

    public static unsafe void jhm(CFormWorkflow* d)
    {
        SendMessageA(*(int*)((nint)d + 320), 513u, 0u, 0);
    }
}
