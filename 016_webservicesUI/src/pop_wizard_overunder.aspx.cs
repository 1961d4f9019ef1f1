	/*
	 * Shows one wizard step that asks for an hours-over or hours-under threshold and adds it to
	 * the report XML kept in session. OnInit reads the query string on the first request: OU picks
	 * the caption, ID is kept in a hidden field, and NP is resolved into the next page's URL. It
	 * also wires client scripts that write the clicked button's name into __EVENTTARGET, which
	 * lets Page_Load spot a Back click and save the entry first. BuildReportXML continues the
	 * session XML, swaps in the current over or under element, and closes the document only on
	 * Finish. Next pushes the current URL onto the session "PAGE" list, and OnPreRender reads that
	 * list's first entry to decide whether Back is shown.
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
		/// pop_wizard_overunder
		/// </summary>
		public class pop_wizard_overunder : classes.CPage
		{

			#region Web Form Declaration

			/// <summary>
			/// The caption also feeds the validator: BuildReportXML strips its colon and passes
			/// "Hours Over" or "Hours Under" as the field name.
			/// </summary>
			protected System.Web.UI.WebControls.Label lblRptOverUnder;
			protected System.Web.UI.WebControls.Button cmdRptOverUnderFinish;
			protected System.Web.UI.WebControls.Button cmdRptOverUnderNext;
			protected webservicesUI.controls.CTextBox txtRptOverUnderOverUnder;
			/// <summary>
			/// Holds the OU query value across postbacks, because m_sOverUnder is set only on the
			/// first request and BuildReportXML reads this posted field instead.
			/// </summary>
			protected System.Web.UI.HtmlControls.HtmlInputHidden hdnRptOverUnderOverUnder;
			/// <summary>
			/// Next-page URL; an empty value marks this as the last step, and OnPreRender then
			/// shows Finish instead of Next.
			/// </summary>
			protected System.Web.UI.HtmlControls.HtmlInputHidden hdnRptOverUnderNext;
			/// <summary>
			/// Carries the report ID across postbacks, since the query string is read only on the
			/// first request.
			/// </summary>
			protected System.Web.UI.HtmlControls.HtmlInputHidden hdnRptOverUnderReportID;
			/// <summary>
			/// The onclick scripts set in OnInit write the clicked button's name here, and
			/// Page_Load compares the posted value.
			/// </summary>
			protected System.Web.UI.HtmlControls.HtmlInputHidden __EVENTTARGET;
			protected webservicesUI.controls.CBackButton cmdRptOverUnderCBackButton;
			
			#endregion

			#region Member Variables

			private string m_sFirstLoad;
			private string m_sReportID;
			private string m_sOverUnder;

			#endregion

			#region Event Handlers

			/// <summary>
			/// Page_Load
			/// </summary>
			private void Page_Load(object sender, System.EventArgs e)
			{
				// On Back, the current entry is saved into the session XML before the back
				// button's handler leaves the page; "Next" keeps the document open.
				if( Request.Form["__EVENTTARGET"] == "cmdRptOverUnderBack")
				{
					Session["REPORTXML"] = this.BuildReportXML("Next");
				}
				
				// Restores the value BuildReportXML saved under this key. OnInit has already reset
				// the box to "0", so the saved entry wins when one exists.
				if (Session["txtRptOverUnderOverUnder"] != null)
				{
					txtRptOverUnderOverUnder.Text = Session["txtRptOverUnderOverUnder"].ToString();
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
				if (hdnRptOverUnderNext.Value == "")
				{
					cmdRptOverUnderNext.Visible = false;
				}
				else
				{
					cmdRptOverUnderFinish.Visible = false;
				}

				if(Session["PAGE"] != null)
				{
					if ( ((ArrayList)Session ["PAGE"]).Count > 0 )
					{
						aryList= (ArrayList)Session["PAGE"];
						string s = ((Uri)aryList[0]).AbsoluteUri;

						// Rewrites the F=T flag to F=F so that the first stacked URL, e.g.
						// "...?ID=5&F=T", can match this page when it is reloaded as
						// "...?ID=5&F=F".
						if(s.IndexOf("F=T", 0, s.Length) > 0)
						{
							s = s.Replace("F=T", "F=F");
						}	

						// If the first stacked page is this page, the wizard is at its start: that
						// entry is dropped from the list and Back is hidden.
						if (s == Request.Url.AbsoluteUri)
						{
							aryList.RemoveAt(0);
							cmdRptOverUnderCBackButton.Visible = false;
						}
						else
						{
							cmdRptOverUnderCBackButton.Visible = true;
						}
					}
					else
					{
						cmdRptOverUnderCBackButton.Visible = false;
					}
				}
				else
				{
					cmdRptOverUnderCBackButton.Visible = false;
				}
				base.OnPreRender(eArgs);
			}
		
			/// <summary>
			/// OnInit
			/// </summary>
			protected override void OnInit(EventArgs e)
			{
				// Finish submits the form directly without setting __EVENTTARGET, so Page_Load
				// does not treat it as Back.
				cmdRptOverUnderFinish.Attributes.Add("onclick","javascript:document.forms[0].submit();");
                cmdRptOverUnderNext.Attributes["onclick"] = "document.forms[0].__EVENTTARGET.value='cmdRptOverUnderNext'";
                cmdRptOverUnderCBackButton.Attributes["onclick"] = "document.forms[0].__EVENTTARGET.value='cmdRptOverUnderBack'";
                // Runs on every request, postbacks included, so the box shows "0" unless Page_Load
                // restores a saved value.
                txtRptOverUnderOverUnder.Text = double.Parse("0").ToString();

				m_sFirstLoad = Request.QueryString["F"];

				if (!(IsPostBack))
				{
					string sNext = Request.QueryString["NP"];
					m_sOverUnder = Request.QueryString["OU"];
					hdnRptOverUnderOverUnder.Value = m_sOverUnder;
					m_sReportID = Request.QueryString["ID"];
					hdnRptOverUnderReportID.Value = m_sReportID;

					// Any OU value other than "O", including a missing one, gives the Under
					// caption.
					if(m_sOverUnder=="O")
					{
						lblRptOverUnder.Text="Hours Over:";
					}
					else
					{
						lblRptOverUnder.Text="Hours Under:";
					}

					// An empty NP leaves the next-page field empty, which makes this the final
					// step.
					if(sNext!="")
					{
						hdnRptOverUnderNext.Value = classes.CHelpers.FindNextPage(sNext,m_sReportID);
					}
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
				this.cmdRptOverUnderCBackButton.Click += new System.EventHandler(this.cmdRptOverUnderCBackButton_Click);
				this.cmdRptOverUnderFinish.Click += new System.EventHandler(this.cmdRptOverUnderFinish_Click);
				this.cmdRptOverUnderNext.Click += new System.EventHandler(this.cmdRptOverUnderNext_Click);
				this.Load += new System.EventHandler(this.Page_Load);
			}
			#endregion

			#region Class Methods

			/// <summary>
			/// Used to parse the XML from the page and modify the Session('REPORTXML')
			/// </summary>
			/// <param name="sButton">The button that triggered the build.</param>
			private CStringBuilderXML BuildReportXML(string sButton) 
			{
				// Reads the ID from the posted hidden field because member fields do not survive
				// between requests.
				m_sReportID = hdnRptOverUnderReportID.Value;
				string sOU;
				string sHourOU;
				CStringBuilderXML strTemp = new CStringBuilderXML(false);
				// The converted entry goes both into session, for Page_Load to restore, and into
				// the XML attribute below.
				sOU = classes.CValidate.ConvertDouble(lblRptOverUnder.Text.Replace(":",""),Request.Form["txtRptOverUnderOverUnder"]);
				classes.CHelpers.SetReportVariablesToSession("txtRptOverUnderOverUnder",sOU);
				sHourOU = Request.Form["hdnRptOverUnderOverUnder"];

				// Continues the XML built by earlier steps. A new document is started with the
				// report ID only when none exists yet.
				if(Session["REPORTXML"] != null)
				{
					strTemp = (CStringBuilderXML)Session["REPORTXML"];
				}
				else
				{
					strTemp.Append(classes.CXMLHelpers.BuildReportStartXML(m_sReportID));
				}

				//Remove any existing timesheet over/under xml
				strTemp = classes.CXMLHelpers.RemoveDuplicateXML("&lt;TIMESHEETOVER TIMEOVER", strTemp);
				strTemp = classes.CXMLHelpers.RemoveDuplicateXML("&lt;TIMESHEETUNDER TIMEUNDER", strTemp);

				// "O" writes <TIMESHEETOVER TIMEOVER="sOU"/>, and any other value writes the
				// TIMESHEETUNDER form.
				if(sHourOU == "O")
				{
					strTemp.Append("", "<TIMESHEETOVER TIMEOVER=\"" + sOU + "\"/>");
				}
				else
				{
					strTemp.Append("", "<TIMESHEETUNDER TIMEUNDER=\"" + sOU + "\"/>");
				}

				// Only Finish appends the closing XML; Next and Back leave the document open for
				// later steps.
				if(sButton == "Finish")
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
			/// Handles the click event for cmdRptOverUnderFinish
			/// </summary>
			private void cmdRptOverUnderFinish_Click(object sender, System.EventArgs e)
			{
				try
				{
					// The completed XML is stored before the report window script is registered.
					// Any error is shown to the user as an alert.
					Session["REPORTXML"] = this.BuildReportXML("Finish");
					classes.CClientScript.OpenReportWindow(this);
				}
				catch(Exception ex)
				{
					classes.CClientScript.RegisterAlertScriptBlock("AlertMessage",ex.Message,this,true);
				}
			}

			/// <summary>
			/// Handles the OnClick event for the back button
			/// </summary>
			private void cmdRptOverUnderCBackButton_Click(object sender, System.EventArgs e)
			{
				((controls.CBackButton) sender).OnClick(e);
			}
		
			/// <summary>
			/// Handles the click event for cmdRptOverUnderNext
			/// </summary>
			private void cmdRptOverUnderNext_Click(object sender, System.EventArgs e)
			{
				try
				{
					//Push the current page onto the stack
					ArrayList alList = new ArrayList();

					// Saved before redirecting, so the next step sees this step's value in the
					// session XML.
					Session["REPORTXML"] = this.BuildReportXML("NEXT");
					
					if(Session["PAGE"] != null)
					{
						alList = (ArrayList)Session["PAGE"];
					}
					// Pushes this URL so that a later step's OnPreRender can compare it with its
					// own URL.
					alList.Add(Request.Url);

					this.Page.Session["PAGE"] = alList;
					
					string sNextPage = Request.Form["hdnRptOverUnderNext"];
					// When the target is not a local path there is no redirect, and the page
					// simply renders again.
					if (IsLocalUrl(sNextPage))
					{
						Response.Redirect(sNextPage, true);
					}
				}
				catch(Exception ex)
				{
					classes.CClientScript.RegisterAlertScriptBlock("AlertMessage",ex.Message,this,true);
				}
			}
			
			#endregion

		}
	}
