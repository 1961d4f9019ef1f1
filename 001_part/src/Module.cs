/*
 * Provides the native plumbing for a COM component. It declares extern entry points into the C
 * runtime and into the Win32 registry, resource, locale and OLE APIs, and adds helpers that
 * construct, copy and destroy objects by reading and writing fixed byte offsets, with each pointer
 * kept in a 4-byte int slot. Each constructor helper places fields at offsets that its matching
 * destroy, lock or accessor helper later reads, so the two must agree. Strings are held in
 * reference-counted 12-byte blocks that contain a BSTR, a cached narrow copy and a count; owners
 * share a block, and it is freed when the count reaches zero. Failures become HRESULTs that are
 * either returned or passed to _com_issue_error or sn. UpgradeDatabase is where the native
 * arguments cross into managed types: it builds an encrypted connection description and hands it
 * to CDatabase.Upgrade.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Privotia.Shared;
using Privotia.TrackITAPI;

internal static partial class Module
{
    /// <summary>
    /// The extern declarations take only pointers, integers and doubles. ANSI text is passed as
    /// sbyte*, UTF-16 text as ushort*, and handles as pointers to opaque structs. Where a routine
    /// expects a string, the caller must supply a valid NUL-terminated buffer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int memcmp(void* p0, void* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint strlen(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* memcpy(void* p0, void* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* memmove(void* p0, void* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int InterlockedExchange(int* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint GetACP();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetLocaleInfoA(uint p0, uint p1, sbyte* p2, int p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint GetThreadLocale();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetVersionExA(_OSVERSIONINFOA* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, ushort* p4, int p5);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int WideCharToMultiByte(uint p0, uint p1, ushort* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int lstrlenW(ushort* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* memset(void* p0, int p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* malloc(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void free(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint GetLastError();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SysFreeString(ushort* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* @new(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RegDeleteKeyA(HKEY__* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RegDeleteValueA(HKEY__* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RegCloseKey(HKEY__* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RegCreateKeyExA(HKEY__* p0, sbyte* p1, uint p2, sbyte* p3, uint p4, uint p5, _SECURITY_ATTRIBUTES* p6, HKEY__** p7, uint* p8);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RegOpenKeyExA(HKEY__* p0, sbyte* p1, uint p2, uint p3, HKEY__** p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RegSetValueExA(HKEY__* p0, sbyte* p1, uint p2, uint p3, byte* p4, uint p5);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int lstrlenA(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int lstrcmpiA(sbyte* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* CharNextA(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* CoTaskMemAlloc(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CoTaskMemFree(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* CoTaskMemRealloc(void* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RegQueryInfoKeyA(HKEY__* p0, sbyte* p1, uint* p2, uint* p3, uint* p4, uint* p5, uint* p6, uint* p7, uint* p8, uint* p9, uint* p10, _FILETIME* p11);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe ushort* SysAllocString(ushort* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* lstrcpyA(sbyte* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int LoadTypeLib(ushort* p0, ITypeLib** p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* lstrcatA(sbyte* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* PathFindExtensionA(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint GetModuleFileNameA(HINSTANCE__* p0, sbyte* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DeleteArray(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RegEnumKeyExA(HKEY__* p0, uint p1, sbyte* p2, uint* p3, uint* p4, sbyte* p5, uint* p6, _FILETIME* p7);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int DisableThreadLibraryCalls(HINSTANCE__* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int InterlockedIncrement(int* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int __CxxQueryExceptionSize();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxDetectRethrow(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int InterlockedDecrement(int* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CoCreateInstance(_GUID* p0, IUnknown* p1, uint p2, _GUID* p3, void** p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* lstrcpynA(sbyte* p0, sbyte* p1, int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int UnRegisterTypeLib(_GUID* p0, ushort p1, ushort p2, uint p3, int p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RegisterTypeLib(ITypeLib* p0, ushort* p1, ushort* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int StringFromGUID2(_GUID* p0, ushort* p1, int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* realloc(void* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* NewArray(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int VarUI4FromStr(ushort* p0, uint p1, uint p2, uint* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int IsDBCSLeadByte(byte p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyException(exception* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int LoadRegTypeLib(_GUID* p0, ushort p1, ushort p2, uint p3, ITypeLib** p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint SysStringLen(ushort* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int FreeLibrary(HINSTANCE__* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint SizeofResource(HINSTANCE__* p0, HRSRC__* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* LoadResource(HINSTANCE__* p0, HRSRC__* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HRSRC__* FindResourceA(HINSTANCE__* p0, sbyte* p1, sbyte* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HINSTANCE__* LoadLibraryExA(sbyte* p0, void* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SpecialName]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe exception* CopyException(exception* p0, exception* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* strcpy(sbyte* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* strcat(sbyte* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe byte* _mbsnbcpy(byte* p0, byte* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe byte* _mbsstr(byte* p0, byte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* LockResource(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HRSRC__* FindResourceExA(HINSTANCE__* p0, sbyte* p1, sbyte* p2, ushort p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HINSTANCE__* GetHInstanceAt(ATL.CAtlBaseModule* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint SysStringByteLen(ushort* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe ushort* SysAllocStringByteLen(sbyte* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe ushort* SysAllocStringLen(ushort* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint GetFileAttributesA(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern double floor(double p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern double fabs(double p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void _com_issue_errorex(int p0, IUnknown* p1, _GUID* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _com_issue_error(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int _vscprintf(sbyte* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int vsprintf(sbyte* p0, sbyte* p1, sbyte* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe ushort* ConvertStringToBSTR(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* ConvertBSTRToString(ushort* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void VariantInit(tagVARIANT* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int VariantClear(tagVARIANT* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int OleRun(IUnknown* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CLSIDFromProgID(ushort* p0, _GUID* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CLSIDFromString(ushort* p0, _GUID* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int MessageBoxA(HWND__* p0, sbyte* p1, sbyte* p2, uint p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe ushort* wcscpy(ushort* p0, ushort* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe ushort* wcsstr(ushort* p0, ushort* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* _itoa(int p0, sbyte* p1, int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int wcsicmp(ushort* p0, ushort* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void GetLocalTime(_SYSTEMTIME* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int FreeResource(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SendMessageA(HWND__* p0, uint p1, uint p2, int p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int atoi(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int LoadStringA(HINSTANCE__* p0, uint p1, sbyte* p2, int p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int wcscmp(ushort* p0, ushort* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* LocalFree(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ComModuleServerHelper(void* p0, uint p1, void* p2);

    /// <summary>
    /// Passes the module to uh as its CAtlModule part; the pointer cast relies on that part
    /// starting at offset 0.
    /// </summary>
    public static unsafe void DestroyModule(ATL.CComModule* h)
    {
        uh((ATL.CAtlModule*)h);
    }

    public static unsafe sbyte* GetNoName()
    {
        return null;
    }

    /// <summary>
    /// Always reports exactly one type information by writing 1 through pctinfo and returns 0
    /// (S_OK). pctinfo is written without a null check, so it must be valid.
    /// </summary>
    public static unsafe int GetTypeInfoCount(ATL.b* h, uint* pctinfo)
    {
        *pctinfo = 1;
        return 0;
    }

    public static unsafe void DestroySqlServerPtr(d* h)
    {
        re(h);
    }

    /// <summary>
    /// Chooses the lookup by whether an object pointer was supplied: null goes to rk with a null
    /// object, anything else goes to rl. The HRESULT from whichever one ran is returned unchanged.
    /// </summary>
    public static unsafe int InternalQueryInterface(void* pv, _GUID* riid, void** ppv)
    {
        int hr;
        if (pv == null)
        {
            hr = rk(null, riid, ppv);
        }
        else
        {
            hr = rl(pv, riid, ppv);
        }
        return hr;
    }

    /// <summary>
    /// The critical-section holder sits 4 bytes into the class factory, so that address is passed
    /// on. A null factory is mapped to a null holder rather than to address 4.
    /// </summary>
    public static unsafe void DestroyClassFactory(ATL.CComClassFactory* h)
    {
        byte* lockHolder;
        if (h == null)
        {
            lockHolder = null;
        }
        else
        {
            lockHolder = (byte*)h + 4;
        }
        DestroyCriticalSectionHolder((ATL.j*)lockHolder);
    }

    /// <summary>
    /// Lays out the holder as a 4-byte int at offset 0, cleared to 0, followed by an auto critical
    /// section at offset 4 that is zeroed and initialized in place. DestroyCriticalSectionHolder
    /// later deletes the section at that same offset.
    /// </summary>
    [SpecialName]
    public static unsafe ATL.j* ConstructCriticalSectionHolder(ATL.j* h)
    {
        *(int*)h = 0;
        ConstructAutoCriticalSection((ATL.CComAutoCriticalSection*)((byte*)h + 4));
        return h;
    }

    public static unsafe void DestroyCriticalSectionHolder(ATL.j* h)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)h + 4));
    }

    /// <summary>
    /// Keeps the reference count as an int at offset 4 and raises it with a plain
    /// read-modify-write, unlike the module lock count, which uses InterlockedIncrement. Returns
    /// the new count.
    /// </summary>
    public static unsafe uint AddRef(ATL.g* h)
    {
        int* refCount = (int*)((byte*)h + 4);
        *refCount = *refCount + 1;
        return (uint)*refCount;
    }

    /// <summary>
    /// Lowers the count at offset 4 and returns the new value. When it reaches 0, rr runs on the
    /// object and the object is then freed with delete. For example, a count of 2 becomes 1 and the
    /// object lives; a count of 1 becomes 0 and it is destroyed. Callers must not touch the object
    /// after a 0 return.
    /// </summary>
    public static unsafe uint Release(ATL.g* h)
    {
        int* refCount = (int*)((byte*)h + 4);
        *refCount = *refCount - 1;
        uint count = (uint)*refCount;
        if (count == 0 && h != null)
        {
            rr(h);
            delete(h);
        }
        return count;
    }

    /// <summary>
    /// Uses the same counting scheme as the ATL.g pair: the count is an int at offset 4, increased
    /// without interlocking.
    /// </summary>
    public static unsafe uint AddRef(ATL.i* h)
    {
        int* refCount = (int*)((byte*)h + 4);
        *refCount = *refCount + 1;
        return (uint)*refCount;
    }

    /// <summary>
    /// Same release sequence as the ATL.g overload, except that rw runs before delete when the
    /// count drops to 0.
    /// </summary>
    public static unsafe uint Release(ATL.i* h)
    {
        int* refCount = (int*)((byte*)h + 4);
        *refCount = *refCount - 1;
        uint count = (uint)*refCount;
        if (count == 0 && h != null)
        {
            rw(h);
            delete(h);
        }
        return count;
    }

    /// <summary>
    /// Reinterprets the pointer as a CSQLServer at the same address and hands it to sd.
    /// </summary>
    public static unsafe void DestroySqlServerObject(ATL.k* h)
    {
        sd((CSQLServer*)h);
    }

    /// <summary>
    /// Enters the critical section and turns a structured exception raised by EnterCriticalSection
    /// into an HRESULT rather than letting it propagate. A return of 0 means the section is now
    /// held by this thread.
    /// </summary>
    public static unsafe int LockCriticalSection(ATL.CComCriticalSection* h)
    {
        int hr = 0;
        try
        {
            EnterCriticalSection((_RTL_CRITICAL_SECTION*)h);
        }
        catch
        {
            // The status code -1073741801 (STATUS_NO_MEMORY) becomes E_OUTOFMEMORY (-2147024882);
            // any other exception code becomes E_FAIL (-2147467259).
            if (-1073741801 != Marshal.GetExceptionCode())
            {
                hr = -2147467259;
            }
            else
            {
                hr = -2147024882;
            }
        }
        return hr;
    }

    /// <summary>
    /// The auto critical section begins with the 24-byte RTL critical section, so it can be deleted
    /// in place with no offset.
    /// </summary>
    public static unsafe void DestroyAutoCriticalSection(ATL.CComAutoCriticalSection* h)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)h);
    }

    /// <summary>
    /// Zeroes the 24 bytes of the section and then initializes them. A negative HRESULT from
    /// InitCriticalSection is passed to sn instead of being returned, because this constructor
    /// returns the object pointer.
    /// </summary>
    [SpecialName]
    public static unsafe ATL.CComAutoCriticalSection* ConstructAutoCriticalSection(ATL.CComAutoCriticalSection* h)
    {
        memset(h, 0, 24u);
        int hr = InitCriticalSection((ATL.CComCriticalSection*)h);
        if (hr < 0)
        {
            sn(hr);
        }
        return h;
    }

    /// <summary>
    /// Only zeroes the 24 bytes. Unlike the auto variant, it leaves initialization to a later
    /// InitCriticalSection call, which must happen before LockCriticalSection is used on it.
    /// </summary>
    [SpecialName]
    public static unsafe ATL.CComCriticalSection* ConstructCriticalSection(ATL.CComCriticalSection* h)
    {
        memset(h, 0, 24u);
        return h;
    }

    /// <summary>
    /// Uses the same exception-to-HRESULT mapping as LockCriticalSection: an out-of-memory status
    /// inside InitializeCriticalSection returns E_OUTOFMEMORY, and any other exception returns
    /// E_FAIL.
    /// </summary>
    public static unsafe int InitCriticalSection(ATL.CComCriticalSection* h)
    {
        int hr = 0;
        try
        {
            InitializeCriticalSection((_RTL_CRITICAL_SECTION*)h);
        }
        catch
        {
            if (-1073741801 != Marshal.GetExceptionCode())
            {
                hr = -2147467259;
            }
            else
            {
                hr = -2147024882;
            }
        }
        return hr;
    }

    /// <summary>
    /// The lock object holds a critical-section pointer as an int at offset 0 and a locked flag
    /// byte at offset 4. The section is left only when the flag is set, and the flag is then
    /// cleared, so a second call does nothing.
    /// </summary>
    public static unsafe void UnlockCritSecLock(ATL.l* h)
    {
        if (*((byte*)h + 4) != 0)
        {
            LeaveCriticalSection((_RTL_CRITICAL_SECTION*)(*(int*)h));
            *((sbyte*)h + 4) = 0;
        }
    }

    /// <summary>
    /// The flag at offset 4 is set only after the lock succeeds. A failed lock therefore returns
    /// its negative HRESULT with the flag unchanged, and UnlockCritSecLock will not leave a section
    /// that was never entered.
    /// </summary>
    public static unsafe int LockCritSecLock(ATL.l* h)
    {
        int hr = LockCriticalSection((ATL.CComCriticalSection*)(*(int*)h));
        if (hr < 0)
        {
            return hr;
        }
        *((sbyte*)h + 4) = 1;
        return 0;
    }

    /// <summary>
    /// Compares the two 16-byte GUIDs as four 4-byte words and stops at the first difference.
    /// Returns 1 when all four match and 0 otherwise, the same answer IsEqualGUID's memcmp gives.
    /// </summary>
    public static unsafe int InlineIsEqualGUID(_GUID* rguid1, _GUID* rguid2)
    {
        int num;
        if (*(int*)rguid1 == *(int*)rguid2 && *(int*)((byte*)rguid1 + 4) == *(int*)((byte*)rguid2 + 4) && *(int*)((byte*)rguid1 + 8) == *(int*)((byte*)rguid2 + 8) && *(int*)((byte*)rguid1 + 12) == *(int*)((byte*)rguid2 + 12))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return num;
    }

    /// <summary>
    /// Returns 3, which MultiByteToWideChar and WideCharToMultiByte read as the current thread's
    /// ANSI code page (CP_THREAD_ACP). Conversions therefore follow the thread locale rather than
    /// the system default.
    /// </summary>
    public static uint GetConversionCodePage()
    {
        return 3u;
    }

    /// <summary>
    /// Converts NUL-terminated ANSI text into the caller's buffer; a source length of -1 makes
    /// MultiByteToWideChar include the terminator. nChars is the buffer size in UTF-16 units. The
    /// first unit is cleared beforehand, so a conversion that writes nothing leaves an empty
    /// string. A null buffer yields null.
    /// </summary>
    public static unsafe ushort* AtlA2WHelper(ushort* lpw, sbyte* lpa, int nChars, uint acp)
    {
        if (lpw == null)
        {
            return null;
        }
        *lpw = 0;
        MultiByteToWideChar(acp, 0u, lpa, -1, lpw, nChars);
        return lpw;
    }

    /// <summary>
    /// Reads the interface pointer stored at offset 0 of lp and passes it to sw together with h.
    /// Returns h so assignments can be chained.
    /// </summary>
    [SpecialName]
    public static unsafe ATL.t* AssignComPtr(ATL.t* h, ATL.t* lp)
    {
        sw((ATL.u*)h, *(int*)lp);
        return h;
    }

    public static unsafe void DestroyComPtr(ATL.t* h)
    {
        su((ATL.u*)h);
    }

    public static unsafe void DestroyComPtrBase(ATL.v* h)
    {
        sy((ATL.c*)h);
    }

    /// <summary>
    /// The first 4 bytes hold a BSTR, which is released with SysFreeString. ConstructStringDispId
    /// sets that slot to 0, so destroying an entry that was never assigned passes null.
    /// </summary>
    public static unsafe void DestroyStringDispId(ATL.CComTypeInfoHolder.stringdispid* h)
    {
        SysFreeString((ushort*)(*(int*)h));
    }

    /// <summary>
    /// Frees the BSTR held in the first 4 bytes. The slot is not reset, so the object must not be
    /// used after this call.
    /// </summary>
    public static unsafe void DestroyComBstr(ATL.CComBSTR* h)
    {
        SysFreeString((ushort*)(*(int*)h));
    }

    [SpecialName]
    public static unsafe ATL.CComTypeInfoHolder.stringdispid* ConstructStringDispId(ATL.CComTypeInfoHolder.stringdispid* h)
    {
        *(int*)h = 0;
        return h;
    }

    /// <summary>
    /// Compares all 16 bytes with memcmp; returns 1 when they are equal and 0 otherwise.
    /// </summary>
    public static unsafe int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
    {
        return memcmp(rguid1, rguid2, 16u) == 0 ? 1 : 0;
    }

    public static unsafe void DestroyWrapper(ATL.x* h)
    {
        tl((ATL.y*)h);
    }

    /// <summary>
    /// Mirrors AtlA2WHelper. A length of -1 makes WideCharToMultiByte include the terminator,
    /// nChars is the byte size of lpa, and the two null arguments leave default-character handling
    /// to the API.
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

    public static unsafe void DestroyRegKey(ATL.CRegKey* h)
    {
        CloseRegKey(h);
    }

    /// <summary>
    /// The HKEY is kept in the first 4 bytes. A zero slot means no key is open, and 0
    /// (ERROR_SUCCESS) is returned. Otherwise RegCloseKey's result is returned and the slot is
    /// cleared, so closing twice calls RegCloseKey only once.
    /// </summary>
    public static unsafe int CloseRegKey(ATL.CRegKey* h)
    {
        int result = 0;
        uint key = (uint)(*(int*)h);
        if (key != 0)
        {
            result = RegCloseKey((HKEY__*)key);
            *(int*)h = 0;
        }
        return result;
    }

    public static unsafe void DestroyHolder(ATL.ae* h)
    {
        tu((ATL.af*)h);
    }

    /// <summary>
    /// Maps GetLastError's code to an HRESULT. Codes that are 0 or have the top bit set pass
    /// through unchanged; others keep their low 16 bits and have 0x80070000 ORed in. For example,
    /// error 5 becomes 0x80070005, which is -2147024891 as an int.
    /// </summary>
    public static int HResultFromLastError()
    {
        uint error = GetLastError();
        uint hr;
        if ((int)error <= 0)
        {
            hr = error;
        }
        else
        {
            hr = error & 65535u | 2147942400u;
        }
        return (int)hr;
    }

    /// <summary>
    /// Copies the string and its terminator in one memcpy. lstrlenW gives the character count, each
    /// unit is 2 bytes and the extra 2 bytes carry the NUL, so "ab" copies 6 bytes. dest must hold
    /// that many bytes and must not overlap src.
    /// </summary>
    public static unsafe ushort* ocscpy(ushort* dest, ushort* src)
    {
        return (ushort*)memcpy(dest, src, (uint)(lstrlenW(src) * 2 + 2));
    }

    /// <summary>
    /// Walks the path one UTF-16 unit at a time and remembers the position just after the last
    /// backslash (92), slash (47) or colon (58). The byte difference is shifted right by 1 to give
    /// a character index. For C:\dir\a.txt the last separator is at index 6, so 7 is returned. An
    /// empty path, or one with no separator, returns 0.
    /// </summary>
    public static unsafe uint FindFileNameOffset(ushort* lpszPathName)
    {
        ushort* fileName = lpszPathName;
        ushort* current = lpszPathName;
        if (*lpszPathName != 0)
        {
            ushort* next;
            do
            {
                next = CharNextO(current);
                ushort ch = *current;
                if (ch == 92 || ch == 47 || ch == 58)
                {
                    fileName = next;
                }
                current = next;
            }
            while (*next != 0);
        }
        return (uint)(int)((byte*)fileName - (byte*)lpszPathName >> 1);
    }

    /// <summary>
    /// Advances one UTF-16 unit but stays on the terminator, so loops driven by it stop at the end.
    /// A surrogate pair counts as two characters.
    /// </summary>
    public static unsafe ushort* CharNextO(ushort* lp)
    {
        ushort* next;
        if (*lp != 0)
        {
            next = lp + 1;
        }
        else
        {
            next = lp;
        }
        return next;
    }

    /// <summary>
    /// Reads the lock count at offset 8 with a plain load. This is the same field that
    /// IncrementLockCount and DecrementLockCount change atomically.
    /// </summary>
    public static unsafe int GetLockCount(ATL.CAtlModule* h)
    {
        return *(int*)((byte*)h + 8);
    }

    public static void DoNothing([MarshalAs(UnmanagedType.U1)] bool unused)
    {
    }

    public static unsafe ATL._ATL_CATMAP_ENTRY* GetCategoryMap()
    {
        return null;
    }

    public static unsafe void DestroyModule(ATL.ad* h)
    {
        uh((ATL.CAtlModule*)h);
    }

    /// <summary>
    /// Builds the module by constructing its CAtlModule part in place at the same address.
    /// </summary>
    [SpecialName]
    public static unsafe ATL.ad* ConstructModule(ATL.ad* h)
    {
        ConstructAtlModule((ATL.CAtlModule*)h);
        return h;
    }

    /// <summary>
    /// Lays out the module as follows: a block at offset 4 whose first int is set to 36, zeroed
    /// ints at offsets 8 and 12, a critical section at offset 16, and a zeroed int at offset 40.
    /// The address is stored in er. When the critical section fails to initialize, fi is set to
    /// true; the failure is recorded there rather than returned.
    /// </summary>
    [SpecialName]
    public static unsafe ATL.CAtlModule* ConstructAtlModule(ATL.CAtlModule* h)
    {
        ATL.CAtlModule* moduleInfo = (ATL.CAtlModule*)((byte*)h + 4);
        ConstructModule70((ATL._ATL_MODULE70*)moduleInfo);
        *(int*)moduleInfo = 36;
        *(int*)((byte*)h + 12) = 0;
        *(int*)((byte*)h + 8) = 0;
        er = h;
        // ConstructModule70 zeroes module offsets 16 through 39, so the 24-byte critical section
        // at offset 16 is already cleared when it is initialized here.
        if (InitCriticalSection((ATL.CComCriticalSection*)((byte*)h + 16)) < 0)
        {
            fi = true;
        }
        *(int*)((byte*)h + 40) = 0;
        return h;
    }

    /// <summary>
    /// Zeroes 24 bytes starting 12 bytes into the block and leaves the first 12 bytes to the
    /// caller; ConstructAtlModule writes the first int afterwards.
    /// </summary>
    [SpecialName]
    public static unsafe ATL._ATL_MODULE70* ConstructModule70(ATL._ATL_MODULE70* h)
    {
        memset((byte*)h + 12, 0, 24u);
        return h;
    }

    /// <summary>
    /// InterlockedIncrement returns the new value, so the first lock on a count of 0 returns 1.
    /// </summary>
    public static unsafe int IncrementLockCount(ATL.CAtlModule* h)
    {
        return InterlockedIncrement((int*)((byte*)h + 8));
    }

    /// <summary>
    /// Returns the count after the decrement; 0 means no locks remain.
    /// </summary>
    public static unsafe int DecrementLockCount(ATL.CAtlModule* h)
    {
        return InterlockedDecrement((int*)((byte*)h + 8));
    }

    /// <summary>
    /// Both D overloads ignore their arguments and return E_FAIL (-2147467259) for any input. The
    /// overloads without D forward to ux instead.
    /// </summary>
    public static unsafe int UpdateRegistryFromResourceD(ATL.CComModule* h, uint nResID, int bRegister, ATL._ATL_REGMAP_ENTRY* pMapEntries)
    {
        return -2147467259;
    }

    public static unsafe int UpdateRegistryFromResourceD(ATL.CComModule* h, sbyte* lpszRes, int bRegister, ATL._ATL_REGMAP_ENTRY* pMapEntries)
    {
        return -2147467259;
    }

    /// <summary>
    /// Forwards the named resource to ux, with the module reinterpreted as its CAtlModule part.
    /// </summary>
    public static unsafe int UpdateRegistryFromResource(ATL.CComModule* h, sbyte* lpszRes, int bRegister, ATL._ATL_REGMAP_ENTRY* pMapEntries)
    {
        return ux((ATL.CAtlModule*)h, lpszRes, bRegister, pMapEntries);
    }

    /// <summary>
    /// Answers every interface request with E_NOTIMPL (-2147467263) and leaves ppvObject unwritten,
    /// so callers must not read it.
    /// </summary>
    public static unsafe int RegObjectQueryInterface(ATL.CRegObject* h, _GUID* riid, void** ppvObject)
    {
        return -2147467263;
    }

    /// <summary>
    /// AddRef reports 1 and Release reports 0 without keeping any count, so COM references do not
    /// govern this object's lifetime and neither call frees it.
    /// </summary>
    public static unsafe uint RegObjectAddRef(ATL.CRegObject* h)
    {
        return 1u;
    }

    public static unsafe uint RegObjectRelease(ATL.CRegObject* h)
    {
        return 0u;
    }

    /// <summary>
    /// The expansion vector sits 4 bytes into the object, and clearing replacements hands that
    /// address to vd.
    /// </summary>
    public static unsafe int RegObjectClearReplacements(ATL.CRegObject* h)
    {
        return vd((ATL.CExpansionVector*)((byte*)h + 4));
    }

    /// <summary>
    /// The map is three ints: a malloc'd key array at offset 0, a malloc'd value array at offset 4
    /// and an entry count at offset 8. Each array is freed only if present and its slot is zeroed,
    /// then the count is reset, so a second call finds null slots and frees nothing. The keys and
    /// values themselves are not freed here.
    /// </summary>
    public static unsafe void ClearMap(ATL.an* h)
    {
        uint keys = (uint)(*(int*)h);
        if (keys != 0)
        {
            free((void*)keys);
            *(int*)h = 0;
        }
        uint values = (uint)(*(int*)((byte*)h + 4));
        if (values != 0)
        {
            free((void*)values);
            *(int*)((byte*)h + 4) = 0;
        }
        *(int*)((byte*)h + 8) = 0;
    }

    /// <summary>
    /// Starts with both array slots null and the count at 0, the same state ClearMap leaves behind.
    /// AddMapEntry's first realloc therefore acts as malloc.
    /// </summary>
    [SpecialName]
    public static unsafe ATL.CExpansionVector* ConstructExpansionVector(ATL.CExpansionVector* h)
    {
        *(int*)h = 0;
        *(int*)((byte*)h + 4) = 0;
        *(int*)((byte*)h + 8) = 0;
        return h;
    }

    public static unsafe void DestroyMap(ATL.an* h)
    {
        ClearMap(h);
    }

    /// <summary>
    /// Copies a NUL-terminated string, writes every single quote (39) twice and terminates the
    /// copy; for example, it's becomes it''s. lpDest needs room for the source length, one extra
    /// unit per quote and the terminator. An empty source yields an empty string.
    /// </summary>
    public static unsafe void CopyDoublingQuotes(ushort* lpDest, ushort* lp)
    {
        ushort ch = *lp;
        if (ch != 0)
        {
            do
            {
                *lpDest = ch;
                lpDest++;
                if (*lp == 39)
                {
                    *lpDest = 39;
                    lpDest++;
                }
                lp++;
                ch = *lp;
            }
            while (ch != 0);
        }
        *lpDest = 0;
    }

    /// <summary>
    /// Grows both arrays by one 4-byte slot with realloc, to (count + 1) * 4 bytes; with 2 entries,
    /// each array becomes 12 bytes. Each new array pointer is stored as soon as its realloc
    /// succeeds, but the count rises only after both succeed, so after a 0 return the count still
    /// matches the old entries. The pair is then written at index count - 1 by vn, and 1 is
    /// returned.
    /// </summary>
    public static unsafe int AddMapEntry(ATL.an* h, sbyte** key, ushort** val)
    {
        int* keys = (int*)h;
        int* values = (int*)((byte*)h + 4);
        int* count = (int*)((byte*)h + 8);
        sbyte** newKeys = (sbyte**)realloc((void*)(*keys), (uint)(*count * 4 + 4));
        if (newKeys == null)
        {
            return 0;
        }
        *keys = (int)newKeys;
        ushort** newValues = (ushort**)realloc((void*)(*values), (uint)(*count * 4 + 4));
        if (newValues == null)
        {
            return 0;
        }
        *values = (int)newValues;
        *count = *count + 1;
        int size = *count;
        vn(h, size - 1, key, val);
        return 1;
    }

    /// <summary>
    /// Does nothing with the key; entries removed from the map are not released through this hook.
    /// </summary>
    public static unsafe void DestroyKey(void* unused, sbyte** key)
    {
    }

    /// <summary>
    /// Does nothing with the value, matching DestroyKey.
    /// </summary>
    public static unsafe void DestroyValue(void* unused, ushort** value)
    {
    }

    /// <summary>
    /// The buffer object keeps a data pointer at offset 0 and an inline area starting at offset 4.
    /// The pointer equals the inline address when Allocate used the inline area; only a different
    /// pointer came from malloc, and only that one is freed.
    /// </summary>
    public static unsafe void DestroyBuffer(ATL.aq* h)
    {
        if (!(*(int*)h == (int)((byte*)h + 4)))
        {
            FreeHeap(h);
        }
    }

    public static unsafe void FreeHeap(ATL.aq* h)
    {
        free((void*)(*(int*)h));
    }

    /// <summary>
    /// Requests of up to 1024 bytes use the inline area at offset 4, and larger ones go to the
    /// heap: 1024 stays inline while 1025 calls malloc. The object must therefore reserve at least
    /// 1024 bytes after offset 4. The returned pointer is whichever one was stored at offset 0.
    /// </summary>
    public static unsafe sbyte* Allocate(ATL.aq* h, uint nBytes)
    {
        if (nBytes > 1024u)
        {
            AllocateHeap(h, nBytes);
        }
        else
        {
            *(int*)h = (int)((byte*)h + 4);
        }
        return (sbyte*)(*(int*)h);
    }

    /// <summary>
    /// When malloc returns null, sn receives E_OUTOFMEMORY (-2147024882) before the pointer is
    /// stored.
    /// </summary>
    public static unsafe void AllocateHeap(ATL.aq* h, uint nBytes)
    {
        sbyte* buffer = (sbyte*)malloc(nBytes);
        if (buffer == null)
        {
            sn(-2147024882);
        }
        *(int*)h = (int)buffer;
    }

    /// <summary>
    /// Frees the pointer held at offset 8 with CoTaskMemFree, so that storage must come from the
    /// CoTaskMem allocators; CoTaskMemFree accepts a null pointer.
    /// </summary>
    public static unsafe void DestroyParseBuffer(ATL.CRegParser.CParseBuffer* h)
    {
        CoTaskMemFree((void*)(*(int*)((byte*)h + 8)));
    }

    /// <summary>
    /// Steps through the string with CharNextA, so a double-byte character is skipped whole and its
    /// trail byte is never mistaken for ch. Returns a pointer to the first match, or null once the
    /// terminator is reached; searching for 0 therefore always returns null.
    /// </summary>
    public static unsafe sbyte* FindChar(sbyte* lpsz, sbyte ch)
    {
        sbyte* found = null;
        sbyte current = *lpsz;
        while (current != 0)
        {
            if (current == ch)
            {
                found = lpsz;
                break;
            }
            lpsz = CharNextA(lpsz);
            current = *lpsz;
        }
        return found;
    }

    /// <summary>
    /// Measures the current character as the distance CharNextA moves: 1 byte for a single-byte
    /// character, 2 for a double-byte one. That many bytes are appended through wf.
    /// </summary>
    public static unsafe int AddChar(ATL.CRegParser.CParseBuffer* h, sbyte* pch)
    {
        int length = (int)(CharNextA(pch) - pch);
        return wf(h, pch, length);
    }

    /// <summary>
    /// Treats tab (9), line feed (10), carriage return (13) and space (32) as white space; 11 and
    /// 12 fall between the checks and count as non-space. Bytes of 128 and above are negative as
    /// sbyte, fall below 9 and return 0.
    /// </summary>
    public static unsafe int IsSpace(ATL.CRegParser* h, sbyte ch)
    {
        int num = ch;
        if (num >= 9)
        {
            if (num <= 10 || num == 13 || num == 32)
            {
                return 1;
            }
        }
        return 0;
    }

    /// <summary>
    /// The size passed to RegSetValueExA includes the terminator, so a 5-character string writes 6
    /// bytes; dwType is passed through unchanged.
    /// </summary>
    public static unsafe int SetStringValue(ATL.CRegKey* h, sbyte* pszValueName, sbyte* pszValue, uint dwType)
    {
        return RegSetValueExA((HKEY__*)(*(int*)h), pszValueName, 0u, dwType, (byte*)pszValue, (uint)(lstrlenA(pszValue) + 1));
    }

    /// <summary>
    /// Uses the same inline-or-heap test as the aq buffer: only a pointer that differs from the
    /// inline address at offset 4 is freed.
    /// </summary>
    public static unsafe void DestroyBuffer(ATL.bd* h)
    {
        if (!(*(int*)h == (int)((byte*)h + 4)))
        {
            FreeHeap(h);
        }
    }

    public static unsafe void FreeHeap(ATL.bd* h)
    {
        free((void*)(*(int*)h));
    }

    /// <summary>
    /// Uses a 256-byte threshold: 256 bytes stay in the inline area at offset 4 and 257 go to
    /// malloc, so the object must reserve at least 256 inline bytes.
    /// </summary>
    public static unsafe sbyte* Allocate(ATL.bd* h, uint nBytes)
    {
        if (nBytes > 256u)
        {
            AllocateHeap(h, nBytes);
        }
        else
        {
            *(int*)h = (int)((byte*)h + 4);
        }
        return (sbyte*)(*(int*)h);
    }

    public static unsafe void AllocateHeap(ATL.bd* h, uint nBytes)
    {
        sbyte* buffer = (sbyte*)malloc(nBytes);
        if (buffer == null)
        {
            sn(-2147024882);
        }
        *(int*)h = (int)buffer;
    }

    /// <summary>
    /// Adds up the lengths of consecutive NUL-terminated strings, each counted with its terminator,
    /// until it reaches an empty string, whose single byte ends the loop and is included. For
    /// a\0bc\0\0 that is 2 + 3 + 1 = 6 bytes, written as type 7 (REG_MULTI_SZ). The input must end
    /// with that empty string, or the scan runs past it.
    /// </summary>
    public static unsafe int SetMultiStringValue(ATL.CRegKey* h, sbyte* pszValueName, sbyte* pszValue)
    {
        uint length;
        sbyte* current = pszValue;
        uint total = 0u;
        do
        {
            length = (uint)(lstrlenA(current) + 1);
            current += length;
            total = length + total;
        }
        while (length != 1u);
        return RegSetValueExA((HKEY__*)(*(int*)h), pszValueName, 0u, 7u, (byte*)pszValue, total);
    }

    /// <summary>
    /// Applies the same release rule as the other buffers to the be variant, which serves byte
    /// data.
    /// </summary>
    public static unsafe void DestroyBuffer(ATL.be* h)
    {
        if (!(*(int*)h == (int)((byte*)h + 4)))
        {
            FreeHeap(h);
        }
    }

    public static unsafe void FreeHeap(ATL.be* h)
    {
        free((void*)(*(int*)h));
    }

    /// <summary>
    /// Uses the same 256-byte threshold as the bd buffer but returns byte* for binary data; 300
    /// bytes, for example, go to malloc.
    /// </summary>
    public static unsafe byte* Allocate(ATL.be* h, uint nBytes)
    {
        if (nBytes > 256u)
        {
            AllocateHeap(h, nBytes);
        }
        else
        {
            *(int*)h = (int)((byte*)h + 4);
        }
        return (byte*)(*(int*)h);
    }

    public static unsafe void AllocateHeap(ATL.be* h, uint nBytes)
    {
        byte* buffer = (byte*)malloc(nBytes);
        if (buffer == null)
        {
            sn(-2147024882);
        }
        *(int*)h = (int)buffer;
    }

    /// <summary>
    /// Adding 208, 201 or 169 and truncating to a byte is the same as subtracting 48, 55 or 87. So
    /// '0'-'9' map to 0-9, and both 'A'-'F' and 'a'-'f' map to 10-15; for example, 'C' (67) + 201 =
    /// 268, which truncates to 12. Any other character returns 0, the same as '0', so callers must
    /// check the character first.
    /// </summary>
    public static byte HexDigitValue(sbyte ch)
    {
        int value = ch;
        if (value >= 48)
        {
            if (value <= 57)
            {
                return (byte)(ch + 208);
            }
            if (value > 64)
            {
                if (value <= 70)
                {
                    return (byte)(ch + 201);
                }
                if (value > 96 && value <= 102)
                {
                    return (byte)(ch + 169);
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Uses the same mapping as HResultFromLastError, but for a code passed in: 2 becomes
    /// 0x80070002 (-2147024894), and 0 stays 0.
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
            num = nError & 65535u | 2147942400u;
        }
        return (int)num;
    }

    /// <summary>
    /// Forwards a numeric resource ID to ux, with the module reinterpreted as its CAtlModule part.
    /// </summary>
    public static unsafe int UpdateRegistryFromResource(ATL.CComModule* h, uint nResID, int bRegister, ATL._ATL_REGMAP_ENTRY* pMapEntries)
    {
        return ux((ATL.CAtlModule*)h, nResID, bRegister, pMapEntries);
    }

    public static unsafe void DestroyBstr(_bstr_t* h)
    {
        FreeBstr(h);
    }

    /// <summary>
    /// A _bstr_t holds one pointer to a shared 12-byte block. Dropping it releases one reference
    /// and zeroes the slot, so a freed _bstr_t reads as null and a second FreeBstr does nothing.
    /// </summary>
    public static unsafe void FreeBstr(_bstr_t* h)
    {
        uint data = (uint)(*(int*)h);
        if (data != 0)
        {
            ReleaseData((_bstr_t.Data_t*)data);
            *(int*)h = 0;
        }
    }

    /// <summary>
    /// The reference count is the int at offset 8 and is changed atomically. When it reaches 0,
    /// FreeData releases the BSTR and the cached narrow copy, and then the block itself is deleted.
    /// A return of 0 means the block is gone; any other value is the count read after the
    /// decrement.
    /// </summary>
    public static unsafe uint ReleaseData(_bstr_t.Data_t* h)
    {
        int* refCount = (int*)((byte*)h + 8);
        if (InterlockedDecrement(refCount) == 0)
        {
            if (h != null)
            {
                FreeData(h);
                delete(h);
            }
            return 0u;
        }
        return (uint)*refCount;
    }

    /// <summary>
    /// Offset 0 holds the BSTR, freed with SysFreeString, and offset 4 holds the narrow copy built
    /// by GetDataString, freed with DeleteArray; either may be null.
    /// </summary>
    public static unsafe void FreeData(_bstr_t.Data_t* h)
    {
        uint bstr = (uint)(*(int*)h);
        if (bstr != 0)
        {
            SysFreeString((ushort*)bstr);
        }
        uint text = (uint)(*(int*)((byte*)h + 4));
        if (text != 0)
        {
            DeleteArray((void*)text);
        }
    }

    /// <summary>
    /// Copies the text into the buffer that starts 4 bytes into the path object, then strips
    /// trailing backslashes there, so C:\dir\\ becomes C:\dir. strcpy performs no bounds check, so
    /// the buffer must hold the whole source and its terminator.
    /// </summary>
    public static unsafe void SetPath(PRIVOTIA.CPath* h, sbyte* sPath)
    {
        sbyte* path = (sbyte*)h + 4;
        strcpy(path, sPath);
        TrimTrailingBackslashes(h, path);
    }

    /// <summary>
    /// Removes a leading backslash (92) by copying the rest of the string one byte to the left, and
    /// repeats while the first character is still a backslash. \\srv\x becomes srv\x, and a string
    /// made only of backslashes becomes empty.
    /// </summary>
    public static unsafe void TrimLeadingBackslashes(PRIVOTIA.CPath* h, sbyte* sPath)
    {
        if (*sPath == 92)
        {
            sbyte* rest = sPath + 1;
            do
            {
                strcpy(sPath, rest);
            }
            while (*sPath == 92);
        }
    }

    /// <summary>
    /// Points last at the final character, strlen - 1 bytes from the start, and replaces it with a
    /// terminator while it is a backslash, recomputing the end on each pass. C:\dir\\ loses both
    /// trailing backslashes and C:\ becomes C:. An empty string is left alone because last then
    /// lies before the start.
    /// </summary>
    public static unsafe void TrimTrailingBackslashes(PRIVOTIA.CPath* h, sbyte* sPath)
    {
        sbyte* beforeStart = sPath - 1;
        sbyte* last = beforeStart + (int)strlen(sPath);
        if (last >= sPath && *last == 92)
        {
            do
            {
                *last = 0;
                last = beforeStart + (int)strlen(sPath);
            }
            while (last >= sPath && *last == 92);
        }
    }

    /// <summary>
    /// GetFileAttributesA returns all bits set (INVALID_FILE_ATTRIBUTES) when the path cannot be
    /// queried, which gives 0. Any other value, whether for a file or a directory, gives 1.
    /// </summary>
    public static unsafe int FileExists(sbyte* sPath)
    {
        int num;
        if (GetFileAttributesA(sPath) == uint.MaxValue)
        {
            num = 0;
        }
        else
        {
            num = 1;
        }
        return num;
    }

    /// <summary>
    /// Performs no setup and reports success, so object creation does not fail at this step.
    /// </summary>
    public static unsafe int FinalConstruct(CSQLServer* h)
    {
        return 0;
    }

    /// <summary>
    /// Stores copies of the computer name, user ID and password in the _bstr_t slots at offsets 12,
    /// 16 and 20. Each assignment first releases that slot's previous string. The method returns 0
    /// in every case.
    /// </summary>
    public static unsafe int SetServerCredentials(CSQLServer* h, ushort* ComputerName, ushort* UserID, ushort* Password)
    {
        AssignBstr((_bstr_t*)((byte*)h + 12), ComputerName);
        AssignBstr((_bstr_t*)((byte*)h + 16), UserID);
        AssignBstr((_bstr_t*)((byte*)h + 20), Password);
        return 0;
    }

    /// <summary>
    /// Reports the state as a VARIANT_BOOL: a nonzero int at offset 8 gives ~0 = -1 (true), and
    /// zero gives 0 (false).
    /// </summary>
    public static unsafe int GetConnected(CSQLServer* h, short* pVal)
    {
        short* result = pVal;
        int value = 0;
        if (*(int*)((byte*)h + 8) != 0)
        {
            value = ~value;
        }
        *result = (short)value;
        return 0;
    }

    /// <summary>
    /// Turns each NUL-terminated narrow string into a managed string, runs it through
    /// CEncryption.Encrypt and stores the result in a new CConnectionInfo. That object is then
    /// passed to CDatabase.Upgrade. Exceptions from Encrypt or Upgrade propagate to the caller.
    /// </summary>
    public static unsafe void UpgradeDatabase(CSQLServer* h, sbyte* sSQLServer, sbyte* sDatabaseName, sbyte* sSQLUserID, sbyte* sSQLPassword)
    {
        CConnectionInfo CConnectionInfo = new CConnectionInfo();
        CConnectionInfo.SQLServer = CEncryption.Encrypt(new string(sSQLServer));
        CConnectionInfo.DatabaseName = CEncryption.Encrypt(new string(sDatabaseName));
        CConnectionInfo.SQLUserID = CEncryption.Encrypt(new string(sSQLUserID));
        CConnectionInfo.SQLPassword = CEncryption.Encrypt(new string(sSQLPassword));
        CDatabase.Upgrade(CConnectionInfo);
    }

    /// <summary>
    /// The object holds a pointer to its characters, and the string header sits 16 bytes before
    /// them; adp receives that header address.
    /// </summary>
    public static unsafe void DestroyString(ATL.bx* h)
    {
        adp((ATL.CStringData*)(*(int*)h - 16));
    }

    public static unsafe sbyte* GetString(ATL.ek* h)
    {
        return (sbyte*)(*(int*)h);
    }

    /// <summary>
    /// A null interface slot raises E_POINTER (-2147467261) through _com_issue_error instead of
    /// returning null. Otherwise the stored pointer is returned without adding a reference. The
    /// accessors below for the database interfaces follow the same pattern.
    /// </summary>
    public static unsafe _Connection* GetConnection(cn* h)
    {
        if (*(int*)h == 0)
        {
            _com_issue_error(-2147467261);
        }
        return (_Connection*)(*(int*)h);
    }

    /// <summary>
    /// Returns the server interface stored in the first 4 bytes, or raises E_POINTER when that slot
    /// is 0.
    /// </summary>
    public static unsafe SQLDMO._SQLServer* GetSqlServer(d* h)
    {
        if (*(int*)h == 0)
        {
            _com_issue_error(-2147467261);
        }
        return (SQLDMO._SQLServer*)(*(int*)h);
    }

    /// <summary>
    /// Forwards to ace. Each Destroy*Ptr method below forwards its wrapper to its own routine in
    /// the same way.
    /// </summary>
    public static unsafe void DestroyDatabasePtr(bq* h)
    {
        ace(h);
    }

    /// <summary>
    /// Returns the database interface from slot 0, or raises E_POINTER when the slot is empty.
    /// </summary>
    public static unsafe SQLDMO._Database* GetDatabase(bq* h)
    {
        if (*(int*)h == 0)
        {
            _com_issue_error(-2147467261);
        }
        return (SQLDMO._Database*)(*(int*)h);
    }

    public static unsafe void DestroyDatabasesPtr(bp* h)
    {
        ach(h);
    }

    public static unsafe SQLDMO.Databases* GetDatabases(bp* h)
    {
        if (*(int*)h == 0)
        {
            _com_issue_error(-2147467261);
        }
        return (SQLDMO.Databases*)(*(int*)h);
    }

    public static unsafe void DestroyDbFilePtr(ci* h)
    {
        acj(h);
    }

    public static unsafe SQLDMO._DBFile* GetDbFile(ci* h)
    {
        if (*(int*)h == 0)
        {
            _com_issue_error(-2147467261);
        }
        return (SQLDMO._DBFile*)(*(int*)h);
    }

    public static unsafe void DestroyDatabase2Ptr(cj* h)
    {
        ack(h);
    }

    /// <summary>
    /// Uses the same null check as the other accessors, here for the second database interface kind
    /// held in cj.
    /// </summary>
    public static unsafe SQLDMO._Database2* GetDatabase2(cj* h)
    {
        if (*(int*)h == 0)
        {
            _com_issue_error(-2147467261);
        }
        return (SQLDMO._Database2*)(*(int*)h);
    }

    public static unsafe void DestroyLogFilesPtr(cf* h)
    {
        acl(h);
    }

    public static unsafe SQLDMO.LogFiles* GetLogFiles(cf* h)
    {
        if (*(int*)h == 0)
        {
            _com_issue_error(-2147467261);
        }
        return (SQLDMO.LogFiles*)(*(int*)h);
    }

    public static unsafe void DestroyLogFilePtr(cg* h)
    {
        acm(h);
    }

    public static unsafe SQLDMO._LogFile* GetLogFile(cg* h)
    {
        if (*(int*)h == 0)
        {
            _com_issue_error(-2147467261);
        }
        return (SQLDMO._LogFile*)(*(int*)h);
    }

    public static unsafe void DestroyFileGroupPtr(cb* h)
    {
        aco(h);
    }

    public static unsafe SQLDMO._FileGroup* GetFileGroup(cb* h)
    {
        if (*(int*)h == 0)
        {
            _com_issue_error(-2147467261);
        }
        return (SQLDMO._FileGroup*)(*(int*)h);
    }

    public static unsafe void DestroyFileGroupsPtr(ca* h)
    {
        acr(h);
    }

    /// <summary>
    /// The file-group collection accessor raises E_POINTER on an empty slot, like the others.
    /// </summary>
    public static unsafe SQLDMO.FileGroups* GetFileGroups(ca* h)
    {
        if (*(int*)h == 0)
        {
            _com_issue_error(-2147467261);
        }
        return (SQLDMO.FileGroups*)(*(int*)h);
    }

    public static unsafe void DestroyDbFilesPtr(cd* h)
    {
        acs(h);
    }

    public static unsafe SQLDMO.DBFiles* GetDbFiles(cd* h)
    {
        if (*(int*)h == 0)
        {
            _com_issue_error(-2147467261);
        }
        return (SQLDMO.DBFiles*)(*(int*)h);
    }

    public static unsafe void DestroyTransactionLogPtr(ce* h)
    {
        act(h);
    }

    public static unsafe SQLDMO.TransactionLog* GetTransactionLog(ce* h)
    {
        if (*(int*)h == 0)
        {
            _com_issue_error(-2147467261);
        }
        return (SQLDMO.TransactionLog*)(*(int*)h);
    }

    public static unsafe void DestroyTablePtr(cs* h)
    {
        acv(h);
    }

    public static unsafe SQLDMO._Table* GetTable(cs* h)
    {
        if (*(int*)h == 0)
        {
            _com_issue_error(-2147467261);
        }
        return (SQLDMO._Table*)(*(int*)h);
    }

    public static unsafe void DestroyTablesPtr(cr* h)
    {
        acy(h);
    }

    public static unsafe SQLDMO.Tables* GetTables(cr* h)
    {
        if (*(int*)h == 0)
        {
            _com_issue_error(-2147467261);
        }
        return (SQLDMO.Tables*)(*(int*)h);
    }

    public static unsafe void DestroyIndexesPtr(ct* h)
    {
        ada(h);
    }

    /// <summary>
    /// The indexes accessor ends the series and follows the same null check and cast.
    /// </summary>
    public static unsafe SQLDMO.Indexes* GetIndexes(ct* h)
    {
        if (*(int*)h == 0)
        {
            _com_issue_error(-2147467261);
        }
        return (SQLDMO.Indexes*)(*(int*)h);
    }

    /// <summary>
    /// Builds the string in place through aca with the given string manager and returns the same
    /// address.
    /// </summary>
    [SpecialName]
    public static unsafe ATL.bx* ConstructString(ATL.bx* h, ATL.IAtlStringMgr* pStringMgr)
    {
        aca((ATL.ek*)h, pStringMgr);
        return h;
    }

    /// <summary>
    /// Asks adk for the module that holds string nID and returns 0 when none is found. Otherwise
    /// aby loads the string from that module, and its result is returned.
    /// </summary>
    public static unsafe int LoadString(ATL.bx* h, uint nID)
    {
        HINSTANCE__* instance = adk(nID, 0);
        if (instance == null)
        {
            return 0;
        }
        return aby(h, instance, nID);
    }

    /// <summary>
    /// A non-null pointer whose upper 16 bits are zero is treated as a string resource ID rather
    /// than an address, the way MAKEINTRESOURCE encodes it. For example, 0x0065 loads string 101
    /// and returns true. A real pointer or null returns false and loads nothing. True reports that
    /// a load was attempted, whatever LoadString returned.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool CheckImplicitLoad(ATL.bx* h, void* pv)
    {
        bool loaded = false;
        if (pv != null && ((int)pv & -65536) == 0)
        {
            LoadString(h, (uint)(ushort)(int)pv);
            loaded = true;
        }
        return loaded;
    }

    /// <summary>
    /// Hands adp the string header located 16 bytes before the character pointer, as
    /// DestroyString(ATL.bx*) does.
    /// </summary>
    public static unsafe void DestroyString(ATL.ek* h)
    {
        adp((ATL.CStringData*)(*(int*)h - 16));
    }

    /// <summary>
    /// The header before the characters holds the allocated length at offset 8 and the reference
    /// count at offset 12. The OR of (1 - refs) and (alloc - nLength) is negative when either part
    /// is negative, that is, when the data is shared or too small, and only then is PrepareWrite
    /// called. With refs 1, alloc 10 and nLength 20, the test is 0 | -10, so the buffer is
    /// prepared.
    /// </summary>
    public static unsafe sbyte* GetBuffer(ATL.ek* h, int nLength)
    {
        ATL.CStringData* data = (ATL.CStringData*)(*(int*)h - 16);
        if ((1 - *(int*)((byte*)data + 12) | *(int*)((byte*)data + 8) - nLength) < 0)
        {
            PrepareWrite(h, nLength);
        }
        return (sbyte*)(*(int*)h);
    }

    /// <summary>
    /// The requested length is raised to at least the current length at offset 4. Shared data (refs
    /// &gt; 1) goes to adh. Otherwise a buffer that is too small is regrown through adi to double
    /// its allocation, or by 1024 once it is above 1024, but never to less than the request. Alloc
    /// 100 needing 150 grows to 200, alloc 2000 needing 2100 grows to 3024, and alloc 10 needing 50
    /// grows to 50.
    /// </summary>
    public static unsafe void PrepareWrite(ATL.ek* h, int nLength)
    {
        ATL.CStringData* data = (ATL.CStringData*)(*(int*)h - 16);
        int dataLength = *(int*)((byte*)data + 4);
        if (dataLength > nLength)
        {
            nLength = dataLength;
        }
        if (*(int*)((byte*)data + 12) > 1)
        {
            adh(h, nLength);
        }
        else
        {
            int allocLength = *(int*)((byte*)data + 8);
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
                adi(h, newLength);
            }
        }
    }

    /// <summary>
    /// Passes E_OUTOFMEMORY (-2147024882) to sn.
    /// </summary>
    public static void ThrowMemoryException()
    {
        sn(-2147024882);
    }

    /// <summary>
    /// String resources are stored in blocks of 16, so the block name is (id &gt;&gt; 4) + 1,
    /// passed as an integer name with resource type 6 (RT_STRING); ID 101 is in block 7. Returns
    /// null when the block is absent; otherwise adm receives the module, the block and the ID.
    /// </summary>
    public static unsafe ATL.ATLSTRINGRESOURCEIMAGE* FindStringResourceImage(HINSTANCE__* hInstance, uint id, ushort wLanguage)
    {
        HRSRC__* resource = FindResourceExA(hInstance, (sbyte*)6, (sbyte*)(ushort)((id >> 4) + 1u), wLanguage);
        if (resource == null)
        {
            return null;
        }
        return adm(hInstance, resource, id);
    }

    /// <summary>
    /// Performs the same block calculation without a language. FindResourceA takes the name before
    /// the type, while FindResourceExA takes the type first, which is why the two arguments trade
    /// places.
    /// </summary>
    public static unsafe ATL.ATLSTRINGRESOURCEIMAGE* FindStringResourceImage(HINSTANCE__* hInstance, uint id)
    {
        HRSRC__* resource = FindResourceA(hInstance, (sbyte*)(ushort)((id >> 4) + 1u), (sbyte*)6);
        if (resource == null)
        {
            return null;
        }
        return adm(hInstance, resource, id);
    }

    [SpecialName]
    public static unsafe _bstr_t* ConstructBstr(_bstr_t* h, ushort* bstr, bool fCopy)
    {
        _bstr_t.Data_t* data;
        void* memory = @new(12u);
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                data = ConstructData((_bstr_t.Data_t*)memory, bstr, fCopy);
            }
            else
            {
                data = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(memory);
            }
        }
        *(int*)h = (int)data;
        if (data == null)
        {
            _com_issue_error(-2147024882);
        }
        return h;
    }

    /// <summary>
    /// Initializes the block with no narrow copy and a count of 1. With fCopy, the BSTR is
    /// duplicated byte for byte, keeping embedded NULs and its exact length. Without fCopy, the
    /// block takes the caller's BSTR itself, and FreeData later frees it.
    /// </summary>
    [SpecialName]
    public static unsafe _bstr_t.Data_t* ConstructData(_bstr_t.Data_t* h, ushort* bstr, bool fCopy)
    {
        *(int*)((byte*)h + 4) = 0;
        *(int*)((byte*)h + 8) = 1;
        if (fCopy && bstr != null)
        {
            ushort* copy = SysAllocStringByteLen((sbyte*)bstr, SysStringByteLen(bstr));
            *(int*)h = (int)copy;
            if (copy == null)
            {
                _com_issue_error(-2147024882);
            }
        }
        else
        {
            *(int*)h = (int)bstr;
        }
        return h;
    }

    /// <summary>
    /// Returns a new BSTR that the caller owns, or null when the block holds none. An allocation
    /// failure raises E_OUTOFMEMORY.
    /// </summary>
    public static unsafe ushort* CopyData(_bstr_t.Data_t* h)
    {
        uint bstr = (uint)(*(int*)h);
        if (bstr != 0)
        {
            ushort* copy = SysAllocStringByteLen((sbyte*)bstr, SysStringByteLen((ushort*)bstr));
            if (copy == null)
            {
                _com_issue_error(-2147024882);
            }
            return copy;
        }
        return null;
    }

    /// <summary>
    /// Works like CopyData but returns null when the copy cannot be allocated, instead of raising.
    /// </summary>
    public static unsafe ushort* CopyComBstr(ATL.CComBSTR* h)
    {
        uint bstr = (uint)(*(int*)h);
        if (bstr == 0)
        {
            return null;
        }
        return SysAllocStringByteLen((sbyte*)bstr, SysStringByteLen((ushort*)bstr));
    }

    /// <summary>
    /// Passes a failing HRESULT from Append to sn, so that this operator-style form can still
    /// return the object.
    /// </summary>
    public static unsafe ATL.CComBSTR* AppendAndCheck(ATL.CComBSTR* h, ushort* pszSrc)
    {
        int hr = Append(h, pszSrc);
        if (hr < 0)
        {
            sn(hr);
        }
        return h;
    }

    /// <summary>
    /// Measures lpsz with lstrlenW, which returns 0 for null, and appends that many characters.
    /// </summary>
    public static unsafe int Append(ATL.CComBSTR* h, ushort* lpsz)
    {
        return Append(h, lpsz, lstrlenW(lpsz));
    }

    /// <summary>
    /// Builds a new BSTR of length old + nLen, copies the old characters and then the new ones, and
    /// terminates it; the old BSTR is then freed and replaced. For example, "ab" plus "cd"
    /// allocates 4 characters and writes a NUL at index 4. A null source, or a zero nLen when a
    /// BSTR already exists, leaves the object unchanged and returns 0. With no BSTR yet, a
    /// zero-length append still creates an empty one.
    /// </summary>
    public static unsafe int Append(ATL.CComBSTR* h, ushort* lpsz, int nLen)
    {
        if (lpsz != null)
        {
            if (*(int*)h == 0 || nLen != 0)
            {
                int length = (int)GetLength(h);
                ushort* result = SysAllocStringLen(null, (uint)(nLen + length));
                if (result == null)
                {
                    return -2147024882;
                }
                memcpy(result, (void*)(*(int*)h), (uint)(length * 2));
                memcpy(result + length, lpsz, (uint)(nLen << 1));
                result[nLen + length] = 0;
                SysFreeString((ushort*)(*(int*)h));
                *(int*)h = (int)result;
                return 0;
            }
        }
        return 0;
    }

    /// <summary>
    /// Returns the character count from SysStringLen; a null BSTR counts as 0.
    /// </summary>
    public static unsafe uint GetLength(ATL.CComBSTR* h)
    {
        uint bstr = (uint)(*(int*)h);
        int length;
        if (bstr == 0)
        {
            length = 0;
        }
        else
        {
            length = (int)SysStringLen((ushort*)bstr);
        }
        return (uint)length;
    }

    /// <summary>
    /// With fCopy, the variant is deep-copied by VariantCopy, and a failure is raised. Without
    /// fCopy, the 16 bytes are moved and the source's type is set to 0 (VT_EMPTY), so h takes over
    /// any contained data and clearing the source later releases nothing.
    /// </summary>
    [SpecialName]
    public static unsafe _variant_t* ConstructVariant(_variant_t* h, tagVARIANT* varSrc, bool fCopy)
    {
        if (fCopy)
        {
            VariantInit((tagVARIANT*)h);
            int hr = VariantCopy((tagVARIANT*)h, varSrc);
            if (hr < 0)
            {
                _com_issue_error(hr);
            }
        }
        else
        {
            memcpy(h, varSrc, 16u);
            *(short*)varSrc = 0;
        }
        return h;
    }

    public static unsafe void DestroyObjectPtr(cl* h)
    {
        ado(h);
    }

    [SpecialName]
    public static unsafe _bstr_t* AssignBstr(_bstr_t* h, sbyte* s)
    {
        FreeBstr(h);
        _bstr_t.Data_t* data;
        void* memory = @new(12u);
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                data = ConstructData((_bstr_t.Data_t*)memory, s);
            }
            else
            {
                data = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(memory);
            }
        }
        *(int*)h = (int)data;
        if (data == null)
        {
            _com_issue_error(-2147024882);
        }
        return h;
    }

    /// <summary>
    /// Starts with a count of 1 and no narrow copy; the BSTR at offset 0 is whatever
    /// ConvertStringToBSTR returns for s.
    /// </summary>
    [SpecialName]
    public static unsafe _bstr_t.Data_t* ConstructData(_bstr_t.Data_t* h, sbyte* s)
    {
        *(int*)((byte*)h + 4) = 0;
        *(int*)((byte*)h + 8) = 1;
        *(int*)h = (int)ConvertStringToBSTR(s);
        return h;
    }

    public static unsafe void DestroyConnectionPtr(cn* h)
    {
        adn(h);
    }

    /// <summary>
    /// Accepts only type 3 (VT_I4), 10 (VT_ERROR) or 11 (VT_BOOL); any other type raises
    /// E_INVALIDARG (-2147024809). The type goes in the first 2 bytes and the value at offset 8.
    /// </summary>
    [SpecialName]
    public static unsafe _variant_t* ConstructVariant(_variant_t* h, int lSrc, ushort vtSrc)
    {
        if (vtSrc != 3 && vtSrc != 10 && vtSrc != 11)
        {
            _com_issue_error(-2147024809);
        }
        if (vtSrc == 10)
        {
            *(short*)h = 10;
            *(int*)((byte*)h + 8) = lSrc;
        }
        else if (vtSrc == 11)
        {
            *(short*)h = 11;
            // For VT_BOOL, any nonzero lSrc becomes -1 (VARIANT_TRUE) and 0 becomes ~(-1) = 0
            // (VARIANT_FALSE), stored as a 16-bit value; lSrc 5, for example, stores -1.
            int value = -1;
            if (lSrc == 0)
            {
                value = ~value;
            }
            *(short*)((byte*)h + 8) = (short)value;
        }
        else
        {
            *(short*)h = 3;
            *(int*)((byte*)h + 8) = lSrc;
        }
        return h;
    }

    /// <summary>
    /// Deep-copies an ADODB variant, treating it as the same layout as tagVARIANT; a failure from
    /// VariantCopy is raised.
    /// </summary>
    [SpecialName]
    public static unsafe _variant_t* ConstructVariant(_variant_t* h, ADODB.tagVARIANT* varSrc)
    {
        VariantInit((tagVARIANT*)h);
        int hr = VariantCopy((tagVARIANT*)h, (tagVARIANT*)varSrc);
        if (hr < 0)
        {
            _com_issue_error(hr);
        }
        return h;
    }

    /// <summary>
    /// Shares the other object's block instead of copying it: the old block is released, the
    /// pointer is copied and its count raised. Self-assignment is skipped because releasing first
    /// could free the very block about to be shared.
    /// </summary>
    [SpecialName]
    public static unsafe _bstr_t* AssignBstr(_bstr_t* h, _bstr_t* s)
    {
        if (h != s)
        {
            FreeBstr(h);
            *(int*)h = *(int*)s;
            AddRefBstr(h);
        }
        return h;
    }

    /// <summary>
    /// Atomically increments the count at offset 8 of the shared block; a null block is left alone.
    /// </summary>
    public static unsafe void AddRefBstr(_bstr_t* h)
    {
        uint data = (uint)(*(int*)h);
        if (data != 0)
        {
            InterlockedIncrement((int*)(data + 8u));
        }
    }

    /// <summary>
    /// Uses the same allocate-then-construct sequence as the BSTR overload, but for narrow text
    /// converted with ConvertStringToBSTR.
    /// </summary>
    [SpecialName]
    public static unsafe _bstr_t* ConstructBstr(_bstr_t* h, sbyte* s)
    {
        _bstr_t.Data_t* data;
        void* memory = @new(12u);
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                data = ConstructData((_bstr_t.Data_t*)memory, s);
            }
            else
            {
                data = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(memory);
            }
        }
        *(int*)h = (int)data;
        if (data == null)
        {
            _com_issue_error(-2147024882);
        }
        return h;
    }

    /// <summary>
    /// Uses the same sequence again for UTF-16 text, which ConstructData copies with
    /// SysAllocString.
    /// </summary>
    [SpecialName]
    public static unsafe _bstr_t* ConstructBstr(_bstr_t* h, ushort* s)
    {
        _bstr_t.Data_t* data;
        void* memory = @new(12u);
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                data = ConstructData((_bstr_t.Data_t*)memory, s);
            }
            else
            {
                data = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(memory);
            }
        }
        *(int*)h = (int)data;
        if (data == null)
        {
            _com_issue_error(-2147024882);
        }
        return h;
    }

    /// <summary>
    /// SysAllocString returns null for null input, so a null result counts as a failure only when s
    /// was not null.
    /// </summary>
    [SpecialName]
    public static unsafe _bstr_t.Data_t* ConstructData(_bstr_t.Data_t* h, ushort* s)
    {
        *(int*)((byte*)h + 4) = 0;
        *(int*)((byte*)h + 8) = 1;
        ushort* bstr = SysAllocString(s);
        *(int*)h = (int)bstr;
        if (bstr == null && s != null)
        {
            _com_issue_error(-2147024882);
        }
        return h;
    }

    /// <summary>
    /// Builds the concatenation in a fresh block before the old one is released, so h's current
    /// text is still readable while it is copied. If the new block cannot be allocated, the error
    /// is raised before h is touched.
    /// </summary>
    public static unsafe _bstr_t* AppendBstr(_bstr_t* h, _bstr_t* s)
    {
        _bstr_t.Data_t* data;
        void* memory = @new(12u);
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                data = ConstructData((_bstr_t.Data_t*)memory, h, s);
            }
            else
            {
                data = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(memory);
            }
        }
        if (data == null)
        {
            _com_issue_error(-2147024882);
        }
        FreeBstr(h);
        *(int*)h = (int)data;
        return h;
    }

    /// <summary>
    /// Allocates room for both lengths combined, converted from characters to bytes by the shift; 3
    /// + 4 characters is 14 bytes. When both parts are empty and the allocation yields null, the
    /// block stays empty instead of raising.
    /// </summary>
    [SpecialName]
    public static unsafe _bstr_t.Data_t* ConstructData(_bstr_t.Data_t* h, _bstr_t* s1, _bstr_t* s2)
    {
        *(int*)((byte*)h + 4) = 0;
        *(int*)((byte*)h + 8) = 1;
        uint length1 = BstrLength(s1);
        uint length2 = BstrLength(s2);
        ushort* bstr = SysAllocStringByteLen(null, length1 + length2 << 1);
        *(int*)h = (int)bstr;
        if (bstr == null)
        {
            if (length1 + length2 == 0u)
            {
                return h;
            }
            _com_issue_error(-2147024882);
        }
        // Each part is copied with its terminator only when aev yields a non-null pointer for it.
        // The second part starts at byte offset length1 * 2 and overwrites the first part's NUL.
        ushort* first = aev(s1);
        if (first != null)
        {
            memcpy((void*)(*(int*)h), first, length1 * 2u + 2u);
        }
        ushort* second = aev(s2);
        if (second != null)
        {
            memcpy((void*)((int)(length1 * 2u) + *(int*)h), second, length2 * 2u + 2u);
        }
        return h;
    }

    /// <summary>
    /// Returns the character count of the shared block's BSTR; a null block or a null BSTR both
    /// give 0.
    /// </summary>
    public static unsafe uint BstrLength(_bstr_t* h)
    {
        uint data = (uint)(*(int*)h);
        uint length;
        if (data != 0)
        {
            length = DataLength((_bstr_t.Data_t*)data);
        }
        else
        {
            length = 0u;
        }
        return length;
    }

    public static unsafe uint DataLength(_bstr_t.Data_t* h)
    {
        uint bstr = (uint)(*(int*)h);
        uint length;
        if (bstr != 0)
        {
            length = SysStringLen((ushort*)bstr);
        }
        else
        {
            length = 0u;
        }
        return length;
    }

    /// <summary>
    /// Builds the narrow copy with ConvertBSTRToString on first request and caches it at offset 4,
    /// so later calls return the same pointer; FreeData releases it along with the block.
    /// </summary>
    public static unsafe sbyte* GetDataString(_bstr_t.Data_t* h)
    {
        if (*(int*)((byte*)h + 4) == 0)
        {
            *(int*)((byte*)h + 4) = (int)ConvertBSTRToString((ushort*)(*(int*)h));
        }
        return (sbyte*)(*(int*)((byte*)h + 4));
    }

    /// <summary>
    /// Sets the type to 8 (VT_BSTR) and stores at offset 8 a byte-exact copy of the BSTR that adx
    /// returns, so the variant owns its string independently of the _bstr_t.
    /// </summary>
    [SpecialName]
    public static unsafe _variant_t* ConstructVariant(_variant_t* h, _bstr_t* bstrSrc)
    {
        *(short*)h = 8;
        ushort* source = adx(bstrSrc);
        ushort* copy = SysAllocStringByteLen((sbyte*)source, SysStringByteLen(source));
        *(int*)((byte*)h + 8) = (int)copy;
        if (copy == null)
        {
            _com_issue_error(-2147024882);
        }
        return h;
    }

    /// <summary>
    /// Follows the same release-then-rebuild sequence as the narrow-text overload, copying the
    /// UTF-16 text with SysAllocString.
    /// </summary>
    [SpecialName]
    public static unsafe _bstr_t* AssignBstr(_bstr_t* h, ushort* s)
    {
        FreeBstr(h);
        _bstr_t.Data_t* data;
        void* memory = @new(12u);
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                data = ConstructData((_bstr_t.Data_t*)memory, s);
            }
            else
            {
                data = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(memory);
            }
        }
        *(int*)h = (int)data;
        if (data == null)
        {
            _com_issue_error(-2147024882);
        }
        return h;
    }

    /// <summary>
    /// Releases whatever the variant holds; a failing HRESULT from VariantClear is raised through
    /// _com_issue_error.
    /// </summary>
    public static unsafe void ClearVariant(_variant_t* h)
    {
        int hr = VariantClear((tagVARIANT*)h);
        if (hr < 0)
        {
            _com_issue_error(hr);
        }
    }

    /// <summary>
    /// Initializes the target first so that VariantCopy sees an empty destination, then deep-copies
    /// pSrc and raises any failure.
    /// </summary>
    [SpecialName]
    public static unsafe _variant_t* ConstructVariant(_variant_t* h, tagVARIANT* pSrc)
    {
        VariantInit((tagVARIANT*)h);
        int hr = VariantCopy((tagVARIANT*)h, pSrc);
        if (hr < 0)
        {
            _com_issue_error(hr);
        }
        return h;
    }
}
