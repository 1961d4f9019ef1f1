/*
 * Binds the approval grid and two controls, and on teardown frees the entries the form owns. jjo
 * calls the base view's mhh, deletes each item held in the pointer list at offset 148, empties
 * that list with mgn, and then calls jir.
 */
using System;

/// <summary>
/// Summary description for CFormWorkflowApprove
/// </summary>
partial class Module
{
    public static unsafe void jis(CFormWorkflowApprove* d, CDataExchange* pDX)
    {
        DDX_GridControl(pDX, 1615, (CGridCtrl*)((nint)d + 256));
        DDX_Control(pDX, 1617, (CWnd*)((nint)d + 772));
        DDX_Control(pDX, 2001, (CWnd*)((nint)d + 852));
    }

    public static unsafe void jjo(CFormWorkflowApprove* d)
    {
        mhh((CView*)d);
        // The head node pointer of the list at offset 148 is at 152. The next pointer is read
        // before the node's item at offset 8 is deleted.
        __POSITION* item = *(__POSITION**)((nint)d + 152);
        if (item != null)
        {
            do
            {
                __POSITION* current = item;
                item = *(__POSITION**)item;
                delete(*(void**)((nint)current + 8));
            }
            while (item != null);
        }
        // The list is emptied only after every item is deleted, so it holds no pointers to freed
        // items.
        mgn((CPtrList*)((nint)d + 148));
        jir(d);
    }
}
