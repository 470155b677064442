namespace SulsimObjects
{
    /// <summary>
    /// Amine absorber (code 46). Its outlets are told apart by pipe type: RECYCLE and VENT.
    /// Pressures are gauge, atm; temperatures K.
    /// </summary>
    public class SulsimAmineAbsorber : SulsimUnitOperationBase
    {
        public SulsimAmineAbsorber(string name) : base(name, 46)
        {
        }

        public double VentGasPressure { get; set; } = EmptyValue;

        public double VentGasTemperature { get; set; } = EmptyValue;

        public double ConcentrationOfH2SInVent { get; set; } = EmptyValue;

        public double RecycleGasPressure { get; set; } = EmptyValue;

        public double RecycleGasTemperature { get; set; } = EmptyValue;

        /// <summary>
        /// Fraction (0-1) of the CO2 that slips through.
        /// </summary>
        public double CO2Slip { get; set; } = EmptyValue;
    }

    /// <summary>
    /// Redox absorber (code 47); its first outlet, if any, is the vent.
    /// </summary>
    public class SulsimRedoxAbsorber : SulsimUnitOperationBase
    {
        public SulsimRedoxAbsorber(string name) : base(name, 47)
        {
        }

        public double VentGasPressure { get; set; } = EmptyValue;

        public double VentGasTemperature { get; set; } = EmptyValue;

        public double ConcentrationOfH2SInVent { get; set; } = EmptyValue;
    }

    /// <summary>
    /// Reducing gas generator (code 41). Inlets, each optional: an air stream, a fuel gas source,
    /// a hydrogen stream and the process gas. Pair codes are CommonHelper.SulsimSpecificationType
    /// codes.
    /// </summary>
    public class SulsimReducingGasGenerator : SulsimUnitOperationBase
    {
        public SulsimReducingGasGenerator(string name) : this(name, 41)
        {
        }

        protected SulsimReducingGasGenerator(string name, int sulsimUnitOpType) : base(name, sulsimUnitOpType)
        {
        }

        public SulsimSpecValue PressureDropOrOutletPressure { get; } = new SulsimSpecValue();

        public SulsimSpecValue OutletTemperatureOrFuelFlowMolarOrFuelFlowMass { get; } = new SulsimSpecValue();

        public SulsimSpecValue BurnStoichiometryOrAirFlowMalorOrAirFlowMass { get; } = new SulsimSpecValue();

        /// <summary>
        /// 0 sub-stoichiometric, 1 no burn, 2 stoichiometric.
        /// </summary>
        public int BurnType { get; set; }

        /// <summary>
        /// A value above 0 adds steam.
        /// </summary>
        public SulsimSpecValue MassSteamFuelRatioOrOthers { get; } = new SulsimSpecValue();

        /// <summary>
        /// Steam pressure, atm gauge.
        /// </summary>
        public double SteamPressure { get; set; } = EmptyValue;

        /// <summary>
        /// Steam temperature, K; empty for saturated vapour.
        /// </summary>
        public double SteamTemperature { get; set; } = EmptyValue;
    }

    /// <summary>
    /// Reducing gas generator with hydrogen injection (code 42).
    /// </summary>
    public class SulsimInjReducingGasGenerator : SulsimReducingGasGenerator
    {
        public SulsimInjReducingGasGenerator(string name) : base(name, 42)
        {
        }

        /// <summary>
        /// Hydrogen flow, molar or mass; read when a hydrogen inlet exists.
        /// </summary>
        public SulsimSpecValue HGasFlowMolarOrHGasFlowMass { get; } = new SulsimSpecValue();
    }
}
