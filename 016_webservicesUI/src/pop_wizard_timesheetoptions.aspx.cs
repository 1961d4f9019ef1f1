	/*
	 * Shows the timesheet-options wizard step, with three checkboxes and a description filter, and
	 * stores the choices in the report XML kept in session. OnInit wires Next and Back client
	 * scripts that mark __EVENTTARGET, puts the report ID in a hidden field and, on the first
	 * request, resolves NP into the next page's URL. Page_Load saves the current values when Back
	 * was clicked, then restores earlier choices from session keys named after the control IDs.
	 * BuildReportXML records each control's state in session, replaces any earlier
	 * TIMESHEETOPTIONS element and closes the document only for "FINISH". Next pushes the current
	 * URL onto the session "PAGE" list, which OnPreRender reads to show or hide Back.
	 */
	namespace webservicesUI
	{
		using System;
		using System.Web;
		using System.Web.UI.WebControls;
		using System.Web.UI.HtmlControls;
		using System.Collections;
		using System.Web.UI;
		using Privotia;
		using Privotia.Shared;


		/// <summary>
		/// pop_wizard_timesheetoptions
		/// </summary>
		public class pop_wizard_timesheetoptions : classes.CPage
		{
			#region Web Form Declaration

			protected System.Web.UI.HtmlControls.HtmlInputHidden __EVENTTARGET;
			protected System.Web.UI.WebControls.Button cmdBack;
			/// <summary>
			/// Each checkbox becomes one T/F attribute in BuildReportXML: StopStart sets
			/// HIDESTARTSTOP, Errors sets ERRORSONLY and Overtime sets OVERTIMEONLY.
			/// </summary>
			protected System.Web.UI.WebControls.CheckBox chkRprtTimesheetOptionsStopStart;
			protected System.Web.UI.WebControls.CheckBox chkRprtTimesheetOptionsErrors;
			protected System.Web.UI.WebControls.CheckBox chkRprtTimesheetOptionsOvertime;
			protected System.Web.UI.WebControls.Label lblRprtTimesheetOptionsDescription;
			protected System.Web.UI.WebControls.TextBox txtRprtTimesheetOptionsDescription;
			protected webservicesUI.controls.CBackButton cmdRprtTimesheetOptionsCBackButton;
			protected System.Web.UI.WebControls.Button cmdRprtTimesheetOptionsFinish;
			protected System.Web.UI.WebControls.Button cmdRprtTimesheetOptionsNext;
			/// <summary>
			/// Next-page URL; an empty value makes this the last step, and OnPreRender then shows
			/// Finish instead of Next.
			/// </summary>
			protected System.Web.UI.HtmlControls.HtmlInputHidden hdnRprtTimesheetOptionsNext;
			protected System.Web.UI.HtmlControls.HtmlInputHidden hdnRprtTimesheetOptionsReportID;
			
			#endregion
			#region Member Variables
	
			private string m_sReportID;

			#endregion

			#region Event Handlers

			/// <summary>
			/// Page_Load
			/// </summary>
			private void Page_Load(object sender, System.EventArgs e)
			{
				// The Back button's client script writes this name into __EVENTTARGET. The current
				// choices are saved first, and "Next" leaves the XML unclosed.
				if (Request.Form["__EVENTTARGET"] == "cmdRprtTimesheetOptionsBack")
				{
					Session["REPORTXML"] = this.BuildReportXML("Next");
				}
				
				// Session keys are the control IDs, the same keys BuildReportXML passes to
				// SetReportVariablesToSession.
				if(Session[txtRprtTimesheetOptionsDescription.ID] != null)
				{
					txtRprtTimesheetOptionsDescription.Text = Session[txtRprtTimesheetOptionsDescription.ID].ToString();
				}

				// Only a stored "on" checks the box. A stored "off", or no value at all, leaves
				// the box as the markup set it.
				if(Session[chkRprtTimesheetOptionsStopStart.ID] != null && Session[chkRprtTimesheetOptionsStopStart.ID].ToString() == "on")
				{
					chkRprtTimesheetOptionsStopStart.Checked = true;
				}

				if(Session[chkRprtTimesheetOptionsErrors.ID] != null && Session[chkRprtTimesheetOptionsErrors.ID].ToString() == "on")
				{
					chkRprtTimesheetOptionsErrors.Checked = true;
				}

				if(Session[chkRprtTimesheetOptionsOvertime.ID] != null && Session[chkRprtTimesheetOptionsOvertime.ID].ToString() == "on")
				{
					chkRprtTimesheetOptionsOvertime.Checked = true;
				}
			}

			/// <summary>
			/// Handles the PreRender event and determines whether or not the 
			/// Back button is visible
			/// </summary>
			/// <param name="eArgs">The Event Arguments</param>
			override protected void OnPreRender(EventArgs eArgs)
			{
				ArrayList aryList = new ArrayList();

				// With no next page only Finish is shown, and otherwise only Next.
				if (hdnRprtTimesheetOptionsNext.Value == "")
				{
					cmdRprtTimesheetOptionsNext.Visible = false;
				}
				else
				{
					cmdRprtTimesheetOptionsFinish.Visible = false;
				}

				if(Session["PAGE"] != null)
				{
					if ( ((ArrayList)Session ["PAGE"]).Count > 0 )
					{
						aryList= (ArrayList)Session["PAGE"];
						string s = ((Uri)aryList[0]).AbsoluteUri;

						// Normalizes F=T to F=F so that the first stacked URL can equal this
						// page's URL when it is reloaded without the first-load flag.
						if(s.IndexOf("F=T", 0, s.Length) > 0)
						{
							s = s.Replace("F=T", "F=F");
						}	

						// A match means the wizard is at its first step: the entry is removed from
						// the list and Back is hidden.
						if (s == Request.Url.AbsoluteUri)
						{
							aryList.RemoveAt(0);
							cmdRprtTimesheetOptionsCBackButton.Visible = false;
						}
						else
						{
							cmdRprtTimesheetOptionsCBackButton.Visible = true;
						}
					}
					else
					{
						cmdRprtTimesheetOptionsCBackButton.Visible = false;
					}
				}
				else
				{
					cmdRprtTimesheetOptionsCBackButton.Visible = false;
				}
				base.OnPreRender(eArgs);
			}

			/// <summary>
			/// OnInit
			/// </summary>
			protected override void OnInit(EventArgs e)
			{
				// Finish gets no script here; its click posts back normally and leaves
				// __EVENTTARGET unchanged.
				cmdRprtTimesheetOptionsNext.Attributes["onclick"] = "document.forms[0].__EVENTTARGET.value='cmdRprtTimesheetOptionsNext'";
				cmdRprtTimesheetOptionsCBackButton.Attributes["onclick"] = "document.forms[0].__EVENTTARGET.value='cmdRprtTimesheetOptionsBack'";

				// The report ID is read on every request, not only on the first one, and is copied
				// into the hidden field that BuildReportXML reads.
				m_sReportID = Request.QueryString["ID"];
				hdnRprtTimesheetOptionsReportID.Value = m_sReportID;

				if (!(IsPostBack))
				{
					string lstrNext = Request.QueryString["NP"];
					// An empty NP leaves the next-page field empty, so only Finish will be shown.
					if(lstrNext != "")
					{
						hdnRprtTimesheetOptionsNext.Value = classes.CHelpers.FindNextPage(lstrNext,m_sReportID);
					}

					lblRprtTimesheetOptionsDescription.Text = "Description Search:";
				}

				InitializeComponent();
				base.OnInit(e);
			}
		
			#endregion

			#region Web Form Designer generated code
			/// <summary>
			/// Required method for Designer support - do not modify
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent()
			{    
				this.cmdRprtTimesheetOptionsFinish.Click += new System.EventHandler(this.cmdRprtTimesheetOptionsFinish_Click);
				this.cmdRprtTimesheetOptionsNext.Click += new System.EventHandler(this.cmdRprtTimesheetOptionsNext_Click);
				this.Load += new System.EventHandler(this.Page_Load);
				this.cmdRprtTimesheetOptionsCBackButton.Click += new System.EventHandler(this.cmdRprtTimesheetOptionsCBackButton_Click);
			}
			#endregion

			#region Class Methods

			/// <summary>
			/// Used to parse the XML from the page and modify the Session('REPORTXML')
			/// </summary>
			/// <param name="sButton">The button that triggered the build.</param>
			private CStringBuilderXML BuildReportXML(string sButton) 
			{
				CStringBuilderXML strTemp = new CStringBuilderXML(false);
				m_sReportID = hdnRprtTimesheetOptionsReportID.Value;
				string sStopStart ;
				string sErrors;
				string sOvertime;
				string sDescription;

				// Every % becomes *, so "net%card" is stored and written as "net*card".
				// Request.Form gives null when the field is not posted, and Replace then throws.
				sDescription = Request.Form["txtRprtTimesheetOptionsDescription"].Replace("%","*");
				classes.CHelpers.SetReportVariablesToSession(txtRprtTimesheetOptionsDescription.ID,sDescription);

				
				// Unchecked boxes are not posted, so their value is null and they take the
				// "off"/"F" branch.
				if(Request.Form["chkRprtTimesheetOptionsStopStart"] == "on")
				{
					classes.CHelpers.SetReportVariablesToSession(chkRprtTimesheetOptionsStopStart.ID,"on");
					sStopStart="T";
				}
				else
				{
					classes.CHelpers.SetReportVariablesToSession(chkRprtTimesheetOptionsStopStart.ID,"off");
					sStopStart="F";
				}
				
				if(Request.Form["chkRprtTimesheetOptionsErrors"] == "on")
				{
					classes.CHelpers.SetReportVariablesToSession(chkRprtTimesheetOptionsErrors.ID,"on");
					sErrors="T";
				}
				else
				{
					classes.CHelpers.SetReportVariablesToSession(chkRprtTimesheetOptionsErrors.ID,"off");
					sErrors="F";
				}

				if(Request.Form["chkRprtTimesheetOptionsOverTime"] == "on")
				{
					classes.CHelpers.SetReportVariablesToSession(chkRprtTimesheetOptionsOvertime.ID,"on");
					sOvertime="T";
				}
				else
				{
					classes.CHelpers.SetReportVariablesToSession(chkRprtTimesheetOptionsOvertime.ID,"off");
					sOvertime="F";
				}
				
				// Continues the XML from earlier steps. A new document is started with the report
				// ID only when none exists.
				if(Session["REPORTXML"] != null)
				{
					strTemp = (CStringBuilderXML)Session["REPORTXML"];
				}
				else
				{
					strTemp.Append(classes.CXMLHelpers.BuildReportStartXML(m_sReportID));
				}
				
				//Remove any existing timesheet options xml
				strTemp = classes.CXMLHelpers.RemoveDuplicateXML("&lt;TIMESHEETOPTIONS ERRORSONLY",strTemp);

				//append the new xml
				strTemp.Append("",
					"<TIMESHEETOPTIONS ERRORSONLY=\"" + 
					sErrors + 
					"\" DESCRIPTION=\"" + 
					System.Security.SecurityElement.Escape(sDescription) +
					"\"  OVERTIMEONLY=\"" + 
					sOvertime + 
					"\" HIDESTARTSTOP=\"" + 
					sStopStart + 
					"\"/> ");

				// Only "FINISH" appends the closing XML. Page_Load's "Next" and the Next button's
				// "NEXT" leave the document open.
				if(sButton == "FINISH")
				{
					strTemp.Append(classes.CXMLHelpers.BuildReportEndXML());
				}
		
				return strTemp;
			}

			/// <summary>
			/// Determines whether a URL points to a page within this application
			/// </summary>
			private static bool IsLocalUrl(string sUrl)
			{
				// Accepts only non-empty relative paths and rejects protocol-relative paths,
				// backslash-leading paths and anything that parses as an absolute URI.
				if (sUrl == null || sUrl.Length == 0)
				{
					return false;
				}
				if (sUrl.StartsWith("//") || sUrl.StartsWith("/\\") || sUrl.StartsWith("\\"))
				{
					return false;
				}
				Uri uriTemp;
				return !Uri.TryCreate(sUrl, UriKind.Absolute, out uriTemp);
			}

			#endregion

			#region web controls event handlers

			/// <summary>
			/// Handles the OnClick event for the back button
			/// </summary>
			private void cmdRprtTimesheetOptionsCBackButton_Click(object sender, System.EventArgs e)
			{
				((controls.CBackButton) sender).OnClick(e);
			}

			/// <summary>
			/// Handles the Click event for the finish button
			/// </summary>
			private void cmdRprtTimesheetOptionsFinish_Click(object sender, System.EventArgs e)
			{
				// Exceptions from building the XML or registering the report window are not caught
				// in this handler.
				Session["REPORTXML"] = this.BuildReportXML("FINISH");
				classes.CClientScript.OpenReportWindow(this);
			}
		
			/// <summary>
			/// Handles the Click event for the next button
			/// </summary>
			private void cmdRprtTimesheetOptionsNext_Click(object sender, System.EventArgs e)
			{
				//Push the current page onto the stack
				ArrayList alList = new ArrayList();

				// Saved before the redirect so that the next step continues from this step's XML.
				Session["REPORTXML"] = this.BuildReportXML("NEXT");
				
				if(Session["PAGE"] != null)
				{
					alList = (ArrayList)Session["PAGE"];
				}
				// Pushes this URL so a later step's OnPreRender can decide whether Back applies.
				alList.Add(Request.Url);

				this.Page.Session["PAGE"] = alList;
				string sNextPage = Request.Form["hdnRprtTimesheetOptionsNext"];
				// When the target is not local there is no redirect, and the page renders again.
				if (IsLocalUrl(sNextPage))
				{
					Response.Redirect(sNextPage, true);
				}
			}

			#endregion
		}
	}
