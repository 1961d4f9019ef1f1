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
		/// tool_project_budgets.
		/// </summary>
		public class tool_project_budgets : classes.CPage
		{
			#region Web Form Declaration

			protected webservicesUI.controls.CToolBar WSToolBar;
	        protected System.Web.UI.WebControls.Literal litWizardImage;

			#endregion

			#region Event Handlers
			/// <summary>
			/// Page_Load
			/// </summary>
			private void Page_Load(object sender, System.EventArgs e)
			{
				// The result of this check is discarded, so litWizardImage is never set here.
				m_esCurrentSecurity.HasModify(TRACKIT_ID.Parse(m_vcViewConfig.sSecurity));
			}

			/// <summary>
			/// OnInit
			/// </summary>
			protected override void OnInit(EventArgs e)
			{
				// Wiring happens before base initialisation so Page_Load runs.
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
