/*
 * Converts a parsed heater-or-cooler record into either a heater or a cooler unit operation on the
 * flowsheet, whichever the record's IsHeater flag selects after an outlet-temperature check. The
 * main method resolves the inlet and outlet streams by trimmed name, decides the kind, and calls
 * CreateHeater or CreateCooler. Each helper adds the operation, attaches feed, product and a newly
 * named energy stream, and applies pressure and temperature settings. The two helpers differ only
 * in the operation type string and in the sign of DeltaT. COM references to the streams, the
 * operation and the variables read from it are released after use.
 */
using System;

using CommonHelper;

using HYSYSObjects;
using HYSYSObjects.UnitOperations;

namespace HYSYSConverterHelper.HYSYSObjectsToAppInstancesConverters.UnitOperationsConverters
{
    class HTA_HYSYSHeaterOrCoolerConverter : HYSYSObjectToAppInstanceConverterBase, IHYSYSObjectToAppInstance
    {
        // интерфейс, обеспечивающий создание внутреннего объекта HYSYS

        #region Constructor

        public HTA_HYSYSHeaterOrCoolerConverter(Belnelia.HYSYS.Flowsheet flowsheet) :
            base(flowsheet) { }

        #endregion Constructor

        public ConversionStatus ConvertHYSYSObjectToAppInstance(
            HYSYSDataBase hysysObjectData, out string conversionMessage)
        {
            conversionMessage = "";
            HYSYSHeaterOrCooler data = hysysObjectData as HYSYSHeaterOrCooler;
            // A null result from the as-cast means the record is some other type, so it is
            // reported as unsupported.
            if (data == null)
            {
                conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported,
                    hysysObjectData.Name);
                return ConversionStatus.Failed;
            }

            var inlet = GetMaterialStream(data.Inlet.Name.Trim());
            var outlet = GetMaterialStream(data.Outlet.Name.Trim());

            // When an outlet temperature is given, the kind is recomputed here and written back
            // into the record, overriding the IsHeater value it arrived with. The record's
            // ConversionNotes may also gain an entry.
            if (data.OutletT.HasValue)
            {
                data.IsHeater = false;
                // An inlet temperature equal to -32767 leaves the operation as a cooler and adds a
                // note saying it may need switching to a heater by hand.
                if (inlet.Temperature.Value == -32767)
                {
                    data.IsHeater = false;
                    data.ConversionNotes.Add(string.Format("Temporarily converter this Sulsim Inline Gradient object ({0}) to HYSYS Cooler, you may need to manually switch it to a heater later.", data.Name));
                }
                else
                {
                    // The inlet temperature is shifted by 273.15, the Celsius-to-Kelvin offset,
                    // before the comparison. For example, an inlet of 30 gives 303.15, so an
                    // OutletT of 350 makes a heater and an OutletT of 300 keeps a cooler.
                    if (inlet.Temperature.Value + 273.15 < data.OutletT.Value)
                        data.IsHeater = true;
                }
            }

            // created stays false when the chosen helper reports failure, which leads to a Failed
            // status with the not-created message below.
            bool created = false;
            if (data.IsHeater)
            {
                if (this.CreateHeater(ref inlet, ref outlet, data))
                    created = true;
            }
            else
            {
                if (this.CreateCooler(ref inlet, ref outlet, data))
                    created = true;
            }
            // The stream references are released on both the success and the failure paths.
            CommonHelper.ResourceCleaner.ReleaseComObjectHelper<Belnelia.HYSYS.ProcessStream>(ref inlet, false);
            CommonHelper.ResourceCleaner.ReleaseComObjectHelper<Belnelia.HYSYS.ProcessStream>(ref outlet, false);

            if (created)
            {
                conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_Success, hysysObjectData.Name);
                return ConversionStatus.Success;
            }
            else
            {
                conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_Failed_UONotCreated, hysysObjectData.Name);
                return ConversionStatus.Failed;
            }
        }

        #region Support Function

        /// <summary>
        /// Adds a heater and applies the record's settings. It returns false when the added object
        /// is not a HeaterOp, or when any step throws, in which case the error is logged with its
        /// stack trace. The finally block releases the heater reference on every path, including
        /// the early return.
        /// </summary>
        private bool CreateHeater(ref Belnelia.HYSYS.ProcessStream inlet, ref Belnelia.HYSYS.ProcessStream outlet,
            HYSYSHeaterOrCooler data)
        {
            bool isCreated = true;

            Belnelia.HYSYS.HeaterOp heater = null;
            try
            {
                heater = this._sruFlowsheet.UnitOperations.Add(data.Name.Trim(), "HeaterOpObject") as Belnelia.HYSYS.HeaterOp;

                if (heater == null)
                {
                    return false;
                }

                heater.FeedStream = inlet;
                heater.ProductStream = outlet;
                // Each heater gets its own energy stream, named by NameGenerator.
                heater.EnergyStream = this.CreateEnergyStream(NameGenerator.GenerateEnergyStreamName());
                // setup heater operation values based on hysys object data
                if (data.DeltaP.HasValue)
                {
                    heater.PressureDrop.SetValue(data.DeltaP.Value, DefaultUnit.UnitsDic[HYSYSObjects.UnitsBasis.Pressure]);
                }
                // DeltaP and OutletP compete: if a pressure drop is already set and can be
                // modified, it is erased so the outlet pressure can be specified instead. For
                // example, DeltaP 10 with OutletP 200 ends with no drop and an outlet pressure of
                // 200. A set drop that cannot be modified leaves OutletP unapplied.
                if (data.OutletP.HasValue && outlet != null)
                {
                    var pDrop = heater.PressureDrop;
                    if (HYSYSRealVariableHelper.IsEmpty(pDrop))
                    {
                        outlet.Pressure.SetValue(data.OutletP.Value, HYSYSObjects.DefaultUnit.UnitsDic[HYSYSObjects.UnitsBasis.Pressure]);
                    }
                    else
                    {
                        if (pDrop.CanModify)
                        {
                            pDrop.Erase();
                            outlet.Pressure.SetValue(data.OutletP.Value, HYSYSObjects.DefaultUnit.UnitsDic[HYSYSObjects.UnitsBasis.Pressure]);
                        }
                    }
                    CommonHelper.ResourceCleaner.ReleaseComObjectHelper<Belnelia.HYSYS.RealVariable>(ref pDrop, false);
                }

                if (data.DeltaT.HasValue)
                {
                    heater.PutDeltaTValue(data.DeltaT.Value, HYSYSObjects.DefaultUnit.UnitsDic[HYSYSObjects.UnitsBasis.DeltaTemperature]);
                }
                // The same rule holds for temperature: OutletT replaces a modifiable DeltaT by
                // erasing it first, and is skipped when DeltaT is set but cannot be modified.
                if (data.OutletT.HasValue && outlet != null)
                {
                    var dTemperature = heater.DeltaT;
                    if (HYSYSRealVariableHelper.IsEmpty(dTemperature))
                    {
                        outlet.Temperature.SetValue(data.OutletT.Value, HYSYSObjects.DefaultUnit.UnitsDic[HYSYSObjects.UnitsBasis.Temperature]);
                    }
                    else
                    {
                        if (dTemperature.CanModify)
                        {
                            dTemperature.Erase();
                            outlet.Temperature.SetValue(data.OutletT.Value, HYSYSObjects.DefaultUnit.UnitsDic[HYSYSObjects.UnitsBasis.Temperature]);
                        }
                    }
                    CommonHelper.ResourceCleaner.ReleaseComObjectHelper<Belnelia.HYSYS.RealVariable>(ref dTemperature, false);
                }
            }
            catch (Exception err)
            {
                // The error text goes only to the log file; the caller sees false and reports the
                // generic not-created message.
                DataLogger.WriteContentToLogFile(string.Format("Error occured while ConvertHYSYSObjectToAppInstance {0}\r\nMessage: {1}\r\nStack: {2}",
                    data.Name, err.Message, err.StackTrace), true, PermissibleColor.Red, true, true);
                isCreated = false;
            }
            finally
            {
                CommonHelper.ResourceCleaner.ReleaseComObjectHelper<Belnelia.HYSYS.HeaterOp>(ref heater, false);
            }

            return isCreated;
        }

        /// <summary>
        /// Mirrors CreateHeater for a cooler, with the same return rules, logging and release of
        /// the operation reference in finally.
        /// </summary>
        private bool CreateCooler(ref Belnelia.HYSYS.ProcessStream inlet, ref Belnelia.HYSYS.ProcessStream outlet,
            HYSYSHeaterOrCooler data)
        {
            bool isCreated = true;
            Belnelia.HYSYS.CoolerOp cooler = null;
            try
            {
                cooler = this._sruFlowsheet.UnitOperations.Add(data.Name.Trim(), "CoolerOpObject") as Belnelia.HYSYS.CoolerOp;
                if (cooler == null)
                {
                    return false;
                }

                cooler.FeedStream = inlet;
                cooler.EnergyStream = this.CreateEnergyStream(NameGenerator.GenerateEnergyStreamName());
                cooler.ProductStream = outlet;
                // setup cooler operation values based on hysys object data
                if (data.DeltaP.HasValue)
                {
                    cooler.PressureDrop.SetValue(data.DeltaP.Value, HYSYSObjects.DefaultUnit.UnitsDic[HYSYSObjects.UnitsBasis.Pressure]);
                }
                if (data.OutletP.HasValue && outlet != null)
                {
                    var pDrop = cooler.PressureDrop;
                    if (HYSYSRealVariableHelper.IsEmpty(pDrop))
                    {
                        outlet.Pressure.SetValue(data.OutletP.Value, HYSYSObjects.DefaultUnit.UnitsDic[HYSYSObjects.UnitsBasis.Pressure]);
                    }
                    else
                    {
                        if (pDrop.CanModify)
                        {
                            pDrop.Erase();
                            outlet.Pressure.SetValue(data.OutletP.Value, HYSYSObjects.DefaultUnit.UnitsDic[HYSYSObjects.UnitsBasis.Pressure]);
                        }
                    }
                    CommonHelper.ResourceCleaner.ReleaseComObjectHelper<Belnelia.HYSYS.RealVariable>(ref pDrop, false);
                }

                if (data.DeltaT.HasValue)
                {
                    // The cooler receives the negated DeltaT, so a record DeltaT of 15 is written
                    // as -15, whereas CreateHeater passes the value unchanged.
                    cooler.PutDeltaTValue(-data.DeltaT.Value, HYSYSObjects.DefaultUnit.UnitsDic[HYSYSObjects.UnitsBasis.DeltaTemperature]);
                }
                // Here too, OutletT takes precedence over a modifiable DeltaT, and is skipped when
                // DeltaT is set but cannot be modified.
                if (data.OutletT.HasValue && outlet != null)
                {
                    var dTemperature = cooler.DeltaT;
                    if (HYSYSRealVariableHelper.IsEmpty(dTemperature))
                    {
                        outlet.Temperature.SetValue(data.OutletT.Value, HYSYSObjects.DefaultUnit.UnitsDic[HYSYSObjects.UnitsBasis.Temperature]);
                    }
                    else
                    {
                        if (dTemperature.CanModify)
                        {
                            dTemperature.Erase();
                            outlet.Temperature.SetValue(data.OutletT.Value, HYSYSObjects.DefaultUnit.UnitsDic[HYSYSObjects.UnitsBasis.Temperature]);
                        }
                    }
                    CommonHelper.ResourceCleaner.ReleaseComObjectHelper<Belnelia.HYSYS.RealVariable>(ref dTemperature, false);
                }
            }
            catch (Exception err)
            {
                DataLogger.WriteContentToLogFile(string.Format("Error occured while ConvertHYSYSObjectToAppInstance {0}\r\nMessage: {1}\r\nStack: {2}",
                    data.Name, err.Message, err.StackTrace), true, PermissibleColor.Red, true, true);
                isCreated = false;
            }
            finally
            {
                CommonHelper.ResourceCleaner.ReleaseComObjectHelper<Belnelia.HYSYS.CoolerOp>(ref cooler, false);
            }

            return isCreated;
        }

        #endregion Support Function
    }
}
