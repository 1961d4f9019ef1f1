/*
 * Declares the unmanaged entry points that the managed code of Module calls directly. Each is a
 * static extern marked MethodImplOptions.Unmanaged, so its body is unmanaged code and each call
 * leaves managed code until it returns. All of them work through raw pointers: XML wrapper structs
 * and MSXML interfaces, ATL strings and their string data, std strings, vectors of job, job-info,
 * report-option, int64-pointer and database pointers, and date and time values. Where several
 * declarations share a name, they differ only in pointer types, so the C# compiler picks the entry
 * from the static type of the arguments.
 */
using System.Runtime.CompilerServices;
using System.Security;

// Native functions of this binary that the code calls but the decompiled source never declared
// (including the native overloads that the managed methods of the same name forward to).
// Declared like the other externs; their signatures follow from the calls.
internal unsafe partial class Module
{
    /// <summary>
    /// ATL's HALF_SECOND: half a second in days (1 / (2 * 86400)), the rounding step of
    /// COleDateTimeSpan.
    /// </summary>
    private const double HalfSecond = 1.0 / 172800.0;

    /// <summary>
    /// std::string::npos: the largest size, read as "to the end of the string".
    /// </summary>
    private const uint Npos = 0xFFFFFFFF;

    /// <summary>
    /// Takes the address of the XmlDocumentPtr wrapper itself, not the interface inside it, so the
    /// caller passes &amp;wrapper. If that address lies inside a movable managed object, the caller
    /// must pin it with fixed for the whole call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void AddRefDocument(XmlDocumentPtr* p0);

    /// <summary>
    /// Same shape as AddRefDocument, for XmlElementPtr. Every AddRef entry in this class has a
    /// Release entry that takes the same wrapper pointer type; here that entry is ReleaseElement.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void AddRefElement(XmlElementPtr* p0);

    /// <summary>
    /// Shares its XmlNodePtr* parameter type with ReleaseNode.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void AddRefNode(XmlNodePtr* p0);

    /// <summary>
    /// Shares its XmlNodeListPtr* parameter type with ReleaseNodeList and with the first argument
    /// of AssignNodeList.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void AddRefNodeList(XmlNodeListPtr* p0);

    /// <summary>
    /// Shares its XmlProcessingInstructionPtr* parameter type with ReleaseProcessingInstruction and
    /// AssignProcessingInstruction.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void AddRefProcessingInstruction(XmlProcessingInstructionPtr* p0);

    /// <summary>
    /// Declared void with only the config pointer as its parameter, so no result or error code
    /// reaches the caller through the return value.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void ClearSchedule(CScheduleConfig* p0);

    /// <summary>
    /// Takes and returns a CStringData*. The caller gets the result only from the return value; the
    /// signature does not say whether it is p0 itself. ReleaseStringData is the other entry here
    /// that takes this type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe ATL.CStringData* CloneStringData(ATL.CStringData* p0);

    /// <summary>
    /// Both counts are uint, 32 bits wide like Npos, so Npos can be passed for either one without a
    /// cast. A negative int variable needs an explicit conversion, and that conversion wraps, for
    /// example -1 becomes 0xFFFFFFFF.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void CopyString(std.String* p0, uint p1, uint p2);

    /// <summary>
    /// Returns a pointer to a _GUID, not a copy of it, so the caller must dereference to read the
    /// identifier.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe _GUID* ElementIid();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void EmptyString(ATL.CSimpleStringA* p0);

    /// <summary>
    /// Its HINSTANCE__* result is the type that GetStringResourceImage takes as its first argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe HINSTANCE__* FindStringResourceInstance(uint p0, int p1);

    /// <summary>
    /// Same shape as Reallocate and SetLength: a string pointer and a signed int. The declaration
    /// puts no range on the int, so a negative value compiles.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void Fork(ATL.CSimpleStringA* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe CTPAServiceApp* GetApp();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe uint GetConversionAcp();

    /// <summary>
    /// Returns the same IAtlStringMgr* type that GetManager returns and that both InitString
    /// overloads take as their manager argument; this one needs no string to ask from.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe ATL.IAtlStringMgr* GetDefaultManager();

    /// <summary>
    /// Returns a pointer to a C runtime tm structure, not a copy, so its fields are read through
    /// the pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe tm* GetLocalTm(ATL.CTime* p0, bool p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe ATL.IAtlStringMgr* GetManager(ATL.CSimpleStringA* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe ATL.ATLSTRINGRESOURCEIMAGE* GetStringResourceImage(HINSTANCE__* p0, uint p1);


    /// <summary>
    /// Returns the address of a CJob* slot, not the CJob* itself. The caller dereferences once to
    /// get the pointer and twice to reach the CJob, and it can store a new CJob* through the
    /// result.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe CJob** JobAt(std.JobVector* p0, uint p1);

    /// <summary>
    /// Works like JobAt, but for a JobInfoVector, and returns a CJobInfo**.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe CJobInfo** JobInfoAt(std.JobInfoVector* p0, uint p1);

    /// <summary>
    /// Like ElementIid, returns a _GUID pointer that must be dereferenced to read the identifier.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe _GUID* ProcessingInstructionIid();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void Reallocate(ATL.CSimpleStringA* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void ReleaseDocument(XmlDocumentPtr* p0);

    /// <summary>
    /// Takes XmlDocument2Ptr, a different wrapper type from XmlDocumentPtr, and this class has no
    /// matching AddRef entry for it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void ReleaseDocument2(XmlDocument2Ptr* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void ReleaseElement(XmlElementPtr* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void ReleaseNode(XmlNodePtr* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void ReleaseNodeList(XmlNodeListPtr* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void ReleaseProcessingInstruction(XmlProcessingInstructionPtr* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void ReleaseStringData(ATL.CStringData* p0);

    /// <summary>
    /// Returns an int. PreserveSig hands it back exactly as the native code returned it, with no
    /// translation into an exception, so any failure value has to be checked by the caller.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int SetDateTime(ATL.COleDateTime* p0, int p1, int p2, int p3, int p4, int p5, int p6);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void SetEnd(std.String* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void SetLength(ATL.CSimpleStringA* p0, int p1);

    /// <summary>
    /// Declared void, so the compiler's flow analysis assumes control comes back after the call.
    /// Code that follows a call must still compile as reachable, for example by returning a value
    /// on that path.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void ThrowAtlException(int p0);

    /// <summary>
    /// One of five overloads, one for each vector type. A call compiles only for a vector pointer
    /// type that has its own overload here.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void ThrowVectorTooLong(std.Int64PtrVector* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void ThrowVectorTooLong(std.ReportOptionsVector* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void ThrowVectorTooLong(std.JobVector* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void ThrowVectorTooLong(std.JobInfoVector* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void ThrowVectorTooLong(std.DatabaseVector* p0);

    /// <summary>
    /// Each UninitializedFill overload pairs an element pointer type with its own allocator type.
    /// Mixing them, for example CJob** with a JobInfoAllocator*, does not compile.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void UninitializedFill(long** p0, uint p1, long** p2, std.Int64PtrAllocator* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void UninitializedFill(CReportOptions** p0, uint p1, CReportOptions** p2, std.ReportOptionsAllocator* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void UninitializedFill(CJob** p0, uint p1, CJob** p2, std.JobAllocator* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void UninitializedFill(CJobInfo** p0, uint p1, CJobInfo** p2, std.JobInfoAllocator* p3);

    /// <summary>
    /// Returns a pointer of the same type as its first parameter, and takes the raw MSXML interface
    /// as the second.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe XmlNodeListPtr* AssignNodeList(XmlNodeListPtr* p0, MSXML.IXMLDOMNodeList* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe XmlElementPtr* AssignElement(XmlElementPtr* p0, MSXML.IXMLDOMElement* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe XmlProcessingInstructionPtr* AssignProcessingInstruction(XmlProcessingInstructionPtr* p0, MSXML.IXMLDOMProcessingInstruction* p1);

    /// <summary>
    /// Unlike the overload below, this one takes a byte pointer and a signed int count before the
    /// manager. The compiler chooses between the two by the number of arguments.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe ATL.CSimpleStringA* InitString(ATL.CSimpleStringA* p0, sbyte* p1, int p2, ATL.IAtlStringMgr* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe ATL.CSimpleStringA* InitString(ATL.CSimpleStringA* p0, ATL.IAtlStringMgr* p1);

    /// <summary>
    /// Takes a byte pointer and a uint count, so the count has the same width as Npos.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe std.String* AssignStdString(std.String* p0, sbyte* p1, uint p2);

    /// <summary>
    /// The two range pointers and the allocator must all belong to one element type. There are five
    /// overloads, one more than UninitializedFill.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void DestroyRange(long** p0, long** p1, std.Int64PtrAllocator* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void DestroyRange(CReportOptions** p0, CReportOptions** p1, std.ReportOptionsAllocator* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void DestroyRange(CJob** p0, CJob** p1, std.JobAllocator* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void DestroyRange(CJobInfo** p0, CJobInfo** p1, std.JobInfoAllocator* p2);

    /// <summary>
    /// The only DestroyRange overload with no UninitializedFill counterpart;
    /// ThrowVectorTooLong(std.DatabaseVector*) does cover the database vector.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void DestroyRange(CWCSDatabase** p0, CWCSDatabase** p1, std.DatabaseAllocator* p2);
}
