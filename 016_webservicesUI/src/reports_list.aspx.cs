	/*
	 * Renders the reports of one folder as an HTML table inside phReportList while the page
	 * initializes. BuildReportList needs a FolderID query value that is non-empty, allowed by the
	 * current security and parseable as a long. It then queries the non-folder reports under that
	 * parent whose PARAMETER contains TPA. Names and descriptions go through terminology
	 * substitution and are sorted by name. Each one becomes a row whose click and double-click
	 * scripts select or open the report when the user has access to its ID, or raise an
	 * access-denied alert otherwise.
	 */
	namespace webservicesUI
	{
		using System;
		using System.Data;
		using System.Globalization;
		using System.Web;
		using System.Web.UI;
		using System.Web.UI.WebControls;
		using System.Web.UI.HtmlControls;
		using Privotia;
		using Privotia.Shared;

        /// <summary>
        /// Uses m_esCurrentSecurity and m_objSessionToken, which it inherits from CPage rather than
        /// declaring.
        /// </summary>
        public class reports_list : classes.CPage
        {
            #region Web Form Declaration

	        /// <summary>
	        /// The posted value is copied back on every request, so the client's access flag
	        /// survives postbacks.
	        /// </summary>
	        protected System.Web.UI.HtmlControls.HtmlInputHidden hdnAccess;
	        protected System.Web.UI.WebControls.PlaceHolder phReportList;

			#endregion

        	
            #region Class Methods
	        /// <summary>
	        /// Any exception is caught and discarded, so the placeholder keeps whatever markup had
	        /// been added before the failure.
	        /// </summary>
	        protected void BuildReportList()
            {

                try
                {
                    long lFolderID;
                    // The checks run in order: present, non-empty, access granted, then numeric.
                    // Because lFolderID is used only after TryParse succeeds, the SQL gets a plain
                    // invariant number, e.g. "42" becomes "PARENT=42".
                    if (Request.QueryString["FolderID"] != null && Request.QueryString["FolderID"] != "" && m_esCurrentSecurity.HasAccess(TRACKIT_ID.Parse(Request.QueryString["FolderID"])) && long.TryParse(Request.QueryString["FolderID"], NumberStyles.Integer, CultureInfo.InvariantCulture, out lFolderID))
					{
                        classes.CDataTable dtReports = new classes.CDataTable(
							classes.CDataWrapper.ExecuteQuery("SELECT ID, NAME, [DESC] FROM REPORT WHERE PARAMETER LIKE '%TPA%' AND PARENT=" + lFolderID.ToString(CultureInfo.InvariantCulture) + " AND FOLDER='F'", m_objSessionToken)
						);

						// Substitution is done in place before sorting, so the order below follows
						// the substituted names.
						for (int i = 0; i < dtReports.Rows.Count; i++)
						{
							DataRow drCurrent = dtReports.Rows[i];
							drCurrent["NAME"] = classes.CCustomTerminology.EmbedTerminology(drCurrent["NAME"].ToString());
							drCurrent["DESC"] = classes.CCustomTerminology.EmbedTerminology(drCurrent["DESC"].ToString());
                        }
						
                        phReportList.Controls.Add(new LiteralControl("<TABLE cellspacing='1' cellpadding='1' border='0' width='100%'><TR class='columnHeader'><TD class='columnHeader' colspan=2>"));
                        phReportList.Controls.Add(new LiteralControl("\tReport Name"));
                        phReportList.Controls.Add(new LiteralControl("</TD><TD class='columnHeader' colspan=2>"));
						phReportList.Controls.Add(new LiteralControl("\tDescription"));
                        phReportList.Controls.Add(new LiteralControl("</TD></TR>"));


                        // An empty filter selects every row, and they are returned in ascending
                        // NAME order.
                        DataRow[] drRows = dtReports.Select(string.Empty, "NAME ASC");
                        CStringBuilderEx strReportList = new CStringBuilderEx();

						for(int i = 0;i < drRows.Length;i++)
						{
							DataRow drTemp = drRows[i];
                            string sID = drTemp["ID"].ToString();
							// Name and description are HTML-encoded for display. sClientScriptName
							// also backslash-escapes apostrophes so the name fits inside the
							// single-quoted script arguments.
							string sWebName = System.Web.HttpUtility.HtmlEncode(drTemp["NAME"].ToString());
							string sClientScriptName = sWebName.Replace("'", "\\'");
							string sDescription =  System.Web.HttpUtility.HtmlEncode(drTemp["DESC"].ToString());

							strReportList.Append("<TR><TD width=\"5%\"><IMG SRC='images/ReportExplorer/report.GIF'  ondblclick=\"");

							// Permission is checked per report ID. Allowed rows open the report on
							// double-click and pass 'true' to SelectReport; denied rows show the
							// alert and pass 'false'.
							if(m_esCurrentSecurity.HasAccess(TRACKIT_ID.Parse(sID)))
							{
								strReportList.Append("JavaScript:OpenReport('");
								strReportList.Append(sID);
								strReportList.Append("','");
								strReportList.Append(sClientScriptName);
								strReportList.Append("');\"></td><TD align=\"left\" NOWRAP ID='Report_");
								strReportList.Append(sID);
								strReportList.Append("' NAME='Report_");
								strReportList.Append(sID);
								strReportList.Append("' class='unselected'   onclick=\"javascript:EnableButton();SelectReport('");
								strReportList.Append(sID);
								strReportList.Append("','");
								strReportList.Append(sClientScriptName);
								strReportList.Append("','true'");
								strReportList.Append(");\"");
								strReportList.Append("ondblclick=\"JavaScript:OpenReport('");
								strReportList.Append(sID);
								strReportList.Append("','");
								strReportList.Append(sClientScriptName);
								strReportList.Append("');\">");
								
							}
							else
							{
								strReportList.Append("JavaScript:alert('");
								strReportList.Append("Access to this functionality or view has been denied. Please see your Track-IT administrator if you require access to this functionality or view.");
								strReportList.Append("');\"></td><TD align=\"left\" NOWRAP ID='Report_");
								strReportList.Append(sID);
								strReportList.Append("' NAME='Report_");
								strReportList.Append(sID);
								strReportList.Append("' class='unselected'  onclick=\"javascript:EnableButton();SelectReport('");
								strReportList.Append(sID);
								strReportList.Append("','");
								strReportList.Append(sClientScriptName);
								strReportList.Append("','false");
								strReportList.Append("');\"");
								strReportList.Append("ondblclick=\"javascript:alert('");
								strReportList.Append("Access to this functionality or view has been denied. Please see your Track-IT administrator if you require access to this functionality or view.");
								strReportList.Append("');\">");
							}

							
							strReportList.Append(sWebName);
							strReportList.Append("</TD><TD NOWRAP class='description'>");
							strReportList.Append(sDescription);
							strReportList.Append("</TD></TR>");

							// Each row becomes its own LiteralControl, and the builder is cleared
							// so it can be reused for the next row.
							phReportList.Controls.Add(new LiteralControl((string)strReportList));
							strReportList.Clear();
						}

                        // The table is closed only inside the folder branch, matching the header
                        // written above.
                        phReportList.Controls.Add(new LiteralControl("</TABLE>"));

                    }

                }

                catch (Exception)
                {
                }

            }


			/// <summary>
			/// OnInit
			/// </summary>
			protected override void OnInit(EventArgs e)
			{
				base.OnInit(e);
				InitializeComponent();
				// Because it runs from OnInit, the list is rebuilt from the database on every
				// request, postbacks included.
				BuildReportList();
				hdnAccess.Value = Request.Form["hdnAccess"];
			}
		
			#endregion

			#region Web Form Designer generated code
			/// <summary>
			/// Required method for Designer support - do not modify
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent()
			{    
				this.ID = "reports_list";
			}
			#endregion

			
		}
	}
