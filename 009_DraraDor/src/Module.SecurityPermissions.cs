/*
 * Static helpers that work through pointers to native-layout dialog, app and list structs,
 * reaching the app through AfxGetModuleState()->m_pCurrentWinApp. The matrix-rule dialog code
 * reads selection and count from two list views and enables or disables buttons 5–10 to match,
 * moving keyboard focus off any button it disables. Database wrappers run SQL on the app's
 * connection and turn exceptions into error-handler calls plus a 0 or null result. Permission
 * checks search a linked list of CSecurity entries keyed by security group and security object,
 * then test one bit of the stored access mask. The rest are thin wrappers for options, time
 * conversion, encryption, the about dialog, file checks and window rectangles.
 */
using System;

using System.Data.SqlClient;
using Privotia.Shared;
using Privotia.TrackITAPI;


using DraraDor;

unsafe internal partial class Module {
    #region CdlgMatrixRule

    /// <summary>
    /// Recomputes the buttons from scratch on every list notification and does not track changes
    /// incrementally. For the rule list, Remove Rule (5) needs a selection and Remove All Rules (6)
    /// only needs a non-empty list. The item list controls buttons 7–10 the same way.
    /// </summary>
    public static void OnItemChangedLists(CdlgMatrixRule* d, tagNMHDR* pNMHDR, int* pResult) {
        // 4100 = LVM_GETITEMCOUNT, 4108 = LVM_GETNEXTITEM, 2 = LVNI_SELECTED
        if (SendMessageA(d->m_lstRules.m_hWnd, 4100u, 0u, 0) > 0) {
            // A start index of uint.MaxValue (-1) searches from the top, so the result is the
            // first selected index or -1.
            if (SendMessageA(d->m_lstRules.m_hWnd, 4108u, uint.MaxValue, 2) != -1) {
                EnableButton(d, 5, 1);
            } else {
                EnableButton(d, 5, 0);
            }
            EnableButton(d, 6, 1);
        } else {
            EnableButton(d, 5, 0);
            EnableButton(d, 6, 0);
        }

        if (SendMessageA(d->m_lstItems.m_hWnd, 4100u, 0u, 0) > 0) {
            int nSelected = SendMessageA(d->m_lstItems.m_hWnd, 4108u, uint.MaxValue, 2);
            if (nSelected != -1) {
                EnableButton(d, 7, 1);
                // The result of this call is not used, so the button states below depend only on
                // the first selected index.
                SendMessageA(d->m_lstItems.m_hWnd, 4108u, (uint)nSelected, 2);

                // With three items, index 0 disables Move Up and enables Move Down, index 2 does
                // the reverse, and index 1 enables both.
                if (nSelected > 0) {
                    EnableButton(d, 9, 1);
                } else {
                    EnableButton(d, 9, 0);
                }

                // The count is read again here and compared with the last index, count - 1.
                if (nSelected < SendMessageA(d->m_lstItems.m_hWnd, 4100u, 0u, 0) - 1) {
                    EnableButton(d, 10, 1);
                } else {
                    EnableButton(d, 10, 0);
                }
            } else {
                EnableButton(d, 7, 0);
                EnableButton(d, 9, 0);
                EnableButton(d, 10, 0);
            }
            EnableButton(d, 8, 1);
        } else {
            EnableButton(d, 7, 0);
            EnableButton(d, 8, 0);
            EnableButton(d, 9, 0);
            EnableButton(d, 10, 0);
        }

        *pResult = 0;
    }

    /// <summary>
    /// Maps numbers 1–10 to the dialog's buttons, and any other number does nothing. Before
    /// disabling a button, it moves focus away from that button so focus is not left on a disabled
    /// control.
    /// </summary>
    public static void EnableButton(CdlgMatrixRule* d, int iWhichButton, int bEnabled) {
        // Focus is read once, before any button changes state.
        CWnd* pWndFocus = mfa(GetFocus());

        switch (iWhichButton) {
            case 1:
                if (bEnabled == 0) MoveFocusFromControl(d, pWndFocus, (CWnd*)&d->m_btnAddRule);
                mix((CWnd*)&d->m_btnAddRule, bEnabled);
                break;
            case 2:
                if (bEnabled == 0) MoveFocusFromControl(d, pWndFocus, (CWnd*)&d->m_btnEditRule);
                mix((CWnd*)&d->m_btnEditRule, bEnabled);
                break;
            case 3:
                if (bEnabled == 0) MoveFocusFromControl(d, pWndFocus, (CWnd*)&d->m_btnAddItem);
                mix((CWnd*)&d->m_btnAddItem, bEnabled);
                break;
            case 4:
                if (bEnabled == 0) MoveFocusFromControl(d, pWndFocus, (CWnd*)&d->m_btnEditItem);
                mix((CWnd*)&d->m_btnEditItem, bEnabled);
                break;
            case 5:
                if (bEnabled == 0) MoveFocusFromControl(d, pWndFocus, (CWnd*)&d->m_btnRemoveRule);
                mix((CWnd*)&d->m_btnRemoveRule, bEnabled);
                break;
            case 6:
                if (bEnabled == 0) MoveFocusFromControl(d, pWndFocus, (CWnd*)&d->m_btnRemoveAllRules);
                mix((CWnd*)&d->m_btnRemoveAllRules, bEnabled);
                break;
            case 7:
                if (bEnabled == 0) MoveFocusFromControl(d, pWndFocus, (CWnd*)&d->m_btnRemoveItem);
                mix((CWnd*)&d->m_btnRemoveItem, bEnabled);
                break;
            case 8:
                if (bEnabled == 0) MoveFocusFromControl(d, pWndFocus, (CWnd*)&d->m_btnRemoveAllItems);
                mix((CWnd*)&d->m_btnRemoveAllItems, bEnabled);
                break;
            case 9:
                if (bEnabled == 0) MoveFocusFromControl(d, pWndFocus, (CWnd*)&d->m_btnMoveUp);
                mix((CWnd*)&d->m_btnMoveUp, bEnabled);
                break;
            case 10:
                if (bEnabled == 0) MoveFocusFromControl(d, pWndFocus, (CWnd*)&d->m_btnMoveDown);
                mix((CWnd*)&d->m_btnMoveDown, bEnabled);
                break;
        }
    }

    /// <summary>
    /// Compares window handles rather than wrapper pointers, so two different wrapper objects for
    /// the same window still match. The final 0 asks for the next control in tab order, and if
    /// there is none the focus stays where it is.
    /// </summary>
    public static void MoveFocusFromControl(CdlgMatrixRule* d, CWnd* pWndFocus, CWnd* pWndCtrlToDisable) {
        if (pWndFocus != null && pWndCtrlToDisable != null) {
            if (pWndFocus->m_hWnd == pWndCtrlToDisable->m_hWnd) {
                CWnd* pWndNext = GetNextDlgTabItem((CWnd*)d, pWndFocus, 0);
                if (pWndNext != null) {
                    mgi(pWndNext);
                }
            }
        }
    }

    /// <summary>
    /// Only sets the dirty flag, and no validation happens here.
    /// </summary>
    public static void OnChangeName(CdlgMatrixRule* d) {
        d->m_bModified = 1;
    }

    public static void OnChangeDescription(CdlgMatrixRule* d) {
        d->m_bModified = 1;
    }

    // 513 = WM_LBUTTONDOWN
    public static void OnDoubleClickedMoveUp(CdlgMatrixRule* d) {
        // The message is sent synchronously to the button with no key flags and client point
        // (0,0).
        SendMessageA(d->m_btnMoveUp.m_hWnd, 513u, 0u, 0);
    }

    public static void OnDoubleClickedMoveDown(CdlgMatrixRule* d) {
        SendMessageA(d->m_btnMoveDown.m_hWnd, 513u, 0u, 0);
    }

    #endregion

    #region COMMON CALLS

    /// <summary>
    /// The app is looked up again on every call and never cached.
    /// </summary>
    public static CDBConnection* GetDBConnection() {
        return GetDBConnection((CProApp*)AfxGetModuleState()->m_pCurrentWinApp);
    }

    public static CRecSet ExecuteDataSet(ATL.CStringT<sbyte, StrTraitMFC_DLL<sbyte>>* sSQL) {
        return ExecuteDataSet((CProApp*)AfxGetModuleState()->m_pCurrentWinApp, sSQL); // returns null on error
    }


    /// <summary>
    /// Returns 1 on success and 0 after any exception, including a SqlException, which goes to
    /// HandleSystemError here and not to HandleSqlError. The input is read as a null-terminated
    /// byte string.
    /// </summary>
    public static int ExecuteCommand(sbyte* sSQL) {
        try {
            GetDBConnection()->ExecuteNonQuery(new string(sSQL), 1);
        } catch (Exception e) {
            HandleSystemError(e);
            return 0;
        }

        return 1;
    }

    #endregion

    #region CApp INTERFACES

    public static CProApp* GetApp() {
        return (CProApp*)AfxGetModuleState()->m_pCurrentWinApp;
    }

    /// <summary>
    /// Returns 1 whenever both registration calls return, without checking their outcome.
    /// </summary>
    public static int RegisterApplication(CProApp* d) {
        RegisterServer(GetModulePath(d));
        AddRegistrationInfo(GetModulePath(d));
        return 1;
    }

    /// <summary>
    /// The SqlException clause has to come before the general Exception clause, or the general
    /// handler would catch SQL errors first. In either error case the result is null.
    /// </summary>
    public static CRecSet ExecuteDataSet(CProApp* d, ATL.CStringT<sbyte, StrTraitMFC_DLL<sbyte>>* sSQL) {
        try {
            return GetDBConnection(d)->ExecuteDataSet(new string(sSQL->GetString()), 1);
        } catch (SqlException ex) {
            HandleSqlError(ex);
        } catch (Exception ex) {
            HandleSystemError(ex);
        }

        return null;
    }

    /// <summary>
    /// Always reports that the app is not in embedded mode.
    /// </summary>
    public static int IsEmbeddedMode(CProApp* d) {
        return 0;
    }
    #endregion

    #region CSecurityPermissions
    /// <summary>
    /// Returns a pointer into the app object, which is only valid while that app exists.
    /// </summary>
    public static CSecurityPermissions* GetSecurityPermissions() {
        return &GetApp()->m_gcPermissions;
    }

    /// <summary>
    /// Uses the current user's security group from the app. The read, modify, delete and limited
    /// wrappers below follow the same pattern.
    /// </summary>
    public static int HasAccess(long idSecurityObject) {
        long pwUserGroup = GetApp()->m_qwUserSecurityGroup;

        return HasAccess(GetSecurityPermissions(), pwUserGroup, idSecurityObject);
    }
    public static int HasReadAccess(long idSecurityObject) {
        long pwUserGroup = GetApp()->m_qwUserSecurityGroup;

        return HasReadAccess(GetSecurityPermissions(), pwUserGroup, idSecurityObject);
    }
    public static int HasModifyAccess(long idSecurityObject) {
        long pwUserGroup = GetApp()->m_qwUserSecurityGroup;

        return HasModifyAccess(GetSecurityPermissions(), pwUserGroup, idSecurityObject);
    }
    public static int HasDeleteAccess(long idSecurityObject) {
        long pwUserGroup = GetApp()->m_qwUserSecurityGroup;

        return HasDeleteAccess(GetSecurityPermissions(), pwUserGroup, idSecurityObject);
    }
    public static int HasLimitedAccess(long idSecurityObject) {
        long pwUserGroup = GetApp()->m_qwUserSecurityGroup;

        return HasLimitedAccess(GetSecurityPermissions(), pwUserGroup, idSecurityObject);
    }

    /// <summary>
    /// Returns the memory unchanged with no fields set, and SetSecurityFlags fills in all three
    /// fields straight after.
    /// </summary>
    public static CSecurity* ConstructSecurity(CSecurity* d) {
        return d;
    }

    public static void DestroySecurityObjectList(CSecurityObjectList* d) {
        mfx((CPtrList*)d);
    }

    public static void DestroySecurityGroupList(CSecurityGroupList* d) {
        mfx((CPtrList*)d);
    }

    /// <summary>
    /// Deletes each non-null payload before the list itself is handed to mgn. The next pointer is
    /// saved before the delete.
    /// </summary>
    public static void FreeAll(CSecurityPermissions* d) {
        CPtrList.CNode* pNode = d->m_pNodeHead;
        while (pNode != null) {
            CPtrList.CNode* pCurrent = pNode;
            pNode = pNode->pNext;
            void* pData = pCurrent->data;
            if (pData != null) {
                delete(pData);
            }
        }
        mgn((CPtrList*)d);
    }

    /// <summary>
    /// Does a linear search and returns the access mask of the first entry that matches both IDs.
    /// It returns 0 when nothing matches, so an unknown pair has no rights. It expects every node
    /// to hold a non-null entry.
    /// </summary>
    public static long GetSecurityFlags(CSecurityPermissions* d, long qwSecurityGroupID, long qwSecurityObjectID) {
        CPtrList.CNode* pNode = d->m_pNodeHead;
        while (pNode != null) {
            CSecurity* pSecurity = (CSecurity*)pNode->data;
            pNode = pNode->pNext;
            if (pSecurity->m_qwSecurityGroupID == qwSecurityGroupID && pSecurity->m_qwSecurityObjectID == qwSecurityObjectID) {
                return pSecurity->m_qwAccess;
            }
        }

        return 0L;
    }

    /// <summary>
    /// Bit 1 means access, 2 read, 4 modify, 8 delete and 16 limited. For example, a mask of 6
    /// passes the read and modify checks but fails this one, because 6 &amp; 1 = 0.
    /// </summary>
    public static int HasAccess(CSecurityPermissions* d, long qwSecurityGroupID, long qwSecurityObjectID) {
        return (GetSecurityFlags(d, qwSecurityGroupID, qwSecurityObjectID) & 1L) != 0L ? 1 : 0;
    }

    public static int HasLimitedAccess(CSecurityPermissions* d, long qwSecurityGroupID, long qwSecurityObjectID) {
        return (GetSecurityFlags(d, qwSecurityGroupID, qwSecurityObjectID) & 16L) != 0L ? 1 : 0;
    }

    public static int HasReadAccess(CSecurityPermissions* d, long qwSecurityGroupID, long qwSecurityObjectID) {
        return (GetSecurityFlags(d, qwSecurityGroupID, qwSecurityObjectID) & 2L) != 0L ? 1 : 0;
    }

    public static int HasModifyAccess(CSecurityPermissions* d, long qwSecurityGroupID, long qwSecurityObjectID) {
        return (GetSecurityFlags(d, qwSecurityGroupID, qwSecurityObjectID) & 4L) != 0L ? 1 : 0;
    }

    public static int HasDeleteAccess(CSecurityPermissions* d, long qwSecurityGroupID, long qwSecurityObjectID) {
        return (GetSecurityFlags(d, qwSecurityGroupID, qwSecurityObjectID) & 8L) != 0L ? 1 : 0;
    }

    /// <summary>
    /// Overwrites the mask and returns 0 if the pair already exists, and returns 1 after adding a
    /// new entry. Because of that check, this path never creates a second entry for the same pair.
    /// </summary>
    public static int SetSecurityFlags(CSecurityPermissions* d, long qwGroupID, long qwSecurityObjectID, long qwAccess) {
        CPtrList.CNode* pNode = d->m_pNodeHead;
        while (pNode != null) {
            CSecurity* pSecurity = (CSecurity*)pNode->data;
            pNode = pNode->pNext;
            if (pSecurity->m_qwSecurityGroupID == qwGroupID && pSecurity->m_qwSecurityObjectID == qwSecurityObjectID) {
                pSecurity->m_qwAccess = qwAccess;
                return 0;
            }
        }

        // 24 bytes is room for the three 64-bit fields set below.
        CSecurity* pNew = (CSecurity*)@new(24u);
        if (pNew != null) {
            pNew = ConstructSecurity(pNew);
        }

        pNew->m_qwSecurityGroupID = qwGroupID;
        pNew->m_qwSecurityObjectID = qwSecurityObjectID;
        pNew->m_qwAccess = qwAccess;
        mfy((CPtrList*)d, pNew);

        return 1;
    }

    /// <summary>
    /// Walks the list by index and removes only the first matching entry, deleting its payload
    /// before unlinking the node. It returns 1 if something was removed and 0 if nothing matched.
    /// The count is taken once, which is fine because the method returns as soon as it removes an
    /// entry.
    /// </summary>
    public static int RemoveSecurityFlags(CSecurityPermissions* d, long qwGroupID, long qwSecurityObjectID) {
        int nCount = d->m_nCount;

        for (int i = 0; i < nCount; i++) {
            __POSITION* pos = mgq((CPtrList*)d, i);
            CSecurity* pSecurity = (CSecurity*)((CPtrList.CNode*)pos)->data;
            if (pSecurity->m_qwSecurityGroupID == qwGroupID && pSecurity->m_qwSecurityObjectID == qwSecurityObjectID) {
                delete(pSecurity);
                mli((CPtrList*)d, pos);
                return 1;
            }
        }

        return 0;
    }

    /// <summary>
    /// Looks up by a single ID, returns the first match's mask, and returns 0 when the ID is not
    /// found.
    /// </summary>
    public static long GetDefaultAccess(CSecurityDefaultAccessList* d, long qwID) {
        CPtrList.CNode* pNode = d->m_pNodeHead;
        while (pNode != null) {
            CSecurityDefaultAccess* pDefault = (CSecurityDefaultAccess*)pNode->data;
            pNode = pNode->pNext;
            if (pDefault->m_qwID == qwID) {
                return pDefault->m_qwAccess;
            }
        }

        return 0L;
    }

    /// <summary>
    /// Each non-null item is first passed to DestroyItem and then deleted, in that order, before
    /// the list is handed to mgn.
    /// </summary>
    public static void FreeListMemory(CItemPtrList* lst) {
        CPtrList.CNode* pNode = lst->m_pNodeHead;
        while (pNode != null) {
            CPtrList.CNode* pCurrent = pNode;
            pNode = pNode->pNext;
            void* pItem = pCurrent->data;
            if (pItem != null) {
                DestroyItem(pItem);
                delete(pItem);
            }
        }
        mgn((CPtrList*)lst);
    }
    #endregion

    #region COptions
    /// <summary>
    /// Returns a pointer into the app object, so changes made through it affect the shared options.
    /// </summary>
    public static COptions* GetOptions() {
        return &GetApp()->m_gcOptions;
    }
    #endregion

    #region CRegional
    public static CRegional* GetRegionalOptions() {
        return &GetApp()->m_gcRegionalOptions;
    }
    #endregion

    #region COleDateTime

    /// <summary>
    /// SystemTimeToVariantTime returns 0 on failure, and the status then becomes 1 (invalid).
    /// Success leaves the status at 0 (valid).
    /// </summary>
    public static ATL.COleDateTime* COleDateTimeFromSystemTime(ATL.COleDateTime* d, _SYSTEMTIME* systimeSrc) {
        d->m_status = SystemTimeToVariantTime(systimeSrc, &d->m_dt) == 0 ? 1 : 0;

        return d;
    }
    #endregion

    #region ENCRYPTION
    /// <summary>
    /// Converts the input to a managed string, passes it through CEncryption and stores the result
    /// in sReturn. Returning sReturn lets callers chain the call.
    /// </summary>
    public static ATL.CStringT<sbyte, StrTraitMFC_DLL<sbyte>>* EncryptString32(ATL.CStringT<sbyte, StrTraitMFC_DLL<sbyte>>* sReturn, sbyte* sString) {
        AssignManagedString(sReturn, Privotia.Shared.CEncryption.Encrypt(new string(sString)));
        return sReturn;
    }

    public static ATL.CStringT<sbyte, StrTraitMFC_DLL<sbyte>>* DecryptString32(ATL.CStringT<sbyte, StrTraitMFC_DLL<sbyte>>* sReturn, sbyte* sString) {
        AssignManagedString(sReturn, Privotia.Shared.CEncryption.Decrypt(new string(sString)));
        return sReturn;
    }
    #endregion

    #region CAboutDlg
    /// <summary>
    /// Connects four dialog resource IDs to their member controls, so each member refers to the
    /// matching control in the dialog.
    /// </summary>
    public static void DoDataExchange(CAboutDlg* d, CDataExchange* pDX) {
        DDX_Control(pDX, 1413, (CWnd*)&d->m_staticTextHeader);
        DDX_Control(pDX, 1412, (CWnd*)&d->m_staticTextCopyright);
        DDX_Control(pDX, 1514, (CWnd*)&d->m_staticTextVersion);
        DDX_Control(pDX, 2005, (CWnd*)&d->m_linkWebsite);
    }

    public static void OnOK(CAboutDlg* d) {
        mje((CWnd*)d);
    }
    #endregion

    #region CNEW COMMON INIT ITEMS

    /// <summary>
    /// GetFileAttributesA returns 0xFFFFFFFF on any failure, so a path that cannot be queried is
    /// also reported as missing.
    /// </summary>
    public static int FileExists(sbyte* sPath) {
        return GetFileAttributesA(sPath) == uint.MaxValue ? 0 : 1;
    }

    /// <summary>
    /// GetWindowRect gives screen coordinates. If the window has no parent, the rectangle is
    /// returned in screen coordinates unchanged.
    /// </summary>
    public static void GetParentWindowRect(CWnd* pwnd, tagRECT* prect) {
        GetWindowRect(pwnd->m_hWnd, prect);

        CWnd* pWndDlg = mfa(GetParent(pwnd->m_hWnd));
        if (pWndDlg != null) {
            mfh(pWndDlg, prect);
        }
    }
    #endregion
}
