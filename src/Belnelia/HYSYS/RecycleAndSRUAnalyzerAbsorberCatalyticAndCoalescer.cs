/*
 * Declares managed views of COM interfaces for several unit-operation objects served by a native
 * COM server, so .NET code can read and set their names, connected streams and numeric parameters.
 * Every member is a runtime-implemented call that crosses into the live native object: early-bound
 * calls go through the vtable, and late-bound calls go through IDispatch using the member's
 * DispId. Stream and operation links travel as interface pointers, which the runtime wraps in
 * runtime-callable wrappers. Most numeric parameters come back as read-only RealVariable or
 * RealFlexVariable references. A few are plain doubles, an enum or VARIANTs. No state is kept on
 * the managed side, so each read reflects whatever the native object holds at that moment.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Belnelia.HYSYS
{
    /// <summary>
    /// ComImport with this Guid means casting a COM object to Recycle performs a QueryInterface for
    /// that IID, and the cast throws InvalidCastException if the native object lacks it.
    /// TypeIdentifier marks an embedded interop type, which makes it equivalent to other
    /// declarations with the same identity in other assemblies. For early-bound calls the runtime
    /// maps members to vtable slots by declaration order, after those of the base interface.
    /// Reordering or inserting members in any interface here therefore redirects calls, even when
    /// the DispIds stay the same.
    /// </summary>
    [ComImport]
    [TypeIdentifier]
    [DefaultMember("name")]
    [Guid("1B241225-7ECA-455B-ADB4-C61C3C15EF60")]
    public interface Recycle : _Recycle1
    {
        /// <summary>
        /// DispId 0 is the IDispatch default-value id, matching DefaultMember("name") above. A
        /// late-bound caller that reads the object's default value without naming a member gets
        /// this string.
        /// </summary>
        [DispId(0)]
        string name
        {
            // MethodImplOptions.InternalCall leaves the body to the runtime's COM interop layer.
            // The BSTR returned by the native side is converted to a managed string by the
            // marshaller.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0)]
            get;
            // [In] makes the new name a one-way argument. The marshaller builds a BSTR for the
            // duration of the call, and a null string is passed as a null BSTR, leaving the native
            // object to decide whether that is accepted.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The getter wraps the returned interface pointer in a wrapper typed as ProcessStream. The
        /// setter passes the native object the COM interface behind whatever stream object the
        /// caller supplies.
        /// </summary>
        [DispId(1611005953)]
        ProcessStream FeedStream
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005953)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1611005953)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(1611005956)]
        ProcessStream ProductStream
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005956)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1611005956)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Only a getter is declared, so the variable object itself can't be replaced through this
        /// interface. All work with the iteration limit goes through the returned RealVariable
        /// reference.
        /// </summary>
        [DispId(1611005963)]
        RealVariable MaximumIterations
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005963)]
            get;
        }
    }

    /// <summary>
    /// DispIds here repeat values used on Recycle; for example, 1611005953 is both SampleStream and
    /// FeedStream. This works because a DispId is resolved against the interface of the object
    /// being called, not globally.
    /// </summary>
    [ComImport]
    [TypeIdentifier]
    [DefaultMember("name")]
    [Guid("95152E57-1A2E-4BEB-808B-FEC7BC6AAC31")]
    public interface SRUAirDemandAnalyzer : _IOperation
    {
        [DispId(0)]
        string name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1611005953)]
        ProcessStream SampleStream
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005953)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1611005953)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Unlike the stream properties, this link is typed SRURF, so the setter passes another
        /// operation's interface rather than a ProcessStream.
        /// </summary>
        [DispId(1611005955)]
        SRURF ReactionFurnace
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005955)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1611005955)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Read-only reference, so the target value is reached through the returned RealVariable,
        /// while the kind of target is chosen separately through TargetVariable.
        /// </summary>
        [DispId(1611005957)]
        RealVariable TargetValue
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005957)]
            get;
        }

        /// <summary>
        /// The enum crosses the boundary as its underlying integer, so no MarshalAs is needed. A
        /// cast integer outside the named members is passed through unchanged, and the native side
        /// decides whether to accept it.
        /// </summary>
        [DispId(1611005960)]
        TargetVarType_enum TargetVariable
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1611005960)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1611005960)]
            [param: In]
            set;
        }

        [DispId(1611005968)]
        RealVariable MaximumIterations
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005968)]
            get;
        }
    }

    /// <summary>
    /// Holds three separately settable stream connections, Feed, Vent and Recycle, each with its
    /// own DispId, plus two numeric vent values.
    /// </summary>
    [ComImport]
    [TypeIdentifier]
    [DefaultMember("name")]
    [Guid("0D5F0EF5-B175-4F90-AA68-1785CB364DF6")]
    public interface SRUAmineAbsorber : _IOperation
    {
        [DispId(0)]
        string name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1611005953)]
        ProcessStream Feed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005953)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1611005953)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(1611005956)]
        ProcessStream Vent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005956)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1611005956)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// This member is a ProcessStream property, unrelated to the Recycle interface declared
        /// above. Inside this interface the simple name Recycle binds to the property, so using the
        /// interface type here would need its namespace-qualified name.
        /// </summary>
        [DispId(1611005959)]
        ProcessStream Recycle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005959)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1611005959)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// A plain double rather than a RealVariable, so reads and writes exchange a bare number
        /// with no object in between. The caller gets only the value, not an object it can query
        /// further.
        /// </summary>
        [DispId(1611005973)]
        double VentH2SConc
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1611005973)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1611005973)]
            [param: In]
            set;
        }

        /// <summary>
        /// Same direct double access as VentH2SConc, under a different DispId, so the two values
        /// are read and written independently.
        /// </summary>
        [DispId(1611005975)]
        double VentCO2Pct
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1611005975)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1611005975)]
            [param: In]
            set;
        }
    }

    /// <summary>
    /// Four ProcessStream connections (feed, air, fuel and product) share one get/set pattern. The
    /// pressure drop and the two targets are read-only RealVariable references.
    /// </summary>
    [ComImport]
    [TypeIdentifier]
    [DefaultMember("name")]
    [Guid("37CD9B9A-2D05-45AD-B5A2-278F1046AA75")]
    public interface SRUCatIncinerator : _IOperation
    {
        [DispId(0)]
        string name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1611005953)]
        ProcessStream FeedStream
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005953)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1611005953)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(1611005956)]
        ProcessStream AirStream
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005956)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1611005956)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(1611005959)]
        ProcessStream FuelStream
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005959)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1611005959)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(1611005962)]
        ProcessStream ProductStream
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005962)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1611005962)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(1611005964)]
        RealVariable DeltaP
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005964)]
            get;
        }

        [DispId(1611005967)]
        RealVariable TargetInletTemp
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005967)]
            get;
        }

        [DispId(1611005970)]
        RealVariable TargetExitO2Fraction
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005970)]
            get;
        }

        /// <summary>
        /// Returned as a RealFlexVariable interface. The adjacent property exposes a VARIANT
        /// instead, and the two are separate members with their own DispIds.
        /// </summary>
        [DispId(1611005973)]
        RealFlexVariable BreakthroughCompositions
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005973)]
            get;
        }

        /// <summary>
        /// UnmanagedType.Struct on this type means VARIANT, so the getter yields whatever the
        /// VARIANT holds, for example a managed array when it carries a SAFEARRAY. Because the type
        /// is dynamic, member access on the result is bound at run time, and mistakes surface as
        /// runtime binder exceptions instead of compile errors. On set, the marshaller packs the
        /// assigned value into a VARIANT; for instance, a double[] travels as a SAFEARRAY of
        /// doubles.
        /// </summary>
        [DispId(1611005974)]
        dynamic BreakthroughCompositionsValue
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(1611005974)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1611005974)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Getter-only VARIANT, so these names can be read but not assigned through this member.
        /// Treat the result as untyped until it is cast or inspected.
        /// </summary>
        [DispId(1611005992)]
        dynamic BreakthroughComponentNames
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(1611005992)]
            get;
        }
    }

    /// <summary>
    /// Derives from _SRUCatalyticConverter rather than from _IOperation, unlike the analyzer,
    /// absorber, incinerator and coalescer, so its inherited members and vtable prefix come from
    /// that interface.
    /// </summary>
    [ComImport]
    [TypeIdentifier]
    [DefaultMember("name")]
    [Guid("26196D46-E495-42F3-9BB4-B56FB3F518E6")]
    public interface SRUCatalyticConverter : _SRUCatalyticConverter
    {
        [DispId(0)]
        string name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1611005953)]
        ProcessStream FeedStream
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005953)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1611005953)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(1611005956)]
        ProcessStream ProductStream
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005956)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1611005956)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Like every numeric member of this interface, this is getter-only, so the returned
        /// RealVariable is the only route to the value.
        /// </summary>
        [DispId(1611005958)]
        RealVariable PressureDrop
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005958)]
            get;
        }

        [DispId(1611005961)]
        RealVariable VesselVolume
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005961)]
            get;
        }

        [DispId(1611005964)]
        RealVariable VesselSpaceVelocity
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005964)]
            get;
        }

        [DispId(1611005967)]
        RealVariable H2SConversion
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005967)]
            get;
        }

        [DispId(1611005970)]
        RealVariable COSConversion
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005970)]
            get;
        }

        [DispId(1611005973)]
        RealVariable CS2Conversion
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005973)]
            get;
        }

        [DispId(1611005985)]
        RealVariable OutletDewpointMargin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005985)]
            get;
        }

        [DispId(1611005999)]
        RealVariable OverrideOutlet
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005999)]
            get;
        }

        /// <summary>
        /// A RealFlexVariable rather than a RealVariable, returned by reference with no setter, as
        /// with BreakthroughCompositions on the incinerator.
        /// </summary>
        [DispId(1611006002)]
        RealFlexVariable ComponentSpecFraction
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611006002)]
            get;
        }

        /// <summary>
        /// Its DispId falls outside the range shared by the other members of this interface.
        /// Late-bound calls still use exactly this id, so it must not be renumbered to match its
        /// neighbours.
        /// </summary>
        [DispId(1611071488)]
        RealVariable OutletDewpointMarginSpec
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611071488)]
            get;
        }
    }

    /// <summary>
    /// Holds one feed and two product stream connections, vapour and liquid, each settable. Its
    /// four numeric properties are read-only RealVariable references.
    /// </summary>
    [ComImport]
    [TypeIdentifier]
    [DefaultMember("name")]
    [Guid("42D115C4-7CB9-4E89-AAB4-5E42162F9247")]
    public interface SRUCoalescer : _IOperation
    {
        [DispId(0)]
        string name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1611005953)]
        ProcessStream FeedStream
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005953)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1611005953)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(1611005956)]
        ProcessStream VapourProductStream
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005956)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1611005956)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(1611005959)]
        ProcessStream LiquidProductStream
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005959)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1611005959)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// DeltaP here reuses DispId 1611005964, the same value as DeltaP on the incinerator and
        /// VesselSpaceVelocity on the converter. This is harmless because each id is looked up on
        /// the interface of the object being called.
        /// </summary>
        [DispId(1611005964)]
        RealVariable DeltaP
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005964)]
            get;
        }

        [DispId(1611005967)]
        RealVariable DeltaT
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005967)]
            get;
        }

        /// <summary>
        /// PercentEntrainment and MassEntrainment are separate read-only variables with their own
        /// DispIds, and nothing in this interface ties one to the other.
        /// </summary>
        [DispId(1611005970)]
        RealVariable PercentEntrainment
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005970)]
            get;
        }

        [DispId(1611005973)]
        RealVariable MassEntrainment
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005973)]
            get;
        }
    }
}
