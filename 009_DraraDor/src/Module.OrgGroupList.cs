/// <summary>
/// Summary description for COrgGroup
/// </summary>
partial class Module
{
    /// <summary>
    /// Empties the list without freeing its items.
    /// </summary>
    public static unsafe void jio(jo* d)
    {
        mfx((CPtrList*)d);
    }
}
