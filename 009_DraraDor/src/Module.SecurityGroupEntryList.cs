/// <summary>
/// Summary description for CSecurityGroupEntry
/// </summary>
partial class Module
{
    /// <summary>
    /// Empties the list without freeing its items.
    /// </summary>
    public static unsafe void jim(jm* d)
    {
        mfx((CPtrList*)d);
    }
}
