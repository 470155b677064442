using HYSYSObjects;
using System;
using System.Linq;

namespace HYSYSConverterHelper
{
    /// <summary>
    /// defines behavior that supports the Convert that fills in app instance from HYSYS object.
    /// </summary>
    
    internal interface IHYSYSObjectToAppInstance
    {
        /// <summary>
        /// Returns a status and reports any errors or warnings through conversionMessage; callers
        /// should check both.
        /// </summary>
        ConversionStatus ConvertHYSYSObjectToAppInstance(HYSYSDataBase hysysObjectData,
           out string conversionMessage);
    }
}
