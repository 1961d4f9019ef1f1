/*
 * Adapts a CNorleraDataSet to the CRecSet reader interface by forwarding each getter to the
 * wrapped dataset, turning booleans into 1 or 0 and dates into OLE Automation doubles. Callers
 * advance rows with Read and can reach the wrapped dataset through GetDataSet.
 */
namespace DraraDor {
    using System;
    using Ape;
    using Privotia;
    using Com.Velrotix.Exceptions;
    using Privotia.TrackITAPI;
    using Privotia.Shared;

    /** Implements a dataset. (Several records.)
    Based on CNorleraDataSet. */
    internal class CDataSet : CRecSet {
        private CNorleraDataSet m_gcDataSet;

        public override int Read() {
            // The wrapped bool becomes 1 or 0, so callers test the result as an int.
            return m_gcDataSet.Read() ? 1 : 0;
        }

        public override void Close() {
        }

        public override void MoveFirst() {
            m_gcDataSet.MoveFirst();
        }

        public override int GetBool(string gcsField) {
            return m_gcDataSet.GetBool(gcsField) ? 1 : 0;
        }

        public override double GetDouble(string gcsField) {
            return m_gcDataSet.GetDouble(gcsField);
        }
        public override long GetID(string gcsField) {
            return (long)m_gcDataSet.GetID(gcsField);
        }
        public override int GetInt(string gcsField) {
            return m_gcDataSet.GetInt(gcsField);
        }

        public override double GetDate(string gcsField) {
            System.DateTime gcDate = m_gcDataSet.GetDate(gcsField);
            // ToOADate stores whole days since the OLE Automation epoch plus the time of day as a
            // fraction, so noon adds 0.5.
            return gcDate.ToOADate();
        }

        public override Guid GetGuid(string gcsField) {
            return m_gcDataSet.GetGuid(gcsField);
        }

        public CNorleraDataSet GetDataSet() {
            return m_gcDataSet;
        }
    }
}
