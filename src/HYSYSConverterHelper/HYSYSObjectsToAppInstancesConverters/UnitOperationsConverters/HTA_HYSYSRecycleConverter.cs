/*
 * Turns a HYSYS recycle record into a Recycle operation on the target flowsheet, wiring its inlet
 * and outlet streams by name and copying the iteration limit when one is given; any other record
 * type is rejected with Failed and the unsupported-operation text.
 */
using Belnelia.HYSYS;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;
using CommonHelper;
namespace HYSYSConverterHelper.HYSYSObjectsToAppInstancesConverters.UnitOperationsConverters
{
    class HTA_HYSYSRecycleConverter : HYSYSObjectToAppInstanceConverterBase, IHYSYSObjectToAppInstance
    {
        public HTA_HYSYSRecycleConverter(Flowsheet sruFlowsheet) : base(sruFlowsheet) { }
        public ConversionStatus ConvertHYSYSObjectToAppInstance(HYSYSDataBase hysysObjectData, out string conversionMessage)
        {
            conversionMessage = "";
            ConversionStatus conversionStatus = ConversionStatus.NotStarted;
            if (!(hysysObjectData is HYSYSRecycle))
            {
                conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported,
						hysysObjectData.Name);
                conversionStatus = ConversionStatus.Failed;
            }
            else
            {
                var hysysRecycle = hysysObjectData as HYSYSRecycle;
				// The direct cast throws InvalidCastException if the added operation is not a
				// Recycle, where the quench tower converter's as-cast would give null instead.
				var recycle = (Recycle)(_sruFlowsheet.Operations.Add(hysysObjectData.Name, "Recycle"));

                // Feed Stream and Product Stream
                if (hysysRecycle.Inlet != null)
                {
                    recycle.FeedStream = GetMaterialStream(hysysRecycle.Inlet.Name);
                }

                if (hysysRecycle.Outlet != null)
                {
                    recycle.ProductStream = GetMaterialStream(hysysRecycle.Outlet.Name);
                }

                // Maximum iterations
				if (hysysRecycle.MaximumIterations.HasValue)
				recycle.MaximumIterations.SetValue(hysysRecycle.MaximumIterations.Value);

                // Unlike the quench tower converter, the message is assigned without a leading
                // line break.
                conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Success, hysysObjectData.Name);
                conversionStatus = ConversionStatus.Success;
            }

            return conversionStatus;
        }
    }

}
