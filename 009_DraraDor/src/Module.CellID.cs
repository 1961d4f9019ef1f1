/*
 * Tests two cell IDs for inequality by comparing their two leading ints.
 */
using System;

/// <summary>
/// Summary description for CCellID
/// </summary>
partial class Module
{
    public static unsafe int jjw(CCellID* d, CCellID* rhs)
    {
        int a;
        if (*(int*)d == *(int*)rhs && *(int*)((nint)d + 4) == *(int*)((nint)rhs + 4))
            a = 1;
        else
            a = 0;
        // Returns 1 when either int differs and 0 when both match, so the result is the inverse of
        // the equality flag a.
        return a == 0 ? 1 : 0;
    }
}
