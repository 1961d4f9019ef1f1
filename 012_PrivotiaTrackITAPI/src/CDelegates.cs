using System;
using System.Xml;

using Privotia;
using Privotia.Shared;
using Privotia.Shared.Reports;

namespace Privotia.TrackITAPI
{
    /// <summary>
    /// Audit level used on the tracking tables.
    /// </summary>
    public enum AuditLevel
    {
        /// <summary>
        /// No auditing will occur on the table.
        /// </summary>
        None = 0,

        /// <summary>
        /// Minimum auditing will occur on the table.
        /// </summary>
        Minimum = 1000,

        /// <summary>
        /// Medium auditing will occur on the table.
        /// </summary>
        Medium = 2000,

        /// <summary>
        /// Detail auditing will occur on the table.
        /// </summary>
        Detailed = 3000,

        /// <summary>
        /// Other names of Medium and Detailed (CReport, CSubmit, CTISession).
        /// </summary>
        Normal = Medium,
        Complete = Detailed,

        /// <summary>
        /// The desktop client's (009) names of the four levels (CDBConnection.SetAudit).
        /// </summary>
        AuditLevelNone = None,
        AuditLevelStandard = Minimum,
        AuditLevelExtended = Medium,
        AuditLevelRCA = Detailed,
    }

    /// <summary>
    /// Delegate for exceptions on customfields.
    /// </summary>
    public delegate void CDelCopyException(XmlNode xmlNode, CStringBuilderXML sbXml, CStateInfo siState);

    /// <summary>
    /// Delegate for exceptions to default values.
    /// </summary>
    public delegate string CDelDefaultValueException(string sDataType, CStateInfo siState);

    /// <summary>
    /// Delegate for standard (save and delete) methods.
    /// </summary>
    public delegate string CStandardMethodDelegate(string sXml, CStateInfo siState);

}
