/*
 * Binds the region form's controls, refreshes the form through idj, and manages focus. Initial
 * focus goes to the control at offset 160. Tab is routed through HandleTab between that control
 * and the one at offset 1040. Error codes 1100 and 1101 return focus to ID 1455.
 */
using System;

/// <summary>
/// Summary description for CFormRegion
/// </summary>
partial class Module
{
    public static unsafe void jav(CFormRegion* d, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1455, (CWnd*)((nint)d + 160));
        DDX_Control(pDX, 1456, (CWnd*)((nint)d + 264));
        DDX_Control(pDX, 1109, (CWnd*)((nint)d + 372));
        DDX_Control(pDX, 1063, (CWnd*)((nint)d + 452));
        DDX_Control(pDX, 1913, (CWnd*)((nint)d + 532));
        DDX_Control(pDX, 1937, (CWnd*)((nint)d + 1416));
        DDX_Control(pDX, 2000, (CWnd*)((nint)d + 1500));
    }

    public static unsafe int jaz(CFormRegion* d, uint wParam, int lParam)
    {
        return 1;
    }

    public static unsafe void jbb(CFormRegion* d)
    {
        idj((CExDataForm*)d);
    }

    public static unsafe int jbc(CFormRegion* d, uint wParam, int lParam)
    {
        mgi((CWnd*)((nint)d + 160));
        return 1;
    }

    public static unsafe int jbd(CFormRegion* d, tagMSG* pMsg)
    {
        // Only WM_KEYDOWN (256) with VK_TAB (9) reaches HandleTab. A nonzero result is returned
        // directly, and anything else goes on to mlp.
        if (*(int*)((nint)pMsg + 4) == 256)
        {
            if (*(int*)((nint)pMsg + 8) == 9)
            {
                int a = HandleTab((CWnd*)((nint)d + 160), (CWnd*)((nint)d + 1040), (CWnd*)d);
                if (a != 0)
                    return a;
            }
        }
        return mlp((CFormView*)d, pMsg);
    }

    public static unsafe int jbf(CFormRegion* d)
    {
        return 1;
    }

    public static unsafe void jbi(CFormRegion* d, int* iError)
    {
        int a = *(int*)iError;
        // Exactly two codes, 1100 and 1101, move focus. A missing child (null from mgt) is
        // skipped.
        if (a >= 1100 && a <= 1101)
        {
            CWnd* pWnd = mgt((CWnd*)d, 1455);
            if (pWnd != null)
            {
                mgi(pWnd);
            }
        }
    }
}
