using System;

namespace Privotia.TrackITAPI
{
	/// <summary>
	/// One entry of the method table built by CAPISupport.LoadWebMethods: the entry point to call
	/// and whether the call needs a transaction around it.
	/// </summary>
	public class CStandardMethod
	{
		protected CStandardMethodDelegate m_delStandardMethod;
		protected bool m_bTransacted;

		public CStandardMethod(CStandardMethodDelegate delStandardMethod, bool bTransacted)
		{
			m_delStandardMethod = delStandardMethod;
			m_bTransacted = bTransacted;
		}

		#region Properties
		/// <summary>
		/// The entry point, called as StandardMethod(sXml, siState).
		/// </summary>
		public CStandardMethodDelegate StandardMethod
		{
			get
			{
				return m_delStandardMethod;
			}
		}

		/// <summary>
		/// Taken from the method's WMSupport attribute.
		/// </summary>
		public bool Transacted
		{
			get
			{
				return m_bTransacted;
			}
		}
		#endregion ///Properties
	}
}
