/*
 * Binds the time-and-attendance form's controls and owns a pointer list of rule entries at offset
 * 160. That list's head node pointer is at 164. Each node holds its next pointer at offset 0 and
 * an item pointer at offset 8. jes frees every item and empties the list, jev finds the first item
 * whose leading long equals a task ID, and jew removes and frees that item. jer tears the form
 * down by calling the base view's mhh, then jes, then FreeTextLimits. jey disables the modify and
 * delete controls when the access checks for 119 fail.
 */
using System;
using trackit2;
using System.Web.Services;
using System.Web.Services.Description;


/// <summary>
/// Summary description for CFormTimeAndAttendance
/// </summary>
partial class Module
{
    public static unsafe void jeb(CFormTimeAndAttendance* d, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1717, (CWnd*)((nint)d + 236));
        DDX_Control(pDX, 1718, (CWnd*)((nint)d + 340));
        DDX_Control(pDX, 1707, (CWnd*)((nint)d + 444));
        DDX_Control(pDX, 1063, (CWnd*)((nint)d + 580));
        DDX_Control(pDX, 1708, (CWnd*)((nint)d + 660));
        DDX_Control(pDX, 1709, (CWnd*)((nint)d + 740));
        DDX_Control(pDX, 1710, (CWnd*)((nint)d + 820));
        DDX_Control(pDX, 1947, (CWnd*)((nint)d + 900));
    }

    public static unsafe int jef(CFormTimeAndAttendance* d, uint wParam, int lParam)
    {
        return 1;
    }

    public static unsafe void jen(CFormTimeAndAttendance* d)
    {
        idj((CExDataForm*)d);
    }

    public static unsafe int jep(CFormTimeAndAttendance* d, uint wParam, int lParam)
    {
        mgi((CWnd*)((nint)d + 236));
        return 1;
    }

    public static unsafe int jeq(CFormTimeAndAttendance* d, tagMSG* pMsg)
    {
        if (*(int*)((nint)pMsg + 4) == 256)
        {
            if (*(int*)((nint)pMsg + 8) == 9)
            {
                // The HandleTab result is ignored here, so a Tab key-down always goes on to mlp as
                // well.
                HandleTab((CWnd*)((nint)d + 236), (CWnd*)((nint)d + 580), (CWnd*)d);
            }
        }
        return mlp((CFormView*)d, pMsg);
    }

    public static unsafe void jer(CFormTimeAndAttendance* d)
    {
        // Teardown order: the base view handler runs first, then the entries are freed, then the
        // text limits at offset 552 are released.
        mhh((CView*)d);
        jes(d);
        FreeTextLimits((fa*)((nint)d + 552));
    }
    
    public static unsafe void jes(CFormTimeAndAttendance* d)
    {
        TimeAttPos* item;
        __POSITION* pos;

        // An empty list skips the loop, and mgn below still runs.
        if ((pos = *(__POSITION**)((nint)d + 164)) != null)
        {
            do
            {
                var pos2 = pos;
                pos = *(__POSITION**)pos;
                // The next pointer is read before the item is freed. A null item pointer is
                // skipped, so it is neither passed to jet nor deleted.
                item = *(TimeAttPos**)((nint)pos2 + 8);
                if ((void*)item != null)
                {
                    jet(item);
                    delete((void*)item);
                }
            }
            while (pos != null);
        }
        // Once every item is freed, mgn empties the list itself, so it holds no pointers to freed
        // items.
        mgn((CPtrList*)((nint)d + 160));
    }

    public static unsafe TimeAttRule* jev(CFormTimeAndAttendance* d, long qwTask)
    {
        TimeAttRule* item;
        __POSITION* pos;

        if ((pos = *(__POSITION**)((nint)d + 164)) != null)
        {
            do
            {
                var pos2 = pos;
                pos = *(__POSITION**)pos;
                item = *(TimeAttRule**)((nint)pos2 + 8);
                // Compares the first long of each item with qwTask and returns the first match. If
                // nothing matches, or the list is empty, the result is null.
                if (*(long*)item == qwTask)
                {
                    return item;
                }
            }
            while (pos != null);
        }

        return null;
    }

    public static unsafe void jew(CFormTimeAndAttendance* d, long qwTask)
    {
        TimeAttRule* item;
        __POSITION* pos;

        if ((pos = *(__POSITION**)((nint)d + 164)) != null)
        {
            do
            {
                var pos2 = pos;
                pos = *(__POSITION**)pos;
                item = *(TimeAttRule**)((nint)pos2 + 8);
                if (*(long*)item == qwTask)
                {
                    // The node found (pos2) is unlinked through mli before its item is cleaned up
                    // with jet and deleted. Only the first match is removed.
                    mli((CPtrList*)((nint)d + 160), pos2);
                    jet(item);
                    delete((void*)item);
                    return;
                }
            }
            while (pos != null);
        }
    }

    public static unsafe void jex(CFormTimeAndAttendance* d, int* iError)
    {
        int a = *(int*)iError;
        // Only codes 1800 and 1801 move focus, to ID 1717.
        if (a >= 1800 && a <= 1801)
        {
            CWnd* pWnd = mgt((CWnd*)d, 1717);
            if (pWnd != null)
            {
                mgi(pWnd);
            }
        }
    }

    public static unsafe void jey(CFormTimeAndAttendance* d)
    {
        // Without modify access for 119, the controls bound to 1708 and 1709 are disabled. Without
        // delete access, the one bound to 1710 is disabled. Both checks run independently.
        if (HasModifyAccess(119L) == 0)
        {
            mix((CWnd*)((nint)d + 660), 0);
            mix((CWnd*)((nint)d + 740), 0);
        }
        if (HasDeleteAccess(119L) == 0)
        {
            mix((CWnd*)((nint)d + 820), 0);
        }
    }

}
