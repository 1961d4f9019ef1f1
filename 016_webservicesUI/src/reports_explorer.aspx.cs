	namespace webservicesUI
	{
		using System;
		using System.Web;
		using System.Web.SessionState;
		using System.Web.UI;
		using System.Web.UI.WebControls;
		using System.Web.UI.HtmlControls;
		using Privotia;
		using Privotia.Shared;

		/// <summary>
		/// reports_explorer
		/// </summary>
		public class reports_explorer : classes.CPage
		{
			#region Event Handlers
			/// <summary>
			/// Page_Load
			/// </summary>
			private void Page_Load(object sender, System.EventArgs e)
			{
			}

			/// <summary>
			/// OnInit
			/// </summary>
			protected override void OnInit(EventArgs e)
			{
				// A fresh data set replaces any earlier one in session each time the explorer
				// loads, so stale data is never shown.
				Session["dataSet"] = new classes.CDataSet();
				
				InitializeComponent();
				base.OnInit(e);
			}
		
			#endregion

			#region Web Form Designer generated code
			/// <summary>
			/// Required method for Designer support - do not modify
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent()
			{    
				this.Load += new System.EventHandler(this.Page_Load);
			}
			#endregion
		}
	}
