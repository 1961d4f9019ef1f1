/*
 * Calendar view whose handlers mostly pass work on to the base view or to shared helpers.
 * Data-change and settings-change messages both redraw through RefreshCalendar(0, 0), and help
 * requests go to HandleHelpInfo and HandleHelpHitTest. A left button release ends any drag by
 * clearing m_bDragging. At creation the window class name comes from m_sClassName, and
 * GetCalendarRect trims the client area to the band between header and footer.
 */
using static Module;

public partial class CViewCalendar : CView
{
	//-------------------------------------------------------------------------
	public void GetCalendarRect(CRect pRect)
	{
		GetClientRect(pRect);

		// Leave room for the header and the footer.
		pRect.top += 30;
		// GetClientRect puts the top at 0, so a client height of 400 leaves the calendar from y 30
		// to y 360.
		pRect.bottom -= 40;
	}

	//-------------------------------------------------------------------------
	public override int PreCreateWindow(CREATESTRUCT cs)
	{
		cs.lpszClass = m_sClassName;
		return base.PreCreateWindow(cs);
	}

	//-------------------------------------------------------------------------
	public int OnQueryNewPalette()
	{
		return base.OnQueryNewPalette();
	}

	//-------------------------------------------------------------------------
	public void OnLButtonUp(uint nFlags, CPoint point)
	{
		if (m_bDragging != 0)
		{
			m_bDragging = 0;
		}

		base.OnLButtonUp(nFlags, point);
	}

	//-------------------------------------------------------------------------
	public int OnDataChanged(uint wParam, int lParam)
	{
		RefreshCalendar(0, 0);
		return 1;
	}

	//-------------------------------------------------------------------------
	public int OnSettingsChanged(uint wParam, int lParam)
	{
		RefreshCalendar(0, 0);
		return 1;
	}

	//-------------------------------------------------------------------------
	public int OnHelpInfo(HELPINFO pHelpInfo)
	{
		HandleHelpInfo(pHelpInfo);
		return base.OnHelpInfo(pHelpInfo);
	}

	//-------------------------------------------------------------------------
	public int OnHelpHitTest(uint wParam, int lParam)
	{
		return HandleHelpHitTest(m_hWnd, wParam, lParam);
	}
}
