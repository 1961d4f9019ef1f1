namespace webservicesUI {
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Privotia.Shared;
	using webservicesUI.controls;

	/// <summary>
	/// Popup calendar: query "ID" names the target textbox, and "D" gives the initial date.
	/// </summary>
	public class frm_calendar : System.Web.UI.Page {
		protected CCalendar calCalendar;

		private void Page_Load(object sender, System.EventArgs e) {
			
			string sTextboxId = Request.QueryString["ID"];
			string sDefaultDate = Request.QueryString["D"];
			
			calCalendar.TEXTBOXID = sTextboxId;

			// An unparseable D falls back to the server's current time. A missing D yields
			// DateTime.MinValue, since Convert.ToDateTime returns that for null.
			try {
				calCalendar.DEFAULTDATE = System.Convert.ToDateTime(sDefaultDate);
			}
			catch {
				calCalendar.DEFAULTDATE = System.DateTime.Now;
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e) {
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
		private void InitializeComponent() {
			this.ID = "frm_Calendar";
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
