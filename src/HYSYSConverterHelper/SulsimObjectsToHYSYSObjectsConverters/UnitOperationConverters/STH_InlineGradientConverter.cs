using System;
using CommonHelper;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;
using SulsimObjects;

namespace HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters.UnitOperationConverters
{
    /// <summary>
    /// Maps an inline temperature change onto a single heater or cooler. The inlet and outlet are
    /// both taken by index 0.
    /// </summary>
    class STH_InlineGradientConverter : ISulsimObjectToHYSYSObjectConverter
    {
        public ConversionStatus ConvertSulsimObjectToHYSYSObject(SulsimDataBase sulsimObject, IHYSYSDataRoot hysysDataRoot, out string conversionMessage)
        {
            ConversionStatus returnValue = ConversionStatus.NotStarted;
            conversionMessage = "";
            SulsimInlineGradient sulsimInlineGradient = sulsimObject as SulsimInlineGradient;
            if (sulsimInlineGradient == null)
            {
                returnValue = ConversionStatus.Failed;
                conversionMessage = conversionMessage + "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, sulsimObject.Name);
            }
            else
            {
                HYSYSHeaterOrCooler hysysCooler = new HYSYSHeaterOrCooler(sulsimInlineGradient.Name);
                hysysCooler.Inlet = hysysCooler.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimInlineGradient.Inlets[0].Name, hysysDataRoot.HYSYSStreams);
                hysysCooler.Outlet = hysysCooler.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimInlineGradient.GetOutletStreamName(0), hysysDataRoot.HYSYSStreams);

                // This value holds either a drop or an outlet pressure, depending on Type. Only
                // the outlet pressure is converted to absolute.
                double pressureDrop = sulsimInlineGradient.PressureDropOrOutletPressure.Value;
                switch (sulsimInlineGradient.PressureDropOrOutletPressure.Type)
                {
                    case OperationGeneralSpecificationTypes.PressureDrop:
                        hysysCooler.DeltaP = pressureDrop;
                        break;
                    case OperationGeneralSpecificationTypes.OutletPressure:
                        hysysCooler.OutletP = sulsimInlineGradient.ConvertToAbsolutePressure(pressureDrop);
                        break;
                }

                double temperatureSpecification = sulsimInlineGradient.OutletTemperatureOrOthers.Value;
                switch (sulsimInlineGradient.OutletTemperatureOrOthers.Type)
                {
                    // An outlet temperature leaves IsHeater at its default. Only a temperature
                    // drop or a temperature gain sets the direction.
                    case OperationGeneralSpecificationTypes.OutletTemperature:
                        hysysCooler.OutletT = temperatureSpecification;
                        break;
                    case OperationGeneralSpecificationTypes.TemperatureDrop:
                        hysysCooler.DeltaT = temperatureSpecification;
                        hysysCooler.IsHeater = false;
                        break;
                    case OperationGeneralSpecificationTypes.TemperatureGain:
                        hysysCooler.DeltaT = temperatureSpecification;
                        hysysCooler.IsHeater = true;
                        break;
                }
                hysysDataRoot.HYSYSUnitOperations.Add(hysysCooler);
                returnValue = ConversionStatus.Success;
                conversionMessage = conversionMessage + "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Success, sulsimObject.Name);
            }
            return returnValue;
        }
    }
}
