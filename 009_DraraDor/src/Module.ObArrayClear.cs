/// <summary>
/// Summary description for kc
/// </summary>
partial class Module
{
    /// <summary>
    /// Empties the object array.
    /// </summary>
    public static unsafe void jkf(kc* item)
    {
        mly((CObArray*)item);
    }
}
