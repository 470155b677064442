namespace SulsimObjects
{
    // Pair codes of the Claus, sub-dew-point and selective oxidation converters are
    // ValueTypes codes; ISUL8 and the hydrogenation bed use 0 for the first option.
    // Conversions and hydrolyses are fractions (0-1).

    /// <summary>
    /// Claus catalytic converter (code 27).
    /// </summary>
    public class SulsimClausCatalyticConverter : SulsimUnitOperationBase, IOLDewPointMargin
    {
        public SulsimClausCatalyticConverter(string name) : base(name, SulsimUnitOpTypes.SulsimClausCatalyticConverter)
        {
        }

        public SulsimSpecValue PressureDropOrOutletPressure { get; } = new SulsimSpecValue();

        public double H2SSO2Reaction { get; set; } = EmptyValue;

        public double COSHydrolysis { get; set; } = EmptyValue;

        public double CS2Hydrolysis { get; set; } = EmptyValue;

        public double OLDewPointMargin { get; set; } = EmptyValue;

        public SulsimSpecValue GHSVOrCatalystBedVolume { get; } = new SulsimSpecValue();
    }

    /// <summary>
    /// Sub-dew-point catalytic converter (code 28).
    /// </summary>
    public class SulsimSubDewPointConverter : SulsimUnitOperationBase, IOLDewPointMargin
    {
        public SulsimSubDewPointConverter(string name) : base(name, SulsimUnitOpTypes.SulsimSubDewPointConverter)
        {
        }

        public SulsimSpecValue PressureDropOrOutletPressure { get; } = new SulsimSpecValue();

        public double H2SSO2Reaction { get; set; } = EmptyValue;

        public double COSHydrolysis { get; set; } = EmptyValue;

        public double CS2Hydrolysis { get; set; } = EmptyValue;

        public double OLDewPointMargin { get; set; } = EmptyValue;

        public SulsimSpecValue GHSVOrCatalystBedVolume { get; } = new SulsimSpecValue();

        /// <summary>
        /// ValueTypes.Value: dew point depression; otherwise all sulfur vapour absorbed.
        /// </summary>
        public SulsimSpecValue DewPointDepressionOrAllSvAbsorbed { get; } = new SulsimSpecValue();
    }

    /// <summary>
    /// Selective oxidation converter (code 29). Inlets: an air stream and the gas.
    /// </summary>
    public class SulsimSelectiveOxidationConverter : SulsimUnitOperationBase
    {
        public SulsimSelectiveOxidationConverter(string name) : base(name, SulsimUnitOpTypes.SulsimSelectiveOxidationConverter)
        {
        }

        public SulsimSpecValue PressureDropOrOutletPressure { get; } = new SulsimSpecValue();

        public double ConversionH2SReacted { get; set; } = EmptyValue;

        public double SelectivityReactedH2SToS { get; set; } = EmptyValue;

        /// <summary>
        /// ValueTypes.Value: O2 mole fraction at the exit; MolarFlow or MassFlow: air flow.
        /// </summary>
        public SulsimSpecValue OxygenAsO2ExitOrAirFlowMolarOrOthers { get; } = new SulsimSpecValue();

        public SulsimAirPreheaterData AirPreheaterData { get; } = new SulsimAirPreheaterData();

        public SulsimSpecValue GHSVOrCatalystBedVolume { get; } = new SulsimSpecValue();
    }

    /// <summary>
    /// ISUL8 catalytic converter (code 60). Inlets: the gas and an optional air stream.
    /// </summary>
    public class ISUL8 : SulsimUnitOperationBase
    {
        public ISUL8(string name) : base(name, 60)
        {
        }

        public SulsimSpecValue PressureDropOrOutletPressure { get; } = new SulsimSpecValue();

        public double H2S_SO2_Reaction { get; set; } = EmptyValue;

        public double COSHydrolysis { get; set; } = EmptyValue;

        public double CS2Hydrolysis { get; set; } = EmptyValue;

        public SulsimSpecValue GHSVOrCatalystBedVolume { get; } = new SulsimSpecValue();

        /// <summary>
        /// Enables the outlet composition spec.
        /// </summary>
        public bool IsCalculated { get; set; }

        /// <summary>
        /// Outlet composition in Sulsim component order; all zero to start with. The converter
        /// normalises it to percent in place.
        /// </summary>
        public double[] Compositions { get; set; } = new double[CommonHelper.GlobalConstants.SulsimComponentCount_Full];
    }

    /// <summary>
    /// Hydrogenation bed (code 43). Pair codes are CommonHelper.SulsimSpecificationType codes.
    /// </summary>
    public class SulsimHydrogenationBed : SulsimUnitOperationBase
    {
        public SulsimHydrogenationBed(string name) : base(name, 43)
        {
        }

        public SulsimSpecValue PressureDropOrOutletPressure { get; } = new SulsimSpecValue();

        /// <summary>
        /// Breakthrough composition in Sulsim component order; all zero to start with.
        /// </summary>
        public double[] Compositions { get; set; } = new double[CommonHelper.GlobalConstants.SulsimComponentCount_Full];

        public SulsimSpecValue GHSVOrCatalystBedVolume { get; } = new SulsimSpecValue();
    }
}
