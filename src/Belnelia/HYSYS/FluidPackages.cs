/*
 * Declares a COM collection of fluid packages whose only declared member adds a package.
 */
namespace Belnelia.HYSYS
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [DefaultMember("Item"), ComImport, Guid("DFC1C58F-AE9F-11CF-8EB2-0020AF119B90")]
    public interface FluidPackages : _ICollection
    {
        /// <summary>
        /// Both the name and the type are optional VARIANTs, and the result also comes back as a
        /// VARIANT that callers must cast.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040000)]
        object Add([Optional, In, MarshalAs(UnmanagedType.Struct)] object name, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Type);
    }
}
