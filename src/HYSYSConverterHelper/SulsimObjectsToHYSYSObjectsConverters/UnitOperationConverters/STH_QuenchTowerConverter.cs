/*
 * Converts a source quench tower into a HYSYS quench tower with one inlet gas, one outlet gas and
 * a water stream. The water stream is always newly generated. Connections are made first because
 * the pressure and temperature specs are written onto the OutletGas stream. The unit is added to
 * HYSYSUnitOperations only after both specs are set.
 */
using System;

using UtilityHelper = CommonHelper.PublicMethods;
using NameGenerator = CommonHelper.NameGenerator;
using VariableHelper = CommonHelper.VariableHelper;
using SulsimHelper = CommonHelper.SulsimConvertHelper;

using CommonHelper;

namespace HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters.UnitOperationConverters
{
    class STH_QuenchTowerConverter : ISulsimObjectToHYSYSObjectConverter
    {
        #region public functions

        public ConversionStatus ConvertSulsimObjectToHYSYSObject(SulsimObjects.SulsimDataBase sulsimObject, HYSYSObjects.IHYSYSDataRoot hysysDataRoot, out string conversionMessage)
        {
            ConversionStatus status = ConversionStatus.NotStarted;

            conversionMessage = "";
            SulsimObjects.SulsimQuenchTower sulsimQuenchTower = sulsimObject as SulsimObjects.SulsimQuenchTower;

            // Any other object type leaves the status NotStarted and the message empty. It is not
            // reported as Failed.
            if (sulsimQuenchTower != null)
            {
                HYSYSObjects.UnitOperations.HYSYSQuenchTower quenchTower_h = new HYSYSObjects.UnitOperations.HYSYSQuenchTower(sulsimObject.Name);

                #region set connection

                // inlet gas

                quenchTower_h.InletGas = quenchTower_h.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimQuenchTower.Inlets[0].Name, hysysDataRoot.HYSYSStreams);

                // outlet gas and water stream

                if (sulsimQuenchTower.Outlets.Count == 1)
                {
                    // With exactly one source outlet, it is matched by name. Otherwise a stream
                    // with a generated name is created, owned by the tower, and added to
                    // HYSYSStreams.
                    quenchTower_h.OutletGas = quenchTower_h.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimQuenchTower.GetOutletStreamName(0), hysysDataRoot.HYSYSStreams);
                }
                else
                {
                    HYSYSObjects.HYSYSStream outletGasStream = new HYSYSObjects.HYSYSStream(NameGenerator.GenerateStreamName());
                    outletGasStream.Source = quenchTower_h;
                    quenchTower_h.OutletGas = outletGasStream;
                    
                    hysysDataRoot.HYSYSStreams.Add(outletGasStream);
                }

                {
                    // No source stream is read for the water outlet. A new generated stream is
                    // created on every conversion.
                    HYSYSObjects.HYSYSStream waterStream = new HYSYSObjects.HYSYSStream(NameGenerator.GenerateStreamName());
                    waterStream.Source = quenchTower_h;
                    quenchTower_h.WaterStream = waterStream;

                    hysysDataRoot.HYSYSStreams.Add(waterStream);
                }

                #endregion

                #region specification

                {
                    // Only PressureDrop maps to DeltaP. Any other type is read as an outlet
                    // pressure, converted to absolute and set on OutletGas.
                    if (sulsimQuenchTower.PressureDropOrOutletPressure.Type == SulsimSpecificationType.PressureDrop)
                    {
                        quenchTower_h.DeltaP = sulsimQuenchTower.PressureDropOrOutletPressure.Value;
                    }
                    else
                    {
                        quenchTower_h.OutletGas.Pressure = sulsimObject.ConvertToAbsolutePressure(sulsimQuenchTower.PressureDropOrOutletPressure.Value);
                    }
                }

                {
                    // Only Temperature sets the outlet gas temperature. Any other type is stored
                    // as the temperature drop DeltaT.
                    if (sulsimQuenchTower.StreamTemperatureOrTemperatureDrop.Type == SulsimSpecificationType.Temperature)
                    {
                        quenchTower_h.OutletGas.Temperature = sulsimQuenchTower.StreamTemperatureOrTemperatureDrop.Value;
                    }
                    else
                    {
                        quenchTower_h.DeltaT = sulsimQuenchTower.StreamTemperatureOrTemperatureDrop.Value;
                    }
                }

                #endregion

                hysysDataRoot.HYSYSUnitOperations.Add(quenchTower_h);

                status = ConversionStatus.Success;
                conversionMessage += "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Success, sulsimObject.Name);
            }

            return status;
        }

        #endregion
    }
}
