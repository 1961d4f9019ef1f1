/*
 * Registration popup: on first load it shows fixed upgrade, payment and pricing text. On postback
 * it sends the posted company name and registration key to DatabaseRegister together with the
 * ConnectionInfo saved at login. Any exception thrown by that call is shown to the user as an
 * alert carrying the exception's message.
 */
namespace webservicesUI {
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///	Summary description for pop_register.
	/// </summary>
	public class pop_register : classes.CPage {

		protected controls.CLabel lblRegisterPaymentTerms;
		protected controls.CLabel lblRegisterPricingInfo;
		protected controls.CLabel lblRegisterCompanyName;
		protected controls.CLabel lblRegisterRegistrationKey;
		protected controls.CTextBox txtRegisterCompanyName;
		protected controls.CTextBox Ctextbox1;
		protected controls.CTextBox txtRegisterRegistrationKey;
		protected System.Web.UI.HtmlControls.HtmlButton cmdRegisterCancel;
		protected controls.CLabel lblRegisterUpgradeInfo;
	
		private void Page_Load(object sender, System.EventArgs e) {
			// The labels are filled only on the first request; a postback only attempts
			// registration.
			if (!IsPostBack) {
				// set register variables
				lblRegisterUpgradeInfo.Text	= "This program is used to upgrade the number of active Track-IT Suite licenses.  In order to upgrade, please see information below.";
				lblRegisterPaymentTerms.Text	= "We accept payment by Mastercard, Visa and American Express";
				lblRegisterPricingInfo.Text	= "For pricing info see links below, or call us at <br> North America: 1-800-555-0100 <br> International: +800-5550-0100";
				lblRegisterCompanyName.Text	= "Enter Company Name:";			
				lblRegisterRegistrationKey.Text = " Enter Registration Key:";
			}

			if (IsPostBack) {
				// Values are read from Request.Form by control name rather than through the text
				// box controls.
				String sCompanyName = Request.Form["txtRegisterCompanyName"];
				String sRegistrationKey = Request.Form["txtRegisterRegistrationKey"];

				// DatabaseRegister takes the database's connection, not the session; a refused key is shown, as frm_register_database does.
				try {
					classes.CDataWrapper.DatabaseRegister(sCompanyName, sRegistrationKey, Session["ConnectionInfo"]);
				}
				catch (Exception ex) {
					// The alert text is the exception message, so what the user sees is exactly
					// what DatabaseRegister reported.
					classes.CClientScript.RegisterAlertScriptBlock("registererror", ex.Message, this, false);
				}
			}
		}

		override protected void OnInit(EventArgs e) {
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent() {
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
