/*
 * Turns a bound field value into a link. Before rendering, it reads the value with the inherited
 * getBoundData and stores anchor markup in Text, which lives in a private field.
 */
namespace webservicesUI.controls
{
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using webservicesUI.classes;
	/// <summary>
	///		Summary description for CHyperLinkTextBox.
	/// </summary>
	[DefaultProperty("Text"), ToolboxData("<{0}:CHyperLinkTextBox runat=server></{0}:CHyperLinkTextBox>")]
	public class CHyperLinkTextBox : CTextBox
	{
		private string text;
		
		[Bindable(true), Category("Appearance"), DefaultValue("")]
		public override string Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}

		protected override void OnPreRender(EventArgs e)
		{   
			string srcString = getBoundData(m_sField, m_sTable, m_iRecordID);
			srcString = "<a href=\"http://" + HttpUtility.HtmlAttributeEncode(srcString) + "\">" + HttpUtility.HtmlEncode(srcString) + "</a>";
			this.Text = srcString;			
			base.OnPreRender(e);
		}

		
	}
}
