/*
 * Handles a report folder tree held in m_ctlTree. Renaming starts in-place label editing on the
 * selected item, and security editing goes to EditFolderSecurity with the selected folder's ID.
 * The rename, delete and properties menu items all follow one rule. CheckFolderAccess performs a
 * folder access check and reports a refusal with a message, and CheckParentAccess applies that
 * check to each ancestor of an item. On destroy, the expanded state is saved and the image list is
 * released.
 */
using System;
using static Module;

public partial class CViewReportFolders : CView
{
	//-------------------------------------------------------------------------
	public void OnRenameFolder()
	{
		IntPtr hItem = m_ctlTree.GetSelectedItem();

		if (hItem != IntPtr.Zero)
		{
			m_ctlTree.EditLabel(hItem);
		}
	}

	//-------------------------------------------------------------------------
	public void OnUpdateRenameFolder(CCmdUI pCmdUI)
	{
		long lngFolderID = GetSelectedFolderID();

		// Without modify access for 103, the item is updated with 103 and flag 4. Otherwise it
		// gets the selected folder's ID, -1 when nothing is selected, with flag 1.
		if (HasModifyAccess(103) == 0)
		{
			UpdateMenuItem(pCmdUI, 103, 4, 0, 1);
		}
		else
		{
			UpdateMenuItem(pCmdUI, lngFolderID, 1, 0, 1);
		}
	}

	//-------------------------------------------------------------------------
	public long GetSelectedFolderID()
	{
		IntPtr hItem = m_ctlTree.GetSelectedItem();

		if (hItem == IntPtr.Zero)
		{
			// -1 means no selection, and the menu update handlers pass it on as is.
			return -1;
		}

		return GetFolderID(hItem);
	}

	//-------------------------------------------------------------------------
	public int CheckFolderAccess(IntPtr hFolder)
	{
		if (HasAccess(GetFolderID(hFolder)) == 0)
		{
			// The refusal message is already shown here, so a caller that gets 0 has had the user
			// told.
			AfxMessageBox(61215, MB_OK);
			return 0;
		}

		return 1;
	}

	//-------------------------------------------------------------------------
	public void OnFolderSecurity()
	{
		EditFolderSecurity(GetSelectedFolderID());
	}

	//-------------------------------------------------------------------------
	public void OnUpdateDeleteFolder(CCmdUI pCmdUI)
	{
		long lngFolderID = GetSelectedFolderID();

		// Same rule as OnUpdateRenameFolder.
		if (HasModifyAccess(103) == 0)
		{
			UpdateMenuItem(pCmdUI, 103, 4, 0, 1);
		}
		else
		{
			UpdateMenuItem(pCmdUI, lngFolderID, 1, 0, 1);
		}
	}

	//-------------------------------------------------------------------------
	public void OnUpdateFolderProperties(CCmdUI pCmdUI)
	{
		long lngFolderID = GetSelectedFolderID();

		// Same rule as OnUpdateRenameFolder.
		if (HasModifyAccess(103) == 0)
		{
			UpdateMenuItem(pCmdUI, 103, 4, 0, 1);
		}
		else
		{
			UpdateMenuItem(pCmdUI, lngFolderID, 1, 0, 1);
		}
	}

	//-------------------------------------------------------------------------
	public void OnDestroy()
	{
		base.OnDestroy();

		// The state is saved only while the tree control still has a window.
		if (m_ctlTree.GetSafeHwnd() != IntPtr.Zero)
		{
			SaveExpandedState();
		}

		if (m_ImageList.GetSafeHandle() != IntPtr.Zero)
		{
			m_ImageList.DeleteImageList();
		}
	}

	//-------------------------------------------------------------------------
	public int CheckParentAccess(IntPtr hItemToSelect)
	{
		// Every folder above the item must be accessible.
		IntPtr hParent = m_ctlTree.GetParentItem(hItemToSelect);
		while (hParent != IntPtr.Zero)
		{
			// The walk starts at the parent, so the item itself is not checked. The first refused
			// ancestor ends the walk, and its message is the only one shown.
			if (CheckFolderAccess(hParent) == 0)
			{
				return 0;
			}
			hParent = m_ctlTree.GetParentItem(hParent);
		}

		return 1;
	}
}
