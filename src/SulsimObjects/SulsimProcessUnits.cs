namespace SulsimObjects
{
    // Unless a class says otherwise, pair codes give the option's position in the pair name:
    // PressureDropOrOutletPressure 0 drop (atm), 1 outlet pressure (atm gauge);
    // OutletTemperatureOrTemperatureDrop 0 outlet temperature, 1 drop (K).

    /// <summary>
    /// Feed of a train (code 55): becomes a stream named after the source. Its single outlet
    /// leads to the first unit of the train.
    /// </summary>
    public class TrainSource : SulsimUnitOperationBase, IStreamWithWaterAdjust, IKnockout
    {
        public TrainSource(string name) : base(name, 55)
        {
        }

        /// <summary>
        /// Mole fractions (0-1) in Sulsim component order; all zero to start with.
        /// </summary>
        public double[] Compositions { get; set; } = new double[CommonHelper.GlobalConstants.SulsimComponentCount_Full];

        /// <summary>
        /// Temperature, K.
        /// </summary>
        public double? StreamTemperature { get; set; }

        /// <summary>
        /// Gauge pressure, atm.
        /// </summary>
        public double? StreamPressure { get; set; }

        /// <summary>
        /// Saturates the gas with water at the knockout conditions, or at ambient conditions when
        /// these are not given.
        /// </summary>
        public bool IsAdjustWater { get; set; }

        /// <summary>
        /// The flow; Type is a <see cref="BasisType"/> code.
        /// </summary>
        public SulsimSpecValue WetFlowOrDryFlow { get; } = new SulsimSpecValue();

        public double KnockoutPressure { get; set; } = EmptyValue;

        public double KnockoutTemperature { get; set; } = EmptyValue;
    }

    /// <summary>
    /// Source gas inlet (code 7): mixes its inlets. The first inlet marked
    /// <see cref="SulsimStream.IsGasStream"/> receives the gas flow.
    /// </summary>
    public class SulsimSourceGasInlet : SulsimUnitOperationBase
    {
        public SulsimSourceGasInlet(string name) : base(name, 7)
        {
        }

        /// <summary>
        /// A value other than empty or 0 adds a valve.
        /// </summary>
        public SulsimSpecValue PressureDropOrOutletPressure { get; } = new SulsimSpecValue();

        /// <summary>
        /// 0 molar flow, 1 mass flow.
        /// </summary>
        public SulsimSpecValue GasFlowMolarOrGasFlowMass { get; } = new SulsimSpecValue();
    }

    /// <summary>
    /// Quench section (code 15).
    /// </summary>
    public class SulsimQuenchSection : SulsimUnitOperationBase
    {
        public SulsimQuenchSection(string name) : base(name, 15)
        {
        }

        public SulsimSpecValue PressureDropOrOutletPressure { get; } = new SulsimSpecValue();

        public SulsimSpecValue OutletTemperatureOrTemperatureDrop { get; } = new SulsimSpecValue();

        public double H2QuenchTemp { get; set; } = EmptyValue;

        public double COQuenchTemp { get; set; } = EmptyValue;

        public double H2SOrSO2QuenchTemp { get; set; } = EmptyValue;
    }

    /// <summary>
    /// Sulfur condenser (code 19). Pair codes are <see cref="SulsimVariableType"/> codes.
    /// </summary>
    public class SulsimCondenser : SulsimUnitOperationBase
    {
        public SulsimCondenser(string name) : base(name, 19)
        {
        }

        public SulsimSpecValue PressureDropOrOutletPressure { get; } = new SulsimSpecValue();

        public SulsimSpecValue OutletTemperatureOrTemperatureDrop { get; } = new SulsimSpecValue();

        /// <summary>
        /// Percent: entrained fraction (0-1); MassEntrainment: entrained mass.
        /// </summary>
        public SulsimSpecValue PercentEntrainmentOrMassEntrainment { get; } = new SulsimSpecValue();
    }

    /// <summary>
    /// Preheater (code 31).
    /// </summary>
    public class Preheater : SulsimUnitOperationBase
    {
        public Preheater(string name) : base(name, 31)
        {
        }

        public SulsimSpecValue PressureDropOrOutletPressure { get; } = new SulsimSpecValue();

        public SulsimSpecValue OutletTemperatureOrTemperatureDrop { get; } = new SulsimSpecValue();
    }

    /// <summary>
    /// Cooler (code 32). Pair codes are CommonHelper.OperationGeneralSpecificationTypes codes.
    /// </summary>
    public class SulsimCooler : SulsimUnitOperationBase
    {
        public SulsimCooler(string name) : base(name, 32)
        {
        }

        public SulsimSpecValue PressureDropOrOutletPressure { get; } = new SulsimSpecValue();

        public SulsimSpecValue OutletTemperatureOrTemperatureDrop { get; } = new SulsimSpecValue();
    }

    /// <summary>
    /// Inline gradient (code 33): a cooler or a heater. Pair codes are
    /// CommonHelper.OperationGeneralSpecificationTypes codes.
    /// </summary>
    public class SulsimInlineGradient : SulsimUnitOperationBase
    {
        public SulsimInlineGradient(string name) : base(name, 33)
        {
        }

        public SulsimSpecValue PressureDropOrOutletPressure { get; } = new SulsimSpecValue();

        /// <summary>
        /// Outlet temperature, temperature drop or temperature gain.
        /// </summary>
        public SulsimSpecValue OutletTemperatureOrOthers { get; } = new SulsimSpecValue();
    }

    /// <summary>
    /// Coalescer (code 35). Pair codes are <see cref="SulsimVariableType"/> codes.
    /// </summary>
    public class SulsimCoalescer : SulsimUnitOperationBase
    {
        public SulsimCoalescer(string name) : base(name, 35)
        {
        }

        public SulsimSpecValue PressureDropOrOutletPressure { get; } = new SulsimSpecValue();

        public SulsimSpecValue OutletTemperatureOrTemperatureDrop { get; } = new SulsimSpecValue();

        /// <summary>
        /// Percent: entrained fraction (0-1); MassEntrainment: entrained mass.
        /// </summary>
        public SulsimSpecValue PercentEntrainmentOrMassEntrainment { get; } = new SulsimSpecValue();
    }

    /// <summary>
    /// Gas run-off (code 37). Pair codes are CommonHelper.OperationGeneralSpecificationTypes
    /// and RunOffSetType codes.
    /// </summary>
    public class GasRunOff : SulsimUnitOperationBase
    {
        public GasRunOff(string name) : base(name, 37)
        {
        }

        /// <summary>
        /// A value other than empty or 0 adds a valve.
        /// </summary>
        public SulsimSpecValue PressureDropOrOutletPressure { get; } = new SulsimSpecValue();

        /// <summary>
        /// Run-off fraction (0-1), mole flow, mass flow or composition split.
        /// </summary>
        public SulsimSpecValue RunOffFractionOrOthers { get; } = new SulsimSpecValue();
    }

    /// <summary>
    /// Bypass out of the train (code 38): one inlet; one or two outlets, the bypass with pipe
    /// type Bypass. Pair codes are CommonHelper.OperationGeneralSpecificationTypes and
    /// RunOffSetType codes.
    /// </summary>
    public class SulsimBypassOutOfTrain : SulsimUnitOperationBase
    {
        public SulsimBypassOutOfTrain(string name) : base(name, 38)
        {
        }

        public SulsimSpecValue PressureDropOrOutletPressure { get; } = new SulsimSpecValue();

        /// <summary>
        /// Run-off fraction (0-1), mole flow or mass flow of the bypass.
        /// </summary>
        public SulsimSpecValue RunoffFractionOrOthers { get; } = new SulsimSpecValue();
    }

    /// <summary>
    /// Air demand analyser (code 39): its inlet is the sample; it controls the air of the first
    /// furnace whose air is not fixed and that has no analyser yet.
    /// </summary>
    public class AirDemandAnalyzer : SulsimUnitOperationBase
    {
        public AirDemandAnalyzer(string name) : base(name, 39)
        {
        }

        /// <summary>
        /// The measured variable and its target value.
        /// </summary>
        public SulsimAirDemandSpecValue AirDemandOrOther { get; } = new SulsimAirDemandSpecValue();
    }

    /// <summary>
    /// Quench tower (code 44). Pair codes are CommonHelper.SulsimSpecificationType codes.
    /// </summary>
    public class SulsimQuenchTower : SulsimUnitOperationBase
    {
        public SulsimQuenchTower(string name) : base(name, 44)
        {
        }

        public SulsimSpecValue PressureDropOrOutletPressure { get; } = new SulsimSpecValue();

        public SulsimSpecValue StreamTemperatureOrTemperatureDrop { get; } = new SulsimSpecValue();
    }

    /// <summary>
    /// Bypass destination (code 52): mixes a bypass back into the train. Pair codes are
    /// <see cref="SulsimVariableType"/> codes.
    /// </summary>
    public class SulsimBypassDestination : SulsimUnitOperationBase
    {
        public SulsimBypassDestination(string name) : base(name, 52)
        {
        }

        public SulsimSpecValue PressureDropOrOutletPressure { get; } = new SulsimSpecValue();
    }

    /// <summary>
    /// Bypass source (code 53): splits the gas; outlets whose pipe type is not Normal are
    /// bypasses. Pair codes are CommonHelper.OperationGeneralSpecificationTypes and
    /// RunOffSetType codes.
    /// </summary>
    public class SulsimBypassSource : SulsimUnitOperationBase
    {
        public SulsimBypassSource(string name) : base(name, 53)
        {
        }

        /// <summary>
        /// A value other than empty or 0 adds a valve.
        /// </summary>
        public SulsimSpecValue PressureDropOrOutletPressure { get; } = new SulsimSpecValue();

        public SulsimSpecValue ByPassFractionOrOthers { get; } = new SulsimSpecValue();
    }
}
