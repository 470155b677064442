namespace SulsimObjects
{
    // Pair codes of the waste heat exchangers: PressureDropOrOutletPressure 0 drop, 1 outlet
    // pressure; OutletTemperatureOrTemperatureDrop 0 outlet temperature, 1 drop; entrainment
    // 0 fraction (0-1), 1 mass.

    /// <summary>
    /// Base of the single- and double-pass waste heat exchangers (codes 16, 17).
    /// </summary>
    public abstract class SulsimWasteHeatExchangerBase : SulsimUnitOperationBase
    {
        protected SulsimWasteHeatExchangerBase(string name, int sulsimUnitOpType) : base(name, sulsimUnitOpType)
        {
        }

        public bool IsReactionAllowed { get; set; }
    }

    /// <summary>
    /// Single-pass waste heat exchanger (code 16).
    /// </summary>
    public class SulsimSinglePassWasteHeatExchanger : SulsimWasteHeatExchangerBase
    {
        public SulsimSinglePassWasteHeatExchanger(string name) : base(name, 16)
        {
        }

        public SulsimSpecValue PercentEntrainmentOthers { get; } = new SulsimSpecValue();

        public SulsimSpecValue PressureDropOrOutletPressure { get; } = new SulsimSpecValue();

        public SulsimSpecValue OutletTemperatureOrTemperatureDrop { get; } = new SulsimSpecValue();
    }

    /// <summary>
    /// Double-pass waste heat exchanger (code 17): one outlet, to its hot gas bypass
    /// (<see cref="AssociateSulsimHGS"/>); its cold end is <see cref="AssociateWasteHeatExchangerCold_WHC"/>.
    /// </summary>
    public class SulsimDoublePassWasteHeatExchanger : SulsimWasteHeatExchangerBase
    {
        public SulsimDoublePassWasteHeatExchanger(string name) : base(name, 17)
        {
        }

        public SulsimSpecValue HP_PercentEntrainmentOthers { get; } = new SulsimSpecValue();

        public SulsimSpecValue HP_PressureDropOrOutletPressure { get; } = new SulsimSpecValue();

        public SulsimSpecValue HP_OutletTemperatureOrTemperatureDrop { get; } = new SulsimSpecValue();

        public SulsimSpecValue CP_PercentEntrainmentOthers { get; } = new SulsimSpecValue();

        public SulsimSpecValue CP_PressureDropOrOutletPressure { get; } = new SulsimSpecValue();

        public SulsimSpecValue CP_OutletTemperatureOrTemperatureDrop { get; } = new SulsimSpecValue();

        /// <summary>
        /// The bypass pressure: 0 drop, 1 outlet pressure.
        /// </summary>
        public SulsimSpecValue Gas_PressureDropOrOutletPressure { get; } = new SulsimSpecValue();

        public SulsimWasteHeatExchangerCold_WHC AssociateWasteHeatExchangerCold_WHC { get; set; }

        public SulsimHGS AssociateSulsimHGS { get; set; }
    }

    /// <summary>
    /// Cold end of a double-pass waste heat exchanger (code 18): one inlet, one outlet. Its
    /// converter takes it out of the graph.
    /// </summary>
    public class SulsimWasteHeatExchangerCold_WHC : SulsimUnitOperationBase
    {
        public SulsimWasteHeatExchangerCold_WHC(string name) : base(name, 18)
        {
        }
    }

    /// <summary>
    /// Hot gas bypass of a double-pass waste heat exchanger (code 54): its Normal outlets become
    /// the exchanger's outlets, the others tee outlets.
    /// </summary>
    public class SulsimHGS : SulsimUnitOperationBase
    {
        public SulsimHGS(string name) : base(name, 54)
        {
        }

        public SulsimDoublePassWasteHeatExchanger AssociateDoublePassWasteHeatExchanger { get; set; }
    }
}
