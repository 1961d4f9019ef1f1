/*
 * A web control that writes its Text property straight into the page output.
 */
namespace webservicesUI.controls
{
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	[DefaultProperty("Text"), 
	ToolboxData("<{0}:WebCustomControl1 runat=server></{0}:WebCustomControl1>")]
	public class WebCustomControl1 : System.Web.UI.WebControls.WebControl
	{
		private string text;

		[Bindable(true), 
		Category("Appearance"), 
		DefaultValue("")] 
		public string Text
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

		private void CheckSecurity()
		{
			
		}
		
		/// <summary>
		/// Overriding Render drops the control's own tag, so Text goes out unencoded with no style
		/// attributes, and a null Text writes nothing.
		/// </summary>
		protected override void Render(HtmlTextWriter output)
		{
			output.Write(Text);
		}
	}
}
