/*
 * Lists the outcome codes of a conversion, with fixed integer values 0 through 4.
 */
namespace HYSYSConverterHelper
{
    public enum ConversionStatus
    {
        Success = 0,
        SuccessWithWarning = 1,
        Failed = 2,
        NotStarted = 3,
        Bypassed = 4,
    }
}
