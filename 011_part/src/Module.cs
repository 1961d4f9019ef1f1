internal partial class Module {
    /// <summary>
    /// Atomically decrements the int at p0 and returns the new value; BstrDataRelease decides
    /// whether to free the shared data from that returned value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int InterlockedDecrement(int* p0);

    /// <summary>
    /// Returns the module state block; BeginWait, EndWait and GetApp all read the pointer-sized
    /// value at offset 4 of it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe AFX_MODULE_STATE* AfxGetModuleState();

    /// <summary>
    /// Reached only through BeginWait, with the object read from offset 4 of the module state.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void BeginWaitCursor(CCmdTarget* p0);

    /// <summary>
    /// Reached only through EndWait, with the same object BeginWait passes, so the two calls stay
    /// paired.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void EndWaitCursor(CCmdTarget* p0);

    /// <summary>
    /// Terminates the process with exit code p0 and does not return; Disconnect calls it with 0
    /// after a WebException.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern void ExitProcess(uint p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int MessageBoxA(HWND__* p0, sbyte* p1, sbyte* p2, uint p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int CoCreateGuid(_GUID* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CDialog* DialogConstruct(CDialog* p0, uint p1, CWnd* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int EnableWindow(HWND__* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void delete(void* p0);

    /// <summary>
    /// Array form of delete; BstrDataRelease uses it for the narrow character copy at offset 4 of
    /// the shared string data.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DeleteArrayNative(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DialogOnOK(CDialog* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int WndEnableWindow(CWnd* p0, int p1);

    /// <summary>
    /// Throws an MFC OLE exception carrying p0; AtlThrow uses it for every code except -2147024882.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern void AfxThrowOleException(int p0);

    /// <summary>
    /// Throws an MFC memory exception; AtlThrow uses it only for -2147024882.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern void AfxThrowMemoryException();

    /// <summary>
    /// Allocates p0 bytes; the vector Buy helpers pass capacity × 4, ExListBoxSetItemData64 passes
    /// 8 and AppCreateConnection passes 72.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* @new(uint p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CWinThread* AfxGetThread();

    /// <summary>
    /// Win32 synchronous send that returns the target's result after it has handled the message;
    /// most helpers pass the handle stored at offset 28 of a wrapper.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int SendMessageA(HWND__* p0, uint p1, uint p2, int p3);

    /// <summary>
    /// Win32 parent lookup; the OnSetActive handlers and WndGetOwner pass the result to
    /// WndFromHandle.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HWND__* GetParent(HWND__* p0);

    /// <summary>
    /// Maps a raw window handle to its wrapper; callers read offset 28 of the result at once, so
    /// they need a non-null wrapper.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CWnd* WndFromHandle(HWND__* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CWnd* WndConstruct(CWnd* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void StaticDestruct(CStatic* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void ButtonDestruct(CButton* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void EditDestruct(CEdit* p0);

    /// <summary>
    /// Win32 queued post that returns at once, so the parent handles message 1136 after the page
    /// has finished activating.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int PostMessageA(HWND__* p0, uint p1, uint p2, int p3);

    /// <summary>
    /// Byte length up to the terminator; the string helpers here test for null first and use length
    /// 0 in that case.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint strlen(sbyte* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ATL.IAtlStringMgr* AfxGetStringManager();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* memmove(void* p0, void* p1, uint p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DDX_Text(CDataExchange* p0, int p1, ATL.h* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DDX_Control(CDataExchange* p0, int p1, CWnd* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int PropertyPageOnSetActive(CPropertyPage* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void WndSetWindowText(CWnd* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int SHGetPathFromIDListA(_ITEMIDLIST* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe _ITEMIDLIST* SHBrowseForFolderA(_browseinfoA* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void WndCheckDlgButton(CWnd* p0, int p1, uint p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int DialogOnInitDialog(CDialog* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void PropertyPageDestruct(CPropertyPage* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CPropertyPage* PropertyPageConstruct(CPropertyPage* p0, uint p1, uint p2, uint p3);

    /// <summary>
    /// Case-insensitive multibyte comparison; the equality helpers in this class use _mbscmp
    /// instead.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int _mbsicmp(byte* p0, byte* p1);

    /// <summary>
    /// Returns a pointer to the first character of p0 that appears in p1, or null; FindOneOf turns
    /// it into a byte offset.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe byte* _mbspbrk(byte* p0, byte* p1);

    /// <summary>
    /// Returns 0 for equal strings; StringEquals and both StringNotEquals overloads test only for
    /// 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int _mbscmp(byte* p0, byte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int InterlockedIncrement(int* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void ComboBoxDestruct(CComboBox* p0);

    /// <summary>
    /// Fails the current data exchange; ReportsSelectDoDataExchange calls it after each message
    /// box.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DataExchangeFail(CDataExchange* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HWND__* DataExchangePrepareEditCtrl(CDataExchange* p0, int p1);

    /// <summary>
    /// Overload taking a numeric resource ID first; callers pass IDs such as 61014, 61016 and 61303
    /// with 0 and uint.MaxValue.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int AfxMessageBox(uint p0, uint p1, uint p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DDV_MaxChars(CDataExchange* p0, ATL.h* p1, int p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int InterlockedExchange(int* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint GetACP();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetLocaleInfoA(uint p0, uint p1, sbyte* p2, int p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint GetThreadLocale();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetVersionExA(_OSVERSIONINFOA* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint SizeofResource(HINSTANCE__* p0, HRSRC__* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* LockResource(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* LoadResource(HINSTANCE__* p0, HRSRC__* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HRSRC__* FindResourceA(HINSTANCE__* p0, sbyte* p1, sbyte* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void SpinButtonCtrlDestruct(CSpinButtonCtrl* p0);

    /// <summary>
    /// Returns the module holding string p0, or null; LoadStringResource returns 0 on null.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HINSTANCE__* AfxFindStringResourceHandle(uint p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int _vscprintf(sbyte* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int vsprintf(sbyte* p0, sbyte* p1, sbyte* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int WideCharToMultiByte(uint p0, uint p1, ushort* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

    /// <summary>
    /// Sets a control's visibility state; the scheduler and notification pages pass only 0 and 5.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int WndShowWindow(CWnd* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int __CxxQueryExceptionSize();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int __CxxDetectRethrow(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void StringBaseXlen(std._String_base* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void ExceptionDestruct(exception* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void StringBaseXran(std._String_base* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe exception* ExceptionConstruct(exception* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe exception* ExceptionConstruct(exception* p0, exception* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HWND__* DataExchangePrepareCtrl(CDataExchange* p0, int p1);

    /// <summary>
    /// Text overload of AfxMessageBox, chosen by the sbyte* first argument instead of a resource
    /// ID.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int AfxMessageBox(sbyte* p0, uint p1, uint p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DDX_Text(CDataExchange* p0, int p1, int* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe sbyte* AddIntToString(sbyte* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int DeleteFileA(sbyte* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void FileDestruct(CFile* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void FileClose(CFile* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int FileOpen(CFile* p0, sbyte* p1, uint p2, CFileException* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CFile* FileConstruct(CFile* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int WndDefault(CWnd* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void ListBoxGetText(CListBox* p0, int p1, ATL.h* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CWnd* WndGetDlgItem(CWnd* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int UpdateWindow(HWND__* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DateTimeCtrlDestruct(CDateTimeCtrl* p0);

    /// <summary>
    /// Converts a 64-bit time to local broken-down time; TimeGetAsSystemTime treats null as
    /// failure.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe tm* _localtime64(long* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int SystemTimeToVariantTime(_SYSTEMTIME* p0, double* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int DateTimeCtrlGetTime(CDateTimeCtrl* p0, ATL.COleDateTime* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int PropertyPageOnKillActive(CPropertyPage* p0);

    /// <summary>
    /// Runs data exchange; SchedulerOnKillActive passes 1 and keeps the page active on a 0 result.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int WndUpdateData(CWnd* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int DateTimeCtrlSetTime(CDateTimeCtrl* p0, ATL.COleDateTime* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe long _time64(long* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint FormatMessageA(uint p0, void* p1, uint p2, uint p3, sbyte* p4, uint p5, sbyte** p6);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint GetLastError();

    /// <summary>
    /// Destroys a pointer list; every DestructTypedPtrList overload forwards here.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void PtrListDestruct(CPtrList* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int WndPreTranslateMessage(CWnd* p0, tagMSG* p1);

    /// <summary>
    /// Appends p1 to the list; ExListBoxSetItemData64 records each 8-byte block with it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe __POSITION* PtrListAddTail(CPtrList* p0, void* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CPtrList* PtrListConstruct(CPtrList* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CGdiObject* GdiObjectFromHandle(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetClientRect(HWND__* p0, tagRECT* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HDC__* GetDC(HWND__* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CDC* DCFromHandle(HDC__* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ReleaseDC(HWND__* p0, HDC__* p1);

    /// <summary>
    /// Removes every node of the list; SecurityPermissionsClear and MenuBarDestruct delete the
    /// elements themselves before calling it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void PtrListRemoveAll(CPtrList* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetTextExtentPoint32A(HDC__* p0, sbyte* p1, int p2, tagSIZE* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void WndGetWindowText(CWnd* p0, ATL.h* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void WndGetWindowRect(CWnd* p0, tagRECT* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int GetSystemMetrics(int p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetTextMetricsA(HDC__* p0, tagTEXTMETRICA* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void ListBoxDestruct(CListBox* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, ushort* p4, int p5);

    /// <summary>
    /// Raises a COM error for p0; the deref and variant helpers call it on null pointers, bad type
    /// codes and failing variant calls.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern void _com_issue_error(int p0);

    /// <summary>
    /// Converts an OLE date to a SYSTEMTIME and returns non-zero on success.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int VariantTimeToSystemTime(double p0, _SYSTEMTIME* p1);

    /// <summary>
    /// C runtime ceiling, used by the OLE date helpers to find the whole-day part of negative
    /// dates.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern double ceil(double p0);

    /// <summary>
    /// Creates a new BSTR from a narrow string; the variant built from it takes ownership.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ushort* ConvertStringToBSTR(sbyte* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ushort* SysAllocString(ushort* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe sbyte* ConvertBSTRToString(ushort* p0);

    /// <summary>
    /// Frees a BSTR; BstrDataRelease and ComBstrDestruct pass the wide string they hold.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void SysFreeString(ushort* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void VariantInit(tagVARIANT* p0);

    /// <summary>
    /// Copies variant p1 into p0 and returns an HRESULT; a negative result becomes a COM error.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int VariantChangeType(tagVARIANT* p0, tagVARIANT* p1, ushort p2, ushort p3);

    /// <summary>
    /// Releases what the variant holds and returns an HRESULT; VariantDestruct raises a COM error
    /// on a negative result.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int VariantClear(tagVARIANT* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void _com_issue_errorex(int p0, IUnknown* p1, _GUID* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int VarDateFromStr(ushort* p0, uint p1, uint p2, double* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int lstrlenA(sbyte* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint strftime(sbyte* p0, uint p1, sbyte* p2, tm* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int VarUdateFromDate(double p0, uint p1, UDATE* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int atoi(sbyte* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint SysStringByteLen(ushort* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ushort* SysAllocStringByteLen(sbyte* p0, uint p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe sbyte* AddInt64ToString(sbyte* p0, long p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe sbyte* AddDoubleToString(sbyte* p0, double p1);

    /// <summary>
    /// Parses a decimal 64-bit integer; text with no leading number gives 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe long _atoi64(sbyte* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe sbyte* _itoa(int p0, sbyte* p1, int p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void ControlBarDestruct(CControlBar* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void FrameWndDestruct(CFrameWnd* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void StatusBarDestruct(CStatusBar* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void ToolBarDestruct(CToolBar* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int FrameWndPreCreateWindow(CFrameWnd* p0, tagCREATESTRUCTA* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int FrameWndPreTranslateMessage(CFrameWnd* p0, tagMSG* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ToolBarLoadToolBar(CToolBar* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CReBar* ReBarConstruct(CReBar* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CToolBar* ToolBarConstruct(CToolBar* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CStatusBar* StatusBarConstruct(CStatusBar* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CFrameWnd* FrameWndConstruct(CFrameWnd* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void ControlBarEnableDocking(CControlBar* p0, uint p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int StatusBarSetIndicators(CStatusBar* p0, uint* p1, int p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ReBarAddBar(CReBar* p0, CWnd* p1, sbyte* p2, CBitmap* p3, uint p4);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int FrameWndOnCreate(CFrameWnd* p0, tagCREATESTRUCTA* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe byte* _mbsstr(byte* p0, byte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void PlexFreeDataChain(CPlex* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* NewArrayNative(uint p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int CopyRect(tagRECT* p0, tagRECT* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int InflateRect(tagRECT* p0, int p1, int p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int OffsetRect(tagRECT* p0, int p1, int p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GdiObjectDeleteObject(CGdiObject* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HBRUSH__* CreateSolidBrush(uint p0);

    /// <summary>
    /// Attaches a raw GDI handle to a wrapper; the creators pass null as well when creation fails.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GdiObjectAttach(CGdiObject* p0, void* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HFONT__* CreateFontIndirectA(tagLOGFONTA* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HBITMAP__* CreateBitmap(int p0, int p1, uint p2, uint p3, void* p4);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HBITMAP__* LoadBitmapA(HINSTANCE__* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HBITMAP__* CreateCompatibleBitmap(HDC__* p0, int p1, int p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetObjectA(void* p0, int p1, void* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HDC__* CreateCompatibleDC(HDC__* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int DCAttach(CDC* p0, HDC__* p1);

    /// <summary>
    /// Selects a handle into a DC and returns the wrapper of the object selected before it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CGdiObject* SelectGdiObject(HDC__* p0, void* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int FillRect(HDC__* p0, tagRECT* p1, HBRUSH__* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int DrawEdge(HDC__* p0, tagRECT* p1, uint p2, uint p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int PatBlt(HDC__* p0, int p1, int p2, int p3, int p4, uint p5);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int BitBlt(HDC__* p0, int p1, int p2, int p3, int p4, HDC__* p5, int p6, int p7, uint p8);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ScreenToClient(HWND__* p0, tagPOINT* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ImageList_AddMasked(_IMAGELIST* p0, HBITMAP__* p1, uint p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ImageList_Draw(_IMAGELIST* p0, int p1, HDC__* p2, int p3, int p4, uint p5);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ImageList_GetImageInfo(_IMAGELIST* p0, int p1, _IMAGEINFO* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CImageList* ImageListFromHandle(_IMAGELIST* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int SystemParametersInfoA(uint p0, uint p1, void* p2, uint p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DCDestruct(CDC* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CBrush* DCSelectObject(CDC* p0, CBrush* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint GetSysColor(int p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CBrush* BrushConstruct(CBrush* p0, uint p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CDC* DCConstruct(CDC* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CImageList* ImageListConstruct(CImageList* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HMENU__* GetSubMenu(HMENU__* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CPlex* PlexCreate(CPlex** p0, uint p1, uint p2);

    /// <summary>
    /// Passes a hook event to the next hook; MenuInputFilter calls it for everything it does not
    /// consume.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int CallNextHookEx(HHOOK__* p0, int p1, uint p2, int p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void WindowDCDestruct(CWindowDC* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CFont* DCSelectObject(CDC* p0, CFont* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CWindowDC* WindowDCConstruct(CWindowDC* p0, CWnd* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint ArchiveReadCount(CArchive* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void ArchiveWriteCount(CArchive* p0, uint p1);

    /// <summary>
    /// Reads p2 bytes from the archive into p1; SerializeElements calls it in bounded chunks.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint ArchiveRead(CArchive* p0, void* p1, uint p2);

    /// <summary>
    /// Writes p2 bytes from p1 to the archive; SerializeElements calls it in bounded chunks.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void ArchiveWrite(CArchive* p0, void* p1, uint p2);

    /// <summary>
    /// Destroys a menu handle; MenuBarDestruct skips the call when the stored handle is 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int DestroyMenu(HMENU__* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ImageListDeleteImageList(CImageList* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int FreeResource(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ImageListCreate(CImageList* p0, int p1, int p2, uint p3, int p4, int p5);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* LoadImageA(HINSTANCE__* p0, sbyte* p1, uint p2, int p3, int p4, uint p5);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void ImageListDestruct(CImageList* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int SetMenuItemInfoA(HMENU__* p0, uint p1, int p2, tagMENUITEMINFOA* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetMenuItemInfoA(HMENU__* p0, uint p1, int p2, tagMENUITEMINFOA* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetMenuItemCount(HMENU__* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int UnhookWindowsHookEx(HHOOK__* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int TrackPopupMenu(HMENU__* p0, uint p1, int p2, int p3, int p4, HWND__* p5, tagRECT* p6);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint GetCurrentThreadId();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetMenuStringA(HMENU__* p0, uint p1, sbyte* p2, int p3, uint p4);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void WndGetClientRect(CWnd* p0, tagRECT* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HDC__* DCGetSafeHdc(CDC* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint DCSetTextColor(CDC* p0, uint p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int DCSetBkMode(CDC* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint DCSetBkColor(CDC* p0, uint p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void ControlBarOnLButtonDown(CControlBar* p0, uint p1, CPoint p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int toupper(int p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int SetWindowLongA(HWND__* p0, int p1, int p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ObjectIsKindOf(CObject* p0, CRuntimeClass* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HMENU__* LoadMenuA(HINSTANCE__* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ToolBarCreateEx(CToolBar* p0, CWnd* p1, uint p2, uint p3, CRect p4, uint p5);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ATL.h* WinAppGetProfileString(CWinApp* p0, ATL.h* p1, sbyte* p2, sbyte* p3, sbyte* p4);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int WinAppWriteProfileString(CWinApp* p0, sbyte* p1, sbyte* p2, sbyte* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int PropertyPageOnWizardFinish(CPropertyPage* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe double atof(sbyte* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int PropertySheetDoModal(CPropertySheet* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe sbyte* strcat(sbyte* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe sbyte* RegTimeToString(_SYSTEMTIME* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe sbyte* RegDateToString(_SYSTEMTIME* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int SHGetSpecialFolderLocation(HWND__* p0, int p1, _ITEMIDLIST** p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void ExceptionDelete(CException* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void FileWrite(CFile* p0, void* p1, uint p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void PropertySheetDestruct(CPropertySheet* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int PropertySheetGetActiveIndex(CPropertySheet* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void PropertySheetAddPage(CPropertySheet* p0, CPropertyPage* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe __POSITION* PtrListFindIndex(CPtrList* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CPropertySheet* PropertySheetConstruct(CPropertySheet* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int FrameWndCreate(CFrameWnd* p0, sbyte* p1, sbyte* p2, uint p3, tagRECT* p4, CWnd* p5, sbyte* p6, uint p7, CCreateContext* p8);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CWnd* SplitterWndGetPane(CSplitterWnd* p0, int p1, int p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void FrameWndSetActiveView(CFrameWnd* p0, CView* p1, int p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void FrameWndRecalcLayout(CFrameWnd* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HICON__* LoadIconA(HINSTANCE__* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int StatusBarSetPaneText(CStatusBar* p0, int p1, sbyte* p2, int p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CSplitterWnd* SplitterWndConstruct(CSplitterWnd* p0);

    /// <summary>
    /// Win32 timer stop; ScheduleConfigStopTimer passes a null window, so the ID must belong to a
    /// timer created without one.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int KillTimer(HWND__* p0, uint p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int FileTimeToSystemTime(_FILETIME* p0, _SYSTEMTIME* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int FileTimeToLocalFileTime(_FILETIME* p0, _FILETIME* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int CloseHandle(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetFileTime(void* p0, _FILETIME* p1, _FILETIME* p2, _FILETIME* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* CreateFileA(sbyte* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int OleRun(IUnknown* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int CoCreateInstance(_GUID* p0, IUnknown* p1, uint p2, _GUID* p3, void** p4);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void PaintDCDestruct(CPaintDC* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* GdiObjectGetSafeHandle(CGdiObject* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CPaintDC* PaintDCConstruct(CPaintDC* p0, CWnd* p1);

    /// <summary>
    /// C runtime allocation; TempBufferAllocateHeap throws the out-of-memory code when it returns
    /// null.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* malloc(uint p0);

    /// <summary>
    /// Frees the malloc block whose pointer sits at offset 0 of a temporary buffer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void free(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int lstrlenW(ushort* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* LocalFree(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void WinAppOnFileNew(CWinApp* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void WinAppOnFileOpen(CWinApp* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int DialogDoModal(CDialog* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe byte* _mbschr(byte* p0, uint p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int WinAppExitInstance(CWinApp* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int WndSubclassDlgItem(CWnd* p0, uint p1, CWnd* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CWinApp* WinAppConstruct(CWinApp* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void WinAppDestruct(CWinApp* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int CLSIDFromProgID(ushort* p0, _GUID* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int CLSIDFromString(ushort* p0, _GUID* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CException* MfcExceptionConstruct(CException* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int WinAppProcessShellCommand(CWinApp* p0, CCommandLineInfo* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void CommandLineInfoDestruct(CCommandLineInfo* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void WinAppParseCommandLine(CWinApp* p0, CCommandLineInfo* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CCommandLineInfo* CommandLineInfoConstruct(CCommandLineInfo* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void WinAppAddDocTemplate(CWinApp* p0, CDocTemplate* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CSingleDocTemplate* SingleDocTemplateConstruct(CSingleDocTemplate* p0, uint p1, CRuntimeClass* p2, CRuntimeClass* p3, CRuntimeClass* p4);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe sbyte* _strdup(sbyte* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint GetModuleFileNameA(HINSTANCE__* p0, sbyte* p1, uint p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void WinAppLoadStdProfileSettings(CWinApp* p0, uint p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void WinAppSetRegistryKey(CWinApp* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int AfxOleInit();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CDocument* DocumentConstruct(CDocument* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DocumentDestruct(CDocument* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int DocumentOnNewDocument(CDocument* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DocumentSetTitle(CDocument* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DocumentOnFileSave(CDocument* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DocumentUpdateAllViews(CDocument* p0, CView* p1, int p2, CObject* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HFONT__* CreateFontA(int p0, int p1, int p2, int p3, int p4, uint p5, uint p6, uint p7, uint p8, uint p9, uint p10, uint p11, uint p12, sbyte* p13);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int DrawFrameControl(HDC__* p0, tagRECT* p1, uint p2, uint p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int MenuDestroyMenu(CMenu* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void WndMoveWindow(CWnd* p0, int p1, int p2, int p3, int p4, int p5);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void TreeCtrlDestruct(CTreeCtrl* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe _TREEITEM* TreeCtrlInsertItem(CTreeCtrl* p0, uint p1, sbyte* p2, int p3, int p4, uint p5, uint p6, int p7, _TREEITEM* p8, _TREEITEM* p9);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CView* ViewConstruct(CView* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void ViewDestruct(CView* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int WndOnNotify(CWnd* p0, uint p1, int p2, int* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void ViewOnInitialUpdate(CView* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void ListCtrlDestruct(CListCtrl* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ListCtrlInsertItem(CListCtrl* p0, uint p1, int p2, sbyte* p3, uint p4, uint p5, int p6, int p7);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ListCtrlInsertColumn(CListCtrl* p0, int p1, sbyte* p2, int p3, int p4, int p5);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void SerializeElements(CArchive* p0, ATL.h* p1, int p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ListCtrlSetItemText(CListCtrl* p0, int p1, int p2, sbyte* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ListViewPreCreateWindow(CListView* p0, tagCREATESTRUCTA* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CMenu* MenuFromHandle(HMENU__* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int MenuAttach(CMenu* p0, HMENU__* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ClientToScreen(HWND__* p0, tagPOINT* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ListCtrlSetItem(CListCtrl* p0, int p1, int p2, uint p3, sbyte* p4, int p5, uint p6, uint p7, int p8);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CCtrlView* CtrlViewConstruct(CCtrlView* p0, sbyte* p1, uint p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void CtrlViewDestruct(CCtrlView* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ListCtrlSetItemState(CListCtrl* p0, int p1, uint p2, uint p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint ListCtrlGetItemData(CListCtrl* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int MenuTrackPopupMenu(CMenu* p0, uint p1, int p2, int p3, CWnd* p4, tagRECT* p5);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int VarBstrFromDate(double p0, uint p1, uint p2, ushort** p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void PropertySheetSetTitle(CPropertySheet* p0, sbyte* p1, uint p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetWindowLongA(HWND__* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe sbyte* _strupr(sbyte* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint GetPrivateProfileStringA(sbyte* p0, sbyte* p1, sbyte* p2, sbyte* p3, uint p4, sbyte* p5);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint GetPrivateProfileIntA(sbyte* p0, sbyte* p1, int p2, sbyte* p3);

    /// <summary>
    /// Sets a file's attributes to exactly p1; CheckConfigFileWritable passes the old value with
    /// one bit cleared.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int SetFileAttributesA(sbyte* p0, uint p1);

    /// <summary>
    /// Returns uint.MaxValue when the path cannot be queried; FileExists and
    /// CheckConfigFileWritable both test for that value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint GetFileAttributesA(sbyte* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int RuntimeClassIsDerivedFrom(CRuntimeClass* p0, CRuntimeClass* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void CoTaskMemFree(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int StringFromCLSID(_GUID* p0, ushort** p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int rand();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int time(int* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern void srand(uint p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void PtrListRemoveAt(CPtrList* p0, __POSITION* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint _WinMainCRTStartup();

    /// <summary>
    /// Reads the pointer-sized value at offset 4 of the module state and passes it to
    /// BeginWaitCursor as the command target. GetApp reads the same field, so the wait cursor is
    /// raised on behalf of the application object. In Disconnect and ExecuteQuery every BeginWait
    /// is balanced by EndWait on the success path and on each catch path.
    /// </summary>
    public static unsafe void BeginWait() {
        BeginWaitCursor((CCmdTarget*)*(int*)((nint)AfxGetModuleState() + 4));
    }

    /// <summary>
    /// Ends the wait cursor on the same object that BeginWait uses, so a BeginWait/EndWait pair
    /// always works on one target no matter which caller runs it.
    /// </summary>
    public static unsafe void EndWait() {
        EndWaitCursor((CCmdTarget*)*(int*)((nint)AfxGetModuleState() + 4));
    }

    /// <summary>
    /// Builds a managed connection-info object from four GCHandles stored as 32-bit ints inside the
    /// native connection. Offset 60 holds the database name, 52 the password, 56 the server and 48
    /// the user ID; ConnectionSetDatabase, ConnectionSetPassword, ConnectionSetServer and
    /// ConnectionSetUsername write the same slots. Each slot is widened to an IntPtr, turned back
    /// into a GCHandle and its Target cast to string. Converting a zero IntPtr to a GCHandle
    /// throws, so this may only run while all four handles are allocated.
    /// </summary>
    public static unsafe Privotia.TrackITAPI.CConnectionInfo GetConnectionInfo(DraraDor.CDBConnection* self) {
        Privotia.TrackITAPI.CConnectionInfo info = new Privotia.TrackITAPI.CConnectionInfo();
        System.Runtime.InteropServices.GCHandle userHandle, serverHandle, passwordHandle, databaseHandle, userTarget;
        nint userAddress;
        System.Runtime.InteropServices.GCHandle serverTarget;
        nint serverAddress;
        System.Runtime.InteropServices.GCHandle passwordTarget;
        nint passwordAddress;
        System.Runtime.InteropServices.GCHandle databaseTarget;
        nint databaseAddress;

        // The four reads follow one pattern and each touches its own slot, so their order does not
        // change the result; a slot whose Target is null yields a null property.
        databaseAddress = default(nint);
        databaseAddress = new System.IntPtr(*(int*)((nint)self + 60));
        databaseHandle = (System.Runtime.InteropServices.GCHandle)databaseAddress;
        databaseTarget = databaseHandle;
        info.DatabaseName = (string)databaseTarget.Target;
        passwordAddress = default(nint);
        passwordAddress = new System.IntPtr(*(int*)((nint)self + 52));
        passwordHandle = (System.Runtime.InteropServices.GCHandle)passwordAddress;
        passwordTarget = passwordHandle;
        info.SQLPassword = (string)passwordTarget.Target;
        serverAddress = default(nint);
        serverAddress = new System.IntPtr(*(int*)((nint)self + 56));
        serverHandle = (System.Runtime.InteropServices.GCHandle)serverAddress;
        serverTarget = serverHandle;
        info.SQLServer = (string)serverTarget.Target;
        userAddress = default(nint);
        userAddress = new System.IntPtr(*(int*)((nint)self + 48));
        userHandle = (System.Runtime.InteropServices.GCHandle)userAddress;
        userTarget = userHandle;
        info.SQLUserID = (string)userTarget.Target;
        return info;
    }

    /// <summary>
    /// Logs out and closes the connection, then clears the int at offset 24. When that int is
    /// already zero nothing happens, so a second call is a no-op. bDisplayWaitToUser must be
    /// exactly 1 to show the wait cursor; any other non-zero value behaves like 0.
    /// </summary>
    public static unsafe void Disconnect(DraraDor.CDBConnection* self, int bDisplayWaitToUser) {
        if (*(int*)((nint)self + 24) != 0) {
            if (bDisplayWaitToUser == 1) {
                BeginWait();
            }
            try {
                // Logout and Close run only when the first int of the connection is zero, the same
                // test ExecuteQuery makes before it runs a query. When that int is non-zero, the
                // flag at offset 24 is still cleared below.
                if (*(int*)self == 0) {
                    // Logout takes the session ID string from the GCHandle slot at offset 8 and
                    // the state info from the slot at offset 4. The connection in the slot at
                    // offset 16 is closed only if Logout returns without throwing.
                    Privotia.TrackITAPI.CTISession.Logout(GetSessionId((o*)((nint)self + 8)), GetStateInfo((n*)((nint)self + 4)));
                    GetConnection((q*)((nint)self + 16)).Close();
                }
            } catch (System.Net.WebException) {
                if (bDisplayWaitToUser == 1) {
                    EndWait();
                }
                ExitProcess(0u);
            } catch (System.Exception error) {
                if (bDisplayWaitToUser == 1) {
                    EndWait();
                }
                throw error;
            }
            *(int*)((nint)self + 24) = 0;
            // By this point the flag has already been cleared, so the cursor is restored only
            // after the connection is marked closed.
            if (bDisplayWaitToUser == 1) {
                EndWait();
            }
        }
    }

    /// <summary>
    /// Runs sSql through the connection object held in the GCHandle slot at offset 16 and wraps the
    /// resulting data set in a new CDataSet, which is returned through the declared CRecSet type.
    /// When the first int of the connection is non-zero nothing runs and null comes back, so
    /// callers must handle a null result. The wait cursor is shown only for bDisplayWaitToUser == 1
    /// and is restored both after success and before an exception is thrown again.
    /// </summary>
    public static unsafe DraraDor.CRecSet ExecuteQuery(DraraDor.CDBConnection* self, string sSql, int bDisplayWaitToUser) {
        DraraDor.CDataSet dataSet = null;
        if (*(int*)self == 0) {
            if (bDisplayWaitToUser == 1) {
                BeginWait();
            }
            try {
                // GetConnection converts the slot at offset 16 into a GCHandle, so the handle must
                // have been allocated before any query runs.
                dataSet = new DraraDor.CDataSet(GetConnection((q*)((nint)self + 16)).ExecuteDataSet(sSql));
            } catch (System.Exception error) {
                if (bDisplayWaitToUser == 1) {
                    EndWait();
                }
                throw error;
            }
            if (bDisplayWaitToUser == 1) {
                EndWait();
            }
            return dataSet;
        }
        // Null is returned only for the branch where the first int is non-zero; no wait cursor is
        // shown on this path.
        return null;
    }

    /// <summary>
    /// Frees the GCHandle whose value sits in the first int of the slot and then zeroes the slot.
    /// Until a new handle is stored there, neither GetStateInfo nor AssignStateInfo may be called
    /// on this slot, because both convert the stored int back into a live handle.
    /// </summary>
    public static unsafe void FreeStateInfoHandle(n* self) {
        System.Runtime.InteropServices.GCHandle handle, freed, copy;
        nint address;

        address = default(nint);
        address = new System.IntPtr(*(int*)self);
        handle = (System.Runtime.InteropServices.GCHandle)address;
        copy = handle;
        freed = copy;
        // Freeing through a copy works because GCHandle is a struct that wraps the same handle
        // value. Zeroing the slot right after this keeps the freed value from being read again.
        freed.Free();
        *(int*)self = 0;
    }

    /// <summary>
    /// Replaces the object behind the existing GCHandle in the slot with value. The handle, and so
    /// the int in the slot, does not change. Because the copy is a struct holding the same handle,
    /// setting Target on it changes what every later GetStateInfo returns. Returns self so the call
    /// can be chained like an assignment.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe n* AssignStateInfo(n* self, Privotia.TrackITAPI.CStateInfo value) {
        System.Runtime.InteropServices.GCHandle handle, copy;
        nint address;

        address = default(nint);
        address = new System.IntPtr(*(int*)self);
        handle = (System.Runtime.InteropServices.GCHandle)address;
        copy = handle;
        copy.Target = (object)value;
        return self;
    }

    /// <summary>
    /// Casts the Target of the slot's handle to CStateInfo. A null Target returns null, and an
    /// object of another type raises InvalidCastException.
    /// </summary>
    public static unsafe Privotia.TrackITAPI.CStateInfo GetStateInfo(n* self) {
        System.Runtime.InteropServices.GCHandle handle, copy;
        nint address;

        address = default(nint);
        address = new System.IntPtr(*(int*)self);
        handle = (System.Runtime.InteropServices.GCHandle)address;
        copy = handle;
        return (Privotia.TrackITAPI.CStateInfo)copy.Target;
    }

    /// <summary>
    /// Same free-and-zero sequence as FreeStateInfoHandle, applied to the session ID slot that
    /// GetSessionId, GetSessionIdString and AssignSessionId read.
    /// </summary>
    public static unsafe void FreeSessionIdHandle(o* self) {
        System.Runtime.InteropServices.GCHandle handle, freed, copy;
        nint address;

        address = default(nint);
        address = new System.IntPtr(*(int*)self);
        handle = (System.Runtime.InteropServices.GCHandle)address;
        copy = handle;
        freed = copy;
        freed.Free();
        *(int*)self = 0;
    }

    /// <summary>
    /// Returns exactly what GetSessionId returns for the same slot; both read the handle and cast
    /// its Target to string.
    /// </summary>
    public static unsafe string GetSessionIdString(o* self) {
        System.Runtime.InteropServices.GCHandle handle, copy;
        nint address;

        address = default(nint);
        address = new System.IntPtr(*(int*)self);
        handle = (System.Runtime.InteropServices.GCHandle)address;
        copy = handle;
        return (string)copy.Target;
    }

    /// <summary>
    /// Frees the connection object's GCHandle and zeroes its slot. After this, ExecuteQuery and
    /// Disconnect must not reach GetConnection for this slot until a new handle has been stored.
    /// </summary>
    public static unsafe void FreeConnectionHandle(q* self) {
        System.Runtime.InteropServices.GCHandle handle, freed, copy;
        nint address;

        address = default(nint);
        address = new System.IntPtr(*(int*)self);
        handle = (System.Runtime.InteropServices.GCHandle)address;
        copy = handle;
        freed = copy;
        freed.Free();
        *(int*)self = 0;
    }

    /// <summary>
    /// Points the existing connection handle at a new connection object; the slot keeps the same
    /// handle value, so a handle must already be allocated.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe q* AssignConnection(q* self, Privotia.TrackITAPI.CNorleraConnection value) {
        System.Runtime.InteropServices.GCHandle handle, copy;
        nint address;

        address = default(nint);
        address = new System.IntPtr(*(int*)self);
        handle = (System.Runtime.InteropServices.GCHandle)address;
        copy = handle;
        copy.Target = (object)value;
        return self;
    }

    /// <summary>
    /// Returns the same object as GetConnection; both perform the same slot read and cast.
    /// </summary>
    public static unsafe Privotia.TrackITAPI.CNorleraConnection PeekConnection(q* self) {
        System.Runtime.InteropServices.GCHandle handle, copy;
        nint address;

        address = default(nint);
        address = new System.IntPtr(*(int*)self);
        handle = (System.Runtime.InteropServices.GCHandle)address;
        copy = handle;
        return (Privotia.TrackITAPI.CNorleraConnection)copy.Target;
    }

    /// <summary>
    /// Used by ExecuteQuery and Disconnect to reach the managed connection. A null Target here
    /// would make their calls on the result throw.
    /// </summary>
    public static unsafe Privotia.TrackITAPI.CNorleraConnection GetConnection(q* self) {
        System.Runtime.InteropServices.GCHandle handle, copy;
        nint address;

        address = default(nint);
        address = new System.IntPtr(*(int*)self);
        handle = (System.Runtime.InteropServices.GCHandle)address;
        copy = handle;
        return (Privotia.TrackITAPI.CNorleraConnection)copy.Target;
    }

    /// <summary>
    /// Frees the hashtable's GCHandle and zeroes the slot, following the same sequence as the other
    /// Free helpers.
    /// </summary>
    public static unsafe void FreeHashtableHandle(r* self) {
        System.Runtime.InteropServices.GCHandle handle, freed, copy;
        nint address;

        address = default(nint);
        address = new System.IntPtr(*(int*)self);
        handle = (System.Runtime.InteropServices.GCHandle)address;
        copy = handle;
        freed = copy;
        freed.Free();
        *(int*)self = 0;
    }

    /// <summary>
    /// Swaps the hashtable referenced by the existing handle; the handle value in the slot stays as
    /// it is and self is returned for chaining.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe r* AssignHashtable(r* self, System.Collections.Hashtable value) {
        System.Runtime.InteropServices.GCHandle handle, copy;
        nint address;

        address = default(nint);
        address = new System.IntPtr(*(int*)self);
        handle = (System.Runtime.InteropServices.GCHandle)address;
        copy = handle;
        copy.Target = (object)value;
        return self;
    }

    /// <summary>
    /// Casts the slot's handle Target to Hashtable; a null Target returns null.
    /// </summary>
    public static unsafe System.Collections.Hashtable GetHashtable(r* self) {
        System.Runtime.InteropServices.GCHandle handle, copy;
        nint address;

        address = default(nint);
        address = new System.IntPtr(*(int*)self);
        handle = (System.Runtime.InteropServices.GCHandle)address;
        copy = handle;
        return (System.Collections.Hashtable)copy.Target;
    }

    /// <summary>
    /// Returns the character pointer held in the first int of the string object without copying.
    /// GetBuffer and GetWritableBuffer read this same field again after growing or unsharing,
    /// because that work may store a different pointer there.
    /// </summary>
    public static unsafe sbyte* GetStringBuffer(ATL.u* self) {
        return (sbyte*)*(int*)self;
    }

    /// <summary>
    /// Reads the session ID from the slot's handle; Disconnect passes this value to Logout.
    /// </summary>
    public static unsafe string GetSessionId(o* self) {
        System.Runtime.InteropServices.GCHandle handle, copy;
        nint address;

        address = default(nint);
        address = new System.IntPtr(*(int*)self);
        handle = (System.Runtime.InteropServices.GCHandle)address;
        copy = handle;
        return (string)copy.Target;
    }

    /// <summary>
    /// Replaces the session ID string behind the existing handle and returns self; the slot must
    /// already hold an allocated handle.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe o* AssignSessionId(o* self, string value) {
        System.Runtime.InteropServices.GCHandle handle, copy;
        nint address;

        address = default(nint);
        address = new System.IntPtr(*(int*)self);
        handle = (System.Runtime.InteropServices.GCHandle)address;
        copy = handle;
        copy.Target = (object)value;
        return self;
    }

    /// <summary>
    /// Forwards straight to the base dialog OK handling and adds no validation of its own.
    /// </summary>
    public static unsafe void ChooseJobOnOK(CDlgChooseJob* self) {
        DialogOnOK((CDialog*)self);
    }

    /// <summary>
    /// Exchanges nothing, so no control of this dialog is bound or validated here.
    /// </summary>
    public static unsafe void ChooseJobDoDataExchange(CDlgChooseJob* self, CDataExchange* pDX) {
    }

    /// <summary>
    /// Enables the window whose handle is stored at offset 28 of the wrapper by calling Win32
    /// EnableWindow directly, not WndEnableWindow.
    /// </summary>
    public static unsafe void EnableControl(CWnd* self) {
        EnableWindow((HWND__*)*(int*)((nint)self + 28), 1);
    }

    /// <summary>
    /// Mirror of EnableControl that passes 0 to the same Win32 call, using the handle at offset 28.
    /// </summary>
    public static unsafe void DisableControl(CWnd* self) {
        EnableWindow((HWND__*)*(int*)((nint)self + 28), 0);
    }

    public static unsafe void ObjectSerialize(CObject* self, CArchive* ar) {
    }

    public static unsafe void WndDoDataExchange(CWnd* self, CDataExchange* pDX) {
    }

    /// <summary>
    /// Binds the control wrappers embedded at offsets 132, 212 and 292 to control IDs 1090, 1053
    /// and 1052, then exchanges the text of control 1052 with the string at offset 372. The
    /// wrappers are 80 bytes apart. DataMaintenanceEnableControls enables or disables exactly these
    /// three members. Control 1052 is bound as a wrapper and also used for text exchange.
    /// </summary>
    public static unsafe void DataMaintenanceDoDataExchange(CDlgDataMaintenance* self, CDataExchange* pDX) {
        DDX_Control(pDX, 1090, (CWnd*)((nint)self + 132));
        DDX_Control(pDX, 1053, (CWnd*)((nint)self + 212));
        DDX_Control(pDX, 1052, (CWnd*)((nint)self + 292));
        DDX_Text(pDX, 1052, (ATL.h*)((nint)self + 372));
    }

    /// <summary>
    /// When the int at offset 1444 of the application object is non-zero, finds the parent window
    /// with GetParent and WndFromHandle and posts message 1136 to that wrapper's handle at offset
    /// 28, with lParam 3. Otherwise it sends message 1025 with wParam 1 to this page's own window.
    /// The post returns at once, so the parent handles it after activation finishes. The base
    /// OnSetActive result is returned on both paths.
    /// </summary>
    public static unsafe int DataMaintenanceOnSetActive(CDlgDataMaintenance* self) {
        // ScheduleOnItemActivate sets this same application flag to 0, which switches every page
        // using this pattern from posting to the parent to sending to itself.
        if (*(int*)((nint)GetApp() + 1444) != 0) {
            PostMessageA((HWND__*)*(int*)((nint)WndFromHandle(GetParent((HWND__*)*(int*)((nint)self + 28))) + 28), 1136u, 0u, 3);
        } else {
            SendMessageA((HWND__*)*(int*)((nint)self + 28), 1025u, 1u, 0);
        }
        return PropertyPageOnSetActive((CPropertyPage*)self);
    }

    /// <summary>
    /// After base initialization, the mode stored at offset 376 decides which radio button to
    /// check. Mode 1 checks 1049 and runs the first-option handler; mode 2 checks 1050 and runs the
    /// second. Any other value checks nothing and leaves the three controls as they were created.
    /// Returns 1 whatever the base call returned.
    /// </summary>
    public static unsafe int DataMaintenanceOnInitDialog(CDlgDataMaintenance* self) {
        DialogOnInitDialog((CDialog*)self);
        // The handlers called below write this same mode value back, so running them here also
        // puts the three controls into the enabled state that matches the mode.
        int mode = *(int*)((nint)self + 376);
        if (mode != 1) {
            if (mode == 2) {
                WndCheckDlgButton((CWnd*)self, 1050, 1u);
                DataMaintenanceOnSecondOption(self);
            }
        } else {
            WndCheckDlgButton((CWnd*)self, 1049, 1u);
            DataMaintenanceOnFirstOption(self);
        }
        return 1;
    }

    /// <summary>
    /// Records mode 1 at offset 376 and disables the three controls bound in
    /// DataMaintenanceDoDataExchange.
    /// </summary>
    public static unsafe void DataMaintenanceOnFirstOption(CDlgDataMaintenance* self) {
        *(int*)((nint)self + 376) = 1;
        DataMaintenanceEnableControls(self, 0);
    }

    /// <summary>
    /// Records mode 2 at offset 376 and enables the same three controls.
    /// </summary>
    public static unsafe void DataMaintenanceOnSecondOption(CDlgDataMaintenance* self) {
        *(int*)((nint)self + 376) = 2;
        DataMaintenanceEnableControls(self, 1);
    }

    /// <summary>
    /// Applies one enable state to the controls at 292, 212 and 132. Each call is independent, so
    /// their order has no effect.
    /// </summary>
    public static unsafe void DataMaintenanceEnableControls(CDlgDataMaintenance* self, int bEnable) {
        WndEnableWindow((CWnd*)((nint)self + 292), bEnable);
        WndEnableWindow((CWnd*)((nint)self + 212), bEnable);
        WndEnableWindow((CWnd*)((nint)self + 132), bEnable);
    }

    /// <summary>
    /// Treats a null source as an empty string of length 0; otherwise strlen measures it. The
    /// pointer and length then go to aoz, and self is returned so the operator can be chained.
    /// Example: "abc" passes length 3, and null passes a null pointer with length 0.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe ATL.h* AssignString(ATL.h* self, sbyte* pszSrc) {
        int length;

        if (pszSrc == null) {
            length = 0;
        } else {
            length = (int)strlen(pszSrc);
        }
        aoz((ATL.u*)self, pszSrc, length);
        return self;
    }

    /// <summary>
    /// Same null-to-zero-length rule as AssignString, but it works on the base string type and
    /// returns nothing.
    /// </summary>
    public static unsafe void SetString(ATL.u* self, sbyte* pszSrc) {
        int length;

        if (pszSrc == null) {
            length = 0;
        } else {
            length = (int)strlen(pszSrc);
        }
        aoz(self, pszSrc, length);
    }

    /// <summary>
    /// The string header sits 16 bytes before the character pointer. The int at header+12 is the
    /// count compared against 1, and header+8 is the allocated length. The OR of (1 - count) and
    /// (alloc - nLength) is negative when either term is negative, so GrowBuffer runs when the data
    /// is shared (count above 1) or too short. Example: count 1, alloc 32, nLength 40 gives 0 | -8,
    /// so it grows; alloc 64 gives 0 | 24, so it does not.
    /// </summary>
    public static unsafe sbyte* GetBuffer(ATL.u* self, int nLength) {
        ATL.CStringData* data = (ATL.CStringData*)(*(int*)self - 16);
        if ((1 - *(int*)((nint)data + 12) | *(int*)((nint)data + 8) - nLength) < 0) {
            GrowBuffer(self, nLength);
        }
        // The pointer is read again here rather than kept from before, because GrowBuffer may have
        // stored a new one.
        return (sbyte*)*(int*)self;
    }

    /// <summary>
    /// Never shrinks: nLength is first raised to the current data length at header+4. Shared data
    /// (count above 1) goes to apd with that length. Unshared data is reallocated through apg only
    /// when the allocated length at header+8 is below nLength.
    /// </summary>
    public static unsafe void GrowBuffer(ATL.u* self, int nLength) {
        int newAlloc;
        ATL.CStringData* data = (ATL.CStringData*)(*(int*)self - 16);
        int allocLength;

        int dataLength = *(int*)((nint)data + 4);
        if (dataLength > nLength) {
            nLength = dataLength;
        }
        if (*(int*)((nint)data + 12) > 1) {
            apd(self, nLength);
        } else {
            allocLength = *(int*)((nint)data + 8);
            if (allocLength < nLength) {
                newAlloc = allocLength;
                // Growth doubles while the allocation is at most 1024 and adds a flat 1024 above
                // that, but never ends below nLength. Examples: alloc 600 needing 700 becomes
                // 1200; alloc 2000 needing 2100 becomes 3024; alloc 10 needing 50 doubles to 20
                // and is then raised to 50.
                if (newAlloc > 1024) {
                    newAlloc = newAlloc + 1024;
                } else {
                    newAlloc = newAlloc << 1;
                }
                if (newAlloc < nLength) {
                    newAlloc = nLength;
                }
                apg(self, newAlloc);
            }
        }
    }

    /// <summary>
    /// Passes the one code that AtlThrow maps to an MFC memory exception rather than an OLE
    /// exception.
    /// </summary>
    public static void ThrowMemoryException() {
        AtlThrow(-2147024882);
    }

    /// <summary>
    /// Only the exact code -2147024882 becomes a memory exception. Every other value, including
    /// non-negative ones, is thrown as an OLE exception carrying that value. TempBufferAllocateHeap
    /// relies on this call not returning when it sees a null allocation.
    /// </summary>
    public static void AtlThrow(int hr) {
        if (hr == -2147024882) {
            AfxThrowMemoryException();
        } else {
            AfxThrowOleException(hr);
        }
    }

    /// <summary>
    /// Thin wrapper over the native single-object delete, which gives callers one named release
    /// point.
    /// </summary>
    public static unsafe void FreeObject(void* p) {
        delete(p);
    }

    /// <summary>
    /// Same activation pattern as DataMaintenanceOnSetActive: it posts message 1136 to the parent
    /// when the application flag at 1444 is set, otherwise sends 1025 to itself. This page passes
    /// lParam 2 instead of 3.
    /// </summary>
    public static unsafe int JobNameOnSetActive(CDlgJobName* self) {
        if (*(int*)((nint)GetApp() + 1444) != 0) {
            PostMessageA((HWND__*)*(int*)((nint)WndFromHandle(GetParent((HWND__*)*(int*)((nint)self + 28))) + 28), 1136u, 0u, 2);
        } else {
            SendMessageA((HWND__*)*(int*)((nint)self + 28), 1025u, 1u, 0);
        }
        return PropertyPageOnSetActive((CPropertyPage*)self);
    }

    public static unsafe void JobNameOnUpdate(CDlgJobName* self) {
    }

    /// <summary>
    /// _mbspbrk scans the characters pointed to by the first int of self for the first one that
    /// also appears in pszCharSet, treating multibyte characters as units. The result is the byte
    /// distance from the start, or -1 when nothing matches. Example: "a;b" searched for ";" gives
    /// 1. Because the distance is in bytes, multibyte characters before the match count by their
    /// byte width.
    /// </summary>
    public static unsafe int FindOneOf(ATL.h* self, sbyte* pszCharSet) {
        sbyte* found = (sbyte*)_mbspbrk((byte*)*(int*)self, (byte*)pszCharSet);
        nint index;

        if (found == null) {
            index = -1;
        } else {
            index = (nint)found - *(int*)self;
        }
        return (int)index;
    }

    /// <summary>
    /// Case-sensitive multibyte comparison of the string's characters with psz2; the
    /// case-insensitive _mbsicmp is not used here.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool StringEquals(ATL.h* str1, sbyte* psz2) {
        return _mbscmp((byte*)*(int*)str1, (byte*)psz2) == 0;
    }

    /// <summary>
    /// The vector keeps its first pointer at offset 4 and its last-used pointer at offset 8. The
    /// size is their byte distance shifted right by 2, because each element is a 4-byte pointer. A
    /// vector with no storage (first is 0) reports 0. Example: first 0x1000 and last 0x1010 give 16
    /// &gt;&gt; 2 = 4.
    /// </summary>
    public static unsafe uint JobVectorSize(std.ah* self) {
        uint first = (uint)(*(int*)((nint)self + 4));
        int count;

        if (first == 0u) {
            count = 0;
        } else {
            // Shift binds more loosely than subtraction, so the whole byte difference is divided
            // by 4, not only the first pointer.
            count = *(int*)((nint)self + 8) - (int)first >> 2;
        }
        return (uint)count;
    }

    /// <summary>
    /// Shares rather than copies the source. aqc receives the source's header, found 16 bytes
    /// before its characters. This string's pointer is then set 16 bytes past the header aqc
    /// returns, the same header-to-characters distance that GetBuffer assumes.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe ATL.h* CopyConstructString(ATL.h* self, ATL.h* strSrc) {
        ATL.CStringData* data = aqc((ATL.CStringData*)(*(int*)strSrc - 16));
        *(int*)self = (int)((nint)data + 16);
        return self;
    }

    /// <summary>
    /// Same header sharing as CopyConstructString, done for the base string type.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe ATL.u* CopyConstructSimpleString(ATL.u* self, ATL.u* strSrc) {
        ATL.CStringData* data = (ATL.CStringData*)(*(int*)strSrc - 16);
        *(int*)self = (int)((nint)aqc(data) + 16);
        return self;
    }

    /// <summary>
    /// Assignment from another string is handed entirely to aqg on the base string type, and self
    /// is returned for chaining.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe ATL.h* AssignString(ATL.h* self, ATL.h* strSrc) {
        aqg((ATL.u*)self, (ATL.u*)strSrc);
        return self;
    }

    /// <summary>
    /// Reads the current selection of the combo box whose handle is at offset 1784 with message
    /// 327. That index is passed to message 336, and the result is stored at offset 132 as the
    /// notification type. All eighteen type-dependent controls are first given state 0, and then
    /// only the group for the new type is given state 5. Type 1 has two controls, type 2 has
    /// fourteen and type 3 has two. Any other type leaves every one at state 0.
    /// </summary>
    public static unsafe void NotificationOnSelectType(CDlgNotification* self) {
        int type;
        CDlgNotification* control3, control2, control1;
        int selection = SendMessageA((HWND__*)*(int*)((nint)self + 1784), 327u, 0u, 0);
        *(int*)((nint)self + 132) = SendMessageA((HWND__*)*(int*)((nint)self + 1784), 336u, (uint)selection, 0);
        // Resetting every control first means a switch between types never leaves controls of the
        // previous type at state 5; each control belongs to exactly one of the three groups below.
        WndShowWindow((CWnd*)((nint)self + 1676), 0);
        WndShowWindow((CWnd*)((nint)self + 476), 0);
        WndShowWindow((CWnd*)((nint)self + 396), 0);
        WndShowWindow((CWnd*)((nint)self + 1952), 0);
        WndShowWindow((CWnd*)((nint)self + 1596), 0);
        WndShowWindow((CWnd*)((nint)self + 1516), 0);
        WndShowWindow((CWnd*)((nint)self + 1356), 0);
        WndShowWindow((CWnd*)((nint)self + 1436), 0);
        WndShowWindow((CWnd*)((nint)self + 1276), 0);
        WndShowWindow((CWnd*)((nint)self + 1196), 0);
        WndShowWindow((CWnd*)((nint)self + 1116), 0);
        WndShowWindow((CWnd*)((nint)self + 1036), 0);
        WndShowWindow((CWnd*)((nint)self + 876), 0);
        WndShowWindow((CWnd*)((nint)self + 796), 0);
        WndShowWindow((CWnd*)((nint)self + 716), 0);
        // The last three controls are kept in locals only so that the type-2 branch can use the
        // same addresses again.
        control3 = (CDlgNotification*)((nint)self + 636);
        WndShowWindow((CWnd*)control3, 0);
        control2 = (CDlgNotification*)((nint)self + 556);
        WndShowWindow((CWnd*)control2, 0);
        control1 = (CDlgNotification*)((nint)self + 316);
        WndShowWindow((CWnd*)control1, 0);
        // The type is read back from offset 132, where it was stored above, so the switch uses the
        // item data rather than the index.
        type = *(int*)((nint)self + 132);
        if (type == 1) {
            WndShowWindow((CWnd*)((nint)self + 396), 5);
            WndShowWindow((CWnd*)((nint)self + 1952), 5);
        } else if (type == 2) {
            WndShowWindow((CWnd*)((nint)self + 1596), 5);
            WndShowWindow((CWnd*)((nint)self + 1516), 5);
            WndShowWindow((CWnd*)((nint)self + 1356), 5);
            WndShowWindow((CWnd*)((nint)self + 1436), 5);
            WndShowWindow((CWnd*)((nint)self + 1276), 5);
            WndShowWindow((CWnd*)((nint)self + 1196), 5);
            WndShowWindow((CWnd*)((nint)self + 1116), 5);
            WndShowWindow((CWnd*)((nint)self + 1036), 5);
            WndShowWindow((CWnd*)((nint)self + 876), 5);
            WndShowWindow((CWnd*)((nint)self + 796), 5);
            WndShowWindow((CWnd*)((nint)self + 716), 5);
            WndShowWindow((CWnd*)control3, 5);
            WndShowWindow((CWnd*)control2, 5);
            WndShowWindow((CWnd*)control1, 5);
        } else if (type == 3) {
            WndShowWindow((CWnd*)((nint)self + 1676), 5);
            WndShowWindow((CWnd*)((nint)self + 476), 5);
        }
    }

    /// <summary>
    /// Stores the item data of the selected entry of the combo at offset 1704 as the frequency at
    /// offset 136, using the same 327-then-336 sequence as NotificationOnSelectType.
    /// </summary>
    public static unsafe void NotificationOnSelectFrequency(CDlgNotification* self) {
        int selection = SendMessageA((HWND__*)*(int*)((nint)self + 1704), 327u, 0u, 0);
        *(int*)((nint)self + 136) = SendMessageA((HWND__*)*(int*)((nint)self + 1704), 336u, (uint)selection, 0);
    }

    /// <summary>
    /// Hands the list box embedded at offset 1836 to awc; NotificationOnRefresh works on the same
    /// list box.
    /// </summary>
    public static unsafe void NotificationOnSelectAll(CDlgNotification* self) {
        awc((CExListBox*)((nint)self + 1836));
    }

    /// <summary>
    /// Unlike the other pages, this one always posts message 1136 with lParam 3 to the parent and
    /// ignores the application flag at 1444.
    /// </summary>
    public static unsafe int NotificationOnSetActive(CDlgNotification* self) {
        PostMessageA((HWND__*)*(int*)((nint)WndFromHandle(GetParent((HWND__*)*(int*)((nint)self + 28))) + 28), 1136u, 0u, 3);
        return PropertyPageOnSetActive((CPropertyPage*)self);
    }

    /// <summary>
    /// Does work only when the list box embedded at offset 1836 already has a window, meaning its
    /// handle at +28 is non-zero. It then refills the list by team, refreshes it, and passes the
    /// member at offset 140 to FreeINT64_LINKED_LIST. Before the page's window exists nothing
    /// changes. wParam and lParam are ignored and 1 is always returned.
    /// </summary>
    public static unsafe int NotificationOnRefresh(CDlgNotification* self, uint wParam, int lParam) {
        CDlgNotification* listBox = (CDlgNotification*)((nint)self + 1836);
        CDlgNotification* listWindow = listBox;

        if (listWindow != null && *(int*)((nint)listWindow + 28) != 0) {
            FillEmployeeListByTeam((CExListBox*)listBox, 1);
            ExListBoxRefresh((CExListBox*)listBox);
            FreeINT64_LINKED_LIST((std.au*)((nint)self + 140));
        }

        return 1;
    }

    /// <summary>
    /// Releases the storage block at offset 4 when there is one, then zeroes the first, last and
    /// end-of-storage pointers at 4, 8 and 12. Afterwards Int64VectorSize reports 0 and the vector
    /// can be filled again through Int64VectorBuy.
    /// </summary>
    public static unsafe void Int64VectorDestruct(std.au* self) {
        uint first = (uint)(*(int*)((nint)self + 4));

        if (first != 0u) {
            delete((void*)first);
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
    }

    /// <summary>
    /// Same size rule as JobVectorSize: the elements are 4-byte pointers, and a vector with no
    /// storage reports 0.
    /// </summary>
    public static unsafe uint Int64VectorSize(std.au* self) {
        uint first = (uint)(*(int*)((nint)self + 4));
        int count;

        if (first == 0u) {
            count = 0;
        } else {
            count = *(int*)((nint)self + 8) - (int)first >> 2;
        }
        return (uint)count;
    }

    /// <summary>
    /// Resets the three pointers and returns false without allocating when _Capacity is 0. Above
    /// 1073741823, the largest count whose byte size (count × 4) still fits in 32 bits, it calls
    /// are instead of allocating. Otherwise it allocates count × 4 bytes, sets first and last to
    /// the start, and sets end-of-storage to start plus the byte size, so the vector is empty but
    /// has room. Example: capacity 10 allocates 40 bytes, and offset 12 becomes buffer + 40.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool Int64VectorBuy(std.au* self, uint _Capacity) {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;

        if (_Capacity == 0u) {
            return false;
        }

        if (1073741823u < _Capacity) {
            are(self);
        } else {
            int buffer;
            uint byteCount = _Capacity * 4u;

            buffer = (int)@new(byteCount);
            *(int*)((nint)self + 4) = buffer;
            *(int*)((nint)self + 8) = buffer;
            *(int*)((nint)self + 12) = (int)byteCount + buffer;
        }
        // True is returned on both non-zero paths, including after are returns.
        return true;
    }

    /// <summary>
    /// Identical reset to Int64VectorDestruct: frees the storage if present and leaves the three
    /// pointers at zero.
    /// </summary>
    public static unsafe void Int64VectorTidy(std.au* self) {
        uint first = (uint)(*(int*)((nint)self + 4));

        if (first != 0u) {
            delete((void*)first);
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
    }

    /// <summary>
    /// Passes _Ptr, _Count and _Val with a default iterator tag to ari. Returns _Ptr advanced by
    /// _Count × 4 bytes, the end of the range that call covers. Example: 3 slots from address
    /// 0x2000 return 0x200C.
    /// </summary>
    public static unsafe long** Int64VectorUninitializedFill(std.au* self, long** _Ptr, uint _Count, long** _Val) {
        std._Nonscalar_ptr_iterator_tag tag, defaultTag = default(std._Nonscalar_ptr_iterator_tag);
        tag = defaultTag;
        ari(_Ptr, _Count, _Val, (std.at*)self, tag);
        return (long**)((int)(_Count * 4u) + (nint)_Ptr);
    }

    /// <summary>
    /// The message is kept as a standard string at offset 12 of the error object, and its character
    /// pointer is returned without copying.
    /// </summary>
    public static unsafe sbyte* LogicErrorWhat(std.logic_error* self) {
        return StringCStr((std.av*)((nint)self + 12));
    }

    /// <summary>
    /// Small-buffer layout: the capacity lives at offset 24 and the length at offset 20. When the
    /// capacity is 16 or more, offset 4 holds a pointer to heap characters. Below 16 the characters
    /// are stored inline starting at offset 4. Example: capacity 15, the value the constructor
    /// sets, returns self + 4; capacity 31 returns the pointer stored at self + 4.
    /// </summary>
    public static unsafe sbyte* StringCStr(std.av* self) {
        nint buffer;

        if (16u <= (uint)(*(int*)((nint)self + 24))) {
            buffer = *(int*)((nint)self + 4);
        } else {
            buffer = (nint)self + 4;
        }
        return (sbyte*)buffer;
    }

    /// <summary>
    /// Frees the heap characters only when _Built is true and the capacity shows heap storage.
    /// Either way it resets to the empty inline state: capacity 15, length 0 and a terminator at
    /// offset 4. With _Built false the fields are reset but nothing is freed.
    /// </summary>
    public static unsafe void StringTidy(std.av* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Built) {
        if (_Built && 16u <= (uint)(*(int*)((nint)self + 24))) {
            delete((void*)*(int*)((nint)self + 4));
        }
        *(int*)((nint)self + 24) = 15;
        *(int*)((nint)self + 20) = 0;
        *(sbyte*)((nint)self + 4) = 0;
    }

    /// <summary>
    /// Same as StringTidy with _Built true: heap characters are released when the capacity is 16 or
    /// more, and the object is left empty and inline.
    /// </summary>
    public static unsafe void StringDestruct(std.av* self) {
        if (16u <= (uint)(*(int*)((nint)self + 24))) {
            delete((void*)*(int*)((nint)self + 4));
        }
        *(int*)((nint)self + 24) = 15;
        *(int*)((nint)self + 20) = 0;
        *(sbyte*)((nint)self + 4) = 0;
    }

    /// <summary>
    /// Puts the object into the empty inline state before copying, so art starts from a valid empty
    /// string. _Ptr must point to a terminated string, because its length comes from strlen.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe std.av* StringConstruct(std.av* self, sbyte* _Ptr) {
        *(int*)((nint)self + 24) = 15;
        *(int*)((nint)self + 20) = 0;
        *(sbyte*)((nint)self + 4) = 0;
        uint length = strlen(_Ptr);
        art(self, _Ptr, length);
        return self;
    }

    /// <summary>
    /// Returns 0 and leaves self unchanged when no module holds string nID; otherwise it returns
    /// asa's result for the module that was found.
    /// </summary>
    public static unsafe int LoadStringResource(ATL.h* self, uint nID) {
        HINSTANCE__* instance = AfxFindStringResourceHandle(nID);

        if (instance == null) {
            return 0;
        }

        return asa(self, instance, nID);
    }

    /// <summary>
    /// Ids with the same value of id &gt;&gt; 4 share one resource, so sixteen consecutive ids map
    /// to one block whose name is (id &gt;&gt; 4) + 1. Both that name and the type 6 are passed as
    /// integer values cast to pointers. Example: id 61014 gives 3813 + 1 = 3814. Null comes back
    /// when the block is absent; otherwise asc receives the module, the block and the full id.
    /// </summary>
    public static unsafe ATL.ATLSTRINGRESOURCEIMAGE* FindStringResourceImage(HINSTANCE__* hInstance, uint id) {
        HRSRC__* resource = FindResourceA(hInstance, (sbyte*)(ushort)((id >> 4) + 1u), (sbyte*)6);

        if (resource == null) {
            return null;
        }

        return asc(hInstance, resource, id);
    }

    public static uint GetDefaultValue() {
        return 3u;
    }

    /// <summary>
    /// Returns the result of message 395 sent to the list box's handle at offset 28;
    /// ReportsSelectDoDataExchange sends the same message and treats 0 as an empty list.
    /// </summary>
    public static unsafe int ListBoxGetCount(CListBox* self) {
        return SendMessageA((HWND__*)*(int*)((nint)self + 28), 395u, 0u, 0);
    }

    /// <summary>
    /// Binds control 1094 to the wrapper at offset 112, whose handle therefore sits at 140, the
    /// field OptionsOnInitDialog sends to. It also exchanges the int at 192 with control 1092 and
    /// the strings at 196 and 200 with controls 1093 and 1091.
    /// </summary>
    public static unsafe void OptionsDoDataExchange(CDlgOptions* self, CDataExchange* pDX) {
        DDX_Control(pDX, 1094, (CWnd*)((nint)self + 112));
        DDX_Text(pDX, 1092, (int*)((nint)self + 192));
        DDX_Text(pDX, 1093, (ATL.h*)((nint)self + 196));
        DDX_Text(pDX, 1091, (ATL.h*)((nint)self + 200));
    }

    /// <summary>
    /// After base initialization, sends two messages to the control bound at offset 112 through its
    /// handle at 140. Message 1125 carries lParam 95536, and message 1127 carries the int at 192
    /// cut to 16 bits. Returns 1 whatever the base call returned.
    /// </summary>
    public static unsafe int OptionsOnInitDialog(CDlgOptions* self) {
        DialogOnInitDialog((CDialog*)self);
        SendMessageA((HWND__*)*(int*)((nint)self + 140), 1125u, 0u, 95536);
        // The cast to ushort keeps only the low 16 bits of the stored value: 1200 is sent
        // unchanged, while 70000 becomes 4464.
        SendMessageA((HWND__*)*(int*)((nint)self + 140), 1127u, 0u, (ushort)(*(int*)((nint)self + 192)));
        return 1;
    }

    /// <summary>
    /// Same activation pattern as DataMaintenanceOnSetActive, posting lParam 3 to the parent when
    /// the application flag at 1444 is set.
    /// </summary>
    public static unsafe int PublishOnSetActive(CDlgPublish* self) {
        if (*(int*)((nint)GetApp() + 1444) != 0) {
            PostMessageA((HWND__*)*(int*)((nint)WndFromHandle(GetParent((HWND__*)*(int*)((nint)self + 28))) + 28), 1136u, 0u, 3);
        } else {
            SendMessageA((HWND__*)*(int*)((nint)self + 28), 1025u, 1u, 0);
        }
        return PropertyPageOnSetActive((CPropertyPage*)self);
    }

    /// <summary>
    /// Ignores both parameters and always reports 1, so the refresh message has no effect on this
    /// page.
    /// </summary>
    public static unsafe int PublishOnRefresh(CDlgPublish* self, uint wParam, int lParam) {
        return 1;
    }

    /// <summary>
    /// Works only when the int at offset 1360 of the application object is non-zero. The state at
    /// offset 132 then flips between neighbouring values: 1 becomes 0 and 3 becomes 2, and the
    /// controls at 456, 136 and 296 are disabled. Any other value is incremented (0 to 1, 2 to 3)
    /// and the same controls are enabled. For values 0 to 3, bit 0 therefore tracks whether the
    /// controls are enabled, and bit 1 is kept.
    /// </summary>
    public static unsafe void PublishOnTogglePublish(CDlgPublish* self) {
        if (*(int*)((nint)GetApp() + 1360) != 0) {
            int flags = *(int*)((nint)self + 132);
            if (flags == 1 || flags == 3) {
                *(int*)((nint)self + 132) = flags - 1;
                WndEnableWindow((CWnd*)((nint)self + 456), 0);
                WndEnableWindow((CWnd*)((nint)self + 136), 0);
                WndEnableWindow((CWnd*)((nint)self + 296), 0);
                return;
            }
            *(int*)((nint)self + 132) = flags + 1;
            WndEnableWindow((CWnd*)((nint)self + 456), 1);
            WndEnableWindow((CWnd*)((nint)self + 136), 1);
            WndEnableWindow((CWnd*)((nint)self + 296), 1);
        } else {
            // When the application flag is zero, message box 61303 is shown and button 1029 is
            // unchecked, undoing the click; the state at offset 132 does not change.
            AfxMessageBox(61303u, 0u, uint.MaxValue);
            WndCheckDlgButton((CWnd*)self, 1029, 0u);
        }
    }

    /// <summary>
    /// True whenever _mbscmp reports any difference; this is the exact negation of StringEquals for
    /// the same inputs.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool StringNotEquals(ATL.h* str1, sbyte* psz2) {
        int result;

        if (_mbscmp((byte*)*(int*)str1, (byte*)psz2) == 0) {
            result = 0;
        } else {
            result = 1;
        }
        return result != 0;
    }

    /// <summary>
    /// Fills the employee list box at offset 164 and the client list box at offset 396, in that
    /// order.
    /// </summary>
    public static unsafe void RecipientsFillLists(CDlgRecipients* self) {
        FillEmployeeList((CExListBox*)((nint)self + 164));
        FillClientList((CExListBox*)((nint)self + 396));
    }

    /// <summary>
    /// Same activation pattern as DataMaintenanceOnSetActive, with lParam 3.
    /// </summary>
    public static unsafe int RecipientsOnSetActive(CDlgRecipients* self) {
        if (*(int*)((nint)GetApp() + 1444) != 0) {
            PostMessageA((HWND__*)*(int*)((nint)WndFromHandle(GetParent((HWND__*)*(int*)((nint)self + 28))) + 28), 1136u, 0u, 3);
        } else {
            SendMessageA((HWND__*)*(int*)((nint)self + 28), 1025u, 1u, 0);
        }
        return PropertyPageOnSetActive((CPropertyPage*)self);
    }

    /// <summary>
    /// Refills both lists and then passes the members at offsets 132 and 148 to
    /// FreeINT64_LINKED_LIST. It does this only when at least one of the two checked objects
    /// already has a window. Always returns 1; wParam and lParam are ignored.
    /// </summary>
    public static unsafe int RecipientsOnRefresh(CDlgRecipients* self, uint wParam, int lParam) {
        CDlgRecipients* clientList;
        CDlgRecipients* employeeList = (CDlgRecipients*)((nint)self + 280);
        // The objects tested are at offsets 280 and 512, each 116 bytes after one of the two list
        // boxes that RecipientsFillLists fills. The early return happens only when both have a
        // zero int at their own offset 28.
        if (employeeList == null || *(int*)((nint)employeeList + 28) == 0) {
            clientList = (CDlgRecipients*)((nint)self + 512);
            if (clientList == null || *(int*)((nint)clientList + 28) == 0) {
                return 1;
            }
        }
        RecipientsFillLists(self);
        FreeINT64_LINKED_LIST((std.au*)((nint)self + 132));
        FreeINT64_LINKED_LIST((std.au*)((nint)self + 148));
        return 1;
    }

    /// <summary>
    /// Each of the four command handlers forwards self to a single helper (ati, atl, atm, atn) and
    /// adds nothing of its own.
    /// </summary>
    public static unsafe void RecipientsOnCommand1(CDlgRecipients* self) {
        ati(self);
    }

    public static unsafe void RecipientsOnCommand2(CDlgRecipients* self) {
        atl(self);
    }

    public static unsafe void RecipientsOnCommand3(CDlgRecipients* self) {
        atm(self);
    }

    public static unsafe void RecipientsOnCommand4(CDlgRecipients* self) {
        atn(self);
    }

    /// <summary>
    /// Same null-to-zero-length rule as AssignString, but the pointer and length go to atw instead
    /// of aoz; self is returned.
    /// </summary>
    public static unsafe ATL.h* AssignChars(ATL.h* self, sbyte* pszSrc) {
        int length;

        if (pszSrc == null) {
            length = 0;
        } else {
            length = (int)strlen(pszSrc);
        }
        atw((ATL.u*)self, pszSrc, length);
        return self;
    }

    /// <summary>
    /// Non-returning form of AssignChars on the base string type, with the same null handling and
    /// the same call to atw.
    /// </summary>
    public static unsafe void SetChars(ATL.u* self, sbyte* pszSrc) {
        int length;

        if (pszSrc == null) {
            length = 0;
        } else {
            length = (int)strlen(pszSrc);
        }
        atw(self, pszSrc, length);
    }

    /// <summary>
    /// Returns the result of message 392 sent to the list box's handle at offset 28, without
    /// translating it.
    /// </summary>
    public static unsafe int ListBoxGetCurSel(CListBox* self) {
        return SendMessageA((HWND__*)*(int*)((nint)self + 28), 392u, 0u, 0);
    }

    /// <summary>
    /// Binds control 1108 to the wrapper at offset 132, whose handle is read from 160 just below.
    /// Validation runs only when the first int of pDX is non-zero. An empty list (message 395
    /// returns 0) shows message 61014 and fails the exchange. A non-zero int at offset 188 of the
    /// application object shows message 61016 and fails it.
    /// </summary>
    public static unsafe void ReportsSelectDoDataExchange(CDlgReportsSelect* self, CDataExchange* pDX) {
        DDX_Control(pDX, 1108, (CWnd*)((nint)self + 132));
        if (*(int*)pDX != 0) {
            if (SendMessageA((HWND__*)*(int*)((nint)self + 160), 395u, 0u, 0) == 0) {
                AfxMessageBox(61014u, 0u, uint.MaxValue);
                DataExchangeFail(pDX);
            }
            // This check does not depend on the list test above; it looks only at application
            // state.
            if (*(int*)((nint)GetApp() + 188) != 0) {
                AfxMessageBox(61016u, 0u, uint.MaxValue);
                DataExchangeFail(pDX);
            }
        }
    }

    public static unsafe void ReportsSelectOnChange(CDlgReportsSelect* self) {
    }

    /// <summary>
    /// Same free-and-reset sequence as Int64VectorTidy, applied to the report-options pointer
    /// vector.
    /// </summary>
    public static unsafe void ReportOptionsVectorTidy(std.bj* self) {
        uint first = (uint)(*(int*)((nint)self + 4));

        if (first != 0u) {
            delete((void*)first);
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
    }

    /// <summary>
    /// Same pointer-size rule as the other vector size helpers: byte distance from offset 4 to
    /// offset 8, divided by 4.
    /// </summary>
    public static unsafe uint ReportOptionsVectorSize(std.bj* self) {
        uint first = (uint)(*(int*)((nint)self + 4));
        int count;

        if (first == 0u) {
            count = 0;
        } else {
            count = *(int*)((nint)self + 8) - (int)first >> 2;
        }
        return (uint)count;
    }

    /// <summary>
    /// Same allocation rules as Int64VectorBuy, including the false result for 0 and the 1073741823
    /// limit. Above the limit it calls aup instead of allocating.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool ReportOptionsVectorBuy(std.bj* self, uint _Capacity) {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;

        if (_Capacity == 0u) {
            return false;
        }

        if (1073741823u < _Capacity) {
            aup(self);
        } else {
            int buffer;
            uint byteCount = _Capacity * 4u;

            buffer = (int)@new(byteCount);
            *(int*)((nint)self + 4) = buffer;
            *(int*)((nint)self + 8) = buffer;
            *(int*)((nint)self + 12) = (int)byteCount + buffer;
        }
        return true;
    }

    /// <summary>
    /// Passes the range to ari with a default tag and returns _Ptr advanced by _Count × 4 bytes,
    /// the same arithmetic as the other UninitializedFill helpers.
    /// </summary>
    public static unsafe CReportOptions** ReportOptionsVectorUninitializedFill(std.bj* self, CReportOptions** _Ptr, uint _Count, CReportOptions** _Val) {
        std._Nonscalar_ptr_iterator_tag tag, defaultTag = default(std._Nonscalar_ptr_iterator_tag);
        tag = defaultTag;
        ari(_Ptr, _Count, _Val, (std.bi*)self, tag);
        return (CReportOptions**)((int)(_Count * 4u) + (nint)_Ptr);
    }

    /// <summary>
    /// Does nothing when the combo at offset 1564 has no selection. Otherwise the selected item's
    /// data, minus 1, picks a layout through state values 0 and 5. Data 1 gives only the control at
    /// 816 state 5. Data 2 leaves every group at 0. Data 3 gives the weekly group 5, and data 4
    /// gives the monthly group 5. Data outside 1 to 4 matches no case and leaves the current
    /// states.
    /// </summary>
    public static unsafe void SchedulerOnSelectFrequency(CDlgScheduler* self) {
        int selection = SendMessageA((HWND__*)*(int*)((nint)self + 1564), 327u, 0u, 0);
        // Message 327 returns -1 when nothing is selected; that value is not passed on to message
        // 336.
        if (selection != -1) {
            // Subtracting 1 maps item data 1 to 4 onto cases 0 to 3.
            switch (SendMessageA((HWND__*)*(int*)((nint)self + 1564), 336u, (uint)selection, 0) - 1) {
                case 0:
                    SchedulerShowWeeklyControls(self, 0u);
                    WndShowWindow((CWnd*)((nint)self + 816), 5);
                    SchedulerShowMonthlyControls(self, 0u);
                    break;
                case 1:
                    SchedulerShowWeeklyControls(self, 0u);
                    WndShowWindow((CWnd*)((nint)self + 816), 0);
                    SchedulerShowMonthlyControls(self, 0u);
                    break;
                case 2:
                    SchedulerShowWeeklyControls(self, 5u);
                    WndShowWindow((CWnd*)((nint)self + 816), 0);
                    SchedulerShowMonthlyControls(self, 0u);
                    break;
                case 3:
                    SchedulerShowWeeklyControls(self, 0u);
                    WndShowWindow((CWnd*)((nint)self + 816), 0);
                    SchedulerShowMonthlyControls(self, 5u);
                    break;
            }
        }
    }

    /// <summary>
    /// Applies nShow to the eight weekly controls, spaced 80 bytes apart between offsets 896 and
    /// 1456. Their order has no effect.
    /// </summary>
    public static unsafe void SchedulerShowWeeklyControls(CDlgScheduler* self, uint nShow) {
        WndShowWindow((CWnd*)((nint)self + 896), (int)nShow);
        WndShowWindow((CWnd*)((nint)self + 1216), (int)nShow);
        WndShowWindow((CWnd*)((nint)self + 1376), (int)nShow);
        WndShowWindow((CWnd*)((nint)self + 1056), (int)nShow);
        WndShowWindow((CWnd*)((nint)self + 976), (int)nShow);
        WndShowWindow((CWnd*)((nint)self + 1136), (int)nShow);
        WndShowWindow((CWnd*)((nint)self + 1456), (int)nShow);
        WndShowWindow((CWnd*)((nint)self + 1296), (int)nShow);
    }

    /// <summary>
    /// Applies nShow to the monthly group: seven embedded wrappers plus the two radio buttons 1018
    /// and 1023, found by ID with WndGetDlgItem. The wrappers at 576 and 336 are the day controls,
    /// and those at 736, 656 and 256 are the weekday controls, which the Enable helpers switch.
    /// </summary>
    public static unsafe void SchedulerShowMonthlyControls(CDlgScheduler* self, uint nShow) {
        WndShowWindow((CWnd*)((nint)self + 416), (int)nShow);
        // These two buttons are the ones SchedulerOnSelectDay and SchedulerOnSelectWeekday check
        // and uncheck.
        WndShowWindow(WndGetDlgItem((CWnd*)self, 1018), (int)nShow);
        WndShowWindow(WndGetDlgItem((CWnd*)self, 1023), (int)nShow);
        WndShowWindow((CWnd*)((nint)self + 736), (int)nShow);
        WndShowWindow((CWnd*)((nint)self + 656), (int)nShow);
        WndShowWindow((CWnd*)((nint)self + 576), (int)nShow);
        WndShowWindow((CWnd*)((nint)self + 496), (int)nShow);
        WndShowWindow((CWnd*)((nint)self + 336), (int)nShow);
        WndShowWindow((CWnd*)((nint)self + 256), (int)nShow);
    }

    /// <summary>
    /// Enables or disables only the two day controls at 576 and 336; their visibility is left as it
    /// is.
    /// </summary>
    public static unsafe void SchedulerEnableDayControls(CDlgScheduler* self, int bEnable) {
        WndEnableWindow((CWnd*)((nint)self + 576), bEnable);
        WndEnableWindow((CWnd*)((nint)self + 336), bEnable);
    }

    /// <summary>
    /// Enables or disables only the three weekday controls at 736, 656 and 256.
    /// </summary>
    public static unsafe void SchedulerEnableWeekdayControls(CDlgScheduler* self, int bEnable) {
        WndEnableWindow((CWnd*)((nint)self + 736), bEnable);
        WndEnableWindow((CWnd*)((nint)self + 656), bEnable);
        WndEnableWindow((CWnd*)((nint)self + 256), bEnable);
    }

    /// <summary>
    /// Keeps the two radio buttons mutually exclusive: 1023 is checked and 1018 cleared. Only the
    /// weekday controls are left enabled, and mode 2 is recorded at offset 148.
    /// </summary>
    public static unsafe void SchedulerOnSelectWeekday(CDlgScheduler* self) {
        WndCheckDlgButton((CWnd*)self, 1023, 1u);
        WndCheckDlgButton((CWnd*)self, 1018, 0u);
        SchedulerEnableWeekdayControls(self, 1);
        SchedulerEnableDayControls(self, 0);
        *(int*)((nint)self + 148) = 2;
    }

    /// <summary>
    /// Reverse of SchedulerOnSelectWeekday: 1018 is checked, only the day controls are enabled, and
    /// mode 1 is recorded at offset 148.
    /// </summary>
    public static unsafe void SchedulerOnSelectDay(CDlgScheduler* self) {
        WndCheckDlgButton((CWnd*)self, 1023, 0u);
        WndCheckDlgButton((CWnd*)self, 1018, 1u);
        SchedulerEnableWeekdayControls(self, 0);
        SchedulerEnableDayControls(self, 1);
        *(int*)((nint)self + 148) = 1;
    }

    /// <summary>
    /// Same activation pattern as DataMaintenanceOnSetActive, but it posts lParam 5 to the parent.
    /// </summary>
    public static unsafe int SchedulerOnSetActive(CDlgScheduler* self) {
        if (*(int*)((nint)GetApp() + 1444) != 0) {
            PostMessageA((HWND__*)*(int*)((nint)WndFromHandle(GetParent((HWND__*)*(int*)((nint)self + 28))) + 28), 1136u, 0u, 5);
        } else {
            SendMessageA((HWND__*)*(int*)((nint)self + 28), 1025u, 1u, 0);
        }
        return PropertyPageOnSetActive((CPropertyPage*)self);
    }

    /// <summary>
    /// Returning 0 when UpdateData(1) fails keeps the user on this page; otherwise the base
    /// kill-active result decides.
    /// </summary>
    public static unsafe int SchedulerOnKillActive(CDlgScheduler* self) {
        if (WndUpdateData((CWnd*)self, 1) == 0) {
            return 0;
        }
        // The current selection is queried again, but the result is discarded and does not affect
        // what is returned.
        SendMessageA((HWND__*)*(int*)((nint)self + 1564), 327u, 0u, 0);
        return PropertyPageOnKillActive((CPropertyPage*)self);
    }

    /// <summary>
    /// Converts the 64-bit time at self to local broken-down time and copies its fields into the
    /// SYSTEMTIME as 16-bit values. The tm fields are seconds at +0, minutes +4, hours +8, day of
    /// month +12, month +16, year +20 and day of week +24. Year becomes the tm year plus 1900,
    /// month the tm month plus 1 (so 0 becomes 1), and milliseconds are set to 0. Returns false and
    /// leaves st untouched when the conversion yields null.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool TimeGetAsSystemTime(ATL.CTime* self, _SYSTEMTIME* st) {
        tm* local = _localtime64((long*)self);

        if (local == null) {
            return false;
        }

        *(short*)st = (short)((ushort)(*(int*)((nint)local + 20)) + 1900);
        *(short*)((nint)st + 2) = (short)((ushort)(*(int*)((nint)local + 16)) + 1);
        *(short*)((nint)st + 4) = (short)(*(int*)((nint)local + 24));
        *(short*)((nint)st + 6) = (short)(*(int*)((nint)local + 12));
        *(short*)((nint)st + 8) = (short)(*(int*)((nint)local + 8));
        *(short*)((nint)st + 10) = (short)(*(int*)((nint)local + 4));
        *(short*)((nint)st + 12) = (short)(*(int*)local);
        *(short*)((nint)st + 14) = 0;
        return true;
    }

    /// <summary>
    /// Each DestructTypedPtrList overload treats its typed list as the base pointer list and
    /// destroys it. This method deletes none of the pointed-to objects itself, whereas
    /// SecurityPermissionsClear and MenuBarDestruct delete elements explicitly.
    /// </summary>
    public static unsafe void DestructTypedPtrList(bo* self) {
        PtrListDestruct((CPtrList*)self);
    }

    public static unsafe void DestructTypedPtrList(bp* self) {
        PtrListDestruct((CPtrList*)self);
    }

    /// <summary>
    /// Stores the button pointer at offset 112 as a plain address; the list box does not take over
    /// its lifetime.
    /// </summary>
    public static unsafe void ExListBoxSetButton(CExListBox* self, CButton* pButton) {
        *(int*)((nint)self + 112) = (int)pButton;
    }

    /// <summary>
    /// Forwards to avz with the same list box, adding nothing.
    /// </summary>
    public static unsafe void ExListBoxRefresh(CExListBox* self) {
        avz(self);
    }

    /// <summary>
    /// Item data holds a pointer to an 8-byte block written by ExListBoxSetItemData64, read back
    /// through message 409. A zero pointer returns 0, so a stored value of 0 and an item with no
    /// data give the same result.
    /// </summary>
    public static unsafe long ExListBoxGetItemData64(CExListBox* self, int iIndex) {
        long* data = (long*)SendMessageA((HWND__*)*(int*)((nint)self + 28), 409u, (uint)iIndex, 0);

        if (data == null) {
            return 0L;
        }

        return *data;
    }

    /// <summary>
    /// Allocates 8 bytes, stores qwItemData there, records the block in the pointer list at offset
    /// 80 and attaches its address to item iIndex with message 410. Setting an item twice allocates
    /// a second block; the earlier one is then reachable only through that list.
    /// </summary>
    public static unsafe void ExListBoxSetItemData64(CExListBox* self, int iIndex, long qwItemData) {
        long* data = (long*)@new(8u);

        *data = qwItemData;
        PtrListAddTail((CPtrList*)((nint)self + 80), (void*)data);
        SendMessageA((HWND__*)*(int*)((nint)self + 28), 410u, (uint)iIndex, (int)data);
    }

    /// <summary>
    /// Sends message 410 with the plain 32-bit value; unlike ExListBoxSetItemData64 it allocates
    /// nothing.
    /// </summary>
    public static unsafe int ListBoxSetItemData(CListBox* self, int nIndex, uint dwItemData) {
        return SendMessageA((HWND__*)*(int*)((nint)self + 28), 410u, (uint)nIndex, (int)dwItemData);
    }

    /// <summary>
    /// Passes the string's address as lParam of message 384 and returns the message result
    /// unchanged.
    /// </summary>
    public static unsafe int ListBoxAddString(CListBox* self, sbyte* lpszItem) {
        return SendMessageA((HWND__*)*(int*)((nint)self + 28), 384u, 0u, (int)lpszItem);
    }

    /// <summary>
    /// Raises a COM error with -2147467261 when the held interface pointer is zero, and otherwise
    /// returns it. DocumentPtrDeref and ElementPtrDeref below apply the same rule to their own
    /// pointer types.
    /// </summary>
    public static unsafe MSXML.IXMLDOMNodeList* NodeListPtrDeref(bx* self) {
        if (*(int*)self == 0) {
            _com_issue_error(-2147467261);
        }

        return (MSXML.IXMLDOMNodeList*)*(int*)self;
    }

    public static unsafe MSXML.IXMLDOMDocument* DocumentPtrDeref(bu* self) {
        if (*(int*)self == 0) {
            _com_issue_error(-2147467261);
        }

        return (MSXML.IXMLDOMDocument*)*(int*)self;
    }

    public static unsafe MSXML.IXMLDOMElement* ElementPtrDeref(bv* self) {
        if (*(int*)self == 0) {
            _com_issue_error(-2147467261);
        }

        return (MSXML.IXMLDOMElement*)*(int*)self;
    }

    /// <summary>
    /// Decrements the count at offset 8 atomically. When it reaches zero, the wide string at offset
    /// 0 is freed with SysFreeString, the narrow copy at offset 4 with DeleteArrayNative, and then
    /// the block itself, and 0 is returned. Otherwise the count is read again from memory and
    /// returned.
    /// </summary>
    public static unsafe uint BstrDataRelease(_bstr_t.Data_t* self) {
        uint chars, wideString;

        _bstr_t.Data_t* refCount = (_bstr_t.Data_t*)((nint)self + 8);
        // Only the caller whose decrement brings the count to zero does the freeing, so shared
        // data survives as long as any holder remains.
        if (InterlockedDecrement((int*)refCount) == 0) {
            if (self != null) {
                wideString = (uint)(*(int*)self);
                if (wideString != 0u) {
                    SysFreeString((ushort*)wideString);
                }
                chars = (uint)(*(int*)((nint)self + 4));
                if (chars != 0u) {
                    DeleteArrayNative((void*)chars);
                }
                delete((void*)self);
            }
            return 0u;
        }
        return (uint)(*(int*)refCount);
    }

    /// <summary>
    /// Sets the type field, the first short, to 8 and stores the BSTR made by ConvertStringToBSTR
    /// at offset 8. The variant then owns that BSTR, and VariantDestruct releases it through
    /// VariantClear.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe _variant_t* VariantConstruct(_variant_t* self, sbyte* pSrc) {
        *(short*)self = 8;
        *(int*)((nint)self + 8) = (int)ConvertStringToBSTR(pSrc);
        return self;
    }

    /// <summary>
    /// Releases the shared data and zeroes the pointer, so a second call finds 0 and does nothing.
    /// </summary>
    public static unsafe void BstrRelease(_bstr_t* self) {
        uint data = (uint)(*(int*)self);

        if (data != 0u) {
            BstrDataRelease((_bstr_t.Data_t*)data);
            *(int*)self = 0;
        }
    }

    /// <summary>
    /// A negative result from VariantClear is turned into a COM error; zero and positive results
    /// return normally.
    /// </summary>
    public static unsafe void VariantDestruct(_variant_t* self) {
        int hr = VariantClear((tagVARIANT*)self);
        if (hr < 0) {
            _com_issue_error(hr);
        }
    }

    /// <summary>
    /// Accepts only the type codes 3, 10 and 11; any other code raises -2147024809. Codes 3 and 10
    /// store lSrc as a 32-bit value at offset 8. Code 11 stores a 16-bit flag of -1 for any
    /// non-zero lSrc and 0 for zero.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe _variant_t* VariantConstruct(_variant_t* self, int lSrc, ushort vtSrc) {
        if (vtSrc != 3 && vtSrc != 10 && vtSrc != 11) {
            _com_issue_error(-2147024809);
        }
        if (vtSrc == 10) {
            *(short*)self = 10;
            *(int*)((nint)self + 8) = lSrc;
        } else if (vtSrc == 11) {
            *(short*)self = 11;
            // The flag starts at -1, and ~(-1) gives 0, so lSrc 5 stores -1 while lSrc 0 stores 0.
            nint value = (nint)self + 8;
            int flag = -1;
            if (lSrc == 0) {
                flag = ~flag;
            }
            *(short*)value = (short)flag;
        } else {
            *(short*)self = 3;
            *(int*)((nint)self + 8) = lSrc;
        }
        return self;
    }

    /// <summary>
    /// Converts only when the int at offset 8, just after the 8-byte date value, is 0, and only if
    /// VariantTimeToSystemTime also succeeds; every other case returns false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool OleDateTimeGetAsSystemTime(ATL.COleDateTime* self, _SYSTEMTIME* sysTime) {
        int result;
        if (*(int*)((nint)self + 8) == 0 && VariantTimeToSystemTime(*(double*)self, sysTime) != 0) {
            result = 1;
        } else {
            result = 0;
        }
        return (byte)result != 0;
    }

    /// <summary>
    /// Compares two OLE dates after mapping each onto a straight timeline. A negative date keeps
    /// its whole-day part but counts its fraction forward from that day, so it cannot be compared
    /// as a plain double. The mapping turns v into 2 × ceil(v) - v and leaves non-negative values
    /// unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool OleDateTimeLess(ATL.COleDateTime* self, ATL.COleDateTime* date) {
        double other;
        double own = *(double*)self;
        double otherCeil, otherValue, ownCeil, ownValue;

        // Example: -1.25 maps to -1 - (-0.25) = -0.75 and -1.75 maps to -0.25, so the earlier time
        // of day on that day now compares as smaller, and 0.25 stays 0.25.
        if (own >= 0d) {
            ownValue = own;
        } else {
            ownCeil = ceil(own);
            ownValue = ownCeil - (own - ownCeil);
        }

        other = *(double*)date;
        if (other >= 0d) {
            otherValue = other;
        } else {
            otherCeil = ceil(other);
            otherValue = otherCeil - (other - otherCeil);
        }
        int result;
        if (ownValue < otherValue) {
            result = 1;
        } else {
            result = 0;
        }
        return (byte)result != 0;
    }

    /// <summary>
    /// Same timeline mapping as OleDateTimeLess, with the comparison reversed.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool OleDateTimeGreater(ATL.COleDateTime* self, ATL.COleDateTime* date) {
        double other;
        double own = *(double*)self;
        double otherCeil, otherValue, ownCeil, ownValue;

        if (own >= 0d) {
            ownValue = own;
        } else {
            ownCeil = ceil(own);
            ownValue = ownCeil - (own - ownCeil);
        }

        other = *(double*)date;
        if (other >= 0d) {
            otherValue = other;
        } else {
            otherCeil = ceil(other);
            otherValue = otherCeil - (other - otherCeil);
        }
        int result;
        if (ownValue > otherValue) {
            result = 1;
        } else {
            result = 0;
        }
        return (byte)result != 0;
    }

    /// <summary>
    /// Same mapping as OleDateTimeLess; equal mapped values return true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool OleDateTimeGreaterOrEqual(ATL.COleDateTime* self, ATL.COleDateTime* date) {
        double other;
        double own = *(double*)self;
        double otherCeil, otherValue, ownCeil, ownValue;

        if (own >= 0d) {
            ownValue = own;
        } else {
            ownCeil = ceil(own);
            ownValue = ownCeil - (own - ownCeil);
        }

        other = *(double*)date;
        if (other >= 0d) {
            otherValue = other;
        } else {
            otherCeil = ceil(other);
            otherValue = otherCeil - (other - otherCeil);
        }
        int result;
        if (ownValue >= otherValue) {
            result = 1;
        } else {
            result = 0;
        }
        return (byte)result != 0;
    }

    /// <summary>
    /// Copies only the first field, the string, by sharing its header through aqc, exactly as
    /// CopyConstructString does.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe CScheduleConfigException* ScheduleConfigExceptionCopy(CScheduleConfigException* self, CScheduleConfigException* source) {
        ATL.CStringData* data = aqc((ATL.CStringData*)(*(int*)source - 16));
        *(int*)self = (int)((nint)data + 16);
        return self;
    }

    /// <summary>
    /// Maps both dates onto the straight timeline used by the comparisons and writes their
    /// difference in days to the span, so -1.25 minus 0.25 gives -0.75 - 0.25 = -1.0. The int at
    /// span + 8 is then set from the size of that difference.
    /// </summary>
    public static unsafe ATL.COleDateTimeSpan* OleDateTimeSubtract(ATL.COleDateTime* self, ATL.COleDateTimeSpan* span, ATL.COleDateTime* date) {
        double other;
        double own = *(double*)self;
        double difference, otherCeil, otherValue, ownCeil, ownValue;

        if (own >= 0d) {
            ownValue = own;
        } else {
            ownCeil = ceil(own);
            ownValue = ownCeil - (own - ownCeil);
        }

        other = *(double*)date;
        if (other >= 0d) {
            otherValue = other;
        } else {
            otherCeil = ceil(other);
            otherValue = otherCeil - (other - otherCeil);
        }
        difference = ownValue - otherValue;
        *(double*)span = difference;
        *(int*)((nint)span + 8) = 0;
        // The int at offset 8 of the span stays 0 inside ±3615897 days and becomes 1 beyond that;
        // the difference is stored in both cases.
        if (difference < -3.615897e+06 || difference > 3.615897e+06) {
            *(int*)((nint)span + 8) = 1;
        }
        return span;
    }

    /// <summary>
    /// Returns the int at offset 4 of the error object without further checks.
    /// </summary>
    public static unsafe int ComErrorGetHResult(_com_error* self) {
        return *(int*)((nint)self + 4);
    }

    /// <summary>
    /// Copies the 64-bit value into offset 32 of the connection; the caller keeps its own variable.
    /// </summary>
    public static unsafe void ConnectionSetId(DraraDor.CDBConnection* self, long* qwID) {
        *(long*)((nint)self + 32) = *qwID;
    }

    /// <summary>
    /// Retargets the existing handle in slot 60, which GetConnectionInfo reads as the database
    /// name. The slot must already hold an allocated handle.
    /// </summary>
    public static unsafe void ConnectionSetDatabase(DraraDor.CDBConnection* self, string gcsDatabase) {
        System.Runtime.InteropServices.GCHandle handle, copy;
        nint address;

        address = default(nint);
        address = new System.IntPtr(*(int*)((nint)self + 60));
        handle = (System.Runtime.InteropServices.GCHandle)address;
        copy = handle;
        copy.Target = (object)gcsDatabase;
    }

    /// <summary>
    /// Retargets the handle in slot 52, read back as the SQL password.
    /// </summary>
    public static unsafe void ConnectionSetPassword(DraraDor.CDBConnection* self, string gcsDBPassword) {
        System.Runtime.InteropServices.GCHandle handle, copy;
        nint address;

        address = default(nint);
        address = new System.IntPtr(*(int*)((nint)self + 52));
        handle = (System.Runtime.InteropServices.GCHandle)address;
        copy = handle;
        copy.Target = (object)gcsDBPassword;
    }

    /// <summary>
    /// Retargets the handle in slot 48, read back as the SQL user ID.
    /// </summary>
    public static unsafe void ConnectionSetUsername(DraraDor.CDBConnection* self, string gcsDBUsername) {
        System.Runtime.InteropServices.GCHandle handle, copy;
        nint address;

        address = default(nint);
        address = new System.IntPtr(*(int*)((nint)self + 48));
        handle = (System.Runtime.InteropServices.GCHandle)address;
        copy = handle;
        copy.Target = (object)gcsDBUsername;
    }

    /// <summary>
    /// Retargets the handle in slot 56, read back as the SQL server.
    /// </summary>
    public static unsafe void ConnectionSetServer(DraraDor.CDBConnection* self, string gcsServer) {
        System.Runtime.InteropServices.GCHandle handle, copy;
        nint address;

        address = default(nint);
        address = new System.IntPtr(*(int*)((nint)self + 56));
        handle = (System.Runtime.InteropServices.GCHandle)address;
        copy = handle;
        copy.Target = (object)gcsServer;
    }

    /// <summary>
    /// Parses the character string pointed to by offset 52 as a decimal 64-bit number. Text without
    /// a leading number gives 0.
    /// </summary>
    public static unsafe long JobGetId(CJob* self) {
        return _atoi64((sbyte*)*(int*)((nint)self + 52));
    }

    /// <summary>
    /// Same free-and-reset sequence as the other vector Tidy helpers, for the job pointer vector.
    /// </summary>
    public static unsafe void JobVectorTidy(std.ah* self) {
        uint first = (uint)(*(int*)((nint)self + 4));

        if (first != 0u) {
            delete((void*)first);
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
    }

    /// <summary>
    /// Writes the last-used pointer from offset 8 into the caller's iterator and returns that
    /// iterator.
    /// </summary>
    public static unsafe std.ai* JobVectorEnd(std.ah* self, std.ai* result) {
        *(int*)result = *(int*)((nint)self + 8);
        return result;
    }

    /// <summary>
    /// Same pattern as the other UninitializedFill helpers: ari receives the range, and the result
    /// is _Ptr plus _Count × 4 bytes.
    /// </summary>
    public static unsafe CJob** JobVectorUninitializedFill(std.ah* self, CJob** _Ptr, uint _Count, CJob** _Val) {
        std._Nonscalar_ptr_iterator_tag tag, defaultTag = default(std._Nonscalar_ptr_iterator_tag);
        tag = defaultTag;
        ari(_Ptr, _Count, _Val, (std.cc*)self, tag);
        return (CJob**)((int)(_Count * 4u) + (nint)_Ptr);
    }

    /// <summary>
    /// The rebar adds no teardown of its own and is torn down as a plain control bar.
    /// </summary>
    public static unsafe void ReBarDestruct(CReBar* self) {
        ControlBarDestruct((CControlBar*)self);
    }

    /// <summary>
    /// Zeroes the int at offset 8 of the create structure, the menu handle field in the 32-bit
    /// CREATESTRUCTA layout, before the base sees it. The base result is returned as exactly 1 or
    /// 0.
    /// </summary>
    public static unsafe int MainFramePreCreateWindow(CMainFrame* self, tagCREATESTRUCTA* cs) {
        *(int*)((nint)cs + 8) = 0;
        int result;
        if (FrameWndPreCreateWindow((CFrameWnd*)self, cs) != 0) {
            result = 1;
        } else {
            result = 0;
        }

        return result;
    }

    /// <summary>
    /// The menu bar embedded at offset 680 sees each message first. A non-zero result from bcn
    /// consumes the message, and the frame's own translation is skipped.
    /// </summary>
    public static unsafe int MainFramePreTranslateMessage(CMainFrame* self, tagMSG* pMsg) {
        int result;
        if (bcn((CMenuBar*)((nint)self + 680), pMsg) != 0) {
            result = 1;
        } else {
            result = FrameWndPreTranslateMessage((CFrameWnd*)self, pMsg);
        }

        return result;
    }

    /// <summary>
    /// Valid indexes run from 0 up to one below the button count stored at offset 200; with a count
    /// of 0 every index is rejected.
    /// </summary>
    public static unsafe int MenuBarIsValidIndex(CMenuBar* self, int iButton) {
        int result;
        if (iButton >= 0 && iButton < *(int*)((nint)self + 200)) {
            result = 1;
        } else {
            result = 0;
        }

        return result;
    }

    public static unsafe void DestructTypedPtrList(cg* self) {
        PtrListDestruct((CPtrList*)self);
    }

    public static unsafe void DestructTypedPtrList(ci* self) {
        PtrListDestruct((CPtrList*)self);
    }

    /// <summary>
    /// Passes the member at 280 to bdb, deletes the image list at 240, then walks the pointer list
    /// whose head is read from offset 256 of the global gMenu. Each non-null element goes to bcc
    /// and is deleted. Afterwards self's list at 252, whose head field is also at 256, is emptied,
    /// and the menu handle at 188 is destroyed if non-zero. The walked list and the emptied one are
    /// the same list only when gMenu points to self.
    /// </summary>
    public static unsafe void MenuBarDestruct(CMenuBar* self) {
        bdb((cl*)((nint)self + 280));
        ImageListDeleteImageList((CImageList*)((nint)self + 240));
        __POSITION* position = (__POSITION*)*(int*)((nint)gMenu + 256);
        int item;
        if (position != null) {
            do {
                __POSITION* current = position;
                // The next node is read before the current element is deleted; each node keeps its
                // next pointer at offset 0 and its element at offset 8.
                position = (__POSITION*)*(int*)position;
                item = *(int*)((nint)current + 8);
                if (item != 0) {
                    bcc(item);
                    delete((void*)item);
                }
            } while (position != null);
        }

        PtrListRemoveAll((CPtrList*)((nint)self + 252));
        // A zero menu handle means there is nothing to destroy.
        uint menu = (uint)(*(int*)((nint)self + 188));

        if (menu != 0u) {
            DestroyMenu((HMENU__*)menu);
        }
    }

    /// <summary>
    /// No menu-bar handling here; the click goes to default window processing.
    /// </summary>
    public static unsafe void MenuBarOnLButtonDown(CMenuBar* self, uint nFlags, CPoint point) {
        WndOnLButtonDown((CWnd*)self, nFlags, point);
    }

    /// <summary>
    /// Hook procedure. For code 2, the global menu bar and lParam go to bcj, and a non-zero result
    /// consumes the event by returning 1 without calling the rest of the chain. Every other case is
    /// passed to CallNextHookEx with the global hook handle ghHook.
    /// </summary>
    public static unsafe int MenuInputFilter(int code, uint wp, int lp) {
        if (code == 2 && bcj(gMenu, lp) != 0) {
            return 1;
        }

        return CallNextHookEx(ghHook, code, wp, lp);
    }

    /// <summary>
    /// Moves forward with wrap-around, using the current index at 196 and the count at 200.
    /// Example: with a count of 5, index 2 gives 3 and index 4 gives 0.
    /// </summary>
    public static unsafe int MenuBarGetNextIndex(CMenuBar* self) {
        int next = *(int*)((nint)self + 196) + 1;

        int result;
        if (next != *(int*)((nint)self + 200)) {
            result = next;
        } else {
            result = 0;
        }

        return result;
    }

    /// <summary>
    /// Moves backward with wrap-around: index 0 gives count - 1, so a count of 5 gives 4. With a
    /// count of 0 the result is -1.
    /// </summary>
    public static unsafe int MenuBarGetPrevIndex(CMenuBar* self) {
        int current = *(int*)((nint)self + 196);

        if (current == 0) {
            return *(int*)((nint)self + 200) - 1;
        }
        return current - 1;
    }

    /// <summary>
    /// Sends message 1096 with the index to the bar's window and returns 1 whatever that message
    /// returns.
    /// </summary>
    public static unsafe int MenuBarSetHotItem(CMenuBar* self, int iIndex) {
        SendMessageA((HWND__*)*(int*)((nint)self + 28), 1096u, (uint)iIndex, 0);
        return 1;
    }

    /// <summary>
    /// Bit 0 of the int at offset 24 of the archive selects direction: when clear the elements are
    /// written, when set they are read. Data moves in chunks of at most 536870911 elements, the
    /// largest count whose byte size (count × 4) stays below 2^31. Example: nCount 10 is one call
    /// of 40 bytes; nCount 0 does nothing.
    /// </summary>
    public static unsafe void SerializeElements(CArchive* ar, uint* pElements, int nCount) {
        uint readRemaining, writeRemaining, writeChunk, readChunk;
        uint* readPtr;

        // Inverting the mode and masking bit 0 makes the condition true exactly when bit 0 of the
        // mode is 0.
        if ((~*(int*)((nint)ar + 24) & 1) != 0) {
            writeRemaining = (uint)nCount;
            uint* writePtr = pElements;
            if ((uint)nCount > 0u) {
                do {
                    if (writeRemaining < 536870911u) {
                        writeChunk = writeRemaining;
                    } else {
                        writeChunk = 536870911u;
                    }
                    ArchiveWrite(ar, (void*)writePtr, writeChunk * 4u);
                    writeRemaining = writeRemaining - writeChunk;
                    // The pointer moves by the bytes just written, so the next chunk continues
                    // right after them.
                    writePtr = (uint*)((int)(writeChunk * 4u) + (nint)writePtr);
                } while (writeRemaining > 0u);
            }
        } else {
            readRemaining = (uint)nCount;
            readPtr = pElements;
            if ((uint)nCount > 0u) {
                do {
                    if (readRemaining < 536870911u) {
                        readChunk = readRemaining;
                    } else {
                        readChunk = 536870911u;
                    }
                    uint byteCount = readChunk * 4u;
                    ArchiveRead(ar, (void*)readPtr, byteCount);
                    readRemaining = readRemaining - readChunk;
                    readPtr = (uint*)((int)byteCount + (nint)readPtr);
                } while (readRemaining > 0u);
            }
        }
    }

    /// <summary>
    /// Same direction test and chunking as the uint overload; int elements are also 4 bytes wide.
    /// </summary>
    public static unsafe void SerializeElements(CArchive* ar, int* pElements, int nCount) {
        uint readRemaining, writeRemaining, writeChunk, readChunk;
        int* readPtr;

        if ((~*(int*)((nint)ar + 24) & 1) != 0) {
            writeRemaining = (uint)nCount;
            int* writePtr = pElements;
            if ((uint)nCount > 0u) {
                do {
                    if (writeRemaining < 536870911u) {
                        writeChunk = writeRemaining;
                    } else {
                        writeChunk = 536870911u;
                    }
                    ArchiveWrite(ar, (void*)writePtr, writeChunk * 4u);
                    writeRemaining = writeRemaining - writeChunk;
                    writePtr = (int*)((int)(writeChunk * 4u) + (nint)writePtr);
                } while (writeRemaining > 0u);
            }
        } else {
            readRemaining = (uint)nCount;
            readPtr = pElements;
            if ((uint)nCount > 0u) {
                do {
                    if (readRemaining < 536870911u) {
                        readChunk = readRemaining;
                    } else {
                        readChunk = 536870911u;
                    }
                    uint byteCount = readChunk * 4u;
                    ArchiveRead(ar, (void*)readPtr, byteCount);
                    readRemaining = readRemaining - readChunk;
                    readPtr = (int*)((int)byteCount + (nint)readPtr);
                } while (readRemaining > 0u);
            }
        }
    }

    /// <summary>
    /// Compares the two 4-byte values and returns 1 for equal and 0 for different.
    /// </summary>
    public static unsafe int CompareElements(uint* pElement1, uint* pElement2) {
        return *(int*)pElement1 == *(int*)pElement2 ? 1 : 0;
    }

    /// <summary>
    /// Placement form of delete: the memory was not allocated by the matching new, so there is
    /// nothing to release.
    /// </summary>
    public static unsafe void delete(void* memory, void* place) {
    }

    /// <summary>
    /// Attaches whatever handle CreateBitmap returns, including a null handle when creation fails,
    /// and returns the attach result.
    /// </summary>
    public static unsafe int BitmapCreateBitmap(CBitmap* self, int nWidth, int nHeight, uint nPlanes, uint nBitcount, void* lpBits) {
        return GdiObjectAttach((CGdiObject*)self, (void*)CreateBitmap(nWidth, nHeight, nPlanes, nBitcount, lpBits));
    }

    /// <summary>
    /// Reads the device context handle from offset 4 of pDC with no null test, so pDC must be
    /// non-null, unlike the DC helpers below.
    /// </summary>
    public static unsafe int BitmapCreateCompatibleBitmap(CBitmap* self, CDC* pDC, int nWidth, int nHeight) {
        return GdiObjectAttach((CGdiObject*)self, (void*)CreateCompatibleBitmap((HDC__*)*(int*)((nint)pDC + 4), nWidth, nHeight));
    }

    public static unsafe int FontCreateFontIndirect(CFont* self, tagLOGFONTA* lpLogFont) {
        return GdiObjectAttach((CGdiObject*)self, (void*)CreateFontIndirectA(lpLogFont));
    }

    /// <summary>
    /// A null source DC passes a 0 handle to BitBlt; otherwise the source's handle at offset 4 is
    /// used.
    /// </summary>
    public static unsafe int DCBitBlt(CDC* self, int x, int y, int nWidth, int nHeight, CDC* pSrcDC, int xSrc, int ySrc, uint dwRop) {
        int sourceHdc;
        if (pSrcDC == null) {
            sourceHdc = 0;
        } else {
            sourceHdc = *(int*)((nint)pSrcDC + 4);
        }

        return BitBlt((HDC__*)*(int*)((nint)self + 4), x, y, nWidth, nHeight, (HDC__*)sourceHdc, xSrc, ySrc, dwRop);
    }

    /// <summary>
    /// A null bitmap selects handle 0. The object returned by SelectGdiObject is cast to CBitmap,
    /// so the result is only as accurate as the previous selection.
    /// </summary>
    public static unsafe CBitmap* DCSelectObject(CDC* self, CBitmap* pBitmap) {
        int bitmapHandle;
        if (pBitmap == null) {
            bitmapHandle = 0;
        } else {
            bitmapHandle = *(int*)((nint)pBitmap + 4);
        }

        return (CBitmap*)SelectGdiObject((HDC__*)*(int*)((nint)self + 4), (void*)bitmapHandle);
    }

    /// <summary>
    /// A null pDC passes 0 to CreateCompatibleDC, which Win32 treats as a request for a DC
    /// compatible with the screen.
    /// </summary>
    public static unsafe int DCCreateCompatibleDC(CDC* self, CDC* pDC) {
        int hdc;
        if (pDC == null) {
            hdc = 0;
        } else {
            hdc = *(int*)((nint)pDC + 4);
        }

        return DCAttach(self, CreateCompatibleDC((HDC__*)hdc));
    }

    /// <summary>
    /// A null brush passes a 0 handle to FillRect; otherwise the brush handle at offset 4 is used.
    /// </summary>
    public static unsafe void DCFillRect(CDC* self, tagRECT* lpRect, CBrush* pBrush) {
        int brushHandle;
        if (pBrush == null) {
            brushHandle = 0;
        } else {
            brushHandle = *(int*)((nint)pBrush + 4);
        }

        FillRect((HDC__*)*(int*)((nint)self + 4), lpRect, (HBRUSH__*)brushHandle);
    }

    /// <summary>
    /// Hands the message to default window processing and ignores nFlags and point.
    /// </summary>
    public static unsafe void WndOnLButtonDown(CWnd* self, uint nFlags, CPoint point) {
        WndDefault(self);
    }

    /// <summary>
    /// Returns the result of message 1048 sent to the toolbar's handle at offset 28.
    /// </summary>
    public static unsafe int ToolBarCtrlGetButtonCount(CToolBarCtrl* self) {
        return SendMessageA((HWND__*)*(int*)((nint)self + 28), 1048u, 0u, 0);
    }

    /// <summary>
    /// Uses the explicit owner handle at offset 52 when it is set; otherwise the parent of the
    /// window handle at offset 28 is used. Either handle is mapped back to its wrapper.
    /// </summary>
    public static unsafe CWnd* WndGetOwner(CWnd* self) {
        uint owner = (uint)(*(int*)((nint)self + 52));
        CWnd* result;

        if (owner != 0u) {
            result = WndFromHandle((HWND__*)owner);
        } else {
            result = WndFromHandle(GetParent((HWND__*)*(int*)((nint)self + 28)));
        }

        return result;
    }

    public static unsafe void DestructTypedPtrList(co* self) {
        PtrListDestruct((CPtrList*)self);
    }

    public static unsafe void DestructTypedPtrList(cq* self) {
        PtrListDestruct((CPtrList*)self);
    }

    public static unsafe void ReportParametersDoDataExchange(CPageReportParameters* self, CDataExchange* pDX) {
    }

    public static unsafe void DestructTypedPtrList(cr* self) {
        PtrListDestruct((CPtrList*)self);
    }

    public static unsafe void DestructTypedPtrList(ct* self) {
        PtrListDestruct((CPtrList*)self);
    }

    /// <summary>
    /// Calls bfc first and then bfa with sTitle and control ID 1001, which
    /// ReportParametersOnSelectAll also targets.
    /// </summary>
    public static unsafe void ReportParametersSetTitle(CPageReportParameters* self, sbyte* sTitle) {
        bfc(self);
        bfa(self, sTitle, 1001u);
    }

    /// <summary>
    /// Treats dialog item 1001 as an extended list box, so that control must really be one.
    /// </summary>
    public static unsafe void ReportParametersOnSelectAll(CPageReportParameters* self) {
        awc((CExListBox*)WndGetDlgItem((CWnd*)self, 1001));
    }

    /// <summary>
    /// Posts message 1136 to the parent with lParam taken from the int at offset 160 instead of a
    /// fixed value, then returns the base result.
    /// </summary>
    public static unsafe int ReportParametersOnSetActive(CPageReportParameters* self) {
        PostMessageA((HWND__*)*(int*)((nint)WndFromHandle(GetParent((HWND__*)*(int*)((nint)self + 28))) + 28), 1136u, 0u, *(int*)((nint)self + 160));
        return PropertyPageOnSetActive((CPropertyPage*)self);
    }

    /// <summary>
    /// Forwards the range to aur with a default iterator tag and returns its result.
    /// </summary>
    public static unsafe long** UninitializedCopy(std.cz _First, std.cz _Last, long** _Dest) {
        std._Nonscalar_ptr_iterator_tag tag, defaultTag = default(std._Nonscalar_ptr_iterator_tag);
        tag = defaultTag;
        return aur(_First, _Last, _Dest, tag);
    }

    /// <summary>
    /// Passes the vector itself as the allocator argument to UninitializedCopyWithAllocator.
    /// </summary>
    public static unsafe long** Int64VectorUcopy(std.au* self, std.cz _First, std.cz _Last, long** _Ptr) {
        return UninitializedCopyWithAllocator(_First, _Last, _Ptr, (std.at*)self);
    }

    public static unsafe long** UninitializedCopyWithAllocator(std.cz _First, std.cz _Last, long** _Dest, std.at* _Al) {
        std._Nonscalar_ptr_iterator_tag tag, defaultTag = default(std._Nonscalar_ptr_iterator_tag);
        tag = defaultTag;
        return arj(_First, _Last, _Dest, _Al, tag);
    }

    /// <summary>
    /// Sends message 388 to the list box's handle and discards the result.
    /// </summary>
    public static unsafe void ListBoxResetContent(CListBox* self) {
        SendMessageA((HWND__*)*(int*)((nint)self + 28), 388u, 0u, 0);
    }

    /// <summary>
    /// Copies sPath byte by byte into the buffer at offset 4, terminator included, then strips
    /// trailing backslashes from the copy. The copy stops only at the terminator, so the buffer
    /// must hold the whole string. Example: "C:\Data\\" is stored as "C:\Data".
    /// </summary>
    public static unsafe void PathSetPath(PRIVOTIA.CPath* self, sbyte* sPath) {
        sbyte* source = sPath;
        sbyte character;
        PRIVOTIA.CPath* buffer = (PRIVOTIA.CPath*)((nint)self + 4);
        // One fixed difference between destination and source lets a single advancing pointer
        // address both buffers.
        PRIVOTIA.CPath* offset = (PRIVOTIA.CPath*)((nint)buffer - (nint)sPath);

        do {
            character = *source;
            *(sbyte*)((nint)offset + (nint)source) = character;
            source = (sbyte*)((nint)source + 1);
        } while (character != 0);

        PathRemoveTrailingBackslashes(self, (sbyte*)buffer);
    }

    /// <summary>
    /// Scans backward from the terminator for the last byte 92 and ends the string there. The first
    /// byte is never examined, so a path with no backslash, or with one only at index 0, is
    /// unchanged. Example: "a\b\c" becomes "a\b". Always returns 1.
    /// </summary>
    public static unsafe int PathRemoveFileSpec(PRIVOTIA.CPath* self) {
        sbyte* cursor;
        PRIVOTIA.CPath* buffer = (PRIVOTIA.CPath*)((nint)self + 4);
        uint length = strlen((sbyte*)buffer);

        cursor = (sbyte*)((nint)self + (int)length + 4);
        // With an empty string the cursor already equals the buffer start, and the loop does not
        // run.
        while ((nint)cursor != (nint)buffer) {
            if (*cursor == 92) {
                *cursor = 0;
                break;
            }
            cursor = (sbyte*)((nint)cursor - 1);
        }

        return 1;
    }

    /// <summary>
    /// While the first byte is a backslash (92), shifts the whole string, terminator included, one
    /// byte to the left. Each pass is a full copy, so n leading backslashes cost n passes. Example:
    /// "\\srv" becomes "srv".
    /// </summary>
    public static unsafe void PathRemoveLeadingBackslashes(PRIVOTIA.CPath* self, sbyte* sPath) {
        if (*sPath == 92) {
            sbyte* cursor;
            sbyte character;
            sbyte* next = (sbyte*)((nint)sPath + 1);
            // The offset is -1, so each byte is written to the position just before the one it was
            // read from.
            sbyte* offset = (sbyte*)((nint)sPath - (nint)next);

            do {
                cursor = next;
                do {
                    character = *cursor;
                    *(sbyte*)((nint)offset + (nint)cursor) = character;
                    cursor = (sbyte*)((nint)cursor + 1);
                } while (character != 0);
            } while (*sPath == 92);
        }
    }

    /// <summary>
    /// Replaces trailing backslashes with terminators one at a time, measuring the length again
    /// after each. Example: "a\b\\" becomes "a\b", and "a\b" is left as it is.
    /// </summary>
    public static unsafe void PathRemoveTrailingBackslashes(PRIVOTIA.CPath* self, sbyte* sPath) {
        sbyte* last;
        uint length = strlen(sPath);

        last = (sbyte*)((nint)sPath + (int)length - 1);
        if (*last == 92) {
            sbyte* beforeStart = (sbyte*)((nint)sPath - 1);

            do {
                *last = 0;
                length = strlen(sPath);
                // beforeStart + length lands on the new last character, because beforeStart is one
                // byte before sPath.
                last = (sbyte*)((nint)beforeStart + (int)length);
            } while (*last == 92);
        }
    }

    public static unsafe void DestructTypedPtrList(db* self) {
        PtrListDestruct((CPtrList*)self);
    }

    public static unsafe void DestructTypedPtrList(dd* self) {
        PtrListDestruct((CPtrList*)self);
    }

    /// <summary>
    /// Unlike MainFramePreCreateWindow, leaves the create structure untouched and only turns the
    /// base result into 1 or 0.
    /// </summary>
    public static unsafe int ReportFramePreCreateWindow(CReportFrame* self, tagCREATESTRUCTA* cs) {
        int result;
        if (FrameWndPreCreateWindow((CFrameWnd*)self, cs) != 0) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Unshares the data when the count at header+12 is above 1, passing the current length at
    /// header+4, so no growth takes place. The pointer is then read again, because unsharing may
    /// have replaced it.
    /// </summary>
    public static unsafe sbyte* GetWritableBuffer(ATL.u* self) {
        ATL.CStringData* data = (ATL.CStringData*)(*(int*)self - 16);

        if (*(int*)((nint)data + 12) > 1) {
            apd(self, *(int*)((nint)data + 4));
        }
        return (sbyte*)*(int*)self;
    }

    /// <summary>
    /// Kills the timer whose ID is stored at offset 60 with a null window handle, skipping the call
    /// for ID 0. The stored ID is not changed, and 1 is always returned.
    /// </summary>
    public static unsafe int ScheduleConfigStopTimer(CScheduleConfig* self) {
        uint timerId = (uint)(*(int*)((nint)self + 60));

        if (timerId != 0u) {
            KillTimer(null, timerId);
        }

        return 1;
    }

    /// <summary>
    /// Stores the next ID at offset 20 without checking it against existing jobs.
    /// </summary>
    public static unsafe void JobsSetNextId(CJobs* self, int iNextID) {
        *(int*)((nint)self + 20) = iNextID;
    }

    /// <summary>
    /// Stores the version at offset 1404 of the application object.
    /// </summary>
    public static unsafe void AppSetVersion(CTPScheduleApp* self, int lVersion) {
        *(int*)((nint)self + 1404) = lVersion;
    }

    /// <summary>
    /// Initializes the variant before copying, so VariantCopy starts from an empty destination; a
    /// negative result raises a COM error.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe _variant_t* VariantConstruct(_variant_t* self, tagVARIANT* pSrc) {
        VariantInit((tagVARIANT*)self);
        int hr = VariantCopy((tagVARIANT*)self, pSrc);
        if (hr < 0) {
            _com_issue_error(hr);
        }

        return self;
    }

    /// <summary>
    /// The buffer pointer at offset 0 points either to the inline area starting at offset 4 or to a
    /// malloc block. Only the malloc block is freed.
    /// </summary>
    public static unsafe void TempBufferDestruct(ATL.dr* self) {
        if (!(*(int*)self == (nint)self + 4)) {
            TempBufferFreeHeap(self);
        }
    }

    /// <summary>
    /// Requests of up to 128 bytes use the inline area, and larger ones are taken from the heap.
    /// Example: 128 stays inline and 129 calls malloc. The pointer returned is the one now stored
    /// at offset 0.
    /// </summary>
    public static unsafe sbyte* TempBufferAllocate(ATL.dr* self, uint nBytes) {
        if (nBytes > 128u) {
            TempBufferAllocateHeap(self, nBytes);
        } else {
            *(int*)self = (int)((nint)self + 4);
        }

        return (sbyte*)*(int*)self;
    }

    /// <summary>
    /// Frees the malloc block; TempBufferDestruct calls this only when the pointer is not the
    /// inline area.
    /// </summary>
    public static unsafe void TempBufferFreeHeap(ATL.dr* self) {
        free((void*)*(int*)self);
    }

    /// <summary>
    /// A null malloc result goes to AtlThrow with the out-of-memory code, which throws. Because the
    /// pointer is stored only after that check, a failed allocation never leaves a null pointer in
    /// the buffer.
    /// </summary>
    public static unsafe void TempBufferAllocateHeap(ATL.dr* self, uint nBytes) {
        sbyte* buffer = (sbyte*)malloc(nBytes);
        if (buffer == null) {
            AtlThrow(-2147024882);
        }
        *(int*)self = (int)buffer;
    }

    public static unsafe void AboutDoDataExchange(CAboutDlg* self, CDataExchange* pDX) {
    }

    /// <summary>
    /// Returns the connection stored at offset 1436 by AppCreateConnection; before that call the
    /// field holds whatever the application object was constructed with.
    /// </summary>
    public static unsafe DraraDor.CDBConnection* AppGetConnection(CTPScheduleApp* self) {
        return (DraraDor.CDBConnection*)*(int*)((nint)self + 1436);
    }

    public static unsafe void AppCreateConnection(CTPScheduleApp* self) {
        int memory = (int)@new(72u);
        bool constructed = false;
        int connection;
        try {
            // The constructed flag is set only after amy returns, so the finally block can tell
            // whether construction threw.
            if (memory != 0) {
                connection = amy(memory);
            } else {
                connection = 0;
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)memory);
            }
        }
        *(int*)((nint)self + 1436) = connection;
    }

    /// <summary>
    /// After base initialization, subclasses control 1121 into the wrapper at offset 112 only when
    /// that wrapper has no window yet, so the same control is never subclassed twice. Returns 1
    /// whatever the base call returned.
    /// </summary>
    public static unsafe int AboutOnInitDialog(CAboutDlg* self) {
        DialogOnInitDialog((CDialog*)self);

        CAboutDlg* linkWindow;
        CAboutDlg* link = (CAboutDlg*)((nint)self + 112);

        linkWindow = link;
        if (linkWindow == null || *(int*)((nint)linkWindow + 28) == 0) {
            WndSubclassDlgItem((CWnd*)link, 1121u, (CWnd*)self);
        }
        return 1;
    }

    /// <summary>
    /// Passes on the base new-document result as exactly 1 or 0.
    /// </summary>
    public static unsafe int DocOnNewDocument(CTPScheduleDoc* self) {
        int result;
        if (DocumentOnNewDocument((CDocument*)self) != 0) {
            result = 1;
        } else {
            result = 0;
        }

        return result;
    }

    public static unsafe void DocSerialize(CTPScheduleDoc* self, CArchive* ar) {
    }

    /// <summary>
    /// Clears the low attribute bit of the file named by the string at offset 32 before the base
    /// save, so the save is not blocked by that attribute.
    /// </summary>
    public static unsafe void DocOnFileSave(CTPScheduleDoc* self) {
        CheckConfigFileWritable((sbyte*)*(int*)((nint)self + 32));
        DocumentOnFileSave((CDocument*)self);
    }

    /// <summary>
    /// Writes the modified flag at offset 68 as given, without forcing it to 0 or 1.
    /// </summary>
    public static unsafe void DocumentSetModifiedFlag(CDocument* self, int bModified) {
        *(int*)((nint)self + 68) = bModified;
    }

    /// <summary>
    /// Returns the raw flag at offset 68, so any non-zero value means modified.
    /// </summary>
    public static unsafe int DocumentIsModified(CDocument* self) {
        return *(int*)((nint)self + 68);
    }

    /// <summary>
    /// No view-specific handling; every message goes to the base translation.
    /// </summary>
    public static unsafe int ReportFoldersPreTranslateMessage(CViewReportFolders* self, tagMSG* pMsg) {
        return WndPreTranslateMessage((CWnd*)self, pMsg);
    }

    /// <summary>
    /// bma gives the value slot for key, and the value is written straight into it.
    /// </summary>
    public static unsafe void TreeItemMapSetAt(eb* self, _TREEITEM* key, long newValue) {
        *bma(self, key) = newValue;
    }

    /// <summary>
    /// Same direction test and chunking as the uint overload; tree item handles are 4 bytes wide.
    /// </summary>
    public static unsafe void SerializeElements(CArchive* ar, _TREEITEM** pElements, int nCount) {
        uint readRemaining, writeRemaining, writeChunk, readChunk;
        _TREEITEM** readPtr;

        if ((~*(int*)((nint)ar + 24) & 1) != 0) {
            writeRemaining = (uint)nCount;
            _TREEITEM** writePtr = pElements;
            if ((uint)nCount > 0u) {
                do {
                    if (writeRemaining < 536870911u) {
                        writeChunk = writeRemaining;
                    } else {
                        writeChunk = 536870911u;
                    }
                    ArchiveWrite(ar, (void*)writePtr, writeChunk * 4u);
                    writeRemaining = writeRemaining - writeChunk;
                    writePtr = (_TREEITEM**)((int)(writeChunk * 4u) + (nint)writePtr);
                } while (writeRemaining > 0u);
            }
        } else {
            readRemaining = (uint)nCount;
            readPtr = pElements;
            if ((uint)nCount > 0u) {
                do {
                    if (readRemaining < 536870911u) {
                        readChunk = readRemaining;
                    } else {
                        readChunk = 536870911u;
                    }
                    uint byteCount = readChunk * 4u;
                    ArchiveRead(ar, (void*)readPtr, byteCount);
                    readRemaining = readRemaining - readChunk;
                    readPtr = (_TREEITEM**)((int)byteCount + (nint)readPtr);
                } while (readRemaining > 0u);
            }
        }
    }

    /// <summary>
    /// Same direction test as the other overloads, but each element is 8 bytes, so chunks are
    /// limited to 268435455 elements (2147483640 bytes). Example: nCount 3 moves 24 bytes in one
    /// call.
    /// </summary>
    public static unsafe void SerializeElements(CArchive* ar, long* pElements, int nCount) {
        uint readRemaining, writeRemaining, writeChunk, readChunk;
        long* readPtr;

        if ((~*(int*)((nint)ar + 24) & 1) != 0) {
            writeRemaining = (uint)nCount;
            long* writePtr = pElements;
            if ((uint)nCount > 0u) {
                do {
                    if (writeRemaining < 268435455u) {
                        writeChunk = writeRemaining;
                    } else {
                        writeChunk = 268435455u;
                    }
                    ArchiveWrite(ar, (void*)writePtr, writeChunk * 8u);
                    writeRemaining = writeRemaining - writeChunk;
                    writePtr = (long*)((int)(writeChunk * 8u) + (nint)writePtr);
                } while (writeRemaining > 0u);
            }
        } else {
            readRemaining = (uint)nCount;
            readPtr = pElements;
            if ((uint)nCount > 0u) {
                do {
                    if (readRemaining < 268435455u) {
                        readChunk = readRemaining;
                    } else {
                        readChunk = 268435455u;
                    }
                    uint byteCount = readChunk * 8u;
                    ArchiveRead(ar, (void*)readPtr, byteCount);
                    readRemaining = readRemaining - readChunk;
                    readPtr = (long*)((int)byteCount + (nint)readPtr);
                } while (readRemaining > 0u);
            }
        }
    }

    /// <summary>
    /// Compares the two handles as 4-byte values and returns 1 for equal and 0 for different.
    /// </summary>
    public static unsafe int CompareElements(_TREEITEM** pElement1, _TREEITEM** pElement2) {
        return *(int*)pElement1 == *(int*)pElement2 ? 1 : 0;
    }

    /// <summary>
    /// Forwards to the full overload with mask 35, zero state and state mask, and lParam 0, passing
    /// text, image indexes, parent and insert position unchanged.
    /// </summary>
    public static unsafe _TREEITEM* TreeCtrlInsertItem(CTreeCtrl* self, sbyte* lpszItem, int nImage, int nSelectedImage, _TREEITEM* hParent, _TREEITEM* hInsertAfter) {
        return TreeCtrlInsertItem(self, 35u, lpszItem, nImage, nSelectedImage, 0u, 0u, 0, hParent, hInsertAfter);
    }

    public static unsafe void ReportListOnDraw(CViewReportList* self, CDC* pDC) {
    }

    /// <summary>
    /// Sends message 4108 with wParam -1 and lParam 2 to the list control at offset 112. A result
    /// of -1 becomes position 0 after adding 1, and the method returns -1. Otherwise the found
    /// index is sent once more with the same message, that result is discarded, and the index is
    /// returned. Example: result 3 gives position 4, and 3 is returned.
    /// </summary>
    public static unsafe int ReportListGetSelectedIndex(CViewReportList* self) {
        uint index;
        __POSITION* position = (__POSITION*)(SendMessageA((HWND__*)*(int*)((nint)self + 112), 4108u, uint.MaxValue, 2) + 1);
        if (position == null) {
            return -1;
        }

        index = (uint)(int)((nint)position - 1);
        SendMessageA((HWND__*)*(int*)((nint)self + 112), 4108u, index, 2);
        return (int)index;
    }

    public static unsafe int CompareElements(int* pElement1, int* pElement2) {
        return *pElement1 == *pElement2 ? 1 : 0;
    }

    /// <summary>
    /// No changes to the create structure; the base list view decides.
    /// </summary>
    public static unsafe int SchedulePreCreateWindow(CViewSchedule* self, tagCREATESTRUCTA* cs) {
        return ListViewPreCreateWindow((CListView*)self, cs);
    }

    public static unsafe void ScheduleOnDraw(CViewSchedule* self, CDC* pDC) {
    }

    /// <summary>
    /// Ignores the sender and hints and always calls bof, so every update triggers the same
    /// refresh.
    /// </summary>
    public static unsafe void ScheduleOnUpdate(CViewSchedule* self, CView* pSender, int lHint, CObject* pHint) {
        bof(self);
    }

    /// <summary>
    /// When the int at offset 12 of the notification data is non-negative, clears the application
    /// flag at 1444 and calls boj. That flag is the one the property pages test to choose between
    /// posting to the parent and sending to themselves. *pResult is set to 0 in every case.
    /// </summary>
    public static unsafe void ScheduleOnItemActivate(CViewSchedule* self, tagNMHDR* pNMHDR, int* pResult) {
        if (*(int*)((nint)pNMHDR + 12) >= 0) {
            *(int*)((nint)GetApp() + 1444) = 0;
            boj(self);
        }
        *pResult = 0;
    }

    /// <summary>
    /// Forwards to aur with a default iterator tag, as the long-pointer overload does.
    /// </summary>
    public static unsafe CReportOptions** UninitializedCopy(std.ek _First, std.ek _Last, CReportOptions** _Dest) {
        std._Nonscalar_ptr_iterator_tag tag, defaultTag = default(std._Nonscalar_ptr_iterator_tag);

        tag = defaultTag;
        return aur(_First, _Last, _Dest, tag);
    }

    /// <summary>
    /// Passes the vector itself as the allocator argument, mirroring Int64VectorUcopy.
    /// </summary>
    public static unsafe CReportOptions** ReportOptionsVectorUcopy(std.bj* self, std.ek _First, std.ek _Last, CReportOptions** _Ptr) {
        return UninitializedCopyWithAllocator(_First, _Last, _Ptr, (std.bi*)self);
    }

    public static unsafe CReportOptions** UninitializedCopyWithAllocator(std.ek _First, std.ek _Last, CReportOptions** _Dest, std.bi* _Al) {
        std._Nonscalar_ptr_iterator_tag tag, defaultTag = default(std._Nonscalar_ptr_iterator_tag);

        tag = defaultTag;
        return arj(_First, _Last, _Dest, _Al, tag);
    }

    /// <summary>
    /// Reads the menu handle at offset 4, looks up submenu nPos and maps the result back to a
    /// wrapper.
    /// </summary>
    public static unsafe CMenu* MenuGetSubMenu(CMenu* self, int nPos) {
        return MenuFromHandle(GetSubMenu((HMENU__*)*(int*)((nint)self + 4), nPos));
    }

    /// <summary>
    /// Frees the BSTR held in the first field; the field keeps its old value afterwards.
    /// </summary>
    public static unsafe void ComBstrDestruct(ATL.CComBSTR* self) {
        SysFreeString((ushort*)*(int*)self);
    }

    public static unsafe void ListViewDestruct(CListView* self) {
        CtrlViewDestruct((CCtrlView*)self);
    }

    public static unsafe void DestructTypedPtrList(dw* self) {
        PtrListDestruct((CPtrList*)self);
    }

    public static unsafe void DestructTypedPtrList(em* self) {
        PtrListDestruct((CPtrList*)self);
    }

    /// <summary>
    /// If the lowest attribute bit is set, XOR clears exactly that bit and keeps the others; for
    /// example 0x21 becomes 0x20. For a path that cannot be queried, GetFileAttributesA returns
    /// uint.MaxValue, whose low bit is set, so SetFileAttributesA is still called with 0xFFFFFFFE.
    /// </summary>
    public static unsafe void CheckConfigFileWritable(sbyte* sFileName) {
        uint attributes = GetFileAttributesA(sFileName);
        if ((attributes & 1u) != 0u) {
            SetFileAttributesA(sFileName, attributes ^ 1u);
        }
    }

    /// <summary>
    /// Takes the security group ID stored at offset 1376 of the application object and checks the
    /// limited-access bit for idSecurityObject against the permission list embedded at offset 1408.
    /// </summary>
    public static unsafe int HasLimitedAccess(long idSecurityObject) {
        long securityGroupId = *(long*)((nint)GetApp() + 1376);

        return SecurityHasLimitedAccess(GetSecurityPermissions(), securityGroupId, idSecurityObject);
    }

    /// <summary>
    /// Case-sensitive multibyte comparison of the two strings' characters; true for any difference.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool StringNotEquals(ATL.h* str1, ATL.h* str2) {
        int otherChars = *(int*)str2;
        int result;
        if (_mbscmp((byte*)*(int*)str1, (byte*)otherChars) == 0) {
            result = 0;
        } else {
            result = 1;
        }

        return result != 0;
    }

    /// <summary>
    /// Only the uint.MaxValue failure value counts as missing, so any path that returns attributes,
    /// directories included, is reported as existing.
    /// </summary>
    public static unsafe int FileExists(sbyte* sFileName) {
        int exists;
        if (GetFileAttributesA(sFileName) == uint.MaxValue) {
            exists = 0;
        } else {
            exists = 1;
        }
        return exists;
    }

    /// <summary>
    /// Reads the same module-state field that BeginWait uses and treats it as the application
    /// object.
    /// </summary>
    public static unsafe CTPScheduleApp* GetApp() {
        return (CTPScheduleApp*)*(int*)((nint)AfxGetModuleState() + 4);
    }

    /// <summary>
    /// Returns the address of the options object embedded at offset 196 of the application, not a
    /// copy, so changes through it change the application's options.
    /// </summary>
    public static unsafe COptions* GetOptions() {
        return (COptions*)((nint)GetApp() + 196);
    }

    /// <summary>
    /// Returns the address of the permission list embedded at offset 1408 of the application.
    /// </summary>
    public static unsafe CSecurityPermissions* GetSecurityPermissions() {
        return (CSecurityPermissions*)((nint)GetApp() + 1408);
    }

    /// <summary>
    /// Same lookup as HasLimitedAccess, but it tests the full-access bit.
    /// </summary>
    public static unsafe int HasAccess(long idSecurityObject) {
        long securityGroupId = *(long*)((nint)GetApp() + 1376);

        return SecurityHasAccess(GetSecurityPermissions(), securityGroupId, idSecurityObject);
    }

    /// <summary>
    /// Initializes nothing; the IDs and flags keep whatever the memory held until they are set.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe CSecurity* SecurityConstruct(CSecurity* self) {
        return self;
    }

    public static unsafe void DestructTypedPtrList(fd* self) {
        PtrListDestruct((CPtrList*)self);
    }

    public static unsafe void DestructTypedPtrList(fe* self) {
        PtrListDestruct((CPtrList*)self);
    }

    /// <summary>
    /// Deletes every non-null element of the list, whose head is at offset 4, and then removes all
    /// nodes, so both the elements and the nodes are gone when it returns.
    /// </summary>
    public static unsafe void SecurityPermissionsClear(CSecurityPermissions* self) {
        __POSITION* position = (__POSITION*)*(int*)((nint)self + 4);
        if (position != null) {
            do {
                __POSITION* current = position;
                // The next pointer is taken before the element is deleted; the element lives at
                // offset 8 of the node.
                position = (__POSITION*)*(int*)position;
                int item = *(int*)((nint)current + 8);
                if (item != 0) {
                    delete((void*)item);
                }
            } while (position != null);
        }
        PtrListRemoveAll((CPtrList*)self);
    }

    /// <summary>
    /// Linear search for the first element whose group ID (the long at +8) and object ID (the long
    /// at +0) both match. Its flags long at +16 is returned, or 0 when nothing matches, which both
    /// access checks read as no access. With duplicate pairs only the first entry counts.
    /// </summary>
    public static unsafe long GetPermissionFlags(CSecurityPermissions* self, long qwSecurityGroupID, long qwSecurityObjectID) {
        __POSITION* position = (__POSITION*)*(int*)((nint)self + 4);
        if (position != null) {
            CSecurity* security;
            do {
                __POSITION* current = position;
                position = (__POSITION*)*(int*)position;
                security = (CSecurity*)*(int*)((nint)current + 8);
                if (*(long*)((nint)security + 8) == qwSecurityGroupID && *(long*)security == qwSecurityObjectID) {
                    return *(long*)((nint)security + 16);
                }
            } while (position != null);
        }

        return 0L;
    }

    /// <summary>
    /// True when bit value 1 is set in the flags. Example: flags 17 grant both access and limited
    /// access, while flags 16 grant only limited access.
    /// </summary>
    public static unsafe int SecurityHasAccess(CSecurityPermissions* self, long qwSecurityGroupID, long qwSecurityObjectID) {
        int result;
        if ((GetPermissionFlags(self, qwSecurityGroupID, qwSecurityObjectID) & 1L) != 0L) {
            result = 1;
        } else {
            result = 0;
        }

        return result;
    }

    /// <summary>
    /// True when bit value 16 is set in the flags, independent of the full-access bit.
    /// </summary>
    public static unsafe int SecurityHasLimitedAccess(CSecurityPermissions* self, long qwSecurityGroupID, long qwSecurityObjectID) {
        int result;
        if ((GetPermissionFlags(self, qwSecurityGroupID, qwSecurityObjectID) & 16L) != 0L) {
            result = 1;
        } else {
            result = 0;
        }

        return result;
    }
}
