/*
 * Renders a span whose text is kept in view state. On the first request, OnLoad applies
 * terminology substitution and HTML encoding and stores the result back, so postbacks render the
 * already-encoded text without encoding it again. Render then writes the span tag, class and
 * inline styles by hand.
 */
namespace webservicesUI.controls
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.ComponentModel;
	using webservicesUI.classes;
	using Privotia.Shared;

	[
		DefaultProperty("Text"), 
		ToolboxData("<{0}:CLabel runat=server></{0}:CLabel>")
	]
	public class CLabel : System.Web.UI.WebControls.WebControl {
		
		[
			Bindable(true), 
			Category("Appearance"), 
			DefaultValue("")
		]
		public string Text {
			get {
				// Returns null, not an empty string, when nothing was stored.
				if (base.ViewState["text"] != null) {
					return base.ViewState["text"].ToString();
				}
				return null;
			}
			set {
				base.ViewState["text"] = value;
			}
		}
		

		protected override void OnLoad(EventArgs e) {
			if (!this.Page.IsPostBack) {
				this.Text = CCustomTerminology.EmbedTerminology(this.Text);
				this.Text = HttpUtility.HtmlEncode(this.Text);
			}
			base.OnLoad (e);
		}
		protected override void OnInit(EventArgs e) {
			base.OnInit (e);
		}
		protected override void Render(HtmlTextWriter output) {
			output.Write("<SPAN ID=\"" + this.ID + "\" NAME=\"" + this.ID + "\"");
			
			if (CssClass != null) {
				output.Write(" class=\"" + CssClass + "\"");
			}
			// we'll write the styles now
			CStringBuilderEx sbStyles = new CStringBuilderEx();
			if (this.Style.Count > 0) {
				sbStyles.Append(" style=\"");
				// Each style entry becomes key:value; in the collection's key order, so color red
				// and width 10px give style="color:red;width:10px;".
				foreach (string key in this.Style.Keys) {
					sbStyles.Append(key);
					sbStyles.Append(":");
					sbStyles.Append(this.Style[key]);
					sbStyles.Append(";");
				}
				sbStyles.Append("\"");
			}
			if((string)sbStyles != ""){
				output.Write((string)sbStyles);
			}
			output.Write(">");
			output.Write(this.Text);
			output.Write("</SPAN>");
		}
	}
}
