namespace SulsimObjects
{
    // Pair codes of the reheaters are the reheater-family enums of CommonHelper.SulsimObjectHelper
    // (SulsimPressureDropOrOutletPressureType, SulsimOutletTemperatureOrOthersType, ...), as int.

    /// <summary>
    /// Indirect reheater (code 21).
    /// </summary>
    public class SulsimIndirectReheater : SulsimUnitOperationBase
    {
        public SulsimIndirectReheater(string name) : base(name, 21)
        {
        }

        public SulsimSpecValue PressureDropOrOutletPressure { get; } = new SulsimSpecValue();

        /// <summary>
        /// Outlet temperature, temperature rise, or computed from the dew point margin of the
        /// single downstream unit (an <see cref="IOLDewPointMargin"/>).
        /// </summary>
        public SulsimSpecValue OutletTemperatureOrTemperatureRise { get; } = new SulsimSpecValue();
    }

    /// <summary>
    /// Acid gas fired reheater (code 22). Inlets: an air stream, the gas (pipe type Normal) and
    /// the acid gas burnt (pipe type Fuel or ByPass).
    /// </summary>
    public class SulsimAcidGasFiredReheater : SulsimUnitOperationBase
    {
        public SulsimAcidGasFiredReheater(string name) : base(name, 22)
        {
        }

        public SulsimSpecValue PressureDropOrOutletPressure { get; } = new SulsimSpecValue();

        public SulsimSpecValue OutletTemperatureOrOthers { get; } = new SulsimSpecValue();

        /// <summary>
        /// Burn stoichiometry (a fraction, 0-1) or the air flow.
        /// </summary>
        public SulsimSpecValue BurnStoichiometryOrOthers { get; } = new SulsimSpecValue();

        /// <summary>
        /// A SulsimBurnType code.
        /// </summary>
        public int BurnType { get; set; }
    }

    /// <summary>
    /// Fuel gas fired reheater (code 23). Inlets: an air stream, the gas (pipe type Normal) and
    /// the fuel (pipe type Fuel or ByPass).
    /// </summary>
    public class SulsimFuelGasFiredReheater : SulsimUnitOperationBase
    {
        public SulsimFuelGasFiredReheater(string name) : base(name, 23)
        {
        }

        public SulsimSpecValue PressureDropOrOutletPressure { get; } = new SulsimSpecValue();

        public SulsimSpecValue OutletTemperatureOrOthers { get; } = new SulsimSpecValue();

        /// <summary>
        /// Burn stoichiometry (a fraction, 0-1) or the air flow.
        /// </summary>
        public SulsimSpecValue BurnStoichiometryOrOthers { get; } = new SulsimSpecValue();

        /// <summary>
        /// A SulsimBurnType code.
        /// </summary>
        public int BurnType { get; set; }
    }

    /// <summary>
    /// Hot gas bypass reheater (code 24): mixes the main gas with the bypass (pipe type ByPass).
    /// </summary>
    public class SulsimHotGasBypass : SulsimUnitOperationBase
    {
        public SulsimHotGasBypass(string name) : base(name, 24)
        {
        }

        public SulsimSpecValue PressureDropOrOutletPressure { get; } = new SulsimSpecValue();

        public SulsimSpecValue OutletTemperatureOrOthers { get; } = new SulsimSpecValue();
    }

    /// <summary>
    /// Gas/gas exchanger reheater (code 25), the cold side; its hot side is
    /// <see cref="RelatedGasGasExchangerSideB"/>, whose outlet is one of this unit's two inlets.
    /// </summary>
    public class SulsimGasGasExchangerReheater : SulsimUnitOperationBase
    {
        public SulsimGasGasExchangerReheater(string name) : base(name, 25)
        {
        }

        public SulsimGasGasExchangerSideB RelatedGasGasExchangerSideB { get; set; }

        public SulsimSpecValue ColdSidePressureDropOrOutletPressure { get; } = new SulsimSpecValue();

        public SulsimSpecValue ColdSideOutletTemperatureOrOthers { get; } = new SulsimSpecValue();

        public SulsimSpecValue HotSidePressureDropOrOutletPressure { get; } = new SulsimSpecValue();
    }

    /// <summary>
    /// Hot side of a gas/gas exchanger reheater (code 34); converted with it, not by itself.
    /// </summary>
    public class SulsimGasGasExchangerSideB : SulsimUnitOperationBase
    {
        public SulsimGasGasExchangerSideB(string name) : base(name, 34)
        {
        }
    }

    /// <summary>
    /// Split of the acid gas for the reheaters (code 56).
    /// </summary>
    public class SulsimAcidGasReheaterSource : SulsimUnitOperationBase
    {
        public SulsimAcidGasReheaterSource(string name) : base(name, 56)
        {
        }

        /// <summary>
        /// <see cref="SulsimDoubleValueType"/> codes; an empty value adds no valve.
        /// </summary>
        public SulsimSpecValue PressureDropOrOutletPressure { get; } = new SulsimSpecValue();
    }
}
