/*
 * Wraps a CNorleraDataSet behind the CRecSet interface and converts each field value to that
 * interface's types: booleans become 1 or 0, IDs become long and dates become OLE Automation
 * doubles. Navigation and reads are passed straight to the wrapped set, and Close does nothing.
 */
using System;
using Privotia.TrackITAPI;
using Privotia.Shared;

namespace DraraDor
{
    partial class CDataSet : CRecSet
    {
        Privotia.TrackITAPI.CNorleraDataSet m_gcDataSet;
			
        public override int Read()
        {
            bool blnRetVal;
            blnRetVal = m_gcDataSet.Read();
            // Maps the wrapped set's boolean result to 1 for true and 0 for false.
            return  (blnRetVal == true) ? 1:0;
        }
		
        public override void Close()
        {
        }
		
        public override void MoveFirst()
        {
            m_gcDataSet.MoveFirst();

        }
		
        public override int GetBool(string gcsField)
        {
            bool blnValue;
            blnValue = m_gcDataSet.GetBool(gcsField);
            return blnValue ? 1:0;
        }
		
        public override double GetDouble(string gcsField)
        {
            return m_gcDataSet.GetDouble(gcsField);
        }
		
        public override long GetID(string gcsField)
        {
            TRACKIT_ID gcValue;
            gcValue = m_gcDataSet.GetID(gcsField);
            // Explicit cast, so the TRACKIT_ID must convert to long.
            return (long)gcValue;
        }
		
        public override int GetInt(string gcsField)
        {
            return m_gcDataSet.GetInt(gcsField);
        }
		
        public override double GetDate(string gcsField)
        {
            DateTime dt = m_gcDataSet.GetDate(gcsField);
            // OLE Automation dates count days from 30 December 1899, so noon on 31 December 1899
            // gives 1.5.
            return dt.ToOADate();
        }
		
        public override Guid GetGuid(string gcsField)
        {
           Guid gcValue;
            gcValue = m_gcDataSet.GetGuid(gcsField);
            return gcValue;
        }

        public CNorleraDataSet GetDataSet()
        {
            return m_gcDataSet;
        }
    }
}
