/*
 * Sets up a subclassed grid control's font and answers whether a window handle belongs to it.
 */
using System;
using System.Web;

/// <summary>
/// Grid control class extends MFC's CWnd class
/// </summary>
partial class Module
{
    public static unsafe void jkj(CGridCtrl* d)
    {
        mla((CWnd*)d);

        // A font is created from the LOGFONTA stored at offset 244 and passed to jlz, then deleted
        // right after jlz returns, before jlw runs.
        HFONT__* currFont = CreateFontIndirectA((tagLOGFONTA*)((nint)d + 244));
        jlz(d, currFont, 0);
        DeleteObject(currFont);
        jlw(d);
    }

    public static unsafe int jkk(CGridCtrl* d, HWND__* hWnd)
    {
        // The nonzero result from mlz is reduced to exactly 1, and anything else gives 0.
        if (mlz((CWnd*)d, hWnd) != 0)
        {
            return 1;
        }
        return 0;
    }
}
