// Stand-in for ASP.NET Mobile Controls, namespace System.Web.UI.MobileControls (System.Web.Mobile.dll), which
// Mono ships as an empty shell. Only the types and members that the mobile pages (014) and their markup use.
//
// Renders plain HTML for any browser: a MobilePage shows its active Form only, as one <form> posting back to
// the page (the other forms keep their state in view state); each control takes a line of its own. Commands,
// Links to "#form" (which activate that form) and List items are submit buttons; a SelectionList is a
// <select> or check boxes; a Calendar is a date field with an OK button that selects the date.

using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Web.UI.HtmlControls;

namespace System.Web.UI.MobileControls
{
	public class MobilePage : Page
	{
		Form active;
		bool changed;

		public Form ActiveForm
		{
			get
			{
				if (active == null && ViewState["ActiveForm"] is string id) active = FindControl(id) as Form;
				if (active == null) foreach (Control c in Controls) if (c is Form f) return active = f;
				return active;
			}
			set { changed |= value != ActiveForm; active = value; }
		}

		public void RedirectToMobilePage(string url) { Response.Redirect(url, true); }

		// A form's Activate is raised when the page is first shown and whenever another form becomes active.
		protected override void OnPreRender(EventArgs e)
		{
			if (!IsPostBack || changed) ActiveForm.OnActivate();
			ViewState["ActiveForm"] = ActiveForm.ID;
			base.OnPreRender(e);
		}

		protected override void Render(HtmlTextWriter w)
		{
			w.Write("<html><head><meta name=\"viewport\" content=\"width=device-width\"></head><body>");
			base.Render(w);
			w.Write("</body></html>");
		}
	}

	public class Form : HtmlForm
	{
		public event EventHandler Activate;
		internal void OnActivate() { Activate?.Invoke(this, EventArgs.Empty); }
		protected override void Render(HtmlTextWriter w) { if (((MobilePage)Page).ActiveForm == this) base.Render(w); }
	}

	public class Label : WebControls.Label
	{
		protected override void Render(HtmlTextWriter w) { base.Render(w); w.Write("<br>"); }
	}

	public class TextBox : WebControls.TextBox
	{
		public bool Password
		{
			get { return TextMode == WebControls.TextBoxMode.Password; }
			set { TextMode = value ? WebControls.TextBoxMode.Password : WebControls.TextBoxMode.SingleLine; }
		}
		protected override void Render(HtmlTextWriter w) { base.Render(w); w.Write("<br>"); }
	}

	public class TextView : Control
	{
		public string Text { get { return (string)ViewState["Text"] ?? ""; } set { ViewState["Text"] = value; } }
		protected override void Render(HtmlTextWriter w) { w.Write(Text); w.Write("<br>"); }
	}

	public class Command : WebControls.Button
	{
		protected override void Render(HtmlTextWriter w) { base.Render(w); w.Write("<br>"); }
	}

	public class CompareValidator : WebControls.CompareValidator
	{
		public CompareValidator() { EnableClientScript = false; Display = WebControls.ValidatorDisplay.Dynamic; }
	}

	public class Link : Control, IPostBackEventHandler
	{
		public string Text { get { return (string)ViewState["Text"] ?? ""; } set { ViewState["Text"] = value; } }
		public string NavigateUrl { get { return (string)ViewState["Url"] ?? ""; } set { ViewState["Url"] = value; } }

		protected override void Render(HtmlTextWriter w)
		{
			if (NavigateUrl.StartsWith("#"))
				w.Write("<input type=\"submit\" name=\"{0}\" value=\"{1}\"><br>", UniqueID, HttpUtility.HtmlAttributeEncode(Text));
			else
				w.Write("<a href=\"{0}\">{1}</a><br>", HttpUtility.HtmlAttributeEncode(NavigateUrl), HttpUtility.HtmlEncode(Text));
		}

		public void RaisePostBackEvent(string argument) { ((MobilePage)Page).ActiveForm = (Form)Page.FindControl(NavigateUrl.Substring(1)); }
	}

	public class Calendar : Control, IPostBackDataHandler
	{
		public event EventHandler SelectionChanged;
		public DateTime SelectedDate { get { return (DateTime?)ViewState["Date"] ?? DateTime.MinValue; } set { ViewState["Date"] = value; } }

		protected override void Render(HtmlTextWriter w)
		{
			w.Write("<input type=\"date\" name=\"{0}\" value=\"{1:yyyy-MM-dd}\"><input type=\"submit\" name=\"{0}_ok\" value=\"OK\"><br>",
				UniqueID, SelectedDate == DateTime.MinValue ? DateTime.Today : SelectedDate);
		}

		// The date is taken only when its OK button posted the form.
		public bool LoadPostData(string key, NameValueCollection data)
		{
			DateTime d;
			if (data[key + "_ok"] == null || !DateTime.TryParseExact(data[key], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return false;
			SelectedDate = d;
			return true;
		}

		public void RaisePostDataChangedEvent() { SelectionChanged?.Invoke(this, EventArgs.Empty); }
	}

	public class MobileListItem
	{
		public MobileListItem(string text) : this(text, text) { }
		public MobileListItem(string text, string value) { Text = text; Value = value; }
		public string Text { get; set; }
		public string Value { get; set; }
		public bool Selected { get; set; }
	}

	public class MobileListItemCollection : Collection<MobileListItem>
	{
		public void Add(string text) { Add(new MobileListItem(text)); }
	}

	// Items, data binding and keeping the items in view state, shared by List and SelectionList.
	public abstract class ListControlBase : Control
	{
		public MobileListItemCollection Items { get; } = new MobileListItemCollection();
		public object DataSource { get; set; }
		public string DataTextField { get; set; }
		public string DataValueField { get; set; }

		protected override void OnDataBinding(EventArgs e)
		{
			base.OnDataBinding(e);
			Items.Clear();
			foreach (object o in DataSource is IListSource ? ((IListSource)DataSource).GetList() : (IEnumerable)DataSource)
				Items.Add(new MobileListItem(DataBinder.GetPropertyValue(o, DataTextField, null), DataBinder.GetPropertyValue(o, DataValueField, null)));
		}

		protected override object SaveViewState()
		{
			string[] a = new string[Items.Count * 3];
			for (int i = 0; i < Items.Count; i++) { a[3 * i] = Items[i].Text; a[3 * i + 1] = Items[i].Value; a[3 * i + 2] = Items[i].Selected ? "1" : ""; }
			return new Pair(base.SaveViewState(), a);
		}

		protected override void LoadViewState(object state)
		{
			Pair p = (Pair)state;
			base.LoadViewState(p.First);
			string[] a = (string[])p.Second;
			Items.Clear();
			for (int i = 0; i < a.Length; i += 3) Items.Add(new MobileListItem(a[i], a[i + 1]) { Selected = a[i + 2] == "1" });
		}
	}

	public delegate void ListCommandEventHandler(object sender, ListCommandEventArgs e);

	public class ListCommandEventArgs : EventArgs
	{
		public ListCommandEventArgs(MobileListItem item) { ListItem = item; }
		public MobileListItem ListItem { get; }
	}

	// Each item is a button; pressing it raises ItemCommand.
	public class List : ListControlBase, IPostBackDataHandler
	{
		int command;
		public event ListCommandEventHandler ItemCommand;

		protected override void Render(HtmlTextWriter w)
		{
			for (int i = 0; i < Items.Count; i++)
				w.Write("<button type=\"submit\" name=\"{0}\" value=\"{1}\">{2}</button><br>", UniqueID, i, HttpUtility.HtmlEncode(Items[i].Text));
		}

		public bool LoadPostData(string key, NameValueCollection data) { return int.TryParse(data[key], out command) && command >= 0 && command < Items.Count; }
		public void RaisePostDataChangedEvent() { ItemCommand?.Invoke(this, new ListCommandEventArgs(Items[command])); }
	}

	public enum ListSelectType { DropDown, ListBox, Radio, MultiSelectListBox, CheckBox }

	// CheckBox: a check box per item (named ID_index, beside a hidden field ID that always posts); otherwise a
	// <select> whose option values are the item indexes.
	public class SelectionList : ListControlBase, IPostBackDataHandler
	{
		public event EventHandler SelectedIndexChanged;
		public ListSelectType SelectType { get; set; }

		public int SelectedIndex
		{
			get { for (int i = 0; i < Items.Count; i++) if (Items[i].Selected) return i; return -1; }
			set { for (int i = 0; i < Items.Count; i++) Items[i].Selected = i == value; }
		}

		public MobileListItem Selection { get { return SelectedIndex < 0 ? null : Items[SelectedIndex]; } }

		protected override void Render(HtmlTextWriter w)
		{
			if (SelectType == ListSelectType.CheckBox)
			{
				w.Write("<input type=\"hidden\" name=\"{0}\" value=\"\">", UniqueID);
				for (int i = 0; i < Items.Count; i++)
					w.Write("<label><input type=\"checkbox\" name=\"{0}_{1}\"{2}>{3}</label><br>", UniqueID, i, Items[i].Selected ? " checked" : "", HttpUtility.HtmlEncode(Items[i].Text));
				return;
			}
			w.Write("<select name=\"{0}\">", UniqueID);
			int s = SelectedIndex;
			for (int i = 0; i < Items.Count; i++)
				w.Write("<option{0} value=\"{1}\">{2}</option>", i == s ? " selected=\"selected\"" : "", i, HttpUtility.HtmlEncode(Items[i].Text));
			w.Write("</select><br>");
		}

		public bool LoadPostData(string key, NameValueCollection data)
		{
			bool changed = false;
			for (int i = 0; i < Items.Count; i++)
			{
				bool b = SelectType == ListSelectType.CheckBox ? data[key + "_" + i] != null : data[key] == i.ToString();
				changed |= b != Items[i].Selected;
				Items[i].Selected = b;
			}
			return changed;
		}

		public void RaisePostDataChangedEvent() { SelectedIndexChanged?.Invoke(this, EventArgs.Empty); }
	}
}
