/*
 * Gives managed code direct control over native memory laid out by C++ types: ATL-style
 * reference-counted narrow strings, _bstr_t and VARIANT values, XML COM interface holders, pointer
 * vectors, small-buffer standard strings and OLE dates, mostly reached through fixed byte offsets
 * from a raw pointer. Native structures hold managed objects (strings, the database connection, a
 * Hashtable, state info) in GCHandle slots. InitGcRoot creates a slot, SetGcRoot retargets it, the
 * getters read it and FreeGcRoot releases it, in that order. String edits follow one pattern:
 * GetBuffer or PrepareWrite secures a private buffer that is large enough, characters are copied
 * in, and ReleaseBufferSetLength records the new length. Higher-level helpers build on these
 * pieces to run SQL through the stored connection, pick the earliest scheduled job, edit paths,
 * check files, and manage the service's install state and event log.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

#pragma warning disable 658

internal unsafe partial class Module
{
    /// <summary>
    /// Tested as a single bit of the value GetFileAttributesA returns. CheckConfigFileWritable
    /// clears only this bit and writes the other attribute bits back unchanged.
    /// </summary>
    private const uint FILE_ATTRIBUTE_READONLY = 1;
    /// <summary>
    /// The all-ones value GetFileAttributesA returns on failure. FileExists treats exactly this
    /// value as absent and any other value, including a directory's attributes, as present.
    /// </summary>
    private const uint INVALID_FILE_ATTRIBUTES = 0xFFFFFFFF;

    /// <summary>
    /// Every extern in this class carries the same three markers. MethodImplOptions.Unmanaged binds
    /// the body to native code. PreserveSig returns the raw native result, HRESULTs included,
    /// instead of turning failures into exceptions. SuppressUnmanagedCodeSecurity skips the
    /// per-call stack walk for unmanaged-code permission. Callers must therefore inspect results
    /// themselves, as CheckHResult and the null checks in the helpers below do.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int CoCreateGuid( /* struct */ _GUID* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static void ExitProcess(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int MessageBoxA(/* struct */ HWND__* p0, sbyte* p1, sbyte* p2, uint p3);

    /// <summary>
    /// Returns the value after decrementing. ReleaseBstrData frees a _bstr_t data block only when
    /// this result is 0, so the decrement and the test act as one atomic step.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int InterlockedDecrement(int* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void delete(void* p0);

    /// <summary>
    /// Releases the narrow copy that GetBstrString caches at offset 4 of a _bstr_t data block.
    /// FreeBstrData calls it only when that cache is non-null.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void DeleteArray(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int GetVersionExA( /* struct */ _OSVERSIONINFOA* p0);

    /// <summary>
    /// Atomically writes p1 into *p0 and returns the value that was there before.
    /// InterlockedExchangePointer wraps it to swap pointer-sized values.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int InterlockedExchange(int* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static uint GetACP();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int GetLocaleInfoA(uint p0, uint p1, sbyte* p2, int p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static uint GetThreadLocale();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void* @new(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int atoi(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static int __CxxQueryExceptionSize();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int __CxxDetectRethrow(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    /// <summary>
    /// Sink for failing HRESULTs. CheckHResult and the null-pointer and allocation checks in the
    /// XML, _bstr_t and VARIANT helpers all report through it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static void _com_issue_error(int p0);

    /// <summary>
    /// InitCurrentTime passes null, so only the returned seconds count is used and no out-parameter
    /// is written.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe long _time64(long* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int VariantTimeToSystemTime(double p0, /* struct */ _SYSTEMTIME* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int SystemTimeToVariantTime( /* struct */ _SYSTEMTIME* p0, double* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe /* struct */ tm* _localtime64(long* p0);

    /// <summary>
    /// Fills p2 bytes at p0 with the low byte of p1. Callers use it to clear native structures
    /// before filling them.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void* memset(void* p0, int p1, uint p2);

    /// <summary>
    /// DoubleFromDate uses it to find the whole-day part of a negative date before reflecting the
    /// fraction.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static double ceil(double p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int VarDateFromStr(ushort* p0, uint p1, uint p2, double* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int lstrlenA(sbyte* p0);

    /// <summary>
    /// Narrow-to-wide counterpart of WideCharToMultiByte. Like that function, it measures the
    /// output when given a null output buffer and size 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, ushort* p4, int p5);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe uint strftime(sbyte* p0, uint p1, sbyte* p2, /* struct */ tm* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int VarUdateFromDate(double p0, uint p1, /* struct */ UDATE* p2);

    /// <summary>
    /// Builds a new BSTR from a narrow null-terminated string. The sbyte* overloads of InitVariant
    /// and InitBstrData store its result without a null check.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe ushort* ConvertStringToBstr(sbyte* p0);

    /// <summary>
    /// Produces a heap narrow copy of a BSTR. GetBstrString caches it in the data block, and
    /// FreeBstrData later frees it with DeleteArray.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe sbyte* ConvertBstrToString(ushort* p0);

    /// <summary>
    /// Releases whatever a VARIANT owns and resets it. ClearVariant passes its HRESULT to
    /// CheckHResult.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int VariantClear( /* struct */ tagVARIANT* p0);

    /// <summary>
    /// Copies a null-terminated wide string into a new BSTR. A null input gives a null result, so
    /// callers treat null as failure only when the input was non-null.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe ushort* SysAllocString(ushort* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void VariantInit( /* struct */ tagVARIANT* p0);

    /// <summary>
    /// Converts p1 into p0 with the flags in p2 and the target type in p3. ChangeVariantType calls
    /// it with flags 0 and may pass the same VARIANT as source and destination.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int VariantChangeType( /* struct */ tagVARIANT* p0, /* struct */ tagVARIANT* p1, ushort p2, ushort p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void SysFreeString(ushort* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void _com_issue_errorex(int p0, /* interface */ IUnknown* p1, /* struct */ _GUID* p2);

    /// <summary>
    /// Plain copy with no overlap handling. It is used only where source and destination are
    /// distinct blocks: CopyChars, CopyStdChars and the move branch of InitVariant.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void* memcpy(void* p0, void* p1, uint p2);

    /// <summary>
    /// Deep-copies a VARIANT into one that InitVariant has just initialised, so the destination
    /// never holds stale contents that would need releasing first.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int VariantCopy( /* struct */ tagVARIANT* p0, /* struct */ tagVARIANT* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe /* struct */ HRSRC__* FindResourceA(/* struct */ HINSTANCE__* p0, sbyte* p1, sbyte* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe uint SizeofResource(/* struct */ HINSTANCE__* p0, /* struct */ HRSRC__* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void* LockResource(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void* LoadResource(/* struct */ HINSTANCE__* p0, /* struct */ HRSRC__* p1);

    /// <summary>
    /// Counts bytes up to the first zero byte. StringLength and SafeStringLength guard it against
    /// null; CharLength calls it directly.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe uint strlen(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe /* struct */ HINSTANCE__* GetHInstanceAt(/* struct */ ATL.CAtlBaseModule* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe /* struct */ HRSRC__* FindResourceExA(/* struct */ HINSTANCE__* p0, sbyte* p1, sbyte* p2, ushort p3);

    /// <summary>
    /// Atomically raises the reference count at offset 12 of a string header; AddRefStringData uses
    /// it. Each increment must be matched by a later ReleaseStringData.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int InterlockedIncrement(int* p0);

    /// <summary>
    /// Called with a null output buffer and size 0, it only measures and returns the bytes needed.
    /// GetMultiByteLength relies on that; ConvertToBaseType then calls it again to write.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int WideCharToMultiByte(uint p0, uint p1, ushort* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

    /// <summary>
    /// Overlap-safe copy. CopyCharsOverlapped, MoveChars and Replace need it because their source
    /// lies inside the destination buffer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void* memmove(void* p0, void* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void _CxxThrowException(void* p0, /* struct */ _s__ThrowInfo* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static void ClearAttachments();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void EmailHTML(sbyte* p0, int p1, sbyte* p2, sbyte* p3, sbyte* p4, sbyte* p5);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int DeleteFileA(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void PrepareAttachment(sbyte* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int CreateDirectoryA(sbyte* p0, /* struct */ _SECURITY_ATTRIBUTES* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int RegCloseKey(/* struct */ HKEY__* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int RegOpenKeyExA(/* struct */ HKEY__* p0, sbyte* p1, uint p2, uint p3, /* struct */ HKEY__** p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe sbyte* strcpy(sbyte* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe uint WaitForSingleObject(void* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void free(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static uint GetLastError();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int ShellExecuteExA( /* struct */ _SHELLEXECUTEINFOA* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe sbyte* _strdup(sbyte* p0);

    /// <summary>
    /// Compares at most p2 bytes of two multibyte strings, treating lead and trail bytes together.
    /// _tcsncmp wraps it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int _mbsnbcmp(byte* p0, byte* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe sbyte* AddInt64ToString(sbyte* p0, long p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void* NewArray(uint p0);

    /// <summary>
    /// Uppercases a multibyte string in place and returns the same buffer. _tcsupr exposes it with
    /// sbyte pointers.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe byte* _mbsupr(byte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe sbyte* AddDoubleToString(sbyte* p0, double p1);

    /// <summary>
    /// Returns a pointer to the first occurrence of p1 in p0, or null. FindSubstring, FindText and
    /// _tcsstr all reduce to this call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe byte* _mbsstr(byte* p0, byte* p1);

    /// <summary>
    /// Multibyte-aware, case-sensitive comparison that returns 0 on equality. StringEquals,
    /// CompareChars and _tcscmp test against that 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int _mbscmp(byte* p0, byte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int VarBstrFromDate(double p0, uint p1, uint p2, ushort** p3);

    /// <summary>
    /// Byte length of a BSTR, which may include embedded zero characters. Paired with
    /// SysAllocStringByteLen, it gives an exact duplicate.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe uint SysStringByteLen(ushort* p0);

    /// <summary>
    /// Allocates a BSTR of exactly p1 bytes copied from p0. InitVariant and InitBstrData use it
    /// instead of SysAllocString so embedded zeros are kept.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe ushort* SysAllocStringByteLen(sbyte* p0, uint p1);

    /// <summary>
    /// Parses a leading decimal integer. GetJobId feeds it the job text at offset 52, so text with
    /// no leading digits parses as 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe long _atoi64(sbyte* p0);

    /// <summary>
    /// Returns the number of characters a format would produce, not counting the terminator.
    /// FormatV sizes its buffer from this value before calling vsprintf.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int _vscprintf(sbyte* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int vsprintf(sbyte* p0, sbyte* p1, sbyte* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity, SpecialName]
    extern public static unsafe /* struct */ exception* InitException(/* struct */ exception* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void DestroyException(/* struct */ exception* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity, SpecialName]
    extern public static unsafe /* struct */ exception* InitException(/* struct */ exception* p0, /* struct */ exception* p1);

    /// <summary>
    /// EraseString and AssignStdString call this when a requested offset lies past the current
    /// size.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void ThrowOutOfRange(/* struct */ std._String_base* p0);

    /// <summary>
    /// GrowString calls this when a requested size exceeds StringMaxSize.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void ThrowLengthError(/* struct */ std._String_base* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe sbyte* _itoa(int p0, sbyte* p1, int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe sbyte* strcat(sbyte* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe sbyte* RegDateToString( /* struct */ _SYSTEMTIME* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe sbyte* RegTimeToString( /* struct */ _SYSTEMTIME* p0);

    /// <summary>
    /// ExitApp passes a null window handle together with the timer id it stored at offset 136 of
    /// the app object.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int KillTimer(/* struct */ HWND__* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int FileTimeToSystemTime( /* struct */ _FILETIME* p0, /* struct */ _SYSTEMTIME* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int FileTimeToLocalFileTime( /* struct */ _FILETIME* p0, /* struct */ _FILETIME* p1);

    /// <summary>
    /// DestroyJobInfo closes the handle kept at offset 8 of a CJobInfo through this call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int CloseHandle(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int GetFileTime(void* p0, /* struct */ _FILETIME* p1, /* struct */ _FILETIME* p2, /* struct */ _FILETIME* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void* CreateFileA(sbyte* p0, uint p1, uint p2, /* struct */ _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int OleRun( /* interface */ IUnknown* p0);

    /// <summary>
    /// Creates a COM object. Its out-pointer arrives with a reference already taken, which is why
    /// the XML holders accept fAddRef=false.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int CoCreateInstance( /* struct */ _GUID* p0, /* interface */ IUnknown* p1, uint p2, /* struct */ _GUID* p3, void** p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void* CreateEventA(/* struct */ _SECURITY_ATTRIBUTES* p0, int p1, int p2, sbyte* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static uint GetTickCount();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe sbyte* AddIntToString(sbyte* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static void CoUninitialize();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int CoInitialize(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int SetEvent(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int StartServiceCtrlDispatcherA( /* struct */ _SERVICE_TABLE_ENTRYA* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe uint GetModuleFileNameA(/* struct */ HINSTANCE__* p0, sbyte* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int DeregisterEventSource(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int DispatchMessageA( /* struct */ tagMSG* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int GetMessageA( /* struct */ tagMSG* p0, /* struct */ HWND__* p1, uint p2, uint p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int SetServiceStatus(/* struct */ SERVICE_STATUS_HANDLE__* p0, /* struct */ _SERVICE_STATUS* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static uint GetCurrentThreadId();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static int PostThreadMessageA(uint p0, uint p1, uint p2, int p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int RegSetValueExA(/* struct */ HKEY__* p0, sbyte* p1, uint p2, uint p3, byte* p4, uint p5);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int RegCreateKeyA(/* struct */ HKEY__* p0, sbyte* p1, /* struct */ HKEY__** p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int CloseServiceHandle(/* struct */ SC_HANDLE__* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe /* struct */ SC_HANDLE__* CreateServiceA(/* struct */ SC_HANDLE__* p0, sbyte* p1, sbyte* p2, uint p3, uint p4, uint p5, uint p6, sbyte* p7, sbyte* p8, uint* p9, sbyte* p10, sbyte* p11, sbyte* p12);

    /// <summary>
    /// IsInstalled and Uninstall pass null for both names, which opens the service control manager
    /// database on the local machine.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe /* struct */ SC_HANDLE__* OpenSCManagerA(sbyte* p0, sbyte* p1, uint p2);

    /// <summary>
    /// Opens a service by the name stored at offset 12 of CWinService. The access mask passed here
    /// decides which later calls, such as DeleteService, can succeed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe /* struct */ SC_HANDLE__* OpenServiceA(/* struct */ SC_HANDLE__* p0, sbyte* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int DeleteService(/* struct */ SC_HANDLE__* p0);

    /// <summary>
    /// LogEvent passes category 0, no user id and no raw data, so only the type, message id and
    /// insertion strings reach the event log.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int ReportEventA(void* p0, ushort p1, ushort p2, uint p3, void* p4, ushort p5, uint p6, sbyte** p7, void* p8);

    /// <summary>
    /// A null server name registers the source on the local machine. LogEvent caches the returned
    /// handle at offset 8 of CWinService.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void* RegisterEventSourceA(sbyte* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void CoTaskMemFree(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int lstrlenW(ushort* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int StringFromCLSID( /* struct */ _GUID* p0, ushort** p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static int rand();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int time(int* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static void srand(uint p0);

    /// <summary>
    /// CheckConfigFileWritable writes back the attribute value it read, with the read-only bit
    /// cleared.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe int SetFileAttributesA(sbyte* p0, uint p1);

    /// <summary>
    /// Returns attribute bits, or the all-ones value on failure. FileExists compares with
    /// INVALID_FILE_ATTRIBUTES; CheckConfigFileWritable tests the read-only bit.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe uint GetFileAttributesA(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void* LocalFree(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static unsafe void* malloc(uint p0);

    /// <summary>
    /// Paired with EndWait around database calls in ExecuteDataSet and ExecuteNonQuery when the
    /// caller asks for a wait indication.
    /// </summary>
    public static void BeginWait()
    {
    }

    /// <summary>
    /// Closes the bracket opened by BeginWait. The database helpers call it on both the success and
    /// the exception path.
    /// </summary>
    public static void EndWait()
    {
    }

    /// <summary>
    /// Builds a new connection-info object from the four managed strings the native connection
    /// keeps in GCHandle slots. A slot set with SetGcRoot yields its string; a slot only
    /// initialised yields null. A slot freed by FreeGcRoot holds 0, and converting that zero handle
    /// fails. Nothing is cached, so each call allocates a fresh object reflecting the slots'
    /// current targets.
    /// </summary>
    public unsafe static /* class */ Privotia.TrackITAPI.CConnectionInfo GetConnectionInfo( /* struct */ DraraDor.CDBConnection* p)
    {
        /* class */ Privotia.TrackITAPI.CConnectionInfo s = null;
        s = new Privotia.TrackITAPI.CConnectionInfo();
        // Offsets 60, 52, 56 and 48 are the slots that SetDatabase, SetDatabasePassword, SetServer
        // and SetDatabaseUsername, at the end of this class, write. The four reads have no side
        // effects, so their order does not matter.
        s.DatabaseName = GetRootString(((GcRootString*)(((byte*)p) + 60)));
        s.SQLPassword = GetRootString(((GcRootString*)(((byte*)p) + 52)));
        s.SQLServer = GetRootString(((GcRootString*)(((byte*)p) + 56)));
        s.SQLUserID = GetRootString(((GcRootString*)(((byte*)p) + 48)));
        /* class */ Privotia.TrackITAPI.CConnectionInfo t = s;
        return t;
    }

    /// <summary>
    /// Runs sSql through the managed connection held in the GCHandle slot at offset 16 and wraps
    /// the returned data set in a new CDataSet. The query runs only when the connection's first
    /// 32-bit field is 0; any other value returns null without contacting the database. The wait
    /// bracket is used only when bDisplayWaitToUser is exactly 1, so values such as 2 or -1 skip
    /// it.
    /// </summary>
    public unsafe static /* struct */ DraraDor.CRecSet ExecuteDataSet( /* struct */ DraraDor.CDBConnection* p, /* class */ string sSql, int bDisplayWaitToUser)
    {
        /* struct */ System.Exception s;
        /* struct */ DraraDor.CDataSet t = null;
        s = null;
        /* struct */ DraraDor.CDataSet by;
        // The first int of the connection acts as a gate. A non-zero value skips the whole query
        // branch and leads to the null result.
        if ((*((int*)(p))) == 0)
        {
            if (bDisplayWaitToUser == 1)
            {
                BeginWait();
            }
            // If the query throws, EndWait runs before the exception leaves, so a BeginWait from
            // this call is not left unmatched on the failure path.
            try
            {
                t = new DraraDor.CDataSet(GetRootConnection(((GcRootConnection*)(((byte*)p) + 16))).ExecuteDataSet(sSql));
            }
            catch (/* class */ System.Exception @as)
            {
                s = @as;
                if (bDisplayWaitToUser == 1)
                {
                    EndWait();
                }
                throw s;
            }
            if (bDisplayWaitToUser == 1)
            {
                EndWait();
            }
            by = t;
        }
        else
        {
            by = null;
        }
        // Returns null when the gate was closed, otherwise the wrapper built from the query
        // result.
        return by;
    }

    /// <summary>
    /// Same gate and wait bracketing as ExecuteDataSet, but any result is discarded. When the
    /// connection's first field is non-zero, the statement is not executed and no error is raised.
    /// </summary>
    public unsafe static void ExecuteNonQuery( /* struct */ DraraDor.CDBConnection* p, /* class */ string sSql, int bDisplayWaitToUser)
    {
        /* class */ System.Exception s = null;
        if ((*((int*)(p))) == 0)
        {
            if (bDisplayWaitToUser == 1)
            {
                BeginWait();
            }
            try
            {
                // The connection object comes from the GCHandle slot at offset 16. If SetGcRoot
                // never stored one there, the cast yields null and the call fails inside the try,
                // so EndWait still runs.
                GetRootConnection(((GcRootConnection*)(((byte*)p) + 16))).ExecuteNonQuery(sSql);
            }
            catch (/* class */ System.Exception t)
            {
                s = t;
                if (bDisplayWaitToUser == 1)
                {
                    EndWait();
                }
                throw s;
            }
            if (bDisplayWaitToUser == 1)
            {
                EndWait();
            }
        }
    }

    /// <summary>
    /// Creates a strong GCHandle with no target and stores its 32-bit value in the struct's first
    /// field. This lets native memory refer to a managed object that stays reachable once SetGcRoot
    /// assigns it. It must run before SetGcRoot or GetStateInfo and be balanced by exactly one
    /// FreeGcRoot; the handle is not reclaimed otherwise.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ GcRootStateInfo* InitGcRoot( /* struct */ GcRootStateInfo* p)
    {
        // Alloc(null) gives a normal handle whose target can be filled in later. A normal handle
        // keeps its target alive until the handle is freed.
        System.Runtime.InteropServices.GCHandle t = System.Runtime.InteropServices.GCHandle.Alloc(null);
        System.IntPtr s = (System.IntPtr)t;
        (*((int*)(p))) = s.ToInt32();
        return p;
    }

    /// <summary>
    /// Frees the handle and zeroes the field so the managed target can be collected. A later Set,
    /// Get or second Free on this struct converts a zero value, which GCHandle rejects.
    /// </summary>
    public unsafe static void FreeGcRoot( /* struct */ GcRootStateInfo* p)
    {
        System.IntPtr by = new System.IntPtr(*((int*)(p)));
        System.Runtime.InteropServices.GCHandle t = (System.Runtime.InteropServices.GCHandle)by;
        t.Free();
        (*((int*)(p))) = 0;
    }

    /// <summary>
    /// Retargets the existing handle instead of allocating a new one. The previous target just
    /// becomes collectable, and the struct keeps the same handle value. Returns p so calls can be
    /// chained.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ GcRootStateInfo* SetGcRoot( /* struct */ GcRootStateInfo* p, /* class */ Privotia.TrackITAPI.CStateInfo t)
    {
        System.IntPtr by = new System.IntPtr(*((int*)(p)));
        System.Runtime.InteropServices.GCHandle @as = (System.Runtime.InteropServices.GCHandle)by;
        @as.Target = t;
        /* struct */ GcRootStateInfo* ch = p;
        return ch;
    }

    /// <summary>
    /// Reads the handle's current target and casts it. The result is null until SetGcRoot has run;
    /// a target of another type makes the cast throw InvalidCastException.
    /// </summary>
    public unsafe static /* class */ Privotia.TrackITAPI.CStateInfo GetStateInfo( /* struct */ GcRootStateInfo* p)
    {
        System.IntPtr @as = new System.IntPtr(*((int*)(p)));
        System.Runtime.InteropServices.GCHandle t = (System.Runtime.InteropServices.GCHandle)@as;
        object by = t.Target;
        return (Privotia.TrackITAPI.CStateInfo)by;
    }

    /// <summary>
    /// Same handle scheme as the state-info slot, for one managed string. The connection's string
    /// slots at offsets 48 to 60 are of this kind.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ GcRootString* InitGcRoot( /* struct */ GcRootString* p)
    {
        System.Runtime.InteropServices.GCHandle t = System.Runtime.InteropServices.GCHandle.Alloc(null);
        System.IntPtr s = (System.IntPtr)t;
        (*((int*)(p))) = s.ToInt32();
        return p;
    }

    /// <summary>
    /// Frees the string slot and zeroes it; the string itself becomes collectable unless referenced
    /// elsewhere.
    /// </summary>
    public unsafe static void FreeGcRoot( /* struct */ GcRootString* p)
    {
        System.IntPtr by = new System.IntPtr(*((int*)(p)));
        System.Runtime.InteropServices.GCHandle t = (System.Runtime.InteropServices.GCHandle)by;
        t.Free();
        (*((int*)(p))) = 0;
    }

    /// <summary>
    /// Returns the string slot's target. It behaves exactly like GetRootString, which
    /// GetConnectionInfo uses.
    /// </summary>
    public unsafe static /* class */ string GetGcRootString( /* struct */ GcRootString* p)
    {
        System.IntPtr @as = new System.IntPtr(*((int*)(p)));
        System.Runtime.InteropServices.GCHandle t = (System.Runtime.InteropServices.GCHandle)@as;
        object by = t.Target;
        return (string)by;
    }

    /// <summary>
    /// Prepares the slot that holds the managed connection object; ExecuteDataSet and
    /// ExecuteNonQuery read it at offset 16 of the native connection.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ GcRootConnection* InitGcRoot( /* struct */ GcRootConnection* p)
    {
        System.Runtime.InteropServices.GCHandle t = System.Runtime.InteropServices.GCHandle.Alloc(null);
        System.IntPtr s = (System.IntPtr)t;
        (*((int*)(p))) = s.ToInt32();
        return p;
    }

    /// <summary>
    /// Releases the connection slot. Afterwards the slot cannot be read again until InitGcRoot
    /// creates a new handle.
    /// </summary>
    public unsafe static void FreeGcRoot( /* struct */ GcRootConnection* p)
    {
        System.IntPtr by = new System.IntPtr(*((int*)(p)));
        System.Runtime.InteropServices.GCHandle t = (System.Runtime.InteropServices.GCHandle)by;
        t.Free();
        (*((int*)(p))) = 0;
    }

    /// <summary>
    /// Stores a connection object in an initialised slot, replacing any earlier one without
    /// disposing it.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ GcRootConnection* SetGcRoot( /* struct */ GcRootConnection* p, /* class */ Privotia.TrackITAPI.CNorleraConnection t)
    {
        System.IntPtr by = new System.IntPtr(*((int*)(p)));
        System.Runtime.InteropServices.GCHandle @as = (System.Runtime.InteropServices.GCHandle)by;
        @as.Target = t;
        /* struct */ GcRootConnection* ch = p;
        return ch;
    }

    /// <summary>
    /// Returns the stored connection, or null if none was set. It behaves exactly like
    /// GetRootConnection.
    /// </summary>
    public unsafe static /* class */ Privotia.TrackITAPI.CNorleraConnection GetGcRootConnection( /* struct */ GcRootConnection* p)
    {
        System.IntPtr @as = new System.IntPtr(*((int*)(p)));
        System.Runtime.InteropServices.GCHandle t = (System.Runtime.InteropServices.GCHandle)@as;
        object by = t.Target;
        return (Privotia.TrackITAPI.CNorleraConnection)by;
    }

    /// <summary>
    /// Used by ExecuteDataSet and ExecuteNonQuery to reach the connection object. The cast throws
    /// if the slot holds another type.
    /// </summary>
    public unsafe static /* class */ Privotia.TrackITAPI.CNorleraConnection GetRootConnection( /* struct */ GcRootConnection* p)
    {
        System.IntPtr @as = new System.IntPtr(*((int*)(p)));
        System.Runtime.InteropServices.GCHandle t = (System.Runtime.InteropServices.GCHandle)@as;
        object by = t.Target;
        return (Privotia.TrackITAPI.CNorleraConnection)by;
    }

    /// <summary>
    /// Prepares a slot for a managed Hashtable, following the same Init, Set, Get, Free order as
    /// the other slots.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ GcRootHashtable* InitGcRoot( /* struct */ GcRootHashtable* p)
    {
        System.Runtime.InteropServices.GCHandle t = System.Runtime.InteropServices.GCHandle.Alloc(null);
        System.IntPtr s = (System.IntPtr)t;
        (*((int*)(p))) = s.ToInt32();
        return p;
    }

    /// <summary>
    /// Frees the Hashtable slot and zeroes it; the table becomes collectable unless referenced
    /// elsewhere.
    /// </summary>
    public unsafe static void FreeGcRoot( /* struct */ GcRootHashtable* p)
    {
        System.IntPtr by = new System.IntPtr(*((int*)(p)));
        System.Runtime.InteropServices.GCHandle t = (System.Runtime.InteropServices.GCHandle)by;
        t.Free();
        (*((int*)(p))) = 0;
    }

    /// <summary>
    /// Points the slot at a Hashtable. The previous table, if any, is only released from this slot,
    /// not cleared.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ GcRootHashtable* SetGcRoot( /* struct */ GcRootHashtable* p, /* class */ System.Collections.Hashtable t)
    {
        System.IntPtr by = new System.IntPtr(*((int*)(p)));
        System.Runtime.InteropServices.GCHandle @as = (System.Runtime.InteropServices.GCHandle)by;
        @as.Target = t;
        /* struct */ GcRootHashtable* ch = p;
        return ch;
    }

    /// <summary>
    /// Returns the stored Hashtable or null, casting the handle's target.
    /// </summary>
    public unsafe static /* class */ System.Collections.Hashtable GetRootHashtable( /* struct */ GcRootHashtable* p)
    {
        System.IntPtr @as = new System.IntPtr(*((int*)(p)));
        System.Runtime.InteropServices.GCHandle t = (System.Runtime.InteropServices.GCHandle)@as;
        object by = t.Target;
        return (System.Collections.Hashtable)by;
    }

    /// <summary>
    /// A CStringA begins with the same single character pointer as CSimpleStringA, so the cast
    /// reuses the base release path.
    /// </summary>
    public unsafe static void DestroyString( /* struct */ ATL.CStringA* p)
    {
        DestroyString(((ATL.CSimpleStringA*)p));
    }

    /// <summary>
    /// Steps back from the characters to the shared header and drops this string's reference
    /// through ReleaseStringData. The string's own pointer field is not cleared here.
    /// </summary>
    public unsafe static void DestroyString( /* struct */ ATL.CSimpleStringA* p)
    {
        /* struct */ ATL.CStringData* s = GetData(p);
        ReleaseStringData(s);
    }

    /// <summary>
    /// The character pointer points just past a 16-byte header. Stepping back 16 bytes gives the
    /// header, whose length (+4), allocated size (+8) and reference count (+12) are read by
    /// GetLength, PrepareWrite, IsShared and IsLocked.
    /// </summary>
    public unsafe static /* struct */ ATL.CStringData* GetData( /* struct */ ATL.CSimpleStringA* p)
    {
        byte* s = ((byte*)(*((sbyte**)(p)))) - 16;
        return (ATL.CStringData*)s;
    }

    /// <summary>
    /// Returns the live character pointer without copying. A later write that goes through
    /// PrepareWrite may fork or reallocate the block, after which this pointer no longer tracks the
    /// string.
    /// </summary>
    public unsafe static sbyte* ToCharPointer( /* struct */ ATL.CSimpleStringA* p)
    {
        sbyte* s = *((sbyte**)(p));
        return s;
    }

    /// <summary>
    /// Reads a string slot's target. GetConnectionInfo uses it for the four connection settings,
    /// and it returns null for a slot that was initialised but never set.
    /// </summary>
    public unsafe static /* class */ string GetRootString( /* struct */ GcRootString* p)
    {
        System.IntPtr @as = new System.IntPtr(*((int*)(p)));
        System.Runtime.InteropServices.GCHandle t = (System.Runtime.InteropServices.GCHandle)@as;
        object by = t.Target;
        return (string)by;
    }

    /// <summary>
    /// Retargets a string slot; the four connection setters near the end of the class call this
    /// with their offsets.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ GcRootString* SetGcRoot( /* struct */ GcRootString* p, /* class */ string t)
    {
        System.IntPtr by = new System.IntPtr(*((int*)(p)));
        System.Runtime.InteropServices.GCHandle @as = (System.Runtime.InteropServices.GCHandle)by;
        @as.Target = t;
        /* struct */ GcRootString* ch = p;
        return ch;
    }

    /// <summary>
    /// Starts the node-list holder empty. GetNodeList reports through _com_issue_error until an
    /// interface is stored.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ XmlNodeListPtr* InitNodeListPtr( /* struct */ XmlNodeListPtr* p)
    {
        (*((MSXML.IXMLDOMNodeList**)(p))) = null;
        return p;
    }

    /// <summary>
    /// Takes the other holder's current raw pointer and hands it to the interface overload, which
    /// decides how references are counted.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ XmlNodeListPtr* AssignNodeList( /* struct */ XmlNodeListPtr* p, /* struct */ XmlNodeListPtr* cp)
    {
        /* struct */ XmlNodeListPtr* s = AssignNodeList(p, (*((MSXML.IXMLDOMNodeList**)(cp))));
        return s;
    }

    /// <summary>
    /// Returns the held interface without adding a reference, so the caller must not release it. A
    /// null pointer is reported through _com_issue_error with a fixed HRESULT instead of being
    /// returned.
    /// </summary>
    public unsafe static /* interface */ MSXML.IXMLDOMNodeList* GetNodeList( /* struct */ XmlNodeListPtr* p)
    {
        if ((*((MSXML.IXMLDOMNodeList**)(p))) == null)
        {
            _com_issue_error(-2147467261);
        }
        MSXML.IXMLDOMNodeList* s = (*((MSXML.IXMLDOMNodeList**)(p)));
        return s;
    }

    /// <summary>
    /// Same null guard as GetNodeList, for the document holder; the returned pointer is borrowed,
    /// not owned.
    /// </summary>
    public unsafe static /* interface */ MSXML.IXMLDOMDocument* GetDocument( /* struct */ XmlDocumentPtr* p)
    {
        if ((*((MSXML.IXMLDOMDocument**)(p))) == null)
        {
            _com_issue_error(-2147467261);
        }
        MSXML.IXMLDOMDocument* s = (*((MSXML.IXMLDOMDocument**)(p)));
        return s;
    }

    /// <summary>
    /// Empty element holder; GetElement rejects it, while GetElementPointer returns the null as is.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ XmlElementPtr* InitElementPtr( /* struct */ XmlElementPtr* p)
    {
        (*((MSXML.IXMLDOMElement**)(p))) = null;
        return p;
    }

    /// <summary>
    /// Copies the other holder's pointer and then takes a reference of its own, so each holder
    /// later releases exactly the reference it owns.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ XmlElementPtr* InitElementPtr( /* struct */ XmlElementPtr* p, /* struct */ XmlElementPtr* cp)
    {
        (*((MSXML.IXMLDOMElement**)(p))) = (*((MSXML.IXMLDOMElement**)(cp)));
        AddRefElement(p);
        return p;
    }

    /// <summary>
    /// Forwards the other holder's raw pointer to the interface overload; reference counting is
    /// decided there.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ XmlElementPtr* AssignElement( /* struct */ XmlElementPtr* p, /* struct */ XmlElementPtr* cp)
    {
        /* struct */ XmlElementPtr* s = AssignElement(p, (*((MSXML.IXMLDOMElement**)(cp))));
        return s;
    }

    /// <summary>
    /// Unlike GetElement, returns the raw pointer even when it is null, for callers that test it
    /// themselves.
    /// </summary>
    public unsafe static /* interface */ MSXML.IXMLDOMElement* GetElementPointer( /* struct */ XmlElementPtr* p)
    {
        MSXML.IXMLDOMElement* s = (*((MSXML.IXMLDOMElement**)(p)));
        return s;
    }

    /// <summary>
    /// Guarded access to the element. A null pointer goes to _com_issue_error instead of being
    /// dereferenced by the caller.
    /// </summary>
    public unsafe static /* interface */ MSXML.IXMLDOMElement* GetElement( /* struct */ XmlElementPtr* p)
    {
        if ((*((MSXML.IXMLDOMElement**)(p))) == null)
        {
            _com_issue_error(-2147467261);
        }
        MSXML.IXMLDOMElement* s = (*((MSXML.IXMLDOMElement**)(p)));
        return s;
    }

    /// <summary>
    /// Copy construction for node holders: the pointer is shared and AddRefNode gives this holder
    /// its own reference.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ XmlNodePtr* InitNodePtr( /* struct */ XmlNodePtr* p, /* struct */ XmlNodePtr* cp)
    {
        (*((MSXML.IXMLDOMNode**)(p))) = (*((MSXML.IXMLDOMNode**)(cp)));
        AddRefNode(p);
        return p;
    }

    /// <summary>
    /// Guarded access to the node, with the same null reporting as the other XML getters.
    /// </summary>
    public unsafe static /* interface */ MSXML.IXMLDOMNode* GetNode( /* struct */ XmlNodePtr* p)
    {
        if ((*((MSXML.IXMLDOMNode**)(p))) == null)
        {
            _com_issue_error(-2147467261);
        }
        MSXML.IXMLDOMNode* s = (*((MSXML.IXMLDOMNode**)(p)));
        return s;
    }

    /// <summary>
    /// True exactly when the holder has a non-null node. It does not touch the reference count, so
    /// it is a plain test before calling GetNode.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IsNodeValid( /* struct */ XmlNodePtr* p)
    {
        int s;
        if ((*((MSXML.IXMLDOMNode**)(p))) == null)
        {
            s = 0;
        }
        else
        {
            s = 1;
        }
        byte t = (byte)s;
        return t != 0;
    }

    /// <summary>
    /// Returns the interface id that the element holder uses, as supplied by ElementIid.
    /// </summary>
    public unsafe static /* struct */ _GUID* GetElementIid()
    {
        _GUID* p = ElementIid();
        return p;
    }

    /// <summary>
    /// Releases whatever the holder had, then stores pInterface without adding a reference. The
    /// holder therefore takes over a reference the caller already owns.
    /// </summary>
    public unsafe static void AttachElement( /* struct */ XmlElementPtr* p, /* interface */ MSXML.IXMLDOMElement* pInterface)
    {
        ReleaseElement(p);
        (*((MSXML.IXMLDOMElement**)(p))) = pInterface;
    }

    /// <summary>
    /// With fAddRef false, the holder adopts a reference the caller already has, such as a COM
    /// out-parameter. With true, it takes its own reference and the caller keeps theirs.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ XmlNodePtr* InitNodePtr( /* struct */ XmlNodePtr* p, /* interface */ MSXML.IXMLDOMNode* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        (*((MSXML.IXMLDOMNode**)(p))) = pInterface;
        if (fAddRef)
        {
            AddRefNode(p);
        }
        return p;
    }

    /// <summary>
    /// A null data pointer means an empty _bstr_t and gives null. Otherwise the BSTR is the first
    /// field of the data block, read through GetWideStringAddress.
    /// </summary>
    public unsafe static ushort* GetWideString( /* struct */ _bstr_t* p)
    {
        ushort* s;
        if ((*((_bstr_t.Data_t**)(p))) != null)
        {
            s = *(GetWideStringAddress(*((_bstr_t.Data_t**)(p))));
        }
        else
        {
            s = null;
        }
        return s;
    }

    /// <summary>
    /// The BSTR field sits at offset 0 of the data block, so the block address doubles as that
    /// field's address.
    /// </summary>
    public unsafe static ushort** GetWideStringAddress( /* struct */ _bstr_t.Data_t* p)
    {
        /* struct */ _bstr_t.Data_t* s = p;
        return ((ushort**)s);
    }

    /// <summary>
    /// Same ownership rule as InitNodePtr: fAddRef decides whether the holder takes a new reference
    /// or adopts the caller's.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ XmlNodeListPtr* InitNodeListPtr( /* struct */ XmlNodeListPtr* p, /* interface */ MSXML.IXMLDOMNodeList* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        (*((MSXML.IXMLDOMNodeList**)(p))) = pInterface;
        if (fAddRef)
        {
            AddRefNodeList(p);
        }
        return p;
    }

    /// <summary>
    /// Returns the fixed value 3, whatever the calling thread or its locale.
    /// </summary>
    public unsafe static uint GetThreadAcp()
    {
        int p = 3;
        return (uint)p;
    }

    /// <summary>
    /// Swaps *pp for pNew atomically through the 32-bit InterlockedExchange and returns the pointer
    /// that was stored before.
    /// </summary>
    public unsafe static void* InterlockedExchangePointer(void** pp, void* pNew)
    {
        void* p = (void*)InterlockedExchange(((int*)(pp)), (int)pNew);
        return p;
    }

    /// <summary>
    /// Points the string at the character area 16 bytes past pData. No reference is added here, so
    /// the caller hands over the reference it holds on pData.
    /// </summary>
    public unsafe static void Attach( /* struct */ ATL.CSimpleStringA* p, /* struct */ ATL.CStringData* pData)
    {
        (*((sbyte**)(p))) = (sbyte*)StringDataBuffer(pData);
    }

    /// <summary>
    /// Inverse of GetData: the characters start right after the 16-byte header.
    /// </summary>
    public unsafe static void* StringDataBuffer( /* struct */ ATL.CStringData* p)
    {
        byte* s = ((byte*)p) + 16;
        return s;
    }

    /// <summary>
    /// Finds which module holds string resource nID and loads it. It returns 0 and leaves p
    /// untouched when no module has it; otherwise it returns the result of the three-argument
    /// overload.
    /// </summary>
    public unsafe static int LoadString( /* struct */ ATL.CStringA* p, uint nID)
    {
        /* struct */ HINSTANCE__* s = FindResourceInstance(nID);
        int t;
        if ((s == null))
        {
            t = 0;
        }
        else
        {
            t = LoadString(p, s, nID);
        }
        return t;
    }

    /// <summary>
    /// Delegates to FindStringResourceInstance with 0 as the second argument; a null result means
    /// no loaded module holds the string.
    /// </summary>
    public unsafe static /* struct */ HINSTANCE__* FindResourceInstance(uint nID)
    {
        /* struct */ HINSTANCE__* p = FindStringResourceInstance(nID, 0);
        return p;
    }

    /// <summary>
    /// The resource image starts with a 16-bit character count, followed by that many wide
    /// characters with no terminator. The narrow size is measured first, a buffer of exactly that
    /// size is prepared, the text is converted into it, and the length is set to match. Returns 0
    /// when the image is missing, 1 otherwise.
    /// </summary>
    public unsafe static int LoadString( /* struct */ ATL.CStringA* p, /* struct */ HINSTANCE__* hInstance, uint nID)
    {
        /* struct */ ATL.ATLSTRINGRESOURCEIMAGE* s = GetStringResourceImage(hInstance, nID);
        int by;
        if ((s == null))
        {
            by = 0;
        }
        else
        {
            // Both calls use the explicit count at offset 0 because the resource text is not
            // null-terminated. For example, a count of 5 converts 5 wide characters, and on a
            // single-byte code page t is also 5.
            int t = GetMultiByteLength(((ushort*)(((byte*)s) + 2)), (int)*((ushort*)(((byte*)s) + 0)));
            sbyte* @as = GetBuffer(((ATL.CSimpleStringA*)p), t);
            ConvertToBaseType(@as, t, ((ushort*)(((byte*)s) + 2)), (int)*((ushort*)(((byte*)s) + 0)));
            ReleaseBufferSetLength(((ATL.CSimpleStringA*)p), t);
            by = 1;
        }
        return by;
    }

    /// <summary>
    /// With no output buffer, WideCharToMultiByte only measures. Since nLength is explicit, no
    /// terminator is included in the count.
    /// </summary>
    public unsafe static int GetMultiByteLength(ushort* pszSource, int nLength)
    {
        int p = WideCharToMultiByte(GetConversionAcp(), 0, pszSource, nLength, null, 0, null, null);
        return p;
    }

    /// <summary>
    /// Returns a writable buffer of at least nMinBufferLength characters that no other string
    /// shares. The caller writes into it and then records the length with ReleaseBufferSetLength,
    /// as LoadString, FormatV and Append do.
    /// </summary>
    public unsafe static sbyte* GetBuffer( /* struct */ ATL.CSimpleStringA* p, int nMinBufferLength)
    {
        sbyte* s = PrepareWrite(p, nMinBufferLength);
        return s;
    }

    /// <summary>
    /// Takes the slow path only when the block must be forked or grown; otherwise it returns the
    /// current pointer unchanged.
    /// </summary>
    public unsafe static sbyte* PrepareWrite( /* struct */ ATL.CSimpleStringA* p, int nLength)
    {
        /* struct */ ATL.CStringData* s = GetData(p);
        int t;
        // 1 - refs is negative only when more than one string owns the block; refs 2 gives -1. A
        // locked block stores a negative count, so refs -1 gives 2 and it is not forked here.
        int @as = 1 - (*((int*)(((byte*)s) + 12)));
        // Allocated size minus the request is negative when the buffer is too small; for example,
        // 10 allocated and 12 requested gives -2.
        t = (*((int*)(((byte*)s) + 8))) - nLength;
        // The OR of two ints has its sign bit set when either operand does, so one comparison
        // covers both the shared case and the too-small case.
        if (((@as | t) < 0))
        {
            PrepareWrite2(p, nLength);
        }
        sbyte* by = *((sbyte**)(p));
        return by;
    }

    /// <summary>
    /// Handles the two cases PrepareWrite detects. A shared block is forked into a private copy; a
    /// private block that is too small is reallocated with headroom.
    /// </summary>
    public unsafe static void PrepareWrite2( /* struct */ ATL.CSimpleStringA* p, int nLength)
    {
        int s;
        /* struct */ ATL.CStringData* t = GetData(p);
        // The request is raised to the current length so the new buffer has room for the
        // characters the string already holds.
        if (((*((int*)(((byte*)t) + 4))) > nLength))
        {
            nLength = *((int*)(((byte*)t) + 4));
        }
        // A shared block is copied into a private one instead of resized in place, because other
        // strings still read the original.
        if (IsShared(t))
        {
            Fork(p, nLength);
        }
        else if (((*((int*)(((byte*)t) + 8))) < nLength))
        {
            // Growth policy: sizes above 1024 grow by 1024, smaller ones double, and the result is
            // raised to the request if still short. For example, 100 allocated needing 150 gives
            // 200; 2000 needing 2100 gives 3024; 10 needing 50 doubles to 20, then uses 50.
            s = *((int*)(((byte*)t) + 8));
            if ((s > 1024))
            {
                s = (s + 1024);
            }
            else
            {
                s = (s * 2);
            }
            if ((s < nLength))
            {
                s = nLength;
            }
            Reallocate(p, s);
        }
    }

    /// <summary>
    /// True when more than one string owns the block. A locked block's negative count is not
    /// treated as shared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IsShared( /* struct */ ATL.CStringData* p)
    {
        byte s = (byte)((((*((int*)(((byte*)p) + 12)))) > 1) ? 1 : 0);
        return s != 0;
    }

    /// <summary>
    /// Reports a fixed HRESULT through ThrowAtlException.
    /// </summary>
    public static void ThrowMemoryException()
    {
        ThrowAtlException(-2147024882);
    }

    /// <summary>
    /// The exception object holds only the HRESULT, at offset 0.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ ATL.CAtlException* InitAtlException( /* struct */ ATL.CAtlException* p, int hr)
    {
        (*((int*)(((byte*)p) + 0))) = hr;
        return p;
    }

    /// <summary>
    /// Plain copy with no overlap handling. Callers whose source may lie in the destination string
    /// use CopyCharsOverlapped instead.
    /// </summary>
    public unsafe static void CopyChars(sbyte* pchDest, sbyte* pchSrc, int nChars)
    {
        memcpy(((void*)pchDest), ((void*)pchSrc), (uint)nChars);
    }

    /// <summary>
    /// Writes at most nDestLength bytes. With an explicit nSrcLength no terminator is produced, so
    /// callers set the length themselves afterwards.
    /// </summary>
    public unsafe static void ConvertToBaseType(sbyte* pszDest, int nDestLength, ushort* pszSrc, int nSrcLength)
    {
        WideCharToMultiByte(GetConversionAcp(), 0, pszSrc, nSrcLength, pszDest, nDestLength, null, null);
    }

    /// <summary>
    /// Records the final length after a GetBuffer write. Without this call, GetLength keeps
    /// reporting the old value.
    /// </summary>
    public unsafe static void ReleaseBufferSetLength( /* struct */ ATL.CSimpleStringA* p, int nNewLength)
    {
        SetLength(p, nNewLength);
    }

    /// <summary>
    /// Initialises p from varSrc. With fCopy, p is cleared and then deep-copied, and a failing
    /// HRESULT is raised. Without fCopy, the 16 bytes are moved and the source's type field is set
    /// to 0, so the payload is owned by p alone and is not released twice.
    /// </summary>
    [SpecialName]
    public unsafe static /* class */ _variant_t* InitVariant( /* class */ _variant_t* p, /* struct */ tagVARIANT* varSrc, bool fCopy)
    {
        if (fCopy)
        {
            VariantInit(((tagVARIANT*)p));
            CheckHResult(VariantCopy(((tagVARIANT*)p), varSrc));
        }
        else
        {
            // 16 bytes cover the whole VARIANT: the type tag at offset 0 and the payload from
            // offset 8.
            memcpy(((void*)p), ((void*)varSrc), (uint)16);
            (*((short*)(varSrc))) = 0;
        }
        return p;
    }

    /// <summary>
    /// A negative HRESULT has its failure bit set. Only those values are passed on to
    /// _com_issue_error; zero and positive success codes are ignored.
    /// </summary>
    public static void CheckHResult(int hr)
    {
        if ((hr < 0))
        {
            _com_issue_error(hr);
        }
    }

    /// <summary>
    /// Leaves p as an empty VARIANT ready for VariantCopy or ChangeVariantType.
    /// </summary>
    [SpecialName]
    public unsafe static /* class */ _variant_t* InitVariant( /* class */ _variant_t* p)
    {
        VariantInit(((tagVARIANT*)p));
        return p;
    }

    /// <summary>
    /// Converts p to vartype, reading from pSrc, or from p itself when pSrc is null. The native
    /// call is skipped when converting p in place to the type it already has. Any failure is raised
    /// through CheckHResult.
    /// </summary>
    public unsafe static void ChangeVariantType( /* class */ _variant_t* p, ushort vartype, /* class */ _variant_t* pSrc)
    {
        if ((pSrc == null))
        {
            pSrc = p;
        }
        // Example: an in-place request for the type already in p's tag does nothing, while
        // converting from a separate pSrc always calls VariantChangeType, even for the same type.
        if (((p != pSrc) || (vartype != (*((ushort*)(p))))))
        {
            CheckHResult(VariantChangeType(((tagVARIANT*)p), ((tagVARIANT*)pSrc), 0, vartype));
        }
    }

    /// <summary>
    /// Drops this _bstr_t's reference and nulls its pointer, so a second FreeBstr on the same value
    /// sees null and does nothing.
    /// </summary>
    public unsafe static void FreeBstr( /* struct */ _bstr_t* p)
    {
        if ((*((_bstr_t.Data_t**)(p))) != null)
        {
            ReleaseBstrData(*((_bstr_t.Data_t**)(p)));
            *((_bstr_t.Data_t**)(p)) = null;
        }
    }

    /// <summary>
    /// Decrements the shared count at offset 8. When it reaches 0, the BSTR, the cached narrow copy
    /// and the block itself are freed and 0 is returned. Otherwise the remaining count is returned.
    /// </summary>
    public unsafe static uint ReleaseBstrData( /* struct */ _bstr_t.Data_t* p)
    {
        int @as;
        // The decrement is atomic, so when two holders release together only one sees 0 and frees
        // the block.
        if ((InterlockedDecrement(((int*)(((byte*)p) + 8))) == 0))
        {
            /* struct */ _bstr_t.Data_t* s = p;
            void* t;
            if ((s != null))
            {
                t = DeleteBstrData(s, (uint)1);
            }
            else
            {
                t = null;
            }
            @as = 0;
        }
        else
        {
            // For a block still in use, the count is read again after the decrement and returned.
            @as = (*((int*)(((byte*)p) + 8)));
        }
        return (uint)@as;
    }

    /// <summary>
    /// Destroys the block's contents first. Bit 0 of s then decides whether the memory itself is
    /// deleted; 0 only empties the block.
    /// </summary>
    public unsafe static void* DeleteBstrData( /* struct */ _bstr_t.Data_t* p, uint s)
    {
        DestroyBstrData(p);
        if (((s & 1) != 0))
        {
            delete(((void*)p));
        }
        /* struct */ _bstr_t.Data_t* t = p;
        return ((void*)t);
    }

    public unsafe static void DestroyBstrData( /* struct */ _bstr_t.Data_t* p)
    {
        FreeBstrData(p);
    }

    /// <summary>
    /// A data block owns two buffers: the BSTR at offset 0 and the optional narrow cache at offset
    /// 4. Each is freed only when present.
    /// </summary>
    public unsafe static void FreeBstrData( /* struct */ _bstr_t.Data_t* p)
    {
        if ((*((ushort**)(p))) != null)
        {
            SysFreeString(*((ushort**)(p)));
        }
        if ((*((sbyte**)(((byte*)p) + 4))) != null)
        {
            DeleteArray(*((sbyte**)(((byte*)p) + 4)));
        }
    }

    /// <summary>
    /// Raw storage for a _bstr_t data block; the InitBstrData overloads fill it afterwards.
    /// </summary>
    public unsafe static void* AllocateBstrData(uint sz)
    {
        void* p = @new(sz);
        return p;
    }

    /// <summary>
    /// Starts a data block with no narrow cache, a count of 1 and a fresh copy of s.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ _bstr_t.Data_t* InitBstrData( /* struct */ _bstr_t.Data_t* p, ushort* s)
    {
        (*((sbyte**)(((byte*)p) + 4))) = null;
        (*((int*)(((byte*)p) + 8))) = 1;
        (*((ushort**)(((byte*)p) + 0))) = SysAllocString(s);
        // A null input legitimately gives a null BSTR. Only a null result for a non-null input
        // counts as an allocation failure.
        if (((((*((ushort**)(((byte*)p) + 0))) == null)) && ((s != null))))
        {
            _com_issue_error(-2147024882);
        }
        return p;
    }

    /// <summary>
    /// Converts the BSTR to narrow text on first use and caches the result at offset 4. Later calls
    /// return the same pointer until FreeBstrData releases it.
    /// </summary>
    public unsafe static sbyte* GetBstrString( /* struct */ _bstr_t.Data_t* p)
    {
        if ((*((sbyte**)(((byte*)p) + 4))) == null)
        {
            (*((sbyte**)(((byte*)p) + 4))) = ConvertBstrToString(*((ushort**)(((byte*)p) + 0)));
        }
        sbyte* s = *((sbyte**)(((byte*)p) + 4));
        return s;
    }

    /// <summary>
    /// Releases the held node list, if any, through ReleaseNodeList.
    /// </summary>
    public unsafe static void DestroyNodeListPtr( /* struct */ XmlNodeListPtr* p)
    {
        ReleaseNodeList(p);
    }

    /// <summary>
    /// Releases the held node through ReleaseNode.
    /// </summary>
    public unsafe static void DestroyNodePtr( /* struct */ XmlNodePtr* p)
    {
        ReleaseNode(p);
    }

    /// <summary>
    /// Releases the held document through ReleaseDocument.
    /// </summary>
    public unsafe static void DestroyDocumentPtr( /* struct */ XmlDocumentPtr* p)
    {
        ReleaseDocument(p);
    }

    /// <summary>
    /// Same ownership rule as the other raw-pointer initialisers: fAddRef false adopts the caller's
    /// reference.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ XmlDocumentPtr* InitDocumentPtr( /* struct */ XmlDocumentPtr* p, /* interface */ MSXML.IXMLDOMDocument* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        (*((MSXML.IXMLDOMDocument**)(p))) = pInterface;
        if (fAddRef)
        {
            AddRefDocument(p);
        }
        return p;
    }

    /// <summary>
    /// Stores the element pointer; with fAddRef the holder takes its own reference, otherwise it
    /// takes over the caller's.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ XmlElementPtr* InitElementPtr( /* struct */ XmlElementPtr* p, /* interface */ MSXML.IXMLDOMElement* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        (*((MSXML.IXMLDOMElement**)(p))) = pInterface;
        if (fAddRef)
        {
            AddRefElement(p);
        }
        return p;
    }

    /// <summary>
    /// The status int at offset 8; GetAsSystemTime accepts only status 0.
    /// </summary>
    public unsafe static int GetStatus( /* class */ ATL.COleDateTime* p)
    {
        int s = (*((int*)(((byte*)p) + 8)));
        return s;
    }

    /// <summary>
    /// Prepares a buffer of nLength characters and sets that length at once, so the caller only
    /// fills in the characters.
    /// </summary>
    public unsafe static sbyte* GetBufferSetLength( /* struct */ ATL.CSimpleStringA* p, int nLength)
    {
        sbyte* s = GetBuffer(p, nLength);
        SetLength(p, nLength);
        sbyte* t = s;
        return t;
    }

    /// <summary>
    /// Reads the length stored in the header at offset 4, not the position of the first zero byte.
    /// </summary>
    public unsafe static int GetLength( /* struct */ ATL.CSimpleStringA* p)
    {
        int s = (*((int*)(((byte*)GetData(p)) + 4)));
        return s;
    }

    /// <summary>
    /// A new length of -1 means "measure it": the length becomes strlen of the buffer. For example,
    /// writing "abc" and passing -1 sets 3.
    /// </summary>
    public unsafe static void ReleaseBuffer( /* struct */ ATL.CSimpleStringA* p, int nNewLength)
    {
        if ((nNewLength == -(1)))
        {
            nNewLength = StringLength(*((sbyte**)(p)));
        }
        SetLength(p, nNewLength);
    }

    /// <summary>
    /// Null counts as length 0, so AssignString and Append accept a null source as empty text.
    /// </summary>
    public unsafe static int StringLength(sbyte* psz)
    {
        int p;
        if ((psz == null))
        {
            p = 0;
        }
        else
        {
            p = (int)strlen(psz);
        }
        return p;
    }

    /// <summary>
    /// Copy construction for CStringA, routed to the base-class version through the shared layout.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ ATL.CStringA* InitString( /* struct */ ATL.CStringA* p, /* struct */ ATL.CStringA* strSrc)
    {
        InitString(((ATL.CSimpleStringA*)p), ((ATL.CSimpleStringA*)strSrc));
        return p;
    }

    /// <summary>
    /// Gives p the source's character block through CloneStringData and attaches it. Later writes
    /// to either string go through PrepareWrite, which forks a block whose count exceeds 1.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ ATL.CSimpleStringA* InitString( /* struct */ ATL.CSimpleStringA* p, /* struct */ ATL.CSimpleStringA* strSrc)
    {
        /* struct */ ATL.CStringData* s;
        /* struct */ ATL.CStringData* t = GetData(strSrc);
        s = CloneStringData(t);
        Attach(p, s);
        return p;
    }

    /// <summary>
    /// A negative reference count marks a locked block. AssignString then copies characters into it
    /// instead of replacing it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IsLocked( /* struct */ ATL.CStringData* p)
    {
        byte s = (byte)(((((*((int*)(((byte*)p) + 12)))) < 0)) ? 1 : 0);
        return s != 0;
    }

    /// <summary>
    /// Adds one owner to the block; each such reference is later dropped through ReleaseStringData.
    /// </summary>
    public unsafe static void AddRefStringData( /* struct */ ATL.CStringData* p)
    {
        InterlockedIncrement(((int*)(((byte*)p) + 12)));
    }

    /// <summary>
    /// Copy-constructs into s the CJob string at offset 52, the same text GetJobId parses as a
    /// number. The caller owns s and must destroy it.
    /// </summary>
    public unsafe static /* struct */ ATL.CStringA* GetJobIdText( /* struct */ CJob* p, /* struct */ ATL.CStringA* s)
    {
        uint t = 0;
        InitString(s, ((ATL.CStringA*)(((byte*)p) + 52)));
        t = (t | 1);
        /* struct */ ATL.CStringA* @as = s;
        return @as;
    }

    /// <summary>
    /// Same copy pattern as GetJobIdText, for the CJob string at offset 44; s must be destroyed by
    /// the caller.
    /// </summary>
    public unsafe static /* struct */ ATL.CStringA* GetJobField44( /* struct */ CJob* p, /* struct */ ATL.CStringA* s)
    {
        uint t = 0;
        InitString(s, ((ATL.CStringA*)(((byte*)p) + 44)));
        t = (t | 1);
        /* struct */ ATL.CStringA* @as = s;
        return @as;
    }

    /// <summary>
    /// Copies the CJob string at offset 40 into the caller's s.
    /// </summary>
    public unsafe static /* struct */ ATL.CStringA* GetJobField40( /* struct */ CJob* p, /* struct */ ATL.CStringA* s)
    {
        uint t = 0;
        InitString(s, ((ATL.CStringA*)(((byte*)p) + 40)));
        t = (t | 1);
        /* struct */ ATL.CStringA* @as = s;
        return @as;
    }

    /// <summary>
    /// Copies the CJob string at offset 48 into the caller's s.
    /// </summary>
    public unsafe static /* struct */ ATL.CStringA* GetJobField48( /* struct */ CJob* p, /* struct */ ATL.CStringA* s)
    {
        uint t = 0;
        InitString(s, ((ATL.CStringA*)(((byte*)p) + 48)));
        t = (t | 1);
        /* struct */ ATL.CStringA* @as = s;
        return @as;
    }

    /// <summary>
    /// Copies the CJob string at offset 36 into the caller's s.
    /// </summary>
    public unsafe static /* struct */ ATL.CStringA* GetJobField36( /* struct */ CJob* p, /* struct */ ATL.CStringA* s)
    {
        uint t = 0;
        InitString(s, ((ATL.CStringA*)(((byte*)p) + 36)));
        t = (t | 1);
        /* struct */ ATL.CStringA* @as = s;
        return @as;
    }

    /// <summary>
    /// Tags p with type 8 and stores at offset 8 a BSTR made from pSrc. Any previous contents of p
    /// are overwritten, not released.
    /// </summary>
    [SpecialName]
    public unsafe static /* class */ _variant_t* InitVariant( /* class */ _variant_t* p, sbyte* pSrc)
    {
        (*((short*)(((byte*)p) + 0))) = 8;
        (*((ushort**)(((byte*)p) + 8))) = ConvertStringToBstr(pSrc);
        return p;
    }

    /// <summary>
    /// Releases the _bstr_t's reference; the shared block is freed only when it was the last
    /// holder.
    /// </summary>
    public unsafe static void DestroyBstr( /* struct */ _bstr_t* p)
    {
        FreeBstr(p);
    }

    /// <summary>
    /// Narrow-input variant of InitBstrData. Unlike the wide overload, a null result from
    /// ConvertStringToBstr is not reported.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ _bstr_t.Data_t* InitBstrData( /* struct */ _bstr_t.Data_t* p, sbyte* s)
    {
        (*((sbyte**)(((byte*)p) + 4))) = null;
        (*((int*)(((byte*)p) + 8))) = 1;
        (*((ushort**)(((byte*)p) + 0))) = ConvertStringToBstr(s);
        return p;
    }

    /// <summary>
    /// Empties the VARIANT; a failing HRESULT from VariantClear is raised.
    /// </summary>
    public unsafe static void ClearVariant( /* class */ _variant_t* p)
    {
        CheckHResult(VariantClear(((tagVARIANT*)p)));
    }

    /// <summary>
    /// Builds a VARIANT from a 32-bit value with type tag 3, 10 or 11; other tags are reported
    /// through _com_issue_error. Tags 3 and 10 store the int at offset 8 unchanged. Tag 11 stores a
    /// 16-bit value instead.
    /// </summary>
    [SpecialName]
    public unsafe static /* class */ _variant_t* InitVariant( /* class */ _variant_t* p, int lSrc, ushort vtSrc)
    {
        // Only tags 3, 10 and 11 pass this check.
        switch (vtSrc)
        {
            case 3:
            {
                break;
            }
            case 10:
            {
                break;
            }
            case 11:
            {
                break;
            }
            default:
            {
                _com_issue_error(-2147024809);
                break;
            }
        }
        // Tag 10 keeps the full 32-bit value at offset 8.
        if ((vtSrc == 10))
        {
            (*((short*)(((byte*)p) + 0))) = 10;
            (*((int*)(((byte*)p) + 8))) = lSrc;
        }
        else if ((vtSrc == 11))
        {
            (*((short*)(((byte*)p) + 0))) = 11;
            // Tag 11 stores 0 when lSrc is 0 and -1, with all 16 bits set, for any other value;
            // for example 5 becomes -1. t starts at -1 and ~(-1) is 0.
            short* s = ((short*)(((byte*)p) + 8));
            int t = -(1);
            if ((lSrc == 0))
            {
                t = ~(t);
            }
            (*((short*)(s))) = (short)t;
        }
        else
        {
            (*((short*)(((byte*)p) + 0))) = 3;
            (*((int*)(((byte*)p) + 8))) = lSrc;
        }
        return p;
    }

    public unsafe static void DestroyElementPtr( /* struct */ XmlElementPtr* p)
    {
        ReleaseElement(p);
    }

    /// <summary>
    /// Converts only a date whose status is 0. It returns true when VariantTimeToSystemTime
    /// succeeds, and false for a bad status or a failed conversion.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool GetAsSystemTime( /* class */ ATL.COleDateTime* p, /* struct */ _SYSTEMTIME* sysTime)
    {
        int s;
        // && short-circuits, so a non-zero status never reaches the conversion and sysTime is left
        // as it was.
        if ((((GetStatus(p) == 0)) && ((VariantTimeToSystemTime((*((double*)(p))), sysTime) != 0))))
        {
            s = 1;
        }
        else
        {
            s = 0;
        }
        byte t = (byte)s;
        return t != 0;
    }

    /// <summary>
    /// A date with the time of day set to midnight; it returns whatever SetDateTime reports.
    /// </summary>
    public unsafe static int SetDate( /* class */ ATL.COleDateTime* p, int nYear, int nMonth, int nDay)
    {
        int s = SetDateTime(p, nYear, nMonth, nDay, 0, 0, 0);
        return s;
    }

    /// <summary>
    /// Compares on the linear scale from DoubleFromDate, not on raw values, because raw negative
    /// dates are not ordered by time. Raw -1.75 maps to -0.25 and raw -1.25 to -0.75, so -1.25 is
    /// the earlier one even though its raw value is larger.
    /// </summary>
    [SpecialName]
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IsEarlier( /* class */ ATL.COleDateTime* p, /* class */ ATL.COleDateTime* date)
    {
        int s;
        if (((DoubleFromDate((*((double*)(p)))) < DoubleFromDate((*((double*)(date)))))))
        {
            s = 1;
        }
        else
        {
            s = 0;
        }
        byte t = (byte)s;
        return t != 0;
    }

    /// <summary>
    /// Maps an OLE date onto a continuous line. Non-negative values pass through unchanged. For
    /// negative values the fraction counts forward from the day, so the fractional part is
    /// reflected around the day boundary. Example: -1.25 has ceil -1 and remainder -0.25, giving -1
    /// - (-0.25) = -0.75.
    /// </summary>
    public static double DoubleFromDate(double date)
    {
        double s;
        if ((date >= 0d))
        {
            s = date;
        }
        else
        {
            double p = ceil(date);
            s = (p - (date - p));
        }
        return s;
    }

    /// <summary>
    /// Strict "after" on the linear scale; equal moments give false.
    /// </summary>
    [SpecialName]
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IsLater( /* class */ ATL.COleDateTime* p, /* class */ ATL.COleDateTime* date)
    {
        int s;
        if (((DoubleFromDate((*((double*)(p)))) > DoubleFromDate((*((double*)(date)))))))
        {
            s = 1;
        }
        else
        {
            s = 0;
        }
        byte t = (byte)s;
        return t != 0;
    }

    /// <summary>
    /// Like IsLater but also true for equal moments, so exactly one of IsEarlier and IsLaterOrEqual
    /// holds for any pair.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IsLaterOrEqual( /* class */ ATL.COleDateTime* p, /* class */ ATL.COleDateTime* date)
    {
        int s;
        if (((DoubleFromDate((*((double*)(p)))) >= DoubleFromDate((*((double*)(date)))))))
        {
            s = 1;
        }
        else
        {
            s = 0;
        }
        byte t = (byte)s;
        return t != 0;
    }

    /// <summary>
    /// Returns the raw stored double, without the linear mapping the comparisons use.
    /// </summary>
    public unsafe static double GetDate( /* class */ ATL.COleDateTime* p)
    {
        double s = (*((double*)(p)));
        return s;
    }

    /// <summary>
    /// Initialises p from the current _time64 seconds value through InitDateTime and returns p.
    /// </summary>
    public unsafe static /* class */ ATL.COleDateTime* InitCurrentTime( /* class */ ATL.COleDateTime* p)
    {
        InitDateTime(p, _time64(null));
        /* class */ ATL.COleDateTime* s = p;
        return s;
    }

    /// <summary>
    /// The CTime holds only the 64-bit seconds value at offset 0.
    /// </summary>
    [SpecialName]
    public unsafe static /* class */ ATL.CTime* InitTime( /* class */ ATL.CTime* p, long time)
    {
        (*((long*)(((byte*)p) + 0))) = time;
        return p;
    }

    /// <summary>
    /// Fills a SYSTEMTIME from the local broken-down time. The tm fields at offsets 0 to 24
    /// (second, minute, hour, day, month, year, weekday) map to the 16-bit SYSTEMTIME fields. The
    /// year gets 1900 added and the month 1 added, because tm counts years from 1900 and months
    /// from 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool GetAsSystemTime( /* class */ ATL.CTime* p, /* struct */ _SYSTEMTIME* st)
    {
        /* struct */ tm* s = GetLocalTm(p, false);
        int t;
        // When no local time can be produced, false is returned and st is not written.
        if ((s == null))
        {
            t = 0;
        }
        else
        {
            (*((short*)(((byte*)st) + 0))) = (short)((*((int*)(((byte*)(s)) + 20))) + 1900);
            (*((short*)(((byte*)st) + 2))) = (short)((*((int*)(((byte*)(s)) + 16))) + 1);
            (*((short*)(((byte*)st) + 4))) = (short)(*((int*)(((byte*)(s)) + 24)));
            (*((short*)(((byte*)st) + 6))) = (short)(*((int*)(((byte*)(s)) + 12)));
            (*((short*)(((byte*)st) + 8))) = (short)(*((int*)(((byte*)(s)) + 8)));
            (*((short*)(((byte*)st) + 10))) = (short)(*((int*)(((byte*)(s)) + 4)));
            (*((short*)(((byte*)st) + 12))) = (short)(*((int*)(((byte*)(s)) + 0)));
            (*((short*)(((byte*)st) + 14))) = 0;
            // Milliseconds were set to 0 above because tm has no sub-second field.
            t = 1;
        }
        return t != 0;
    }

    /// <summary>
    /// Copies the app object's string at offset 156 into the caller's s, which the caller must
    /// later destroy.
    /// </summary>
    public unsafe static /* struct */ ATL.CStringA* GetAppField156( /* struct */ CTPAServiceApp* p, /* struct */ ATL.CStringA* s)
    {
        uint t = 0;
        InitString(s, ((ATL.CStringA*)(((byte*)p) + 156)));
        t = (t | 1);
        /* struct */ ATL.CStringA* @as = s;
        return @as;
    }

    /// <summary>
    /// Copies the app object's string at offset 152 into s.
    /// </summary>
    public unsafe static /* struct */ ATL.CStringA* GetAppField152( /* struct */ CTPAServiceApp* p, /* struct */ ATL.CStringA* s)
    {
        uint t = 0;
        InitString(s, ((ATL.CStringA*)(((byte*)p) + 152)));
        t = (t | 1);
        /* struct */ ATL.CStringA* @as = s;
        return @as;
    }

    /// <summary>
    /// Copies the app object's string at offset 148 into s.
    /// </summary>
    public unsafe static /* struct */ ATL.CStringA* GetAppField148( /* struct */ CTPAServiceApp* p, /* struct */ ATL.CStringA* s)
    {
        uint t = 0;
        InitString(s, ((ATL.CStringA*)(((byte*)p) + 148)));
        t = (t | 1);
        /* struct */ ATL.CStringA* @as = s;
        return @as;
    }

    /// <summary>
    /// Copies the app object's string at offset 144 into s.
    /// </summary>
    public unsafe static /* struct */ ATL.CStringA* GetAppField144( /* struct */ CTPAServiceApp* p, /* struct */ ATL.CStringA* s)
    {
        uint t = 0;
        InitString(s, ((ATL.CStringA*)(((byte*)p) + 144)));
        t = (t | 1);
        /* struct */ ATL.CStringA* @as = s;
        return @as;
    }

    /// <summary>
    /// CStringA assignment, routed to the base-class version through the shared layout.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ ATL.CStringA* AssignString( /* struct */ ATL.CStringA* p, /* struct */ ATL.CStringA* strSrc)
    {
        AssignString(((ATL.CSimpleStringA*)p), ((ATL.CSimpleStringA*)strSrc));
        /* struct */ ATL.CStringA* s = p;
        return s;
    }

    /// <summary>
    /// Makes p carry strSrc's text. When both already use the same block nothing changes. A locked
    /// target gets a character copy; otherwise p drops its block and shares the source's.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ ATL.CSimpleStringA* AssignString( /* struct */ ATL.CSimpleStringA* p, /* struct */ ATL.CSimpleStringA* strSrc)
    {
        /* struct */ ATL.CStringData* s;
        /* struct */ ATL.CStringData* t = GetData(strSrc);
        s = GetData(p);
        // Assigning a string to itself, or to a string that shares its block, leaves everything as
        // is.
        if (((t != s)))
        {
            // A locked block must keep its identity, so the characters are copied into it instead
            // of swapping blocks.
            if (IsLocked(s))
            {
                SetString(p, GetString(strSrc), GetLength(strSrc));
            }
            else
            {
                /* struct */ ATL.CStringData* @as = CloneStringData(t);
                // The clone was taken first, so if cloning fails, p still holds its old block.
                ReleaseStringData(s);
                Attach(p, @as);
            }
        }
        /* struct */ ATL.CSimpleStringA* by = p;
        return by;
    }

    /// <summary>
    /// Replaces the text with nLength characters from pszSrc, which may point into the string's own
    /// buffer. A length of 0 empties the string without reading pszSrc.
    /// </summary>
    public unsafe static void SetString( /* struct */ ATL.CSimpleStringA* p, sbyte* pszSrc, int nLength)
    {
        if ((nLength == 0))
        {
            EmptyString(p);
        }
        else
        {
            sbyte* s;
            uint t;
            uint @as = (uint)GetLength(p);
            // The offset is taken before GetBuffer can move the buffer. A source before the buffer
            // gives a negative difference, which as a uint becomes huge and fails the next test.
            t = (uint)(int)(pszSrc - GetString(p));
            s = GetBuffer(p, nLength);
            // An offset no larger than the length means pszSrc lies in the string's own
            // characters. The copy is then re-based onto the new buffer and done with memmove.
            // Example: for "hello" with pszSrc at offset 2, t is 2 and "llo" moves to the front.
            if ((t <= @as))
            {
                CopyCharsOverlapped(s, (s + (int)t), nLength);
            }
            else
            {
                CopyChars(s, pszSrc, nLength);
            }
            ReleaseBufferSetLength(p, nLength);
        }
    }

    /// <summary>
    /// Overlap-safe copy, for sources inside the destination buffer.
    /// </summary>
    public unsafe static void CopyCharsOverlapped(sbyte* pchDest, sbyte* pchSrc, int nChars)
    {
        memmove(((void*)pchDest), ((void*)pchSrc), (uint)nChars);
    }

    /// <summary>
    /// Borrowed pointer to the current characters; it can move on the next write.
    /// </summary>
    public unsafe static sbyte* GetString( /* struct */ ATL.CSimpleStringA* p)
    {
        sbyte* s = *((sbyte**)(p));
        return s;
    }

    /// <summary>
    /// Assigns narrow text to a CStringA through the base-class version.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ ATL.CStringA* AssignString( /* struct */ ATL.CStringA* p, sbyte* pszSrc)
    {
        AssignString(((ATL.CSimpleStringA*)p), pszSrc);
        /* struct */ ATL.CStringA* s = p;
        return s;
    }

    /// <summary>
    /// Assigns narrow text; null is treated as empty through StringLength.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ ATL.CSimpleStringA* AssignString( /* struct */ ATL.CSimpleStringA* p, sbyte* pszSrc)
    {
        SetString(p, pszSrc);
        /* struct */ ATL.CSimpleStringA* s = p;
        return s;
    }

    /// <summary>
    /// Measures pszSrc and forwards it. A null or empty source reaches the length-0 branch and
    /// empties the string.
    /// </summary>
    public unsafe static void SetString( /* struct */ ATL.CSimpleStringA* p, sbyte* pszSrc)
    {
        SetString(p, pszSrc, StringLength(pszSrc));
    }

    /// <summary>
    /// A date of 0 with status 0.
    /// </summary>
    [SpecialName]
    public unsafe static /* class */ ATL.COleDateTime* InitDateTime( /* class */ ATL.COleDateTime* p)
    {
        (*((double*)(((byte*)p) + 0))) = 0d;
        (*((int*)(((byte*)p) + 8))) = 0;
        return p;
    }

    /// <summary>
    /// An empty string bound to the default string manager.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ ATL.CStringA* InitString( /* struct */ ATL.CStringA* p)
    {
        InitString(((ATL.CSimpleStringA*)p), GetDefaultManager());
        return p;
    }

    /// <summary>
    /// The exception's first member is a CStringA, so copying the exception copies that string.
    /// </summary>
    [SpecialName]
    public unsafe static /* class */ CScheduleConfigException* InitScheduleConfigException( /* class */ CScheduleConfigException* p, /* class */ CScheduleConfigException* s)
    {
        InitString(((ATL.CStringA*)p), ((ATL.CStringA*)s));
        return p;
    }

    /// <summary>
    /// Appends another string's text; the three-argument Append handles the case where str is p
    /// itself.
    /// </summary>
    public unsafe static /* struct */ ATL.CStringA* AppendString( /* struct */ ATL.CStringA* p, /* struct */ ATL.CSimpleStringA* str)
    {
        AppendString(((ATL.CSimpleStringA*)p), str);
        /* struct */ ATL.CStringA* s = p;
        return s;
    }

    /// <summary>
    /// Appends narrow text; null appends nothing.
    /// </summary>
    public unsafe static /* struct */ ATL.CStringA* AppendString( /* struct */ ATL.CStringA* p, sbyte* pszSrc)
    {
        AppendString(((ATL.CSimpleStringA*)p), pszSrc);
        /* struct */ ATL.CStringA* s = p;
        return s;
    }

    /// <summary>
    /// Replaces every occurrence of pszOld with pszNew and returns the count. The first pass counts
    /// matches, and the buffer is grown once to the final size. The second pass edits in place,
    /// shifting the tail and writing the replacement at each match. Both passes step over embedded
    /// zero bytes, covering the full stored length.
    /// </summary>
    public unsafe static int Replace( /* struct */ ATL.CStringA* p, sbyte* pszOld, sbyte* pszNew)
    {
        sbyte* s;
        sbyte* t;
        int @as;
        sbyte* by;
        int ch;
        // An empty or null pattern returns 0 and leaves the string untouched.
        int cp = SafeStringLength(pszOld);
        int pp;
        if ((cp == 0))
        {
            pp = 0;
        }
        else
        {
            ch = SafeStringLength(pszNew);
            int @do = 0;
            by = GetString(((ATL.CSimpleStringA*)p));
            int hr, id;
            sbyte* @if;
            int @in;
            sbyte* @is, on;
            sbyte* @or = (by + GetLength(((ATL.CSimpleStringA*)p)));
            // Counting pass: each match advances past the pattern, and at the end of a
            // zero-terminated segment the scan jumps past its terminator.
            while (((by < @or)))
            {
                @is = FindSubstring(by, pszOld);
                while (((@is != null)))
                {
                    @do = (@do + 1);
                    by = (@is + cp);
                    @is = FindSubstring(by, pszOld);
                }
                by = (by + (SafeStringLength(by) + 1));
            }
            // With no matches, the buffer is never requested and the string is not forked or
            // grown.
            if ((@do > 0))
            {
                @as = GetLength(((ATL.CSimpleStringA*)p));
                // Final length = old length + (replacement length - pattern length) × count.
                // Example: "a-b-c" with "-" replaced by "--" gives 5 + 1 × 2 = 7.
                hr = (@as + ((ch - cp) * @do));
                if ((hr > @as))
                {
                    @in = hr;
                }
                else
                {
                    @in = @as;
                }
                // The buffer is sized to the larger of the old and new lengths, so shrinking edits
                // still have room to work in place.
                @if = GetBuffer(((ATL.CSimpleStringA*)p), @in);
                t = @if;
                on = (t + @as);
                while (((t < on)))
                {
                    s = FindText(t, pszOld);
                    while (((s != null)))
                    {
                        // id is the number of characters after the match, all of which must move
                        // to make room or close the gap.
                        id = (int)(@as - ((s - @if) + cp));
                        // memmove because the tail moves within the same buffer.
                        memmove(((void*)(s + ch)), ((void*)(s + cp)), (uint)id);
                        memcpy(((void*)s), ((void*)pszNew), (uint)ch);
                        t = (s + ch);
                        (*((sbyte*)(s + (ch + id)))) = 0;
                        // Tracks the working length so the next match's tail size is computed
                        // against the edited text.
                        @as = (@as + (ch - cp));
                        s = FindText(t, pszOld);
                    }
                    // Skips past an embedded terminator to the next segment.
                    t = (t + (SafeStringLength(t) + 1));
                }
                // The final length is the value computed in the counting pass.
                ReleaseBufferSetLength(((ATL.CSimpleStringA*)p), hr);
            }
            pp = @do;
        }
        return pp;
    }

    /// <summary>
    /// Copies the first nCount characters of p into s. When nCount reaches or exceeds the length, s
    /// shares p's whole block instead of copying; otherwise a new string of nCount characters is
    /// built with p's manager.
    /// </summary>
    public unsafe static /* struct */ ATL.CStringA* Left( /* struct */ ATL.CStringA* p, /* struct */ ATL.CStringA* s, int nCount)
    {
        uint t = 0;
        int @as = GetLength(((ATL.CSimpleStringA*)p));
        /* struct */ ATL.CStringA* by;
        if ((nCount >= @as))
        {
            InitString(s, p);
            t = (t | 1);
            by = s;
        }
        else
        {
            InitString(s, GetString(((ATL.CSimpleStringA*)p)), nCount, GetManager(((ATL.CSimpleStringA*)p)));
            t = (t | 1);
            by = s;
        }
        return by;
    }

    /// <summary>
    /// True only when the two strings compare equal byte for byte under multibyte rules.
    /// </summary>
    [SpecialName]
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool StringEquals( /* struct */ ATL.CStringA* str1, sbyte* psz2)
    {
        byte p = (byte)(((CompareString(str1, psz2) == 0)) ? 1 : 0);
        return p != 0;
    }

    /// <summary>
    /// The vector keeps begin at +4, end at +8 and capacity end at +12, with 4 bytes per element. A
    /// null begin means no storage and size 0. Example: begin 0x1000 and end 0x100C give 12
    /// &gt;&gt; 2 = 3.
    /// </summary>
    public unsafe static uint VectorSize( /* struct */ std.ReportOptionsVector* p)
    {
        int s;
        if (((*((int*)(((byte*)p) + 4))) == 0))
        {
            s = 0;
        }
        else
        {
            s = ((*((int*)(((byte*)p) + 8))) - (*((int*)(((byte*)p) + 4)))) >> 2;
        }
        return (uint)s;
    }

    /// <summary>
    /// Same size rule for the Int64 pointer vector: (end - begin) / 4, or 0 with no storage.
    /// </summary>
    public unsafe static uint VectorSize( /* struct */ std.Int64PtrVector* p)
    {
        int s;
        if (((*((int*)(((byte*)p) + 4))) == 0))
        {
            s = 0;
        }
        else
        {
            s = ((*((int*)(((byte*)p) + 8))) - (*((int*)(((byte*)p) + 4)))) >> 2;
        }
        return (uint)s;
    }

    /// <summary>
    /// Builds a string from the first nLength characters at pch using the given manager.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ ATL.CStringA* InitString( /* struct */ ATL.CStringA* p, sbyte* pch, int nLength, /* struct */ ATL.IAtlStringMgr* pStringMgr)
    {
        InitString(((ATL.CSimpleStringA*)p), pch, nLength, pStringMgr);
        return p;
    }

    /// <summary>
    /// Returns _mbscmp's result: 0 when equal, otherwise its sign gives the order.
    /// </summary>
    public unsafe static int CompareString( /* struct */ ATL.CStringA* p, sbyte* psz)
    {
        int s = CompareChars(GetString(((ATL.CSimpleStringA*)p)), psz);
        return s;
    }

    /// <summary>
    /// Measures the formatted length, reserves exactly that many characters, formats into the
    /// buffer and then records the length.
    /// </summary>
    public unsafe static void FormatV( /* struct */ ATL.CStringA* p, sbyte* pszFormat, sbyte* args)
    {
        int s = GetFormattedLength(pszFormat, args);
        sbyte* t = GetBuffer(((ATL.CSimpleStringA*)p), s);
        FormatToBuffer(t, pszFormat, args);
        ReleaseBufferSetLength(((ATL.CSimpleStringA*)p), s);
    }

    /// <summary>
    /// Appends another string's text and returns p for chaining.
    /// </summary>
    public unsafe static /* struct */ ATL.CSimpleStringA* AppendString( /* struct */ ATL.CSimpleStringA* p, /* struct */ ATL.CSimpleStringA* strSrc)
    {
        Append(p, strSrc);
        /* struct */ ATL.CSimpleStringA* s = p;
        return s;
    }

    /// <summary>
    /// Appends narrow text and returns p for chaining.
    /// </summary>
    public unsafe static /* struct */ ATL.CSimpleStringA* AppendString( /* struct */ ATL.CSimpleStringA* p, sbyte* pszSrc)
    {
        Append(p, pszSrc);
        /* struct */ ATL.CSimpleStringA* s = p;
        return s;
    }

    /// <summary>
    /// Multibyte-aware substring search; returns null when there is no match.
    /// </summary>
    public unsafe static sbyte* FindSubstring(sbyte* pszBlock, sbyte* pszMatch)
    {
        byte* p = _mbsstr((byte*)pszBlock, (byte*)pszMatch);
        return (sbyte*)p;
    }

    /// <summary>
    /// Same search as FindSubstring; Replace uses this name in its editing pass.
    /// </summary>
    public unsafe static sbyte* FindText(sbyte* pszBlock, sbyte* pszMatch)
    {
        sbyte* p = FindSubstring(pszBlock, pszMatch);
        return p;
    }

    /// <summary>
    /// strlen that treats null as length 0.
    /// </summary>
    public unsafe static int SafeStringLength(sbyte* psz)
    {
        uint p;
        if ((psz != null))
        {
            p = strlen(psz);
        }
        else
        {
            p = 0;
        }
        return (int)p;
    }

    /// <summary>
    /// Writes into s an iterator at the vector's first element; s is returned so the call can be
    /// used inline.
    /// </summary>
    public unsafe static /* struct */ std.ReportOptionsIterator* VectorBegin( /* struct */ std.ReportOptionsVector* p, /* struct */ std.ReportOptionsIterator* s)
    {
        InitIterator(s, (*((CReportOptions***)(((byte*)p) + 4))));
        /* struct */ std.ReportOptionsIterator* t = s;
        return t;
    }

    /// <summary>
    /// Exposes the slot address the iterator points at.
    /// </summary>
    public unsafe static /* struct */ CReportOptions** IteratorPointer( /* struct */ std.ReportOptionsIterator* p)
    {
        CReportOptions** s = *((CReportOptions***)(p));
        return s;
    }

    /// <summary>
    /// Offsets the iterator by _Off elements, 4 bytes each, writing the result into s and leaving p
    /// unchanged.
    /// </summary>
    public unsafe static /* struct */ std.ReportOptionsIterator* IteratorAdd( /* struct */ std.ReportOptionsIterator* p, /* struct */ std.ReportOptionsIterator* s, int _Off)
    {
        InitIterator(s, (CReportOptions**)(((byte*)(*((CReportOptions***)(p)))) + (_Off * 4)));
        /* struct */ std.ReportOptionsIterator* t = s;
        return t;
    }

    /// <summary>
    /// Begin iterator for the Int64 pointer vector.
    /// </summary>
    public unsafe static /* struct */ std.Int64PtrIterator* VectorBegin( /* struct */ std.Int64PtrVector* p, /* struct */ std.Int64PtrIterator* s)
    {
        InitIterator(s, (*((long***)(((byte*)p) + 4))));
        /* struct */ std.Int64PtrIterator* t = s;
        return t;
    }

    /// <summary>
    /// Slot address under the Int64 pointer iterator.
    /// </summary>
    public unsafe static long** IteratorPointer( /* struct */ std.Int64PtrIterator* p)
    {
        long** s = *((long***)(p));
        return s;
    }

    /// <summary>
    /// Moves _Off elements of 4 bytes forward into s.
    /// </summary>
    public unsafe static /* struct */ std.Int64PtrIterator* IteratorAdd( /* struct */ std.Int64PtrIterator* p, /* struct */ std.Int64PtrIterator* s, int _Off)
    {
        InitIterator(s, (long**)(((byte*)(*((long***)(p)))) + (_Off * 4)));
        /* struct */ std.Int64PtrIterator* t = s;
        return t;
    }

    /// <summary>
    /// Appends a null-terminated string; null appends nothing.
    /// </summary>
    public unsafe static void Append( /* struct */ ATL.CSimpleStringA* p, sbyte* pszSrc)
    {
        Append(p, pszSrc, StringLength(pszSrc));
    }

    /// <summary>
    /// Appending a string to itself works because the three-argument Append detects that the source
    /// lies inside the buffer.
    /// </summary>
    public unsafe static void Append( /* struct */ ATL.CSimpleStringA* p, /* struct */ ATL.CSimpleStringA* strSrc)
    {
        Append(p, GetString(strSrc), GetLength(strSrc));
    }

    /// <summary>
    /// Comparison used by CompareString.
    /// </summary>
    public unsafe static int CompareChars(sbyte* pszA, sbyte* pszB)
    {
        int p = _mbscmp((byte*)pszA, (byte*)pszB);
        return p;
    }

    /// <summary>
    /// Stores the raw slot pointer as the iterator.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ std.ReportOptionsIterator* InitIterator( /* struct */ std.ReportOptionsIterator* p, /* struct */ CReportOptions** _Ptr)
    {
        (*((CReportOptions***)(p))) = _Ptr;
        return p;
    }

    /// <summary>
    /// Stores the raw slot pointer as the Int64 pointer iterator.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ std.Int64PtrIterator* InitIterator( /* struct */ std.Int64PtrIterator* p, long** _Ptr)
    {
        (*((long***)(p))) = _Ptr;
        return p;
    }

    /// <summary>
    /// Appends nLength characters from pszSrc, which may lie inside p's own text. The old length s
    /// and the source's offset are captured before GetBuffer may move the buffer.
    /// </summary>
    public unsafe static void Append( /* struct */ ATL.CSimpleStringA* p, sbyte* pszSrc, int nLength)
    {
        uint s;
        sbyte* t;
        int @as;
        // Offset of the source within the current characters. Sources outside the string produce
        // values above the length, through the uint wrap for addresses before it.
        uint by = (uint)(int)(pszSrc - GetString(p));
        s = (uint)GetLength(p);
        @as = (int)s + nLength;
        t = GetBuffer(p, @as);
        // Re-bases a self-referencing source onto the new buffer. Example: appending p to itself,
        // where the offset is 0, copies from the new buffer's start.
        if ((by <= s))
        {
            pszSrc = (t + (int)by);
        }
        CopyChars((t + (int)s), pszSrc, nLength);
        ReleaseBufferSetLength(p, @as);
    }

    /// <summary>
    /// Writes the formatted text including its terminator; the buffer came from
    /// GetFormattedLength's count.
    /// </summary>
    public unsafe static int FormatToBuffer(sbyte* pszBuffer, sbyte* pszFormat, sbyte* args)
    {
        int p = vsprintf(pszBuffer, pszFormat, args);
        return p;
    }

    /// <summary>
    /// Length without the terminator, as used by FormatV.
    /// </summary>
    public unsafe static int GetFormattedLength(sbyte* pszFormat, sbyte* args)
    {
        int p = _vscprintf(pszFormat, args);
        return p;
    }

    /// <summary>
    /// Assigns wide text, converting it to the narrow code page. Null or empty input empties p;
    /// otherwise the buffer is sized from the measured length and the result is stored with that
    /// length.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ ATL.CStringA* AssignString( /* struct */ ATL.CStringA* p, ushort* pszSrc)
    {
        int @as;
        if ((pszSrc != null))
        {
            @as = GetMultiByteLength(pszSrc);
        }
        else
        {
            @as = 0;
        }
        int s = @as;
        if ((s > 0))
        {
            sbyte* t = GetBuffer(((ATL.CSimpleStringA*)p), s);
            ConvertToBaseType(t, s, pszSrc, -(1));
            ReleaseBufferSetLength(((ATL.CSimpleStringA*)p), s);
        }
        else
        {
            EmptyString(((ATL.CSimpleStringA*)p));
        }
        /* struct */ ATL.CStringA* by = p;
        return by;
    }

    /// <summary>
    /// Passing -1 makes the count include the terminator, so 1 is subtracted; for example "abc"
    /// measures 4 and returns 3.
    /// </summary>
    public unsafe static int GetMultiByteLength(ushort* pszSource)
    {
        int p = WideCharToMultiByte(GetConversionAcp(), 0, pszSource, -(1), null, 0, null, null) - 1;
        return p;
    }

    /// <summary>
    /// Empty BSTR holder.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ ATL.CComBSTR* InitComBstr( /* struct */ ATL.CComBSTR* p)
    {
        (*((ushort**)(p))) = null;
        return p;
    }

    /// <summary>
    /// Frees the held BSTR; the field itself keeps its old value.
    /// </summary>
    public unsafe static void DestroyComBstr( /* struct */ ATL.CComBSTR* p)
    {
        SysFreeString((*((ushort**)(p))));
    }

    /// <summary>
    /// Address of the BSTR field, for APIs that fill it as an out-parameter.
    /// </summary>
    public unsafe static ushort** GetComBstrAddress( /* struct */ ATL.CComBSTR* p)
    {
        /* struct */ ATL.CComBSTR* s = p;
        return ((ushort**)s);
    }

    /// <summary>
    /// Borrowed BSTR; the holder still owns it.
    /// </summary>
    public unsafe static ushort* GetComBstr( /* struct */ ATL.CComBSTR* p)
    {
        ushort* s = *((ushort**)(p));
        return s;
    }

    /// <summary>
    /// Uppercases in place and returns the same pointer.
    /// </summary>
    public unsafe static sbyte* _tcsupr(sbyte* _s1)
    {
        byte* p = _mbsupr((byte*)_s1);
        return (sbyte*)p;
    }

    /// <summary>
    /// With fCopy and a non-null bstr, the block gets a byte-exact copy and the caller keeps
    /// ownership of bstr. Otherwise the block adopts bstr and frees it later. A failed copy is
    /// reported through _com_issue_error.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ _bstr_t.Data_t* InitBstrData( /* struct */ _bstr_t.Data_t* p, ushort* bstr, bool fCopy)
    {
        (*((sbyte**)(((byte*)p) + 4))) = null;
        (*((int*)(((byte*)p) + 8))) = 1;
        if (fCopy && ((bstr != null)))
        {
            (*((ushort**)(((byte*)p) + 0))) = SysAllocStringByteLen(((sbyte*)bstr), SysStringByteLen(bstr));
            if ((((*((ushort**)(((byte*)p) + 0))) == null)))
            {
                _com_issue_error(-2147024882);
            }
        }
        else
        {
            (*((ushort**)(((byte*)p) + 0))) = bstr;
        }
        return p;
    }

    /// <summary>
    /// Compares at most _n bytes of the two strings.
    /// </summary>
    public unsafe static int _tcsncmp(sbyte* _s1, sbyte* _s2, uint _n)
    {
        int p = _mbsnbcmp((byte*)_s1, (byte*)_s2, _n);
        return p;
    }

    /// <summary>
    /// Borrowed pointer to the CWinService string at offset 16.
    /// </summary>
    public unsafe static sbyte* GetServiceField16( /* struct */ CWinService* p)
    {
        sbyte* s = ToCharPointer(((ATL.CSimpleStringA*)(((byte*)p) + 16)));
        return s;
    }

    /// <summary>
    /// Releases the exception's message string.
    /// </summary>
    public unsafe static void DestroyScheduleConfigException( /* class */ CScheduleConfigException* p)
    {
        DestroyString(((ATL.CStringA*)p));
    }

    /// <summary>
    /// The path text lives inline, starting 4 bytes into the CPath object.
    /// </summary>
    public unsafe static sbyte* GetPathBuffer( /* class */ PRIVOTIA.CPath* p)
    {
        sbyte* s = ((sbyte*)p) + 4;
        return s;
    }

    /// <summary>
    /// The 64-bit report id at offset 192, which SetReportId writes.
    /// </summary>
    public unsafe static long GetReportId( /* class */ CReportOptions* p)
    {
        long s = (*((long*)(((byte*)p) + 192)));
        return s;
    }

    /// <summary>
    /// Parses the job text at offset 52 as a 64-bit number; text without leading digits gives 0.
    /// </summary>
    public unsafe static long GetJobId( /* class */ CJob* p)
    {
        long s = _atoi64(ToCharPointer(((ATL.CSimpleStringA*)(((byte*)p) + 52))));
        return s;
    }

    /// <summary>
    /// Tags p with type 8 and gives it a byte-exact copy of the _bstr_t's BSTR, so both own
    /// separate strings. A null copy is reported through _com_issue_error.
    /// </summary>
    [SpecialName]
    public unsafe static /* class */ _variant_t* InitVariant( /* class */ _variant_t* p, /* class */ _bstr_t* bstrSrc)
    {
        (*((short*)(((byte*)p) + 0))) = 8;
        ushort* s = GetWideString(bstrSrc);
        (*((ushort**)(((byte*)p) + 8))) = SysAllocStringByteLen(((sbyte*)s), SysStringByteLen(s));
        if ((((*((ushort**)(((byte*)p) + 8))) == null)))
        {
            _com_issue_error(-2147024882);
        }
        return p;
    }

    /// <summary>
    /// Releases the storage; the pointed-to values are not freed.
    /// </summary>
    public unsafe static void DestroyVector( /* struct */ std.Int64PtrVector* p)
    {
        TidyVector(p);
    }

    /// <summary>
    /// Iterator one past the last element, for comparison with VectorBegin.
    /// </summary>
    public unsafe static /* struct */ std.Int64PtrIterator* VectorEnd( /* struct */ std.Int64PtrVector* p, /* struct */ std.Int64PtrIterator* s)
    {
        InitIterator(s, (*((long***)(((byte*)p) + 8))));
        /* struct */ std.Int64PtrIterator* t = s;
        return t;
    }

    /// <summary>
    /// Releases the storage rather than just resetting the size, so capacity drops to 0.
    /// </summary>
    public unsafe static void ClearVector( /* struct */ std.Int64PtrVector* p)
    {
        TidyVector(p);
    }

    /// <summary>
    /// Reserves room for _Capacity elements in an empty vector. It returns false for 0, reports
    /// through ThrowVectorTooLong above VectorMaxSize, and otherwise allocates and sets end to
    /// begin (size 0) and capacity end to begin + _Capacity × 4.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool BuyVector( /* struct */ std.Int64PtrVector* p, uint _Capacity)
    {
        (*((int*)(((byte*)p) + 4))) = 0;
        (*((int*)(((byte*)p) + 8))) = 0;
        (*((int*)(((byte*)p) + 12))) = 0;
        int s;
        if ((_Capacity == 0))
        {
            s = 0;
        }
        else
        {
            // Checking the limit first keeps _Capacity × 4 from overflowing the byte count passed
            // to @new.
            if ((VectorMaxSize(p) < _Capacity))
            {
                ThrowVectorTooLong(p);
            }
            else
            {
                (*((long***)(((byte*)p) + 4))) = AllocateWithAllocator(((std.Int64PtrAllocator*)p), _Capacity, null);
                (*((long***)(((byte*)p) + 8))) = (*((long***)(((byte*)p) + 4)));
                (*((long***)(((byte*)p) + 12))) = (long**)(((byte*)(*((long***)(((byte*)p) + 4)))) + ((int)_Capacity * 4));
            }
            s = 1;
        }
        return s != 0;
    }

    /// <summary>
    /// Destroys elements, frees the storage and zeroes all three pointers. A second call finds
    /// begin 0 and only re-zeroes.
    /// </summary>
    public unsafe static void TidyVector( /* struct */ std.Int64PtrVector* p)
    {
        if (((*((int*)(((byte*)p) + 4))) != 0))
        {
            DestroyVectorRange(p, (*((long***)(((byte*)p) + 4))), (*((long***)(((byte*)p) + 8))));
            // The element count handed back is the full capacity, (capacity end - begin) / 4.
            DeallocateWithAllocator(((std.Int64PtrAllocator*)p), (*((long***)(((byte*)p) + 4))), (uint)(((*((int*)(((byte*)p) + 12))) - (*((int*)(((byte*)p) + 4)))) >> 2));
        }
        (*((int*)(((byte*)p) + 4))) = 0;
        (*((int*)(((byte*)p) + 8))) = 0;
        (*((int*)(((byte*)p) + 12))) = 0;
    }

    /// <summary>
    /// Copies allocator state; the allocators here hold none, so nothing is written.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ std.Int64PtrVectorVal* InitContainerVal( /* struct */ std.Int64PtrVectorVal* p, /* struct */ std.Int64PtrAllocator* _Al)
    {
        InitAllocator(((std.Int64PtrAllocator*)p), _Al);
        return p;
    }

    /// <summary>
    /// The allocator has no state to initialise.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ std.Int64PtrAllocator* InitAllocator( /* struct */ std.Int64PtrAllocator* p)
    {
        return p;
    }

    /// <summary>
    /// Copies another iterator's slot pointer.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ std.Int64PtrIterator* InitIterator( /* struct */ std.Int64PtrIterator* p, /* struct */ std.Int64PtrIterator* _Iter)
    {
        (*((long***)(p))) = IteratorBase(_Iter);
        return p;
    }

    /// <summary>
    /// Element distance between two iterators. Example: byte positions 0x1010 and 0x1004 give 12
    /// &gt;&gt; 2 = 3.
    /// </summary>
    public unsafe static int IteratorDistance( /* struct */ std.Int64PtrIterator* p, /* struct */ std.Int64PtrIterator* _Right)
    {
        int s = ((*((int*)(p))) - (*((int*)(_Right)))) >> 2;
        return s;
    }

    /// <summary>
    /// Capacity in elements: (capacity end - begin) / 4, or 0 without storage.
    /// </summary>
    public unsafe static uint VectorCapacity( /* struct */ std.Int64PtrVector* p)
    {
        int s;
        if (((*((int*)(((byte*)p) + 4))) == 0))
        {
            s = 0;
        }
        else
        {
            s = ((*((int*)(((byte*)p) + 12))) - (*((int*)(((byte*)p) + 4)))) >> 2;
        }
        return (uint)s;
    }

    /// <summary>
    /// Limit checked by BuyVector before allocating.
    /// </summary>
    public unsafe static uint VectorMaxSize( /* struct */ std.Int64PtrVector* p)
    {
        uint s = AllocatorMaxSize(((std.Int64PtrAllocator*)p));
        return s;
    }

    /// <summary>
    /// Destroys the elements between the two slots.
    /// </summary>
    public unsafe static void DestroyVectorRange( /* struct */ std.Int64PtrVector* p, long** _First, long** _Last)
    {
        DestroyRange(_First, _Last, ((std.Int64PtrAllocator*)p));
    }

    /// <summary>
    /// Fills _Count fresh slots with *_Val and returns the slot just past them.
    /// </summary>
    public unsafe static long** FillVectorRange( /* struct */ std.Int64PtrVector* p, long** _Ptr, uint _Count, long** _Val)
    {
        UninitializedFill(_Ptr, _Count, _Val, ((std.Int64PtrAllocator*)p));
        long** s = (long**)(((byte*)_Ptr) + (int)(_Count * 4));
        return s;
    }

    /// <summary>
    /// Stateless allocator copy.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ std.Int64PtrAllocator* InitAllocator( /* struct */ std.Int64PtrAllocator* p, /* struct */ std.Int64PtrAllocator* __unnamed000)
    {
        return p;
    }

    /// <summary>
    /// The hint argument is ignored; storage is _Count slots of 4 bytes.
    /// </summary>
    public unsafe static long** AllocateWithAllocator( /* struct */ std.Int64PtrAllocator* p, uint _Count, void* __unnamed001)
    {
        long** s = AllocateElements(_Count, (long**)null);
        return s;
    }

    /// <summary>
    /// The count is ignored; delete frees the whole block from AllocateElements.
    /// </summary>
    public unsafe static void DeallocateWithAllocator( /* struct */ std.Int64PtrAllocator* p, long** _Ptr, uint __unnamed001)
    {
        delete(((void*)_Ptr));
    }

    /// <summary>
    /// Raw slot pointer inside the iterator.
    /// </summary>
    public unsafe static long** IteratorBase( /* struct */ std.Int64PtrIterator* p)
    {
        long** s = *((long***)(p));
        return s;
    }

    /// <summary>
    /// Moves _Off elements of 4 bytes backwards into s.
    /// </summary>
    public unsafe static /* struct */ std.Int64PtrIterator* IteratorSubtract( /* struct */ std.Int64PtrIterator* p, /* struct */ std.Int64PtrIterator* s, int _Off)
    {
        InitIterator(s, (long**)(((byte*)(*((long***)(p)))) - (_Off * 4)));
        /* struct */ std.Int64PtrIterator* t = s;
        return t;
    }

    /// <summary>
    /// Returns 1073741823 elements. At 4 bytes each that is 4294967292 bytes, which still fits in a
    /// uint.
    /// </summary>
    public unsafe static uint AllocatorMaxSize( /* struct */ std.Int64PtrAllocator* p)
    {
        uint s = 1073741823;
        uint t;
        if ((0 < s))
        {
            t = s;
        }
        else
        {
            t = 1;
        }
        return t;
    }

    /// <summary>
    /// Writes *_Val into each slot from _First up to _Last. _First itself is advanced and ends
    /// equal to _Last.
    /// </summary>
    public unsafe static void FillRange( /* struct */ std.Int64PtrIterator* _First, /* struct */ std.Int64PtrIterator* _Last, long** _Val)
    {
        while (IteratorNotEqual(_First, _Last))
        {
            (*(IteratorPointer(_First))) = (*_Val);
            IncrementIterator(_First);
        }
    }

    /// <summary>
    /// Allocates _Count slots of 4 bytes; callers keep _Count within AllocatorMaxSize.
    /// </summary>
    public unsafe static long** AllocateElements(uint _Count, long** __unnamed001)
    {
        void* p = @new(_Count * 4);
        return ((long**)p);
    }

    /// <summary>
    /// Advances one 4-byte slot in place and returns the same iterator.
    /// </summary>
    public unsafe static /* struct */ std.Int64PtrIterator* IncrementIterator( /* struct */ std.Int64PtrIterator* p)
    {
        (*((int*)(p))) = ((*((int*)(p))) + 4);
        /* struct */ std.Int64PtrIterator* s = p;
        return s;
    }

    /// <summary>
    /// Negation of IteratorEqual, used as the loop test in the range helpers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IteratorNotEqual( /* struct */ std.Int64PtrIterator* p, /* struct */ std.Int64PtrIterator* _Right)
    {
        byte s = (byte)((!IteratorEqual(p, _Right)) ? 1 : 0);
        return s != 0;
    }

    /// <summary>
    /// Iterators are equal when their slot pointers are equal.
    /// </summary>
    [SpecialName]
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IteratorEqual( /* struct */ std.Int64PtrIterator* p, /* struct */ std.Int64PtrIterator* _Right)
    {
        byte s = (byte)(((*((int*)(p))) == (*((int*)(_Right)))) ? 1 : 0);
        return s != 0;
    }

    /// <summary>
    /// Returns the tag that selects the element-by-element overloads of the range helpers.
    /// </summary>
    public unsafe static /* struct */ std._Nonscalar_ptr_iterator_tag PointerCategory( /* struct */ std.Int64PtrIterator* __unnamed000, /* struct */ std.Int64PtrIterator* __unnamed001)
    {
        std._Nonscalar_ptr_iterator_tag p = default(std._Nonscalar_ptr_iterator_tag);
        std._Nonscalar_ptr_iterator_tag s = p;
        return s;
    }

    /// <summary>
    /// Copies [_First, _Last) so it ends at _Dest, working from the back: both _Last and _Dest step
    /// back before each copy. This order is correct when the destination overlaps to the right of
    /// the source, as when inserting. p receives the new start of the copied block.
    /// </summary>
    public unsafe static /* struct */ std.Int64PtrIterator* CopyBackward( /* struct */ std.Int64PtrIterator* p, /* struct */ std.Int64PtrIterator* _First, /* struct */ std.Int64PtrIterator* _Last, /* struct */ std.Int64PtrIterator* _Dest, /* struct */ std._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        while (((IteratorNotEqual(_First, _Last))))
        {
            (*(IteratorPointer(DecrementIterator(_Dest)))) = (*(IteratorPointer(DecrementIterator(_Last))));
        }
        InitIterator(p, _Dest);
        /* struct */ std.Int64PtrIterator* s = p;
        return s;
    }

    /// <summary>
    /// Tag for raw-pointer pairs.
    /// </summary>
    public unsafe static /* struct */ std._Nonscalar_ptr_iterator_tag PointerCategory(long*** __unnamed000, long*** __unnamed001)
    {
        std._Nonscalar_ptr_iterator_tag p = default(std._Nonscalar_ptr_iterator_tag);
        std._Nonscalar_ptr_iterator_tag s = p;
        return s;
    }

    /// <summary>
    /// Visits each slot in [_First, _Last) in 4-byte steps; an empty range does nothing.
    /// </summary>
    public unsafe static void DestroyRange(long** _First, long** _Last, /* struct */ std.Int64PtrAllocator* _Al, /* struct */ std._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        while ((_First != _Last))
        {
            DestroyWithAllocator(_Al, _First);
            _First = (long**)(((byte*)_First) + 4);
        }
    }

    /// <summary>
    /// Constructs one slot from *_Val.
    /// </summary>
    public unsafe static void ConstructWithAllocator( /* struct */ std.Int64PtrAllocator* p, long** _Ptr, long** _Val)
    {
        ConstructElement(_Ptr, _Val);
    }

    /// <summary>
    /// Destroys one slot.
    /// </summary>
    public unsafe static void DestroyWithAllocator( /* struct */ std.Int64PtrAllocator* p, long** _Ptr)
    {
        DestroyElement(_Ptr);
    }

    /// <summary>
    /// Steps back one 4-byte slot in place.
    /// </summary>
    public unsafe static /* struct */ std.Int64PtrIterator* DecrementIterator( /* struct */ std.Int64PtrIterator* p)
    {
        (*((int*)(p))) = ((*((int*)(p))) - 4);
        /* struct */ std.Int64PtrIterator* s = p;
        return s;
    }

    /// <summary>
    /// Tag for mixed iterator and raw-pointer pairs.
    /// </summary>
    public unsafe static /* struct */ std._Nonscalar_ptr_iterator_tag PointerCategory( /* struct */ std.Int64PtrIterator* __unnamed000, long*** __unnamed001)
    {
        std._Nonscalar_ptr_iterator_tag p = default(std._Nonscalar_ptr_iterator_tag);
        std._Nonscalar_ptr_iterator_tag s = p;
        return s;
    }

    public unsafe static void ConstructElement(long** _Ptr, long** _Val)
    {
        void* p = @new((uint)4, ((void*)_Ptr));
        void* s;
        if (p != null)
        {
            (*((long**)(p))) = (*_Val);
            s = p;
        }
        else
        {
            s = null;
        }
    }

    /// <summary>
    /// A stored pointer needs no cleanup, so nothing happens; the object it points to is not freed
    /// here.
    /// </summary>
    public unsafe static void DestroyElement(long** _Ptr)
    {
    }

    /// <summary>
    /// Placement form: returns the given address without allocating.
    /// </summary>
    public unsafe static void* @new(uint __unnamed000, void* _P)
    {
        void* p = _P;
        return p;
    }

    /// <summary>
    /// The message string sits at offset 12 of the exception object.
    /// </summary>
    public unsafe static sbyte* LogicErrorWhat( /* struct */ std.logic_error* p)
    {
        sbyte* s = CStr(((std.String*)(((byte*)p) + 12)));
        return s;
    }

    /// <summary>
    /// Read-only pointer to the standard string's characters.
    /// </summary>
    public unsafe static sbyte* CStr( /* struct */ std.String* p)
    {
        sbyte* s = ConstStringPointer(p);
        return s;
    }

    /// <summary>
    /// Small-buffer layout: 16 bytes at offset 4 hold short text inline, size is at 20 and capacity
    /// at 24. A capacity of 16 or more means offset 4 holds a heap pointer instead. Example:
    /// capacity 15 reads inline, capacity 31 follows the pointer.
    /// </summary>
    public unsafe static sbyte* ConstStringPointer( /* struct */ std.String* p)
    {
        sbyte* s;
        if (((16 <= (uint)(*((int*)(((byte*)p) + 24))))))
        {
            s = *((sbyte**)(((byte*)p) + 4));
        }
        else
        {
            s = ((sbyte*)p) + 4;
        }
        return s;
    }

    /// <summary>
    /// Copies stateless allocator state into the string's value part.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ std.StringVal* InitContainerVal( /* struct */ std.StringVal* p, /* struct */ std.CharAllocator* _Al)
    {
        InitAllocator(((std.CharAllocator*)p), _Al);
        return p;
    }

    /// <summary>
    /// Stateless allocator copy for characters.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ std.CharAllocator* InitAllocator( /* struct */ std.CharAllocator* p, /* struct */ std.CharAllocator* __unnamed000)
    {
        return p;
    }

    /// <summary>
    /// With _Built and a heap buffer, that buffer is freed. The string is then reset to inline mode
    /// with capacity 15 and length 0. Passing _Built false resets without freeing.
    /// </summary>
    public unsafe static void TidyString( /* struct */ std.String* p, [MarshalAs(UnmanagedType.U1)] bool _Built)
    {
        if (_Built && ((16 <= (uint)(*((int*)(((byte*)p) + 24))))))
        {
            DeallocateWithAllocator(((std.CharAllocator*)p), StringPointer(p), (uint)((*((int*)(((byte*)p) + 24))) + 1));
        }
        (*((int*)(((byte*)p) + 24))) = 15;
        SetEnd(p, 0);
    }

    /// <summary>
    /// Frees a heap character buffer.
    /// </summary>
    public unsafe static void DeallocateWithAllocator( /* struct */ std.CharAllocator* p, sbyte* _Ptr, uint __unnamed001)
    {
        delete(((void*)_Ptr));
    }

    /// <summary>
    /// Writable pointer, chosen by the same capacity rule as ConstStringPointer.
    /// </summary>
    public unsafe static sbyte* StringPointer( /* struct */ std.String* p)
    {
        sbyte* s;
        if (((16 <= (uint)(*((int*)(((byte*)p) + 24))))))
        {
            s = *((sbyte**)(((byte*)p) + 4));
        }
        else
        {
            s = ((sbyte*)p) + 4;
        }
        return s;
    }

    /// <summary>
    /// Single-character assignment.
    /// </summary>
    public unsafe static void AssignChar(sbyte* _Left, sbyte* _Right)
    {
        (*_Left) = (*_Right);
    }

    /// <summary>
    /// Assigns up to _Count characters of _Right starting at _Roff, raising out-of-range when _Roff
    /// exceeds _Right's size. The copied count is clamped to what remains.
    /// </summary>
    public unsafe static /* struct */ std.String* AssignStdString( /* struct */ std.String* p, /* struct */ std.String* _Right, uint _Roff, uint _Count)
    {
        if ((StringSize(_Right) < _Roff))
        {
            ThrowOutOfRange(((std._String_base*)p));
        }
        uint s = StringSize(_Right) - _Roff;
        if ((_Count < s))
        {
            s = _Count;
        }
        // Self-assignment cannot copy through a buffer that may be reallocated, so the wanted
        // slice is cut out in place. Example: "abcdef" with offset 2 and count 3 erases from 5 to
        // give "abcde", then the first 2 to give "cde".
        if ((p == _Right))
        {
            EraseString(p, _Roff + s, Npos);
            EraseString(p, 0, _Roff);
        }
        else if (GrowString(p, s, true))
        {
            CopyStdChars(StringPointer(p), (ConstStringPointer(_Right) + (int)_Roff), s);
            SetEnd(p, s);
        }
        /* struct */ std.String* t = p;
        return t;
    }

    /// <summary>
    /// Size at offset 20.
    /// </summary>
    public unsafe static uint StringSize( /* struct */ std.String* p)
    {
        int s = (*((int*)(((byte*)p) + 20)));
        return (uint)s;
    }

    /// <summary>
    /// Removes up to _Count characters at _Off, raising out-of-range when _Off exceeds the size.
    /// _Count is clamped to the characters available.
    /// </summary>
    public unsafe static /* struct */ std.String* EraseString( /* struct */ std.String* p, uint _Off, uint _Count)
    {
        if ((((uint)(*((int*)(((byte*)p) + 20)))) < _Off))
        {
            ThrowOutOfRange(((std._String_base*)p));
        }
        if (((uint)((*((int*)(((byte*)p) + 20))) - (int)_Off) < _Count))
        {
            _Count = ((uint)(*((int*)(((byte*)p) + 20))) - _Off);
        }
        if ((0 < _Count))
        {
            // Shifts the tail left over the gap. Example: "abcdef" erasing 2 at offset 1 moves
            // "def" to offset 1, leaving "adef".
            MoveChars((StringPointer(p) + (int)_Off), ((StringPointer(p) + (int)_Off) + (int)_Count), ((uint)(*((int*)(((byte*)p) + 20))) - _Off) - _Count);
            uint t = ((uint)(*((int*)(((byte*)p) + 20))) - _Count);
            // Sizes the string to its shorter length without trimming, so the remaining text stays
            // in place.
            if (GrowString(p, t, false))
            {
                SetEnd(p, t);
            }
        }
        /* struct */ std.String* @as = p;
        return @as;
    }

    /// <summary>
    /// Overlap-safe move for shifting text within one buffer.
    /// </summary>
    public unsafe static sbyte* MoveChars(sbyte* _First1, sbyte* _First2, uint _Count)
    {
        void* p = memmove(((void*)_First1), ((void*)_First2), _Count);
        return ((sbyte*)p);
    }

    /// <summary>
    /// Makes room for _Newsize characters. It raises a length error above StringMaxSize. It grows
    /// the buffer when capacity is short, keeping the old text only when _Trim is false. With
    /// _Trim, sizes under 16 fall back to the inline buffer. Size 0 just ends the string. Returns
    /// whether _Newsize is non-zero, so callers copy only then.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool GrowString( /* struct */ std.String* p, uint _Newsize, [MarshalAs(UnmanagedType.U1)] bool _Trim)
    {
        if ((StringMaxSize(p) < _Newsize))
        {
            ThrowLengthError(((std._String_base*)p));
        }
        if ((((uint)(*((int*)(((byte*)p) + 24)))) < _Newsize))
        {
            uint s;
            if (_Trim)
            {
                s = 0;
            }
            else
            {
                s = (uint)(*((int*)(((byte*)p) + 20)));
            }
            // When trimming, 0 characters are kept because the caller overwrites everything;
            // otherwise the current size is preserved.
            CopyString(p, _Newsize, s);
        }
        else if ((_Trim && ((_Newsize < 16))))
        {
            TidyString(p, true);
        }
        else if ((_Newsize == 0))
        {
            SetEnd(p, 0);
        }
        byte t = (byte)(((0 < _Newsize)) ? 1 : 0);
        return t != 0;
    }

    /// <summary>
    /// One less than the allocator limit, and at least 1. With a uint.MaxValue limit this gives
    /// 4294967294.
    /// </summary>
    public unsafe static uint StringMaxSize( /* struct */ std.String* p)
    {
        uint s = AllocatorMaxSize(((std.CharAllocator*)p));
        int t;
        if (s <= 1)
        {
            t = 1;
        }
        else
        {
            t = (int)s - 1;
        }
        return (uint)t;
    }

    /// <summary>
    /// The character allocator's limit is the largest uint.
    /// </summary>
    public unsafe static uint AllocatorMaxSize( /* struct */ std.CharAllocator* p)
    {
        uint s = uint.MaxValue;
        uint t;
        if ((0 < s))
        {
            t = s;
        }
        else
        {
            t = 1;
        }
        return t;
    }

    /// <summary>
    /// The hint argument is ignored; storage is _Count bytes.
    /// </summary>
    public unsafe static sbyte* AllocateWithAllocator( /* struct */ std.CharAllocator* p, uint _Count, void* __unnamed001)
    {
        sbyte* s = AllocateElements(_Count, (sbyte*)null);
        return s;
    }

    /// <summary>
    /// Allocates _Count bytes of character storage.
    /// </summary>
    public unsafe static sbyte* AllocateElements(uint _Count, sbyte* __unnamed001)
    {
        void* p = @new(_Count);
        return ((sbyte*)p);
    }

    /// <summary>
    /// Non-overlapping character copy; AssignStdString uses it only when the source is a different
    /// string.
    /// </summary>
    public unsafe static sbyte* CopyStdChars(sbyte* _First1, sbyte* _First2, uint _Count)
    {
        void* p = memcpy(((void*)_First1), ((void*)_First2), _Count);
        return ((sbyte*)p);
    }

    /// <summary>
    /// Frees any heap buffer and returns the string to its inline state.
    /// </summary>
    public unsafe static void DestroyStdString( /* struct */ std.String* p)
    {
        TidyString(p, true);
    }

    [SpecialName]
    public unsafe static /* struct */ std.CharAllocator* InitAllocator( /* struct */ std.CharAllocator* p)
    {
        return p;
    }

    /// <summary>
    /// Assigns a null-terminated string, measuring it with strlen; a null _Ptr is not accepted
    /// here.
    /// </summary>
    public unsafe static /* struct */ std.String* AssignStdString( /* struct */ std.String* p, sbyte* _Ptr)
    {
        /* struct */ std.String* s = AssignStdString(p, _Ptr, CharLength(_Ptr));
        return s;
    }

    /// <summary>
    /// True when _Ptr lies within the current characters, from the start up to but not including
    /// size.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IsInside( /* struct */ std.String* p, sbyte* _Ptr)
    {
        int s;
        if ((((StringPointer(p) <= _Ptr)) && ((_Ptr < (StringPointer(p) + *((int*)(((byte*)p) + 20)))))))
        {
            s = 1;
        }
        else
        {
            s = 0;
        }
        byte t = (byte)s;
        return t != 0;
    }

    /// <summary>
    /// strlen without a null guard.
    /// </summary>
    public unsafe static uint CharLength(sbyte* _First)
    {
        uint s = strlen(_First);
        return s;
    }

    /// <summary>
    /// Same result as GetWideString: null for an empty _bstr_t, otherwise its BSTR.
    /// </summary>
    public unsafe static ushort* GetBstrPointer( /* class */ _bstr_t* p)
    {
        ushort* s;
        if ((*((_bstr_t.Data_t**)(p))) != null)
        {
            s = *(GetWideStringAddress(*((_bstr_t.Data_t**)(p))));
        }
        else
        {
            s = null;
        }
        return s;
    }

    /// <summary>
    /// Tags p with type 8 and stores a fresh copy of pSrc. A null result counts as failure only
    /// when pSrc was non-null.
    /// </summary>
    [SpecialName]
    public unsafe static /* class */ _variant_t* InitVariant( /* class */ _variant_t* p, ushort* pSrc)
    {
        (*((short*)(((byte*)p) + 0))) = 8;
        (*((ushort**)(((byte*)p) + 8))) = SysAllocString(pSrc);
        if ((((*((ushort**)(((byte*)p) + 8))) == null) && ((pSrc != null))))
        {
            _com_issue_error(-2147024882);
        }
        return p;
    }

    /// <summary>
    /// Shares the other holder's pointer and takes its own reference.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ XmlNodeListPtr* InitNodeListPtr( /* struct */ XmlNodeListPtr* p, /* struct */ XmlNodeListPtr* cp)
    {
        (*((MSXML.IXMLDOMNodeList**)(p))) = (*((MSXML.IXMLDOMNodeList**)(cp)));
        AddRefNodeList(p);
        return p;
    }

    /// <summary>
    /// Empty document holder.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ XmlDocumentPtr* InitDocumentPtr( /* struct */ XmlDocumentPtr* p)
    {
        (*((MSXML.IXMLDOMDocument**)(p))) = null;
        return p;
    }

    /// <summary>
    /// Same layout and behaviour as the Int64 pointer vector, with CReportOptions pointers as
    /// elements.
    /// </summary>
    public unsafe static void DestroyVector( /* struct */ std.ReportOptionsVector* p)
    {
        TidyVector(p);
    }

    /// <summary>
    /// Iterator one past the last report options entry.
    /// </summary>
    public unsafe static /* struct */ std.ReportOptionsIterator* VectorEnd( /* struct */ std.ReportOptionsVector* p, /* struct */ std.ReportOptionsIterator* s)
    {
        InitIterator(s, (*((CReportOptions***)(((byte*)p) + 8))));
        /* struct */ std.ReportOptionsIterator* t = s;
        return t;
    }

    /// <summary>
    /// Same reservation rules as the Int64 pointer BuyVector.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool BuyVector( /* struct */ std.ReportOptionsVector* p, uint _Capacity)
    {
        (*((int*)(((byte*)p) + 4))) = 0;
        (*((int*)(((byte*)p) + 8))) = 0;
        (*((int*)(((byte*)p) + 12))) = 0;
        int s;
        if ((_Capacity == 0))
        {
            s = 0;
        }
        else
        {
            if ((VectorMaxSize(p) < _Capacity))
            {
                ThrowVectorTooLong(p);
            }
            else
            {
                (*((CReportOptions***)(((byte*)p) + 4))) = AllocateWithAllocator(((std.ReportOptionsAllocator*)p), _Capacity, null);
                (*((CReportOptions***)(((byte*)p) + 8))) = (*((CReportOptions***)(((byte*)p) + 4)));
                (*((CReportOptions***)(((byte*)p) + 12))) = (CReportOptions**)(((byte*)(*((CReportOptions***)(((byte*)p) + 4)))) + ((int)_Capacity * 4));
            }
            s = 1;
        }
        return s != 0;
    }

    /// <summary>
    /// Frees the slot storage only; the CReportOptions objects themselves are not deleted.
    /// </summary>
    public unsafe static void TidyVector( /* struct */ std.ReportOptionsVector* p)
    {
        if (((*((int*)(((byte*)p) + 4))) != 0))
        {
            DestroyVectorRange(p, (*((CReportOptions***)(((byte*)p) + 4))), (*((CReportOptions***)(((byte*)p) + 8))));
            DeallocateWithAllocator(((std.ReportOptionsAllocator*)p), (*((CReportOptions***)(((byte*)p) + 4))), (uint)(((*((int*)(((byte*)p) + 12))) - (*((int*)(((byte*)p) + 4)))) >> 2));
        }
        (*((int*)(((byte*)p) + 4))) = 0;
        (*((int*)(((byte*)p) + 8))) = 0;
        (*((int*)(((byte*)p) + 12))) = 0;
    }

    /// <summary>
    /// Stateless allocator copy into the vector's value part.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ std.ReportOptionsVectorVal* InitContainerVal( /* struct */ std.ReportOptionsVectorVal* p, /* struct */ std.ReportOptionsAllocator* _Al)
    {
        InitAllocator(((std.ReportOptionsAllocator*)p), _Al);
        return p;
    }

    /// <summary>
    /// Stateless allocator; nothing to initialise.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ std.ReportOptionsAllocator* InitAllocator( /* struct */ std.ReportOptionsAllocator* p)
    {
        return p;
    }

    /// <summary>
    /// Copies another iterator's slot pointer.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ std.ReportOptionsIterator* InitIterator( /* struct */ std.ReportOptionsIterator* p, /* struct */ std.ReportOptionsIterator* _Iter)
    {
        (*((CReportOptions***)(p))) = IteratorBase(_Iter);
        return p;
    }

    /// <summary>
    /// Distance in 4-byte slots.
    /// </summary>
    public unsafe static int IteratorDistance( /* struct */ std.ReportOptionsIterator* p, /* struct */ std.ReportOptionsIterator* _Right)
    {
        int s = ((*((int*)(p))) - (*((int*)(_Right)))) >> 2;
        return s;
    }

    /// <summary>
    /// Capacity in elements, or 0 with no storage.
    /// </summary>
    public unsafe static uint VectorCapacity( /* struct */ std.ReportOptionsVector* p)
    {
        int s;
        if (((*((int*)(((byte*)p) + 4))) == 0))
        {
            s = 0;
        }
        else
        {
            s = ((*((int*)(((byte*)p) + 12))) - (*((int*)(((byte*)p) + 4)))) >> 2;
        }
        return (uint)s;
    }

    /// <summary>
    /// Limit checked before allocating.
    /// </summary>
    public unsafe static uint VectorMaxSize( /* struct */ std.ReportOptionsVector* p)
    {
        uint s = AllocatorMaxSize(((std.ReportOptionsAllocator*)p));
        return s;
    }

    /// <summary>
    /// Destroys the elements between the two slots.
    /// </summary>
    public unsafe static void DestroyVectorRange( /* struct */ std.ReportOptionsVector* p, /* struct */ CReportOptions** _First, /* struct */ CReportOptions** _Last)
    {
        DestroyRange(_First, _Last, ((std.ReportOptionsAllocator*)p));
    }

    /// <summary>
    /// Fills _Count slots and returns the slot after them.
    /// </summary>
    public unsafe static /* struct */ CReportOptions** FillVectorRange( /* struct */ std.ReportOptionsVector* p, /* struct */ CReportOptions** _Ptr, uint _Count, /* struct */ CReportOptions** _Val)
    {
        UninitializedFill(_Ptr, _Count, _Val, ((std.ReportOptionsAllocator*)p));
        CReportOptions** s = (CReportOptions**)(((byte*)_Ptr) + (int)(_Count * 4));
        return s;
    }

    /// <summary>
    /// Stateless allocator copy.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ std.ReportOptionsAllocator* InitAllocator( /* struct */ std.ReportOptionsAllocator* p, /* struct */ std.ReportOptionsAllocator* __unnamed000)
    {
        return p;
    }

    /// <summary>
    /// Storage for _Count report options pointers.
    /// </summary>
    public unsafe static /* struct */ CReportOptions** AllocateWithAllocator( /* struct */ std.ReportOptionsAllocator* p, uint _Count, void* __unnamed001)
    {
        CReportOptions** s = AllocateElements(_Count, (CReportOptions**)null);
        return s;
    }

    /// <summary>
    /// Frees the storage block; the count is not needed.
    /// </summary>
    public unsafe static void DeallocateWithAllocator( /* struct */ std.ReportOptionsAllocator* p, /* struct */ CReportOptions** _Ptr, uint __unnamed001)
    {
        delete(((void*)_Ptr));
    }

    /// <summary>
    /// Raw slot pointer inside the iterator.
    /// </summary>
    public unsafe static /* struct */ CReportOptions** IteratorBase( /* struct */ std.ReportOptionsIterator* p)
    {
        CReportOptions** s = *((CReportOptions***)(p));
        return s;
    }

    /// <summary>
    /// Moves back _Off slots into s.
    /// </summary>
    public unsafe static /* struct */ std.ReportOptionsIterator* IteratorSubtract( /* struct */ std.ReportOptionsIterator* p, /* struct */ std.ReportOptionsIterator* s, int _Off)
    {
        InitIterator(s, (CReportOptions**)(((byte*)(*((CReportOptions***)(p)))) - (_Off * 4)));
        /* struct */ std.ReportOptionsIterator* t = s;
        return t;
    }

    /// <summary>
    /// Same limit as the other pointer vectors: 1073741823 elements of 4 bytes.
    /// </summary>
    public unsafe static uint AllocatorMaxSize( /* struct */ std.ReportOptionsAllocator* p)
    {
        uint s = 1073741823;
        uint t;
        if ((0 < s))
        {
            t = s;
        }
        else
        {
            t = 1;
        }
        return t;
    }

    /// <summary>
    /// Writes *_Val from _First to _Last, advancing _First itself.
    /// </summary>
    public unsafe static void FillRange( /* struct */ std.ReportOptionsIterator* _First, /* struct */ std.ReportOptionsIterator* _Last, /* struct */ CReportOptions** _Val)
    {
        while (IteratorNotEqual(_First, _Last))
        {
            (*(IteratorPointer(_First))) = (*_Val);
            IncrementIterator(_First);
        }
    }

    /// <summary>
    /// Allocates _Count slots of 4 bytes.
    /// </summary>
    public unsafe static /* struct */ CReportOptions** AllocateElements(uint _Count, /* struct */ CReportOptions** __unnamed001)
    {
        void* p = @new(_Count * 4);
        return ((CReportOptions**)p);
    }

    /// <summary>
    /// Advances one slot in place.
    /// </summary>
    public unsafe static /* struct */ std.ReportOptionsIterator* IncrementIterator( /* struct */ std.ReportOptionsIterator* p)
    {
        (*((int*)(p))) = ((*((int*)(p))) + 4);
        /* struct */ std.ReportOptionsIterator* s = p;
        return s;
    }

    /// <summary>
    /// Loop test for the range helpers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IteratorNotEqual( /* struct */ std.ReportOptionsIterator* p, /* struct */ std.ReportOptionsIterator* _Right)
    {
        byte s = (byte)((!IteratorEqual(p, _Right)) ? 1 : 0);
        return s != 0;
    }

    /// <summary>
    /// Equal when the slot pointers match.
    /// </summary>
    [SpecialName]
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IteratorEqual( /* struct */ std.ReportOptionsIterator* p, /* struct */ std.ReportOptionsIterator* _Right)
    {
        byte s = (byte)(((*((int*)(p))) == (*((int*)(_Right)))) ? 1 : 0);
        return s != 0;
    }

    /// <summary>
    /// Tag selecting element-by-element range helpers.
    /// </summary>
    public unsafe static /* struct */ std._Nonscalar_ptr_iterator_tag PointerCategory( /* struct */ std.ReportOptionsIterator* __unnamed000, /* struct */ std.ReportOptionsIterator* __unnamed001)
    {
        std._Nonscalar_ptr_iterator_tag p = default(std._Nonscalar_ptr_iterator_tag);
        std._Nonscalar_ptr_iterator_tag s = p;
        return s;
    }

    /// <summary>
    /// Back-to-front copy, correct when the destination overlaps to the right of the source.
    /// </summary>
    public unsafe static /* struct */ std.ReportOptionsIterator* CopyBackward( /* struct */ std.ReportOptionsIterator* p, /* struct */ std.ReportOptionsIterator* _First, /* struct */ std.ReportOptionsIterator* _Last, /* struct */ std.ReportOptionsIterator* _Dest, /* struct */ std._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        while (((IteratorNotEqual(_First, _Last))))
        {
            (*(IteratorPointer(DecrementIterator(_Dest)))) = (*(IteratorPointer(DecrementIterator(_Last))));
        }
        InitIterator(p, _Dest);
        /* struct */ std.ReportOptionsIterator* s = p;
        return s;
    }

    /// <summary>
    /// Tag for raw-pointer pairs.
    /// </summary>
    public unsafe static /* struct */ std._Nonscalar_ptr_iterator_tag PointerCategory( /* struct */ CReportOptions*** __unnamed000, /* struct */ CReportOptions*** __unnamed001)
    {
        std._Nonscalar_ptr_iterator_tag p = default(std._Nonscalar_ptr_iterator_tag);
        std._Nonscalar_ptr_iterator_tag s = p;
        return s;
    }

    /// <summary>
    /// Visits each slot; an empty range does nothing.
    /// </summary>
    public unsafe static void DestroyRange( /* struct */ CReportOptions** _First, /* struct */ CReportOptions** _Last, /* struct */ std.ReportOptionsAllocator* _Al, /* struct */ std._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        while ((_First != _Last))
        {
            DestroyWithAllocator(_Al, _First);
            _First = (CReportOptions**)(((byte*)_First) + 4);
        }
    }

    /// <summary>
    /// Constructs one slot from *_Val.
    /// </summary>
    public unsafe static void ConstructWithAllocator( /* struct */ std.ReportOptionsAllocator* p, /* struct */ CReportOptions** _Ptr, /* struct */ CReportOptions** _Val)
    {
        ConstructElement(_Ptr, _Val);
    }

    /// <summary>
    /// Destroys one slot.
    /// </summary>
    public unsafe static void DestroyWithAllocator( /* struct */ std.ReportOptionsAllocator* p, /* struct */ CReportOptions** _Ptr)
    {
        DestroyElement(_Ptr);
    }

    /// <summary>
    /// Steps back one slot in place.
    /// </summary>
    public unsafe static /* struct */ std.ReportOptionsIterator* DecrementIterator( /* struct */ std.ReportOptionsIterator* p)
    {
        (*((int*)(p))) = ((*((int*)(p))) - 4);
        /* struct */ std.ReportOptionsIterator* s = p;
        return s;
    }

    /// <summary>
    /// Tag for mixed pairs.
    /// </summary>
    public unsafe static /* struct */ std._Nonscalar_ptr_iterator_tag PointerCategory( /* struct */ std.ReportOptionsIterator* __unnamed000, /* struct */ CReportOptions*** __unnamed001)
    {
        std._Nonscalar_ptr_iterator_tag p = default(std._Nonscalar_ptr_iterator_tag);
        std._Nonscalar_ptr_iterator_tag s = p;
        return s;
    }

    /// <summary>
    /// Placement construction of one report options pointer; a null slot writes nothing.
    /// </summary>
    public unsafe static void ConstructElement( /* struct */ CReportOptions** _Ptr, /* struct */ CReportOptions** _Val)
    {
        void* p = @new((uint)4, ((void*)_Ptr));
        void* s;
        if (p != null)
        {
            (*((CReportOptions**)(p))) = (*_Val);
            s = p;
        }
        else
        {
            s = null;
        }
    }

    /// <summary>
    /// Nothing to destroy for a stored pointer.
    /// </summary>
    public unsafe static void DestroyElement( /* struct */ CReportOptions** _Ptr)
    {
    }

    /// <summary>
    /// Whole days in the span, truncated toward zero: 2.9 gives 2 and -2.9 gives -2.
    /// </summary>
    public unsafe static int GetDays( /* struct */ ATL.COleDateTimeSpan* p)
    {
        int s = (int)(*((double*)(p)));
        return s;
    }

    /// <summary>
    /// Difference on the linear scale from DoubleFromDate, so spans across the zero date are
    /// correct. The result goes to InitDateTimeSpan, which also range-checks it.
    /// </summary>
    public unsafe static /* struct */ ATL.COleDateTimeSpan* Subtract( /* struct */ ATL.COleDateTime* p, /* struct */ ATL.COleDateTimeSpan* s, /* struct */ ATL.COleDateTime* date)
    {
        InitDateTimeSpan(s, DoubleFromDate((*((double*)(p)))) - DoubleFromDate((*((double*)(date)))));
        /* struct */ ATL.COleDateTimeSpan* t = s;
        return t;
    }

    /// <summary>
    /// Stores the span with status 0, then lets CheckRange downgrade the status if the value is out
    /// of bounds.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ ATL.COleDateTimeSpan* InitDateTimeSpan( /* struct */ ATL.COleDateTimeSpan* p, double dblSpanSrc)
    {
        (*((double*)(p))) = dblSpanSrc;
        (*((int*)(((byte*)p) + 8))) = 0;
        CheckRange(p);
        return p;
    }

    /// <summary>
    /// Spans beyond ±3615897.0 get status 1; spans inside keep the status they had.
    /// </summary>
    public unsafe static void CheckRange( /* struct */ ATL.COleDateTimeSpan* p)
    {
        if ((((*((double*)(p))) < -3615897.0) || ((*((double*)(p))) > 3615897.0)))
        {
            (*((int*)(((byte*)p) + 8))) = 1;
        }
    }

    /// <summary>
    /// The result of SetDateTime is not returned here; GetStatus shows whether it succeeded.
    /// </summary>
    [SpecialName]
    public unsafe static /* class */ ATL.COleDateTime* InitDateTime( /* class */ ATL.COleDateTime* p, int nYear, int nMonth, int nDay, int nHour, int nMin, int nSec)
    {
        SetDateTime(p, nYear, nMonth, nDay, nHour, nMin, nSec);
        return p;
    }

    /// <summary>
    /// Writes the 64-bit id that GetReportId reads.
    /// </summary>
    public unsafe static void SetReportId( /* struct */ CReportOptions* p, long iID)
    {
        (*((long*)(((byte*)p) + 192))) = iID;
    }

    /// <summary>
    /// Releases the job vector's storage; the CJob objects are not deleted.
    /// </summary>
    public unsafe static void DestroyVector( /* struct */ std.JobVector* p)
    {
        TidyVector(p);
    }

    /// <summary>
    /// Iterator at the first job pointer.
    /// </summary>
    public unsafe static /* struct */ std.JobIterator* VectorBegin( /* struct */ std.JobVector* p, /* struct */ std.JobIterator* s)
    {
        InitIterator(s, (*((CJob***)(((byte*)p) + 4))));
        /* struct */ std.JobIterator* t = s;
        return t;
    }

    /// <summary>
    /// Iterator one past the last job pointer.
    /// </summary>
    public unsafe static /* struct */ std.JobIterator* VectorEnd( /* struct */ std.JobVector* p, /* struct */ std.JobIterator* s)
    {
        InitIterator(s, (*((CJob***)(((byte*)p) + 8))));
        /* struct */ std.JobIterator* t = s;
        return t;
    }

    /// <summary>
    /// Number of job pointers, or 0 without storage; GetNextJob uses it to bound its scan.
    /// </summary>
    public unsafe static uint VectorSize( /* struct */ std.JobVector* p)
    {
        int s;
        if (((*((int*)(((byte*)p) + 4))) == 0))
        {
            s = 0;
        }
        else
        {
            s = ((*((int*)(((byte*)p) + 8))) - (*((int*)(((byte*)p) + 4)))) >> 2;
        }
        return (uint)s;
    }

    /// <summary>
    /// Offsets the job iterator by _Off slots into s.
    /// </summary>
    public unsafe static /* struct */ std.JobIterator* IteratorAdd( /* struct */ std.JobIterator* p, /* struct */ std.JobIterator* s, int _Off)
    {
        InitIterator(s, (CJob**)(((byte*)(*((CJob***)(p)))) + (_Off * 4)));
        /* struct */ std.JobIterator* t = s;
        return t;
    }

    /// <summary>
    /// Same reservation rules as the other BuyVector overloads.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool BuyVector( /* struct */ std.JobVector* p, uint _Capacity)
    {
        (*((int*)(((byte*)p) + 4))) = 0;
        (*((int*)(((byte*)p) + 8))) = 0;
        (*((int*)(((byte*)p) + 12))) = 0;
        int s;
        if ((_Capacity == 0))
        {
            s = 0;
        }
        else
        {
            if ((VectorMaxSize(p) < _Capacity))
            {
                ThrowVectorTooLong(p);
            }
            else
            {
                (*((CJob***)(((byte*)p) + 4))) = AllocateWithAllocator(((std.JobAllocator*)p), _Capacity, null);
                (*((CJob***)(((byte*)p) + 8))) = (*((CJob***)(((byte*)p) + 4)));
                (*((CJob***)(((byte*)p) + 12))) = (CJob**)(((byte*)(*((CJob***)(((byte*)p) + 4)))) + ((int)_Capacity * 4));
            }
            s = 1;
        }
        return s != 0;
    }

    /// <summary>
    /// Destroys the slots in the range.
    /// </summary>
    public unsafe static void DestroyVectorRange( /* struct */ std.JobVector* p, /* struct */ CJob** _First, /* struct */ CJob** _Last)
    {
        DestroyRange(_First, _Last, ((std.JobAllocator*)p));
    }

    /// <summary>
    /// Frees the storage and zeroes begin, end and capacity end.
    /// </summary>
    public unsafe static void TidyVector( /* struct */ std.JobVector* p)
    {
        if (((*((int*)(((byte*)p) + 4))) != 0))
        {
            DestroyVectorRange(p, (*((CJob***)(((byte*)p) + 4))), (*((CJob***)(((byte*)p) + 8))));
            DeallocateWithAllocator(((std.JobAllocator*)p), (*((CJob***)(((byte*)p) + 4))), (uint)(((*((int*)(((byte*)p) + 12))) - (*((int*)(((byte*)p) + 4)))) >> 2));
        }
        (*((int*)(((byte*)p) + 4))) = 0;
        (*((int*)(((byte*)p) + 8))) = 0;
        (*((int*)(((byte*)p) + 12))) = 0;
    }

    /// <summary>
    /// Stateless allocator copy.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ std.JobVectorVal* InitContainerVal( /* struct */ std.JobVectorVal* p, /* struct */ std.JobAllocator* _Al)
    {
        InitAllocator(((std.JobAllocator*)p), _Al);
        return p;
    }

    /// <summary>
    /// Nothing to initialise.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ std.JobAllocator* InitAllocator( /* struct */ std.JobAllocator* p)
    {
        return p;
    }

    /// <summary>
    /// Stores a raw slot pointer as the job iterator.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ std.JobIterator* InitIterator( /* struct */ std.JobIterator* p, /* struct */ CJob** _Ptr)
    {
        (*((CJob***)(p))) = _Ptr;
        return p;
    }

    /// <summary>
    /// Copies another job iterator.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ std.JobIterator* InitIterator( /* struct */ std.JobIterator* p, /* struct */ std.JobIterator* _Iter)
    {
        (*((CJob***)(p))) = IteratorBase(_Iter);
        return p;
    }

    /// <summary>
    /// Slot address under the job iterator.
    /// </summary>
    public unsafe static /* struct */ CJob** IteratorPointer( /* struct */ std.JobIterator* p)
    {
        CJob** s = *((CJob***)(p));
        return s;
    }

    /// <summary>
    /// Distance in job slots.
    /// </summary>
    public unsafe static int IteratorDistance( /* struct */ std.JobIterator* p, /* struct */ std.JobIterator* _Right)
    {
        int s = ((*((int*)(p))) - (*((int*)(_Right)))) >> 2;
        return s;
    }

    /// <summary>
    /// Capacity in job slots.
    /// </summary>
    public unsafe static uint VectorCapacity( /* struct */ std.JobVector* p)
    {
        int s;
        if (((*((int*)(((byte*)p) + 4))) == 0))
        {
            s = 0;
        }
        else
        {
            s = ((*((int*)(((byte*)p) + 12))) - (*((int*)(((byte*)p) + 4)))) >> 2;
        }
        return (uint)s;
    }

    /// <summary>
    /// Limit checked before allocating.
    /// </summary>
    public unsafe static uint VectorMaxSize( /* struct */ std.JobVector* p)
    {
        uint s = AllocatorMaxSize(((std.JobAllocator*)p));
        return s;
    }

    /// <summary>
    /// Fills _Count job slots and returns the slot after them.
    /// </summary>
    public unsafe static /* struct */ CJob** FillVectorRange( /* struct */ std.JobVector* p, /* struct */ CJob** _Ptr, uint _Count, /* struct */ CJob** _Val)
    {
        UninitializedFill(_Ptr, _Count, _Val, ((std.JobAllocator*)p));
        CJob** s = (CJob**)(((byte*)_Ptr) + (int)(_Count * 4));
        return s;
    }

    /// <summary>
    /// Stateless allocator copy.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ std.JobAllocator* InitAllocator( /* struct */ std.JobAllocator* p, /* struct */ std.JobAllocator* __unnamed000)
    {
        return p;
    }

    /// <summary>
    /// Storage for _Count job pointers.
    /// </summary>
    public unsafe static /* struct */ CJob** AllocateWithAllocator( /* struct */ std.JobAllocator* p, uint _Count, void* __unnamed001)
    {
        CJob** s = AllocateElements(_Count, (CJob**)null);
        return s;
    }

    /// <summary>
    /// Frees the storage block.
    /// </summary>
    public unsafe static void DeallocateWithAllocator( /* struct */ std.JobAllocator* p, /* struct */ CJob** _Ptr, uint __unnamed001)
    {
        delete(((void*)_Ptr));
    }

    /// <summary>
    /// Raw slot pointer inside the job iterator.
    /// </summary>
    public unsafe static /* struct */ CJob** IteratorBase( /* struct */ std.JobIterator* p)
    {
        CJob** s = *((CJob***)(p));
        return s;
    }

    /// <summary>
    /// Moves back _Off job slots into s.
    /// </summary>
    public unsafe static /* struct */ std.JobIterator* IteratorSubtract( /* struct */ std.JobIterator* p, /* struct */ std.JobIterator* s, int _Off)
    {
        InitIterator(s, (CJob**)(((byte*)(*((CJob***)(p)))) - (_Off * 4)));
        /* struct */ std.JobIterator* t = s;
        return t;
    }

    /// <summary>
    /// 1073741823 job pointers at most.
    /// </summary>
    public unsafe static uint AllocatorMaxSize( /* struct */ std.JobAllocator* p)
    {
        uint s = 1073741823;
        uint t;
        if ((0 < s))
        {
            t = s;
        }
        else
        {
            t = 1;
        }
        return t;
    }

    /// <summary>
    /// Writes *_Val into each slot, advancing _First.
    /// </summary>
    public unsafe static void FillRange( /* struct */ std.JobIterator* _First, /* struct */ std.JobIterator* _Last, /* struct */ CJob** _Val)
    {
        while (IteratorNotEqual(_First, _Last))
        {
            (*(IteratorPointer(_First))) = (*_Val);
            IncrementIterator(_First);
        }
    }

    /// <summary>
    /// Allocates _Count job slots.
    /// </summary>
    public unsafe static /* struct */ CJob** AllocateElements(uint _Count, /* struct */ CJob** __unnamed001)
    {
        void* p = @new(_Count * 4);
        return ((CJob**)p);
    }

    /// <summary>
    /// Advances one slot.
    /// </summary>
    public unsafe static /* struct */ std.JobIterator* IncrementIterator( /* struct */ std.JobIterator* p)
    {
        (*((int*)(p))) = ((*((int*)(p))) + 4);
        /* struct */ std.JobIterator* s = p;
        return s;
    }

    /// <summary>
    /// Loop test for the job range helpers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IteratorNotEqual( /* struct */ std.JobIterator* p, /* struct */ std.JobIterator* _Right)
    {
        byte s = (byte)((!IteratorEqual(p, _Right)) ? 1 : 0);
        return s != 0;
    }

    /// <summary>
    /// Equal when the slot pointers match.
    /// </summary>
    [SpecialName]
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IteratorEqual( /* struct */ std.JobIterator* p, /* struct */ std.JobIterator* _Right)
    {
        byte s = (byte)(((*((int*)(p))) == (*((int*)(_Right)))) ? 1 : 0);
        return s != 0;
    }

    /// <summary>
    /// Tag for job iterator pairs.
    /// </summary>
    public unsafe static /* struct */ std._Nonscalar_ptr_iterator_tag PointerCategory( /* struct */ std.JobIterator* __unnamed000, /* struct */ std.JobIterator* __unnamed001)
    {
        std._Nonscalar_ptr_iterator_tag p = default(std._Nonscalar_ptr_iterator_tag);
        std._Nonscalar_ptr_iterator_tag s = p;
        return s;
    }

    /// <summary>
    /// Front-to-back copy of [_First, _Last) to _Dest, advancing both iterators. This order is
    /// correct when the destination lies to the left of the source, as when erasing. p receives the
    /// position after the last copied slot.
    /// </summary>
    public unsafe static /* struct */ std.JobIterator* CopyRange( /* struct */ std.JobIterator* p, /* struct */ std.JobIterator* _First, /* struct */ std.JobIterator* _Last, /* struct */ std.JobIterator* _Dest, /* struct */ std._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        while (((IteratorNotEqual(_First, _Last))))
        {
            (*(IteratorPointer(_Dest))) = (*(IteratorPointer(_First)));
            IncrementIterator(_Dest);
            IncrementIterator(_First);
        }
        InitIterator(p, _Dest);
        /* struct */ std.JobIterator* s = p;
        return s;
    }

    /// <summary>
    /// Tag for raw job pointer pairs.
    /// </summary>
    public unsafe static /* struct */ std._Nonscalar_ptr_iterator_tag PointerCategory( /* struct */ CJob*** __unnamed000, /* struct */ CJob*** __unnamed001)
    {
        std._Nonscalar_ptr_iterator_tag p = default(std._Nonscalar_ptr_iterator_tag);
        std._Nonscalar_ptr_iterator_tag s = p;
        return s;
    }

    /// <summary>
    /// Visits each job slot.
    /// </summary>
    public unsafe static void DestroyRange( /* struct */ CJob** _First, /* struct */ CJob** _Last, /* struct */ std.JobAllocator* _Al, /* struct */ std._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        while ((_First != _Last))
        {
            DestroyWithAllocator(_Al, _First);
            _First = (CJob**)(((byte*)_First) + 4);
        }
    }

    /// <summary>
    /// Back-to-front copy for right-shifting overlaps.
    /// </summary>
    public unsafe static /* struct */ std.JobIterator* CopyBackward( /* struct */ std.JobIterator* p, /* struct */ std.JobIterator* _First, /* struct */ std.JobIterator* _Last, /* struct */ std.JobIterator* _Dest, /* struct */ std._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        while (((IteratorNotEqual(_First, _Last))))
        {
            (*(IteratorPointer(DecrementIterator(_Dest)))) = (*(IteratorPointer(DecrementIterator(_Last))));
        }
        InitIterator(p, _Dest);
        /* struct */ std.JobIterator* s = p;
        return s;
    }

    /// <summary>
    /// Constructs one job slot.
    /// </summary>
    public unsafe static void ConstructWithAllocator( /* struct */ std.JobAllocator* p, /* struct */ CJob** _Ptr, /* struct */ CJob** _Val)
    {
        ConstructElement(_Ptr, _Val);
    }

    /// <summary>
    /// Destroys one job slot.
    /// </summary>
    public unsafe static void DestroyWithAllocator( /* struct */ std.JobAllocator* p, /* struct */ CJob** _Ptr)
    {
        DestroyElement(_Ptr);
    }

    /// <summary>
    /// Steps back one job slot.
    /// </summary>
    public unsafe static /* struct */ std.JobIterator* DecrementIterator( /* struct */ std.JobIterator* p)
    {
        (*((int*)(p))) = ((*((int*)(p))) - 4);
        /* struct */ std.JobIterator* s = p;
        return s;
    }

    /// <summary>
    /// Tag for mixed pairs.
    /// </summary>
    public unsafe static /* struct */ std._Nonscalar_ptr_iterator_tag PointerCategory( /* struct */ std.JobIterator* __unnamed000, /* struct */ CJob*** __unnamed001)
    {
        std._Nonscalar_ptr_iterator_tag p = default(std._Nonscalar_ptr_iterator_tag);
        std._Nonscalar_ptr_iterator_tag s = p;
        return s;
    }

    /// <summary>
    /// Placement construction of one job pointer.
    /// </summary>
    public unsafe static void ConstructElement( /* struct */ CJob** _Ptr, /* struct */ CJob** _Val)
    {
        void* p = @new((uint)4, ((void*)_Ptr));
        void* s;
        if (p != null)
        {
            (*((CJob**)(p))) = (*_Val);
            s = p;
        }
        else
        {
            s = null;
        }
    }

    /// <summary>
    /// A stored job pointer needs no cleanup here.
    /// </summary>
    public unsafe static void DestroyElement( /* struct */ CJob** _Ptr)
    {
    }

    /// <summary>
    /// Pre-increments the counter at offset 20 and returns the new value, so a counter of 4 hands
    /// out 5. After ResetNextJobId the first id handed out is 1.
    /// </summary>
    public unsafe static int IncrementNextJobId( /* class */ CJobs* p)
    {
        (*((int*)(((byte*)p) + 20))) = ((*((int*)(((byte*)p) + 20))) + 1);
        int s = *((int*)(((byte*)p) + 20));
        return s;
    }

    /// <summary>
    /// Copies sPath into the inline buffer at offset 4 and strips trailing backslashes. The buffer
    /// must hold the whole source, since strcpy does no bounds check.
    /// </summary>
    public unsafe static void SetPath( /* class */ PRIVOTIA.CPath* p, sbyte* sPath)
    {
        strcpy((((sbyte*)p) + 4), sPath);
        TrimTrailingBackslashes(p, (((sbyte*)p) + 4));
    }

    /// <summary>
    /// Cuts the path at its last backslash (ASCII 92) by writing a zero there; for example
    /// "dir\sub\file" becomes "dir\sub". A path without a backslash is left as is. The result is 1
    /// whether or not anything was cut.
    /// </summary>
    public unsafe static int RemoveLastComponent( /* class */ PRIVOTIA.CPath* p)
    {
        sbyte* s = (((sbyte*)p) + 4);
        s += (int)strlen((((sbyte*)p) + 4));
        while (((s != (((sbyte*)p) + 4))))
        {
            if ((*s) == 92)
            {
                (*s) = 0;
                break;
            }
            s--;
        }
        int t = 1;
        return t;
    }

    /// <summary>
    /// Removes backslashes from the front one at a time by shifting the rest left and recursing;
    /// for example "\\\\x" becomes "x".
    /// </summary>
    public unsafe static void TrimLeadingBackslashes( /* class */ PRIVOTIA.CPath* p, sbyte* sPath)
    {
        if ((*sPath) == 92)
        {
            sbyte* s = sPath;
            s++;
            strcpy(sPath, s);
            TrimLeadingBackslashes(p, sPath);
        }
    }

    /// <summary>
    /// Removes trailing backslashes one per recursion until the last character differs or the text
    /// is empty; for example "dir\\" becomes "dir". The empty check keeps strlen - 1 from pointing
    /// before the buffer.
    /// </summary>
    public unsafe static void TrimTrailingBackslashes( /* class */ PRIVOTIA.CPath* p, sbyte* sPath)
    {
        if ((*sPath) == 0)
        {
            return;
        }
        sbyte* s = sPath;
        s += (int)(strlen(sPath) - 1);
        if ((*s) == 92)
        {
            (*s) = 0;
            TrimTrailingBackslashes(p, sPath);
        }
    }

    /// <summary>
    /// Stores the raw date with status 0, without range checking.
    /// </summary>
    [SpecialName]
    public unsafe static /* class */ ATL.COleDateTime* InitDateTime( /* class */ ATL.COleDateTime* p, double dtSrc)
    {
        (*((double*)(((byte*)p) + 0))) = dtSrc;
        (*((int*)(((byte*)p) + 8))) = 0;
        return p;
    }

    /// <summary>
    /// Empty string bound to pStringMgr.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ ATL.CStringA* InitString( /* struct */ ATL.CStringA* p, /* struct */ ATL.IAtlStringMgr* pStringMgr)
    {
        InitString(((ATL.CSimpleStringA*)p), pStringMgr);
        return p;
    }

    /// <summary>
    /// Writes psz1 then psz2 into strResult and sets the combined length. No re-basing is done, so
    /// unlike Append, inputs that point into strResult's own buffer are not adjusted if GetBuffer
    /// moves it.
    /// </summary>
    public unsafe static void Concatenate( /* struct */ ATL.CSimpleStringA* strResult, sbyte* psz1, int nLength1, sbyte* psz2, int nLength2)
    {
        sbyte* p;
        int s = (nLength1 + nLength2);
        p = GetBuffer(strResult, s);
        CopyChars(p, psz1, nLength1);
        CopyChars((p + nLength1), psz2, nLength2);
        ReleaseBufferSetLength(strResult, s);
    }

    /// <summary>
    /// Multibyte comparison returning 0 on equality.
    /// </summary>
    public unsafe static int _tcscmp(sbyte* _s1, sbyte* _s2)
    {
        int p = _mbscmp((byte*)_s1, (byte*)_s2);
        return p;
    }

    /// <summary>
    /// Writes the int at offset 28 that GetDateType reads.
    /// </summary>
    public unsafe static void SetDateType( /* class */ CReportOptions* p, int lDateType)
    {
        (*((int*)(((byte*)p) + 28))) = lDateType;
    }

    /// <summary>
    /// Copies the report options string at offset 24 into s.
    /// </summary>
    public unsafe static /* struct */ ATL.CStringA* GetReportField24( /* class */ CReportOptions* p, /* struct */ ATL.CStringA* s)
    {
        uint t = 0;
        InitString(s, ((ATL.CStringA*)(((byte*)p) + 24)));
        t = (t | 1);
        /* struct */ ATL.CStringA* @as = s;
        return @as;
    }

    /// <summary>
    /// Builds a VARIANT from a double with type tag 5 or 7; other tags are reported through
    /// _com_issue_error. The double goes to offset 8 in both cases, and only the tag differs.
    /// </summary>
    [SpecialName]
    public unsafe static /* class */ _variant_t* InitVariant( /* class */ _variant_t* p, double dblSrc, ushort vtSrc)
    {
        switch (vtSrc)
        {
            case 5:
            {
                break;
            }
            case 7:
            {
                break;
            }
            default:
            {
                _com_issue_error(-2147024809);
                break;
            }
        }
        if ((vtSrc == 7))
        {
            (*((short*)(((byte*)p) + 0))) = 7;
            (*((double*)(((byte*)p) + 8))) = dblSrc;
        }
        else
        {
            (*((short*)(((byte*)p) + 0))) = 5;
            (*((double*)(((byte*)p) + 8))) = dblSrc;
        }
        return p;
    }

    /// <summary>
    /// Reads the int at offset 28.
    /// </summary>
    public unsafe static int GetDateType( /* class */ CReportOptions* p)
    {
        int s = (*((int*)(((byte*)p) + 28)));
        return s;
    }

    /// <summary>
    /// Copies the report options string stored first in the object.
    /// </summary>
    public unsafe static /* struct */ ATL.CStringA* GetReportField0( /* class */ CReportOptions* p, /* struct */ ATL.CStringA* s)
    {
        uint t = 0;
        InitString(s, ((ATL.CStringA*)(p)));
        t = (t | 1);
        /* struct */ ATL.CStringA* @as = s;
        return @as;
    }

    /// <summary>
    /// Copies the report options string at offset 4 into s.
    /// </summary>
    public unsafe static /* struct */ ATL.CStringA* GetReportField4( /* class */ CReportOptions* p, /* struct */ ATL.CStringA* s)
    {
        uint t = 0;
        InitString(s, ((ATL.CStringA*)(((byte*)p) + 4)));
        t = (t | 1);
        /* struct */ ATL.CStringA* @as = s;
        return @as;
    }

    /// <summary>
    /// Copies the report options string at offset 8 into s.
    /// </summary>
    public unsafe static /* struct */ ATL.CStringA* GetReportField8( /* class */ CReportOptions* p, /* struct */ ATL.CStringA* s)
    {
        uint t = 0;
        InitString(s, ((ATL.CStringA*)(((byte*)p) + 8)));
        t = (t | 1);
        /* struct */ ATL.CStringA* @as = s;
        return @as;
    }

    /// <summary>
    /// Copies the report options string at offset 16 into s.
    /// </summary>
    public unsafe static /* struct */ ATL.CStringA* GetReportField16( /* class */ CReportOptions* p, /* struct */ ATL.CStringA* s)
    {
        uint t = 0;
        InitString(s, ((ATL.CStringA*)(((byte*)p) + 16)));
        t = (t | 1);
        /* struct */ ATL.CStringA* @as = s;
        return @as;
    }

    /// <summary>
    /// Returns the job whose date at offset 24 is earliest, or null when the job vector at offset
    /// 40 is empty. The scan starts from the first job and replaces it only on a strictly earlier
    /// date, so among equal dates the first in vector order wins.
    /// </summary>
    public unsafe static /* struct */ CJob* GetNextJob( /* class */ CScheduleConfig* p)
    {
        /* struct */ CJob* s = null;
        /* struct */ CJob* ch;
        // An empty vector skips the scan, so JobAt is never called for index 0 of empty storage.
        if ((VectorSize(((std.JobVector*)(((byte*)p) + 40)))) == 0)
        {
            ch = s;
        }
        else
        {
            int t;
            /* struct */ CJob* @as;
            int by = (int)VectorSize(((std.JobVector*)(((byte*)p) + 40)));
            s = *JobAt(((std.JobVector*)(((byte*)p) + 40)), (uint)0);
            t = 0;
            while ((t < by))
            {
                @as = *JobAt(((std.JobVector*)(((byte*)p) + 40)), (uint)t);
                // IsEarlier compares on the linear date scale, so negative dates are ordered
                // correctly too.
                if (IsEarlier(((ATL.COleDateTime*)(((byte*)@as) + 24)), ((ATL.COleDateTime*)(((byte*)s) + 24))))
                {
                    s = @as;
                }
                t = (t + 1);
            }
            ch = s;
        }
        return ch;
    }

    /// <summary>
    /// Empty node holder; GetNode rejects it and IsNodeValid reports false.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ XmlNodePtr* InitNodePtr( /* struct */ XmlNodePtr* p)
    {
        (*((MSXML.IXMLDOMNode**)(p))) = null;
        return p;
    }

    /// <summary>
    /// Address of the interface field, for creation calls that write the new document there.
    /// </summary>
    public unsafe static MSXML.IXMLDOMDocument** GetDocumentAddress( /* struct */ XmlDocumentPtr* p)
    {
        /* struct */ XmlDocumentPtr* s = p;
        return ((MSXML.IXMLDOMDocument**)s);
    }

    /// <summary>
    /// Empty second document holder, cleared through its first 32-bit field.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ XmlDocument2Ptr* InitDocument2Ptr( /* struct */ XmlDocument2Ptr* p)
    {
        (*((int*)(p))) = 0;
        return p;
    }

    /// <summary>
    /// Empty processing-instruction holder.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ XmlProcessingInstructionPtr* InitProcessingInstructionPtr( /* struct */ XmlProcessingInstructionPtr* p)
    {
        (*((MSXML.IXMLDOMProcessingInstruction**)(p))) = null;
        return p;
    }

    /// <summary>
    /// Forwards the other holder's raw pointer to the interface overload.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ XmlProcessingInstructionPtr* AssignProcessingInstruction( /* struct */ XmlProcessingInstructionPtr* p, /* struct */ XmlProcessingInstructionPtr* cp)
    {
        /* struct */ XmlProcessingInstructionPtr* s = AssignProcessingInstruction(p, (*((MSXML.IXMLDOMProcessingInstruction**)(cp))));
        return s;
    }

    /// <summary>
    /// Raw pointer, returned even when null.
    /// </summary>
    public unsafe static /* interface */ MSXML.IXMLDOMProcessingInstruction* GetProcessingInstructionPointer( /* struct */ XmlProcessingInstructionPtr* p)
    {
        MSXML.IXMLDOMProcessingInstruction* s = (*((MSXML.IXMLDOMProcessingInstruction**)(p)));
        return s;
    }

    /// <summary>
    /// Frees the job vector's storage and resets it to empty.
    /// </summary>
    public unsafe static void ClearVector( /* struct */ std.JobVector* p)
    {
        TidyVector(p);
    }

    /// <summary>
    /// Interface id for processing-instruction holders, from ProcessingInstructionIid.
    /// </summary>
    public unsafe static /* struct */ _GUID* GetProcessingInstructionIid()
    {
        _GUID* p = ProcessingInstructionIid();
        return p;
    }

    /// <summary>
    /// Sets the counter; the next IncrementNextJobId returns iNextID + 1.
    /// </summary>
    public unsafe static void SetNextJobId( /* class */ CJobs* p, int iNextID)
    {
        (*((int*)(((byte*)p) + 20))) = iNextID;
    }

    /// <summary>
    /// Stores the version int at offset 160 of the app object.
    /// </summary>
    public unsafe static void SetVersion( /* class */ CTPAServiceApp* p, int lVersion)
    {
        (*((int*)(((byte*)p) + 160))) = lVersion;
    }

    /// <summary>
    /// Deep copy: p is cleared, then VariantCopy runs and its failure is raised.
    /// </summary>
    [SpecialName]
    public unsafe static /* class */ _variant_t* InitVariant( /* class */ _variant_t* p, /* struct */ tagVARIANT* pSrc)
    {
        VariantInit(((tagVARIANT*)p));
        CheckHResult(VariantCopy(((tagVARIANT*)p), pSrc));
        return p;
    }

    /// <summary>
    /// Same fAddRef ownership rule as the other holders.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ XmlProcessingInstructionPtr* InitProcessingInstructionPtr( /* struct */ XmlProcessingInstructionPtr* p, /* interface */ MSXML.IXMLDOMProcessingInstruction* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        (*((MSXML.IXMLDOMProcessingInstruction**)(p))) = pInterface;
        if (fAddRef)
        {
            AddRefProcessingInstruction(p);
        }
        return p;
    }

    /// <summary>
    /// Releases the held processing instruction.
    /// </summary>
    public unsafe static void DestroyProcessingInstructionPtr( /* struct */ XmlProcessingInstructionPtr* p)
    {
        ReleaseProcessingInstruction(p);
    }

    /// <summary>
    /// Releases the held second document.
    /// </summary>
    public unsafe static void DestroyDocument2Ptr( /* struct */ XmlDocument2Ptr* p)
    {
        ReleaseDocument2(p);
    }

    /// <summary>
    /// Clears the counter so the next id handed out is 1.
    /// </summary>
    public unsafe static void ResetNextJobId( /* class */ CJobs* p)
    {
        (*((int*)(((byte*)p) + 20))) = 0;
    }

    /// <summary>
    /// Clears the handle at offset 8 and the three ints, so DestroyJobInfo finds no handle to
    /// close.
    /// </summary>
    [SpecialName]
    public unsafe static /* class */ CJobInfo* InitJobInfo( /* class */ CJobInfo* p)
    {
        (*((void**)(((byte*)p) + 8))) = null;
        (*((int*)(((byte*)p) + 0))) = 0;
        (*((int*)(((byte*)p) + 4))) = 0;
        (*((int*)(((byte*)p) + 12))) = 0;
        return p;
    }

    /// <summary>
    /// Closes the handle only when one is stored. The field is not cleared, so calling this twice
    /// would pass the same handle twice.
    /// </summary>
    public unsafe static void DestroyJobInfo( /* class */ CJobInfo* p)
    {
        if (((*((void**)(((byte*)p) + 8))) != null))
        {
            CloseHandle(*((void**)(((byte*)p) + 8)));
        }
    }

    /// <summary>
    /// Closes the handle, then frees the object when bit 0 of s is set; 0 only cleans up.
    /// </summary>
    public unsafe static void* DeleteJobInfo( /* class */ CJobInfo* p, uint s)
    {
        DestroyJobInfo(p);
        if (((s & 1) != 0))
        {
            delete(((void*)p));
        }
        /* class */ CJobInfo* t = p;
        return ((void*)t);
    }

    /// <summary>
    /// Deletes each non-null CJobInfo in the vector at offset 24, then releases the vector's
    /// storage. Deletion must come first, because clearing the vector only frees the slots, not the
    /// objects they point to.
    /// </summary>
    public unsafe static void ClearJobInfos( /* struct */ CTPAServiceApp* p)
    {
        int s;
        /* class */ CJobInfo* t;
        void* @as;
        int by = (int)VectorSize(((std.JobInfoVector*)(((byte*)p) + 24)));
        s = 0;
        while ((s < by))
        {
            t = *JobInfoAt(((std.JobInfoVector*)(((byte*)p) + 24)), (uint)s);
            if ((t != null))
            {
                @as = DeleteJobInfo(t, (uint)1);
            }
            else
            {
                @as = null;
            }
            s = (s + 1);
        }
        ClearVector(((std.JobInfoVector*)(((byte*)p) + 24)));
    }

    /// <summary>
    /// Stops the timer whose id is at offset 136, if non-zero, then clears the schedule embedded at
    /// offset 44. Returns 1.
    /// </summary>
    public unsafe static int ExitApp( /* struct */ CTPAServiceApp* p)
    {
        if ((((*((int*)(((byte*)p) + 136))) != 0)))
        {
            KillTimer(null, (uint)(*((int*)(((byte*)p) + 136))));
        }
        ClearSchedule(((CScheduleConfig*)(((byte*)p) + 44)));
        int s = 1;
        return s;
    }

    /// <summary>
    /// The native connection pointer stored at offset 140; this returns it without checking for
    /// null.
    /// </summary>
    public unsafe static /* struct */ DraraDor.CDBConnection* GetDatabaseConnection( /* struct */ CTPAServiceApp* p)
    {
        /* struct */ DraraDor.CDBConnection* s = *((DraraDor.CDBConnection**)(((byte*)p) + 140));
        return s;
    }

    /// <summary>
    /// Releases the job-info vector's storage; ClearJobInfos deletes the objects first.
    /// </summary>
    public unsafe static void DestroyVector( /* struct */ std.JobInfoVector* p)
    {
        TidyVector(p);
    }

    /// <summary>
    /// Iterator at the first job-info pointer.
    /// </summary>
    public unsafe static /* struct */ std.JobInfoIterator* VectorBegin( /* struct */ std.JobInfoVector* p, /* struct */ std.JobInfoIterator* s)
    {
        InitIterator(s, (*((CJobInfo***)(((byte*)p) + 4))));
        /* struct */ std.JobInfoIterator* t = s;
        return t;
    }

    /// <summary>
    /// Iterator one past the last job-info pointer.
    /// </summary>
    public unsafe static /* struct */ std.JobInfoIterator* VectorEnd( /* struct */ std.JobInfoVector* p, /* struct */ std.JobInfoIterator* s)
    {
        InitIterator(s, (*((CJobInfo***)(((byte*)p) + 8))));
        /* struct */ std.JobInfoIterator* t = s;
        return t;
    }

    /// <summary>
    /// Number of job-info pointers, or 0 without storage; ClearJobInfos bounds its loop with it.
    /// </summary>
    public unsafe static uint VectorSize( /* struct */ std.JobInfoVector* p)
    {
        int s;
        if (((*((int*)(((byte*)p) + 4))) == 0))
        {
            s = 0;
        }
        else
        {
            s = ((*((int*)(((byte*)p) + 8))) - (*((int*)(((byte*)p) + 4)))) >> 2;
        }
        return (uint)s;
    }

    /// <summary>
    /// Frees the storage and resets the vector to empty.
    /// </summary>
    public unsafe static void ClearVector( /* struct */ std.JobInfoVector* p)
    {
        TidyVector(p);
    }

    /// <summary>
    /// Offsets the job-info iterator by _Off slots into s.
    /// </summary>
    public unsafe static /* struct */ std.JobInfoIterator* IteratorAdd( /* struct */ std.JobInfoIterator* p, /* struct */ std.JobInfoIterator* s, int _Off)
    {
        InitIterator(s, (CJobInfo**)(((byte*)(*((CJobInfo***)(p)))) + (_Off * 4)));
        /* struct */ std.JobInfoIterator* t = s;
        return t;
    }

    /// <summary>
    /// Same reservation rules as the other BuyVector overloads.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool BuyVector( /* struct */ std.JobInfoVector* p, uint _Capacity)
    {
        (*((int*)(((byte*)p) + 4))) = 0;
        (*((int*)(((byte*)p) + 8))) = 0;
        (*((int*)(((byte*)p) + 12))) = 0;
        int s;
        if ((_Capacity == 0))
        {
            s = 0;
        }
        else
        {
            if ((VectorMaxSize(p) < _Capacity))
            {
                ThrowVectorTooLong(p);
            }
            else
            {
                (*((CJobInfo***)(((byte*)p) + 4))) = AllocateWithAllocator(((std.JobInfoAllocator*)p), _Capacity, null);
                (*((CJobInfo***)(((byte*)p) + 8))) = (*((CJobInfo***)(((byte*)p) + 4)));
                (*((CJobInfo***)(((byte*)p) + 12))) = (CJobInfo**)(((byte*)(*((CJobInfo***)(((byte*)p) + 4)))) + ((int)_Capacity * 4));
            }
            s = 1;
        }
        return s != 0;
    }

    /// <summary>
    /// Destroys the job-info slots in the range.
    /// </summary>
    public unsafe static void DestroyVectorRange( /* struct */ std.JobInfoVector* p, /* struct */ CJobInfo** _First, /* struct */ CJobInfo** _Last)
    {
        DestroyRange(_First, _Last, ((std.JobInfoAllocator*)p));
    }

    /// <summary>
    /// Frees the storage and zeroes the three pointers.
    /// </summary>
    public unsafe static void TidyVector( /* struct */ std.JobInfoVector* p)
    {
        if (((*((int*)(((byte*)p) + 4))) != 0))
        {
            DestroyVectorRange(p, (*((CJobInfo***)(((byte*)p) + 4))), (*((CJobInfo***)(((byte*)p) + 8))));
            DeallocateWithAllocator(((std.JobInfoAllocator*)p), (*((CJobInfo***)(((byte*)p) + 4))), (uint)(((*((int*)(((byte*)p) + 12))) - (*((int*)(((byte*)p) + 4)))) >> 2));
        }
        (*((int*)(((byte*)p) + 4))) = 0;
        (*((int*)(((byte*)p) + 8))) = 0;
        (*((int*)(((byte*)p) + 12))) = 0;
    }

    /// <summary>
    /// Stateless allocator copy.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ std.JobInfoVectorVal* InitContainerVal( /* struct */ std.JobInfoVectorVal* p, /* struct */ std.JobInfoAllocator* _Al)
    {
        InitAllocator(((std.JobInfoAllocator*)p), _Al);
        return p;
    }

    /// <summary>
    /// Nothing to initialise.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ std.JobInfoAllocator* InitAllocator( /* struct */ std.JobInfoAllocator* p)
    {
        return p;
    }

    /// <summary>
    /// Stores a raw slot pointer as the job-info iterator.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ std.JobInfoIterator* InitIterator( /* struct */ std.JobInfoIterator* p, /* struct */ CJobInfo** _Ptr)
    {
        (*((CJobInfo***)(p))) = _Ptr;
        return p;
    }

    /// <summary>
    /// Copies another job-info iterator.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ std.JobInfoIterator* InitIterator( /* struct */ std.JobInfoIterator* p, /* struct */ std.JobInfoIterator* _Iter)
    {
        (*((CJobInfo***)(p))) = IteratorBase(_Iter);
        return p;
    }

    /// <summary>
    /// Slot address under the job-info iterator.
    /// </summary>
    public unsafe static /* struct */ CJobInfo** IteratorPointer( /* struct */ std.JobInfoIterator* p)
    {
        CJobInfo** s = *((CJobInfo***)(p));
        return s;
    }

    /// <summary>
    /// Distance in job-info slots.
    /// </summary>
    public unsafe static int IteratorDistance( /* struct */ std.JobInfoIterator* p, /* struct */ std.JobInfoIterator* _Right)
    {
        int s = ((*((int*)(p))) - (*((int*)(_Right)))) >> 2;
        return s;
    }

    /// <summary>
    /// Capacity in job-info slots.
    /// </summary>
    public unsafe static uint VectorCapacity( /* struct */ std.JobInfoVector* p)
    {
        int s;
        if (((*((int*)(((byte*)p) + 4))) == 0))
        {
            s = 0;
        }
        else
        {
            s = ((*((int*)(((byte*)p) + 12))) - (*((int*)(((byte*)p) + 4)))) >> 2;
        }
        return (uint)s;
    }

    /// <summary>
    /// Limit checked before allocating.
    /// </summary>
    public unsafe static uint VectorMaxSize( /* struct */ std.JobInfoVector* p)
    {
        uint s = AllocatorMaxSize(((std.JobInfoAllocator*)p));
        return s;
    }

    /// <summary>
    /// Fills _Count slots and returns the slot after them.
    /// </summary>
    public unsafe static /* struct */ CJobInfo** FillVectorRange( /* struct */ std.JobInfoVector* p, /* struct */ CJobInfo** _Ptr, uint _Count, /* struct */ CJobInfo** _Val)
    {
        UninitializedFill(_Ptr, _Count, _Val, ((std.JobInfoAllocator*)p));
        CJobInfo** s = (CJobInfo**)(((byte*)_Ptr) + (int)(_Count * 4));
        return s;
    }

    /// <summary>
    /// Stateless allocator copy.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ std.JobInfoAllocator* InitAllocator( /* struct */ std.JobInfoAllocator* p, /* struct */ std.JobInfoAllocator* __unnamed000)
    {
        return p;
    }

    /// <summary>
    /// Storage for _Count job-info pointers.
    /// </summary>
    public unsafe static /* struct */ CJobInfo** AllocateWithAllocator( /* struct */ std.JobInfoAllocator* p, uint _Count, void* __unnamed001)
    {
        CJobInfo** s = AllocateElements(_Count, (CJobInfo**)null);
        return s;
    }

    /// <summary>
    /// Frees the storage block.
    /// </summary>
    public unsafe static void DeallocateWithAllocator( /* struct */ std.JobInfoAllocator* p, /* struct */ CJobInfo** _Ptr, uint __unnamed001)
    {
        delete(((void*)_Ptr));
    }

    /// <summary>
    /// Raw slot pointer inside the job-info iterator.
    /// </summary>
    public unsafe static /* struct */ CJobInfo** IteratorBase( /* struct */ std.JobInfoIterator* p)
    {
        CJobInfo** s = *((CJobInfo***)(p));
        return s;
    }

    /// <summary>
    /// Moves back _Off job-info slots into s.
    /// </summary>
    public unsafe static /* struct */ std.JobInfoIterator* IteratorSubtract( /* struct */ std.JobInfoIterator* p, /* struct */ std.JobInfoIterator* s, int _Off)
    {
        InitIterator(s, (CJobInfo**)(((byte*)(*((CJobInfo***)(p)))) - (_Off * 4)));
        /* struct */ std.JobInfoIterator* t = s;
        return t;
    }

    /// <summary>
    /// 1073741823 job-info pointers at most.
    /// </summary>
    public unsafe static uint AllocatorMaxSize( /* struct */ std.JobInfoAllocator* p)
    {
        uint s = 1073741823;
        uint t;
        if ((0 < s))
        {
            t = s;
        }
        else
        {
            t = 1;
        }
        return t;
    }

    /// <summary>
    /// Writes *_Val into each slot, advancing _First.
    /// </summary>
    public unsafe static void FillRange( /* struct */ std.JobInfoIterator* _First, /* struct */ std.JobInfoIterator* _Last, /* struct */ CJobInfo** _Val)
    {
        while (IteratorNotEqual(_First, _Last))
        {
            (*(IteratorPointer(_First))) = (*_Val);
            IncrementIterator(_First);
        }
    }

    /// <summary>
    /// Allocates _Count job-info slots.
    /// </summary>
    public unsafe static /* struct */ CJobInfo** AllocateElements(uint _Count, /* struct */ CJobInfo** __unnamed001)
    {
        void* p = @new(_Count * 4);
        return ((CJobInfo**)p);
    }

    /// <summary>
    /// Advances one slot.
    /// </summary>
    public unsafe static /* struct */ std.JobInfoIterator* IncrementIterator( /* struct */ std.JobInfoIterator* p)
    {
        (*((int*)(p))) = ((*((int*)(p))) + 4);
        /* struct */ std.JobInfoIterator* s = p;
        return s;
    }

    /// <summary>
    /// Loop test for the job-info range helpers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IteratorNotEqual( /* struct */ std.JobInfoIterator* p, /* struct */ std.JobInfoIterator* _Right)
    {
        byte s = (byte)((!IteratorEqual(p, _Right)) ? 1 : 0);
        return s != 0;
    }

    /// <summary>
    /// Equal when the slot pointers match.
    /// </summary>
    [SpecialName]
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool IteratorEqual( /* struct */ std.JobInfoIterator* p, /* struct */ std.JobInfoIterator* _Right)
    {
        byte s = (byte)(((*((int*)(p))) == (*((int*)(_Right)))) ? 1 : 0);
        return s != 0;
    }

    /// <summary>
    /// Tag for job-info iterator pairs.
    /// </summary>
    public unsafe static /* struct */ std._Nonscalar_ptr_iterator_tag PointerCategory( /* struct */ std.JobInfoIterator* __unnamed000, /* struct */ std.JobInfoIterator* __unnamed001)
    {
        std._Nonscalar_ptr_iterator_tag p = default(std._Nonscalar_ptr_iterator_tag);
        std._Nonscalar_ptr_iterator_tag s = p;
        return s;
    }

    /// <summary>
    /// Front-to-back copy, correct when shifting elements left.
    /// </summary>
    public unsafe static /* struct */ std.JobInfoIterator* CopyRange( /* struct */ std.JobInfoIterator* p, /* struct */ std.JobInfoIterator* _First, /* struct */ std.JobInfoIterator* _Last, /* struct */ std.JobInfoIterator* _Dest, /* struct */ std._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        while (((IteratorNotEqual(_First, _Last))))
        {
            (*(IteratorPointer(_Dest))) = (*(IteratorPointer(_First)));
            IncrementIterator(_Dest);
            IncrementIterator(_First);
        }
        InitIterator(p, _Dest);
        /* struct */ std.JobInfoIterator* s = p;
        return s;
    }

    /// <summary>
    /// Tag for raw job-info pointer pairs.
    /// </summary>
    public unsafe static /* struct */ std._Nonscalar_ptr_iterator_tag PointerCategory( /* struct */ CJobInfo*** __unnamed000, /* struct */ CJobInfo*** __unnamed001)
    {
        std._Nonscalar_ptr_iterator_tag p = default(std._Nonscalar_ptr_iterator_tag);
        std._Nonscalar_ptr_iterator_tag s = p;
        return s;
    }

    /// <summary>
    /// Visits each job-info slot.
    /// </summary>
    public unsafe static void DestroyRange( /* struct */ CJobInfo** _First, /* struct */ CJobInfo** _Last, /* struct */ std.JobInfoAllocator* _Al, /* struct */ std._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        while ((_First != _Last))
        {
            DestroyWithAllocator(_Al, _First);
            _First = (CJobInfo**)(((byte*)_First) + 4);
        }
    }

    /// <summary>
    /// Back-to-front copy, correct when shifting elements right.
    /// </summary>
    public unsafe static /* struct */ std.JobInfoIterator* CopyBackward( /* struct */ std.JobInfoIterator* p, /* struct */ std.JobInfoIterator* _First, /* struct */ std.JobInfoIterator* _Last, /* struct */ std.JobInfoIterator* _Dest, /* struct */ std._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        while (((IteratorNotEqual(_First, _Last))))
        {
            (*(IteratorPointer(DecrementIterator(_Dest)))) = (*(IteratorPointer(DecrementIterator(_Last))));
        }
        InitIterator(p, _Dest);
        /* struct */ std.JobInfoIterator* s = p;
        return s;
    }

    /// <summary>
    /// Constructs one job-info slot.
    /// </summary>
    public unsafe static void ConstructWithAllocator( /* struct */ std.JobInfoAllocator* p, /* struct */ CJobInfo** _Ptr, /* struct */ CJobInfo** _Val)
    {
        ConstructElement(_Ptr, _Val);
    }

    /// <summary>
    /// Destroys one job-info slot.
    /// </summary>
    public unsafe static void DestroyWithAllocator( /* struct */ std.JobInfoAllocator* p, /* struct */ CJobInfo** _Ptr)
    {
        DestroyElement(_Ptr);
    }

    /// <summary>
    /// Steps back one slot.
    /// </summary>
    public unsafe static /* struct */ std.JobInfoIterator* DecrementIterator( /* struct */ std.JobInfoIterator* p)
    {
        (*((int*)(p))) = ((*((int*)(p))) - 4);
        /* struct */ std.JobInfoIterator* s = p;
        return s;
    }

    /// <summary>
    /// Tag for mixed pairs.
    /// </summary>
    public unsafe static /* struct */ std._Nonscalar_ptr_iterator_tag PointerCategory( /* struct */ std.JobInfoIterator* __unnamed000, /* struct */ CJobInfo*** __unnamed001)
    {
        std._Nonscalar_ptr_iterator_tag p = default(std._Nonscalar_ptr_iterator_tag);
        std._Nonscalar_ptr_iterator_tag s = p;
        return s;
    }

    /// <summary>
    /// Placement construction of one job-info pointer.
    /// </summary>
    public unsafe static void ConstructElement( /* struct */ CJobInfo** _Ptr, /* struct */ CJobInfo** _Val)
    {
        void* p = @new((uint)4, ((void*)_Ptr));
        void* s;
        if (p != null)
        {
            (*((CJobInfo**)(p))) = (*_Val);
            s = p;
        }
        else
        {
            s = null;
        }
    }

    /// <summary>
    /// The CJobInfo object is not freed here; ClearJobInfos deletes it explicitly.
    /// </summary>
    public unsafe static void DestroyElement( /* struct */ CJobInfo** _Ptr)
    {
    }

    /// <summary>
    /// The CJobs object is embedded at offset 36, so this returns an interior pointer with the
    /// schedule's lifetime.
    /// </summary>
    public unsafe static /* class */ CJobs* GetJobs( /* class */ CScheduleConfig* p)
    {
        /* class */ CJobs* s = (CJobs*)(((byte*)p) + 36);
        return s;
    }

    /// <summary>
    /// Converts the span's days to whole seconds. HalfSecond is added with the span's sign before
    /// the int cast truncates toward zero, so both positive and negative spans are nudged away from
    /// zero by the same amount. 86400 is 24 × 60 × 60.
    /// </summary>
    public unsafe static double GetTotalSeconds( /* struct */ ATL.COleDateTimeSpan* p)
    {
        double s;
        if (((*((double*)(p))) < 0d))
        {
            s = -(HalfSecond);
        }
        else
        {
            s = HalfSecond;
        }
        double t = (int)(((*((double*)(p))) + s) * 86400);
        return t;
    }

    /// <summary>
    /// Same as InitDateTimeSpan but for an existing span: status reset to 0, then range-checked.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ ATL.COleDateTimeSpan* AssignDateTimeSpan( /* struct */ ATL.COleDateTimeSpan* p, double dblSpanSrc)
    {
        (*((double*)(p))) = dblSpanSrc;
        (*((int*)(((byte*)p) + 8))) = 0;
        CheckRange(p);
        /* struct */ ATL.COleDateTimeSpan* s = p;
        return s;
    }

    /// <summary>
    /// Zero span with status 0.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ ATL.COleDateTimeSpan* InitDateTimeSpan( /* struct */ ATL.COleDateTimeSpan* p)
    {
        (*((double*)(((byte*)p) + 0))) = 0d;
        (*((int*)(((byte*)p) + 8))) = 0;
        return p;
    }

    /// <summary>
    /// Releases the database vector's storage; the CWCSDatabase objects are not deleted.
    /// </summary>
    public unsafe static void DestroyVector( /* struct */ std.DatabaseVector* p)
    {
        TidyVector(p);
    }

    /// <summary>
    /// Number of database pointers, or 0 without storage.
    /// </summary>
    public unsafe static uint VectorSize( /* struct */ std.DatabaseVector* p)
    {
        int s;
        if (((*((int*)(((byte*)p) + 4))) == 0))
        {
            s = 0;
        }
        else
        {
            s = ((*((int*)(((byte*)p) + 8))) - (*((int*)(((byte*)p) + 4)))) >> 2;
        }
        return (uint)s;
    }

    /// <summary>
    /// Frees the storage and resets the vector to empty.
    /// </summary>
    public unsafe static void ClearVector( /* struct */ std.DatabaseVector* p)
    {
        TidyVector(p);
    }

    /// <summary>
    /// Iterator at the first database pointer.
    /// </summary>
    public unsafe static /* struct */ std.DatabaseIterator* VectorBegin( /* struct */ std.DatabaseVector* p, /* struct */ std.DatabaseIterator* s)
    {
        InitIterator(s, (*((CWCSDatabase***)(((byte*)p) + 4))));
        /* struct */ std.DatabaseIterator* t = s;
        return t;
    }

    /// <summary>
    /// Same reservation rules as the other BuyVector overloads.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool BuyVector( /* struct */ std.DatabaseVector* p, uint _Capacity)
    {
        (*((int*)(((byte*)p) + 4))) = 0;
        (*((int*)(((byte*)p) + 8))) = 0;
        (*((int*)(((byte*)p) + 12))) = 0;
        int s;
        if ((_Capacity == 0))
        {
            s = 0;
        }
        else
        {
            if ((VectorMaxSize(p) < _Capacity))
            {
                ThrowVectorTooLong(p);
            }
            else
            {
                (*((CWCSDatabase***)(((byte*)p) + 4))) = AllocateWithAllocator(((std.DatabaseAllocator*)p), _Capacity, null);
                (*((CWCSDatabase***)(((byte*)p) + 8))) = (*((CWCSDatabase***)(((byte*)p) + 4)));
                (*((CWCSDatabase***)(((byte*)p) + 12))) = (CWCSDatabase**)(((byte*)(*((CWCSDatabase***)(((byte*)p) + 4)))) + ((int)_Capacity * 4));
            }
            s = 1;
        }
        return s != 0;
    }

    /// <summary>
    /// Frees the slot storage and zeroes begin, end and capacity end.
    /// </summary>
    public unsafe static void TidyVector( /* struct */ std.DatabaseVector* p)
    {
        if (((*((int*)(((byte*)p) + 4))) != 0))
        {
            DestroyVectorRange(p, (*((CWCSDatabase***)(((byte*)p) + 4))), (*((CWCSDatabase***)(((byte*)p) + 8))));
            DeallocateWithAllocator(((std.DatabaseAllocator*)p), (*((CWCSDatabase***)(((byte*)p) + 4))), (uint)(((*((int*)(((byte*)p) + 12))) - (*((int*)(((byte*)p) + 4)))) >> 2));
        }
        (*((int*)(((byte*)p) + 4))) = 0;
        (*((int*)(((byte*)p) + 8))) = 0;
        (*((int*)(((byte*)p) + 12))) = 0;
    }

    /// <summary>
    /// Stateless allocator copy.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ std.DatabaseVectorVal* InitContainerVal( /* struct */ std.DatabaseVectorVal* p, /* struct */ std.DatabaseAllocator* _Al)
    {
        InitAllocator(((std.DatabaseAllocator*)p), _Al);
        return p;
    }

    /// <summary>
    /// Nothing to initialise.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ std.DatabaseAllocator* InitAllocator( /* struct */ std.DatabaseAllocator* p)
    {
        return p;
    }

    /// <summary>
    /// Stores a raw slot pointer as the database iterator.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ std.DatabaseIterator* InitIterator( /* struct */ std.DatabaseIterator* p, /* struct */ CWCSDatabase** _Ptr)
    {
        (*((CWCSDatabase***)(p))) = _Ptr;
        return p;
    }

    /// <summary>
    /// Slot address under the database iterator.
    /// </summary>
    public unsafe static /* struct */ CWCSDatabase** IteratorPointer( /* struct */ std.DatabaseIterator* p)
    {
        CWCSDatabase** s = *((CWCSDatabase***)(p));
        return s;
    }

    /// <summary>
    /// Offsets by _Off database slots into s.
    /// </summary>
    public unsafe static /* struct */ std.DatabaseIterator* IteratorAdd( /* struct */ std.DatabaseIterator* p, /* struct */ std.DatabaseIterator* s, int _Off)
    {
        InitIterator(s, (CWCSDatabase**)(((byte*)(*((CWCSDatabase***)(p)))) + (_Off * 4)));
        /* struct */ std.DatabaseIterator* t = s;
        return t;
    }

    /// <summary>
    /// Limit checked before allocating.
    /// </summary>
    public unsafe static uint VectorMaxSize( /* struct */ std.DatabaseVector* p)
    {
        uint s = AllocatorMaxSize(((std.DatabaseAllocator*)p));
        return s;
    }

    /// <summary>
    /// Destroys the database slots in the range.
    /// </summary>
    public unsafe static void DestroyVectorRange( /* struct */ std.DatabaseVector* p, /* struct */ CWCSDatabase** _First, /* struct */ CWCSDatabase** _Last)
    {
        DestroyRange(_First, _Last, ((std.DatabaseAllocator*)p));
    }

    /// <summary>
    /// Stateless allocator copy.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ std.DatabaseAllocator* InitAllocator( /* struct */ std.DatabaseAllocator* p, /* struct */ std.DatabaseAllocator* __unnamed000)
    {
        return p;
    }

    /// <summary>
    /// Storage for _Count database pointers.
    /// </summary>
    public unsafe static /* struct */ CWCSDatabase** AllocateWithAllocator( /* struct */ std.DatabaseAllocator* p, uint _Count, void* __unnamed001)
    {
        CWCSDatabase** s = AllocateElements(_Count, (CWCSDatabase**)null);
        return s;
    }

    /// <summary>
    /// Frees the storage block.
    /// </summary>
    public unsafe static void DeallocateWithAllocator( /* struct */ std.DatabaseAllocator* p, /* struct */ CWCSDatabase** _Ptr, uint __unnamed001)
    {
        delete(((void*)_Ptr));
    }

    /// <summary>
    /// 1073741823 database pointers at most.
    /// </summary>
    public unsafe static uint AllocatorMaxSize( /* struct */ std.DatabaseAllocator* p)
    {
        uint s = 1073741823;
        uint t;
        if ((0 < s))
        {
            t = s;
        }
        else
        {
            t = 1;
        }
        return t;
    }

    /// <summary>
    /// Allocates _Count database slots.
    /// </summary>
    public unsafe static /* struct */ CWCSDatabase** AllocateElements(uint _Count, /* struct */ CWCSDatabase** __unnamed001)
    {
        void* p = @new(_Count * 4);
        return ((CWCSDatabase**)p);
    }

    /// <summary>
    /// Tag for raw database pointer pairs.
    /// </summary>
    public unsafe static /* struct */ std._Nonscalar_ptr_iterator_tag PointerCategory( /* struct */ CWCSDatabase*** __unnamed000, /* struct */ CWCSDatabase*** __unnamed001)
    {
        std._Nonscalar_ptr_iterator_tag p = default(std._Nonscalar_ptr_iterator_tag);
        std._Nonscalar_ptr_iterator_tag s = p;
        return s;
    }

    /// <summary>
    /// Visits each database slot.
    /// </summary>
    public unsafe static void DestroyRange( /* struct */ CWCSDatabase** _First, /* struct */ CWCSDatabase** _Last, /* struct */ std.DatabaseAllocator* _Al, /* struct */ std._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        while ((_First != _Last))
        {
            DestroyWithAllocator(_Al, _First);
            _First = (CWCSDatabase**)(((byte*)_First) + 4);
        }
    }

    /// <summary>
    /// Destroys one database slot.
    /// </summary>
    public unsafe static void DestroyWithAllocator( /* struct */ std.DatabaseAllocator* p, /* struct */ CWCSDatabase** _Ptr)
    {
        DestroyElement(_Ptr);
    }

    /// <summary>
    /// The CWCSDatabase object is not freed here.
    /// </summary>
    public unsafe static void DestroyElement( /* struct */ CWCSDatabase** _Ptr)
    {
    }

    public unsafe static uint OnServiceInit( /* class */ CWinService* p, uint argc, sbyte** argv, uint* dwError)
    {
        int s = 1;
        return (uint)s;
    }

    /// <summary>
    /// Returns 1 when the service named at offset 12 can be opened. It returns 0 when either the
    /// service control manager or the service cannot be opened, so a permission failure also reads
    /// as not installed. The handles are closed in reverse order of opening.
    /// </summary>
    public unsafe static int IsInstalled( /* class */ CWinService* p)
    {
        /* struct */ SC_HANDLE__* s, t;
        int @as = 0;
        s = OpenSCManagerA(null, null, 983103);
        if ((!((s == null))))
        {
            t = OpenServiceA(s, ToCharPointer(((ATL.CSimpleStringA*)(((byte*)p) + 12))), 1);
            if (((!((t == null)))))
            {
                @as = 1;
                CloseServiceHandle(t);
            }
            CloseServiceHandle(s);
        }
        int by = @as;
        return by;
    }

    /// <summary>
    /// Deletes the service named at offset 12. It returns 1 only when DeleteService succeeds and 0
    /// for any earlier failure. The handles are closed on every path that opened them.
    /// </summary>
    public unsafe static int Uninstall( /* class */ CWinService* p)
    {
        /* struct */ SC_HANDLE__* s;
        /* struct */ SC_HANDLE__* t = OpenSCManagerA(null, null, 983103);
        int by;
        if ((t == null))
        {
            by = 0;
        }
        else
        {
            int @as = 0;
            s = OpenServiceA(t, ToCharPointer(((ATL.CSimpleStringA*)(((byte*)p) + 12))), 65536);
            if ((!((s == null))))
            {
                if (((DeleteService(s) != 0)))
                {
                    @as = 1;
                }
                CloseServiceHandle(s);
            }
            CloseServiceHandle(t);
            by = @as;
        }
        return by;
    }

    /// <summary>
    /// Registers the event source on first use and caches its handle at offset 8. If registration
    /// fails the field stays null, nothing is logged, and the next call tries again. The result is
    /// 1 whether or not anything was written.
    /// </summary>
    public unsafe static int LogEvent( /* class */ CWinService* p, uint dwEventType, uint dwMessageID, uint dwNumberOfStrings, sbyte** pStrings)
    {
        if ((((*((void**)(((byte*)p) + 8))) == null)))
        {
            (*((void**)(((byte*)p) + 8))) = RegisterEventSourceA(null, ToCharPointer(((ATL.CSimpleStringA*)(((byte*)p) + 12))));
        }
        if ((((*((void**)(((byte*)p) + 8))) != null)))
        {
            ReportEventA(*((void**)(((byte*)p) + 8)), (ushort)dwEventType, 0, dwMessageID, null, (ushort)dwNumberOfStrings, 0, pStrings, null);
        }
        int s = 1;
        return s;
    }

    public unsafe static int OnServiceStop( /* class */ CWinService* p)
    {
        int s = 1;
        return s;
    }

    public unsafe static int OnServicePause( /* class */ CWinService* p)
    {
        int s = 1;
        return s;
    }

    public unsafe static int OnServiceContinue( /* class */ CWinService* p)
    {
        int s = 1;
        return s;
    }

    public unsafe static int OnServiceShutdown( /* class */ CWinService* p)
    {
        int s = 1;
        return s;
    }

    /// <summary>
    /// Multibyte substring search returning null when there is no match.
    /// </summary>
    public unsafe static sbyte* _tcsstr(sbyte* _s1, sbyte* _s2)
    {
        byte* p = _mbsstr((byte*)_s1, (byte*)_s2);
        return (sbyte*)p;
    }

    /// <summary>
    /// Clears the read-only bit when it is set. XOR runs only when the bit is 1, so it acts as a
    /// clear, and all other attribute bits are written back as read.
    /// </summary>
    public unsafe static void CheckConfigFileWritable(sbyte* sFileName)
    {
        uint p = GetFileAttributesA(sFileName);
        if (((p & FILE_ATTRIBUTE_READONLY) != 0))
        {
            p = (p ^ FILE_ATTRIBUTE_READONLY);
            SetFileAttributesA(sFileName, p);
        }
    }

    /// <summary>
    /// Returns 1 for any existing path, directories included, and 0 only when attributes cannot be
    /// read.
    /// </summary>
    public unsafe static int FileExists(sbyte* sFileName)
    {
        int p;
        if (((GetFileAttributesA(sFileName) == INVALID_FILE_ATTRIBUTES)))
        {
            p = 0;
        }
        else
        {
            p = 1;
        }
        return p;
    }

    /// <summary>
    /// The options object is embedded at offset 164 of the app object that GetApp returns, so no
    /// copy is made.
    /// </summary>
    public unsafe static /* class */ CLookup* GetOptions()
    {
        byte* p = ((byte*)GetApp()) + 164;
        return ((CLookup*)p);
    }

    /// <summary>
    /// Treats unsigned bytes as narrow characters and assigns them.
    /// </summary>
    [SpecialName]
    public unsafe static /* struct */ ATL.CStringA* AssignString( /* struct */ ATL.CStringA* p, byte* pszSrc)
    {
        /* struct */ ATL.CStringA* s = AssignString(p, ((sbyte*)pszSrc));
        return s;
    }

    /// <summary>
    /// Appends a single byte as a character.
    /// </summary>
    public unsafe static /* struct */ ATL.CStringA* AppendString( /* struct */ ATL.CStringA* p, byte ch)
    {
        AppendString(((ATL.CSimpleStringA*)p), ch);
        /* struct */ ATL.CStringA* s = p;
        return s;
    }

    /// <summary>
    /// Forwards to AppendChar after the signed cast.
    /// </summary>
    public unsafe static /* struct */ ATL.CSimpleStringA* AppendString( /* struct */ ATL.CSimpleStringA* p, byte ch)
    {
        AppendChar(p, (sbyte)ch);
        /* struct */ ATL.CSimpleStringA* s = p;
        return s;
    }

    /// <summary>
    /// Grows the string by one character, writes ch at the old end and records the new length. For
    /// example "ab" plus 'c' gives length 3.
    /// </summary>
    public unsafe static void AppendChar( /* struct */ ATL.CSimpleStringA* p, sbyte ch)
    {
        int s;
        uint t = (uint)GetLength(p);
        s = (int)t + 1;
        sbyte* @as = GetBuffer(p, s);
        (*((sbyte*)(@as + (int)t))) = ch;
        ReleaseBufferSetLength(p, s);
    }

    /// <summary>
    /// Borrowed pointer into the options string at offset 104. It stays valid only until that
    /// string is next written or released.
    /// </summary>
    public unsafe static sbyte* GetOptionText104( /* class */ CLookup* p)
    {
        sbyte* s = ToCharPointer(((ATL.CSimpleStringA*)(((byte*)p) + 104)));
        return s;
    }

    /// <summary>
    /// Borrowed pointer to the options string at offset 100, with the same lifetime rule.
    /// </summary>
    public unsafe static sbyte* GetOptionText100( /* class */ CLookup* p)
    {
        sbyte* s = ToCharPointer(((ATL.CSimpleStringA*)(((byte*)p) + 100)));
        return s;
    }

    /// <summary>
    /// Borrowed pointer to the options string at offset 108.
    /// </summary>
    public unsafe static sbyte* GetOptionText108( /* class */ CLookup* p)
    {
        sbyte* s = ToCharPointer(((ATL.CSimpleStringA*)(((byte*)p) + 108)));
        return s;
    }

    /// <summary>
    /// Borrowed pointer to the options string at offset 48.
    /// </summary>
    public unsafe static sbyte* GetOptionText48( /* class */ CLookup* p)
    {
        sbyte* s = ToCharPointer(((ATL.CSimpleStringA*)(((byte*)p) + 48)));
        return s;
    }

    /// <summary>
    /// Borrowed pointer to the options string at offset 44.
    /// </summary>
    public unsafe static sbyte* GetOptionText44( /* class */ CLookup* p)
    {
        sbyte* s = ToCharPointer(((ATL.CSimpleStringA*)(((byte*)p) + 44)));
        return s;
    }

    /// <summary>
    /// Borrowed pointer to the options string at offset 16.
    /// </summary>
    public unsafe static sbyte* GetOptionText16( /* class */ CLookup* p)
    {
        sbyte* s = ToCharPointer(((ATL.CSimpleStringA*)(((byte*)p) + 16)));
        return s;
    }

    /// <summary>
    /// Borrowed pointer to the options string at offset 12.
    /// </summary>
    public unsafe static sbyte* GetOptionText12( /* class */ CLookup* p)
    {
        sbyte* s = ToCharPointer(((ATL.CSimpleStringA*)(((byte*)p) + 12)));
        return s;
    }

    /// <summary>
    /// Borrowed pointer to the options string at offset 40.
    /// </summary>
    public unsafe static sbyte* GetOptionText40( /* class */ CLookup* p)
    {
        sbyte* s = ToCharPointer(((ATL.CSimpleStringA*)(((byte*)p) + 40)));
        return s;
    }

    /// <summary>
    /// Borrowed pointer to the options string at offset 36.
    /// </summary>
    public unsafe static sbyte* GetOptionText36( /* class */ CLookup* p)
    {
        sbyte* s = ToCharPointer(((ATL.CSimpleStringA*)(((byte*)p) + 36)));
        return s;
    }

    /// <summary>
    /// Borrowed pointer to the options string at offset 72.
    /// </summary>
    public unsafe static sbyte* GetOptionText72( /* class */ CLookup* p)
    {
        sbyte* s = ToCharPointer(((ATL.CSimpleStringA*)(((byte*)p) + 72)));
        return s;
    }

    /// <summary>
    /// Borrowed pointer to the options string at offset 68.
    /// </summary>
    public unsafe static sbyte* GetOptionText68( /* class */ CLookup* p)
    {
        sbyte* s = ToCharPointer(((ATL.CSimpleStringA*)(((byte*)p) + 68)));
        return s;
    }

    /// <summary>
    /// Borrowed pointer to the options string at offset 32.
    /// </summary>
    public unsafe static sbyte* GetOptionText32( /* class */ CLookup* p)
    {
        sbyte* s = ToCharPointer(((ATL.CSimpleStringA*)(((byte*)p) + 32)));
        return s;
    }

    /// <summary>
    /// Borrowed pointer to the options string at offset 28.
    /// </summary>
    public unsafe static sbyte* GetOptionText28( /* class */ CLookup* p)
    {
        sbyte* s = ToCharPointer(((ATL.CSimpleStringA*)(((byte*)p) + 28)));
        return s;
    }

    /// <summary>
    /// Borrowed pointer to the options string at offset 24.
    /// </summary>
    public unsafe static sbyte* GetOptionText24( /* class */ CLookup* p)
    {
        sbyte* s = ToCharPointer(((ATL.CSimpleStringA*)(((byte*)p) + 24)));
        return s;
    }

    /// <summary>
    /// Borrowed pointer to the options string at offset 20.
    /// </summary>
    public unsafe static sbyte* GetOptionText20( /* class */ CLookup* p)
    {
        sbyte* s = ToCharPointer(((ATL.CSimpleStringA*)(((byte*)p) + 20)));
        return s;
    }

    /// <summary>
    /// Borrowed pointer to the options string at offset 80.
    /// </summary>
    public unsafe static sbyte* GetOptionText80( /* class */ CLookup* p)
    {
        sbyte* s = ToCharPointer(((ATL.CSimpleStringA*)(((byte*)p) + 80)));
        return s;
    }

    /// <summary>
    /// Borrowed pointer to the options string at offset 76.
    /// </summary>
    public unsafe static sbyte* GetOptionText76( /* class */ CLookup* p)
    {
        sbyte* s = ToCharPointer(((ATL.CSimpleStringA*)(((byte*)p) + 76)));
        return s;
    }

    /// <summary>
    /// Borrowed pointer to the options string at offset 56.
    /// </summary>
    public unsafe static sbyte* GetOptionText56( /* class */ CLookup* p)
    {
        sbyte* s = ToCharPointer(((ATL.CSimpleStringA*)(((byte*)p) + 56)));
        return s;
    }

    /// <summary>
    /// Borrowed pointer to the options string at offset 52.
    /// </summary>
    public unsafe static sbyte* GetOptionText52( /* class */ CLookup* p)
    {
        sbyte* s = ToCharPointer(((ATL.CSimpleStringA*)(((byte*)p) + 52)));
        return s;
    }

    /// <summary>
    /// Borrowed pointer to the options string at offset 8.
    /// </summary>
    public unsafe static sbyte* GetOptionText8( /* class */ CLookup* p)
    {
        sbyte* s = ToCharPointer(((ATL.CSimpleStringA*)(((byte*)p) + 8)));
        return s;
    }

    /// <summary>
    /// Borrowed pointer to the options string at offset 4.
    /// </summary>
    public unsafe static sbyte* GetOptionText4( /* class */ CLookup* p)
    {
        sbyte* s = ToCharPointer(((ATL.CSimpleStringA*)(((byte*)p) + 4)));
        return s;
    }

    /// <summary>
    /// Borrowed pointer to the options string at offset 64.
    /// </summary>
    public unsafe static sbyte* GetOptionText64( /* class */ CLookup* p)
    {
        sbyte* s = ToCharPointer(((ATL.CSimpleStringA*)(((byte*)p) + 64)));
        return s;
    }

    /// <summary>
    /// Borrowed pointer to the options string at offset 60.
    /// </summary>
    public unsafe static sbyte* GetOptionText60( /* class */ CLookup* p)
    {
        sbyte* s = ToCharPointer(((ATL.CSimpleStringA*)(((byte*)p) + 60)));
        return s;
    }

    /// <summary>
    /// Copies the 64-bit id into offset 32 of the connection; qwID must not be null.
    /// </summary>
    public unsafe static void SetConnectionId( /* struct */ DraraDor.CDBConnection* p, long* qwID)
    {
        (*((long*)(((byte*)p) + 32))) = (*qwID);
    }

    /// <summary>
    /// Fills the slot at offset 60, which GetConnectionInfo reads as the database name. The slot
    /// must already have been created with InitGcRoot.
    /// </summary>
    public unsafe static void SetDatabase( /* struct */ DraraDor.CDBConnection* p, /* class */ string gcsDatabase)
    {
        SetGcRoot(((GcRootString*)(((byte*)p) + 60)), gcsDatabase);
    }

    /// <summary>
    /// Fills the slot at offset 52, read back as the SQL password; the slot must be initialised
    /// first.
    /// </summary>
    public unsafe static void SetDatabasePassword( /* struct */ DraraDor.CDBConnection* p, /* class */ string gcsDBPassword)
    {
        SetGcRoot(((GcRootString*)(((byte*)p) + 52)), gcsDBPassword);
    }

    /// <summary>
    /// Fills the slot at offset 48, read back as the SQL user id; the slot must be initialised
    /// first.
    /// </summary>
    public unsafe static void SetDatabaseUsername( /* struct */ DraraDor.CDBConnection* p, /* class */ string gcsDBUsername)
    {
        SetGcRoot(((GcRootString*)(((byte*)p) + 48)), gcsDBUsername);
    }

    /// <summary>
    /// Fills the slot at offset 56, read back as the SQL server; the slot must be initialised
    /// first.
    /// </summary>
    public unsafe static void SetServer( /* struct */ DraraDor.CDBConnection* p, /* class */ string gcsServer)
    {
        SetGcRoot(((GcRootString*)(((byte*)p) + 56)), gcsServer);
    }
}
