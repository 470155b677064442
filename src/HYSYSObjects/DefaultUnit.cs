using System.Collections.Generic;

namespace HYSYSObjects
{
    /// <summary>
    /// The kinds of quantity whose values round two hands to the simulator with a unit.
    /// </summary>
    public enum UnitsBasis
    {
        Unknown,
        Disabled,
        DimensionlessValue,
        Composition,
        Unit_Fraction,
        PercentValue,
        PERCENTAGE_2_DECIMALS,
        Temperature,
        TEMPERATURE,
        TemperatureDifference,
        DeltaTemperature,
        Pressure,
        PRESSURE,
        Unit_Pressure,
        DeltaP,
        DELTA_P,
        PressureDrop,
        PressureDifference,
        MolarFlow,
        MassFlow,
        SmallMassFlow,
        Volume,
        Unit_Volume,
        Unit_ResidenceTime,
        SpaceVelocity,
        KHRateOfExchange,
        Power,
        AbsolutePower,
    }

    /// <summary>
    /// The unit of each <see cref="UnitsBasis"/>, i.e. the unit in which the HYSYS data model holds
    /// such values: K for temperatures and temperature differences, atm for pressures and
    /// pressure drops, "" where no unit applies.
    /// </summary>
    public static class DefaultUnit
    {
        public static IDictionary<UnitsBasis, string> UnitsDic { get; } = new Dictionary<UnitsBasis, string>
        {
            { UnitsBasis.Unknown, "" },
            { UnitsBasis.Disabled, "" },
            { UnitsBasis.DimensionlessValue, "" },
            { UnitsBasis.Composition, "" },
            { UnitsBasis.Unit_Fraction, "" },
            { UnitsBasis.PercentValue, "%" },
            { UnitsBasis.PERCENTAGE_2_DECIMALS, "%" },
            { UnitsBasis.Temperature, "K" },
            { UnitsBasis.TEMPERATURE, "K" },
            { UnitsBasis.TemperatureDifference, "K" },
            { UnitsBasis.DeltaTemperature, "K" },
            { UnitsBasis.Pressure, "atm" },
            { UnitsBasis.PRESSURE, "atm" },
            { UnitsBasis.Unit_Pressure, "atm" },
            { UnitsBasis.DeltaP, "atm" },
            { UnitsBasis.DELTA_P, "atm" },
            { UnitsBasis.PressureDrop, "atm" },
            { UnitsBasis.PressureDifference, "atm" },
            { UnitsBasis.MolarFlow, "kgmole/h" },
            { UnitsBasis.MassFlow, "kg/h" },
            { UnitsBasis.SmallMassFlow, "kg/h" },
            { UnitsBasis.Volume, "m3" },
            { UnitsBasis.Unit_Volume, "m3" },
            { UnitsBasis.Unit_ResidenceTime, "s" },
            { UnitsBasis.SpaceVelocity, "1/h" },
            { UnitsBasis.KHRateOfExchange, "1/h" },
            { UnitsBasis.Power, "kW" },
            { UnitsBasis.AbsolutePower, "kW" },
        };
    }
}
