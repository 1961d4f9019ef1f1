/*
 * Binds the project form's child controls, refreshes the form after edits and notifications, and
 * moves focus to the field tied to a validation error code. Most handlers end in idj on the form
 * viewed as a CExDataForm, either directly or through iza. izo ties the control bound to 1991 to
 * the check box bound to 1990. That control is enabled only while the box is checked, and it is
 * unchecked whenever it is disabled. izq maps error codes 800 through 804 to the control that gets
 * focus.
 */
using System;

/// <summary>
/// Summary description for CFormProject
/// </summary>
partial class Module
{
    public static unsafe void iyu(CFormProject* d, CDataExchange* pDX)
    {
        // Each call links a dialog control ID to the CWnd embedded at that byte offset. The window
        // handle that SendMessageA later targets sits 28 bytes into each member, e.g. 1872 + 28 =
        // 1900 for ID 1990 and 1952 + 28 = 1980 for ID 1991.
        DDX_Control(pDX, 1449, (CWnd*)((nint)d + 160));
        DDX_Control(pDX, 1448, (CWnd*)((nint)d + 284));
        DDX_Control(pDX, 1416, (CWnd*)((nint)d + 388));
        DDX_Control(pDX, 1111, (CWnd*)((nint)d + 468));
        DDX_Control(pDX, 1450, (CWnd*)((nint)d + 592));
        DDX_Control(pDX, 1015, (CWnd*)((nint)d + 716));
        DDX_Control(pDX, 1013, (CWnd*)((nint)d + 796));
        DDX_Control(pDX, 1451, (CWnd*)((nint)d + 876));
        DDX_Control(pDX, 1123, (CWnd*)((nint)d + 980));
        DDX_Control(pDX, 1120, (CWnd*)((nint)d + 1104));
        DDX_Control(pDX, 1415, (CWnd*)((nint)d + 1228));
        DDX_Control(pDX, 1342, (CWnd*)((nint)d + 1308));
        DDX_Control(pDX, 1126, (CWnd*)((nint)d + 1388));
        DDX_Control(pDX, 1109, (CWnd*)((nint)d + 1468));
        DDX_Control(pDX, 1063, (CWnd*)((nint)d + 1548));
        DDX_Control(pDX, 1911, (CWnd*)((nint)d + 1628));
        DDX_Control(pDX, 1934, (CWnd*)((nint)d + 1708));
        DDX_Control(pDX, 1990, (CWnd*)((nint)d + 1872));
        DDX_Control(pDX, 1991, (CWnd*)((nint)d + 1952));
        DDX_Control(pDX, 1997, (CWnd*)((nint)d + 1792));
        DDX_Control(pDX, 1998, (CWnd*)((nint)d + 2032));
        DDX_Control(pDX, 1999, (CWnd*)((nint)d + 2112));
        DDX_Control(pDX, 1994, (CWnd*)((nint)d + 2192));
        DDX_Control(pDX, 1993, (CWnd*)((nint)d + 2272));
        DDX_Control(pDX, 2000, (CWnd*)((nint)d + 2352));
    }

    public static unsafe int iyy(CFormProject* d, uint wParam, int lParam)
    {
        return 1;
    }

    public static unsafe void iza(CFormProject* d)
    {
        idj((CExDataForm*)d);
    }

    public static unsafe int ize(CFormProject* d, uint wParam, int lParam)
    {
        // Focus goes to the control bound to ID 1448 (offset 284).
        mgi((CWnd*)((nint)d + 284));
        return 1;
    }

    public static unsafe void izg(CFormProject* d, tagNMHDR* pNMHDR, int* pResult)
    {
        // After the refresh, the notification result is set to 0.
        idj((CExDataForm*)d);
        *(int*)pResult = 0;
    }

    public static unsafe void izh(CFormProject* d, tagNMHDR* pNMHDR, int* pResult)
    {
        idj((CExDataForm*)d);
        *(int*)pResult = 0;
    }

    public static unsafe int izj(CFormProject* d)
    {
        return 1;
    }

    public static unsafe void izm(CFormProject* d)
    {
        // izo runs before iza, so the refresh in iza sees the enabled and check state izo has just
        // set.
        izo(d);
        iza(d);
    }

    public static unsafe void izn(CFormProject* d)
    {
        iza(d);
    }

    public static unsafe void izo(CFormProject* d)
    {
        // Message 240 is BM_GETCHECK on the 1990 box's handle. Only state 1 (checked) enables the
        // 1991 control. Unchecked (0) or indeterminate (2) takes the else branch.
        if (SendMessageA(*(int*)((nint)d + 1900), 240u, 0u, 0) == 1)
        {
            mix((CWnd*)((nint)d + 1952), 1);
        }
        else
        {
            mix((CWnd*)((nint)d + 1952), 0);
            // BM_SETCHECK with 0 on the handle at 1952 + 28 unchecks the 1991 control, so a
            // disabled control is left unchecked.
            SendMessageA(*(int*)((nint)d + 1980), 241u, 0u, 0);
        }
    }

    public static unsafe void izq(CFormProject* d, int* iError)
    {
        CWnd* pWnd;
        // Subtracting 800 turns codes 800 to 804 into cases 0 to 4. 800 and 801 both focus control
        // 1448, 802 focuses 1013 and 804 focuses 1063. 803 and every other code do nothing. Focus
        // is set only when mgt finds a child with that ID.
        switch (*(int*)iError - 800)
        {
        case 0:
        case 1:
            pWnd = mgt((CWnd*)d, 1448);
            if (pWnd != null)
            {
                mgi(pWnd);
            }
            break;
        case 2:
            pWnd = mgt((CWnd*)d, 1013);
            if (pWnd != null)
            {
                mgi(pWnd);
            }
            break;
        case 3:
            break;
        case 4:
            pWnd = mgt((CWnd*)d, 1063);
            if (pWnd != null)
            {
                mgi(pWnd);
            }
            break;
        default:
            break;
        }
    }

    public static unsafe void izr(CFormProject* d)
    {
        iza(d);
    }

    public static unsafe void izs(CFormProject* d)
    {
        iza(d);
    }
}
