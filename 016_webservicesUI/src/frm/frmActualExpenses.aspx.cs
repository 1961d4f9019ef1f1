/*
 * Shows one actual-expense record in a form. changeRecord loads the expense sheet named by the
 * currID cookie into Session["dataSet"] and m_dsCDataSet. It also sets the two approval
 * checkboxes, and either hides the client-cost controls or shows a computed client cost. Page_Load
 * reads the first TEMPACTEXP row of m_dsCDataSet and turns its project, employee and group IDs
 * into one-item dropdowns through GetProjectACRListItem and GetListItem. Each of those runs a
 * single-row query and reads the NAME attribute from the XML result.
 */
namespace webservicesUI.frm
{
	using System;
	using System.Data;
	using System.Globalization;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Xml;
	using Privotia.Shared;
	using webservicesUI.classes;
	using webservicesUI.controls;

	public class frm_actual_expenses : CForm
	{
		protected CLabel	Label3;
		protected CLabel	Label4;
		protected CLabel	Label6;
		protected CLabel	Label7;
		protected CLabel	Label8;
		protected CLabel	Label11;
		protected CLabel	Label13;
		protected CLabel	Label15;
		protected CLabel	Label16;
		protected CTextBox	TextBox6;
		protected CTextBox	txtDESC;
		protected CLabel	lblDate;
		protected CTextBox	txtDATE;
		protected CLabel	lblProject;
		protected DropDownList	ddlPROJECT;
		protected CLabel	lblExpenseCat;
		protected DropDownList	ddlGROUP;
		protected DropDownList	ddlEMPLOYEE;
		protected CTextBox	txtPURORD;
		protected CTextBox	txtINVNUM;
		protected CTextBox	txtAMOUNT;
		protected CTextBox	txtMARKUP;
		protected CTextBox	txtFIXED;
		protected CTextBox	txtTAX1;
		protected CLabel	lblClientCost;
		protected CCustomFields	ctrlCustomFields;
		protected CLabel	lblMarkup;
		protected CLabel	lblAppExpClientCost;
		protected CLabel	lblAppExpFixedAmount;
		protected CLabel	lblAppExpMarkup;
		protected CheckBox	chkApproveExpenseReimbursement;
		protected CheckBox	chkApproveExpenseCharge;
		protected CTextBox txtTAX2;

		// Trackit Specfic Methods
		private void Page_Load(object sender, System.EventArgs e)
		{
			// With no current record ID the response is ended, so no row is read and no dropdown
			// is filled.
			if (m_sCurrentID != "")
			{
				// Only the first TEMPACTEXP row is used, and an empty table throws here.
				DataRow oDR = m_dsCDataSet.Tables["TEMPACTEXP"].Rows[0];

				// Each dropdown gets one item, with the stored ID as its value and the looked-up
				// name as its text, and that item is selected.
				ddlPROJECT.Items.Add(GetProjectACRListItem(oDR["PROJECT"].ToString(), "PROJECT"));
				ddlPROJECT.SelectedIndex = 0;

				// The employee name is built in SQL as last name, comma, first name, with trailing
				// spaces trimmed from each part.
				ddlEMPLOYEE.Items.Add(GetListItem(oDR["EMPLOYEE"].ToString(),"RTRIM(LAST)+','+RTRIM(FIRST)", "EMPLOYEE"));
				ddlEMPLOYEE.SelectedIndex = 0;

				// GROUP is bracketed because it is an SQL keyword.
				ddlGROUP.Items.Add(GetListItem(oDR["GROUP"].ToString(),"NAME", "[GROUP]"));
				ddlGROUP.SelectedIndex = 0;
			}
			else
				Response.End();
		}// end of Page_Load

		protected override void CreateAdditionalDatasetTables()
		{
		}// end of CreateAdditionalDatasetTables

		#region Overridden Methods

		/// <summary>
		/// InitializeComponent runs before base.OnInit so Page_Load is attached to Load; each
		/// onclick passes the checkbox's UniqueID to the client-side CheckBoxDisable function.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
			chkApproveExpenseCharge.Attributes.Add("onclick", "javascript:CheckBoxDisable('" + chkApproveExpenseCharge.UniqueID + "');");
			chkApproveExpenseReimbursement.Attributes.Add("onclick", "javascript:CheckBoxDisable('" + chkApproveExpenseReimbursement.UniqueID + "');");
		}// end of OnInit

		#endregion

		#region Web Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}// end of InitializeComponent

		#endregion

		/// <summary>
		/// Looks up one display value by ID, where sField is an SQL expression aliased as NAME and
		/// sTable is the table. The ListItem keeps the original sID as its value. Returns null when
		/// sID is not a whole number or the XML has no RESULT element carrying NAME.
		/// </summary>
		protected ListItem GetListItem(string sID, string sField, string sTable)
		{
			long nID;
			// Only the parsed number, re-formatted with the invariant culture, goes into the WHERE
			// clause. For example, "12" gives WHERE ID=12, while "12a" or "" returns null before
			// any query runs.
			if(!long.TryParse(sID, NumberStyles.Integer, CultureInfo.InvariantCulture, out nID))
				return null;

			CStringBuilderSQL oSB = new CStringBuilderSQL();
			oSB.Append("SELECT ");
			oSB.Append(sField);
			oSB.Append(" AS 'NAME' FROM ", sTable);
			oSB.Append(" WHERE ID=", nID.ToString(CultureInfo.InvariantCulture));

			string	sXML	= CDataWrapper.ExecuteQuery((string)oSB, m_objSessionToken);

			CNorleraXmlTextReader	oXMLReader	= new CNorleraXmlTextReader(sXML);
			oXMLReader.WhitespaceHandling	= WhitespaceHandling.None;

			// Reads forward node by node until the reader sits on the first RESULT element; if the
			// XML ends first, it closes the reader and returns null.
			while(oXMLReader.Name != "RESULT")
			{
				if(oXMLReader.EOF)
				{
					oXMLReader.Close();
					return null;
				}
				oXMLReader.Read();
			}

			if(oXMLReader["NAME"] != null)
			{
				string	sACR = oXMLReader["NAME"].ToString();
				oXMLReader.Close();
				return new ListItem(sACR, sID);
			}
			else
				return null;
		}// end of GetListItem

		/// <summary>
		/// Works like GetListItem, but joins CLIENT so the text is the client's ACR directly
		/// followed by the project name. The join and WHERE name PROJECT columns, so sTable is
		/// expected to be PROJECT.
		/// </summary>
		protected ListItem GetProjectACRListItem(string sID, string sTable)
		{
			long nID;
			if(!long.TryParse(sID, NumberStyles.Integer, CultureInfo.InvariantCulture, out nID))
				return null;

			CStringBuilderSQL oSB = new CStringBuilderSQL();
			oSB.Append("SELECT CLIENT.ACR+PROJECT.NAME AS 'NAME' FROM ", sTable);
			oSB.Append(" JOIN CLIENT ON CLIENT.ID = PROJECT.CLIENT WHERE PROJECT.ID=", nID.ToString(CultureInfo.InvariantCulture));

			string	sXML	= CDataWrapper.ExecuteQuery((string)oSB, m_objSessionToken);

			CNorleraXmlTextReader	oXMLReader	= new CNorleraXmlTextReader(sXML);
			oXMLReader.WhitespaceHandling	= WhitespaceHandling.None;

			while(oXMLReader.Name != "RESULT")
			{
				if(oXMLReader.EOF)
				{
					oXMLReader.Close();
					return null;
				}
				oXMLReader.Read();
			}
			if(oXMLReader["NAME"] != null)
			{
				string	sACR = oXMLReader["NAME"].ToString();
				oXMLReader.Close();
				return new ListItem(sACR, sID);
			}
			else
				return null;
		}// end of GetProjectACRListItem

		/// <summary>
		/// Loads the record named by the currID cookie; the cookie values "-1" and "blank" mean no
		/// record and produce a bare page instead.
		/// </summary>
		protected override void changeRecord()
		{
			if((CCookie.Get("currID") != "-1") && (CCookie.Get("currID") != "blank"))
			{
				// The dataset is kept both in Session["dataSet"] and in m_dsCDataSet, which is the
				// copy Page_Load reads.
				Session["dataSet"] = CApprove.GetExpenseSheet(Request.Cookies["currID"].Value, m_objSessionToken);
				m_dsCDataSet = (CDataSet) Session["dataSet"];

				DataRow oDR = ((CDataSet) Session["dataSet"]).Tables["TEMPACTEXP"].Rows[0];
				// Each checkbox is checked only when its column, read as a string, equals
				// CONSTANTS.DB_TRUE.
				chkApproveExpenseReimbursement.Checked = ((string)oDR["REQREI"] == CONSTANTS.DB_TRUE)? true : false;
				chkApproveExpenseCharge.Checked = ((string)oDR["BILLABLE"] == CONSTANTS.DB_TRUE)? true : false;

				// A markup of exactly -100 hides the markup, fixed amount and client cost
				// together. All amounts are parsed with CONSTANTS.CULTURE_US_ENGLISH, so the
				// stored text must use that number format.
				if (Double.Parse(oDR["MARKUP"].ToString(), CONSTANTS.CULTURE_US_ENGLISH) == -100)
				{
					ShowClientCostControls(false);
				}
				else
				{
					ShowClientCostControls(true);
					double dAmount = Double.Parse(oDR["AMOUNT"].ToString(), CONSTANTS.CULTURE_US_ENGLISH);
					double dMarkup = Double.Parse(oDR["MARKUP"].ToString(), CONSTANTS.CULTURE_US_ENGLISH);
					double dFixed = Double.Parse(oDR["FIXED"].ToString(), CONSTANTS.CULTURE_US_ENGLISH);
					// Client cost is the amount raised by the markup percentage, plus the fixed
					// amount. For example, 200 with markup 10 and fixed 5 gives 200 * 1.1 + 5 =
					// 225, shown in the current culture's currency format.
					double dClientCost = dAmount * ((dMarkup / 100) + 1) + dFixed;
					lblClientCost.Text = dClientCost.ToString("C");
				}

				// The cookie is written back with the loaded row's own ID.
				CCookie.Set("currID", ((CDataSet)Session["dataSet"]).Tables["TEMPACTEXP"].Rows[0]["ID"].ToString());
			}
			else
			{
				// With no record, sends a page whose only content is the hidden formloaded field,
				// then ends the response so no controls render.
				Response.Write("<html><head><LINK href='css/form.css' type='text/css' rel='stylesheet'><script language='javascript' src='js/form.js'></script></head><body><form><input type=\"hidden\" name=\"formloaded\" id=\"formloaded\" value=\"true\"></form></body></html>");
				this.Page.Response.End();
			}
		}// end of changeRecord

		/// <summary>
		/// Shows or hides the three label and field pairs of the client-cost section together, so
		/// they never disagree.
		/// </summary>
		protected void ShowClientCostControls(bool bShow)
		{
			lblAppExpMarkup.Visible = bShow;
			txtMARKUP.Visible = bShow;

			lblAppExpFixedAmount.Visible = bShow;
			txtFIXED.Visible = bShow;

			lblAppExpClientCost.Visible = bShow;
			lblClientCost.Visible = bShow;
		}// end of ShowClientCostControls
	}// end of class
}// end of namespace
