/*
 * Gives access to the application's permission set and clears several principal lists through mfx.
 */
using System;

/// <summary>
/// Summary description for CSecurityPrincipal
/// </summary>
partial class Module
{
    public static unsafe CSecurityPermissions* jcg(CProApp* d)
    {
        // The permission set is embedded in the application object at offset 7480, and no copy is
        // made.
        return (CSecurityPermissions*)((nint)d + 7480);
    }

    public static unsafe void jci(jh* d)
    {
        mfx((CPtrList*)d);
    }

    public static unsafe void jck(jg* d)
    {
        mfx((CPtrList*)d);
    }
}
