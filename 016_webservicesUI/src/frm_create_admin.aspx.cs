/*
 * Code-behind for a popup that creates an administrator account and then logs it in through the
 * window that opened it. The click handler first checks that the two password boxes match. It then
 * builds a CREATEADMIN XML element holding the names and the encrypted user ID and password. It
 * looks up connection settings for the database named in the DBName query value and passes both to
 * CDataWrapper.EmployeeCreateAdmin. On success it writes a script that fills the opener's login
 * fields, posts the opener back and closes the popup. A failed check or create shows an alert and
 * returns.
 */
namespace webservicesUI
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Privotia.Shared;
	using webservicesUI.classes;

	public class frm_create_admin : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtCreateAdminFirst;
		protected System.Web.UI.WebControls.TextBox txtCreateAdminLast;
		protected System.Web.UI.WebControls.TextBox txtCreateAdminUserID;
		protected System.Web.UI.WebControls.TextBox txtCreateAdminPassword;
		protected System.Web.UI.WebControls.TextBox txtCreateAdminConfirmPassword;
		protected System.Web.UI.WebControls.Button cmdCreateAdminOk;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.cmdCreateAdminOk.Click += new EventHandler(this.cmdCreateAdminOk_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		
		private void cmdCreateAdminOk_Click(Object sender, EventArgs e)
		{
			// User ID, password and confirmation are all upper-cased first. The comparison
			// therefore ignores case, and the account is created with the upper-cased values,
			// which are also the values the opener receives.
			string sPassword = txtCreateAdminPassword.Text.ToUpper();
			String sConfirmPassword = txtCreateAdminConfirmPassword.Text.ToUpper();
			String sName = txtCreateAdminUserID.Text.ToUpper();

			if (sPassword != sConfirmPassword)
			{
				CClientScript.RegisterAlertScriptBlock("password", CResource.GetString("IDS_PASSWORD_NO_MATCH"), this, false);
				return;
			}


			CStringBuilderXML sb = new CStringBuilderXML(false);
			sb.Append("<CreateAdmin:CREATEADMIN xmlns:CreateAdmin=\"http://www.privotia.com/schemas/createadmin.xsd\" LAST=\"", txtCreateAdminLast.Text);
			sb.Append("\" FIRST=\"", txtCreateAdminFirst.Text);
			sb.Append("\" USERID=\"", CEncryption.Encrypt(sName));
			sb.Append("\" PASSWORD=\"", CEncryption.Encrypt(sPassword));
			sb.Append("\"/>");

			// Only the create call below is inside the try. An exception from this lookup, or from
			// reading the row's columns, is not turned into an alert.
			DataRow rowDbSettings = login.GetDatabaseConnectionInfo(Request.QueryString["DBName"]);

			//get connection settings for the create database web service
			object objConnectionInfo = 
				CDataWrapper.BuildConnectionInfo
					(
						rowDbSettings["SERVER"].ToString(), 
						rowDbSettings["NAME"].ToString(), 
						rowDbSettings["USERID"].ToString(), 
						rowDbSettings["PASSWORD"].ToString(), 
						true
					);

			try 
			{ 
				CDataWrapper.EmployeeCreateAdmin(sb, objConnectionInfo);
			} 
			catch(Exception ex) 
			{
				// register alert
				CClientScript.RegisterAlertScriptBlock("createadminerror", ex.Message, this, false);
				return;
			}


			CStringBuilderEx sbScript = new CStringBuilderEx();
			
			sbScript.Append("<script language=\"javascript\">");
					
			// The login and password query values are the client IDs of the opener's text boxes.
			// The script writes the new upper-cased credentials into those boxes and posts the
			// opener back as cmdLogin.
			sbScript.Append("var txtUserID=opener.document.getElementById('");
			sbScript.Append(EncodeJsString(Request.QueryString["login"]));
			sbScript.Append("'); var txtPassword=opener.document.getElementById('");
			sbScript.Append(EncodeJsString(Request.QueryString["password"]));
			sbScript.Append("'); ");

			sbScript.Append("txtUserID.value=\"");
			sbScript.Append(EncodeJsString(sName));
			sbScript.Append("\"; ");
						
			sbScript.Append("txtPassword.value=\"");
			sbScript.Append(EncodeJsString(sPassword));
			sbScript.Append("\"; ");

			sbScript.Append("opener.__doPostBack('cmdLogin', ''); ");

			sbScript.Append("window.close();");

			sbScript.Append("</script>");
			
			RegisterClientScriptBlock("UpdateAndClose", (string)sbScript);
		}

		private static string EncodeJsString(string s)
		{
			if (s == null)
				return String.Empty;
			System.Text.StringBuilder sb = new System.Text.StringBuilder(s.Length);
			foreach (char c in s)
			{
				if (char.IsLetterOrDigit(c) || c == ' ' || c == '_' || c == '-' || c == '.')
					sb.Append(c);
				else
					sb.Append("\\u").Append(((int)c).ToString("x4"));
			}
			return sb.ToString();
		}
	}
}
