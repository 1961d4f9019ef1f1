/*
 * Grid whose columns and rows come from a CGridConfig at data binding. OnDataBinding requires the
 * config. It turns the config's column entries into grid columns, then builds and runs a SELECT
 * from the config's SQL pieces plus the session filter. The returned XML is wrapped in a
 * CDataTable as the Datasource, and only then does the base grid copy and render it.
 */
namespace webservicesUI.controls
{
	using System;
    using System.Web.UI;

    using Privotia.Shared;
	using webservicesUI.classes;

    /// <summary>
    /// Auto config grid.
    /// Subclasses the SimpleGrid control.  Possesses the ability to determine
    /// its columns and rowcount from a grid config object.
    /// </summary>
    [
    ToolboxData("<{0}:CAutoConfigGrid runat=server></{0}:CAutoConfigGrid>")
    ]
    public class CAutoConfigGrid : CSimpleGrid
    {
        //Properties
        protected CConfigReader.CGridConfig m_gcGridConfig;
        public CConfigReader.CGridConfig GridConfig
        {
            get
            {
                return m_gcGridConfig;
            }
            set
            {
                m_gcGridConfig = value;
            }
        }
        protected string m_sFilter;
        /// <summary>
        /// Backed by the session entry "filtersql" rather than m_sFilter, so every grid in the
        /// session shares it. Reading it before any value is stored fails, because ToString is
        /// called on a null entry.
        /// </summary>
        public string Filter
        {
            get
            {
                return Page.Session["filtersql"].ToString();
            }
            set
            {
                Page.Session["filtersql"] = value;
            }
        }

        /// <summary>
        /// Sets the script path that the base grid links in its OnLoad, so it has to be assigned
        /// before that runs.
        /// </summary>
        public string JavascriptLink
        {
            get
            {
                return m_sJavascriptFilePath;
            }
            set
            {
                m_sJavascriptFilePath = value;
            }
        }
        //Constructors and Overriding Functions

        public CAutoConfigGrid()
        {
        }

        /// <summary>
        /// Adds one grid column for each config entry that has a type, a name and a title; an entry
        /// missing any of the three is skipped. The type string must be exactly one character, such
        /// as "D", or char.Parse throws. Columns already in the collection are kept, so these are
        /// added after any declared in markup.
        /// </summary>
        protected virtual void BuildColumnsFromConfig()
        {
            int iColumnCount = m_gcGridConfig.Columns.Count;
            
            for( int iCurrCol = 0; iCurrCol < iColumnCount; iCurrCol++)
            {
                CConfigReader.CGridColumn gcConfigColumn = 
                    (CConfigReader.CGridColumn)m_gcGridConfig.Columns[iCurrCol];


                if ( gcConfigColumn.sFieldType != "" 
                    && gcConfigColumn.sNameID != "" 
                    && gcConfigColumn.sTitle != "" )
                {
                    CSimpleGridColumn SimpleGridCol = new CSimpleGridColumn();
                    SimpleGridCol.Field = gcConfigColumn.sNameID;
                    SimpleGridCol.Title = gcConfigColumn.sTitle;
                    SimpleGridCol.Type = char.Parse(gcConfigColumn.sFieldType);
                    Columns.Add(SimpleGridCol);
                }

           }
        }

        /// <summary>
        /// Example: SQL "NAME FROM EMP" with no extra criteria and filter "DEPT=1" gives "SELECT
        /// NAME FROM EMP WHERE DEPT=1", followed by the ORDER BY part. The filter always follows
        /// WHERE or AND, so it has to be a non-empty condition.
        /// </summary>
        protected virtual void BuildDataSource()
        {
            CStringBuilderSQL sbSQL = new CStringBuilderSQL();

            sbSQL.Append("SELECT ");
            sbSQL.Append(m_gcGridConfig.sSQL);
            
            if (m_gcGridConfig.sAdditionalCritieria != null)
            {
                sbSQL.Append(" WHERE");
                sbSQL.Append(m_gcGridConfig.sAdditionalCritieria);

                sbSQL.Append(" AND ");
            }
            else
            {
                sbSQL.Append(" WHERE ");
            }

            sbSQL.Append(Filter);

            sbSQL.Append(" ORDER BY ", m_gcGridConfig.sOrderBy);

            object SessionToken = ((CPage)Page).GetSessionToken();
            string sXMLData = CDataWrapper.ExecuteQuery((string)sbSQL, SessionToken);
            Datasource = new CDataTable(sXMLData);
        }

        /// <summary>
        /// The order matters: the base binding throws on a null Datasource and copies it into the
        /// session, so the columns and data must be built first.
        /// </summary>
        protected override void OnDataBinding( EventArgs eArgs )
        {
            if( m_gcGridConfig == null )
            {
                throw (new Exception("You must specify a CConfigReader.CGridConfig before calling the DataBind method"));
            }
            else
            {
                BuildColumnsFromConfig();
                BuildDataSource();
                base.OnDataBinding(eArgs);
            }
			}
		}
    }
