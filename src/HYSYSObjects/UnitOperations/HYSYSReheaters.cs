/*
 * Holds the fired reheater, the reducing gas generator and the heat exchanger. The two burners
 * take fuel and air beside their process gas, and the generator also takes hydrogen and steam, yet
 * GetInletStreams reports only InletGas for each. The heat exchanger reports both of its inlets,
 * tube side first.
 */
using System.Collections.Generic;

namespace HYSYSObjects.UnitOperations
{
    public class HYSYSFiredReheater : HYSYSUnitOperationBase
    {
        public HYSYSFiredReheater(string name)
            : base(name)
        {
        }

        public HYSYSStream InletGas { get; set; }

        public HYSYSStream Fuel { get; set; }

        public HYSYSStream Air { get; set; }

        public HYSYSStream OutletGas { get; set; }

        public double? DeltaP { get; set; }

        /// <summary>
        /// Percent.
        /// </summary>
        public double? BurnStoichiometry { get; set; }

        public BurnType BurnType { get; set; }

        public override IList<ConnectionPortInfo> GetInletStreams()
        {
            return new List<ConnectionPortInfo> { Port(nameof(InletGas), InletGas) };
        }
    }

    public class HYSYSReducingGasGenerator : HYSYSUnitOperationBase
    {
        public HYSYSReducingGasGenerator(string name)
            : base(name)
        {
        }

        public HYSYSStream InletGas { get; set; }

        public HYSYSStream Fuel { get; set; }

        public HYSYSStream Air { get; set; }

        public HYSYSStream Hydrogen { get; set; }

        public HYSYSStream Steam { get; set; }

        public HYSYSStream OutletGas { get; set; }

        public double? DeltaP { get; set; }

        /// <summary>
        /// Fraction 0-1.
        /// </summary>
        public double? BurnStoichiometry { get; set; }

        /// <summary>
        /// Both the mass and the mole steam-to-fuel ratios below are held, and nothing here stops
        /// both from being set at once.
        /// </summary>
        public BurnType BurnType { get; set; }

        /// <summary>
        /// Steam to fuel ratio, mass basis.
        /// </summary>
        public double? SteamToFuelRatioMass { get; set; }

        /// <summary>
        /// Steam to fuel ratio, mole basis.
        /// </summary>
        public double? SteamToFuelRatioMole { get; set; }

        public override IList<ConnectionPortInfo> GetInletStreams()
        {
            return new List<ConnectionPortInfo> { Port(nameof(InletGas), InletGas) };
        }
    }

    public class HYSYSHeatExchanger : HYSYSUnitOperationBase
    {
        public HYSYSHeatExchanger(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Each side has its own inlet, outlet, pressure change and temperature change, and the two
        /// sides share no values.
        /// </summary>
        public HYSYSStream TubeSideInlet { get; set; }

        public HYSYSStream TubeSideOutlet { get; set; }

        public HYSYSStream ShellSideInlet { get; set; }

        public HYSYSStream ShellSideOutlet { get; set; }

        public double? TubeSideDeltaP { get; set; }

        public double? TubeSideDeltaT { get; set; }

        public double? ShellSideDeltaP { get; set; }

        public double? ShellSideDeltaT { get; set; }

        public override IList<ConnectionPortInfo> GetInletStreams()
        {
            // Tube side comes before shell side. Each port is built even when its stream is null.
            return new List<ConnectionPortInfo>
            {
                Port(nameof(TubeSideInlet), TubeSideInlet),
                Port(nameof(ShellSideInlet), ShellSideInlet),
            };
        }
    }
}
