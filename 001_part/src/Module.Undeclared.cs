/*
 * Gives the static Module class extern declarations for native functions it calls, plus two static
 * fields. Each extern has three attributes. MethodImplOptions.Unmanaged makes the runtime expect a
 * native body rather than IL. PreserveSig returns an int result, such as an HRESULT, as a plain
 * number and never turns it into an exception. SuppressUnmanagedCodeSecurity makes a call skip the
 * code-access security stack walk. Most parameters are raw pointers to native structs, so callers
 * work in an unsafe context and must hand over memory that does not move while the call runs.
 */
using System.Runtime.CompilerServices;
using System.Security;

// Native functions and globals of this binary that the code uses but the decompiled source never
// declared. Declared like the other externs of Module.cs; their signatures follow from the uses.
internal static partial class Module
{
    /// <summary>
    /// The HINSTANCE__* is a Win32 module handle in struct-pointer form, and the uint goes by
    /// value. The int result comes back untouched, so the caller tests it itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int aby(ATL.bx* p0, HINSTANCE__* p1, uint p2);

    /// <summary>
    /// IAtlStringMgr is ATL's string-manager interface, the allocator behind CStringData blocks.
    /// Both arguments are raw pointers, so the objects behind them must stay valid for the whole
    /// call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aca(ATL.ek* p0, ATL.IAtlStringMgr* p1);

    /// <summary>
    /// From here to ada, each extern takes one object address and returns nothing. If that address
    /// is of a struct held inside a managed object, take it in a fixed statement, or the garbage
    /// collector may move the struct during the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ace(bq* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ach(bp* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void acj(ci* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ack(cj* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void acl(cf* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void acm(cg* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aco(cb* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void acr(ca* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void acs(cd* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void act(ce* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void acv(cs* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void acy(cr* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ada(ct* p0);

    /// <summary>
    /// adh and adi have the same parameter list, an ATL.ek* and an int by value, so the compiler
    /// cannot catch one written in place of the other; only the name chooses the native body.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void adh(ATL.ek* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void adi(ATL.ek* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HINSTANCE__* adk(uint p0, int p1);

    /// <summary>
    /// ATLSTRINGRESOURCEIMAGE is ATL's view of one string-table entry: a WORD length nLength
    /// followed by that many UTF-16 characters with no terminating null, so a reader copies exactly
    /// nLength characters.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.ATLSTRINGRESOURCEIMAGE* adm(HINSTANCE__* p0, HRSRC__* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void adn(cn* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ado(cl* p0);

    /// <summary>
    /// CStringData is the header ATL keeps in front of a CString's characters, holding its string
    /// manager, data length, allocated length and reference count.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void adp(ATL.CStringData* p0);

    /// <summary>
    /// ushort* is how a native wchar_t* appears in these signatures, and sbyte* is how a char*
    /// appears. _bstr_t is the COM support class that wraps a BSTR.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe ushort* adx(_bstr_t* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe ushort* aev(_bstr_t* p0);

    /// <summary>
    /// ATL's _pAtlModule: the one module object, set when it is constructed.
    /// </summary>
    internal static unsafe ATL.CAtlModule* er;

    /// <summary>
    /// ATL's m_bInitFailed: set when the module's critical section could not be initialised.
    /// </summary>
    internal static bool fi;

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void re(d* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int rk(void* p0, _GUID* p1, void** p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int rl(void* p0, _GUID* p1, void** p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void rr(ATL.g* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void rw(ATL.i* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void sd(CSQLServer* p0);

    /// <summary>
    /// No pointer appears in this signature, so a caller needs neither a fixed block nor an unsafe
    /// context to call it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void sn(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void su(ATL.u* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void sw(ATL.u* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void sy(ATL.c* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void tl(ATL.y* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void tu(ATL.af* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void uh(ATL.CAtlModule* p0);

    /// <summary>
    /// The two ux overloads differ only in the second parameter, a char pointer or a uint. C# picks
    /// one from the argument's compile-time type, so a string pointer and a number reach different
    /// native bodies. An ATL _ATL_REGMAP_ENTRY array ends with an entry whose key is null.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ux(ATL.CAtlModule* p0, sbyte* p1, int p2, ATL._ATL_REGMAP_ENTRY* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ux(ATL.CAtlModule* p0, uint p1, int p2, ATL._ATL_REGMAP_ENTRY* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int vd(ATL.CExpansionVector* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void vn(ATL.an* p0, int p1, sbyte** p2, ushort** p3);

    /// <summary>
    /// CRegParser.CParseBuffer is the growable text buffer inside ATL's registry-script parser; the
    /// char pointer and the int go across by value.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int wf(ATL.CRegParser.CParseBuffer* p0, sbyte* p1, int p2);
}
