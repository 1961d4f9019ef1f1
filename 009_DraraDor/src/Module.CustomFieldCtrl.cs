/*
 * Wrappers and handlers for MFC-style window, list, string and archive objects, reached through
 * raw pointer offsets and centred on a custom-field control. Many wrappers forward to a shared
 * helper or send one Win32 message to the window handle stored at offset 28. The string helpers
 * treat the pointer in a string's first field as a character buffer that follows a 16-byte
 * CStringData header, and they grow or unshare that buffer before writes. The custom-field control
 * keeps its item count at offset 176 and its scroll position at 312. Its scroll, tab and focus
 * handlers update these and then redo layout through gnv, gnq and gnt.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ATL;

internal partial class Module
{
	public static unsafe void gic(CFormView* d)
	{
		mej((CScrollView*)d);
	}

	public static unsafe void gid(CSSListbar* d)
	{
		mel((CWnd*)d);
	}

	public static unsafe void gig(CALBView* d, CDataExchange* pDX)
	{
		// Binds dialog control id 1006 to the window object embedded at offset 148 of the view.
		DDX_Control(pDX, 1006, (CWnd*)((int)d + 148));
	}

	public static unsafe void gik(CALBView* d)
	{
	}

	public static unsafe void gim(CSSGroup* d)
	{
		mes((COleDispatchDriver*)d);
	}

	public static unsafe void gio(CSSListItem* d)
	{
		mes((COleDispatchDriver*)d);
	}

	public static unsafe void gir(CSSListItemsCollection* d)
	{
		mes((COleDispatchDriver*)d);
	}

	public static unsafe void gis(CSSGroupsCollection* d)
	{
		mes((COleDispatchDriver*)d);
	}

	/// <summary>
	/// Accessibility queries on the form view go unchanged to the CWnd helpers mer, meq, mep, men
	/// and meo; giv passes varChild first.
	/// </summary>
	public static unsafe int giu(CFormView* d, int xLeft, int yTop, tagVARIANT* pvarChild)
	{
		return mer((CWnd*)d, xLeft, yTop, pvarChild);
	}

	public static unsafe int giv(CFormView* d, int* pxLeft, int* pyTop, int* pcxWidth, int* pcyHeight, tagVARIANT varChild)
	{
		return meq((CWnd*)d, varChild, pxLeft, pyTop, pcxWidth, pcyHeight);
	}

	public static unsafe int giw(CFormView* d, tagVARIANT varChild, ushort** pszName)
	{
		return mep((CWnd*)d, varChild, pszName);
	}

	public static unsafe int gix(CFormView* d, tagVARIANT varChild, IDispatch** ppdispChild)
	{
		return men((CWnd*)d, varChild, ppdispChild);
	}

	/// <summary>
	/// The count comes from meo, and the call always reports success by returning 0.
	/// </summary>
	public static unsafe int giy(CFormView* d, int* pcountChildren)
	{
		*pcountChildren = meo((CWnd*)d);
		return 0;
	}

	public static unsafe void giz(CWnd* d)
	{
		// Offset 28 holds the window handle; 1 enables the window, and gja passes 0 to disable it.
		EnableWindow(*(int*)((int)d + 28), 1);
	}

	public static unsafe void gja(CWnd* d)
	{
		EnableWindow(*(int*)((int)d + 28), 0);
	}

	public static unsafe void gjc(CObject* d, CArchive* ar)
	{
	}

	public static unsafe sbyte* gjg(h* d)
	{
		// The string's first field points straight at its characters, so it is returned as is.
		return (sbyte*)(*(int*)d);
	}

	public static unsafe void gjh(COleVariant* d)
	{
		VariantClear((tagVARIANT*)d);
	}

	public static unsafe void gji(CWnd* d, tagRECT* lpRect, int bRepaint)
	{
		// The rectangle is four ints: left, top, right, bottom. They become a position and a size;
		// for example, (10, 20, 110, 70) gives left 10, top 20, width 100 and height 50.
		int top = *(int*)((int)lpRect + 4);
		int left = *(int*)lpRect;
		gji(d, left, top, *(int*)((int)lpRect + 8) - left, *(int*)((int)lpRect + 12) - top, bRepaint);
	}

	public static unsafe void gjj(CWnd* d, CDataExchange* pDX)
	{
	}

	public static unsafe void gjk(void* p)
	{
		delete(p);
	}

	public static unsafe void gjl(COleDispatchDriver* d)
	{
		mes(d);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static unsafe bool gjs(g* d, void* pv)
	{
		bool result = false;
		// A non-null pointer whose high 16 bits are all zero is read as a string id in its low
		// word; any real pointer falls through and returns false.
		if (pv != null && ((int)pv & -65536) == 0)
		{
			ushort stringId = (ushort)((int)pv);
			HINSTANCE__* instance = AfxFindStringResourceHandle(stringId);
			if (instance != null)
			{
				// The string loads only when some module holds that id, but the method still
				// returns true, so a missing id yields no text yet counts as handled.
				gjt(d, instance, (uint)stringId);
			}
			result = true;
		}
		return result;
	}

	public static unsafe int gjt(g* d, uint nID)
	{
		// Returns 0 without touching d when no module holds that string id.
		HINSTANCE__* instance = AfxFindStringResourceHandle(nID);
		if (instance == null)
		{
			return 0;
		}
		return gjt(d, instance, nID);
	}

	public static unsafe ATLSTRINGRESOURCEIMAGE* gju(HINSTANCE__* hInstance, uint id)
	{
		// String ids are grouped in blocks of 16, so id 35 looks up block (35 >> 4) + 1 = 3; gjv
		// then receives both the block and the full id.
		HRSRC__* hRsrc = FindResourceA(hInstance, (ushort)((id >> 4) + 1), 6);
		if (hRsrc == null)
		{
			return null;
		}
		return gjv(hInstance, hRsrc, id);
	}

	public static uint gjx()
	{
		return 3u;
	}

	public static unsafe sbyte* gjz(h* d, int nMinBufferLength)
	{
		// The CStringData header sits 16 bytes before the character pointer held in the string's
		// first field.
		CStringData* data = (CStringData*)(*(int*)d - 16);
		// Calls gkb when the capacity is below the request or when more than one string refers to
		// this buffer. The caller may then write into the returned pointer. Example: capacity 10
		// with a request of 20 triggers gkb.
		if (data->nAllocLength - nMinBufferLength < 0 || data->nRefs > 1)
		{
			gkb(d, nMinBufferLength);
		}
		return (sbyte*)(*(int*)d);
	}

	public static unsafe sbyte* gka(h* d, int nLength)
	{
		CStringData* data = (CStringData*)(*(int*)d - 16);
		// Uses the same test as gjz: a capacity shortfall or a shared buffer sends the string
		// through gkb before the pointer is returned.
		if (data->nAllocLength - nLength < 0 || data->nRefs > 1)
		{
			gkb(d, nLength);
		}
		return (sbyte*)(*(int*)d);
	}

	public static unsafe void gkb(h* d, int nLength)
	{
		CStringData* data = (CStringData*)(*(int*)d - 16);
		// The target size is never below the current data length, so existing characters are kept.
		int newLength = data->nDataLength;
		if (newLength > nLength)
		{
			nLength = newLength;
		}
		// A shared buffer goes to gkc instead of being grown in place.
		if (data->nRefs > 1)
		{
			gkc(d, nLength);
		}
		else
		{
			int allocLength = data->nAllocLength;
			// Nothing happens when the unshared buffer is already large enough.
			if (allocLength < nLength)
			{
				newLength = allocLength;
				// Small buffers double and buffers over 1024 grow by 1024; the result is raised to
				// the request if still short. Examples: capacity 100 needing 150 gives 200,
				// capacity 100 needing 500 gives 500, and capacity 2000 needing 2500 gives 3024.
				if (newLength > 1024)
				{
					newLength += 1024;
				}
				else
				{
					newLength <<= 1;
				}
				if (newLength < nLength)
				{
					newLength = nLength;
				}
				gkf(d, newLength);
			}
		}
	}

	public static void gkd()
	{
		// Passes the one code that gke turns into a memory exception.
		gke(-2147024882);
	}

	public static void gke(int hr)
	{
		// Only this code raises a memory exception; every other code becomes an OLE exception
		// carrying hr.
		if (hr == -2147024882)
		{
			AfxThrowMemoryException();
		}
		else
		{
			AfxThrowOleException(hr);
		}
	}

	[SpecialName]
	public static unsafe g* gkg(g* d, sbyte* pszSrc)
	{
		// A null source counts as length 0 and is not passed to strlen.
		int nLength = ((pszSrc != null) ? ((int)strlen(pszSrc)) : 0);
		gkh((h*)d, pszSrc, nLength);
		return d;
	}

	public static unsafe void gkh(h* d, sbyte* pszSrc)
	{
		int nLength = ((pszSrc != null) ? ((int)strlen(pszSrc)) : 0);
		gkh(d, pszSrc, nLength);
	}

	[SpecialName]
	public static unsafe g* gjq(g* d, g* strSrc)
	{
		// d is pointed at the character area 16 bytes past whatever header gkj returns for the
		// source's header.
		CStringData* data = gkj((CStringData*)(*(int*)strSrc - 16));
		*(int*)d = (int)data + 16;
		return d;
	}

	[SpecialName]
	public unsafe static h* gjr(h* d, h* strSrc)
	{
		CStringData* data = (CStringData*)(*(int*)strSrc - 16);
		*(int*)d = (int)((int)gkj(data) + 16);
		return d;
	}

	[SpecialName]
	public static unsafe g* gkg(g* d, g* strSrc)
	{
		// Assignment from another string goes through gkk; returning d allows chained assignment.
		gkk((h*)d, (h*)strSrc);
		return d;
	}

	public static unsafe void gkt(CChildSplitter* d, uint nFlags, CPoint point)
	{
		*(int*)((int)d + 96) = 1;
		// The flag at offset 96 is set before capture. SetCapture returns the previous capture
		// owner's handle, and that handle is passed to mfa.
		mfa(SetCapture(*(int*)((int)d + 28)));
		// The client rectangle is stored in the object at offset 100 and then passed through mfi,
		// mfh (together with the value at offset 80) and gkw.
		tagRECT* lpRect = (tagRECT*)((int)d + 100);
		GetClientRect(*(int*)((int)d + 28), lpRect);
		mfi((CWnd*)d, lpRect);
		mfh(*(int*)((int)d + 80), lpRect);
		gkw(d, lpRect, 0);
		// The base handler gle runs last with the original flags and point.
		gle((CWnd*)d, nFlags, point);
	}

	public static unsafe int gkx(CChildSplitter* d, CWnd* pWnd, uint nHitTest, uint message)
	{
		sbyte* lpCursorName;
		sbyte* lpCursorName2;
		// The value at offset 84 picks one of two id pairs. Each pair holds a module cursor
		// resource and a predefined cursor used when the module lacks that resource.
		if (*(int*)((int)d + 84) == 1)
		{
			lpCursorName = (sbyte*)30980;
			lpCursorName2 = (sbyte*)32644;
		}
		else
		{
			lpCursorName = (sbyte*)30981;
			lpCursorName2 = (sbyte*)32645;
		}
		// The module instance is read from offset 12 of the module state.
		HICON__* cursor = LoadCursorA(*(int*)((int)AfxGetModuleState() + 12), lpCursorName);
		HICON__* hCursor = cursor;
		if (cursor == null)
		{
			// Fallback: loads a predefined cursor by passing a null instance.
			cursor = LoadCursorA(0, lpCursorName2);
		}
		SetCursor(cursor);
		// Only a cursor loaded from the module is destroyed after being set; the fallback cursor
		// never reaches DestroyCursor.
		if (hCursor != null)
		{
			DestroyCursor(hCursor);
		}
		return 1;
	}

	public static unsafe int gkz(CWnd* d, CDC* pDC)
	{
		return mfb(d);
	}

	public static unsafe void gla(CWnd* d, uint nFlags, CPoint point)
	{
		mfb(d);
	}

	public static unsafe void glb(CWnd* d, uint nFlags, CPoint point)
	{
		mfb(d);
	}

	public static unsafe int glc(CWnd* d, uint message, uint wParam, int lParam)
	{
		return SendMessageA(*(int*)((int)d + 28), message, wParam, lParam);
	}

	public static unsafe HWND__* gld(CWnd* d)
	{
		int result;
		// A null window yields a null handle instead of a read at offset 28.
		if (d == null)
		{
			result = 0;
		}
		else
		{
			int hWnd = *(int*)((int)d + 28);
			result = hWnd;
		}
		return (HWND__*)result;
	}

	public static unsafe void gle(CWnd* d, uint nFlags, CPoint point)
	{
		mfb(d);
	}

	public static unsafe CWinApp* AfxGetApp()
	{
		// The application object is the pointer at offset 4 of the current module state.
		return (CWinApp*)(*(int*)((int)AfxGetModuleState() + 4));
	}

	public static unsafe void glj(z* d)
	{
		// Walks nodes from the head at offset 4. Each node's first field is the next link, and its
		// element lives at offset 8.
		z.CNode* node = (z.CNode*)(*(int*)((int)d + 4));
		if (node != null)
		{
			do
			{
				// gjf runs on each node's element before the nodes are dropped.
				gjf((g*)((int)node + 8));
				node = (z.CNode*)(*(int*)node);
			}
			while (node != null);
		}
		*(int*)((int)d + 12) = 0;
		*(int*)((int)d + 16) = 0;
		*(int*)((int)d + 8) = 0;
		*(int*)((int)d + 4) = 0;
		// After the head, tail and count fields are zeroed, mfl frees the block chain at offset 20
		// and its pointer is cleared.
		mfl(*(int*)((int)d + 20));
		*(int*)((int)d + 20) = 0;
	}

	public static unsafe void glm(aa* d)
	{
		aa.CNode* node = (aa.CNode*)(*(int*)((int)d + 4));
		if (node != null)
		{
			do
			{
				// Elements of this list get no per-node cleanup; the walk only follows the links
				// before the same reset as glj.
				node = (aa.CNode*)(*(int*)node);
			}
			while (node != null);
		}
		*(int*)((int)d + 12) = 0;
		*(int*)((int)d + 16) = 0;
		*(int*)((int)d + 8) = 0;
		*(int*)((int)d + 4) = 0;
		mfl(*(int*)((int)d + 20));
		*(int*)((int)d + 20) = 0;
	}

	public static unsafe void SerializeElements(CArchive* ar, int* pElements, int nCount)
	{
		// Bit 1 at offset 24 of the archive chooses the direction: when it is clear the elements
		// go to mfp, and when it is set they go to mfo.
		if ((~(*(int*)((int)ar + 24)) & 1) != 0)
		{
			uint remaining = (uint)nCount;
			int* current = pElements;
			// A zero count moves nothing.
			if (remaining != 0)
			{
				uint chunk;
				do
				{
					// Chunks are capped at 536870911 ints so the byte count chunk * 4, at most
					// 2147483644, fits in a signed int. Example: 600000000 ints go as 536870911
					// and then 63129089.
					chunk = ((remaining >= 536870911) ? 536870911 : remaining);
					mfp(ar, current, chunk << 2);
					remaining -= chunk;
					current = (int*)((int)(chunk * 4) + (int)current);
				}
				while (remaining > 0);
			}
		}
		else
		{
			uint remaining = (uint)nCount;
			int* current = pElements;
			if (remaining != 0)
			{
				uint chunk;
				do
				{
					chunk = ((remaining >= 536870911) ? 536870911 : remaining);
					uint byteCount = chunk * 4;
					mfo(ar, current, byteCount);
					remaining -= chunk;
					current = (int*)((int)byteCount + (int)current);
				}
				while (remaining > 0);
			}
		}
	}

	public static unsafe void* gln(g* d, uint nFlags)
	{
		// gjf runs first. Bit 1 of nFlags decides whether the memory is also freed, and d is
		// returned either way.
		gjf(d);
		if ((nFlags & 1) != 0)
		{
			delete(d);
		}
		return d;
	}

	public static unsafe void glw(CContextHelpDialog* d, [MarshalAs(UnmanagedType.U1)] bool bUseContextMenu)
	{
		*(sbyte*)((int)d + 112) = (bUseContextMenu ? ((sbyte)1) : ((sbyte)0));
	}

	public static unsafe void gmb(CContextHelpDialog* d, CDataExchange* pDX)
	{
	}

	public static unsafe int gme(CContextHelpDialog* d, uint wParam, int lParam)
	{
		int hWnd;
		// A null dialog passes handle 0 to HandleHelpHitTest.
		if (d == null)
		{
			hWnd = 0;
		}
		else
		{
			hWnd = *(int*)((int)d + 28);
		}
		return HandleHelpHitTest(hWnd, wParam, lParam);
	}

	public static unsafe void gmg(CContextHelpDialog* d)
	{
		SendMessageA(*(int*)((int)d + 28), 274u, 61824u, 0);
	}

	[SpecialName]
	public static unsafe CCustFldItemValue* gmm(CCustFldItemValue* d, CCustFldItemValue* Other)
	{
		// Copies the string at offset 20 through gkk, then the byte at 24, the int at 16 and the
		// 64-bit value at 8; d is returned for chained assignment.
		gkk((h*)((int)d + 20), (h*)((int)Other + 20));
		*(sbyte*)((int)d + 24) = *(sbyte*)((int)Other + 24);
		*(int*)((int)d + 16) = *(int*)((int)Other + 16);
		*(long*)((int)d + 8) = *(long*)((int)Other + 8);
		return d;
	}

	public static unsafe void gmr(aj* d)
	{
		mfx((CPtrList*)d);
	}

	public static unsafe void gms(ak* d)
	{
		mfx((CPtrList*)d);
	}

	public static unsafe void gmt(al* d)
	{
		mfx((CPtrList*)d);
	}

	public static unsafe void gmu(am* d)
	{
		mfx((CPtrList*)d);
	}

	public static unsafe void gmx(CCustFldItem* d, sbyte cControlType)
	{
		// Only these five codes are kept. Any other value is stored as 65, so offset 28 always
		// holds one of the five.
		if (cControlType == 68 || cControlType == 78 || cControlType == 65 || cControlType == 88 || cControlType == 77)
		{
			*(sbyte*)((int)d + 28) = cControlType;
		}
		else
		{
			*(sbyte*)((int)d + 28) = 65;
		}
	}

	public static unsafe void gmy(CCustFldItem* d)
	{
		// gmz runs before gna empties the value list.
		gmz(d);
		gna(d);
	}

	public static unsafe void gna(CCustFldItem* d)
	{
		// The next link is read first. Each non-zero value at offset 8 gets gjf and is then
		// deleted, and zero entries are skipped.
		__POSITION* position = (__POSITION*)(*(int*)((int)d + 108));
		if (position != null)
		{
			do
			{
				__POSITION* current = position;
				position = (__POSITION*)(*(int*)position);
				int value = *(int*)((int)current + 8);
				if (value != 0)
				{
					gjf(value);
					delete((void*)value);
				}
			}
			while (position != null);
		}
		// Once every value is freed, mgn runs on the list object at offset 104, whose head at 108
		// the loop walked.
		mgn((CPtrList*)((int)d + 104));
	}

	public static unsafe __POSITION* gnb(CCustFldItem* d, CCustFldItemValue* pValue)
	{
		// Allocates 32 bytes for a copy of pValue built by gml. If gml throws, the finally block
		// frees the memory; a failed allocation gives a null element.
		int memory = (int)@new(32u);
		bool constructed = false;
		CCustFldItemValue* pNewElement;
		try
		{
			if (memory != 0)
			{
				pNewElement = gml(memory, pValue);
			}
			else
			{
				pNewElement = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)memory);
			}
		}
		// The new element is appended to the list at offset 36, and its position is returned.
		return mfy((CPtrList*)((int)d + 36), pNewElement);
	}

	public static unsafe void gng(ap* d)
	{
		mfx((CPtrList*)d);
	}

	public static unsafe void gnh(aq* d)
	{
		mfx((CPtrList*)d);
	}

	public static unsafe void gnm(CCustomFieldCtrl* d, uint nType, int cx, int cy)
	{
		mfb((CWnd*)d);
		// gpc runs only when the object at offset 84 has a non-zero handle at its own offset 28.
		CCustomFieldCtrl* scrollBar = (CCustomFieldCtrl*)((int)d + 84);
		if (scrollBar != null && *(int*)((int)scrollBar + 28) != 0)
		{
			gpc(d);
		}
	}

	public static unsafe void gnp(CCustomFieldCtrl* d)
	{
		CCustomFieldCtrl* scrollBar = (CCustomFieldCtrl*)((int)d + 84);
		if (scrollBar != null && *(int*)((int)scrollBar + 28) != 0)
		{
			// Offset 176 holds the item count, and offset 112 the handle that receives the scroll
			// calls.
			int itemCount = *(int*)((int)d + 176);
			// With no items, the range and position are 0 and EnableScrollBar gets flag 3.
			// Otherwise the range is 1 to itemCount starting at 1; for example, 5 items give 1 to
			// 5.
			if (itemCount == 0)
			{
				SetScrollRange(*(int*)((int)d + 112), 2, 0, 0, 0);
				SetScrollPos(*(int*)((int)d + 112), 2, 0, 0);
				EnableScrollBar(*(int*)((int)d + 112), 2u, 3u);
			}
			else
			{
				SetScrollRange(*(int*)((int)d + 112), 2, 1, itemCount, 0);
				SetScrollPos(*(int*)((int)d + 112), 2, 1, 0);
				// Flag 0 comes before flag 1, matching what gnt does at position 1.
				EnableScrollBar(*(int*)((int)d + 112), 2u, 0u);
				EnableScrollBar(*(int*)((int)d + 112), 2u, 1u);
			}
		}
	}

	public static unsafe void gnq(CCustomFieldCtrl* d)
	{
		// Resets the scroll bar, lays out from position 1, sets position 1 without redraw when
		// there are items, and lets gnq(d, true) finish.
		int itemCount = *(int*)((int)d + 176);
		gnp(d);
		gnv(d, 1u);
		if (itemCount > 0)
		{
			gnt(d, 1, *(int*)((int)d + 176), 0);
		}
		gnq(d, true);
	}

	public static unsafe void gns(CCustomFieldCtrl* d, uint nSBCode, uint nPos, CScrollBar* pScrollBar)
	{
		// Positions run from 1 to the item count. Example: at 2, code 2 gives 0, which is clamped
		// to 1; code 3 at 4 of 5 gives 6, which is clamped to 5.
		int position = GetScrollPos(*(int*)((int)d + 112), 2);
		int itemCount = *(int*)((int)d + 176);
		uint oldPosition = (uint)position;
		switch (nSBCode)
		{
		case 0u:
			if (position > 1)
			{
				position--;
			}
			break;
		case 1u:
			if (position < itemCount)
			{
				position++;
			}
			break;
		case 2u:
			position -= 2;
			if (position < 1)
			{
				position = 1;
			}
			break;
		case 3u:
			position += 2;
			if (position > itemCount)
			{
				position = itemCount;
			}
			break;
		case 4u:
			position = (int)nPos;
			break;
		case 5u:
		{
			// Code 5 hands the live thumb position to goy and returns before any scroll or layout
			// update.
			int trackPosition = (int)nPos;
			goy(d, trackPosition);
			return;
		}
		case 6u:
			position = 1;
			break;
		case 7u:
			position = itemCount;
			break;
		}
		// Codes not listed keep the position but still run goz and gnt.
		goz(d);
		gnt(d, position, itemCount, 1);
		// gnv and gnq run only when the position changed, so clicks at an end skip the relayout.
		if (position != (int)oldPosition)
		{
			gnv(d, (uint)position);
			gnq(d, true);
		}
	}

	public static unsafe void gnt(CCustomFieldCtrl* d, int nPos, int lItemCount, int bRedraw)
	{
		// Both arrows are enabled with flag 0. Position 1 then adds flag 1 and the last position
		// adds flag 2; with a single item both calls apply.
		SetScrollPos(*(int*)((int)d + 112), 2, nPos, bRedraw);
		EnableScrollBar(*(int*)((int)d + 112), 2u, 0u);
		if (nPos == 1)
		{
			EnableScrollBar(*(int*)((int)d + 112), 2u, 1u);
		}
		if (nPos == lItemCount)
		{
			EnableScrollBar(*(int*)((int)d + 112), 2u, 2u);
		}
	}

	public static unsafe void gnv(CCustomFieldCtrl* d, uint nScrollPos)
	{
		// The byte at offset 353, set by gpb, chooses gnw, which takes no position, over gnx.
		if (*(sbyte*)((int)d + 353) == 1)
		{
			gnw(d);
		}
		else
		{
			gnx(d, nScrollPos);
		}
	}

	public static unsafe int gos(CCustomFieldCtrl* d, [MarshalAs(UnmanagedType.U1)] bool bShiftPressed)
	{
		int handled = 0;
		// Moves focus between field controls whose ids step by 2. mfj gives the focused id, and
		// offset 220 holds the id counter that gow raises.
		CWnd* focus = mfa(GetFocus());
		if (focus != null)
		{
			int focusId = mfj(focus);
			if (!bShiftPressed)
			{
				// Forward: unless the focus is already on the last id, focus moves to id + 2.
				if (focusId != *(int*)((int)d + 220))
				{
					CWnd* next = mgt((CWnd*)d, focusId + 2);
					if (next != null)
					{
						// A hidden target first scrolls forward one step by bumping offset 312 and
						// redoing layout, then gets focus.
						if (IsWindowVisible(*(int*)((int)next + 28)) == 0)
						{
							*(int*)((int)d + 312) = *(int*)((int)d + 312) + 1;
							int scrollPosition = *(int*)((int)d + 312);
							gnv(d, (uint)scrollPosition);
							gnq(d, true);
							gnt(d, *(int*)((int)d + 312), *(int*)((int)d + 176), 1);
						}
						mgi(next);
						handled = 1;
					}
				}
				else
				{
					*(int*)((int)d + 356) = 0;
					// Offset 356 is cleared while the control itself takes focus, so gpf skips its
					// redirection, and is then restored. The parent then gets the same post of 256
					// with 9 that gpf makes.
					mgi((CWnd*)d);
					*(int*)((int)d + 356) = 1;
					PostMessageA(*(int*)((int)mfa(GetParent(*(int*)((int)d + 28))) + 28), 256u, 9u, 0);
					handled = 1;
				}
			}
			else if (focusId > 2)
			{
				// Backward: ids above 2 move to id - 2, scrolling back one step first if that
				// control is hidden.
				CWnd* previous = mgt((CWnd*)d, focusId - 2);
				if (previous != null)
				{
					if (IsWindowVisible(*(int*)((int)previous + 28)) == 0)
					{
						*(int*)((int)d + 312) = *(int*)((int)d + 312) + -1;
						int scrollPosition = *(int*)((int)d + 312);
						gnv(d, (uint)scrollPosition);
						gnq(d, true);
						gnt(d, *(int*)((int)d + 312), *(int*)((int)d + 176), 1);
					}
					mgi(previous);
					handled = 1;
				}
			}
			else
			{
				// From the first control, focus goes to the previous tab item in the parent; the
				// key counts as handled even if none exists.
				CWnd* previousTabItem = gqt(mfa(GetParent(*(int*)((int)d + 28))), (CWnd*)d, 1);
				if (previousTabItem != null)
				{
					mgi(previousTabItem);
				}
				handled = 1;
			}
		}
		return handled;
	}

	/// <summary>
	/// Stores the flag that gou checks and the link type, each as a single byte.
	/// </summary>
	public static unsafe void got(CCustomFieldCtrl* d, [MarshalAs(UnmanagedType.U1)] bool bLoadFromDatabase, sbyte cLinkType)
	{
		*(sbyte*)((int)d + 352) = (bLoadFromDatabase ? ((sbyte)1) : ((sbyte)0));
		*(sbyte*)((int)d + 328) = cLinkType;
	}

	public static unsafe void gou(CCustomFieldCtrl* d, int bUsingAsAControl)
	{
		// Nothing loads unless got set the byte at offset 352; gov and gox run first in both
		// modes.
		if (*(sbyte*)((int)d + 352) == 1)
		{
			gov(d);
			gox(d);
			// As a control, gow runs and offset 368 is set; otherwise gpg runs instead.
			if (bUsingAsAControl == 1)
			{
				gow(d);
				*(int*)((int)d + 368) = 1;
			}
			else
			{
				gpg(d);
			}
		}
	}

	public static unsafe void gow(CCustomFieldCtrl* d)
	{
		__POSITION* position = (__POSITION*)(*(int*)((int)d + 168));
		if (position != null)
		{
			do
			{
				__POSITION* current = position;
				position = (__POSITION*)(*(int*)position);
				CCustFldItem* item = (CCustFldItem*)(*(int*)((int)current + 8));
				// Only items whose field at offset 96 is zero go to gnr. The counter at offset 220
				// is raised first and passed by address, so gnr sees the new id.
				if (*(int*)((int)item + 96) == 0)
				{
					int* controlCount = (int*)((int)d + 220);
					*controlCount = *controlCount + 1;
					gnr(d, controlCount, item);
				}
			}
			while (position != null);
		}
		*(int*)((int)d + 368) = 1;
	}

	public static unsafe void gpb(CCustomFieldCtrl* d, [MarshalAs(UnmanagedType.U1)] bool bShowAllControls)
	{
		*(sbyte*)((int)d + 353) = (bShowAllControls ? ((sbyte)1) : ((sbyte)0));
		// Redoes layout at once so the new show-all flag takes effect.
		gpc(d);
	}

	public static unsafe void gpe(CCustomFieldCtrl* d, uint uiCtrlID)
	{
		SendMessageA(*(int*)((int)mfa(GetParent(*(int*)((int)d + 28))) + 28), 1072u, 1u, 0);
	}

	public static unsafe void gpf(CCustomFieldCtrl* d, CWnd* pOldWnd)
	{
		// Offset 356 is zero only while gos focuses the control itself, and then no redirection
		// happens.
		if (*(int*)((int)d + 356) == 0)
		{
			return;
		}
		// With items, focus passes to the first tab item inside the control.
		if (*(int*)((int)d + 176) > 0)
		{
			int hWnd = *(int*)((int)d + 28);
			CWnd* next = mfa(GetNextDlgTabItem(hWnd, hWnd, 0));
			if (next != null)
			{
				mgi(next);
			}
		}
		else if ((GetKeyState(16) & 0x8000) != 0)
		{
			// When GetKeyState(16) has its high bit set, focus goes to the previous tab item in
			// the parent; otherwise the parent gets the same post that gos makes.
			CWnd* previous = gqt(mfa(GetParent(*(int*)((int)d + 28))), (CWnd*)d, 1);
			if (previous != null)
			{
				mgi(previous);
			}
		}
		else
		{
			PostMessageA(*(int*)((int)mfa(GetParent(*(int*)((int)d + 28))) + 28), 256u, 9u, 0);
		}
	}

	public static unsafe void gpk(CCustomFieldCtrl* d)
	{
		// gpj runs first. Every item reached from the head at offset 168 is then copied into the
		// list at 192, which gpl searches.
		gpj(d);
		__POSITION* position = (__POSITION*)(*(int*)((int)d + 168));
		if (position != null)
		{
			CPtrList* copyList = (CPtrList*)((int)d + 192);
			do
			{
				__POSITION* current = position;
				position = (__POSITION*)(*(int*)position);
				CCustFldItem* sourceItem = (CCustFldItem*)(*(int*)((int)current + 8));
				// Each copy is a new 136-byte item from gmp, freed if gmp throws. Only the
				// template id at offset 16 and the values come from the source item.
				int memory = (int)@new(136u);
				bool constructed = false;
				CCustFldItem* copy;
				try
				{
					if (memory != 0)
					{
						copy = gmp(memory);
					}
					else
					{
						copy = null;
					}
					constructed = true;
				}
				finally
				{
					if (!constructed)
					{
						delete((void*)memory);
					}
				}
				*(long*)((int)copy + 16) = *(long*)((int)sourceItem + 16);
				__POSITION* valuePosition = (__POSITION*)(*(int*)((int)sourceItem + 108));
				if (valuePosition != null)
				{
					do
					{
						__POSITION* currentValue = valuePosition;
						valuePosition = (__POSITION*)(*(int*)valuePosition);
						// Each value at offset 8 of the source's value nodes is added to the copy
						// through gnc.
						gnc(copy, *(int*)((int)currentValue + 8));
					}
					while (valuePosition != null);
				}
				mfy(copyList, copy);
			}
			while (position != null);
		}
	}

	public static unsafe CCustFldItem* gpl(CCustomFieldCtrl* d, long* qwTemplateID)
	{
		CCustFldItem* result = null;
		// Searches the copy list built by gpk, whose head is at offset 196, for the first item
		// whose template id matches. Returns null when the list is empty or nothing matches.
		__POSITION* position = (__POSITION*)(*(int*)((int)d + 196));
		if (position != null)
		{
			long templateID = *qwTemplateID;
			do
			{
				__POSITION* current = position;
				position = (__POSITION*)(*(int*)position);
				CCustFldItem* item = (CCustFldItem*)(*(int*)((int)current + 8));
				if (*(long*)((int)item + 16) == templateID)
				{
					result = item;
					break;
				}
			}
			while (position != null);
		}
		return result;
	}

	public static unsafe int gpo(g* d, sbyte* psz)
	{
		// Compares the characters case-insensitively and multibyte-aware, returning a negative,
		// zero or positive result like strcmp.
		return _mbsicmp((byte*)(*(int*)d), (byte*)psz);
	}

	public static unsafe g** gps(am* d, __POSITION* position)
	{
		// A list node keeps its element at offset 8, so the element's address is the position plus
		// 8.
		return (g**)((int)position + 8);
	}

	public static unsafe void gpt(bb* d)
	{
		// The first field holds a GCHandle as an int; it is freed and then zeroed so a later call
		// does not free it again.
		IntPtr handlePointer = new IntPtr(*(int*)d);
		GCHandle handle = (GCHandle)handlePointer;
		handle.Free();
		*(int*)d = 0;
	}

	public static unsafe __POSITION* gpu(ap* d, CCustFldItem* newElement)
	{
		return mfy((CPtrList*)d, newElement);
	}

	public static unsafe g* gpy(g* d, sbyte* pszTargets)
	{
		// Trims trailing characters found in pszTargets; a null or empty target set leaves the
		// string unchanged.
		if (pszTargets != null && *pszTargets != 0)
		{
			sbyte* current = (sbyte*)(*(int*)d);
			sbyte* trailStart = null;
			sbyte ch = *current;
			if (ch != 0)
			{
				do
				{
					if (_mbschr((byte*)pszTargets, (uint)ch) != null)
					{
						if (trailStart == null)
						{
							trailStart = current;
						}
					}
					else
					{
						trailStart = null;
					}
					// _mbsinc steps over whole multibyte characters, so a lead byte is never split
					// from its trail byte.
					current = (sbyte*)_mbsinc((byte*)current);
					ch = *current;
				}
				while (ch != 0);
				if (trailStart != null)
				{
					// gqh receives the run's byte offset from the start of the buffer.
					gqh((h*)d, (int)trailStart - *(int*)d);
				}
			}
			return d;
		}
		return d;
	}

	public static unsafe void gql(at* d, CArchive* ar)
	{
		// The archive flag picks the direction. When clear, the count at offset 8 goes to mfn;
		// when set, a count from mfm resizes the array through gqj before the elements move.
		if ((~(*(int*)((int)ar + 24)) & 1) != 0)
		{
			mfn(ar, (uint)(*(int*)((int)d + 8)));
		}
		else
		{
			uint count = mfm(ar);
			gqj(d, (int)count, -1);
		}
		// The element buffer is at offset 4, and SerializeElements checks the same flag.
		SerializeElements(ar, (int*)(*(int*)((int)d + 4)), *(int*)((int)d + 8));
	}

	public static unsafe g* gpn(g* d, sbyte* pszSrc)
	{
		int nLength = ((pszSrc != null) ? ((int)strlen(pszSrc)) : 0);
		gqn((h*)d, pszSrc, nLength);
		return d;
	}

	public static unsafe void gqn(h* d, sbyte* pszSrc)
	{
		int nLength = ((pszSrc != null) ? ((int)strlen(pszSrc)) : 0);
		gqn(d, pszSrc, nLength);
	}

	public static unsafe __POSITION* gqo(CPtrList* d)
	{
		// Returns the field at offset 8; grx returns offset 4, the field the loops in this file
		// start walks from.
		return (__POSITION*)(*(int*)((int)d + 8));
	}

	public static unsafe void gqp(CCustFldItem* d, [MarshalAs(UnmanagedType.U1)] bool bIsEntryRequired)
	{
		*(sbyte*)((int)d + 29) = (bIsEntryRequired ? ((sbyte)1) : ((sbyte)0));
	}

	public static unsafe void gqq(CCustFldItem* d, g* sDescription)
	{
		gkk((h*)((int)d + 32), (h*)sDescription);
	}

	public static unsafe void gqr(CCustFldItem* d, long qwTemplateID)
	{
		*(long*)((int)d + 16) = qwTemplateID;
	}

	public static unsafe void gqs(CCustFldItem* d, long qwID)
	{
		*(long*)((int)d + 8) = qwID;
	}

	public static unsafe CWnd* gqt(CWnd* d, CWnd* pWndCtl, int bPrevious)
	{
		int hWnd;
		// A null control passes handle 0 to GetNextDlgTabItem.
		if (pWndCtl == null)
		{
			hWnd = 0;
		}
		else
		{
			int controlHandle = *(int*)((int)pWndCtl + 28);
			hWnd = controlHandle;
		}
		return mfa(GetNextDlgTabItem(*(int*)((int)d + 28), hWnd, bPrevious));
	}

	public static unsafe int gqu(CListBox* d)
	{
		return SendMessageA(*(int*)((int)d + 28), 395u, 0u, 0);
	}

	public static unsafe int gqv(CListBox* d, int nMaxItems, int* rgIndex)
	{
		return SendMessageA(*(int*)((int)d + 28), 401u, (uint)nMaxItems, rgIndex);
	}

	public static unsafe int gqw(CListBox* d)
	{
		return SendMessageA(*(int*)((int)d + 28), 400u, 0u, 0);
	}

	public static unsafe int gqx(CComboBox* d)
	{
		return SendMessageA(*(int*)((int)d + 28), 327u, 0u, 0);
	}

	public static unsafe void gqy(CEdit* d, uint nMax)
	{
		SendMessageA(*(int*)((int)d + 28), 197u, nMax, 0);
	}

	public static unsafe int gqz(CListBox* d, int nIndex, int bSelect)
	{
		return SendMessageA(*(int*)((int)d + 28), 389u, (uint)bSelect, nIndex);
	}

	public static unsafe int gra(CListBox* d, sbyte* lpszItem)
	{
		return SendMessageA(*(int*)((int)d + 28), 384u, 0u, lpszItem);
	}

	public static unsafe void grb(CListBox* d)
	{
		SendMessageA(*(int*)((int)d + 28), 388u, 0u, 0);
	}

	public static unsafe void grj(CCustFldItem* d, g* sLabelText)
	{
		gkk((h*)((int)d + 24), (h*)sLabelText);
	}

	public static unsafe void grp(CDC* d, tagRECT* lpRect, CBrush* pBrush)
	{
		int handle;
		// A null brush passes handle 0. The brush and DC handles are each at offset 4 of their
		// objects.
		if (pBrush == null)
		{
			handle = 0;
		}
		else
		{
			handle = *(int*)((int)pBrush + 4);
		}
		FillRect(*(int*)((int)d + 4), lpRect, handle);
	}

	public static unsafe CFont* grq(CWnd* d)
	{
		// mgc maps the font handle returned by the message to a CFont object.
		return (CFont*)mgc((void*)SendMessageA(*(int*)((int)d + 28), 49u, 0u, 0));
	}

	public static unsafe void grr(CWnd* d, CFont* pFont, int bRedraw)
	{
		int wParam;
		// A null font sends handle 0.
		if (pFont == null)
		{
			wParam = 0;
		}
		else
		{
			int fontHandle = *(int*)((int)pFont + 4);
			wParam = fontHandle;
		}
		SendMessageA(*(int*)((int)d + 28), 48u, (uint)wParam, bRedraw);
	}

	public static unsafe void grt(CScrollBar* d, int nMinPos, int nMaxPos, int bRedraw)
	{
		SetScrollRange(*(int*)((int)d + 28), 2, nMinPos, nMaxPos, bRedraw);
	}

	public static unsafe int gru(CWnd* d, tagCREATESTRUCTA* lpCreateStruct)
	{
		return mfb(d);
	}

	public static unsafe __POSITION* grx(CPtrList* d)
	{
		return (__POSITION*)(*(int*)((int)d + 4));
	}

	public static unsafe void gry(CComBSTR* d)
	{
		SysFreeString(*(int*)d);
	}

	public static unsafe ushort* AtlA2WHelper(ushort* lpw, sbyte* lpa, int nChars, uint acp)
	{
		// A null output buffer returns null without converting.
		if (lpw == null)
		{
			return null;
		}
		*(short*)lpw = 0;
		// The first character is zeroed beforehand, so the output is empty if conversion fails.
		// The -1 length tells the conversion the source is null-terminated.
		MultiByteToWideChar(acp, 0u, lpa, -1, lpw, nChars);
		return lpw;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static unsafe bool gsb(CTime* d, _SYSTEMTIME* st)
	{
		// tm counts years from 1900 and months from 0, so tm_year 99 and tm_mon 0 become 1999 and
		// 1; milliseconds are always 0.
		tm* localTime = _localtime64((long*)d);
		// A failed local-time conversion returns false and leaves st untouched.
		if (localTime == null)
		{
			return false;
		}
		*(short*)st = unchecked((short)((ushort)(*(int*)((int)localTime + 20)) + 1900));
		*(short*)((int)st + 2) = unchecked((short)((ushort)(*(int*)((int)localTime + 16)) + 1));
		*(short*)((int)st + 4) = unchecked((short)((ushort)(*(int*)((int)localTime + 24))));
		*(short*)((int)st + 6) = unchecked((short)((ushort)(*(int*)((int)localTime + 12))));
		*(short*)((int)st + 8) = unchecked((short)((ushort)(*(int*)((int)localTime + 8))));
		*(short*)((int)st + 10) = unchecked((short)((ushort)(*(int*)((int)localTime + 4))));
		*(short*)((int)st + 12) = unchecked((short)((ushort)(*(int*)localTime)));
		*(short*)((int)st + 14) = 0;
		return true;
	}
}
