// Native functions and globals of this binary that the code uses but the decompiled source never
// declared. Declared like the other externs of Module.cs; their signatures follow from the uses.
internal partial class Module {
    /// <summary>
    /// Its body is unmanaged code, like every extern in this class. PreserveSig returns its int
    /// result as the native code gave it. SuppressUnmanagedCodeSecurityAttribute skips the
    /// unmanaged-code permission check that .NET Framework otherwise makes on each call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int amy(int p0);

    /// <summary>
    /// The class is not declared unsafe, so each member here carries unsafe itself. Removing it
    /// from any member whose signature names a pointer type stops the file compiling.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void aoz(ATL.u* p0, sbyte* p1, int p2);

    /// <summary>
    /// Has exactly the same signature as apg, so swapping a call between the two still compiles;
    /// only the name selects which native entry runs.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void apd(ATL.u* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void apg(ATL.u* p0, int p1);

    /// <summary>
    /// Takes and returns a CStringData*; the result reaches the caller only through the return
    /// value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ATL.CStringData* aqc(ATL.CStringData* p0);

    /// <summary>
    /// Both arguments have the same pointer type, so the compiler cannot catch them passed in the
    /// wrong order.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void aqg(ATL.u* p0, ATL.u* p1);

    /// <summary>
    /// Shares its std.au* parameter type with FreeINT64_LINKED_LIST.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void are(std.au* p0);

    /// <summary>
    /// One of three ari overloads. They differ in the element pointer type of p0 and p2 and in the
    /// type of p3, so the static type of p0 decides which one binds. The
    /// _Nonscalar_ptr_iterator_tag is passed by value in each.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void ari(long** p0, uint p1, long** p2, std.at* p3, std._Nonscalar_ptr_iterator_tag p4);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void ari(CReportOptions** p0, uint p1, CReportOptions** p2, std.bi* p3, std._Nonscalar_ptr_iterator_tag p4);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void ari(CJob** p0, uint p1, CJob** p2, std.cc* p3, std._Nonscalar_ptr_iterator_tag p4);

    /// <summary>
    /// The two std.cz arguments are passed by value, so each call copies both structs. The return
    /// type matches p2, long**.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe long** arj(std.cz p0, std.cz p1, long** p2, std.at* p3, std._Nonscalar_ptr_iterator_tag p4);

    /// <summary>
    /// Same shape as the long** overload, with std.ek arguments and CReportOptions** for both p2
    /// and the result.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CReportOptions** arj(std.ek p0, std.ek p1, CReportOptions** p2, std.bi* p3, std._Nonscalar_ptr_iterator_tag p4);

    /// <summary>
    /// A byte pointer followed by a uint count, the same tail that bfa has.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void art(std.av* p0, sbyte* p1, uint p2);

    /// <summary>
    /// Returns an int that PreserveSig passes back unchanged, after taking a module instance handle
    /// and a uint.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int asa(ATL.h* p0, HINSTANCE__* p1, uint p2);

    /// <summary>
    /// HRSRC__* is the Win32 resource handle type. The result is a pointer into the resource image,
    /// not a copy of it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ATL.ATLSTRINGRESOURCEIMAGE* asc(HINSTANCE__* p0, HRSRC__* p1, uint p2);

    /// <summary>
    /// One of four void entries, ati, atl, atm and atn, that take only a CDlgRecipients*. Their
    /// signatures are identical, so only the name decides which one runs.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void ati(CDlgRecipients* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void atl(CDlgRecipients* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void atm(CDlgRecipients* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void atn(CDlgRecipients* p0);

    /// <summary>
    /// Has the same signature as aoz: an ATL.u*, a byte pointer and a signed int count.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void atw(ATL.u* p0, sbyte* p1, int p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void aup(std.bj* p0);

    /// <summary>
    /// Like arj, but without the fourth pointer argument; the return type again matches p2.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe long** aur(std.cz p0, std.cz p1, long** p2, std._Nonscalar_ptr_iterator_tag p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CReportOptions** aur(std.ek p0, std.ek p1, CReportOptions** p2, std._Nonscalar_ptr_iterator_tag p3);

    /// <summary>
    /// avz and awc share the bare CExListBox* signature with FillClientList and FillEmployeeList.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void avz(CExListBox* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void awc(CExListBox* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void bcc(int p0);

    /// <summary>
    /// bcj and bcn both take the CMenuBar* first and return an int that reaches the caller
    /// unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int bcj(CMenuBar* p0, int p1);

    /// <summary>
    /// tagMSG is the Win32 MSG structure, passed by pointer, so the callee reads the caller's copy
    /// in place.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int bcn(CMenuBar* p0, tagMSG* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void bdb(cl* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void bfa(CPageReportParameters* p0, sbyte* p1, uint p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void bfc(CPageReportParameters* p0);

    /// <summary>
    /// _TREEITEM* is the Win32 tree-view item handle type. The result is a long* that the caller
    /// dereferences.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe long* bma(eb* p0, _TREEITEM* p1);

    /// <summary>
    /// bof and boj have identical signatures, so swapping them compiles without complaint.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void bof(CViewSchedule* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void boj(CViewSchedule* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void FillClientList(CExListBox* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void FillEmployeeList(CExListBox* p0);

    /// <summary>
    /// The only CExListBox entry here with an extra argument, a signed int; the declaration puts no
    /// range on it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void FillEmployeeListByTeam(CExListBox* p0, int p1);

    /// <summary>
    /// Takes the same std.au* type as are.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void FreeINT64_LINKED_LIST(std.au* p0);

    /// <summary>
    /// The application's one menu bar, which the message hook (MenuInputFilter) forwards to.
    /// </summary>
    internal static unsafe CMenuBar* gMenu;

    /// <summary>
    /// The message-filter hook that MenuInputFilter runs in; passed on to the next hook.
    /// </summary>
    internal static unsafe HHOOK__* ghHook;
}
