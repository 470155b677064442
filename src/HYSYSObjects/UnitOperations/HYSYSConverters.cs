/*
 * Holds the three catalytic converter kinds and the hydrogenation bed. The converters inherit
 * inlet, outlet, pressure drop, space velocity and bed volume from HYSYSConverterBase, whose
 * GetInletStreams reports InletGas as the only process-gas port. The hydrogenation bed derives
 * straight from HYSYSUnitOperationBase, so it repeats those members and that override itself. The
 * catalytic and sub-dewpoint converters each declare their own reaction percentages and dewpoint
 * margin rather than sharing them, so a change to one of them has to be copied to the other by
 * hand.
 */
using System.Collections.Generic;

namespace HYSYSObjects.UnitOperations
{
    /// <summary>
    /// Members shared by the three catalytic converter kinds, which are siblings.
    /// </summary>
    public abstract class HYSYSConverterBase : HYSYSUnitOperationBase
    {
        protected HYSYSConverterBase(string name)
            : base(name)
        {
        }

        public HYSYSStream InletGas { get; set; }

        public HYSYSStream OutletGas { get; set; }

        public double? DeltaP { get; set; }

        public double? SpaceVelocity { get; set; }

        public double? CatalystBedVolume { get; set; }

        /// <summary>
        /// Builds a new one-element list on each call. The port name comes from nameof, so renaming
        /// InletGas also renames the port.
        /// </summary>
        public override IList<ConnectionPortInfo> GetInletStreams()
        {
            return new List<ConnectionPortInfo> { Port(nameof(InletGas), InletGas) };
        }
    }

    public class HYSYSCatalyticConverter : HYSYSConverterBase
    {
        public HYSYSCatalyticConverter(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Percent.
        /// </summary>
        public double? H2SSO2Reaction { get; set; }

        /// <summary>
        /// Percent.
        /// </summary>
        public double? COSHydrolysis { get; set; }

        /// <summary>
        /// Percent.
        /// </summary>
        public double? CS2Hydrolysis { get; set; }

        public double? OLDewpointMargin { get; set; }

        /// <summary>
        /// Kept apart from Compositions, which can be null whatever value this flag holds.
        /// </summary>
        public bool OutletSpecEnabled { get; set; }

        /// <summary>
        /// Outlet composition in percent, keyed by component name; null when not given.
        /// </summary>
        public Dictionary<string, double> Compositions { get; set; }
    }

    public class HYSYSSelectiveOxidationConverter : HYSYSConverterBase
    {
        public HYSYSSelectiveOxidationConverter(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Air feed taken beside InletGas. It is not reported as an inlet port, because this class
        /// keeps the inherited override, which lists only InletGas.
        /// </summary>
        public HYSYSStream AirStream { get; set; }

        /// <summary>
        /// Fraction 0-1.
        /// </summary>
        public double? ConversionH2SReacted { get; set; }

        /// <summary>
        /// Fraction 0-1.
        /// </summary>
        public double? SelectivityReactedH2SToS { get; set; }
    }

    public class HYSYSSubDewpointCatalyticConverter : HYSYSConverterBase
    {
        public HYSYSSubDewpointCatalyticConverter(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Percent.
        /// </summary>
        public double? H2SSO2Reaction { get; set; }

        /// <summary>
        /// Percent.
        /// </summary>
        public double? COSHydrolysis { get; set; }

        /// <summary>
        /// Percent.
        /// </summary>
        public double? CS2Hydrolysis { get; set; }

        public double? OLDewpointMargin { get; set; }

        /// <summary>
        /// Null when not given.
        /// </summary>
        public DewpointDepressionOption DewpointDepressionOption { get; set; }
    }

    public class DewpointDepressionOption
    {
        /// <summary>
        /// A nullable depression value sits beside a non-nullable flag, so an unset
        /// AllSulfurAbsorbed reads as false.
        /// </summary>
        public double? DewpointDepression { get; set; }

        public bool AllSulfurAbsorbed { get; set; }
    }

    public class HYSYSHydrogenationBed : HYSYSUnitOperationBase
    {
        public HYSYSHydrogenationBed(string name)
            : base(name)
        {
            // Created empty so that entries can be added without a null check. The public setter
            // can still replace the dictionary, even with null.
            Breakthrough = new Dictionary<string, double>();
        }

        public HYSYSStream InletGas { get; set; }

        public HYSYSStream OutletGas { get; set; }

        public double? DeltaP { get; set; }

        public double? OutletP { get; set; }

        public double? SpaceVelocity { get; set; }

        public double? BedVolume { get; set; }

        /// <summary>
        /// Breakthrough fractions keyed by component name.
        /// </summary>
        public Dictionary<string, double> Breakthrough { get; set; }

        /// <summary>
        /// Reports the same single InletGas port as HYSYSConverterBase. It is written out again
        /// because this class is not one of that base's subclasses.
        /// </summary>
        public override IList<ConnectionPortInfo> GetInletStreams()
        {
            return new List<ConnectionPortInfo> { Port(nameof(InletGas), InletGas) };
        }
    }
}
