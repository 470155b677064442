/*
 * Builds no HYSYS objects for a bypass destination and only reports success under its name, so any
 * object passed in is counted as converted, whatever its type.
 */
using CommonHelper;
namespace HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters.UnitOperationConverters
{
    class STH_SulsimBypassDestinationConverter : ISulsimObjectToHYSYSObjectConverter
    {
        public ConversionStatus ConvertSulsimObjectToHYSYSObject(SulsimObjects.SulsimDataBase sulsimObject, HYSYSObjects.IHYSYSDataRoot hysysDataRoot, out string conversionMessage)
        {
            conversionMessage = "";
            conversionMessage += "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Success, sulsimObject.Name);
            return ConversionStatus.Success;
        }
    }
}
