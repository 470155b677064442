/*
 * Adds an SRUQUENCHSECTION operation to the flowsheet for a HYSYSQuenchSection. It connects the
 * feed and processed streams by name and copies the pressure drop, the temperature change and
 * three quench temperatures. Input of any other type returns Failed with a not-supported message.
 * No exception is caught here, so a failure while adding or setting passes up to the caller.
 */
using HYSYSObjects;
using HYSYSObjects.UnitOperations;
using System;

namespace HYSYSConverterHelper.HYSYSObjectsToAppInstancesConverters.UnitOperationsConverters
{
    class HTA_HYSYSQuenchSectionConverter : HYSYSObjectToAppInstanceConverterBase, IHYSYSObjectToAppInstance
    {
        public HTA_HYSYSQuenchSectionConverter(Belnelia.HYSYS.Flowsheet flowsheet) : base(flowsheet){}

        #region Public method
        public ConversionStatus ConvertHYSYSObjectToAppInstance(HYSYSDataBase hysysObjectData, out string conversionMessage)
        {
            conversionMessage = "";
            var hyQuenchSection = hysysObjectData as HYSYSQuenchSection;
            if (hyQuenchSection == null)
            {
                conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, hysysObjectData.Name);
                return ConversionStatus.Failed;
            }

            Belnelia.HYSYS.SRUQuenchSection quenchSection = _sruFlowsheet[Type.Missing].Add(hyQuenchSection.Name, @"SRUQUENCHSECTION");

            quenchSection.FeedStream = GetMaterialStream(hyQuenchSection.InletGas.Name);
            quenchSection.ProcessedStream = GetMaterialStream(hyQuenchSection.OutletGas.Name);
            // When the source has no DeltaP, any value already on the new operation is erased if
            // it can be modified, so no pressure drop stays specified.
            if (hyQuenchSection.DeltaP != null)
            {
                quenchSection.DeltaP.SetValue(hyQuenchSection.DeltaP.Value, DefaultUnit.UnitsDic[UnitsBasis.DeltaP]);
            }
            else if (!HYSYSRealVariableHelper.IsEmpty(quenchSection.DeltaP) && quenchSection.DeltaP.CanModify)
            {
                quenchSection.DeltaP.Erase();
            }
            if (hyQuenchSection.DeltaT != null)
            {
                // The sign is flipped: a source DeltaT of 20 is set as -20 in the default
                // temperature unit.
                quenchSection.DeltaT.SetValue(-hyQuenchSection.DeltaT.Value, DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
            }
            else if (!HYSYSRealVariableHelper.IsEmpty(quenchSection.DeltaT) && quenchSection.DeltaT.CanModify)
            {
                quenchSection.DeltaT.Erase();
            }
            // Each of the three quench temperatures is set only when the source has it. Unlike
            // DeltaP and DeltaT, nothing is erased when a value is absent.
            if (hyQuenchSection.H2Temp != null)
            {
                quenchSection.H2QuenchTemp.SetValue(hyQuenchSection.H2Temp.Value, DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
            }
            if (hyQuenchSection.H2STemp != null)
            {
                quenchSection.H2SSO2QuenchTemp.SetValue(hyQuenchSection.H2STemp.Value, DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
            }
            if (hyQuenchSection.COTemp != null)
            {
                quenchSection.COQuenchTemp.SetValue(hyQuenchSection.COTemp.Value, DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
            }
            return ConversionStatus.Success;
        }
        #endregion
    }
}
