/*
 * Static handlers for MFC dialogs and wrapped controls. Each takes the object as a raw pointer `d`
 * and reads or writes its fields by byte offset. The window handle sits 28 bytes into every window
 * object and is passed to SendMessageA or PostMessageA. Several edit and combo wrappers catch
 * navigation keys in their message pre-filter and forward them to the parent window as message
 * 1027, with the key code and the original lParam. The combo, list box, list control and estimate
 * collection wrappers keep heap values in a CPtrList: nodes hold next at +0, previous at +4 and
 * data at +8, and the list head is 4 bytes into the list. Each wrapper deletes these values before
 * it empties the list.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module
{
    /// <summary>
    /// Binds six controls stored 80 bytes apart (offsets 232 to 632) to their dialog IDs. It then
    /// exchanges the strings at 712 and 716 with edits 1082 and 1083, and rejects either one if it
    /// is longer than 250 characters.
    /// </summary>
    public static unsafe void hxj(CDlgSearch* d, CDataExchange* pDX)
    {
      DDX_Control(pDX, 1070, (CWnd*)((nint)d + 232));
      DDX_Control(pDX, 1076, (CWnd*)((nint)d + 312));
      DDX_Control(pDX, 1071, (CWnd*)((nint)d + 392));
      DDX_Control(pDX, 1075, (CWnd*)((nint)d + 472));
      DDX_Control(pDX, 1083, (CWnd*)((nint)d + 552));
      DDX_Control(pDX, 1082, (CWnd*)((nint)d + 632));
      // Edit 1082 is bound as a control object at 632 and also as the text value here, so both
      // describe the same window.
      ATL.g* activityId = (ATL.g*)((nint)d + 712);
      DDX_Text(pDX, 1082, activityId);
      DDV_MaxChars(pDX, activityId, 250);
      ATL.g* resourceId = (ATL.g*)((nint)d + 716);
      DDX_Text(pDX, 1083, resourceId);
      DDV_MaxChars(pDX, resourceId, 250);
    }
    /// <summary>
    /// Selects the option with ID 1073 through the shared routine hxq.
    /// </summary>
    public static unsafe void hxo(CDlgSearch* d)
    {
      hxq(d, 1);
    }
    /// <summary>
    /// Selects the option with ID 1074 through the shared routine hxq.
    /// </summary>
    public static unsafe void hxp(CDlgSearch* d)
    {
      hxq(d, 0);
    }
    /// <summary>
    /// Keeps buttons 1073 and 1074 mutually exclusive: it checks one, unchecks the other and
    /// records the choice at offset 112 (1 means 1073, 0 means 1074), so later code can read the
    /// choice without querying the buttons.
    /// </summary>
    public static unsafe void hxq(CDlgSearch* d, int bCheck)
    {
      CButton* activityOption = (CButton*)mgt((CWnd*)d, 1073);
      CButton* resourceOption = (CButton*)mgt((CWnd*)d, 1074);
      if (bCheck != 0)
      {
        SendMessageA(*(int*)((nint)activityOption + 28), 241u, 1u, 0); // BM_SETCHECK
        SendMessageA(*(int*)((nint)resourceOption + 28), 241u, 0u, 0);
        *(int*)((nint)d + 112) = 1;
      }
      else
      {
        SendMessageA(*(int*)((nint)activityOption + 28), 241u, 0u, 0);
        SendMessageA(*(int*)((nint)resourceOption + 28), 241u, 1u, 0);
        *(int*)((nint)d + 112) = 0;
      }
    }
    /// <summary>
    /// Calls HandleHelpInfo before handing the same help request to the base handler miv, whose
    /// value is returned unchanged.
    /// </summary>
    public static unsafe int hxt(CDlgSearch* d, tagHELPINFO* pHelpInfo)
    {
      HandleHelpInfo(pHelpInfo);
      return miv((CWnd*)d, pHelpInfo);
    }

    /// <summary>
    /// The list control at 112 is bound by ID, so its handle ends up at 112 + 28 = 140. The step
    /// handlers below send list messages to that handle.
    /// </summary>
    public static unsafe void hxx(CDlgSteps* d, CDataExchange* pDX)
    {
      DDX_Control(pDX, 1086, (CWnd*)((nint)d + 112));
    }
    /// <summary>
    /// Calls hyi only when the embedded list has a live window handle, then calls mje. The pointer
    /// test always passes because it is a field address, so the handle test alone decides.
    /// </summary>
    public static unsafe void hya(CDlgSteps* d)
    {
      CDlgSteps* list = (CDlgSteps*)((nint)d + 112);
      if (list != null && *(int*)((nint)list + 28) != 0)
      {
        hyi(d);
      }
      mje((CWnd*)d);
    }
    /// <summary>
    /// Unlike hya, calls hyi with no handle check, then calls mfb.
    /// </summary>
    public static unsafe void hyb(CDlgSteps* d)
    {
      hyi(d);
      mfb((CWnd*)d);
    }
    /// <summary>
    /// LVM_GETNEXTITEM with start -1 and LVNI_SELECTED returns the first selected row, or -1 if
    /// there is none. Adding 1 turns "none" into 0. Example: row 4 selected gives next = 5 and
    /// selected = 4, then mku is asked to act on row 5.
    /// </summary>
    public static unsafe void hyc(CDlgSteps* d)
    {
      int next = SendMessageA(*(int*)((nint)d + 140), 4108u, uint.MaxValue, 2) + 1; // LVM_GETNEXTITEM, LVNI_SELECTED
      if (next != 0)
      {
        uint selected = (uint)(next - 1);
        // The result of this second query is discarded, and the target row is computed from the
        // first query only.
        SendMessageA(*(int*)((nint)d + 140), 4108u, selected, 2);
        if ((int)selected != SendMessageA(*(int*)((nint)d + 140), 4100u, 0u, 0)) // LVM_GETITEMCOUNT
        {
          mku((CListCtrl*)((nint)d + 112), (int)selected + 1, 3u, 3u);
        }
      }
    }
    /// <summary>
    /// Mirror of hyc for the row above. With row 0 selected, nothing happens because there is no
    /// previous row; with row 3 selected, mku gets row 2.
    /// </summary>
    public static unsafe void hyd(CDlgSteps* d)
    {
      int next = SendMessageA(*(int*)((nint)d + 140), 4108u, uint.MaxValue, 2) + 1;
      if (next != 0)
      {
        uint selected = (uint)(next - 1);
        SendMessageA(*(int*)((nint)d + 140), 4108u, selected, 2);
        if (selected != 0u)
          mku((CListCtrl*)((nint)d + 112), (int)selected - 1, 3u, 3u);
      }
    }
    /// <summary>
    /// Takes the first selected row (skipping when none is selected) and passes it to mkv with 1.
    /// </summary>
    public static unsafe void hyf(CDlgSteps* d)
    {
      int next = SendMessageA(*(int*)((nint)d + 140), 4108u, uint.MaxValue, 2) + 1;
      if (next != 0)
      {
        uint selected = (uint)(next - 1);
        SendMessageA(*(int*)((nint)d + 140), 4108u, selected, 2);
        mkv((CListCtrl*)((nint)d + 112), (int)selected, 1);
      }
    }
    /// <summary>
    /// The date/time picker 1084 is bound as a control at 112, and its value is exchanged with the
    /// COleDateTime at 192.
    /// </summary>
    public static unsafe void hym(CDlgTimeEntryMove* d, CDataExchange* pDX)
    {
      DDX_Control(pDX, 1084, (CWnd*)((nint)d + 112));
      DDX_DateTimeCtrl(pDX, 1084, (ATL.COleDateTime*)((nint)d + 192));
    }
    /// <summary>
    /// The base exchange gmb runs first, then static 1346 is bound to the field at 116.
    /// </summary>
    public unsafe static void hyr(CDlgTip* d, CDataExchange* pDX)
    {
      gmb((CContextHelpDialog*)d, pDX);
      DDX_Control(pDX, 1346, (CWnd*)((nint)d + 116));
    }
    /// <summary>
    /// Gives control 1346 stock object 0 as its background brush. Every other control gets the
    /// brush chosen by the base handler mgs.
    /// </summary>
    public unsafe static HBRUSH__* hyt(CDlgTip* d, CDC* pDC, CWnd* pWnd, uint nCtlColor)
    {
      if (mfj(pWnd) == 1346)
        return (HBRUSH__*)GetStockObject(0); // WHITE_BRUSH
      return mgs((CWnd*)d, pDC, pWnd, nCtlColor);
    }
    /// <summary>
    /// On close, stores whether checkbox 1347 is checked (as 1 or 0) and stores the tip index from
    /// offset 208 in the options object. It then calls mgb on the GDI object at 196 only if that
    /// object's handle at +4 is set, and finishes with mhi.
    /// </summary>
    public unsafe static int hyw(CDlgTip* d)
    {
      if (mjt((CWnd*)d, 1347) != 0u)
        kfg(GetOptions(), 1);
      else
        kfg(GetOptions(), 0);
      int tipIndex = *(int*)((nint)d + 208);
      kfh(GetOptions(), tipIndex);
      CGdiObject* gdiObject = (CGdiObject*)((nint)d + 196);
      if (gdiObject != null
           && *(int*)((nint)gdiObject + 4) != 0)
      {
        mgb(gdiObject);
      }
      return mhi((CWnd*)d);
    }
    /// <summary>
    /// Stores the stock object handle in the wrapper's handle field at +4 and returns 1 on success,
    /// 0 when GetStockObject returned 0.
    /// </summary>
    public unsafe static int hyy(CGdiObject* d, int nIndex)
    {
      int result;

      int handle = (int)GetStockObject(nIndex);
      *(int*)((nint)d + 4) = handle;
      if (handle != 0)
        result = 1;
      else
        result = 0;
      return result;
    }
    /// <summary>
    /// MSG fields are read at +4 (message), +8 (wParam) and +12 (lParam). Tab, Enter, Left and
    /// Right key-downs go to the parent as message 1027. Returning 1 keeps the edit from also
    /// processing them. Any other message falls through to mgu.
    /// </summary>
    public unsafe static int hzd(CEditCombo* d, tagMSG* pMsg)
    {
      if (*(int*)((nint)pMsg + 4) == 256) // WM_KEYDOWN
      {
        switch (*(int*)((nint)pMsg + 8))
        {
          case 9:
          case 13:
          case 37:
          case 39:
            SendMessageA(*(int*)((nint)mfa(GetParent(*(int*)((nint)d + 28))) + 28),
                             1027u,
                             (uint)(*(int*)((nint)pMsg + 8)),
                             *(int*)((nint)pMsg + 12));
            return 1;
          default:
            break;
        }
      }
      return mgu((CWnd*)d, pMsg);
    }
    
    /// <summary>
    /// Same forwarding as hzd, but with Up and Down in place of Left and Right, so this field
    /// passes vertical moves to its parent.
    /// </summary>
    public unsafe static int hzj(CEditDate* d, tagMSG* pMsg)
    {
      if (*(int*)((nint)pMsg + 4) == 256) // WM_KEYDOWN
      {
        switch (*(int*)((nint)pMsg + 8))
        {
          case 9:
          case 13:
          case 38:
          case 40:
            SendMessageA(
              *(int*)((nint)mfa(GetParent(*(int*)((nint)d + 28))) + 28),
              1027u,
              (uint)(*(int*)((nint)pMsg + 8)),
              *(int*)((nint)pMsg + 12));
            return 1;
          default:
            break;
        }
      }
      return mgu((CWnd*)d, pMsg);
    }

    /// <summary>
    /// If this control has the focus, iap runs first so the value at 128 is refreshed. The returned
    /// pointer is stored in the control; the caller does not own it.
    /// </summary>
    public unsafe static sbyte* iag(CEditMul* d)
    {

      if ( (nint)mfa(GetFocus()) == (nint)d )
        iap(d);
      return (sbyte*)*(int*)((nint)d + 128);
    }
    public unsafe static void iai(CEditMul* d, uint nFlags, CPoint point)
    {
      glb((CWnd*)d, nFlags, point);
    }
    /// <summary>
    /// After the base focus handler, clears the flag at 120. For types 2 and 4 it calls iaf,
    /// selects the text from 0 to 65535 (the whole content) and scrolls the caret into view.
    /// </summary>
    public unsafe static void iaj(CEditMul* d, CWnd* pOldWnd)
    {
      mib((CWnd*)d, pOldWnd);
      *(int*)((nint)d + 120) = 0;
      int type = *(int*)((nint)d + 124);
      if ( type == 2 || type == 4 )
      {
        iaf(d);
        SendMessageA(*(int*)((nint)d + 28), 177u, 0u, 65535); // EM_SETSEL
        SendMessageA(*(int*)((nint)d + 28), 183u, 0u, 0);     // EM_SCROLLCARET
      }
    }
    /// <summary>
    /// The flag at 112 controls whether Tab, Enter, Up and Down escape to the parent. The flag at
    /// 140 tracks whether Backspace is held down between its key-down and key-up.
    /// </summary>
    public unsafe static int iak(CEditMul* d, tagMSG* pMsg)
    {
      int wParam = *(int*)((nint)pMsg + 8);

      switch ( *(int*)((nint)pMsg + 4) )
      {
        case 256: // WM_KEYDOWN
          switch ( wParam )
          {
            case 8:
              *(int*)((nint)d + 140) = 1;
              break;
            case 9:
            case 13:
              if ( *(int*)((nint)d + 112) != 0 )
              {
                SendMessageA(*(int*)((nint)mfa(GetParent(*(int*)((nint)d + 28))) + 28),
                               1027u,
                               (uint)wParam,
                               *(int*)((nint)pMsg + 12));
                return 1;
              }
              break;
            case 38:
              if ( SendMessageA(*(int*)((nint)d + 28), 201u, uint.MaxValue, 0) == 0
                  && *(int*)((nint)d + 112) != 0 )
              {
                SendMessageA(*(int*)((nint)mfa(GetParent(*(int*)((nint)d + 28))) + 28), 1027u, (uint)wParam, *(int*)((nint)pMsg + 12));
                return 1;
              }
              break;
            case 40:
              int lineCount = SendMessageA(*(int*)((nint)d + 28), 186u, 0u, 0); // EM_GETLINECOUNT
              if ( SendMessageA(*(int*)((nint)d + 28), 201u, uint.MaxValue, 0) == lineCount - 1
                  && *(int*)((nint)d + 112) != 0 )
              {
                SendMessageA(*(int*)((nint)mfa(GetParent(*(int*)((nint)d + 28))) + 28), 1027u, (uint)wParam, *(int*)((nint)pMsg + 12));
                return 1;
              }
              break;
            default:
              break;
          }
          break;
        
        // Every key-up, not only Backspace, posts 1072 (wParam 1) and 1077 (wParam set to this
        // edit's handle) to the parent. Posting queues them instead of running the parent's code
        // inside this filter.
        case 257: // WM_KEYUP
          if ( wParam == 8 )
            *(int*)((nint)d + 140) = 0;
          PostMessageA(*(int*)((nint)mfa(GetParent(*(int*)((nint)d + 28))) + 28), 1072u, 1u, 0);
          int hWnd = *(int*)((nint)d + 28);
          PostMessageA(*(int*)((nint)mfa(GetParent(hWnd)) + 28), 1077u, (uint)hWnd, 0);
          break;
        // iav decides whether the character is allowed; an accepted one sets the flag at 116. A
        // rejected character is swallowed by returning 1, unless Backspace is held (flag 140 = 1).
        // This keeps deletion working even when iav rejects code 8.
        case 258: // WM_CHAR
          int rejected;
          if ( iav(d, (sbyte)wParam) == 1 )
          {
            rejected = 0;
            *(int*)((nint)d + 116) = 1;
          }
          else
          {
            rejected = 1;
          }
          if ( *(int*)((nint)d + 140) != 1 && rejected != 0 )
            return 1;
          break;
        default:
          break;
      }
      return mgu((CWnd*)d, pMsg);
    }
    public unsafe static HBRUSH__* ian(CEditMul* d, CDC* pDC, CWnd* pWnd, uint nCtlColor)
    {
      return mgs((CWnd*)d, pDC, pWnd, nCtlColor);
    }
    /// <summary>
    /// After the window is created, applies the same text limit rule as iar: 15 characters for
    /// types 2, 4 and 8, otherwise limit 0. iar may run before the window exists, so the limit must
    /// be applied again here.
    /// </summary>
    public unsafe static int iaq(CEditMul* d, sbyte* lpszClassName, sbyte* lpszWindowName, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, uint nID, CCreateContext* pContext)
    {
      int result;

      result = mih((CWnd*)d, lpszClassName, lpszWindowName, dwStyle, rect, pParentWnd, nID, pContext);
      switch ( *(int*)((nint)d + 124) )
      {
        case 2:
        case 4:
        case 8:
          SendMessageA(*(int*)((nint)d + 28), 197u, 15u, 0); // EM_LIMITTEXT
          break;
        default:
          SendMessageA(*(int*)((nint)d + 28), 197u, 0u, 0);
          break;
      }
      return result;
    }
    /// <summary>
    /// Records the type at 124 and, only if the window already exists, sends the matching
    /// EM_LIMITTEXT. Without a window the limit waits for iaq.
    /// </summary>
    public static unsafe void iar(CEditMul* d, int aType)
    {
      int hWnd;

      *(int*)((nint)d + 124) = aType;
      switch ( aType )
      {
        case 2:
        case 4:
        case 8:
          hWnd = *(int*)((nint)d + 28);
          if ( hWnd != 0 )
            SendMessageA(hWnd, 197u, 15u, 0);
          break;
        default:
          hWnd = *(int*)((nint)d + 28);
          if ( hWnd != 0 )
            SendMessageA(hWnd, 197u, 0u, 0);
          break;
      }
    }
    public unsafe static void iba(CWnd* d, uint nFlags, CPoint point)
    {
      mfb(d);
    }
    public unsafe static void ibn(hq* d)
    {
      mfx((CPtrList *)d);
    }
    public unsafe static void ibo(hs* d)
    {
      mfx((CPtrList *)d);
    }
    /// <summary>
    /// Walks from the head at +4, reading each next pointer before freeing the current estimate.
    /// Each nonzero estimate is cleaned by ibk and deleted, then mgn empties the list. The
    /// collection owns its estimates.
    /// </summary>
    public unsafe static void ibq(CEstimates* d)
    {
      __POSITION* position = *(__POSITION**)((nint)d + 4);
      if ( position != null )
      {
        do
        {
          __POSITION* current = position;
          position = *(__POSITION**)position;
          int estimate = *(int*)((nint)current + 8);
          if ( estimate != 0 )
          {
            ibk(estimate);
            delete(estimate);
          }
        }
        while ( position != null );
      }
      mgn((CPtrList *)d);
    }
    /// <summary>
    /// Allocates 64 bytes and builds them with ibj. If ibj throws, the finally block frees the raw
    /// memory because constructed is still false.
    /// </summary>
    public unsafe static CEstimate* ibr(CEstimates* d, long qwID, sbyte* sType, sbyte* sName, double dStart, double dFinish, int iLevel, int iExpandType)
    {
      CEstimate* estimate = null;
      int memory = (int)@new(64u);
      bool constructed = false;
      try
      {
        if ( memory != 0 )
          estimate = ibj(memory);
        constructed = true;
      }
      finally
      {
        if ( !constructed )
          delete(memory);
      }
      *(long*)estimate = qwID;
      // A null type or name is copied with length 0, so strlen is never called on null.
      gkh((ATL.h*)((nint)estimate + 8), sType, sType == null ? 0 : (int)strlen(sType));
      gkh((ATL.h*)((nint)estimate + 12), sName, sName == null ? 0 : (int)strlen(sName));
      *(double*)((nint)estimate + 16) = dStart;
      *(int*)((nint)estimate + 24) = 0;
      *(double*)((nint)estimate + 28) = dFinish;
      *(int*)((nint)estimate + 36) = 0;
      *(int*)((nint)estimate + 44) = iLevel;
      *(int*)((nint)estimate + 40) = iExpandType;
      mfy((CPtrList *)d, (void *)estimate);
      return estimate;
    }
    /// <summary>
    /// Widens the start/finish span of pEstimate with every entry of the same level in the unbroken
    /// run around it. The run stops in each direction at the first entry with a lower level value;
    /// deeper entries are skipped but do not stop it. Example: with levels [1,2,2,3,2,1] and the
    /// entry at index 2, the forward pass checks 2, 3 (skipped) and 4 and stops at 5; the backward
    /// pass checks 2 and 1 and stops at 0. The span covers indexes 1, 2 and 4.
    /// </summary>
    public unsafe static void ibt(CEstimates* d, CEstimate* pEstimate, double* pdStart, double* pdFinish)
    {
      int level = *(int*)((nint)pEstimate + 44);
      *pdStart = *(double*)((nint)pEstimate + 16);
      *pdFinish = *(double*)((nint)pEstimate + 28);

      // Looking up the position of pEstimate and reading its data at +8 returns pEstimate itself,
      // so each pass starts with the entry's own values.
      CEstimate* next = *(CEstimate**)((nint)mld((CPtrList*)d, (void*)pEstimate, null) + 8);
      __POSITION* position = mld((CPtrList*)d, (void*)next, null);
      if ( position != null )
      {
        do
        {
          __POSITION* current = position;
          position = *(__POSITION**)position;
          next = *(CEstimate**)((nint)current + 8);
          int nextLevel = *(int*)((nint)next + 44);
          if ( nextLevel < level )
            break;
          if ( nextLevel == level )
          {
            if ( *(double*)((nint)next + 16) < *pdStart )
              *pdStart = *(double*)((nint)next + 16);
            if ( *(double*)((nint)next + 28) > *pdFinish )
              *pdFinish = *(double*)((nint)next + 28);
          }
        }
        while ( position != null );
      }
      CEstimate* previous = *(CEstimate**)((nint)mld((CPtrList*)d, (void*)pEstimate, null) + 8);
      position = mld((CPtrList*)d, (void*)previous, null);
      if ( position != null )
      {
        do
        {
          __POSITION* current = position;
          // The backward pass follows the previous pointer at +4 instead of next at +0.
          position = *(__POSITION**)((nint)position + 4);
          previous = *(CEstimate**)((nint)current + 8);
          int previousLevel = *(int*)((nint)previous + 44);
          if ( previousLevel < level )
            break;
          if ( previousLevel == level )
          {
            if ( *(double*)((nint)previous + 16) < *pdStart )
              *pdStart = *(double*)((nint)previous + 16);
            if ( *(double*)((nint)previous + 28) > *pdFinish )
              *pdFinish = *(double*)((nint)previous + 28);
          }
        }
        while ( position != null );
      }
    }
    /// <summary>
    /// Linear search from the head; returns the zero-based position, or -1 when pEstimate is not in
    /// the list or the list is empty.
    /// </summary>
    public unsafe static int ibu(CEstimates* d, CEstimate* pEstimate)
    {
      int index = 0;
      __POSITION* position = *(__POSITION**)((nint)d + 4);
      while ( position != null )
      {
        __POSITION* current = position;
        position = *(__POSITION**)position;
        if ( *(CEstimate**)((nint)current + 8) == pEstimate )
          return index;
        index = index + 1;
      }
      return -1;
    }
    

    /// <summary>
    /// Returns 1 without drawing anything on pDC.
    /// </summary>
    public static unsafe int icd(CExButton* d, CDC* pDC)
    {
      return 1;
    }
    /// <summary>
    /// Marks the button as pressed (byte 105) only when bit 128 is set in the style at 88. icg
    /// reads this mark on release.
    /// </summary>
    public static unsafe void icf(CExButton* d, uint nFlags, CPoint point)
    {
      if ( (*(int*)((nint)d + 88) & 128) != 0 )
        *(sbyte*)((nint)d + 105) = 1;
      gle((CWnd *)d, nFlags, point);
    }
    /// <summary>
    /// A release that follows a marked press sends WM_COMMAND to the parent, with wParam set to the
    /// control ID truncated to 16 bits and lParam set to this button's handle. It then clears the
    /// mark and repaints the whole button with erase. When bit 128 is clear, only the base handler
    /// runs.
    /// </summary>
    public static unsafe void icg(CExButton* d, uint nFlags, CPoint point)
    {
      if ( (*(int*)((nint)d + 88) & 128) != 0 )
      {
        if ( *(byte*)((nint)d + 105) == 1 )
        {
          int hWnd = *(int*)((nint)d + 28);
          CWnd* parent = mfa(GetParent(hWnd));
          uint id = (ushort)mfj((CWnd*)d);
          SendMessageA(*(int*)((nint)parent + 28),
                           273u, // WM_COMMAND
                           id,
                           hWnd);
        }
        *(sbyte*)((nint)d + 105) = 0;
        InvalidateRect(*(int*)((nint)d + 28), null, 1);
      }
      glb((CWnd *)d, nFlags, point);
    }
    /// <summary>
    /// Sends a left-button-down with zero flags and point (0,0) to this button's own window.
    /// </summary>
    public static unsafe void ici(CExButton* d)
    {
      SendMessageA(*(int*)((nint)d + 28), 513u, 0u, 0); // WM_LBUTTONDOWN
    }
    /// <summary>
    /// Sets the flag at 84 before adding; the return value is the new item's index from
    /// CB_ADDSTRING.
    /// </summary>
    public static unsafe int icp(CExComboBox* d, sbyte* lpszString)
    {
      *(int*)((nint)d + 84) = 1;
      return SendMessageA(*(int*)((nint)d + 28), 323u, 0u, (int)lpszString); // CB_ADDSTRING
    }
    /// <summary>
    /// Caches the requested selection at 88 only when the box has items. An empty box records and
    /// returns -1 instead of sending CB_SETCURSEL.
    /// </summary>
    public static unsafe int icq(CExComboBox* d, int nSelect)
    {
      if ( SendMessageA(*(int*)((nint)d + 28), 326u, 0u, 0) != 0 ) // CB_GETCOUNT
      {
        *(int*)((nint)d + 88) = nSelect;
        return SendMessageA(*(int*)((nint)d + 28), 334u, (uint)nSelect, 0); // CB_SETCURSEL
      }
      else
      {
        *(int*)((nint)d + 88) = -1;
        return -1;
      }
    }
    public static unsafe int icr(CExComboBox* d)
    {
      return *(int*)((nint)d + 88);
    }
    /// <summary>
    /// On any key-down, the flag at 80 becomes 1 for Delete (46) or Backspace (8) and 0 for any
    /// other key. The message then always continues to mgu.
    /// </summary>
    public static unsafe int ict(CExComboBox* d, tagMSG* pMsg)
    {
      if (*(int*)((nint)pMsg + 4) == 256)
      {
        switch ( (uint)(*(int*)((nint)pMsg + 8)) )
        {
          case 46u:
          case 8u:
            *(int*)((nint)d + 80) = 1;
            break;
          default:
            *(int*)((nint)d + 80) = 0;
            break;
        }
      }
      return mgu((CWnd*)d, pMsg);
    }
    /// <summary>
    /// Refreshes the cached selection at 88 from the control. The returned value is always 0, not
    /// the selection.
    /// </summary>
    public static unsafe int icx(CExComboBox* d)
    {
      int result;

      result = 0;
      *(int*)((nint)d + 88) = SendMessageA(
                                *(int*)((nint)d + 28),
                                327u, // CB_GETCURSEL
                                0u,
                                0);
      return result;
    }
    /// <summary>
    /// Calls icu only when the box has at least one item.
    /// </summary>
    public static unsafe void icy(CExComboBox* d)
    {
      if ( SendMessageA(*(int*)((nint)d + 28), 326u, 0u, 0) > 0 )
        icu(d);
    }
    /// <summary>
    /// The 64-bit value does not fit in the 32-bit item data, so it is copied to an 8-byte block.
    /// The block's pointer is stored as item data and also added to the list at 96, so idc can free
    /// it later.
    /// </summary>
    public static unsafe void ida(CExComboBox* d, int iIndex, long qwItemData)
    {
      long* itemData = (long*)@new(8u);
      *itemData = qwItemData;
      mfy((CPtrList*)((nint)d + 96), (void *)itemData);
      SendMessageA(*(int*)((nint)d + 28),
                       337u, // CB_SETITEMDATA
                       (uint)iIndex,
                       (int)itemData);
    }
    /// <summary>
    /// Empties the control and resets the cached selection to -1 before freeing the item data
    /// blocks. This order keeps items from pointing at freed memory while they still exist.
    /// </summary>
    public static unsafe void idb(CExComboBox* d)
    {
      SendMessageA(*(int*)((nint)d + 28), 331u, 0u, 0); // CB_RESETCONTENT
      *(int*)((nint)d + 88) = -1;
      idc(d);
    }
    public static unsafe void idc(CExComboBox* d)
    {
      // 100 is the head of the list at 96. Each stored block is deleted, then mgn empties the list
      // itself.
      __POSITION* position = *(__POSITION**)((nint)d + 100);
      if ( position != null )
      {
        do
        {
          __POSITION* current = position;
          position = *(__POSITION**)position;
          delete(*(int*)((nint)current + 8));
        }
        while ( position != null );
      }
      mgn((CPtrList*)((nint)d + 96));
    }
    /// <summary>
    /// Packs both 16-bit values into lParam with the end in the high word. Example: start 2 and end
    /// 5 give 0x00050002; -1 becomes 0xFFFF.
    /// </summary>
    public static unsafe int idd(CComboBox* d, int nStartChar, int nEndChar)
    {
      return SendMessageA(*(int*)((nint)d + 28),
                           322u, // CB_SETEDITSEL
                           0u,
                           (ushort)nEndChar << 16 | (ushort)nStartChar);
    }
    public static unsafe void idh(CExDataForm* d, CDataExchange* pDX)
    {
    }
    public static unsafe void idj(CExDataForm* d)
    {
      *(int*)((nint)d + 148) = 1;
    }
    /// <summary>
    /// Returns the address of the field at 152, not its value.
    /// </summary>
    public static unsafe int idl(CExDataForm* d, uint wParam, int lParam)
    {
      return (int)((nint)d + 152);
    }
    public static unsafe int idm(CExDataForm* d, uint wParam, int lParam)
    {
      return *(int*)((nint)d + 148);
    }
    /// <summary>
    /// Passes handle 0 when d is null, otherwise the form's own window handle.
    /// </summary>
    public static unsafe int ids(CExDataForm* d, uint wParam, int lParam)
    {
      int hWnd = 0;
      if ( d != null )
        hWnd = *(int*)((nint)d + 28);
      return HandleHelpHitTest(hWnd, wParam, lParam);
    }
    /// <summary>
    /// Returns 0 when mlh succeeds, because ~(-1) is 0, and -1 when mlh returns -1.
    /// </summary>
    public static unsafe int idt(CExDataForm* d, tagCREATESTRUCTA* lpCreateStruct)
    {
      int result;

      result = -1;
      if ( mlh((CFormView*)d, lpCreateStruct) != -1 )
        result = ~result;
      return result;
    }
    public static unsafe void idu(CExDataForm* d)
    {
      mez((CFormView*)d);
    }
    /// <summary>
    /// Stores wParam in the field at 148 that idj sets and idm reads, and returns the same value.
    /// </summary>
    public static unsafe int idv(CExDataForm* d, uint wParam, int lParam)
    {
      *(int*)((nint)d + 148) = (int)wParam;
      return (int)wParam;
    }
    public static unsafe void ieb(CExDateTimeCtrl* d)
    {
      iec(d);
      mla((CWnd*)d);
    }
    public static unsafe void iei(CExGridCtrl* d, uint nFlags, CPoint point)
    {
    }
    /// <summary>
    /// Row count is read from 168 and column count from 176. Every cell keeps its other state bits
    /// while bit 8 is set for read-only or cleared otherwise. Example: state 3 becomes 11 when
    /// read-only and stays 3 when not.
    /// </summary>
    public static unsafe void iej(CExGridCtrl* d, int bReadOnly)
    {
      int rowCount = *(int*)((nint)d + 168);
      int columnCount = *(int*)((nint)d + 176);
      for ( int row = 0; row < rowCount; row++ )
      {
        for ( int column = 0; column < columnCount; column++ )
        {
          uint state = jmv((CGridCtrl*)d, row, column);
          jmu((CGridCtrl*)d, row, column, bReadOnly == 0 ? state & ~8u : state | 8u);
        }
      }
    }
    public static unsafe void iek(CExGridCtrl* d, uint nFlags, CPoint point)
    {
      jnv((CGridCtrl*)d, nFlags, point);
    }
    /// <summary>
    /// After jlj handles the cell change, sends 1093 to the parent with the cell's first int as
    /// wParam and its second int as lParam.
    /// </summary>
    public static unsafe void iel(CExGridCtrl* d, CCellID* currentCell)
    {
      jlj((CGridCtrl*)d, currentCell);
      SendMessageA(*(int*)((nint)mfa(GetParent(*(int*)((nint)d + 28))) + 28),
                       1093u,
                       (uint)(*(int*)currentCell),
                       *(int*)((nint)currentCell + 4));
    }
    public static unsafe void ier(CExListBox* d, CButton* pButton)
    {
      *(CButton**)((nint)d + 112) = pButton;
    }
    public static unsafe void iet(CExListBox* d)
    {
      ieq(d);
    }
    /// <summary>
    /// Returns 0 when an item has no data block. Otherwise it reads the 64-bit value that iew
    /// stored.
    /// </summary>
    public static unsafe long iev(CExListBox* d, int iIndex)
    {
      long* itemData = (long*)SendMessageA(*(int*)((nint)d + 28), 409u, (uint)iIndex, 0); // LB_GETITEMDATA
      if ( itemData == null )
        return 0L;
      return *itemData;
    }
    /// <summary>
    /// Same 8-byte boxing as the combo wrapper; here the block list is at 80.
    /// </summary>
    public static unsafe void iew(CExListBox* d, int iIndex, long qwItemData)
    {
      long* itemData = (long*)@new(8u);
      *itemData = qwItemData;
      mfy((CPtrList*)((nint)d + 80), (void *)itemData);
      SendMessageA(*(int*)((nint)d + 28),
                         410u, // LB_SETITEMDATA
                         (uint)iIndex,
                         (int)itemData);
    }
    /// <summary>
    /// Boxes the value like iew, then calls mkd with mask 4 and the block pointer as the item's
    /// data.
    /// </summary>
    public static unsafe void ifd(CExListCtrl* d, int iIndex, long qwItemData)
    {
      long* itemData = (long*)@new(8u);
      *itemData = qwItemData;
      mfy((CPtrList*)((nint)d + 80), (void *)itemData);
      mkd((CListCtrl*)d, iIndex, 0, 4u, null, 0, 0u, 0u, (int)itemData);
    }
    /// <summary>
    /// Frees the data blocks before LVM_DELETEALLITEMS and returns that message's result.
    /// </summary>
    public static unsafe int ife(CExListCtrl* d)
    {
      iff(d);
      return SendMessageA(*(int*)((nint)d + 28), 4105u, 0u, 0); // LVM_DELETEALLITEMS
    }
    public static unsafe void iff(CExListCtrl* d)
    {
      // The head of the list at 80 is at 84. Each block is deleted, then mgn empties the list.
      __POSITION* position = *(__POSITION**)((nint)d + 84);
      if ( position != null )
      {
        do
        {
          __POSITION* current = position;
          position = *(__POSITION**)position;
          delete(*(int*)((nint)current + 8));
        }
        while ( position != null );
      }
      mgn((CPtrList*)((nint)d + 80));
    }
    /// <summary>
    /// The slot's first int holds a GCHandle value; it is freed and set to 0. Always returns 1.
    /// </summary>
    public static unsafe int ifg(CExListView* d, bv* gcRs, int iItemIndex)
    {
      GCHandle handle = (GCHandle)new IntPtr(*(int*)gcRs);
      handle.Free();
      *(int*)gcRs = 0;
      return 1;
    }

    public static unsafe void ifh(CExListView *d)
    {
    }
    public static unsafe void ifk(hy* d)
    {
      mfx((CPtrList*)d);
    }
    public static unsafe void ifl(hz* d)
    {
      mfx((CPtrList*)d);
    }
    /// <summary>
    /// Fills the client rectangle and then sets its top edge (RECT +4) to 25.
    /// </summary>
    public static unsafe void ifr(CExListView* d, tagRECT* pRect)
    {
      GetClientRect(*(int*)((nint)d + 28), pRect);
      *(int*)((nint)pRect + 4) = 25;
    }
    public static unsafe void ift(CExListView* d, int iIndex)
    {
      mku((CListCtrl*)((nint)d + 84), iIndex, 3u, 3u);
    }
    public static unsafe void ifu(CExListView* d, int iIndex)
    {
      mku((CListCtrl*)((nint)d + 84), iIndex, 0u, 3u);
    }
    public static unsafe void ifv(CExListView* d)
    {
      // The embedded list sits at 84, so its window handle is at 84 + 28 = 112.
      int count = SendMessageA(*(int*)((nint)d + 112),
                           4100u, // LVM_GETITEMCOUNT
                           0u,
                           0);
      for ( int index = 0; index < count; index++ )
      {
        ifu(d, index);
      }
    }
    public static unsafe int ifw(CExListView* d)
    {
      return SendMessageA(*(int*)((nint)d + 112),
                           4108u,
                           uint.MaxValue,
                           2);
    }
    /// <summary>
    /// The count comes from the header returned by miu. Column 0 is deleted that many times because
    /// the remaining columns shift down after each delete. Example: 3 columns means three deletes
    /// at index 0.
    /// </summary>
    public static unsafe void ify(CExListView* d)
    {
      CListCtrl* list = (CListCtrl*)((nint)d + 84);
      int count = SendMessageA(
                 *(int*)((nint)miu(list) + 28),
                 4608u, // HDM_GETITEMCOUNT
                 0u,
                 0);
      if ( 0 < count )
      {
        uint remaining = (uint)count;
        do
        {
          SendMessageA(
            *(int*)((nint)list + 28),
            4124u, // LVM_DELETECOLUMN
            0u,
            0);
          --remaining;
        }
        while ( remaining > 0u );
      }
    }
    public static unsafe int iga(CExListView* d)
    {
      return SendMessageA(*(int*)((nint)mjs(*(int*)((nint)GetMainWindow() + 212),
                                       1,
                                       0) + 28),
                           1042u,
                           0u,
                           0);
    }
    public static unsafe int igb(CExListView* d)
    {
      igc(d);
      return mhi((CWnd*)d);
    }
    /// <summary>
    /// Empties the collection at 268, then walks every selected row. Each LVM_GETNEXTITEM starts
    /// after the current row, and the walk stops when the query returns -1 (next becomes 0). The
    /// 64-bit ID at +8 of each row's data is added unless it is -1.
    /// </summary>
    public static unsafe int igd(CExListView* d, uint wParam, int lParam)
    {
      co* selection = (co*)((nint)d + 268);
      gyx(selection);
      CListCtrl* list = (CListCtrl*)((nint)d + 84);
      int next = SendMessageA(*(int*)((nint)list + 28), 4108u, uint.MaxValue, 2) + 1;
      while ( next != 0 )
      {
        uint item = (uint)(next - 1);
        next = SendMessageA(*(int*)((nint)list + 28),
                                 4108u,
                                 item,
                                 2) + 1;
        long* rowId = (long*)((nint)mjv(list, (int)item) + 8);
        if (*rowId != -1L)
          gyw(selection, rowId);
      }
      return 1;
    }

    /// <summary>
    /// Returns 0 when the main window's pair at 1752/1756 is (10,1) or (3,3), otherwise 1.
    /// </summary>
    public static unsafe int ige(CExListView* d, uint wParam, int lParam)
    {
      int v4 = *(int*)((nint)GetMainWindow() + 1752);
      int v3 = *(int*)((nint)GetMainWindow() + 1756);
      if ( (v4 == 10 && v3 == 1) || (v4 == 3 && v3 == 3) )
        return 0;
      return 1;
    }
    /// <summary>
    /// Returns 0 without work when the mode at 376 is 1 and juw is 2 or 3, or when the mode is 0
    /// and juw is 3. Otherwise igg runs between mhe and mhf on the main window, and the two calls
    /// stay paired around it.
    /// </summary>
    public static unsafe int igf(CExListView* d, uint wParam, int lParam)
    {
      int v3 = *(int*)((nint)d + 376);
      int v4 = juw(GetMainWindow());
      
      if ( v3 == 1
          ? v4 == 2 || v4 == 3
          : v3 == 0 && v4 == 3 )
      {
        return 0;
      }
      mhe((CCmdTarget*)GetMainWindow());
      igg(d);
      mhf((CCmdTarget*)GetMainWindow());
      return 1;
    }
    /// <summary>
    /// Uses the same (10,1) and (3,3) check as ige; otherwise returns 1 only when the field at 280
    /// is nonzero.
    /// </summary>
    public static unsafe int igh(CExListView* d, uint wParam, int lParam)
    {
      int result;

      int v4 = *(int*)((nint)GetMainWindow() + 1752);
      int v5 = *(int*)((nint)GetMainWindow() + 1756);
      if ( (v4 == 10 && v5 == 1) || (v4 == 3 && v5 == 3) )
      {
        return 0;
      }
      int v8 = *(int*)((nint)d + 280);
      result = v8 == 0 ? 0 : 1;
      return result;
    }
    public static unsafe int igj(CExListView* d, uint wParam, int lParam)
    {
      igc(d);
      return 1;
    }
}
