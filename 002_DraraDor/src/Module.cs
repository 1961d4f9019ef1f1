/*
 * Connects native structures, whose members are read and written as raw 32-bit fields at fixed
 * byte offsets, to managed objects and to Windows, COM and C runtime helpers. A CDBConnection
 * keeps its managed strings, session state and connection object behind GCHandle values stored in
 * int slots. The Set methods fill those slots, GetTrackITConnection copies four of them into a
 * CConnectionInfo, and the query and transaction methods forward to the stored connection object
 * only while the field at offset 0 is 0. CImport creates one connection on demand through
 * GetConnection and tears it down through CloseConnection. The remaining methods are hand-laid
 * string, BSTR, vector, buffer, critical-section, registry and module helpers that reach every
 * member by offset, so each caller's memory must match those offsets exactly.
 */
using System;

internal partial class Module
{
    /// <summary>
    /// Every import below is declared with MethodImplOptions.Unmanaged and PreserveSig, so results
    /// arrive as raw ints, pointers or HRESULTs that callers test themselves rather than as managed
    /// exceptions. SuppressUnmanagedCodeSecurity skips the per-call unmanaged-code permission
    /// check.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int InterlockedDecrement(int* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern void ExitProcess(uint p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int MessageBoxA(HWND__* p0, sbyte* p1, sbyte* p2, uint p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int CoCreateGuid(_GUID* p0);

    /// <summary>
    /// IsEqualGUID compares all 16 bytes of two GUIDs through this import and counts a 0 result as
    /// equal.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int memcmp(void* p0, void* p1, uint p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int InterlockedExchange(int* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern uint GetACP();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int GetLocaleInfoA(uint p0, uint p1, sbyte* p2, int p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern uint GetThreadLocale();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int GetVersionExA(_OSVERSIONINFOA* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, ushort* p4, int p5);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int WideCharToMultiByte(uint p0, uint p1, ushort* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int lstrlenW(ushort* p0);

    /// <summary>
    /// The size argument is a byte count; StringAssign, ocscpy and the BSTR concatenation pass byte
    /// totals that include terminators where they need them.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void* memcpy(void* p0, void* p1, uint p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void* memset(void* p0, int p1, uint p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void* malloc(uint p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void free(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern uint GetLastError();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void SysFreeString(ushort* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void delete(void* p0);

    /// <summary>
    /// The @ prefix escapes the C# keyword. Callers treat a zero return as allocation failure and
    /// pair each block with delete.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void* @new(uint p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int RegDeleteKeyA(HKEY__* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int RegDeleteValueA(HKEY__* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int RegCloseKey(HKEY__* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int RegCreateKeyExA(HKEY__* p0, sbyte* p1, uint p2, sbyte* p3, uint p4, uint p5, _SECURITY_ATTRIBUTES* p6, HKEY__** p7, uint* p8);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int RegOpenKeyExA(HKEY__* p0, sbyte* p1, uint p2, uint p3, HKEY__** p4);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int RegSetValueExA(HKEY__* p0, sbyte* p1, uint p2, uint p3, byte* p4, uint p5);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int lstrlenA(sbyte* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int lstrcmpiA(sbyte* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe sbyte* CharNextA(sbyte* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void* CoTaskMemAlloc(uint p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void CoTaskMemFree(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void* CoTaskMemRealloc(void* p0, uint p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int RegQueryInfoKeyA(HKEY__* p0, sbyte* p1, uint* p2, uint* p3, uint* p4, uint* p5, uint* p6, uint* p7, uint* p8, uint* p9, uint* p10, _FILETIME* p11);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe ushort* SysAllocString(ushort* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe sbyte* lstrcpyA(sbyte* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int LoadTypeLib(ushort* p0, ITypeLib** p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe sbyte* lstrcatA(sbyte* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe sbyte* PathFindExtensionA(sbyte* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe uint GetModuleFileNameA(HINSTANCE__* p0, sbyte* p1, uint p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe uint strlen(sbyte* p0);

    /// <summary>
    /// StringErase uses memmove rather than memcpy because the tail it shifts overlaps the gap it
    /// fills.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void* memmove(void* p0, void* p1, uint p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int RegEnumKeyExA(HKEY__* p0, uint p1, sbyte* p2, uint* p3, uint* p4, sbyte* p5, uint* p6, _FILETIME* p7);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void DeleteArray(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int DisableThreadLibraryCalls(HINSTANCE__* p0);

    /// <summary>
    /// ModuleLock increments the module lock count at offset 8 atomically through this import;
    /// ModuleUnlock uses InterlockedDecrement on the same field.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int InterlockedIncrement(int* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int CoCreateInstance(_GUID* p0, IUnknown* p1, uint p2, _GUID* p3, void** p4);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe sbyte* lstrcpynA(sbyte* p0, sbyte* p1, int p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int UnRegisterTypeLib(_GUID* p0, ushort p1, ushort p2, uint p3, int p4);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int RegisterTypeLib(ITypeLib* p0, ushort* p1, ushort* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int StringFromGUID2(_GUID* p0, ushort* p1, int p2);

    /// <summary>
    /// SimpleMapAdd and StringArrayAdd store the result only when it is non-null. A failed realloc
    /// leaves the old block in place, so their arrays stay valid.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void* realloc(void* p0, uint p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern int __CxxQueryExceptionSize();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int __CxxDetectRethrow(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    /// <summary>
    /// FastString buffers come from NewArray, and FastStringConcat and FastStringToBSTR release
    /// their temporary arrays with DeleteArray.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void* NewArray(uint p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int VarUI4FromStr(ushort* p0, uint p1, uint p2, uint* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern int IsDBCSLeadByte(byte p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void ThrowLengthError(std._String_base* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void ThrowInvalidArgument(exception* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void ThrowOutOfRange(std._String_base* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int LoadRegTypeLib(_GUID* p0, ushort p1, ushort p2, uint p3, ITypeLib** p4);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe uint SysStringLen(ushort* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int FreeLibrary(HINSTANCE__* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe uint SizeofResource(HINSTANCE__* p0, HRSRC__* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void* LoadResource(HINSTANCE__* p0, HRSRC__* p1);

    /// <summary>
    /// Unlike FindResourceExA, this import takes the resource name before the type. The two
    /// FindStringResource overloads pass their arguments in these different orders.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe HRSRC__* FindResourceA(HINSTANCE__* p0, sbyte* p1, sbyte* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe HINSTANCE__* LoadLibraryExA(sbyte* p0, void* p1, uint p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName()]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe exception* ExceptionCtor(exception* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName()]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe exception* ExceptionCtor(exception* p0, exception* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe sbyte* strcat(sbyte* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe sbyte* strcpy(sbyte* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe byte* _mbsstr(byte* p0, byte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe byte* _mbsnbcpy(byte* p0, byte* p1, uint p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe byte* _mbstok(byte* p0, byte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int _mbscmp(byte* p0, byte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int _mbsicmp(byte* p0, byte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe byte* _mbsupr(byte* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void* LockResource(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe HRSRC__* FindResourceExA(HINSTANCE__* p0, sbyte* p1, sbyte* p2, ushort p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe HINSTANCE__* GetHInstanceAt(ATL.CAtlBaseModule* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe ushort* SysAllocStringLen(ushort* p0, uint p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe ushort* ConvertStringToBSTR(sbyte* p0);

    /// <summary>
    /// The BSTR constructors call this with -2147024882 (0x8007000E, E_OUTOFMEMORY) when a string
    /// record cannot be allocated.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern void _com_issue_error(int p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe sbyte* ConvertBSTRToString(ushort* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int SystemTimeToVariantTime(_SYSTEMTIME* p0, double* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe ushort* SysAllocStringByteLen(sbyte* p0, uint p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe sbyte* strtok(sbyte* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe sbyte* strstr(sbyte* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe sbyte* strupr(sbyte* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int strcmp(sbyte* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe sbyte* AddIntToString(sbyte* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe long _atoi64(sbyte* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe sbyte* Trim(ushort* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int atoi(sbyte* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void OutputDebugStringA(sbyte* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe sbyte* AddInt64ToString(sbyte* p0, long p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe sbyte* AddDoubleToString(sbyte* p0, double p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe double atof(sbyte* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int VarDateFromStr(ushort* p0, uint p1, uint p2, double* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe uint strftime(sbyte* p0, uint p1, sbyte* p2, tm* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int VarUdateFromDate(double p0, uint p1, UDATE* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int CloseHandle(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int ReadFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe uint GetFileSize(void* p0, uint* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void* CreateFileA(sbyte* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int SendMessageA(HWND__* p0, uint p1, uint p2, int p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int DestroyWindow(HWND__* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe HWND__* GetDlgItem(HWND__* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe uint SysStringByteLen(ushort* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int wcsicmp(ushort* p0, ushort* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int VariantTimeToSystemTime(double p0, _SYSTEMTIME* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe sbyte* RegTimeToString(_SYSTEMTIME* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe sbyte* RegDateToString(_SYSTEMTIME* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void* LocalFree(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int ShowWindow(HWND__* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int MoveWindow(HWND__* p0, int p1, int p2, int p3, int p4, int p5);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int GetWindowRect(HWND__* p0, tagRECT* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int StringFromCLSID(_GUID* p0, ushort** p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int InvokeNativeHelper(void* p0, uint p1, void* p2);

    /// <summary>
    /// Whatever the flag at offset 24 holds, offset 0 receives *connType. Offset 0 is the field
    /// that ExecuteQuery, ExecuteNonQuery, the transaction methods and Disconnect require to be 0
    /// before they touch the connection object.
    /// </summary>
    public static unsafe void SetConnectionType(DraraDor.CDBConnection* e, int* connType)
    {
        if (*(int*)((nint)e + 24) == 0)
        {
            *(int*)(nint)e = *connType;
        }
        else
        {
            *(int*)(nint)e = *connType;
        }
    }

    /// <summary>
    /// Builds a fresh CConnectionInfo from four GCHandle string slots: database name at 60, SQL
    /// password at 52, server at 56 and user ID at 48. SetDatabase, SetDBPassword, SetServer and
    /// SetDBUsername write these same slots. Each slot must already hold a handle from
    /// StringHandleCtor; a handle that was never assigned yields a null property.
    /// </summary>
    public static unsafe Privotia.TrackITAPI.CConnectionInfo GetTrackITConnection(DraraDor.CDBConnection* e)
    {
        Privotia.TrackITAPI.CConnectionInfo cTrackITConnectionFromNativeConnection = new Privotia.TrackITAPI.CConnectionInfo();
        cTrackITConnectionFromNativeConnection.DatabaseName = StringHandleGet((o*)((nint)e + 60));
        cTrackITConnectionFromNativeConnection.SQLPassword = StringHandleGet((o*)((nint)e + 52));
        cTrackITConnectionFromNativeConnection.SQLServer = StringHandleGet((o*)((nint)e + 56));
        cTrackITConnectionFromNativeConnection.SQLUserID = StringHandleGet((o*)((nint)e + 48));
        return cTrackITConnectionFromNativeConnection;
    }

    /// <summary>
    /// Acts only when offset 24 is nonzero, and clears that field afterwards, so a second call does
    /// nothing. The logout and close run only when offset 0 is 0. Logout receives the string in
    /// slot 8 and the state object in slot 4, and then the connection object in slot 16 is closed.
    /// bDisplayWaitToUser does not change the path taken.
    /// </summary>
    public static unsafe void Disconnect(DraraDor.CDBConnection* e, int bDisplayWaitToUser)
    {
        if (*(int*)((nint)e + 24) != 0)
        {
            try
            {
                if (*(int*)(nint)e == 0)
                {
                    Privotia.TrackITAPI.CTISession.Logout(StringHandleGet((o*)((nint)e + 8)), StateInfoHandleGet((n*)((nint)e + 4)));
                    ConnectionHandleArrow((q*)((nint)e + 16)).Close();
                }
            }
            catch (System.Net.WebException)
            {
                // throw; keeps the WebException's original stack trace. Every exception leaves
                // before offset 24 is reset, so a failed logout or close leaves the field nonzero
                // and a later Disconnect attempts the teardown again.
                throw;
            }
            catch (System.Exception ex)
            {
                // The general handler rethrows the same exception object from this frame. Like the
                // WebException path, it bypasses the reset of offset 24.
                throw ex;
            }

            *(int*)((nint)e + 24) = 0;
        }
    }

    /// <summary>
    /// Runs sSql through ExecuteDataSet on the connection object in slot 16 and wraps the result in
    /// a new CDataSet, returned as a CRecSet. When offset 0 holds a nonzero value, no query runs
    /// and null is returned, so callers must handle null as well as the rethrown exceptions.
    /// </summary>
    public static unsafe DraraDor.CRecSet ExecuteQuery(DraraDor.CDBConnection* e, string sSql, int bDisplayWaitToUser)
    {
        DraraDor.CDataSet cDataSet = null;
        if (*(int*)(nint)e == 0)
        {
            try
            {
                cDataSet = new DraraDor.CDataSet(ConnectionHandleArrow((q*)((nint)e + 16)).ExecuteDataSet(sSql));
            }
            catch (System.Exception ex)
            {
                throw ex;
            }

            return cDataSet;
        }

        return null;
    }

    /// <summary>
    /// Uses the same gate as ExecuteQuery: the statement is sent only when offset 0 is 0. Otherwise
    /// the call returns without doing anything and gives the caller no sign that the statement was
    /// skipped.
    /// </summary>
    public static unsafe void ExecuteNonQuery(DraraDor.CDBConnection* e, string sSql, int bDisplayWaitToUser)
    {
        if (*(int*)(nint)e == 0)
        {
            try
            {
                ConnectionHandleArrow((q*)((nint)e + 16)).ExecuteNonQuery(sSql);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
    }

    /// <summary>
    /// BeginTransaction, CommitTransaction and RollbackTransaction all forward to the connection
    /// object in slot 16 under the offset-0 gate. With a nonzero value there, each returns without
    /// reaching the connection.
    /// </summary>
    public static unsafe void BeginTransaction(DraraDor.CDBConnection* e)
    {
        if (*(int*)(nint)e == 0)
        {
            ConnectionHandleArrow((q*)((nint)e + 16)).BeginTransaction();
        }
    }

    public static unsafe void CommitTransaction(DraraDor.CDBConnection* e)
    {
        if (*(int*)(nint)e == 0)
        {
            ConnectionHandleArrow((q*)((nint)e + 16)).CommitTransaction();
        }
    }

    public static unsafe void RollbackTransaction(DraraDor.CDBConnection* e)
    {
        if (*(int*)(nint)e == 0)
        {
            ConnectionHandleArrow((q*)((nint)e + 16)).RollbackTransaction();
        }
    }

    /// <summary>
    /// Allocates a normal GCHandle with no target and stores the handle value as a 32-bit int in
    /// the slot at p0. The slot must be set up this way before StateInfoHandleAssign or
    /// StateInfoHandleGet reads it, and released exactly once by StateInfoHandleDtor. The handle
    /// keeps its target alive until that release.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe n* StateInfoHandleCtor(n* p0)
    {
        nint num = (nint)System.Runtime.InteropServices.GCHandle.Alloc(null);
        System.IntPtr intPtr = new System.IntPtr((int)num);
        *(int*)(nint)p0 = intPtr.ToInt32();
        return p0;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot. After this the slot holds 0, and converting
    /// IntPtr.Zero back to a GCHandle in Get or Assign throws InvalidOperationException.
    /// </summary>
    public static unsafe void StateInfoHandleDtor(n* e)
    {
        nint hGCHandle = new System.IntPtr(*(int*)(nint)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)hGCHandle;
        handle.Free();
        *(int*)(nint)e = 0;
    }

    /// <summary>
    /// Replaces the target of the existing handle rather than allocating a new one. The slot value
    /// stays the same across assignments, and the previous target is no longer kept alive by this
    /// handle.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe n* StateInfoHandleAssign(n* e, Privotia.TrackITAPI.CStateInfo t)
    {
        nint hGCHandle = new System.IntPtr(*(int*)(nint)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)hGCHandle;
        handle.Target = t;
        return e;
    }

    /// <summary>
    /// Casts the handle's target back to CStateInfo. A handle with no target returns null, and a
    /// target of another type makes the cast throw InvalidCastException.
    /// </summary>
    public static unsafe Privotia.TrackITAPI.CStateInfo StateInfoHandleGet(n* e)
    {
        nint hGCHandle = new System.IntPtr(*(int*)(nint)e);
        return (Privotia.TrackITAPI.CStateInfo)((System.Runtime.InteropServices.GCHandle)hGCHandle).Target;
    }

    /// <summary>
    /// Follows the same scheme as StateInfoHandleCtor for string slots, such as offset 8 and
    /// offsets 40 to 60 of a connection: one targetless handle per slot, stored as an int.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe o* StringHandleCtor(o* p0)
    {
        nint num = (nint)System.Runtime.InteropServices.GCHandle.Alloc(null);
        System.IntPtr intPtr = new System.IntPtr((int)num);
        *(int*)(nint)p0 = intPtr.ToInt32();
        return p0;
    }

    /// <summary>
    /// Frees the string slot's handle and zeroes it. This must happen once per StringHandleCtor.
    /// </summary>
    public static unsafe void StringHandleDtor(o* e)
    {
        nint hGCHandle = new System.IntPtr(*(int*)(nint)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)hGCHandle;
        handle.Free();
        *(int*)(nint)e = 0;
    }

    /// <summary>
    /// Reads the handle exactly as StringHandleGet does and returns its target as a string.
    /// </summary>
    public static unsafe string StringHandleArrow(o* e)
    {
        nint hGCHandle = new System.IntPtr(*(int*)(nint)e);
        return (string)((System.Runtime.InteropServices.GCHandle)hGCHandle).Target;
    }

    /// <summary>
    /// Creates the handle for a connection-object slot. ExecuteQuery, ExecuteNonQuery, the
    /// transaction methods and Disconnect reach the slot at offset 16 through
    /// ConnectionHandleArrow.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe q* ConnectionHandleCtor(q* p0)
    {
        nint num = (nint)System.Runtime.InteropServices.GCHandle.Alloc(null);
        System.IntPtr intPtr = new System.IntPtr((int)num);
        *(int*)(nint)p0 = intPtr.ToInt32();
        return p0;
    }

    public static unsafe void ConnectionHandleDtor(q* e)
    {
        nint hGCHandle = new System.IntPtr(*(int*)(nint)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)hGCHandle;
        handle.Free();
        *(int*)(nint)e = 0;
    }

    /// <summary>
    /// Stores the connection object into the existing handle. Without this call,
    /// ConnectionHandleArrow returns null, and the member calls made on its result throw
    /// NullReferenceException.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe q* ConnectionHandleAssign(q* e, Privotia.TrackITAPI.CNorleraConnection t)
    {
        nint hGCHandle = new System.IntPtr(*(int*)(nint)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)hGCHandle;
        handle.Target = t;
        return e;
    }

    public static unsafe Privotia.TrackITAPI.CNorleraConnection ConnectionHandleGet(q* e)
    {
        nint hGCHandle = new System.IntPtr(*(int*)(nint)e);
        return (Privotia.TrackITAPI.CNorleraConnection)((System.Runtime.InteropServices.GCHandle)hGCHandle).Target;
    }

    /// <summary>
    /// Has the same body as ConnectionHandleGet. Both return the handle's target cast to
    /// CNorleraConnection.
    /// </summary>
    public static unsafe Privotia.TrackITAPI.CNorleraConnection ConnectionHandleArrow(q* e)
    {
        nint hGCHandle = new System.IntPtr(*(int*)(nint)e);
        return (Privotia.TrackITAPI.CNorleraConnection)((System.Runtime.InteropServices.GCHandle)hGCHandle).Target;
    }

    /// <summary>
    /// Provides a handle slot for a Hashtable, with the same Ctor, Assign, Get and Dtor life cycle
    /// as the other handle slots.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe r* HashtableHandleCtor(r* p0)
    {
        nint num = (nint)System.Runtime.InteropServices.GCHandle.Alloc(null);
        System.IntPtr intPtr = new System.IntPtr((int)num);
        *(int*)(nint)p0 = intPtr.ToInt32();
        return p0;
    }

    public static unsafe void HashtableHandleDtor(r* e)
    {
        nint hGCHandle = new System.IntPtr(*(int*)(nint)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)hGCHandle;
        handle.Free();
        *(int*)(nint)e = 0;
    }

    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe r* HashtableHandleAssign(r* e, System.Collections.Hashtable t)
    {
        nint hGCHandle = new System.IntPtr(*(int*)(nint)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)hGCHandle;
        handle.Target = t;
        return e;
    }

    public static unsafe System.Collections.Hashtable HashtableHandleGet(r* e)
    {
        nint hGCHandle = new System.IntPtr(*(int*)(nint)e);
        return (System.Collections.Hashtable)((System.Runtime.InteropServices.GCHandle)hGCHandle).Target;
    }

    /// <summary>
    /// The slot at e holds a pointer to character data, and the 16-byte header begins just before
    /// it. SimpleStringGetBuffer and SimpleStringPrepareWrite read that same header, and its
    /// address is what yp receives.
    /// </summary>
    public static unsafe void CStringDtor(ATL.i* e)
    {
        yp(*(int*)(nint)e - 16);
    }

    /// <summary>
    /// Passes the header address to yp exactly as CStringDtor does.
    /// </summary>
    public static unsafe void SimpleStringDtor(ATL.u* e)
    {
        yp(*(int*)(nint)e - 16);
    }

    /// <summary>
    /// Returns the stored character pointer itself; no copy is made.
    /// </summary>
    public static unsafe sbyte* SimpleStringGetString(ATL.u* e)
    {
        return (sbyte*)*(int*)(nint)e;
    }

    public static unsafe string StringHandleGet(o* e)
    {
        nint hGCHandle = new System.IntPtr(*(int*)(nint)e);
        return (string)((System.Runtime.InteropServices.GCHandle)hGCHandle).Target;
    }

    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe o* StringHandleAssign(o* e, string t)
    {
        nint hGCHandle = new System.IntPtr(*(int*)(nint)e);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)hGCHandle;
        handle.Target = t;
        return e;
    }

    /// <summary>
    /// Zeroes offsets 4 and 12. Offset 12 is the name BSTR that TableDtor frees and TableGetName
    /// copies, so a new table reads back a null name. The id at offset 8 is not set here.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe CTable* TableCtor(CTable* e)
    {
        *(int*)((nint)e + 4) = 0;
        *(int*)((nint)e + 12) = 0;
        return e;
    }

    /// <summary>
    /// Zeroes offset 4 and prepares the pointer vector at offset 8 with TablesVectorBuy(0). That
    /// call only clears the vector's three pointers and allocates nothing.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe CTables* TablesCtor(CTables* e)
    {
        *(int*)((nint)e + 4) = 0;
        TablesVectorBuy((std.ad*)((nint)e + 8), 0u);
        return e;
    }

    /// <summary>
    /// Mirrors TablesCtor for the link vector at offset 8: empty pointers and no allocation.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe CLinks* LinksCtor(CLinks* e)
    {
        *(int*)((nint)e + 4) = 0;
        LinksVectorBuy((std.af*)((nint)e + 8), 0u);
        return e;
    }

    /// <summary>
    /// Passes the module itself to ahd as a CAtlModule, the same call that DllModuleDtor makes.
    /// </summary>
    public static unsafe void ComModuleDtor(ATL.CComModule* e)
    {
        ahd((ATL.CAtlModule*)e);
    }

    /// <summary>
    /// Every GetObjectDescription variant returns null and provides no description string.
    /// </summary>
    public static unsafe sbyte* GetObjectDescription1()
    {
        return null;
    }

    /// <summary>
    /// Every GetTypeInfoCount variant writes 1 through pctinfo and returns 0 (S_OK) without reading
    /// e.
    /// </summary>
    public static unsafe int GetTypeInfoCount1(ATL.w* e, uint* pctinfo)
    {
        *(int*)pctinfo = 1;
        return 0;
    }

    public static unsafe sbyte* GetObjectDescription2()
    {
        return null;
    }

    public static unsafe int GetTypeInfoCount2(ATL.x* e, uint* pctinfo)
    {
        *(int*)pctinfo = 1;
        return 0;
    }

    public static unsafe sbyte* GetObjectDescription3()
    {
        return null;
    }

    public static unsafe int GetTypeInfoCount3(ATL.y* e, uint* pctinfo)
    {
        *(int*)pctinfo = 1;
        return 0;
    }

    public static unsafe sbyte* GetObjectDescription4()
    {
        return null;
    }

    public static unsafe int GetTypeInfoCount4(ATL.z* e, uint* pctinfo)
    {
        *(int*)pctinfo = 1;
        return 0;
    }

    public static unsafe sbyte* GetObjectDescription5()
    {
        return null;
    }

    public static unsafe int GetTypeInfoCount5(ATL.aa* e, uint* pctinfo)
    {
        *(int*)pctinfo = 1;
        return 0;
    }

    /// <summary>
    /// Chooses one of two creation routines based only on whether pv is null, passes riid and ppv
    /// through, and returns that routine's HRESULT unchanged. CreateInstance2 to CreateInstance5
    /// follow the same pattern, each with its own pair of routines.
    /// </summary>
    public static unsafe int CreateInstance1(void* pv, _GUID* riid, void** ppv)
    {
        int result;
        if (pv == null)
        {
            result = aau(null, riid, ppv);
        }
        else
        {
            result = aav(pv, riid, ppv);
        }

        return result;
    }

    public static unsafe int CreateInstance2(void* pv, _GUID* riid, void** ppv)
    {
        int result;
        if (pv == null)
        {
            result = aaw(null, riid, ppv);
        }
        else
        {
            result = aax(pv, riid, ppv);
        }

        return result;
    }

    public static unsafe int CreateInstance3(void* pv, _GUID* riid, void** ppv)
    {
        int result;
        if (pv == null)
        {
            result = aay(null, riid, ppv);
        }
        else
        {
            result = aaz(pv, riid, ppv);
        }

        return result;
    }

    public static unsafe int CreateInstance4(void* pv, _GUID* riid, void** ppv)
    {
        int result;
        if (pv == null)
        {
            result = aba(null, riid, ppv);
        }
        else
        {
            result = abb(pv, riid, ppv);
        }

        return result;
    }

    public static unsafe int CreateInstance5(void* pv, _GUID* riid, void** ppv)
    {
        int result;
        if (pv == null)
        {
            result = abc(null, riid, ppv);
        }
        else
        {
            result = abd(pv, riid, ppv);
        }

        return result;
    }

    /// <summary>
    /// Clears the first, last and end pointers at offsets 4, 8 and 12 before anything else, so even
    /// a zero-capacity call leaves an empty vector. Capacity 0 returns false without allocating.
    /// Above 1073741823 (0x3FFFFFFF, the largest count whose times-4 byte size fits in 32 bits) the
    /// call goes to abi. Otherwise _Capacity*4 bytes are allocated, first and last point at the
    /// buffer, and end points at buffer plus bytes: 10 slots give 40 bytes, size 0 and capacity 10.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool TablesVectorBuy(std.ad* e, uint _Capacity)
    {
        *(int*)((nint)e + 4) = 0;
        *(int*)((nint)e + 8) = 0;
        *(int*)((nint)e + 12) = 0;
        bool result;
        if (_Capacity == 0u)
        {
            result = false;
        }
        else
        {
            if (1073741823u < _Capacity)
            {
                abi(e);
            }
            else
            {
                int num;
                uint num2 = _Capacity * 4u;
                num = (int)@new(num2);
                *(int*)((nint)e + 4) = num;
                *(int*)((nint)e + 8) = num;
                *(int*)((nint)e + 12) = (int)num2 + num;
            }

            result = true;
        }

        return result;
    }

    /// <summary>
    /// Deletes the buffer when first is nonzero, then zeroes all three pointers. Calling it twice
    /// in a row is therefore harmless, and TablesVectorSize reports 0 afterwards. The ITable
    /// pointers held in the buffer are not visited.
    /// </summary>
    public static unsafe void TablesVectorTidy(std.ad* e)
    {
        uint num = (uint)(*(int*)((nint)e + 4));
        if (num != 0u)
        {
            delete((void*)num);
        }

        *(int*)((nint)e + 4) = 0;
        *(int*)((nint)e + 8) = 0;
        *(int*)((nint)e + 12) = 0;
    }

    /// <summary>
    /// Follows the same rules as TablesVectorBuy for the link vector; abj handles the oversize
    /// case.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool LinksVectorBuy(std.af* e, uint _Capacity)
    {
        *(int*)((nint)e + 4) = 0;
        *(int*)((nint)e + 8) = 0;
        *(int*)((nint)e + 12) = 0;
        bool result;
        if (_Capacity == 0u)
        {
            result = false;
        }
        else
        {
            if (1073741823u < _Capacity)
            {
                abj(e);
            }
            else
            {
                int num;
                uint num2 = _Capacity * 4u;
                num = (int)@new(num2);
                *(int*)((nint)e + 4) = num;
                *(int*)((nint)e + 8) = num;
                *(int*)((nint)e + 12) = (int)num2 + num;
            }

            result = true;
        }

        return result;
    }

    /// <summary>
    /// Deletes the link buffer if present and zeroes first, last and end, just as TablesVectorTidy
    /// does.
    /// </summary>
    public static unsafe void LinksVectorTidy(std.af* e)
    {
        uint num = (uint)(*(int*)((nint)e + 4));
        if (num != 0u)
        {
            delete((void*)num);
        }

        *(int*)((nint)e + 4) = 0;
        *(int*)((nint)e + 8) = 0;
        *(int*)((nint)e + 12) = 0;
    }

    /// <summary>
    /// The object root sits 4 bytes into the class factory, so the pointer is moved 4 bytes before
    /// ObjectRootDtor is called. A null e stays null instead of becoming address 4.
    /// </summary>
    public static unsafe void ClassFactoryDtor(ATL.CComClassFactory* e)
    {
        nint e2;
        if ((nint)e == (nint)0)
        {
            e2 = 0;
        }
        else
        {
            e2 = (nint)e + 4;
        }

        ObjectRootDtor((ATL.ar*)e2);
    }

    /// <summary>
    /// Zeroes the first int and builds a critical section at offset 4, which ObjectRootDtor later
    /// deletes. AutoCriticalSectionCtor hands any initialization failure to afl rather than
    /// returning it.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe ATL.ar* ObjectRootCtor(ATL.ar* e)
    {
        *(int*)(nint)e = 0;
        AutoCriticalSectionCtor((ATL.CComAutoCriticalSection*)((nint)e + 4));
        return e;
    }

    public static unsafe void ObjectRootDtor(ATL.ar* e)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)((nint)e + 4));
    }

    /// <summary>
    /// Raises the count at offset 4 with a plain read-modify-write and returns the new value.
    /// AddRef1 to AddRef10 and Release1 to Release10 all keep their count at this same offset.
    /// </summary>
    public static unsafe uint AddRef1(ATL.ah* e)
    {
        *(int*)((nint)e + 4) = *(int*)((nint)e + 4) + 1;
        return (uint)(*(int*)((nint)e + 4));
    }

    /// <summary>
    /// Lowers the count at offset 4. When it reaches 0, the cleanup step (abl here) runs and the
    /// memory is deleted, so the caller must not touch e after a 0 return. The result is the count
    /// after the decrement: 2 becomes 1 and the object survives.
    /// </summary>
    public static unsafe uint Release1(ATL.ah* e)
    {
        *(int*)((nint)e + 4) = *(int*)((nint)e + 4) + -1;
        uint num = (uint)(*(int*)((nint)e + 4));
        if (num == 0u && e != null)
        {
            abl(e);
            delete((void*)e);
        }

        return num;
    }

    public static unsafe uint AddRef2(ATL.ai* e)
    {
        *(int*)((nint)e + 4) = *(int*)((nint)e + 4) + 1;
        return (uint)(*(int*)((nint)e + 4));
    }

    /// <summary>
    /// Follows the same sequence as Release1, with abq as the cleanup step before delete.
    /// </summary>
    public static unsafe uint Release2(ATL.ai* e)
    {
        *(int*)((nint)e + 4) = *(int*)((nint)e + 4) + -1;
        uint num = (uint)(*(int*)((nint)e + 4));
        if (num == 0u && e != null)
        {
            abq(e);
            delete((void*)e);
        }

        return num;
    }

    public static unsafe uint AddRef3(ATL.aj* e)
    {
        *(int*)((nint)e + 4) = *(int*)((nint)e + 4) + 1;
        return (uint)(*(int*)((nint)e + 4));
    }

    /// <summary>
    /// Follows the same sequence, with aby as the cleanup step before delete.
    /// </summary>
    public static unsafe uint Release3(ATL.aj* e)
    {
        *(int*)((nint)e + 4) = *(int*)((nint)e + 4) + -1;
        uint num = (uint)(*(int*)((nint)e + 4));
        if (num == 0u && e != null)
        {
            aby(e);
            delete((void*)e);
        }

        return num;
    }

    public static unsafe uint AddRef4(ATL.ak* e)
    {
        *(int*)((nint)e + 4) = *(int*)((nint)e + 4) + 1;
        return (uint)(*(int*)((nint)e + 4));
    }

    public static unsafe uint Release4(ATL.ak* e)
    {
        *(int*)((nint)e + 4) = *(int*)((nint)e + 4) + -1;
        uint num = (uint)(*(int*)((nint)e + 4));
        if (num == 0u && e != null)
        {
            acd(e);
            delete((void*)e);
        }

        return num;
    }

    public static unsafe uint AddRef5(ATL.al* e)
    {
        *(int*)((nint)e + 4) = *(int*)((nint)e + 4) + 1;
        return (uint)(*(int*)((nint)e + 4));
    }

    /// <summary>
    /// Follows the same sequence, with acl as the cleanup step before delete.
    /// </summary>
    public static unsafe uint Release5(ATL.al* e)
    {
        *(int*)((nint)e + 4) = *(int*)((nint)e + 4) + -1;
        uint num = (uint)(*(int*)((nint)e + 4));
        if (num == 0u && e != null)
        {
            acl(e);
            delete((void*)e);
        }

        return num;
    }

    public static unsafe uint AddRef6(ATL.am* e)
    {
        *(int*)((nint)e + 4) = *(int*)((nint)e + 4) + 1;
        return (uint)(*(int*)((nint)e + 4));
    }

    public static unsafe uint Release6(ATL.am* e)
    {
        *(int*)((nint)e + 4) = *(int*)((nint)e + 4) + -1;
        uint num = (uint)(*(int*)((nint)e + 4));
        if (num == 0u && e != null)
        {
            acr(e);
            delete((void*)e);
        }

        return num;
    }

    public static unsafe uint AddRef7(ATL.an* e)
    {
        *(int*)((nint)e + 4) = *(int*)((nint)e + 4) + 1;
        return (uint)(*(int*)((nint)e + 4));
    }

    public static unsafe uint Release7(ATL.an* e)
    {
        *(int*)((nint)e + 4) = *(int*)((nint)e + 4) + -1;
        uint num = (uint)(*(int*)((nint)e + 4));
        if (num == 0u && e != null)
        {
            acz(e);
            delete((void*)e);
        }

        return num;
    }

    public static unsafe uint AddRef8(ATL.ao* e)
    {
        *(int*)((nint)e + 4) = *(int*)((nint)e + 4) + 1;
        return (uint)(*(int*)((nint)e + 4));
    }

    public static unsafe uint Release8(ATL.ao* e)
    {
        *(int*)((nint)e + 4) = *(int*)((nint)e + 4) + -1;
        uint num = (uint)(*(int*)((nint)e + 4));
        if (num == 0u && e != null)
        {
            adf(e);
            delete((void*)e);
        }

        return num;
    }

    public static unsafe uint AddRef9(ATL.ap* e)
    {
        *(int*)((nint)e + 4) = *(int*)((nint)e + 4) + 1;
        return (uint)(*(int*)((nint)e + 4));
    }

    public static unsafe uint Release9(ATL.ap* e)
    {
        *(int*)((nint)e + 4) = *(int*)((nint)e + 4) + -1;
        uint num = (uint)(*(int*)((nint)e + 4));
        if (num == 0u && e != null)
        {
            adn(e);
            delete((void*)e);
        }

        return num;
    }

    public static unsafe uint AddRef10(ATL.aq* e)
    {
        *(int*)((nint)e + 4) = *(int*)((nint)e + 4) + 1;
        return (uint)(*(int*)((nint)e + 4));
    }

    /// <summary>
    /// Follows the same sequence, with ads as the cleanup step before delete.
    /// </summary>
    public static unsafe uint Release10(ATL.aq* e)
    {
        *(int*)((nint)e + 4) = *(int*)((nint)e + 4) + -1;
        uint num = (uint)(*(int*)((nint)e + 4));
        if (num == 0u && e != null)
        {
            ads(e);
            delete((void*)e);
        }

        return num;
    }

    /// <summary>
    /// Treats the wrapper address as the CImport itself and passes it to adz unchanged.
    /// </summary>
    public static unsafe void ImportObjectDtor(ATL.au* e)
    {
        adz((CImport*)e);
    }

    /// <summary>
    /// Frees the name BSTR at offset 12 without clearing the pointer, so the table must not be used
    /// afterwards.
    /// </summary>
    public static unsafe void TableDtor(CTable* e)
    {
        SysFreeString((ushort*)*(int*)((nint)e + 12));
    }

    /// <summary>
    /// Passes the wrapper to TableDtor without moving the pointer, so the wrapper and the CTable
    /// are taken to share one address.
    /// </summary>
    public static unsafe void TableObjectDtor(ATL.av* e)
    {
        TableDtor((CTable*)e);
    }

    /// <summary>
    /// Releases only the pointer array at offset 8. The ITable pointers stored in it are left as
    /// they are.
    /// </summary>
    public static unsafe void TablesDtor(CTables* e)
    {
        TablesVectorTidy((std.ad*)((nint)e + 8));
    }

    public static unsafe void TablesObjectDtor(ATL.aw* e)
    {
        TablesDtor((CTables*)e);
    }

    public static unsafe void LinkObjectDtor(ATL.ax* e)
    {
        aef((CLink*)e);
    }

    /// <summary>
    /// Releases only the pointer array at offset 8. The ILink pointers stored in it are left as
    /// they are.
    /// </summary>
    public static unsafe void LinksDtor(CLinks* e)
    {
        LinksVectorTidy((std.af*)((nint)e + 8));
    }

    public static unsafe void LinksObjectDtor(ATL.ay* e)
    {
        LinksDtor((CLinks*)e);
    }

    /// <summary>
    /// The message string lives at offset 12 of the exception object, and StringCStr picks its
    /// inline or heap storage.
    /// </summary>
    public static unsafe sbyte* LogicErrorWhat(std.logic_error* e)
    {
        return StringCStr((std.at*)((nint)e + 12));
    }

    /// <summary>
    /// Uses a small-buffer layout: offset 24 is the reserved capacity and offset 20 the length.
    /// Offset 4 holds up to 15 characters plus a terminator inline or, once capacity is 16 or more,
    /// a pointer to heap storage. With capacity 15, a 10-character string is read directly from
    /// e+4; with capacity 31, the pointer stored at e+4 is returned.
    /// </summary>
    public static unsafe sbyte* StringCStr(std.at* e)
    {
        nint num;
        if (16u <= (uint)(*(int*)((nint)e + 24)))
        {
            num = *(int*)((nint)e + 4);
        }
        else
        {
            num = (nint)e + 4;
        }

        return (sbyte*)num;
    }

    /// <summary>
    /// StringTidy(false) first puts p0 into the empty inline state without freeing anything,
    /// because the memory holds no valid string yet. The whole of _Right is then copied, with
    /// offset 0 and count uint.MaxValue clamped to its length inside StringAssign.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe std.at* StringCtor(std.at* p0, std.at* _Right)
    {
        StringTidy(p0, false);
        StringAssign(p0, _Right, 0u, uint.MaxValue);
        return p0;
    }

    /// <summary>
    /// With _Built set, the heap buffer is deleted only when capacity is 16 or more. Capacity is
    /// reset to 15 before StringMyPtr is called, so the terminator lands in the inline buffer
    /// rather than in the freed block.
    /// </summary>
    public static unsafe void StringTidy(std.at* e, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Built)
    {
        if (_Built && 16u <= (uint)(*(int*)((nint)e + 24)))
        {
            delete((void*)StringMyPtr(e));
        }

        *(int*)((nint)e + 24) = 15;
        *(int*)((nint)e + 20) = 0;
        *StringMyPtr(e) = 0;
    }

    /// <summary>
    /// Makes the same choice as StringCStr but is used for writing. The answer depends on the
    /// capacity at the moment of the call, so it must be fetched again after anything that changes
    /// the capacity.
    /// </summary>
    public static unsafe sbyte* StringMyPtr(std.at* e)
    {
        nint num;
        if (16u <= (uint)(*(int*)((nint)e + 24)))
        {
            num = *(int*)((nint)e + 4);
        }
        else
        {
            num = (nint)e + 4;
        }

        return (sbyte*)num;
    }

    /// <summary>
    /// Copies up to _Count characters of _Right, starting at _Roff. An _Roff past the source length
    /// throws out of range, and the count is clamped to what remains: source "abcdef" with _Roff 2
    /// and _Count uint.MaxValue gives "cdef". Self-assignment is done in place by erasing the tail
    /// after the kept range and then the first _Roff characters, because a trimmed StringGrow could
    /// release the very buffer being read.
    /// </summary>
    public static unsafe std.at* StringAssign(std.at* e, std.at* _Right, uint _Roff, uint _Count)
    {
        if ((uint)(*(int*)((nint)_Right + 20)) < _Roff)
        {
            ThrowOutOfRange((std._String_base*)e);
        }

        uint num = (uint)(*(int*)((nint)_Right + 20)) - _Roff;
        if (_Count < num)
        {
            num = _Count;
        }

        if ((nint)e == (nint)_Right)
        {
            StringErase(e, num + _Roff, uint.MaxValue);
            StringErase(e, 0u, _Roff);
        }
        else if (StringGrow(e, num, true))
        {
            // StringGrow returns false for a length of 0 and has already emptied the string in
            // that case, so this copy runs only for a nonzero length. The length at offset 20 is
            // set before the terminator is placed at index num.
            memcpy((void*)StringMyPtr(e), (void*)((nint)StringCStr(_Right) + (int)_Roff), num);
            *(int*)((nint)e + 20) = (int)num;
            *(sbyte*)((nint)StringMyPtr(e) + (int)num) = 0;
        }

        return e;
    }

    /// <summary>
    /// Removes _Count characters at _Off, clamping _Count to the characters after _Off; an _Off
    /// beyond the length throws. memmove shifts the tail left over the gap, then the length shrinks
    /// and a new terminator is written. Erasing 2 characters at index 1 from "hello": 4 characters
    /// follow _Off, "lo" moves to index 1, and the result is "hlo" with length 3.
    /// </summary>
    public static unsafe std.at* StringErase(std.at* e, uint _Off, uint _Count)
    {
        if ((uint)(*(int*)((nint)e + 20)) < _Off)
        {
            ThrowOutOfRange((std._String_base*)e);
        }

        uint num = (uint)(*(int*)((nint)e + 20)) - _Off;
        if (num < _Count)
        {
            _Count = num;
        }

        if (0u < _Count)
        {
            memmove((void*)((nint)StringMyPtr(e) + (int)_Off), (void*)((nint)StringMyPtr(e) + (int)_Off + (int)_Count), num - _Count);
            uint num2 = (uint)(*(int*)((nint)e + 20)) - _Count;
            // A smaller size with _Trim false keeps the existing buffer, so this call does not
            // move the characters just shifted. When everything is erased, StringGrow's zero-size
            // branch empties the string itself and returns false.
            if (StringGrow(e, num2, false))
            {
                *(int*)((nint)e + 20) = (int)num2;
                *(sbyte*)((nint)StringMyPtr(e) + (int)num2) = 0;
            }
        }

        return e;
    }

    /// <summary>
    /// Sizes above 4294967294 throw a length error. If capacity is below _Newsize, afd is called
    /// with the number of old characters to keep: 0 when _Trim is set, the current length
    /// otherwise. If capacity suffices, a trimmed request under 16 falls back to the inline buffer
    /// and drops the contents, and a zero request just empties the string. The result is true only
    /// for a nonzero _Newsize, which tells callers whether to copy characters next.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool StringGrow(std.at* e, uint _Newsize, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Trim)
    {
        if (4294967294u < _Newsize)
        {
            ThrowLengthError((std._String_base*)e);
        }

        if ((uint)(*(int*)((nint)e + 24)) < _Newsize)
        {
            uint num;
            if (_Trim)
            {
                num = 0u;
            }
            else
            {
                num = (uint)(*(int*)((nint)e + 20));
            }

            afd(e, _Newsize, num);
        }
        else if (_Trim && _Newsize < 16u)
        {
            StringTidy(e, true);
        }
        else if (_Newsize == 0u)
        {
            *(int*)((nint)e + 20) = 0;
            *StringMyPtr(e) = 0;
        }

        return 0u < _Newsize;
    }

    /// <summary>
    /// StringTidy with _Built true releases a heap buffer when capacity is 16 or more, and leaves
    /// the string empty and inline.
    /// </summary>
    public static unsafe void StringDtor(std.at* e)
    {
        StringTidy(e, true);
    }

    /// <summary>
    /// Sets p0 to the empty inline state without freeing, then fills it from the terminated string
    /// _Ptr.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe std.at* StringCtor(std.at* p0, sbyte* _Ptr)
    {
        StringTidy(p0, false);
        StringAssign(p0, _Ptr);
        return p0;
    }

    /// <summary>
    /// Measures _Ptr with strlen, so it must be a non-null, terminated string, then passes the
    /// pointer and length to afa.
    /// </summary>
    public static unsafe std.at* StringAssign(std.at* e, sbyte* _Ptr)
    {
        return afa(e, _Ptr, strlen(_Ptr));
    }

    /// <summary>
    /// Returns true when _Ptr points into the current characters, from the first up to but not
    /// including index length. For a 5-character string at address A, A+4 is inside and A+5, the
    /// terminator, is not.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool StringInside(std.at* e, sbyte* _Ptr)
    {
        int result;
        if ((nuint)(nint)StringMyPtr(e) <= (nuint)(nint)_Ptr && (nuint)(nint)_Ptr < (nuint)((nint)StringMyPtr(e) + *(int*)((nint)e + 20)))
        {
            result = 1;
        }
        else
        {
            result = 0;
        }

        return (byte)result != 0;
    }

    /// <summary>
    /// EnterCriticalSection is wrapped in a filter that catches every structured exception.
    /// Exception code -1073741801 (0xC0000017) becomes -2147024882 (0x8007000E, E_OUTOFMEMORY), any
    /// other code becomes -2147467259 (0x80004005, E_FAIL), and a normal entry returns 0.
    /// </summary>
    public static unsafe int CriticalSectionLock(ATL.CComCriticalSection* p0)
    {
        int result = 0;
        try
        {
            EnterCriticalSection((_RTL_CRITICAL_SECTION*)p0);
        }
        catch when (true)
        {
            int num;
            if (-1073741801 != System.Runtime.InteropServices.Marshal.GetExceptionCode())
            {
                num = -2147467259;
            }
            else
            {
                num = -2147024882;
            }

            result = num;
        }

        return result;
    }

    /// <summary>
    /// Deletes the critical section that AutoCriticalSectionCtor set up at the start of this
    /// object.
    /// </summary>
    public static unsafe void AutoCriticalSectionDtor(ATL.CComAutoCriticalSection* e)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)e);
    }

    /// <summary>
    /// Zeroes the 24-byte critical-section record before initializing it. A negative HRESULT from
    /// CriticalSectionInit goes to afl instead of being returned, since a constructor has no result
    /// to report.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe ATL.CComAutoCriticalSection* AutoCriticalSectionCtor(ATL.CComAutoCriticalSection* p0)
    {
        memset((void*)p0, 0, 24u);
        int num = CriticalSectionInit((ATL.CComCriticalSection*)p0);
        if (num < 0)
        {
            afl(num);
        }

        return p0;
    }

    /// <summary>
    /// Only zeroes the record. CriticalSectionInit must still run before CriticalSectionLock, and
    /// its HRESULT is left for the caller to check.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe ATL.CComCriticalSection* CriticalSectionCtor(ATL.CComCriticalSection* p0)
    {
        memset((void*)p0, 0, 24u);
        return p0;
    }

    /// <summary>
    /// Applies the same structured-exception mapping as CriticalSectionLock around
    /// InitializeCriticalSection, so failure is reported as a negative HRESULT rather than an
    /// exception.
    /// </summary>
    public static unsafe int CriticalSectionInit(ATL.CComCriticalSection* p0)
    {
        int result = 0;
        try
        {
            InitializeCriticalSection((_RTL_CRITICAL_SECTION*)p0);
        }
        catch when (true)
        {
            int num;
            if (-1073741801 != System.Runtime.InteropServices.Marshal.GetExceptionCode())
            {
                num = -2147467259;
            }
            else
            {
                num = -2147024882;
            }

            result = num;
        }

        return result;
    }

    /// <summary>
    /// The lock object keeps the critical-section pointer at offset 0 and a held flag byte at
    /// offset 4. The section is left only while the flag is set, so a second Unlock, or an Unlock
    /// after a failed Lock, does not leave it again.
    /// </summary>
    public static unsafe void CritSecLockUnlock(ATL.az* e)
    {
        if (*(byte*)((nint)e + 4) != 0)
        {
            LeaveCriticalSection((_RTL_CRITICAL_SECTION*)*(int*)(nint)e);
            *(sbyte*)((nint)e + 4) = 0;
        }
    }

    /// <summary>
    /// The held flag is set only after a successful entry, so a failed Lock returns its negative
    /// HRESULT with the flag still clear.
    /// </summary>
    public static unsafe int CritSecLockLock(ATL.az* e)
    {
        int num = CriticalSectionLock((ATL.CComCriticalSection*)*(int*)(nint)e);
        if (num < 0)
        {
            return num;
        }

        *(sbyte*)((nint)e + 4) = 1;
        return 0;
    }

    /// <summary>
    /// Compares the 16 GUID bytes as four 32-bit words and returns 1 only when all four match. This
    /// gives the same answer as IsEqualGUID without calling memcmp.
    /// </summary>
    public static unsafe int InlineIsEqualGUID(_GUID* rguid1, _GUID* rguid2)
    {
        int result;
        if (*(int*)rguid1 == *(int*)rguid2 && *(int*)((nint)rguid1 + 4) == *(int*)((nint)rguid2 + 4) && *(int*)((nint)rguid1 + 8) == *(int*)((nint)rguid2 + 8) && *(int*)((nint)rguid1 + 12) == *(int*)((nint)rguid2 + 12))
        {
            result = 1;
        }
        else
        {
            result = 0;
        }

        return result;
    }

    /// <summary>
    /// Returns the fixed code page identifier 3 on every call; nothing here queries the system.
    /// </summary>
    public static uint GetConversionACP()
    {
        return 3u;
    }

    /// <summary>
    /// Writes an empty wide string first, so the buffer holds a terminated string even if
    /// MultiByteToWideChar fails. A source length of -1 converts up to and including lpa's
    /// terminator, and nChars limits the output in wide characters. A null lpw returns null without
    /// converting.
    /// </summary>
    public static unsafe ushort* AtlA2WHelper(ushort* lpw, sbyte* lpa, int nChars, uint acp)
    {
        if (lpw == null)
        {
            return null;
        }

        *(short*)lpw = 0;
        MultiByteToWideChar(acp, 0u, lpa, -1, lpw, nChars);
        return lpw;
    }

    /// <summary>
    /// Passes the raw interface pointer held in lp's first int to afu to initialize p0.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe ATL.bj* ComQIPtrCopyCtor(ATL.bj* p0, ATL.bj* lp)
    {
        afu((ATL.bk*)p0, *(int*)(nint)lp);
        return p0;
    }

    public static unsafe void ComQIPtrDtor(ATL.bj* e)
    {
        afs((ATL.bk*)e);
    }

    public static unsafe void ComPtrDtor(ATL.bl* e)
    {
        afw((ATL.ab*)e);
    }

    /// <summary>
    /// Frees the BSTR held at offset 0. StringDispIdCtor zeroes that field, so an entry that never
    /// received a name frees a null pointer.
    /// </summary>
    public static unsafe void StringDispIdDtor(ATL.CComTypeInfoHolder.stringdispid* e)
    {
        SysFreeString((ushort*)*(int*)(nint)e);
    }

    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe ATL.CComTypeInfoHolder.stringdispid* StringDispIdCtor(ATL.CComTypeInfoHolder.stringdispid* e)
    {
        *(int*)(nint)e = 0;
        return e;
    }

    /// <summary>
    /// Returns 1 when memcmp finds all 16 bytes equal, otherwise 0.
    /// </summary>
    public static unsafe int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
    {
        return memcmp((void*)rguid1, (void*)rguid2, 16u) == 0 ? 1 : 0;
    }

    public static unsafe void AutoReleaseDtor(ATL.bn* e)
    {
        agi((ATL.bo*)e);
    }

    /// <summary>
    /// Mirrors AtlA2WHelper: it writes an empty narrow string first, then converts through lpw's
    /// terminator into at most nChars bytes. A null lpa returns null.
    /// </summary>
    public static unsafe sbyte* AtlW2AHelper(sbyte* lpa, ushort* lpw, int nChars, uint acp)
    {
        if (lpa == null)
        {
            return null;
        }

        *lpa = 0;
        WideCharToMultiByte(acp, 0u, lpw, -1, lpa, nChars, null, null);
        return lpa;
    }

    public static unsafe void RegKeyDtor(ATL.CRegKey* e)
    {
        RegKeyClose(e);
    }

    /// <summary>
    /// Closes the key only when the handle at offset 0 is nonzero, then zeroes it. Repeated calls
    /// therefore return 0 without calling RegCloseKey again; otherwise the RegCloseKey result is
    /// returned.
    /// </summary>
    public static unsafe int RegKeyClose(ATL.CRegKey* p0)
    {
        int result = 0;
        uint num = (uint)(*(int*)(nint)p0);
        if (num != 0u)
        {
            result = RegCloseKey((HKEY__*)num);
            *(int*)(nint)p0 = 0;
        }

        return result;
    }

    public static unsafe void ModuleHelperDtor(ATL.bu* e)
    {
        agq((ATL.bv*)e);
    }

    /// <summary>
    /// Maps GetLastError to an HRESULT. A value that is 0, or already negative when read as an int,
    /// passes through unchanged; a positive code keeps its low 16 bits and gains 0x80070000. Error
    /// 5 becomes 0x80070005, and 0 stays 0.
    /// </summary>
    public static int HResultFromLastError()
    {
        uint lastError = GetLastError();
        uint num;
        if ((int)lastError <= 0)
        {
            num = lastError;
        }
        else
        {
            num = (lastError & 0xFFFF) | 2147942400u;
        }

        return (int)num;
    }

    /// <summary>
    /// Copies the wide string and its terminator, lstrlenW(src)*2 + 2 bytes, so "ab" moves 6 bytes.
    /// dest must hold that many bytes, and the buffers must not overlap because memcpy is used.
    /// </summary>
    public static unsafe ushort* ocscpy(ushort* dest, ushort* src)
    {
        return (ushort*)memcpy((void*)dest, (void*)src, (uint)(lstrlenW(src) * 2 + 2));
    }

    /// <summary>
    /// Counts the wide characters before the file part of the path: b ends just past the last
    /// backslash, slash or colon. For C:\dir\file.txt the last separator is at index 6, so the
    /// result is 7. A name with no separator, or an empty string, gives 0.
    /// </summary>
    public static unsafe uint GetDirLength(ushort* lpszPathName)
    {
        ushort* ptr3 = lpszPathName;
        ushort* b = lpszPathName;
        if (*lpszPathName != 0)
        {
            ushort* ptr2;
            do
            {
                ptr2 = CharNextO(ptr3);
                ushort num = *ptr3;
                if (num == 92 || num == 47 || num == 58)
                {
                    b = ptr2;
                }

                ptr3 = ptr2;
            }
            while (*ptr2 != 0);
        }

        return (uint)(int)((nint)b - (nint)lpszPathName >> 1);
    }

    /// <summary>
    /// Steps forward one UTF-16 unit but stays on the terminator, so GetDirLength's loop stops at
    /// the end rather than running past it.
    /// </summary>
    public static unsafe ushort* CharNextO(ushort* lp)
    {
        nint num;
        if (*lp != 0)
        {
            num = (nint)lp + 2;
        }
        else
        {
            num = (nint)lp;
        }

        return (ushort*)num;
    }

    /// <summary>
    /// Reads the lock count at offset 8, the counter that ModuleLock and ModuleUnlock change
    /// atomically. Another thread may change it right after the read.
    /// </summary>
    public static unsafe int GetLockCount(ATL.CAtlModule* e)
    {
        return *(int*)((nint)e + 8);
    }

    public static void IgnoreFlag([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool unused)
    {
    }

    public static unsafe ATL._ATL_CATMAP_ENTRY* GetCategoryMap()
    {
        return null;
    }

    /// <summary>
    /// Passes the module itself to ahd, as ComModuleDtor does.
    /// </summary>
    public static unsafe void DllModuleDtor(ATL.bt* e)
    {
        ahd((ATL.CAtlModule*)e);
    }

    /// <summary>
    /// All construction happens in AtlModuleCtor.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe ATL.bt* DllModuleCtor(ATL.bt* p0)
    {
        AtlModuleCtor((ATL.CAtlModule*)p0);
        return p0;
    }

    /// <summary>
    /// The module-info block starts at offset 4. AtlModule70Ctor clears module bytes 16 to 39,
    /// which covers the critical section at offset 16, before the block's first int is set to 36.
    /// The counters at offsets 8 and 12 start at 0, and the module address is kept in fw. A failed
    /// critical-section initialization sets gr instead of throwing, so construction still finishes.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe ATL.CAtlModule* AtlModuleCtor(ATL.CAtlModule* p0)
    {
        ATL.CAtlModule* p2 = (ATL.CAtlModule*)((nint)p0 + 4);
        AtlModule70Ctor((ATL._ATL_MODULE70*)p2);
        *(int*)p2 = 36;
        *(int*)((nint)p0 + 12) = 0;
        *(int*)((nint)p0 + 8) = 0;
        fw = p0;
        if (CriticalSectionInit((ATL.CComCriticalSection*)((nint)p0 + 16)) < 0)
        {
            gr = true;
        }

        *(int*)((nint)p0 + 40) = 0;
        return p0;
    }

    /// <summary>
    /// Clears the 24 bytes from offset 12 of the block and leaves its first 12 bytes to the caller.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe ATL._ATL_MODULE70* AtlModule70Ctor(ATL._ATL_MODULE70* p0)
    {
        memset((void*)((nint)p0 + 12), 0, 24u);
        return p0;
    }

    /// <summary>
    /// The returned value is the count after the atomic increment. ModuleUnlock returns the count
    /// after the matching decrement.
    /// </summary>
    public static unsafe int ModuleLock(ATL.CAtlModule* e)
    {
        return InterlockedIncrement((int*)((nint)e + 8));
    }

    public static unsafe int ModuleUnlock(ATL.CAtlModule* e)
    {
        return InterlockedDecrement((int*)((nint)e + 8));
    }

    /// <summary>
    /// Both UpdateRegistryFromResourceD overloads return -2147467259 (E_FAIL) without touching the
    /// registry. The S overloads are the ones that reach aht.
    /// </summary>
    public static unsafe int UpdateRegistryFromResourceD(ATL.CComModule* e, uint nResID, int bRegister, ATL._ATL_REGMAP_ENTRY* pMapEntries)
    {
        return -2147467259;
    }

    public static unsafe int UpdateRegistryFromResourceD(ATL.CComModule* e, sbyte* lpszRes, int bRegister, ATL._ATL_REGMAP_ENTRY* pMapEntries)
    {
        return -2147467259;
    }

    public static unsafe int UpdateRegistryFromResourceS(ATL.CComModule* e, sbyte* lpszRes, int bRegister, ATL._ATL_REGMAP_ENTRY* pMapEntries)
    {
        return aht((ATL.CAtlModule*)e, lpszRes, bRegister, pMapEntries);
    }

    /// <summary>
    /// Returns -2147467263 (0x80004001, E_NOTIMPL) for every riid and never writes ppv.
    /// </summary>
    public static unsafe int RegObjectQueryInterface(ATL.CRegObject* e, _GUID* riid, void** ppv)
    {
        return -2147467263;
    }

    /// <summary>
    /// Returns a fixed 1; together with RegObjectRelease's fixed 0, no count is kept and these
    /// calls never free the object.
    /// </summary>
    public static unsafe uint RegObjectAddRef(ATL.CRegObject* e)
    {
        return 1u;
    }

    public static unsafe uint RegObjectRelease(ATL.CRegObject* e)
    {
        return 0u;
    }

    /// <summary>
    /// Hands the expansion vector at offset 4 to ahz and returns its result.
    /// </summary>
    public static unsafe int RegObjectClearReplacements(ATL.CRegObject* e)
    {
        return ahz((ATL.CExpansionVector*)((nint)e + 4));
    }

    /// <summary>
    /// The key array is at offset 0, the value array at offset 4 and the count at offset 8. Each
    /// array is freed and zeroed if present, and the count is reset. The entries themselves are not
    /// visited, so only the two arrays are released.
    /// </summary>
    public static unsafe void SimpleMapRemoveAll(ATL.ce* e)
    {
        uint num = (uint)(*(int*)(nint)e);
        if (num != 0u)
        {
            free((void*)num);
            *(int*)(nint)e = 0;
        }

        uint num2 = (uint)(*(int*)((nint)e + 4));
        if (num2 != 0u)
        {
            free((void*)num2);
            *(int*)((nint)e + 4) = 0;
        }

        *(int*)((nint)e + 8) = 0;
    }

    /// <summary>
    /// Starts with both arrays null and a count of 0, the state SimpleMapRemoveAll also leaves
    /// behind.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe ATL.CExpansionVector* ExpansionVectorCtor(ATL.CExpansionVector* p0)
    {
        *(int*)(nint)p0 = 0;
        *(int*)((nint)p0 + 4) = 0;
        *(int*)((nint)p0 + 8) = 0;
        return p0;
    }

    public static unsafe void SimpleMapDtor(ATL.ce* e)
    {
        SimpleMapRemoveAll(e);
    }

    /// <summary>
    /// Copies lp into lpDest and doubles every apostrophe (code 39), so it's becomes it''s. lpDest
    /// needs room for up to twice the characters plus a terminator; an empty source yields just the
    /// terminator.
    /// </summary>
    public static unsafe void EscapeQuotes(ushort* lpDest, ushort* lp)
    {
        ushort num = *lp;
        if (num != 0)
        {
            do
            {
                *lpDest = num;
                lpDest = (ushort*)((nint)lpDest + 2);
                if (*lp == 39)
                {
                    *(short*)lpDest = 39;
                    lpDest = (ushort*)((nint)lpDest + 2);
                }

                lp = (ushort*)((nint)lp + 2);
                num = *lp;
            }
            while (num != 0);
        }

        *(short*)lpDest = 0;
    }

    /// <summary>
    /// Grows the key array at offset 0 and the value array at offset 4 by one pointer each, then
    /// raises the count at offset 8 and stores the pair at the new last index through aij. With 2
    /// entries, each array is resized to 12 bytes. If either realloc fails, 0 is returned with the
    /// count unchanged, and a successful first resize is kept, so the key array can end up one slot
    /// larger than the count.
    /// </summary>
    public static unsafe int SimpleMapAdd(ATL.ce* e, sbyte** key, ushort** val)
    {
        sbyte** v = (sbyte**)realloc((void*)*(int*)e, (uint)(*(int*)((nint)e + 8) * 4 + 4));
        if (v == null)
        {
            return 0;
        }

        *(int*)e = (int)v;
        ushort** v2 = (ushort**)realloc((void*)*(int*)((nint)e + 4), (uint)(*(int*)((nint)e + 8) * 4 + 4));
        if (v2 == null)
        {
            return 0;
        }

        *(int*)((nint)e + 4) = (int)v2;
        *(int*)((nint)e + 8) = *(int*)((nint)e + 8) + 1;
        int num3 = *(int*)((nint)e + 8);
        aij(e, num3 - 1, key, val);
        return 1;
    }

    /// <summary>
    /// Empty: storing a key leaves nothing to undo.
    /// </summary>
    public static unsafe void IgnoreKey(void* place, sbyte** key)
    {
    }

    public static unsafe void IgnoreValue(void* place, ushort** value)
    {
    }

    /// <summary>
    /// The pointer at offset 0 points either into the inline area at offset 4 or to a malloc block,
    /// and only a malloc block is freed. TempBufferAllocate must have run first, because the
    /// destructor acts on whatever pointer is stored.
    /// </summary>
    public static unsafe void TempBufferDtor(ATL.ci* e)
    {
        if (!(*(int*)(nint)e == (nint)e + 4))
        {
            TempBufferFreeHeap(e);
        }
    }

    public static unsafe void TempBufferFreeHeap(ATL.ci* e)
    {
        free((void*)*(int*)(nint)e);
    }

    /// <summary>
    /// Requests of up to 1024 bytes use the inline area at offset 4 and larger ones go to the heap,
    /// so 1024 bytes stay inline and 1025 call malloc. The pointer returned is the one stored at
    /// offset 0.
    /// </summary>
    public static unsafe sbyte* TempBufferAllocate(ATL.ci* e, uint nBytes)
    {
        if (nBytes > 1024u)
        {
            TempBufferAllocateHeap(e, nBytes);
        }
        else
        {
            *(int*)(nint)e = (int)((nint)e + 4);
        }

        return (sbyte*)*(int*)(nint)e;
    }

    /// <summary>
    /// A failed malloc is passed to afl with -2147024882 before the pointer is stored.
    /// </summary>
    public static unsafe void TempBufferAllocateHeap(ATL.ci* e, uint nBytes)
    {
        sbyte* value = (sbyte*)malloc(nBytes);
        if (value == null)
        {
            afl(-2147024882);
        }

        *(int*)(nint)e = (int)value;
    }

    /// <summary>
    /// Frees the buffer held at offset 8 with CoTaskMemFree.
    /// </summary>
    public static unsafe void ParseBufferDtor(ATL.CRegParser.CParseBuffer* e)
    {
        CoTaskMemFree((void*)*(int*)((nint)e + 8));
    }

    /// <summary>
    /// Walks lpsz with CharNextA, so each step skips a whole double-byte character and a trail byte
    /// equal to ch is never matched. Returns the first match, or null once the terminator is
    /// reached.
    /// </summary>
    public static unsafe sbyte* FindChar(sbyte* lpsz, sbyte ch)
    {
        sbyte* result = null;
        sbyte b2 = *lpsz;
        while (b2 != 0)
        {
            if (b2 == ch)
            {
                result = lpsz;
                break;
            }

            lpsz = CharNextA(lpsz);
            b2 = *lpsz;
        }

        return result;
    }

    /// <summary>
    /// The byte length of the character at pch is CharNextA's distance: 1 for a single-byte
    /// character, 2 for a lead/trail pair, and 0 at the terminator. aja receives that count.
    /// </summary>
    public static unsafe int ParseBufferAddChar(ATL.CRegParser.CParseBuffer* e, sbyte* pch)
    {
        int length = (int)((nint)CharNextA(pch) - (nint)pch);
        return aja(e, pch, length);
    }

    /// <summary>
    /// Accepts only tab (9), line feed (10), carriage return (13) and space (32). Values 11 and 12
    /// fail the inner test, and negative sbyte values fail the first comparison.
    /// </summary>
    public static unsafe int IsSpace(ATL.CRegParser* e, sbyte ch)
    {
        int num = ch;
        int result;
        if (num >= 9 && (num <= 10 || num == 13 || num == 32))
        {
            result = 1;
        }
        else
        {
            result = 0;
        }

        return result;
    }

    /// <summary>
    /// The size passed to RegSetValueExA counts the terminating zero, so "abc" stores 4 bytes. The
    /// key handle is read from offset 0.
    /// </summary>
    public static unsafe int RegKeySetStringValue(ATL.CRegKey* p0, sbyte* pszValueName, sbyte* pszValue, uint dwType)
    {
        return RegSetValueExA((HKEY__*)*(int*)(nint)p0, pszValueName, 0u, dwType, (byte*)pszValue, (uint)(lstrlenA(pszValue) + 1));
    }

    /// <summary>
    /// Follows the TempBuffer pattern: only a pointer other than the inline area at offset 4 is
    /// freed.
    /// </summary>
    public static unsafe void CharBufferDtor(ATL.cr* e)
    {
        if (!(*(int*)(nint)e == (nint)e + 4))
        {
            CharBufferFreeHeap(e);
        }
    }

    public static unsafe void CharBufferFreeHeap(ATL.cr* e)
    {
        free((void*)*(int*)(nint)e);
    }

    /// <summary>
    /// Requests of up to 256 bytes use the inline area at offset 4, and anything larger goes to
    /// malloc.
    /// </summary>
    public static unsafe sbyte* CharBufferAllocate(ATL.cr* e, uint nBytes)
    {
        if (nBytes > 256u)
        {
            CharBufferAllocateHeap(e, nBytes);
        }
        else
        {
            *(int*)(nint)e = (int)((nint)e + 4);
        }

        return (sbyte*)*(int*)(nint)e;
    }

    public static unsafe void CharBufferAllocateHeap(ATL.cr* e, uint nBytes)
    {
        sbyte* ptr = (sbyte*)malloc(nBytes);
        if (ptr == null)
        {
            afl(-2147024882);
        }

        *(int*)(nint)e = (int)ptr;
    }

    /// <summary>
    /// Walks the list, adding each string's length plus its terminator, until it reaches an empty
    /// string, whose step is 1. The final extra zero is therefore counted in the size. For
    /// "a\0bc\0\0" the steps are 2, 3 and 1, giving 6 bytes, stored with type 7. The list must end
    /// with an empty string or the walk does not stop.
    /// </summary>
    public static unsafe int RegKeySetMultiStringValue(ATL.CRegKey* p0, sbyte* pszValueName, sbyte* pszValue)
    {
        sbyte* ptr = pszValue;
        uint num2 = 0u;
        uint num;
        do
        {
            num = (uint)(lstrlenA(ptr) + 1);
            ptr = (sbyte*)((int)num + (nint)ptr);
            num2 = num + num2;
        }
        while (num != 1u);
        return RegSetValueExA((HKEY__*)*(int*)(nint)p0, pszValueName, 0u, 7u, (byte*)pszValue, num2);
    }

    public static unsafe void ByteBufferDtor(ATL.cs* e)
    {
        if (!(*(int*)(nint)e == (nint)e + 4))
        {
            ByteBufferFreeHeap(e);
        }
    }

    public static unsafe void ByteBufferFreeHeap(ATL.cs* e)
    {
        free((void*)*(int*)(nint)e);
    }

    /// <summary>
    /// Uses the same 256-byte inline limit as CharBufferAllocate, returning a byte pointer.
    /// </summary>
    public static unsafe byte* ByteBufferAllocate(ATL.cs* e, uint nBytes)
    {
        if (nBytes > 256u)
        {
            ByteBufferAllocateHeap(e, nBytes);
        }
        else
        {
            *(int*)(nint)e = (int)((nint)e + 4);
        }

        return (byte*)*(int*)(nint)e;
    }

    public static unsafe void ByteBufferAllocateHeap(ATL.cs* e, uint nBytes)
    {
        byte* ptr = (byte*)malloc(nBytes);
        if (ptr == null)
        {
            afl(-2147024882);
        }

        *(int*)(nint)e = (int)ptr;
    }

    /// <summary>
    /// Returns the value of one hex digit using byte wraparound: adding 208, 201 or 169 modulo 256
    /// subtracts 48, 55 or 87. 'C' (67) + 201 = 268, which wraps to 12. Any non-hex character
    /// returns 0, the same value as '0'.
    /// </summary>
    public static byte HexDigitValue(sbyte ch)
    {
        int num = ch;
        if (num >= 48 && num <= 57)
        {
            return (byte)(ch + 208);
        }

        if (num >= 65 && num <= 70)
        {
            return (byte)(ch + 201);
        }

        if (num >= 97 && num <= 102)
        {
            return (byte)(ch + 169);
        }

        return 0;
    }

    /// <summary>
    /// Uses the same mapping as HResultFromLastError for a supplied code: 2 becomes 0x80070002, and
    /// a value already negative as an int is returned as is.
    /// </summary>
    public static int HResultFromWin32(uint nError)
    {
        uint num;
        if ((int)nError <= 0)
        {
            num = nError;
        }
        else
        {
            num = (nError & 0xFFFF) | 2147942400u;
        }

        return (int)num;
    }

    /// <summary>
    /// Frees the BSTR held at offset 0; the pointer is not cleared.
    /// </summary>
    public static unsafe void ComBSTRDtor(ATL.CComBSTR* e)
    {
        SysFreeString((ushort*)*(int*)(nint)e);
    }

    /// <summary>
    /// Passes the numeric resource id straight to aht; the string-name overload does the same with
    /// lpszRes.
    /// </summary>
    public static unsafe int UpdateRegistryFromResourceS(ATL.CComModule* e, uint nResID, int bRegister, ATL._ATL_REGMAP_ENTRY* pMapEntries)
    {
        return aht((ATL.CAtlModule*)e, nResID, bRegister, pMapEntries);
    }

    /// <summary>
    /// The buffer field is zeroed before FastStringReset, so Reset finds no old buffer to delete.
    /// The result is a zero-filled 1000-byte buffer with capacity 1000 at offset 4.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe CFastString* FastStringCtor(CFastString* p0)
    {
        *(int*)(nint)p0 = 0;
        FastStringReset(p0);
        return p0;
    }

    /// <summary>
    /// sValue is copied with strcpy into the fresh 1000-byte buffer without a length check, so it
    /// must be shorter than 1000 bytes.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe CFastString* FastStringCtor(CFastString* p0, sbyte* sValue)
    {
        *(int*)(nint)p0 = 0;
        FastStringReset(p0);
        strcpy((sbyte*)*(int*)(nint)p0, sValue);
        return p0;
    }

    /// <summary>
    /// Deletes the buffer at offset 0 if one was allocated.
    /// </summary>
    public static unsafe void FastStringDtor(CFastString* e)
    {
        uint num = (uint)(*(int*)(nint)e);
        if (num != 0u)
        {
            delete((void*)num);
        }
    }

    /// <summary>
    /// Always returns 1, whatever FastStringConcat does.
    /// </summary>
    public static unsafe int FastStringAppend(CFastString* p0, sbyte* sValue)
    {
        FastStringConcat(p0, sValue);
        return 1;
    }

    /// <summary>
    /// The space needed is the current length plus the appended length plus 5. When that exceeds
    /// the capacity at offset 4, the text is saved in a temporary array, the capacity grows in
    /// steps of 1000 until it covers the need, the old buffer is replaced by one of the new size,
    /// and the text is copied back. Capacity 1000 holding 990 characters with 20 more to add needs
    /// 1015, so capacity becomes 2000 before strcat appends.
    /// </summary>
    public static unsafe int FastStringConcat(CFastString* e, sbyte* sValue)
    {
        int num = (int)(strlen((sbyte*)*(int*)(nint)e) + strlen(sValue)) + 5;
        int num2 = *(int*)((nint)e + 4);
        if (num > num2)
        {
            sbyte* ptr = (sbyte*)NewArray((uint)num2);
            strcpy(ptr, (sbyte*)*(int*)(nint)e);
            if (num > *(int*)((nint)e + 4))
            {
                do
                {
                    *(int*)((nint)e + 4) = *(int*)((nint)e + 4) + 1000;
                }
                while (num > *(int*)((nint)e + 4));
            }

            delete((void*)*(int*)(nint)e);
            int num3 = (int)NewArray((uint)(*(int*)((nint)e + 4)));
            *(int*)(nint)e = num3;
            strcpy((sbyte*)num3, ptr);
            DeleteArray((void*)ptr);
        }

        strcat((sbyte*)*(int*)(nint)e, sValue);
        return 1;
    }

    /// <summary>
    /// The temporary wide buffer holds one wide character per byte of capacity, room for the text
    /// plus its terminator. Code page 0 is passed, and the temporary is freed once SysAllocString
    /// has made the copy that is returned.
    /// </summary>
    public static unsafe ushort* FastStringToBSTR(CFastString* e)
    {
        ushort* ptr = (ushort*)NewArray((uint)(*(int*)((nint)e + 4) << 1));
        MultiByteToWideChar(0u, 0u, (sbyte*)*(int*)(nint)e, -1, ptr, *(int*)((nint)e + 4));
        ushort* bstr = SysAllocString(ptr);
        DeleteArray((void*)ptr);
        return bstr;
    }

    /// <summary>
    /// Discards any existing buffer and allocates a new 1000-byte one, zero-filled so it reads as
    /// an empty string. The capacity at offset 4 is reset to 1000, and the result is always 1.
    /// </summary>
    public static unsafe int FastStringReset(CFastString* p0)
    {
        uint num = (uint)(*(int*)(nint)p0);
        if (num != 0u)
        {
            delete((void*)num);
        }

        int num2 = (int)NewArray(1000u);
        *(int*)(nint)p0 = num2;
        *(int*)((nint)p0 + 4) = 1000;
        memset((void*)num2, 0, 1000u);
        return 1;
    }

    /// <summary>
    /// Returns the live buffer pointer. A later FastStringConcat that grows the buffer deletes the
    /// block it points to.
    /// </summary>
    public static unsafe sbyte* FastStringGet(CFastString* e)
    {
        return (sbyte*)*(int*)(nint)e;
    }

    /// <summary>
    /// Steps backwards from sHTML to the nearest '&gt;' (code 62) and returns the address just
    /// after it; if sHTML already points at '&gt;', the result is sHTML + 1. The walk has no lower
    /// bound, so a '&gt;' must exist at or before sHTML in the same buffer.
    /// </summary>
    public static unsafe sbyte* SkipBackToTagEnd(CImport* e, sbyte* sHTML)
    {
        if (*sHTML != 62)
        {
            sHTML = (sbyte*)((nint)sHTML - 1);
            while (*sHTML != 62)
            {
                sHTML = (sbyte*)((nint)sHTML - 1);
            }
        }

        return (sbyte*)((nint)sHTML + 1);
    }

    /// <summary>
    /// The flag lives at offset 424. GetImportFlag and SetImportFlag both always return 0.
    /// </summary>
    public static unsafe int GetImportFlag(CImport* e, int* pVal)
    {
        *pVal = *(int*)((nint)e + 424);
        return 0;
    }

    public static unsafe int SetImportFlag(CImport* e, int newVal)
    {
        *(int*)((nint)e + 424) = newVal;
        return 0;
    }

    /// <summary>
    /// Stores the six BSTR arguments, in argument order, into consecutive string fields from offset
    /// 428 to offset 448, each through aml. The method returns 0 whatever happens.
    /// </summary>
    public static unsafe int SetConnectionInfo(CImport* p0, ushort* bstrServerName, ushort* bstrDatabaseName, ushort* bstrSQLUserName, ushort* bstrSQLUserPassword, ushort* bstrUserName, ushort* bstrUserPassword)
    {
        void* e = (void*)((nint)p0 + 428);
        aml((ATL.i*)e, bstrServerName);
        void* e2 = (void*)((nint)p0 + 432);
        aml((ATL.i*)e2, bstrDatabaseName);
        void* e3 = (void*)((nint)p0 + 436);
        aml((ATL.i*)e3, bstrSQLUserName);
        void* e4 = (void*)((nint)p0 + 440);
        aml((ATL.i*)e4, bstrSQLUserPassword);
        void* e5 = (void*)((nint)p0 + 444);
        aml((ATL.i*)e5, bstrUserName);
        void* e6 = (void*)((nint)p0 + 448);
        aml((ATL.i*)e6, bstrUserPassword);
        return 0;
    }

    public static unsafe DraraDor.CDBConnection* GetConnection(CImport* e)
    {
        if (*(int*)((nint)e + 552) == 0)
        {
            int num = (int)@new(72u);
            DraraDor.CDBConnection* cDBConnection;
            bool constructed = false;
            try
            {
                if (num != 0)
                {
                    cDBConnection = xk((DraraDor.CDBConnection*)num);
                }
                else
                {
                    cDBConnection = null;
                }

                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)num);
                }
            }

            *(int*)((nint)e + 552) = (int)cDBConnection;
        }

        return (DraraDor.CDBConnection*)*(int*)((nint)e + 552);
    }

    /// <summary>
    /// Disconnects with bDisplayWaitToUser set to 1, destroys the object with xl, deletes it, and
    /// zeroes offset 552 so that GetConnection builds a new one. If Disconnect throws, both the
    /// object and the cached address are left unchanged.
    /// </summary>
    public static unsafe void CloseConnection(CImport* e)
    {
        uint num = (uint)(*(int*)((nint)e + 552));
        if (num != 0u)
        {
            Disconnect((DraraDor.CDBConnection*)num, 1);
            int num2 = *(int*)((nint)e + 552);
            if (num2 != 0)
            {
                xl((DraraDor.CDBConnection*)num2);
                delete((void*)num2);
            }

            *(int*)((nint)e + 552) = 0;
        }
    }

    /// <summary>
    /// Hands both strings to amy as their simple-string form; amy does the sharing or copying.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe ATL.i* CStringAssign(ATL.i* e, ATL.i* strSrc)
    {
        amy((ATL.u*)e, (ATL.u*)strSrc);
        return e;
    }

    public static unsafe ATL.i* CStringAppend(ATL.i* e, ATL.u* str)
    {
        amz((ATL.u*)e, str);
        return e;
    }

    /// <summary>
    /// Null pszSrc counts as length 0 through SafeStringLength in SimpleStringAppend.
    /// </summary>
    public static unsafe ATL.i* CStringAppend(ATL.i* e, sbyte* pszSrc)
    {
        SimpleStringAppend((ATL.u*)e, pszSrc);
        return e;
    }

    /// <summary>
    /// Compares the string's character pointer with psz2 using the multibyte-aware _mbscmp. Returns
    /// true only on an exact, case-sensitive match.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool CStringEquals(ATL.i* str1, sbyte* psz2)
    {
        return _mbscmp((byte*)*(int*)(nint)str1, (byte*)psz2) == 0;
    }

    public static unsafe void StringArrayDtor(ATL.dt* e)
    {
        StringArrayRemoveAll(e);
    }

    public static unsafe int StringArrayGetSize(ATL.dt* e)
    {
        return *(int*)((nint)e + 4);
    }

    /// <summary>
    /// The data pointer is at offset 0, the count at 4 and the capacity at 8. When the array is
    /// full, capacity becomes 1 if it was 0 and twice the count otherwise (1, 2, 4, 8), and realloc
    /// resizes to capacity*4 bytes. A failed realloc returns 0 and leaves the array untouched;
    /// otherwise the count rises and a copy of t is built in the new last slot.
    /// </summary>
    public static unsafe int StringArrayAdd(ATL.dt* p0, ATL.i* t)
    {
        int num3 = *(int*)((nint)p0 + 4);
        int num4;
        if (num3 == (num4 = *(int*)((nint)p0 + 8)))
        {
            int num;
            if (num4 == 0)
            {
                num = 1;
            }
            else
            {
                num = num3 << 1;
            }

            ATL.i* ptr = (ATL.i*)realloc((void*)*(int*)p0, (uint)(num << 2));
            if (ptr == null)
            {
                return 0;
            }

            *(int*)((nint)p0 + 8) = num;
            *(int*)p0 = (int)ptr;
        }

        *(int*)((nint)p0 + 4) = *(int*)((nint)p0 + 4) + 1;
        int num2 = *(int*)((nint)p0 + 4);
        StringArraySetAtIndex(p0, num2 - 1, t);
        return 1;
    }

    /// <summary>
    /// Destroys each stored string before freeing the block, then zeroes the pointer, count and
    /// capacity. An array with no storage only has its count and capacity reset.
    /// </summary>
    public static unsafe void StringArrayRemoveAll(ATL.dt* e)
    {
        if (*(int*)(nint)e != 0)
        {
            int num = 0;
            if (0 < *(int*)((nint)e + 4))
            {
                do
                {
                    CStringDtor((ATL.i*)(nint)(num * 4 + *(int*)(nint)e));
                    num++;
                }
                while (num < *(int*)((nint)e + 4));
            }

            free((void*)*(int*)(nint)e);
            *(int*)(nint)e = 0;
        }

        *(int*)((nint)e + 4) = 0;
        *(int*)((nint)e + 8) = 0;
    }

    /// <summary>
    /// nIndex must lie below the count at offset 4; the address is computed directly as data +
    /// nIndex*4.
    /// </summary>
    public static unsafe ATL.i* StringArrayGetAt(ATL.dt* e, int nIndex)
    {
        return (ATL.i*)(nint)(nIndex * 4 + *(int*)(nint)e);
    }

    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe ATL.i* CStringCtor(ATL.i* e, ATL.IAtlStringMgr* pStringMgr)
    {
        aki((ATL.u*)e, pStringMgr);
        return e;
    }

    public static unsafe ATL.u* SimpleStringAppend(ATL.u* p0, sbyte* pszSrc)
    {
        anh(p0, pszSrc, SafeStringLength(pszSrc));
        return p0;
    }

    public static unsafe int StringLength(sbyte* psz)
    {
        uint num;
        if (psz != null)
        {
            num = strlen(psz);
        }
        else
        {
            num = 0u;
        }

        return (int)num;
    }

    /// <summary>
    /// Copy-constructs t into raw slot memory at data + nIndex*4, and a zero slot address skips
    /// construction. If construction throws, the finally block calls WrapperDelete, which has
    /// nothing to release.
    /// </summary>
    public static unsafe void StringArraySetAtIndex(ATL.dt* e, int nIndex, ATL.i* t)
    {
        int num = nIndex * 4 + *(int*)(nint)e;
        bool constructed = false;
        try
        {
            if (num != 0)
            {
                WrapperCtor((ATL.dt.Wrapper*)num, t);
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                WrapperDelete((void*)num, (ATL.i*)(*(int*)(nint)e + nIndex * 4));
            }
        }
    }

    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe ATL.dt.Wrapper* WrapperCtor(ATL.dt.Wrapper* p0, ATL.i* _t)
    {
        CStringCtor((ATL.i*)p0, _t);
        return p0;
    }

    public static unsafe void WrapperDelete(void* place, ATL.i* item)
    {
    }

    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe ATL.i* CStringCtor(ATL.i* p0, ATL.i* strSrc)
    {
        SimpleStringCtor((ATL.u*)p0, (ATL.u*)strSrc);
        return p0;
    }

    /// <summary>
    /// The source header sits 16 bytes before its characters. anj receives that header, and the new
    /// string points 16 bytes past the header anj returns.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe ATL.u* SimpleStringCtor(ATL.u* p0, ATL.u* strSrc)
    {
        ATL.CStringData* p2 = (ATL.CStringData*)(*(int*)(nint)strSrc - 16);
        *(int*)(nint)p0 = (int)((nint)anj(p2) + 16);
        return p0;
    }

    /// <summary>
    /// Returns 0 for a null pointer instead of calling strlen on it.
    /// </summary>
    public static unsafe int SafeStringLength(sbyte* psz)
    {
        if (psz == null)
        {
            return 0;
        }

        return (int)strlen(psz);
    }

    public static void ThrowMemoryException()
    {
        afl(-2147024882);
    }

    /// <summary>
    /// Header fields, counted from the header start, are data length at 4, allocated length at 8
    /// and reference count at 12. OR-ing (1 - refs) with (alloc - nLength) is negative exactly when
    /// the data is shared or too small. With refs 1, alloc 100 and nLength 50 the result is 50, and
    /// the current buffer is returned unchanged.
    /// </summary>
    public static unsafe sbyte* SimpleStringGetBuffer(ATL.u* p0, int nLength)
    {
        ATL.CStringData* p2 = (ATL.CStringData*)(*(int*)(nint)p0 - 16);
        if ((1 - *(int*)((nint)p2 + 12) | *(int*)((nint)p2 + 8) - nLength) < 0)
        {
            SimpleStringPrepareWrite(p0, nLength);
        }

        return (sbyte*)*(int*)(nint)p0;
    }

    /// <summary>
    /// The request is first raised to at least the current length, so no characters are lost, and
    /// shared data goes to anp. Otherwise a buffer that is too small grows to alloc + 1024 when
    /// alloc exceeds 1024, or to double, and up to nLength if that is still short. Alloc 100 with
    /// nLength 150 gives 200, 2000 with 2500 gives 3024, and 100 with 500 gives 500.
    /// </summary>
    public static unsafe void SimpleStringPrepareWrite(ATL.u* e, int nLength)
    {
        ATL.CStringData* p = (ATL.CStringData*)(*(int*)(nint)e - 16);
        int dataLength = *(int*)((nint)p + 4);
        if (dataLength > nLength)
        {
            nLength = dataLength;
        }

        if (*(int*)((nint)p + 12) > 1)
        {
            anp(e, nLength);
        }
        else
        {
            int allocLength = *(int*)((nint)p + 8);
            if (allocLength < nLength)
            {
                int newLength = allocLength;
                if (newLength > 1024)
                {
                    newLength = newLength + 1024;
                }
                else
                {
                    newLength = newLength << 1;
                }

                if (newLength < nLength)
                {
                    newLength = nLength;
                }

                anq(e, newLength);
            }
        }
    }

    /// <summary>
    /// Stores the chunk size at offset 28.
    /// </summary>
    public static unsafe void SetChunkSize(DraraDor.CDBConnection* e, int nChunkSize)
    {
        *(int*)((nint)e + 28) = nChunkSize;
    }

    /// <summary>
    /// The Set methods write into existing handle slots: password 44, username 40, DB password 52,
    /// DB username 48, database 60 and server 56. Each slot needs its handle from StringHandleCtor
    /// first. Only the slots from 48 to 60 feed GetTrackITConnection.
    /// </summary>
    public static unsafe void SetPassword(DraraDor.CDBConnection* p0, string gcsPassword)
    {
        _ = StringHandleAssign((o*)((nint)p0 + 44), gcsPassword);
    }

    public static unsafe void SetUsername(DraraDor.CDBConnection* p0, string gcsUsername)
    {
        _ = StringHandleAssign((o*)((nint)p0 + 40), gcsUsername);
    }

    public static unsafe void SetDBPassword(DraraDor.CDBConnection* p0, string gcsDBPassword)
    {
        _ = StringHandleAssign((o*)((nint)p0 + 52), gcsDBPassword);
    }

    public static unsafe void SetDBUsername(DraraDor.CDBConnection* p0, string gcsDBUsername)
    {
        _ = StringHandleAssign((o*)((nint)p0 + 48), gcsDBUsername);
    }

    public static unsafe void SetDatabase(DraraDor.CDBConnection* p0, string gcsDatabase)
    {
        _ = StringHandleAssign((o*)((nint)p0 + 60), gcsDatabase);
    }

    public static unsafe void SetServer(DraraDor.CDBConnection* p0, string gcsServer)
    {
        _ = StringHandleAssign((o*)((nint)p0 + 56), gcsServer);
    }

    /// <summary>
    /// Allocates the 12-byte shared record (BSTR at 0, cached narrow string at 4, reference count
    /// at 8) and converts s into it. If BstrDataCtor throws, the finally block deletes the raw
    /// memory. A failed allocation stores null and then calls _com_issue_error with -2147024882.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe _bstr_t* BstrCtor(_bstr_t* p0, sbyte* s)
    {
        int num = (int)@new(12u);
        _bstr_t.Data_t* data_t;
        bool constructed = false;
        try
        {
            if (num != 0)
            {
                data_t = BstrDataCtor((_bstr_t.Data_t*)num, s);
            }
            else
            {
                data_t = null;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)num);
            }
        }

        *(int*)(nint)p0 = (int)data_t;
        if (data_t == null)
        {
            _com_issue_error(-2147024882);
        }

        return p0;
    }

    /// <summary>
    /// Starts with no cached narrow copy and one reference, then converts s into a new BSTR with
    /// ConvertStringToBSTR.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe _bstr_t.Data_t* BstrDataCtor(_bstr_t.Data_t* p0, sbyte* s)
    {
        *(int*)((nint)p0 + 4) = 0;
        *(int*)((nint)p0 + 8) = 1;
        int value = (int)ConvertStringToBSTR(s);
        *(int*)(nint)p0 = value;
        return p0;
    }

    /// <summary>
    /// Builds the concatenation into a new record before releasing the old one, so s may be the
    /// same object as e and is still read intact. The old record is released with BstrFree, and the
    /// new one is installed with a count of 1.
    /// </summary>
    public static unsafe _bstr_t* BstrAppend(_bstr_t* e, _bstr_t* s)
    {
        int num = (int)@new(12u);
        _bstr_t.Data_t* value;
        bool constructed = false;
        try
        {
            if (num != 0)
            {
                value = BstrDataCtor((_bstr_t.Data_t*)num, e, s);
            }
            else
            {
                value = null;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)num);
            }
        }

        if (value == null)
        {
            _com_issue_error(-2147024882);
        }

        BstrFree(e);
        *(int*)(nint)e = (int)value;
        return e;
    }

    /// <summary>
    /// Allocates (len1 + len2) * 2 bytes, since &lt;&lt; binds after +. A null BSTR is accepted
    /// when both lengths are 0; a null for a nonzero total reports -2147024882. s1 is copied with
    /// its terminator, then s2 starts at byte len1*2, overwriting that terminator and bringing its
    /// own. For "ab" and "cde", 6 bytes go to offset 0 and 8 bytes to offset 4, ending with the
    /// terminator at byte 10.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe _bstr_t.Data_t* BstrDataCtor(_bstr_t.Data_t* p0, _bstr_t* s1, _bstr_t* s2)
    {
        *(int*)((nint)p0 + 4) = 0;
        *(int*)((nint)p0 + 8) = 1;
        uint num = BstrLength(s1);
        uint num2 = BstrLength(s2);
        int num3 = (int)SysAllocStringByteLen(null, num + num2 << 1);
        *(int*)(nint)p0 = num3;
        if (num3 == 0)
        {
            if (num + num2 == 0u)
            {
                return p0;
            }

            _com_issue_error(-2147024882);
        }

        ushort* ptr = aof(s1);
        if (ptr != null)
        {
            memcpy((void*)*(int*)(nint)p0, (void*)ptr, num * 2u + 2u);
        }

        ushort* ptr2 = aof(s2);
        if (ptr2 != null)
        {
            memcpy((void*)((int)(num * 2u) + *(int*)(nint)p0), (void*)ptr2, num2 * 2u + 2u);
        }

        return p0;
    }

    /// <summary>
    /// Returns 0 when no record is attached, otherwise the record's character count.
    /// </summary>
    public static unsafe uint BstrLength(_bstr_t* e)
    {
        uint num = (uint)(*(int*)(nint)e);
        uint result;
        if (num != 0u)
        {
            result = BstrDataLength((_bstr_t.Data_t*)num);
        }
        else
        {
            result = 0u;
        }

        return result;
    }

    /// <summary>
    /// SysStringLen counts characters, not bytes. A null BSTR inside the record counts as 0.
    /// </summary>
    public static unsafe uint BstrDataLength(_bstr_t.Data_t* e)
    {
        uint num = (uint)(*(int*)(nint)e);
        uint result;
        if (num != 0u)
        {
            result = SysStringLen((ushort*)num);
        }
        else
        {
            result = 0u;
        }

        return result;
    }

    /// <summary>
    /// Drops this object's reference and zeroes the pointer, so a second BstrFree does nothing.
    /// </summary>
    public static unsafe void BstrFree(_bstr_t* e)
    {
        uint num = (uint)(*(int*)(nint)e);
        if (num != 0u)
        {
            BstrDataRelease((_bstr_t.Data_t*)num);
            *(int*)(nint)e = 0;
        }
    }

    /// <summary>
    /// Decrements the count at offset 8 atomically. At 0, both strings are freed, the record is
    /// deleted and 0 is returned; otherwise the count read back afterwards is returned, so 2
    /// references leave 1.
    /// </summary>
    public static unsafe uint BstrDataRelease(_bstr_t.Data_t* e)
    {
        _bstr_t.Data_t* ptr = (_bstr_t.Data_t*)((nint)e + 8);
        if (InterlockedDecrement((int*)ptr) == 0)
        {
            if (e != null)
            {
                BstrDataDtor(e);
                delete((void*)e);
            }

            return 0u;
        }

        return (uint)(*(int*)ptr);
    }

    /// <summary>
    /// Frees the BSTR with SysFreeString and the cached narrow copy at offset 4 with DeleteArray,
    /// each only if present.
    /// </summary>
    public static unsafe void BstrDataDtor(_bstr_t.Data_t* e)
    {
        uint num = (uint)(*(int*)(nint)e);
        if (num != 0u)
        {
            SysFreeString((ushort*)num);
        }

        uint num2 = (uint)(*(int*)((nint)e + 4));
        if (num2 != 0u)
        {
            DeleteArray((void*)num2);
        }
    }

    /// <summary>
    /// Converts the BSTR to a narrow string the first time it is requested and caches it at offset
    /// 4. Later calls return the same pointer, which BstrDataDtor frees.
    /// </summary>
    public static unsafe sbyte* BstrDataGetString(_bstr_t.Data_t* e)
    {
        if (*(int*)((nint)e + 4) == 0)
        {
            *(int*)((nint)e + 4) = (int)ConvertBSTRToString((ushort*)*(int*)(nint)e);
        }

        return (sbyte*)*(int*)((nint)e + 4);
    }

    /// <summary>
    /// A non-null pointer whose bits above the low 16 are all zero is treated as a string resource
    /// id rather than text: 0x0000007B loads resource string 123 and returns true. A real pointer,
    /// or null, returns false without loading.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool CStringCheckImplicitLoad(ATL.i* e, void* pv)
    {
        bool result = false;
        if (pv != null && (((nint)pv & -65536) == 0))
        {
            CStringLoadString(e, (uint)(ushort)(nint)pv);
            result = true;
        }

        return result;
    }

    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe ATL.i* CStringAssign(ATL.i* e, sbyte* pszSrc)
    {
        SimpleStringAssign((ATL.u*)e, pszSrc);
        return e;
    }

    /// <summary>
    /// Null pszSrc is passed to ank with length 0 through SafeStringLength.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe ATL.u* SimpleStringAssign(ATL.u* p0, sbyte* pszSrc)
    {
        ank(p0, pszSrc, SafeStringLength(pszSrc));
        return p0;
    }

    /// <summary>
    /// aos(nID, 0) chooses the module instance. If it returns null, the result is 0 and the string
    /// is untouched; otherwise aor loads from that instance.
    /// </summary>
    public static unsafe int CStringLoadString(ATL.i* e, uint nID)
    {
        HINSTANCE__* hInstance = aos(nID, 0);
        if (hInstance == null)
        {
            return 0;
        }

        return aor(e, hInstance, nID);
    }

    /// <summary>
    /// String resources are stored 16 to a block under resource type 6, and the block name is (id
    /// &gt;&gt; 4) + 1 passed as an integer resource name, so id 35 lies in block 3.
    /// FindResourceExA takes the type before the name, so 6 comes first here. aou receives the
    /// block and the original id.
    /// </summary>
    public static unsafe ATL.ATLSTRINGRESOURCEIMAGE* FindStringResource(HINSTANCE__* hInstance, uint id, ushort wLanguage)
    {
        HRSRC__* hRSRC = FindResourceExA(hInstance, (sbyte*)6, (sbyte*)(ushort)((id >> 4) + 1u), wLanguage);
        if (hRSRC == null)
        {
            return null;
        }

        return aou(hInstance, hRSRC, id);
    }

    /// <summary>
    /// FindResourceA takes the name before the type, so the block number comes first and type 6
    /// second. The lookup is otherwise the same as the language-specific overload.
    /// </summary>
    public static unsafe ATL.ATLSTRINGRESOURCEIMAGE* FindStringResource(HINSTANCE__* p0, uint id)
    {
        HRSRC__* ptr = FindResourceA(p0, (sbyte*)(ushort)((id >> 4) + 1u), (sbyte*)6);
        if (ptr == null)
        {
            return null;
        }

        return aou(p0, ptr, id);
    }

    /// <summary>
    /// Follows the same allocate, construct and failure pattern as the narrow-string constructor,
    /// but copies s as a wide string.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe _bstr_t* BstrCtor(_bstr_t* p0, ushort* s)
    {
        int num = (int)@new(12u);
        _bstr_t.Data_t* data_t;
        bool constructed = false;
        try
        {
            if (num != 0)
            {
                data_t = BstrDataCtor((_bstr_t.Data_t*)num, s);
            }
            else
            {
                data_t = null;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)num);
            }
        }

        *(int*)(nint)p0 = (int)data_t;
        if (data_t == null)
        {
            _com_issue_error(-2147024882);
        }

        return p0;
    }

    /// <summary>
    /// SysAllocString copies s. A null s yields a null BSTR and is accepted, while a null result
    /// for a non-null s reports -2147024882.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe _bstr_t.Data_t* BstrDataCtor(_bstr_t.Data_t* p0, ushort* s)
    {
        *(int*)((nint)p0 + 4) = 0;
        *(int*)((nint)p0 + 8) = 1;
        int value = (int)SysAllocString(s);
        *(int*)(nint)p0 = value;
        if (value == 0 && s != null)
        {
            _com_issue_error(-2147024882);
        }

        return p0;
    }

    /// <summary>
    /// Releases the current record before building a new one from s. s must therefore not be the
    /// BSTR owned by that record when this is its last reference.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe _bstr_t* BstrAssign(_bstr_t* p0, ushort* s)
    {
        BstrFree(p0);
        int num = (int)@new(12u);
        _bstr_t.Data_t* data_t;
        bool constructed = false;
        try
        {
            if (num != 0)
            {
                data_t = BstrDataCtor((_bstr_t.Data_t*)num, s);
            }
            else
            {
                data_t = null;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)num);
            }
        }

        *(int*)(nint)p0 = (int)data_t;
        if (data_t == null)
        {
            _com_issue_error(-2147024882);
        }

        return p0;
    }

    /// <summary>
    /// Starts with no record attached, which BstrLength reads as 0 and BstrFree skips.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe _bstr_t* BstrCtor(_bstr_t* e)
    {
        *(int*)(nint)e = 0;
        return e;
    }

    public static unsafe void BstrDtor(_bstr_t* e)
    {
        BstrFree(e);
    }

    /// <summary>
    /// Returns a new copy of the BSTR at offset 8, which the caller must free; a null field gives
    /// null. SetSourceField replaces that field through ComBSTRAssign.
    /// </summary>
    public static unsafe int GetSourceField(CLink* e, ushort** pVal)
    {
        *(int*)pVal = (int)ComBSTRCopy((ATL.CComBSTR*)((nint)e + 8));
        return 0;
    }

    public static unsafe int SetSourceField(CLink* e, ushort* newVal)
    {
        ComBSTRAssign((ATL.CComBSTR*)((nint)e + 8), newVal);
        return 0;
    }

    /// <summary>
    /// Uses the same scheme for the BSTR at offset 12, which SetTargetField replaces.
    /// </summary>
    public static unsafe int GetTargetField(CLink* e, ushort** pVal)
    {
        *(int*)pVal = (int)ComBSTRCopy((ATL.CComBSTR*)((nint)e + 12));
        return 0;
    }

    public static unsafe int SetTargetField(CLink* e, ushort* newVal)
    {
        ComBSTRAssign((ATL.CComBSTR*)((nint)e + 12), newVal);
        return 0;
    }

    /// <summary>
    /// Assigning the pointer already held is skipped, so the string is never freed before it would
    /// be copied. Otherwise the old BSTR is freed and either a copy of pSrc or 0 is stored. A
    /// failed copy leaves 0 stored and calls afl with -2147024882.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe ATL.CComBSTR* ComBSTRAssign(ATL.CComBSTR* p0, ushort* pSrc)
    {
        uint num = (uint)(*(int*)(nint)p0);
        if ((nint)pSrc != (nint)num)
        {
            SysFreeString((ushort*)num);
            if (pSrc != null)
            {
                int num2 = (int)SysAllocString(pSrc);
                *(int*)(nint)p0 = num2;
                if (num2 == 0)
                {
                    afl(-2147024882);
                }
            }
            else
            {
                *(int*)(nint)p0 = 0;
            }
        }

        return p0;
    }

    /// <summary>
    /// Copies by the byte length from SysStringByteLen, so embedded zero characters survive;
    /// SysAllocString would stop at the first one.
    /// </summary>
    public static unsafe ushort* ComBSTRCopy(ATL.CComBSTR* e)
    {
        uint num = (uint)(*(int*)(nint)e);
        ushort* result;
        if (num == 0u)
        {
            result = null;
        }
        else
        {
            result = SysAllocStringByteLen((sbyte*)*(int*)(nint)e, SysStringByteLen((ushort*)num));
        }

        return result;
    }

    public static unsafe int LinksGetCount(CLinks* e, int* pVal)
    {
        *pVal = (int)LinksVectorSize((std.af*)((nint)e + 8));
        return 0;
    }

    /// <summary>
    /// The element count is (last - first) / 4, with first at offset 4 and last at offset 8. With 3
    /// links stored, last is 12 bytes past first and the result is 3; an unallocated vector gives
    /// 0.
    /// </summary>
    public static unsafe uint LinksVectorSize(std.af* e)
    {
        uint num = (uint)(*(int*)((nint)e + 4));
        int num2;
        if (num == 0u)
        {
            num2 = 0;
        }
        else
        {
            num2 = *(int*)((nint)e + 8) - (int)num >> 2;
        }

        return (uint)num2;
    }

    /// <summary>
    /// Uses the same formula with the end pointer at offset 12, so it reports allocated slots
    /// rather than used ones.
    /// </summary>
    public static unsafe uint LinksVectorCapacity(std.af* e)
    {
        uint num = (uint)(*(int*)((nint)e + 4));
        int num2;
        if (num == 0u)
        {
            num2 = 0;
        }
        else
        {
            num2 = *(int*)((nint)e + 12) - (int)num >> 2;
        }

        return (uint)num2;
    }

    /// <summary>
    /// Constructs _Count copies of *_Val from _Ptr onward through apz and returns the address just
    /// past them, _Ptr + _Count.
    /// </summary>
    public static unsafe ILink** LinksVectorFill(std.af* e, ILink** _Ptr, uint _Count, ILink** _Val)
    {
        UninitializedFill(_Ptr, _Count, _Val, (std.ae*)e);
        return (ILink**)((int)(_Count * 4u) + (nint)_Ptr);
    }

    public static unsafe void UninitializedFill(ILink** _First, uint _Count, ILink** _Val, std.ae* _Al)
    {
        std._Nonscalar_ptr_iterator_tag nonscalar_ptr_iterator_tag = default(std._Nonscalar_ptr_iterator_tag);
        apz(_First, _Count, _Val, _Al, nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Converts only when the status at offset 8 is 0. A nonzero status, or a failing
    /// VariantTimeToSystemTime, returns false, and sysTime then cannot be relied on.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool DateGetAsSystemTime(ATL.COleDateTime* e, _SYSTEMTIME* sysTime)
    {
        int result;
        if (*(int*)((nint)e + 8) == 0 && VariantTimeToSystemTime(*(double*)(nint)e, sysTime) != 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }

        return (byte)result != 0;
    }

    /// <summary>
    /// Returns a new copy of the name at offset 12, which the caller must free; TableSetName
    /// replaces that field through ComBSTRAssign.
    /// </summary>
    public static unsafe int TableGetName(CTable* e, ushort** pVal)
    {
        *(int*)pVal = (int)ComBSTRCopy((ATL.CComBSTR*)((nint)e + 12));
        return 0;
    }

    public static unsafe int TableSetName(CTable* e, ushort* newVal)
    {
        ComBSTRAssign((ATL.CComBSTR*)((nint)e + 12), newVal);
        return 0;
    }

    /// <summary>
    /// TableCtor does not set the id at offset 8, so it must be assigned with TableSetId before it
    /// is read.
    /// </summary>
    public static unsafe int TableGetId(CTable* e, int* pVal)
    {
        *pVal = *(int*)((nint)e + 8);
        return 0;
    }

    public static unsafe int TableSetId(CTable* e, int newVal)
    {
        *(int*)((nint)e + 8) = newVal;
        return 0;
    }

    public static unsafe int TablesGetCount(CTables* e, int* pVal)
    {
        *pVal = (int)TablesVectorSize((std.ad*)((nint)e + 8));
        return 0;
    }

    /// <summary>
    /// Uses the same (last - first) / 4 count as LinksVectorSize, applied to the table vector.
    /// </summary>
    public static unsafe uint TablesVectorSize(std.ad* e)
    {
        uint num = (uint)(*(int*)((nint)e + 4));
        int num2;
        if (num == 0u)
        {
            num2 = 0;
        }
        else
        {
            num2 = *(int*)((nint)e + 8) - (int)num >> 2;
        }

        return (uint)num2;
    }

    public static unsafe uint TablesVectorCapacity(std.ad* e)
    {
        uint num = (uint)(*(int*)((nint)e + 4));
        int num2;
        if (num == 0u)
        {
            num2 = 0;
        }
        else
        {
            num2 = *(int*)((nint)e + 12) - (int)num >> 2;
        }

        return (uint)num2;
    }

    /// <summary>
    /// Fills _Count table pointers with *_Val through apz and returns _Ptr + _Count.
    /// </summary>
    public static unsafe ITable** TablesVectorFill(std.ad* e, ITable** _Ptr, uint _Count, ITable** _Val)
    {
        UninitializedFill(_Ptr, _Count, _Val, (std.ac*)e);
        return (ITable**)((int)(_Count * 4u) + (nint)_Ptr);
    }

    public static unsafe void UninitializedFill(ITable** _First, uint _Count, ITable** _Val, std.ac* _Al)
    {
        std._Nonscalar_ptr_iterator_tag nonscalar_ptr_iterator_tag = default(std._Nonscalar_ptr_iterator_tag);
        apz(_First, _Count, _Val, _Al, nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Returns 0 for every message, so the dialog manager applies its default handling to all of
    /// them.
    /// </summary>
    public static unsafe int DlgProgressProc(HWND__* hDlg, uint iMsg, uint wParam, int lParam)
    {
        return 0;
    }

    /// <summary>
    /// Marshal.StringToHGlobalAnsi allocates a new ANSI copy of the string. The caller owns that
    /// memory and must release it with FreeHGlobalString; a null string gives a null pointer.
    /// </summary>
    public static unsafe sbyte* ConvertStringToLPCTSTR(string gcString)
    {
        nint num = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(gcString);
        nint intPtr = num;
        return (sbyte*)(void*)(IntPtr)intPtr;
    }

    /// <summary>
    /// Releases a pointer from ConvertStringToLPCTSTR with Marshal.FreeHGlobal. It must not be
    /// given memory from any other allocator.
    /// </summary>
    public static unsafe void FreeHGlobalString(sbyte* lpsString)
    {
        nint num = default(nint);
        num = new System.IntPtr(lpsString);
        System.Runtime.InteropServices.Marshal.FreeHGlobal((System.IntPtr)num);
    }
}
