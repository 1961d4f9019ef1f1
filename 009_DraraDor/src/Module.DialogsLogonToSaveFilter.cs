/*
 * Static helpers act on native dialog and support objects passed as raw pointers, reading and
 * writing their fields at fixed byte offsets. Most dialog helpers do one of three things: bind
 * resource IDs to embedded child controls, switch those controls with mfk and mix, or query and
 * set controls by sending window messages to handles stored 28 bytes into each control. Help
 * requests always go to HandleHelpInfo before the base handler runs. The CDBConnection accessors
 * hold GCHandle values in consecutive int fields and read or replace the strings behind them.
 * Other helpers check COM pointers, count and free shared BSTR data, set and clear VARIANTs, step
 * through a pointer list and do OLE date arithmetic.
 */
using System.Runtime.InteropServices;
using ATL;


internal partial class Module
{
    /// <summary>
    /// Passes 5 to mfk for the controls at offsets 352, 432 and 516 and 0 for the one at 596. It
    /// then passes 0 to mix for four other embedded controls before calling hlf. Each cast assumes
    /// the control sits at exactly that byte offset inside the dialog.
    /// </summary>
    public static unsafe void hli(CDlgLogon* d)
    {
        mfk((CWnd*)((nint)d + 352), (uint)5);
        mfk((CWnd*)((nint)d + 432), (uint)5);
        mfk((CWnd*)((nint)d + 516), (uint)5);
        mfk((CWnd*)((nint)d + 596), 0u);
        mix((CWnd*)((nint)d + 112), 0);
        mix((CWnd*)((nint)d + 192), 0);
        mix((CWnd*)((nint)d + 272), 0);
        mix((CWnd*)((nint)d + 676), 0);
        hlf(d);

    }
    /// <summary>
    /// Calls hle before the prompt, so hle runs even when the user's answer stops the method.
    /// </summary>
    public static unsafe int hll(CDlgLogon* d)
    {
        hle(d);
        // A reply of 7 from the string-resource message box returns 0 and never touches the
        // connection. Any other reply goes on to gsj and returns 1.
        if (AfxMessageBox(61023u, (uint)4, unchecked((uint)-1)) == 7)
        {
            return 0;
        }

        gsj(GetDBConnection(), 1);
        return 1;

    }
    /// <summary>
    /// Makes the same four mix calls as hli, but without the mfk calls or the call to hlf.
    /// </summary>
    public static unsafe void hlp(CDlgLogon* d)
    {
        mix((CWnd*)((nint)d + 112), 0);
        mix((CWnd*)((nint)d + 192), 0);
        mix((CWnd*)((nint)d + 272), 0);
        mix((CWnd*)((nint)d + 676), 0);

    }
    public static unsafe void hlq(CDlgLogon* d, int nIDCtl, tagDRAWITEMSTRUCT* lpDrawItemStruct)
    {
        // Only control 2028 is drawn by the CExButton embedded at offset 840. Every other ID falls
        // through to mjq with the dialog itself.
        if (nIDCtl == 2028)
        {
            icc((CExButton*)((nint)d + 840), 2028, lpDrawItemStruct);
            return;
        }

        mjq((CWnd*)d, nIDCtl, lpDrawItemStruct);

    }
    /// <summary>
    /// Calls mje first. It then calls mka on the object at offset 840 only when that object's int
    /// at offset 28 is non-zero. This file passes that int to the window API as a handle elsewhere.
    /// </summary>
    public static unsafe void hlr(CDlgLogon* d)
    {
        mje((CWnd*)d);
        CDlgLogon* e;
        CDlgLogon* i = (CDlgLogon*)((nint)d + 840);
        e = i;
        if (e != null && *(int*)((nint)e + 28) != 0)
        {
            mka((CWnd*)i);
        }

    }
    public static unsafe string hlt(global::DraraDor.CDBConnection* d)
    {
        System.Runtime.InteropServices.GCHandle gCHandle;
        System.Runtime.InteropServices.GCHandle gCHandle2;
        System.IntPtr intPtr;
        intPtr = default(global::System.IntPtr);
        // The int is widened to an IntPtr. A zero value makes the GCHandle conversion throw, and a
        // target that is not a string makes the cast throw. A null target returns null.
        intPtr = new global::System.IntPtr(*(int*)((nint)d + 64));
        gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle2 = gCHandle;
        return (global::System.String)gCHandle2.Target;
    }
    /// <summary>
    /// Reads the handle at offset 68, the same slot that hlx writes.
    /// </summary>
    public static unsafe string hlu(global::DraraDor.CDBConnection* d)
    {
        System.Runtime.InteropServices.GCHandle gCHandle;
        System.Runtime.InteropServices.GCHandle gCHandle2;
        System.IntPtr intPtr;
        intPtr = default(global::System.IntPtr);
        intPtr = new global::System.IntPtr(*(int*)((nint)d + 68));
        gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle2 = gCHandle;
        return (global::System.String)gCHandle2.Target;
    }
    /// <summary>
    /// Reads the handle at offset 56, the same slot that hma writes.
    /// </summary>
    public static unsafe string hlv(global::DraraDor.CDBConnection* d)
    {
        System.Runtime.InteropServices.GCHandle gCHandle;
        System.Runtime.InteropServices.GCHandle gCHandle2;
        System.IntPtr intPtr;
        intPtr = default(global::System.IntPtr);
        intPtr = new global::System.IntPtr(*(int*)((nint)d + 56));
        gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle2 = gCHandle;
        return (global::System.String)gCHandle2.Target;
    }
    /// <summary>
    /// Writes through the handle at offset 72.
    /// </summary>
    public static unsafe void hlw(global::DraraDor.CDBConnection* d, string gcsUrlWebservice)
    {
        System.Runtime.InteropServices.GCHandle gCHandle;
        System.Runtime.InteropServices.GCHandle gCHandle2;
        System.IntPtr intPtr;
        intPtr = default(global::System.IntPtr);
        intPtr = new global::System.IntPtr(*(int*)((nint)d + 72));
        gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle2 = gCHandle;
        // Setting Target through the struct copy changes the shared handle entry. The int stored
        // in the object stays the same and now refers to the new string.
        gCHandle2.Target = gcsUrlWebservice;
    }
    /// <summary>
    /// Replaces the string behind offset 68, which hlu reads back.
    /// </summary>
    public static unsafe void hlx(global::DraraDor.CDBConnection* d, string gcsDatabase)
    {
        System.Runtime.InteropServices.GCHandle gCHandle;
        System.Runtime.InteropServices.GCHandle gCHandle2;
        System.IntPtr intPtr;
        intPtr = default(global::System.IntPtr);
        intPtr = new global::System.IntPtr(*(int*)((nint)d + 68));
        gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle2 = gCHandle;
        gCHandle2.Target = gcsDatabase;
    }
    /// <summary>
    /// Replaces the string behind offset 64, which hlt reads back.
    /// </summary>
    public static unsafe void hly(global::DraraDor.CDBConnection* d, string gcsServer)
    {
        System.Runtime.InteropServices.GCHandle gCHandle;
        System.Runtime.InteropServices.GCHandle gCHandle2;
        System.IntPtr intPtr;
        intPtr = default(global::System.IntPtr);
        intPtr = new global::System.IntPtr(*(int*)((nint)d + 64));
        gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle2 = gCHandle;
        gCHandle2.Target = gcsServer;
    }
    /// <summary>
    /// The setters use one 4-byte handle slot each, from offset 48 up to 72. This one writes offset
    /// 60.
    /// </summary>
    public static unsafe void hlz(global::DraraDor.CDBConnection* d, string gcsDBPassword)
    {
        System.Runtime.InteropServices.GCHandle gCHandle;
        System.Runtime.InteropServices.GCHandle gCHandle2;
        System.IntPtr intPtr;
        intPtr = default(global::System.IntPtr);
        intPtr = new global::System.IntPtr(*(int*)((nint)d + 60));
        gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle2 = gCHandle;
        gCHandle2.Target = gcsDBPassword;
    }
    /// <summary>
    /// Replaces the string behind offset 56, which hlv reads back.
    /// </summary>
    public static unsafe void hma(global::DraraDor.CDBConnection* d, string gcsDBUsername)
    {
        System.Runtime.InteropServices.GCHandle gCHandle;
        System.Runtime.InteropServices.GCHandle gCHandle2;
        System.IntPtr intPtr;
        intPtr = default(global::System.IntPtr);
        intPtr = new global::System.IntPtr(*(int*)((nint)d + 56));
        gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle2 = gCHandle;
        gCHandle2.Target = gcsDBUsername;
    }
    /// <summary>
    /// Writes through the handle slot at offset 52.
    /// </summary>
    public static unsafe void hmb(global::DraraDor.CDBConnection* d, string gcsPassword)
    {
        System.Runtime.InteropServices.GCHandle gCHandle;
        System.Runtime.InteropServices.GCHandle gCHandle2;
        System.IntPtr intPtr;
        intPtr = default(global::System.IntPtr);
        intPtr = new global::System.IntPtr(*(int*)((nint)d + 52));
        gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle2 = gCHandle;
        gCHandle2.Target = gcsPassword;
    }
    /// <summary>
    /// Writes through the handle slot at offset 48, the lowest of the slots.
    /// </summary>
    public static unsafe void hmc(global::DraraDor.CDBConnection* d, string gcsUsername)
    {
        System.Runtime.InteropServices.GCHandle gCHandle;
        System.Runtime.InteropServices.GCHandle gCHandle2;
        System.IntPtr intPtr;
        intPtr = default(global::System.IntPtr);
        intPtr = new global::System.IntPtr(*(int*)((nint)d + 48));
        gCHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle2 = gCHandle;
        gCHandle2.Target = gcsUsername;
    }
    public static unsafe int hmd(CTabCtrl* d)
    {
        // Sends message 4875 with zero parameters to the handle at offset 28 and returns the reply
        // unchanged.
        return SendMessageA(*(int*)((nint)d + 28), 4875u, 0u, 0);
    }
    /// <summary>
    /// Returns the address 4 bytes into the object as a char pointer. Nothing is read or copied.
    /// </summary>
    public static unsafe sbyte* hme(global::PRIVOTIA.CPath* d)
    {
        return (sbyte*)(nint)d + 4;
    }
    /// <summary>
    /// Binds thirteen resource IDs to embedded controls. The gaps between offsets vary, for example
    /// 192 to 340 and 588 to 704, so each offset must match the native layout exactly.
    /// </summary>
    public static unsafe void hml(CDlgMUEmployee* d, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1764, (CWnd*)((nint)d + 112));
        DDX_Control(pDX, 1765, (CWnd*)((nint)d + 192));
        DDX_Control(pDX, 1766, (CWnd*)((nint)d + 340));
        DDX_Control(pDX, 1768, (CWnd*)((nint)d + 464));
        DDX_Control(pDX, 1763, (CWnd*)((nint)d + 588));
        DDX_Control(pDX, 1769, (CWnd*)((nint)d + 704));
        DDX_Control(pDX, 1328, (CWnd*)((nint)d + 784));
        DDX_Control(pDX, 1773, (CWnd*)((nint)d + 864));
        DDX_Control(pDX, 1774, (CWnd*)((nint)d + 944));
        DDX_Control(pDX, 1772, (CWnd*)((nint)d + 1024));
        DDX_Control(pDX, 1771, (CWnd*)((nint)d + 1104));
        DDX_Control(pDX, 1856, (CWnd*)((nint)d + 1184));
        DDX_Control(pDX, 1857, (CWnd*)((nint)d + 1264));

    }
    public static unsafe void hmo(CDlgMUEmployee* d)
    {
        // Calls ies on the list box at offset 588, which hml binds to ID 1763.
        ies((CExListBox*)((nint)d + 588));

    }
    public static unsafe void hmp(CDlgMUEmployee* d)
    {
        // Sends message 240 to the handle at 892, which is 864 + 28, the control bound to ID 1773.
        // The method passes 1 to mix for the control at 340 only when the reply is exactly 1. Any
        // other reply, including 2, passes 0.
        mix((CWnd*)((nint)d + 340), (SendMessageA(*(int*)((nint)d + 892), 240u, 0u, 0) == 1) ? 1 : 0);

    }
    public static unsafe void hmq(CDlgMUEmployee* d)
    {
        // Uses the same pattern. The handle at 972 (944 + 28, ID 1774) decides the mix flag for
        // the control at 464 (ID 1768).
        mix((CWnd*)((nint)d + 464), (SendMessageA(*(int*)((nint)d + 972), 240u, 0u, 0) == 1) ? 1 : 0);

    }
    public static unsafe void hmr(CDlgMUEmployee* d)
    {
        // The handle at 1052 (1024 + 28, ID 1772) decides the flag for the control at 112 (ID
        // 1764).
        mix((CWnd*)((nint)d + 112), (SendMessageA(*(int*)((nint)d + 1052), 240u, 0u, 0) == 1) ? 1 : 0);

    }
    public static unsafe void hms(CDlgMUEmployee* d)
    {
        // The handle at 1132 (1104 + 28, ID 1771) decides the flag for the control at 192 (ID
        // 1765).
        mix((CWnd*)((nint)d + 192), (SendMessageA(*(int*)((nint)d + 1132), 240u, 0u, 0) == 1) ? 1 : 0);

    }
    public static unsafe int hmu(CDlgMUEmployee* d, tagHELPINFO* pHelpInfo)
    {
        // HandleHelpInfo sees the request first, and the handler returns whatever miv returns for
        // the dialog. The other help handlers here that use miv follow the same order.
        HandleHelpInfo(pHelpInfo);
        return miv((CWnd*)d, pHelpInfo);
    }
    public static unsafe void hmv(CDlgMUEmployee* d)
    {
        // The handle at 1212 (1184 + 28, ID 1856) decides the flag for the control at 1264 (ID
        // 1857).
        mix((CWnd*)((nint)d + 1264), (SendMessageA(*(int*)((nint)d + 1212), 240u, 0u, 0) == 1) ? 1 : 0);

    }
    public static unsafe void hna(CDlgMUTrans* d, CDataExchange* pDX)
    {
        // Binds sixteen IDs. ID 1750 at offset 120 is also the list box that hne passes to ies. ID
        // 1328 is bound here and in hml.
        DDX_Control(pDX, 1750, (CWnd*)((nint)d + 120));
        DDX_Control(pDX, 1328, (CWnd*)((nint)d + 236));
        DDX_Control(pDX, 1752, (CWnd*)((nint)d + 316));
        DDX_Control(pDX, 1753, (CWnd*)((nint)d + 396));
        DDX_Control(pDX, 1754, (CWnd*)((nint)d + 476));
        DDX_Control(pDX, 1755, (CWnd*)((nint)d + 556));
        DDX_Control(pDX, 1756, (CWnd*)((nint)d + 744));
        DDX_Control(pDX, 1757, (CWnd*)((nint)d + 868));
        DDX_Control(pDX, 1758, (CWnd*)((nint)d + 992));
        DDX_Control(pDX, 1759, (CWnd*)((nint)d + 1116));
        DDX_Control(pDX, 1760, (CWnd*)((nint)d + 1196));
        DDX_Control(pDX, 1761, (CWnd*)((nint)d + 1276));
        DDX_Control(pDX, 1762, (CWnd*)((nint)d + 1356));
        DDX_Control(pDX, 1817, (CWnd*)((nint)d + 1436));
        DDX_Control(pDX, 1825, (CWnd*)((nint)d + 1516));
        DDX_Control(pDX, 1824, (CWnd*)((nint)d + 1596));

    }
    public static unsafe void hne(CDlgMUTrans* d)
    {
        ies((CExListBox*)((nint)d + 120));

    }
    public static unsafe int hng(CDlgMUTrans* d, tagHELPINFO* pHelpInfo)
    {
        HandleHelpInfo(pHelpInfo);
        return miv((CWnd*)d, pHelpInfo);
    }
    /// <summary>
    /// Adds atr to the span when the span is non-negative and subtracts it when the span is
    /// negative. The result is multiplied by 1440 and truncated toward zero by the int cast. A span
    /// of 0.25 gives the truncation of 360 + 1440 * atr, and -0.25 gives exactly its negative. The
    /// double return value always holds a whole number.
    /// </summary>
    public static unsafe double hnj(global::ATL.COleDateTimeSpan* d)
    {
        double num;
        if (*(double*)d < 0.0)
        {
            num = -atr;
        }
        else
        {
            num = atr;
        }

        return (int)((*(double*)d + num) * 1440.0);
    }
    /// <summary>
    /// Reports whether the first mapped date value is not greater than the second. The result is
    /// marshalled as a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool hnk(global::ATL.COleDateTime* d, global::ATL.COleDateTime* date)
    {
        double num = *(double*)d;
        double num2;
        double num3;
        double num4;
        double num5;
        // Non-negative values are used as they are. A negative value v becomes ceil(v) - (v -
        // ceil(v)), which keeps the whole part and flips the sign of the fraction. For example,
        // -1.25 becomes -1 - (-0.25) = -0.75, and -1.75 becomes -0.25.
        if (num >= 0.0)
        {
            num5 = num;
        }
        else
        {
            num4 = ceil(num);
            num5 = num4 - (num - num4);
        }

        num2 = *(double*)date;
        if (num2 >= 0.0)
        {
            num3 = num2;
        }
        else
        {
            num4 = ceil(num2);
            num3 = num4 - (num2 - num4);
        }

        global::System.Int32 x;
        // Equal mapped values count as true, so a date compared with itself returns true.
        if (num5 <= num3)
        {
            x = 1;
        }
        else
        {
            x = 0;
        }

        return (global::System.Byte)x != 0;
    }
    /// <summary>
    /// Stores the minimum width and height at offsets 116 and 120. Nothing is checked, so zero or
    /// negative sizes are stored as given.
    /// </summary>
    public static unsafe void hnm(CGripDialog* d, int nMinWidth, int nMinHeight)
    {
        *(int*)((nint)d + 116) = nMinWidth;

        *(int*)((nint)d + 120) = nMinHeight;

    }
    /// <summary>
    /// Clears two 12-byte slots at offsets 24 and 36, each a double followed by an int. Returns the
    /// same pointer.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    public static unsafe global::CSheetInfo* hnn(global::CSheetInfo* d)
    {
        *(double*)((nint)d + 24) = 0.0;
        *(int*)((nint)d + 24 + 8) = 0;

        *(double*)((nint)d + 36) = 0.0;
        *(int*)((nint)d + 36 + 8) = 0;
        return d;
    }
    /// <summary>
    /// Writes the 8-byte id at offset 16, just before the first double slot.
    /// </summary>
    public static unsafe void hnp(global::CSheetInfo* d, long idEmployee)
    {
        *(long*)((nint)d + 16) = idEmployee;
    }
    /// <summary>
    /// Writing dFrom also resets the int after it to 0, the same pair that hnn clears.
    /// </summary>
    public static unsafe void hnq(global::CSheetInfo* d, double dFrom)
    {
        *(double*)((nint)d + 24) = dFrom;
        *(int*)((nint)d + 24 + 8) = 0;
    }
    /// <summary>
    /// Writes dTo and resets its trailing int, the second pair that hnn clears.
    /// </summary>
    public static unsafe void hnr(global::CSheetInfo* d, double dTo)
    {
        *(double*)((nint)d + 36) = dTo;
        *(int*)((nint)d + 36 + 8) = 0;
    }
    /// <summary>
    /// Offset 48 follows the second slot directly (36 + 12).
    /// </summary>
    public static unsafe void hns(global::CSheetInfo* d, int bIsTimesheet)
    {
        *(int*)((nint)d + 48) = bIsTimesheet;

    }
    /// <summary>
    /// The list at offset 248 is the control whose handle at 276 is checked by hoc and cleared by
    /// hoh. ID 1 is bound at offset 328.
    /// </summary>
    public static unsafe void hny(CDlgOverride* d, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1917, (CWnd*)((nint)d + 248));
        DDX_Control(pDX, 1, (CWnd*)((nint)d + 328));
        DDX_Control(pDX, 1918, (CWnd*)((nint)d + 408));
        DDX_Control(pDX, 2029, (CWnd*)((nint)d + 488));

    }
    /// <summary>
    /// Lets jqh handle the resize first. hoe is called only while the int at 276, 28 bytes into the
    /// control at 248, is non-zero.
    /// </summary>
    public static unsafe void hoc(CDlgOverride* d, uint nType, int cx, int cy)
    {
        jqh((CGripDialog*)d, nType, cx, cy);
        CDlgOverride* e = (CDlgOverride*)((nint)d + 248);
        if (e != null && *(int*)((nint)e + 28) != 0)
        {
            hoe(d);
        }

    }
    /// <summary>
    /// Unlike the other help handlers here, this one forwards to gmd with the dialog as a
    /// CContextHelpDialog instead of miv.
    /// </summary>
    public static unsafe int hog(CDlgOverride* d, tagHELPINFO* pHelpInfo)
    {
        HandleHelpInfo(pHelpInfo);
        return gmd((CContextHelpDialog*)d, pHelpInfo);
    }
    /// <summary>
    /// After mje, the method gets a count with message 4100. For each index from 0 to count - 1 it
    /// reads a value through mjv, and deletes that value when it is non-zero. The final message
    /// 4105 goes out after all indexes have been read. A count of zero or less skips the loop and
    /// sends only the final message.
    /// </summary>
    public static unsafe void hoh(CDlgOverride* d)
    {
        mje((CWnd*)d);
        global::System.Int32 num;
        global::System.Int32 num2;
        var num3 = SendMessageA(*(int*)((nint)d + 276), 4100u, 0u, 0);
        num = 0;
        if (0 < num3)
        {
            CDlgOverride* ptr = (CDlgOverride*)((nint)d + 248);
            do
            {
                // The item value is truncated to an int and used as a pointer. A zero entry is
                // skipped rather than passed to delete.
                num2 = (int)mjv((CListCtrl*)ptr, num);
                if (num2 != 0)
                {
                    delete((void*)num2);
                }

                num++;
            } while (num < num3);
        }
        SendMessageA(*(int*)((nint)d + 276), 4105u, 0u, 0);

    }
    public static unsafe int hoi(CListCtrl* d, int nItem, uint dwData)
    {
        // Forwards to mkd with nItem, 4 as the fourth argument and dwData as the last. Every other
        // argument is zero. A dwData above int.MaxValue arrives as a negative int.
        return mkd((CListCtrl*)d, nItem, 0, 4u, 0, 0, 0u, 0u, (global::System.Int32)dwData);
    }
    /// <summary>
    /// Passes the character to hoj on the same object and returns d.
    /// </summary>
    public static unsafe global::ATL.g* gpn(global::ATL.g* d, sbyte ch)
    {
        hoj((global::ATL.h*)d, ch);
        return d;
    }
    public static unsafe double hol(global::ATL.COleDateTime* d)
    {
        // Returns the first 8 bytes of the object as the raw date value.
        return *(double*)d;
    }
    public static unsafe void hop(CDlgPayment* d, CDataExchange* pDX)
    {
        // ID 1278 is bound as a control at 192 and as text at 272. ID 1276 is bound as a control
        // at 112 and as a date at 276.
        DDX_Control(pDX, 1276, (CWnd*)((nint)d + 112));
        DDX_Control(pDX, 1278, (CWnd*)((nint)d + 192));
        DDX_Text(pDX, 1278, (global::ATL.g*)((nint)d + 272));
        DDX_DateTimeCtrl(pDX, 1276, (global::ATL.COleDateTime*)((nint)d + 276));

    }
    /// <summary>
    /// Stores iah's result from the edit control at 296 into the double at 288 before miy is
    /// called.
    /// </summary>
    public static unsafe void hos(CDlgPayment* d)
    {
        *(double*)((nint)d + 288) = iah((CEditMul*)((nint)d + 296));
        miy((CDialog*)d);

    }
    public static unsafe int hot(CDlgPayment* d, tagHELPINFO* pHelpInfo)
    {
        HandleHelpInfo(pHelpInfo);
        return miv((CWnd*)d, pHelpInfo);
    }
    /// <summary>
    /// The position value is the node address. The node's first int becomes the new position,
    /// written back through rPosition. The returned pointer addresses the node's data 8 bytes in. A
    /// node whose first int is zero leaves the position at zero.
    /// </summary>
    public static unsafe global::CTextLimits** hou(fb* d, global::__POSITION** rPosition)
    {
        global::CPtrList.CNode* ptr = (global::CPtrList.CNode*)(*(int*)rPosition);
        *(int*)rPosition = *(int*)ptr;
        return (global::CTextLimits**)((nint)ptr + 8);
    }
    public static unsafe void hoz(CDlgProcessing* d, CDataExchange* pDX)
    {
        DDX_Control(pDX, 2021, (CWnd*)((nint)d + 112));
        DDX_Control(pDX, 2022, (CWnd*)((nint)d + 192));

    }
    /// <summary>
    /// After miz, stores hpc's result at 276. Only when that result is non-null does it send the
    /// result with message 368 to the handle at 140 (112 + 28) and keep the reply at 280. hpg later
    /// uses both fields. The method returns 1.
    /// </summary>
    public static unsafe int hpb(CDlgProcessing* d)
    {
        miz((CDialog*)d);
        global::HICON__* ptr = hpc(d);
        *(int*)((nint)d + 276) = (global::System.Int32)ptr;
        if (ptr != null)
        {
            global::HICON__* ptr2 = ptr;
            *(int*)((nint)d + 280) = SendMessageA(*(int*)((nint)d + 140), 368u, (uint)ptr2, 0);
        }

        mfk((CWnd*)((nint)d + 192), 5u);
        return 1;
    }
    public static unsafe void hpd(CDlgProcessing* d)
    {
    }
    public static unsafe void hpe(CDlgProcessing* d)
    {
    }
    public static unsafe void hpf(CDlgProcessing* d, uint nIDEvent)
    {
        // Timer 0 is killed before the window is shown and brought forward, so that branch runs
        // once. Any other ID only reaches mfb.
        if (nIDEvent == 0)
        {
            _ = KillTimer(*(int*)((nint)d + 28), 0u);
            mfk((CWnd*)d, 5u);
            _ = SetForegroundWindow(*(int*)((nint)d + 28));
            mgi((CWnd*)d);
            mfb((CWnd*)d);
            return;
        }

        mfb((CWnd*)d);
    }
    /// <summary>
    /// After mje, a non-zero saved reply at 280 is sent back with message 368, and then a non-zero
    /// value at 276 goes to DestroyCursor. hpb writes 280 only when hpc returned non-null, so
    /// otherwise this check relies on the field being zero.
    /// </summary>
    public static unsafe void hpg(CDlgProcessing* d)
    {
        mje((CWnd*)d);
        System.UInt32 num;
        var num2 = (global::System.UInt32)(*(int*)((nint)d + 280));
        if (num2 != 0)
        {
            _ = SendMessageA(*(int*)((nint)d + 140), 368u, num2, 0);
        }

        num = (global::System.UInt32)(*(int*)((nint)d + 276));
        if (num != 0)
        {
            _ = DestroyCursor(num);
        }

    }
    /// <summary>
    /// Ignores the timer ID and calls mfb.
    /// </summary>
    public static unsafe void hpr(CWnd* d, uint nIDEvent)
    {
        mfb(d);
    }
    /// <summary>
    /// ID 1 is bound at offset 1072, the control whose mix flag hqf sets.
    /// </summary>
    public static unsafe void hpv(CDlgProjectLink* d, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1438, (CWnd*)((nint)d + 112));
        DDX_Control(pDX, 1287, (CWnd*)((nint)d + 192));
        DDX_Control(pDX, 1290, (CWnd*)((nint)d + 272));
        DDX_Control(pDX, 1919, (CWnd*)((nint)d + 352));
        DDX_Control(pDX, 1920, (CWnd*)((nint)d + 432));
        DDX_Control(pDX, 1285, (CWnd*)((nint)d + 512));
        DDX_Control(pDX, 1284, (CWnd*)((nint)d + 592));
        DDX_Control(pDX, 1808, (CWnd*)((nint)d + 672));
        DDX_Control(pDX, 1921, (CWnd*)((nint)d + 752));
        DDX_Control(pDX, 1925, (CWnd*)((nint)d + 832));
        DDX_Control(pDX, 1, (CWnd*)((nint)d + 1072));
    }
    /// <summary>
    /// When the flag at 1152 is exactly 1, message 241 with 1 goes to the handle at 460 (ID 1920).
    /// Otherwise it goes to the handle at 540 (ID 1285). The remaining three handles always get 0,
    /// so exactly one of the four receives 1.
    /// </summary>
    public static unsafe void hqc(CDlgProjectLink* d)
    {
        if (*(int*)((nint)d + 1152) == 1)
        {
            _ = SendMessageA(*(int*)((nint)d + 460), 241u, 1u, 0);
            _ = SendMessageA(*(int*)((nint)d + 540), 241u, 0u, 0);
            _ = SendMessageA(*(int*)((nint)d + 620), 241u, 0u, 0);
            _ = SendMessageA(*(int*)((nint)d + 700), 241u, 0u, 0);
            return;
        }

        _ = SendMessageA(*(int*)((nint)d + 460), 241u, 0u, 0);
        _ = SendMessageA(*(int*)((nint)d + 540), 241u, 1u, 0);
        _ = SendMessageA(*(int*)((nint)d + 620), 241u, 0u, 0);
        _ = SendMessageA(*(int*)((nint)d + 700), 241u, 0u, 0);
    }
    /// <summary>
    /// When the flag at 1152 is 1, the controls at 112 and 192 get 0 from mfk and those at 432 and
    /// 832 get 5. The control at 1072 is enabled only if the flag at 1156 is also 1. Any other
    /// value reverses the mfk arguments and always passes 1 for 1072. hqe and then hqd run last in
    /// both cases.
    /// </summary>
    public static unsafe void hqf(CDlgProjectLink* d)
    {
        if (*(int*)((nint)d + 1152) == 1)
        {
            mfk((CWnd*)((nint)d + 112), 0u);
            mfk((CWnd*)((nint)d + 192), 0u);
            mfk((CWnd*)((nint)d + 432), (uint)5);
            mfk((CWnd*)((nint)d + 832), (uint)5);
            if (*(int*)((nint)d + 1156) == 1)
            {
                mix((CWnd*)((nint)d + 1072), 1);
            }
            else
            {
                mix((CWnd*)((nint)d + 1072), 0);
            }

        }
        else
        {
            mfk((CWnd*)((nint)d + 112), (uint)5);
            mfk((CWnd*)((nint)d + 192), (uint)5);
            mfk((CWnd*)((nint)d + 432), 0u);
            mfk((CWnd*)((nint)d + 832), 0u);
            mix((CWnd*)((nint)d + 1072), 1);
        }
        hqe(d);
        hqd(d);
    }
    /// <summary>
    /// Sends 241 with 0 to the handle at 460 and then passes 1 to hqs. hqq does the same, and hqr
    /// passes 0 instead.
    /// </summary>
    public static unsafe void hqp(CDlgProjectLink* d)
    {
        _ = SendMessageA(*(int*)((nint)d + 460), 241u, 0u, 0);
        hqs(d, 1);
    }
    public static unsafe void hqq(CDlgProjectLink* d)
    {
        _ = SendMessageA(*(int*)((nint)d + 460), 241u, 0u, 0);
        hqs(d, 1);
    }
    public static unsafe void hqr(CDlgProjectLink* d)
    {
        _ = SendMessageA(*(int*)((nint)d + 460), 241u, 0u, 0);
        hqs(d, 0);
    }
    /// <summary>
    /// Passes the same flag to mix for the controls at 112, 192 and 832. The controls at 432 and
    /// 1072 are not touched.
    /// </summary>
    public static unsafe void hqs(CDlgProjectLink* d, int bEnableCtrls)
    {
        mix((CWnd*)((nint)d + 112), bEnableCtrls);
        mix((CWnd*)((nint)d + 192), bEnableCtrls);
        mix((CWnd*)((nint)d + 832), bEnableCtrls);
    }
    public static unsafe int hqt(CDlgProjectLink* d, tagHELPINFO* pHelpInfo)
    {
        HandleHelpInfo(pHelpInfo);
        return miv((CWnd*)d, pHelpInfo);
    }
    /// <summary>
    /// Sends message 4875 to the handle at 380, which is 352 + 28, the control bound to ID 1919.
    /// The flag at 1152 becomes 1 only when the reply is exactly 1, and 0 otherwise. hqf then
    /// rearranges the controls, and *pResult is set to 0 after hqf returns.
    /// </summary>
    public static unsafe void hqu(CDlgProjectLink* d, tagNMHDR* pNMHDR, int* pResult)
    {
        if (SendMessageA(*(int*)((nint)d + 380), 4875u, 0u, 0) == 1)
        {
            *(int*)((nint)d + 1152) = 1;
        }
        else
        {
            *(int*)((nint)d + 1152) = 0;
        }

        hqf(d);
        *pResult = 0;
    }
    public static unsafe void hqv(CDlgProjectLink* d)
    {
        hqs(d, 1);
    }
    /// <summary>
    /// Runs d through gpy, then gpz, and returns gpz's result.
    /// </summary>
    public static unsafe global::ATL.g* hrc(global::ATL.g* d)
    {
        return gpz((global::ATL.g*)gpy(d));
    }
    /// <summary>
    /// A null stored interface is reported through _com_issue_error before the dereference.
    /// Otherwise the stored pointer is returned with no reference-count change. The next four
    /// accessors use the same check.
    /// </summary>
    public static unsafe global::MSXML2.IXMLDOMNode* hrf(gn* d)
    {
        if (*(int*)d == 0)
        {
            _com_issue_error(-2147467261);
        }

        return *(global::MSXML2.IXMLDOMNode**)d;
    }
    public static unsafe global::MSXML2.IXMLDOMParseError* hrh(gm* d)
    {
        if (*(int*)d == 0)
        {
            _com_issue_error(-2147467261);
        }

        return *(global::MSXML2.IXMLDOMParseError**)d;
    }
    public static unsafe global::MSPLLib.IMSProjectLink* hrj(hb* d)
    {
        if (*(int*)d == 0)
        {
            _com_issue_error(-2147467261);
        }

        return *(global::MSPLLib.IMSProjectLink**)d;
    }
    public static unsafe global::MSXML2.IXMLDOMDocument2* hrl(gb* d)
    {
        if (*(int*)d == 0)
        {
            _com_issue_error(-2147467261);
        }

        return *(global::MSXML2.IXMLDOMDocument2**)d;
    }
    public static unsafe global::MSSOAPLib30.ISoapClient* hro(gq* d)
    {
        if (*(int*)d == 0)
        {
            _com_issue_error(-2147467261);
        }

        return *(global::MSSOAPLib30.ISoapClient**)d;
    }
    /// <summary>
    /// Decrements the count at offset 8 atomically. When the count reaches zero, the method frees
    /// the string at offset 0 with SysFreeString, passes a non-zero value at offset 4 to mew,
    /// deletes the block and returns 0. Otherwise it returns the count read again from offset 8.
    /// </summary>
    public static unsafe uint hsl(global::_bstr_t.Data_t* d)
    {
        void* ptr = (void*)((nint)d + 8);
        var num = (global::System.UInt32)InterlockedDecrement((int*)ptr);
        if (num == 0)
        {
            if (d != null)
            {
                global::System.UInt32 num2;
                num2 = (global::System.UInt32)(*(int*)d);
                if (num2 != 0)
                {
                    SysFreeString(num2);
                }

                num2 = (global::System.UInt32)(*(int*)((nint)d + 4));
                if (num2 != 0)
                {
                    mew(num2);
                }

                delete((void*)d);
            }

            return 0;
        }

        return (global::System.UInt32)(*(int*)ptr);
    }
    /// <summary>
    /// A negative VariantClear result is raised through _com_issue_error. Zero or positive results
    /// return quietly.
    /// </summary>
    public static unsafe void hsn(global::_variant_t* d)
    {
        var num = VariantClear((global::tagVARIANT*)d);
        if (num < 0)
        {
            _com_issue_error(num);
            return;
        }

    }
    /// <summary>
    /// Sets the two-byte type tag to 8 and stores mkj's result for pSrc at offset 8. The old
    /// contents are not cleared first.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    public static unsafe global::_variant_t* hso(global::_variant_t* d, sbyte* pSrc)
    {
        *(global::System.Int16*)d = 8;
        *(int*)((nint)d + 8) = (int)mkj(pSrc);
        return d;
    }
    public static unsafe int hsz(global::_com_error* d)
    {
        // Returns the int at offset 4 of the error object.
        return *(int*)((nint)d + 4);
    }
    /// <summary>
    /// Releases the data through hsl and then zeroes the field, so a second call finds zero and
    /// does nothing.
    /// </summary>
    public static unsafe void htc(global::_bstr_t* d)
    {
        global::System.UInt32 num = (global::System.UInt32)(*(int*)d);
        if (num != 0)
        {
            _ = hsl((global::_bstr_t.Data_t*)num);
            *(int*)d = 0;
        }

    }
    /// <summary>
    /// Binds fourteen IDs. ID 1 sits at offset 112, and the three list boxes used by htl, htm and
    /// htn are at 832, 948 and 1064.
    /// </summary>
    public static unsafe void hti(CDlgQuickAssign* d, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1, (CWnd*)((nint)d + 112));
        DDX_Control(pDX, 1562, (CWnd*)((nint)d + 192));
        DDX_Control(pDX, 1561, (CWnd*)((nint)d + 272));
        DDX_Control(pDX, 1558, (CWnd*)((nint)d + 352));
        DDX_Control(pDX, 1557, (CWnd*)((nint)d + 432));
        DDX_Control(pDX, 1559, (CWnd*)((nint)d + 512));
        DDX_Control(pDX, 1555, (CWnd*)((nint)d + 592));
        DDX_Control(pDX, 1554, (CWnd*)((nint)d + 672));
        DDX_Control(pDX, 1556, (CWnd*)((nint)d + 752));
        DDX_Control(pDX, 1655, (CWnd*)((nint)d + 832));
        DDX_Control(pDX, 1654, (CWnd*)((nint)d + 948));
        DDX_Control(pDX, 1652, (CWnd*)((nint)d + 1064));
        DDX_Control(pDX, 1651, (CWnd*)((nint)d + 1180));
        DDX_Control(pDX, 1553, (CWnd*)((nint)d + 1260));
    }
    /// <summary>
    /// Calls ies on the list box at 1064 (ID 1652). htm and htn do the same for 948 (ID 1654) and
    /// 832 (ID 1655).
    /// </summary>
    public static unsafe void htl(CDlgQuickAssign* d)
    {
        ies((CExListBox*)((nint)d + 1064));

    }
    public static unsafe void htm(CDlgQuickAssign* d)
    {
        ies((CExListBox*)((nint)d + 948));

    }
    public static unsafe void htn(CDlgQuickAssign* d)
    {
        ies((CExListBox*)((nint)d + 832));

    }
    public static unsafe int htt(CDlgQuickAssign* d, tagHELPINFO* pHelpInfo)
    {
        HandleHelpInfo(pHelpInfo);
        return miv((CWnd*)d, pHelpInfo);
    }
    public static unsafe void htu(CDlgQuickAssign* d)
    {
        // Calls miy with the dialog and does nothing else.
        miy((CDialog*)d);
    }
    public static unsafe int htv(CDlgQuickAssign* d)
    {
        // Returns mhi's result for the dialog unchanged.
        return mhi((CWnd*)d);
    }
    public static unsafe void hua(CDlgRatesChange* d, CDataExchange* pDX)
    {
        // ID 1454 is bound as the control at 116 and as the date value at 196.
        DDX_Control(pDX, 1454, (CWnd*)((nint)d + 116));
        DDX_DateTimeCtrl(pDX, 1454, (global::ATL.COleDateTime*)((nint)d + 196));

    }
    /// <summary>
    /// huc, hud and hue write mode 1, 2 or 3 at offset 112. Only mode 3 passes 1 to mix for the
    /// control at 116, and the other two pass 0.
    /// </summary>
    public static unsafe void huc(CDlgRatesChange* d)
    {
        *(int*)((nint)d + 112) = 1;
        mix((CWnd*)((nint)d + 116), 0);

    }
    public static unsafe void hud(CDlgRatesChange* d)
    {
        *(int*)((nint)d + 112) = 2;
        mix((CWnd*)((nint)d + 116), 0);
    }
    public static unsafe void hue(CDlgRatesChange* d)
    {
        *(int*)((nint)d + 112) = 3;
        mix((CWnd*)((nint)d + 116), 1);
    }
    public static unsafe int huh(CDlgRatesChange* d, tagHELPINFO* pHelpInfo)
    {
        HandleHelpInfo(pHelpInfo);
        return miv((CWnd*)d, pHelpInfo);
    }
    public static unsafe void huk(CDlgRegister* d, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1653, (CWnd*)((nint)d + 112));
        DDX_Control(pDX, 1468, (CWnd*)((nint)d + 192));
        global::ATL.g* ptr = (global::ATL.g*)((nint)d + 272);
        DDX_Text(pDX, 1468, ptr);
        // Checks the text bound at offset 272 against a limit of 26 characters, right after
        // DDX_Text exchanges it.
        DDV_MaxChars(pDX, ptr, 26);

    }
    public static unsafe int hun(CDlgRegister* d, tagHELPINFO* pHelpInfo)
    {
        HandleHelpInfo(pHelpInfo);
        return miv((CWnd*)d, pHelpInfo);
    }
    public static unsafe void huu(CDlgReplaceReport* d, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1907, (CWnd*)((nint)d + 112));
    }
    /// <summary>
    /// After miz, passes the int at offset 192 to mgw for the control at 112 (ID 1907) and returns
    /// 1.
    /// </summary>
    public static unsafe int huw(CDlgReplaceReport* d)
    {
        miz((CDialog*)d);
        mgw((CWnd*)((nint)d + 112), *(int*)((nint)d + 192));
        return 1;
    }
    /// <summary>
    /// The five button handlers each pass one fixed code to mjm: 7, 100, 6, 101 and 2 in turn.
    /// </summary>
    public static unsafe void hux(CDlgReplaceReport* d)
    {
        mjm((CDialog*)d, 7);

    }
    public static unsafe void huy(CDlgReplaceReport* d)
    {
        mjm((CDialog*)d, 100);
    }
    public static unsafe void huz(CDlgReplaceReport* d)
    {
        mjm((CDialog*)d, 6);
    }
    public static unsafe void hva(CDlgReplaceReport* d)
    {
        mjm((CDialog*)d, 101);

    }
    public static unsafe void hvb(CDlgReplaceReport* d)
    {
        mjm((CDialog*)d, 2);

    }
    public static unsafe void hvg(CDlgReportProperties* d, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1842, (CWnd*)((nint)d + 192));
        DDX_Control(pDX, 1843, (CWnd*)((nint)d + 272));
        DDX_Control(pDX, 1846, (CWnd*)((nint)d + 352));
        DDX_Control(pDX, 1848, (CWnd*)((nint)d + 460));
        DDX_Control(pDX, 1845, (CWnd*)((nint)d + 540));
        DDX_Control(pDX, 1849, (CWnd*)((nint)d + 620));
        DDX_Control(pDX, 1287, (CWnd*)((nint)d + 700));

    }
    public static unsafe int hvn(CDlgReportProperties* d, tagHELPINFO* pHelpInfo)
    {
        HandleHelpInfo(pHelpInfo);
        return miv((CWnd*)d, pHelpInfo);
    }
    public static unsafe void hvs(CDlgReportSecurity* d, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1850, (CWnd*)((nint)d + 120));
        DDX_Control(pDX, 1851, (CWnd*)((nint)d + 236));
    }
    /// <summary>
    /// hvx and hvz both call hwb, but swap which of the list boxes at 120 and 236 is passed first.
    /// hvy and hwa do the same with hwc.
    /// </summary>
    public static unsafe void hvx(CDlgReportSecurity* d)
    {
        hwb(d, (CExListBox*)((nint)d + 120), (CExListBox*)((nint)d + 236));
    }
    public static unsafe void hvy(CDlgReportSecurity* d)
    {
        hwc(d, (CExListBox*)((nint)d + 120), (CExListBox*)((nint)d + 236));
    }
    public static unsafe void hvz(CDlgReportSecurity* d)
    {
        hwb(d, (CExListBox*)((nint)d + 236), (CExListBox*)((nint)d + 120));
    }
    public static unsafe void hwa(CDlgReportSecurity* d)
    {
        hwc(d, (CExListBox*)((nint)d + 236), (CExListBox*)((nint)d + 120));
    }
    public static unsafe int hwd(CDlgReportSecurity* d, tagHELPINFO* pHelpInfo)
    {
        HandleHelpInfo(pHelpInfo);
        return miv((CWnd*)d, pHelpInfo);
    }
    /// <summary>
    /// Reads the 64-bit value at offset 7472 of the application object.
    /// </summary>
    public static unsafe long hwe(CProApp* d)
    {
        return *(long*)((nint)d + 7472);
    }
    public static unsafe void hwi(CCrv_report_viewer* d)
    {
        // Calls mel with the viewer as a CWnd.
        mel((CWnd*)d);
    }
    public static unsafe void hwl(CDlgReportViewer* d, CDataExchange* pDX)
    {
        DDX_Control(pDX, 2007, (CWnd*)((nint)d + 112));

    }
    /// <summary>
    /// Ignores the side and the rectangle and calls only mfb.
    /// </summary>
    public static unsafe void hwn(CDlgReportViewer* d, uint fwSide, tagRECT* pRect)
    {
        mfb((CWnd*)d);
    }
    public static unsafe void hwz(CDlgSaveLoadFilter* d, CDataExchange* pDX)
    {
        // Binds ID 1080 to the control at offset 124.
        DDX_Control(pDX, 1080, (CWnd*)((nint)d + 124));
    }
    /// <summary>
    /// Calls miz before hxf and always returns 1.
    /// </summary>
    public static unsafe int hxb(CDlgSaveLoadFilter* d)
    {
        miz((CDialog*)d);
        hxf(d);
        return 1;
    }
    public static unsafe int hxd(CDlgSaveLoadFilter* d, tagHELPINFO* pHelpInfo)
    {
        HandleHelpInfo(pHelpInfo);
        return miv((CWnd*)d, pHelpInfo);
    }
}
