/*
 * Holds the catalytic and thermal incinerators. Through HYSYSIncineratorBase they share inlet,
 * air, fuel gas and outlet streams, an outlet-pressure flag and a breakthrough table.
 * GetInletStreams reports only Inlet, so Air and FuelGas are not listed as ports. Each subclass
 * adds its own pressure, temperature and oxygen specifications.
 */
using System.Collections.Generic;

namespace HYSYSObjects.UnitOperations
{
    /// <summary>
    /// Members shared by the catalytic and thermal incinerators.
    /// </summary>
    public abstract class HYSYSIncineratorBase : HYSYSUnitOperationBase
    {
        protected HYSYSIncineratorBase(string name)
            : base(name)
        {
            // Starts empty so that an absent breakthrough reads as an empty table rather than as
            // null.
            Breakthrough = new Dictionary<string, double>();
        }

        public HYSYSStream Inlet { get; set; }

        public HYSYSStream Air { get; set; }

        public HYSYSStream FuelGas { get; set; }

        public HYSYSStream Outlet { get; set; }

        public bool IsOutletPressureSpecified { get; set; }

        /// <summary>
        /// Breakthrough fractions keyed by component name; empty when not given.
        /// </summary>
        public Dictionary<string, double> Breakthrough { get; set; }

        public override IList<ConnectionPortInfo> GetInletStreams()
        {
            return new List<ConnectionPortInfo> { Port(nameof(Inlet), Inlet) };
        }
    }

    public class HYSYSCatalyticIncinerator : HYSYSIncineratorBase
    {
        public HYSYSCatalyticIncinerator(string name)
            : base(name)
        {
        }

        public double? DeltaP { get; set; }

        public double? TargetInletTemperature { get; set; }

        public bool IsFuelFlowRateSpecified { get; set; }

        /// <summary>
        /// The catalytic incinerator names its oxygen target TargetOutletOxygenMoleFraction, while
        /// the thermal one uses TargetOutletO2MoleFraction. They are two separate properties and
        /// are not shared through the base.
        /// </summary>
        public double? TargetOutletOxygenMoleFraction { get; set; }

        public bool IsAirFlowRateSpecified { get; set; }
    }

    public class HYSYSThermalIncinerator : HYSYSIncineratorBase
    {
        public HYSYSThermalIncinerator(string name)
            : base(name)
        {
        }

        public bool KineticCorrelations { get; set; }

        public bool IncludeStack { get; set; }

        public double? StackDeltaP { get; set; }

        public bool IsOutletPressureOfStackSpecified { get; set; }

        public double? StackDeltaT { get; set; }

        public double? IncineratorDeltaP { get; set; }

        public double? OutletTemperature { get; set; }

        public double? TargetOutletO2MoleFraction { get; set; }
    }
}
