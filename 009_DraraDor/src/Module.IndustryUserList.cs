/// <summary>
/// Summary description for CIndustryUser
/// </summary>
partial class Module
{
    /// <summary>
    /// Empties the list without freeing its items.
    /// </summary>
    public static unsafe void jin(jn* d)
    {
        mfx((CPtrList*)d);
    }
}
