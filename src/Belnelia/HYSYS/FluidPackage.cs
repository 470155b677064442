/*
 * Declares the COM interface for a fluid package, exposing its name, its component collection and
 * the property package name. Every member forwards to the COM object by DispId.
 */
namespace Belnelia.HYSYS
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Together with DispId 0 on name, DefaultMember makes name the default member for late-bound
    /// access.
    /// </summary>
    [ComImport, DefaultMember("name"), Guid("BB8C8791-4E4F-11D6-B214-00D0B775BD53")]
    public interface FluidPackage : _FluidPackage5
    {
        [DispId(0)]
        string name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
        /// <summary>
        /// Get-only; components are added through the returned collection's Add method.
        /// </summary>
        [DispId(0x60040000)]
        Components Components { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040000)] get; }
        /// <summary>
        /// Set as a BStr; this declaration places no limit on which names are accepted.
        /// </summary>
        [DispId(0x60040001)]
        string PropertyPackageName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040001)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040001)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
    }
}
