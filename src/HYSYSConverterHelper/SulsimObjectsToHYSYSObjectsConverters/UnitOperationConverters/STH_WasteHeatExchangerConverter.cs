/*
 * Converts a Sulsim waste heat exchanger into a HYSYS single-pass or double-pass exchanger, chosen
 * by unit operation type 16 or 17, and registers it with its streams. Two setup methods copy each
 * Sulsim spec onto the matching HYSYS property by spec type, converting outlet pressures to
 * absolute and percent entrainment to a 0-100 scale. The main method then wires the vapor outlet.
 * For a double pass that feeds an HGS it also wires the bypass and sets the Source of those Sulsim
 * streams to this exchanger. Finally the first Sulsim inlet becomes the HYSYS inlet, and a newly
 * generated stream becomes the liquid outlet.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using CommonHelper;

namespace HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters.UnitOperationConverters
{
    class STH_WasteHeatExchangerConverter : ISulsimObjectToHYSYSObjectConverter
    {
        public ConversionStatus ConvertSulsimObjectToHYSYSObject(SulsimObjects.SulsimDataBase sulsimObject, HYSYSObjects.IHYSYSDataRoot hysysDataRoot, out string conversionMessage)
        {
            var sulsimWHE = (sulsimObject as SulsimObjects.SulsimWasteHeatExchangerBase);

            int unitOpType = sulsimWHE.SulsimUnitOpType;
            HYSYSObjects.UnitOperations.HYSYSWasteHeatExchangerBase hysysUnitOperation = null;

            // Type 16 is handled as a single-pass exchanger, whose vapor outlet is the stream
            // named like its first Sulsim outlet.
            if (unitOpType == 16)
            {
                var sulsimSingleWHE = sulsimObject as SulsimObjects.SulsimSinglePassWasteHeatExchanger;

                hysysUnitOperation = SetupSinglePassWHE(sulsimSingleWHE);
                hysysUnitOperation.VaporOutlet = hysysUnitOperation.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimWHE.GetOutletStreamName(0), hysysDataRoot.HYSYSStreams);
            }
            else if (unitOpType == 17)
            {
                var sulsimDoubleWHE = sulsimObject as SulsimObjects.SulsimDoublePassWasteHeatExchanger;
                var newDoubleWHE = SetupDoublePassWHE(sulsimDoubleWHE, hysysDataRoot.HYSYSStreams);

                //单链接且连接HGS，需要将bypass链接到后向HGS上
                if (sulsimDoubleWHE.Outlets.Count == 1)
                {
                    //找到出口
                    var streamToByPass = sulsimDoubleWHE.Outlets[0];

                    //挂载需要截流的HGS
                    if (streamToByPass.Target is SulsimObjects.SulsimHGS)
                    {
                        if (streamToByPass != null)
                        {
                            newDoubleWHE.ByPassStream = newDoubleWHE.GetHYSYSStreamByNameIfNotFoundAddDefault(streamToByPass.Name, hysysDataRoot.HYSYSStreams);
                            // The Sulsim outlet's Source is set to this exchanger, matching the
                            // HYSYS bypass link made just above.
                            streamToByPass.Source = sulsimWHE;
                        }

                        //反向处理旁路
                        if (sulsimDoubleWHE.AssociateWasteHeatExchangerCold_WHC.Outlets.Count == 1)
                        {
                            // The associated WHC's single outlet gets this exchanger as its
                            // Source. The vapor outlet is taken from the associated HGS's first
                            // outlet of Normal pipe type, which also gets this exchanger as
                            // Source.
                            sulsimDoubleWHE.AssociateWasteHeatExchangerCold_WHC.Outlets[0].Source = sulsimDoubleWHE;
                            var vaporOutlet = sulsimDoubleWHE.AssociateSulsimHGS.Outlets.FirstOrDefault(x => x.SulsimPipeType == SulsimObjects.SulsimPipeType.Normal);
                            newDoubleWHE.VaporOutlet = newDoubleWHE.GetHYSYSStreamByNameIfNotFoundAddDefault(vaporOutlet.Name, hysysDataRoot.HYSYSStreams);
                            vaporOutlet.Source = sulsimDoubleWHE;
                        }
                        else
                        {
                            // By this point the bypass stream has been looked up and the Sulsim
                            // outlet's Source changed; returning Failed undoes neither.
                            conversionMessage = "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Error_ConnnectionInfo, sulsimDoubleWHE.Name);
                            return ConversionStatus.Failed;
                        }
                    }

                    hysysUnitOperation = newDoubleWHE;
                }
                else
                {
                    conversionMessage = "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Error_ConnnectionInfo, sulsimDoubleWHE.Name);
                    return ConversionStatus.Failed;
                }
            }

            // Only the first Sulsim inlet is used, for both exchanger types.
            hysysUnitOperation.Inlet = hysysUnitOperation.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimWHE.Inlets[0].Name, hysysDataRoot.HYSYSStreams);
            // The liquid outlet is always a newly generated stream rather than one taken from a
            // Sulsim outlet, and it is added to the stream list before the exchanger is
            // registered.
            var liquidOutlet = new HYSYSObjects.HYSYSStream(NameGenerator.GenerateStreamName());
            hysysDataRoot.HYSYSStreams.Add(liquidOutlet);
            hysysUnitOperation.LiquidOutlet = liquidOutlet;
            liquidOutlet.Source = hysysUnitOperation;
            hysysDataRoot.HYSYSUnitOperations.Add(hysysUnitOperation);

            conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Success, sulsimObject.Name);
            return ConversionStatus.Success;
        }

        /// <summary>
        /// Builds the single-pass exchanger from the Sulsim specs; for each spec, a type not listed
        /// in its switch leaves the HYSYS property unset.
        /// </summary>
        private HYSYSObjects.UnitOperations.HYSYSSinglePassWasteHeatExchanger SetupSinglePassWHE(SulsimObjects.SulsimSinglePassWasteHeatExchanger source)
        {
            var hysysSingleWHE = new HYSYSObjects.UnitOperations.HYSYSSinglePassWasteHeatExchanger(source.Name);
            hysysSingleWHE.ReactionsPermitted = source.IsReactionAllowed;

            switch (source.PercentEntrainmentOthers.Type)
            {
                case SulsimObjects.SulsimVariableType.Percent:
                    // The Sulsim value is scaled by 100, so 0.05 becomes 5; mass entrainment is
                    // copied unscaled.
                    hysysSingleWHE.PercentEntrainment = source.PercentEntrainmentOthers.Value * 100;
                    break;
                case SulsimObjects.SulsimVariableType.MassEntrainment:
                    hysysSingleWHE.MassEntrainment = source.PercentEntrainmentOthers.Value;
                    break;
            }

            switch (source.PressureDropOrOutletPressure.Type)
            {
                case OperationGeneralSpecificationTypes.PressureDrop:
                    hysysSingleWHE.DeltaP = source.PressureDropOrOutletPressure.Value;
                    break;
                case OperationGeneralSpecificationTypes.OutletPressure:
                    // Only the outlet pressure is converted to absolute; a pressure drop is copied
                    // as is, and so are both temperature forms below.
                    hysysSingleWHE.OutletP = source.ConvertToAbsolutePressure(source.PressureDropOrOutletPressure.Value);
                    break;
            }

            switch (source.OutletTemperatureOrTemperatureDrop.Type)
            {
                case OperationGeneralSpecificationTypes.OutletTemperature:
                    hysysSingleWHE.OutletT = source.OutletTemperatureOrTemperatureDrop.Value;
                    break;
                case OperationGeneralSpecificationTypes.TemperatureDrop:
                    hysysSingleWHE.DeltaT = source.OutletTemperatureOrTemperatureDrop.Value;
                    break;
            }

            return hysysSingleWHE;
        }

        /// <summary>
        /// Builds the double pass the same way: the hot-pass and cold-pass specs each cover
        /// entrainment, pressure and temperature, with unlisted types again leaving properties
        /// unset.
        /// </summary>
        private HYSYSObjects.UnitOperations.HYSYSDoublePassWasteHeatExchanger SetupDoublePassWHE(SulsimObjects.SulsimDoublePassWasteHeatExchanger source, IList<HYSYSObjects.HYSYSStream> hyStreams)
        {
            var hysysDoubleWHE = new HYSYSObjects.UnitOperations.HYSYSDoublePassWasteHeatExchanger(source.Name);
            hysysDoubleWHE.ReactionsPermitted = source.IsReactionAllowed;

            switch (source.HP_PercentEntrainmentOthers.Type)
            {
                case SulsimObjects.SulsimVariableType.Percent:
                    hysysDoubleWHE.HotPassPercentEntrainment = source.HP_PercentEntrainmentOthers.Value * 100;
                    break;
                case SulsimObjects.SulsimVariableType.MassEntrainment:
                    hysysDoubleWHE.HotPassMassEntrainment = source.HP_PercentEntrainmentOthers.Value;
                    break;
            }

            switch (source.HP_PressureDropOrOutletPressure.Type)
            {
                case OperationGeneralSpecificationTypes.PressureDrop:
                    hysysDoubleWHE.HotPassDeltaP = source.HP_PressureDropOrOutletPressure.Value;
                    break;
                case OperationGeneralSpecificationTypes.OutletPressure:
                    hysysDoubleWHE.HotPassOutletP = source.ConvertToAbsolutePressure(source.HP_PressureDropOrOutletPressure.Value);
                    break;
            }

            switch (source.HP_OutletTemperatureOrTemperatureDrop.Type)
            {
                case OperationGeneralSpecificationTypes.OutletTemperature:
                    hysysDoubleWHE.HotPassOutletT = source.HP_OutletTemperatureOrTemperatureDrop.Value;
                    break;
                case OperationGeneralSpecificationTypes.TemperatureDrop:
                    hysysDoubleWHE.HotPassDeltaT = source.HP_OutletTemperatureOrTemperatureDrop.Value;
                    break;
            }

            switch (source.CP_PercentEntrainmentOthers.Type)
            {
                case SulsimObjects.SulsimVariableType.Percent:
                    hysysDoubleWHE.ColdPassPercentEntrainment = source.CP_PercentEntrainmentOthers.Value * 100;
                    break;
                case SulsimObjects.SulsimVariableType.MassEntrainment:
                    hysysDoubleWHE.ColdPassMassEntrainment = source.CP_PercentEntrainmentOthers.Value;
                    break;
            }

            switch (source.CP_PressureDropOrOutletPressure.Type)
            {
                case OperationGeneralSpecificationTypes.PressureDrop:
                    hysysDoubleWHE.ColdPassDeltaP = source.CP_PressureDropOrOutletPressure.Value;
                    break;
                case OperationGeneralSpecificationTypes.OutletPressure:
                    hysysDoubleWHE.ColdPassOutletP = source.ConvertToAbsolutePressure(source.CP_PressureDropOrOutletPressure.Value);
                    break;
            }

            switch (source.CP_OutletTemperatureOrTemperatureDrop.Type)
            {
                case OperationGeneralSpecificationTypes.OutletTemperature:
                    hysysDoubleWHE.ColdPassOutletT = source.CP_OutletTemperatureOrTemperatureDrop.Value;
                    break;
                case OperationGeneralSpecificationTypes.TemperatureDrop:
                    hysysDoubleWHE.ColdPassDeltaT = source.CP_OutletTemperatureOrTemperatureDrop.Value;
                    break;
            }

            // The Gas_ pressure spec feeds the bypass properties; no temperature or entrainment
            // spec is set for the bypass.
            switch (source.Gas_PressureDropOrOutletPressure.Type)
            {
                case OperationGeneralSpecificationTypes.PressureDrop:
                    hysysDoubleWHE.ByPassDeltaP = source.Gas_PressureDropOrOutletPressure.Value;
                    break;
                case OperationGeneralSpecificationTypes.OutletPressure:
                    hysysDoubleWHE.ByPassOutletP = source.ConvertToAbsolutePressure(source.Gas_PressureDropOrOutletPressure.Value);
                    break;
            }

            return hysysDoubleWHE;
        }
    }
}
