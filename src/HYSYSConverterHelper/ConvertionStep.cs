/*
 * Names the two conversion steps, STH and HTA, as integers 0 and 1.
 */
namespace HYSYSConverterHelper
{
    public enum ConvertionStep
    {
        STH = 0,
        HTA = 1
    }
}
