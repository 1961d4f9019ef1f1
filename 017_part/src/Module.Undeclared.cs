// Native functions of this binary that the code calls but the decompiled source never declared.
// Declared like the other externs of Module.cs; their signatures follow from the calls.
internal partial class Module
{
    /// <summary>
    /// Extern with no body, bound to unmanaged code; the pointer parameters are why each
    /// declaration is unsafe.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void dq(ATL.a* p0, string p1);
    /// <summary>
    /// PreserveSig hands back the native int return as is, with no conversion of failure codes into
    /// exceptions.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int dm(CIniInfo* p0, ATL.a* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int dn(CIniInfo* p0, ATL.a* p1);
    /// <summary>
    /// SuppressUnmanagedCodeSecurity skips the runtime's unmanaged code permission stack walk on
    /// each call, so callers are not checked for that permission.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void dx(int p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void ei(ATL.l* p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void el(ATL.l* p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int eu(ATL.a* p0, HINSTANCE__* p1, uint p2);
    /// <summary>
    /// The returned pointer is unmanaged memory that the garbage collector does not track; the
    /// caller must not outlive its owner with it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ATL.ATLSTRINGRESOURCEIMAGE* ew(HINSTANCE__* p0, HRSRC__* p1, uint p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void ex(ATL.l* p0, System.SByte* p1, int p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void ey(ATL.l* p0, ATL.l* p1);
    /// <summary>
    /// Managed callers pass raw pointers straight through with no marshaling checks, so each
    /// pointer must stay valid and pinned for the whole call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ATL.CStringData* ez(ATL.CStringData* p0);
}
