/*
 * One tag and the word put in its place by CCustomTerminology; Serializable so it can live in
 * session state inside that list.
 */
using System;
namespace webservicesUI.classes
{
	[Serializable]
	public class CCustomTerminologyItem
	{
		protected string m_sTag;
		protected string m_sValue;
		public CCustomTerminologyItem(string sTag, string sValue)
		{
			m_sTag = sTag;
			m_sValue = sValue;
		}
		public string Tag
		{
			get {
				return m_sTag;
			}
			set {
				m_sTag = value;
			}
		}
		public string Value
		{
			get {
				return m_sValue;
			}
			set {
				m_sValue = value;
			}
		}
	}
}
