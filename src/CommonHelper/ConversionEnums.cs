namespace CommonHelper
{
    /// <summary>
    /// How a case is converted.
    /// </summary>
    public enum ConversionType
    {
        /// <summary>Into a new case, in an SRU sub-flowsheet.</summary>
        SulsimToHYSYS = 0,

        /// <summary>Into a case made from the SRU template, in its main flowsheet.</summary>
        SRUTemplateToHYSYS = 1,

        /// <summary>Into an existing case, reusing its fluid package.</summary>
        HYSYSToHYSYS = 2
    }

    /// <summary>
    /// Overall result of converting a case.
    /// </summary>
    public enum ConversionResult
    {
        /// <summary>Every step succeeded.</summary>
        Success = 0,

        /// <summary>Some steps failed, but the case was saved.</summary>
        PartialSuccess = 1,

        Failed = 2
    }
}
