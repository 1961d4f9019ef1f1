using System;

namespace Privotia.TrackITAPI
{
	/// <summary>
	/// Marks a static API method, string Method(string sXml, CStateInfo siState), as an entry point
	/// that the front ends may call by name. CAPISupport.LoadWebMethods collects the marked methods.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, Inherited=true, AllowMultiple=false)]
	public class WMSupportAttribute : Attribute
	{
		/// <summary>
		/// Both default to true: a plain [WMSupport] entry point (Save, Delete, ...) runs in a
		/// transaction, and read-only ones say Transacted=false.
		/// </summary>
		protected bool m_bTransacted;
		protected bool m_bValidateXml;

		public WMSupportAttribute()
		{
			m_bTransacted = true;
			m_bValidateXml = true;
		}

		#region Properties
		/// <summary>
		/// The caller opens a transaction around the call, commits it on success and rolls it back
		/// on an exception.
		/// </summary>
		public bool Transacted
		{
			get
			{
				return m_bTransacted;
			}
			set
			{
				m_bTransacted = value;
			}
		}

		/// <summary>
		/// The request XML is meant to be checked against the method's schema before the call.
		/// </summary>
		public bool ValidateXml
		{
			get
			{
				return m_bValidateXml;
			}
			set
			{
				m_bValidateXml = value;
			}
		}
		#endregion ///Properties
	}
}
