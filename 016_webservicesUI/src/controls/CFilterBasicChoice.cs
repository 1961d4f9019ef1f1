namespace webservicesUI.controls{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using webservicesUI.classes;
	using System.Collections;

	/// <summary>
	///	CFilterBasicChoice server control.
	///</summary>
	public class CFilterBasicChoice : Panel
	{
		//CONSTRUCTOR
		public CFilterBasicChoice()
		{
			m_alChoices = new ArrayList(10);
		}
		
		//PUBLIC 
		/// <summary>
		/// this isn't used by the control (which is basically just a panel); it is for using code outside of the control to hold references to the basic choice references (for data retrieval)
		/// </summary>
		public ArrayList ChoiceControls{get{return m_alChoices;}}
		
		//PROTECTED 
		/// <summary>
		/// holds a reference to the dropdownlists
		/// </summary>
		protected ArrayList m_alChoices;

		protected override void OnInit(EventArgs e){
			base.OnInit(e);
			
			// When the choices list is already filled, all setup is skipped, so the panel is built
			// only once per instance.
			if(m_alChoices.Count == 0){
				//set up
				this.Style.Add("border-right-width", "1px");
				this.Style.Add("border-right-color", "#000000");
				this.Style.Add("border-right-style", "solid");
				this.Style.Add("border-left-width", "1px");
				this.Style.Add("border-left-color", "#000000");
				this.Style.Add("border-left-style", "solid");
				this.Style.Add("border-bottom-width", "1px");
				this.Style.Add("border-bottom-color", "#000000");
				this.Style.Add("border-bottom-style", "solid");
				
				Table tb = new Table();
				// The view is looked up by the "currView" query string. A missing or unknown view
				// leaves this null, and the next line throws.
				CConfigReader.CViewConfig view = (CConfigReader.CViewConfig)((CConfigReader)Page.Application["ConfigReader"]).View[Page.Request.QueryString["currView"]];

				m_alChoices.Clear();

				ArrayList alFilters = ((CConfigReader.CViewConfig)view).Grid.FilterConfig.BasicFilters;
				for(int i = 0; i < alFilters.Count; i++){
					CConfigReader.CBasicFilter bf = (CConfigReader.CBasicFilter)alFilters[i];

					//create the dropdownlist and store it for retrieval in the calling hostform
					CDropDownListFilter ddlChoices = new CDropDownListFilter();
					// Each filter's ID comes from configuration. It also keys the session table
					// cache in CDropDownList, so IDs should be unique across views that share a
					// session.
					ddlChoices.ID = bf.ID;
					ddlChoices.m_sSQL = bf.SQL;
					ddlChoices.FilterField = bf.FilterField;
					ddlChoices.FilterByNone = bf.FilterByNone;
					ddlChoices.Width = Unit.Pixel(200);
					for(int x = 0; x < bf.Choices.Count; x++){
						CConfigReader.CBasicFilterChoice bfc = (CConfigReader.CBasicFilterChoice)bf.Choices[x];
						// These configured items are added before the list binds. When the filter
						// has SQL, the first-request DataBind replaces them, so they last only for
						// filters with no SQL.
						ddlChoices.Items.Add(new ListItem(CCustomTerminology.EmbedTerminology(bfc.Text), bfc.Value));
					}
					// This is kept for ChoiceControls, so calling code can read the selected
					// values after postback without searching the control tree.
					m_alChoices.Add(ddlChoices);
									
					//add the choice control to the interface
					TableRow tr = new TableRow();
					TableCell tc1 = new TableCell();
					tc1.Width = Unit.Pixel(150);
					CLabel l = new CLabel();
					l.Text = bf.Name;
					tc1.Controls.Add(l);
					tr.Cells.Add(tc1);
					TableCell tc2 = new TableCell();
					tc2.Width = Unit.Pixel(240);
					tc2.Controls.Add(ddlChoices);
					tr.Cells.Add(tc2);
					tb.Rows.Add(tr);
				}
				this.Controls.Add(new LiteralControl("<br>"));
				this.Controls.Add(tb);
			}
		}


	}
}
