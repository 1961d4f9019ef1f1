using System;

namespace Privotia.TrackITAPI
{
	/// <summary>
	/// Declaration of the CopyException Attribute class
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, Inherited=true, AllowMultiple=false)]
	public class CopyException : Attribute
	{
		protected string m_sPath;
		/// <summary>
		/// All elements and attributes are Strings
		/// </summary>
		protected string m_sItem;

		public CopyException()
		{
			// Empty defaults make a Path-less attribute produce a key of the item name alone.
			m_sPath = "";
			m_sItem = "";
		}

		#region Properties
		/// <summary>
		/// Element location, i.e. "\Employee"
		/// </summary>
		public string Path
		{
			get	
			{
				return m_sPath;
			}
			set	
			{
				m_sPath = value;
			}
		}

		/// <summary>
		/// Element or Attribute that is "exceptional"
		/// </summary>
		public string Item
		{
			get	
			{
				return m_sItem;
			}
			set	
			{
				m_sItem = value;
			} 
		}

		/// <summary>
		/// Gets the path and item combined as a Hashtable key.
		/// Useful in case the item is a duplicate of another copy 
		/// NAME="Copy of".
		/// </summary>
		public string HashTableKey
		{
			get 
			{
				// Examples: Item="ID" gives "ID"; Path="\RATE" with Item="NAME" gives
				// "\RATE.NAME".
				if (m_sPath == "")
				{
					return m_sItem;
				}
				else
				{
					return m_sPath + "." + m_sItem;
				}
			}
		}
		#endregion ///Properties
		
	}
}
