// Native functions and globals of this binary that the code uses but the decompiled source never
// declared. Declared like the other externs of Module.cs; their signatures follow from the uses.
internal partial class Module
{
    /// <summary>
    /// aau to abd share one parameter list: an untyped object pointer, a _GUID* and a void**,
    /// returning int. This is the shape of COM's IUnknown::QueryInterface. With PreserveSig the int
    /// never becomes an exception, so a caller checks it before relying on the void** target; under
    /// the HRESULT convention a negative value is a failure.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int aau(void* p0, _GUID* p1, void** p2);

    /// <summary>
    /// Same shape as aau. The compiler accepts any of these ten in place of another, so the name
    /// alone decides which native body runs.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int aav(void* p0, _GUID* p1, void** p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int aaw(void* p0, _GUID* p1, void** p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int aax(void* p0, _GUID* p1, void** p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int aay(void* p0, _GUID* p1, void** p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int aaz(void* p0, _GUID* p1, void** p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int aba(void* p0, _GUID* p1, void** p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int abb(void* p0, _GUID* p1, void** p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int abc(void* p0, _GUID* p1, void** p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int abd(void* p0, _GUID* p1, void** p2);

    /// <summary>
    /// Each single-pointer extern from here to aef receives only an object's address and returns
    /// nothing. For a struct that lives inside a managed object, the address must come from a fixed
    /// statement so it stays valid for the call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void abi(std.ad* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void abj(std.af* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void abl(ATL.ah* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void abq(ATL.ai* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void aby(ATL.aj* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void acd(ATL.ak* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void acl(ATL.al* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void acr(ATL.am* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void acz(ATL.an* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void adf(ATL.ao* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void adn(ATL.ap* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void ads(ATL.aq* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void adz(CImport* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void aef(CLink* p0);

    /// <summary>
    /// afa returns a pointer of the same type as its first argument, and its char pointer and uint
    /// go by value. The result is a raw native pointer, which the garbage collector does not track.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe std.at* afa(std.at* p0, sbyte* p1, uint p2);

    /// <summary>
    /// afd takes the std.at* plus two uints by value. Two uints in a row are easy to swap, and the
    /// compiler will not notice.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void afd(std.at* p0, uint p1, uint p2);

    /// <summary>
    /// Takes only an int, so the call needs no pinning and no unsafe context.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void afl(int p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void afs(ATL.bk* p0);

    /// <summary>
    /// afs and afu both take an ATL.bk*, and afu adds an int. They are separate functions, not
    /// overloads of one name.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void afu(ATL.bk* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void afw(ATL.ab* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void agi(ATL.bo* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void agq(ATL.bv* p0);

    /// <summary>
    /// CAtlModule is ATL's module base class. This parameter has the same type as the fw field
    /// below, though nothing in the declaration connects the two.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void ahd(ATL.CAtlModule* p0);

    /// <summary>
    /// The aht overloads differ only in the second parameter, a char pointer or a uint. Overload
    /// resolution uses the argument's compile-time type, so a numeric argument selects the uint
    /// body and a sbyte* selects the other. ATL's _ATL_REGMAP_ENTRY arrays end with an entry whose
    /// key is null.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int aht(ATL.CAtlModule* p0, sbyte* p1, int p2, ATL._ATL_REGMAP_ENTRY* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int aht(ATL.CAtlModule* p0, uint p1, int p2, ATL._ATL_REGMAP_ENTRY* p3);

    /// <summary>
    /// CExpansionVector belongs to ATL's registrar, which expands replacement variables in registry
    /// scripts; the int result is returned unconverted.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int ahz(ATL.CExpansionVector* p0);

    /// <summary>
    /// sbyte** and ushort** are addresses of a char* variable and a wchar_t* variable, so a caller
    /// passes the address of a pointer local for each. The int goes by value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void aij(ATL.ce* p0, int p1, sbyte** p2, ushort** p3);

    /// <summary>
    /// CParseBuffer is the growable output buffer of ATL's CRegParser; the char pointer and the int
    /// pass by value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int aja(ATL.CRegParser.CParseBuffer* p0, sbyte* p1, int p2);

    /// <summary>
    /// IAtlStringMgr is the ATL interface that allocates, reallocates and frees CStringData blocks.
    /// The ATL.u* comes first and the manager second.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void aki(ATL.u* p0, ATL.IAtlStringMgr* p1);

    /// <summary>
    /// The ushort* carries a wchar_t* string. If it is taken from a managed string or array, it
    /// must be pinned for the call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void aml(ATL.i* p0, ushort* p1);

    /// <summary>
    /// amy and amz each take two ATL.u* pointers of the same type. The compiler accepts them
    /// swapped, or the same object twice, so argument order rests on the caller.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void amy(ATL.u* p0, ATL.u* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void amz(ATL.u* p0, ATL.u* p1);

    /// <summary>
    /// anh and ank share the (ATL.u*, char pointer, int) list, so only the name tells them apart.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void anh(ATL.u* p0, sbyte* p1, int p2);

    /// <summary>
    /// anj takes and returns a CStringData*, the ATL header in front of a CString's characters.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe ATL.CStringData* anj(ATL.CStringData* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void ank(ATL.u* p0, sbyte* p1, int p2);

    /// <summary>
    /// anp and anq, like afu, pair an object pointer with one int passed by value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void anp(ATL.u* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void anq(ATL.u* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe ushort* aof(_bstr_t* p0);

    /// <summary>
    /// The HINSTANCE__* is a Win32 module handle in struct-pointer form, and the uint goes by
    /// value. The int result is returned untouched for the caller to test.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int aor(ATL.i* p0, HINSTANCE__* p1, uint p2);

    /// <summary>
    /// The returned HINSTANCE__* is a pointer type, so it is compared with null rather than
    /// IntPtr.Zero.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe HINSTANCE__* aos(uint p0, int p1);

    /// <summary>
    /// ATLSTRINGRESOURCEIMAGE is a WORD length followed by that many UTF-16 characters with no
    /// terminating null, so only nLength characters may be read from it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe ATL.ATLSTRINGRESOURCEIMAGE* aou(HINSTANCE__* p0, HRSRC__* p1, uint p2);

    /// <summary>
    /// The two apz overloads differ in element type: ILink** with std.ae*, or ITable** with
    /// std.ac*. C# resolves them by the pointer types passed. The last parameter is an MSVC
    /// standard-library iterator tag, an empty type that carries no data and only selects an
    /// overload.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void apz(ILink** p0, uint p1, ILink** p2, std.ae* p3, std._Nonscalar_ptr_iterator_tag p4);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void apz(ITable** p0, uint p1, ITable** p2, std.ac* p3, std._Nonscalar_ptr_iterator_tag p4);

    /// <summary>
    /// ATL's _pAtlModule: the one module object, set when it is constructed.
    /// </summary>
    internal static unsafe ATL.CAtlModule* fw;

    /// <summary>
    /// ATL's m_bInitFailed: set when the module's critical section could not be initialised.
    /// </summary>
    internal static bool gr;

    /// <summary>
    /// CDBConnection is the DraraDor struct whose ExecuteDataSet and ExecuteNonQuery pin it with
    /// fixed before handing its address to Module. xk both takes and returns such a pointer, which
    /// the garbage collector does not track.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe DraraDor.CDBConnection* xk(DraraDor.CDBConnection* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void xl(DraraDor.CDBConnection* p0);

    /// <summary>
    /// Takes only an int, so calling it needs no pinning.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void yp(int p0);
}
