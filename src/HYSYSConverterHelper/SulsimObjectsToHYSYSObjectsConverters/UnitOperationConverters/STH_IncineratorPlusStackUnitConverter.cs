/*
 * Skips conversion for this unit type: nothing is added to hysysDataRoot, and the status is
 * Bypassed with the matching message.
 */
using CommonHelper;
using HYSYSObjects;
using SulsimObjects;

namespace HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters.UnitOperationConverters
{
    class STH_IncineratorPlusStackUnitConverter : ISulsimObjectToHYSYSObjectConverter
    {

        public ConversionStatus ConvertSulsimObjectToHYSYSObject(SulsimDataBase sulsimObject, IHYSYSDataRoot hysysDataRoot, out string conversionMessage)
        {
            conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_UnitOperationBypassed, sulsimObject.Name);
            return ConversionStatus.Bypassed;
        }
    }
}
