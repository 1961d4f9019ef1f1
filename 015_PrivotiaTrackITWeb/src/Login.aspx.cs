/*
 * Signs a user in to a chosen database and sends them to their start page. On the first request it
 * fills the database list, either with every name or, when RestrictDatabases is anything but
 * "false", with only the name given in the DatabaseName query value. The login click stores the
 * session id, connection array and user id in Session, then calls DatabaseOK. DatabaseOK stores
 * the user's permissions in Session, and CheckPermission later reads them from there. If login
 * asks for a database upgrade, the browser reopens the page with upgrade=Y, and Page_Load then
 * upgrades using the connection and user id already in Session.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.Web;
using System.Web.Mail;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Privotia.TrackIT.TrackITComponent;
using Privotia.Shared;

namespace Privotia.TrackIT.Web 
{	
	/// <summary>
	/// Login page
	/// </summary>
	public class Login : System.Web.UI.Page
	{
		/// <summary>
		/// Holds the database names; cmdLogin_Click looks up connection info from the text of the
		/// selected item.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList ddlDatabase;
		protected System.Web.UI.WebControls.TextBox txtLogin;
		protected System.Web.UI.WebControls.TextBox txtPassword;
		protected System.Web.UI.WebControls.ImageButton Imagebutton1;
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Request.QueryString["upgrade"] != null)
			{
				try
				{
					TWDatabase.UpgradeDatabase((string[])Session["sConnectionString"]);
					TRACKIT_ID iUser = (TRACKIT_ID)Session["UID"];
					DatabaseOK(iUser);
					return;
				}
				catch(Exception er)
				{
					// Response.Redirect ends the request by throwing ThreadAbortException, so
					// matching on that type name lets the redirects made in DatabaseOK go through
					// instead of being reported as errors.
					if (er.GetType().Name != "ThreadAbortException")
					{
						Response.Redirect("error.aspx?msg=" + Server.UrlEncode( er.Message));
					}
				}
			}

			//-- check if user is using a mobile device. if so, redirect to Wasp login page.
			if (Request.Browser["IsMobileDevice"] != null && Request.Browser["IsMobileDevice"].ToLower() == "true")
			{
				// Server.Transfer ends the current request, so mobile devices never reach the list
				// filling below.
				Server.Transfer("defaultWASP.aspx");
			}

			// The list is filled only on the first request, so a postback keeps the user's
			// selection.
			if (!IsPostBack)
			{
				try
				{
					ArrayList aDatabases = TWDatabase.GetAllDatabaseName();
					// A missing RestrictDatabases value makes ToString throw, which the catch
					// below turns into the error page.
					if(Application["RestrictDatabases"].ToString() == "false")
					{
					for(int i = 0; i < aDatabases.Count; i++)
					{	
						ddlDatabase.Items.Add(aDatabases[i].ToString());
						}
					}
					else
					{
					// In restricted mode the list gets at most one entry, matched exactly and
					// case-sensitively. If nothing matches it stays empty, so Items[SelectedIndex]
					// in cmdLogin_Click throws and the error is shown as an alert.
					string iDB = Request.QueryString["DatabaseName"];
					int iDBCount = aDatabases.Count;
						for(int i=0; i < iDBCount; ++i)
						{
							if((string)aDatabases[i]==iDB)
							{ 
								ddlDatabase.Items.Add(iDB);
								break;
							}
						}
					}
				}
				catch(Exception er)
				{
					if (er.GetType().Name != "ThreadAbortException")
					{
						Response.Redirect("error.aspx?msg=" + Server.UrlEncode( er.Message));
					}
				}
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Designer support - Do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Imagebutton1.Click += new System.Web.UI.ImageClickEventHandler(this.cmdLogin_Click);
			this.ID = "Login";
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region "My OWN Functions"
		/// <summary>
		/// Caches the user's permissions, sends the user to rejected.aspx if any time or expense
		/// entries were rejected, and otherwise redirects by the default view preference, checking
		/// access first.
		/// </summary>
		private void DatabaseOK(TRACKIT_ID iUser)
		{
			try
			{
				CSecurityPermissions sp = new CSecurityPermissions(iUser);

				// This drops permissions left in the session by an earlier login. They are stored
				// again only when some exist, so with none CheckPermission finds no entry and
				// denies every named view.
				if(Session["SecurityPermissions"] != null)
				{
					Session.Remove("SecurityPermissions");
				}
				if(sp.Count > 0)
				{
					Session.Add("SecurityPermissions",sp);
				}

				PREFS prefs = Preference.GetPref(iUser);
				//check for reject
				DataTable reject = Trans.GetRejectedTime(iUser);
				DataTable rejectExp = Expenses.GetRejectedExpense(iUser);
				//if the count is not 0 go the rejects page
				if ( reject.Rows.Count + rejectExp.Rows.Count != 0)
				{
					Response.Redirect("rejected.aspx");
				}
				else
				{
					//clear out the status text bar
					Response.Clear();
					// "M" and "T" both open the timer, "X" expenses, "B" bulk time and "E"
					// estimates; any other value goes straight to welcome.aspx.
					switch (prefs.DEFVIEW)
					{ 
						case "M"://is the old default time view need for compatibility
						case "T":
							if(CheckPermission("timerframe"))
							{
								Response.Redirect("timerframe.aspx",true);
							}
							else
							{
								Response.Redirect("welcome.aspx?error="+ Server.UrlEncode("Access to the VIEW_NAME_HERE view is denied.\n Contact your manager or system administrator to access this view. ".Replace("VIEW_NAME_HERE","timer")));
							}
							break;
						case "X":
							if(CheckPermission("expenseframe"))
							{
								Response.Redirect("expenseframe.aspx",true);
							}
							else
							{
								// For expenses the view name put into the message is the user's
								// own ITEEXP preference, not a fixed word.
								Response.Redirect("welcome.aspx?error="+Server.UrlEncode("Access to the VIEW_NAME_HERE view is denied.\n Contact your manager or system administrator to access this view. ".Replace("VIEW_NAME_HERE", Preference.GetPref(iUser).ITEEXP)));
							}
							break;
						case "B":
							if(CheckPermission("bulktime"))
							{
								Response.Redirect("bulktime.aspx",true);
							}
							else
							{
								Response.Redirect("welcome.aspx?error="+ Server.UrlEncode("Access to the VIEW_NAME_HERE view is denied.\n Contact your manager or system administrator to access this view. ".Replace("VIEW_NAME_HERE","bulktime")));
							}
							break;
						case "E":
							if(CheckPermission("estimate"))
							{
								Response.Redirect("estimate.aspx",true);
							}
							else
							{
								Response.Redirect("welcome.aspx?error="+ Server.UrlEncode("Access to the VIEW_NAME_HERE view is denied.\n Contact your manager or system administrator to access this view. ".Replace("VIEW_NAME_HERE","estimate")));
							}
							break;
						default:
							Response.Redirect("welcome.aspx",true);
							break;
					}
				}
			}
			catch(Exception error)
			{
				if (error.GetType().Name != "ThreadAbortException")
				{
					// Any failure other than a redirect discards the whole session, so no
					// half-finished login state survives.
					Session.Abandon();
					Response.Redirect("error.aspx?err=" + Server.UrlEncode( error.Message));
				}
			}

		}

		private void cmdLogin_Click(Object sender, System.Web.UI.ImageClickEventArgs e)
		{			
			try
			{
				// Both values are uppercased before they are encrypted and sent, so the same text
				// typed in either case gives the same credentials.
				txtLogin.Text=txtLogin.Text.ToUpper();
				txtPassword.Text=txtPassword.Text.ToUpper();

				if (Application["RestrictDatabases"].ToString() == "false") 
				{
					Session["LoginQueryString"]="";
				}
				else
				{
					// The original query string is kept with a leading "?"; in unrestricted mode
					// an empty string is kept.
					Session["LoginQueryString"]="?"+Request.QueryString.ToString();
				}

				string[] pArray = TWDatabase.GetLoginConnectionInfo(ddlDatabase.Items[ddlDatabase.SelectedIndex].Text);
				
				string sLogin = WebSession.Login(CEncryption.Encrypt(txtLogin.Text),CEncryption.Encrypt(txtPassword.Text),pArray);
				// An empty session id means the login was refused; the session is dropped and the
				// page is shown again with an alert.
				if(sLogin == "")
				{
					Session.Abandon();
					Response.Write("<script language='javascript'>alert('The user id or password you have supplied is incorrect, the specified web service is invalid or access to Track-IT web edition is denied. Please try again.');</script>");
					return;
				}

				// The upgrade branch of Page_Load reads these entries on the next request.
				Session["SessionId"]=sLogin;
				Session["sConnectionString"]=pArray;

				TRACKIT_ID iUser = WebSession.SessionValidate();
				Session["UID"]=iUser;

				// initialize the database
				TWDatabase.InitializeDatabase( pArray, "11.0" );

				DatabaseOK(iUser);
			}
			catch(Exception error)
			{
				// The session is not abandoned here, so the connection array survives until the
				// confirmed upgrade request.
				if(error.Message == "MESSAGE_ERROR_LOGIN_UPGRADE")
				{
					Response.Write("<script>if (confirm('"+Server.HtmlEncode("Before continuing, Track-IT Suite must upgrade this database to the latest version.\\nPlease confirm that you have backed up and verified your data, the upgrade process cannot be reversed unless you have a valid backup.\\nDo you wish to proceed?")+"'))  window.open('default.aspx?upgrade=Y','_self');</script>");
				}
				else
				{
					if (error.GetType().Name != "ThreadAbortException")
					{
						Session.Abandon();
						Response.Write(TWDatabase.RegisterAlertScriptBlock(error.Message));
					}
				}
			}
		}

		/// <summary>
		/// Maps a page name to the read permissions it needs; the timer needs either of two.
		/// Unknown names are allowed, and any exception, such as no permissions in Session, denies
		/// access.
		/// </summary>
		private bool CheckPermission(string sPageName)
		{
			bool bOK = false;
			try
			{
				CSecurityPermissions sp = (CSecurityPermissions)Session["SecurityPermissions"];
				switch(sPageName)
				{
					case "timerframe":
						if(sp.HasReadAccess(CTIPermissions.PERM_EnterPersonalTimeEntry) || sp.HasReadAccess(CTIPermissions.PERM_EnterProjectTime))
						{
							bOK=true;
						}
						break;
					case "expenseframe":
						if(sp.HasReadAccess(CTIPermissions.PERM_EnterExpenseReport))
						{
							bOK=true;
						}
						break;
					case "bulktime":
						if(sp.HasReadAccess(CTIPermissions.PERM_BulkTimeEntry))
						{
							bOK=true;
						}
						break;
					case "estimate":
						if(sp.HasReadAccess(CTIPermissions.PERM_EstimateTimeEntry))
						{
							bOK=true;
						}
						break;
					default:
						bOK=true;
						break;
				}
			}
			catch
			{
				bOK=false;
			}
			return bOK;
		}
		#endregion
	}
}
