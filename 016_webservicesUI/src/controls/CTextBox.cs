/*
 * A text box that reads its value from a session-held data set by table, field and row, then
 * normalizes it by TYPE. Render calls GetData on the first request, and on a postback only when
 * bHasState is false and the posted value differs from Text. GetData fetches the bound value,
 * decrypts it if flagged, and runs ValidateData to reformat dates, numbers and times. The TYPE
 * setter adjusts CSS class and length, and for currency adds a converter image child.
 */
namespace webservicesUI.controls {
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using webservicesUI.classes;	
	using trackit_api;
	using System.Threading;
	using System.Globalization;
	using Privotia.Shared;
	/// <summary>
	///		Summary description for CTextBox.
	/// </summary>
	public class CTextBox : System.Web.UI.WebControls.TextBox {
		public int m_iRecordID = 0;
		public const String TYPE_ALPHANUMERIC = "A";
		public const String TYPE_DATE = "D";
		public const String TYPE_NUMERIC = "N";
		public const String TYPE_CURRENCY = "C";
		public const String TYPE_MULTILINE = "M";
		public const String TYPE_TIME = "T";
		public const String TYPE_CUSTOMFIELDTEMPLATE_DATE = "CFTD";

		public string m_sTable;
		public string m_sField;
		protected CDataSet m_dsSessionDataSet;
		protected CDataTable m_dtSessionDataTable;

		private bool m_bencrypted;
		private string text;
		private string m_sType;
		public string m_sTitle;
		public string m_sRequired;
		private string m_sCustomTemplateID;

		private bool m_bAllowBlanks;
		public bool bHasState = true;
		private int m_iPrecision;

		[
			Category("Appearance"), 
			DefaultValue(""), 
			Bindable(true)
		]
		public string TITLE {
			get {
				return (m_sTitle);
			}
			set {
				m_sTitle = value;
			}
		}
		public string TYPE {
			get {
				return m_sType;
			}
			set {
				m_sType = value;
				if (m_sType == CTextBox.TYPE_NUMERIC) {
					// Numeric and currency boxes both get the NUMERIC class and a 15-character
					// limit.
					base.CssClass = "NUMERIC";
					base.MaxLength = 15;	
				} else if (m_sType == CTextBox.TYPE_CURRENCY) {
					base.CssClass = "NUMERIC";
					System.Web.UI.WebControls.Image img = new System.Web.UI.WebControls.Image();
					img.ImageUrl = "images/forms/calculator2004.gif";
					img.AlternateText = "Currency Converter";
					img.ToolTip = "Currency Converter";
					// The converter click uses this.ID as it is at the moment TYPE is set.
					img.Attributes.Add("onclick", "Javascript:CurrencyConverter('" + this.ID + "');");
					img.Height = base.Height;
					img.Visible = true;
					img.Attributes.Add("style", "cursor:pointer"); // Mono's style parser refuses a property given twice
		
					// It is added as a child, so Render's RenderChildren draws it after the input.
					this.Controls.Add(img);
						
					base.MaxLength = 15;
				}
			}
		}
		public int RECORD {
			set {
				m_iRecordID = value;
			}
		}
		public string FIELD {
			set {
				m_sField = value;
			}
		}
		public string TABLE {
			set {
				m_sTable = value;
			}
		}
		public string CUSTOMTEMPLATEID {
			get {
				return(m_sCustomTemplateID);
			}
			set {
				m_sCustomTemplateID = value;
			}
		}
		public bool Encrypted {
			get {
				return m_bencrypted;
			}
			set {
				m_bencrypted = value;
			}
		}
		public bool AllowBlanks {
			set {
				m_bAllowBlanks = value;
			}
		}

		public string REQUIRED {
			get {
				return m_sRequired;
			}
			set {
				m_sRequired = value;
			}
		}

		public int Precision {
			set {
				m_iPrecision = value;
			}
		}
		//this function validates the data of the textboxes
		
		public bool Validate() {
			try
			{
				// && binds tighter than ||, so this reads as required with empty text, or required
				// with a single space.
				if(this.REQUIRED == "T" && this.Text == "" || this.REQUIRED == "T" && this.Text == " ")
				{
					return(false);
				}
				else if(m_sType == CTextBox.TYPE_DATE)
				{
					// Only parsing matters here, and any exception is caught below and reported as
					// false. Dates use the current culture, and numbers use US English.
					DateTime.Parse(this.Text);
				}
				else if(m_sType == CTextBox.TYPE_NUMERIC)
				{
					double.Parse(this.Text, CONSTANTS.CULTURE_US_ENGLISH);
				}
			}
			catch
			{
				return (false);
			}
			return (true);
		}
		protected override void OnInit(EventArgs e) {
			base.OnInit (e);
		}
		protected override void Render(HtmlTextWriter output) {

			// check the "post back" value and the current value to see
			// if we need to do GetData()...
			if( !this.Page.IsPostBack || (this.Page.Request.Form[this.UniqueID] != this.Text && !bHasState) ) {
				GetData();
			}

			// For alphanumeric boxes with no set length, the limit comes from the column schema.
			// Multi-line boxes also get script that trims the value to 250 characters on key-up
			// and blur.
			if (MaxLength == 0 && m_sType == CTextBox.TYPE_ALPHANUMERIC) {
				if (m_sTable != null && m_sField != null) {
					DataColumn drColumnInfo = CDBSchema.GetColumnInfo(m_sTable, m_sField, ((CForm)this.Page).GetSessionToken());
					if (drColumnInfo != null) {
						MaxLength = drColumnInfo.MaxLength;
					}
				}
				if (this.TextMode == TextBoxMode.MultiLine) {
					this.Attributes.Add("onkeyup", "javascript:if(this.value.length>250)this.value=this.value.substring(0,250);");
					this.Attributes.Add("onblur", "javascript:if(this.value.length>250)this.value=this.value.substring(0,250);");
				}
				
			}

			if (this.TextMode == TextBoxMode.Password) {
				text = 	"    ";
			}
						
			base.Render(output);	
			this.RenderChildren(output);
		}
		
		public void GetData() {
			m_dsSessionDataSet = (CDataSet)this.Page.Session["dataSet"]; 
			m_dtSessionDataTable = m_dsSessionDataSet.Tables[m_sTable]; 

			if (m_sField != null && m_sTable != null && m_dtSessionDataTable != null) {
				// The value comes from row m_iRecordID of the table named m_sTable, and is loaded
				// only when field, table and that table are all present.
				this.Text = getBoundData(m_sField, m_sTable, m_iRecordID);
			}

			// Decryption runs after loading, so encrypted boxes show the decrypted text.
			if (m_bencrypted) {
				this.Text = CEncryption.Decrypt(this.Text);
			}
		
			ValidateData();

		}		
		
		protected void ValidateData() {
			if (TYPE == TYPE_DATE)
				{
				try
				{
					if (Text == "")
						{
						if (m_bAllowBlanks == false)
							{
							// An empty date becomes today unless blanks are allowed. An unparsable
							// date is left as typed, because the catch swallows the error.
							Text = DateTime.Now.ToShortDateString();
							}
						}
					else
						{
						Text = DateTime.Parse(Text).ToShortDateString();
						}
				}
				catch {}
				}
			else if (TYPE == TYPE_CUSTOMFIELDTEMPLATE_DATE)
				{
				if (Text == "")
					{
					if (m_bAllowBlanks == false)
						{
						Text = DateTime.Now.ToShortDateString();
						}
					}
				else
					{
					// Custom field template dates are converted through CTimeConvert and written
					// in short date form; this branch has no catch.
					Text = CTimeConvert.CustomFieldDateStringToDate(Text).ToShortDateString();
				}
				}

				if (TYPE == TYPE_NUMERIC || TYPE == TYPE_CURRENCY) {
					
					try {
						if (Text != "") {
							CultureInfo oNewThreadCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
							if (m_iPrecision > 0) {
								oNewThreadCulture.NumberFormat.NumberDecimalDigits = m_iPrecision;
							}
							// Input is read in US English and written in the current culture's N
							// format. For example, 1234.5 with precision 3 under en-US gives
							// 1,234.500; without a precision, the culture's default digit count
							// applies.
							Text = double.Parse(Text, CONSTANTS.CULTURE_US_ENGLISH).ToString("N", oNewThreadCulture);
						}
					}
					catch {
						
					}
				}
			if (TYPE == TYPE_TIME) {
				//Assume: hhmm or hh:mm where the hh is <= 24
                if (Text.Replace(":", "").Length >= 4) {
                    Text = Text.Replace(":", "");
                    string h = Text.Substring(0, 2);
                    string m = Text.Substring(2, 2);
                    Text = h + ":" + m;
                }

			}
				
			
		}
		protected string getBoundData(string sFieldName, string sTableName, int iRecordID) {
			string boundData = "";
			// Reads column sFieldName from row iRecordID of the table GetData loaded, so GetData
			// must run first. It returns the value's string form.
			boundData = m_dtSessionDataTable.Rows[iRecordID][sFieldName].ToString();
			return boundData;
		}
	}
}
