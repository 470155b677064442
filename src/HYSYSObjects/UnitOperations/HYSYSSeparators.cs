/*
 * Holds the condenser, coalescer, quench tower and quench section. Each reports a single
 * process-gas port through GetInletStreams: Inlet for the condenser and InletGas for the others.
 * Their liquid and water streams are not reported. Pressure and temperature can each be given as a
 * change, and on the condenser also as an outlet value.
 */
using System.Collections.Generic;

namespace HYSYSObjects.UnitOperations
{
    public class HYSYSCondenser : HYSYSUnitOperationBase
    {
        public HYSYSCondenser(string name)
            : base(name)
        {
        }

        public HYSYSStream Inlet { get; set; }

        public HYSYSStream Vapor { get; set; }

        public HYSYSStream LiquidSulfur { get; set; }

        /// <summary>
        /// DeltaP and OutletP, and likewise DeltaT and OutletT, are separate nullable pairs.
        /// Nothing here keeps both values of a pair from being set.
        /// </summary>
        public double? DeltaP { get; set; }

        public double? OutletP { get; set; }

        public double? DeltaT { get; set; }

        public double? OutletT { get; set; }

        /// <summary>
        /// Percent.
        /// </summary>
        public double? PercentEntrainment { get; set; }

        /// <summary>
        /// Mass form of the entrainment, held beside the percent form in PercentEntrainment. The
        /// coalescer has the same pair.
        /// </summary>
        public double? MassEntrainment { get; set; }

        public override IList<ConnectionPortInfo> GetInletStreams()
        {
            return new List<ConnectionPortInfo> { Port(nameof(Inlet), Inlet) };
        }
    }

    public class HYSYSCoalescer : HYSYSUnitOperationBase
    {
        public HYSYSCoalescer(string name)
            : base(name)
        {
        }

        public HYSYSStream InletGas { get; set; }

        public HYSYSStream OutletGas { get; set; }

        public HYSYSStream LiquidSOutlet { get; set; }

        public double? DeltaP { get; set; }

        public double? DeltaT { get; set; }

        /// <summary>
        /// Percent.
        /// </summary>
        public double? PercentEntrainment { get; set; }

        public double? MassEntrainment { get; set; }

        public override IList<ConnectionPortInfo> GetInletStreams()
        {
            return new List<ConnectionPortInfo> { Port(nameof(InletGas), InletGas) };
        }
    }

    public class HYSYSQuenchTower : HYSYSUnitOperationBase
    {
        public HYSYSQuenchTower(string name)
            : base(name)
        {
        }

        public HYSYSStream InletGas { get; set; }

        public HYSYSStream OutletGas { get; set; }

        /// <summary>
        /// Water stream of the quench tower. It is a stream link only and is not one of its inlet
        /// ports.
        /// </summary>
        public HYSYSStream WaterStream { get; set; }

        public double? DeltaP { get; set; }

        public double? DeltaT { get; set; }

        public override IList<ConnectionPortInfo> GetInletStreams()
        {
            return new List<ConnectionPortInfo> { Port(nameof(InletGas), InletGas) };
        }
    }

    public class HYSYSQuenchSection : HYSYSUnitOperationBase
    {
        public HYSYSQuenchSection(string name)
            : base(name)
        {
        }

        public HYSYSStream InletGas { get; set; }

        public HYSYSStream OutletGas { get; set; }

        public double? DeltaP { get; set; }

        public double? DeltaT { get; set; }

        /// <summary>
        /// Three extra temperature values, each nullable, that only the quench section carries.
        /// </summary>
        public double? H2Temp { get; set; }

        public double? COTemp { get; set; }

        public double? H2STemp { get; set; }

        public override IList<ConnectionPortInfo> GetInletStreams()
        {
            return new List<ConnectionPortInfo> { Port(nameof(InletGas), InletGas) };
        }
    }
}
