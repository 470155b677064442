/*
 * Converts a Sulsim quench section into a HYSYS quench section. The first inlet becomes the gas
 * inlet, and a single outlet, or a generated outlet when there is none, becomes the gas outlet.
 * The pressure and temperature specifications set either a drop on the unit or the outlet stream's
 * own pressure or temperature. The H2, CO and H2S quench temperatures are copied when not empty,
 * and the unit is added to the data root only on success.
 */
using System;

namespace HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters.UnitOperationConverters
{
    class STH_QuenchSectionConverter : ISulsimObjectToHYSYSObjectConverter
    {
        public ConversionStatus ConvertSulsimObjectToHYSYSObject(SulsimObjects.SulsimDataBase sulsimObject, HYSYSObjects.IHYSYSDataRoot hysysDataRoot, out string conversionMessage)
        {
            ConversionStatus conversionStatus = ConversionStatus.NotStarted;
            conversionMessage = "";
            if (sulsimObject is SulsimObjects.SulsimQuenchSection)
            {
                var quenchSection = sulsimObject as SulsimObjects.SulsimQuenchSection;
                var hysysQuenchSection = new HYSYSObjects.UnitOperations.HYSYSQuenchSection(sulsimObject.Name);
                // The first Sulsim inlet is the gas feed, so at least one inlet is needed.
                hysysQuenchSection.InletGas = hysysQuenchSection.GetHYSYSStreamByNameIfNotFoundAddDefault(quenchSection.Inlets[0].Name, hysysDataRoot.HYSYSStreams);
                // Two or more outlets fail: the quench section has one gas outlet.
                if (quenchSection.Outlets.Count == 1)
                {
                    hysysQuenchSection.OutletGas = hysysQuenchSection.GetHYSYSStreamByNameIfNotFoundAddDefault(quenchSection.GetOutletStreamName(0), hysysDataRoot.HYSYSStreams);
                }
                else if (quenchSection.Outlets.Count == 0)
                {
                    var fakeOutlet = new HYSYSObjects.HYSYSStream(CommonHelper.NameGenerator.GenerateStreamName());
                    hysysDataRoot.HYSYSStreams.Add(fakeOutlet);
                    fakeOutlet.Source = hysysQuenchSection;
                    hysysQuenchSection.OutletGas = fakeOutlet;
                }
                else
                {
                    // The message is assigned rather than appended, and the unit is not added; the
                    // inlet stream looked up above stays in the data root.
                    conversionMessage = "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_OutletInfoNotSet, sulsimObject.Name);
                    return ConversionStatus.Failed;
                }

                if(quenchSection.PressureDropOrOutletPressure.Type == CommonHelper.OperationGeneralSpecificationTypes.PressureDrop)
                {
                    hysysQuenchSection.DeltaP = quenchSection.PressureDropOrOutletPressure.Value;
                }
                else if (quenchSection.PressureDropOrOutletPressure.Type == CommonHelper.OperationGeneralSpecificationTypes.OutletPressure)
                {
                    // An outlet pressure is set on the outlet stream itself, made absolute, while
                    // a drop goes on the unit; any other type sets neither.
                    hysysQuenchSection.OutletGas.Pressure = quenchSection.ConvertToAbsolutePressure(quenchSection.PressureDropOrOutletPressure.Value);
                }

                if (quenchSection.OutletTemperatureOrTemperatureDrop.Type == CommonHelper.OperationGeneralSpecificationTypes.OutletTemperature)
                {
                    // An outlet temperature is likewise written to the outlet stream, and a
                    // temperature drop to the unit.
                    hysysQuenchSection.OutletGas.Temperature = quenchSection.OutletTemperatureOrTemperatureDrop.Value;
                }
                else if (quenchSection.OutletTemperatureOrTemperatureDrop.Type == CommonHelper.OperationGeneralSpecificationTypes.TemperatureDrop)
                {
                    hysysQuenchSection.DeltaT = quenchSection.OutletTemperatureOrTemperatureDrop.Value;
                }

                // Each quench temperature is copied only when its Sulsim value is not empty, so
                // empty ones keep the HYSYS defaults.
                if (!CommonHelper.VariableHelper.IsSulsimDoubleValueEmpty(quenchSection.H2QuenchTemp)) {
                    hysysQuenchSection.H2Temp=quenchSection.H2QuenchTemp;
                }
                if (!CommonHelper.VariableHelper.IsSulsimDoubleValueEmpty(quenchSection.COQuenchTemp)) {
                    hysysQuenchSection.COTemp=quenchSection.COQuenchTemp;
                }
                if (!CommonHelper.VariableHelper.IsSulsimDoubleValueEmpty(quenchSection.H2SOrSO2QuenchTemp)) {
                    // The Sulsim value covers H2S or SO2 and lands in the single H2S temperature
                    // field.
                    hysysQuenchSection.H2STemp=quenchSection.H2SOrSO2QuenchTemp;
                }

                hysysDataRoot.HYSYSUnitOperations.Add(hysysQuenchSection);
                conversionMessage = "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Success, sulsimObject.Name);
                conversionStatus = ConversionStatus.Success;
            }
            else
            {
                // A non-quench object fails as unsupported, and the message is replaced rather
                // than appended.
                conversionMessage = "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, sulsimObject.Name);
                conversionStatus = ConversionStatus.Failed;
            }

            return conversionStatus;
        }

    }
}
