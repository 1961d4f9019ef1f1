/*
 * Connects unmanaged connection, grid and list structures to managed objects and database calls.
 * Each GcRoot slot holds an integer GCHandle value: the Assign, Get and Dereference helpers turn
 * that value back into a handle and read or replace its Target, and Free releases the handle and
 * zeroes the slot. Database calls branch on m_connectionType. The local path uses the connection,
 * state info and session objects held in those slots; any other type points the remote API object
 * at m_serviceUrl and calls it. CDataGrid methods forward to their m_pGridView, which handles
 * keys, cursors, commands and cell geometry with 20-pixel rows.
 */
using System;
using System.Collections;
using System.Data;
using System.Net;
using System.Runtime.InteropServices;
using DraraDor;


internal unsafe partial class Module
{
    /// <summary>
    /// Value of m_connectionType that selects the in-process library path; any other value takes
    /// the remote API path.
    /// </summary>
    private const Int32 ConnectionTypeLocal = 0;
    /// <summary>
    /// Logout does nothing while the status equals this, and sets it after a successful logout.
    /// </summary>
    private const Int32 ConnectionStatusNotConnected = 0;
    /// <summary>
    /// DatabaseUpgrade skips all work, including the wait cursor, while the status equals this.
    /// </summary>
    private const Int32 ConnectionStatusUpgrade = 1;
    /// <summary>
    /// Sent to the grid view's own window when Delete is released with cells selected.
    /// </summary>
    private const UInt32 DataGridViewMsgDelete = 1032;
    /// <summary>
    /// Command ids that the Find and FindNext message handlers pass to ExecuteCommand.
    /// </summary>
    private const UInt32 IdFind = 38;
    private const UInt32 IdFindNext = 40;

    /// <summary>
    /// No check is made, so every value other than 0 selects the remote path in later calls.
    /// </summary>
    public static void SetConnectionType( CDBConnection* d, Int32* connType)
	{
		d->m_connectionType = *connType;
	}
    /// <summary>
    /// Reads four string slots as GCHandles and copies their targets into the local library's
    /// connection info. All four slots must hold allocated handles whose targets are strings or
    /// null; otherwise the cast throws.
    /// </summary>
    private static Privotia.TrackITAPI.CConnectionInfo createTrackITAPIConnectionInfo(CDBConnection* d)
	{
		Privotia.TrackITAPI.CConnectionInfo ci = new Privotia.TrackITAPI.CConnectionInfo();
		GCHandle dbName = (GCHandle)new IntPtr(d->m_dbName);
		ci.DatabaseName = (String)dbName.Target;
		GCHandle pw = (GCHandle)new IntPtr(d->m_password);
		ci.SQLPassword = (String)pw.Target;
		GCHandle server = (GCHandle)new IntPtr(d->m_serverName);
		ci.SQLServer = (String)server.Target;
		GCHandle name = (GCHandle)new IntPtr(d->m_login);
		ci.SQLUserID = (String)name.Target;
		return ci;
	}
    /// <summary>
    /// Same four-slot copy as createTrackITAPIConnectionInfo, but it fills the remote service's
    /// CConnectionInfo type.
    /// </summary>
    private static CConnectionInfo createConnectionInfo(CDBConnection* d)
	{
		CConnectionInfo ci = new CConnectionInfo();
		GCHandle dbName = (GCHandle)new IntPtr(d->m_dbName);
		ci.DatabaseName = (String)dbName.Target;
		GCHandle pw = (GCHandle)new IntPtr(d->m_password);
		ci.SQLPassword = (String)pw.Target;
		GCHandle server = (GCHandle)new IntPtr(d->m_serverName);
		ci.SQLServer = (String)server.Target;
		GCHandle name = (GCHandle)new IntPtr(d->m_login);
		ci.SQLUserID = (String)name.Target;
		return ci;
	}
    /// <summary>
    /// A nonzero flag brackets the work with BeginWait and EndWait. On failure EndWait runs before
    /// the rethrow, so the wait cursor is not left showing.
    /// </summary>
    public static void DatabaseRegister(CDBConnection* d, String gcsCompanyKey, String gcsRegistrationKey, Int32 bDisplayWaitToUser)
	{
		if ( bDisplayWaitToUser!=0)
			BeginWait();
		try
		{
			if ( d->m_connectionType == ConnectionTypeLocal)
			{
				Privotia.TrackITAPI.CConnectionInfo localci = createTrackITAPIConnectionInfo(d);
			    Privotia.TrackITAPI.CDatabase.Register( gcsCompanyKey, gcsRegistrationKey, localci );
			}
			else
			{
				CConnectionInfo remoteci = createConnectionInfo(d);
                GcRootApi* api = &d->m_api;
				// The Url is reassigned from m_serviceUrl on every call, so the API object always
				// targets the current stored address.
				GetApi(api).Url = GetString(&d->m_serviceUrl);
				GetApi(api).DatabaseRegister( gcsCompanyKey, gcsRegistrationKey, remoteci );
			}
		}
		catch( Exception ex )
		{
			if ( bDisplayWaitToUser!=0)
				EndWait();
			throw ex ;
		}
		if ( bDisplayWaitToUser!= 0)
			EndWait();
	}
    public static void DatabaseUpgrade(CDBConnection* d, Int32 bDisplayWaitToUser)
	{
		if ( d->m_connectionStatus != ConnectionStatusUpgrade)
		{
			if ( bDisplayWaitToUser != 0)
				BeginWait();
			try
			{
				if ( d->m_connectionType == ConnectionTypeLocal)
				{
					Privotia.TrackITAPI.CConnectionInfo localci = createTrackITAPIConnectionInfo(d);
					Privotia.TrackITAPI.CDatabase.Upgrade(localci);
				}
				else
				{
					CConnectionInfo remoteci = createConnectionInfo(d);
                    GcRootApi* api = &d->m_api;
					GetApi(api).Url = GetString(&d->m_serviceUrl);
					GetApi(api).DatabaseUpgrade(remoteci);
				}
			}
			catch( Exception ex )
			{
				if ( bDisplayWaitToUser != 0)
					EndWait();
				throw ex ;
			}
			if ( bDisplayWaitToUser!= 0)
				EndWait();
		}
	}
    /********************************************************/
    /*Function:             Logout                      */
    /*Parameters:   connection, show wait cursor flag          */
    /*Returns:              void                                      */
    /*Algorithm:    logout and close connection with datadase          */
    /*********************************************************/
    public static void Logout(CDBConnection* d, Int32 bDisplayWaitToUser)
	{
		// The wait flag is tested with == 1 here and in the methods below, unlike the nonzero test
		// in the register and upgrade methods; a flag of 2 shows no wait cursor.
		if ( d->m_connectionStatus != ConnectionStatusNotConnected)
		{
			if ( bDisplayWaitToUser == 1)
				BeginWait();
			try
			{
				if ( d->m_connectionType == ConnectionTypeLocal)
				{
					// The connection is closed only after the session logout returns; if the
					// logout throws, the connection stays open.
					Privotia.TrackITAPI.CTISession.Logout(GetString(&d->m_sessionId), GetStateInfo(&d->m_stateInfo));
					GetConnection(&d->m_connection).Close();
				}
				else
					GetApi(&d->m_api).SessionLogout( GetToken(&d->m_token) );
			}
			catch ( WebException )
			{
				if ( bDisplayWaitToUser == 1)
					EndWait();
				throw;
			}
			catch ( Exception ex )
			{
				if ( bDisplayWaitToUser == 1)
					EndWait();
				throw ex ;
			}
			// Reached only on success, so after any failure the status keeps its old value and a
			// later call attempts the logout again.
			d->m_connectionStatus = ConnectionStatusNotConnected;
			if ( bDisplayWaitToUser == 1 )
				EndWait();
		}
	}
    /// <summary>
    /// On the local path the DataSet is wrapped in a CDataSet and returned as the CRecSet. The
    /// remote path goes to ExecuteNonLocal with the wait flag and a fourth argument of 0, where
    /// ExecuteNoRecordset passes 1.
    /// </summary>
    public static CRecSet Execute(CDBConnection* d, String sSql, Int32 bDisplayWaitToUser)
	{
		if ( d->m_connectionType == ConnectionTypeLocal)
		{
			if ( bDisplayWaitToUser == 1)
				BeginWait();
			CDataSet ds = null;
			try
			{
				ds = new CDataSet( GetConnection(&d->m_connection).ExecuteDataSet(sSql));
			}
			catch (Exception ex)
			{
				if ( bDisplayWaitToUser == 1)
					EndWait();
				throw ex ;
			}

			if ( bDisplayWaitToUser == 1)
				EndWait();
			return ds;
		}
		return ExecuteNonLocal(d,sSql,0,0,bDisplayWaitToUser);
	}
    public static void ExecuteNoRecordset(CDBConnection* d, String sSql, Int32 bDisplayWaitToUser)
	{
		if ( d->m_connectionType == ConnectionTypeLocal)
		{
			if ( bDisplayWaitToUser == 1)
				BeginWait();
			try
			{
				GetConnection(&d->m_connection).ExecuteNonQuery(sSql);
			}
			catch ( Exception ex)
			{
				if ( bDisplayWaitToUser == 1)
					EndWait();
				throw ex ;
			}
			if ( bDisplayWaitToUser == 1)
				EndWait();
		}
		else
			ExecuteNonLocal(d,sSql,0,1,bDisplayWaitToUser);
	}
    /// <summary>
    /// Takes the first table of the schema and looks the column up by name. An unknown name makes
    /// the column indexer return null, so reading MaxLength throws.
    /// </summary>
    public static Int32 GetMaxLength(CDBConnection* d, String gcsTableName, String gcsFieldName)
	{
		DataSet ds = GetSchema(d,gcsTableName);
		return ds.Tables[0].Columns[gcsFieldName].MaxLength;
	}
    /// <summary>
    /// The three transaction methods act only on the local connection; for remote connections they
    /// return without doing anything.
    /// </summary>
    public static void BeginTransaction(CDBConnection* d)
	{
		if ( d->m_connectionType == ConnectionTypeLocal)
		{
			Privotia.TrackITAPI.CNorleraConnection pDC = GetConnection(&d->m_connection);
			pDC.BeginTransaction();
		}
	}
    public static void CommitTransaction(CDBConnection* d)
	{
		if ( d->m_connectionType == ConnectionTypeLocal)
		{
			Privotia.TrackITAPI.CNorleraConnection pDC = GetConnection(&d->m_connection);
			pDC.CommitTransaction();
		}
	}
    public static void RollbackTransaction(CDBConnection* d)
	{
		if ( d->m_connectionType == ConnectionTypeLocal)
		{
			Privotia.TrackITAPI.CNorleraConnection pDC = GetConnection(&d->m_connection);
			pDC.RollbackTransaction();
		}
	}
    /// <summary>
    /// Maps the number to an audit level by thresholds: 3500 gives RCA, 2500 Extended, 1200
    /// Standard, and 999 or any negative value None. The level is set on the shared state info
    /// object, which the local logout also receives.
    /// </summary>
    public static void SetAudit(CDBConnection* d, Int32 iAuditLevel)
	{
		if ( d->m_connectionType == ConnectionTypeLocal)
		{
			Privotia.TrackITAPI.AuditLevel al;

			if ( iAuditLevel >= 3000 )
				al = Privotia.TrackITAPI.AuditLevel.AuditLevelRCA;
			else if (iAuditLevel >= 2000)
				al = Privotia.TrackITAPI.AuditLevel.AuditLevelExtended;
			else if (iAuditLevel >= 1000)
				al = Privotia.TrackITAPI.AuditLevel.AuditLevelStandard;
			else
				al = Privotia.TrackITAPI.AuditLevel.AuditLevelNone;

			Privotia.TrackITAPI.CStateInfo si = GetStateInfo(&d->m_stateInfo);
			si.AuditLevel = al;
		}
	}
    /// <summary>
    /// Each Free overload reads the first four bytes of the slot as a handle, releases it and
    /// writes 0 back into the slot.
    /// </summary>
    public static void Free(GcRootStateInfo* d)
	{
		GCHandle gch = new GCHandle();
		gch = (GCHandle)new IntPtr(*(Int32 *)d);
		gch.Free();
		*(Int32*)d = 0;
	}
    /// <summary>
    /// Replaces the target of a handle the slot already holds and allocates none, so the slot must
    /// hold a live handle. Returns the same pointer so calls can be chained.
    /// </summary>
    public static GcRootStateInfo* Assign(GcRootStateInfo* d, Privotia.TrackITAPI.CStateInfo t)
	{
		GCHandle gch = (GCHandle)new IntPtr(*(Int32 *)d);
		gch.Target = t;
		return d;
	}
    public static Privotia.TrackITAPI.CStateInfo GetStateInfo(GcRootStateInfo* d)
	{
		GCHandle gch = (GCHandle)new IntPtr(*(Int32 *)d);
		return (Privotia.TrackITAPI.CStateInfo)gch.Target;
	}
    public static void Free(GcRootString* d)
	{
		GCHandle gch = new GCHandle();
		gch = (GCHandle)new IntPtr(*(Int32 *)d);
		gch.Free();
		*(Int32*)d = 0;
	}
    /// <summary>
    /// Reads the slot exactly as GetString does.
    /// </summary>
    public static String DereferenceString(GcRootString* d)
	{
		GCHandle gch = (GCHandle)new IntPtr(*(Int32 *)d);
		return (String)gch.Target;
	}
    public static void Free(GcRootSessionToken* d)
	{
		GCHandle gch = new GCHandle();
		gch = (GCHandle)new IntPtr(*(Int32 *)d);
		gch.Free();
		*(Int32*)d = 0;
	}
    /// <summary>
    /// The target is replaced in place and the handle stays the same.
    /// </summary>
    public static GcRootSessionToken* Assign(GcRootSessionToken* d, SessionToken t)
	{
		GCHandle gch = (GCHandle)new IntPtr(*(Int32 *)d);
		gch.Target = t;
		return d;
	}
    public static SessionToken GetToken(GcRootSessionToken* d)
	{
		GCHandle gch = (GCHandle)new IntPtr(*(Int32 *)d);
		return (SessionToken)gch.Target;
	}
    public static void Free(GcRootApi* d)
	{
		GCHandle gch = new GCHandle();
		gch = (GCHandle)new IntPtr(*(Int32 *)d);
		gch.Free();
		*(Int32*)d = 0;
	}
    /// <summary>
    /// The remote path calls this each time it needs the API object; the slot must already hold a
    /// handle whose target is an API.
    /// </summary>
    public static API GetApi(GcRootApi* d)
	{
		GCHandle gch = (GCHandle)new IntPtr(*(Int32 *)d);
		return (API)gch.Target;
	}
    public static void Free(GcRootConnection* d)
	{
		GCHandle gch = new GCHandle();
		gch = (GCHandle)new IntPtr(*(Int32 *)d);
		gch.Free();
		*(Int32*)d = 0;
	}
    public static GcRootConnection* Assign(GcRootConnection* d, Privotia.TrackITAPI.CNorleraConnection t)
	{
		GCHandle gch = (GCHandle)new IntPtr(*(Int32 *)d);
		gch.Target = t;
		return d;
	}
    public static Privotia.TrackITAPI.CNorleraConnection DereferenceConnection(GcRootConnection* d)
	{
		GCHandle gch = (GCHandle)new IntPtr(*(Int32 *)d);
		return (Privotia.TrackITAPI.CNorleraConnection)gch.Target;
	}
    /// <summary>
    /// Reads the slot exactly as DereferenceConnection does.
    /// </summary>
    public static Privotia.TrackITAPI.CNorleraConnection GetConnection(GcRootConnection* d)
	{
		GCHandle gch = (GCHandle)new IntPtr(*(Int32 *)d);
		return (Privotia.TrackITAPI.CNorleraConnection)gch.Target;
	}
    public static void Free(GcRootHashtable* d)
	{
		GCHandle gch = new GCHandle();
		gch = (GCHandle)new IntPtr(*(Int32 *)d);
		gch.Free();
		*(Int32*)d = 0;
	}
    public static GcRootHashtable* Assign(GcRootHashtable* d, Hashtable t)
	{
		GCHandle gch = (GCHandle)new IntPtr(*(Int32 *)d);
		gch.Target = t;
		return d;
	}
    public static Hashtable GetHashtable(GcRootHashtable* d)
	{
		GCHandle gch = (GCHandle)new IntPtr(*(Int32 *)d);
		return (Hashtable)gch.Target;
	}
    public static String GetString(GcRootString* d)
	{
		GCHandle gch = (GCHandle)new IntPtr(*(Int32 *)d);
		return (String)gch.Target;
	}
    public static GcRootString* Assign(GcRootString* d, String t)
	{
		GCHandle gch = (GCHandle)new IntPtr(*(Int32 *)d);
		gch.Target = t;
		return d;
	}
    /// <summary>
    /// Each FreeList overload casts its list to CPtrList and clears it, which relies on the lists
    /// sharing that layout.
    /// </summary>
    public static void FreeList(FirstPtrList* d)
	{
		RemoveAll((CPtrList*)d);
	}
    public static void FreeList(SecondPtrList* d)
	{
		RemoveAll((CPtrList*)d);
	}
    public static void FreeList(ThirdPtrList* d)
	{
		RemoveAll((CPtrList*)d);
	}
    public static void FreeList(FourthPtrList* d)
	{
		RemoveAll((CPtrList*)d);
	}
    public static void OnInitialUpdate_(CDataGrid* d)
	{
		BaseOnInitialUpdate_((CView*)d);
	}
    public static void OnInitialUpdate(CDataGrid* d)
	{
		BaseOnInitialUpdate((CView*)d);
	}
    /// <summary>
    /// 20 matches the fixed row height used by GetCellRectByGrid; a hidden header takes no space.
    /// </summary>
    public static Int32 GetHeaderHeight(CDataGrid* d)
	{
		Int32 nRet;
		if (d->m_bShowHeader == 0)
			nRet = 0;
		else
			nRet = 20;
		return (nRet);
	}
    /// <summary>
    /// In all-dynamic mode it sets the stored cursor and returns 1 to mark the message handled;
    /// otherwise default window processing chooses the cursor.
    /// </summary>
    public static Int32 OnSetCursor(CDataGrid* d, CWnd* pWnd, UInt32 nHitTest, UInt32 message)
	{
		if (d->m_bAllDynamic != 0)
		{
			SetCursor(d->m_stcur);
			return (1);
		}
		return Default((CWnd*)d);
	}
    public static Int32 GetGridY(CDataGrid* d)
	{
		return GetGridY(d->m_pGridView);
	}
    public static Int32 GetGridX(CDataGrid* d)
	{
		return GetGridX(d->m_pGridView);
	}
    public static Int64 GetIDForGridRow(CDataGrid* d, Int32 iRow)
	{
		return GetIDForGridRow(d->m_pGridView, iRow);
	}
    public static sbyte* GetCellText(CDataGrid* d, Int32 iX, Int32 iY)
	{
		return GetCellText(d->m_pGridView, iX, iY);
	}
    public static void SetCellText(CDataGrid* d, Int32 iX, Int32 iY, sbyte* sValue)
	{
		SetCellText(d->m_pGridView, iX, iY, sValue);
	}
    public static void SelectCell(CDataGrid* d, Int32 iX, Int32 iY)
	{
		// Passes 0 as the last argument, while ResetSelection selects cell 0,0 with 1.
		SelectCell(d->m_pGridView, iX, iY, 0);
	}
    public static void ResetSelection(CDataGrid* d)
	{
		SelectCell(d->m_pGridView, 0, 0, 1);
	}
    /// <summary>
    /// Ignores both arguments and always reports the message as handled.
    /// </summary>
    public static Int32 OnDataGridMessage(CDataGrid* d, UInt32 wParam, Int32 lParam)
	{
		return 1;
	}
    [return: MarshalAs(UnmanagedType.U1)]
    public static Boolean StringEquals(ATL.CString* str1, sbyte* psz2)
	{
		// _mbscmp compares multibyte strings and returns 0 only when they match.
		return ( (_mbscmp((byte*)str1->m_pszData, (byte*)psz2) == 0) ? true:false);
	}
    public static void Free(GcRootRecSet* d)
	{
		GCHandle gch = new GCHandle();
		gch = (GCHandle)new IntPtr(*(Int32 *)d);
		gch.Free();
		*(Int32*)d = 0;
	}
    /// <summary>
    /// Both slots keep their own handles; afterwards both targets refer to the same CRecSet object,
    /// so freeing one slot leaves the other usable.
    /// </summary>
    public static GcRootRecSet* Assign(GcRootRecSet* d, GcRootRecSet* r)
	{
		GCHandle rhsGCH = (GCHandle)new IntPtr(*(Int32 *)r);
		CRecSet rhsRecSet = (CRecSet)rhsGCH.Target;
		GCHandle thisGCH = (GCHandle)new IntPtr(*(Int32 *)d);
		thisGCH.Target = rhsRecSet;
		return d;
	}
    public static void Free(GcRootDataTable* d)
	{
		GCHandle gch = new GCHandle();
		gch = (GCHandle)new IntPtr(*(Int32 *)d);
		gch.Free();
		*(Int32*)d = 0;
	}
    /// <summary>
    /// Same sharing as the CRecSet Assign: both slots end up pointing at one DataTable.
    /// </summary>
    public static GcRootDataTable* Assign(GcRootDataTable* d, GcRootDataTable* r)
	{
		GCHandle rhsGCH = (GCHandle)new IntPtr(*(Int32 *)r);
		DataTable rhsDt = (DataTable)rhsGCH.Target;
		GCHandle thisGCH = (GCHandle)new IntPtr(*(Int32 *)d);
		thisGCH.Target = rhsDt;
		return d;
	}
    public static CRecSet GetRecSet(GcRootRecSet* d)
	{
		GCHandle thisGCH = (GCHandle)new IntPtr(*(Int32 *)d);
		return (CRecSet)thisGCH.Target;
	}
    public static Int32 PtInRect(CRect* d, tagPOINT point)
	{
		return PtInRect((tagRECT*)d, point);
	}
    public static Int32 CreatePen(CPen* d, Int32 nPenStyle, Int32 nWidth, UInt32 crColor)
	{
		// Creates the GDI pen, attaches its handle to the wrapper and returns the attach result.
		return AttachHandle((CGdiObject*)d, (void*)CreatePen(nPenStyle,nWidth,crColor));
	}
    public static Int32 CreateFont ( CFont* d, Int32 nHeight, Int32 nWidth, Int32 nEscapement, Int32 nOrientation, Int32 nWeight, byte bItalic, byte bUnderline, byte cStrikeOut, byte nCharSet, byte nOutPrecision, byte nClipPrecision, byte nQuality, byte nPitchAndFamily, sbyte* lpszFacename )
	{
		return AttachHandle((CGdiObject*)d, (void*)CreateFontA(nHeight,nWidth,nEscapement,nOrientation,nWeight,bItalic,bUnderline,cStrikeOut,nCharSet,nOutPrecision,nClipPrecision,nQuality,nPitchAndFamily,lpszFacename));
	}
    /// <summary>
    /// The local table lists are cleared through their CObList layout.
    /// </summary>
    public static void FreeLocalDataTable(CDataTableTableLocal* d)
	{
		RemoveAll((CObList*)d);
	}
    public static void FreeLocalDataTableTableStorage (CDataTableTableStorageLocal* d)
	{
		RemoveAll((CObList*)d);
	}
    public static Int32 _tcscmp(sbyte* _s1, sbyte* _s2)
	{
		return _mbscmp((byte*)_s1, (byte*)_s2);
	}
    public static sbyte* get_UserName(COptions* d)
	{
		// Returns the options' own pointer; no copy is made.
		return d->szLoginName;
	}
    public static void OnInitialUpdate_(CDataGridView* d)
	{
		// Order matters: the base update runs first, then the help id is set on the window, then
		// InitializeGrid fills the grid.
		BaseOnInitialUpdate_((CView*)d);
		SetWindowContextHelpId( d->m_hWnd, d->m_dwHelpID);
		InitializeGrid(d);
	}
    public static Int32 PreCreateWindow_ ( CDataGridView* d, tagCREATESTRUCTA* cs )
	{
		// The view's own class name is set before the base pre-create, so the window is created
		// with that class.
		cs->lpszClass = d->m_lpszClassName;
		return ViewPreCreateWindow( (CView*)d,cs);
	}
    /// <summary>
    /// Always handles the message: the stored cursor in all-dynamic mode, the normal cursor
    /// otherwise.
    /// </summary>
    public static Int32 OnSetCursor(CDataGridView* d, CWnd* pWnd, UInt32 nHitTest, UInt32 message)
	{
		if (d->m_bAllDynamic != 0 )
		{
			SetCursor(d->m_stcur);
			return (1);
		}
		else
		{
			SetCursor(d->m_stcurNormal);
			return(1);
		}
	}
    /// <summary>
    /// Shift key-down and key-up track m_bShiftKeyDown. Delete acts on key-up only, and only when
    /// at least one cell is selected. These handled keys return 1 and skip the base handler; every
    /// other key or message returns the base handler's result.
    /// </summary>
    public static Int32 PreTranslateMessage(CDataGridView* d, tagMSG* pMsg)
	{
		Int32 nRet;
		switch( pMsg->message )
		{
			case 256: //WM_KEYDOWN 
				switch ( pMsg->wParam )
				{
					case 16 /*VK_SHIFT*/ :
						d->m_bShiftKeyDown = 1;
						break;

					default:
						nRet = WndPreTranslateMessage((CWnd*)d,pMsg);
						return (nRet);
				}
				break;
			case 257: //WM_KEYUP
				switch ( pMsg->wParam )
				{
					case 16 /*VK_SHIFT*/:
						d->m_bShiftKeyDown = 0;
						break;
					case 46 /*VK_DELETE*/:
						if ( d->m_nSelCount>0 )
							SendMessageA( d->m_hWnd, DataGridViewMsgDelete, 0, 0 );
						break;

					default:
						nRet = WndPreTranslateMessage((CWnd*)d,pMsg);
						return (nRet);
				}
				break;
			default:
				nRet = WndPreTranslateMessage((CWnd*)d,pMsg);
				return ( nRet );
		}
		return 1;
	}
    public static void OnInitialUpdate( CDataGridView* d )
	{
		BaseOnInitialUpdate( (CView*)d );
		// After the base update the view scrolls to the top-left cell.
		ScrollToCell(d,0,0);
	}
    /// <summary>
    /// With no grid (m_idGrid 0) nothing is selected, but the message is still reported as handled.
    /// </summary>
    public static Int32 OnDataGridViewMsgCut(CDataGridView* d, UInt32 wParam, Int32 lParam)
	{
		if (d->m_idGrid != 0)
			SelectCell( d, d->m_iCurrentGridX, d->m_iCurrentGridY,0 );
		return 1;
	}
    /// <summary>
    /// iGridX must be a valid index into m_colcaArrMaster. For example, column 2 with 150 pixels of
    /// earlier columns, a width of 80 and row 3 gives left 150, top 60, right 230 and bottom 80.
    /// </summary>
    public static void GetCellRectByGrid( CDataGridView* d, Int32 iGridX, Int32 iGridY, tagRECT* cellRect )
	{
		CColumn* pColumn = (CColumn*)((CObList.CNode*)FindIndex(d->m_colcaArrMaster,iGridX))->data;

		Int32 iWidthOfPreviousColumns = GetWidthOfPreviousColumns(d,iGridX);
		cellRect->left = iWidthOfPreviousColumns;
		Int32 iRowHeight = iGridY*20;
		cellRect->top = iRowHeight;
		cellRect->right = pColumn->m_iWidth + iWidthOfPreviousColumns;
		cellRect->bottom = iRowHeight + 20;
	}
    public static Int32 OnDataGridViewMsgCopy( CDataGridView* d, UInt32 wParam, Int32 lParam)
	{
		// Selects row 0 of the current column.
		if (d->m_idGrid != 0)
			SelectCell( d, d->m_iCurrentGridX, 0,0 );
		return 1;
	}
    public static Int32 OnDataGridViewMsgFind( CDataGridView* d, UInt32 wParam, Int32 lParam )
	{
		if (d->m_idGrid != 0)
			ExecuteCommand( d, IdFind,0 );
		return 1;
	}
    public static Int32 OnDataGridViewMsgFindNext( CDataGridView* d, UInt32 wParam, Int32 lParam )
	{
		if (d->m_idGrid != 0)
			ExecuteCommand( d, IdFindNext,0 );
		return 1;
	}
    public static Int32 OnDataGridViewMsgEdit( CDataGridView* d, UInt32 wParam, Int32 lParam)
	{
		if (d->m_idGrid != 0)
			SelectCell( d, d->m_iCurrentGridX, d->m_iGridRowCount-1,0 );
		return 1;
	}
    public static void OnKillFocus_(CDataGridView* d, CWnd* pOldWnd)
	{
		WndOnKillFocus( (CWnd*)d, pOldWnd);
		// After the base kill-focus handling, the parent window is stored as the main window's
		// PrevFocus.
		Int32 hWin = FromHandle( GetParent( d->m_hWnd ) );
		GetMainWindow()->PrevFocus = hWin;
	}
    /// <summary>
    /// Both grid coordinate getters return -1 when no grid exists.
    /// </summary>
    public static Int32 GetGridY( CDataGridView* d )
	{
		if (d->m_idGrid != 0)
			return (d->m_iCurrentGridY);
		else
			return (-1);
	}
    public static Int32 GetGridX( CDataGridView* d )
	{
		Int32 nRet;
		if (d->m_idGrid != 0)
			nRet= d->m_iCurrentGridX;
		else
			nRet=-1;
		return(nRet);
	}
    public static Int64 GetIDForGridRow(CDataGridView* d, Int32 iRow)
	{
		// An out-of-range row returns 0, which callers cannot tell apart from a stored id of 0.
		if (iRow >= 0 && iRow < d->m_rlMaster.m_nCount)
			return ((RowIdList.CNode*)FindIndex(&d->m_rlMaster,iRow))->data;
		else
			return 0;
	}
    [return: MarshalAs(UnmanagedType.U1)]
    public static Boolean StringEquals(ATL.CString* str1, ATL.CString* str2)
	{
		return ( (_mbscmp((byte*)str1->m_pszData, (byte*)str2->m_pszData) == 0 ) ? true:false);
	}
    [return: MarshalAs(UnmanagedType.U1)]
    public static Boolean StringNotEquals(ATL.CString* str1, ATL.CString* str2)
	{
		// Negates the equality test, so any nonzero _mbscmp result counts as not equal.
		return ( (_mbscmp((byte*)str1->m_pszData, (byte*)str2->m_pszData) == 0 ) ? false :true);
	}
    [return: MarshalAs(UnmanagedType.U1)]
    public static Boolean StringNotEquals(ATL.CString* str1, sbyte* psz2)
	{
		return ( ( _mbscmp((byte*)str1->m_pszData, (byte*)psz2 ) == 0) ? false:true);
	}
    /// <summary>
    /// Reads the slot exactly as GetRecSet does.
    /// </summary>
    public static CRecSet ToRecSet(GcRootRecSet* d)
	{
		GCHandle thisGCH = (GCHandle)new IntPtr(*(Int32 *)d);
		return (CRecSet)thisGCH.Target;
	}
    public static DataTable ToDataTable(GcRootDataTable* d)
	{
		GCHandle thisGCH = (GCHandle)new IntPtr(*(Int32 *)d);
		return (DataTable)thisGCH.Target;
	}
    public static void Free(GcRootObject* d)
	{
		GCHandle gch = new GCHandle();
		gch = (GCHandle)new IntPtr(*(Int32 *)d);
		gch.Free();
		*(Int32*)d = 0;
	}
    /// <summary>
    /// Walks nIndex steps from the head: index 2 returns head-&gt;next-&gt;next. An index outside 0
    /// to count-1 returns null.
    /// </summary>
    public static __POSITION* FindIndex(PtrItemList* d, Int32 nIndex)
	{
		if (nIndex < d->m_nCount && nIndex >= 0)
		{
			PtrItemList.CNode* pNode = d->m_pNodeHead;
			while (nIndex-- > 0)
				pNode = pNode->pNext;
			return (__POSITION*)pNode;
		}
		return null;
	}
    /// <summary>
    /// Walks pNewList from tail to head, adding each item at the head of d, so the original order
    /// is kept. For example, [A,B] added to [X] gives [B,X] and then [A,B,X].
    /// </summary>
    public static void AddHead(ElementList* d, ElementList* pNewList)
	{
		__POSITION* pos = (__POSITION*)pNewList->m_pNodeTail;
		while (pos != null)
		{
			ElementList.CNode* pNode = (ElementList.CNode*)pos;
			// The previous link is read before AddHead changes d, so the walk still works when
			// both arguments are the same list.
			pos = (__POSITION*)pNode->pPrev;
			AddHead(d, &pNode->data);
		}
	}
    /// <summary>
    /// Resets every link and the count, then frees all node storage at once through the block chain
    /// rather than node by node.
    /// </summary>
    public static void RemoveAll(RowIdList* d)
	{
		d->m_nCount = 0;
		d->m_pNodeFree = null;
		d->m_pNodeTail = null;
		d->m_pNodeHead = null;
		FreeDataChain(d->m_pBlocks);
		d->m_pBlocks = null;
	}
    /// <summary>
    /// Same index walk as the PtrItemList overload, with the same null result outside 0 to count-1.
    /// </summary>
    public static __POSITION* FindIndex(RowIdList* d, Int32 nIndex)
	{
		if (nIndex < d->m_nCount && nIndex >= 0)
		{
			RowIdList.CNode* pNode = d->m_pNodeHead;
			while (nIndex-- > 0)
				pNode = pNode->pNext;
			return (__POSITION*)pNode;
		}
		return null;
	}
}
