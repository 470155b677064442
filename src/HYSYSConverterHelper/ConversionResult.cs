/*
 * Base type holding a conversion status and its message text.
 */
namespace HYSYSConverterHelper
{
    public abstract class ConversionResult
    {
        public ConversionStatus ConversionStatus;
        public string ConversionMessage;
    }
}
