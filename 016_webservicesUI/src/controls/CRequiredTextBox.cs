/*
 * A CTextBox that adds a RequiredFieldValidator as a child on init and writes it directly after
 * the box.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;




namespace webservicesUI.controls
{
	/// <summary>
	/// Summary description for CRequiredTextBox.
	/// </summary>
	[ToolboxData("<{0}:CRequiredTextBox runat=server></{0}:CRequiredTextBox>"), DefaultProperty("Text"), ValidationProperty("Text")]
	public class CRequiredTextBox : CTextBox
	{
		private RequiredFieldValidator req;

		public string InvalidMessage;
		public string ClientScript = "true";

		/// <summary>
		/// ID, InvalidMessage and ClientScript are read here, so they must be set before init.
		/// Client validation stays on unless ClientScript is "false" in any letter case.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			req = new RequiredFieldValidator();
			req.ControlToValidate = this.ID;
			req.ErrorMessage = InvalidMessage;
			req.EnableClientScript = ClientScript.ToLower() != "false";
			Controls.Add(req);
			
		}

		protected override void Render(HtmlTextWriter output)
		{
			base.Render (output);
			req.RenderControl(output);
		}
	}
}
