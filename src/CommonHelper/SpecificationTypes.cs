namespace CommonHelper
{
    // Codes of the Sulsim specification pairs (an int Type and a Value), compared with the pair's
    // Type. A code is the position of the option in the pair's property name: for
    // PressureDropOrOutletPressure 0 is the pressure drop and 1 the outlet pressure; for
    // OutletTemperatureOrTemperatureDrop 0 is the outlet temperature and 1 the drop. This is the
    // convention of the SulsimObjects code holders too, so every "pressure drop" code is 0.

    /// <summary>
    /// Pair codes of the coolers, inline gradients, gas run-offs and bypasses.
    /// </summary>
    public static class OperationGeneralSpecificationTypes
    {
        // PressureDropOrOutletPressure
        public const int PressureDrop = 0;
        public const int OutletPressure = 1;

        // OutletTemperatureOrTemperatureDrop, OutletTemperatureOrOthers
        public const int OutletTemperature = 0;
        public const int TemperatureDrop = 1;
        public const int TemperatureGain = 2;
    }

    /// <summary>
    /// Pair codes of the quench tower, incinerators, stack, hydrogenation bed and reducing gas
    /// generators.
    /// </summary>
    public static class SulsimSpecificationType
    {
        // PressureDropOrOutletPressure
        public const int PressureDrop = 0;
        public const int Pressure = 1;

        // OutletTemperatureOrOthers, InletTemperatureOrOthers, StreamTemperatureOrTemperatureDrop,
        // OutletTemperatureOrFuelFlowMolarOrFuelFlowMass
        public const int Temperature = 0;
        public const int FuelMol = 1;
        public const int FuelMass = 2;

        // OxygenAsO2AtExitOrOthers
        public const int OxygenMoleFraction = 0;

        // OxygenAsO2AtExitOrOthers, BurnStoichiometryOrAirFlowMalorOrAirFlowMass
        public const int AirMol = 1;
        public const int AirMass = 2;

        // BurnStoichiometryOrAirFlowMalorOrAirFlowMass
        public const int BurnStoiciometry = 0;

        // GHSVOrCatalystBedVolume
        public const int GHSV = 0;

        // MassSteamFuelRatioOrOthers
        public const int MassSteamFuelRatio = 0;
        public const int MolSteamFuelRatio = 1;
        public const int SteamMol = 2;
        public const int SteamMass = 3;

        // HGasFlowMolarOrHGasFlowMass
        public const int HydrogenMol = 0;
        public const int HydrogenMass = 1;
    }

    /// <summary>
    /// Pair codes of the split of gas run-offs, bypass sources and bypasses out of the train
    /// (RunOffFractionOrOthers, ByPassFractionOrOthers, RunoffFractionOrOthers).
    /// </summary>
    public static class RunOffSetType
    {
        public const int RunoffFraction = 0;
        public const int MoleFlow = 1;
        public const int MassFlow = 2;
        public const int CompositionSplit = 3;
    }
}
