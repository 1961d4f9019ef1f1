using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using webservicesUI.controls;
using webservicesUI.classes;
using Privotia.Shared;

namespace webservicesUI
{
    /// <summary>
    /// Summary description for frm_rates.
    /// </summary>
    public class frm_rates : CForm
    {
        //Lables & tab contols
        protected CLabel lblRateName;
        protected CLabel lblRatePerHour;
        protected CLabel lblDescription;
        protected CLabel lblAvailableOvertimeRates;
        protected CLabel lblAppliedOvertimeRates;
        protected CMoreControl txtRatePerHour;
        protected CTextBox txtName;
        protected CTextBox txtDescription;
        protected CheckBox chkHide;
        protected CheckBox chkARCHIVE;
        protected CLabel lblClientHide;
        protected CLabel lblClientArchive;

        protected CCustomFields ctrlCustomFields;

        //Lists
        protected CClientSideListBox lstAvaOTs;
        protected CClientSideListBox lstAppOTs;

        public CStringBuilderEx sbexMessage;

        protected CDataTable m_dtOvertimes;

        private void Page_Load(object sender, System.EventArgs e)
        {
            //-----------------
            //-- The first this we do is populate the data sets for the items we will be listing, if this is the first time
            //-- they have hit this page.
            //-----------------
            if (!IsPostBack)
            {
                // When the RATE table exists, it is assumed to hold the record in row 0 with
                // string HIDE and ARCHIVE values.
                if (m_dsCDataSet.Tables["RATE"] != null)
                {
                    DataRow dRow = m_dsCDataSet.Tables["RATE"].Rows[0];
                    chkHide.Checked = ((string)dRow["HIDE"] == CONSTANTS.DB_TRUE);
                    chkARCHIVE.Checked = ((string)dRow["ARCHIVE"] == CONSTANTS.DB_TRUE);
                }
                FillLists();
            }
        }
        #region Web Form Designer generated code

        protected override void CreateAdditionalDatasetTables()
        {
        }

        override protected void OnInit(EventArgs e)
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
            this.Load += new System.EventHandler(this.Page_Load);
        }

        #endregion
        /// <summary>
        /// Binds the applied overtimes from the cached OVERTIMES table. The available list is built
        /// from OVERTIME rows with ID 100 or more, leaving out each applied ID. Example: applied
        /// 101 and 105 gives "[ID]&gt;=100 AND [ID]&lt;&gt;101 AND [ID]&lt;&gt;105".
        /// </summary>
        protected void FillLists()
        {
            //-----------
            //-- Applied OVERTIMES
            //-----------
            CDataTable ota = m_dsCDataSet.Tables["OVERTIMES"];

			if (ota != null)
			{
				ota.DefaultView.Sort = "NAME ASC";
				this.lstAppOTs.DataSource = ota.DefaultView;
			}
			
            // This replaces the sorted view set just above, so the applied list binds to the table
            // itself.
            this.lstAppOTs.DataSource = ota;
            this.lstAppOTs.DataTextField = "NAME";
            this.lstAppOTs.DataValueField = "ID";
            this.lstAppOTs.DataBind();
			//---------------
			//-- Available Overtimes Rates
			//---------------
			CStringBuilderSQL sbsqlOvertimes =  new CStringBuilderSQL();
			sbsqlOvertimes.Append("SELECT [NAME],[ID] FROM OVERTIME WHERE [ID]>=100 ");
			if ((ota!=null) && (ota.Rows!= null) && (ota.Rows.Count>0))
			{
                for (int i = 0; i < ota.Rows.Count; i++)
                {
                    // Each ID is parsed to a number before it goes into the query text.
                    sbsqlOvertimes.Append(" AND [ID]<>", (long)TRACKIT_ID.Parse( ota.Rows[i]["ID"].ToString()));
                }
			}
			sbsqlOvertimes.Append(" ORDER BY [NAME] ASC ");
			string sOvertimes = classes.CDataWrapper.ExecuteQuery(sbsqlOvertimes,m_objSessionToken);
			
			CDataTable dtOvertimes = new CDataTable(sOvertimes);
			this.lstAvaOTs.DataSource = dtOvertimes;
			this.lstAvaOTs.SORT = true;
			this.lstAvaOTs.DataTextField = "NAME";
			this.lstAvaOTs.DataValueField = "ID";
            this.lstAvaOTs.DataBind();
		}

        

        /// <summary>
        /// An ID of -1 marks a new record. Both lists, the checkboxes and the cached overtimes are
        /// emptied, so the new record starts with nothing applied and all overtimes available.
        /// </summary>
        protected override void changeRecord()
        {
            base.changeRecord();	//The following code is for the resetting the tabs to be uninitialized when a new ressource is choosen.
			
            if (this.m_sCurrentID == (-1).ToString())
            {
                //--REset tabs
                // Empty out Overtimes Datatable as well to clear the available and already applied lists
                lstAppOTs.Items.Clear();
                lstAvaOTs.Items.Clear();
                chkARCHIVE.Checked = false;
                chkHide.Checked = false;
                if (m_dsCDataSet.Tables.Contains("OVERTIMES"))
                    m_dsCDataSet.Tables["OVERTIMES"].Clear();
            }
            m_dtOvertimes = m_dsCDataSet.Tables["OVERTIMES"];
            this.FillLists();
        }

        protected override bool tempSave()
        {

            DataRow drrate = m_dsCDataSet.Tables["RATE"].Rows[0];

            //need to preserve the previous rate amount so that it can still
            //be used after it changes

            CValidate.ConvertDouble("Rate per hour", Request.Form["txtRatePerHour"]);
            
            // The stored amount is parsed with US English culture and the posted value with the
            // request culture. Only a real change records the previous amount.
            if (double.Parse(drrate["AMOUNT"].ToString(), CONSTANTS.CULTURE_US_ENGLISH) != double.Parse(Request.Form["txtRatePerHour"]))
            {
                // The previous amount is kept only if no rate change is pending yet. Repeated
                // temporary saves therefore keep the first amount, not an intermediate one.
                if (!frm_findreplace.RateChangeExists(CONSTANTS.RATECHANGE_RATE_AMOUNT))
                    frm_findreplace.UpdateRateChangeDataTable(0, drrate["AMOUNT"].ToString(), CONSTANTS.RATECHANGE_RATE_AMOUNT, DateTime.MinValue);
            }

            if (m_tidCurrentUserID.ToString() != "")
            {
                drrate["NAME"] = Request.Form["txtName"];
                drrate["AMOUNT"] = CValidate.ConvertDouble("AMOUNT", Request.Form["txtRatePerHour"]);
                drrate["DESC"] = Request.Form["txtDescription"];
                drrate["HIDE"] = (Request.Form["chkHide"] == "on" ? CONSTANTS.DB_TRUE : CONSTANTS.DB_FALSE);
                drrate["ARCHIVE"] = (Request.Form["chkARCHIVE"] == "on" ? CONSTANTS.DB_TRUE : CONSTANTS.DB_FALSE);
                CustomFieldsSave();
            }
            base.tempSave();
            return true;
        }

        /// <summary>
        /// OVERTIMES is rebuilt from the applied list box, so the cached table and the saved XML
        /// both match what is on screen.
        /// </summary>
        public override void saveRecord()
        {
            //The following code is for the overtimes
            //first build the searching datatable
            //and check it alreay exists, then get rid of it and make a new one (in case the messages changed languages)
            if (m_dsCDataSet.Tables.Contains("OVERTIMES"))
            {
                m_dsCDataSet.Tables.Remove("OVERTIMES");
            }
            CDataTable dtOvertimes;
            dtOvertimes = new CDataTable();
            dtOvertimes.Columns.Add("ID", typeof(String));
            dtOvertimes.Columns.Add("NAME", typeof(String));

            System.Collections.ArrayList oIDList = new System.Collections.ArrayList();


            //-----------
            //-- Add the overtimes from the datatable into our worker table, so we can build the right xml
            //-------------
            dtOvertimes.Clear();
            DataRow dr = null;
            for (int i = 0; i < lstAppOTs.Items.Count; i++)
            {
                oIDList.Add(lstAppOTs.Items[i].Value);
                dr = dtOvertimes.NewRow();
                dr[0] = lstAppOTs.Items[i].Value;
                dr[1] = lstAppOTs.Items[i].Text;
                dtOvertimes.Rows.Add(dr);
            }
            m_dsCDataSet.Tables.Add(dtOvertimes, "OVERTIMES");
            //-----------
            //-- build the OVERTIMES XML
            CStringBuilderXML sbOverTimesXML = new CStringBuilderXML(false);
            sbOverTimesXML.AppendStartTag("OVERTIMES");
            sbOverTimesXML.Append(CHelpers.BuildIDsXML(oIDList));
            sbOverTimesXML.AppendEndTag("OVERTIMES");



            //--------------------
            //-- Save
            //--------------------

            string strMethod = "RateSave";
            CDataTable data = m_dsCDataSet.Tables["RATE"];
            string strOut = CDataWrapper.ExecuteSaveMethod(strMethod, CXMLHelpers.BuildSaveXML(data, new CDataTable[] {m_dsCDataSet.Tables["CUSTOMFIELDS"]}, 
                                                                                                new string[] {sbOverTimesXML.ToString(), BuildRateChangeString()},
                                                                                                "Rate:RATES xmlns:Rate=\"http://www.privotia.com/schemas/rate.xsd\"", "Rate:RATES"),
                                                                                                m_objSessionToken);

            // The pending rate change is dropped once it has been sent, so a later save does not
            // record it again.
            if (m_dsCDataSet.Tables.Contains("RATECHANGES"))
                m_dsCDataSet.Tables.Remove("RATECHANGES");

            //it's new
            m_dsCDataSet.Tables["RATE"].Rows[0]["ID"] = strOut;

            classes.CCookie.Set("currID",strOut);

            //need to reload the grid page no matter what
            classes.CCookie.Set("ReloadGrid","true");
            base.saveRecord(strOut);
        }

        /// <summary>
        /// Only the first pending rate change is sent. Returns an empty string when there is none.
        /// Values go into single-quoted attributes unescaped.
        /// </summary>
        private string BuildRateChangeString()
        {
            CStringBuilderXML sb = new CStringBuilderXML(false);

            if (!m_dsCDataSet.Tables.Contains("RATECHANGES")) return "";
            if (m_dsCDataSet.Tables["RATECHANGES"].Rows.Count < 1) return "";

            CDataTable data = m_dsCDataSet.Tables["RATECHANGES"];

            sb.AppendStartTag("RATECHANGES");
            sb.Append("<RATECHANGE ID = '", data.Rows[0]["ID"].ToString());
            sb.Append("'  TYPE = '", data.Rows[0]["TYPE"].ToString());
            sb.Append("'  EFFDATE = '", data.Rows[0]["EFFDATE"].ToString());
            sb.Append("'  PREVIOUSRATE = '", data.Rows[0]["PREVIOUSRATE"].ToString());
            sb.Append("' />");
            sb.AppendEndTag("RATECHANGES");

            return sb.ToString();
        }


    }
}
