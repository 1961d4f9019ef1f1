using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI; 
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privotia.Shared;

namespace webservicesUI.classes
{
	/// <summary>
	/// Static helpers that put script blocks, hidden inputs and alerts into a page. Script keys are
	/// registered once per page, and the first registration under a key wins.
	/// </summary>
	public class CClientScript
	{
		public CClientScript ()
		{
		}

		/// <summary>
		/// Writes one hidden input with the id "hdn_" plus the key for each key. The client
		/// function GetIDSMessage(key) reads that input back. Each key is placed in the id
		/// attribute as it stands, so it must already be valid there.
		/// </summary>
		public static void RegisterIDSMessages (System.Web.UI.Page pgPage, string [] sIDSKeys)
		{
			pgPage.RegisterClientScriptBlock ("IDSMessage", "<script language=\"Javascript\">" +
			"function GetIDSMessage(sMessageName)\t" +
			"{ " +
			"return document.getElementById(\"hdn_\"+sMessageName).value;\t" +
			"}" +
			"</script>");

			string	sIDSString; 
			string	sIDSKey;
			CStringBuilderEx	sbHidden = new CStringBuilderEx ();

			for (int i = 0; i < sIDSKeys.Length; i++)
			{
				sIDSKey = sIDSKeys [i];
				// Terminology is embedded before encoding, so substituted terms are encoded too.
				sIDSString = CResource.GetString (sIDSKey);

				//Look for custom terminology to embed in any server messages
				sIDSString = CCustomTerminology.EmbedTerminology (sIDSString);

				sbHidden.Append ("<input type=\"hidden\" id=\"hdn_");
				sbHidden.Append (sIDSKey);
				sbHidden.Append ("\" value=\"");
				// Encoding keeps a quote in the message from ending the value attribute. For
				// example, say "x" becomes &quot;x&quot;, and the browser returns the original
				// text from .value.
				sIDSString = System.Web.HttpUtility.HtmlEncode(sIDSString);
				sbHidden.Append (sIDSString);
				sbHidden.Append ("\">");
			}

			// The literal is added at the end of the page's controls. The inputs only exist after
			// that point, so GetIDSMessage must not run before they are parsed.
			Literal lt = new Literal ();
			lt.Text = sbHidden.ToJScriptString ();
			pgPage.Controls.Add (lt);

		}
        
        /// <summary>
        /// Builds alert("message") as a script block. Entities are decoded first so they show as
        /// characters in the alert box.
        /// </summary>
        public static void RegisterAlertScriptBlock (string sScriptID, string sMessage, System.Web.UI.Page pgPage, bool bUseCustomTerminology)
        {
            CStringBuilderEx	sbScript = new CStringBuilderEx ();
           
            sbScript.Append ("<script language=\"javascript\">");
            sbScript.Append ("alert(\"");
            sMessage = HttpUtility.HtmlDecode(sMessage);

            if (bUseCustomTerminology)
            {
                sMessage = CCustomTerminology.EmbedTerminology (sMessage);
            }

            //All line feeds need to be picked up and turned into \n
            sMessage = sMessage.Replace ("\n", "\\n");  //Handle line feeds
            sMessage = sMessage.Replace ("\\", "\\\\");  //Handle single slashes
            sMessage = sMessage.Replace ("\"", "\\\"");  //Handle quotes
            sMessage = sMessage.Replace ("\\\\n", "\\n");  //Restore the escaped line feeds
            // A raw carriage return inside a JavaScript string literal breaks the script. With
            // CRLF, the result is a space followed by the \n escape.
            sMessage = sMessage.Replace ('\r', ' ');  //Replace CR with space
            sMessage = sMessage.Replace ("'", "\'");  //Handle aprostophes

            sbScript.Append (sMessage);
            sbScript.Append ("\");");
            sbScript.Append ("</script>");

            // When the ID is already registered, this alert is dropped.
            if (! pgPage.IsClientScriptBlockRegistered (sScriptID))
                pgPage.RegisterClientScriptBlock (sScriptID, sbScript);

        }

        /// <summary>
        /// Opens an alert box, detects if browsers popup blocker is on, then closes the alert box...
        /// THere is a way to avoid the use of an initial alert box, but it can be much more complicated.
        /// If the way we preview reports or groups of reports changes you should not need this function.
        /// </summary>
        public static void OpenReportWindow(Page pgPage)
        {
            // The three blocks run in order. The flag starts true, window.open clears it if a
            // window object comes back, and the startup script at the end of the form alerts while
            // the flag is still true. It then calls window.close() on the current window in either
            // case.
            pgPage.RegisterClientScriptBlock("popupblockerinit", "<script language=\"javascript\"> var gbPopupBlocker = true; </script>");
            pgPage.RegisterClientScriptBlock("pop", "<script language=\"javascript\"> if (window.open(\"pop_report_display.aspx\",\"Report\",\"height=600,width=800,menubar=no,scrollbars=yes,status=no,resizable=yes\")!= null) {gbPopupBlocker = false;} else {gbPopupBlocker = true;}</script>");
            pgPage.RegisterStartupScript("testforpopupblocker", "<script language=\"javascript\">if (gbPopupBlocker == true) {alert('In order to preview a report you must disable all popup blockers within your browser.  Please see your popup blockers documentation for instructions on how to enable popups for this site.');} window.close();</script>");
        }
        
        /// <summary>
        /// The script is built even when the key is already registered and nothing is added.
        /// </summary>
        public static void RegisterClientScriptBlock (Page pgTarget, string sScriptKey, string sScript)
        {
            CStringBuilderEx sbScript;
            BuildJavaScript(sScript, out sbScript);
            if (!pgTarget.IsClientScriptBlockRegistered(sScriptKey))
            {
                pgTarget.RegisterClientScriptBlock(sScriptKey, sbScript);
            }
        }

        /// <summary>
        /// sScript is placed between the tags unchanged, so it must be valid JavaScript and must
        /// not contain a closing script tag.
        /// </summary>
        public static void BuildJavaScript (string sScript, out CStringBuilderEx sbScript)
        {
            sbScript = new CStringBuilderEx ();

            sbScript.Append ("<script language=\"javascript\">");
            sbScript.Append (sScript);
            sbScript.Append ("</script>");
        }

	}
}
