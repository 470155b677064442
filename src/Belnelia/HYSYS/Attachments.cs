/*
 * Declares a COM collection of attachments that exposes a count, a lookup by index and an Add
 * method.
 */
namespace Belnelia.HYSYS
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("DFC1C587-AE9F-11CF-8EB2-0020AF119B90")]
    public interface Attachments : _ICollection
    {
        [DispId(0x60030000)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030000)] get; }
        /// <summary>
        /// The index travels as a VARIANT, so a number or any other boxed value can be passed, and
        /// the item comes back as an IDispatch object that callers must cast or call late-bound.
        /// </summary>
        [DispId(0)]
        object this[[In, MarshalAs(UnmanagedType.Struct)] object index] { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; }
        /// <summary>
        /// Both the item passed in and the value returned travel as VARIANTs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040000)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Add([MarshalAs(UnmanagedType.Struct), In] object Item);
    }
}
