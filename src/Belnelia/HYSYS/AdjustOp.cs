/*
 * Declares the COM interface through which managed code configures and runs an adjust operation:
 * it binds a target variable and an adjusted variable, sets limits, iteration count, step size and
 * tolerance, then calls SolveAdjust. Every member is an InternalCall stub, so no managed body runs
 * and each call is forwarded to the COM object under the DispId shown. Properties typed
 * RealVariable hand back interface pointers to variable objects, while the paired Value doubles
 * read or write plain numbers directly. The declaration itself imposes no call order.
 */
namespace Belnelia.HYSYS
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface ID used when a COM object is cast to this type, so changing it
    /// makes that cast fail. DefaultMember together with DispId 0 makes name the default member for
    /// late-bound callers.
    /// </summary>
    [DefaultMember("name"), ComImport, Guid("28238B56-878E-4851-A899-E341DC60AA57")]
    public interface AdjustOp : _AdjustOp1
    {
        [DispId(0)]
        string name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
        /// <summary>
        /// Marshalled as an interface pointer in both directions, so assigning it hands the COM
        /// side a reference to an existing flowsheet object rather than a copy made here.
        /// </summary>
        [DispId(0x60060000)]
        _IFlowsheetObject OptionalTargetValueObject { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060000)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060000)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(0x60060002)]
        RealVariable TargetVariable { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060002)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060002)] [param: MarshalAs(UnmanagedType.Interface), In] set; }
        [DispId(0x60060004)]
        RealVariable AdjustedVariable { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060004)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060004)] [param: MarshalAs(UnmanagedType.Interface), In] set; }
        /// <summary>
        /// TargetValue, TargetOffset and AdjustedVarMin are get-only here, so callers change them
        /// through the returned RealVariable or, for the minimum, through AdjustedVarMinValue.
        /// </summary>
        [DispId(0x60060006)]
        RealVariable TargetValue { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060006)] get; }
        [DispId(0x60060009)]
        RealVariable TargetOffset { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060009)] get; }
        [DispId(0x6006000C)]
        RealVariable AdjustedVarMin { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6006000C)] get; }
        [DispId(0x6006000D)]
        double AdjustedVarMinValue { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6006000D)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6006000D)] [param: In] set; }
        [DispId(0x6006000F)]
        RealVariable AdjustedVarMax { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6006000F)] get; }
        [DispId(0x60060010)]
        double AdjustedVarMaxValue { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060010)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060010)] [param: In] set; }
        /// <summary>
        /// Typed as double even though it holds an iteration count, so callers pass a number such
        /// as 50.0 rather than an int.
        /// </summary>
        [DispId(0x60060013)]
        double MaximumIterationsValue { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060013)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060013)] [param: In] set; }
        [DispId(0x60060015)]
        RealVariable StepSize { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060015)] get; }
        [DispId(0x60060016)]
        double StepSizeValue { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060016)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060016)] [param: In] set; }
        [DispId(0x60060018)]
        RealVariable Tolerance { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060018)] get; }
        [DispId(0x60060019)]
        double ToleranceValue { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060019)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060019)] [param: In] set; }
        /// <summary>
        /// The enum crosses the COM boundary as its underlying integer value.
        /// </summary>
        [DispId(0x6006001B)]
        SolType_enum SolutionType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6006001B)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6006001B)] [param: In] set; }
        /// <summary>
        /// Takes no arguments and returns nothing; a failing HRESULT from the COM side reaches
        /// managed code as an exception, not as a return value.
        /// </summary>
        [DispId(0x60060027)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SolveAdjust();
    }
}
