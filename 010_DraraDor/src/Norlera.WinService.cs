/*
 * Declares the native _mainCRTStartup routine on Module, returning an unsigned result.
 */
using System.Runtime.CompilerServices;
using System.Security;

internal unsafe partial class Module
{
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static uint _mainCRTStartup();
}
