using System;
using System.Collections;
using System.Configuration;
using System.Text;
using System.Xml;
using System.Data;

using Privotia.Shared;

namespace webservicesUI.classes
{
	//************************************************************************************
	// CConfigReader
	//
	//	This class is used by most pages to load the proper view.  It is responsible for 
	//	reading the configuration settings for a particular view from the Xml file to make
	//	sure we are rendering the correct table to display those settings in.
	//
	//************************************************************************************
	[Serializable] 
	public class CConfigReader
	{
		// Class Definition
		//
		//	This class contains the data on what a the configuration file looks like.
		//

		string m_sXMLViewConfig;
		string m_sXMLMenuConfig;

		public Hashtable View;							// Holds all of the Views
		public ArrayList Menu;							// Holds the Menu that will be displayed
		public int iGridPageSize;						// Stores the page size for grid control pagination
		public ArrayList alViewLookup;					// Holds the Views in order they are in the file

		//*****************************************************
		// CConfigReader Constructor
		//
		//	Parameter: 
		//		sXMLViewConfig - the name of the view xml file to read
		//		sXMLMenuConfig - the name of the menu xml file to read
		//	
		//	Provides object that reads the config file.
		//
		//*****************************************************
		public CConfigReader(string sXMLViewConfig, string sXMLMenuConfig)
		{
			View = new Hashtable();
			Menu = new ArrayList();

			// The PageSize app setting is required. A missing key throws on ToString, and a
			// non-numeric value throws in int.Parse.
			iGridPageSize = int.Parse(ConfigurationSettings.AppSettings["PageSize"].ToString());

			// Both configuration names are given without extension; ".bin" is always appended.
			m_sXMLViewConfig = sXMLViewConfig + ".bin";
			m_sXMLMenuConfig = sXMLMenuConfig + ".bin";

			//Parse the Config files
			ParseViewConfig();
			ParseMenuConfig();
		}
			
		protected string GetXmlFromEncodedFile( string sEncodedFilePath )
		{
			System.IO.FileStream oFile = System.IO.File.OpenRead( sEncodedFilePath );
			// The file length is cast to int, so the whole file is held in one buffer.
			int iFileLength = (int) oFile.Length;

			// [!!] The CRYPTOGRAPHY sections of the .NET Framework require fixed length buffers
			//		or it will fail to decrypt the buffer at the end
			byte[] baFileBuffer = new byte[ iFileLength ];

			// avoid excess copies!  no need to copy into intermediate bufers
			oFile.Read( baFileBuffer, 0, iFileLength );
			oFile.Close();

			// The whole file is read as UTF-8 text before it is passed to CEncryption.Decrypt.
			string sEncryptedDataFromFile = System.Text.Encoding.UTF8.GetString(baFileBuffer);
			return CEncryption.Decrypt( sEncryptedDataFromFile );
		}

		//*****************************************************
		// ParseViewConfig
		//
		//	Parameter: None
		//	
		//	Parses the View Config xml file into a Hashtable.
		//
		//*****************************************************
		protected void ParseViewConfig()
		{
			alViewLookup = new ArrayList();

			string sDecryptedXml = GetXmlFromEncodedFile(m_sXMLViewConfig);
			CNorleraXmlTextReader xmlFltr = new CNorleraXmlTextReader(sDecryptedXml);
			xmlFltr.WhitespaceHandling = WhitespaceHandling.None;
		
			while (xmlFltr.Read())
			{
				if (xmlFltr.Name == "VIEW" && xmlFltr.NodeType == XmlNodeType.Element)
				{
					// ReadOuterXml leaves the reader on the node after the VIEW it consumed. If
					// that node is another VIEW start tag, the loop handles it without an extra
					// Read. Any other node gets one Read, and the loop ends once the name is no
					// longer VIEW.
					while (xmlFltr.Name == "VIEW")
					{
						if (xmlFltr.NodeType == XmlNodeType.Element)
						{
							// Build view lookups for security
							alViewLookup.Add(new CViewSecurity(Privotia.Shared.TRACKIT_ID.Parse(xmlFltr["SECURITY"]), xmlFltr["ID"].ToString()));
						}

						// Hashtable.Add throws on a duplicate or missing ID, so every VIEW needs a
						// unique ID attribute.
						View.Add(xmlFltr["ID"], new CViewConfig(xmlFltr.ReadOuterXml()));

						if (xmlFltr.NodeType != XmlNodeType.Element)
						{
							xmlFltr.Read();
						}
					}
				}
			}
			xmlFltr.Close();
		}

		//*****************************************************
		// ParseMenuConfig
		//
		//	Parameter: None
		//	
		//	Description: Parses the Menu Config xml file into a 
		//	Arraylist.
		//
		//*****************************************************
		protected void ParseMenuConfig()
		{
			string sDecryptedXml = GetXmlFromEncodedFile(m_sXMLMenuConfig);
			CNorleraXmlTextReader xmlFltr = new CNorleraXmlTextReader(sDecryptedXml);
			
			// Skips any declaration or prolog, so the loop starts at the root element.
			xmlFltr.MoveToContent();

			while (xmlFltr.Read())
			{
				if (xmlFltr.Name == "MENU_GROUP" && xmlFltr.NodeType == XmlNodeType.Element)
				{
					// Each MENU_GROUP element is passed whole to CMenuConfig, and ReadOuterXml
					// moves the reader past it.
					Menu.Add(new CMenuConfig(xmlFltr.ReadOuterXml()));
				}
			}
			xmlFltr.Close();
		}

		//
		// public class CViewSecurity
		//
		//	Stores the information for looking up
		//
		//
		public class CViewSecurity
		{
			public TRACKIT_ID tidSecurty;
			public string sView;

			public CViewSecurity(TRACKIT_ID tidSecurity, string sView)
			{
				this.tidSecurty = tidSecurity; 
				this.sView = sView; 
			}
		}

		//
		// public class CViewConfig
		//
		//	This controls the configuration settings for the entire View.  This includes
		//	the datagrid, toolbar, form, and tab controls.
		//
		[Serializable]
		public class CViewConfig
		{
			//
			// Public Properties
			//
			public string sName;
			public string sSecurity;
			public string sLinkType;
			public CGridConfig Grid;
			public CToolBarConfig Toolbar;
			public CFormConfig Form;
			public CTabsConfig Tabs;

			public CViewConfig(string sXml)
			{
				CNorleraXmlTextReader xmlFltr = new CNorleraXmlTextReader(sXml);
				xmlFltr.WhitespaceHandling = WhitespaceHandling.None;
				xmlFltr.Read();

				// get the name from the xml, this shouldn't change. (E.G. "CLIENT")
				sName  = xmlFltr["ID"];
				sLinkType  = xmlFltr["LINKTYPE"];

				sSecurity  = xmlFltr["SECURITY"];

				// Moves from the VIEW element onto its first child, the grid element.
				xmlFltr.Read();

				// The four ReadOuterXml calls take consecutive sibling elements, so the children
				// of VIEW must come in the order grid, toolbar, form, tabs. Whitespace nodes are
				// skipped here, so they do not shift this order.
				Grid = new CGridConfig(xmlFltr.ReadOuterXml());
				Toolbar = new CToolBarConfig(xmlFltr.ReadOuterXml());
				Form = new CFormConfig(xmlFltr.ReadOuterXml());
				Tabs = new CTabsConfig(xmlFltr.ReadOuterXml());

				xmlFltr.Close();
			}
		}

		//
		// public class CGridConfig
		//
		//	This controls how the DataGrid for this View gets configured including what
		//	SQL to use when generating the DataSet.
		//
		[Serializable] 
		public class CGridConfig
		{
			//
			// Public Properties
			//
			public string sEncrypted;
			public string sSQL;
			public string sSrc;
			public string sRows;
			public string sTable;
			public string sOrderBy;
			public bool bCriteria;
			public string sLimitedAccess;	// If a user has limited access and is never assigned to any projects/tasks he can't browse to his own timesheet because it doesn't exist yet, and he gets no record counter to create a new one. A limited access column allows getting around this.
			public ArrayList Columns;
			public string sExtraJoin;
			public string sAdditionalCritieria;
			public string sLimitedAccessJoin;
			protected CFilterConfig m_fcFilterConfig;

			public CFilterConfig FilterConfig
			{
				get{ return m_fcFilterConfig; }
			}

			public CGridConfig(string sXml)
			{
				m_fcFilterConfig = null;

				CNorleraXmlTextReader xmlFltr = new CNorleraXmlTextReader(sXml);
				xmlFltr.WhitespaceHandling = WhitespaceHandling.None;

				xmlFltr.Read();

				// ENCRYPTED defaults to an empty string, while the other grid attributes stay null
				// when absent.
				if(xmlFltr["ENCRYPTED"] != null)
				{
					sEncrypted  = xmlFltr["ENCRYPTED"];
				}
				else
				{
					sEncrypted = "";
				}

				sSrc = xmlFltr["SRC"];
				sRows = xmlFltr["ROWS"];
				sTable = xmlFltr["TABLE"];
				sOrderBy = xmlFltr["ORDERBY"];
				sLimitedAccess = xmlFltr["LIMITEDACCESS"];
				sLimitedAccessJoin = xmlFltr["LIMITEDACCESSJOIN"];	// LIMITEDACCESSJOIN filters by foreign keys AND LIMITEDACCESS on the things not included in the main table. If you don't fill this, limited access will give you problems on the table.
				sExtraJoin = xmlFltr["EXTRAJOIN"];					// EXTRAJOIN joins together extra tables without the need for it be used in the limited access functions
				sAdditionalCritieria = xmlFltr["ADDITIONALCRITERIA"];	// additional criteria to be added when a "WHERE" is used in the main query.

				Columns = new ArrayList();

				// Reads forward until the COLUMNS element. The loop also stops at the first
				// non-element node or at end of input.
				while(!xmlFltr.EOF && xmlFltr.Read() && (xmlFltr.Name != "COLUMNS" && xmlFltr.NodeType == XmlNodeType.Element))
				{}

				if (!xmlFltr.EOF && xmlFltr.Name == "COLUMNS")
				{
					sSQL = generateSQL(sTable,xmlFltr.ReadOuterXml());
				}
				// If there was no COLUMNS element, sSQL is still null here, and the result is only
				// a space followed by sExtraJoin.
				if (sSQL == null)
				{
					sSQL = sSQL + " " +sExtraJoin;
				}

				// Only checked right after COLUMNS has been consumed, so FILTERS must be the
				// element that directly follows COLUMNS.
				if(!xmlFltr.EOF && xmlFltr.Name == "FILTERS")
				{
					m_fcFilterConfig = new CFilterConfig(xmlFltr.ReadOuterXml());
				}

				xmlFltr.Close();
			}

			private string generateSQL(string sTableName, string sXml)
			{
				CNorleraXmlTextReader xmlFltr = new CNorleraXmlTextReader(sXml);
				xmlFltr.WhitespaceHandling = WhitespaceHandling.None;

				xmlFltr.Read();

				CStringBuilderSQL strbSelect = new CStringBuilderSQL();
				CStringBuilderSQL strbTable = new CStringBuilderSQL();
				CStringBuilderSQL strbCriteria = new CStringBuilderSQL();
				CStringBuilderSQL strbSQL = new CStringBuilderSQL();

				strbTable.Append(" FROM ");
				strbTable.Append(sTable);
				
				strbSelect.Append(" ");
				strbSelect.Append(sTable);
				strbSelect.Append(".");
				strbSelect.Append("ID");
				strbSelect.Append(" AS ID,");

				strbCriteria.Append(" WHERE");

				// Add a blank column for browse by tasks
				Columns.Add(new CGridColumn("","",""));

				// The loop stops at the first node not named COLUMN, such as the closing COLUMNS
				// tag.
				while(xmlFltr.Read() && xmlFltr.Name == "COLUMN")
				{					
					// Custom fields
					if(xmlFltr["CUSTOM"] != null)
					{
						Columns.Add(new CGridColumn("<"+xmlFltr["CUSTOM"]+">", xmlFltr["TYPE"], xmlFltr["NAMEID"]));
					}
					else
					{
						Columns.Add(new CGridColumn(xmlFltr["TITLE"], xmlFltr["TYPE"], xmlFltr["NAMEID"]));
					}

					// store the variables
					string sGridNameID = null;
					string sField = null;
					string sDisplayTable = null;
					string sDisplayField = null;
					string sSQL = null;
					string sCriteriaField = null;
					string sCriteriaValue = null;
					string sTable = null;

					// NAMEID is required on every column; ToString on a missing attribute throws.
					// The value becomes the quoted column alias.
					sGridNameID = xmlFltr["NAMEID"].ToString();
					sTable = xmlFltr["TABLE"];
					sField = xmlFltr["FIELD"];

					// Check for extra attributes specifying how
					// the grid should be populated

					if(xmlFltr["DISPLAYTABLE"] != null)
					{
						sDisplayTable  = xmlFltr["DISPLAYTABLE"];
					}

					if(xmlFltr["DISPLAYFIELD"] != null)
					{
						sDisplayField  = xmlFltr["DISPLAYFIELD"];
					}

					if(xmlFltr["SQL"] != null)
					{
						sSQL = xmlFltr["SQL"];
					}

					if(xmlFltr["CRITERIAVALUE"] != null && xmlFltr["CRITERIAFIELD"] != null)
					{
						sCriteriaValue = xmlFltr["CRITERIAVALUE"];
						sCriteriaField = xmlFltr["CRITERIAFIELD"];
					}

					// If using "view as" to specify the grid column 
					// SQL, use it
					if(sSQL != null)
					{
						strbSelect.Append(" ");
						strbSelect.Append(sSQL);
						strbSelect.Append(" AS '");
						strbSelect.Append(sGridNameID);
						strbSelect.Append("'");
					}
					else
					{
						// If the column is a foreign key use that table to populate
						// the grid (e.g. USER gets this position)
						if(xmlFltr["DISPLAYFIELD"] != null)
						{
							// Trim varchar's that are not NULL
							if(xmlFltr["TYPE"].ToString() == "A")
							{
								strbSelect.Append(" RTRIM(");
							}

							strbSelect.Append(sDisplayTable);
							strbSelect.Append(".");
							strbSelect.Append(sDisplayField);

							if(xmlFltr["TYPE"].ToString() == "A")
							{
								strbSelect.Append(")");
							}

							strbSelect.Append(" AS '");
							strbSelect.Append(sGridNameID);
							strbSelect.Append("'");
						}
						else
						{
							// Trim varchar's that are not NULL
							if(xmlFltr["TYPE"].ToString() == "A")
							{
								strbSelect.Append(" RTRIM(");
							}

							strbSelect.Append(sTableName);
							strbSelect.Append(".");
							strbSelect.Append(sField);

							if(xmlFltr["TYPE"].ToString() == "A")
							{
								strbSelect.Append(")");
							}

							strbSelect.Append(" AS '");
							strbSelect.Append(sGridNameID);
							strbSelect.Append("'");
						}
					}

					strbSelect.Append(",");

					// The column's TABLE, when given, is written before DISPLAYTABLE. For example,
					// TABLE="USERS" with DISPLAYTABLE="U" and FIELD="USERID" gives " INNER JOIN
					// USERS U ON <grid table>.USERID = U.ID".
					if(xmlFltr["DISPLAYTABLE"] != null)
					{
						strbTable.Append(" INNER JOIN ");
						if (sTable != null)
						{
							strbTable.Append(sTable);
							strbTable.Append(" ");
						}
						strbTable.Append(sDisplayTable);
						strbTable.Append(" ON ");
						strbTable.Append(sTableName);
						strbTable.Append(".");
						strbTable.Append(sField);
						strbTable.Append(" = ");
						strbTable.Append(sDisplayTable);
						strbTable.Append(".");
						strbTable.Append("ID");
					}

					// Criteria are only added when both CRITERIAFIELD and CRITERIAVALUE are
					// present. The value is inserted as written, without quoting.
					if(sCriteriaValue != null && sCriteriaField != null)
					{
						if(bCriteria)
						{
							strbCriteria.Append(" AND");
						}
						strbCriteria.Append(" ");
						strbCriteria.Append(sCriteriaField);
						strbCriteria.Append("=");						
						strbCriteria.Append(sCriteriaValue);
						bCriteria = true;
					}
				}
			
				// Drops the trailing comma left by the last column. For example, " T.ID AS ID,
				// RTRIM(T.NAME) AS 'NAME'," becomes " T.ID AS ID, RTRIM(T.NAME) AS 'NAME'". With
				// no COLUMN elements, it is the comma after "AS ID" that is removed.
				strbSQL.Append(strbSelect.ToString().Remove(strbSelect.ToString().Length - 1,1));
				strbSQL.Append((string)strbTable);
				strbSQL.Append(" " + sExtraJoin);

				if(bCriteria)
				{
					strbSQL.Append((string)strbCriteria);
					if(sAdditionalCritieria != null && sAdditionalCritieria != "")
					{
						strbSQL.Append(" AND ");
						strbSQL.Append(sAdditionalCritieria);
					}
				}
				else if(sAdditionalCritieria != null && sAdditionalCritieria != "")
				{
					bCriteria = true;
					strbSQL.Append(" WHERE ");
					strbSQL.Append(sAdditionalCritieria);
				}
				xmlFltr.Close();
				return (string)strbSQL;
				}
		}
		//
		// public class CGridColumn
		//
		//	This handles storing what a particular column's data should be in the
		//	Datagrid.
		//	
		public class CGridColumn
		{
			public string sFieldType;
			public string sTitle;
			public string sNameID;

			public CGridColumn(string sTitle, string sFieldType, string sNameID)
			{
				this.sFieldType = sFieldType; 
				this.sTitle = sTitle; 
				this.sNameID = sNameID; 
			}
		}

		public class CFilterConfig
		{
			protected ArrayList m_alBasicFilters;
			protected CAdvancedFilter m_afAdvancedFilter;

			public CFilterConfig(string sXml)
			{
				m_alBasicFilters = new ArrayList(5);
				CNorleraXmlTextReader xtr = new CNorleraXmlTextReader(sXml);
				xtr.WhitespaceHandling = WhitespaceHandling.None;
				while(xtr.Read())
				{
					if (xtr.NodeType == XmlNodeType.Element && xtr.Name == "BASIC")
					{
						xtr.Read();
						// Stays inside BASIC while on SELECT nodes. Start tags are parsed; any
						// other SELECT node, such as an end tag, is stepped over with Read. The
						// loop ends at the closing BASIC tag.
						while (xtr.Name == "SELECT")
						{
							if (xtr.NodeType == XmlNodeType.Element && xtr.Name == "SELECT")
							{
								CBasicFilter bf = new CBasicFilter(xtr.ReadOuterXml());
								m_alBasicFilters.Add(bf);
							}
							else
							{
								xtr.Read();
							}

						}
					}

					// After BASIC has been handled, the reader may already be on ADVANCED, so it
					// is tested in the same pass.
					if (xtr.NodeType == XmlNodeType.Element && xtr.Name == "ADVANCED")
					{
						m_afAdvancedFilter = new CAdvancedFilter(xtr.ReadOuterXml());
					}
				}
				xtr.Close();
			}

			public ArrayList BasicFilters
			{
				get{ return m_alBasicFilters;}
			}

			public CAdvancedFilter AdvancedFilter
			{
				get{ return m_afAdvancedFilter;}
			}
		}

		public class CBasicFilter
		{
			protected string m_sID;
			protected string m_sName;
			protected string m_sSQL;
			protected string m_sFilterField;
			protected ArrayList m_alChoices;
			protected bool m_bFilterByNone; // filter this filter by the none option (example assumes security filter was none and -1 was the choice, you would want server to display ALL).

			public CBasicFilter(string sXml)
			{
				m_alChoices = new ArrayList(10);
				bool bReprocess = false;
				CNorleraXmlTextReader xtr = new CNorleraXmlTextReader(sXml);
				while (bReprocess || xtr.Read())
				{
					if (bReprocess)
					{
						bReprocess = false;
					}

					if (xtr.NodeType == XmlNodeType.Element && xtr.Name == "SELECT")
					{
						// RETURN: Select Node
						// CHILD: Option nodes
						m_sID = xtr["ID"];
						m_sName = xtr["NAME"];
						m_sSQL = xtr["SQL"];
						m_sFilterField = xtr["FILTERFIELD"];
						// Handle filterbynone
						string sFilterByNone = xtr["FILTERBYNONE"];
						m_bFilterByNone = false;
						// Only the exact lower-case string "true" enables FilterByNone. Any other
						// value or a missing attribute leaves it false.
						if (sFilterByNone == "true")
						{
							m_bFilterByNone = true;
						}

						// ReadInnerXml moves the reader past the SELECT element; its OPTION
						// children are parsed with a separate reader.
						string sChoicesXML = xtr.ReadInnerXml().Trim();
						if (sChoicesXML != "")
						{
							// Process choices
							CNorleraXmlTextReader xtrChoices = new CNorleraXmlTextReader(sChoicesXML);
							while (xtrChoices.Read())
							{
								if (xtrChoices.NodeType == XmlNodeType.Element && xtrChoices.Name == "OPTION")
								{
									CBasicFilterChoice bfc = new CBasicFilterChoice();
									bfc.Text = xtrChoices["TEXT"];
									bfc.Value = xtrChoices["VALUE"];
									m_alChoices.Add(bfc);
								}
							}
							xtrChoices.Close();
						}
					}
				}
				xtr.Close();
			}

			public string ID
			{
				get{ return m_sID;}
				set{ m_sID = value;}
			}

			public string Name
			{
				get{ return m_sName;}
				set{ m_sName = value;}
			}

			public string SQL
			{
				get{ return m_sSQL;}
				set{ m_sSQL = value;}
			}

			public string FilterField
			{
				get{ return m_sFilterField;}
				set{ m_sFilterField = value;}
			}

			public ArrayList Choices
			{
				get{ return m_alChoices;}
			}

			public bool FilterByNone
			{
				get{ return m_bFilterByNone;}
				set{ m_bFilterByNone = value;}
			}
		}

		public class CBasicFilterChoice
		{
			protected string m_sValue;
			protected string m_sText;
			
			public CBasicFilterChoice(){}

			public string Value
			{
				get{ return m_sValue;}
				set{ m_sValue = value;}
			}

			public string Text
			{
				get{ return m_sText;}
				set{ m_sText = value;}
			}
		}
		
		public class CAdvancedFilter
		{
			protected string m_sName;
			protected string m_sType;
			protected string m_sSQLField;
			protected string m_sColumn;

			public CAdvancedFilter(string sXml)
			{
				CNorleraXmlTextReader xtr = new CNorleraXmlTextReader(sXml);
				// Attributes come from the first node read, which must be the ADVANCED element
				// itself.
				if(xtr.Read())
				{
					m_sName = xtr["NAME"];
					m_sType = xtr["TYPE"];
					m_sSQLField = xtr["FILTERFIELD"];
					m_sColumn = xtr["COLUMN"];
				}
				xtr.Close();
			}

			public string Name
			{
				get{ return m_sName;}
				set{ m_sName = value;}
			}

			public string Type
			{
				get{ return m_sType;}
				set{ m_sType = value;}
			}

			public string SQLField
			{
				get{ return m_sSQLField;}
				set{ m_sSQLField = value;}
			}

			public string Column
			{
				get{ return m_sColumn;}
				set{ m_sColumn = value;}
			}
		}

		//
		// public class CToolBarConfig
		//
		//	This controls the configuration of the Toolbar for a particular View.
		//
		[Serializable]
		public class CToolBarConfig
		{
			//
			// Public Properties

			public string sSrc;
			public string sRows;
			public string sFrameBorder;
			public string sScrolling;
			public bool bSave;
			public bool bNew;
			public bool bDelete;
			public bool bApprove;
			public bool bReject;
			public bool bApproveByException;
			public bool bAssign;
			public bool bUnassign;
			public bool bFilter;
			public bool bCopy;
			public bool bCustomField;

			public CToolBarConfig(string sXml)
			{
				CNorleraXmlTextReader xmlFltr = new CNorleraXmlTextReader(sXml);
				xmlFltr.WhitespaceHandling = WhitespaceHandling.None;
				xmlFltr.Read();

				//store the public variables
				sSrc = xmlFltr["SRC"];
				sRows = xmlFltr["ROWS"];
				sFrameBorder = xmlFltr["FRAMEBORDER"];
				sScrolling = xmlFltr["SCROLLING"];

				
				// The button flags are attributes of the toolbar's first child element, not of the
				// toolbar element.
				xmlFltr.Read();

				// bool.Parse throws when an attribute is missing or is not "true"/"false"
				// (case-insensitive), so these nine are required.
				bApprove  = bool.Parse(xmlFltr["APPROVE"]);
				bApproveByException  = bool.Parse(xmlFltr["APPROVEBYEXCEPTION"]);
				bAssign  = bool.Parse(xmlFltr["ASSIGN"]);
				bDelete  = bool.Parse(xmlFltr["DELETE"]);
				bNew  = bool.Parse(xmlFltr["NEW"]);
				bReject  = bool.Parse(xmlFltr["REJECT"]);
				bSave  = bool.Parse(xmlFltr["SAVE"]);
				bUnassign  = bool.Parse(xmlFltr["UNASSIGN"]);
				bFilter  = bool.Parse(xmlFltr["FILTER"]);
				// COPY and CUSTOMFIELD are optional and stay false when absent.
				if (xmlFltr["COPY"] != null)
				{
					bCopy  = bool.Parse(xmlFltr["COPY"]);
				}

				if (xmlFltr["CUSTOMFIELD"] != null)
				{
					bCustomField  = bool.Parse(xmlFltr["CUSTOMFIELD"]);
				}


				xmlFltr.Close();
			}
		}

		//
		// public class CFormConfig
		//
		//	This controls the configuration of the detail FORM for a
		//	particular View.
		//
		[Serializable]
		public class CFormConfig
		{
			public string sSrc;
			public string sRows;
			public string sTableName;
			public string sGetInfoMethod;
			public Hashtable wcDropDownList;
			public string sDeleteMethod;
			public string sGetInfoXmlElement;
			public string sCopyMethod;

			public CFormConfig(string sXml)
			{
				CNorleraXmlTextReader xmlFltr = new CNorleraXmlTextReader(sXml);
				xmlFltr.WhitespaceHandling = WhitespaceHandling.None;
				xmlFltr.Read();

				sSrc  = xmlFltr["SRC"];
				sRows  = xmlFltr["ROWS"];
				sTableName  = xmlFltr["TABLE"];
				sGetInfoMethod  = xmlFltr["GETINFOMETHOD"];
				sDeleteMethod = xmlFltr["DELETEMETHOD"];
				sGetInfoXmlElement = xmlFltr["GETINFOXMLELEMENT"];
				sCopyMethod = xmlFltr["COPYMETHOD"];
				


				xmlFltr.Close();
			}
		}

		//
		// public class CTabsConfig
		//
		//	This controls the configuration for the tabs of a particular View
		//
		[Serializable] 
		public class CTabsConfig
		{
			public string sSrc;
			public string sRows;
			public string sScrolling;

			protected bool m_bData;
			protected bool m_bAdvanced;
			protected bool m_bNotesAndRisks;
			protected bool m_bPhoneNumbers;
			protected bool m_bAddresses;
			protected bool m_bMatrixApproval;

			public bool Data
			{
				get{ return m_bData;}
				set{ m_bData = value;}
			}

			public bool Advanced
			{
				get{ return m_bAdvanced;}
				set{ m_bAdvanced = value;}
			}

			public bool NotesAndRisks
			{
				get{ return m_bNotesAndRisks;}
				set{ m_bNotesAndRisks = value;}
			}

			public bool PhoneNumbers
			{
				get{ return m_bPhoneNumbers;}
				set{ m_bPhoneNumbers = value;}
			}

			public bool Addresses
			{
				get{ return m_bAddresses;}
				set{ m_bAddresses = value;}
			}

			public bool MatrixApproval
			{
				get{ return m_bMatrixApproval;}
				set{ m_bMatrixApproval = value;}
			}



			//
			// Constructor
			//
			public CTabsConfig(string sXml)
			{
				CNorleraXmlTextReader xmlFltr = new CNorleraXmlTextReader(sXml);
				xmlFltr.WhitespaceHandling = WhitespaceHandling.None;
				xmlFltr.Read();

				sSrc  = xmlFltr["SRC"];
				sRows  = xmlFltr["ROWS"];
				sScrolling = xmlFltr["SCROLLING"];
				
				// The tab flags are attributes of the first child element. All six are required by
				// bool.Parse.
				xmlFltr.Read();

				m_bData  = bool.Parse(xmlFltr["DATA"]);
				m_bAdvanced  = bool.Parse(xmlFltr["ADVANCED"]);
				m_bNotesAndRisks  = bool.Parse(xmlFltr["NOTESANDRISKS"]);
				m_bPhoneNumbers  = bool.Parse(xmlFltr["PHONENUMBERS"]);
				m_bAddresses  = bool.Parse(xmlFltr["ADDRESSES"]);
				m_bMatrixApproval = bool.Parse(xmlFltr["MATRIXAPPROVAL"]);

				xmlFltr.Close();
			}
		}

		//
		// public class CMenuConfig
		//
		//	This is used to control the menus that are used by the framework
		//	pages.
		//
		[Serializable]
		public class CMenuConfig
		{
			public ArrayList arrMenuGroup = null;
			public string sGroupID;
			public string sText;

			public CMenuConfig(string sXml)
			{
				CNorleraXmlTextReader xmlFltr = new CNorleraXmlTextReader(sXml);
				xmlFltr.WhitespaceHandling = WhitespaceHandling.None;

				arrMenuGroup = new ArrayList();
				MenuGroup group = null;

				while(xmlFltr.Read())
				{
					// An entry is added for every node whose name is not WSCONFIG, including end
					// tags. Entries from nodes that match neither branch keep null fields.
					if(xmlFltr.Name != "WSCONFIG")
					{
						group = new MenuGroup();
						if(xmlFltr.NodeType == XmlNodeType.Element && xmlFltr.Name == "MENU_GROUP" && xmlFltr.HasAttributes)
						{
							// Attributes are taken by position: the first is the group ID and the
							// second is the text. Attribute order in the file matters.
							sGroupID = xmlFltr.GetAttribute(0);
							sText = xmlFltr.GetAttribute(1);
							group.sGroupID = sGroupID;
							// Steps onto the node after MENU_GROUP, so an IMAGE that follows
							// directly is filled into the same entry.
							xmlFltr.Read();
						}
						if(xmlFltr.NodeType == XmlNodeType.Element && xmlFltr.Name == "IMAGE" && xmlFltr.HasAttributes)
						{
							group.sGroupID = sGroupID;
							// The IMAGE attributes are also taken by position, in the order image
							// path, label, link.
							group.sImagePath = xmlFltr.GetAttribute(0);
							group.sLable = xmlFltr.GetAttribute(1);
							group.sLink = xmlFltr.GetAttribute(2);
						}
						arrMenuGroup.Add(group);
					}					
				}
				xmlFltr.Close();		
			}

			public class MenuGroup
			{
				public string sGroupID;
				public string sText;
				public string sImagePath;
				public string sLable;
				public string sLink;

				public MenuGroup(){}
			}
		}
	}
}
