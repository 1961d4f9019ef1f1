/*
 * Holds the settings of one grid column: title, source field, a one-character type code, a wrap
 * flag and a width kept as text. It does no checking; each property just reads or writes its
 * field.
 */
using System;
using Privotia.Shared;

namespace webservicesUI.controls
{
	/// <summary>
	/// Summary description for CSimpleGridColumn.
	/// </summary>
	public class CSimpleGridColumn
	{
		//member variables
		protected string m_sTitle;
		protected string m_sField;
		protected char m_cType;
		protected bool m_bTextWrap;
		protected string m_sWidth;

		#region Title
		public string Title
		{
			get{return m_sTitle;}
			set{m_sTitle = value;}
		}
		#endregion

		#region Field
		public string Field
		{
			get{return m_sField;}
			set{m_sField = value;}
		}
		#endregion

		#region Type
		public char Type
		{
			get{return m_cType;}
			set{m_cType = value;}
		}
		#endregion

		#region Text Wrap
		public bool TextWrap
		{
			get{return m_bTextWrap;}
			set{m_bTextWrap = value;}
		}
		#endregion

		#region Width
		public string Width
		{
			get{return m_sWidth;}
			set{m_sWidth = value;}
		}
		#endregion

		public CSimpleGridColumn(string sTitle, string sField, char cType, bool bTextWrap, string sWidth)
		{
			m_sTitle = sTitle;
			m_sField = sField;
			m_cType = cType;
			m_bTextWrap = bTextWrap;
			m_sWidth = sWidth;
		}

		/// <summary>
		/// Leaves the strings null, Type as '\0' and TextWrap false until the properties are set.
		/// </summary>
		public CSimpleGridColumn()
		{
		}
	}
}
