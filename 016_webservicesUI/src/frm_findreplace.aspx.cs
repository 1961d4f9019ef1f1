using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Privotia.Shared;
using webservicesUI.classes;

using Privotia;
using Privotia.Shared;

namespace webservicesUI
{
	/// <summary>
	/// Summary description for frm_findreplace.
	/// </summary>
	public class frm_findreplace : CPage
	{
		#region Variables
		protected System.Web.UI.WebControls.RadioButton ChangeRate0;
		protected System.Web.UI.WebControls.RadioButton ChangeRate1;
		protected System.Web.UI.WebControls.RadioButton ChangeRate2;
		protected System.Web.UI.WebControls.Button cmdOK;
		protected webservicesUI.controls.CDatePicker CDatePicker1;
		protected webservicesUI.controls.CLabel lblFindandReplaceRate0;
		protected webservicesUI.controls.CLabel lblFindandReplaceRate1;
		protected webservicesUI.controls.CLabel lblFindandReplaceRate2;
		private string sSelectedRadio;
		#endregion
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if (!this.IsPostBack)
			{
				CDatePicker1.Enabled = false;
			}
			else
			{
				// cmdOK is only handled when the client script posts back with it as the event
				// target; a plain submit of the button does not reach cmdOK_Click from here.
				if (Request.Form["__EVENTTARGET"]	== "cmdOK")
				{
					cmdOK_Click();
				}
			}
		}

		#region Constructor

		#endregion

		#region OnInit
		protected override void OnInit(EventArgs e)
		{
			CDatePicker1.LEFT = "0";
			CDatePicker1.TOP = "18";

			InitializeComponent();

			base.OnInit(e);
			// Register the messages we are going to use in this file
			string[] sIDS = {	"IDS_FIND_REPLACE_CONFIRM" };
			CClientScript.RegisterIDSMessages(this, sIDS);
		}

		#endregion

		#region Web Form Designer generated code
		private void InitializeComponent()
		{
			this.ChangeRate0.CheckedChanged += new System.EventHandler(this.ChangeCheckButton);
			this.ChangeRate1.CheckedChanged += new System.EventHandler(this.ChangeCheckButton);
			this.ChangeRate2.CheckedChanged += new System.EventHandler(this.ChangeCheckButton);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region Event handling

		private void ChangeCheckButton(object sender, System.EventArgs e)
		{
			// Clearing all three before checking the sender keeps exactly one option selected,
			// whichever button raised the event.
			this.ChangeRate0.Checked = false;
			this.ChangeRate1.Checked = false;
			this.ChangeRate2.Checked = false;

			//Set the selected radiobutton to checked
			((RadioButton)sender).Checked = true;
			//Enable disable the Effectivedate
			if(((RadioButton)sender).ID == "ChangeRate2")
			{
				// Only the third option takes an effective date; the enabled state of the picker
				// is what cmdOK_Click later reads to decide whether to parse it.
				CDatePicker1.Enabled = true;
			}
			else
			{
				CDatePicker1.Enabled = false;
			}
			// sSelectedRadio is a field of this page instance, so it is not kept across postbacks.
			sSelectedRadio = ((RadioButton)sender).ID;
		}

		private void cmdOK_Click()
		{
			// If no option is checked, the type stays 0, the same as the first option.
			int iType = 0;
			try
			{
				if(this.ChangeRate0.Checked)
				{
					iType = 0;
				}
				else if (this.ChangeRate1.Checked)
				{
					iType = 1;
				}
				else if (this.ChangeRate2.Checked)
				{
					iType = 2;

				}
				// MinValue means no date was given; UpdateRateChangeDataTable stores the current
				// time instead.
				DateTime dEffDate = DateTime.MinValue;
				if (this.CDatePicker1.Enabled)
				{
					try
					{
						dEffDate = DateTime.Parse(this.CDatePicker1.TEXT);

					}
					catch
					{
						throw new Exception("Please enter the Replace from Date in the correct date format");
					}
				}

				//check that the dEffDate is between Jan 1 1900 and Dec 31 2199
				DateTime dMinDate = new DateTime(1900, 1, 1);
				DateTime dMaxDate = new DateTime(2199, 12, 31);
                // For types 0 and 1 the date is MinValue and always falls outside this range, so
                // the range check only rejects a date for type 2.
                if ((dEffDate < dMinDate) || (dEffDate > dMaxDate))
				{
					if(iType == 2)
					{

						throw new Exception(CResource.GetString("IDS_DATE_NOT_IN_RANGE"));
					}
				}
				//needs to go into the cdataset		
				
				double dPreviusRate = double.Parse(CValidate.ConvertDouble("Previous Rate", (string)Request.QueryString["RateID"]), 
					CONSTANTS.CULTURE_US_ENGLISH);
				// The rate is parsed and formatted in US English so the stored text does not
				// depend on the server culture, for example "12.5" and not "12,5".
				UpdateRateChangeDataTable(iType ,dPreviusRate.ToString(CONSTANTS.CULTURE_US_ENGLISH), Request.QueryString["ID"], dEffDate);
				//just close the window
				Response.Write("<script lanuage=\"JavaScript\">this.close();</script>");
			}
			catch (Exception ex)
			{
				// Any failure, including the parse and range messages above, is shown as an alert
				// and the window stays open.
				CClientScript.RegisterAlertScriptBlock("AlertMessage", ex.Message, this, true);
			}

		}
		#endregion

		#region RateChangeExists
		/// <summary>
		///  Verify if a Rate Change with the given sID already exists
		/// </summary>
		/// <param name="sID">ID of the Rate</param>
		/// <returns></returns>
		public static bool RateChangeExists(string sID)
		{
			//check if the dataset exists
			HttpSessionState sess;
			sess = System.Web.HttpContext.Current.Session;
			// Assumes the session already holds a CDataSet under "dataSet"; a missing one fails
			// with a null reference.
			CDataSet dsCDataSet  =	(CDataSet)sess["dataSet"];

			//Verify if the RateChanges Datatable exists
			if (dsCDataSet.Tables.Contains("RATECHANGES"))
			{
				CDataTable Dt		=	dsCDataSet.Tables["RATECHANGES"];
				CStringBuilderSQL sSQLWhere = new CStringBuilderSQL();
				sSQLWhere.Append("ID");
				sSQLWhere.Append("='");
				sSQLWhere.Append(EscapeFilterValue(sID));
				sSQLWhere.Append("'");
				// The ID is escaped so that a quote inside it cannot end the filter literal; for
				// example O'Neil is matched as 'O''Neil'.
				DataRow[] drRate	=	Dt.Select(sSQLWhere);
				//if the ID already is in the data table then 
				//a rate change exists
				if (drRate.Length > 0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		///  Quotes a value for use inside a string literal of a DataTable filter expression
		/// </summary>
		private static string EscapeFilterValue(string sValue)
		{
			// A null ID becomes an empty literal and matches only rows whose ID is empty.
			return sValue == null ? string.Empty : sValue.Replace("'", "''");
		}
		#endregion


		#region Functions
		#region UpdateRateChangeDataTable
		/// <summary>
		///  This function updates the RateChanges table in the CDataSet object
		/// </summary>
		/// <param name="iType">Type of Rate Change is one of the three following:
		///		Change rates for all assigned tasks
		///		Change rates for only employees not using tasks
		///		When users are assigned a task for the first time</param>
		/// <param name="sPreviousRate">Value of the before rate</param>
		/// <param name="sID">	Include in the record that we are changing the rate
		///		for projects it should be LaborCategory:LaborCategoryID
		///		for tasks it should be TASK:TaskID
		///		for employees it should be EMPLOYEE:EmployeeID</param>
		/// <param name="dEffDate">EffectiveDate of the Rate change   (Valid only when iType is Type 2) </param>
		public static void UpdateRateChangeDataTable(int iType ,string sPreviousRate,
            string sID, DateTime dEffDate)
		{

			//check if the dataset exists
			HttpSessionState sess;
			sess = System.Web.HttpContext.Current.Session;
			HttpRequest Request = HttpContext.Current.Request;	
			CDataSet dsCDataSet  =	(CDataSet)sess["dataSet"];
			CDataTable Dt;

			//create the RatesChanges data table if it does not exists
			if (!(dsCDataSet.Tables.Contains("RATECHANGES")))
			{
				// All columns are untyped, so TYPE holds the number and EFFDATE holds the XML date
				// text.
				Dt = new CDataTable();
				Dt.TableName = "RATECHANGES";
				Dt.Columns.Add("TYPE");
				Dt.Columns.Add("EFFDATE");
				Dt.Columns.Add("ID");
				Dt.Columns.Add("PREVIOUSRATE");
				dsCDataSet.Tables.Add(Dt,"RATECHANGES");
			}
			else
			{
				Dt	=	dsCDataSet.Tables["RATECHANGES"];
			}
			//verify if the RatesTable already have a rate change
            DataRow[] drRate = Dt.Select("ID= '" + EscapeFilterValue(sID) + "'");
			// At most one pending change is kept per ID; a second change for the same ID
			// overwrites the first row rather than adding another.
			if (drRate.Length > 0)
			{
				DataRow dr = drRate[0];
				dr["PREVIOUSRATE"] =	sPreviousRate;
				dr["TYPE"]			=	iType;
				dr["ID"]	=	sID;
                // An effective date left as MinValue is replaced by the current time, so EFFDATE
                // is never empty.
                if (dEffDate != DateTime.MinValue) dr["EFFDATE"] = CTimeConvert.DateTimeToXmlString(dEffDate);
                else dr["EFFDATE"] = CTimeConvert.DateTimeToXmlString(DateTime.Now);
			}
			else
			{

				DataRow dr = Dt.NewRow();

				dr["PREVIOUSRATE"] =	sPreviousRate;
				dr["TYPE"]			=	iType;
				dr["ID"]	=	sID;
                if (dEffDate != DateTime.MinValue) dr["EFFDATE"] = CTimeConvert.DateTimeToXmlString(dEffDate);
                else dr["EFFDATE"] = CTimeConvert.DateTimeToXmlString(DateTime.Now);
				Dt.Rows.Add(dr);
			}
		}

		#endregion
		#endregion

	}
}
