using System;
using System.Collections;
using System.Resources;
using System.Reflection;

namespace Privotia.TrackITAPI
{
	/// <summary>
	/// API resources wrapper, serves resource from an executable's assembly.
	/// </summary>
	public class CTIResource
	{
		// Members
		public const string m_sStringTable = "strings";
		/// <summary>
		/// A process-wide cache keyed by resource file and string ID. Hashtable allows several concurrent
		/// readers but only one writer.
		/// </summary>
		public static Hashtable m_hshStrings = new Hashtable(211);

		/// <summary>
		/// Constructor
		/// </summary>
		public CTIResource(){}

		/// <summary>
		/// Get a string resource as seen in the executable, e.g. <code>CTIResource.GetString("PROJECT_NOTE");</code>
		/// </summary>
		/// <param name="sStringID">String resource name as viewed in Visual Studio String Resource folder.</param>
		public static string GetString(string sStringID)
		{
			return GetString(sStringID, m_sStringTable);
		}

		/// <summary>
		/// Get a string resource by its id, in a specific resource file, e.g. <code>CTIResource.GetString("PROJECT_NOTE", "strings");</code>
		/// </summary>
		/// <param name="sStringID">String resource name, as viewed in Visual Studio String Resource folder.</param>
		/// <param name="sResourceFile">Name of .RESX file that holds string resources</param>
		public static string GetString(string sStringID, string sResourceFile)
		{
			string sKey = sResourceFile + "|" + sStringID;
			object objString = m_hshStrings[sKey];
			string sResult;

			if (objString == null)
			{
				// Get strings.resx
                ResourceManager rmAPI = new ResourceManager("trackit_api." + sResourceFile, System.Reflection.Assembly.GetExecutingAssembly());
				sResult = rmAPI.GetString(sStringID);

				if (sResourceFile == m_sStringTable && sResult != null)
				{
					// Only the default table turns the literal two characters backslash and n into
					// real line breaks; other files return their text unchanged.
					sResult = sResult.Replace("\\n", "\n");
				}

				if(sResult == null)
					throw new CTIAPIException("The requested string was not found.");

				// Writers are serialised; another thread may have cached the same key since the
				// lookup above, so the entry is set rather than added.
				lock (m_hshStrings.SyncRoot)
				{
					m_hshStrings[sKey] = sResult;
				}
			}
			else
				sResult = (string)objString;

			return sResult;
		}
        
	}
}
