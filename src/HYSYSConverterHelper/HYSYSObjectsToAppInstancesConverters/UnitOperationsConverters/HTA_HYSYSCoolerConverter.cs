/*
 * Adds a CoolerOp for a HYSYSCooler under its trimmed name. It links the inlet stream, a new
 * energy stream with a generated name and, when found, the outlet stream, then copies the
 * pressure-drop, outlet-pressure, temperature-drop and outlet-temperature specs. An outlet value
 * replaces a filled relative spec by erasing it when modifiable. Exceptions inside the creation
 * block are logged and turned into a not-created message with Failed status. The cooler reference
 * is released in the finally block on every path through the try.
 */
using Belnelia.HYSYS;
using CommonHelper;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;

namespace HYSYSConverterHelper.HYSYSObjectsToAppInstancesConverters.UnitOperationsConverters
{
    public class HTA_HYSYSCoolerConverter : HYSYSObjectToAppInstanceConverterBase, IHYSYSObjectToAppInstance
    {
        #region Constructors
        public HTA_HYSYSCoolerConverter(Belnelia.HYSYS.Flowsheet flowsheet) :
            base(flowsheet)
        {

        }
        #endregion

        #region Implementation of IHYSYSObjectToAppInstance
        public ConversionStatus ConvertHYSYSObjectToAppInstance(HYSYSObjects.HYSYSDataBase hysysObjectData, out string conversionMessage)
        {
            conversionMessage = string.Empty;
            // Failed is the default, and only the end of the try block sets Success.
            ConversionStatus conversionStatus = ConversionStatus.Failed;

            #region Convert to Cooler operation and set its properties
            if (!(hysysObjectData is HYSYSCooler))
            {
                conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, hysysObjectData.Name);
                return conversionStatus;
            }

            var hysysCooler = hysysObjectData as HYSYSCooler;
            CoolerOp coolerCreated = null;
            try
            {
                // If Add does not yield a CoolerOp, the method returns Failed with an empty
                // message. The finally block still runs.
                coolerCreated = _sruFlowsheet.Add(hysysCooler.Name.Trim(), "CoolerOpObject") as CoolerOp;

                if (coolerCreated == null)
                {
                    return conversionStatus;
                }

                coolerCreated.FeedStream = GetMaterialStream(hysysCooler.Inlet.Name);
                var outletStream = GetMaterialStream(hysysCooler.Outlet.Name);
                coolerCreated.EnergyStream = CreateEnergyStream(CommonHelper.NameGenerator.GenerateEnergyStreamName());
                // Without an outlet stream, the outlet pressure and temperature specs below are
                // skipped.
                if (outletStream != null)
                    coolerCreated.ProductStream = outletStream;

                if (hysysCooler.DeltaP.HasValue)
                    coolerCreated.PressureDrop.SetValue((double)hysysCooler.DeltaP, DefaultUnit.UnitsDic[UnitsBasis.DeltaP]);
                if (hysysCooler.OutletP.HasValue && outletStream!=null)
                {
                    var deltaPRealVar = coolerCreated.PressureDrop;
                    if (HYSYSRealVariableHelper.IsEmpty(deltaPRealVar))
                    {
                        outletStream.Pressure.SetValue(hysysCooler.OutletP.Value, DefaultUnit.UnitsDic[UnitsBasis.Pressure]);
                    }
                    else if (deltaPRealVar.CanModify)
                    {
                        deltaPRealVar.Erase();
                        outletStream.Pressure.SetValue(hysysCooler.OutletP.Value, DefaultUnit.UnitsDic[UnitsBasis.Pressure]);
                    }

                    CommonHelper.ResourceCleaner.ReleaseComObjectHelper(ref deltaPRealVar);
                }

                if (hysysCooler.DeltaT.HasValue)
                    coolerCreated.PutDeltaTValue(-hysysCooler.DeltaT.Value, DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
                if (hysysCooler.OutletT.HasValue && outletStream != null)
                {
                    var deltaTRealVar = coolerCreated.DeltaT;
                    // The outlet temperature is written only when DeltaT is empty or can be erased
                    // first, mirroring the pressure rule above.
                    if (HYSYSRealVariableHelper.IsEmpty(deltaTRealVar))
                    {
                        outletStream.Temperature.SetValue(hysysCooler.OutletT.Value, DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
                    }
                    else if (deltaTRealVar.CanModify)
                    {
                        deltaTRealVar.Erase();
                        outletStream.Temperature.SetValue(hysysCooler.OutletT.Value, DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
                    }

                    CommonHelper.ResourceCleaner.ReleaseComObjectHelper(ref deltaTRealVar);
                }
                conversionStatus = ConversionStatus.Success;
                conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Success, hysysCooler.Name);
            }
            catch (System.Exception ex)
            {
                // hysysCooler is non-null here because of the type check above, so its name can go
                // into the log.
                DataLogger.WriteContentToLogFile(string.Format("Error occured while ConvertHYSYSObjectToAppInstance {0}\r\nMessage: {1}\r\nStack: {2}", hysysCooler.Name, ex.Message, ex.StackTrace), true);
                conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_UONotCreated, hysysCooler.Name);
            }
            finally
            {
                // This runs on the early return and after exceptions as well as on success.
                CommonHelper.ResourceCleaner.ReleaseComObjectHelper(ref coolerCreated);
            }
            #endregion

            return conversionStatus;
        }
        #endregion
    }
}
