using HYSYSObjects;
using SulsimObjects;
using System.Linq;

namespace HYSYSConverterHelper
{
    /// <summary>
    /// This interface specifies a common way to convert from a sulsim object to an hysys object.
    /// </summary>
    internal interface ISulsimObjectToHYSYSObjectConverter
    {

        /// <summary>
        /// Converts a sulsim object to a corresponding HYSYS object.
        /// </summary>
        /// <param name="sulsimObject">The sulsim object to be converted.</param>
        /// <param name="hysysDataRoot">The root of the hysys data model. Used when creating a new HYSYS object.</param>
        /// <param name="conversionMessage">The output string for any errors/warnings that occured as the result of this conversion or null otherwise.</param>
        /// <returns></returns>
        ConversionStatus ConvertSulsimObjectToHYSYSObject(SulsimObjects.SulsimDataBase sulsimObject,
           HYSYSObjects.IHYSYSDataRoot hysysDataRoot,
           out string conversionMessage);


    }
}
