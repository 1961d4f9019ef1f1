/*
 * Builds and renders a clickable HTML grid of records for the view named in the query string,
 * keeping its rows in a DataTable stored in session under "GRID". At PreRender, InitData loads the
 * view config and the user's security and reads the grid action and current ID from cookies. It
 * then reloads the whole grid through newData (whose SQL comes from generateSQL, LimitedAccessSQL
 * and FilterSQL), patches a single row through updateData, or appends a copied row through
 * CopyRecord. Paging state is spread over cookies (PageOffSet, FirstID, GridAction, currID) and
 * session keys (LastID, FirstName, LastName, filtersql, gridSQL, newfilter), so the boundary rows
 * of one load anchor the page query of the next. Render then writes hidden counts, a header row
 * and one row per DataTable row.
 */
namespace webservicesUI.controls
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using webservicesUI.classes;
	using Privotia.Shared;

	[
		DefaultProperty("Text"),
		ToolboxData("<{0}:CGrid runat=server/>")
	]
	public class CGrid : System.Web.UI.WebControls.WebControl
	{
		/// <summary>
		/// SQL text that newData runs: either a copy of m_sSQL or the output of generateSQL; if it
		/// stays null or blank, no query runs.
		/// </summary>
		protected CStringBuilderSQL m_sbSql;
		/// <summary>
		/// Working grid table; after a successful load newData stores this same object back into
		/// Session["GRID"].
		/// </summary>
		internal CDataTable m_SessionGridDataTable;
		/// <summary>
		/// View name; InitData fills it from the currView query value only when it is still null,
		/// and Render overwrites it from the page's view config.
		/// </summary>
		internal string m_sView = null;
		/// <summary>
		/// Rows per page, read from the application config in OnInit; used as the TOP count when
		/// Paging is on and by CheckPaging.
		/// </summary>
		protected int m_iPageSize;
		protected int m_iPageCount;
		protected int m_iCurrentPage;
		protected int m_iViewIndex;
		protected long m_BottomRecordID;
		/// <summary>
		/// Page direction from the PageOffSet cookie: 0 loads the first page, -1 the page before
		/// the current one, 1 the page after it; a missing or non-numeric cookie gives 0.
		/// </summary>
		protected int m_iPageOffSet;
		/// <summary>
		/// Name of the column whose values Render decrypts before display.
		/// </summary>
		protected string m_sEncrypted;
		/// <summary>
		/// Current record ID from the currID cookie; "-1" marks the placeholder row of a new,
		/// unsaved record.
		/// </summary>
		public string m_sCurrID;
		protected int iFilteredColumn;
		protected int m_iColumnCount;
		/// <summary>
		/// Set by Clear and consumed by the next InitData, which empties the session table once.
		/// </summary>
		protected bool m_bClearDataTable = false;

		/// <summary>
		/// Backed by session so the flag survives between requests; the getter unboxes the stored
		/// value, so it needs an earlier set in the same session.
		/// </summary>
		protected bool m_bNextPage
		{
			get{return (bool)Page.Session["m_bNextPage"];}
			set{Page.Session["m_bNextPage"] = value;}
		}

		protected bool m_bPrevPage
		{
			get{return (bool)Page.Session["m_bPrevPage"];}
			set{Page.Session["m_bPrevPage"] = value;}
		}

		protected bool m_bFiltered = false;

		protected bool m_bFindOn = false;
		/// <summary>
		/// Caller-supplied SQL; when non-null, newData runs it as-is instead of generateSQL, and
		/// InitData takes the full-reload path.
		/// </summary>
		internal string m_sSQL;
		/// <summary>
		/// When non-null and the view has more than one column, Render adds a checkbox column whose
		/// header is this text with underscores turned into non-breaking spaces.
		/// </summary>
		public string CheckBox = null;
		/// <summary>
		/// When false, Render writes only the hidden row and column counts.
		/// </summary>
		public bool bDisplayGrid = true;
		internal CConfigReader.CViewConfig m_vcViewConfig = null;
		protected string m_sGridAction;

		/// <summary>
		/// Current user and security, refreshed on each InitData and used to build the
		/// limited-access SQL.
		/// </summary>
		protected Privotia.Shared.TRACKIT_ID m_tidCurrentUserID;
		protected CEmployeeSecurity m_esCurrentSecurity;

		/// <summary>
		/// Indexes of the first and last loaded rows; newData reads the paging anchors from these
		/// rows.
		/// </summary>
		protected int m_iFirstRow;
		protected int m_iLastRow;

		// This is turned on at runtime
		public bool Paging= false;

		protected bool m_bFirstLoad = true;

		/// <summary>
		/// Loading at PreRender lets settings the page makes during load and event handling
		/// (m_sSQL, Paging, Clear) take effect before the query runs.
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			InitData();
			base.OnPreRender(e);
		}

		protected override void OnInit(System.EventArgs e)
		{
			// Expects the config reader in Application["ConfigReader"].
			m_iPageSize = ((CConfigReader)HttpContext.Current.Application["ConfigReader"]).iGridPageSize;
			try{
				m_iPageOffSet = int.Parse(CCookie.Get("PageOffSet"));
			}catch{
				m_iPageOffSet = 0;
			}
		}

		public void Clear()
		{			
			m_bClearDataTable = true;
		}

		public void InitData(){
			//Get the security object for the current employee
			m_esCurrentSecurity = Global.GetSecurity();
			// Employee ID is resolved from the page's session token.
			m_tidCurrentUserID = CDataWrapper.GetEmployeeID(((CPage)(this.Page)).GetSessionToken());

			if(m_sView == null)
                m_sView = Page.Request.QueryString["currView"];
			if(m_vcViewConfig == null)
				m_vcViewConfig = (CConfigReader.CViewConfig)((CConfigReader)Page.Application["ConfigReader"]).View[m_sView];

			// The session table is read before the null check below, so a pending Clear acts on
			// the existing session table.
			m_SessionGridDataTable = (CDataTable)Page.Session["GRID"];

			if(m_bClearDataTable)
			{
				m_SessionGridDataTable.Clear();
				m_bClearDataTable = false;
			}

			// First load in this session: create an empty table whose columns come from the view
			// config.
			if( Page.Session["GRID"] == null )
			{
				m_SessionGridDataTable = new CDataTable();
				BuildDataTable();
			}

			m_sGridAction = CCookie.Get("GridAction");
			m_sCurrID = CCookie.Get("currID");
			m_sEncrypted = m_vcViewConfig.Grid.sEncrypted;

			m_SessionGridDataTable.alColumns = m_vcViewConfig.Grid.Columns;

			// RemoveFilter drops the stored filter, except in the Timesheets view.
			if(m_sGridAction != null && m_sGridAction == "RemoveFilter" && m_sView != "Timesheets")
				Page.Session["filtersql"] = "";

			// Copy returns early, so neither reload nor row update runs on that request.
			if(m_sGridAction == "Copy")
			{
				CopyRecord();
				return;
			}
			// Full reload when currID is not "-1" and any of these hold: no current ID, caller
			// SQL, a paging move, an empty grid, a new filter, or a find or RemoveFilter action;
			// also when the query has refresh=true. Example: currID "42", offset 0, grid with
			// rows, newfilter "false" and action "" takes the else branch, so only row 42 is
			// re-read. Session["newfilter"] must be set for this test.
			if(	m_sCurrID != (-1).ToString()  && 
				(m_sCurrID == "" || m_sCurrID == null  || 
				m_sSQL != null || m_iPageOffSet != 0 ||
				(m_SessionGridDataTable.Rows.Count==0) || 
				Page.Session["newfilter"].ToString() == "true" || 
				m_sGridAction == "find"  || m_sGridAction == "RemoveFilter") ||
				(Page.Request.QueryString["refresh"]!=null && 
				Page.Request.QueryString["refresh"].ToString()=="true")
				){
				// With refresh=true and a new-record ID on the first page, the placeholder row is
				// toggled instead of reloading.
				if(m_sCurrID == (-1).ToString() && m_iPageOffSet ==0)
					updateData();
				else
					newData();
			}else{
				// New record plus RemoveFilter: reload, then updateData adds the "-1" placeholder
				// to the fresh grid; the cookie is cleared so this does not repeat.
				if(m_sCurrID == "-1" &&  m_sGridAction == "RemoveFilter")
				{
					newData();
					CCookie.Set("GridAction", "");
				}
				updateData();
			}
		}

		/// <summary>
		/// Fetches the record whose ID is in Session["NewCopyID"] with the view's base select and
		/// appends it to the session grid. bCriteria means the configured SQL already has a WHERE,
		/// so the ID test is joined with AND. Only the first returned row is used, and values are
		/// copied by position as strings, so both tables need the same column order.
		/// </summary>
		protected void CopyRecord()
		{
			m_SessionGridDataTable = (CDataTable)Page.Session["GRID"];

			object oSessionToken = ((CPage)(this.Page)).GetSessionToken();
            
			string sCopyID = Page.Session["NewCopyID"].ToString();
            
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			sbSql.Append("SELECT ");
			sbSql.Append(m_vcViewConfig.Grid.sSQL);
			if(m_vcViewConfig.Grid.bCriteria)
				sbSql.Append(" AND ");
			else
				sbSql.Append(" WHERE ");
			sbSql.Append(m_vcViewConfig.Grid.sTable);
			sbSql.Append(".ID=");
			sbSql.Append(sCopyID);

			string sCopiedRecord = CDataWrapper.ExecuteQuery((string)sbSql, oSessionToken);

			CDataTable dtRow = new CDataTable();
			dtRow.alColumns = m_vcViewConfig.Grid.Columns;
			dtRow.ReadMultipleXmlElements(sCopiedRecord);

			if(dtRow.Rows.Count > 0)
			{
				DataRow drRow = (DataRow)dtRow.Rows[0];
				DataRow drRowNew = (DataRow) m_SessionGridDataTable.NewRow();
				for(int i=0; i< drRowNew.ItemArray.Length ; i++)
					drRowNew[i] = drRow[i].ToString();
				m_SessionGridDataTable.Rows.Add(drRowNew);
			}
		}

		/// <summary>
		/// Column 0 is always named "ID" and config entry 0 is skipped; the others are named by
		/// sNameID. Example: three config entries give columns ID, entry1, entry2.
		/// </summary>
		protected void BuildDataTable()
		{
			ArrayList alColumns = m_vcViewConfig.Grid.Columns;

			m_SessionGridDataTable.Columns.Add("ID");
			for(int colIndex = 1 ; colIndex < alColumns.Count ; colIndex++)
			{
				CConfigReader.CGridColumn cgcColumn = (CConfigReader.CGridColumn)alColumns[colIndex];
				m_SessionGridDataTable.Columns.Add(cgcColumn.sNameID);
			}
		}

		/// <summary>
		/// Empties the session grid, then reloads it; Session["GRID"] must already exist.
		/// </summary>
		internal void refreshData()
		{
			((CDataTable)Page.Session["GRID"]).Clear();
			newData();
		}

		protected void newData()
		{
			// Find text that parses as a date becomes an equality test on the advanced-filter
			// field; any other text becomes a LIKE test. Example: "smi*" is stored as LIKE 'smi*',
			// and FilterSQL later turns the asterisk into % when the filter is applied.
			if(CCookie.Get("GridAction") == "find" && CCookie.Get("find") != "")
			{
				string sFind = CCookie.Get("find").Trim();
				CStringBuilderSQL sbFilterSQL = new CStringBuilderSQL();
                
				try
				{
					DateTime date = DateTime.Parse( sFind );
					sbFilterSQL.Append("(");
					sbFilterSQL.Append(m_vcViewConfig.Grid.FilterConfig.AdvancedFilter.SQLField);
					sbFilterSQL.Append(" = '", date);
					sbFilterSQL.Append("')");
					Page.Session["filtersql"] = sbFilterSQL;
				}
				catch
				{
					sbFilterSQL.Append("(");
					sbFilterSQL.Append(m_vcViewConfig.Grid.FilterConfig.AdvancedFilter.SQLField);
					sbFilterSQL.Append(" LIKE '", sFind);
					sbFilterSQL.Append("')");
					Page.Session["filtersql"] = sbFilterSQL;
				}
			}
			else if(CCookie.Get("GridAction") == "find" && CCookie.Get("find").Trim() == "")
			{
				Page.Session["filtersql"] = "";
			}
			// Re-reads the view config, which needs the currView query value.
			m_vcViewConfig = (CConfigReader.CViewConfig)((CConfigReader)Page.Application["ConfigReader"]).View[Page.Request.QueryString["currView"].ToString()];
			// Caller SQL takes precedence over generated SQL; with neither, m_sbSql keeps any
			// earlier value.
			if(m_sSQL != null){m_sbSql = new CStringBuilderSQL(); m_sbSql.Append(m_sSQL);}
			else if(m_vcViewConfig.Grid.sSQL != null && m_vcViewConfig.Grid.sSQL.Trim() != "")
				generateSQL();
			if(m_sbSql != null && m_sbSql.ToString().Trim() != "")
			{
				try
				{
					// A copy of the current rows goes to session before clearing, so if the query
					// or parse throws (the exception is swallowed), the session still holds the
					// previous rows while the working table is empty.
					Page.Session["GRID"] = m_SessionGridDataTable.Copy();

					m_SessionGridDataTable.Clear();
					string sResults = CDataWrapper.ExecuteQuery( m_sbSql.ToString(), ((CPage)(this.Page)).GetSessionToken() );
					
					// Build the internal GRID Data Table
					m_SessionGridDataTable.ReadMultipleXmlElements(new CNorleraXmlTextReader(sResults));
				}
				catch{}
			}
			// A load counts only with rows and more than the ID column. The first row's ID goes to
			// the FirstID cookie, the last row's ID to Session["LastID"], and column 1 of both
			// rows to FirstName/LastName; these are the anchors generateSQL uses for the previous
			// and next pages.
			if(m_SessionGridDataTable != null && m_SessionGridDataTable.Rows.Count != 0 && m_SessionGridDataTable.Columns.Count > 1) 
			{    
				m_SessionGridDataTable.TableName = "GRID"; 
                Page.Session["GRID"] = m_SessionGridDataTable; 
                m_iFirstRow = 0;
                m_iLastRow = m_SessionGridDataTable.Rows.Count - 1;
                CCookie.Set("FirstID", m_SessionGridDataTable.Rows[m_iFirstRow]["ID"].ToString());
				Page.Session["LastID"] = m_SessionGridDataTable.Rows[m_iLastRow]["ID"].ToString();
				
				Page.Session["FirstName"] = m_SessionGridDataTable.Rows[m_iFirstRow][1].ToString();
				Page.Session["LastName"] = m_SessionGridDataTable.Rows[m_iLastRow][1].ToString();
			}
			else
			{
				if(Page.Request.QueryString["refresh"] != null)
				{
					((CDataTable)Page.Session["GRID"]).Clear();
				}
				// Nothing loaded: actions containing "reject" and deleteRecord leave the table
				// alone. A page move with no find and no new filter keeps the previous page, so
				// paging past the end shows the old rows. Otherwise currID becomes "blank", which
				// updateData treats as no record, and the grid is cleared.
				if(m_iPageOffSet != 0 || (CCookie.Get("GridAction") != null && CCookie.Get("GridAction").IndexOf("reject") == -1 && CCookie.Get("GridAction") != "deleteRecord"))
				{
					if(m_iPageOffSet != 0 && CCookie.Get("GridAction") != "find" && Page.Session["newfilter"] != null && Page.Session["newfilter"].ToString() == "false")
					{
						m_SessionGridDataTable = (CDataTable)Page.Session["GRID"];
					}
					else
					{
						CCookie.Set("currID", "blank");
                        if(Page.Session["GRID"] != null)
							((CDataTable)Page.Session["GRID"]).Clear();
					}
				}
			}
			// Reset on every load; InitData reads it back as a string.
			Page.Session["newfilter"] = "false";
		}

		/// <summary>
		/// Trims the fetched rows to pageSize-2 and sets the next and previous flags. Example:
		/// pageSize 20 gives 18 valid rows; a first page of 20 rows has iDif 2, so rows 19 and 18
		/// are removed and next is true. On later pages the extra rows are the boundary rows of the
		/// previous page; with iDif above 2 the rows and flags are left unchanged.
		/// </summary>
		protected void CheckPaging(){
			int iValidRowCount = m_iPageSize - 2;
			int iCurrRowCount = m_SessionGridDataTable.Rows.Count;
			int iDif = iCurrRowCount - iValidRowCount;

			if(m_iPageOffSet == 0){
				if(iDif > 0){
					m_bNextPage = true;
					int iRecNo = iCurrRowCount - 1;
					// Removes from the end until exactly iValidRowCount rows remain.
					while(iValidRowCount < m_SessionGridDataTable.Rows.Count){						
						m_SessionGridDataTable.Rows.RemoveAt(iRecNo);
						iRecNo--;
					}
				}
				else
					m_bNextPage = false;
				m_bPrevPage = false;
			}else{
				if(iDif <= 0){
					m_bNextPage = false;
					m_bPrevPage = false;
				}
				else if(iDif == 1){
					// Going back, if the extra row is the old first row (FirstID), it sits at the
					// end: drop it, and a next page exists; otherwise the surplus is at the top.
					if(m_iPageOffSet == -1){
						if(m_SessionGridDataTable.Rows[iCurrRowCount-1]["ID"].ToString() == CCookie.Get("FirstID")){
							m_bNextPage = true;
							m_bPrevPage = false;
							m_SessionGridDataTable.Rows.RemoveAt(iCurrRowCount-1);
						}
						else{
							m_bNextPage = false;
							m_bPrevPage = true;
							m_SessionGridDataTable.Rows.RemoveAt(0);
						}
					}else{
						// Going forward, if the first row is the old last row (LastID), drop it,
						// and a previous page exists; otherwise drop the surplus last row.
						if(m_SessionGridDataTable.Rows[0]["ID"].ToString() == Page.Session["LastID"].ToString()){
							m_bNextPage = false;
							m_bPrevPage = true;
							m_SessionGridDataTable.Rows.RemoveAt(0);
						}
						else{
							m_bNextPage = true;
							m_bPrevPage = false;
							m_SessionGridDataTable.Rows.RemoveAt(iCurrRowCount-1);
						}
					}
				}
				else if(iDif == 2){
					m_bNextPage = true;
					m_bPrevPage = true;
					m_SessionGridDataTable.Rows.RemoveAt(iCurrRowCount-1);
					m_SessionGridDataTable.Rows.RemoveAt(0);
				}
			}
		}

		/// <summary>
		/// Patches the session grid without reloading it.
		/// </summary>
		protected void updateData()
		{
            m_SessionGridDataTable = (CDataTable)Page.Session["GRID"];
			// currID "-1" toggles the placeholder row: it is added with "New" in the
			// advanced-filter column if absent, otherwise it is removed and currID is pointed at
			// the first row's ID.
			if(m_sCurrID == (-1).ToString())
			{
				DataRow[] drRows = m_SessionGridDataTable.Select("ID='" +(-1).ToString() + "'");
				if(drRows.Length == 0)
				{
					DataRow drNew = m_SessionGridDataTable.NewRow();
					drNew["ID"] = (-1).ToString();
					drNew[m_vcViewConfig.Grid.FilterConfig.AdvancedFilter.Column] = "New";
					m_SessionGridDataTable.Rows.Add(drNew);
				}
				else
				{
					DataRow[] sRows = m_SessionGridDataTable.Select("ID='" +(-1).ToString() + "'");
					m_SessionGridDataTable.Rows.Remove(sRows[0]);
                    CCookie.Set("currID", CCookie.Get("FirstID"));
				}
			}
			else
			{
				//Check to see if the newly added record should still be displayed based on the grid filter
				string sID = CCookie.Get("currID");
				CStringBuilderSQL sbFilter = new CStringBuilderSQL();
				sbFilter.Append("ID='", sID);
				sbFilter.Append("'");

				// If the current ID is not in the grid, any "-1" placeholder is dropped, since the
				// record now has a real ID.
				DataRow[] sRows = m_SessionGridDataTable.Select((string)sbFilter);
				if(sRows.Length == 0)
				{
					CStringBuilderSQL sbNewRecFilter = new CStringBuilderSQL();
					sbNewRecFilter.Append("ID='", -1L);
					sbNewRecFilter.Append("'");

					DataRow[] drRows = m_SessionGridDataTable.Select((string)sbNewRecFilter);
					if(drRows.Length > 0)
						m_SessionGridDataTable.Rows.Remove(drRows[0]);
				}

				// Deleting moves currID to the row above, or to the row below when the deleted row
				// is first, then removes the row; with a single row, currID is left as it was. The
				// action cookie is then cleared.
				if(CCookie.Get("GridAction") == "deleteRecord"){
					DataRow[] drRows = m_SessionGridDataTable.Select((string)sbFilter);
					if(drRows.Length > 0){
						int iCurrentRow = m_SessionGridDataTable.IndexOfRow(drRows[0]);
						try{
							CCookie.Set("currID", m_SessionGridDataTable.Rows[iCurrentRow - 1]["ID"].ToString());
						}catch{
							try{
                                CCookie.Set("currID", m_SessionGridDataTable.Rows[iCurrentRow + 1]["ID"].ToString());
							}catch{}
						}
						m_SessionGridDataTable.Rows.Remove(drRows[0]);
					}
					CCookie.Set("GridAction", "");
				}
				else
				{
					//update the grid based on the current grid action
					if(m_sView != "Approve" && CCookie.Get("currID") != (-1).ToString() && CCookie.Get("currID") != "blank")
					{
						CStringBuilderSQL sbSql = new CStringBuilderSQL();
						sbSql.Append("SELECT ");

						sbSql.Append(m_vcViewConfig.Grid.sSQL);
						if(m_vcViewConfig.Grid.bCriteria)
							sbSql.Append(" AND ");
						else
							sbSql.Append(" WHERE ");
						sbSql.Append(m_vcViewConfig.Grid.sTable);
						sbSql.Append(".ID=");
						sbSql.Append(SqlID(CCookie.Get("currID")));

						string sRowResults = CDataWrapper.ExecuteQuery( (string)sbSql, ((CPage)(this.Page)).GetSessionToken() );
                        m_SessionGridDataTable.ReadRowXml(sRowResults);		
					}
				}
			}
		}

		/// <summary>
		/// Normalizes an ID to the decimal form of a long, e.g. " 42 " becomes "42"; null or
		/// non-numeric input returns "-1".
		/// </summary>
		private static string SqlID(string sID)
		{
			long lID;
			if(sID != null && long.TryParse(sID.Trim(), out lID))
				return lID.ToString();
			return "-1";
		}

		protected void generateSQL()
		{
			//This function puts together the select SQL and sorts the data correctly
			//It switches the sort order and does select top <<< based on the
			//page directional keys that were pressed(cookie variables)
			m_sbSql = new CStringBuilderSQL();

			// deleteRecord reuses the SQL saved in gridSQL at the end of the previous build.
			if(CCookie.Get("GridAction") == "deleteRecord"){
				m_sbSql.Append(Page.Session["gridSQL"].ToString());
			}else{
				// Paging on limits the outer select to pageSize rows; paging off drops TOP and
				// forces the first-page query.
				if(Paging)
				{
					m_sbSql.Append("SELECT TOP ");
					m_sbSql.Append(m_iPageSize.ToString());
				}
				else
				{
					m_sbSql.Append("SELECT ");
					m_iPageOffSet = 0;
				}
				m_sbSql.Append(m_vcViewConfig.Grid.sSQL);

				// First page: the limited-access clause with $EMPLOYEEID$ replaced, plus any
				// stored filter; failing that, the stored filter alone.
				if(m_iPageOffSet == 0 && (LimitedAccessCheck()))
				{
					if(m_vcViewConfig.Grid.bCriteria)
						m_sbSql.Append("  AND ");
					else
						m_sbSql.Append(" WHERE ");
					m_sbSql.Append("  (");
					m_sbSql.Append(m_vcViewConfig.Grid.sLimitedAccess.Replace("$EMPLOYEEID$", m_tidCurrentUserID.ToString()));
					m_sbSql.Append(")");
					if(Page.Session["filtersql"] != null && Page.Session["filtersql"].ToString().Trim() != "")
					{
						m_sbSql.Append(" AND ");
						m_sbSql.Append(FilterSQL());
					}
				}
				else if( m_iPageOffSet == 0 && (Page.Session["filtersql"] != null && Page.Session["filtersql"].ToString().Trim() != "" ))
				{
					if(m_vcViewConfig.Grid.bCriteria)
						m_sbSql.Append("  AND ");
					else
						m_sbSql.Append(" WHERE ");
					m_sbSql.Append("  ");
					m_sbSql.Append(FilterSQL());
				}

				// When column 1 is a date, both anchors must parse as dates, and a missing anchor
				// throws inside the try; either failure falls back to the first page.
				if(((CConfigReader.CGridColumn)m_vcViewConfig.Grid.Columns[1]).sFieldType == "D")
				{
					try{
						DateTime dtLast = DateTime.Parse(Page.Session["FirstName"].ToString());
						dtLast = DateTime.Parse(Page.Session["LastName"].ToString());
					}catch{
						m_iPageOffSet = 0;					
					}
				}

				// Page move: the outer select keeps only the IDs chosen by an inner TOP subquery
				// sorted toward the move. Example going back with FirstName "M" and FirstID 40:
				// the inner query takes rows where the field is <= 'M' and ID < 40, or the field
				// is < 'M', sorted DESC, so the nearest earlier rows win; the outer query then
				// sorts them ASC.
				if(m_iPageOffSet!=0)
				{
					if(m_vcViewConfig.Grid.bCriteria)
						m_sbSql.Append("  AND ");
					else
						m_sbSql.Append(" WHERE ");
					if(Page.Session["filtersql"] != null && Page.Session["filtersql"].ToString().Trim() != "")
					{
						m_sbSql.Append(FilterSQL());
						m_sbSql.Append("  AND ");
					}
					m_sbSql.Append(m_vcViewConfig.Grid.sTable);
					if(Paging)
					{
						m_sbSql.Append(".ID IN (SELECT TOP ");
						m_sbSql.Append(m_iPageSize.ToString());
					}
					else
					{
						m_sbSql.Append(".ID IN (SELECT ");
					}
					m_sbSql.Append(" "+m_vcViewConfig.Grid.sTable);
					m_sbSql.Append(".ID FROM ");
					m_sbSql.Append(m_vcViewConfig.Grid.sTable);
					if(m_vcViewConfig.Grid.sExtraJoin != null && m_vcViewConfig.Grid.sExtraJoin != "")
					{
						m_sbSql.Append(" ", m_vcViewConfig.Grid.sExtraJoin);
						m_sbSql.Append(" ");
					}
					// The limited-access join goes into the inner FROM so its WHERE clause can
					// reference the joined table.
					if((LimitedAccessCheck() && m_vcViewConfig.Grid.sLimitedAccessJoin != null))
					{
						m_sbSql.Append(" ", m_vcViewConfig.Grid.sLimitedAccessJoin);
						m_sbSql.Append(" WHERE ");
					}
					else
						m_sbSql.Append(" WHERE ");

					if(m_iPageOffSet == -1)
					{
						if(LimitedAccessCheck())
							m_sbSql.Append(LimitedAccessSQL());

						m_sbSql.Append("( (");
						m_sbSql.Append(m_vcViewConfig.Grid.FilterConfig.AdvancedFilter.SQLField);
						if(((CConfigReader.CGridColumn)m_vcViewConfig.Grid.Columns[1]).sFieldType == "D")
							m_sbSql.Append(" <= '", DateTime.Parse(Page.Session["FirstName"].ToString()));
						else
							m_sbSql.Append(" <= '", Page.Session["FirstName"].ToString());

						m_sbSql.Append("' AND ");
                        m_sbSql.Append(m_vcViewConfig.Grid.sTable);
						m_sbSql.Append(".ID < ");
						// The ID cookie passes through SqlID, so only a number or -1 reaches the
						// SQL.
						m_sbSql.Append(SqlID(Page.Request.Cookies["FirstID"].Value));
						m_sbSql.Append(") OR (");
						m_sbSql.Append(m_vcViewConfig.Grid.FilterConfig.AdvancedFilter.SQLField);
						if(((CConfigReader.CGridColumn)m_vcViewConfig.Grid.Columns[1]).sFieldType == "D")
							m_sbSql.Append("<'", DateTime.Parse(Page.Session["FirstName"].ToString()));
						else
							m_sbSql.Append("<'", Page.Session["FirstName"].ToString());
						m_sbSql.Append("') )");

						if(Page.Session["filtersql"] != null && Page.Session["filtersql"].ToString().Trim() != "")
						{
							m_sbSql.Append(" AND ");
							m_sbSql.Append(FilterSQL());
						}

						if(m_vcViewConfig.Grid.sAdditionalCritieria != null && m_vcViewConfig.Grid.sAdditionalCritieria.Trim() != "")
						{
							m_sbSql.Append(" AND ");
							m_sbSql.Append(m_vcViewConfig.Grid.sAdditionalCritieria);
						}

						m_sbSql.Append(" ORDER BY ");
						m_sbSql.Append(m_vcViewConfig.Grid.sOrderBy.Replace("$ORDER$", "DESC"));
					}
					else if(m_iPageOffSet == 1)
					{
						if(LimitedAccessCheck())
							m_sbSql.Append(LimitedAccessSQL());

						m_sbSql.Append("( (");
						m_sbSql.Append(m_vcViewConfig.Grid.FilterConfig.AdvancedFilter.SQLField);
						if(((CConfigReader.CGridColumn)m_vcViewConfig.Grid.Columns[1]).sFieldType == "D")
							m_sbSql.Append(" >= '", DateTime.Parse(Page.Session["LastName"].ToString()));
						else
							m_sbSql.Append(" >= '", Page.Session["LastName"].ToString());

						m_sbSql.Append("' AND ");
						m_sbSql.Append(m_vcViewConfig.Grid.sTable);
						m_sbSql.Append(".ID > ");
						// LastID is appended as stored in session by newData.
						m_sbSql.Append(Page.Session["LastID"].ToString());
						m_sbSql.Append(") OR (");
						m_sbSql.Append(m_vcViewConfig.Grid.FilterConfig.AdvancedFilter.SQLField);
						if(((CConfigReader.CGridColumn)m_vcViewConfig.Grid.Columns[1]).sFieldType == "D")
							m_sbSql.Append(" >'", DateTime.Parse(Page.Session["LastName"].ToString()));
						else
							m_sbSql.Append(" >'", Page.Session["LastName"].ToString());
						m_sbSql.Append("') )");

						if(Page.Session["filtersql"] != null && Page.Session["filtersql"].ToString().Trim() != "")
						{
							m_sbSql.Append(" AND ");
							m_sbSql.Append(FilterSQL());
						}

						if(m_vcViewConfig.Grid.sAdditionalCritieria != null && m_vcViewConfig.Grid.sAdditionalCritieria.Trim() != "")
						{
							m_sbSql.Append(" AND ");
							m_sbSql.Append(m_vcViewConfig.Grid.sAdditionalCritieria);
						}

						m_sbSql.Append(" ORDER BY " + m_vcViewConfig.Grid.sOrderBy.Replace("$ORDER$", "ASC"));
					}
					// Closes the IN subquery.
					m_sbSql.Append(") ");
				}
				if(m_vcViewConfig.Grid.sOrderBy != null)
				{
					m_sbSql.Append(" ORDER BY ");
					m_sbSql.Append(m_vcViewConfig.Grid.sOrderBy.Replace("$ORDER$", "ASC"));
				}

				// Saved so a later deleteRecord can rerun the same query.
				Page.Session["gridSQL"] = m_sbSql.ToString();
			}
		}

		/// <summary>
		/// Returns "(clause) AND", ready to precede the next condition, or an empty string when the
		/// view has no limited-access clause.
		/// </summary>
		protected string LimitedAccessSQL()
		{
			CStringBuilderSQL LimitedAccessSql = new CStringBuilderSQL();

			if( m_vcViewConfig.Grid.sLimitedAccess != null )
			{
				LimitedAccessSql.Append("  (");
				LimitedAccessSql.Append(m_vcViewConfig.Grid.sLimitedAccess.Replace("$EMPLOYEEID$", m_tidCurrentUserID.ToString()));
				LimitedAccessSql.Append(")");
				LimitedAccessSql.Append(" AND");
			}
			return LimitedAccessSql.ToString();
		}

		/// <summary>
		/// Turns the asterisk wildcards of the stored filter into SQL %; Session["filtersql"] must
		/// be non-null, which each caller checks first.
		/// </summary>
		protected string FilterSQL()
		{
			CStringBuilderSQL FilterSql = new CStringBuilderSQL();

			FilterSql.Append(Page.Session["filtersql"].ToString().Replace("*" , "%"));

			return FilterSql.ToString();
		}

		/// <summary>
		/// True only when the user has limited access for the view's security ID and the grid
		/// defines a non-blank limited-access clause.
		/// </summary>
		protected bool LimitedAccessCheck()
		{
			// NOTE: The second clause below was added so that the labels report could be loaded correctly. Otherwise
			// NOTE: the Employee Label report will only load employees that have Equal Access
			if(m_esCurrentSecurity.HasLimitedAccess(TRACKIT_ID.Parse(m_vcViewConfig.sSecurity)) && m_vcViewConfig.Grid.sLimitedAccess != null && m_vcViewConfig.Grid.sLimitedAccess.Trim() != "")
				return true;
			return false;
		}

		protected int m_iRow=0;
		protected override void Render(HtmlTextWriter writer)
		{
			// The page's view config replaces whatever InitData loaded.
			m_sView = ((CPage)(this.Page)).m_vcViewConfig.sName;
			m_vcViewConfig = ((CPage)(this.Page)).m_vcViewConfig;
			bool bRow = true;

			int iColumnCount = m_vcViewConfig.Grid.Columns.Count;
			int iRowCount = m_SessionGridDataTable.Rows.Count;

			// Hidden row and column counts for client script; the column count includes the
			// checkbox column when there is one.
			writer.Write("<input type='hidden' name='rowcount' id='rowcount' value='");
			writer.Write(iRowCount);
			writer.Write("'>");
			writer.Write("<input type='hidden' name='columncount' id='columncount' value='");
			if(CheckBox != null && iColumnCount > 1)
				writer.Write(iColumnCount + 1);
			else
				writer.Write(iColumnCount);
			writer.Write("'>");

			if(!bDisplayGrid)
				return;

			writer.Write("<TABLE cellspacing=1 cellpadding=1 border=0 width='100%'>\n");
			//Write out heading
			writer.Write("<TR class=columnHeader>");
			// Config entry 0 is the ID, so visible columns run from 1 to count-1; non-text,
			// non-date types are right-aligned, and a missing entry falls back to a blank text
			// column.
			for(int iColumnIndex = 1 ; iColumnIndex < iColumnCount ; iColumnIndex++){
				CConfigReader.CGridColumn cgcColumn;
				try{cgcColumn = (CConfigReader.CGridColumn)m_vcViewConfig.Grid.Columns[iColumnIndex];}
				catch{cgcColumn = new CConfigReader.CGridColumn("", "A", "");}
				if(cgcColumn.sFieldType != "A" && cgcColumn.sFieldType != "D")
					writer.Write("<TD class='columnHeader' align=\"right\" NOWRAP>");
				else
					writer.Write("<TD class='columnHeader' NOWRAP>");
				// Titles pass through terminology substitution and are then HTML-encoded.
				writer.Write(HttpUtility.HtmlEncode(CCustomTerminology.EmbedTerminology(cgcColumn.sTitle)));
				writer.Write("</TD>");
			}
			if(CheckBox != null && iColumnCount > 1)
			{
				writer.Write("<TD class='columnHeader' NOWRAP>");
				writer.Write(CheckBox.Replace("_", "&nbsp"));
				writer.Write("</TD>");
			}
			writer.Write("</TR>");
			if( (m_SessionGridDataTable != null) && (m_SessionGridDataTable.Rows.Count > 0) ) 
			{
				m_iRow = 0;
				while(m_iRow < iRowCount)
				{
					// bRow flips before each row, so the first row gets class unselected and the
					// second unselectedalt.
					if(bRow)
					{
						bRow = false;
					}
					else
					{
						bRow = true;
					}
                    
					DataRow rRow = m_SessionGridDataTable.Rows[m_iRow];
					String sTempKey = rRow["ID"].ToString();
					// Hidden Row{n}_ID input holds the record ID, so ChangeRecord(n) on the client
					// can find the record behind row n.
					writer.Write("<input type='hidden' id='Row");
					writer.Write(m_iRow);
					writer.Write("_ID' value='");
					writer.Write(sTempKey);
					writer.Write("' name='Row");
					writer.Write(m_iRow);
					writer.Write("_ID' value='");
					writer.Write(sTempKey);
					writer.Write("'>");
					writer.Write("	<TR>\n");
					for(int iColumnIndex = 1 ; iColumnIndex < iColumnCount ; iColumnIndex++){
						CConfigReader.CGridColumn cgcColumn;
						try{cgcColumn = (CConfigReader.CGridColumn)m_vcViewConfig.Grid.Columns[iColumnIndex];}
						catch{cgcColumn = new CConfigReader.CGridColumn("", "A", "");}
						// The data column is taken by position, so the DataTable column order must
						// match the config order.
						String sColumnName = m_SessionGridDataTable.Columns[iColumnIndex].ColumnName;
						writer.Write("		<TD NOWRAP ");
						try{
							if(cgcColumn.sFieldType != "A" && cgcColumn.sFieldType != "D")
								writer.Write("align=right");
							else
								writer.Write("align=left");
						}catch{}
						writer.Write(" ID='Row");
						writer.Write(m_iRow);
						writer.Write("_Cell");
						writer.Write(iColumnIndex);
						writer.Write("' onclick=\"Javascript:ChangeRecord(");
						writer.Write(m_iRow);
						if(bRow)
							writer.Write(");\" class=unselectedalt >\n&nbsp;");
						else
							writer.Write(");\" class=unselected >\n&nbsp;");
																	
						if(sColumnName == m_sEncrypted){
							writer.Write(HttpUtility.HtmlEncode(CEncryption.Decrypt(rRow[iColumnIndex].ToString())));
						}
						else
						{
							// SOFTWARE codes are shown as labels; any other code writes nothing.
							if(sColumnName == "SOFTWARE")
							{
								switch(rRow[iColumnIndex].ToString())
								{
									case "N":
										writer.Write("[None]");
										break;
									case "B":
										writer.Write("[All software]");
										break;
									case "T":
										writer.Write("Track-IT timesheet entry tools");
										break;
									case "P":
										writer.Write("Track-IT pro");
										break;
								}
							}
							else
							{
								String sValue = rRow[iColumnIndex].ToString();
								sValue = HttpUtility.HtmlEncode(sValue);
								writer.Write(sValue);
							}
						}
						writer.Write("</TD>\n");
					}
					// The checkbox cell uses iColumnCount as its cell index, one past the last
					// data cell, and each checkbox is named after its record ID.
					if(CheckBox != null && iColumnCount > 1)
					{
						writer.Write("<TD NOWRAP align=center  ID='Row");
						writer.Write(m_iRow);
						writer.Write("_Cell");
						writer.Write(iColumnCount);
						if(bRow)
							writer.Write("' class=unselectedalt >\n&nbsp;");
						else
							writer.Write("' class=unselected >\n&nbsp;");
						writer.Write("<input type='checkbox' id='CheckBox_");
						writer.Write(sTempKey);
						writer.Write("'  name='CheckBox_");
						writer.Write(sTempKey);
						writer.Write("'></td>");
					}
					writer.Write("	</TR>\n");
					m_iRow++;
				}
			}else{
				writer.Write("	</TR>\n");
			}
			writer.Write("</TABLE>\n");
		}
	}
}
