/*
 * Converts a Sulsim inline gradient into a HYSYS heater-or-cooler with one inlet and one outlet,
 * copying its pressure and temperature specifications. The unit is added to hysysDataRoot only
 * after every specification is set. An object of the wrong type fails without anything being
 * built.
 */
using System;
using CommonHelper;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;
using SulsimObjects;

namespace HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters.UnitOperationConverters
{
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
                HYSYSHeaterOrCooler hysysHeaterOrCooler = new HYSYSHeaterOrCooler(sulsimInlineGradient.Name);
                // Only the first inlet and the first outlet are used, each found by name or given
                // a default.
                hysysHeaterOrCooler.Inlet = hysysHeaterOrCooler.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimInlineGradient.Inlets[0].Name, hysysDataRoot.HYSYSStreams);
                hysysHeaterOrCooler.Outlet = hysysHeaterOrCooler.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimInlineGradient.GetOutletStreamName(0), hysysDataRoot.HYSYSStreams);

                // A pressure drop is used as given, while an outlet pressure goes through
                // ConvertToAbsolutePressure; other types set neither property.
                double pressureSpecification = sulsimInlineGradient.PressureDropOrOutletPressure.Value;
                switch (sulsimInlineGradient.PressureDropOrOutletPressure.Type)
                {
                    case OperationGeneralSpecificationTypes.PressureDrop:
                        hysysHeaterOrCooler.DeltaP = pressureSpecification;
                        break;
                    case OperationGeneralSpecificationTypes.OutletPressure:
                        hysysHeaterOrCooler.OutletP = sulsimInlineGradient.ConvertToAbsolutePressure(pressureSpecification);
                        break;
                }

                double temperatureSpecification = sulsimInlineGradient.OutletTemperatureOrOthers.Value;
                // A drop and a gain both write the value to DeltaT unchanged, and only IsHeater
                // tells them apart: false for a drop, true for a gain. An outlet temperature
                // leaves IsHeater untouched.
                switch (sulsimInlineGradient.OutletTemperatureOrOthers.Type)
                {
                    case OperationGeneralSpecificationTypes.OutletTemperature:
                        hysysHeaterOrCooler.OutletT = temperatureSpecification;
                        break;
                    case OperationGeneralSpecificationTypes.TemperatureDrop:
                        hysysHeaterOrCooler.DeltaT = temperatureSpecification;
                        hysysHeaterOrCooler.IsHeater = false;
                        break;
                    case OperationGeneralSpecificationTypes.TemperatureGain:
                        hysysHeaterOrCooler.DeltaT = temperatureSpecification;
                        hysysHeaterOrCooler.IsHeater = true;
                        break;
                }
                // Added last, so the unit enters the model only once it is fully set up.
                hysysDataRoot.HYSYSUnitOperations.Add(hysysHeaterOrCooler);
                returnValue = ConversionStatus.Success;
                conversionMessage = conversionMessage + "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Success, sulsimObject.Name);
            }
            return returnValue;
        }
    }
}
