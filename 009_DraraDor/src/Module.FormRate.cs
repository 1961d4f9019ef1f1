/*
 * Binds the rate form's controls, refreshes the form through idj, and manages focus. Initial focus
 * goes to the control at offset 160. Tab keystrokes are routed through HandleTab before normal
 * message translation. Error codes 900 and 901 send focus back to ID 1452.
 */
using System;

/// <summary>
/// Summary description for CFormRate
/// </summary>
partial class Module
{
    public static unsafe void izy(CFormRate* d, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1452, (CWnd*)((nint)d + 160));
        DDX_Control(pDX, 1453, (CWnd*)((nint)d + 264));
        DDX_Control(pDX, 1154, (CWnd*)((nint)d + 368));
        DDX_Control(pDX, 1153, (CWnd*)((nint)d + 484));
        DDX_Control(pDX, 1109, (CWnd*)((nint)d + 600));
        DDX_Control(pDX, 1340, (CWnd*)((nint)d + 680));
        DDX_Control(pDX, 1063, (CWnd*)((nint)d + 1240));
        DDX_Control(pDX, 1912, (CWnd*)((nint)d + 1320));
        DDX_Control(pDX, 1826, (CWnd*)((nint)d + 2500));
        DDX_Control(pDX, 1827, (CWnd*)((nint)d + 2580));
        DDX_Control(pDX, 1939, (CWnd*)((nint)d + 2660));
        DDX_Control(pDX, 1037, (CWnd*)((nint)d + 1400));
        DDX_Control(pDX, 1038, (CWnd*)((nint)d + 1480));
    }

    public static unsafe int jac(CFormRate* d, uint wParam, int lParam)
    {
        return 1;
    }

    public static unsafe void jae(CFormRate* d)
    {
        idj((CExDataForm*)d);
    }

    public static unsafe int jah(CFormRate* d, uint wParam, int lParam)
    {
        mgi((CWnd*)((nint)d + 160));
        return 1;
    }

    public static unsafe int jaj(CFormRate* d, tagMSG* pMsg)
    {
        // Message 256 is WM_KEYDOWN and key 9 is VK_TAB. Only a Tab key-down is offered to
        // HandleTab, with the first control (offset 160), the control at offset 2112 and the form.
        if (*(int*)((nint)pMsg + 4) == 256)
        {
            if (*(int*)((nint)pMsg + 8) == 9)
            {
                int a = HandleTab((CWnd*)((nint)d + 160), (CWnd*)((nint)d + 2112), (CWnd*)d);
                // A nonzero HandleTab result is returned at once, so mlp never sees that Tab. A
                // zero result lets the message fall through to mlp like any other.
                if (a != 0)
                    return a;
            }
        }
        return mlp((CFormView*)d, pMsg);
    }

    public static unsafe int jal(CFormRate* d, uint wParam, int lParam)
    {
        // mfk is called with 9 on the control bound to 1340 (offset 680), and then the int at
        // offset 148 is set to 1 before the handler reports 1.
        mfk((CWnd*)((nint)d + 680), 9);
        *(int*)((nint)d + 148) = 1;
        return 1;
    }

    public static unsafe int jam(CFormRate* d)
    {
        return 1;
    }

    public static unsafe void jap(CFormRate* d, int* iError)
    {
        int a = *(int*)iError;
        // The range check admits exactly 900 and 901. Any other code leaves focus where it is, as
        // does a null from mgt.
        if (a >= 900 && a <= 901)
        {
            CWnd* pWnd = mgt((CWnd*)d, 1452);
            if (pWnd != null)
            {
                mgi(pWnd);
            }
        }
    }
}
