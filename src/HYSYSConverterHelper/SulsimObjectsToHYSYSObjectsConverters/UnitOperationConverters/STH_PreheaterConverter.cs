/*
 * Converts a Sulsim preheater into a HYSYS heater. The first inlet and a single outlet, or a
 * generated outlet when there is none, are mapped. The pressure and temperature specifications are
 * each copied as either a drop or an outlet value. More than one outlet, or any other object type,
 * fails and adds no unit.
 */
using System;

namespace HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters.UnitOperationConverters
{
    class STH_PreheaterConverter : ISulsimObjectToHYSYSObjectConverter
    {
        public ConversionStatus ConvertSulsimObjectToHYSYSObject(SulsimObjects.SulsimDataBase sulsimObject, HYSYSObjects.IHYSYSDataRoot hysysDataRoot, out string conversionMessage)
        {
            ConversionStatus conversionStatus = ConversionStatus.NotStarted;
            conversionMessage = "";
            if (sulsimObject is SulsimObjects.Preheater)
            {
                var preheater = sulsimObject as SulsimObjects.Preheater;
                var hysysHeater = new HYSYSObjects.UnitOperations.HYSYSHeater(preheater.Name);
                // The first Sulsim inlet is the heater feed, so at least one inlet is needed.
                hysysHeater.Inlet = hysysHeater.GetHYSYSStreamByNameIfNotFoundAddDefault(preheater.Inlets[0].Name, hysysDataRoot.HYSYSStreams);
                if (preheater.Outlets.Count == 1)
                {
                    hysysHeater.Outlet = hysysHeater.GetHYSYSStreamByNameIfNotFoundAddDefault(preheater.GetOutletStreamName(0), hysysDataRoot.HYSYSStreams);
                }
                else if (preheater.Outlets.Count == 0)
                {
                    // When there is no Sulsim outlet, a generated stream is made and registered so
                    // the heater always has an outlet.
                    var fakeOutlet = new HYSYSObjects.HYSYSStream(CommonHelper.NameGenerator.GenerateStreamName());
                    fakeOutlet.Source = hysysHeater;
                    hysysHeater.Outlet = fakeOutlet;
                    hysysDataRoot.HYSYSStreams.Add(fakeOutlet);
                }
                else
                {
                    // The failure returns before the heater is added, so the data root gets no
                    // unit, although any inlet stream already looked up remains.
                    conversionStatus = ConversionStatus.Failed;
                    conversionMessage += "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_OutletInfoNotSet, sulsimObject.Name);
                    return conversionStatus;
                }

                // A drop is copied as it is, while an outlet pressure is made absolute first; any
                // other specification type leaves both unset.
                if(preheater.PressureDropOrOutletPressure.Type == CommonHelper.OperationGeneralSpecificationTypes.PressureDrop)
                {
                    hysysHeater.DeltaP = preheater.PressureDropOrOutletPressure.Value;
                }
                else if (preheater.PressureDropOrOutletPressure.Type == CommonHelper.OperationGeneralSpecificationTypes.OutletPressure)
                {
                    hysysHeater.OutletP = sulsimObject.ConvertToAbsolutePressure(preheater.PressureDropOrOutletPressure.Value);
                }

                // An outlet temperature and a temperature drop are both copied unchanged; any
                // other type sets neither.
                if (preheater.OutletTemperatureOrTemperatureDrop.Type == CommonHelper.OperationGeneralSpecificationTypes.OutletTemperature)
                {
                    hysysHeater.OutletT = preheater.OutletTemperatureOrTemperatureDrop.Value;
                }
                else if (preheater.OutletTemperatureOrTemperatureDrop.Type == CommonHelper.OperationGeneralSpecificationTypes.TemperatureDrop)
                {
                    hysysHeater.DeltaT = preheater.OutletTemperatureOrTemperatureDrop.Value;
                }

                hysysDataRoot.HYSYSUnitOperations.Add(hysysHeater);
                conversionStatus = ConversionStatus.Success;
                // Messages here are appended with += after a line break, unlike the quench
                // converter, which assigns them.
                conversionMessage += "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Success, sulsimObject.Name);

            }
            else
            {
                conversionStatus = ConversionStatus.Failed;
                conversionMessage += "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, sulsimObject.Name);
            }

            return conversionStatus;
        }

    }
}
