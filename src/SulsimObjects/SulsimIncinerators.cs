namespace SulsimObjects
{
    // Pair codes of the incinerators and the stack are CommonHelper.SulsimSpecificationType codes.
    // Incinerator inlets: an air stream, a fuel gas source and the process gas.

    /// <summary>
    /// Thermal incinerator (code 49). When its train has a stack that is its single outlet's
    /// target, the stack is folded into it.
    /// </summary>
    public class SulsimThermalIncinerator : SulsimUnitOperationBase
    {
        public SulsimThermalIncinerator(string name) : base(name, (int)CommonHelper.SulsimConvertHelper.SulsimUnitOperationType.ThermalIncinerator)
        {
        }

        public SulsimTrain LocatedTrain { get; } = new SulsimTrain();

        public SulsimSpecValue PressureDropOrOutletPressure { get; } = new SulsimSpecValue();

        public SulsimSpecValue OutletTemperatureOrOthers { get; } = new SulsimSpecValue();

        public SulsimSpecValue OxygenAsO2AtExitOrOthers { get; } = new SulsimSpecValue();

        /// <summary>
        /// Breakthrough composition in Sulsim component order, or null.
        /// </summary>
        public double[] Compositions { get; set; }
    }

    /// <summary>
    /// Catalytic incinerator (code 50).
    /// </summary>
    public class SulsimCatalytictIncinerator : SulsimUnitOperationBase
    {
        public SulsimCatalytictIncinerator(string name) : base(name, (int)CommonHelper.SulsimConvertHelper.SulsimUnitOperationType.CatalyticIncinerator)
        {
        }

        public SulsimSpecValue PressureDropOrOutletPressure { get; } = new SulsimSpecValue();

        public SulsimSpecValue InletTemperatureOrOthers { get; } = new SulsimSpecValue();

        public SulsimSpecValue OxygenAsO2AtExitOrOthers { get; } = new SulsimSpecValue();

        /// <summary>
        /// Breakthrough composition in Sulsim component order, or null.
        /// </summary>
        public double[] Compositions { get; set; }
    }

    /// <summary>
    /// Stack (code 51): one inlet.
    /// </summary>
    public class SulsimStack : SulsimUnitOperationBase
    {
        public SulsimStack(string name) : base(name, 51)
        {
        }

        public SulsimSpecValue PressureDropOrOutletPressure { get; } = new SulsimSpecValue();

        /// <summary>
        /// Temperature drop, K.
        /// </summary>
        public double TemperatureDrop { get; set; } = EmptyValue;
    }

    /// <summary>
    /// Incinerator and stack as one unit (code 57); reported as bypassed, not converted.
    /// </summary>
    public class SulsimIncineratorPlusStackUnit : SulsimUnitOperationBase
    {
        public SulsimIncineratorPlusStackUnit(string name) : base(name, 57)
        {
        }
    }
}
