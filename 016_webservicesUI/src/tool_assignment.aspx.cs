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
		/// tool_Assignment
		/// </summary>
		public class tool_Assignment : classes.CPage
		{
			#region Web Form Declaration

			/// <summary>
			/// All toolbar content comes from the control; the page adds no logic.
			/// </summary>
			protected webservicesUI.controls.CToolBar WSToolBar;

			#endregion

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
				// Wires Page_Load before the base class initialises.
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
