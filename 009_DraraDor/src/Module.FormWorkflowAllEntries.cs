using System;

/// <summary>
/// Summary description for CFormWorkflowAllEntries
/// </summary>
partial class Module
{
    /// <summary>
    /// Binds the grid control to ID 1902.
    /// </summary>
    public static unsafe void jht(CFormWorkflowAllEntries* d, CDataExchange* pDX)
    {
        DDX_GridControl(pDX, 1902, (CGridCtrl*)((nint)d + 148));
    }
}
