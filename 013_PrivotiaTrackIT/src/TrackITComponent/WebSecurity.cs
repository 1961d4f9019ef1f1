/*
 * Holds an employee's web permissions: each CWebSecurity packs five access flags for one security
 * object into a bit field, and CSecurityPermissions is an ArrayList of those entries. Loading
 * calls the SecurityGetPermissionsForEmployee database method with the employee ID and turns every
 * PERMISSION node of the reply into one entry. The Has...Access queries then scan the list for the
 * first entry whose object ID matches and return one flag from it. An object with no entry gets
 * false from every query.
 */
namespace Privotia.TrackIT.TrackITComponent
{
    using System;
    using Privotia.Shared;

    //============================================================================
    [Serializable]
    public class CWebSecurity
    {
        /// <summary>
        /// Bit layout: ACCESS 0x01, READ 0x02, MODIFY 0x04, DELETE 0x08, LIMITED 0x10. For example,
        /// READ and MODIFY set together give 0x06, which is 6.
        /// </summary>
        private int m_iSecuritySetting;
        protected TRACKIT_ID m_iSecurityObjectID;

        public CWebSecurity()
            : base()
        {
            // A new object starts with every flag cleared.
            m_iSecuritySetting = 0;
        }

        //------------------------------------------------------------------------
        public TRACKIT_ID SecurityObjectID
        {
            get { return m_iSecurityObjectID; }
            set { m_iSecurityObjectID = value; }
        }

        //------------------------------------------------------------------------
        public bool ACCESS
        {
            get { return (m_iSecuritySetting & 0x01) != 0; }
            // Setting true ORs in the bit and setting false ANDs with its complement, so only this
            // flag changes. For example, clearing ACCESS on 0x07 gives 0x06.
            set { if (value) { m_iSecuritySetting |= 0x01; } else { m_iSecuritySetting &= ~0x01; } }
        }

        //------------------------------------------------------------------------
        public bool READ
        {
            get { return (m_iSecuritySetting & 0x02) != 0; }
            set { if (value) { m_iSecuritySetting |= 0x02; } else { m_iSecuritySetting &= ~0x02; } }
        }

        //------------------------------------------------------------------------
        public bool MODIFY
        {
            get { return (m_iSecuritySetting & 0x04) != 0; }
            set { if (value) { m_iSecuritySetting |= 0x04; } else { m_iSecuritySetting &= ~0x04; } }
        }

        //------------------------------------------------------------------------
        public bool DELETE
        {
            get { return (m_iSecuritySetting & 0x08) != 0; }
            set { if (value) { m_iSecuritySetting |= 0x08; } else { m_iSecuritySetting &= ~0x08; } }
        }

        //------------------------------------------------------------------------
        public bool LIMITED
        {
            // LIMITED is the flag that HasManagerAccess reports.
            get { return (m_iSecuritySetting & 0x10) != 0; }
            set { if (value) { m_iSecuritySetting |= 0x10; } else { m_iSecuritySetting &= ~0x10; } }
        }
    }

    //============================================================================
    [Serializable]
    public class CSecurityPermissions : System.Collections.ArrayList
    {
        /// <summary>
        /// An empty list makes every Has...Access query return false.
        /// </summary>
        public CSecurityPermissions()
            : base()
        {
        }

        //------------------------------------------------------------------------
        public CSecurityPermissions(TRACKIT_ID iEmployeeID)
        {
            // The list is filled at construction by a database call, so building this object with
            // an ID performs I/O.
            LoadPermissionsForEmployee(iEmployeeID);
        }

        //------------------------------------------------------------------------
        public bool HasManagerAccess(TRACKIT_ID iSecurityObjectID)
        {
            // The cast in foreach means any item that is not a CWebSecurity throws
            // InvalidCastException. IDs are compared as long values.
            foreach (CWebSecurity cwebsec in this)
            {
                if ((long)cwebsec.SecurityObjectID == (long)iSecurityObjectID)
                {
                    // The first match decides the result, so a later duplicate entry for the same
                    // object is never consulted.
                    return cwebsec.LIMITED;
                }
            }
            // Returning false when nothing matches means a missing entry counts as no access.
            return false;
        }

        //------------------------------------------------------------------------
        public bool HasReadAccess(TRACKIT_ID iSecurityObjectID)
        {
            foreach (CWebSecurity cwebsec in this)
            {
                if ((long)cwebsec.SecurityObjectID == (long)iSecurityObjectID)
                {
                    return cwebsec.READ;
                }
            }
            return false;
        }

        //------------------------------------------------------------------------
        public bool HasModifyAccess(TRACKIT_ID iSecurityObjectID)
        {
            foreach (CWebSecurity cwebsec in this)
            {
                if ((long)cwebsec.SecurityObjectID == (long)iSecurityObjectID)
                {
                    return cwebsec.MODIFY;
                }
            }
            return false;
        }

        //------------------------------------------------------------------------
        public bool HasDeleteAccess(TRACKIT_ID iSecurityObjectID)
        {
            foreach (CWebSecurity cwebsec in this)
            {
                if ((long)cwebsec.SecurityObjectID == (long)iSecurityObjectID)
                {
                    return cwebsec.DELETE;
                }
            }
            return false;
        }

        //------------------------------------------------------------------------
        public void LoadPermissionsForEmployee(TRACKIT_ID iEmployeeID)
        {
            // Entries are appended without clearing the list first. Loading twice therefore
            // duplicates them, and the queries keep using the earlier entry.
            CWebSecurity oWebSecurity;
            string sXml = GetPermissionsForEmployee(iEmployeeID);
            CNorleraXmlTextReader oR = CommonFunction.GetXmlReaderForDocument(sXml);
            try
            {
                while (oR.Read())
                {
                    // Any node named PERMISSION at any depth becomes an entry, with its flags
                    // taken from attributes of the same names.
                    if (oR.Name == "PERMISSION")
                    {
                        oWebSecurity = new CWebSecurity();
                        oWebSecurity.SecurityObjectID = oR.GetAttID("SECURITY");
                        oWebSecurity.READ = oR.GetAttBool("READ");
                        oWebSecurity.ACCESS = oR.GetAttBool("ACCESS");
                        oWebSecurity.DELETE = oR.GetAttBool("DELETE");
                        oWebSecurity.LIMITED = oR.GetAttBool("LIMITED");
                        oWebSecurity.MODIFY = oR.GetAttBool("MODIFY");
                        this.Add(oWebSecurity);
                    }
                }
            }
            finally
            {
                if (null != oR)
                    oR.Close();
            }
        }

        //------------------------------------------------------------------------
        private static string GetPermissionsForEmployee(TRACKIT_ID iEmployeeID)
        {
            string sXml;
            string sReturn;

            // The employee ID is sent as the text of an ID element wrapped in an IDS element.
            sXml = "<ID:IDS xmlns:ID=\"http://schemas.vendor.example/schemas/id.xsd\"><ID>";
            sXml += iEmployeeID.ToString() + "</ID></ID:IDS>";
            sReturn = TWDatabase.ExecuteMethod("SecurityGetPermissionsForEmployee", sXml);
            return sReturn;
        }

    }
}
