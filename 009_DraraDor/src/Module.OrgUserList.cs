/// <summary>
/// Summary description for COrgUser
/// </summary>
partial class Module
{
    /// <summary>
    /// Empties the list without freeing its items.
    /// </summary>
    public static unsafe void jip(jp* d)
    {
        mfx((CPtrList*)d);
    }
}
