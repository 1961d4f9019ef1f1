using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml.Xsl;
using webservicesUI.classes;
using webservicesUI.controls;
using Privotia.Shared;

namespace webservicesUI
{
	public class pop_report_display : webservicesUI.classes.CPage
	{
      protected string m_sReportName = "";

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Reset report session variable once report is viewed.
			Session["REPORTNAME"] = null;
		}

		/// <summary>
		/// The name is read here, before Page_Load clears it, so it is available for this one
		/// rendering only; a reload gets "" because Convert.ToString(null) returns "".
		/// </summary>
		protected override void OnInit(System.EventArgs e)
		{
			m_sReportName = Convert.ToString(Session["REPORTNAME"]);
			InitializeComponent();
			base.OnInit(e);
		}
		
		///	Required method for Designer support - do not modify
		///	the contents of this method with the code editor.
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
