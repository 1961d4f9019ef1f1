/*
 * An employee record editor built on CForm, which keeps the record being edited in row 0 of the
 * dataset's EMPLOYEE table. OnInit gives the drop-downs their SQL sources and the date pickers
 * their layout, then caches that table once base initialization has run. tempSave copies the
 * posted form into the cached row: names, software access, rates, login, group with its effective
 * date, dates and archive flag. saveRecord sends the row together with the CUSTOMFIELDS and
 * RATECHANGES tables to the EmployeeSave method as XML, and the returned ID goes back into the
 * cookie and the row. OnPreRender pushes row values back into the controls.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using webservicesUI.classes;
using Privotia.Shared;
using webservicesUI.controls;

namespace webservicesUI
{
	/// <summary>
	/// Summary description for frm_Employees.
	/// </summary>
	public class frm_employees : CForm
	{
		protected CTextBox txtLAST;
		protected CTextBox txtFIRST;
		protected CTextBox txtUSERID;
		protected CPassword txtPASSWORD;
		protected CDatePicker ddlSTART;
		protected CDropDownList ddlGROUP; 
		protected CLabel lblTEAM;
		protected CLabel lblEMPLOYEE;
		protected CDatePicker ddlEND;
		protected CCustomFields WCCustomFields1;
		protected CDropDownList ddlEmployeeSoftware;
		protected CDropDownList ddlManagerSoftware;
		protected CDatePicker ddlEffectiveDate;
		protected CDropDownList ddlSECURITY;
		protected System.Web.UI.WebControls.CheckBox chkARCHIVE;
		protected CLabel lblLastName;
		protected CLabel CLabel2;
		protected CLabel CLabel3;
		protected CLabel CLabel4;
		protected CLabel CLabel5;
		protected CLabel CLabel6;
		protected CLabel CLabel9;
		protected CLabel CLabel10;
		protected CLabel CLabel11;
		protected CLabel CLabel12;
		protected CLabel CLabel13;
		protected CLabel lblEffectiveDate;
		protected CCustomFields ctrlCustomFields;
		protected System.Xml.XmlTextReader xmlttxread;
		public bool m_bCalendarPostBack;
		/// <summary>
		/// Same table as m_dsCDataSet.Tables["EMPLOYEE"]; tempSave writes posted values into row 0
		/// and OnPreRender reads them back, so every method here assumes that row exists.
		/// </summary>
		protected CDataTable m_dtTempData;
		protected CTextBox txtEMAIL;
		protected CTextBox txtAUTEMAIL;
		protected CLabel CLabel7;
		protected CMoreControl ddlWAGE;
		protected CLabel CLabel8;
		protected CMoreControl ddlCHARGE;

		public Privotia.Shared.CStringBuilderEx sbexMessage;

		#region PageEvents

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();

			// Data sources are assigned before base.OnInit so they are already set when the base
			// initialization runs; wage and charge both list every RATE row.
			ddlCHARGE.m_sSQL    = "SELECT ID, NAME FROM RATE";
			ddlGROUP.m_sSQL     = "SELECT ID, NAME FROM [GROUP] WHERE TYPE='T' OR ID=0 ORDER BY NAME ASC";
			ddlSECURITY.m_sSQL  = "SELECT ID, NAME FROM [GROUP] WHERE TYPE='S' AND ID<>0 ORDER BY NAME ASC";
			ddlWAGE.m_sSQL      = "SELECT ID, NAME FROM RATE";

			ddlSTART.TOP        = "230";
			ddlSTART.LEFT       = "185";
			ddlEND.TOP          = "230";
			ddlEND.LEFT         = "487";
			ddlEffectiveDate.LEFT = "487";
            ddlEffectiveDate.TOP  = "100";
			ddlEND.TEXTWIDTH    = Unit.Pixel(182);
			ddlSTART.TEXTWIDTH  = Unit.Pixel(182);
			ddlEffectiveDate.TEXTWIDTH  = Unit.Pixel(182);
			
			base.OnInit (e);

			// Read only after base.OnInit, so this field points at whatever EMPLOYEE table the
			// dataset holds once the base has initialized.
			m_dtTempData           = m_dsCDataSet.Tables["EMPLOYEE"];
		}

		#endregion

		#region custom functions

		/// <summary>
		/// Strips any query string from the goHref cookie before comparing, e.g.
		/// "frm_employees_advanced.aspx?id=5" is cut at the '?' to "frm_employees_advanced.aspx"
		/// and sends true to the base; any other target sends false.
		/// </summary>
		protected override void ChangeTab()
		{
			string strAdvanceHref = CCookie.Get( "goHref" );
			int iQuery = strAdvanceHref.IndexOf( "?" );
			if ( iQuery >= 0 ) strAdvanceHref = strAdvanceHref.Substring( 0, iQuery );
			if ( strAdvanceHref == "frm_employees_advanced.aspx" )  
			{
                base.ChangeTab( true );
            } else  {
				base.ChangeTab( false );
			}
		}

		internal void ChangeRecord()
		{
			// allow this method to be called by the "skip" code
			changeRecord();
		}

		/// <summary>
		/// EFFDATE is a temporary column that tempSave adds only when the group changes; it is
		/// dropped before moving to another record so the next record does not inherit it.
		/// </summary>
		protected override void changeRecord()
		{
			if (m_dsCDataSet.Tables.Contains("EMPLOYEE") && m_dsCDataSet.Tables["EMPLOYEE"].Columns.Contains("EFFDATE")) 
			{
				m_dsCDataSet.Tables["EMPLOYEE"].Columns.Remove("EFFDATE");
			}
			base.changeRecord ();
		}

		/// <summary>
		/// The two child tables become nested sections of the save XML under the EMPLOYEES wrapper
		/// element.
		/// </summary>
		public override void saveRecord()
		{
			CDataTable                  dtMain    = m_dsCDataSet.Tables["EMPLOYEE"];
			CDataTable[]                dtChildren= new CDataTable[2];
			string                      sSaveXML;
			string                      sReturn;

			// move into the custom fields table
			dtChildren[0] = m_dsCDataSet.Tables["CUSTOMFIELDS"];
			dtChildren[1] = m_dsCDataSet.Tables["RATECHANGES"];
			
			sSaveXML= CXMLHelpers.BuildSaveXML(dtMain, dtChildren, "Employee:EMPLOYEES xmlns:Employee=\"http://www.privotia.com/schemas/employee.xsd\"", "Employee:EMPLOYEES");
			
			// The service returns the saved record's ID, which for a new employee is its first
			// real ID; storing it in currID lets the next tempSave put it back on the row.
			sReturn = CDataWrapper.ExecuteSaveMethod("EmployeeSave", sSaveXML, m_objSessionToken);
			CCookie.Set("currID", sReturn);
			m_dsCDataSet.Tables["EMPLOYEE"].Rows[0]["ID"] = sReturn;
			base.saveRecord();

			// Once saved, the pending rate changes and the effective-date column are discarded so
			// a later save does not send them again.
			if(m_dsCDataSet.Tables.Contains("RATECHANGES"))
			{
				m_dsCDataSet.Tables.Remove("RATECHANGES");
			}
			if (m_dtTempData.Columns.Contains("EFFDATE")) 
			{
				m_dtTempData.Columns.Remove("EFFDATE");
			}
		}
	
		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region old Message Parer
		protected override void CreateAdditionalDatasetTables()
		{
			//put the script that fixes the ampm stuff.
			CHelpers.TimeAttFix();
		}
		#endregion

		#region TempSave
		protected override bool tempSave()
		{
            //get the current row that was in the data table for future reference.
            DataRow drTemp = m_dtTempData.Rows[0];

			// A non-empty currID cookie overrides the row's ID, upper-cased.
			if (Request.Cookies["currID"].Value!= "")
			{
				m_dtTempData.Rows[0]["ID"] = Request.Cookies["currID"].Value.ToUpper();
			}

			// A missing form key means the field was not posted, so the stored value is copied
			// back into the text box instead of being overwritten.
			if( Request.Form["txtLAST"] != null)
			{
				m_dtTempData.Rows[0]["LAST"] = Request.Form["txtLAST"];
			}
			else 
			{
				txtLAST.Text = m_dtTempData.Rows[0]["LAST"].ToString();
			}

			if( Request.Form["txtFIRST"] != null)
			{
				m_dtTempData.Rows[0]["FIRST"] = Request.Form["txtFIRST"];
			}
			else 
			{
				txtFIRST.Text = m_dtTempData.Rows[0]["FIRST"].ToString();
			}
			// The two drop-down values are concatenated, e.g. "T" + "P" gives "TP" and sets
			// SOFTWARE_BOTH; any pair outside the four cases leaves SOFTWARE unchanged.
			switch (Request.Form["ddlEmployeeSoftware"] + Request.Form["ddlManagerSoftware"] )
			{
				case "TP":	// "Both
					m_dtTempData.Rows[0]["SOFTWARE"] = CONSTANTS.SOFTWARE_BOTH;
					break;
				case "TN":		// "Time and Expense"	
					m_dtTempData.Rows[0]["SOFTWARE"] = CONSTANTS.SOFTWARE_TET;
					break;
				case "NP":		// "Project"
					m_dtTempData.Rows[0]["SOFTWARE"] = CONSTANTS.SOFTWARE_PRO; 
					break;
				case "NN":		// "None"
					m_dtTempData.Rows[0]["SOFTWARE"] = CONSTANTS.SOFTWARE_NONE;
					break;
			}

			//WAGE
			if( m_dtTempData.Rows[0]["WAGE"].ToString() != Request.Form["ddlWAGE"] && !frm_findreplace.RateChangeExists( CONSTANTS.RATECHANGE_EMPLOYEE_WAGE))
			{
				// drTemp is the same row object as Rows[0], and the new WAGE is only written
				// further down, so this records the value from before the edit; the
				// RateChangeExists check keeps the first recorded value across repeated temp
				// saves.
				frm_findreplace.UpdateRateChangeDataTable(0, drTemp["WAGE"].ToString(), CONSTANTS.RATECHANGE_EMPLOYEE_WAGE, DateTime.MinValue);
			}

			//CHARGE
			if( m_dtTempData.Rows[0]["CHARGE"].ToString() != Request.Form["ddlCHARGE"] && !frm_findreplace.RateChangeExists( CONSTANTS.RATECHANGE_EMPLOYEE_CHARGE))
			{
                frm_findreplace.UpdateRateChangeDataTable(0, drTemp["CHARGE"].ToString(), CONSTANTS.RATECHANGE_EMPLOYEE_CHARGE, DateTime.MinValue);	
			}
			// Written only after both rate checks above, which compare against the pre-edit
			// values.
			m_dtTempData.Rows[0]["WAGE"]    = Request.Form["ddlWAGE"];
			m_dtTempData.Rows[0]["CHARGE"] = Request.Form["ddlCHARGE"];
			m_dtTempData.Rows[0]["SECURITY"]= Request.Form["ddlSECURITY"];

			// User ID and password are upper-cased before encryption, so a later match would have
			// to upper-case its input the same way.
			m_dtTempData.Rows[0]["USERID"] = CEncryption.Encrypt(Request.Form["txtUSERID"].ToUpper());
			// Six asterisks mean the password field was left as displayed, so the stored encrypted
			// password is kept.
			if( Request.Form["txtPASSWORD"].Trim()!= "******" )
			{
				m_dtTempData.Rows[0]["PASSWORD"] = CEncryption.Encrypt(Request.Form["txtPASSWORD"].ToUpper());
			}
			m_dtTempData.Rows[0]["EMAIL"] = Request.Form["txtEMAIL"];
			m_dtTempData.Rows[0]["AUTEMAIL"] = Request.Form["txtAUTEMAIL"];

			//Date when group was changed
			if( Request.Form["ddlGROUP"].ToString() != m_dtTempData.Rows[0]["GROUP"].ToString())
			{
				// The posted group is compared with GROUP before it is overwritten further down;
				// only a real change requires an effective date, which is stored in the EFFDATE
				// column (added here if missing).
				try
				{
					if (!m_dtTempData.Columns.Contains("EFFDATE"))
					{
						m_dtTempData.Columns.Add("EFFDATE");
					}

					m_dtTempData.Rows[0]["EFFDATE"]   = CValidate.ConvertDate("Effective date", ddlEffectiveDate.TEXT);
				}
				catch(Exception ex)
				{
					// On an invalid effective date the client is told to run ShowDate when the
					// page reloads, and the exception is rethrown so the save stops.
					this.RegisterStartupScript("ShowEffDate", "<script language=\"Javascript\">ShowDate();</script>");
					throw ex;
				}
			}
			
			// ConvertDate receives a field label along with the text, presumably for its error
			// message.
			m_dtTempData.Rows[0]["START"]   = CValidate.ConvertDate("Start Date", ddlSTART.TEXT);
			m_dtTempData.Rows[0]["END"]     = CValidate.ConvertDate("End Date", ddlEND.TEXT);
			m_dtTempData.Rows[0]["GROUP"]   = Request.Form["ddlGROUP"];

			// A checked checkbox posts "on" and an unchecked one posts nothing, so any other value
			// is stored as DB_FALSE.
			if (Request.Form["chkARCHIVE"] == "on")
			{
				m_dtTempData.Rows[0]["ARCHIVE"]= CONSTANTS.DB_TRUE;
			}
			else
			{
				m_dtTempData.Rows[0]["ARCHIVE"]= CONSTANTS.DB_FALSE;
			}

			// Custom field values are collected before the base temp save runs.
			CustomFieldsSave();
			base.tempSave();
			return true;
		}
		#endregion

		private void ValidateForm()
		{
			
		}


		/// <summary>
		/// Reveals the effective-date label and picker that a group change requires.
		/// </summary>
		private void ddlGROUP_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			lblEffectiveDate.Visible = true;
			ddlEffectiveDate.Visible = true;
		}
		#region PageEvents
		protected override void OnPreRender(EventArgs eArgs)
		{
			// A non-empty OUTSIDE value locks the first and last name boxes.
			if(m_dtTempData.Rows[0]["OUTSIDE"].ToString() != "" )
			{
				txtFIRST.Enabled = false;
				txtLAST.Enabled = false;
			}

			ddlSTART.DEFAULTDATE = Convert.ToDateTime(m_dtTempData.Rows[0]["START"].ToString());
			// An empty END gets a fixed far-off default date in the picker rather than a blank.
			if (m_dtTempData.Rows[0]["END"].ToString() == "" || m_dtTempData.Rows[0]["END"].ToString() == null)
			{
				ddlEND.DEFAULTDATE = Convert.ToDateTime("2100-1-31");//Privotia OnDemand's Maximum date
			}
			else
			{
				ddlEND.DEFAULTDATE = Convert.ToDateTime(m_dtTempData.Rows[0]["END"].ToString());	
			}
			// ARCHIVE is cast to string, so the row must hold a string in that column.
			chkARCHIVE.Checked = ((string)m_dtTempData.Rows[0]["ARCHIVE"] == CONSTANTS.DB_TRUE);
			base.OnPreRender(eArgs);
		}

		private void Page_Load(object sender, EventArgs e)
		{
		}
		#endregion

	}
}
