/*
 * Reports every component splitter as unsupported: nothing is added to the flowsheet, and Failed
 * is returned with a message naming the object.
 */
using Belnelia.HYSYS;
using HYSYSObjects;

namespace HYSYSConverterHelper.HYSYSObjectsToAppInstancesConverters.UnitOperationsConverters
{
    public class HTA_HYSYSCompSplitterConverter : HYSYSObjectToAppInstanceConverterBase, IHYSYSObjectToAppInstance
    {
        #region Constructors
        public HTA_HYSYSCompSplitterConverter(Belnelia.HYSYS.Flowsheet flowsheet) :
            base(flowsheet)
        {

        }
        #endregion

        public ConversionStatus ConvertHYSYSObjectToAppInstance(HYSYSDataBase hysysObjectData, out string conversionMessage)
        {
            // The message reads Name, so hysysObjectData must not be null.
            conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, hysysObjectData.Name);
            return ConversionStatus.Failed;
        }
    }
}
