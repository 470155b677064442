/*
 * Converts a Sulsim cooler into a HYSYS cooler with one inlet and one outlet, copying its pressure
 * and temperature specifications. The cooler is added to hysysDataRoot only after the outlet check
 * passes and all specifications are copied, so a failed outlet check leaves no cooler in the
 * model.
 */
using System;
using CommonHelper;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;
using SulsimObjects;

namespace HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters.UnitOperationConverters
{
    class STH_CoolerConverter : ISulsimObjectToHYSYSObjectConverter
    {
        public ConversionStatus ConvertSulsimObjectToHYSYSObject(SulsimDataBase sulsimObject, IHYSYSDataRoot hysysDataRoot, out string conversionMessage)
        {
            ConversionStatus returnValue = ConversionStatus.NotStarted;
            conversionMessage = "";
            if (sulsimObject is SulsimCooler)
            {
                SulsimCooler sulsimCooler = sulsimObject as SulsimCooler;
                HYSYSCooler hysysCooler = new HYSYSCooler(sulsimObject.Name);
                // Only the first Sulsim inlet is used; its HYSYS stream is found by name, or a
                // default is used.
                hysysCooler.Inlet = hysysCooler.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimCooler.Inlets[0].Name, hysysDataRoot.HYSYSStreams);
                if (sulsimCooler.Outlets.Count == 1)
                {
                    hysysCooler.Outlet = hysysCooler.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimCooler.GetOutletStreamName(0), hysysDataRoot.HYSYSStreams);
                }
                else if (sulsimCooler.Outlets.Count == 0)
                {
                    // With no Sulsim outlet, a generated stream is created so the cooler still has
                    // a product, and the cooler is set as its source.
                    HYSYSStream hysysStream = new HYSYSStream(NameGenerator.GenerateStreamName());
                    hysysStream.Source = hysysCooler;
                    hysysCooler.Outlet = hysysStream;
                    hysysDataRoot.HYSYSStreams.Add(hysysStream);
                }
                else
                {
                    // With more than one outlet the cooler fails and is not added.
                    returnValue = ConversionStatus.Failed;
                    conversionMessage = conversionMessage + "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Failed_OutletInfoNotSet, sulsimObject.Name);
                    return returnValue;
                }
                // Pressure and temperature each set one of two HYSYS properties, depending on the
                // specification type; any other type leaves both unset.
                if (sulsimCooler.PressureDropOrOutletPressure.Type == OperationGeneralSpecificationTypes.PressureDrop)
                {
                    hysysCooler.DeltaP = sulsimCooler.PressureDropOrOutletPressure.Value;
                }
                else if (sulsimCooler.PressureDropOrOutletPressure.Type == OperationGeneralSpecificationTypes.OutletPressure)
                {
                    // An outlet pressure goes through ConvertToAbsolutePressure, while
                    // temperatures and the pressure drop are copied unconverted.
                    hysysCooler.OutletP = sulsimObject.ConvertToAbsolutePressure(sulsimCooler.PressureDropOrOutletPressure.Value);
                }

                if (sulsimCooler.OutletTemperatureOrTemperatureDrop.Type == OperationGeneralSpecificationTypes.OutletTemperature)
                {
                    hysysCooler.OutletT = sulsimCooler.OutletTemperatureOrTemperatureDrop.Value;
                }
                else if (sulsimCooler.OutletTemperatureOrTemperatureDrop.Type == OperationGeneralSpecificationTypes.TemperatureDrop)
                {
                    hysysCooler.DeltaT = sulsimCooler.OutletTemperatureOrTemperatureDrop.Value;
                }

                // Added last, so the cooler enters the model only once it is fully set up.
                hysysDataRoot.HYSYSUnitOperations.Add(hysysCooler);
                returnValue = ConversionStatus.Success;
                conversionMessage = conversionMessage + "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Success, sulsimObject.Name);
            }
            else
            {
                returnValue = ConversionStatus.Failed;
                conversionMessage = conversionMessage + "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, sulsimObject.Name);
            }
            return returnValue;
        }
    }
}
