namespace SulsimObjects
{
    // Code holders compared with an int Type, pipe type or unit-operation type. They are classes
    // of int constants, not enums, because the same int is also compared with literals and with
    // other code holders.
    //
    // The code of a spec-pair option is its position in the pair's property name: for
    // PressureDropOrOutletPressure 0 is the drop and 1 the outlet pressure; for
    // OutletTemperatureOrTemperatureDrop 0 is the outlet temperature and 1 the drop.

    /// <summary>
    /// Unit-operation codes of the reaction furnaces.
    /// </summary>
    public static class EnumUnitOpType
    {
        public const int SULSIM_FURNACE_EMPIRICAL = 11;
        public const int SULSIM_FURNACE_THERMODYNAMIC = 12;
        public const int SULSIM_FURNACE_OUTLETKNOWN = 13;
        public const int SULSIM_FURNACE_TWOCHAMBER = 14;
    }

    /// <summary>
    /// Unit-operation codes of the catalytic converters.
    /// </summary>
    public static class SulsimUnitOpTypes
    {
        public const int SulsimClausCatalyticConverter = 27;
        public const int SulsimSubDewPointConverter = 28;
        public const int SulsimSelectiveOxidationConverter = 29;
    }

    /// <summary>
    /// Role of a stream at its ends (<see cref="SulsimStream.SulsimPipeType"/>).
    /// </summary>
    public static class SulsimPipeType
    {
        /// <summary>The process gas line; the default of a stream.</summary>
        public const int Normal = 0;

        /// <summary>A bypass line; <see cref="ByPass"/> is the same code.</summary>
        public const int Bypass = 1;

        public const int ByPass = Bypass;

        /// <summary>The fuel line of a fired reheater.</summary>
        public const int Fuel = 2;

        /// <summary>The recycle gas outlet of an amine absorber.</summary>
        public const int RECYCLE = 3;

        /// <summary>The vent gas outlet of an amine absorber.</summary>
        public const int VENT = 4;
    }

    /// <summary>
    /// Pipe type of the gas that enters the first chamber of a two-chamber furnace; the other gas
    /// inlet (for example a <see cref="SulsimPipeType.Bypass"/> line) enters the second chamber.
    /// </summary>
    public static class EnumPipeType
    {
        public const int SULSIM_1 = SulsimPipeType.Normal;
    }

    /// <summary>
    /// Pair codes of the reaction furnaces, their equipment data and air preheater.
    /// </summary>
    public static class VariableValueType
    {
        /// <summary>
        /// The value is the pressure drop, the residence time or the temperature rise; for
        /// ControlledAirOrOthers the air is not fixed (controlled).
        /// </summary>
        public const int SULSIM_EXPLICIT = 0;

        /// <summary>Outlet pressure, volume or outlet temperature; for ControlledAirOrOthers the air/acid-gas ratio.</summary>
        public const int SULSIM_FIXED = 1;

        /// <summary>Air molar flow.</summary>
        public const int SULSIM_FIXED_MOLARFLOW = 2;

        /// <summary>Air mass flow.</summary>
        public const int SULSIM_FIXED_MASSFLOW = 3;
    }

    /// <summary>
    /// Pair codes of condensers, coalescers and bypass destinations.
    /// </summary>
    public static class SulsimVariableType
    {
        /// <summary>
        /// Not specified: the furnace air is controlled (by an air demand analyser). Same code as
        /// <see cref="VariableValueType.SULSIM_EXPLICIT"/>, which the furnaces read on the same pair.
        /// </summary>
        public const int NA = VariableValueType.SULSIM_EXPLICIT;

        public const int PressureDrop = 0;
        public const int Pressure = 1;

        public const int Temperature = 0;
        public const int TemperatureDrop = 1;

        public const int Percent = 0;
        public const int MassEntrainment = 1;
    }

    /// <summary>
    /// Pair codes of the catalytic converters and of the air preheater data.
    /// </summary>
    public static class ValueTypes
    {
        /// <summary>
        /// The value is the first option: pressure drop, GHSV, O2 target, dew point depression or
        /// temperature rise. Same code as <see cref="VariableValueType.SULSIM_EXPLICIT"/>.
        /// </summary>
        public const int Value = VariableValueType.SULSIM_EXPLICIT;

        public const int MolarFlow = 1;
        public const int MassFlow = 2;

        /// <summary>Catalyst bed volume, the second option of GHSVOrCatalystBedVolume.</summary>
        public const int ActiveCatalystVolume = 1;
    }

    /// <summary>
    /// Pair codes of the acid gas reheater source.
    /// </summary>
    public static class SulsimDoubleValueType
    {
        public const int PressureDecarease = 0;
        public const int OutletPressure = 1;
    }

    /// <summary>
    /// Flow basis of <see cref="TrainSource.WetFlowOrDryFlow"/>: 0 and 1 are molar, 2 and 3 mass.
    /// </summary>
    public static class BasisType
    {
        public const int MolarWet = 0;
        public const int MolarDry = 1;
        public const int MassWet = 2;
        public const int MassDry = 3;
    }
}
