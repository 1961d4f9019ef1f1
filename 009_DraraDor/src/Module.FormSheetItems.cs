/*
 * Resizes the sheet-items scroll view and re-lays out its single bound control once that control
 * has a window.
 */
using System;

/// <summary>
/// Summary description for CFormSheetItems
/// </summary>
partial class Module
{
    public static unsafe void jcr(CFormSheetItems* d, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1674, (CWnd*)((nint)d + 148));
    }

    public static unsafe void jcx(CFormSheetItems* d, uint nType, int cx, int cy)
    {
        mlq((CScrollView*)d, nType, cx, cy);

        CFormSheetItems* grid;
        CFormSheetItems* pDocData = (CFormSheetItems*)((nint)d + 148);
        grid = pDocData;
        // jcy runs only when the window handle 28 bytes into the control at offset 148 is nonzero,
        // so a resize that arrives before the control is created skips the layout.
        if (grid != null && *(int*)((nint)grid + 28) != 0)
        {
            jcy(d);
        }
    }
}
