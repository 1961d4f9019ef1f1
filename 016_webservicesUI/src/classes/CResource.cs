/*
 * Looks up strings from embedded resource files and caches each one in a static table shared by
 * all requests, keyed by resource file and string ID.
 */
using System;
using System.Collections;
using System.Resources;
using System.Reflection;

namespace webservicesUI.classes
{
	/// <summary>
	/// Summary description for CResource.
	/// </summary>
	public class CResource
	{
		public static Hashtable m_hshStrings = new Hashtable(211);

		public static string GetString(string sStringID)
		{
			return GetString(sStringID, "strings");
		}

		public static string GetString(string sStringID, string sResourceFile)
		{
			string sString = null;

			// The key joins the file and the ID with '|', as in "strings|Title". A cache miss
			// loads the string from the resource named "webServicesUI." plus the file name, and an
			// absent ID throws, so only strings that were found get cached. Writes hold SyncRoot
			// while reads do not, and two threads that miss at once both store the same value.
			string sKey = sResourceFile + "|" + sStringID;
			object objString = m_hshStrings[sKey];

			if( null == objString )
			{
				ResourceManager rm = new ResourceManager("webServicesUI." + sResourceFile, 
					Assembly.GetExecutingAssembly());
            
				sString = rm.GetString(sStringID);

				if( null == sString )
				{
					throw new Exception("The requested string was not found.");
				}

				lock (m_hshStrings.SyncRoot)
				{
					m_hshStrings[sKey] = sString;
				}
			}
			else
			{
				sString = (string) objString;
			}

			return sString;
		}
	}
}
