/*
 * Declares the COM interface for a flowsheet, giving access to its application object, name,
 * stream collections, operations and fluid package. Every member forwards to the COM object by
 * DispId.
 */
namespace Belnelia.HYSYS
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("58D61301-BA19-11D2-A69B-00A0C9B46891")]
    public interface Flowsheet : _Flowsheet
    {
        /// <summary>
        /// Returned as a bare IDispatch object, so callers must cast it or call it late-bound.
        /// </summary>
        [DispId(0x60020000)]
        object Application { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)] get; }
        [DispId(0)]
        string name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
        [DispId(0x60040000)]
        Streams Streams { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040000)] get; }
        /// <summary>
        /// IndexerName makes this indexer compile as a property named Operations; the filter
        /// argument is optional, and Type.Missing is sent when a C# caller omits it.
        /// </summary>
        [IndexerName("Operations")]
        [DispId(0x60040001)]
        Operations this[[Optional, In, MarshalAs(UnmanagedType.Struct)] object OperClassOrType] { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040001)] get; }
        /// <summary>
        /// MaterialStreams and EnergyStreams return the same Streams interface type as Streams.
        /// </summary>
        [DispId(0x60040003)]
        Streams MaterialStreams { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040003)] get; }
        [DispId(0x60040004)]
        Streams EnergyStreams { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040004)] get; }
        /// <summary>
        /// Settable as an interface pointer, so an existing FluidPackage object can be attached to
        /// the flowsheet.
        /// </summary>
        [DispId(0x60040005)]
        FluidPackage FluidPackage { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040005)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040005)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
    }
}
