namespace webservicesUI {
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///	Summary description for pop_about.
	/// </summary>
	public class pop_about : classes.CPage {
		protected controls.CLabel lblAboutCopyrightInfo;
		protected controls.CLabel lblAboutCustomerSupport;
		protected controls.CLabel lblAboutCustomerPhoneNumber;
		protected controls.CLabel lblAboutSoftwareStatus;
		protected controls.CLabel lblAboutLicensedUsers;
		protected controls.CLabel lblAboutLicensing;
		protected controls.CLabel lblAboutRegistered;
		protected controls.CLabel lblAboutUsed;
		protected controls.CLabel lblAboutProductandVersion;
		protected controls.CLabel Clabel1;
		protected controls.CLabel lblAboutCompanyName;
		protected controls.CLabel lblAboutRights;

		protected string m_sTotalLicenses = "";
		protected string m_sLicensesUsed = "";

		private void Page_Load(object sender, System.EventArgs e) {
			// Uses the connection saved by the login page before any session values are read.
			classes.CDataWrapper.DatabaseInitialize(Session["ConnectionInfo"], this);

			// set about box variables

			lblAboutProductandVersion.Text = "Track-IT pro web, Version 12.1";
			lblAboutCopyrightInfo.Text = "Copyright(C) 1989 - 2004";
			lblAboutCompanyName.Text = "Les Entreprises PRIVOTIA Enterprises, Inc.";		
			lblAboutRights.Text = "All Rights Reserved";
			lblAboutCustomerSupport.Text = "Customer support:";
			lblAboutCustomerPhoneNumber.Text = " 1-555-555-0100";
			lblAboutSoftwareStatus.Text = "Software status:";
			lblAboutLicensedUsers.Text = "Licensed users:";

			// These session entries must already exist, because ToString is called on them
			// directly.
			m_sTotalLicenses = Session["TOTALLICENSES"].ToString();
			m_sLicensesUsed = Session["LICENSESUSED"].ToString();

			string sDaysLeft = Session["DAYSLEFT"].ToString();

			// A DAYSLEFT of "0" shows Registered; any other value, such as "30", shows Demo.
			if (sDaysLeft == "0")
				lblAboutRegistered.Text = "Registered";
			else
				lblAboutRegistered.Text = "Demo";

			lblAboutLicensing.Text = "Licensing:";
			lblAboutUsed.Text = "Used";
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
