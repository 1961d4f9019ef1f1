/*
 * Login page: it fills a drop-down with the configured databases, connects to the chosen one and
 * signs the user in. After sign-in it sends the user to default.aspx, or first asks about sheets
 * waiting for approval. During Init, Database_Select_Load binds the databases: all of them, or,
 * when databases are restricted, only the one named in the query string. It then calls
 * ddlDatabase_SelectIndexChanged to initialise that connection. Page_Load then shows a browser
 * notice and can log in automatically from query values by calling cmdLogin_Click directly. Both
 * handlers build connection information from the row GetDatabaseConnectionInfo finds by name.
 */
namespace webservicesUI {
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///	Summary description for login.
	/// </summary>
	public class login : System.Web.UI.Page {
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
		protected System.Web.UI.WebControls.DropDownList ddlDatabase;
		protected System.Web.UI.WebControls.TextBox txtLogin;
		protected System.Web.UI.WebControls.TextBox txtPassword;
		protected System.Web.UI.WebControls.Literal litNonSupportedBrowserMessage;
		protected System.Web.UI.HtmlControls.HtmlForm _ctl0;
		protected System.Web.UI.WebControls.ImageButton cmdLogin;
		protected System.Web.UI.WebControls.Button Button1;

		/// <summary>
		/// Only Page_Load sets this, when credentials arrive in the query string. It makes
		/// cmdLogin_Click skip the JavaScript and cookie checks, which a request without the login
		/// form posted could not pass.
		/// </summary>
		protected bool m_bAutoLogin;

		public login()
		{
			m_bAutoLogin = false;
		}

		/// <summary>
		/// Takes the five characters after "rv:" and removes the character at index 1, then the one
		/// now at index 2. For example "rv:1.7.5)" gives "1.7.5", then "17.5", then "175", which
		/// parses to 175.
		/// </summary>
		private int getRevisionNumber()
		{
			string useragent = Request.Headers["User-Agent"];
			useragent = useragent.Substring((useragent.IndexOf("rv:") + 3), 5);
			useragent = useragent.Remove(1, 1);
			useragent = useragent.Remove(2, 1);

			int nrevision = int.Parse(useragent);
			return nrevision;
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			//Display not supported message for non-IE browsers
			if (Request.Browser.Browser != "IE" || (Request.Browser.Browser == "IE" && Request.Browser.MajorVersion < 5)) {
				// Shown for any browser other than IE, and for IE with a major version below 5.
				litNonSupportedBrowserMessage.Text = "<table border=\"1\" width=\"100%\"><tr><td><br>This application has been optimized for Internet Explorer 5.0+.<br>If you encounter problems with other browsers, please provide feedback to <a href=\"http://www.support.example/support.html\">PRIVOTIA</a>.<br><br></td></tr></table>";
			}

			//Check if auto login
			string sDatabaseName = Request.QueryString["DatabaseName"];
			string sLogin = Request.QueryString["UserID"];
			string sPassword = Request.QueryString["Password"];

			// Auto login needs at least one database in the drop-down, which Database_Select_Load
			// has added during Init, and all three query values. The database actually used is the
			// drop-down's current selection, not DatabaseName.
			if (ddlDatabase.Items.Count > 0 && sDatabaseName != null && sLogin != null && sPassword != null) {
				// The query values arrive encrypted and are decrypted into the text boxes.
				// cmdLogin_Click later upper-cases and re-encrypts them for SessionLogin.
				sLogin = Privotia.Shared.CEncryption.Decrypt(sLogin);
				sPassword = Privotia.Shared.CEncryption.Decrypt(sPassword);

				txtLogin.Text = sLogin;
				txtPassword.Text = sPassword;
				m_bAutoLogin = true;

				// Called with null arguments; cmdLogin_Click never reads sender or e.
				cmdLogin_Click(null,null);
			}

		}

		/// <summary>
		/// InitializeComponent must run before base.OnInit so that Database_Select_Load is attached
		/// before base.OnInit raises Init; without that order the drop-down would be empty when
		/// Page_Load runs.
		/// </summary>
		override protected void OnInit(EventArgs e) {
			InitializeComponent();
			base.OnInit(e);

			classes.CPage.DisableCaching(Response);
		}

		private void InitializeComponent() {
			this.ddlDatabase.SelectedIndexChanged += new System.EventHandler(this.ddlDatabase_SelectIndexChanged);
			this.cmdLogin.Click += new System.Web.UI.ImageClickEventHandler(this.cmdLogin_Click);
			this.Load += new System.EventHandler(this.Page_Load);
			this.Init += new System.EventHandler(Database_Select_Load);
		}

		/// <summary>
		/// Searches the application's view lookup list in order and returns the view name of the
		/// first entry whose security id equals tidSecurity. It returns null when nothing matches,
		/// which cmdLogin_Click treats as "no readable view".
		/// </summary>
		protected string GetViewName(Privotia.Shared.TRACKIT_ID tidSecurity) {
			System.Collections.ArrayList arrViewLookup = ((classes.CConfigReader)Page.Application["ConfigReader"]).alViewLookup;
			for (int i=0; i<arrViewLookup.Count; i++) {
				classes.CConfigReader.CViewSecurity objViewSecurityItem = (classes.CConfigReader.CViewSecurity)arrViewLookup[i];
				if (objViewSecurityItem.tidSecurty == tidSecurity)
					return objViewSecurityItem.sView;
			}
			return null;
		}

		private void cmdLogin_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
			if (!m_bAutoLogin) {
				// A manual login needs the posted field jsactive to equal "true" and a currID
				// cookie to be present. When both are missing only the JavaScript message is
				// written; a missing cookie alone writes the cookie message. Either way the click
				// ends here.
				if (Request.Cookies["currID"] == null || Request.Form["jsactive"] != "true") {
					if (Request.Form["jsactive"] != "true") {
						Response.Write("<p><b>ERROR: Your browser does not support Javascript, or it is not enabled. Webservices requires Javascript. Please see your administrator.</b></p>");
						return;
					}

					if (Request.Cookies["currID"] == null) 
						Response.Write("<p><b>ERROR: Your browser does not support cookies, or they are not enabled. Webservices requires cookies. Please see your administrator</b></p>");
					
					return;
				}
			}
			

			 // With no database selected there is nothing to connect to, so the click does
			 // nothing.
			 ListItem selDB = ddlDatabase.SelectedItem;
			 if (selDB == null)
				 return;

			 // Login and password are upper-cased before encryption, so the same text typed in any
			 // letter case produces the same encrypted input.
			 String sLogin = txtLogin.Text.ToUpper();
			 String sPassword = txtPassword.Text.ToUpper();

			 DataRow drConnectionInfo = GetDatabaseConnectionInfo(ddlDatabase.SelectedItem.Value);
			 object objConnectionInfo = classes.CDataWrapper.BuildConnectionInfo(drConnectionInfo["SERVER"].ToString(), drConnectionInfo["NAME"].ToString(), drConnectionInfo["USERID"].ToString(), drConnectionInfo["PASSWORD"].ToString(), true);
			 // If DatabaseInitialize returns false, the login stops before SessionLogin is
			 // attempted.
			 if (!classes.CDataWrapper.DatabaseInitialize(objConnectionInfo, this))
				 return;

			 object session = classes.CDataWrapper.SessionLogin(Privotia.Shared.CEncryption.Encrypt(sLogin),Privotia.Shared.CEncryption.Encrypt(sPassword), objConnectionInfo);

			 // In web-service mode the result is stored under sessionKey before the null check, so
			 // a rejected login stores null there.
			 if (classes.CDataWrapper.m_bWebservices) {
				Session["sessionKey"] = session;
			 }

			 // A null session means the credentials were rejected; an alert is registered and the
			 // page renders again.
			 if (session == null) {
				 classes.CClientScript.RegisterAlertScriptBlock("loginerror", classes.CResource.GetString("IDS_LOGIN_CREDENTIALS_INCORRECT"), this, false);
				 return;
			 }

			 // Start session
			classes.CSessionHandler.startSession(session);
			// The connection info is kept for later pages; pop_about and pop_register pass
			// Session["ConnectionInfo"] back to the data wrapper.
			Session["ConnectionInfo"] = objConnectionInfo;

			// Define first view here
			classes.CEmployeeSecurity objEmployeeSecurity = Global.GetSecurity();

			// The default view for id 0 is mapped to a view name. A null name means the user can
			// read no view, so login stops with an alert.
			string sStartupView = GetViewName(objEmployeeSecurity.GetDefaultView((Privotia.Shared.TRACKIT_ID)0));
			if (sStartupView == null) {
				// no current view - give an alert
				classes.CClientScript.RegisterAlertScriptBlock("loginerror", classes.CResource.GetString("IDS_NO_READ_ACCESS_TO_ANY_VIEW"), this, false);
				return;
			}

			// Check Sheets for Approval
			if (classes.CApprove.SheetsWaitingForApproval(Global.GetEmployeeID(), session)) {
				//logged in manager or above
				if (objEmployeeSecurity.HasRead((Privotia.Shared.TRACKIT_ID)130)) {
					// Builds a confirm dialog: OK goes to default.aspx?currView=Approve and Cancel
					// goes to default.aspx. Users without read access for id 130 get an alert and
					// a redirect script instead.
					Privotia.Shared.CStringBuilderEx sConfirmScript = new Privotia.Shared.CStringBuilderEx();
					sConfirmScript.Append("<script language=\"javascript\">");
					sConfirmScript.Append("if(confirm(\"");
					// embed terminology is replaced after the getstring
					string sMessage = classes.CResource.GetString("IDS_SHEETS_TO_APPROVE");
					sMessage = classes.CCustomTerminology.EmbedTerminology(sMessage);
					// need to make our message safe for a javascript confirm method
					sMessage = sMessage.Replace("\"", "\\\"");
					sMessage = sMessage.Replace("\n", "\\n");
					sConfirmScript.Append(sMessage);
					sConfirmScript.Append("Would you like to approve them now?\"))");
					sConfirmScript.Append("{");
					sConfirmScript.Append("window.location=\"default.aspx?currView=Approve\";");
					sConfirmScript.Append("}else{");
					sConfirmScript.Append("window.location=\"default.aspx\";");
					sConfirmScript.Append("}");
					sConfirmScript.Append("</script>");
					RegisterClientScriptBlock("approvalconfirm", sConfirmScript);

				}
				else {
					classes.CClientScript.RegisterAlertScriptBlock("approvalalert", classes.CResource.GetString("IDS_SHEETS_TO_APPROVE"), this, true);
					RegisterClientScriptBlock("redirectscript", "<script language=\"javascript\">window.location=\"default.aspx\";</script>");
				}

				// bypass the page_load firstID query string method
				Session["LoggingIn"] = "true";

				// Outside web-service mode the session object is cast to CStateInfo and disposed
				// here, after startSession and the approval check have used it. In web-service
				// mode it stays stored under sessionKey.
				if (!classes.CDataWrapper.m_bWebservices)
					((Privotia.TrackITAPI.CStateInfo)session).Dispose();

			}
			else {
				Session["LoggingIn"] = "true";

				if (!classes.CDataWrapper.m_bWebservices)
					((Privotia.TrackITAPI.CStateInfo)session).Dispose();

				// With no sheets to approve, the page redirects at once. The approval branch
				// instead lets the page render so that its registered script can ask the user and
				// then navigate.
				Response.Redirect("default.aspx", true);
			}
		}

		/// <summary>
		/// Attached to Init, and does its work only on the first request, not on postbacks.
		/// </summary>
		private void Database_Select_Load(object sender, System.EventArgs e) {
			if (!this.IsPostBack) {
				// Get database configurations
				classes.CDataTable dtDatabases = classes.CSessionHandler.LoadDatabaseConfig();

				if (dtDatabases == null) {
					classes.CClientScript.RegisterAlertScriptBlock("nodatabaseconfig", classes.CResource.GetString("IDS_NO_DATABASE_CONFIG"), this, false);
					return;
				}

				// When RestrictDatabases is "false", every configured database is bound by NAME
				// and the remembered login query string is empty. Otherwise the whole query string
				// is stored so logout.aspx can rebuild the login link, and only the database named
				// there is offered.
				if (Application["RestrictDatabases"].ToString() == "false") {
					Session["LoginQueryString"]= "";
					ddlDatabase.DataSource=dtDatabases;
					ddlDatabase.DataTextField="NAME";
					ddlDatabase.DataValueField="NAME";
					ddlDatabase.DataBind();

					// Invoked by hand so that the first bound database, which the drop-down
					// selects by default, gets initialised.
					ddlDatabase_SelectIndexChanged(null,null);
				} else {
					Session["LoginQueryString"]= "?"+Request.QueryString.ToString();
					string sDBName = Request.QueryString["DatabaseName"];

					if (sDBName == null)
						return;

					// Verify that this database name exists in config
					Privotia.Shared.CStringBuilderSQL sSearchString = new Privotia.Shared.CStringBuilderSQL();
					sSearchString.Append("NAME='",sDBName);
					sSearchString.Append("'");

					DataRow[] dRows = dtDatabases.Select(sSearchString);

					// The name is added only when exactly one configured row matches. With zero or
					// several matches the list stays empty, so auto login is skipped and a manual
					// click returns at once.
					if (dRows.Length == 1) {
						ddlDatabase.Items.Add(new ListItem(sDBName, sDBName));
						ddlDatabase_SelectIndexChanged(null, null);  //we need to fire this event manually since this is the only db that will be in the dropdown
					}
				}
			}
		}


		/// <summary>
		/// Loads the database configuration again and returns the first row whose NAME equals
		/// sDatabaseName. Callers pass the selected drop-down value, which was taken from that same
		/// NAME column.
		/// </summary>
		public static DataRow GetDatabaseConnectionInfo(string sDatabaseName) {
			classes.CDataTable dtDatabases = classes.CSessionHandler.LoadDatabaseConfig();

			Privotia.Shared.CStringBuilderEx sSearchString = new Privotia.Shared.CStringBuilderEx();
			sSearchString.Append("NAME='");
			sSearchString.Append(sDatabaseName);
			sSearchString.Append("'");

			DataRow[] dRows = dtDatabases.Select(sSearchString);

			return dRows[0];
		}

		/// <summary>
		/// In web-service mode this first stops with an alert when the data web service is not
		/// valid. With no selected item it alerts that there are no databases. Unlike
		/// cmdLogin_Click, it ignores the result of DatabaseInitialize.
		/// </summary>
		private void ddlDatabase_SelectIndexChanged(object sender, System.EventArgs e) {
			if (classes.CDataWrapper.m_bWebservices) {
				if (!classes.CDataWrapper.WebServiceValid) {
					// data web service invalid - show error
					classes.CClientScript.RegisterAlertScriptBlock("webserviceinvalid", classes.CResource.GetString("IDS_WEB_SERVICE_URL_INVALID"), this, false);
					return;
				}
			}

			 ListItem selDB = ddlDatabase.SelectedItem;
			 if (selDB == null) {
				 classes.CClientScript.RegisterAlertScriptBlock("databaseconfig", classes.CResource.GetString("IDS_NO_DATABASES"), this, false);
				 return;
			 }

			 DataRow drConnectionInfo = GetDatabaseConnectionInfo(ddlDatabase.SelectedItem.Value);
			 object objConnectionInfo = classes.CDataWrapper.BuildConnectionInfo(drConnectionInfo["SERVER"].ToString(), drConnectionInfo["NAME"].ToString(), drConnectionInfo["USERID"].ToString(), drConnectionInfo["PASSWORD"].ToString(), true);
			 classes.CDataWrapper.DatabaseInitialize(objConnectionInfo, this);
		}
	}
}
