namespace CommonHelper
{
    /// <summary>
    /// Pair codes of the reheaters. The pairs' Type is an int, so these are compared as
    /// (int)Enum.Member. A code is the position of the option in the pair's property name.
    /// </summary>
    public static class SulsimObjectHelper
    {
        /// <summary>
        /// PressureDropOrOutletPressure of every reheater.
        /// </summary>
        public enum SulsimPressureDropOrOutletPressureType
        {
            PressureDrop = 0,
            OutletPressure = 1
        }

        /// <summary>
        /// OutletTemperatureOrTemperatureRise of the indirect reheater. ComputeTemperature takes
        /// the outlet temperature from the dew point margin of the downstream converter.
        /// </summary>
        public enum SulsimOutletTemperatureOrTemperatureRiseType
        {
            OutletTemperature = 0,
            TemperatureRise = 1,
            ComputeTemperature = 2
        }

        /// <summary>
        /// OutletTemperatureOrOthers of the fired reheaters (fuel stream flows), the hot gas
        /// bypass (bypass stream flows) and the gas/gas exchanger.
        /// </summary>
        public enum SulsimOutletTemperatureOrOthersType
        {
            OutletTemperature = 0,
            TemperatureRise = 1,
            ComputeTemperature = 2,
            FuelStreamMolarFlow = 3,
            FuelStreamMassFlow = 4,
            BypassStreamMolarFlow = 3,
            BypassStreamMassFlow = 4
        }

        /// <summary>
        /// BurnStoichiometryOrOthers of the fired reheaters.
        /// </summary>
        public enum SulsimBurnStoichiometryOrOthersType
        {
            BurnStoichemetry = 0,
            AirStreamMolarFlow = 1,
            AirStreamMassFlow = 2
        }

        /// <summary>
        /// BurnType of the fired reheaters. 0, the default of a new reheater, is the normal burn.
        /// </summary>
        public enum SulsimBurnType
        {
            NormalBurn = 0,
            AcidTypeII = 1,
            RearBurn = 2
        }
    }
}
