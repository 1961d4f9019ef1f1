/*
 * GetDateTime returns whatever GetDate returns, so a GetDate override also changes GetDateTime.
 */
namespace DraraDor
{
    internal partial class CRecSet
    {
        public CRecSet()
        {
        }

        public virtual double GetDateTime(string gcsField)
        {
            return GetDate(gcsField);
        }
    }
}
