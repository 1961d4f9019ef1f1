namespace DraraDor {
    using Com.Velrotix.Exceptions;
    using Privotia.TrackITAPI;
    using Privotia.DataAccessObjects;
    using Privotia.DataStructures;

    /**
    Represents a query that return a dataset.
    */
    internal partial class CRecSet {
        /**
        Constructor.
        */
        public CRecSet() {
        }

        // assumes DB stores dates with no time
        public virtual double GetDateTime(string gcsField) {
            // Returns GetDate's double unchanged, so any time of day the field holds stays in the
            // fraction.
            return GetDate(gcsField);
        }   // GetDateTime.
    }   // CRecSet
}   // DraraDor.
