/*
 * Builds a reaction furnace operation on the target flowsheet, which the base class holds, from a
 * parsed furnace description. ConvertHYSYSObjectToAppInstance checks the input type and adds a
 * single- or two-chamber operation named after the source object. It then wires the feed, air and
 * product streams, found by name, and hands off to a Set...Data helper chosen by furnace model or
 * by chamber count. Those helpers copy each optional value only when it is present, translate
 * model enums and append one line per furnace to the shared conversion message. Outlet-known
 * furnaces also have their composition mapped onto the component slots of the flowsheet's fluid
 * package.
 */
using CommonHelper;

using HYSYSObjects;
using HYSYSObjects.UnitOperations;

using System;
using System.Collections.Generic;
using System.Linq;

namespace HYSYSConverterHelper.HYSYSObjectsToAppInstancesConverters.UnitOperationsConverters
{
    /// <summary>
    /// Keeps no state of its own beyond the flowsheet passed to the base class, so one instance can
    /// convert any number of furnaces onto that flowsheet.
    /// </summary>
    class HTA_HYSYSReactionFurnaceConverter : HYSYSObjectToAppInstanceConverterBase, IHYSYSObjectToAppInstance
    {

        /// <summary>
        /// The flowsheet handed to the base is read back as _sruFlowsheet, both for adding
        /// operations and for the component list used in composition matching.
        /// </summary>
        public HTA_HYSYSReactionFurnaceConverter(Belnelia.HYSYS.Flowsheet sruFlowsheet):base (sruFlowsheet)
        {
          
        }




        /// <summary>
        /// Returns Failed only when the input is not a reaction furnace type; every other path
        /// returns Success. A furnace type that is neither the single- nor the two-chamber subclass
        /// adds nothing and still returns Success with an empty message.
        /// </summary>
        public ConversionStatus ConvertHYSYSObjectToAppInstance(HYSYSObjects.HYSYSDataBase hysysObjectData, out string conversionMessage)
        {

            // Starts empty because each helper appends with a leading "\r\n", so a successful
            // conversion's message begins with a line break.
            conversionMessage = "";

            if (!(hysysObjectData is HYSYSReactionFurnaceBase))
            {
                conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, hysysObjectData.Name);
                return ConversionStatus.Failed;
            }

            // The type test above guarantees this cast is non-null from here on.
            var hysysReactionFurnace = hysysObjectData as HYSYSReactionFurnaceBase;

            if (hysysReactionFurnace is HYSYSSingleChamberReactionFurnace)
            {
                var singleChamber = hysysReactionFurnace as HYSYSSingleChamberReactionFurnace;
                // The operation is added to the flowsheet before any stream or parameter is set,
                // so an exception in a later step leaves a partly configured operation in place.
                Belnelia.HYSYS.SRURF sruRF = _sruFlowsheet.Operations.Add(singleChamber.Name, "SRURFSingleChamber");

                //feed stream
                Belnelia.HYSYS.ProcessStream sruAcidGas = GetMaterialStream(singleChamber.InletGas.Name);
                // Streams are resolved through GetMaterialStream by the source stream's name, so
                // the furnace is connected to whichever flowsheet stream carries that same name.
                sruRF.FeedStream = sruAcidGas;

                //air  stream

                Belnelia.HYSYS.ProcessStream sruAirStream = GetMaterialStream(singleChamber.AirStream.Name);
                sruRF.AirStream = sruAirStream;

                //outlet stream
                Belnelia.HYSYS.ProcessStream sruOutletGas = GetMaterialStream(singleChamber.OutletGas.Name);
                sruRF.ProductStream = sruOutletGas;


                //model
                sruRF.FurnaceModel = GetHYSYSFurnaceModelEnumMapping(singleChamber.FurnaceModel);

                // Each case fills a different parameter set: empirical sets the model enum,
                // pressure drop, ratio, residuals and max conversion; thermodynamic sets only
                // pressure drop and ratio; outlet-known sets pressure drop and the outlet
                // composition.
                switch (singleChamber.FurnaceModel)
                {
                    case FurnaceModel.Empirical:
                        //empirical model
                        SetEmpiricalReactionFurnaceData(sruRF, singleChamber, ref conversionMessage);
                        break;
                    case FurnaceModel.Thermodynamic:
                        //thermodiynamic
                        SetThermodynamicReactionFurnaceData(sruRF, singleChamber, ref conversionMessage);
                        break;
                    case FurnaceModel.OutletKnown:
                        //outlet konwn
                        SetOutletKnownReactionFurnaceData(sruRF, singleChamber, ref conversionMessage);
                        break;
                }


                //residence
                if (singleChamber.ResidenceTime.HasValue)
                {

                    // Residence time takes precedence: when both it and volume are present, only
                    // the residence time is written, and when neither is present, both are left as
                    // they are on the operation.
                    sruRF.ResTime.SetValue(singleChamber.ResidenceTime.Value, DefaultUnit.UnitsDic[UnitsBasis.Unit_ResidenceTime]);

                }
                else if (singleChamber.Volume.HasValue)
                {
                    //volume
                    sruRF.FurVol.SetValue(singleChamber.Volume.Value, DefaultUnit.UnitsDic[UnitsBasis.Unit_Volume]);


                }
            }
            else if (hysysReactionFurnace is HYSYSTwoChamberReactionFurnace)
            {
                var twoChamber = hysysReactionFurnace as HYSYSTwoChamberReactionFurnace;
                // Same sequence as the single-chamber branch, plus a secondary feed; here the
                // model is not switched on, and residence time or volume is handled inside the
                // helper.
                Belnelia.HYSYS.SRURF sruRF = _sruFlowsheet.Operations.Add(twoChamber.Name, "SRURFTwoChamber");

                //feed stream
                Belnelia.HYSYS.ProcessStream sruAcidGas = GetMaterialStream(twoChamber.InletGasToChamber1.Name);
                sruRF.FeedStream = sruAcidGas;

                //feed stream
                Belnelia.HYSYS.ProcessStream sruSecondaryGas = GetMaterialStream(twoChamber.InletGasToChamber2.Name);
                sruRF.SecondaryFeedStream = sruSecondaryGas;

                //air  stream

                Belnelia.HYSYS.ProcessStream sruAirStream = GetMaterialStream(twoChamber.AirStream.Name);
                sruRF.AirStream = sruAirStream;

                //outlet stream
                Belnelia.HYSYS.ProcessStream sruOutletGas = GetMaterialStream(twoChamber.OutletGas.Name);
                sruRF.ProductStream = sruOutletGas;

                SetTwoChamberReactionFurnaceData(sruRF, twoChamber, ref conversionMessage);

            }


            return ConversionStatus.Success;
        }

        /// <summary>
        /// Each listed source model maps to one target model, and any other value falls back to the
        /// rich-feed model.
        /// </summary>
        private Belnelia.HYSYS.srurfEmpModelEnum_enum GetHYSYSEmpiricalModelEnumMapping(EmpiricalModel empiricalModel)
        {
            switch (empiricalModel)
            {
                case EmpiricalModel.RichFeedAG:
                    return Belnelia.HYSYS.srurfEmpModelEnum_enum.rfRichFeedAG;
                case EmpiricalModel.LeanFeedAG:
                    return Belnelia.HYSYS.srurfEmpModelEnum_enum.rfLeanFeedAG;
                case EmpiricalModel.NH3SWS_OffGas:
                    return Belnelia.HYSYS.srurfEmpModelEnum_enum.rfNH3SWSFeed;
                case EmpiricalModel.OxygenEnrichedAGFeed:
                    return Belnelia.HYSYS.srurfEmpModelEnum_enum.rfOxygenEnrich;
                default:
                    return Belnelia.HYSYS.srurfEmpModelEnum_enum.rfRichFeedAG;
            }
        }

        /// <summary>
        /// Any unlisted furnace model maps to the empirical kinetic model.
        /// </summary>
        private Belnelia.HYSYS.srurfFurnModelEnum_enum GetHYSYSFurnaceModelEnumMapping(FurnaceModel furnaceModel)
        {
            switch (furnaceModel)
            {
                case FurnaceModel.Empirical:
                    return Belnelia.HYSYS.srurfFurnModelEnum_enum.rfEmpiricalKinetic;
                case FurnaceModel.Thermodynamic:
                    return Belnelia.HYSYS.srurfFurnModelEnum_enum.rfThermodynamic;
                case FurnaceModel.OutletKnown:
                    return Belnelia.HYSYS.srurfFurnModelEnum_enum.rfOutletKnown;
                default:
                    return Belnelia.HYSYS.srurfFurnModelEnum_enum.rfEmpiricalKinetic;
            }
        }

        /// <summary>
        /// Always returns true, and the caller ignores the result; the only outward effects are the
        /// values written to sruRF and one appended message line.
        /// </summary>
        private bool SetEmpiricalReactionFurnaceData(Belnelia.HYSYS.SRURF sruRF, HYSYSSingleChamberReactionFurnace hysysSingleChamberReactionFurnace, ref string conversionMessage)
        {
            sruRF.EmpiricalModel = GetHYSYSEmpiricalModelEnumMapping(hysysSingleChamberReactionFurnace.EmpiricalModel);

            // When the source has no pressure drop, an existing value on the target is erased,
            // provided it is non-empty and modifiable, so it doesn't keep a pressure drop the
            // source never gave.
            if (hysysSingleChamberReactionFurnace.DeltaP.HasValue)
            {
                sruRF.DeltaP.SetValue(hysysSingleChamberReactionFurnace.DeltaP.Value, DefaultUnit.UnitsDic[UnitsBasis.Unit_Pressure]);

            }
            else if (!sruRF.DeltaP.IsEmpty() && sruRF.DeltaP.CanModify)
            {
                //erase deltaP in sulsim
                sruRF.DeltaP.Erase();
            }


            if (hysysSingleChamberReactionFurnace.AGRatio.HasValue)
            {
                // Unlike the other parameters, the ratio is set without a unit argument.
                sruRF.agRatio.SetValue(hysysSingleChamberReactionFurnace.AGRatio.Value);
            }

            //convert reaction residual
            var hysysResiduals = hysysSingleChamberReactionFurnace.ReactionResiduals;
            // Only the names "CO", "H2", "COS" and "CS2" are recognised, compared exactly and
            // case-sensitively; other components and entries without a fraction are skipped. If a
            // name repeats, the last entry with a value wins. The continue statements stop further
            // checks once a name has matched.
            foreach (var hysysRes in hysysResiduals)
            {
                if (hysysRes.ComponentName == "CO" && hysysRes.ResidualFraction.HasValue)
                {
                    sruRF.ResCO.SetValue(hysysRes.ResidualFraction.Value, DefaultUnit.UnitsDic[UnitsBasis.Unit_Fraction]);
                    continue;
                }
                if (hysysRes.ComponentName == "H2" && hysysRes.ResidualFraction.HasValue)
                {
                    sruRF.ResH2.SetValue(hysysRes.ResidualFraction.Value, DefaultUnit.UnitsDic[UnitsBasis.Unit_Fraction]);
                    continue;
                }
                if (hysysRes.ComponentName == "COS" && hysysRes.ResidualFraction.HasValue)
                {
                    sruRF.ResCOS.SetValue(hysysRes.ResidualFraction.Value, DefaultUnit.UnitsDic[UnitsBasis.Unit_Fraction]);
                    continue;
                }
                if (hysysRes.ComponentName == "CS2" && hysysRes.ResidualFraction.HasValue)
                {
                    sruRF.ResCS2.SetValue(hysysRes.ResidualFraction.Value, DefaultUnit.UnitsDic[UnitsBasis.Unit_Fraction]);
                    continue;
                }
            }

            //convert sulfur conversion
            if (hysysSingleChamberReactionFurnace.MaxSulfurConversion.HasValue)
            {
                sruRF.MaxSConv.SetValue(hysysSingleChamberReactionFurnace.MaxSulfurConversion.Value, DefaultUnit.UnitsDic[UnitsBasis.Unit_Fraction]);

            }

            // The message names the furnace so that several converted furnaces can be told apart
            // in the combined text.
            conversionMessage += "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Success_EmpiricalReactionFurnaceParametersData, hysysSingleChamberReactionFurnace.Name);

            return true;
        }

        /// <summary>
        /// Writes only pressure drop and ratio; the empirical model, residuals and max conversion
        /// are left untouched on the operation.
        /// </summary>
        private bool SetThermodynamicReactionFurnaceData(Belnelia.HYSYS.SRURF sruRF, HYSYSSingleChamberReactionFurnace hysysSingleChamberReactionFurnace, ref string conversionMessage)
        {

            if (hysysSingleChamberReactionFurnace.DeltaP.HasValue)
            {
                sruRF.DeltaP.SetValue(hysysSingleChamberReactionFurnace.DeltaP.Value, DefaultUnit.UnitsDic[UnitsBasis.Unit_Pressure]);

            }
            else if (!sruRF.DeltaP.IsEmpty() && sruRF.DeltaP.CanModify)
            {
                //erase deltaP in sulsim
                sruRF.DeltaP.Erase();
            }


            if (hysysSingleChamberReactionFurnace.AGRatio.HasValue)
            {
                sruRF.agRatio.SetValue(hysysSingleChamberReactionFurnace.AGRatio.Value);
            }

            conversionMessage += "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Success_ThermodynamicReactionFurnaceDeltaP, hysysSingleChamberReactionFurnace.Name);


            return true;
        }

        private bool SetOutletKnownReactionFurnaceData(Belnelia.HYSYS.SRURF sruRF, HYSYSSingleChamberReactionFurnace hysysSingleChamberReactionFurnace, ref string conversionMessage)
        {
            if (hysysSingleChamberReactionFurnace.DeltaP.HasValue)
            {
                sruRF.DeltaP.SetValue(hysysSingleChamberReactionFurnace.DeltaP.Value, DefaultUnit.UnitsDic[UnitsBasis.Unit_Pressure]);

            }
            else if (!sruRF.DeltaP.IsEmpty() && sruRF.DeltaP.CanModify)
            {
                //erase deltaP in sulsim
                sruRF.DeltaP.Erase();
            }

            // When no composition is given, the operation's component fractions are left as they
            // were.
            if (hysysSingleChamberReactionFurnace.Compositions != null)
            {
                this.MatchHYSYSStreamComposition(hysysSingleChamberReactionFurnace.Compositions, sruRF.ComponentMolarFraction);
            }


            conversionMessage += "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Success_ThermodynamicReactionFurnaceDeltaP, hysysSingleChamberReactionFurnace.Name);


            return true;
        }

        /// <summary>
        /// Mirrors the empirical single-chamber helper and adds the residence-time-or-volume
        /// choice, with the same precedence as the single-chamber branch.
        /// </summary>
        private bool SetTwoChamberReactionFurnaceData(Belnelia.HYSYS.SRURF sruRF, HYSYSTwoChamberReactionFurnace hysysTwoChamberReactionFurnace, ref string conversionMessage)
        {
            sruRF.EmpiricalModel = GetHYSYSEmpiricalModelEnumMapping(hysysTwoChamberReactionFurnace.EmpiricalModel);

            if (hysysTwoChamberReactionFurnace.DeltaP.HasValue)
            {
                sruRF.DeltaP.SetValue(hysysTwoChamberReactionFurnace.DeltaP.Value, DefaultUnit.UnitsDic[UnitsBasis.Unit_Pressure]);

            }
            else if (!sruRF.DeltaP.IsEmpty() && sruRF.DeltaP.CanModify)
            {
                //erase deltaP in sulsim
                sruRF.DeltaP.Erase();
            }


            if (hysysTwoChamberReactionFurnace.AGRatio.HasValue)
            {
                sruRF.agRatio.SetValue(hysysTwoChamberReactionFurnace.AGRatio.Value);
            }
            //convert reaction residual
            var hysysResiduals = hysysTwoChamberReactionFurnace.ReactionResiduals;
            foreach (var hysysRes in hysysResiduals)
            {
                if (hysysRes.ComponentName == "CO" && hysysRes.ResidualFraction.HasValue)
                {
                    sruRF.ResCO.SetValue(hysysRes.ResidualFraction.Value, DefaultUnit.UnitsDic[UnitsBasis.Unit_Fraction]);
                    continue;
                }
                if (hysysRes.ComponentName == "H2" && hysysRes.ResidualFraction.HasValue)
                {
                    sruRF.ResH2.SetValue(hysysRes.ResidualFraction.Value, DefaultUnit.UnitsDic[UnitsBasis.Unit_Fraction]);
                    continue;
                }
                if (hysysRes.ComponentName == "COS" && hysysRes.ResidualFraction.HasValue)
                {
                    sruRF.ResCOS.SetValue(hysysRes.ResidualFraction.Value, DefaultUnit.UnitsDic[UnitsBasis.Unit_Fraction]);
                    continue;
                }
                if (hysysRes.ComponentName == "CS2" && hysysRes.ResidualFraction.HasValue)
                {
                    sruRF.ResCS2.SetValue(hysysRes.ResidualFraction.Value, DefaultUnit.UnitsDic[UnitsBasis.Unit_Fraction]);
                    continue;
                }
            }

            //convert sulfur conversion
            if (hysysTwoChamberReactionFurnace.MaxSulfurConversion.HasValue)
            {
                sruRF.MaxSConv.SetValue(hysysTwoChamberReactionFurnace.MaxSulfurConversion.Value, DefaultUnit.UnitsDic[UnitsBasis.Unit_Fraction]);

            }

            if (hysysTwoChamberReactionFurnace.ResidenceTime.HasValue)
            {

                sruRF.ResTime.SetValue(hysysTwoChamberReactionFurnace.ResidenceTime.Value, DefaultUnit.UnitsDic[UnitsBasis.Unit_ResidenceTime]);

            }
            else if (hysysTwoChamberReactionFurnace.Volume.HasValue)
            {
                //volume
                sruRF.FurVol.SetValue(hysysTwoChamberReactionFurnace.Volume.Value, DefaultUnit.UnitsDic[UnitsBasis.Unit_Volume]);
            }

            conversionMessage += "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Success_TwoChamberReactionFurnaceParametersData, hysysTwoChamberReactionFurnace.Name);

            return true;
        }


        /// <summary>
        /// Builds a zero-filled array with one slot per fluid-package component, fills the slots
        /// named in the source composition and writes the whole array at once. Values are divided
        /// by 100, converting percentages to fractions. For example, {"H2S": 60, "CO2": 40} with
        /// H2S at index 0 and CO2 at index 2 of four components gives [0.6, 0, 0.4, 0]. Package
        /// components missing from the source are set to 0, and source names the package lacks are
        /// dropped.
        /// </summary>
        private bool MatchHYSYSStreamComposition(Dictionary<string, double> composition, Belnelia.HYSYS.RealFlexVariable componentMolarFraction)
        {
            var comps = _sruFlowsheet.FluidPackage.Components;
            int sulsimComponentCount = comps.Count;
            double[] molarfrac = new double[sulsimComponentCount];
            foreach (var component in composition)
            {
                // A result of -1 means the name is not in the package, and that entry is skipped.
                int index = GetHysysComponentIndex(comps, component.Key);

                if (index != -1 && index <= sulsimComponentCount)
                {
                    molarfrac[index] = component.Value / (100.0);
                }
            }


            componentMolarFraction.SetValues(molarfrac, "");


            // The Components collection is released only after the loop, since every index lookup
            // above goes through it.
            ResourceCleaner.ReleaseComObjectHelper<Belnelia.HYSYS.Components>(ref comps, false);
          

            return true;
        }


        /// <summary>
        /// Scans the Names array with an exact, case-sensitive match before indexing by name, and
        /// returns -1 when the component is absent instead of calling the indexer.
        /// </summary>
        private int GetHysysComponentIndex(Belnelia.HYSYS.Components comps, string compname)
        {
            int index = -1;
            if ((comps.Names as string[]).Contains(compname))
            {
                index = comps[compname];
            }

            return index;

        }
    }
}
