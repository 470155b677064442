/*
 * Builds a waste heat exchanger operation in the application flowsheet from parsed HYSYS data, for
 * either a single-pass or a double-pass exchanger. ConvertHYSYSObjectToAppInstance picks the setup
 * routine by the runtime type of the data object. Each routine adds the operation, attaches
 * material streams by name and creates a new energy stream. It then copies the pressure,
 * temperature and entrainment specifications. For each specification a source delta takes
 * precedence; otherwise an outlet value is written to a stream after the matching delta on the
 * operation is erased, so the two are not both specified. Setup errors are logged and turned into
 * a Failed status, and each COM variable fetched is released in the code.
 */
#region

using System;
using Belnelia.HYSYS;

using SulsimObjects;
using CommonHelper;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;
using static CommonHelper.ResourceCleaner;
#endregion

namespace HYSYSConverterHelper
{
    /// <summary>
    /// Relies on the base class for the _sruFlowsheet field and for the GetMaterialStream and
    /// CreateEnergyStream helpers used below.
    /// </summary>
    internal class HTA_HYSYSWHEConverter : HYSYSObjectToAppInstanceConverterBase,IHYSYSObjectToAppInstance
    {
        public HTA_HYSYSWHEConverter(Flowsheet flowsheet) : base(flowsheet)
        {

        }

        /// <summary>
        /// Always sets conversionMessage: both the success and the failure text are formatted from
        /// resources with the HYSYS object name.
        /// </summary>
        public ConversionStatus ConvertHYSYSObjectToAppInstance(HYSYSDataBase hysysObjectData, out string conversionMessage)
        {

            bool setupDone;
            // Any object that is not a single-pass exchanger goes to the double-pass routine; for
            // other types the cast there yields null.
            if(hysysObjectData is HYSYSSinglePassWasteHeatExchanger)
            {
                setupDone = SetupSinglePassWHE(hysysObjectData as HYSYSSinglePassWasteHeatExchanger);
            }
            else
            {
                setupDone = SetupDoublePassWHE(hysysObjectData as HYSYSDoublePassWasteHeatExchanger);
            }

            // Both setup methods log their exceptions and return false, which is reported as a
            // failed conversion.
            if (!setupDone)
            {
                conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_ErrorOccured_HTA, hysysObjectData.Name);
                return ConversionStatus.Failed;
            }

            conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_Success, hysysObjectData.Name);
            return ConversionStatus.Success;
        }

        
        /// <summary>
        /// setup single pass whe
        /// </summary>
        private  bool SetupSinglePassWHE(HYSYSSinglePassWasteHeatExchanger sWHE)
        {
             // Created before the try block, so an exception from Add propagates to the caller
             // instead of being logged here.
             SRUWasteHeatExchanger whe = _sruFlowsheet.Operations.Add(sWHE.Name, "SRUSinglePassWHE");

             try
             {
                 whe.FeedStream = GetMaterialStream(sWHE.Inlet.Name);
                 whe.VapourProductStream = GetMaterialStream(sWHE.VaporOutlet.Name);
                 whe.LiquidProductStream = GetMaterialStream(sWHE.LiquidOutlet.Name);

                 // A new energy stream with a generated name is created for every exchanger rather
                 // than looked up.
                 whe.EnergyStream = CreateEnergyStream(NameGenerator.GenerateEnergyStreamName());

                 // A delta pressure wins when both a delta and an outlet pressure are present. The
                 // outlet branch runs only when there is no delta and the vapour product pressure
                 // can be modified.
                 if (sWHE.DeltaP != null)
                 {
                     whe.DeltaP.SetValue(sWHE.DeltaP.Value, DefaultUnit.UnitsDic[UnitsBasis.PressureDifference]);
                 }
                 else if (sWHE.OutletP != null && whe.VapourProductStream.Pressure.CanModify)
                 {
                     RealVariable dp = whe.DeltaP;
                     // An existing delta is erased before the outlet pressure is written, so
                     // pressure is not specified twice. A non-empty delta that cannot be modified
                     // means the outlet pressure is not written. Example: DeltaP is null, OutletP
                     // is 150 and whe.DeltaP holds a modifiable 10, so 10 is erased and the vapour
                     // pressure becomes 150 in the default pressure unit.
                     if (dp.IsEmpty())
                     {
                         whe.VapourProductStream.Pressure.SetValue(sWHE.OutletP.Value, DefaultUnit.UnitsDic[UnitsBasis.Pressure]);
                     }
                     else if (dp.CanModify)
                     {
                         dp.Erase();
                         whe.VapourProductStream.Pressure.SetValue(sWHE.OutletP.Value, DefaultUnit.UnitsDic[UnitsBasis.Pressure]);
                     }

                     // The local reference is released on every branch, including when nothing was
                     // written.
                     ReleaseComObjectHelper(ref dp, false);
                 }

                 if (sWHE.DeltaT != null)
                 {
                     // The sign is flipped before writing: a HYSYS delta T of 50 is stored as -50
                     // on the operation, in the default temperature-difference unit.
                     whe.DeltaT.SetValue(-sWHE.DeltaT.Value, DefaultUnit.UnitsDic[UnitsBasis.TemperatureDifference]);
                 }
                 else if (sWHE.OutletT != null && whe.VapourProductStream.Temperature.CanModify)
                 {
                     RealVariable dt = whe.DeltaT;
                     // Same erase-then-write rule as for pressure, applied to the vapour product
                     // temperature.
                     if (dt.IsEmpty())
                     {
                         whe.VapourProductStream.Temperature.SetValue(sWHE.OutletT.Value, DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
                     }
                     else if (dt.CanModify)
                     {
                         dt.Erase();
                         whe.VapourProductStream.Temperature.SetValue(sWHE.OutletT.Value, DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
                     }

                     ReleaseComObjectHelper(ref dt, false);
                 }

                 // Percent entrainment is written without a unit argument. Mass entrainment is
                 // used only when no percent is given, and only after a modifiable existing
                 // percent is cleared.
                 if (sWHE.PercentEntrainment != null)
                 {
                     whe.PercentEntrainment.SetValue(sWHE.PercentEntrainment.Value);
                 }
                 else if (sWHE.MassEntrainment != null)
                 {
                     RealVariable percentEntrainment = whe.PercentEntrainment;
                     if (percentEntrainment.IsEmpty())
                     {
                         whe.MassEntrainment.SetValue(sWHE.MassEntrainment.Value, DefaultUnit.UnitsDic[UnitsBasis.MassFlow]);
                     }
                     else if (percentEntrainment.CanModify)
                     {
                         percentEntrainment.Erase();
                         whe.MassEntrainment.SetValue(sWHE.MassEntrainment.Value, DefaultUnit.UnitsDic[UnitsBasis.MassFlow]);
                     }

                     ReleaseComObjectHelper(ref percentEntrainment, false);
                 }

                 whe.ReactionsPermitted = sWHE.ReactionsPermitted;
                 // Reached only when every step above succeeded; any exception skips it and
                 // returns false from the catch.
                 return true;
             }
             catch (Exception ex)
             {

                // Logs the error and returns false instead of rethrowing; the caller turns this
                // into a Failed status.
                DataLogger.WriteContentToLogFile($"Error occured while SetupSinglePassWHE {sWHE.Name}\r\nMessage: {ex.Message}\r\nStack: {ex.StackTrace}",true, PermissibleColor.Editor_Text_Default, true, true);
                return false;
             }
             finally
             {
                 // Releases the operation's COM reference on every path, after the return value is
                 // decided.
                 ReleaseComObjectHelper(ref whe, false);
             }

        }

        private bool SetupDoublePassWHE(HYSYSDoublePassWasteHeatExchanger dWHE)
        {

            // Created with the same type string as the single-pass case and switched to double
            // pass on the next line, before any stream is attached.
            SRUWasteHeatExchanger whe = _sruFlowsheet.Operations.Add(dWHE.Name, "SRUSinglePassWHE");
            whe.SRUWasteHeatExchangerType = SRUWasteHeatExchangerType_enum.stDoublePass;

            try
            {
                whe.FeedStream = GetMaterialStream(dWHE.Inlet.Name);
                whe.VapourProductStream = GetMaterialStream(dWHE.VaporOutlet.Name);
                whe.LiquidProductStream = GetMaterialStream(dWHE.LiquidOutlet.Name);

                whe.EnergyStream = CreateEnergyStream(NameGenerator.GenerateEnergyStreamName());

                // Kept in a local because later steps write the bypass stream's temperature and
                // pressure directly.
                ProcessStream bypassStream = GetMaterialStream(dWHE.ByPassStream.Name);
                whe.BypassStream = bypassStream;
                if (dWHE.HotPassDeltaP != null)
                {
                    whe.DeltaPHot.SetValue(dWHE.HotPassDeltaP.Value, DefaultUnit.UnitsDic[UnitsBasis.PressureDifference]);
                }
                else if (dWHE.HotPassOutletP != null)
                {
                    RealVariable dp = whe.DeltaPHot;
                    // Unlike the other blocks, the outlet pressure is written to PressureHotPass
                    // in every case, even when the non-empty delta could not be erased.
                    if (dp.CanModify && !dp.IsEmpty())
                    {
                        dp.Erase();
                    }

                    whe.PressureHotPass.SetValue(dWHE.HotPassOutletP.Value, DefaultUnit.UnitsDic[UnitsBasis.Pressure]);
                    ReleaseComObjectHelper(ref dp, false);
                }

                if (dWHE.HotPassDeltaT != null)
                {
                    whe.DeltaTHot.SetValue(-dWHE.HotPassDeltaT.Value, DefaultUnit.UnitsDic[UnitsBasis.TemperatureDifference]);
                }
                else
                {
                    RealVariable dt=null;
                    // Without a hot-pass delta T, a modifiable DeltaTHot is erased up front,
                    // whether or not an outlet temperature is given.
                    if (whe.DeltaTHot.CanModify)
                    {
                        whe.DeltaTHot.Erase();
                    }

                    if (dWHE.HotPassOutletT != null)
                    {
                        dt = whe.DeltaTHot;
                        // The hot-pass outlet temperature is written to the bypass stream's
                        // temperature, not to a product stream. A non-empty delta that cannot be
                        // modified leaves it unwritten.
                        if (dt.IsEmpty())
                        {
                            bypassStream.Temperature.SetValue(dWHE.HotPassOutletT.Value, DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
                        }
                        else if (dt.CanModify)
                        {
                            dt.Erase();
                            bypassStream.Temperature.SetValue(dWHE.HotPassOutletT.Value, DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
                        }
                        ReleaseComObjectHelper(ref dt, false);
                    }
                }

                // Hot-pass entrainment follows the single-pass rule: percent first, otherwise mass
                // after clearing a modifiable percent.
                if (dWHE.HotPassPercentEntrainment != null)
                {
                    whe.PercentEntrainmentHot.SetValue(dWHE.HotPassPercentEntrainment.Value);
                }
                else if (dWHE.HotPassMassEntrainment != null)
                {
                    RealVariable percentEntrainment = whe.PercentEntrainmentHot;
                    if (percentEntrainment.IsEmpty())
                    {
                        whe.MassEntrainmentHot.SetValue(dWHE.HotPassMassEntrainment.Value, DefaultUnit.UnitsDic[UnitsBasis.MassFlow]);
                    }
                    else if (percentEntrainment.CanModify)
                    {
                        percentEntrainment.Erase();
                        whe.MassEntrainmentHot.SetValue(dWHE.HotPassMassEntrainment.Value, DefaultUnit.UnitsDic[UnitsBasis.MassFlow]);
                    }

                    ReleaseComObjectHelper(ref percentEntrainment, false);
                }


                // The bypass outlet pressure is written only if the bypass stream pressure can be
                // modified. It is then written whether or not DeltaPBypass could be erased.
                if (dWHE.ByPassDeltaP != null)
                {
                    whe.DeltaPBypass.SetValue(dWHE.ByPassDeltaP.Value, DefaultUnit.UnitsDic[UnitsBasis.PressureDifference]);
                }
                else if (dWHE.ByPassOutletP != null && bypassStream.Pressure.CanModify)
                {
                    RealVariable dp = whe.DeltaPBypass;
                    if (dp.CanModify && !dp.IsEmpty())
                    {
                        dp.Erase();
                    }
                    bypassStream.Pressure.SetValue(dWHE.ByPassOutletP.Value, DefaultUnit.UnitsDic[UnitsBasis.Pressure]);
                    ReleaseComObjectHelper(ref dp, false);
                }

                // Cold-pass outlet pressure and temperature go to the vapour product stream, using
                // the single-pass erase-then-write rule on DeltaPCold and DeltaTCold.
                if (dWHE.ColdPassDeltaP != null)
                {
                    whe.DeltaPCold.SetValue(dWHE.ColdPassDeltaP.Value, DefaultUnit.UnitsDic[UnitsBasis.PressureDifference]);
                }
                else if (dWHE.ColdPassOutletP != null && whe.VapourProductStream.Pressure.CanModify)
                {
                    RealVariable dp = whe.DeltaPCold;
                    if (dp.IsEmpty())
                    {
                        whe.VapourProductStream.Pressure.SetValue(dWHE.ColdPassOutletP.Value, DefaultUnit.UnitsDic[UnitsBasis.Pressure]);
                    }
                    else if (dp.CanModify)
                    {
                        dp.Erase();
                        whe.VapourProductStream.Pressure.SetValue(dWHE.ColdPassOutletP.Value, DefaultUnit.UnitsDic[UnitsBasis.Pressure]);
                    }

                    ReleaseComObjectHelper(ref dp, false);
                }

                if (dWHE.ColdPassDeltaT != null)
                {
                    // Negated, as with the other delta T values.
                    whe.DeltaTCold.SetValue(-dWHE.ColdPassDeltaT.Value, DefaultUnit.UnitsDic[UnitsBasis.TemperatureDifference]);
                }
                else if (dWHE.ColdPassOutletT != null && whe.VapourProductStream.Temperature.CanModify)
                {
                    RealVariable dt = whe.DeltaTCold;
                    if (dt.IsEmpty())
                    {
                        whe.VapourProductStream.Temperature.SetValue(dWHE.ColdPassOutletT.Value, DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
                    }
                    else if (dt.CanModify)
                    {
                        dt.Erase();
                        whe.VapourProductStream.Temperature.SetValue(dWHE.ColdPassOutletT.Value, DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
                    }

                    ReleaseComObjectHelper(ref dt, false);
                }

                // Cold-pass entrainment uses the same percent-then-mass rule.
                if (dWHE.ColdPassPercentEntrainment != null)
                {
                    whe.PercentEntrainmentCold.SetValue(dWHE.ColdPassPercentEntrainment.Value);
                }
                else if (dWHE.ColdPassMassEntrainment != null)
                {
                    RealVariable percentEntrainment = whe.PercentEntrainmentCold;
                    if (percentEntrainment.IsEmpty())
                    {
                        whe.MassEntrainmentCold.SetValue(dWHE.ColdPassMassEntrainment.Value, DefaultUnit.UnitsDic[UnitsBasis.MassFlow]);
                    }
                    else if (percentEntrainment.CanModify)
                    {
                        percentEntrainment.Erase();
                        whe.MassEntrainmentCold.SetValue(dWHE.ColdPassMassEntrainment.Value, DefaultUnit.UnitsDic[UnitsBasis.MassFlow]);
                    }

                    ReleaseComObjectHelper(ref percentEntrainment, false);
                }
                whe.ReactionsPermitted = dWHE.ReactionsPermitted;
                return true;
            }
            catch (Exception ex)
            {
                // Same log-and-return-false handling as the single-pass setup.
                DataLogger.WriteContentToLogFile($"Error occured while SetupDoublePassWHE {dWHE.Name}\r\nMessage: {ex.Message}\r\nStack: {ex.StackTrace}",true, PermissibleColor.Editor_Text_Default, true, true);
                return false;
            }
            finally
            {
                ReleaseComObjectHelper(ref whe, false);
            }

        }

    }
}
