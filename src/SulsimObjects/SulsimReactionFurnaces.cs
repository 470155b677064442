namespace SulsimObjects
{
    /// <summary>
    /// Base of the reaction furnaces (codes 11-14). Pair codes are
    /// <see cref="VariableValueType"/> codes.
    /// </summary>
    public abstract class SulsimReactionFurnaceBase : SulsimUnitOperationBase
    {
        protected SulsimReactionFurnaceBase(string name, int sulsimUnitOpType) : base(name, sulsimUnitOpType)
        {
        }

        /// <summary>
        /// SULSIM_EXPLICIT: pressure drop, atm; otherwise outlet pressure, atm gauge.
        /// </summary>
        public SulsimSpecValue PressureDropOrOutletPressure { get; } = new SulsimSpecValue();

        public SulsimEquipmentData EquipmentData { get; } = new SulsimEquipmentData();

        public SulsimAirPreheaterData AirPreheaterData { get; } = new SulsimAirPreheaterData();
    }

    /// <summary>
    /// Single-chamber furnace with an empirical model (code 11). Inlets: one air stream and the
    /// acid gas.
    /// </summary>
    public class SulsimEmpiricalReactionFurnace : SulsimReactionFurnaceBase
    {
        public SulsimEmpiricalReactionFurnace(string name) : this(name, EnumUnitOpType.SULSIM_FURNACE_EMPIRICAL)
        {
        }

        protected SulsimEmpiricalReactionFurnace(string name, int sulsimUnitOpType) : base(name, sulsimUnitOpType)
        {
        }

        /// <summary>
        /// 0 RBD, 1 restricted, 2 unrestricted, 3 Ludwig.
        /// </summary>
        public int EmpiricalModelType { get; set; }

        /// <summary>
        /// SULSIM_EXPLICIT (= SulsimVariableType.NA): air controlled, for example by an air demand
        /// analyser; SULSIM_FIXED: air/acid-gas ratio; SULSIM_FIXED_MOLARFLOW or _MASSFLOW: air flow.
        /// </summary>
        public SulsimSpecValue ControlledAirOrOthers { get; } = new SulsimSpecValue();

        /// <summary>
        /// Name of the air demand analyser that controls this furnace's air.
        /// </summary>
        public string LinkedADA { get; set; }

        public double MaxSulphurConversion { get; set; } = EmptyValue;

        public double ResidualCO { get; set; } = EmptyValue;

        public double ResidualH2 { get; set; } = EmptyValue;

        public double ResidualCOS { get; set; } = EmptyValue;

        public double ResidualCS2 { get; set; } = EmptyValue;
    }

    /// <summary>
    /// Single-chamber furnace at thermodynamic equilibrium (code 12). Inlets: one air stream and
    /// the acid gas.
    /// </summary>
    public class SulsimThermodynamicReactionFurnace : SulsimReactionFurnaceBase
    {
        public SulsimThermodynamicReactionFurnace(string name) : base(name, EnumUnitOpType.SULSIM_FURNACE_THERMODYNAMIC)
        {
        }

        /// <summary>
        /// As on <see cref="SulsimEmpiricalReactionFurnace.ControlledAirOrOthers"/>.
        /// </summary>
        public SulsimSpecValue ControlledAirOrOthers { get; } = new SulsimSpecValue();

        /// <summary>
        /// Name of the air demand analyser that controls this furnace's air.
        /// </summary>
        public string LinkedADA { get; set; }
    }

    /// <summary>
    /// Single-chamber furnace with a known outlet composition (code 13).
    /// </summary>
    public class SulsimOutletKnownReactionFurnace : SulsimReactionFurnaceBase
    {
        public SulsimOutletKnownReactionFurnace(string name) : base(name, EnumUnitOpType.SULSIM_FURNACE_OUTLETKNOWN)
        {
        }

        /// <summary>
        /// Outlet mole percents (0-100) in Sulsim component order; all zero to start with.
        /// </summary>
        public double[] Compositions { get; set; } = new double[CommonHelper.GlobalConstants.SulsimComponentCount_Full];
    }

    /// <summary>
    /// Two-chamber furnace with the empirical model (code 14). Inlets: one air stream, the gas to
    /// chamber 1 (pipe type <see cref="EnumPipeType.SULSIM_1"/>) and the gas to chamber 2.
    /// </summary>
    public class SulsimTwoChamberReactionFurnace : SulsimEmpiricalReactionFurnace
    {
        public SulsimTwoChamberReactionFurnace(string name) : base(name, EnumUnitOpType.SULSIM_FURNACE_TWOCHAMBER)
        {
        }
    }
}
