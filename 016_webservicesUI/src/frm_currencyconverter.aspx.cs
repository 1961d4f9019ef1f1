/*
 * Converts the amount in txtValue from the From currency to the To currency using each currency's
 * CONVERSION factor, and shows the result rounded to two decimals. The first request takes the
 * amount from the value query parameter and preselects a To currency whose factor is 1. Later,
 * editing the amount or changing either list reruns the conversion.
 */
namespace webservicesUI
{
	using System;
	using System.Xml;
	using System.Web;
	using System.Web.UI.WebControls;

	using Privotia.Shared;
	using webservicesUI.classes;


	public class frm_currencyconverter : CPage
	{
		protected webservicesUI.controls.CDropDownList ddlFrom;
		protected webservicesUI.controls.CTextBox txtValue;
		protected System.Web.UI.WebControls.TextBox txtResult;
		protected webservicesUI.controls.CDropDownList ddlTo;

		
		private void ConvertEvent( Object sender, EventArgs e )
		{
			Convert();
		}

		/// <summary>
		/// The amount is multiplied by the From factor and divided by the To factor; for example,
		/// 10 with factors 2 and 4 gives 10 × 2 / 4 = 5. Any exception, such as unparsable text or
		/// no selected item, shows 0 instead.
		/// </summary>
		private void Convert()
		{
			// attempt to convert
			try
			{
				double dVal = double.Parse( txtValue.Text, CONSTANTS.CULTURE_US_ENGLISH );

				dVal *= GetConvertValue( ddlFrom.SelectedItem.Value );
				dVal /= GetConvertValue( ddlTo.SelectedItem.Value );

				txtResult.Text = (Math.Round( dVal, 2 )).ToString();
			}
			catch
			{
				txtResult.Text = (Math.Round( double.Parse( "0" ),2 )).ToString();
			}
		}

		/// <summary>
		/// The ID is parsed as a long before being placed into the SQL. The reader then moves to
		/// the first element inside the result and reads its CONVERSION attribute.
		/// </summary>
		private double GetConvertValue( string sID )
		{
			// lookup value
			CNorleraXmlTextReader reader =
				new CNorleraXmlTextReader
				(
					CDataWrapper.ExecuteQuery
					(
					"SELECT CONVERSION FROM CURRENCY WHERE ID=" + long.Parse( sID ).ToString(),
					m_objSessionToken
					) 
				);
			reader.WhitespaceHandling = WhitespaceHandling.None;
			((XmlReader)reader).MoveToContent();
			((XmlReader)reader).Read();

			return double.Parse( ((XmlReader)reader)["CONVERSION"], CONSTANTS.CULTURE_US_ENGLISH );
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if ( !IsPostBack )
			{
				// The first request requires a value parameter in US number format.
				float fValue = float.Parse( Request.QueryString["value"].ToString(), CONSTANTS.CULTURE_US_ENGLISH );
				txtValue.Text = fValue.ToString( CONSTANTS.CULTURE_US_ENGLISH );
			}
		}

		override protected void OnInit(System.EventArgs e)
		{
			ddlFrom.m_sSQL = "SELECT ID, NAME FROM CURRENCY WHERE ID >= 100 ORDER BY NAME;";
			ddlTo.m_sSQL = "SELECT ID, NAME FROM CURRENCY WHERE ID >= 100 ORDER BY NAME;";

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
			this.txtValue.TextChanged += new System.EventHandler(this.ConvertEvent);
			this.ddlFrom.SelectedIndexChanged += new System.EventHandler(this.ConvertEvent);
			this.ddlTo.SelectedIndexChanged += new System.EventHandler(this.ConvertEvent);
			this.ddlTo.Load += new System.EventHandler(this.ddlTo_Load);
			this.ID = "frm_currencyconverter";
			this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// The page's Load runs before its child controls' Load, so txtValue already holds the
		/// query value here. Only the first row with CONVERSION=1 is used, and Convert runs even if
		/// that ID is not in the list.
		/// </summary>
		private void ddlTo_Load(object sender, System.EventArgs e)
		{
			if( IsPostBack == false )
			{
				CStringBuilderSQL sb = new CStringBuilderSQL();
				sb.Append("SELECT ID FROM CURRENCY WHERE CONVERSION=1");
				CDataTable dt = new CDataTable( CDataWrapper.ExecuteQuery( sb, this.m_objSessionToken ) );
				if(dt.Rows.Count > 0)
				{
					string sID = dt.Rows[0][0].ToString();

					ListItem li = ddlTo.Items.FindByValue( sID );
					if( li != null )
					{
						li.Selected = true;
					}

					Convert();
				}
			}
		}
	}
}
