/*
 * Edit form for one currency record, held in the first row of the CURRENCY table of the inherited
 * dataset. On first load the two checkboxes are set from that row's ARCHIVE and HIDE flags.
 * tempSave copies posted values back into the row, and saveRecord sends the table to CurrencySave
 * and keeps the returned ID.
 */
using System.Data;
using Privotia.Shared;
using webservicesUI.classes;

namespace webservicesUI
{

	public class frm_currencies : CForm
	{
		protected webservicesUI.controls.CLabel lblCurrencyName;
		protected webservicesUI.controls.CTextBox txtCurrencyName;
		protected webservicesUI.controls.CLabel lblCurrencyConversion;
		protected webservicesUI.controls.CLabel lblCurrencyDescription;
		protected webservicesUI.controls.CTextBox txtCurrencyDescription;
		protected webservicesUI.controls.CLabel lblCurrencyHide;
		protected System.Web.UI.WebControls.CheckBox chkCurrencyHide;
		protected webservicesUI.controls.CLabel lblCurrencyArchive;
		protected System.Web.UI.WebControls.CheckBox chkCurrencyARCHIVE;
		protected webservicesUI.controls.CTextBox txtCurrencyConversion;



		#region Web Form Designer generated code
		override protected void OnInit(System.EventArgs e)
		{
			base.OnInit( e );

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();

			// This runs after base.OnInit and InitializeComponent, giving the conversion box a
			// Precision of 8.
			txtCurrencyConversion.Precision = 8;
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

		private void Page_Load(object sender, System.EventArgs e)
		{
			if ( !IsPostBack )
			{
				// set up checkboxes
				DataRow row = m_dsCDataSet.Tables["CURRENCY"].Rows[0];
				// The casts require ARCHIVE and HIDE to hold strings. Any value other than
				// CONSTANTS.DB_TRUE leaves the box unchecked.
				chkCurrencyARCHIVE.Checked = ( (string)row["ARCHIVE"] == CONSTANTS.DB_TRUE ? true : false );
				chkCurrencyHide.Checked = ( (string)row["HIDE"] == CONSTANTS.DB_TRUE ? true : false );
			}
		}


		protected override void CreateAdditionalDatasetTables()
		{
		}

		protected override bool tempSave()
		{
			DataRow row = m_dsCDataSet.Tables["CURRENCY"].Rows[0];

			// Values are read from Request.Form by field name, so these keys must match the names
			// under which the controls post.
			row["NAME"] = Request.Form["txtCurrencyName"];
			row["CONVERSION"] = CValidate.ConvertDouble("Conversion", Request.Form["txtCurrencyConversion"]);
			row["DESC"] = Request.Form["txtCurrencyDescription"];
			// A checked box without a value attribute posts "on", and an unchecked box posts
			// nothing, so a missing key stores DB_FALSE.
			row["ARCHIVE"] = Request.Form["chkCurrencyARCHIVE"]=="on"?CONSTANTS.DB_TRUE:CONSTANTS.DB_FALSE;
			row["HIDE"] = Request.Form["chkCurrencyHide"]=="on"?CONSTANTS.DB_TRUE:CONSTANTS.DB_FALSE;

			base.tempSave ();

			return true;
		}

		override public void saveRecord() 
		{
			string sID = 
				CDataWrapper.ExecuteSaveMethod
				(
					"CurrencySave", 
					CXMLHelpers.BuildSaveXML
					(
						m_dsCDataSet.Tables["CURRENCY"],
						(CDataTable[])null,
						"Currency:CURRENCIES xmlns:Currency=\"http://www.privotia.com/schemas/currency.xsd\"",
						"Currency:CURRENCIES"
					), 
					m_objSessionToken
				);
			// The returned ID goes into the currID cookie before base.saveRecord receives it.
			CCookie.Set( "currID", sID );
			base.saveRecord( sID );
		}
	}
}
