/*
 * Declares more native functions on Module in the same extern form: a native body instead of IL,
 * int results returned raw by PreserveSig, and no security stack walk per call. Nearly every
 * parameter is a raw pointer to a native object, so callers need an unsafe context and must keep
 * each object in place for the call. The ints and uints go by value.
 */
using System.Runtime.CompilerServices;
using System.Security;

// Native functions of this binary that the code calls but the decompiled source never declared
// (including the native overloads that the managed wrappers of the same name forward to).
// Declared like the other externs of Module.cs; their signatures follow from the calls.
internal partial class Module {
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe DraraDor.CDBConnection* CDBConnection_Construct(void* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CDBConnection_Destruct(DraraDor.CDBConnection* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CExComboBox_Destruct(CExComboBox* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CExComboBox_FreeItems(CExComboBox* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringData* CloneStringData(ATL.CStringData* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void COleDateTime_Format(ATL.COleDateTime* p0, ATL.CString* p1, sbyte* p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CPunchDlg_ReleaseControls(CPunchDlg* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CSimpleString_Assign(ATL.CSimpleString* p0, ATL.CSimpleString* p1);
    /// <summary>
    /// CSimpleString_AssignChars and CSimpleString_SetString have identical parameter lists, so the
    /// compiler accepts either in place of the other; the name alone chooses the native body.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CSimpleString_AssignChars(ATL.CSimpleString* p0, sbyte* p1, int p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CSimpleString_Fork(ATL.CSimpleString* p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CSimpleString_Reallocate(ATL.CSimpleString* p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CSimpleString_SetString(ATL.CSimpleString* p0, sbyte* p1, int p2);
    /// <summary>
    /// The int result is returned as is. With PreserveSig nothing throws, so the caller checks it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CString_LoadString(ATL.CString* p0, HINSTANCE__* p1, uint p2);
    /// <summary>
    /// The signature matches ATL's AtlGetStringResourceImage, which yields a pointer into the
    /// loaded string-table block, or null when the entry is absent. The block is a WORD length
    /// followed by that many UTF-16 characters without a terminating null.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.ATLSTRINGRESOURCEIMAGE* AtlGetStringResourceImage(HINSTANCE__* p0, HRSRC__* p1, uint p2);
}
