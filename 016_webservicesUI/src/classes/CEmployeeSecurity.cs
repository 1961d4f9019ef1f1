using System;
using System.IO.IsolatedStorage;
using System.Collections;
using System.Web;
using System.Data;

using Privotia.Shared;
using Privotia.TrackITAPI;

namespace webservicesUI.classes
{
	// **************************************************
	// CLASS: CEmployeeSecurity
	// Maintains all access rights the user has
	// **************************************************
	[Serializable]
	public class CEmployeeSecurity : Object
	{
		/// <summary>
		/// Maps a security object id to its access bit mask.
		/// </summary>
		protected Hashtable m_hshSecurity;

		public CEmployeeSecurity()
		{
			m_hshSecurity = new Hashtable(307);
		}

		// Loads the logged in employee's security and stores it
		// in the session
		public void LoadPermissionsIntoSession(object objSessionToken)
		{
			TRACKIT_ID tidEmployeeID = Global.GetEmployeeID();

			CStringBuilderXML sbSecurity = new CStringBuilderXML(false);			
			sbSecurity.Append("<ID:IDS xmlns:ID=\"http://www.timetracker.example/schemas/id.xsd\"><ID>", 
				tidEmployeeID.ToString());
			sbSecurity.Append("</ID></ID:IDS>");
						
            CDataTable xtesResults = CDataWrapper.GetSecurity(sbSecurity, objSessionToken);

            foreach (DataRow drrCurrent in xtesResults.Rows)
            {
                // Each row is packed into one mask: ACCESS 1, READ 2, MODIFY 4, DELETE 8, LIMITED
                // 16. For example, READ and MODIFY true with the rest false gives 6.
                long lAccess = (string)drrCurrent["READ"] == CONSTANTS.TRUE ? 2 : 0;
                lAccess |= (string)drrCurrent["MODIFY"] == CONSTANTS.TRUE ? 4 : 0;
                lAccess |= (string)drrCurrent["DELETE"] == CONSTANTS.TRUE ? 8 : 0;
                lAccess |= (string)drrCurrent["LIMITED"] == CONSTANTS.TRUE ? 16 : 0;
                lAccess |= (string)drrCurrent["ACCESS"] == CONSTANTS.TRUE ? 1 : 0;
                // Hashtable.Add throws on a duplicate key. A SECURITY id repeated in the results,
                // or a second load into the same instance, fails here.
                m_hshSecurity.Add(TRACKIT_ID.Parse((string)drrCurrent["SECURITY"]), lAccess);
            }

			// Finally, update the session cookie with the new security info
			HttpContext.Current.Session["Security"] = this;
			return;
		}

		// Checks the user's security info to see if they have the Access flag
		// turned on for a particular security object
		public bool CheckAccess(TRACKIT_ID idSecurityObject, long lAccessNeeded)
		{
			// A missing entry means no rights. Any shared bit passes, so asking for 6 means read
			// or modify, not both.
			object objAccess = m_hshSecurity[idSecurityObject];
			if (objAccess == null)
				return false;

			long lAccess = (long)objAccess;
			if ((lAccess & lAccessNeeded) == 0)
				return false;

			// User had access!
			return true;
		}

		public bool HasAccess(TRACKIT_ID idSecurityObject)
		{
			return CheckAccess(idSecurityObject, 1);
		}

		public bool HasRead(TRACKIT_ID idSecurityObject)
		{
			return CheckAccess(idSecurityObject, 2);
		}

		public bool HasModify(TRACKIT_ID idSecurityObject)
		{
			return CheckAccess(idSecurityObject, 4);
		}

		public bool HasDelete(TRACKIT_ID idSecurityObject)
		{
			return CheckAccess(idSecurityObject, 8);
		}

		public bool HasLimitedAccess(TRACKIT_ID idSecurityObject)
		{
			return CheckAccess(idSecurityObject, 16);
		}

		public TRACKIT_ID GetDefaultView(TRACKIT_ID idLastView)
		{
			// Use the last view if it can be read
			if (HasRead(idLastView))
				return idLastView;

			// If no Read to the last view, try Time & Expense
			if (HasRead(TRACKIT_ID.Parse("106")))
				return TRACKIT_ID.Parse("106");

			// If no Read for T&E, try Projects
			if (HasRead(TRACKIT_ID.Parse("120")))
				return TRACKIT_ID.Parse("120");

			// If no Read for Projects/Phases, try Clients
			if (HasRead(TRACKIT_ID.Parse("103")))
				return TRACKIT_ID.Parse("103");

			// Last resort: read security for a screen tab is 100-10000.
			// Check those - otherwise fail
			ICollection hshSecurityKeys;
			hshSecurityKeys = m_hshSecurity.Keys;

			// Hashtable order is not numeric, so which readable tab in 100-10000 is returned is
			// not fixed.
			foreach (object objOneKey in hshSecurityKeys)
			{
				TRACKIT_ID idKey = TRACKIT_ID.Parse(objOneKey.ToString());
				if (idKey >= 100 && idKey <= 10000 && HasRead(idKey))
				{
					return idKey;
				}
			}

			// Couldn't find any IDS that they have security for
			return (TRACKIT_ID)0;
		}


		// Checks if the security object exisits
		public bool SecurityObjectExists(TRACKIT_ID objKey)
		{
			// The key goes through Parse(ToString()) so lookups use the same form as the stored
			// keys.
			if (m_hshSecurity.ContainsKey(TRACKIT_ID.Parse(objKey.ToString())))
				return true;
			else
				return false;
		}

		// Remove the security object from the _esCurrentSecurity
		public void RemoveAccess(TRACKIT_ID objKey)
		{
			if (SecurityObjectExists(objKey))
				m_hshSecurity.Remove(TRACKIT_ID.Parse(objKey.ToString()));
		}

		// Update the security object in the _esCurrentSecurity
		public void UpdateAccess(TRACKIT_ID objKey)
		{
			// This replaces any existing mask with access only, so the object's read, modify,
			// delete and limited bits are dropped.
			long lAccess = 0;
			lAccess |= 1; // Always turn on access!
							
			if (SecurityObjectExists(objKey))
				m_hshSecurity[TRACKIT_ID.Parse(objKey.ToString())] = lAccess;
			else
				m_hshSecurity.Add(TRACKIT_ID.Parse(objKey.ToString()), lAccess);
		}
	}

}
