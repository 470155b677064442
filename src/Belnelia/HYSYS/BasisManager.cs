/*
 * Declares the COM interface for the basis manager, which exposes the fluid package collection and
 * brackets changes to the basis. StartBasisChange opens a change and EndBasisChange closes it, and
 * CanEndBasisChange can be read in between to test whether closing is allowed.
 */
namespace Belnelia.HYSYS
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("AB6C3F6C-0B5B-4BCA-B2A7-B99480E7543D"), DefaultMember("name")]
    public interface BasisManager : _BasisManager1
    {
        [DispId(0)]
        string name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
        [DispId(0x60040000)]
        FluidPackages FluidPackages { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040000)] get; }
        /// <summary>
        /// Takes no arguments and returns nothing, so any failure shows up as an exception rather
        /// than a status value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040002)]
        void StartBasisChange();
        [DispId(0x60040004)]
        bool CanEndBasisChange { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040004)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040005)]
        void EndBasisChange();
    }
}
