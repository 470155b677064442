// Stand-in declaration of the simulator's automation interface, written from this library's callers:
// the enumerations. The code does not rely on their numeric values.
namespace Belnelia.HYSYS
{
    /// <summary>
    /// What an air demand analyzer controls.
    /// </summary>
    public enum TargetVarType_enum
    {
        AirDemand,
        H2SRatio,
        H2SWetMole,
        H2SDryMole,
        SO2WetMole,
        SO2DryMole
    }

    /// <summary>
    /// Solution method of an adjust.
    /// </summary>
    public enum SolType_enum
    {
        SolType_CasualSolver,
        SolType_NewtonSolver
    }

    /// <summary>
    /// Kind of a heat exchanger specification.
    /// </summary>
    public enum HeatExchangerSpecificationTypeEnum_enum
    {
        hex_DeltaTempType
    }
}
