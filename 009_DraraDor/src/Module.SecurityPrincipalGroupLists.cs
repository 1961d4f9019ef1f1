/// <summary>
/// Summary description for CSecurityPrincipalGroup
/// </summary>
partial class Module
{
    /// <summary>
    /// Empties the list; the contained items are not freed here.
    /// </summary>
    public static unsafe void jdy(ji* d)
    {
        mfx((CPtrList*)d);
    }

    public static unsafe void jdz(du* d)
    {
        mfx((CPtrList*)d);
    }
}
