/*
 * Declares the native functions the program calls: Win32 API functions, C runtime routines, COM
 * and OLE Automation helpers, and routines that work on MFC objects such as CWnd, CDialog and
 * CArchive. Each is a static extern method of Module with no managed body.
 * MethodImplOptions.Unmanaged binds each call to unmanaged code. PreserveSig returns native
 * results such as HRESULTs, BOOLs and error codes unchanged, so callers must test them instead of
 * waiting for exceptions. SuppressUnmanagedCodeSecurityAttribute drops the runtime's
 * unmanaged-code permission check on each call. Objects cross as raw pointers and strings as
 * sbyte* (ANSI) or ushort* (UTF-16), so callers own the memory, keep it valid for the call and
 * free it with the matching native routine.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

partial class Module {
    /// <summary>
    /// Takes only a CScrollView pointer and returns nothing, so any effect shows only through that
    /// object; the pointer must refer to a live object for the whole call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mej(CScrollView* p0);
    /// <summary>
    /// Marked SpecialName and returns the same pointer type it receives, so the result can be
    /// passed straight into the next call that expects a CWnd pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CWnd* mek(CWnd* p0);
    /// <summary>
    /// Receives a CWnd pointer and returns nothing; like the other void members taking a single
    /// object pointer, it reports nothing back to the caller.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mel(CWnd* p0);
    /// <summary>
    /// Takes two COleDispatchDriver pointers and returns one; the caller owns both objects, and
    /// neither pointer may be released while the call runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe COleDispatchDriver* mem(COleDispatchDriver* p0, COleDispatchDriver* p1);
    /// <summary>
    /// Sets a VARIANT to VT_EMPTY without freeing anything it held, so it belongs on fresh or
    /// uninitialized memory; a VARIANT that already holds a BSTR or interface must go through
    /// VariantClear first or that content leaks.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void VariantInit(tagVARIANT* p0);
    /// <summary>
    /// Atomically subtracts one from the int at p0 and returns the new value, so a reference count
    /// that returns 0 has just dropped its last holder; the target must stay at a fixed address for
    /// the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int InterlockedDecrement(int* p0);
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void delete(void* p0);
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* @new(uint p0);
    /// <summary>
    /// Returns the CWinThread object of the calling thread, so the same call gives a different
    /// object on each thread that runs MFC code.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CWinThread* AfxGetThread();
    /// <summary>
    /// Queues the message on the window's thread and returns at once without waiting for it to be
    /// handled; a nonzero result only means it was queued, and wParam and lParam are declared uint
    /// and int, so each is 32 bits wide here.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int PostMessageA(HWND__* p0, uint p1, uint p2, int p3);
    /// <summary>
    /// Takes a CWnd pointer and five ints and returns nothing; all five values are passed by value,
    /// so nothing is written back to the caller.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void gji(CWnd* p0, int p1, int p2, int p3, int p4, int p5);
    /// <summary>
    /// Fills the rectangle in client coordinates, so left and top are always 0; for a client area
    /// 300 wide and 200 tall it yields (0,0,300,200), with right and bottom one past the last
    /// pixel.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetClientRect(HWND__* p0, tagRECT* p1);
    /// <summary>
    /// Adds the rectangle to the window's update region for the next paint; a null p1 marks the
    /// whole client area, and a nonzero p2 asks for the background to be erased first.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int InvalidateRect(HWND__* p0, tagRECT* p1, int p2);
    /// <summary>
    /// Enables the window when p1 is nonzero and disables it when 0; the result says whether it was
    /// disabled before the call, not whether the call worked.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int EnableWindow(HWND__* p0, int p1);
    /// <summary>
    /// Receives a VARIANT by value and an address where an IDispatch pointer is written; since the
    /// VARIANT is copied in, the caller still owns and must clear its own copy.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int men(CWnd* p0, tagVARIANT p1, IDispatch** p2);
    /// <summary>
    /// Takes a CWnd pointer and returns an int, the only information it hands back.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int meo(CWnd* p0);
    /// <summary>
    /// Takes a VARIANT by value and the address of a ushort pointer, which is where a UTF-16 string
    /// pointer can be returned to the caller.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mep(CWnd* p0, tagVARIANT p1, ushort** p2);
    /// <summary>
    /// Takes a VARIANT by value plus four int pointers, giving the call four separate values it can
    /// write back through the caller's variables.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int meq(CWnd* p0, tagVARIANT p1, int* p2, int* p3, int* p4, int* p5);
    /// <summary>
    /// Takes a CWnd pointer, two ints and a VARIANT pointer, so unlike its neighbours the VARIANT
    /// here is shared with the caller rather than copied.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mer(CWnd* p0, int p1, int p2, tagVARIANT* p3);
    /// <summary>
    /// Takes only a COleDispatchDriver pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mes(COleDispatchDriver* p0);
    /// <summary>
    /// Frees what the VARIANT holds (a BSTR via SysFreeString, an interface via Release) and sets
    /// it to VT_EMPTY; it returns an HRESULT, and clearing an already empty VARIANT is harmless.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int VariantClear(tagVARIANT* p0);
    /// <summary>
    /// Has ten parameters, including a GUID pointer, an ANSI string, a rectangle, a parent CWnd, a
    /// CFile pointer and a UTF-16 string; every pointer argument must stay valid until it returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int met(CWnd* p0, _GUID* p1, sbyte* p2, uint p3, tagRECT* p4, CWnd* p5, uint p6, CFile* p7, int p8, ushort* p9);
    /// <summary>
    /// Marked SpecialName; this one-argument form and the three-argument form further down share
    /// the name meu and are told apart by argument count.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe COleDispatchDriver* meu(COleDispatchDriver* p0);
    /// <summary>
    /// Marked SpecialName and takes a CFormView pointer and a uint, returning the same pointer type
    /// it was given.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CFormView* mev(CFormView* p0, uint p1);
    /// <summary>
    /// Takes an untyped pointer and returns nothing, so the compiler checks nothing about what p0
    /// points at.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mew(void* p0);
    /// <summary>
    /// MFC dialog data exchange for a control: it ties the dialog item with ID p1 to the CWnd
    /// object p2, and the CDataExchange carries the exchange direction and the dialog.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DDX_Control(CDataExchange* p0, int p1, CWnd* p2);
    /// <summary>
    /// Takes a COleDispatchDriver, an IDispatch pointer and an int, so a raw COM interface is
    /// handed to the driver object in one call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mex(COleDispatchDriver* p0, IDispatch* p1, int p2);
    /// <summary>
    /// Marked SpecialName; it shares its name with the form whose second parameter is short, and C#
    /// overload resolution picks this int form for a plain int argument, so reaching the other one
    /// needs a short-typed value.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe COleVariant* mey(COleVariant* p0, int p1, ushort p2);
    /// <summary>
    /// Takes a CFormView pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mez(CFormView* p0);
    /// <summary>
    /// Posts WM_QUIT with exit code p0 to the calling thread's queue; it returns at once, and the
    /// message loop ends only when it later retrieves that message.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern void PostQuitMessage(int p0);
    /// <summary>
    /// MFC message box taking a string resource ID as p0 plus box style and help context; the text
    /// form with an sbyte* first parameter appears further down and is chosen when a pointer is
    /// passed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern int AfxMessageBox(uint p0, uint p1, uint p2);
    /// <summary>
    /// Atomically stores p1 at p0 and returns the value that was there before; e.g. with 0 stored,
    /// exchanging 1 returns 0, and only the caller that gets 0 back has claimed the flag.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int InterlockedExchange(int* p0, int p1);
    /// <summary>
    /// Returns the identifier of the system's current ANSI code page, the same code page the
    /// A-suffixed functions here use for sbyte* text.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint GetACP();
    /// <summary>
    /// Copies one locale item into p2 with buffer size p3 counted in bytes here; calling with p3 =
    /// 0 returns the needed size including the terminator, and 0 means failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetLocaleInfoA(uint p0, uint p1, sbyte* p2, int p3);
    /// <summary>
    /// Returns the calling thread's locale identifier, which can then be passed to locale-dependent
    /// routines such as the number and date formatters here.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint GetThreadLocale();
    /// <summary>
    /// Fills an OS version structure; the structure's size field must be set before the call or the
    /// call fails and returns 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetVersionExA(_OSVERSIONINFOA* p0);
    /// <summary>
    /// Throws an MFC COleException carrying the status code p0 and does not return normally, so
    /// code after the call runs only if the exception is caught further up.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern void AfxThrowOleException(int p0);
    /// <summary>
    /// Throws an MFC memory exception and does not return normally.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern void AfxThrowMemoryException();
    /// <summary>
    /// Returns the size in bytes of the resource found by FindResourceA; 0 means failure, and the
    /// module handle must be the one used in the search.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint SizeofResource(HINSTANCE__* p0, HRSRC__* p1);
    /// <summary>
    /// Returns a pointer to the first byte of the resource loaded by LoadResource; null on failure,
    /// and the data belongs to the module, so it is read and never freed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* LockResource(void* p0);
    /// <summary>
    /// Loads the resource located by FindResourceA and returns a handle to hand to LockResource;
    /// the order is FindResourceA, LoadResource, LockResource, then SizeofResource for the length.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* LoadResource(HINSTANCE__* p0, HRSRC__* p1);
    /// <summary>
    /// Finds a resource by name p1 and type p2 in module p0; returns null when absent, and integer
    /// IDs are passed as pointer values in the usual MAKEINTRESOURCE way.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HRSRC__* FindResourceA(HINSTANCE__* p0, sbyte* p1, sbyte* p2);
    /// <summary>
    /// Atomically adds one to the int at p0 and returns the new value; the pair with
    /// InterlockedDecrement forms a reference count that several threads can share.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int InterlockedIncrement(int* p0);
    /// <summary>
    /// Counts bytes before the first zero byte; "abc" gives 3, a multibyte character counts as its
    /// byte length, and the pointer may not be null.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint strlen(sbyte* p0);
    /// <summary>
    /// Returns the module handle that holds string resource ID p0, which lets the string be loaded
    /// from a resource DLL instead of the executable.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HINSTANCE__* AfxFindStringResourceHandle(uint p0);
    /// <summary>
    /// Returns the string manager MFC uses to allocate string data; the result is a pointer to a
    /// native interface, not a managed object.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ATL.IAtlStringMgr* AfxGetStringManager();
    /// <summary>
    /// Converts UTF-16 text to code page p0; with p3 = -1 the input's terminator is counted, so
    /// "abc" needs 4 bytes, and p5 = 0 returns the required size without writing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int WideCharToMultiByte(uint p0, uint p1, ushort* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);
    /// <summary>
    /// Copies p2 bytes from p1 to p0 and gives back p0; unlike memcpy it copies correctly when the
    /// two ranges overlap, so shifting data inside one buffer works.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* memmove(void* p0, void* p1, uint p2);
    /// <summary>
    /// Sets all four coordinates to 0; an empty rectangle still holds coordinates and must be
    /// distinguished from a null pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int SetRectEmpty(tagRECT* p0);
    /// <summary>
    /// Returns the AFX_MODULE_STATE in effect for the current call, the state MFC consults for
    /// resources and other per-module data.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe AFX_MODULE_STATE* AfxGetModuleState();
    /// <summary>
    /// Draws a three-dimensional edge of type p2 on the sides selected by p3; the rectangle is in
    /// logical coordinates of the device context.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int DrawEdge(HDC__* p0, tagRECT* p1, uint p2, uint p3);
    /// <summary>
    /// Calls the window procedure and waits for it to finish, returning its result; sending to a
    /// window on another thread blocks until that thread handles the message.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int SendMessageA(HWND__* p0, uint p1, uint p2, int p3);
    /// <summary>
    /// Fills the rectangle in screen coordinates, including border and caption, unlike
    /// GetClientRect, which uses client coordinates.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetWindowRect(HWND__* p0, tagRECT* p1);
    /// <summary>
    /// Converts the point in place from client to screen coordinates; if the client origin is at
    /// screen (100,50), client point (10,10) becomes (110,60).
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ClientToScreen(HWND__* p0, tagPOINT* p1);
    /// <summary>
    /// Converts the point in place from screen to client coordinates, the inverse of
    /// ClientToScreen, so with origin (100,50) the point (110,60) goes back to (10,10).
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ScreenToClient(HWND__* p0, tagPOINT* p1);
    /// <summary>
    /// Routes mouse input to the window until capture is released, and returns the window that held
    /// capture before, or null.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HWND__* SetCapture(HWND__* p0);
    /// <summary>
    /// Takes a native window handle and returns a CWnd pointer, so it connects Win32 handles to MFC
    /// window objects.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CWnd* mfa(HWND__* p0);
    /// <summary>
    /// Takes a CWnd pointer and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mfb(CWnd* p0);
    /// <summary>
    /// Loads a cursor; with a null module handle p1 names one of the system's predefined cursors,
    /// and cursors loaded this way are shared and not destroyed by the caller.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HICON__* LoadCursorA(HINSTANCE__* p0, sbyte* p1);
    /// <summary>
    /// Returns the system metric with index p0, e.g. a screen dimension in pixels; an unknown index
    /// yields 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern int GetSystemMetrics(int p0);
    /// <summary>
    /// Takes a CWnd pointer, an int and two int pointers, so two values can be written back through
    /// the caller's variables.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mfc(CWnd* p0, int p1, int* p2, int* p3);
    /// <summary>
    /// Takes a CWnd pointer and an int, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mfd(CWnd* p0, int p1);
    /// <summary>
    /// Takes a CClientDC pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mfe(CClientDC* p0);
    /// <summary>
    /// Takes a CDC, two rectangles with a size each, and two brushes; the sizes pass by value while
    /// the rectangles and brushes are shared by pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mff(CDC* p0, tagRECT* p1, tagSIZE p2, tagRECT* p3, tagSIZE p4, CBrush* p5, CBrush* p6);
    /// <summary>
    /// Marked SpecialName; it pairs a CClientDC with the CWnd it belongs to and returns the same
    /// CClientDC pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CClientDC* mfg(CClientDC* p0, CWnd* p1);
    /// <summary>
    /// Destroys a cursor the program created or loaded from a file; shared system cursors from
    /// LoadCursorA are not passed here.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int DestroyCursor(HICON__* p0);
    /// <summary>
    /// Makes p0 the current cursor and returns the previous one, which the caller can put back
    /// later; a null argument hides the cursor.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HICON__* SetCursor(HICON__* p0);
    /// <summary>
    /// Takes a CWnd and a rectangle pointer and returns nothing, so any result comes back through
    /// the rectangle.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mfh(CWnd* p0, tagRECT* p1);
    /// <summary>
    /// Has the same signature as the member above, a CWnd plus a rectangle pointer with no return
    /// value.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mfi(CWnd* p0, tagRECT* p1);
    /// <summary>
    /// Takes a CWnd pointer and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mfj(CWnd* p0);
    /// <summary>
    /// Ends mouse capture started by SetCapture; it returns nonzero on success, and capture also
    /// ends when the window loses it to another.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern int ReleaseCapture();
    /// <summary>
    /// Takes a CWnd pointer and an int and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mfk(CWnd* p0, int p1);
    /// <summary>
    /// Throws an MFC resource exception and does not return normally.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern void AfxThrowResourceException();
    /// <summary>
    /// Registers a window class through MFC, which records it so it can be unregistered when the
    /// module unloads; returns 0 on failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int AfxRegisterClass(tagWNDCLASSA* p0);
    /// <summary>
    /// Fills p2 with the class details when the class named p1 is registered in module p0; a 0
    /// result means the class does not exist yet, which is the usual test before registering it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetClassInfoA(HINSTANCE__* p0, sbyte* p1, tagWNDCLASSA* p2);
    /// <summary>
    /// Takes a CPlex pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mfl(CPlex* p0);
    /// <summary>
    /// Takes a CArchive pointer and returns a uint.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint mfm(CArchive* p0);
    /// <summary>
    /// Takes a CArchive pointer and a uint and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mfn(CArchive* p0, uint p1);
    /// <summary>
    /// Takes a CArchive, a buffer and a byte count and returns a uint; the buffer must hold at
    /// least p2 bytes.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint mfo(CArchive* p0, void* p1, uint p2);
    /// <summary>
    /// Takes the same archive, buffer and count as the member above but returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mfp(CArchive* p0, void* p1, uint p2);
    /// <summary>
    /// Receives the address of the caller's CPlex pointer, so the caller's own variable can be
    /// changed through it; two uints follow and a CPlex pointer is returned.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CPlex* mfq(CPlex** p0, uint p1, uint p2);
    /// <summary>
    /// Serializes p2 elements starting at p1 through the archive; the count must not exceed the
    /// number of elements actually in the array.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void SerializeElements(CArchive* p0, ATL.g* p1, int p2);
    /// <summary>
    /// Marked SpecialName; takes a CDialog, a uint and a parent CWnd, returning the same CDialog
    /// pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CDialog* mfr(CDialog* p0, uint p1, CWnd* p2);
    /// <summary>
    /// Takes a CDialog pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mfs(CDialog* p0);
    /// <summary>
    /// Compares two multibyte strings ignoring case and returns less than, equal to or greater than
    /// 0; "ABC" against "abc" gives 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int _mbsicmp(byte* p0, byte* p1);
    /// <summary>
    /// Takes a CMenu pointer and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mft(CMenu* p0);
    /// <summary>
    /// Creates an empty popup menu and returns its handle, or null on failure; a menu that never
    /// gets attached elsewhere must be freed with DestroyMenu.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HMENU__* CreatePopupMenu();
    /// <summary>
    /// Takes a CMenu pointer and a menu handle and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mfu(CMenu* p0, HMENU__* p1);
    /// <summary>
    /// Appends an item to the end of the menu; p1 holds the flags, p2 the command ID or submenu
    /// handle, and p3 the text, and 0 means failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int AppendMenuA(HMENU__* p0, uint p1, uint p2, sbyte* p3);
    /// <summary>
    /// Takes a CDialog and a MSG pointer and returns an int, the shape used for inspecting a
    /// message before it is dispatched.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mfv(CDialog* p0, tagMSG* p1);
    /// <summary>
    /// Takes a CMenu, flags, two ints, an owner CWnd and a rectangle, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mfw(CMenu* p0, uint p1, int p2, int p3, CWnd* p4, tagRECT* p5);
    /// <summary>
    /// Stores the cursor position in screen coordinates; convert with ScreenToClient before
    /// comparing it with client rectangles.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetCursorPos(tagPOINT* p0);
    /// <summary>
    /// Copies the window's class name into p1, truncating to p2 characters including the
    /// terminator; returns the count copied without the terminator, 0 on failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetClassNameA(HWND__* p0, sbyte* p1, int p2);
    /// <summary>
    /// Takes a CPtrList pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mfx(CPtrList* p0);
    /// <summary>
    /// Converts code page p0 text to UTF-16; with p3 = -1 the terminator is included, so "abc"
    /// needs 4 wide characters, and p5 = 0 returns the needed size.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, ushort* p4, int p5);
    /// <summary>
    /// Converts a 64-bit time value to local broken-down time; the result points to storage the
    /// runtime reuses on later calls, so copy it before calling again, and a value out of range
    /// gives null.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe tm* _localtime64(long* p0);
    /// <summary>
    /// Takes a CPtrList and an untyped element pointer and returns a position pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe __POSITION* mfy(CPtrList* p0, void* p1);
    /// <summary>
    /// Marked SpecialName; takes a CPtrList pointer and an int and returns the same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CPtrList* mfz(CPtrList* p0, int p1);
    /// <summary>
    /// Returns a pointer to the next character, stepping one byte or two for a lead byte, which is
    /// how multibyte text is walked without splitting characters.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe byte* _mbsinc(byte* p0);
    /// <summary>
    /// Finds the first occurrence of character p1 in the multibyte string and returns a pointer to
    /// it, or null when absent.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe byte* _mbschr(byte* p0, uint p1);
    /// <summary>
    /// Takes a uint and returns an untyped pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* mga(uint p0);
    /// <summary>
    /// Takes a CGdiObject pointer and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mgb(CGdiObject* p0);
    /// <summary>
    /// Takes an untyped pointer and returns a CGdiObject pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CGdiObject* mgc(void* p0);
    /// <summary>
    /// Paints the rectangle with the brush, including left and top but not right and bottom, so
    /// (0,0,10,10) covers pixels 0 to 9 each way.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int FillRect(HDC__* p0, tagRECT* p1, HBRUSH__* p2);
    /// <summary>
    /// Fills text metrics for the font currently selected into the device context; the values
    /// describe that font, so select the font first.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetTextMetricsA(HDC__* p0, tagTEXTMETRICA* p1);
    /// <summary>
    /// Gets a device context for the window's client area; a null handle gives the whole screen,
    /// and every DC from here must be released with ReleaseDC on the same window.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HDC__* GetDC(HWND__* p0);
    /// <summary>
    /// Takes a device context handle and returns a CDC pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CDC* mgd(HDC__* p0);
    /// <summary>
    /// Releases a DC from GetDC; the window handle must be the one passed to GetDC, and 1 means it
    /// was released.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ReleaseDC(HWND__* p0, HDC__* p1);
    /// <summary>
    /// Returns nonzero only when the window and all its parents have the visible style; it does not
    /// check whether other windows cover it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int IsWindowVisible(HWND__* p0);
    /// <summary>
    /// Returns the window with keyboard focus on the calling thread's queue, or null when that
    /// thread has no focus window.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HWND__* GetFocus();
    /// <summary>
    /// Returns the next or, with p2 nonzero, previous WS_TABSTOP control after p1 within dialog p0,
    /// wrapping round at the ends.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HWND__* GetNextDlgTabItem(HWND__* p0, HWND__* p1, int p2);
    /// <summary>
    /// Returns the parent or, for a top-level window, the owner; null when the window has neither.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HWND__* GetParent(HWND__* p0);
    /// <summary>
    /// Takes a CComboBox pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mge(CComboBox* p0);
    /// <summary>
    /// Takes a CScrollBar pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mgf(CScrollBar* p0);
    /// <summary>
    /// Returns the thumb position of scroll bar p1; it reports only a 16-bit-range position, so
    /// larger ranges need scroll info instead.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetScrollPos(HWND__* p0, int p1);
    /// <summary>
    /// Sets the thumb position and returns the previous one; a nonzero p3 redraws the bar at once.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int SetScrollPos(HWND__* p0, int p1, int p2, int p3);
    /// <summary>
    /// Sets minimum p2 and maximum p3; equal values hide a standard scroll bar, and p4 nonzero
    /// redraws it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int SetScrollRange(HWND__* p0, int p1, int p2, int p3, int p4);
    /// <summary>
    /// Enables or disables one or both arrows of the scroll bar selected by p1 according to flags
    /// p2.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int EnableScrollBar(HWND__* p0, uint p1, uint p2);
    /// <summary>
    /// Frees a BSTR from SysAllocString or SysAllocStringLen; null is allowed, and the string must
    /// not be used afterwards.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void SysFreeString(ushort* p0);
    /// <summary>
    /// Converts a SYSTEMTIME to an automation date, a double whose whole part counts days and whose
    /// fraction is the time, so noon adds 0.5; nonzero means success.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int SystemTimeToVariantTime(_SYSTEMTIME* p0, double* p1);
    /// <summary>
    /// Returns how many characters the formatted text needs, not counting the terminator; allocate
    /// that count plus one before calling vsprintf.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int _vscprintf(sbyte* p0, sbyte* p1);
    /// <summary>
    /// Formats into p0 with no size limit, so p0 must already hold the length _vscprintf reported
    /// plus one terminator byte.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int vsprintf(sbyte* p0, sbyte* p1, sbyte* p2);
    /// <summary>
    /// Takes two CWnd pointers, four ints and a uint, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mgg(CWnd* p0, CWnd* p1, int p2, int p3, int p4, int p5, uint p6);
    /// <summary>
    /// Replaces the window value at offset p1 and returns the old one; 0 can be a real old value,
    /// so failure is confirmed through GetLastError.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int SetWindowLongA(HWND__* p0, int p1, int p2);
    /// <summary>
    /// Takes a CWnd pointer and returns a uint.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint mgh(CWnd* p0);
    /// <summary>
    /// Returns key state as seen by the current message; the result is negative when the key is
    /// down and its low bit is set when a toggle key such as Caps Lock is on.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern short GetKeyState(int p0);
    /// <summary>
    /// Takes a CWnd pointer and returns a CWnd pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CWnd* mgi(CWnd* p0);
    /// <summary>
    /// Takes a CDC pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mgj(CDC* p0);
    /// <summary>
    /// Takes a CDC pointer and returns a native device context handle.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HDC__* mgk(CDC* p0);
    /// <summary>
    /// One of four jpy overloads; this one takes a CFont and returns a CFont, and overload
    /// resolution picks it by the pointer type passed as p1.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CFont* jpy(CDC* p0, CFont* p1);
    /// <summary>
    /// Takes a CDC pointer and a native device context handle and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mgl(CDC* p0, HDC__* p1);
    /// <summary>
    /// Marked SpecialName; takes a CDC pointer and returns the same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CDC* mgm(CDC* p0);
    /// <summary>
    /// Takes a CPtrList pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mgn(CPtrList* p0);
    /// <summary>
    /// Marked SpecialName; takes a CToolTipCtrl pointer and returns the same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CToolTipCtrl* mgo(CToolTipCtrl* p0);
    /// <summary>
    /// Returns the colour for system element p0 as a COLORREF with red in the lowest byte; the
    /// value follows the user's current colour scheme.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint GetSysColor(int p0);
    /// <summary>
    /// Marked SpecialName; takes a CBrush pointer and a uint and returns the same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CBrush* mgp(CBrush* p0, uint p1);
    /// <summary>
    /// Takes a CPtrList pointer and an int and returns a position pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe __POSITION* mgq(CPtrList* p0, int p1);
    /// <summary>
    /// Creates a solid brush in colour p0 and returns its handle; the caller must free it with
    /// DeleteObject once no device context has it selected.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HBRUSH__* CreateSolidBrush(uint p0);
    /// <summary>
    /// Takes a CDC pointer and an int and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mgr(CDC* p0, int p1);
    /// <summary>
    /// Takes a CWnd, a CDC, another CWnd and a uint, and returns a brush handle.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HBRUSH__* mgs(CWnd* p0, CDC* p1, CWnd* p2, uint p3);
    /// <summary>
    /// Measures p2 characters of p1 in the DC's current font and writes width and height to p3 in
    /// logical units; the text need not be terminated.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetTextExtentPoint32A(HDC__* p0, sbyte* p1, int p2, tagSIZE* p3);
    /// <summary>
    /// Returns seconds since the Unix epoch as a 64-bit value and also stores it at p0 when p0 is
    /// not null.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe long _time64(long* p0);
    /// <summary>
    /// Takes a CWnd pointer and an int and returns a CWnd pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CWnd* mgt(CWnd* p0, int p1);
    /// <summary>
    /// Takes a CWnd and a MSG pointer and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mgu(CWnd* p0, tagMSG* p1);
    /// <summary>
    /// Takes a CWnd pointer and an ANSI string and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mgw(CWnd* p0, sbyte* p1);
    /// <summary>
    /// Loads an icon; with a null module p1 names a predefined system icon, and icons loaded this
    /// way are shared and not destroyed by the caller.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HICON__* LoadIconA(HINSTANCE__* p0, sbyte* p1);
    /// <summary>
    /// Registers, or reuses, a window class from style, cursor, brush and icon, and returns its
    /// name; MFC owns the returned text, so it is read but not freed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe sbyte* AfxRegisterWndClass(uint p0, HICON__* p1, HBRUSH__* p2, HICON__* p3);
    /// <summary>
    /// Parses a decimal number at the start of p0 and returns 0.0 when nothing parses, so "12.5abc"
    /// gives 12.5 and "abc" gives 0.0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe double atof(sbyte* p0);
    /// <summary>
    /// Takes a CWnd pointer and a pointer of type ATL.g, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mgx(CWnd* p0, ATL.g* p1);
    /// <summary>
    /// Takes a CComboBox, an int and a pointer of type ATL.g, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mgy(CComboBox* p0, int p1, ATL.g* p2);
    /// <summary>
    /// Takes a CListBox, an int and a pointer of type ATL.g, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mgz(CListBox* p0, int p1, ATL.g* p2);
    /// <summary>
    /// Parses a UTF-16 date string using locale p1 and flags p2 into an automation date at p3;
    /// returns an HRESULT that is negative when the text cannot be parsed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int VarDateFromStr(ushort* p0, uint p1, uint p2, double* p3);
    /// <summary>
    /// Returns the length of an ANSI string without its terminator; a null pointer gives 0 rather
    /// than a failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int lstrlenA(sbyte* p0);
    /// <summary>
    /// Formats automation date p0 as a new BSTR stored at p3; the caller owns that string and frees
    /// it with SysFreeString.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int VarBstrFromDate(double p0, uint p1, uint p2, ushort** p3);
    /// <summary>
    /// Formats time p3 into p0 with at most p1 bytes; returns the count written without the
    /// terminator, and 0 when the result does not fit.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint strftime(sbyte* p0, uint p1, sbyte* p2, tm* p3);
    /// <summary>
    /// Splits an automation date into the fields of a UDATE, including day of year; returns an
    /// HRESULT.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int VarUdateFromDate(double p0, uint p1, UDATE* p2);
    /// <summary>
    /// Takes a CToolTipCtrl, a CWnd, an ANSI string, a rectangle and a uint, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mha(CToolTipCtrl* p0, CWnd* p1, sbyte* p2, tagRECT* p3, uint p4);
    /// <summary>
    /// Takes a CDateTimeCtrl and a COleDateTime pointer and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mhb(CDateTimeCtrl* p0, ATL.COleDateTime* p1);
    /// <summary>
    /// Takes a CDateTimeCtrl and two COleDateTime pointers, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mhc(CDateTimeCtrl* p0, ATL.COleDateTime* p1, ATL.COleDateTime* p2);
    /// <summary>
    /// Has the same signature as the member two above, a CDateTimeCtrl plus one COleDateTime
    /// pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mhd(CDateTimeCtrl* p0, ATL.COleDateTime* p1);
    /// <summary>
    /// Takes a CCmdTarget pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mhe(CCmdTarget* p0);
    /// <summary>
    /// Has the same signature as the member above, a CCmdTarget pointer with no result.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mhf(CCmdTarget* p0);
    /// <summary>
    /// Ends the process with exit code p0 and never returns; code placed after the call never runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern void ExitProcess(uint p0);
    /// <summary>
    /// Shows a modal message box owned by p0 with text p1 and caption p2, and returns the ID of the
    /// button pressed, or 0 on failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int MessageBoxA(HWND__* p0, sbyte* p1, sbyte* p2, uint p3);
    /// <summary>
    /// Generates a new GUID into p0 and returns an HRESULT; each call produces a different value.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int CoCreateGuid(_GUID* p0);
    /// <summary>
    /// Takes a CView pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mhg(CView* p0);
    /// <summary>
    /// Has the same signature as the member above, a CView pointer with no result.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mhh(CView* p0);
    /// <summary>
    /// Takes a CWnd pointer and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mhi(CWnd* p0);
    /// <summary>
    /// Compares two multibyte strings case-sensitively and returns less than, equal to or greater
    /// than 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int _mbscmp(byte* p0, byte* p1);
    /// <summary>
    /// Tests whether the point is inside; left and top count as inside but right and bottom do not,
    /// so for (0,0,10,10) the point (10,5) is outside.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int PtInRect(tagRECT* p0, tagPOINT p1);
    /// <summary>
    /// Moves the rectangle in place by p1 horizontally and p2 vertically; (0,0,10,10) offset by
    /// (5,-2) becomes (5,-2,15,8).
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int OffsetRect(tagRECT* p0, int p1, int p2);
    /// <summary>
    /// Creates a pen with style p0, width p1 and colour p2; the caller frees it with DeleteObject
    /// after it is deselected from any DC.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HPEN__* CreatePen(int p0, int p1, uint p2);
    /// <summary>
    /// Takes a CGdiObject pointer and an untyped pointer, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mhj(CGdiObject* p0, void* p1);
    /// <summary>
    /// Creates a logical font from fourteen values; a negative height p0 asks for character height
    /// rather than cell height, and the returned handle is freed with DeleteObject.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HFONT__* CreateFontA(int p0, int p1, int p2, int p3, int p4, uint p5, uint p6, uint p7, uint p8, uint p9, uint p10, uint p11, uint p12, sbyte* p13);
    /// <summary>
    /// Draws a standard frame control such as a button or scroll arrow of type p2 and state p3 into
    /// the rectangle.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int DrawFrameControl(HDC__* p0, tagRECT* p1, uint p2, uint p3);
    /// <summary>
    /// Takes a CView and a CREATESTRUCT pointer and returns an int, the shape used by
    /// window-creation handlers.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mhk(CView* p0, tagCREATESTRUCTA* p1);
    /// <summary>
    /// Takes a CDC and two ints and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mhl(CDC* p0, int p1, int p2);
    /// <summary>
    /// Takes a CDC, a CPoint pointer and two ints, and returns a CPoint pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CPoint* mhm(CDC* p0, CPoint* p1, int p2, int p3);
    /// <summary>
    /// Takes a CDC pointer and an int and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mhn(CDC* p0, int p1);
    /// <summary>
    /// Marked SpecialName; takes a CView pointer and returns the same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CView* mho(CView* p0);
    /// <summary>
    /// Takes a CView pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mhp(CView* p0);
    /// <summary>
    /// The jpy overload that takes a CPen and returns a CPen; a CPen argument selects this one over
    /// the font, brush and region forms.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CPen* jpy(CDC* p0, CPen* p1);
    /// <summary>
    /// Takes a CWinApp and two ANSI strings plus an int, and returns a uint.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint mhq(CWinApp* p0, sbyte* p1, sbyte* p2, int p3);
    /// <summary>
    /// Takes a CScrollView and a CPoint pointer and returns a CPoint pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CPoint* mhr(CScrollView* p0, CPoint* p1);
    /// <summary>
    /// Takes a CWnd pointer and three ints, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mhs(CWnd* p0, int p1, int p2, int p3);
    /// <summary>
    /// Takes a CObList pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mht(CObList* p0);
    /// <summary>
    /// Marked SpecialName; takes a CObList pointer and an int and returns the same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CObList* mhu(CObList* p0, int p1);
    /// <summary>
    /// Has the same signature as the CObList member two above.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mhv(CObList* p0);
    /// <summary>
    /// Takes a CScrollView, two uints and an int, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mhw(CScrollView* p0, uint p1, uint p2, int p3);
    /// <summary>
    /// Takes a CWnd, an int, a SCROLLINFO pointer and a uint, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mhx(CWnd* p0, int p1, tagSCROLLINFO* p2, uint p3);
    /// <summary>
    /// Grows the rectangle in place by p1 on the left and right and p2 on the top and bottom;
    /// (0,0,10,10) with (2,2) becomes (-2,-2,12,12), and negative values shrink it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int InflateRect(tagRECT* p0, int p1, int p2);
    /// <summary>
    /// Converts p2 points in place from device to logical units using the DC's current mapping mode
    /// and origins.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int DPtoLP(HDC__* p0, tagPOINT* p1, int p2);
    /// <summary>
    /// Converts p2 points in place from logical to device units, the inverse of DPtoLP.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int LPtoDP(HDC__* p0, tagPOINT* p1, int p2);
    /// <summary>
    /// Outlines with the current pen and fills with the current brush; the right and bottom edges
    /// lie one unit inside the given coordinates.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int Rectangle(HDC__* p0, int p1, int p2, int p3, int p4);
    /// <summary>
    /// Attaches help context ID p1 to the window; 0 removes it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int SetWindowContextHelpId(HWND__* p0, uint p1);
    /// <summary>
    /// Takes a CScrollView, two uints and a CScrollBar pointer, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mhy(CScrollView* p0, uint p1, uint p2, CScrollBar* p3);
    /// <summary>
    /// Takes a CScrollView, an int pointer and three SIZE pointers, so four values can come back
    /// through the caller's variables.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mhz(CScrollView* p0, int* p1, tagSIZE* p2, tagSIZE* p3, tagSIZE* p4);
    /// <summary>
    /// Takes a CScrollView pointer and a POINT passed by value, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mia(CScrollView* p0, tagPOINT p1);
    /// <summary>
    /// Takes two CWnd pointers and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mib(CWnd* p0, CWnd* p1);
    /// <summary>
    /// Takes a CScrollView, an int, a SIZE by value and two SIZE pointers, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mic(CScrollView* p0, int p1, tagSIZE p2, tagSIZE* p3, tagSIZE* p4);
    /// <summary>
    /// Marked SpecialName; takes a CScrollView pointer and returns the same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CScrollView* mid(CScrollView* p0);
    /// <summary>
    /// Takes a CWinApp, two ANSI strings and an int, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mie(CWinApp* p0, sbyte* p1, sbyte* p2, int p3);
    /// <summary>
    /// Formats the numeric string p2 for locale p0 into p4 of size p5; the input must use '.' as
    /// its decimal point, and 0 means failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetNumberFormatA(uint p0, uint p1, sbyte* p2, _numberfmtA* p3, sbyte* p4, int p5);
    /// <summary>
    /// Formats the numeric string p2 as currency for locale p0 into p4; same size rules as
    /// GetNumberFormatA, and a zero p5 returns the needed size.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetCurrencyFormatA(uint p0, uint p1, sbyte* p2, _currencyfmtA* p3, sbyte* p4, int p5);
    /// <summary>
    /// Takes a CObject and a CRuntimeClass pointer and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mif(CObject* p0, CRuntimeClass* p1);
    /// <summary>
    /// Returns the handle of the cursor currently shown, or null when none is.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HICON__* GetCursor();
    /// <summary>
    /// Takes a CWnd, two ANSI strings and a uint, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mig(CWnd* p0, sbyte* p1, sbyte* p2, uint p3);
    /// <summary>
    /// Takes a CWnd, two ANSI strings, a style uint, a rectangle, a parent CWnd, a uint and a
    /// CCreateContext pointer, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mih(CWnd* p0, sbyte* p1, sbyte* p2, uint p3, tagRECT* p4, CWnd* p5, uint p6, CCreateContext* p7);
    /// <summary>
    /// Loads a bitmap resource from module p0; the caller owns the handle and frees it with
    /// DeleteObject.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HBITMAP__* LoadBitmapA(HINSTANCE__* p0, sbyte* p1);
    /// <summary>
    /// Returns the desktop window handle, the root every top-level window sits under.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HWND__* GetDesktopWindow();
    /// <summary>
    /// Returns the window at the screen point, which arrives by value; hidden and disabled windows
    /// are skipped.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HWND__* WindowFromPoint(tagPOINT p0);
    /// <summary>
    /// Takes a CListCtrl, a uint, an int, an ANSI string, two uints and two ints, and returns an
    /// int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int hjr(CListCtrl* p0, uint p1, int p2, sbyte* p3, uint p4, uint p5, int p6, int p7);
    /// <summary>
    /// Adds bitmap p1 to the image list, treating colour p2 as transparent; returns the index of
    /// the first new image, or -1 on failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ImageList_AddMasked(_IMAGELIST* p0, HBITMAP__* p1, uint p2);
    /// <summary>
    /// Starts a drag with image p1, whose hotspot sits at (p2,p3); the expected order is BeginDrag,
    /// DragEnter, any DragMove calls, then EndDrag.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ImageList_BeginDrag(_IMAGELIST* p0, int p1, int p2, int p3);
    /// <summary>
    /// Ends the drag started by ImageList_BeginDrag and frees its temporary image list.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern void ImageList_EndDrag();
    /// <summary>
    /// Moves the drag image to (p0,p1), measured relative to the window passed to
    /// ImageList_DragEnter.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern int ImageList_DragMove(int p0, int p1);
    /// <summary>
    /// Shows the drag image when p0 is nonzero and hides it when 0, without locking the window, so
    /// ordinary painting can happen while the image is hidden.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern int ImageList_DragShowNolock(int p0);
    /// <summary>
    /// Locks window p0 and shows the drag image at (p1,p2) relative to that window's top-left
    /// corner.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ImageList_DragEnter(HWND__* p0, int p1, int p2);
    /// <summary>
    /// Marked SpecialName; takes a CCtrlView, an ANSI string and a uint, and returns the same
    /// pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CCtrlView* mii(CCtrlView* p0, sbyte* p1, uint p2);
    /// <summary>
    /// Takes a CCtrlView pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mij(CCtrlView* p0);
    /// <summary>
    /// Takes a CListCtrl, an int and a POINT pointer, and returns a CImageList pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CImageList* mik(CListCtrl* p0, int p1, tagPOINT* p2);
    /// <summary>
    /// Takes a CTreeCtrl, a CPoint by value and a uint pointer, and returns a tree item pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe _TREEITEM* mil(CTreeCtrl* p0, CPoint p1, uint* p2);
    /// <summary>
    /// Takes a CToolTipCtrl, a CWnd, a uint and a rectangle, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mim(CToolTipCtrl* p0, CWnd* p1, uint p2, tagRECT* p3);
    /// <summary>
    /// Takes a native image list pointer and returns a CImageList pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CImageList* min(_IMAGELIST* p0);
    /// <summary>
    /// Takes a CImageList, two ints, a uint and two more ints, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mio(CImageList* p0, int p1, int p2, uint p3, int p4, int p5);
    /// <summary>
    /// Marked SpecialName; takes a CImageList pointer and returns the same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CImageList* mip(CImageList* p0);
    /// <summary>
    /// Takes a CImageList pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void miq(CImageList* p0);
    /// <summary>
    /// Takes a CToolTipCtrl pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mir(CToolTipCtrl* p0);
    /// <summary>
    /// Takes a CListCtrl, an int, an ANSI string and three ints, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mit(CListCtrl* p0, int p1, sbyte* p2, int p3, int p4, int p5);
    /// <summary>
    /// Takes a CListCtrl pointer and returns a CHeaderCtrl pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CHeaderCtrl* miu(CListCtrl* p0);
    /// <summary>
    /// Takes a CWnd and a HELPINFO pointer and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int miv(CWnd* p0, tagHELPINFO* p1);
    /// <summary>
    /// Takes a CButton pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void miw(CButton* p0);
    /// <summary>
    /// Takes a CWnd pointer and an int and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mix(CWnd* p0, int p1);
    /// <summary>
    /// Takes a CDialog pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void miy(CDialog* p0);
    /// <summary>
    /// The text form of AfxMessageBox; p0 is the message itself, and overload resolution picks it
    /// because p0 is a pointer rather than a uint.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int AfxMessageBox(sbyte* p0, uint p1, uint p2);
    /// <summary>
    /// Takes a CDialog pointer and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int miz(CDialog* p0);
    /// <summary>
    /// Takes a CStatic pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mja(CStatic* p0);
    /// <summary>
    /// MFC exchange between check box p1 and the int at p2; the CDataExchange direction decides
    /// whether the control or the variable is updated.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DDX_Check(CDataExchange* p0, int p1, int* p2);
    /// <summary>
    /// Takes a CWnd, a uint and another CWnd, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mjb(CWnd* p0, uint p1, CWnd* p2);
    /// <summary>
    /// Moves the file pointer by p1 from origin p3; with p2 null the result is the new low 32-bit
    /// position, and 0xFFFFFFFF signals failure only when GetLastError is also nonzero.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint SetFilePointer(void* p0, int p1, int* p2, uint p3);
    /// <summary>
    /// Finds the first occurrence of multibyte string p1 in p0 and returns a pointer into p0, or
    /// null; an empty p1 matches at p0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe byte* _mbsstr(byte* p0, byte* p1);
    /// <summary>
    /// Finds the last occurrence of character p1 in the multibyte string, or null; searching for a
    /// path separator this way locates the start of a file name.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe byte* _mbsrchr(byte* p0, uint p1);
    /// <summary>
    /// Takes a CEdit pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mjc(CEdit* p0);
    /// <summary>
    /// Converts an automation date to a SYSTEMTIME; the inverse of SystemTimeToVariantTime, and it
    /// returns 0 when the value cannot be represented.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int VariantTimeToSystemTime(double p0, _SYSTEMTIME* p1);
    /// <summary>
    /// Rounds up to the next whole number, so ceil(1.2) is 2.0 and ceil(-1.5) is -1.0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern double ceil(double p0);
    /// <summary>
    /// Rounds down, so floor(1.8) is 1.0 and floor(-1.5) is -2.0; cutting off the day from an
    /// automation date uses this kind of rounding.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern double floor(double p0);
    /// <summary>
    /// Takes a CDateTimeCtrl pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mjd(CDateTimeCtrl* p0);
    /// <summary>
    /// Replaces the attributes of file p0 with p1; 0 means failure, and clearing a read-only flag
    /// this way lets the file be overwritten or deleted.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int SetFileAttributesA(sbyte* p0, uint p1);
    /// <summary>
    /// Returns the attribute bits of p0; 0xFFFFFFFF means the call failed, usually because the path
    /// does not exist, so test for it before reading any bit.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint GetFileAttributesA(sbyte* p0);
    /// <summary>
    /// Closes a kernel handle such as one from CreateFileA; the handle is invalid afterwards and
    /// closing it again is an error.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int CloseHandle(void* p0);
    /// <summary>
    /// Cuts or extends the file at the current file pointer, so the pointer is set with
    /// SetFilePointer first.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int SetEndOfFile(void* p0);
    /// <summary>
    /// Opens or creates file p0 and returns a handle; failure gives INVALID_HANDLE_VALUE, which is
    /// -1 rather than null, and the handle is closed with CloseHandle.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* CreateFileA(sbyte* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);
    /// <summary>
    /// Writes p2 bytes from p1 and stores the count written at p3; with p4 null the write is
    /// synchronous, and 0 means failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int WriteFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);
    /// <summary>
    /// Takes a CWnd pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mje(CWnd* p0);
    /// <summary>
    /// Parses a decimal integer from the start of p0 and returns 0 when nothing parses, so "42x"
    /// gives 42; overflow is not reported.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int atoi(sbyte* p0);
    /// <summary>
    /// Takes a CWinApp, a pointer of type ATL.g and three ANSI strings, and returns a pointer of
    /// type ATL.g.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ATL.g* mjf(CWinApp* p0, ATL.g* p1, sbyte* p2, sbyte* p3, sbyte* p4);
    /// <summary>
    /// Takes a CWnd and three uints and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mjg(CWnd* p0, uint p1, uint p2, uint p3);
    /// <summary>
    /// Takes a CFileDialog pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mjh(CFileDialog* p0);
    /// <summary>
    /// Takes a CFileDialog and a pointer of type ATL.g, and returns a pointer of the same type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ATL.g* mji(CFileDialog* p0, ATL.g* p1);
    /// <summary>
    /// Takes a CFileDialog pointer and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mjj(CFileDialog* p0);
    /// <summary>
    /// Marked SpecialName; takes a CFileDialog, an int, three ANSI strings interleaved with a uint,
    /// a parent CWnd and a uint, and returns the same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CFileDialog* mjk(CFileDialog* p0, int p1, sbyte* p2, sbyte* p3, uint p4, sbyte* p5, CWnd* p6, uint p7);
    /// <summary>
    /// Copies file p0 to p1; a nonzero p2 makes the copy fail when p1 already exists, and 0
    /// overwrites it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int CopyFileA(sbyte* p0, sbyte* p1, int p2);
    /// <summary>
    /// Deletes file p0; it fails on a read-only file or a missing path, and 0 means failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int DeleteFileA(sbyte* p0);
    /// <summary>
    /// Frees memory from LocalAlloc or from FormatMessageA with FORMAT_MESSAGE_ALLOCATE_BUFFER;
    /// returns null on success and the handle back on failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* LocalFree(void* p0);
    /// <summary>
    /// Returns the calling thread's last error code; read it right after the failing call, since
    /// later calls can overwrite it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint GetLastError();
    /// <summary>
    /// Builds message text, e.g. for an error code from GetLastError; with the allocate-buffer flag
    /// p4 receives a buffer address that is freed with LocalFree, and 0 means failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint FormatMessageA(uint p0, void* p1, uint p2, uint p3, sbyte* p4, uint p5, sbyte** p6);
    /// <summary>
    /// Takes a CWinApp and three ANSI strings, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mjl(CWinApp* p0, sbyte* p1, sbyte* p2, sbyte* p3);
    /// <summary>
    /// Parses a decimal 64-bit integer from the start of p0, like atoi but wide enough for file
    /// sizes above 4 GB.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe long _atoi64(sbyte* p0);
    /// <summary>
    /// Reads up to p2 bytes into p1 and stores the count read at p3; a synchronous read that
    /// succeeds with 0 bytes means end of file.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ReadFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);
    /// <summary>
    /// Returns the low 32 bits of the file size and stores the high bits at p1 when p1 is not null;
    /// 0xFFFFFFFF can be a real low part, so check GetLastError.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint GetFileSize(void* p0, uint* p1);
    /// <summary>
    /// Takes a CDialog pointer and an int and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mjm(CDialog* p0, int p1);
    /// <summary>
    /// Takes a CSpinButtonCtrl pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mjn(CSpinButtonCtrl* p0);
    /// <summary>
    /// MFC exchange between edit control p1 and the int at p2; when saving, text that is not a
    /// number fails validation instead of storing a value.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DDX_Text(CDataExchange* p0, int p1, int* p2);
    /// <summary>
    /// The DDX_Text overload for a pointer of type ATL.g; overload resolution picks it over the int
    /// form by the type of p2.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DDX_Text(CDataExchange* p0, int p1, ATL.g* p2);
    /// <summary>
    /// Takes a CWnd pointer and an int and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mjo(CWnd* p0, int p1);
    /// <summary>
    /// Copies rectangle p1 into p0 and returns nonzero on success.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int CopyRect(tagRECT* p0, tagRECT* p1);
    /// <summary>
    /// Draws the focus rectangle with XOR, so drawing the same rectangle twice removes it; calls
    /// must come in matched pairs.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int DrawFocusRect(HDC__* p0, tagRECT* p1);
    /// <summary>
    /// Takes a CListBox pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mjp(CListBox* p0);
    /// <summary>
    /// Draws image p1 at (p3,p4) in the device context using drawing style p5.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ImageList_Draw(_IMAGELIST* p0, int p1, HDC__* p2, int p3, int p4, uint p5);
    /// <summary>
    /// Takes a CWnd, an int and a DRAWITEMSTRUCT pointer, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mjq(CWnd* p0, int p1, tagDRAWITEMSTRUCT* p2);
    /// <summary>
    /// Takes a CImageList pointer and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mjr(CImageList* p0);
    /// <summary>
    /// Takes a CSplitterWnd and two ints and returns a CWnd pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CWnd* mjs(CSplitterWnd* p0, int p1, int p2);
    /// <summary>
    /// Takes a CWnd pointer and an int and returns a uint.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint mjt(CWnd* p0, int p1);
    /// <summary>
    /// Takes a CWnd, an int and a uint, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mju(CWnd* p0, int p1, uint p2);
    /// <summary>
    /// Takes a CListCtrl pointer and an int and returns a uint.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint mjv(CListCtrl* p0, int p1);
    /// <summary>
    /// MFC exchange between date-time control p1 and the COleDateTime at p2; direction again comes
    /// from the CDataExchange.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DDX_DateTimeCtrl(CDataExchange* p0, int p1, ATL.COleDateTime* p2);
    /// <summary>
    /// Takes two CWnd pointers and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mjw(CWnd* p0, CWnd* p1);
    /// <summary>
    /// Takes a CListCtrl, two ints and an ANSI string, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mjx(CListCtrl* p0, int p1, int p2, sbyte* p3);
    /// <summary>
    /// Runs operation p1 on file or URL p2; a returned value greater than 32 means success, and 32
    /// or less is an error code.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HINSTANCE__* ShellExecuteA(HWND__* p0, sbyte* p1, sbyte* p2, sbyte* p3, sbyte* p4, int p5);
    /// <summary>
    /// Asks for p0 to become the foreground window; the system can refuse, so a 0 result is
    /// expected in some states.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int SetForegroundWindow(HWND__* p0);
    /// <summary>
    /// Takes a CTabCtrl pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mjy(CTabCtrl* p0);
    /// <summary>
    /// Takes a CTabCtrl, a uint, an int, an ANSI string and two ints, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mjz(CTabCtrl* p0, uint p1, int p2, sbyte* p3, int p4, int p5);
    /// <summary>
    /// Joins the input state of threads p0 and p1 when p2 is nonzero and separates them when 0, so
    /// each attach needs a matching detach.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern int AttachThreadInput(uint p0, uint p1, int p2);
    /// <summary>
    /// Returns the ID of the thread that created the window, and stores its process ID at p1 when
    /// p1 is not null.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint GetWindowThreadProcessId(HWND__* p0, uint* p1);
    /// <summary>
    /// Returns the calling thread's ID, the value used with AttachThreadInput and
    /// PostThreadMessageA.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint GetCurrentThreadId();
    /// <summary>
    /// Returns the window the user is currently working in, or null during activation changes.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HWND__* GetForegroundWindow();
    /// <summary>
    /// Takes a CWnd pointer and returns a native window handle.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HWND__* mka(CWnd* p0);
    /// <summary>
    /// Takes a CDialog pointer and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mkb(CDialog* p0);
    /// <summary>
    /// Suspends the calling thread for at least p0 milliseconds; on a thread that runs a message
    /// loop, the windows it owns do not respond in the meantime.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern void Sleep(uint p0);
    /// <summary>
    /// Creates one directory level; the parent must already exist, and an existing directory makes
    /// it fail with ERROR_ALREADY_EXISTS.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int CreateDirectoryA(sbyte* p0, _SECURITY_ATTRIBUTES* p1);
    /// <summary>
    /// Takes a CListCtrl pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mkc(CListCtrl* p0);
    /// <summary>
    /// Takes a CListCtrl, two ints, a uint, an ANSI string, an int, two uints and an int, and
    /// returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mkd(CListCtrl* p0, int p1, int p2, uint p3, sbyte* p4, int p5, uint p6, uint p7, int p8);
    /// <summary>
    /// Parses a braced GUID string in UTF-16 into p1; returns an HRESULT that is negative for
    /// malformed text.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int CLSIDFromString(ushort* p0, _GUID* p1);
    /// <summary>
    /// Destroys an icon the program created; shared icons from LoadIconA are not passed here.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int DestroyIcon(HICON__* p0);
    /// <summary>
    /// Loads an image of type p2 at size p3 by p4 with flags p5, from a resource or, with the
    /// load-from-file flag, from path p1.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* LoadImageA(HINSTANCE__* p0, sbyte* p1, uint p2, int p3, int p4, uint p5);
    /// <summary>
    /// Marked SpecialName; takes a CWinThread pointer and returns the same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CWinThread* mke(CWinThread* p0);
    /// <summary>
    /// Takes a CWinThread pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mkf(CWinThread* p0);
    /// <summary>
    /// Starts a thread that builds an object of runtime class p0 and runs its message loop; p1 is
    /// the priority, p2 the stack size, and p3 the creation flags.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CWinThread* AfxBeginThread(CRuntimeClass* p0, int p1, uint p2, uint p3, _SECURITY_ATTRIBUTES* p4);
    /// <summary>
    /// Takes a CWinThread pointer and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mkg(CWinThread* p0);
    /// <summary>
    /// Stops timer p1 of window p0; messages for it already queued can still arrive after the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int KillTimer(HWND__* p0, uint p1);
    /// <summary>
    /// Returns 0 and frees nothing; loaded resources are released when their module unloads.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int FreeResource(void* p0);
    /// <summary>
    /// Loads a cursor from file p0; the caller destroys it with DestroyCursor.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HICON__* LoadCursorFromFileA(sbyte* p0);
    /// <summary>
    /// Throws a _com_error for HRESULT p0 and does not return normally.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern void _com_issue_error(int p0);
    /// <summary>
    /// Allocates a BSTR of p1 characters plus a terminator and copies p1 characters from p0; with a
    /// null p0 the content is left unset.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ushort* SysAllocStringLen(ushort* p0, uint p1);
    /// <summary>
    /// Returns nonzero when multibyte character p0 is a space character in the current code page.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern int _ismbcspace(uint p0);
    /// <summary>
    /// Takes a COleVariant and a pointer of type ATL.g, and returns a COleVariant pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe COleVariant* mkh(COleVariant* p0, ATL.g* p1);
    /// <summary>
    /// Takes a CInternetFile, a uint, an untyped buffer and two uints, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mki(CInternetFile* p0, uint p1, void* p2, uint p3, uint p4);
    /// <summary>
    /// Takes an ANSI string and returns a UTF-16 string pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ushort* mkj(sbyte* p0);
    /// <summary>
    /// Allocates a BSTR copy of the terminated UTF-16 string p0; the caller frees it with
    /// SysFreeString.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ushort* SysAllocString(ushort* p0);
    /// <summary>
    /// Takes a UTF-16 string pointer and returns an ANSI string pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe sbyte* mkk(ushort* p0);
    /// <summary>
    /// Converts VARIANT p1 to type p3 into p0; p0 and p1 may be the same VARIANT, and a failed
    /// conversion returns a negative HRESULT with p0 left as it was.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int VariantChangeType(tagVARIANT* p0, tagVARIANT* p1, ushort p2, ushort p3);
    /// <summary>
    /// Throws a _com_error for HRESULT p0, taking error details from object p1 and interface p2,
    /// and does not return normally.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void _com_issue_errorex(int p0, IUnknown* p1, _GUID* p2);
    /// <summary>
    /// Puts the object into the running state; returns an HRESULT.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int OleRun(IUnknown* p0);
    /// <summary>
    /// Creates COM object p0 in context p2 and writes interface p3 to p4; the caller releases it,
    /// and COM must already be initialized on the thread.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int CoCreateInstance(_GUID* p0, IUnknown* p1, uint p2, _GUID* p3, void** p4);
    /// <summary>
    /// Looks up the CLSID for ProgID p0 in the registry; returns an HRESULT that is negative when
    /// the ProgID is not registered.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int CLSIDFromProgID(ushort* p0, _GUID* p1);
    /// <summary>
    /// Takes a CInternetSession pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mkl(CInternetSession* p0);
    /// <summary>
    /// Part of the C runtime's C++ exception handling, paired with __CxxRegisterExceptionObject for
    /// the same exception record.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);
    /// <summary>
    /// Takes a CException pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mkm(CException* p0);
    /// <summary>
    /// Registers an exception object with the C++ runtime while a handler is active; a matching
    /// __CxxUnregisterExceptionObject follows.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);
    /// <summary>
    /// Parses a decimal long from the start of p0; long is 32 bits here, as the int return shows.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int atol(sbyte* p0);
    /// <summary>
    /// Takes a CHttpFile and a uint pointer and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mkn(CHttpFile* p0, uint* p1);
    /// <summary>
    /// Takes a CHttpFile, an ANSI string, a uint, an untyped buffer and a uint, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mko(CHttpFile* p0, sbyte* p1, uint p2, void* p3, uint p4);
    /// <summary>
    /// Takes a CInternetFile, a uint and a uint pointer, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mkp(CInternetFile* p0, uint p1, uint* p2);
    /// <summary>
    /// Takes a CHttpConnection, an int, two ANSI strings, a uint, the address of an ANSI string
    /// array, another string and a uint, and returns a CHttpFile pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CHttpFile* mkq(CHttpConnection* p0, int p1, sbyte* p2, sbyte* p3, uint p4, sbyte** p5, sbyte* p6, uint p7);
    /// <summary>
    /// Takes a CInternetSession, an ANSI string, a ushort and two more ANSI strings, and returns a
    /// CHttpConnection pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CHttpConnection* mkr(CInternetSession* p0, sbyte* p1, ushort p2, sbyte* p3, sbyte* p4);
    /// <summary>
    /// Marked SpecialName; takes a CInternetSession, an ANSI string, two uints, two more strings
    /// and a uint, and returns the same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CInternetSession* mks(CInternetSession* p0, sbyte* p1, uint p2, uint p3, sbyte* p4, sbyte* p5, uint p6);
    /// <summary>
    /// Returns the size the C++ runtime needs for its exception bookkeeping record.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern int __CxxQueryExceptionSize();
    /// <summary>
    /// Reports to the C++ runtime whether the exception record p0 is a rethrow of one already being
    /// handled.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int __CxxDetectRethrow(void* p0);
    /// <summary>
    /// The C++ runtime's filter that decides whether a catch handler matches the exception being
    /// thrown.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);
    /// <summary>
    /// The short-parameter form of mey; a plain int argument binds to the int form above, so this
    /// one is reached only with a short-typed value.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe COleVariant* mey(COleVariant* p0, short p1, ushort p2);
    /// <summary>
    /// Splits URL p0 into service type p1, two pointers of type ATL.g and port p4; returns 0 when
    /// the text is not a valid URL.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int AfxParseURL(sbyte* p0, uint* p1, ATL.g* p2, ATL.g* p3, ushort* p4);
    /// <summary>
    /// Converts the multibyte string to upper case in place and returns the same pointer, so the
    /// buffer must be writable.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe byte* _mbsupr(byte* p0);
    /// <summary>
    /// MFC validation that the text at p1 is no longer than p2 characters; it checks only when
    /// saving data, and on failure it ends the exchange.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DDV_MaxChars(CDataExchange* p0, ATL.g* p1, int p2);
    /// <summary>
    /// Returns nonzero when p0 names an existing window; a handle can be reused by a new window
    /// after the old one is destroyed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int IsWindow(HWND__* p0);
    /// <summary>
    /// Takes a CListCtrl, an int and two uints, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mku(CListCtrl* p0, int p1, uint p2, uint p3);
    /// <summary>
    /// Opens help file p1 with command p2 and data p3 for window p0; 0 means failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int WinHelpA(HWND__* p0, sbyte* p1, uint p2, uint p3);
    /// <summary>
    /// Takes a CListCtrl and two ints and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mkv(CListCtrl* p0, int p1, int p2);
    /// <summary>
    /// Copies the window's text into p1, truncating to p2 characters including the terminator;
    /// returns the count copied without it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetWindowTextA(HWND__* p0, sbyte* p1, int p2);
    /// <summary>
    /// Gets or sets system setting p0 through p1 and p2, with p3 saying whether a change is stored
    /// and broadcast; 0 means failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int SystemParametersInfoA(uint p0, uint p1, void* p2, uint p3);
    /// <summary>
    /// Takes a CListCtrl pointer and an int and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mkw(CListCtrl* p0, int p1);
    /// <summary>
    /// Returns a shared stock pen, brush or font; stock objects belong to the system and are never
    /// passed to DeleteObject.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* GetStockObject(int p0);
    /// <summary>
    /// Copies the description of GDI object p0 into p2, up to p1 bytes; with p2 null it returns the
    /// size needed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetObjectA(void* p0, int p1, void* p2);
    /// <summary>
    /// Takes a CPaintDC pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mkx(CPaintDC* p0);
    /// <summary>
    /// Takes a CGdiObject pointer and returns an untyped pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* mky(CGdiObject* p0);
    /// <summary>
    /// Marked SpecialName; takes a CPaintDC and a CWnd, and returns the same CPaintDC pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CPaintDC* mkz(CPaintDC* p0, CWnd* p1);
    /// <summary>
    /// Takes a CWnd pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mla(CWnd* p0);
    /// <summary>
    /// Opens the clipboard for window p0; it fails while another window holds it open, and every
    /// success needs a matching CloseClipboard.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int OpenClipboard(HWND__* p0);
    /// <summary>
    /// Returns nonzero when multibyte character p0 is a digit.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern int _ismbcdigit(uint p0);
    /// <summary>
    /// Returns a malloc copy of the string, so the caller frees it with free; null when memory runs
    /// out.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe sbyte* _strdup(sbyte* p0);
    /// <summary>
    /// Takes a CWnd, two uints and an int, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mlc(CWnd* p0, uint p1, uint p2, int p3);
    /// <summary>
    /// Closes the clipboard opened by OpenClipboard so other windows can use it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern int CloseClipboard();
    /// <summary>
    /// Decrements the memory block's lock count; returns 0 once it reaches zero, so 0 with a
    /// GetLastError of 0 is still success.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GlobalUnlock(void* p0);
    /// <summary>
    /// Locks a global memory block and returns its address; each lock is paired with GlobalUnlock,
    /// and the address is valid only while locked.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* GlobalLock(void* p0);
    /// <summary>
    /// Returns the clipboard data in format p0, or null; the clipboard keeps ownership, so the
    /// handle is locked to read it and never freed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* GetClipboardData(uint p0);
    /// <summary>
    /// Returns nonzero when format p0 is on the clipboard; the clipboard need not be open.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern int IsClipboardFormatAvailable(uint p0);
    /// <summary>
    /// Parses a double from p0 and stores at p1 the address just after the number, so "3.5kg" gives
    /// 3.5 with p1 pointing at "kg".
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe double strtod(sbyte* p0, sbyte** p1);
    /// <summary>
    /// Takes a CPtrList, an untyped pointer and a position pointer, and returns a position pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe __POSITION* mld(CPtrList* p0, void* p1, __POSITION* p2);
    /// <summary>
    /// Frees a GDI pen, brush, font, bitmap or region; it fails while the object is still selected
    /// into a device context.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int DeleteObject(void* p0);
    /// <summary>
    /// Takes a CWnd pointer and an int and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mle(CWnd* p0, int p1);
    /// <summary>
    /// Takes a CToolTipCtrl, a CWnd and a uint, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mlf(CToolTipCtrl* p0, CWnd* p1, uint p2);
    /// <summary>
    /// Takes a CStatusBar, an int, an ANSI string and an int, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mlg(CStatusBar* p0, int p1, sbyte* p2, int p3);
    /// <summary>
    /// Takes a CFormView and a CREATESTRUCT pointer and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mlh(CFormView* p0, tagCREATESTRUCTA* p1);
    /// <summary>
    /// Takes a CPtrList and a position pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mli(CPtrList* p0, __POSITION* p1);
    /// <summary>
    /// Returns the drop-down menu at position p1 of menu p0, or null when that item has no submenu.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HMENU__* GetSubMenu(HMENU__* p0, int p1);
    /// <summary>
    /// Takes a native menu handle and returns a CMenu pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CMenu* mlj(HMENU__* p0);
    /// <summary>
    /// Loads a menu resource; the caller frees it with DestroyMenu unless it is attached to a
    /// window, which destroys it with the window.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HMENU__* LoadMenuA(HINSTANCE__* p0, sbyte* p1);
    /// <summary>
    /// Takes a CWnd pointer and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mlk(CWnd* p0);
    /// <summary>
    /// Takes a CListCtrl, a CPoint by value and a uint pointer, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mll(CListCtrl* p0, CPoint p1, uint* p2);
    /// <summary>
    /// Returns milliseconds since the system started as a uint that wraps after about 49.7 days; an
    /// unsigned difference of two readings stays correct across one wrap.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint GetTickCount();
    /// <summary>
    /// Takes a CWnd, two uints and an int, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mlm(CWnd* p0, uint p1, uint p2, int p3);
    /// <summary>
    /// Takes a CStatusBar and a DRAWITEMSTRUCT pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mln(CStatusBar* p0, tagDRAWITEMSTRUCT* p1);
    /// <summary>
    /// Creates a font from a LOGFONT; the caller frees it with DeleteObject.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HFONT__* CreateFontIndirectA(tagLOGFONTA* p0);
    /// <summary>
    /// Draws a closed polygon through p2 points, joining the last back to the first, outlined with
    /// the current pen and filled with the current brush.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int Polygon(HDC__* p0, tagPOINT* p1, int p2);
    /// <summary>
    /// The jpy overload for CBrush; a CBrush argument selects it, and the result has the same type
    /// as the argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CBrush* jpy(CDC* p0, CBrush* p1);
    /// <summary>
    /// Takes a native window handle and returns a CWnd pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CWnd* mlo(HWND__* p0);
    /// <summary>
    /// Returns the child at the top of p0's Z order, or null when p0 has no children.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HWND__* GetTopWindow(HWND__* p0);
    /// <summary>
    /// Takes a CFormView and a MSG pointer and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mlp(CFormView* p0, tagMSG* p1);
    /// <summary>
    /// Takes a CScrollView, a uint and two ints, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mlq(CScrollView* p0, uint p1, int p2, int p3);
    /// <summary>
    /// Takes a CScrollView and a CPoint pointer, and returns a CPoint pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CPoint* mlr(CScrollView* p0, CPoint* p1);
    /// <summary>
    /// Takes a CWnd, a uint, an int and an int pointer, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mls(CWnd* p0, uint p1, int p2, int* p3);
    /// <summary>
    /// Declared with a 32-bit int result and argument, so the seconds value here is 32 bits wide,
    /// unlike _time64.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int time(int* p0);
    /// <summary>
    /// Moves, resizes or reorders window p0 relative to p1, with flags p6 choosing which of
    /// position, size and Z order are ignored.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int SetWindowPos(HWND__* p0, HWND__* p1, int p2, int p3, int p4, int p5, uint p6);
    /// <summary>
    /// Takes a CWnd and three uints, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mlt(CWnd* p0, uint p1, uint p2, uint p3);
    /// <summary>
    /// Takes a CDC and a rectangle pointer, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mlu(CDC* p0, tagRECT* p1);
    /// <summary>
    /// Takes a CSplitterWnd and three ints, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mlv(CSplitterWnd* p0, int p1, int p2, int p3);
    /// <summary>
    /// Takes a CSplitterWnd, an int and two int pointers, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mlw(CSplitterWnd* p0, int p1, int* p2, int* p3);
    /// <summary>
    /// Returns the help context ID set on the window, or 0 when none is set.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint GetWindowContextHelpId(HWND__* p0);
    /// <summary>
    /// Closes a registry key opened or created by the functions below; returns an error code, 0 on
    /// success.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int RegCloseKey(HKEY__* p0);
    /// <summary>
    /// Parses an unsigned number in base p2 and stores the end position at p1; base 16 turns "ff"
    /// into 255, and base 0 detects a 0x prefix.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint strtoul(sbyte* p0, sbyte** p1, int p2);
    /// <summary>
    /// Reads value p1 of the key; p5 holds the buffer size on entry and the data size on return,
    /// and a too-small buffer returns ERROR_MORE_DATA with the size filled in.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int RegQueryValueExA(HKEY__* p0, sbyte* p1, uint* p2, uint* p3, byte* p4, uint* p5);
    /// <summary>
    /// Opens subkey p1 of p0 with access p3 and stores the key at p4; it returns the error code
    /// itself, 0 on success, rather than setting GetLastError.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int RegOpenKeyExA(HKEY__* p0, sbyte* p1, uint p2, uint p3, HKEY__** p4);
    /// <summary>
    /// Marked SpecialName; takes a CObArray pointer and returns the same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CObArray* mlx(CObArray* p0);
    /// <summary>
    /// Takes a CObArray pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mly(CObArray* p0);
    /// <summary>
    /// Takes a CWnd pointer and a native window handle, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mlz(CWnd* p0, HWND__* p1);
    /// <summary>
    /// Takes a CWnd pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mma(CWnd* p0);
    /// <summary>
    /// Takes a CWnd, a uint and an ANSI string, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mmb(CWnd* p0, uint p1, sbyte* p2);
    /// <summary>
    /// Takes a CWnd, an int, a SCROLLINFO pointer and an int, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mmc(CWnd* p0, int p1, tagSCROLLINFO* p2, int p3);
    /// <summary>
    /// Stores the overlap of p1 and p2 in p0 and returns 0 when they do not overlap; (0,0,10,10)
    /// with (5,5,20,20) gives (5,5,10,10).
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int IntersectRect(tagRECT* p0, tagRECT* p1, tagRECT* p2);
    /// <summary>
    /// Takes a CUIntArray and two ints, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mmd(CUIntArray* p0, int p1, int p2);
    /// <summary>
    /// Takes a CUIntArray, an int and a uint, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mme(CUIntArray* p0, int p1, uint p2);
    /// <summary>
    /// Takes a CObArray and two ints, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mmf(CObArray* p0, int p1, int p2);
    /// <summary>
    /// Takes a CObArray, an int and a CObject pointer, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mmg(CObArray* p0, int p1, CObject* p2);
    /// <summary>
    /// Creates a bitmap matching device context p0; passing a fresh memory DC here yields a one-bit
    /// bitmap, so the window's DC is the one used.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HBITMAP__* CreateCompatibleBitmap(HDC__* p0, int p1, int p2);
    /// <summary>
    /// Creates a memory device context compatible with p0; it starts with a one-by-one monochrome
    /// bitmap until one is selected into it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HDC__* CreateCompatibleDC(HDC__* p0);
    /// <summary>
    /// Returns capability p1 of the device, such as pixels per logical inch, which feeds MulDiv
    /// when turning point sizes into pixels.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetDeviceCaps(HDC__* p0, int p1);
    /// <summary>
    /// Takes a native device context handle and an untyped pointer, and returns a CGdiObject
    /// pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CGdiObject* mmh(HDC__* p0, void* p1);
    /// <summary>
    /// Inverts the colours in the rectangle; doing it twice restores the original pixels.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int InvertRect(HDC__* p0, tagRECT* p1);
    /// <summary>
    /// Copies a p3 by p4 block from p5 at (p6,p7) to p0 at (p1,p2) using raster operation p8.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int BitBlt(HDC__* p0, int p1, int p2, int p3, int p4, HDC__* p5, int p6, int p7, uint p8);
    /// <summary>
    /// Takes a CObArray, an int, a CObject pointer and an int, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mmi(CObArray* p0, int p1, CObject* p2, int p3);
    /// <summary>
    /// Returns the object of type p1 currently selected into the device context.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* GetCurrentObject(HDC__* p0, uint p1);
    /// <summary>
    /// Returns the window holding mouse capture on the current thread, or null.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HWND__* GetCapture();
    /// <summary>
    /// Fills p2 with the bitmaps and bounding rectangle of image p1.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ImageList_GetImageInfo(_IMAGELIST* p0, int p1, _IMAGEINFO* p2);
    /// <summary>
    /// Takes a CDC, a CPoint pointer and two ints, and returns a CPoint pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CPoint* mmj(CDC* p0, CPoint* p1, int p2, int p3);
    /// <summary>
    /// Returns nonzero when the logical point lies inside the DC's clipping region.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int PtVisible(HDC__* p0, int p1, int p2);
    /// <summary>
    /// Returns nonzero when any part of the rectangle lies inside the clipping region, letting
    /// drawing be skipped for parts that cannot be seen.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int RectVisible(HDC__* p0, tagRECT* p1);
    /// <summary>
    /// Draws p4 characters of p3 at (p1,p2) with the current font and text colour; the string need
    /// not be terminated.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int TextOutA(HDC__* p0, int p1, int p2, sbyte* p3, int p4);
    /// <summary>
    /// Draws text with optional clipping or opaque rectangle p4 and spacing array p7; p7 null uses
    /// the font's default spacing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ExtTextOutA(HDC__* p0, int p1, int p2, uint p3, tagRECT* p4, sbyte* p5, uint p6, int* p7);
    /// <summary>
    /// Draws text expanding tabs to the p5 stops in p6; the result packs width in the low word and
    /// height in the high word.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int TabbedTextOutA(HDC__* p0, int p1, int p2, sbyte* p3, int p4, int p5, int* p6, int p7);
    /// <summary>
    /// Formats text into the rectangle; with DT_CALCRECT it only measures and adjusts the
    /// rectangle, and p2 of -1 means the text is terminated.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int DrawTextA(HDC__* p0, sbyte* p1, int p2, tagRECT* p3, uint p4);
    /// <summary>
    /// DrawTextA with extra margins and tab settings passed in p5, which may be null.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int DrawTextExA(HDC__* p0, sbyte* p1, int p2, tagRECT* p3, uint p4, tagDRAWTEXTPARAMS* p5);
    /// <summary>
    /// Sends escape p1 with p2 bytes of input to the device driver of the DC.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int Escape(HDC__* p0, int p1, int p2, sbyte* p3, void* p4);
    /// <summary>
    /// Takes two CWnd pointers and a uint, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mmk(CWnd* p0, CWnd* p1, uint p2);
    /// <summary>
    /// Throws an MFC not-supported exception and does not return normally.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern void AfxThrowNotSupportedException();
    /// <summary>
    /// Takes a CDataExchange and an int, and returns a native window handle.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HWND__* mml(CDataExchange* p0, int p1);
    /// <summary>
    /// Takes a CWnd and four ints, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mmm(CWnd* p0, int p1, int p2, int p3, int p4);
    /// <summary>
    /// Takes a CDC, a CPoint pointer and two ints, and returns a CPoint pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CPoint* mmn(CDC* p0, CPoint* p1, int p2, int p3);
    /// <summary>
    /// Takes a CWnd, two ints and two rectangle pointers, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mmo(CWnd* p0, int p1, int p2, tagRECT* p3, tagRECT* p4);
    /// <summary>
    /// Confines the cursor to the screen rectangle; a null pointer lifts the restriction.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ClipCursor(tagRECT* p0);
    /// <summary>
    /// Takes a CPrintInfo pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mmp(CPrintInfo* p0);
    /// <summary>
    /// Marked SpecialName; takes a CPrintInfo pointer and returns the same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CPrintInfo* mmq(CPrintInfo* p0);
    /// <summary>
    /// Takes a CPrintDialog pointer and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mmr(CPrintDialog* p0);
    /// <summary>
    /// Marked SpecialName; takes a CPrintDialog, an int, a uint and a parent CWnd, and returns the
    /// same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CPrintDialog* mms(CPrintDialog* p0, int p1, uint p2, CWnd* p3);
    /// <summary>
    /// Marked SpecialName; takes a CPen, two ints and a uint, and returns the same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CPen* mmt(CPen* p0, int p1, int p2, uint p3);
    /// <summary>
    /// Takes a CDC, a rectangle pointer and a uint, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mmu(CDC* p0, tagRECT* p1, uint p2);
    /// <summary>
    /// Marked SpecialName; takes a CException pointer and returns the same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CException* mmv(CException* p0);
    /// <summary>
    /// Takes a CStdioFile pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mmw(CStdioFile* p0);
    /// <summary>
    /// Takes a CStdioFile and an ANSI string, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mmx(CStdioFile* p0, sbyte* p1);
    /// <summary>
    /// Has the same signature as the CStdioFile member two above.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mmy(CStdioFile* p0);
    /// <summary>
    /// Takes a CException and two uints, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mmz(CException* p0, uint p1, uint p2);
    /// <summary>
    /// Takes a CStdioFile, an ANSI string, a uint and a CFileException pointer, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mna(CStdioFile* p0, sbyte* p1, uint p2, CFileException* p3);
    /// <summary>
    /// Marked SpecialName; takes a CStdioFile pointer and returns the same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CStdioFile* mnb(CStdioFile* p0);
    /// <summary>
    /// Takes a CUIntArray pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mnc(CUIntArray* p0);
    /// <summary>
    /// Computes p0 * p1 / p2 with a 64-bit intermediate and rounds the result: MulDiv(9, 96, 72)
    /// gives 12, and a zero divisor or overflow gives -1.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern int MulDiv(int p0, int p1, int p2);
    /// <summary>
    /// Marked SpecialName; takes a CUIntArray pointer and returns the same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CUIntArray* mnd(CUIntArray* p0);
    /// <summary>
    /// Takes a CUIntArray, an int, a uint and an int, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mne(CUIntArray* p0, int p1, uint p2, int p3);
    /// <summary>
    /// Takes a CStdioFile, an ANSI buffer and a uint, and returns an ANSI string pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe sbyte* mnf(CStdioFile* p0, sbyte* p1, uint p2);
    /// <summary>
    /// Shows scroll bar p1 when p2 is nonzero and hides it when 0, which also changes the client
    /// area size.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ShowScrollBar(HWND__* p0, int p1, int p2);
    /// <summary>
    /// Takes a CWnd pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mng(CWnd* p0);
    /// <summary>
    /// Takes a CEdit, a uint, a rectangle, a parent CWnd and a uint, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mnh(CEdit* p0, uint p1, tagRECT* p2, CWnd* p3, uint p4);
    /// <summary>
    /// Takes a CWindowDC pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mni(CWindowDC* p0);
    /// <summary>
    /// Marked SpecialName; takes a CWindowDC and a CWnd, and returns the same CWindowDC pointer
    /// type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CWindowDC* mnj(CWindowDC* p0, CWnd* p1);
    /// <summary>
    /// Allocates p0 bytes from the C runtime heap and returns null on failure; the block is
    /// released only with free, never with delete.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* malloc(uint p0);
    /// <summary>
    /// Returns a block from malloc or _strdup to the C runtime heap; a null pointer is allowed and
    /// does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void free(void* p0);
    /// <summary>
    /// Takes a CArchive pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mnk(CArchive* p0);
    /// <summary>
    /// Takes a CArchive and a uint, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mnl(CArchive* p0, uint p1);
    /// <summary>
    /// Writes string length p1 to the archive in MFC's length-prefix format, with p2 nonzero
    /// marking wide-character text; AfxReadStringLength reads it back.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void AfxWriteStringLength(CArchive* p0, uint p1, int p2);
    /// <summary>
    /// Takes a CMemFile pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mnm(CMemFile* p0);
    /// <summary>
    /// Takes a CArchive pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mnn(CArchive* p0);
    /// <summary>
    /// Takes a CFile pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mno(CFile* p0);
    /// <summary>
    /// Has the same signature as the CFile member above.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mnp(CFile* p0);
    /// <summary>
    /// Takes a CFile, an untyped buffer and a uint byte count, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mnq(CFile* p0, void* p1, uint p2);
    /// <summary>
    /// Takes a CMemFile pointer and returns a 64-bit unsigned value.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ulong mnr(CMemFile* p0);
    /// <summary>
    /// Takes a CArchive pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mns(CArchive* p0);
    /// <summary>
    /// Marked SpecialName; takes a CArchive, the CFile it works on, a uint, an int and an untyped
    /// buffer, and returns the same CArchive pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CArchive* mnt(CArchive* p0, CFile* p1, uint p2, int p3, void* p4);
    /// <summary>
    /// Marked SpecialName; takes a CMemFile, a byte buffer and two uints, and returns the same
    /// pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CMemFile* mnu(CMemFile* p0, byte* p1, uint p2, uint p3);
    /// <summary>
    /// Takes a CInternetSession, an ANSI string, two uints, another string and a uint, and returns
    /// a CStdioFile pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CStdioFile* mnv(CInternetSession* p0, sbyte* p1, uint p2, uint p3, sbyte* p4, uint p5);
    /// <summary>
    /// Throws an MFC archive exception with cause p0 and file name p1 and does not return normally.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void AfxThrowArchiveException(int p0, sbyte* p1);
    /// <summary>
    /// Reads a length prefix written by AfxWriteStringLength and returns the length, storing at p1
    /// whether the text is wide.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint AfxReadStringLength(CArchive* p0, int* p1);
    /// <summary>
    /// Writes key p1 in section p0 of file p3; a null p1 deletes the whole section and a null p2
    /// deletes the key, and a file name without a path goes to the Windows directory.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int WritePrivateProfileStringA(sbyte* p0, sbyte* p1, sbyte* p2, sbyte* p3);
    /// <summary>
    /// Reads an integer from the file and returns p2 when the key is missing; a value that is not
    /// numeric reads as 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint GetPrivateProfileIntA(sbyte* p0, sbyte* p1, int p2, sbyte* p3);
    /// <summary>
    /// Reads a string into p3 and returns the count copied without the terminator; when it does not
    /// fit, the result is p4 - 1, so a full buffer signals truncation.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint GetPrivateProfileStringA(sbyte* p0, sbyte* p1, sbyte* p2, sbyte* p3, uint p4, sbyte* p5);
    /// <summary>
    /// Writes p0 in radix p2 into p1 and returns p1; _itoa(255, buf, 16) gives "ff", and the buffer
    /// must hold up to 33 characters for base 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe sbyte* _itoa(int p0, sbyte* p1, int p2);
    /// <summary>
    /// Writes the current date as eight characters in month/day/year order with two-digit years, so
    /// p0 must hold at least 9 bytes.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe sbyte* _strdate(sbyte* p0);
    /// <summary>
    /// Takes a CFrameWnd, a uint and an int, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mnw(CFrameWnd* p0, uint p1, int p2);
    /// <summary>
    /// Takes a CWnd pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mnx(CWnd* p0);
    /// <summary>
    /// Marked SpecialName; takes a CPropertySheet pointer and returns the same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CPropertySheet* mny(CPropertySheet* p0);
    /// <summary>
    /// Takes a CControlBar pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mnz(CControlBar* p0);
    /// <summary>
    /// Takes a CFrameWnd and a MSG pointer, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int moa(CFrameWnd* p0, tagMSG* p1);
    /// <summary>
    /// Takes a CFrameWnd and an int, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mob(CFrameWnd* p0, int p1);
    /// <summary>
    /// Takes a CToolBar and an ANSI string, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int moc(CToolBar* p0, sbyte* p1);
    /// <summary>
    /// Takes a CStatusBar, a uint pointer and an int, and returns an int; the int can carry the
    /// number of entries behind the pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mod(CStatusBar* p0, uint* p1, int p2);
    /// <summary>
    /// Takes a CFrameWnd and a CREATESTRUCT pointer, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int moe(CFrameWnd* p0, tagCREATESTRUCTA* p1);
    /// <summary>
    /// Has the same signature as the CFrameWnd member above.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mof(CFrameWnd* p0, tagCREATESTRUCTA* p1);
    /// <summary>
    /// Takes a CFrameWnd, a CView and an int, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mog(CFrameWnd* p0, CView* p1, int p2);
    /// <summary>
    /// Takes a CFrameWnd pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void moh(CFrameWnd* p0);
    /// <summary>
    /// Takes a CPropertySheet pointer and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int moi(CPropertySheet* p0);
    /// <summary>
    /// Has the same signature as the CPropertySheet member above.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int moj(CPropertySheet* p0);
    /// <summary>
    /// Takes a CPropertySheet and a CPropertyPage, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mok(CPropertySheet* p0, CPropertyPage* p1);
    /// <summary>
    /// Takes a CPropertySheet, a uint, a CWnd and a uint, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mol(CPropertySheet* p0, uint p1, CWnd* p2, uint p3);
    /// <summary>
    /// Takes a CPropertyPage pointer and returns a PROPSHEETPAGE pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe _PROPSHEETPAGEA* mom(CPropertyPage* p0);
    /// <summary>
    /// Takes a CFrameWnd pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mon(CFrameWnd* p0);
    /// <summary>
    /// Takes a CStatusBar pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void moo(CStatusBar* p0);
    /// <summary>
    /// Takes a CToolBar pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mop(CToolBar* p0);
    /// <summary>
    /// Takes a CDialogBar pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void moq(CDialogBar* p0);
    /// <summary>
    /// Destroys the menu and every submenu it holds; a menu attached to a window is destroyed with
    /// that window and is not passed here as well.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int DestroyMenu(HMENU__* p0);
    /// <summary>
    /// Marked SpecialName; takes a CDialogBar pointer and returns the same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CDialogBar* mor(CDialogBar* p0);
    /// <summary>
    /// Marked SpecialName; takes a CReBar pointer and returns the same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CReBar* mos(CReBar* p0);
    /// <summary>
    /// Marked SpecialName; takes a CToolBar pointer and returns the same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CToolBar* mot(CToolBar* p0);
    /// <summary>
    /// Marked SpecialName; takes a CStatusBar pointer and returns the same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CStatusBar* mou(CStatusBar* p0);
    /// <summary>
    /// Marked SpecialName; takes a CFrameWnd pointer and returns the same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CFrameWnd* mov(CFrameWnd* p0);
    /// <summary>
    /// Takes a CSplitterWnd, an int and two int pointers, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mow(CSplitterWnd* p0, int p1, int* p2, int* p3);
    /// <summary>
    /// Takes a CSplitterWnd and three ints, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mox(CSplitterWnd* p0, int p1, int p2, int p3);
    /// <summary>
    /// Returns the number of items in the menu, or -1 on failure, so a loop over positions runs
    /// from 0 to the count minus one.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetMenuItemCount(HMENU__* p0);
    /// <summary>
    /// Takes a CReBar, a CWnd, an ANSI string, a CBitmap and a uint, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int moy(CReBar* p0, CWnd* p1, sbyte* p2, CBitmap* p3, uint p4);
    /// <summary>
    /// Takes two CRuntimeClass pointers and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int moz(CRuntimeClass* p0, CRuntimeClass* p1);
    /// <summary>
    /// Takes a CSplitterWnd and two ints, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mpa(CSplitterWnd* p0, int p1, int p2);
    /// <summary>
    /// Marked SpecialName; takes a CSplitterWnd pointer and returns the same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CSplitterWnd* mpb(CSplitterWnd* p0);
    /// <summary>
    /// Creates a bitmap p0 wide and p1 high with p2 planes and p3 bits per pixel from bits p4; the
    /// caller frees it with DeleteObject.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HBITMAP__* CreateBitmap(int p0, int p1, uint p2, uint p3, void* p4);
    /// <summary>
    /// Fills the rectangle at (p1,p2) of size p3 by p4 using the current brush and raster operation
    /// p5.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int PatBlt(HDC__* p0, int p1, int p2, int p3, int p4, uint p5);
    /// <summary>
    /// Sends a paint message straight to the window procedure when the update region is not empty,
    /// so pending drawing happens before the call returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int UpdateWindow(HWND__* p0);
    /// <summary>
    /// Passes a hook event to the next hook in the chain and returns its result; p0 is the hook's
    /// own handle.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int CallNextHookEx(HHOOK__* p0, int p1, uint p2, int p3);
    /// <summary>
    /// Changes menu item p1, by position when p2 is nonzero and by command ID when 0; the
    /// structure's size field must be set first.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int SetMenuItemInfoA(HMENU__* p0, uint p1, int p2, tagMENUITEMINFOA* p3);
    /// <summary>
    /// Reads menu item p1 into p3; only the members flagged in the structure's mask are filled, and
    /// its size field must be set first.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetMenuItemInfoA(HMENU__* p0, uint p1, int p2, tagMENUITEMINFOA* p3);
    /// <summary>
    /// Removes a hook installed with SetWindowsHookEx; the handle must not be used afterwards.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int UnhookWindowsHookEx(HHOOK__* p0);
    /// <summary>
    /// Shows popup menu p0 at screen point (p2,p3) owned by p5 and waits until a choice is made or
    /// the menu closes; p4 must be 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int TrackPopupMenu(HMENU__* p0, uint p1, int p2, int p3, int p4, HWND__* p5, tagRECT* p6);
    /// <summary>
    /// Copies the text of item p1 into p2 of size p3, choosing the item by command or by position
    /// according to p4.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetMenuStringA(HMENU__* p0, uint p1, sbyte* p2, int p3, uint p4);
    /// <summary>
    /// Takes a CDC and a uint, and returns a uint.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint mpc(CDC* p0, uint p1);
    /// <summary>
    /// Has the same signature as the CDC member above.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint mpd(CDC* p0, uint p1);
    /// <summary>
    /// Takes a CControlBar, a uint and a CPoint by value, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mpe(CControlBar* p0, uint p1, CPoint p2);
    /// <summary>
    /// Returns the upper-case form of p0 in the current locale; characters without a case come back
    /// unchanged, so toupper('1') is '1'.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern int toupper(int p0);
    /// <summary>
    /// Takes a CToolBar, a parent CWnd, two uints, a CRect by value and a uint, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mpf(CToolBar* p0, CWnd* p1, uint p2, uint p3, CRect p4, uint p5);
    /// <summary>
    /// Takes a CWinApp, two ANSI strings, a byte buffer and a uint, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mpg(CWinApp* p0, sbyte* p1, sbyte* p2, byte* p3, uint p4);
    /// <summary>
    /// Takes a CWinApp, two ANSI strings, the address of a byte pointer and a uint pointer, so both
    /// a buffer and its length can come back.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mph(CWinApp* p0, sbyte* p1, sbyte* p2, byte** p3, uint* p4);
    /// <summary>
    /// Takes a CPropertyPage pointer and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mpi(CPropertyPage* p0);
    /// <summary>
    /// Marked SpecialName; takes a CPropertyPage and three uints, and returns the same pointer
    /// type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CPropertyPage* mpj(CPropertyPage* p0, uint p1, uint p2, uint p3);
    /// <summary>
    /// Takes a CPropertyPage pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mpk(CPropertyPage* p0);
    /// <summary>
    /// Takes a CPropertyPage pointer and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mpl(CPropertyPage* p0);
    /// <summary>
    /// Has the same signature as the CPropertyPage member above.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mpm(CPropertyPage* p0);
    /// <summary>
    /// Returns how many leading bytes of p0 consist only of characters from p1, e.g. 3 for "123ab"
    /// against "0123456789".
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint _mbsspn(byte* p0, byte* p1);
    /// <summary>
    /// Returns how many leading bytes of p0 contain none of the characters in p1, e.g. 3 for
    /// "abc,d" against ",".
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint _mbscspn(byte* p0, byte* p1);
    /// <summary>
    /// Appends p1 to the end of p0 and returns p0; p0 must have room for both strings and one
    /// terminator.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe sbyte* strcat(sbyte* p0, sbyte* p1);
    /// <summary>
    /// Takes a CPropertyPage and an int, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mpn(CPropertyPage* p0, int p1);
    /// <summary>
    /// Takes a CPropertyPage pointer and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mpo(CPropertyPage* p0);
    /// <summary>
    /// MFC exchange between combo box p1 and the value at p2 of type ATL.g, with direction from the
    /// CDataExchange.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DDX_CBString(CDataExchange* p0, int p1, ATL.g* p2);
    /// <summary>
    /// Marked SpecialName; takes a CCommandLineInfo pointer and returns the same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CCommandLineInfo* mpp(CCommandLineInfo* p0);
    /// <summary>
    /// Takes a CCommandLineInfo pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mpq(CCommandLineInfo* p0);
    /// <summary>
    /// Marked SpecialName; takes a CDocument pointer and returns the same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CDocument* mpr(CDocument* p0);
    /// <summary>
    /// Takes a CDocument pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mps(CDocument* p0);
    /// <summary>
    /// Takes a CDocument pointer and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mpt(CDocument* p0);
    /// <summary>
    /// Takes a CPropertySheet pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mpu(CPropertySheet* p0);
    /// <summary>
    /// Takes a CPropertySheet pointer and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mpv(CPropertySheet* p0);
    /// <summary>
    /// Formats date p2 for locale p0 with picture p3 or the locale default when p3 is null; a zero
    /// p5 returns the needed size including the terminator.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetDateFormatA(uint p0, uint p1, _SYSTEMTIME* p2, sbyte* p3, sbyte* p4, int p5);
    /// <summary>
    /// Copies VARIANT p1 into p0, clearing p0 first, and duplicates strings and adds a reference
    /// for interfaces so both copies are cleared separately.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);
    /// <summary>
    /// Takes a CPrintDialog pointer and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mpw(CPrintDialog* p0);
    /// <summary>
    /// Takes a CPrintDialog and a pointer of type ATL.g, and returns a pointer of the same type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ATL.g* mpx(CPrintDialog* p0, ATL.g* p1);
    /// <summary>
    /// Has the same signature as the CPrintDialog member above.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ATL.g* mpy(CPrintDialog* p0, ATL.g* p1);
    /// <summary>
    /// Has the same signature as the two CPrintDialog members above.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ATL.g* mpz(CPrintDialog* p0, ATL.g* p1);
    /// <summary>
    /// Converts an item ID list to a file-system path in p1, which needs MAX_PATH bytes; returns 0
    /// for items that are not files or folders.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int SHGetPathFromIDListA(_ITEMIDLIST* p0, sbyte* p1);
    /// <summary>
    /// Gets the ID list for special folder p1 into p2; the list is freed with CoTaskMemFree after
    /// use, typically after SHGetPathFromIDListA.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int SHGetSpecialFolderLocation(HWND__* p0, int p1, _ITEMIDLIST** p2);
    /// <summary>
    /// Takes a CFile, an ANSI string, a uint and a CFileException pointer, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mqa(CFile* p0, sbyte* p1, uint p2, CFileException* p3);
    /// <summary>
    /// Marked SpecialName; takes a CFile pointer and returns the same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CFile* mqb(CFile* p0);
    /// <summary>
    /// Takes a CFile, an untyped buffer and a uint byte count, and returns a uint.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint mqc(CFile* p0, void* p1, uint p2);
    /// <summary>
    /// Takes a CFile, a 64-bit offset and a uint, and returns a 64-bit unsigned value.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ulong mqd(CFile* p0, long p1, uint p2);
    /// <summary>
    /// Takes a CFileException, an ANSI buffer, a uint and a uint pointer, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mqe(CFileException* p0, sbyte* p1, uint p2, uint* p3);
    /// <summary>
    /// Compares at most p2 bytes of two multibyte strings, returning less than, equal to or greater
    /// than 0, so "abcX" and "abcY" are equal for p2 = 3.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int _mbsnbcmp(byte* p0, byte* p1, uint p2);
    /// <summary>
    /// Returns the last Windows Sockets error for the calling thread; socket calls report failures
    /// here rather than through their return value alone.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern int WSAGetLastError();
    /// <summary>
    /// Takes a CAsyncSocket, a uint, two ints and an ANSI string, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mqf(CAsyncSocket* p0, uint p1, int p2, int p3, sbyte* p4);
    /// <summary>
    /// Fills p0 with the current time in UTC, not local time.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void GetSystemTime(_SYSTEMTIME* p0);
    /// <summary>
    /// Takes a CSocket pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mqg(CSocket* p0);
    /// <summary>
    /// Takes a CSocket, an untyped buffer and two ints, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mqh(CSocket* p0, void* p1, int p2, int p3);
    /// <summary>
    /// Copies the computer's NetBIOS name into p0; p1 holds the buffer size on entry and the name
    /// length without terminator on return.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetComputerNameA(sbyte* p0, uint* p1);
    /// <summary>
    /// Has the same signature as the CSocket member two above.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mqi(CSocket* p0, void* p1, int p2, int p3);
    /// <summary>
    /// Takes a CAsyncSocket, an ANSI string and a uint, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mqj(CAsyncSocket* p0, sbyte* p1, uint p2);
    /// <summary>
    /// Takes a CSocket pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mqk(CSocket* p0);
    /// <summary>
    /// Initializes Windows Sockets for MFC on the calling thread, optionally filling p0 with
    /// details; returns 0 on failure, and socket classes are used only after it succeeds.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int AfxSocketInit(WSAData* p0);
    /// <summary>
    /// Marked SpecialName; takes a CSocket pointer and returns the same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CSocket* mql(CSocket* p0);
    /// <summary>
    /// Returns the length of a UTF-16 string in characters without the terminator; a null pointer
    /// gives 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int lstrlenW(ushort* p0);
    /// <summary>
    /// Copies the terminated UTF-16 string p1 into p0 with no size limit and returns p0, so p0 must
    /// hold the whole string plus its terminator.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ushort* wcscpy(ushort* p0, ushort* p1);
    /// <summary>
    /// Takes a CGopherLocator pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mqm(CGopherLocator* p0);
    /// <summary>
    /// Converts the multibyte string to lower case in place and returns the same pointer, so the
    /// buffer must be writable.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe byte* _mbslwr(byte* p0);
    /// <summary>
    /// Redraws the rectangle or region given, or the whole window when both are null, as flags p3
    /// direct.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int RedrawWindow(HWND__* p0, tagRECT* p1, HRGN__* p2, uint p3);
    /// <summary>
    /// Takes a CTreeCtrl, a uint, an ANSI string, two ints, two uints, an int and two tree item
    /// pointers, and returns a tree item pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe _TREEITEM* kvg(CTreeCtrl* p0, uint p1, sbyte* p2, int p3, int p4, uint p5, uint p6, int p7, _TREEITEM* p8, _TREEITEM* p9);
    /// <summary>
    /// Takes a CTreeCtrl, a tree item, a uint, an ANSI string, two ints, two uints and an int, and
    /// returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mqn(CTreeCtrl* p0, _TREEITEM* p1, uint p2, sbyte* p3, int p4, int p5, uint p6, uint p7, int p8);
    /// <summary>
    /// Takes a CTreeCtrl and a tree item, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mqo(CTreeCtrl* p0, _TREEITEM* p1);
    /// <summary>
    /// Returns nonzero when p0 is a letter in the current locale; values outside the unsigned char
    /// range and EOF give undefined results.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern int isalpha(int p0);
    /// <summary>
    /// Takes a CTreeCtrl, a pointer of type ATL.g and a tree item, and returns a pointer of type
    /// ATL.g.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ATL.g* mqp(CTreeCtrl* p0, ATL.g* p1, _TREEITEM* p2);
    /// <summary>
    /// Takes a CTreeCtrl and a tree item, and returns a uint.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint mqq(CTreeCtrl* p0, _TREEITEM* p1);
    /// <summary>
    /// Takes a CTreeCtrl and a tree item, and returns a CImageList pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CImageList* mqr(CTreeCtrl* p0, _TREEITEM* p1);
    /// <summary>
    /// Takes a CTreeView pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mqs(CTreeView* p0);
    /// <summary>
    /// Creates one directory level and returns 0 on success and -1 on failure, with the reason in
    /// errno, unlike CreateDirectoryA's nonzero success.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int _mkdir(sbyte* p0);
    /// <summary>
    /// Takes a CPtrList and an untyped pointer, and returns a position pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe __POSITION* mqt(CPtrList* p0, void* p1);
    /// <summary>
    /// Takes a CPtrList pointer and returns an untyped pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* mqu(CPtrList* p0);
    /// <summary>
    /// Takes a CPtrList, a position pointer and an untyped pointer, and returns a position pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe __POSITION* mqv(CPtrList* p0, __POSITION* p1, void* p2);
    /// <summary>
    /// Takes a CFile pointer and returns a 64-bit unsigned value.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ulong mqw(CFile* p0);
    /// <summary>
    /// Creates a brush with hatch style p0 in colour p1; the caller frees it with DeleteObject.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HBRUSH__* CreateHatchBrush(int p0, uint p1);
    /// <summary>
    /// Sets the window's position and size in one call; for child windows the coordinates are in
    /// the parent's client area, and a nonzero p5 repaints.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int MoveWindow(HWND__* p0, int p1, int p2, int p3, int p4, int p5);
    /// <summary>
    /// Runs the default processing for a message the window procedure does not handle and returns
    /// its result.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int DefWindowProcA(HWND__* p0, uint p1, uint p2, int p3);
    /// <summary>
    /// Ends painting begun by BeginPaint with the same structure; every BeginPaint is paired with
    /// one EndPaint.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int EndPaint(HWND__* p0, tagPAINTSTRUCT* p1);
    /// <summary>
    /// Prepares the window for painting, validates the update region and returns a DC clipped to
    /// it; it is meant for handling WM_PAINT.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HDC__* BeginPaint(HWND__* p0, tagPAINTSTRUCT* p1);
    /// <summary>
    /// Shows or hides the window as command p1 says; the result reports whether it was visible
    /// before, not whether the call worked.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ShowWindow(HWND__* p0, int p1);
    /// <summary>
    /// Creates a window of class p1 with title p2, styles p0 and p3, position and size p4 to p7,
    /// parent p8 and menu or child ID p9; returns null on failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HWND__* CreateWindowExA(uint p0, sbyte* p1, sbyte* p2, uint p3, int p4, int p5, int p6, int p7, HWND__* p8, HMENU__* p9, HINSTANCE__* p10, void* p11);
    /// <summary>
    /// Registers a window class and returns its atom, or 0 on failure, including when the class
    /// already exists.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ushort RegisterClassA(tagWNDCLASSA* p0);
    /// <summary>
    /// Takes a CView pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mqx(CView* p0);
    /// <summary>
    /// Takes a CView and a CPrintInfo pointer, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mqy(CView* p0, CPrintInfo* p1);
    /// <summary>
    /// Takes a CScrollView, a CDC and a CPrintInfo pointer, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mqz(CScrollView* p0, CDC* p1, CPrintInfo* p2);
    /// <summary>
    /// Creates a rectangular region from the rectangle; the caller frees it with DeleteObject.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HRGN__* CreateRectRgnIndirect(tagRECT* p0);
    /// <summary>
    /// Returns the DC's mapping mode, which decides how logical units map to device pixels in
    /// DPtoLP and LPtoDP.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetMapMode(HDC__* p0);
    /// <summary>
    /// Draws a rectangle with rounded corners whose ellipse is p5 wide and p6 high, outlined with
    /// the pen and filled with the brush.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int RoundRect(HDC__* p0, int p1, int p2, int p3, int p4, int p5, int p6);
    /// <summary>
    /// Stores the scroll bar's minimum and maximum at p2 and p3.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetScrollRange(HWND__* p0, int p1, int* p2, int* p3);
    /// <summary>
    /// Takes a CDC pointer and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mra(CDC* p0);
    /// <summary>
    /// Takes a CDC and an int, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mrb(CDC* p0, int p1);
    /// <summary>
    /// Takes a CWnd and an int, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mrc(CWnd* p0, int p1);
    /// <summary>
    /// Takes a CWnd pointer and returns a uint.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint mrd(CWnd* p0);
    /// <summary>
    /// Takes a CView, a CDC and a CPrintInfo pointer, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mre(CView* p0, CDC* p1, CPrintInfo* p2);
    /// <summary>
    /// Takes a CDC and a SIZE pointer, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mrf(CDC* p0, tagSIZE* p1);
    /// <summary>
    /// Has the same signature as the CDC member above.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mrg(CDC* p0, tagSIZE* p1);
    /// <summary>
    /// Takes a CDC, a CRgn and an int, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mrh(CDC* p0, CRgn* p1, int p2);
    /// <summary>
    /// The jpy overload for CRgn, which unlike the font, pen and brush forms returns an int instead
    /// of a pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int jpy(CDC* p0, CRgn* p1);
    /// <summary>
    /// Takes a CTreeCtrl pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mri(CTreeCtrl* p0);
    /// <summary>
    /// Takes a CTreeCtrl, a tree item and a uint, and returns a uint.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint mrj(CTreeCtrl* p0, _TREEITEM* p1, uint p2);
    /// <summary>
    /// Takes a CWnd and a CREATESTRUCT pointer, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mrk(CWnd* p0, tagCREATESTRUCTA* p1);
    /// <summary>
    /// Takes a CWnd and a WINDOWPLACEMENT pointer, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mrl(CWnd* p0, tagWINDOWPLACEMENT* p1);
    /// <summary>
    /// Has the same signature as the member above, a CWnd and a WINDOWPLACEMENT pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mrm(CWnd* p0, tagWINDOWPLACEMENT* p1);
    /// <summary>
    /// Returns the physical key state at the moment of the call, negative when the key is down,
    /// unlike GetKeyState, which follows the message queue.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern short GetAsyncKeyState(int p0);
    /// <summary>
    /// Takes a CFileDialog pointer and returns an OPENFILENAME pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe tagOFNA* mrn(CFileDialog* p0);
    /// <summary>
    /// Encodes unsafe characters of URL p0 into p1; p2 holds the buffer size on entry and the
    /// length written on return, and 0 means failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int InternetCanonicalizeUrlA(sbyte* p0, sbyte* p1, uint* p2, uint p3);
    /// <summary>
    /// Takes a CWnd pointer and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mro(CWnd* p0);
    /// <summary>
    /// Takes a CListCtrl, a pointer of type ATL.g and two ints, and returns a pointer of type
    /// ATL.g.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ATL.g* mrp(CListCtrl* p0, ATL.g* p1, int p2, int p3);
    /// <summary>
    /// Loads the DLL named p0, or adds a reference when it is already loaded; returns null on
    /// failure, and each load is balanced by a FreeLibrary.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HINSTANCE__* LoadLibraryA(sbyte* p0);
    /// <summary>
    /// Looks up entry p1 in a version block from GetFileVersionInfoA; the pointer written to p2
    /// points inside that block, so it is used only while the block is kept.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int VerQueryValueA(void* p0, sbyte* p1, void** p2, uint* p3);
    /// <summary>
    /// Copies the version resource of file p0 into p3 of size p2; the size comes first from
    /// GetFileVersionInfoSizeA.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetFileVersionInfoA(sbyte* p0, uint p1, uint p2, void* p3);
    /// <summary>
    /// Returns the bytes needed for the file's version block, or 0 when it has none; this call
    /// comes before GetFileVersionInfoA.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint GetFileVersionInfoSizeA(sbyte* p0, uint* p1);
    /// <summary>
    /// Returns the child of p0 at point p1 in p0's client coordinates, p0 itself when no child is
    /// there, or null when the point is outside.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe HWND__* ChildWindowFromPoint(HWND__* p0, tagPOINT p1);
    /// <summary>
    /// Stores value p1 of type p3 with p5 bytes of data; for string types the size counts the
    /// terminator, so "abc" takes 4.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int RegSetValueExA(HKEY__* p0, sbyte* p1, uint p2, uint p3, byte* p4, uint p5);
    /// <summary>
    /// Opens subkey p1, creating it if needed, and stores at p8 whether it was created or already
    /// existed; returns an error code, 0 on success.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int RegCreateKeyExA(HKEY__* p0, sbyte* p1, uint p2, sbyte* p3, uint p4, uint p5, _SECURITY_ATTRIBUTES* p6, HKEY__** p7, uint* p8);
    /// <summary>
    /// Takes a CWnd, an int, a ushort and an untyped pointer, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mrq(CWnd* p0, int p1, ushort p2, void* p3);
    /// <summary>
    /// Takes a CWinApp pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mrr(CWinApp* p0);
    /// <summary>
    /// Has the same signature as the CWinApp member above.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mrs(CWinApp* p0);
    /// <summary>
    /// Posts a message to thread p0's queue with no window attached; it fails when that thread has
    /// no message queue yet.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern int PostThreadMessageA(uint p0, uint p1, uint p2, int p3);
    /// <summary>
    /// Takes a CWinApp and an int, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mrt(CWinApp* p0, int p1);
    /// <summary>
    /// Takes a CWinApp and two uints, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mru(CWinApp* p0, uint p1, uint p2);
    /// <summary>
    /// Copies the system directory path into p0 of size p1 and returns its length; a result larger
    /// than p1 is the size needed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint GetSystemDirectoryA(sbyte* p0, uint p1);
    /// <summary>
    /// Marked SpecialName; takes a CWinApp and an ANSI string, and returns the same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CWinApp* mrv(CWinApp* p0, sbyte* p1);
    /// <summary>
    /// Takes a CWinApp pointer and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mrw(CWinApp* p0);
    /// <summary>
    /// Takes a CWinApp pointer and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mrx(CWinApp* p0);
    /// <summary>
    /// Closes COM on the calling thread; each successful initialization on that thread needs one
    /// matching call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern void CoUninitialize();
    /// <summary>
    /// Takes a CWinApp and a CCommandLineInfo pointer, and returns an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int mry(CWinApp* p0, CCommandLineInfo* p1);
    /// <summary>
    /// Takes a CWinApp and a CCommandLineInfo pointer, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void mrz(CWinApp* p0, CCommandLineInfo* p1);
    /// <summary>
    /// Takes a CWinApp and a CDocTemplate pointer, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void msa(CWinApp* p0, CDocTemplate* p1);
    /// <summary>
    /// Marked SpecialName; takes a CSingleDocTemplate, a uint and three CRuntimeClass pointers, and
    /// returns the same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe CSingleDocTemplate* msb(CSingleDocTemplate* p0, uint p1, CRuntimeClass* p2, CRuntimeClass* p3, CRuntimeClass* p4);
    /// <summary>
    /// Takes a CWinApp and a uint, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void msc(CWinApp* p0, uint p1);
    /// <summary>
    /// Takes a CWinApp and an ANSI string, and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void msd(CWinApp* p0, sbyte* p1);
    /// <summary>
    /// Copies the full path of module p0 into p1 of size p2; a null p0 means the executable, and a
    /// result equal to p2 means the path was cut short.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe uint GetModuleFileNameA(HINSTANCE__* p0, sbyte* p1, uint p2);
    /// <summary>
    /// Turns on MFC support for hosting ActiveX controls, using manager p0 or the default one when
    /// p0 is null.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void AfxEnableControlContainer(COccManager* p0);
    /// <summary>
    /// Initializes OLE for the MFC application; returns 0 on failure, and OLE-dependent code runs
    /// only after it succeeds.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern int AfxOleInit();
    /// <summary>
    /// Frees memory from the COM task allocator, such as the strings StringFromCLSID returns; null
    /// is allowed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void CoTaskMemFree(void* p0);
    /// <summary>
    /// Formats GUID p0 as a braced UTF-16 string stored at p1; the caller frees that string with
    /// CoTaskMemFree.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int StringFromCLSID(_GUID* p0, ushort** p1);
    /// <summary>
    /// The three-argument overload of meu, taking an IDispatch pointer and an int besides the
    /// driver; argument count selects it over the one-argument form.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)][SpecialName,
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe COleDispatchDriver* meu(COleDispatchDriver* p0, IDispatch* p1, int p2);
    /// <summary>
    /// The C runtime's entry point for a Windows program: it sets up the runtime and static
    /// objects, calls WinMain, and ends the process with its result.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig),
        SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint _WinMainCRTStartup();
}
