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


        public class reports_tree : classes.CPage
        {
            #region Web Form Declaration

	        /// <summary>
	        /// The report tree control does all the work; the page only hosts it.
	        /// </summary>
	        protected webservicesUI.controls.CReportTree CTreeView1;

			#endregion

        	
            #region Class Methods

			/// <summary>
			/// OnInit
			/// </summary>
			protected override void OnInit(EventArgs e)
			{
				// Designer wiring is done before the base class initialises.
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

			}
			#endregion

		
		}
	}
