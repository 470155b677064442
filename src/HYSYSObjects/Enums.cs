namespace HYSYSObjects
{
    /// <summary>
    /// What an adjust's target variable belongs to. <see cref="Column"/> (written by round one
    /// for the converter dew-point adjusts) and <see cref="UnitOperation"/> (read by round two)
    /// are one value.
    /// </summary>
    public enum ObjectType
    {
        Material = 0,
        UnitOperation = 1,
        Column = UnitOperation,
    }

    /// <summary>
    /// Burn type of fired reheaters and reducing gas generators. Round one writes the reheater
    /// and generator names, round two reads the first three; all values are distinct.
    /// </summary>
    public enum BurnType
    {
        NONE,
        AG_INLINE_OR_MINOR,
        AG_CLAUS_OR_INLINE,
        FrontBurn,
        NormalBurn,
        RearBurn,
        Sub_Stoichiometric,
        No_Burn,
        Stoichiometric,
    }
}
