namespace webservicesUI.controls{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using webservicesUI.classes;

	/// <summary>
	///	CDropDownListLoad server control.
	///</summary>
	public class CDropDownListFilter : CDropDownList
	{
		/// <summary>
		/// the value of the faux [All] item in the list that corresponds to no DB filter
		/// </summary>
		public const string m_sAllItemValue = "-1";
		/// <summary>
		/// the value of the faux [None] item in the list that corresponds to filtering for rows where the filter value is NULL
		/// </summary>
		public const string m_sNoneItemValue = "0";

		/// <summary>
		/// the db field to filter by
		/// </summary>
		protected string m_sFilterField;
		/// <summary>
		/// if TRUE, rely on the FDA to enact the filter of "where filterField = 0"
		/// </summary>
		protected bool m_bFilterByNone;

		/// <summary>
		/// constructor
		/// </summary>
		public CDropDownListFilter(){}

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The base OnInit already wires its own Control_Load. This adds a second handler,
            // which calls the base one itself, so the base load logic runs twice on each request.
            this.Load += new System.EventHandler(Control_Load);
        }

        protected void Control_Load(object o, System.EventArgs eArg)
        {
            // Runs before the faux items are inserted so that a first-request bind cannot wipe
            // them out.
            base.Control_Load(o, eArg);

            //use base items
            //NOTE:  THIS WOULD NORMALLY BE INSIDE AN "IF(NOT IS POSTBACK)", OF COURSE

            //if the control is "empty" or doesn't have the [All] value, insert it as the first item
            if((Items.Count > 0 && ((ListItem)Items[0]).Value != m_sAllItemValue) || Items.Count == 0){
                Items.Insert(0, new ListItem("[All]", m_sAllItemValue));
            }

            //if the control has more than one item, make sure it has [None] val inserted as the second item
            if(this.m_bFilterByNone){
                // [None] is skipped whenever an item with value "0" already exists, even if that
                // item was loaded from the query and is not at index 1.
                if((Items.Count > 1 && Items.FindByValue(m_sNoneItemValue) == null) || Items.Count == 1){
                    Items.Insert(1, new ListItem("[None]", m_sNoneItemValue));
                }
            }
        }


		/// <summary>
		/// this is the field to use in the sql statement (ie, this filter acts on "tblEmployee.ManagerID")
		/// </summary>
		public string FilterField
		{
			get{return m_sFilterField;}
			set{m_sFilterField = value;}
		}

		/// <summary>
		/// whether the filter needs to filter for NULL (on 0) values
		/// </summary>
		public bool FilterByNone
		{
			get{return m_bFilterByNone;}
			set{m_bFilterByNone = value;}
		}
	}
}
