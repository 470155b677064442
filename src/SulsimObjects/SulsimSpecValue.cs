using HYSYSObjects.UnitOperations;

namespace SulsimObjects
{
    /// <summary>
    /// A specification with alternatives, such as PressureDropOrOutletPressure: <see cref="Type"/>
    /// says which alternative <see cref="Value"/> holds. Value starts empty.
    /// </summary>
    public class SulsimSpecValue
    {
        public int Type { get; set; }

        public double Value { get; set; } = SulsimDataBase.EmptyValue;
    }

    /// <summary>
    /// The target of an air demand analyser: the measured variable and its target value.
    /// </summary>
    public class SulsimAirDemandSpecValue
    {
        public TargetVarType_enum Type { get; set; }

        public double Value { get; set; } = SulsimDataBase.EmptyValue;
    }

    /// <summary>
    /// Vessel data of a reaction furnace.
    /// </summary>
    public class SulsimEquipmentData
    {
        /// <summary>
        /// <see cref="VariableValueType.SULSIM_EXPLICIT"/>: residence time; otherwise volume.
        /// </summary>
        public SulsimSpecValue ResidenceTimeOrVolume { get; } = new SulsimSpecValue();
    }

    /// <summary>
    /// The combustion-air preheater of a reaction furnace or a selective oxidation converter.
    /// </summary>
    public class SulsimAirPreheaterData
    {
        public bool IsAirPreheated { get; set; }

        /// <summary>
        /// SULSIM_EXPLICIT (= ValueTypes.Value): pressure drop; otherwise outlet pressure (gauge).
        /// </summary>
        public SulsimSpecValue PressureDropOrOutletPressure { get; } = new SulsimSpecValue();

        /// <summary>
        /// SULSIM_EXPLICIT (= ValueTypes.Value): temperature rise; otherwise outlet temperature.
        /// </summary>
        public SulsimSpecValue TemperatureRiseOrOutletTemperature { get; } = new SulsimSpecValue();
    }

    /// <summary>
    /// The train a unit operation stands in.
    /// </summary>
    public class SulsimTrain
    {
        /// <summary>
        /// Whether the train ends in a stack.
        /// </summary>
        public bool IsStackExist { get; set; }
    }
}
