using System;
using System.Web.Services.Protocols;
using System.Xml;

namespace Privotia.TrackITAPI
{
	/// <summary>
	/// Raises errors as SOAP faults whose detail carries the error code, &lt;detail CODE="2"/&gt;,
	/// where the front ends read it (SoapException.Detail, attribute CODE).
	/// </summary>
	public class CSoapExceptionHelper
	{
		public CSoapExceptionHelper()
		{
		}

		/// <summary>
		/// Throws a server fault with the message and the error code (a CONSTANTS.ERROR_* code).
		/// </summary>
		public static void Throw(int iErrorCode, string sMessage)
		{
			XmlDocument xdDetail = new XmlDocument();
			XmlNode xnDetail = xdDetail.CreateNode(XmlNodeType.Element, SoapException.DetailElementName.Name, SoapException.DetailElementName.Namespace);
			XmlAttribute xaCode = xdDetail.CreateAttribute("CODE");
			xaCode.Value = iErrorCode.ToString(Privotia.Shared.CONSTANTS.CULTURE_US_ENGLISH);
			xnDetail.Attributes.Append(xaCode);

			throw new SoapException(sMessage, SoapException.ServerFaultCode, "", xnDetail);
		}
	}
}
