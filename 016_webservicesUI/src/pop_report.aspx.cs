/*
 * Report popup: it sends the report XML kept in Session["REPORTXML"] to ReportExportPDF and
 * streams the result as an inline PDF. The reply is scanned for a REPORT element whose text holds
 * the PDF as Base64. The decoded bytes are cached under "report" for one second and written with a
 * one-second max-age before the response is closed.
 */
namespace webservicesUI {
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Xml;

	/// <summary>
	///	Summary description for pop_report.
	/// </summary>
	public class pop_report : classes.CPage {
		
		private void Page_Load(object sender, System.EventArgs e) {

			string sReportXML = "";
			string sSQLResults = "";
			byte [] returnBuff;
			Privotia.Shared.CStringBuilderXML sb = new Privotia.Shared.CStringBuilderXML(false);
			
			// The builder created above is replaced by the one the session holds.
			sb = (Privotia.Shared.CStringBuilderXML)Session["REPORTXML"];

			try{
				sSQLResults = classes.CDataWrapper.ReportExportPDF(sb.ToString(), m_objSessionToken);
			}
			catch (Exception ex) 
			{
				// On failure an alert is registered and sSQLResults stays empty, so no PDF is sent
				// and the page renders normally.
				classes.CClientScript.RegisterAlertScriptBlock("AlertMessage",ex.Message,this,true);
			}
			
			if (sSQLResults.Length > 0){
				Privotia.Shared.CNorleraXmlTextReader reader = new Privotia.Shared.CNorleraXmlTextReader(sSQLResults);
				reader.WhitespaceHandling = WhitespaceHandling.None;
				if (!reader.EOF){
					// Every REPORT element is read in turn, so when several appear the last one's
					// text is used.
					while (reader.Read()){
						reader.MoveToContent();
						if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "REPORT"))
							sReportXML = reader.ReadString();
					}
				}

				string pdfFilename = "inline;filename=Report.pdf" ;

				Response.ClearContent();
				Response.ClearHeaders();
				Response.ContentType = "application/pdf";

				returnBuff = System.Convert.FromBase64String(sReportXML);
				//types of content-disposition:  inline, attachment

				Response.AddHeader("Content-Disposition", pdfFilename.Replace("Report","report"));
				this.Context.Cache.Insert("report",returnBuff,null,System.DateTime.Now.AddSeconds(1),System.TimeSpan.Zero);
				Response.Cache.SetMaxAge(new System.TimeSpan(0, 0, 1));
				Response.BinaryWrite(returnBuff);
				Response.Flush();
				Response.Close();
			}
		}

		override protected void OnInit(EventArgs e) {
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent() {
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
