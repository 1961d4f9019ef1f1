using System;
using static Module;

public partial class CTVAssignment : CTreeView
{
	//-------------------------------------------------------------------------
	public int FreeProjectRef(long qwProjectID)
	{
		// Remove entries for project.
		int iCount = m_pCoImages.GetCount();
		// Removing an entry shifts the later entries down by one, so the loop steps the index back
		// and shrinks the count so that the entry which moved into this slot is still checked.
		for (int i = 0; i < iCount; i++)
		{
			// FindIndex walks the list from the head on every pass, so each pass costs time in
			// proportion to the index.
			POSITION pos = m_pCoImages.FindIndex(i);
			SAssInfo pInfo = (SAssInfo)m_pCoImages.GetAt(pos);

			// Check ID.
			if (pInfo.lngID == qwProjectID)
			{
				// Remove object from list.
				m_pCoImages.RemoveAt(pos);
				// Without stepping back here, two matching entries in a row would leave the second
				// one in the list.
				i--;
				iCount--;
			}
		}

		// Remove results for project.
		iCount = m_pResultElements.GetCount();
		// This uses the same step-back rule as above, so that matches lying next to each other are
		// all removed.
		for (int i = 0; i < iCount; i++)
		{
			POSITION pos = m_pResultElements.FindIndex(i);
			SAssInfo pInfo = (SAssInfo)m_pResultElements.GetAt(pos);

			// Check ID.
			if (pInfo.lngID == qwProjectID)
			{
				// Remove object from list.
				m_pResultElements.RemoveAt(pos);
				iCount--;
				i--;
			}
		}

		// Remove folder entries for project.
		iCount = m_pFolderElements.GetCount();
		// This uses the same step-back rule, applied to the folder entries.
		for (int i = 0; i < iCount; i++)
		{
			POSITION pos = m_pFolderElements.FindIndex(i);
			SAssInfo pInfo = (SAssInfo)m_pFolderElements.GetAt(pos);

			// Check ID.
			if (pInfo.lngID == qwProjectID)
			{
				// Remove object from list.
				m_pFolderElements.RemoveAt(pos);
				iCount--;
				i--;
			}
		}

		// The method returns 1 whether or not any entry matched.
		return 1;
	}

	//---------------------------------------------------------------------------
	public void OnItemExpanding(NMHDR pNMHDR, ref int pResult)
	{
		// The handler reads the node that is being expanded from the notification header.
		IntPtr hItem = ((NMTREEVIEW)pNMHDR).itemNew.hItem;
		CTreeCtrl tree = GetTreeCtrl();

		// Load the children while the first child is still a placeholder.
		if (tree.ItemHasChildren(hItem) &&
			tree.GetItemData(tree.GetChildItem(hItem)) == uint.MaxValue)
		{
			// Once this has run, the first child no longer carries the uint.MaxValue marker, so
			// later expansions skip the load.
			LoadChildItems(hItem);
		}

		// Set default return value.
		pResult = 0;
	}

	//---------------------------------------------------------------------------
	public void OnGoProj()
	{
		AfxMessageBox(61299, MB_OK);
	}

	//---------------------------------------------------------------------------
	public override int PreTranslateMessage(MSG pMsg)
	{
		// Signal all key downs...
		if (pMsg.message == WM_KEYDOWN)
		{
			// Handle delete keydown.
			if (pMsg.wParam == VK_DELETE)
			{
				// Check access before deleting.
				if (HasDeleteAccess(101) == 1)
				{
					// Do delete.
					EditClear();
				}
				else
				{
					// The Delete key is consumed even when access is refused, so the base class
					// never sees it.
					AfxMessageBox(61215, MB_OK);
				}

				// Stop processing of this message.
				return 1;
			}
		}

		// Return results of base class.
		return base.PreTranslateMessage(pMsg);
	}

	//---------------------------------------------------------------------------
	public int ShowSelect(IntPtr hItem)
	{
		return 1;
	}

	//----------------------------------------------------------------------------
	public IntPtr GetNextTreeItem(IntPtr hItem)
	{
		// This walks the tree in pre-order. It only visits children that are already in the
		// control, so branches that have not been loaded are stepped over.
		CTreeCtrl tree = GetTreeCtrl();
		IntPtr hNext;

		// Step into the children first.
		if (tree.ItemHasChildren(hItem))
		{
			hNext = tree.GetChildItem(hItem);
			if (hNext != IntPtr.Zero)
			{
				return hNext;
			}
		}

		// Otherwise the next sibling, climbing up through the parents.
		hNext = tree.GetNextSiblingItem(hItem);
		// The loop climbs until an ancestor has a next sibling. It returns zero when the last item
		// in the whole tree has been passed.
		while (hNext == IntPtr.Zero)
		{
			hItem = tree.GetParentItem(hItem);
			if (hItem == IntPtr.Zero)
			{
				return IntPtr.Zero;
			}
			hNext = tree.GetNextSiblingItem(hItem);
		}

		return hNext;
	}

	//----------------------------------------------------------------------------
	public IntPtr GetPrevTreeItem(IntPtr hItem)
	{
		CTreeCtrl tree = GetTreeCtrl();
		// This is the reverse of GetNextTreeItem: the item before a node is the deepest last
		// descendant of its previous sibling.
		IntPtr hPrev = tree.GetPrevSiblingItem(hItem);

		if (hPrev == IntPtr.Zero)
		{
			// First child - previous item is the parent.
			hPrev = tree.GetParentItem(hItem);
		}
		else
		{
			// Deepest last item below the previous sibling.
			hPrev = GetLastTreeItem(hPrev);
		}

		return hPrev;
	}

	//----------------------------------------------------------------------------
	public IntPtr GetLastTreeItem(IntPtr hItem)
	{
		CTreeCtrl tree = GetTreeCtrl();

		// No start item - take the last top level item.
		if (hItem == IntPtr.Zero)
		{
			// Zero means "from the end of the tree", so the search starts at the last top-level
			// item.
			IntPtr hRoot = tree.GetRootItem();
			while (hRoot != IntPtr.Zero)
			{
				hItem = hRoot;
				hRoot = tree.GetNextSiblingItem(hRoot);
			}
		}

		// Walk down through the last children.
		while (tree.ItemHasChildren(hItem))
		{
			// ItemHasChildren can be set while no child exists yet. In that case hChild is zero at
			// once and the walk stops at this item.
			IntPtr hChild = tree.GetChildItem(hItem);
			if (hChild == IntPtr.Zero)
			{
				break;
			}
			while (hChild != IntPtr.Zero)
			{
				hItem = hChild;
				hChild = tree.GetNextSiblingItem(hChild);
			}
		}

		return hItem;
	}

	//----------------------------------------------------------------------------
	public int OnFindNext(uint wParam, int lParam)
	{
		// The search starts from the text last entered in the main window's find box.
		IntPtr hItem = FindItem(GetMainWindow().m_sFindText, 0, 1, 0, 0);

		if (hItem != IntPtr.Zero)
		{
			GetTreeCtrl().SelectItem(hItem);
		}
		else
		{
			// When nothing is found, a message is shown and the selection is left unchanged.
			AfxMessageBox(61392, MB_OK);
		}

		return 0;
	}

	//------------------------------------------------------------------
	public int OnHelpHitTest(uint wParam, int lParam)
	{
		return HandleHelpHitTest(m_hWnd, wParam, lParam);
	}

	//------------------------------------------------------------------
	public void OnUpdateFilePrintPreview(CCmdUI pCmdUI)
	{
		OnUpdateFilePrint(pCmdUI);
	}

	//------------------------------------------------------------------
	public int OnRefreshDetails(uint wParam, int lParam)
	{
		// Pass on to the detail pane.
		GetMainWindow().m_pSplitter.GetPane(0, 1).SendMessage(WM_USER + 35, 0, 0);
		return 1;
	}

	//------------------------------------------------------------------
	public int OnClearDetails(uint wParam, int lParam)
	{
		// Pass on to the detail pane.
		GetMainWindow().m_pSplitter.GetPane(0, 1).SendMessage(WM_USER + 36, 0, 0);
		return 1;
	}

	//------------------------------------------------------------------
	public void InitAssInfo(SAssInfo pInfo)
	{
		// -1 marks each ID as unset, and a zero handle marks the assignment as not yet in the
		// tree.
		pInfo.qwProjectID = -1;
		pInfo.qwEmployeeID = -1;
		pInfo.qwTaskID = -1;
		pInfo.hAssignment = IntPtr.Zero;
		pInfo.lngID = -1;
		pInfo.qwAssignmentID = -1;
	}
}
