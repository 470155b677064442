/*
 * Holds the single- and double-pass waste heat exchangers. Through HYSYSWasteHeatExchangerBase
 * they share an inlet, a vapor outlet, a liquid outlet and a reactions flag, and the base's
 * GetInletStreams reports Inlet alone. The single-pass exchanger has one set of entrainment,
 * pressure and temperature values. The double-pass one has a set for the hot pass and another for
 * the cold pass, plus a bypass stream with its own pressure values.
 */
using System.Collections.Generic;

namespace HYSYSObjects.UnitOperations
{
    /// <summary>
    /// Members shared by the single- and double-pass waste heat exchangers.
    /// </summary>
    public abstract class HYSYSWasteHeatExchangerBase : HYSYSUnitOperationBase
    {
        protected HYSYSWasteHeatExchangerBase(string name)
            : base(name)
        {
        }

        public HYSYSStream Inlet { get; set; }

        public HYSYSStream VaporOutlet { get; set; }

        public HYSYSStream LiquidOutlet { get; set; }

        /// <summary>
        /// Not nullable, so an unset flag reads as false.
        /// </summary>
        public bool ReactionsPermitted { get; set; }

        public override IList<ConnectionPortInfo> GetInletStreams()
        {
            return new List<ConnectionPortInfo> { Port(nameof(Inlet), Inlet) };
        }
    }

    public class HYSYSSinglePassWasteHeatExchanger : HYSYSWasteHeatExchangerBase
    {
        public HYSYSSinglePassWasteHeatExchanger(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Percent.
        /// </summary>
        public double? PercentEntrainment { get; set; }

        public double? MassEntrainment { get; set; }

        public double? DeltaP { get; set; }

        public double? OutletP { get; set; }

        public double? DeltaT { get; set; }

        public double? OutletT { get; set; }
    }

    public class HYSYSDoublePassWasteHeatExchanger : HYSYSWasteHeatExchangerBase
    {
        public HYSYSDoublePassWasteHeatExchanger(string name)
            : base(name)
        {
        }

        /// <summary>
        /// A stream link beside the base outlets. It is not one of the inlet ports reported by
        /// GetInletStreams.
        /// </summary>
        public HYSYSStream ByPassStream { get; set; }

        public double? HotPassPercentEntrainment { get; set; }

        public double? HotPassMassEntrainment { get; set; }

        public double? HotPassDeltaP { get; set; }

        public double? HotPassOutletP { get; set; }

        public double? HotPassDeltaT { get; set; }

        public double? HotPassOutletT { get; set; }

        public double? ColdPassPercentEntrainment { get; set; }

        public double? ColdPassMassEntrainment { get; set; }

        public double? ColdPassDeltaP { get; set; }

        public double? ColdPassOutletP { get; set; }

        public double? ColdPassDeltaT { get; set; }

        public double? ColdPassOutletT { get; set; }

        /// <summary>
        /// Pressure specification for the bypass only, given as a change or as an outlet value. No
        /// bypass temperature is held.
        /// </summary>
        public double? ByPassDeltaP { get; set; }

        public double? ByPassOutletP { get; set; }
    }
}
