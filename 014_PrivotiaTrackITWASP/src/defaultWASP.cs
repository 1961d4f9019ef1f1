/*
 * Serves the mobile login page. On first load it fills a list with the available database names.
 * On login it encrypts the uppercased user id and password and logs in with the connection info of
 * the chosen database. On success it stores the session id, rebuilds the security permissions in
 * session, and uses the employee's default view preference to set ProgramState before redirecting
 * to the home page. A refused login or any error shows the error form instead.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.MobileControls;
using System.Web.UI.HtmlControls;
using Privotia.Shared;
using Privotia.TrackIT.TrackITComponent;


namespace Privotia.TrackIT.WASP
{
    public class defaultWASP : System.Web.UI.MobileControls.MobilePage
	{
		protected System.Web.UI.MobileControls.SelectionList slDatabase;
		protected System.Web.UI.MobileControls.Form frmLogin;
		protected System.Web.UI.MobileControls.Command cmdOK;
		protected System.Web.UI.MobileControls.TextView tvErrorMsg;
		protected System.Web.UI.MobileControls.TextBox txtUID;
		protected System.Web.UI.MobileControls.TextBox txtPWD;
		protected System.Web.UI.MobileControls.Command cmdLogin;
		protected System.Web.UI.MobileControls.Form frmError;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The list is filled only on the first request, so postbacks keep the user's selection
			// from view state.
			if(!IsPostBack)
			{
				ArrayList alDatabase = new ArrayList(TWDatabase.GetAllDatabaseName());
				for(int i = 0;i<alDatabase.Count;i++)
				{
					slDatabase.Items.Add(alDatabase[i].ToString());
				}
			}
		}

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.cmdOK.Click += new System.EventHandler( cmdOK_Click );
			this.cmdLogin.Click += new System.EventHandler( cmdLogin_Click_1 );
			this.Load += new System.EventHandler(this.Page_Load);
		}

		private void cmdLogin_Click(object sender, System.EventArgs e)
		{
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// This handler is bound to cmdOK and takes the user from the error form back to the
			// login form.
			ActiveForm = this.frmLogin;
		}

		private void cmdLogin_Click_1(object sender, System.EventArgs e)
		{
            try
            {
                // Both values are uppercased and written back to the text boxes, so the same text
                // reaches Login whatever case the user typed.
                txtUID.Text      = txtUID.Text.ToUpper();
                txtPWD.Text      = txtPWD.Text.ToUpper();

                // If no database is selected, Selection is null and this line throws. The catch
                // below turns that into the error form.
                string[] strConnectionStrings = TWDatabase.GetLoginConnectionInfo(slDatabase.Selection.Text);
                string strSessionID = Privotia.TrackIT.TrackITComponent.WebSession.Login( CEncryption.Encrypt(txtUID.Text), CEncryption.Encrypt(txtPWD.Text), strConnectionStrings);

                // An empty session id means the login was refused.
                if(strSessionID == "")
                {
                    ActiveForm = this.frmError;
                    return;
                }

                // The session id is stored before SessionValidate is called, which takes no
                // arguments.
                this.Session["SessionId"] = strSessionID;

                TRACKIT_ID idEmployee = WebSession.SessionValidate();

                CSecurityPermissions mySecurityPermissions = new CSecurityPermissions(idEmployee);
                // Any permissions left from an earlier login are removed first. New ones are added
                // only when there are some, so a user with none has no SecurityPermissions entry
                // at all.
                if(this.Session["SecurityPermissions"] != null)
                    this.Session.Remove("SecurityPermissions");
                if(mySecurityPermissions.Count > 0)
                {
                    this.Session.Add("SecurityPermissions", mySecurityPermissions);
                }

                PREFS prefDefault = Preference.GetPref(idEmployee);
                // Clears any buffered output before the redirect.
                Response.Clear();

                // "T" and "M" both set ProgramState to "TB", and "X" sets "EB". Any other value
                // leaves whatever ProgramState the session already held. Every branch redirects to
                // the same home page.
                switch(prefDefault.DEFVIEW)
                {
                    case "T":
                    case "M":
                        this.Session["ProgramState"] = "TB";
                        RedirectToMobilePage("homeWASP.aspx");
                        break;
                    case "X":
                        this.Session["ProgramState"] = "EB";
                        RedirectToMobilePage("homeWASP.aspx");
                        break;
                    default:
                        RedirectToMobilePage("homeWASP.aspx");
                        break;
                }
            }
            catch(Exception ex)
            {
                // A redirect that ends the response surfaces here as a ThreadAbortException. It is
                // excluded so a successful login is not shown as an error, and the runtime
                // rethrows it at the end of the catch.
                if(ex.GetType().Name != "ThreadAbortException")
                {
                    ActiveForm = this.frmError;
                    return;
                }
            }
		}
	}
}
