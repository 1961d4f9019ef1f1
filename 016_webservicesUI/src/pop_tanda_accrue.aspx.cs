/*
 * A popup page that edits one accrual rule, stored as a row of the "TIMATTACCS" table in a dataset
 * kept in session under "dataSet". Page_Load fetches that dataset and calls
 * GetPageValuesToDisplay, which either creates a new row with defaults (query ID "-1") or finds
 * the existing row by key; if either step fails, the window is closed by script. On the first
 * request only, OnPreRender fills the drop-down lists, selects the row's codes and copies its
 * amounts into the text boxes. Clicking OK runs IsDataEnteredValid on the posted form values, then
 * writes them back to the row, adds a new row to the table, and registers a client call to
 * UpdateCallingForm.
 */
namespace webservicesUI
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    using Privotia.Shared;
  using webservicesUI.classes;
  using webservicesUI.controls;
	public class pop_tanda_accrue : CPage
	{
		#region Protected Control Definitions

		protected CLabel m_lblTANDAAccrueAmount;
		protected CLabel m_lblTANDAAccrueForEvery;
		protected CLabel m_lblTANDAAccrueWorkedTo;
		protected CLabel m_lblTANDAAccrueCalculate;

		protected CTextBox m_txtTANDAAccrueAmount;
		protected CTextBox m_txtTANDAAccrueWorkAmount;
		protected CTextBox m_txtTANDAAccrueMaxAmount;
		protected System.Web.UI.WebControls.CheckBox m_chkTANDAAccrueEnforceMax;

		protected CDropDownList m_ddlTANDAAccrueAmountUnit;
		protected CDropDownList m_ddlTANDAAccrueWorkAmountUnit;
		protected CDropDownList m_ddlTANDAAccrueToTask;
		protected CDropDownList m_ddlTANDAAccrueType;
		protected CDropDownList m_ddlTANDAAccrueMaxUnit;
		protected System.Web.UI.WebControls.Button m_cmdTANDAAccrueOK;
		protected HtmlInputButton m_cmdTANDAAccrueCancel;

		#endregion


		#region Module Level Variable, Not Attached to Controls

		// Default values and field names used in error messages
		private const String DEFAULT_ACCRUAL_AMOUNT		= "1";
		private const String DEFAULT_WORK_AMOUNT		= "1";
		private const String DEFAULT_MAX_AMOUNT		= "0";
		private const String ERROR_MSG_FIELD_ACCURAL_AMOUNT	= "accrual amount";
		private const String ERROR_MSG_FIELD_WORK_AMOUNT	= "work amount";
		private const String ERROR_MSG_FIELD_MAX_AMOUNT		= "maximum amount";

		/// <summary>
		/// Row edits are made on the dataset object read from session in Page_Load, and nothing
		/// else saves the row.
		/// </summary>
		protected CDataSet m_dsCDataSet = null;
		protected DataRow m_drDataRow = null;
		protected String m_sOriginalTANDAID = "";
		/// <summary>
		/// The value "-1" is the marker GetPageValuesToDisplay compares against to decide that a
		/// new row must be created.
		/// </summary>
		protected String m_sID = "-1"; // Force user to update ID
		protected Boolean m_bNewEntry = true;

		#endregion


		#region Overridden Methods and Component Designers generated code

		protected override void OnPreRender( EventArgs e )
		{
			base.OnPreRender( e );
      CClientScript.RegisterIDSMessages( this, new string[] { "IDS_POP_TANDA_UNIT_SEL_CONFLICT", "IDS_POP_TANDA_NO_TASK_SEL", "IDS_POP_TANDA_NO_CALCULATE_TYPE_SEL" } );
      // Controls are filled only on the first request and only when a row was found. On postbacks
      // they keep their posted or view-state values, so the SetValues script has to be sent again
      // in IsDataEnteredValid.
      if( !IsPostBack && m_drDataRow != null )
			{
				FillDropLists();

				// Set other default values
				if( m_bNewEntry )
					m_ddlTANDAAccrueToTask.Enabled = true;
				else
					m_ddlTANDAAccrueToTask.Enabled = false;

				// This must run after FillDropLists, because selection looks each code up among
				// the items just added.
				SelectDropListValues( m_drDataRow[ "TASK" ].ToString(), m_drDataRow[ "ACCUNIT" ].ToString(), m_drDataRow[ "WORUNIT" ].ToString(), m_drDataRow[ "MAXUNIT" ].ToString(),
									  m_drDataRow[ "TYPE" ].ToString() );
				m_txtTANDAAccrueAmount.Text = m_drDataRow[ "ACCAMOUNT" ].ToString();
				m_txtTANDAAccrueWorkAmount.Text = m_drDataRow[ "WORAMOUNT" ].ToString();
				m_txtTANDAAccrueMaxAmount.Text = m_drDataRow[ "MAXAMOUNT" ].ToString();
				// The stored maximum is parsed with the US English culture, and any value at or
				// below zero means no maximum is enforced. For example, "0" leaves the box
				// unchecked and "8" checks it.
				if( Double.Parse( m_drDataRow[ "MAXAMOUNT" ].ToString(), CONSTANTS.CULTURE_US_ENGLISH ) <= 0.0 )
					m_chkTANDAAccrueEnforceMax.Checked = false;
				else
					m_chkTANDAAccrueEnforceMax.Checked = true;
			}

		}


		private void Page_Load( object sender, System.EventArgs e )
		{
			m_dsCDataSet = ( CDataSet )Session[ "dataSet" ];
			// The window is closed if there is no session dataset, if the dataset has no "TIMATT"
			// table, or if the "currID" cookie reads "blank". The empty message means no alert is
			// shown first.
			if( m_dsCDataSet == null || !m_dsCDataSet.Tables.Contains( "TIMATT" ) || CCookie.Get( "currID" ) == "blank" )
			{
				CloseOnError( "" );
				return;
			}

			GetPageValuesToDisplay();

			if( m_drDataRow == null )
			{
				// Close because we were unable to complete
				CloseOnError( "" );
				return;
			}

		}

		override protected void OnInit( System.EventArgs e )
		{
			// Wiring the Load and Click handlers before base.OnInit makes them part of the page
			// life cycle for this request.
			InitializeComponent();
			base.OnInit( e );
		}

		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			m_cmdTANDAAccrueOK.Click		+= new System.EventHandler( this.OnClick_cmdOK );
			this.Load							+= new System.EventHandler(this.Page_Load);
		}
		
		#endregion

		protected void GetPageValuesToDisplay()
		{
			// If no ID was passed in, create a new row
			try{ m_sID = Request.QueryString[ "ID" ]; }
			catch{ m_sID = (-1L).ToString(); }
			// The TANDAID passed in is kept so that IsDataEnteredValid can compare it with the
			// "currID" cookie at save time.
			try{ m_sOriginalTANDAID = Request.QueryString[ "TANDAID" ]; }
			catch{ m_sOriginalTANDAID = ""; }

			String sNewID = (-1L).ToString();
			// Only the exact string "-1" builds a new row. Any other ID is treated as an existing
			// primary key.
			if( m_sID == sNewID )
			{
				// Create a new row
				m_drDataRow = m_dsCDataSet.Tables[ "TIMATTACCS" ].NewRow();
				m_bNewEntry = true;

				// Set default values
				m_drDataRow[ "TASK" ] = sNewID;
				m_drDataRow[ "ACCAMOUNT" ] = DEFAULT_ACCRUAL_AMOUNT;
				m_drDataRow[ "ACCUNIT" ] = CONSTANTS.TA_UNIT_HOUR_CODE;
				m_drDataRow[ "WORAMOUNT" ] = DEFAULT_WORK_AMOUNT;
				m_drDataRow[ "WORUNIT" ] = CONSTANTS.TA_UNIT_HOUR_CODE;
				m_drDataRow[ "MAXAMOUNT" ] = DEFAULT_MAX_AMOUNT;
				m_drDataRow[ "MAXUNIT" ] = CONSTANTS.TA_UNIT_HOUR_CODE;
				m_drDataRow[ "TYPE" ] = CONSTANTS.TA_UNIT_NONE_CODE;
				m_drDataRow[ "TASNAME" ] = "";
				m_drDataRow[ "DISPLAYCOLUMN" ] = "";
			}
			else
			{
				// Rows.Find searches the table's primary key and returns null when there is no
				// match. Page_Load treats that null as a failure and closes the window.
				m_drDataRow = m_dsCDataSet.Tables[ "TIMATTACCS" ].Rows.Find( m_sID );
				m_bNewEntry = false;
			}

		}

		protected void FillTaskList()
		{
			// Fill drop down with list of tasks that the user can edit, note this is not the same list as those filled by the "cardFile.als" web service.
			CStringBuilderSQL sbSQL = new CStringBuilderSQL() ;
			// The query selects distinct tasks (grouped by ID and name, sorted by name) assigned
			// to project 99 with a task ID of 100 or more.
			sbSQL.Append( "SELECT TASK.ID AS ID, TASK.NAME AS NAME FROM ASSIGN, TASK WHERE ASSIGN.PROJECT=" ) ;
			sbSQL.Append( 99L.ToString() ) ;
			sbSQL.Append( " AND ASSIGN.TASK=TASK.ID AND TASK.ID>=100" ) ; 
			sbSQL.Append( " GROUP BY TASK.ID,TASK.NAME ORDER BY TASK.NAME" ) ;
			m_ddlTANDAAccrueToTask.m_sSQL = sbSQL.ToString();

			// The drop-down is bound using the SQL stored in m_sSQL just above.
			m_ddlTANDAAccrueToTask.DataBind( true );
		}

		protected void FillDropLists()
		{
			// Fill the Task List
			FillTaskList();

			String sNoneCode = CONSTANTS.TA_UNIT_NONE_CODE;
			String sHourCode = CONSTANTS.TA_UNIT_HOUR_CODE;
			String sDayCode = CONSTANTS.TA_UNIT_DAY_CODE;
			String sMonthCode = CONSTANTS.TA_UNIT_MONTH_CODE;
			String sYearCode = CONSTANTS.TA_UNIT_YEAR_CODE;
			String sPercentCode = CONSTANTS.TA_UNIT_PERCENTAGE_CODE;
			// This is zero formatted with two decimals under the current culture, such as "0.00",
			// and it is passed to the client script.
			String sZeroAmount = (0).ToString( "F" );

			// Populate Accrue Amount Unit
			m_ddlTANDAAccrueAmountUnit.Items.Add( new ListItem( "%", sPercentCode ) );
			m_ddlTANDAAccrueAmountUnit.Items.Add( new ListItem( "Hours", sHourCode ) );
			m_ddlTANDAAccrueAmountUnit.Items.Add( new ListItem( "Days", sDayCode ) );

			// Populate Amount Work Unit
			m_ddlTANDAAccrueWorkAmountUnit.Items.Add( new ListItem( "Hours", sHourCode ) );
			m_ddlTANDAAccrueWorkAmountUnit.Items.Add( new ListItem( "Days", sDayCode ) );
			m_ddlTANDAAccrueWorkAmountUnit.Items.Add( new ListItem( "Months", sMonthCode ) );
			m_ddlTANDAAccrueWorkAmountUnit.Items.Add( new ListItem( "Years", sYearCode ) );

			// Populate Accrual Type
			m_ddlTANDAAccrueType.Items.Add( new ListItem( "[None]", sNoneCode ) );
			m_ddlTANDAAccrueType.Items.Add( new ListItem( "Regular Time Only", CONSTANTS.TA_ACCRUE_REGULAR_CODE) );
			m_ddlTANDAAccrueType.Items.Add( new ListItem( "Overtime Only", CONSTANTS.TA_ACCRUE_OVERTIME_CODE) );
			m_ddlTANDAAccrueType.Items.Add( new ListItem( "Both Regular Time and Overtime", CONSTANTS.TA_ACCRUE_REGBOTH_CODE) );
			m_ddlTANDAAccrueType.Items.Add( new ListItem( "Flex Time Only", CONSTANTS.TA_ACCRUE_FLEX_CODE) );
			m_ddlTANDAAccrueType.Items.Add( new ListItem( "Both Regular Time and Flex Time", CONSTANTS.TA_ACCRUE_FLEXBOTH_CODE) );

			// Populate Max Amount Unit
			m_ddlTANDAAccrueMaxUnit.Items.Add( new ListItem( "Hours", sHourCode ) );
			m_ddlTANDAAccrueMaxUnit.Items.Add( new ListItem( "Days", sDayCode ) );

			// Send Values to the script
			SendValuesToScript( sZeroAmount, sNoneCode, sMonthCode, sYearCode, sPercentCode );
		}

		protected void SelectDropListValues( String sTaskID, String sAmountUnit, String sWorkAmountUnit, String sMaxAmountUnit, String sType )
		{
			// Select the drop down list values
			SelectDropListTaskItem( ref m_ddlTANDAAccrueToTask, sTaskID );
			SelectDropListItem( ref m_ddlTANDAAccrueAmountUnit, sAmountUnit );
			SelectDropListItem( ref m_ddlTANDAAccrueWorkAmountUnit, sWorkAmountUnit );
			SelectDropListItem( ref m_ddlTANDAAccrueMaxUnit, sMaxAmountUnit );
			SelectDropListItem( ref m_ddlTANDAAccrueType, sType );
		}

		/// <summary>
		/// A null or blank value gives index -1, which clears the selection. A value not found in
		/// the list also ends at -1, because FindByValue returns null and IndexOf then yields -1.
		/// </summary>
		protected void SelectDropListItem( ref webservicesUI.controls.CDropDownList ddlList, String sValueToSelect )
		{
			int iSelected = -1;

			if( sValueToSelect != null && sValueToSelect.Trim() != "" )
				iSelected = ddlList.Items.IndexOf( ddlList.Items.FindByValue( sValueToSelect ) );

			ddlList.SelectedIndex = iSelected;
		}

		protected void SelectDropListTaskItem( ref webservicesUI.controls.CDropDownList ddlList, String sValueToSelect )
		{
			int iSelected = -1;

			if( sValueToSelect != null && sValueToSelect.Trim() != "" )
				iSelected = ddlList.Items.IndexOf( ddlList.Items.FindByValue( sValueToSelect ) );

			// For an existing entry whose task is not among the editable tasks, the list is
			// emptied rather than left unselected. SelectedItem is then null, and
			// IsDataEnteredValid falls back to the row's own TASK value.
			if( iSelected != -1 || m_bNewEntry == true )
				ddlList.SelectedIndex = iSelected;
			else
				ddlList.Items.Clear();
		}

		protected void SendValuesToScript( String sZeroAmount, String sNoneCode, String sMonthCode, String sYearCode, String sPercentCode )
		{
			// Create script to pass constants to client
			CStringBuilderEx sbScriptConstants = new CStringBuilderEx();

			// The call is built as SetValues("zero","none","month","year","percent"), with each
			// constant quoted as a string argument.
			sbScriptConstants.Append( "<script language=\"javascript\">" );
			sbScriptConstants.Append( "SetValues(\"" ); 
			sbScriptConstants.Append( sZeroAmount );
			sbScriptConstants.Append( "\",\"" );
			sbScriptConstants.Append( sNoneCode );
			sbScriptConstants.Append( "\",\"" );
			sbScriptConstants.Append( sMonthCode );
			sbScriptConstants.Append( "\",\"" );
			sbScriptConstants.Append( sYearCode );
			sbScriptConstants.Append( "\",\"" );
			sbScriptConstants.Append( sPercentCode );
			sbScriptConstants.Append( "\");" );
			sbScriptConstants.Append( "</script>" );

			RegisterClientScriptBlock( "SetValues", sbScriptConstants.ToString() );
		}

		protected void CloseOnError(String sErrorMsg)
		{
			CStringBuilderEx sbScriptStart = new CStringBuilderEx();

			// An empty message skips the alert, so the window simply closes.
			if (sErrorMsg != "")
				CClientScript.RegisterAlertScriptBlock("ErrorMsg", sErrorMsg, this, false);

			sbScriptStart.Append("<script language=\"Javascript\">");
			sbScriptStart.Append("window.close();");
			sbScriptStart.Append("</script>");
			// This is registered as a client script block, so window.close() runs while the page
			// loads.
			RegisterClientScriptBlock("CloseOnError", sbScriptStart.ToString());
		}


		protected void GiveFocusAndOptionallyGiveError(String sControlID, String sErrorMsg)
		{
			CStringBuilderEx sbScriptStart = new CStringBuilderEx();

			if (sErrorMsg != "")
				CClientScript.RegisterAlertScriptBlock("ErrorMsg", sErrorMsg, this, false);

			sbScriptStart.Append("<script language=\"Javascript\">");
			// The generated script focuses the control only if it is not disabled on the client.
			sbScriptStart.Append("if(document.getElementById(\"");
			sbScriptStart.Append(sControlID);
			sbScriptStart.Append("\").disabled == false) { document.getElementById(\"");
			sbScriptStart.Append(sControlID);
			sbScriptStart.Append("\").focus(); }");
			sbScriptStart.Append("</script>");
			// A startup script is used so that it runs after the form elements it looks up have
			// been rendered.
			RegisterStartupScript("GiveFocus", sbScriptStart.ToString());
		}


		private void OnClick_cmdOK(object sender, System.EventArgs e)
		{
			String sTaskID = "";
			String sAmount = "";
			String sWorkAmount = "";
			String sMaxAmount = "";
			String sMaxAmountUnit = "";
			// Nothing is written unless every check passes. On failure, IsDataEnteredValid has
			// already registered the error and focus scripts.
			if( IsDataEnteredValid( ref sTaskID, ref sAmount, ref sWorkAmount, ref sMaxAmount, ref sMaxAmountUnit ) )
			{
				String sNoneCode = CONSTANTS.TA_UNIT_NONE_CODE;

				// Update the data row
				m_drDataRow[ "TASK" ] = sTaskID;
				m_drDataRow[ "ACCAMOUNT" ] = sAmount;
				m_drDataRow[ "ACCUNIT" ] = m_ddlTANDAAccrueAmountUnit.SelectedItem.Value;
				m_drDataRow[ "WORAMOUNT" ] = sWorkAmount;
				m_drDataRow[ "WORUNIT" ] = m_ddlTANDAAccrueWorkAmountUnit.SelectedItem.Value;
				m_drDataRow[ "MAXAMOUNT" ] = sMaxAmount;
				// The maximum and its unit come from validation, which substitutes "0" and the
				// hour code when no maximum was posted.
				m_drDataRow[ "MAXUNIT" ] = sMaxAmountUnit;
				if( m_ddlTANDAAccrueToTask.SelectedItem != null )
					m_drDataRow[ "TASNAME" ] = m_ddlTANDAAccrueToTask.SelectedItem.Text;
				m_drDataRow[ "DISPLAYCOLUMN" ] = "";
				// Browsers do not submit a disabled select, so a missing form value falls back to
				// the none code instead of reading the control.
				if( Request.Form[ "m_ddlTANDAAccrueType" ] == null )
					m_drDataRow[ "TYPE" ] = sNoneCode;
				else
					m_drDataRow[ "TYPE" ] = m_ddlTANDAAccrueType.SelectedItem.Value;

				// Add the new row
				if( m_bNewEntry )
					m_dsCDataSet.Tables[ "TIMATTACCS" ].Rows.Add( m_drDataRow );

				// After a successful save, the client-side UpdateCallingForm function runs when
				// the page loads.
				RegisterClientScriptBlock( "submit", "<script language=\"javascript\">UpdateCallingForm();</script>" );

			}
		}

		/// <summary>
		/// Both outputs are reset first. On success sValue holds the text converted by
		/// CValidate.ConvertDouble; on failure the exception's message is returned in sErrorMsg
		/// together with false.
		/// </summary>
		private Boolean GetFieldDoubleValue( ref String sValue, String sFieldNameForErrorMsg, String sRawDoubleVal, ref String sErrorMsg )
		{
			sValue = "";
			sErrorMsg = "";

			try
			{
				//apply the culture-conversion to the
				//number, the way it was put in by the user
				sValue = CValidate.ConvertDouble( sFieldNameForErrorMsg, sRawDoubleVal );

			}
			catch( Exception exError )
			{
				sErrorMsg = exError.Message;
				return false;
			}
			return true;
		}

		private Boolean IsDataEnteredValid( ref String sTaskID, ref String sAmount, ref String sWorkAmount, ref String sMaxAmount, ref String sMaxAmountUnit )
		{
			// Verify the currID is still selected
			if( m_sOriginalTANDAID != CCookie.Get( "currID" ) )
			{
				CloseOnError( CResource.GetString( "IDS_TANDA_SELECTED_ITEM_ERROR" ) );
				return false;
			}

			// Get the task terminology
			CStringBuilderEx sbErrorMsg = new CStringBuilderEx() ;
			String sTermTask = CCustomTerminology.GetTerminology( CONSTANTS.CT_TAG_TASK ) ;

			// Other values
			String sCtrlFocusID = "";
			String sErrorMsg = "";
			Boolean bUseNone = true;
			Boolean bErrorOccurred = false;
			Boolean bMustFocus = false;

			// Get the data values
			sTaskID = ( m_ddlTANDAAccrueToTask.SelectedItem != null ) ? m_ddlTANDAAccrueToTask.SelectedItem.Value : m_drDataRow[ "TASK" ].ToString();
			sAmount = "0";
			sWorkAmount = "0";
			sMaxAmount = "0";
			sMaxAmountUnit = CONSTANTS.TA_UNIT_HOUR_CODE;
			// Checks run in a fixed order, and each later check is skipped once bErrorOccurred is
			// set. Only the first problem is reported: task, then amount, then work amount, then
			// maximum, then ranges.
			if( m_bNewEntry && m_ddlTANDAAccrueToTask.SelectedItem == null )
			{
				sbErrorMsg.Append( CResource.GetString( "IDS_POP_TANDA_NO_TASK_SEL" ) );
				bErrorOccurred = true;
				bMustFocus = true;

				sCtrlFocusID = "m_ddlTANDAAccrueToTask";
			}
			else if( m_bNewEntry )
			{
				// Verify that task doesn't already exist
				DataRow drFind = m_dsCDataSet.Tables[ "TIMATTACCS" ].Rows.Find( sTaskID );
				if( drFind != null )
				{
					sbErrorMsg.Append( String.Format( CResource.GetString( "IDS_TANDA_SELECTED_TASK_ERROR" ), sTermTask, sTermTask ) );
					bErrorOccurred = true;
					bMustFocus = true;

					sCtrlFocusID = "m_ddlTANDAAccrueToTask";
				}
			}

			// Get the Amount
			if( bErrorOccurred == false && GetFieldDoubleValue( ref sAmount, ERROR_MSG_FIELD_ACCURAL_AMOUNT, Request.Form[ "m_txtTANDAAccrueAmount" ], ref sErrorMsg ) == false )
			{
				sbErrorMsg.Append( sErrorMsg );
				bErrorOccurred = true;
				bMustFocus = true;

				sCtrlFocusID = "m_txtTANDAAccrueAmount";
			}

			// Get the Work Amount
			if( bErrorOccurred == false && GetFieldDoubleValue( ref sWorkAmount, ERROR_MSG_FIELD_WORK_AMOUNT, Request.Form[ "m_txtTANDAAccrueWorkAmount" ], ref sErrorMsg ) == false )
			{
				sbErrorMsg.Append( sErrorMsg );
				bErrorOccurred = true;
				bMustFocus = true;

				sCtrlFocusID = "m_txtTANDAAccrueWorkAmount";
			}

			// Get the Max Amount
			if( bErrorOccurred == false )
			{
				// A missing maximum field, as when a disabled input is not posted, means no
				// maximum. It is stored as "0" in hours, and the negative check is skipped.
				if( Request.Form[ "m_txtTANDAAccrueMaxAmount" ] != null )
				{
					// Is populated, must verify + get it's value
					if( GetFieldDoubleValue( ref sMaxAmount, ERROR_MSG_FIELD_MAX_AMOUNT, Request.Form[ "m_txtTANDAAccrueMaxAmount" ], ref sErrorMsg ) == false )
					{
						sbErrorMsg.Append( sErrorMsg );
						bErrorOccurred = true;
						bMustFocus = true;

						sCtrlFocusID = "m_txtTANDAAccrueMaxAmount";
					}
					else
					{
						// We have a value, so use it
						sMaxAmountUnit = m_ddlTANDAAccrueMaxUnit.SelectedItem.Value;
						bUseNone = false;
					}
				}
				else
				{
					sMaxAmount = "0";
					sMaxAmountUnit = CONSTANTS.TA_UNIT_HOUR_CODE;
					bUseNone = true;
				}
			}

			// Verify the numbers are greater or equal to 0
			if( bErrorOccurred == false )
			{
				// Verify the (Accrue amount is greater than zero), (Work amount is greater than zero), (MaxAmount is not negative unless unused)
				if( Double.Parse( sAmount ) <= 0.0 )
				{
					sbErrorMsg.Append( CResource.GetString( "IDS_TANDA_AMOUNT_TOOLOW_ERROR" ) );
					bErrorOccurred = true;
					bMustFocus = true;
					sCtrlFocusID = "m_txtTANDAAccrueAmount";
				}
				else if( Double.Parse( sWorkAmount ) <= 0.0 )
				{
					sbErrorMsg.Append( CResource.GetString( "IDS_TANDA_WORKAMOUNT_TOOLOW_ERROR" )  );
					bErrorOccurred = true;
					bMustFocus = true;
					sCtrlFocusID = "m_txtTANDAAccrueWorkAmount";
				}
				else if( bUseNone == false && Double.Parse( sMaxAmount ) < 0.0 )
				{
					sbErrorMsg.Append( CResource.GetString( "IDS_TANDA_MAXAMOUNT_TOOLOW_ERROR" ) );
					bErrorOccurred = true;
					bMustFocus = true;
					sCtrlFocusID = "m_txtTANDAAccrueMaxAmount";
				}

			}

			if( bErrorOccurred )
			{
				if( bMustFocus )
					GiveFocusAndOptionallyGiveError( sCtrlFocusID, sbErrorMsg.ToString() );
				else
					CClientScript.RegisterAlertScriptBlock( "AlertMessage", sbErrorMsg.ToString(), this, true );

				// Pass back the Values to the script
				String sNoneCode = CONSTANTS.TA_UNIT_NONE_CODE;
				String sMonthCode = CONSTANTS.TA_UNIT_MONTH_CODE;
				String sYearCode = CONSTANTS.TA_UNIT_YEAR_CODE;
				String sPercentCode = CONSTANTS.TA_UNIT_PERCENTAGE_CODE;
				String sZeroAmount = (0).ToString( "F" );
				SendValuesToScript( sZeroAmount, sNoneCode, sMonthCode, sYearCode, sPercentCode );

				return false;
			}


			return true;
		}
	}
}
