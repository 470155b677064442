namespace HYSYSObjects.UnitOperations
{
    /// <summary>
    /// Reaction furnace model. Round one writes the Model* names, round two reads the short
    /// ones; each pair is one value.
    /// </summary>
    public enum FurnaceModel
    {
        Empirical = 0,
        ModelEmpiricalRelationship = Empirical,
        Thermodynamic = 1,
        ModelThermodynamicEquilibrium = Thermodynamic,
        OutletKnown = 2,
        ModelOutletComposition = OutletKnown,
    }

    /// <summary>
    /// Empirical correlation of a reaction furnace; all values are distinct.
    /// </summary>
    public enum EmpiricalModel
    {
        RichFeedAG,
        LeanFeedAG,
        NH3SWS_OffGas,
        OxygenEnrichedAGFeed,
        ModelRBD,
        ModelRestricted,
        ModelUnrestricted,
        ModelLudwig,
    }

    /// <summary>
    /// Where an adjust's target value comes from. Round one writes SpecifiedTargetValue /
    /// ValueDefine / MatchingValue, round two reads the SetBy* names; each group is one value.
    /// </summary>
    public enum TargetValueSource
    {
        SetBySpecifiedTargetValue = 0,
        SpecifiedTargetValue = SetBySpecifiedTargetValue,
        ValueDefine = SetBySpecifiedTargetValue,
        SetByMatchingValue = 1,
        MatchingValue = SetByMatchingValue,
        SetInRts = 2,
    }

    /// <summary>
    /// Solving method of an adjust.
    /// </summary>
    public enum SolvingMethod
    {
        Secant,
        Broyden,
        SimpleSearch,
        CasualSolver,
        d1,
    }

    /// <summary>
    /// Target variable of an air demand analyzer (also the type of the Sulsim air-demand
    /// specification).
    /// </summary>
    public enum TargetVarType_enum
    {
        AirDemand_PercentO2,
        H2SRatio,
        H2SWetMole_PPMV,
        H2SDryMole_PPMV,
        SO2WetMole_PPMV,
        SO2DryMole_PPMV,
    }
}
