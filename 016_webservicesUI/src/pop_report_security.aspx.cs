/*
 * Popup page that edits which security groups of type 'S' may access one report, identified by the
 * "ID" query value. On the first request, two SQL queries fill the list boxes: groups that have a
 * PERMISSION row for that ID, and all other groups, each sorted by name. The OK button calls
 * SaveSecuritySettings. It sends an ApplyPermissions document granting access to every group in
 * the "have access" list and updates the security object cached in Session["Security"]. It then
 * emits script that refreshes the opener's tree frame and closes the popup.
 */
namespace webservicesUI
{
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Xml.Xsl;
	using webservicesUI.classes;
	using webservicesUI.controls;
	using Privotia.Shared;

	public class pop_report_security : webservicesUI.classes.CPage
	{
		protected webservicesUI.controls.CLabel lblRprtSecGrpsDoNotHaveAccess;
		protected webservicesUI.controls.CLabel lblRprtSecGrpsHaveAccess;
		protected webservicesUI.controls.CClientSideListBox lstRprtSecGrpsDoHaveAccess;
		protected webservicesUI.controls.CClientSideListBox lstRprtSecGrpsDoNotHaveAccess;
		protected System.Web.UI.WebControls.Button cmRprtSecGrps;
		protected System.Web.UI.WebControls.Button cmdRprtSecGrpsOK;


		/// <summary>
		/// Set on every request in Page_Load, so the OK handler, which runs later in the page
		/// cycle, sees the report ID.
		/// </summary>
		string m_sReportID = "";

		private void Page_Load(object sender, System.EventArgs e)
		{
			// A missing ID query value makes ToString throw here on every request.
			m_sReportID = Request.QueryString["ID"].ToString();
			// Put user code to initialize the page here
			if (!IsPostBack)
			{
				BuildDoHaveAccessListBox(m_sReportID);
				BuildDoNotHaveAccessListBox(m_sReportID);
			}
		}

		public void SaveSecuritySettings()
		{
			// Becomes true when the employee's current SECURITY value equals the ID of any group
			// left in the access list.
			bool bChangedSelfAccess = false;
			TRACKIT_ID objInventoryID = Global.GetEmployeeID();
			TRACKIT_ID objReportID = TRACKIT_ID.Parse(m_sReportID);
			string sReportID = objReportID.ToString();
	
			// Get the current Permission this employee has for the selected object
			CStringBuilderSQL sbSelf = new CStringBuilderSQL();
			sbSelf.Append("SELECT SECURITY FROM EMPLOYEE WHERE ID =");
			sbSelf.Append(objInventoryID.ToString());
			// The employee's SECURITY value is read as a single string so that it can be compared
			// directly with the list-box item values below.
			string sOldAccess = CXMLHelpers.GetExecuteQuerySingleResult(CDataWrapper.ExecuteQuery(sbSelf.ToString(), m_objSessionToken));
			
			CStringBuilderXML sbXML;
			sbXML = new CStringBuilderXML(false);

			// The document targets a single object (the report), and the PERMISSIONS list inside
			// it names every group that should have access.
			sbXML.AppendStartTagNoClose("ApplyPermissions:APPLYPERMISSIONS xmlns:ApplyPermissions=\"http://www.privotia.com/schemas/applypermissions.xsd\"");
			sbXML.Append(" TARGET=\"", CONSTANTS.PERMISSION_TARGET_OBJECT);
			sbXML.Append("\" TARGETID=\"", sReportID);
			sbXML.Append("\">");
			sbXML.AppendStartTag("PERMISSIONS");
	
			// Add each group in the access list as a permission.
			if (this.lstRprtSecGrpsDoHaveAccess.Items.Count > 0)
			{
				// Only groups in the "have access" list are written; groups outside it get no
				// PERMISSION element, and an empty list sends an empty PERMISSIONS element.
				for (int i = 0, nI = this.lstRprtSecGrpsDoHaveAccess.Items.Count; i < nI; i++)
				{
					sbXML.AppendStartTagNoClose("PERMISSION");
					if (sOldAccess == this.lstRprtSecGrpsDoHaveAccess.Items[i].Value)
						bChangedSelfAccess = true;
			
					sbXML.Append(" ID=\"", this.lstRprtSecGrpsDoHaveAccess.Items[i].Value);

					// Every listed group gets ACCESS="1"; the list offers no other access level.
					sbXML.Append("\" ACCESS=\"", 1);
					sbXML.Append("\"/>");
				}
			}
			
			sbXML.AppendEndTag("PERMISSIONS");
			sbXML.AppendEndTag("ApplyPermissions:APPLYPERMISSIONS");

			CDataWrapper.ExecuteMethod("SecurityApplyPermissions", (string)sbXML, m_objSessionToken);

			// The cached security object in session is updated directly. When the employee's own
			// group is still listed, access to the report is refreshed; otherwise it is removed.
			CEmployeeSecurity objSecurity = (CEmployeeSecurity)Session["Security"];
			if (bChangedSelfAccess)
			{
				objSecurity.UpdateAccess(objReportID);
			}
			else
			{
				objSecurity.RemoveAccess(objReportID);
			}

			// The script reads the selected node from the opener's tree frame, stores the folder
			// and the report ID in a cookie, resubmits the tree form and closes the popup.
			CStringBuilderEx close = new CStringBuilderEx();
			close.Append("<script language=\"javascript\">");

			close.Append(" var Selected = this.window.opener.parent.frames[\"form\"].frames[\"tree\"].document.getElementById(\"hdnSelected\").value;");
			close.Append("CMSetCookie(\"NORLERASessionCookie\",\"folder\", Selected);");

			close.Append("CMSetCookie(\"NORLERASessionCookie\",\"report\"," + sReportID + ");");

			close.Append("this.window.opener.parent.frames[\"form\"].frames[\"tree\"].document.forms[0].submit();");
			close.Append("window.close();");
			close.Append("</script>");
            RegisterClientScriptBlock("windowclose", (string)close);
		}

		// Returns the ID as a plain number for use in SQL, or NULL when it is not numeric.
		private static string ToSqlNumber(string sValue)
		{
			// Trims the value and accepts only an optional sign and digits in the invariant
			// culture. For example, " 42 " becomes "42" and "-7" stays "-7", while "abc", "1,000"
			// or null give NULL.
			long nValue;
			if (sValue != null && long.TryParse(sValue.Trim(), System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture, out nValue))
				return nValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
			return "NULL";
		}

		private void BuildDoHaveAccessListBox(string sReportID)
		{
			// Fill the list box for who has access
			CStringBuilderSQL objSql = new CStringBuilderSQL();
			// When the ID is not numeric, "SECURITY =NULL" matches no rows, so this list comes
			// back empty and the NOT IN query below returns every type 'S' group.
			objSql.Append("SELECT ID, NAME, TYPE FROM [GROUP] WHERE (TYPE = 'S') AND (ID IN (SELECT [GROUP] FROM PERMISSION WHERE SECURITY =");
			objSql.Append(ToSqlNumber(sReportID));
			objSql.Append("))");
			objSql.Append("ORDER BY NAME ASC");
		
			string sdata = CDataWrapper.ExecuteQuery((string)objSql, m_objSessionToken);
			// The query returns a string, which CDataTable turns into rows; the ID column becomes
			// each item's value and NAME its text.
			CDataTable dtFieldDescription = new CDataTable(sdata);
			this.lstRprtSecGrpsDoHaveAccess.DataSource = dtFieldDescription;
			this.lstRprtSecGrpsDoHaveAccess.DataTextField = "NAME";
			this.lstRprtSecGrpsDoHaveAccess.DataValueField = "ID";
			this.lstRprtSecGrpsDoHaveAccess.DataBind();
		}

		private void BuildDoNotHaveAccessListBox(string sReportID)
		{
			// Fill the list box for who does not have access
			CStringBuilderSQL objSql = new CStringBuilderSQL();
			// The NOT IN form makes the two lists split the type 'S' groups between them, each
			// group appearing in exactly one.
			objSql.Append("SELECT ID, NAME, TYPE FROM [GROUP] WHERE (TYPE = 'S') AND (ID NOT IN (SELECT [GROUP] FROM PERMISSION WHERE SECURITY =");
			objSql.Append(ToSqlNumber(sReportID));
			objSql.Append("))");
			objSql.Append("ORDER BY NAME ASC");
			
			string sdata = CDataWrapper.ExecuteQuery((string)objSql, m_objSessionToken);
			CDataTable dtFieldDescription = new CDataTable(sdata);
			this.lstRprtSecGrpsDoNotHaveAccess.DataSource = dtFieldDescription;
			this.lstRprtSecGrpsDoNotHaveAccess.DataTextField = "NAME";
			this.lstRprtSecGrpsDoNotHaveAccess.DataValueField = "ID";
			this.lstRprtSecGrpsDoNotHaveAccess.DataBind();
		}


		protected override void OnInit(System.EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.cmdRprtSecGrpsOK.Click += new System.EventHandler(this.cmdRprtSecGrps_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// The OK button's only action is to save; the script written by SaveSecuritySettings then
		/// closes the window.
		/// </summary>
		private void cmdRprtSecGrps_Click(object sender, System.EventArgs e)
		{
			SaveSecuritySettings();
		}
	}
}
