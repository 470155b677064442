/*
 * Turns a heater record into a heater operation on the flowsheet, attaching feed, product and a
 * newly named energy stream. It then copies pressure drop, temperature change, outlet conditions
 * and duty. When an outlet pressure or temperature is given, any pressure drop or temperature
 * change already set is erased first, so the outlet value becomes the specification. Work runs
 * inside try/catch, so an exception is logged and reported as a not-created failure, and COM
 * references are released once used.
 */
using Belnelia.HYSYS;
using CommonHelper;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;
using System;

namespace HYSYSConverterHelper.HYSYSObjectsToAppInstancesConverters.UnitOperationsConverters
{
    internal class HTA_HYSYSHeaterConverter : HYSYSObjectToAppInstanceConverterBase, IHYSYSObjectToAppInstance
    {
        public HTA_HYSYSHeaterConverter(Flowsheet flowsheet)
            : base(flowsheet)
        { }

        public ConversionStatus ConvertHYSYSObjectToAppInstance(HYSYSDataBase hysysObjectData, out string conversionMessage)
        {
            // Starts as a failure with the not-supported message, so a non-heater record returns
            // at once with that result.
            var convStatus = ConversionStatus.Failed;
            conversionMessage = String.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, hysysObjectData.Name);

            var hysysHeater = hysysObjectData as HYSYSObjects.UnitOperations.HYSYSHeater;
            if (hysysHeater == null)
            {
                return convStatus;
            }

            HeaterOp heater = null;
            try
            {
                // The name is trimmed of surrounding whitespace before the operation is added.
                heater = _sruFlowsheet.Operations.Add( hysysHeater.Name.Trim() , "HeaterOpObject") as HeaterOp;
                if (heater != null)
                {
                    heater.FeedStream = GetMaterialStream(hysysHeater.Inlet.Name);
                    var productstream = GetMaterialStream(hysysHeater.Outlet.Name);

                    // Each call creates a new energy stream under a generated name.
                    heater.EnergyStream = CreateEnergyStream(NameGenerator.GenerateEnergyStreamName());
                    if (productstream != null)
                    {
                        heater.ProductStream = productstream;
                    }
                    if (hysysHeater.DeltaP != null)
                    {
                        // Values are written only when the variable reports it can be modified;
                        // otherwise they are skipped without any message.
                        if (heater.PressureDrop.CanModify)
                        {
                            heater.PressureDrop.SetValue(hysysHeater.DeltaP.Value, HYSYSObjects.DefaultUnit.UnitsDic[UnitsBasis.PressureDrop]);
                        }
                    }
                    if (hysysHeater.OutletP != null && productstream != null)
                    {
                        var pressuredrop = heater.PressureDrop;
                        // If DeltaP 50 and OutletP 200 are both given, the drop of 50 is set
                        // first, then erased here, and the outlet pressure 200 stands. If the drop
                        // cannot be modified, the outlet pressure is not applied.
                        if (HYSYSRealVariableHelper.IsEmpty(pressuredrop))
                        {
                            productstream.Pressure.SetValue(hysysHeater.OutletP.Value, DefaultUnit.UnitsDic[UnitsBasis.Pressure]);
                        }
                        else
                        {
                            if (pressuredrop.CanModify)
                            {
                                pressuredrop.Erase();
                                productstream.Pressure.SetValue(hysysHeater.OutletP.Value, DefaultUnit.UnitsDic[UnitsBasis.Pressure]);
                            }
                        }
                        // Releases the local COM reference to the pressure-drop variable.
                        ResourceCleaner.ReleaseComObjectHelper(ref pressuredrop, false);
                    }
                    if (hysysHeater.DeltaT != null)
                    {
                        if (heater.DeltaT.CanModify)
                        {
                            // Temperature change goes through PutDeltaTValue rather than SetValue.
                            heater.PutDeltaTValue(hysysHeater.DeltaT.Value, DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
                        }
                    }
                    if (hysysHeater.OutletT != null && productstream != null)
                    {
                        var deltaT = heater.DeltaT;
                        // Same rule as pressure: an existing modifiable temperature change is
                        // erased so the outlet temperature becomes the specification.
                        if (HYSYSRealVariableHelper.IsEmpty(deltaT))
                        {
                            productstream.Temperature.SetValue(hysysHeater.OutletT.Value, DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
                        }
                        else
                        {
                            if (deltaT.CanModify)
                            {
                                deltaT.Erase();
                                productstream.Temperature.SetValue(hysysHeater.OutletT.Value, DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
                            }
                        }
                        ResourceCleaner.ReleaseComObjectHelper(ref deltaT, false);
                    }
                }
                if (hysysHeater.Duty != null)
                {
                    if (heater.Duty.CanModify)
                    {
                        heater.Duty.SetValue(hysysHeater.Duty.Value, DefaultUnit.UnitsDic[UnitsBasis.Power]);
                    }
                }
                // Success is reported once no exception occurs, even if CanModify checks skipped
                // some values.
                convStatus = ConversionStatus.Success;
                conversionMessage = String.Format(SulsimConverterResources.SulsimConverter_Success, hysysHeater.Name);
                
            }
            catch (Exception ex)
            {
                // The log records the heater name, exception message and stack trace.
                DataLogger.WriteContentToLogFile(string.Format("Error occured while ConvertHYSYSObjectToAppInstance {0}\r\nMessage: {1}\r\nStack: {2}", hysysHeater.Name, ex.Message, ex.StackTrace));
                conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_Failed_UONotCreated, hysysHeater.Name);
                convStatus = ConversionStatus.Failed;
            }
            finally
            {
                // Runs on both success and exception, releasing the heater reference.
                ResourceCleaner.ReleaseComObjectHelper(ref heater, false);
            }
            return convStatus;
        }
    }
}
