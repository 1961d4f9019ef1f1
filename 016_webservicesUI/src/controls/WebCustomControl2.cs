/*
 * A web control whose Render override emits only the raw string in its Text property, with no
 * wrapping element.
 */
namespace webservicesUI.controls
{
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	[
	DefaultProperty("Text"), 
	ToolboxData("<{0}:WebCustomControl2 runat=server></{0}:WebCustomControl2>")
	]
	public class WebCustomControl2 : WebControl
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

		/// <summary>
		/// Text is written unencoded, so any markup in it reaches the browser as markup.
		/// </summary>
		protected override void Render(HtmlTextWriter output)
		{
			output.Write(Text);
		}
	}
}
