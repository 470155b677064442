// Stand-in declaration of the simulator's automation interface, written from this library's callers:
// the unit operations that the first commit does not declare.
namespace Belnelia.HYSYS
{
    /// <summary>
    /// Reaction furnace (single or two chamber).
    /// </summary>
    public interface SRURF : _IOperation
    {
        ProcessStream FeedStream { get; set; }

        ProcessStream SecondaryFeedStream { get; set; }

        ProcessStream AirStream { get; set; }

        ProcessStream ProductStream { get; set; }

        srurfFurnModelEnum_enum FurnaceModel { get; set; }

        srurfEmpModelEnum_enum EmpiricalModel { get; set; }

        RealVariable DeltaP { get; }

        RealVariable ResTime { get; }

        RealVariable FurVol { get; }

        RealVariable agRatio { get; }

        RealVariable ResCO { get; }

        RealVariable ResH2 { get; }

        RealVariable ResCOS { get; }

        RealVariable ResCS2 { get; }

        RealVariable MaxSConv { get; }

        RealFlexVariable ComponentMolarFraction { get; }
    }

    /// <summary>
    /// Quench section.
    /// </summary>
    public interface SRUQuenchSection : _IOperation
    {
        ProcessStream FeedStream { get; set; }

        ProcessStream ProcessedStream { get; set; }

        RealVariable DeltaP { get; }

        RealVariable DeltaT { get; }

        RealVariable H2QuenchTemp { get; }

        RealVariable H2SSO2QuenchTemp { get; }

        RealVariable COQuenchTemp { get; }
    }

    /// <summary>
    /// Quench tower.
    /// </summary>
    public interface SRUQuenchTower : _IOperation
    {
        ProcessStream FeedStream { get; set; }

        ProcessStream WaterStream { get; set; }

        ProcessStream ProcessedStream { get; set; }

        RealVariable DeltaP { get; }

        RealVariable DeltaT { get; }
    }

    /// <summary>
    /// Redox absorber.
    /// </summary>
    public interface SRURedoxAbsorber : _IOperation
    {
        ProcessStream FeedStream { get; set; }

        ProcessStream VentStream { get; set; }

        ProcessStream SulfurStream { get; set; }

        double VentH2SConcValue { get; set; }
    }

    /// <summary>
    /// Reducing gas generator.
    /// </summary>
    public interface SRUReducingGasGenerator : _IOperation
    {
        ProcessStream FeedStream { get; set; }

        ProcessStream ProductStream { get; set; }

        ProcessStream FuelStream { get; set; }

        ProcessStream AirStream { get; set; }

        ProcessStream HydrogenStream { get; set; }

        ProcessStream SteamStream { get; set; }

        sruBurnTypeEnum_enum BurnType { get; set; }

        RealVariable DeltaP { get; }

        RealVariable BurnStoich { get; }

        RealVariable SteamMoleRatio { get; }

        RealVariable SteamMassRatio { get; }
    }

    /// <summary>
    /// Heater; the same shape as the declared CoolerOp.
    /// </summary>
    public interface HeaterOp : _IOperation
    {
        ProcessStream FeedStream { get; set; }

        ProcessStream ProductStream { get; set; }

        ProcessStream EnergyStream { get; set; }

        RealVariable PressureDrop { get; }

        RealVariable DeltaT { get; }

        RealVariable Duty { get; }

        /// <summary>
        /// Sets the temperature change given in the unit named by <paramref name="TemperatureUnit"/>.
        /// </summary>
        void PutDeltaTValue(double val, object TemperatureUnit);
    }

    /// <summary>
    /// Mixer.
    /// </summary>
    public interface MixerOp : _IOperation
    {
        /// <summary>
        /// The feeds, in the order they were added.
        /// </summary>
        ProcessStreams Feeds { get; }

        ProcessStream Product { get; set; }

        bool EqualizePressures { get; set; }
    }

    /// <summary>
    /// Saturator.
    /// </summary>
    public interface SaturatorOp : _IOperation
    {
        ProcessStream FeedStream { get; set; }

        ProcessStream WaterStream { get; set; }

        ProcessStream ProductStream { get; set; }

        bool IsUsingTemperature { get; set; }

        bool IsUsingPressure { get; set; }

        bool IsUsingWaterContent { get; set; }

        RealVariable ReferenceTemperature { get; }

        RealVariable ReferencePressure { get; }

        RealVariable RelativeHumidity { get; }
    }

    /// <summary>
    /// Tee; the declared base carries only the name.
    /// </summary>
    public interface TeeOp : _TeeOp
    {
        ProcessStream FeedStream { get; set; }

        /// <summary>
        /// The products, in the order they were added.
        /// </summary>
        ProcessStreams Products { get; }

        /// <summary>
        /// Split fractions, one per product.
        /// </summary>
        RealFlexVariable Splits { get; }
    }

    /// <summary>
    /// Valve; the declared bases carry only the name.
    /// </summary>
    public interface Valve : _Valve5
    {
        ProcessStream FeedStream { get; set; }

        ProcessStream ProductStream { get; set; }

        RealVariable PressureDrop { get; }
    }

    /// <summary>
    /// Shell-and-tube heat exchanger.
    /// </summary>
    public interface HeatExchanger : _IOperation
    {
        ProcessStream TubeSideFeed { get; set; }

        ProcessStream TubeSideProduct { get; set; }

        ProcessStream ShellSideFeed { get; set; }

        ProcessStream ShellSideProduct { get; set; }

        RealVariable TubeSidePressureDrop { get; }

        RealVariable ShellSidePressureDrop { get; }

        HeatExchangerSpecifications ActiveSpecifications { get; }
    }

    /// <summary>
    /// One specification of a heat exchanger; the declared base carries only the name.
    /// </summary>
    public interface HeatExchangerSpecification : __HeatExchangerSpecification
    {
        ProcessStream FirstStreamByStream { get; set; }

        ProcessStream SecondStreamByStream { get; set; }

        double GoalValue { get; set; }
    }
}
