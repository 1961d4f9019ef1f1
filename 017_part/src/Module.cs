/*
 * Binds a native MFC/ATL runtime and Win32 entry points as unmanaged externs, and implements the
 * helpers that a dialog-based configuration generator uses on top of them. The helpers reach into
 * native objects by raw byte offsets and keep pointers in 32-bit slots, so every layout assumption
 * below depends on a 32-bit process. String helpers work on a character pointer whose header sits
 * 16 bytes before it, and they grow or share that header through PrepareWrite, PrepareWrite2 and
 * CopyString. Resource strings come from AfxFindStringResourceHandle and FindStringResourceImage.
 * Ini data lives in a pointer list that FreeListMemory empties before LoadIniInfo reloads it. The
 * dialog binds three text fields through DoDataExchange.
 */
using System;
using Privotia.Shared;

internal partial class Module
{
    /// <summary>
    /// Each extern here is marked Unmanaged with PreserveSig, so its body is native code and its
    /// return value reaches C# exactly as the native function produced it: failures show up as
    /// zero, null or sentinel returns, or as native exceptions, never as translated managed
    /// exceptions.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint GetFileAttributesA(System.SByte* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DestroyPtrList(CPtrList* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int InterlockedExchange(System.Int32* p0, System.Int32 p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint GetACP();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetLocaleInfoA(uint p0, uint p1, System.SByte* p2, int p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint GetThreadLocale();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetVersionExA(_OSVERSIONINFOA* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe __POSITION* PtrListAddTail(CPtrList* p0, void* p1);
    /// <summary>
    /// The SpecialName Construct* externs act as native constructors: the caller supplies the
    /// storage as the first argument, and the same pointer comes back once the object is
    /// initialised; each has a matching Destroy* extern that must run before that storage is
    /// released.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute, System.Runtime.CompilerServices.SpecialName]
    public static extern unsafe CPtrList* ConstructPtrList(CPtrList* p0, System.Int32 p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int _mbscmp(System.Byte* p0, System.Byte* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void AfxThrowOleException(int p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void AfxThrowMemoryException();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint SizeofResource(HINSTANCE__* p0, HRSRC__* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* LockResource(void* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* LoadResource(HINSTANCE__* p0, HRSRC__* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HRSRC__* FindResourceA(HINSTANCE__* p0, System.SByte* p1, System.SByte* p2);
    /// <summary>
    /// malloc and free are paired by AllocateBuffer/AllocateWideBuffer and
    /// FreeBuffer/FreeWideBuffer; a block from one allocator must not be released through delete or
    /// DeleteArray.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* malloc(uint p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void free(void* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int InterlockedIncrement(System.Int32* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int InterlockedDecrement(System.Int32* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void CloseArchive(CArchive* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void WriteArchiveCount(CArchive* p0, uint p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint strlen(System.SByte* p0);
    /// <summary>
    /// Both LoadString and CheckImplicitLoad begin with this lookup and treat a null handle as "no
    /// module holds this string id".
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HINSTANCE__* AfxFindStringResourceHandle(uint p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ATL.IAtlStringMgr* AfxGetStringManager();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, System.SByte* p4, int p5, System.SByte* p6, int* p7);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* memmove(void* p0, void* p1, uint p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void delete(void* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DeleteArray(void* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void WriteArchive(CArchive* p0, void* p1, uint p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void AfxWriteStringLength(CArchive* p0, uint p1, int p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DestroyMemFile(CMemFile* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DestroyArchive(CArchive* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void CloseFile(CFile* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DestroyFile(CFile* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void WriteToFile(CFile* p0, void* p1, uint p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute, System.Runtime.CompilerServices.SpecialName]
    public static extern unsafe CFile* ConstructFile(CFile* p0, System.SByte* p1, uint p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe System.Byte* DetachMemFile(CMemFile* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe System.UInt64 GetMemFileLength(CMemFile* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void FlushArchive(CArchive* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute, System.Runtime.CompilerServices.SpecialName]
    public static extern unsafe CArchive* ConstructArchive(CArchive* p0, CFile* p1, uint p2, int p3, void* p4);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute, System.Runtime.CompilerServices.SpecialName]
    public static extern unsafe CMemFile* ConstructMemFile(CMemFile* p0, uint p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void RemoveAllFromPtrList(CPtrList* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void AfxThrowArchiveException(int p0, System.SByte* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint ReadArchive(CArchive* p0, void* p1, uint p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint AfxReadStringLength(CArchive* p0, System.Int32* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* @new(uint p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int WritePrivateProfileStringA(System.SByte* p0, System.SByte* p1, System.SByte* p2, System.SByte* p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint GetPrivateProfileIntA(System.SByte* p0, System.SByte* p1, int p2, System.SByte* p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint GetPrivateProfileStringA(System.SByte* p0, System.SByte* p1, System.SByte* p2, System.SByte* p3, uint p4, System.SByte* p5);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute, System.Runtime.CompilerServices.SpecialName]
    public static extern unsafe CMemFile* ConstructMemFile(CMemFile* p0, System.Byte* p1, uint p2, uint p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int QueryHttpStatusCode(CHttpFile* p0, System.UInt32* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int IsKindOf(CObject* p0, CRuntimeClass* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CStdioFile* OpenUrl(CInternetSession* p0, System.SByte* p1, uint p2, uint p3, System.SByte* p4, uint p5);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void CloseInternetSession(CInternetSession* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute, System.Runtime.CompilerServices.SpecialName]
    public static extern unsafe CInternetSession* ConstructInternetSession(CInternetSession* p0, System.SByte* p1, uint p2, uint p3, System.SByte* p4, System.SByte* p5, uint p6);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int __CxxQueryExceptionSize();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int __CxxDetectRethrow(void* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe System.SByte* strcat(System.SByte* p0, System.SByte* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void CleanupWinApp(CWinApp* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute, System.Runtime.CompilerServices.SpecialName]
    public static extern unsafe CWinApp* ConstructWinApp(CWinApp* p0, System.SByte* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DestroyWinApp(CWinApp* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DestroyDialog(CDialog* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int DoModal(CDialog* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void SetRegistryKey(CWinApp* p0, System.SByte* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void AfxEnableControlContainer(COccManager* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int InitWinApp(CWinApp* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern void InitCommonControls();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute, System.Runtime.CompilerServices.SpecialName]
    public static extern unsafe CDialog* ConstructDialog(CDialog* p0, uint p1, CWnd* p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe System.Byte* _mbsinc(System.Byte* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe AFX_MODULE_STATE* AfxGetModuleState();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int DrawIcon(HDC__* p0, int p1, int p2, HICON__* p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int AppendMenuA(HMENU__* p0, uint p1, uint p2, System.SByte* p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int SendMessageA(HWND__* p0, uint p1, uint p2, int p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HMENU__* GetSystemMenu(HWND__* p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CMenu* MenuFromHandle(HMENU__* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int IsIconic(HWND__* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetClientRect(HWND__* p0, tagRECT* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int QueryWindow(CWnd* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int EnableWindow(HWND__* p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HICON__* LoadIconA(HINSTANCE__* p0, System.SByte* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int _vscprintf(System.SByte* p0, System.SByte* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int vsprintf(System.SByte* p0, System.SByte* p1, System.SByte* p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DDX_Text(CDataExchange* p0, int p1, ATL.a* p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DialogOnOk(CDialog* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DestroyPaintDC(CPaintDC* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int GetSystemMetrics(int p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute, System.Runtime.CompilerServices.SpecialName]
    public static extern unsafe CPaintDC* ConstructPaintDC(CPaintDC* p0, CWnd* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int UpdateData(CWnd* p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ATL.a* GetProfileString(CWinApp* p0, ATL.a* p1, System.SByte* p2, System.SByte* p3, System.SByte* p4);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int OnInitDialog(CDialog* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DestroyFileDialog(CFileDialog* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ATL.a* GetPathName(CFileDialog* p0, ATL.a* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int FileDialogDoModal(CFileDialog* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute, System.Runtime.CompilerServices.SpecialName]
    public static extern unsafe CFileDialog* ConstructFileDialog(CFileDialog* p0, int p1, System.SByte* p2, System.SByte* p3, uint p4, System.SByte* p5, CWnd* p6, uint p7);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int WriteProfileString(CWinApp* p0, System.SByte* p1, System.SByte* p2, System.SByte* p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int AfxMessageBox(System.SByte* p0, uint p1, uint p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int AfxMessageBox(uint p0, uint p1, uint p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int MultiByteToWideChar(uint p0, uint p1, System.SByte* p2, int p3, char* p4, int p5);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe char* wcscpy(char* p0, char* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DestroyGopherLocator(CGopherLocator* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint _WinMainCRTStartup();

    /// <summary>
    /// Reads the first 32-bit word of str as the address of a null-terminated byte string, builds a
    /// managed string from those bytes, passes it through CEncryption.Decrypt, and gives the result
    /// with ar to dq. It returns ar unchanged, so a caller can chain on the object it passed in.
    /// str's first word must point at readable, terminated bytes.
    /// </summary>
    public static unsafe ATL.a* DecryptString32(ATL.a* ar, ATL.a* str)
    {
        int cp;
        // The character pointer is held in a 32-bit int and cast back to a pointer on the next
        // line, which ties this code to 32-bit addresses.
        cp = *(int*)str;
        dq(ar, CEncryption.Decrypt(new string((System.SByte*)cp)));
        return ar;
    }

    /// <summary>
    /// Mirror of DecryptString32 that calls CEncryption.Encrypt instead; the same 32-bit pointer
    /// read and the same hand-off of ar to dq apply, and ar is returned for chaining.
    /// </summary>
    public static unsafe ATL.a* EncryptString32(ATL.a* ar, ATL.a* str)
    {
        int cp;
        cp = *(int*)str;
        dq(ar, CEncryption.Encrypt(new string((System.SByte*)cp)));
        return ar;
    }

    /// <summary>
    /// Returns 1 when GetFileAttributesA reports any attributes for sPath and 0 when it fails, so
    /// an existing directory also counts as existing, and so does anything else the call can stat.
    /// </summary>
    public static unsafe int FileExists(System.SByte* sPath)
    {
        // GetFileAttributesA signals failure with all bits set (0xFFFFFFFF), which is the unsigned
        // value of -1 compared here; any other value, even 0, means the path was found.
        if (GetFileAttributesA(sPath) != unchecked((uint)(-1)))
        { return 1; }
        return 0;
    }

    /// <summary>
    /// Both overloads cast their argument straight to CPtrList, so b and c must begin with a
    /// CPtrList layout for DestroyPtrList to see a valid list.
    /// </summary>
    public static unsafe void DestroyList(b* ar)
    {
        DestroyPtrList((CPtrList*)ar);
    }

    public static unsafe void DestroyList(c* ar)
    {
        DestroyPtrList((CPtrList*)ar);
    }

    /// <summary>
    /// Resets the object before reading: the int at offset 40 is zeroed, and the list at offset 4
    /// is emptied with its objects freed. ct then picks the reader: 0 calls dm and any other value
    /// calls dn, both with sLocation. The reader's int result is returned as is.
    /// </summary>
    public static unsafe int LoadIniInfo(CIniInfo* ar, ATL.a* sLocation, int ct)
    {
        *(System.Int32*)((nint)ar + 40) = 0;
        // Clearing the list first means a repeated load does not keep objects from an earlier
        // load; FreeListMemory deletes them, so no other code may still hold those pointers.
        FreeListMemory((b*)&((byte*)ar)[4]);
        if (ct == 0)
        {
            return dm(ar, sLocation);
        }
        return dn(ar, sLocation);
    }

    /// <summary>
    /// Walks every node from the head and deletes each non-null stored object, then calls
    /// RemoveAllFromPtrList so the list drops its now-dangling node entries. An empty list, with a
    /// null head, skips the walk and only runs the RemoveAll call.
    /// </summary>
    public static unsafe void FreeListMemory(b* lst)
    {
        __POSITION* ps;
        __POSITION* lpNext;
        CObject* obj;
        // The head position sits at offset 4 of the list, the same slot GetHeadPosition returns.
        ps = *(__POSITION**)((nint)lst + 4);
        if (ps != null)
        {
            do
            {
                // The next link, at offset 0 of the node, is read before the node's object is
                // deleted. Each node is left in place until RemoveAllFromPtrList runs, so the walk
                // never reads freed node memory.
                lpNext = ps;
                ps = *(__POSITION**)ps;
                // The stored element is the 32-bit value at offset 8 of the node; null entries are
                // skipped and left for RemoveAll to drop.
                obj = (CObject*)*(System.Int32*)((nint)lpNext + 8);
                if (obj != null)
                {
                    // dx receives the object as an int before delete releases it; the order
                    // matters because the object must still be valid during the dx call.
                    dx((int)obj);
                    delete(obj);
                }
            }
            while (ps != null);
        }
        // Runs after the loop so the list's own node storage is cleared only once every element
        // has been released.
        RemoveAllFromPtrList((CPtrList*)lst);
    }

    public static unsafe void SerializeObject(CObject* obj, CArchive* ar)
    {
    }

    /// <summary>
    /// Allocates nBytes with malloc and stores the block's address in the first 32-bit word of ar.
    /// On a null result the out-of-memory HRESULT goes to ThrowHResult, which raises an MFC memory
    /// exception, so the store is reached only on success. Pair the block with FreeWideBuffer or
    /// ReleaseWideBuffer.
    /// </summary>
    public static unsafe void AllocateWideBuffer(ATL.n* ar, uint nBytes)
    {
        char* block;
        block = (char*)malloc(nBytes);
        if (block == null)
        {
            ThrowHResult(unchecked((int)0x8007000E));
        }
        *(System.Int32*)ar = (int)block;
    }

    /// <summary>
    /// Maps an HRESULT to an MFC exception: 0x8007000E, the Win32 out-of-memory HRESULT, raises a
    /// memory exception; every other value, including success codes, raises an OLE exception that
    /// carries hr. Either branch throws, so callers do not continue after it.
    /// </summary>
    public static void ThrowHResult(int hr)
    {
        if (hr == unchecked((int)0x8007000E))
        {
            AfxThrowMemoryException();
        }
        else
        {
            AfxThrowOleException(hr);
        }
    }

    /// <summary>
    /// Byte-sized twin of AllocateWideBuffer: malloc nBytes, throw through ThrowHResult on failure,
    /// else store the 32-bit address in ar's first word. nBytes of 0 is passed to malloc unchanged,
    /// and the null check depends on what malloc returns for it.
    /// </summary>
    public static unsafe void AllocateBuffer(ATL.m* ar, uint nBytes)
    {
        System.SByte* block;
        block = (System.SByte*)malloc(nBytes);
        if (block == null)
        {
            ThrowHResult(unchecked((int)0x8007000E));
        }
        *(System.Int32*)ar = (int)block;
    }

    /// <summary>
    /// Frees the wide buffer only when it is heap-owned. The object keeps a pointer in its first
    /// word and, by this check, an inline buffer starting at offset 4; when the pointer still
    /// equals ar + 4 the object is using that inline space, which malloc never handed out, so it is
    /// left alone.
    /// </summary>
    public static unsafe void ReleaseWideBuffer(ATL.n* ar)
    {
        if (!(*(System.Int32*)ar == (int)ar + 4))
        { FreeWideBuffer(ar); }
    }

    /// <summary>
    /// Frees the pointer in ar's first word without checking it. Call it only when that pointer
    /// came from malloc, as ReleaseWideBuffer makes sure; the word is not reset, so ar must not be
    /// freed twice.
    /// </summary>
    public static unsafe void FreeWideBuffer(ATL.n* ar)
    {
        free((void*)*(System.Int32*)ar);
    }

    /// <summary>
    /// Same inline-buffer test as ReleaseWideBuffer: when the pointer at ar equals ar + 4 the
    /// object is using the space right after the pointer, which is not heap memory, so FreeBuffer
    /// is skipped.
    /// </summary>
    public static unsafe void ReleaseBuffer(ATL.m* ar)
    {
        if (!(*(System.Int32*)ar == (int)ar + 4))
        { FreeBuffer(ar); }
    }

    /// <summary>
    /// Unconditional free of the first-word pointer; the ar + 4 check in ReleaseBuffer must guard
    /// it, or the inline space would reach free.
    /// </summary>
    public static unsafe void FreeBuffer(ATL.m* ar)
    {
        free((void*)*(System.Int32*)ar);
    }

    /// <summary>
    /// Returns a writable pointer to ar's characters, first calling PrepareWrite2 when the data
    /// block is shared or smaller than nLength. The caller must use the returned pointer rather
    /// than one read earlier, because PrepareWrite2 can move the data.
    /// </summary>
    public static unsafe System.SByte* PrepareWrite(ATL.l* ar, int nLength)
    {
        ATL.CStringData* pData;
        // The header sits 16 bytes before the character pointer kept in ar's first word; the code
        // reads int fields at +4, +8 and +12 of that header.
        pData = (ATL.CStringData*)((int)*(System.Int32*)ar - 16);
        // One OR of two differences tests both cases: 1 minus the +12 field goes negative when
        // that field exceeds 1, and the +8 field minus nLength goes negative when the block is too
        // small, and either negative operand sets the sign bit. Example: +12 = 1, +8 = 20, nLength
        // = 30 gives 0 | -10, which is below 0 and calls PrepareWrite2; +12 = 1, +8 = 50, nLength
        // = 10 gives 0 | 40 = 40, so no call is made.
        if ((1 - *(System.Int32*)((nint)pData + 12) | *(System.Int32*)((nint)pData + 8) - nLength) < 0)
        {
            PrepareWrite2(ar, nLength);
        }
        // Re-read after the possible call, so the returned pointer reflects any reallocation.
        return (System.SByte*)*(System.Int32*)ar;
    }

    /// <summary>
    /// Grows or unshares ar's data block so that at least nLength characters can be written.
    /// nLength is first raised to the header's +4 field, if that is larger, so the block never
    /// shrinks below it. A +12 field above 1 goes to ei. Otherwise the block is grown through el
    /// only when the +8 capacity is below nLength, doubling small capacities and adding a fixed
    /// step to large ones.
    /// </summary>
    public static unsafe void PrepareWrite2(ATL.l* ar, int nLength)
    {
        int nNewLength;
        ATL.CStringData* pData;
        int nMemSize;
        int nAllocLength;
        pData = (ATL.CStringData*)((int)*(System.Int32*)ar - 16);
        nAllocLength = *(System.Int32*)((nint)pData + 4);
        // Example: +4 field = 40 and nLength = 25 make nLength 40, so a request can never produce
        // a block smaller than what the +4 field records.
        if (nAllocLength > nLength)
        {
            nLength = nAllocLength;
        }
        // A value above 1 at +12 sends the block to ei with the adjusted length, and the capacity
        // check below is not made on that path.
        if (*(System.Int32*)((nint)pData + 12) > 1)
        {
            ei(ar, nLength);
        }
        else
        {
            nMemSize = *(System.Int32*)((nint)pData + 8);
            // When the capacity already covers nLength nothing happens, so PrepareWrite2 can be
            // called on a block that needs no change.
            if (nMemSize < nLength)
            {
                nNewLength = nMemSize;
                // Capacities up to 1024 double and larger ones grow by 1024. Examples: capacity
                // 100 with nLength 150 gives 200; capacity 2000 with nLength 2100 gives 3024.
                if (nNewLength <= 1024)
                { nNewLength = nNewLength << 1; }
                else
                { nNewLength += 1024; }
                // The growth step alone can fall short of a large request: capacity 100 with
                // nLength 500 doubles to 200, which is below 500, so 500 is used.
                if (nNewLength < nLength)
                { nNewLength = nLength; }
                el(ar, nNewLength);
            }
        }
    }

    /// <summary>
    /// Shorthand that passes the out-of-memory HRESULT to ThrowHResult, which always ends in
    /// AfxThrowMemoryException.
    /// </summary>
    public static void ThrowOutOfMemory()
    {
        ThrowHResult(unchecked((int)0x8007000E));
    }

    /// <summary>
    /// Always returns the constant 3 and consults neither GetACP nor GetThreadLocale, so any
    /// conversion that takes its code page from here uses that fixed value.
    /// </summary>
    public static uint GetConversionAcp()
    {
        return 3;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool CheckImplicitLoad(ATL.a* ar, void* pv)
    {
        HINSTANCE__* hInstStringRes;
        ushort id;
        bool ct;
        ct = false;
        // Example: pv = 0x0000007B passes the test and gives id 123, while any real pointer above
        // 0xFFFF fails the mask and returns false.
        if ((pv != null) && (((int)pv & 0xFFFF0000) == 0))
        {
            id = (ushort)pv;
            hInstStringRes = AfxFindStringResourceHandle(id);
            // When no module holds the id, eu is skipped but ct is still set to true, so a true
            // result means only that pv was an id, not that a string was loaded.
            if (hInstStringRes != null)
            {
                eu(ar, hInstStringRes, id);
            }
            ct = true;
        }
        return ct;
    }

    /// <summary>
    /// Returns 0 without touching ar when no module holds string nID; otherwise it returns eu's
    /// result for that module handle and id.
    /// </summary>
    public static unsafe int LoadString(ATL.a* ar, uint nID)
    {
        HINSTANCE__* hInstStringRes;
        hInstStringRes = AfxFindStringResourceHandle(nID);
        if (hInstStringRes == null)
        {
            return 0;
        }
        return eu(ar, hInstStringRes, nID);
    }

    /// <summary>
    /// Finds the string-table resource block that holds string id and hands the resource to ew with
    /// the id; it returns null when the module has no such block.
    /// </summary>
    public static unsafe ATL.ATLSTRINGRESOURCEIMAGE* FindStringResourceImage(HINSTANCE__* hInstance, uint id)
    {
        HRSRC__* hResource;
        // String tables are grouped 16 ids per RT_STRING (type 6) resource, named by the block
        // number passed as an integer resource name: id 35 gives 35 >> 4 = 2, plus 1, so block 3.
        // The cast to ushort keeps the name inside the 16-bit range that integer resource names
        // allow.
        hResource = FindResourceA(hInstance, (System.SByte*)(nint)unchecked((ushort)((id >> 4) + 1u)), (System.SByte*)((nint)6));
        if (hResource == null)
        {
            return null;
        }
        return ew(hInstance, hResource, id);
    }

    /// <summary>
    /// Measures pszSrc with strlen and passes pointer and length to ex; a null source is not
    /// dereferenced and is passed on with length 0.
    /// </summary>
    public static unsafe void SetString(ATL.l* ar, System.SByte* pszSrc)
    {
        int nLength;
        if (pszSrc == null)
        {
            // Null is given length 0 because strlen would read through a null pointer.
            nLength = 0;
        }
        else
        {
            nLength = (int)strlen(pszSrc);
        }
        ex(ar, pszSrc, nLength);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe ATL.a* Assign(ATL.a* ar, ATL.a* strSrc)
    {
        ey((ATL.l*)ar, (ATL.l*)strSrc);
        return ar;
    }

    /// <summary>
    /// Reads the head position from offset 4 of the list, the same slot FreeListMemory starts from;
    /// a null result means the list is empty.
    /// </summary>
    public static unsafe __POSITION* GetHeadPosition(CPtrList* ar)
    {
        return *(__POSITION**)((nint)ar + 4);
    }

    /// <summary>
    /// Returns the raw character pointer held in ar's first word, with no copy, so it stays valid
    /// only until the string's data block is changed or released.
    /// </summary>
    public static unsafe System.SByte* GetString(ATL.l* ar)
    {
        return (System.SByte*)*(System.Int32*)ar;
    }

    /// <summary>
    /// Copies sPath byte by byte into the buffer at offset 4 of ar, terminator included, then trims
    /// trailing backslashes in place. The copy stops only at the terminator, so the buffer at
    /// offset 4 must already hold all of sPath plus one byte.
    /// </summary>
    public static unsafe void SetPath(PRIVOTIA.CPath* ar, System.SByte* sPath)
    {
        System.SByte* sFSPath;
        System.SByte ch;
        System.SByte* sDest;
        sFSPath = sPath;
        sDest = (System.SByte*)((nint)ar + 4);
        do
        {
            // The byte is stored before the loop test, so the terminating zero is copied too and
            // the stored path is always terminated.
            ch = *sFSPath;
            *sDest = ch;
            sFSPath = sFSPath + 1;
            sDest = sDest + 1;
        }
        while (ch != 0);
        // Trimming runs on the copy at offset 4, so the caller's sPath is never changed.
        TrimTrailingBackslashes(ar, (System.SByte*)((nint)ar + 4));
    }

    /// <summary>
    /// Removes every trailing backslash from sPath in place by overwriting it with a terminator.
    /// Example: a path ending in three backslashes loses all three, and a string made only of
    /// backslashes ends empty. An empty string returns at once.
    /// </summary>
    public static unsafe void TrimTrailingBackslashes(PRIVOTIA.CPath* ar, System.SByte* sPath)
    {
        uint nLen;
        System.SByte* sLoc;
        nLen = strlen(sPath);
        if (nLen == 0)
        {
            return;
        }
        // Points at the last character: for a length of 5 this is sPath + 4.
        sLoc = sPath + (int)nLen - 1;
        // 92 is the ASCII backslash; any other last character leaves the string unchanged.
        if (*sLoc == 92)
        {
            do
            {
                System.SByte* @ss;
                // After each cut the length is measured again, and sPath - 1 + nLen is the new
                // last character; the loop stops at an empty string, so it never reads before
                // sPath.
                @ss = sPath - 1;
                *sLoc = 0;
                nLen = strlen(sPath);
                sLoc = @ss + (int)nLen;
            }
            while (nLen != 0 && *sLoc == 92);
        }
    }

    /// <summary>
    /// The app object is torn down as a plain CWinApp, so the CRemoteSyncConfigGenApp layout must
    /// start with CWinApp.
    /// </summary>
    public static unsafe void DestroyApp(CRemoteSyncConfigGenApp* ar)
    {
        DestroyWinApp((CWinApp*)ar);
    }

    /// <summary>
    /// Same pattern for the about dialog: CAboutDlg must start with a CDialog layout for
    /// DestroyDialog to accept it.
    /// </summary>
    public static unsafe void DestroyAboutDlg(CAboutDlg* ar)
    {
        DestroyDialog((CDialog*)ar);
    }

    public static unsafe void AboutDlgDoDataExchange(CAboutDlg* ar, CDataExchange* pDX)
    {
    }

    /// <summary>
    /// Links dialog controls 1000, 1001 and 1002 to the three objects at offsets 116, 120 and 124
    /// of the dialog. DDX_Text moves text in the direction pDX specifies, so this one method serves
    /// both loading and saving, and the id-to-offset pairs must stay matched.
    /// </summary>
    public static unsafe void DoDataExchange(CRemoteSyncConfigGenDlg* ar, CDataExchange* pDX)
    {
        DDX_Text(pDX, 1000, (ATL.a*)((nint)ar + 116));
        DDX_Text(pDX, 1001, (ATL.a*)((nint)ar + 120));
        DDX_Text(pDX, 1002, (ATL.a*)((nint)ar + 124));
    }

    /// <summary>
    /// Returns the icon handle kept at offset 112 of the dialog object; this method does not load
    /// or check it.
    /// </summary>
    public static unsafe HICON__* GetIcon(CRemoteSyncConfigGenDlg* ar)
    {
        return *(HICON__**)((nint)ar + 112);
    }

    /// <summary>
    /// Enables the window whose handle sits at offset 28 of the CWnd; DisableControl below passes 0
    /// to the same call for the reverse.
    /// </summary>
    public static unsafe void EnableControl(CWnd* ar)
    {
        EnableWindow(*(HWND__**)((nint)ar + 28), 1);
    }

    public static unsafe void DisableControl(CWnd* ar)
    {
        EnableWindow(*(HWND__**)((nint)ar + 28), 0);
    }

    public static unsafe void WndDoDataExchange(CWnd* ar, CDataExchange* pDX)
    {
    }

    /// <summary>
    /// Converts a null-terminated multibyte string to UTF-16 in lpw, which holds room for nChars
    /// wide characters, using code page acp. A null lpw returns null without conversion. lpw is
    /// returned whether or not the conversion succeeded, so callers cannot tell failure from the
    /// result alone.
    /// </summary>
    public static unsafe char* AtlA2WHelper(char* lpw, System.SByte* lpa, int nChars, uint acp)
    {
        if (lpw == null)
        {
            return null;
        }
        *(System.Int16*)lpw = 0;
        // A source length of -1 tells MultiByteToWideChar that lpa is null-terminated, so the
        // terminator is converted too and must fit within nChars.
        MultiByteToWideChar(acp, 0, lpa, -1, lpw, nChars);
        return lpw;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe ATL.l* CopyString(ATL.l* ar, ATL.l* strSrc)
    {
        ATL.CStringData* pData;
        pData = (ATL.CStringData*)((int)*(System.Int32*)strSrc - 16);
        *(System.Int32*)ar = (int)ez(pData) + 16;
        return ar;
    }
}
