/*
 * Declares the COM interface for a cooler operation: the feed, product and energy streams can be
 * read and assigned, and pressure drop, temperature change and duty come back as RealVariable
 * objects. Every member forwards to the COM object by DispId. PutDeltaTValue is the one method,
 * and it writes the temperature change together with a unit.
 */
namespace Belnelia.HYSYS
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [DefaultMember("name"), Guid("85DB76A3-DDEE-4C92-917A-D83A117280BB"), ComImport]
    public interface CoolerOp : _CoolerOp3
    {
        [DispId(0)]
        string name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Stream properties are marshalled as interface pointers, so assigning one connects an
        /// existing stream object to the cooler.
        /// </summary>
        [DispId(0x60060001)]
        ProcessStream FeedStream { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060001)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060001)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(0x60060004)]
        ProcessStream ProductStream { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060004)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060004)] [param: MarshalAs(UnmanagedType.Interface), In] set; }
        [DispId(0x60060007)]
        ProcessStream EnergyStream { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060007)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060007)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// PressureDrop, DeltaT and Duty are get-only; values are changed through the returned
        /// RealVariable or, for DeltaT, through PutDeltaTValue.
        /// </summary>
        [DispId(0x60060009)]
        RealVariable PressureDrop { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060009)] get; }
        [DispId(0x6006000c)]
        RealVariable DeltaT { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6006000c)] get; }
        [DispId(0x60060011)]
        RealVariable Duty { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060011)] get; }
        /// <summary>
        /// The unit is sent as a VARIANT next to the double, so the COM side receives both the
        /// number and the unit it is given in.
        /// </summary>
        [DispId(0x60080000)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutDeltaTValue([In] double val, [In, MarshalAs(UnmanagedType.Struct)] object TemperatureUnit);
    }
}
