using SulsimObjects;
using System.Collections.Generic;

namespace HYSYSConverterHelper
{
    /// <summary>
    /// Interface supporting the capability to track conversion issues during conversion.
    /// </summary>
    public interface IConversionResults
    {
        /// <summary>
        /// Gets stores conversion result if any.
        /// </summary>
        /// <param name="sulsimFilePath">The sulsim file path.</param>
        /// <returns></returns>
        IDictionary<string, ConversionResult> GetConversionResult(string sulsimFilePath);

        /// <summary>
        /// Sets the conversion results.
        /// </summary>
        /// <param name="sulsimFilePath">The sulsim file path.</param>
        /// <param name="conversionResultDic">The conversion result dictionary.</param>
        /// <returns></returns>
        bool SetConversionResults(string sulsimFilePath, IDictionary<string, ConversionResult> conversionResultDic);

        /// <summary>
        /// Removes the conversion results.
        /// </summary>
        /// <param name="sulsimFilePath">The sulsim file path.</param>
        /// <returns></returns>
        bool RemoveConversionResults(string sulsimFilePath);
    }
}
