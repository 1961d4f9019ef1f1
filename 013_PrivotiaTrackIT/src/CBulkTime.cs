using System;
using Privotia.Shared;

namespace Privotia.TrackIT
{
    /// <summary>
    /// Holds one bulk time entry: the date, project, task, duration and related values.
    /// </summary>
    [Serializable()]
    public class CBulkTime
    {
        public DateTime m_dDate;//Date ,not time
        public TRACKIT_ID m_iProjectID;//Project Where this occurs
        public TRACKIT_ID m_iTaskID;
        public string m_sProjectName;//Cache of the project name (read only)
        public string m_sTaskName;//cache of the task Name; (read only)
        public double m_dTotal;//Duration
        public bool m_bEditable;//Means whether it is editable for timesheet.
        public string m_strDesc;
        public string m_sCustomFields;
        public TRACKIT_ID m_iCOSTID;
        public TRACKIT_ID m_iRATEID;

        public CBulkTime()
        {
            // New entries start editable; without this the field would default to false.
            m_bEditable = true;
        }

        /// <summary>
        /// Fetch an Array containing all of the values in the object.
        /// </summary>
        public object[] GetAllObjects()
        {
            // Callers read by position. Each name follows its ID (index 2 after 1, index 4 after
            // 3), which differs from the field order, so keep these indices stable.
            object[] objResult = new object[11];
            objResult[0] = m_dDate;
            objResult[1] = m_iProjectID;
            objResult[2] = m_sProjectName;
            objResult[3] = m_iTaskID;
            objResult[4] = m_sTaskName;
            objResult[5] = m_dTotal;
            objResult[6] = m_bEditable;
            objResult[7] = m_strDesc;
            objResult[8] = m_sCustomFields;
            objResult[9] = m_iCOSTID;
            objResult[10] = m_iRATEID;
            return objResult;  
        }
    }
}
