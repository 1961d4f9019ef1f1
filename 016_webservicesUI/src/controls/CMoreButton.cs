/*
 * Renders a hidden More button whose click calls the client-side FindReplace with the rate ID and
 * target ID; CMoreControl creates one and sets both values.
 */
namespace webservicesUI.controls
{
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	/// <summary>
	///		Summary description for CMoreButton.
	/// </summary>
	[DefaultProperty("Text"), ToolboxData("<{0}:CMoreButton runat=server></{0}:CMoreButton>")]
	public class CMoreButton : System.Web.UI.WebControls.WebControl
	{

		private bool m_bConfirm = false;
		private string m_sConfirmMessage;
		private string m_sRateID;
		private string m_sTargetID;

		public bool Confirm
		{
			get
			{
				return m_bConfirm;
			}
			set
			{
				 m_bConfirm = value;
			}
		}

		public string RateID
		{
			get
			{
				return m_sRateID;
			}
			set
			{
				m_sRateID = value;
			}
		}

		public string TargetID
		{
			set
			{
				m_sTargetID = value;
			}
		}

		public string ConfirmMessage
		{
			get
			{
				return m_sConfirmMessage;
			}
			set
			{
				m_sConfirmMessage = value;
			}
		}
		
		protected override void OnInit(EventArgs e)
		{
		
		}

		protected override void Render(HtmlTextWriter output)
		{
		
		
		
			// RateID is escaped as a JavaScript string and then attribute-encoded, because it sits
			// inside a quoted script literal within an HTML attribute. The button starts hidden
			// through its inline style.
			output.Write("<input type=\"button\" tabindex=\"" + this.TabIndex + "\" id=\"" + this.ID + "\" name=\"" + this.ID + "\" value=\"More\" onClick=\"javascript:FindReplace('" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(m_sRateID)) + "','" + m_sTargetID + "');\" style=\"visibility:hidden;\">");

		
		}


		

	}
}
