/*
 * Declares a COM collection of components with a count, a position lookup by name, the list of
 * names and an Add method.
 */
namespace Belnelia.HYSYS
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("DFC1C58D-AE9F-11CF-8EB2-0020AF119B90")]
    public interface Components : _ICollection
    {
        [DispId(0x60030000)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030000)] get; }
        /// <summary>
        /// Returns an int position for the given name, not the component itself, and the property
        /// compiles under the name index.
        /// </summary>
        [IndexerName("index")]
        [DispId(0x60030003)]
        int this[[In, MarshalAs(UnmanagedType.Struct)] object name] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030003)] get; }
        /// <summary>
        /// Returned as a VARIANT, so callers cast the result before using it as a list of names.
        /// </summary>
        [DispId(0x60030004)]
        object Names { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030004)] get; }
        /// <summary>
        /// Both parameters are optional; when a C# caller omits one, Type.Missing is sent in its
        /// place.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(0x60040000)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object Add([Optional, In, MarshalAs(UnmanagedType.Struct)] object name, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Type);
    }
}
