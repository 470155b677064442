/*
 * Declares COM interop views of three HYSYS operation objects, plus the enum one of them uses.
 * Each interface is marked ComImport and TypeIdentifier. The CLR matches the interface to its COM
 * type by GUID. It then calls each member through the DispId given, not through its C# position.
 * Streams are attached and read through get/set properties. Numeric settings and results come back
 * as RealVariable objects through getters only.
 */
namespace Belnelia.HYSYS
{
  using System;
  using System.Reflection;
  using System.Runtime.InteropServices;

  /// <summary>
  /// DefaultMember("name") pairs with the DispId 0 property below, so "name" is the default member
  /// both in .NET reflection and in COM late binding.
  /// </summary>
  [ComImport]
  [DefaultMember("name")]
  [Guid("9E5A946C-4761-40D5-AC4D-1921BB07772C")]
  [TypeIdentifier()]
  public interface SRUSelOxConverter : _IOperation
  {
    /// <summary>
    /// The new modifier hides the inherited name from _IOperation and redeclares it with DispId 0
    /// here. A call through this interface type then binds to this declaration.
    /// </summary>
    [DispId(0)] new string name { [DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    /// <summary>
    /// Both accessors marshal the stream as an interface pointer. The getter returns the COM
    /// object's ProcessStream and the setter hands one to it.
    /// </summary>
    [DispId(1611005953)] ProcessStream FeedStream { [DispId(1611005953)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(1611005953)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

    [DispId(1611005956)] ProcessStream AirStream { [DispId(1611005956)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(1611005956)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

    [DispId(1611005959)] ProcessStream ProductStream { [DispId(1611005959)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(1611005959)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

    /// <summary>
    /// No setter is declared, so the RealVariable reference cannot be replaced from C#. Any change
    /// has to go through the returned object.
    /// </summary>
    [DispId(1611005961)] RealVariable PressureDrop { [DispId(1611005961)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(1611005964)] RealVariable VesselVolume { [DispId(1611005964)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(1611005967)] RealVariable VesselSpaceVelocity { [DispId(1611005967)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(1611005970)] RealVariable Conversion { [DispId(1611005970)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(1611005973)] RealVariable Selectivity { [DispId(1611005973)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(1611005976)] RealVariable ApproxOxygenAtOutlet { [DispId(1611005976)] [return: MarshalAs(UnmanagedType.Interface)] get; }
  }
  
  /// <summary>
  /// Unlike the other two interfaces, this one inherits from _SRUSubDewpointConverter rather than
  /// directly from _IOperation.
  /// </summary>
  [ComImport]
  [DefaultMember("name")]
  [Guid("363F32CD-6B86-4171-9771-90D858BC6BAD")]
  [TypeIdentifier()]
  public interface SRUSubDewpointConverter : _SRUSubDewpointConverter
  {
    [DispId(0)] new string name { [DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(1611005953)] ProcessStream FeedStream { [DispId(1611005953)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(1611005953)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

    /// <summary>
    /// The ids are local to each interface. This ProductStream uses the same id as AirStream on
    /// SRUSelOxConverter, so members cannot be copied between interfaces with their ids.
    /// </summary>
    [DispId(1611005956)] ProcessStream ProductStream { [DispId(1611005956)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(1611005956)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

    [DispId(1611005958)] RealVariable PressureDrop { [DispId(1611005958)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(1611005961)] RealVariable VesselVolume { [DispId(1611005961)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(1611005964)] RealVariable VesselSpaceVelocity { [DispId(1611005964)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(1611005967)] RealVariable H2SConversion { [DispId(1611005967)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(1611005970)] RealVariable COSConversion { [DispId(1611005970)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(1611005973)] RealVariable CS2Conversion { [DispId(1611005973)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// The ids jump here from 1611005973 to 1611005996. Dispatch goes by id, so each value must
    /// stay exactly as declared even though the run is not contiguous.
    /// </summary>
    [DispId(1611005996)] RealVariable DewpointDepression { [DispId(1611005996)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// For a COM interface, bool is marshalled by default as VARIANT_BOOL, so true and false cross
    /// the boundary as that type.
    /// </summary>
    [DispId(1611005999)] bool AllSulfurAbsorbed { [DispId(1611005999)] get; [DispId(1611005999)] [param: In] set; }

    /// <summary>
    /// This id lies outside the range of the other members but is bound the same way.
    /// </summary>
    [DispId(1611071488)] RealVariable OutletDewpointMarginSpec { [DispId(1611071488)] [return: MarshalAs(UnmanagedType.Interface)] get; }
  }
  
  /// <summary>
  /// The attribute order differs from the two interfaces above, but order has no effect on the
  /// resulting type identity.
  /// </summary>
  [ComImport]
  [Guid("EA7EF8A0-5F2B-4936-829F-CE53D7191148")]
  [DefaultMember("name")]
  [TypeIdentifier()]
  public interface SRUWasteHeatExchanger : _IOperation
  {
    [DispId(0)] new string name { [DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(1611005953)] ProcessStream FeedStream { [DispId(1611005953)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(1611005953)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

    [DispId(1611005956)] ProcessStream VapourProductStream { [DispId(1611005956)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(1611005956)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

    [DispId(1611005959)] ProcessStream LiquidProductStream { [DispId(1611005959)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(1611005959)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

    [DispId(1611005962)] ProcessStream BypassStream { [DispId(1611005962)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(1611005962)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

    [DispId(1611005965)] ProcessStream EnergyStream { [DispId(1611005965)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(1611005965)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

    /// <summary>
    /// Pressure drop is exposed as an overall value plus separate hot, cold and bypass values.
    /// Temperature and entrainment below follow the same split, but without a bypass value.
    /// </summary>
    [DispId(1611005967)] RealVariable DeltaP { [DispId(1611005967)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(1611005970)] RealVariable DeltaPHot { [DispId(1611005970)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(1611005973)] RealVariable DeltaPCold { [DispId(1611005973)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(1611005976)] RealVariable DeltaPBypass { [DispId(1611005976)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(1611005979)] RealVariable DeltaT { [DispId(1611005979)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(1611005982)] RealVariable DeltaTHot { [DispId(1611005982)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(1611005985)] RealVariable DeltaTCold { [DispId(1611005985)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(1611005988)] RealVariable PercentEntrainment { [DispId(1611005988)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(1611005991)] RealVariable PercentEntrainmentHot { [DispId(1611005991)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(1611005994)] RealVariable PercentEntrainmentCold { [DispId(1611005994)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(1611005997)] RealVariable MassEntrainment { [DispId(1611005997)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(1611006000)] RealVariable MassEntrainmentHot { [DispId(1611006000)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(1611006003)] RealVariable MassEntrainmentCold { [DispId(1611006003)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(1611006006)] RealVariable PressureHotPass { [DispId(1611006006)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(1611006015)] bool ReactionsPermitted { [DispId(1611006015)] get; [DispId(1611006015)] [param: In] set; }

    /// <summary>
    /// The enum crosses as its underlying integer. A value outside SRUWasteHeatExchangerType_enum
    /// still compiles through a cast but has no named member.
    /// </summary>
    [DispId(1611006017)] SRUWasteHeatExchangerType_enum SRUWasteHeatExchangerType { [DispId(1611006017)] get; [DispId(1611006017)] [param: In] set; }
  }
  
  /// <summary>
  /// TypeIdentifier with a scope and a full name makes this enum type-equivalent to any other
  /// embedded copy carrying the same pair. Changing either string breaks that equivalence.
  /// </summary>
  [TypeIdentifier("DFC1C58B-AE9F-11CF-8EB2-0020AF119B90", "Belnelia.HYSYS.SRUWasteHeatExchangerType_enum")]
  public enum SRUWasteHeatExchangerType_enum
  {
    /// <summary>
    /// The integers, not the C# names, are what the COM side receives. For example, stDoublePass is
    /// passed as 1.
    /// </summary>
    stSinglePass = 0,
    stDoublePass = 1
  }
}
