/*
 * Lays out a Gantt chart in logical units where y grows more negative going down. Rows are bands
 * 600 units tall starting at y -1000, and task bars are placed inside them by nesting level and
 * row. m_nTimeScale picks how far one minor or major unit moves a date. The cursor shown comes
 * from m_hCursor, which message pre-translation switches to the arrow while the mouse is over the
 * header.
 */
using System;
using static Module;

public partial class CViewGantt : CScrollView
{
	//-------------------------------------------------------------------------
	public void ClearChart()
	{
		// Only estimates and bars are emptied; row count, chart size and time scale are left as
		// they are.
		m_Estimates.RemoveAll();
		m_listBars.RemoveAll();
	}

	//-------------------------------------------------------------------------
	public void OnSize(uint nType, int cx, int cy)
	{
		base.OnSize(nType, cx, cy);

		// GetSafeHwnd is zero until a window exists, so the splitter and header are left alone
		// until they have been created.
		if (m_wndSplitter.GetSafeHwnd() != IntPtr.Zero)
		{
			m_wndSplitter.RecalcLayout();
		}

		UpdateScrollSizes();

		if (m_wndHeader.GetSafeHwnd() != IntPtr.Zero)
		{
			m_wndHeader.Invalidate(true);
		}
	}

	//-------------------------------------------------------------------------
	public void GetTaskRect(CRect pRect, int iLeftMargin, int iLevel, int iRow)
	{
		// Each nesting level indents the bar by 500 units, on top of the margin and a fixed 100.
		pRect.left = iLeftMargin + iLevel * 500 + 100;
		// This centres the bar on y -1300 - 600 * row, the middle of that row's band. For example,
		// bar height 200 and row 1 give top -2000 and bottom -1800, centred on -1900 within the
		// band from -1600 to -2200.
		pRect.top = m_iBarHeight / -2 - iRow * 600 - 1300;
		pRect.right = m_iBarWidth + pRect.left;
		pRect.bottom = pRect.top + m_iBarHeight;
	}

	//-------------------------------------------------------------------------
	public int RowFromPoint(CPoint ptLogical)
	{
		// Division truncates toward zero. For example, y -1700 gives 700 / -600 = -1... no: (-700)
		// / -600 = 1, row 1. Only rows past the end become -1; y -400 or higher gives a negative
		// row, and y between -400 and -1600 gives row 0.
		int iRow = (ptLogical.y + 1000) / -600;

		// Past the last row.
		if (iRow >= m_iRowCount)
		{
			return -1;
		}

		return iRow;
	}

	//-------------------------------------------------------------------------
	public void GetRowRect(int iRowIndex, CRect pRect)
	{
		pRect.left = 0;
		// These are the same bands RowFromPoint reads, with the bottom 600 below the top.
		pRect.top = -1000 - iRowIndex * 600;
		pRect.right = GetChartWidth();
		pRect.bottom = pRect.top - 600;
	}

	//-------------------------------------------------------------------------
	public void GetChartRect(CRect prectChart)
	{
		prectChart.left = GetChartLeft();
		prectChart.right = m_sizeChart.cx - 900;
		prectChart.top = -2900;
		prectChart.bottom = m_sizeChart.cy + 1900;
	}

	//-------------------------------------------------------------------------
	public void AddMinorUnits(int iUnitIncrement, COleDateTime podtDate)
	{
		// m_dt counts days, so scale 0 steps one day per unit, scale 1 two days and scale 2 a
		// week; scales 3 and 4 step whole months through AddMonths. For example, scale 2 with 3
		// units moves the date 21 days. Any other scale leaves the date unchanged.
		switch (m_nTimeScale)
		{
		case 0:
			podtDate.m_dt = iUnitIncrement + podtDate.m_dt;
			break;
		case 1:
			podtDate.m_dt = iUnitIncrement * 2 + podtDate.m_dt;
			break;
		case 2:
			podtDate.m_dt = iUnitIncrement * 7 + podtDate.m_dt;
			break;
		case 3:
		case 4:
			AddMonths(podtDate, iUnitIncrement);
			break;
		}
	}

	//-------------------------------------------------------------------------
	public void AddMajorUnits(int iUnitIncrement, COleDateTime podtDate)
	{
		// One major unit is a week for scale 0, a month for scales 1 and 2, three months for scale
		// 3 and twelve for scale 4.
		switch (m_nTimeScale)
		{
		case 0:
			podtDate.m_dt = iUnitIncrement * 7 + podtDate.m_dt;
			break;
		case 1:
		case 2:
			AddMonths(podtDate, iUnitIncrement);
			break;
		case 3:
			AddMonths(podtDate, iUnitIncrement * 3);
			break;
		case 4:
			AddMonths(podtDate, iUnitIncrement * 12);
			break;
		}
	}

	//-------------------------------------------------------------------------
	public override int OnPreparePrinting(CPrintInfo pInfo)
	{
		return DoPreparePrinting(pInfo);
	}

	//-------------------------------------------------------------------------
	public int OnSetCursor(CWnd pWnd, uint nHitTest, uint message)
	{
		// Over a scrollbar the default handling picks the cursor. Elsewhere m_hCursor is shown,
		// and returning 1 marks the message as handled.
		switch (nHitTest)
		{
		case HTVSCROLL:
		case HTHSCROLL:
			return Default();
		}

		SetCursor(m_hCursor);
		return 1;
	}

	//-------------------------------------------------------------------------
	public override int PreTranslateMessage(MSG pMsg)
	{
		// Use the arrow cursor over the header.
		if (pMsg.message == WM_MOUSEMOVE)
		{
			if (pMsg.hwnd == m_wndHeader.GetSafeHwnd())
			{
				m_hCursor = m_hArrowCursor;
			}
		}

		return base.PreTranslateMessage(pMsg);
	}

	//-------------------------------------------------------------------------
	public void OnRButtonDown(uint nFlags, CPoint point)
	{
		base.OnRButtonDown(nFlags, point);
	}
}
