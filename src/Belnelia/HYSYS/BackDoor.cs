/*
 * Declares a COM interface whose only member looks up internal variable wrappers by moniker.
 */
namespace Belnelia.HYSYS
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("D9641188-A10B-409A-8F10-8FB89CF84AA9")]
    public interface BackDoor : _BackDoor7
    {
        /// <summary>
        /// IndexerName makes this C# indexer compile as a property named BackDoorVariable, and the
        /// moniker is sent as a VARIANT.
        /// </summary>
        [IndexerName("BackDoorVariable")]
        [DispId(0x60020000)]
        InternalVariableWrapper this[[MarshalAs(UnmanagedType.Struct), In] object Moniker] { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)] get; }
    }
}
