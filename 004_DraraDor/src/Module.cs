/*
 * Reads and writes members of native objects at fixed byte offsets and calls native functions
 * directly, while managed objects (strings, a connection, state info, a hashtable) are kept alive
 * through GCHandles whose integer values sit in slots inside those native objects. The database
 * connection helpers run a logout-and-close step and a query step through the managed API for
 * connection type 0, and show a wait cursor while they work when asked to. The dialog helpers
 * create that connection lazily, store it in the dialog, and close and delete it on request; they
 * also bind, show and re-enable controls and react to a pending timer. The combo box helpers keep
 * a cached selection and key state next to the Win32 combo messages, so selection reads depend on
 * the cache being refreshed. The string helpers work on the ATL header that sits 16 bytes before a
 * CString's characters, and the date helpers convert, subtract and compare OLE dates and C time
 * values.
 */
using System;
using System.Collections;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Privotia.TrackITAPI;

internal partial class Module {
    /// <summary>
    /// Byte offset of the HWND inside any CWnd-derived object. WindowHandle reads it for combos,
    /// dialogs and plain windows, so every SendMessageA, EnableWindow and KillTimer call in this
    /// file depends on this layout.
    /// </summary>
    private const int WindowHandleOffset = 28;

    /// <summary>
    /// Layout of the native CDBConnection block. Offsets 4, 8, 16 and 40 through 60 each hold a
    /// 4-byte GCHandle value that RootHandle turns back into a managed object. Offsets 0, 24 and 28
    /// are plain ints for the connection type, the connected flag and the chunk size.
    /// </summary>
    private const int DbConnectionTypeOffset = 0;
    private const int DbStateInfoOffset = 4;
    private const int DbSessionOffset = 8;
    private const int DbConnectionOffset = 16;
    private const int DbConnectedOffset = 24;
    private const int DbChunkSizeOffset = 28;
    private const int DbUserNameOffset = 40;
    private const int DbPasswordOffset = 44;
    private const int DbSqlUserNameOffset = 48;
    private const int DbSqlPasswordOffset = 52;
    private const int DbServerOffset = 56;
    private const int DbDatabaseOffset = 60;

    /// <summary>
    /// CExComboBox fields: a flag that is set after Backspace or Delete, a flag that is set when a
    /// string is added, and the cached selection index, which may be CB_ERR.
    /// </summary>
    private const int ComboBackspacePressedOffset = 80;
    private const int ComboInsertingOffset = 84;
    private const int ComboSelectionOffset = 88;

    /// <summary>
    /// A CItem keeps a 64-bit ID at offset 8 and a 32-bit billable flag at offset 16. CItem_Set,
    /// CItem_Assign and both getters use only these two fields.
    /// </summary>
    private const int ItemIdOffset = 8;
    private const int ItemBillableByDefaultOffset = 16;

    /// <summary>
    /// A CUser holds two CSimpleString pointers and an OLE date stored as a double. The
    /// one-argument CUser_FormatDate formats that date.
    /// </summary>
    private const int UserUserNameOffset = 16;
    private const int UserActualNameOffset = 24;
    private const int UserDateOffset = 56;

    /// <summary>
    /// CPunchDlg fields: the timer-pending flag checked on WM_TIMER, the pointer to the lazily
    /// created CDBConnection, and the icon handle.
    /// </summary>
    private const int DlgTimerPendingOffset = 284;
    private const int DlgConnectionOffset = 288;
    private const int DlgIconOffset = 1660;

    /// <summary>
    /// ATL CStringData header that sits StringDataSize bytes before a CString's character pointer.
    /// The manager pointer is at 0, followed by the data length, the allocated length and the
    /// reference count.
    /// </summary>
    private const int StringDataDataLengthOffset = 4;
    private const int StringDataAllocLengthOffset = 8;
    private const int StringDataRefsOffset = 12;
    private const int StringDataSize = 16;

    /// <summary>
    /// A COleDateTimeSpan keeps its double at offset 0 and its status int at offset 8.
    /// </summary>
    private const int SpanStatusOffset = 8;
    private const int SpanStatusValid = 0;
    private const int SpanStatusInvalid = 1;
    /// <summary>
    /// COleDateTime_Subtract marks a span invalid when its magnitude is above this many days. The
    /// test uses strict comparisons, so a span of exactly this value stays valid.
    /// </summary>
    private const double MaxDaysInSpan = 3615897.0;

    /// <summary>
    /// Win32 message, virtual-key and combo box message codes. They are passed to SendMessageA or
    /// compared against the message field of a tagMSG.
    /// </summary>
    private const uint WM_KEYDOWN = 256;
    private const uint WM_TIMER = 275;
    private const uint VK_BACK = 8;
    private const uint VK_DELETE = 46;
    private const uint CB_SETEDITSEL = 322;
    private const uint CB_ADDSTRING = 323;
    private const uint CB_GETCOUNT = 326;
    private const uint CB_GETCURSEL = 327;
    private const uint CB_RESETCONTENT = 331;
    private const uint CB_SETCURSEL = 334;
    private const uint CB_GETITEMDATA = 336;
    /// <summary>
    /// The combo box messages return this when there is no selection or a call fails. It also
    /// serves as the cached "no selection" value.
    /// </summary>
    private const int CB_ERR = -1;
    /// <summary>
    /// E_OUTOFMEMORY as a signed HRESULT. ThrowHResult turns this code into a memory exception
    /// instead of an OLE exception.
    /// </summary>
    private const int E_OUTOFMEMORY = -2147024882;
    /// <summary>
    /// String table resource type, passed to FindResourceA as an integer resource ID rather than as
    /// a name.
    /// </summary>
    private const int RT_STRING = 6;

    /// <summary>
    /// Native functions bound by signature. SuppressUnmanagedCodeSecurity skips the code access
    /// security stack walk on each call. Pointer arguments are passed straight through with no
    /// marshaling or pinning.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int InterlockedDecrement(int* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe AFX_MODULE_STATE* AfxGetModuleState();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CCmdTarget_BeginWaitCursor(CCmdTarget* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CCmdTarget_EndWaitCursor(CCmdTarget* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void ExitProcess(uint p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int MessageBoxA(HWND__* p0, sbyte* p1, sbyte* p2, uint p3);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CoCreateGuid(_GUID* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DeleteArray(void* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CPtrList_Destroy(CPtrList* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CWnd_PreTranslateMessage(CWnd* p0, tagMSG* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe __POSITION* CPtrList_AddTail(CPtrList* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe CPtrList* CPtrList_Construct(CPtrList* p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int _mbscmp(byte* p0, byte* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CGdiObject* CGdiObject_FromHandle(void* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int PostMessageA(HWND__* p0, uint p1, uint p2, int p3);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SendMessageA(HWND__* p0, uint p1, uint p2, int p3);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetWindowRect(HWND__* p0, tagRECT* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetClientRect(HWND__* p0, tagRECT* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe HDC__* GetDC(HWND__* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CDC* CDC_FromHandle(HDC__* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ReleaseDC(HWND__* p0, HDC__* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe HWND__* GetParent(HWND__* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CWnd* CWnd_FromHandle(HWND__* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe CWnd* CWnd_Construct(CWnd* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int EnableWindow(HWND__* p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CComboBox_Destroy(CComboBox* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.IAtlStringMgr* AfxGetStringManager();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* @new(uint p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CPtrList_RemoveAll(CPtrList* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetTextExtentPoint32A(HDC__* p0, sbyte* p1, int p2, tagSIZE* p3);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CWnd_SetWindowText(CWnd* p0, sbyte* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CWnd_GetWindowTextLength(CWnd* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CWnd_GetWindowText(CWnd* p0, ATL.CString* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CWnd_ScreenToClient(CWnd* p0, tagRECT* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern int GetSystemMetrics(int p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CComboBox_GetLBText(CComboBox* p0, int p1, ATL.CString* p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint strlen(sbyte* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* strcat(sbyte* p0, sbyte* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CWinApp_Destroy(CWinApp* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe CWinApp* CWinApp_Construct(CWinApp* p0, sbyte* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CWinApp_Cleanup(CWinApp* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CWinApp_ExitInstance(CWinApp* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void AfxThrowOleException(int p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void AfxThrowMemoryException();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int InterlockedIncrement(int* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CDialog_Destroy(CDialog* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CEdit_Destroy(CEdit* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CButton_Destroy(CButton* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CStatic_Destroy(CStatic* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CDialog_DoModal(CDialog* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CWinApp_SetRegistryKey(CWinApp* p0, sbyte* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern int AfxOleInit();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int InterlockedExchange(int* p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern uint GetACP();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetLocaleInfoA(uint p0, uint p1, sbyte* p2, int p3);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern uint GetThreadLocale();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetVersionExA(_OSVERSIONINFOA* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint SizeofResource(HINSTANCE__* p0, HRSRC__* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* LockResource(void* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* LoadResource(HINSTANCE__* p0, HRSRC__* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CWnd_ShowWindow(CWnd* p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe HRSRC__* FindResourceA(HINSTANCE__* p0, sbyte* p1, sbyte* p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CPtrList_RemoveAt(CPtrList* p0, __POSITION* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe __POSITION* CPtrList_Find(CPtrList* p0, void* p1, __POSITION* p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe tm* _localtime64(long* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe byte* _mbsstr(byte* p0, byte* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int DrawIcon(HDC__* p0, int p1, int p2, HICON__* p3);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int AppendMenuA(HMENU__* p0, uint p1, uint p2, sbyte* p3);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe HMENU__* GetSystemMenu(HWND__* p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CMenu* CMenu_FromHandle(HMENU__* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int IsIconic(HWND__* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int KillTimer(HWND__* p0, uint p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CWnd_UpdateData(CWnd* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe HICON__* LoadIconA(HINSTANCE__* p0, sbyte* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SystemTimeToVariantTime(_SYSTEMTIME* p0, double* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern double ceil(double p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe HINSTANCE__* AfxFindStringResourceHandle(uint p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int WideCharToMultiByte(uint p0, uint p1, ushort* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int _vscprintf(sbyte* p0, sbyte* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int vsprintf(sbyte* p0, sbyte* p1, sbyte* p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* memmove(void* p0, void* p1, uint p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe CDialog* CDialog_Construct(CDialog* p0, uint p1, CWnd* p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DDX_Control(CDataExchange* p0, int p1, CWnd* p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CDialog_OnOK(CDialog* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CPaintDC_Destroy(CPaintDC* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe CPaintDC* CPaintDC_Construct(CPaintDC* p0, CWnd* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CDialog_PreTranslateMessage(CDialog* p0, tagMSG* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CWnd_EnableWindow(CWnd* p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CDialog_EndDialog(CDialog* p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int AfxMessageBox(sbyte* p0, uint p1, uint p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CDialog_OnInitDialog(CDialog* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* AddIntToString(sbyte* p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CString* CWinApp_GetProfileString(CWinApp* p0, ATL.CString* p1, sbyte* p2, sbyte* p3, sbyte* p4);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint strftime(sbyte* p0, uint p1, sbyte* p2, tm* p3);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int VarUdateFromDate(double p0, uint p1, UDATE* p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe HINSTANCE__* ShellExecuteA(HWND__* p0, sbyte* p1, sbyte* p2, sbyte* p3, sbyte* p4, int p5);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* AddInt64ToString(sbyte* p0, long p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int time(int* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int VariantTimeToSystemTime(double p0, _SYSTEMTIME* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* RegTimeToString(_SYSTEMTIME* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* RegDateToString(_SYSTEMTIME* p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* malloc(uint p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void free(void* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int lstrlenW(ushort* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern double floor(double p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int VerQueryValueA(void* p0, sbyte* p1, void** p2, uint* p3);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetFileVersionInfoA(sbyte* p0, uint p1, uint p2, void* p3);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint GetFileVersionInfoSizeA(sbyte* p0, uint* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CoTaskMemFree(void* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int StringFromCLSID(_GUID* p0, ushort** p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern uint _WinMainCRTStartup();

    /// <summary>
    /// Returns a pointer to the 32-bit field at a byte offset from any native object, and is used
    /// both to read and to write in place. Example: IntField(combo, 88) addresses the cached combo
    /// selection.
    /// </summary>
    private static unsafe int* IntField(void* instance, int offset) {
        return (int*)((byte*)instance + offset);
    }

    /// <summary>
    /// Reads the HWND stored at WindowHandleOffset without any check, so callers must pass a window
    /// whose handle has already been set.
    /// </summary>
    private static unsafe HWND__* WindowHandle(void* window) {
        return *(HWND__**)((byte*)window + WindowHandleOffset);
    }

    /// <summary>
    /// Each root slot stores a GCHandle as a 32-bit int, and this rebuilds the handle from it. A
    /// slot holding 0 makes GCHandle.FromIntPtr throw InvalidOperationException, so every Get,
    /// Assign and Free needs a slot that already holds an allocated handle.
    /// </summary>
    private static unsafe GCHandle RootHandle(void* root) {
        return GCHandle.FromIntPtr(new IntPtr(*(int*)root));
    }

    /// <summary>
    /// Returns the address of the dialog's CDBConnection pointer field, so callers can both test it
    /// and replace it.
    /// </summary>
    private static unsafe DraraDor.CDBConnection** DialogConnection(CPunchDlg* dialog) {
        return (DraraDor.CDBConnection**)((byte*)dialog + DlgConnectionOffset);
    }

    /// <summary>
    /// Turns an OLE date into a linear day count. Negative OLE dates store the time of day as a
    /// positive fraction, so the code mirrors that fraction across the whole-day part. Example:
    /// -1.25 gives ceil -1, then -1 - (-0.25) = -0.75. Non-negative values pass through unchanged.
    /// </summary>
    private static double DoubleFromDate(double date) {
        if (date >= 0d) {
            return date;
        }
        double whole = ceil(date);
        return whole - (date - whole);
    }

    /// <summary>
    /// Starts the wait cursor through the CCmdTarget pointer stored 4 bytes into the current module
    /// state. Each call must be matched by EndWait, which uses the same pointer.
    /// </summary>
    public static unsafe void BeginWait() {
        CCmdTarget_BeginWaitCursor(*(CCmdTarget**)((byte*)AfxGetModuleState() + 4));
    }

    public static unsafe void EndWait() {
        CCmdTarget_EndWaitCursor(*(CCmdTarget**)((byte*)AfxGetModuleState() + 4));
    }

    /// <summary>
    /// Copies *connType into the type field. Close and Execute use the managed API only when this
    /// type is 0.
    /// </summary>
    public static unsafe void CDBConnection_SetConnectionType(DraraDor.CDBConnection* connection, int* connType) {
        if (*IntField(connection, DbConnectedOffset) == 0) {
            *IntField(connection, DbConnectionTypeOffset) = *connType;
        } else {
            *IntField(connection, DbConnectionTypeOffset) = *connType;
        }
    }

    /// <summary>
    /// Builds a CConnectionInfo from four string handle slots: database, SQL password, server and
    /// SQL user ID. The user name and password slots at offsets 40 and 44 are not copied.
    /// </summary>
    public static unsafe CConnectionInfo CDBConnection_GetConnectInfo(DraraDor.CDBConnection* connection) {
        CConnectionInfo info = new CConnectionInfo();
        info.DatabaseName = (string)RootHandle((byte*)connection + DbDatabaseOffset).Target;
        info.SQLPassword = (string)RootHandle((byte*)connection + DbSqlPasswordOffset).Target;
        info.SQLServer = (string)RootHandle((byte*)connection + DbServerOffset).Target;
        info.SQLUserID = (string)RootHandle((byte*)connection + DbSqlUserNameOffset).Target;
        return info;
    }

    /// <summary>
    /// Runs only while the connected flag is set, so a second call after a successful close does
    /// nothing. The wait cursor is shown only when bDisplayWaitToUser is exactly 1; any other
    /// nonzero value behaves like 0.
    /// </summary>
    public static unsafe void CDBConnection_Close(DraraDor.CDBConnection* connection, int bDisplayWaitToUser) {
        if (*IntField(connection, DbConnectedOffset) != 0) {
            if (bDisplayWaitToUser == 1) {
                BeginWait();
            }
            try {
                // Only connection type 0 performs the logout and close. For any other type the
                // method just clears the connected flag.
                if (*IntField(connection, DbConnectionTypeOffset) == 0) {
                    // Logout takes the session string and the state info from their handle slots.
                    // It runs before the managed connection is closed.
                    CTISession.Logout(
                        StringRoot_Deref((StringRoot*)((byte*)connection + DbSessionOffset)),
                        StateInfoRoot_Get((StateInfoRoot*)((byte*)connection + DbStateInfoOffset)));
                    ConnectionRoot_Deref((ConnectionRoot*)((byte*)connection + DbConnectionOffset)).Close();
                }
            } catch (WebException) {
                if (bDisplayWaitToUser == 1) {
                    EndWait();
                }
                ExitProcess(0u);
            } catch (Exception ex) {
                if (bDisplayWaitToUser == 1) {
                    EndWait();
                }
                throw ex;
            }
            *IntField(connection, DbConnectedOffset) = 0;
            // The connected flag is cleared before the cursor is restored, and only after the
            // logout and close both succeeded or were skipped.
            if (bDisplayWaitToUser == 1) {
                EndWait();
            }
        }
    }

    /// <summary>
    /// Runs sSql through the managed connection's ExecuteDataSet and wraps the result in a new
    /// CDataSet. When the type is not 0 it returns null without touching the connection. The
    /// connected flag is not checked here.
    /// </summary>
    public static unsafe DraraDor.CRecSet CDBConnection_Execute(DraraDor.CDBConnection* connection, string sSql, int bDisplayWaitToUser) {
        DraraDor.CDataSet dataSet = null;
        if (*IntField(connection, DbConnectionTypeOffset) == 0) {
            if (bDisplayWaitToUser == 1) {
                BeginWait();
            }
            try {
                dataSet = new DraraDor.CDataSet(ConnectionRoot_Deref((ConnectionRoot*)((byte*)connection + DbConnectionOffset)).ExecuteDataSet(sSql));
            } catch (Exception ex) {
                if (bDisplayWaitToUser == 1) {
                    EndWait();
                }
                throw ex;
            }
            if (bDisplayWaitToUser == 1) {
                EndWait();
            }
            return dataSet;
        }
        return null;
    }

    /// <summary>
    /// Frees the GCHandle and then zeroes the slot. After that, a later RootHandle on this slot
    /// throws instead of reusing a freed handle value.
    /// </summary>
    public static unsafe void StateInfoRoot_Free(StateInfoRoot* root) {
        RootHandle(root).Free();
        *(int*)root = 0;
    }

    [SpecialName]
    public static unsafe StateInfoRoot* StateInfoRoot_Assign(StateInfoRoot* root, CStateInfo value) {
        GCHandle handle = RootHandle(root);
        handle.Target = value;
        return root;
    }

    /// <summary>
    /// Casts the target back to its type. A slot whose target has another type throws
    /// InvalidCastException.
    /// </summary>
    public static unsafe CStateInfo StateInfoRoot_Get(StateInfoRoot* root) {
        return (CStateInfo)RootHandle(root).Target;
    }

    /// <summary>
    /// Same release pattern as StateInfoRoot_Free, applied to a string slot.
    /// </summary>
    public static unsafe void StringRoot_Free(StringRoot* root) {
        RootHandle(root).Free();
        *(int*)root = 0;
    }

    /// <summary>
    /// Reads the string target of the slot. It returns null if the handle targets null.
    /// </summary>
    public static unsafe string StringRoot_Get(StringRoot* root) {
        return (string)RootHandle(root).Target;
    }

    /// <summary>
    /// Same release pattern, applied to the slot holding the managed connection.
    /// </summary>
    public static unsafe void ConnectionRoot_Free(ConnectionRoot* root) {
        RootHandle(root).Free();
        *(int*)root = 0;
    }

    [SpecialName]
    public static unsafe ConnectionRoot* ConnectionRoot_Assign(ConnectionRoot* root, CNorleraConnection value) {
        GCHandle handle = RootHandle(root);
        handle.Target = value;
        return root;
    }

    public static unsafe CNorleraConnection ConnectionRoot_Get(ConnectionRoot* root) {
        return (CNorleraConnection)RootHandle(root).Target;
    }

    /// <summary>
    /// Same read as ConnectionRoot_Get. CDBConnection_Close and CDBConnection_Execute reach the
    /// managed connection through this method.
    /// </summary>
    public static unsafe CNorleraConnection ConnectionRoot_Deref(ConnectionRoot* root) {
        return (CNorleraConnection)RootHandle(root).Target;
    }

    /// <summary>
    /// Same release pattern, applied to a hashtable slot.
    /// </summary>
    public static unsafe void HashtableRoot_Free(HashtableRoot* root) {
        RootHandle(root).Free();
        *(int*)root = 0;
    }

    [SpecialName]
    public static unsafe HashtableRoot* HashtableRoot_Assign(HashtableRoot* root, Hashtable value) {
        GCHandle handle = RootHandle(root);
        handle.Target = value;
        return root;
    }

    public static unsafe Hashtable HashtableRoot_Get(HashtableRoot* root) {
        return (Hashtable)RootHandle(root).Target;
    }

    /// <summary>
    /// A CSimpleString is a single pointer to its characters, so dereferencing it gives the
    /// null-terminated buffer.
    /// </summary>
    public static unsafe sbyte* CSimpleString_GetString(ATL.CSimpleString* str) {
        return *(sbyte**)str;
    }

    public static unsafe string StringRoot_Deref(StringRoot* root) {
        return (string)RootHandle(root).Target;
    }

    [SpecialName]
    public static unsafe StringRoot* StringRoot_Assign(StringRoot* root, string value) {
        // Retargets the string slot. Passing null keeps the handle allocated but makes later reads
        // return null.
        GCHandle handle = RootHandle(root);
        handle.Target = value;
        return root;
    }

    /// <summary>
    /// The list types share the CPtrList layout, so destruction goes straight to the CPtrList
    /// destructor.
    /// </summary>
    public static unsafe void CItemPtrList_Destroy(CItemPtrList* list) {
        CPtrList_Destroy((CPtrList*)list);
    }

    public static unsafe void CUserPtrList_Destroy(CUserPtrList* list) {
        CPtrList_Destroy((CPtrList*)list);
    }

    /// <summary>
    /// Sets the inserting flag to 1 before sending CB_ADDSTRING; this method never resets it. The
    /// string pointer travels as the 32-bit lParam. The return value is the new item's index or a
    /// negative error code.
    /// </summary>
    public static unsafe int CExComboBox_AddString(CExComboBox* combo, sbyte* lpszString) {
        *IntField(combo, ComboInsertingOffset) = 1;
        return SendMessageA(WindowHandle(combo), CB_ADDSTRING, 0u, (int)lpszString);
    }

    /// <summary>
    /// With an empty list, the cached selection becomes CB_ERR and no message is sent. Otherwise
    /// the cache takes nSelect before CB_SETCURSEL, even if the control rejects the index. Example:
    /// nSelect 5 in a 3-item list caches 5 while the control returns CB_ERR.
    /// </summary>
    public static unsafe int CExComboBox_SetCurSel(CExComboBox* combo, int nSelect) {
        if (SendMessageA(WindowHandle(combo), CB_GETCOUNT, 0u, 0) == 0) {
            *IntField(combo, ComboSelectionOffset) = CB_ERR;
            return CB_ERR;
        }
        *IntField(combo, ComboSelectionOffset) = nSelect;
        return SendMessageA(WindowHandle(combo), CB_SETCURSEL, (uint)nSelect, 0);
    }

    /// <summary>
    /// Returns the cached index, not the control's live selection. Call
    /// CExComboBox_RefreshSelection first if the user may have changed the selection.
    /// </summary>
    public static unsafe int CExComboBox_GetSelection(CExComboBox* combo) {
        return *IntField(combo, ComboSelectionOffset);
    }

    // Remember whether the backspace or delete key was pressed
    public static unsafe int CExComboBox_PreTranslateMessage(CExComboBox* combo, tagMSG* pMsg) {
        // Offset 4 of a tagMSG is the message and offset 8 is wParam, which holds the virtual key
        // for WM_KEYDOWN. Messages other than WM_KEYDOWN leave the flag unchanged.
        if ((uint)*IntField(pMsg, 4) == WM_KEYDOWN) {
            uint key = (uint)*IntField(pMsg, 8);
            if (key == VK_DELETE || key == VK_BACK) {
                *IntField(combo, ComboBackspacePressedOffset) = 1;
            } else {
                *IntField(combo, ComboBackspacePressedOffset) = 0;
            }
        }
        // The message is always forwarded to the base CWnd handling after the flag has been
        // updated.
        return CWnd_PreTranslateMessage((CWnd*)combo, pMsg);
    }

    /// <summary>
    /// Copies the control's CB_GETCURSEL result into the cache. The result is CB_ERR when nothing
    /// is selected.
    /// </summary>
    public static unsafe void CExComboBox_RefreshSelection(CExComboBox* combo) {
        *IntField(combo, ComboSelectionOffset) = SendMessageA(WindowHandle(combo), CB_GETCURSEL, 0u, 0);
    }

    public static unsafe void CExComboBox_Dispose(CExComboBox* combo) {
        CExComboBox_Destruct(combo);
    }

    /// <summary>
    /// CB_ERR returns null at once, so the output of CExComboBox_GetSelection can be passed in
    /// directly. Other indexes return the item data as a CItem pointer. An out-of-range index gives
    /// CB_ERR cast to a pointer, not null.
    /// </summary>
    public static unsafe CItem* CExComboBox_GetItem(CExComboBox* combo, int iIndex) {
        if (iIndex == CB_ERR) {
            return null;
        }
        return (CItem*)SendMessageA(WindowHandle(combo), CB_GETITEMDATA, (uint)iIndex, 0);
    }

    /// <summary>
    /// Order: the control is emptied first, then the cached selection is set to CB_ERR, and only
    /// then does CExComboBox_FreeItems run.
    /// </summary>
    public static unsafe void CExComboBox_ResetContent(CExComboBox* combo) {
        SendMessageA(WindowHandle(combo), CB_RESETCONTENT, 0u, 0);
        *IntField(combo, ComboSelectionOffset) = CB_ERR;
        CExComboBox_FreeItems(combo);
    }

    /// <summary>
    /// Calls the raw EnableWindow on the HWND rather than the CWnd member.
    /// </summary>
    public static unsafe void CWnd_Enable(CWnd* window) {
        EnableWindow(WindowHandle(window), 1);
    }

    /// <summary>
    /// Same as CWnd_Enable but with FALSE, which disables mouse and keyboard input to the window.
    /// </summary>
    public static unsafe void CWnd_Disable(CWnd* window) {
        EnableWindow(WindowHandle(window), 0);
    }

    public static unsafe void CWnd_DoDataExchange(CWnd* window, CDataExchange* pDX) {
    }

    public static unsafe void CObject_Serialize(CObject* obj, CArchive* ar) {
    }

    /// <summary>
    /// CB_SETEDITSEL takes the start position in the low word and the end position in the high word
    /// of lParam. Example: start 2 and end 5 give 5 &lt;&lt; 16 | 2 = 327682. A value of -1 is
    /// truncated to 0xFFFF.
    /// </summary>
    public static unsafe int CComboBox_SetEditSel(CComboBox* combo, int nStartChar, int nEndChar) {
        return SendMessageA(WindowHandle(combo), CB_SETEDITSEL, 0u, (ushort)nEndChar << 16 | (ushort)nStartChar);
    }

    [SpecialName]
    public static unsafe CItem* CItem_Assign(CItem* item, CItem* Other) {
        CItem_Set(item, *(long*)((byte*)Other + ItemIdOffset), *IntField(Other, ItemBillableByDefaultOffset));
        return item;
    }

    /// <summary>
    /// Writes the 64-bit ID and the flag in place. The flag is stored as given, so it is not
    /// limited to 0 or 1.
    /// </summary>
    public static unsafe void CItem_Set(CItem* item, long qwID, int bBillableByDefault) {
        *(long*)((byte*)item + ItemIdOffset) = qwID;
        *IntField(item, ItemBillableByDefaultOffset) = bBillableByDefault;
    }

    /// <summary>
    /// Forwards the cleanup to CWinApp, since the app object is laid out as a CWinApp.
    /// </summary>
    public static unsafe void CPunchApp_Cleanup(CPunchApp* app) {
        CWinApp_Cleanup((CWinApp*)app);
    }

    public static unsafe void CProjectPtrList_Destroy(CProjectPtrList* list) {
        CPtrList_Destroy((CPtrList*)list);
    }

    public static unsafe void CTaskPtrList_Destroy(CTaskPtrList* list) {
        CPtrList_Destroy((CPtrList*)list);
    }

    /// <summary>
    /// Returns CWinApp's exit code unchanged.
    /// </summary>
    public static unsafe int CPunchApp_ExitInstance(CPunchApp* app) {
        return CWinApp_ExitInstance((CWinApp*)app);
    }

    [SpecialName]
    public static unsafe ATL.CString* CString_Copy(ATL.CString* str, ATL.CString* strSrc) {
        ATL.CStringData* data = CloneStringData((ATL.CStringData*)(*(byte**)strSrc - StringDataSize));
        *(byte**)str = (byte*)data + StringDataSize;
        return str;
    }

    [SpecialName]
    public static unsafe ATL.CSimpleString* CSimpleString_Copy(ATL.CSimpleString* str, ATL.CSimpleString* strSrc) {
        ATL.CStringData* data = (ATL.CStringData*)(*(byte**)strSrc - StringDataSize);
        *(byte**)str = (byte*)CloneStringData(data) + StringDataSize;
        return str;
    }

    /// <summary>
    /// Goes through ThrowHResult, which turns E_OUTOFMEMORY into an MFC memory exception.
    /// </summary>
    public static void ThrowOutOfMemory() {
        ThrowHResult(E_OUTOFMEMORY);
    }

    /// <summary>
    /// Throws the appropriate exception based on this HRESULT.
    /// </summary>
    public static void ThrowHResult(int hr) {
        // Only E_OUTOFMEMORY gets the memory exception. Every other code, including success codes
        // such as 0, is thrown as an OLE exception carrying hr.
        if (hr == E_OUTOFMEMORY) {
            AfxThrowMemoryException();
        } else {
            AfxThrowOleException(hr);
        }
    }

    /// <summary>
    /// A null name is assigned with length 0 instead of being passed to strlen. The characters go
    /// into the CSimpleString at UserUserNameOffset.
    /// </summary>
    public static unsafe void CUser_SetUserName(CUser* user, sbyte* sUserName) {
        int length;
        if (sUserName == null) {
            length = 0;
        } else {
            length = (int)strlen(sUserName);
        }
        CSimpleString_AssignChars((ATL.CSimpleString*)((byte*)user + UserUserNameOffset), sUserName, length);
    }

    /// <summary>
    /// Same null handling as CUser_SetUserName, but the characters go into the string at
    /// UserActualNameOffset.
    /// </summary>
    public static unsafe void CUser_SetActualName(CUser* user, sbyte* sActualName) {
        int length;
        if (sActualName == null) {
            length = 0;
        } else {
            length = (int)strlen(sActualName);
        }
        CSimpleString_AssignChars((ATL.CSimpleString*)((byte*)user + UserActualNameOffset), sActualName, length);
    }

    /// <summary>
    /// Reads the full 64-bit ID, so IDs above the 32-bit range are returned intact.
    /// </summary>
    public static unsafe long CItem_GetID(CItem* item) {
        return *(long*)((byte*)item + ItemIdOffset);
    }

    public static unsafe int CItem_GetBillableByDefault(CItem* item) {
        return *IntField(item, ItemBillableByDefaultOffset);
    }

    /// <summary>
    /// Binds dialog control 1017 to the member control stored 112 bytes into the about dialog.
    /// </summary>
    public static unsafe void CAboutDlg_DoDataExchange(CAboutDlg* dialog, CDataExchange* pDX) {
        DDX_Control(pDX, 1017, (CWnd*)((byte*)dialog + 112));
    }

    /// <summary>
    /// Binds sixteen control IDs to member controls at fixed offsets. Most members are 80 bytes
    /// apart, but the two starting at 452 and 576 take 124 bytes each. CPunchDlg_ShowControls and
    /// CPunchDlg_PreTranslateMessage use the same offsets.
    /// </summary>
    public static unsafe void CPunchDlg_DoDataExchange(CPunchDlg* dialog, CDataExchange* pDX) {
        DDX_Control(pDX, 1014, (CWnd*)((byte*)dialog + 292));
        DDX_Control(pDX, 1015, (CWnd*)((byte*)dialog + 372));
        DDX_Control(pDX, 1013, (CWnd*)((byte*)dialog + 452));
        DDX_Control(pDX, 1012, (CWnd*)((byte*)dialog + 576));
        DDX_Control(pDX, 1010, (CWnd*)((byte*)dialog + 700));
        DDX_Control(pDX, 1000, (CWnd*)((byte*)dialog + 780));
        DDX_Control(pDX, 1009, (CWnd*)((byte*)dialog + 860));
        DDX_Control(pDX, 1004, (CWnd*)((byte*)dialog + 940));
        DDX_Control(pDX, 1003, (CWnd*)((byte*)dialog + 1020));
        DDX_Control(pDX, 1005, (CWnd*)((byte*)dialog + 1100));
        DDX_Control(pDX, 1002, (CWnd*)((byte*)dialog + 1180));
        DDX_Control(pDX, 1008, (CWnd*)((byte*)dialog + 1260));
        DDX_Control(pDX, 1007, (CWnd*)((byte*)dialog + 1340));
        DDX_Control(pDX, 1001, (CWnd*)((byte*)dialog + 1420));
        DDX_Control(pDX, 1006, (CWnd*)((byte*)dialog + 1500));
        DDX_Control(pDX, 1016, (CWnd*)((byte*)dialog + 1580));
    }

    /// <summary>
    /// Reads the icon handle stored at DlgIconOffset. It does not load the icon.
    /// </summary>
    public static unsafe HICON__* CPunchDlg_GetIcon(CPunchDlg* dialog) {
        return *(HICON__**)((byte*)dialog + DlgIconOffset);
    }

    /// <summary>
    /// Toggle control visibility status.
    /// </summary>
    public static unsafe void CPunchDlg_ShowControls(CPunchDlg* dialog, int bShow) {
        // Affects thirteen of the sixteen bound controls. The controls at offsets 700, 780 and
        // 1580 keep their current visibility.
        CWnd_ShowWindow((CWnd*)((byte*)dialog + 1500), bShow);
        CWnd_ShowWindow((CWnd*)((byte*)dialog + 1420), bShow);
        CWnd_ShowWindow((CWnd*)((byte*)dialog + 1340), bShow);
        CWnd_ShowWindow((CWnd*)((byte*)dialog + 1260), bShow);
        CWnd_ShowWindow((CWnd*)((byte*)dialog + 1180), bShow);
        CWnd_ShowWindow((CWnd*)((byte*)dialog + 1100), bShow);
        CWnd_ShowWindow((CWnd*)((byte*)dialog + 1020), bShow);
        CWnd_ShowWindow((CWnd*)((byte*)dialog + 940), bShow);
        CWnd_ShowWindow((CWnd*)((byte*)dialog + 860), bShow);
        CWnd_ShowWindow((CWnd*)((byte*)dialog + 292), bShow);
        CWnd_ShowWindow((CWnd*)((byte*)dialog + 576), bShow);
        CWnd_ShowWindow((CWnd*)((byte*)dialog + 372), bShow);
        CWnd_ShowWindow((CWnd*)((byte*)dialog + 452), bShow);
    }

    /// <summary>
    /// Timer expiry is handled in CPunchDlg_PreTranslateMessage, which sees WM_TIMER before it is
    /// dispatched to this handler.
    /// </summary>
    public static unsafe void CPunchDlg_OnTimer(CPunchDlg* dialog, uint nIDEvent) {
    }

    public static unsafe int CPunchDlg_PreTranslateMessage(CPunchDlg* dialog, tagMSG* pMsg) {
        // Acts only on the first WM_TIMER after the pending flag is set. The flag is cleared
        // first, so later timer messages do not repeat the work.
        if (*IntField(dialog, DlgTimerPendingOffset) != 0 && (uint)*IntField(pMsg, 4) == WM_TIMER) {
            *IntField(dialog, DlgTimerPendingOffset) = 0;
            CPunchDlg_ShowControls(dialog, 0);
            // The controls at 576 and 452 were just hidden and are now enabled, so they are ready
            // when they are shown again.
            CWnd_EnableWindow((CWnd*)((byte*)dialog + 700), 1);
            CWnd_EnableWindow((CWnd*)((byte*)dialog + 576), 1);
            CWnd_EnableWindow((CWnd*)((byte*)dialog + 452), 1);
            // KillTimer uses ID 0, so this stops the timer only if it was started with that ID.
            KillTimer(WindowHandle(dialog), 0u);
        }
        // The message continues to CDialog processing in every case, including a WM_TIMER that was
        // just handled here.
        return CDialog_PreTranslateMessage((CDialog*)dialog, pMsg);
    }

    /// <summary>
    /// Creates the connection on first use and caches it in the dialog. Later calls return the same
    /// object until CPunchDlg_CloseConnection clears the field.
    /// </summary>
    public static unsafe DraraDor.CDBConnection* CPunchDlg_GetDBConnection(CPunchDlg* dialog) {
        if (*DialogConnection(dialog) == null) {
            // Reserves 72 bytes for the CDBConnection. Every field offset above, up to 60 plus its
            // 4-byte slot, fits within that size.
            void* memory = @new(72u);
            bool constructed = false;
            DraraDor.CDBConnection* connection;
            try {
                // If @new returns null, the field stays null and the next call tries to allocate
                // again.
                if (memory != null) {
                    connection = CDBConnection_Construct(memory);
                } else {
                    connection = null;
                }
                constructed = true;
            } finally {
                // If the constructor throws, constructed is still false, so the raw memory is
                // released before the exception continues.
                if (!constructed) {
                    delete(memory);
                }
            }
            *DialogConnection(dialog) = connection;
        }
        return *DialogConnection(dialog);
    }

    /// <summary>
    /// Shows the CString's characters with AfxMessageBox using default style and help ID. The
    /// dialog pointer is not used.
    /// </summary>
    public static unsafe void CPunchDlg_ShowError(CPunchDlg* dialog, ATL.CString* sErrorMsg) {
        AfxMessageBox(*(sbyte**)sErrorMsg, 0u, 0u);
    }

    /// <summary>
    /// Closes with the wait cursor, then runs the destructor, deletes the object and nulls the
    /// field, so the next GetDBConnection builds a new one. A WebException inside Close ends the
    /// process before this teardown.
    /// </summary>
    public static unsafe void CPunchDlg_CloseConnection(CPunchDlg* dialog) {
        DraraDor.CDBConnection* connection = *DialogConnection(dialog);
        if (connection != null) {
            CDBConnection_Close(connection, 1);
            // The pointer is read again after Close rather than reused, and deletion happens only
            // if it is still non-null.
            connection = *DialogConnection(dialog);
            if (connection != null) {
                CDBConnection_Destruct(connection);
                delete(connection);
            }
            *DialogConnection(dialog) = null;
        }
    }

    /// <summary>
    /// Releases the dialog's controls through CPunchDlg_ReleaseControls. This method does not close
    /// the database connection.
    /// </summary>
    public static unsafe void CPunchDlg_OnDestroy(CPunchDlg* dialog) {
        CPunchDlg_ReleaseControls(dialog);
    }

    /// <summary>
    /// A null source is stored as an empty string by passing length 0, so strlen never receives
    /// null.
    /// </summary>
    public static unsafe ATL.CString* CString_Init(ATL.CString* str, sbyte* pszSrc) {
        int length;
        if (pszSrc == null) {
            length = 0;
        } else {
            length = (int)strlen(pszSrc);
        }
        CSimpleString_SetString((ATL.CSimpleString*)str, pszSrc, length);
        return str;
    }

    [SpecialName]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool CString_Equals(ATL.CString* str1, ATL.CString* str2) {
        byte* other = *(byte**)str2;
        return _mbscmp(*(byte**)str1, other) == 0;
    }

    /// <summary>
    /// Same null-to-zero-length rule as CString_Init, applied to the base string type.
    /// </summary>
    public static unsafe void CSimpleString_SetString(ATL.CSimpleString* str, sbyte* pszSrc) {
        int length;
        if (pszSrc == null) {
            length = 0;
        } else {
            length = (int)strlen(pszSrc);
        }
        CSimpleString_SetString(str, pszSrc, length);
    }

    /// <summary>
    /// The OR of (1 - refs) and (allocLength - nLength) is negative when either part is negative,
    /// so the buffer is prepared only when the data is shared or too small. Example: refs 2 gives
    /// -1 and forces PrepareWrite2. Refs 1 with 64 allocated and 40 requested gives 0 | 24, so the
    /// existing buffer is returned.
    /// </summary>
    public static unsafe sbyte* CSimpleString_GetBuffer(ATL.CSimpleString* str, int nLength) {
        byte* data = *(byte**)str - StringDataSize;
        if (((1 - *IntField(data, StringDataRefsOffset)) | (*IntField(data, StringDataAllocLengthOffset) - nLength)) < 0) {
            CSimpleString_PrepareWrite2(str, nLength);
        }
        return *(sbyte**)str;
    }

    /// <summary>
    /// Never shrinks: the requested length is first raised to the current data length. Shared data
    /// is forked. Unshared data is reallocated only when it is too small.
    /// </summary>
    public static unsafe void CSimpleString_PrepareWrite2(ATL.CSimpleString* str, int nLength) {
        byte* data = *(byte**)str - StringDataSize;
        int dataLength = *IntField(data, StringDataDataLengthOffset);
        if (dataLength > nLength) {
            nLength = dataLength;
        }
        if (*IntField(data, StringDataRefsOffset) > 1) {
            CSimpleString_Fork(str, nLength);
        } else {
            int allocLength = *IntField(data, StringDataAllocLengthOffset);
            if (allocLength < nLength) {
                // Growth adds 1024 when more than 1024 are allocated and doubles otherwise, then
                // rises to the request if still short. Examples: 100 allocated and 150 needed
                // gives 200; 2000 and 2500 gives 3024; 10 and 50 gives 50.
                int newLength = allocLength;
                if (newLength > 1024) {
                    newLength = newLength + 1024;
                } else {
                    newLength = newLength << 1;
                }
                if (newLength < nLength) {
                    newLength = nLength;
                }
                CSimpleString_Reallocate(str, newLength);
            }
        }
    }

    /// <summary>
    /// Returns the constant 3 and reads no state.
    /// </summary>
    public static uint GetProgressExt() {
        return 3u;
    }

    /// <summary>
    /// Stores the value as given, with no range check, in the plain int at offset 28.
    /// </summary>
    public static unsafe void CDBConnection_SetChunkSize(DraraDor.CDBConnection* connection, int nChunkSize) {
        *IntField(connection, DbChunkSizeOffset) = nChunkSize;
    }

    /// <summary>
    /// Each of these setters retargets the existing handle in its slot. The slot must already hold
    /// an allocated handle, or RootHandle throws.
    /// </summary>
    public static unsafe void CDBConnection_SetPassword(DraraDor.CDBConnection* connection, string gcsPassword) {
        GCHandle handle = RootHandle((byte*)connection + DbPasswordOffset);
        handle.Target = gcsPassword;
    }

    public static unsafe void CDBConnection_SetUserName(DraraDor.CDBConnection* connection, string gcsUsername) {
        GCHandle handle = RootHandle((byte*)connection + DbUserNameOffset);
        handle.Target = gcsUsername;
    }

    public static unsafe void CDBConnection_SetDBPassword(DraraDor.CDBConnection* connection, string gcsDBPassword) {
        GCHandle handle = RootHandle((byte*)connection + DbSqlPasswordOffset);
        handle.Target = gcsDBPassword;
    }

    public static unsafe void CDBConnection_SetDBUserName(DraraDor.CDBConnection* connection, string gcsDBUsername) {
        GCHandle handle = RootHandle((byte*)connection + DbSqlUserNameOffset);
        handle.Target = gcsDBUsername;
    }

    public static unsafe void CDBConnection_SetDatabase(DraraDor.CDBConnection* connection, string gcsDatabase) {
        GCHandle handle = RootHandle((byte*)connection + DbDatabaseOffset);
        handle.Target = gcsDatabase;
    }

    public static unsafe void CDBConnection_SetServer(DraraDor.CDBConnection* connection, string gcsServer) {
        GCHandle handle = RootHandle((byte*)connection + DbServerOffset);
        handle.Target = gcsServer;
    }

    /// <summary>
    /// Subtracts the linear day counts from DoubleFromDate, not the raw OLE values. Example: 10.5
    /// minus -1.25 uses -0.75 and gives 11.25 days, with valid status.
    /// </summary>
    public static unsafe ATL.COleDateTimeSpan* COleDateTime_Subtract(ATL.COleDateTime* dateTime, ATL.COleDateTimeSpan* result, ATL.COleDateTime* date) {
        double left = DoubleFromDate(*(double*)dateTime);
        double right = DoubleFromDate(*(double*)date);
        double span = left - right;
        *(double*)result = span;
        *IntField(result, SpanStatusOffset) = SpanStatusValid;
        // Status is first set to valid and then overwritten only when the span falls outside plus
        // or minus MaxDaysInSpan.
        if (span < -MaxDaysInSpan || span > MaxDaysInSpan) {
            *IntField(result, SpanStatusOffset) = SpanStatusInvalid;
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool CTime_GetAsSystemTime(ATL.CTime* time, _SYSTEMTIME* st) {
        tm* localTime = _localtime64((long*)time);
        if (localTime == null) {
            return false;
        }
        *(short*)st = (short)((ushort)*IntField(localTime, 20) + 1900);
        *(short*)((byte*)st + 2) = (short)((ushort)*IntField(localTime, 16) + 1);
        *(short*)((byte*)st + 4) = (short)*IntField(localTime, 24);
        *(short*)((byte*)st + 6) = (short)*IntField(localTime, 12);
        *(short*)((byte*)st + 8) = (short)*IntField(localTime, 8);
        *(short*)((byte*)st + 10) = (short)*IntField(localTime, 4);
        *(short*)((byte*)st + 12) = (short)*(int*)localTime;
        *(short*)((byte*)st + 14) = 0;
        return true;
    }

    [SpecialName]
    public static unsafe ATL.CString* CString_Assign(ATL.CString* str, ATL.CString* strSrc) {
        // Shares the base-class assignment and returns the target so assignments can be chained.
        CSimpleString_Assign((ATL.CSimpleString*)str, (ATL.CSimpleString*)strSrc);
        return str;
    }

    /// <summary>
    /// Returns 0 when no module holds the string ID. Otherwise it returns the result of the
    /// overload that takes the found instance.
    /// </summary>
    public static unsafe int CString_LoadString(ATL.CString* str, uint nID) {
        HINSTANCE__* instance = AfxFindStringResourceHandle(nID);
        if (instance == null) {
            return 0;
        }
        return CString_LoadString(str, instance, nID);
    }

    public static unsafe ATL.ATLSTRINGRESOURCEIMAGE* AtlGetStringResourceImage(HINSTANCE__* hInstance, uint id) {
        // String tables group 16 strings per block, and block IDs start at 1, so the block is (id
        // >> 4) + 1. Example: id 35 gives 35 >> 4 = 2, so block 3. Both IDs are passed as integer
        // resource pointers.
        HRSRC__* resource = FindResourceA(hInstance, (sbyte*)(ushort)((id >> 4) + 1u), (sbyte*)RT_STRING);
        if (resource == null) {
            return null;
        }
        return AtlGetStringResourceImage(hInstance, resource, id);
    }

    [SpecialName]
    public static unsafe ATL.CString* CString_Assign(ATL.CString* str, sbyte* pszSrc) {
        int length;
        if (pszSrc == null) {
            length = 0;
        } else {
            length = (int)strlen(pszSrc);
        }
        CSimpleString_AssignChars((ATL.CSimpleString*)str, pszSrc, length);
        return str;
    }

    /// <summary>
    /// Formats the date stored at UserDateOffset, using the CString's characters as the format
    /// string.
    /// </summary>
    public static unsafe ATL.CString* CUser_FormatDate(CUser* user, ATL.CString* result, ATL.CString* sFormat) {
        COleDateTime_Format((ATL.COleDateTime*)((byte*)user + UserDateOffset), result, *(sbyte**)sFormat);
        return result;
    }

    /// <summary>
    /// Formats the date the caller passes in. The user pointer is not used.
    /// </summary>
    public static unsafe ATL.CString* CUser_FormatDate(CUser* user, ATL.CString* result, ATL.COleDateTime* dtDate, ATL.CString* sFormat) {
        COleDateTime_Format(dtDate, result, *(sbyte**)sFormat);
        return result;
    }

    [SpecialName]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool COleDateTime_GreaterThan(ATL.COleDateTime* dateTime, ATL.COleDateTime* date) {
        double left = DoubleFromDate(*(double*)dateTime);
        double right = DoubleFromDate(*(double*)date);
        return left > right;
    }
}
