using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Privotia;
using Privotia.Shared;
using webservicesUI.classes;
using webservicesUI.controls;

namespace webservicesUI 
{
  public class frm_register_database : System.Web.UI.Page
  {
    #region DATA MEMBERS 
    protected TextBox txtRegisterCompany;
    protected TextBox txtRegisterKey;
    protected Button cmdRegisterOK;
    #endregion
    #region WEB CODE
    private void Page_Load(object sender, System.EventArgs e)
    {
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
      this.cmdRegisterOK.Click += new System.EventHandler(this.cmdRegisterOK_Click);
      this.Load += new System.EventHandler(this.Page_Load);
    }
    #endregion
    #region Event Handlers
    private void cmdRegisterOK_Click(object sender, System.EventArgs e)
    {
      try
      {
        // Register the database that we are accessing!
        string sDBName = Request.QueryString["DBName"];
        object objDBInfo;
        // With DBName in the query string, that database's stored connection is used; otherwise
        // the session's ConnectionInfo is used.
        if (sDBName != null)
        {
          DataRow drDB = login.GetDatabaseConnectionInfo(sDBName);
          objDBInfo = CDataWrapper.BuildConnectionInfo(drDB["SERVER"].ToString(), drDB["NAME"].ToString(), drDB["USERID"].ToString(), drDB["PASSWORD"].ToString(), true);
        }
        else
        {
          objDBInfo = Session["ConnectionInfo"];
        }
        // Company and key are upper-cased, so the case the user typed does not matter.
        CDataWrapper.DatabaseRegister(txtRegisterCompany.Text.ToUpper(), txtRegisterKey.Text.ToUpper(), objDBInfo);
        CStringBuilderEx sb = new CStringBuilderEx();
        // If we don't know for sure that we got this page from viewer,
        // disable the reloading of the parent window
        sb.Append("<script language=\"javascript\">alert('");
        sb.Append(CResource.GetString("IDS_REGISTRATION_COMPLETE"));
        sb.Append("');");		
        // The opener is reloaded unless refreshparent is exactly "false"; if the parameter is
        // missing, it is reloaded.
        if (Request.QueryString["refreshparent"] != "false")
        {
          sb.Append("opener.location = opener.location;");				
        }
        sb.Append("window.close();</script>");
        RegisterClientScriptBlock("success", (string) sb);
      }
      catch(Exception ex)
      {
        // On any failure the exception message is shown in an alert and the window stays open.
        CClientScript.RegisterAlertScriptBlock("registererror", ex.Message, this, false);				
      }
    }
    #endregion
  }
}
