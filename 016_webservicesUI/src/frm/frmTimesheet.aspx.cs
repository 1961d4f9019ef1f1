/*
 * Shows one timesheet entry with the hours it involves. changeRecord loads the timesheet for
 * m_sCurrentID into Session["dataSet"] and m_dsCDataSet, and fills two labels with hour totals
 * from CApprove. Page_Load reads the first TEMPTRANS row of m_dsCDataSet. It turns the row's
 * overtime cost, overtime rate, project and task IDs into one-item dropdowns through GetListItem
 * and GetProjectACRListItem, and sets the charge checkbox from the overtime rate. Both methods end
 * the response early when there is no record to show.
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

	public class frm_timesheet : CForm
	{
		protected DropDownList			ddlPROJECT;
		protected CTextBox				tpSTART;
		protected DropDownList			ddlTASK;
		protected CTimePicker			tpEND;
		protected CTextBox				txtDURATION;
		protected CheckBox				chkCHARGE;
		protected DropDownList			ddlOTRATEID;
		protected DropDownList			ddlOTCOSTID;
		protected CTextBox				tpSTOP;
		protected CTextBox				txtTOTAL;
		protected CCustomFields			ctrlCustomFields;
		protected CLabel				lblApproveTimesheetTimeToBeApproved;
		protected CLabel				lblApproveTimesheetTotalTimeForDay;
		protected CLabel				lblApproveTimesheetTimeToBeApprovedLabel;
		protected CLabel				lblApproveTimesheetTotalTimeForDayLabel;
		protected CLabel				lblApproveTimesheetTask;
		protected CLabel				lblApproveTimesheetOvertimeRate;
		protected CLabel				lblApproveTimesheetChargetoClient;
		protected CLabel				CLABEL1;
		protected CLabel				CLABEL2;
		protected CTextBox			txtDESC;

		// Trackit Specific Methods	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// A currID cookie of "blank" (surrounding spaces ignored) sends an empty styled page
			// and ends the response before the dataset is touched.
			if(CCookie.Get("currID").Trim() == "blank")
			{
				Response.Write("<html><head><LINK href='css/form.css' type='text/css' rel='stylesheet'><script language='javascript' src='js/form.js'></script></head><body></body></html>");
				Response.End();
			}
			
			// An empty current ID ends the response, and otherwise only the first TEMPTRANS row is
			// used.
			if(m_sCurrentID != "")
			{
				DataRow oDR = m_dsCDataSet.Tables["TEMPTRANS"].Rows[0];
				// Both overtime dropdowns look up their names in the OVERTIME table. A null item
				// comes back when the ID is not a whole number or no NAME is found.
				ddlOTCOSTID.Items.Add(GetListItem(oDR["OTCOSTID"].ToString(),"OVERTIME"));
				ddlOTCOSTID.SelectedIndex = 0;

				ddlOTRATEID.Items.Add(GetListItem(oDR["OTRATEID"].ToString(),"OVERTIME"));
				ddlOTRATEID.SelectedIndex = 0;

				ddlPROJECT.Items.Add(GetProjectACRListItem(oDR["PROJECT"].ToString(),"PROJECT"));
				ddlPROJECT.SelectedIndex = 0;

				ddlTASK.Items.Add(GetListItem(oDR["TASK"].ToString(),"TASK"));
				ddlTASK.SelectedIndex = 0;

				// Checked unless OTRATEID, as text, equals 1 formatted with
				// CONSTANTS.CULTURE_US_ENGLISH. For example, "1" leaves it unchecked, while "2"
				// checks it.
				chkCHARGE.Checked = (oDR["OTRATEID"].ToString() != 1.ToString(CONSTANTS.CULTURE_US_ENGLISH));
			}
			else
				Response.End();
		}

		protected override void CreateAdditionalDatasetTables()
		{
		}
		
		/// <summary>
		/// Returns a ListItem whose text is the NAME column of the row with that ID in sTable and
		/// whose value is the original sID. Returns null when sID is not a whole number or the XML
		/// has no RESULT element carrying NAME.
		/// </summary>
		protected ListItem GetListItem(string sID, string sTable)
		{
			long nID;
			// Only the re-formatted number reaches the WHERE clause; for example, "7" gives WHERE
			// ID=7.
			if(!long.TryParse(sID, NumberStyles.Integer, CultureInfo.InvariantCulture, out nID))
				return null;

			CStringBuilderSQL oSB = new CStringBuilderSQL();
			oSB.Append("SELECT NAME FROM ", sTable);
			oSB.Append(" WHERE ID=", nID.ToString(CultureInfo.InvariantCulture));

			string	sXML	= CDataWrapper.ExecuteQuery((string)oSB, m_objSessionToken);

			CNorleraXmlTextReader	oXMLReader	= new CNorleraXmlTextReader(sXML);
			oXMLReader.WhitespaceHandling	= WhitespaceHandling.None;

			// Steps through nodes until the first RESULT element; if the XML ends first, it closes
			// the reader and returns null.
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
		}

		/// <summary>
		/// Same lookup, but the text is CLIENT.ACR directly followed by PROJECT.NAME, through the
		/// join on PROJECT.CLIENT.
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
		}

		protected override void OnPreRender(EventArgs eArgs)
		{
			base.OnPreRender(eArgs);
		}

		protected override void changeRecord()
		{
			// Null, empty and "blank" IDs all mean no record and lead to the bare page below.
			if((m_sCurrentID != null) && (m_sCurrentID != "") && (m_sCurrentID != "blank"))
			{
				Session["dataSet"] = CApprove.GetTimeSheet(m_sCurrentID, m_objSessionToken);
				m_dsCDataSet = (CDataSet) Session["dataSet"];

				DataRow oDR = m_dsCDataSet.Tables["TEMPTRANS"].Rows[0];
				// SHEET, DATE and EMPLOYEE drive both hour totals; DATE is parsed with the current
				// culture.
				string sTempTransID = oDR["SHEET"].ToString();
				DateTime oDate = DateTime.Parse( oDR["DATE"].ToString() );
				TRACKIT_ID EmployeeID = TRACKIT_ID.Parse(oDR["EMPLOYEE"].ToString());
				// The hours to approve come from the temporary entries of this sheet, with
				// employee ID 0, passing the same date as start and end.
				double dTimeToBeApproved = CApprove.TempTransGetTotalHours(sTempTransID, (TRACKIT_ID)0L, oDate, oDate, m_objSessionToken);
				// The day total adds the employee's temporary entries (no sheet filter) to the
				// employee's TransGetTotalHours for that date. For example, 3.5 plus 4 displays as
				// 7.50 in the fixed-point format.
				double dTotalTimeForDay = (CApprove.TempTransGetTotalHours(null, EmployeeID, oDate, oDate, m_objSessionToken) + CApprove.TransGetTotalHours(EmployeeID, oDate, oDate, m_objSessionToken));

				lblApproveTimesheetTimeToBeApproved.Text = dTimeToBeApproved.ToString("f");
				lblApproveTimesheetTotalTimeForDay.Text = dTotalTimeForDay.ToString("f");
			}
			else
			{
				// Sends a page whose only content is the hidden formloaded field, then ends the
				// response.
				Response.Write("<html><head><LINK href='css/form.css' type='text/css' rel='stylesheet'><script language='javascript' src='js/form.js'></script></head><body><form><input type=\"hidden\" name=\"formloaded\" id=\"formloaded\" value=\"true\"></form></body></html>");
				this.Page.Response.End();
			}
		}

		/// <summary>
		/// Page_Load is attached before base.OnInit runs; the charge checkbox's onclick passes its
		/// UniqueID to the client-side CheckBoxDisable function.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
			chkCHARGE.Attributes.Add("onclick", "javascript:CheckBoxDisable('" + chkCHARGE.UniqueID + "');");
		}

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
	}
}
