using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Privotia.Shared;
using Privotia.TrackIT.TrackITComponent;

namespace Privotia.TrackIT.Web
{
	/// <summary>
	/// Summary description for bulktimedetail.
	/// </summary>
	public class bulktimedetail : WebEditionPage
	{
		protected System.Web.UI.WebControls.TextBox txtDesc;
		protected System.Web.UI.WebControls.CheckBox ckbCTC;
		protected System.Web.UI.WebControls.Panel PanelGeneral;
		protected System.Web.UI.WebControls.Table TableCustomFields;
		protected System.Web.UI.WebControls.Panel PanelCustom;
		protected System.Web.UI.WebControls.ImageButton cmdSaveChanges;
		protected System.Web.UI.HtmlControls.HtmlTable Append;
		protected CustomFieldsTable tblCustomFields;
		protected System.Web.UI.HtmlControls.HtmlInputHidden ErrorMsg;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidden_calendar;
		protected System.Web.UI.HtmlControls.HtmlInputHidden DateControl;
		protected System.Web.UI.HtmlControls.HtmlInputHidden txtCustomFields;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidden_activeTab;
		protected System.Web.UI.WebControls.DropDownList cboOTCOST;
		protected System.Web.UI.WebControls.DropDownList cboOTRATE;

		public string	m_sCallingControl; 
		public TRACKIT_ID	m_iProject ;
		public TRACKIT_ID	m_iTask ;
		public System.DateTime	m_dtDate ;
		private System.Guid	m_guidNewEntryID ;
		private const int OTCOSTINDEX = 28;	// index of OT Cost cbo in custom fields assigned list
		private const int OTRATEINDEX = 35;	// index of OT Rate cbo in custom fields assigned list

		private static string JsEncode(string value)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(value.Length);
			foreach (char c in value)
			{
				if (char.IsLetterOrDigit(c) || c == '_' || c == '-' || c == '.' || c == ' ')
					sb.Append(c);
				else
					sb.Append("\\u").Append(((int)c).ToString("x4"));
			}
			return sb.ToString();
		}
		private void PrepareDisplay()
		{
			// The 250-character cap on the description is applied only in the browser.
			txtDesc.Attributes.Add("onkeyup", " if (this.value.length>250)  this.value=this.value.substring(0,250);");
			
			m_sCallingControl = Request.QueryString["CALLCONTROL"] == null ? "" : Request.QueryString["CALLCONTROL"] ;
			m_iProject = Request.QueryString["pid"] == null ? (TRACKIT_ID)0 : TRACKIT_ID.Parse(Request.QueryString["pid"]) ;
			m_iTask    = Request.QueryString["tid"] == null ? (TRACKIT_ID)0 : TRACKIT_ID.Parse(Request.QueryString["tid"]) ;
			// A missing date defaults to seven days before today. A missing newid gives a fresh
			// Guid on every request, and a malformed one throws FormatException.
			m_dtDate   = Request.QueryString["date"] == null ? System.DateTime.Today.AddDays(-7) :  System.DateTime.Parse(Request.QueryString["date"]) ;
			m_guidNewEntryID = Request.QueryString["newid"] == null ? System.Guid.NewGuid(): new Guid(Request.QueryString["newid"]) ; 
			
			tblCustomFields.m_guidEntryID =  BulkTime.GetTempEntryID(EmployeeID , m_iProject, m_iTask, m_dtDate);
			
			if(cboOTRATE.Visible)
				WebEditionUI.FillASSIGNOTCbo(	cboOTCOST, cboOTRATE, 
					EmployeeID, m_iProject, m_iTask	);
			
			txtDesc.Text = Trans.GetDefaultTaskDescription(m_iTask).Trim();
			
			
			//JS function to copy the details back to parent window,
			//passed in current window name for calling parent window to ID the one to copy back
			
			cmdSaveChanges.Attributes.Add("onClick", "UpdateParent('" + JsEncode(m_sCallingControl) + "');" );

			ckbCTC.Attributes.Add("onClick", " document.getElementById('cboOTRATE').disabled = !( document.getElementById('ckbCTC').checked) ;");

		}
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			 
			PrepareDisplay() ;

			// Must follow PrepareDisplay, which sets m_iTask from the query string.
			tblCustomFields.m_iTaskCategory = m_iTask;
			// load custom field 
			if (Session["CFV"] == null || Session["CFV"].ToString() == "" )
			{
				// With no CFV from the bulk time page, fields load from this page.
				tblCustomFields.LoadData (this) ;	
				this.Session.Remove("CFV");		
			}
			else
			{
				tblCustomFields.LoadData ( Session["CFV"].ToString() );
			}

		}

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.cmdSaveChanges.Click += new System.Web.UI.ImageClickEventHandler(this.cmdSaveChanges_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		#region Button control
		private void cmdSaveChanges_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			
			try 
			{
				tblCustomFields.SaveCustomFieldsFromPage() ;
			}
			catch (Exception err)
			{
				ErrorMsg.Value = err.Message ; 
				// A failed save reopens the custom fields tab and writes nothing back to the
				// opener.
				hidden_activeTab.Value = "CustomFields";
				return ;
			}
			
			//update it back to parent window
			//1.write back the custom field sql; 
			//2.write back the custom field string to parent textbox with ID CFV+extension, eg:"CFV_01"
			
		
			try
			{
				// tblCustomFields.ToString() returns list of controlID and content for newly added and
				// also custom field values saved in database
				txtCustomFields.Value = tblCustomFields.ToString() ;
				
				// return sql
				// first the new guid, then the HTable
				string strReturn = m_guidNewEntryID.ToString() + "|~~|" ;
				// Format: the entry Guid, the "|~~|" separator, then the SQL text.
				strReturn += CustomFields.GetSQLAddCustomInBulk( m_guidNewEntryID.ToString() , 
					"M" , tblCustomFields.CustomFieldsList, tblCustomFields.m_guidEntryID) ;
				//1.2 write back
				if (Session["CFV"] != null)	Session.Remove("CFV");				

				Response.Write("<script  language='JavaScript'>") ;
				//2.date control,
				Response.Write (" var control = window.opener.document.getElementById('CF" 
					+ JsEncode(m_sCallingControl.Substring( m_sCallingControl.IndexOf("_") ))  + "' ) ; " ) ; 
				// The assigned value keeps a space on each side inside the quotes.
				Response.Write (" control.value = \" " + JsEncode(strReturn) + " \"  ; ") ;
				
				//2.custom field textbox
				Response.Write (" control = window.opener.document.getElementById('CFV" 
					+ JsEncode(m_sCallingControl.Substring( m_sCallingControl.IndexOf("_") ))  + "' ) ; " ) ; 
				Response.Write (" control.value = \" " + JsEncode(txtCustomFields.Value) + " \"  ; ") ;
				//3.
				Response.Write (" window.close(); ") ;
				Response.Write("</script>") ;
			}
			catch (Exception err)
			{
				ErrorMsg.Value = err.Message;
			}
		}
		#endregion

	}


}
