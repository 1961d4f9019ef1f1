/*
 * Renders a CDataTable as an HTML table with a header row and one typed cell per configured
 * column, and lets the browser select rows through client script. Binding copies the Datasource
 * into the session under the grid's ID. Rendering, selection and later postbacks all read that
 * copy, not the Datasource reference. The selected index travels through hidden form fields:
 * Render writes them and LoadViewState reads the index back from the posted form. OnLoad links the
 * CSS and script files and registers a startup call to the client OnLoad function with the grid
 * ID.
 */
namespace webservicesUI.controls
{
	using System;
	using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using webservicesUI.classes;

    /// <summary> 
    /// Simple grid control inspired by .NET's datagrid.  Possess the ability to set 
    /// column headers and fields, highlight rows, and work with datasources.
    /// </summary>
    [
    ParseChildren(true),
    PersistChildren(false),
    ToolboxData("<{0}:CSimpleGrid runat=server></{0}:CSimpleGrid>")
    ]
    public class CSimpleGrid : Control
    {
        //Properties

        // Collection of columns in this grid.
        protected CColumnsCollection m_Columns = new CColumnsCollection();
        /// <summary>
        /// Data column whose value goes into each row's hidden field and into the selected-value
        /// field. It has to name a column of the bound data, or the DataRow indexer throws during
        /// rendering.
        /// </summary>
        [
        Bindable(true),
        Browsable(true),
        PersistenceMode(PersistenceMode.Attribute)
        ]
        public virtual string DataValueField
        {
            get
            {
                return m_sDataValueField;
            }
            set
            {
                m_sDataValueField = value;
            }
        }
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        PersistenceMode(PersistenceMode.InnerProperty)
        ]
        public virtual CColumnsCollection Columns
        {
            get
            {
                return m_Columns;
            }
        }

        /// <summary>
        /// Only a reference; nothing reads it until OnDataBinding copies it into the session.
        /// </summary>
        [Browsable(false)]
        public CDataTable Datasource
        {
            get
            {
                return m_dtDataSourceReference;
            }
            set
            {
                m_dtDataSourceReference = value;
            }
        }

        [
        Browsable(false)
        ]
        public virtual int SelectedIndex
        {
            get
            {
                return m_iSelectedIndex;
            }
            set
            {
                SetSelectedIndex(value);
            }
        }
        /// <summary>
        /// Row of the session copy chosen by the last SetSelectedIndex call, or null when nothing
        /// is selected.
        /// </summary>
        [Browsable(false)]
        public DataRow SelectedDataRow
        {
            get
            {
                return m_drSelectedRow;
            }
        }

        [
        Bindable(true),
        Browsable(true),
        DefaultValue("css/simplegrid.css"),
        PersistenceMode(PersistenceMode.Attribute)
        ]
        public virtual string CSSFile
        {
            get
            {
                return m_sCSSFilePath;
            }
            set
            {
                m_sCSSFilePath = value;
            }
        }

        [
        Bindable(true),
        Browsable(true),
        PersistenceMode(PersistenceMode.Attribute)
        ]
        public virtual string Width
        {
            get
            {
                return m_sGridWidth;
            }
            set
            {
                m_sGridWidth = value;
            }
        }

        /// <summary>
        /// Session-backed copy of the bound table, stored under the ID plus "_Datatable", e.g.
        /// "grdOrders_Datatable". It outlives the request, so a postback can find the selected row
        /// without binding again. Grids with the same ID in one session share this entry.
        /// </summary>
        protected CDataTable m_dtDataSourceCopy
        {
            get
            {
                return (CDataTable)Page.Session[ID + "_Datatable"];
            }
            set
            {
                Page.Session[ID + "_Datatable"] = value;
            }
        }
        

		[
		Bindable(true),
		Browsable(true),
		PersistenceMode(PersistenceMode.Attribute)
		]
		public bool Enabled
		{
			get
			{
				// An unset value means false, so rows get no click handler until Enabled is turned
				// on. The value persists through view state.
				if (ViewState["Enabled"] == null)
				{
					return false;
				}
				return (bool) ViewState["Enabled"];
			}
			set
			{
				ViewState["Enabled"] = value;
			}
		}



        //Constructors And Overrides

        protected int m_iSelectedIndex = -1;
        protected string m_sDataValueField;
        protected CDataTable m_dtDataSourceReference;
        protected DataRow m_drSelectedRow;

        protected string m_sCSSFilePath = "css/simplegrid.css";
        protected string m_sJavascriptFilePath = "js/simplegrid.js";
        protected string m_sGridWidth;

        protected const string m_sCSSLinkTag = "<LINK href=\"{0:G}\" type=\"text/css\" rel=\"stylesheet\">";
        protected const string m_sJavascriptLinkTag = "<script language=\"javascript\" src=\"{0:G}\"></script>";
        protected const string m_sJavascriptOnLoadTag = "<script language=\"javascript\">OnLoad('{0:G}');</script>";
        protected const string m_sCSSLinkKey = "{0:G}_CSSLink";
        protected const string m_sJavascriptLinkKey = "{0:G}_JavascriptLink";
        protected const string m_sOnLoadKey = "{0:G}_OnLoad";

        /// <summary>
        /// Example: ID "grd" and row 3 give the row ID "grd_Row_3" and the click handler
        /// "Javascript:SelectRow('grd',3);".
        /// </summary>
        protected const string m_sRowID = "{0:G}_Row_{1:G}";
        protected const string m_sOnClickJavascript = "Javascript:SelectRow('{0:G}',{1:G});";


        // Hidden Input Names
        protected const string m_shdnDataValueField = "hdn_{0:G}_{1:G}";
        /// <summary>
        /// With ID "grd", row 3's value field is hdn_grd_3 and the selection field is
        /// hdn_grd_SelectedIndex. LoadViewState reads the selection back from the posted form under
        /// that same name.
        /// </summary>
        protected const string m_shdnSelectedIndex = "hdn_{0:G}_SelectedIndex";
        protected const string m_shdnLastIndex = "hdn_{0:G}_LastIndex";
        protected const string m_shdnSelectedDataValueField = "hdn_{0:G}_SelectedDataValue";

        public CSimpleGrid() : base()
        {
        }
        /// <summary>
        /// Only objects whose exact type is CSimpleGridColumn become columns. Other parsed content,
        /// including literal text and subclasses, is dropped.
        /// </summary>
        protected override void AddParsedSubObject( object obj )
        {
            if( obj.GetType() == typeof(CSimpleGridColumn))
            {
                Columns.Add((CSimpleGridColumn)obj);
            }
        }
        /// <summary>
        /// On postback, the selected index comes from the posted hidden field, not from view state.
        /// Int32.Parse throws if the field is missing or not a number. SetSelectedIndex then
        /// resolves the row from the session copy.
        /// </summary>
        protected override void LoadViewState( object objViewState )
        {
            base.LoadViewState(objViewState);
            // We will be assuming that this comes from a USER post-back.
            if (Page.IsPostBack)
            {
                    SelectedIndex = Int32.Parse(Page.Request.Form[String.Format(m_shdnSelectedIndex,ID)]);
            }
        }
        protected override object SaveViewState()
        {
            // Storing a value ensures the control always has saved view state, so LoadViewState
            // runs on the next postback and the posted selection is read.
            ViewState["ForceViewStateLoad"] = "T";
            return base.SaveViewState();
        }

        protected override void OnLoad( EventArgs eArgs )
        {
            // The keys include the grid ID, so each grid registers its own tags, and a repeat
            // registration under the same ID is ignored.
            Page.RegisterClientScriptBlock(
                String.Format(m_sCSSLinkKey, ID),
                String.Format(m_sCSSLinkTag, m_sCSSFilePath)
                );
            Page.RegisterClientScriptBlock(
                String.Format(m_sJavascriptLinkKey, ID),
                String.Format(m_sJavascriptLinkTag, m_sJavascriptFilePath)
                );
            Page.RegisterStartupScript(
                String.Format(m_sOnLoadKey, ID),
                String.Format(m_sJavascriptOnLoadTag, ID)
                );

            base.OnLoad(eArgs);
        }

        /// <summary>
        /// Throws on a null Datasource. Otherwise it stores a copy in the session, replacing any
        /// copy from an earlier binding. The base method is not called.
        /// </summary>
        protected override void OnDataBinding( EventArgs eArgs)
        {
            if( m_dtDataSourceReference == null )
            {
                throw new Exception("You must specify a valid Datasource before attempting to Databind");
            }
            m_dtDataSourceCopy = (CDataTable)m_dtDataSourceReference.Copy();
        }
        protected override void Render( HtmlTextWriter htwWriter )
        {
            // The hidden fields come first: the selected index, an empty last-index field, and the
            // selected row's DataValueField value (or empty when no row is selected).
            OutputHiddenField(htwWriter, String.Format(m_shdnSelectedIndex,ID), m_iSelectedIndex.ToString());
            OutputHiddenField(htwWriter, String.Format(m_shdnLastIndex,ID), "");
            if( m_drSelectedRow != null )
            {
                OutputHiddenField(htwWriter, String.Format(m_shdnSelectedDataValueField,ID),m_drSelectedRow[m_sDataValueField].ToString());
            }
            else
            {
                OutputHiddenField(htwWriter, String.Format(m_shdnSelectedDataValueField,ID), "");
            }

            // This check runs after the hidden fields are written, so a grid without columns fails
            // partway through rendering.
            if (Columns.Count == 0)
            {
                throw(new Exception("You must set columns for the grid."));
            }
            // Begin the table tag.
            htwWriter.WriteBeginTag("TABLE");
            htwWriter.WriteAttribute("class","Grid");
            if (m_sGridWidth != null)
            {
                    htwWriter.WriteAttribute("WIDTH",m_sGridWidth,false);
            }
            htwWriter.Write(">\n");

            RenderColumnHeaders(htwWriter);
            // Without a session copy, meaning the grid was never bound in this session, only the
            // header row is rendered.
            if (m_dtDataSourceCopy != null)
            {
                RenderTableRows(htwWriter);
            }
            htwWriter.WriteEndTag("TABLE");
        }
        protected virtual void RenderColumnHeaders(HtmlTextWriter htwWriter)
        {
            htwWriter.WriteBeginTag("TR");
            htwWriter.WriteAttribute("class","ColumnHeader");
            htwWriter.Write(">");

            for (int iCol=0; iCol<Columns.Count; iCol++)
            {
                CSimpleGridColumn col = Columns[iCol];
                htwWriter.WriteBeginTag("TD");
                // Titles are written as given, without encoding. Widths are written only when they
                // are not blank.
                if( col.Width != null && col.Width.Trim() != "")
                {
                    htwWriter.WriteAttribute("WIDTH",col.Width);
                }
                htwWriter.Write(">");
                htwWriter.Write(col.Title);
                htwWriter.WriteEndTag("TD");
            }
            htwWriter.WriteEndTag("TR");
            htwWriter.Write("\n");
        }
        protected virtual void RenderTableRows( HtmlTextWriter htwWriter)
        {
            for( int iRow = 0; iRow < m_dtDataSourceCopy.Rows.Count; iRow++)
            {
                RenderTableRowHtml(htwWriter,iRow);
            }
        }
        protected virtual void RenderTableRowHtml(HtmlTextWriter htwWriter, int iRow)
        {
            DataRow drRow = m_dtDataSourceCopy.Rows[iRow];
            string sRowID = String.Format(m_sRowID, ID, iRow );
            string sOnClickJavaScript = String.Format(m_sOnClickJavascript, ID, iRow );

            htwWriter.Write("\n");
            htwWriter.WriteBeginTag("TR");
            // Odd rows get class RowAlternate and even rows get Row, so rows 0, 1 and 2 are Row,
            // RowAlternate and Row.
            if ((iRow & 1) == 1)
            {
                htwWriter.WriteAttribute("class","RowAlternate",false);
            }
            else
            {
                htwWriter.WriteAttribute("class","Row",false);
            }

            htwWriter.WriteAttribute("ID",sRowID);
            if (Enabled)
            {
                htwWriter.WriteAttribute("onclick",sOnClickJavaScript);
            }
            htwWriter.Write(">");

            // The hidden input sits inside the TR, before the cells, and carries the row's
            // DataValueField value.
            OutputHiddenField(htwWriter,String.Format(m_shdnDataValueField,ID, iRow), drRow[m_sDataValueField].ToString());

            RenderTableCells(htwWriter,drRow);

            htwWriter.WriteEndTag("TR");
        }
        protected virtual void RenderTableCells(HtmlTextWriter htwWriter, DataRow drCurrentRow)
        {
            for( int iCol=0; iCol<Columns.Count; iCol++)
            {
                RenderTableCellHtml(htwWriter,drCurrentRow,iCol);
            }
        }
        protected virtual void RenderTableCellHtml(HtmlTextWriter htwWriter, DataRow drCurrentRow, int iCol)
        {
            CSimpleGridColumn col = Columns[iCol];

            // Every configured column must exist in the bound data; a single missing field throws
            // for the whole render.
            if( m_dtDataSourceCopy.Columns.Contains(col.Field) == false)
            {
                    throw ( new Exception("The Column field "+ col.Field+ "  was not found in the bound data.") );
            }

            string sValue = drCurrentRow[col.Field].ToString();
            
            htwWriter.WriteBeginTag("TD");

            string sAlign = "";
            string sHtmlValue = "";

            // The column type picks the format and alignment. A is text, left-aligned. D is an
            // XML-format date shown as a short date. C and N are parsed with US English culture
            // and then shown in regional currency or numeric form, both right-aligned. T is a time
            // shown as 24-hour HH:mm with an empty ALIGN. Any other type, including an unset one,
            // throws, and values that fail to parse throw as well.
            switch (col.Type)
            {
                case 'A':
                    sAlign = "LEFT";
                    sHtmlValue = sValue;
                    break;
                case 'D':
                    sAlign = "LEFT";
                    sHtmlValue = CXMLHelpers.ParseXMLDateFormat(sValue).ToShortDateString();
                    break;
                case 'C':
                    sAlign = "RIGHT";
                    sHtmlValue = CConvert.ToRegionalCurrency(Double.Parse(sValue,Privotia.Shared.CONSTANTS.CULTURE_US_ENGLISH));
                    break;
                case 'N':
                    sAlign = "RIGHT";
                    sHtmlValue = CConvert.ToRegionalNumeric(Double.Parse(sValue,Privotia.Shared.CONSTANTS.CULTURE_US_ENGLISH));
                    break;
                case 'T':
                    sHtmlValue = Privotia.Shared.CTimeConvert.StringToTime(DateTime.Now, sValue).ToString("HH:mm");
                    break;
                default:
                    throw(new Exception("No Type has been set for Column: " + col.Title));
            }
            htwWriter.WriteAttribute("ALIGN", sAlign);
            if(!col.TextWrap)
                htwWriter.Write(" NOWRAP");
            htwWriter.Write(">");
            // Values are HTML-encoded. A blank value becomes a non-breaking space, so the cell is
            // never empty.
            if (sHtmlValue.Trim() != "")
            {
                htwWriter.Write(HttpUtility.HtmlEncode(sHtmlValue));
            }
            else
            {
                htwWriter.Write("&nbsp;");
            }
            htwWriter.WriteEndTag("TD");
        }

        /// <summary>
        /// An index of -1, or no session copy yet, clears both the index and the row. Any other
        /// index must fall inside the copy's rows, or the Rows indexer throws; e.g. index 5 with 5
        /// rows fails.
        /// </summary>
        protected virtual void SetSelectedIndex(int iNewSelectedIndex)
        {
            m_iSelectedIndex = iNewSelectedIndex;
            if (m_iSelectedIndex != -1 && m_dtDataSourceCopy != null)
            {
                m_drSelectedRow = m_dtDataSourceCopy.Rows[iNewSelectedIndex];
            }
            else
            {
                m_iSelectedIndex = -1;
                m_drSelectedRow = null;
            }
        }
        /// <summary>
        /// NAME and ID are both set to sID, so the field posts under that name and can also be
        /// found with getElementById.
        /// </summary>
        protected virtual void OutputHiddenField(HtmlTextWriter htwWriter, string sID, string sValue)
        {
            htwWriter.WriteBeginTag("INPUT");
            htwWriter.WriteAttribute("TYPE","HIDDEN");
            htwWriter.WriteAttribute("NAME",sID);
            htwWriter.WriteAttribute("ID",sID);
            htwWriter.WriteAttribute("VALUE",sValue);
            htwWriter.Write("/>");
        }

    }
}
