/*
 * Builds an SRU fired reheater from a HYSYS record by wiring inlet gas, outlet gas, fuel and air
 * streams looked up by name. It then copies pressure drop, burn mode and burn stoichiometry, in
 * that order. Absent values clear any setting the operation already has. Records of any other type
 * get Failed with the unsupported-operation text; otherwise the result is Success with a message
 * that begins with a line break.
 */
using Belnelia.HYSYS;
using CommonHelper;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;

namespace HYSYSConverterHelper.HYSYSObjectsToAppInstancesConverters.UnitOperationsConverters
{
    internal class HTA_HYSYSReheatersConverter : HYSYSObjectToAppInstanceConverterBase, IHYSYSObjectToAppInstance
    {
        public HTA_HYSYSReheatersConverter(Flowsheet sruFlowsheet) : base(sruFlowsheet)
        {
			
        }

        public ConversionStatus ConvertHYSYSObjectToAppInstance(HYSYSDataBase hysysObjectData, out string conversionMessage)
        {
            conversionMessage = "";
            ConversionStatus conversionStatus = ConversionStatus.NotStarted;
			if (!(hysysObjectData is HYSYSFiredReheater))
            {
                conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, hysysObjectData.Name);
                conversionStatus = ConversionStatus.Failed;
            }
            else
            {
                var hySysFiredReheater = hysysObjectData as HYSYSFiredReheater;
				
				var firedReheaterSulSim = (SRUFiredReheater)(_sruFlowsheet.Operations.Add(hysysObjectData.Name, "SRUFiredReheater"));

				firedReheaterSulSim.FeedStream = GetMaterialStream(hySysFiredReheater.InletGas.Name);
				firedReheaterSulSim.ProductStream = GetMaterialStream(hySysFiredReheater.OutletGas.Name);
				firedReheaterSulSim.FuelStream = GetMaterialStream(hySysFiredReheater.Fuel.Name);
				firedReheaterSulSim.AirStream = GetMaterialStream(hySysFiredReheater.Air.Name);

                // The local is used for the empty check, the erase and the release, while the set
                // path goes through the property again.
                var deltaP = firedReheaterSulSim.DeltaP;
				if (hySysFiredReheater.DeltaP != null)
				{
                    firedReheaterSulSim.DeltaP.SetValue((double)hySysFiredReheater.DeltaP, HYSYSObjects.DefaultUnit.UnitsDic[UnitsBasis.DELTA_P]);
				}
                else
                {
                    if (!deltaP.IsEmpty())
                    {
                        deltaP.Erase();
                    }
                }
                ResourceCleaner.ReleaseComObjectHelper(ref deltaP);

                // Burn mode is assigned before the stoichiometry check, so the CanModify test
                // below runs against the operation with its new burn mode; unlike in the reducing
                // gas generator, no exception handling surrounds this assignment.
                firedReheaterSulSim.BurnType = GetFiredReheaterBurnTypeEnum(hySysFiredReheater);

                // The value is erased not only when HYSYS has none but also when the operation
                // reports it cannot be modified, and it is passed as-is without the times-100
                // scaling the reducing gas generator applies.
                if (hySysFiredReheater.BurnStoichiometry != null && firedReheaterSulSim.BurnStoich.CanModify)
				{
                    firedReheaterSulSim.BurnStoich.SetValue(hySysFiredReheater.BurnStoichiometry.Value, HYSYSObjects.DefaultUnit.UnitsDic[UnitsBasis.PERCENTAGE_2_DECIMALS]);
				}
                else
                {
                    if (!firedReheaterSulSim.BurnStoich.IsEmpty())
                    {
                        firedReheaterSulSim.BurnStoich.Erase();
                    }
                }

                conversionMessage += "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Success, hySysFiredReheater.Name);
                conversionStatus = ConversionStatus.Success;
            }

            return conversionStatus;
        }

        /// <summary>
        /// Unrecognised burn types fall back to AcidGasOrder; the reducing gas generator's mapping
        /// falls back to Equilibrium instead.
        /// </summary>
        private sruBurnTypeEnum_enum GetFiredReheaterBurnTypeEnum(HYSYSFiredReheater hysysFiredReheater)
        {
            switch (hysysFiredReheater.BurnType)
            {
                case BurnType.NONE:
                    return sruBurnTypeEnum_enum.Equilibrium;
                case BurnType.AG_INLINE_OR_MINOR:
                    return sruBurnTypeEnum_enum.AcidGasOrder;
                case BurnType.AG_CLAUS_OR_INLINE:
                    return sruBurnTypeEnum_enum.FuelGasOrder;
                default:
                    return sruBurnTypeEnum_enum.AcidGasOrder;
            }
        }
    }
}
