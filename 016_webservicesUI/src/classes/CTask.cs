/*
 * Saves a task through the TaskSave method and returns the text inside the first ID element of the
 * response.
 */
using trackit_common;
using trackit_api;
using Privotia.Shared;
using System.Xml;

namespace webservicesUI.classes
{
	/// <summary>
	/// Summary description for CTask.
	/// </summary>
	public class CTask
	{
		public static string Save(string sXML, object objSessionToken)
		{
			string sIDS = CDataWrapper.ExecuteMethod("TaskSave", sXML, objSessionToken);

			// Get the ID
			CNorleraXmlTextReader xmlText = new CNorleraXmlTextReader(sIDS);
			xmlText.WhitespaceHandling = WhitespaceHandling.None;

			// The reader skips forward to an ID element or the end of input. MoveToContent and one
			// more Read then place it on the element's text node, whose Value is returned.
			while (xmlText.Name != "ID" && !xmlText.EOF)
				xmlText.Read();

			xmlText.MoveToContent();

			xmlText.Read();

			if (null != xmlText.Value)
				return xmlText.Value;

			return null;
		}
	}
}
