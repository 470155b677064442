/*
 * Builds an incinerator unit on the target flowsheet from a HYSYS incinerator record. The public
 * entry point picks the catalytic or the thermal path by the record's runtime type. Each path adds
 * a new operation, wires its four material streams by name through GetMaterialStream, then copies
 * pressure drop, temperature and oxygen targets and per-component breakthrough values. When the
 * source gives a target value, it is written. When the value is absent but the source fixes the
 * matching stream-side quantity, the unit's own value is erased instead. Both paths report through
 * the ref message and status and end in Success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belnelia.HYSYS;
using CommonHelper;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;

namespace HYSYSConverterHelper.HYSYSObjectsToAppInstancesConverters.UnitOperationsConverters
{
    /// <summary>
    /// Converter for both incinerator kinds; every operation is added to the flowsheet held by the
    /// base class as _sruFlowsheet.
    /// </summary>
    class HTA_HYSYSIncineratorConverter : HYSYSObjectToAppInstanceConverterBase, IHYSYSObjectToAppInstance
    {
        public HTA_HYSYSIncineratorConverter(Flowsheet flowsheet) : base(flowsheet)
        {

        }

        /// <summary>
        /// Returns the status set by the chosen path; conversionMessage then holds either that
        /// path's success text or the not-supported text naming the record.
        /// </summary>
        public ConversionStatus ConvertHYSYSObjectToAppInstance(HYSYSDataBase hysysObjectData, out string conversionMessage)
        {
            var conversionStatus = ConversionStatus.NotStarted;
            conversionMessage = "";

            if (!(hysysObjectData is HYSYSUnitOperationBase))
            {
                conversionStatus = ConversionStatus.Failed;
                conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, hysysObjectData.Name);
            }


            // Dispatch is on the runtime type; a record matching neither incinerator type falls to
            // the else branch, which returns Failed with the not-supported text.
            if (hysysObjectData is HYSYSCatalyticIncinerator)
            {
                SetCatalyticIncineratorData(_sruFlowsheet, hysysObjectData as HYSYSCatalyticIncinerator, ref conversionMessage, ref conversionStatus);
            }
            else if(hysysObjectData is HYSYSThermalIncinerator)
            {
                SetThermalIncineratorData(_sruFlowsheet, hysysObjectData as HYSYSThermalIncinerator, ref conversionMessage, ref conversionStatus);
            }
            else
            {
                conversionStatus = ConversionStatus.Failed;
                conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, hysysObjectData.Name);
            }

            return conversionStatus;
        }
        /// <summary>
        /// Adds a catalytic incinerator named after the source record and fills it; it sets Success
        /// and returns true on every path through the body, and the caller above does not use the
        /// return value.
        /// </summary>
        private bool SetCatalyticIncineratorData(Flowsheet flowsheet, HYSYSCatalyticIncinerator hysysCatalyticIncinerator, 
            ref string conversionMessage, ref ConversionStatus conversionStatus)
        {
            var incinerator = flowsheet.Operations.Add(hysysCatalyticIncinerator.Name, "SRUCatIncinerator") as SRUCatIncinerator;
            // Each stream is resolved by its HYSYS name through the base-class GetMaterialStream.
            incinerator.AirStream = GetMaterialStream(hysysCatalyticIncinerator.Air.Name);
            incinerator.FuelStream = GetMaterialStream(hysysCatalyticIncinerator.FuelGas.Name);
            incinerator.FeedStream = GetMaterialStream(hysysCatalyticIncinerator.Inlet.Name);
            incinerator.ProductStream = GetMaterialStream(hysysCatalyticIncinerator.Outlet.Name);

            // A source DeltaP is written whenever present; otherwise, if the source fixes the
            // outlet pressure, the unit's drop is erased instead, provided the unit allows
            // modification.
            if (hysysCatalyticIncinerator.DeltaP.HasValue)
            {
                incinerator.DeltaP.SetValue(hysysCatalyticIncinerator.DeltaP.Value, DefaultUnit.UnitsDic[UnitsBasis.Pressure]);
            }
            else if (hysysCatalyticIncinerator.IsOutletPressureSpecified && incinerator.DeltaP.CanModify)
            {
                incinerator.DeltaP.Erase();
            }

            // Same pairing for inlet temperature: a given target is written, and a fuel-flow
            // specification in the source clears the unit's target instead.
            if (hysysCatalyticIncinerator.TargetInletTemperature.HasValue)
            {
                incinerator.TargetInletTemp.SetValue(hysysCatalyticIncinerator.TargetInletTemperature.Value, DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
            }
            else if(hysysCatalyticIncinerator.IsFuelFlowRateSpecified && incinerator.TargetInletTemp.CanModify)
            {
                incinerator.TargetInletTemp.Erase();
            }

            // Unlike the two blocks above, writing the O2 target also requires CanModify; an
            // air-flow specification in the source clears the target.
            if (hysysCatalyticIncinerator.TargetOutletOxygenMoleFraction.HasValue && incinerator.TargetExitO2Fraction.CanModify)
            {
                incinerator.TargetExitO2Fraction.SetValue(hysysCatalyticIncinerator.TargetOutletOxygenMoleFraction.Value, DefaultUnit.UnitsDic[UnitsBasis.Composition]);
            }
            else if (hysysCatalyticIncinerator.IsAirFlowRateSpecified && incinerator.TargetExitO2Fraction.CanModify)
            {
                incinerator.TargetExitO2Fraction.Erase();
            }

            // Breakthrough values are copied only when the source has at least one; the unit's
            // current arrays, indexed in parallel by component, serve as the base so the full
            // array can be written back in one call.
            if (hysysCatalyticIncinerator.Breakthrough.Count > 0)
            {
                double[] breakthroughCompositions = incinerator.BreakthroughCompositionsValue;
                string[] breakthroughComponentNames = incinerator.BreakthroughComponentNames;
                for(int i = 0; i < breakthroughCompositions.Length; i++)
                {
                    var compName = breakthroughComponentNames[i];
                    // As on the thermal path, components missing from the source keep the value
                    // the unit already had.
                    if (!hysysCatalyticIncinerator.Breakthrough.ContainsKey(compName))
                        continue;
                    var compValue = hysysCatalyticIncinerator.Breakthrough[compName];

                    // Source values are scaled by 100, e.g. 0.02 becomes 2 in the unit's array.
                    breakthroughCompositions[i] = (compValue * 100);
                }
                // The whole array, untouched entries included, is written back with the Disabled
                // unit basis.
                incinerator.BreakthroughCompositions.SetValues(breakthroughCompositions, DefaultUnit.UnitsDic[UnitsBasis.Disabled]);
            }


            // The success text is appended, so any earlier content of conversionMessage is kept.
            conversionMessage += String.Format(SulsimConverterResources.SulsimConverter_Success, hysysCatalyticIncinerator.Name);
            conversionStatus = ConversionStatus.Success;
            return true;
        }

        /// <summary>
        /// Adds a thermal incinerator, optionally with a stack section, and fills it; like the
        /// catalytic path it ends in Success and returns true.
        /// </summary>
        private bool SetThermalIncineratorData(Flowsheet flowsheet, HYSYSThermalIncinerator hysysThermalIncinerator, ref string conversionMessage, ref ConversionStatus conversionStatus)
        {

           
            var incinerator = _sruFlowsheet.Operations.Add(hysysThermalIncinerator.Name, "SRUIncinerator") as SRUIncinerator;

            // All four streams are resolved before any is attached; the outlet stream is looked up
            // again further down when there is no stack.
            var feedStream = GetMaterialStream(hysysThermalIncinerator.Inlet.Name);
            var productStream = GetMaterialStream(hysysThermalIncinerator.Outlet.Name);
            var fuelStream = GetMaterialStream(hysysThermalIncinerator.FuelGas.Name);
            var airStream = GetMaterialStream(hysysThermalIncinerator.Air.Name);

            incinerator.FeedStream = feedStream;
            incinerator.ProductStream = productStream;
            incinerator.FuelStream = fuelStream;
            incinerator.AirStream = airStream;
            incinerator.IncludeStack = hysysThermalIncinerator.IncludeStack;
            // With a stack included, the incinerator drop is first cleared; the lines below may
            // set it again from the source value.
            if (hysysThermalIncinerator.IncludeStack && incinerator.IncineratorDeltaP.CanModify)
            {
                incinerator.IncineratorDeltaP.Erase();
            }
            incinerator.UseCorrelations = hysysThermalIncinerator.KineticCorrelations;

            // Order matters: the source drop is written first, then erased if the source fixes the
            // outlet pressure, so with both present the outlet pressure specification wins.
            if (hysysThermalIncinerator.IncineratorDeltaP != null && incinerator.IncineratorDeltaP.CanModify) incinerator.IncineratorDeltaP.SetValue((double)hysysThermalIncinerator.IncineratorDeltaP, DefaultUnit.UnitsDic[UnitsBasis.Pressure]);            
            if (hysysThermalIncinerator.IsOutletPressureSpecified && incinerator.IncineratorDeltaP.CanModify) incinerator.IncineratorDeltaP.Erase();


            // Stack settings are read only when the stack is included; without it only the outlet
            // temperature is carried, onto the product stream.
            if (hysysThermalIncinerator.IncludeStack)
            {
                if (hysysThermalIncinerator.StackDeltaP.HasValue)
                {
                    incinerator.StackDeltaP.SetValue((double)hysysThermalIncinerator.StackDeltaP, DefaultUnit.UnitsDic[UnitsBasis.Pressure]);
                }
                else if (hysysThermalIncinerator.IsOutletPressureOfStackSpecified && incinerator.StackDeltaP.CanModify)
                {
                    // When the stack outlet pressure is fixed instead of its drop, the stack drop
                    // is cleared and the incinerator drop is written again from the source,
                    // undoing the erases above.
                    incinerator.StackDeltaP.Erase();
                    if(hysysThermalIncinerator.IncineratorDeltaP != null && incinerator.IncineratorDeltaP.CanModify) incinerator.IncineratorDeltaP.SetValue((double)hysysThermalIncinerator.IncineratorDeltaP, DefaultUnit.UnitsDic[UnitsBasis.Pressure]);
                }

                if (hysysThermalIncinerator.StackDeltaT != null)
                {
                    // The sign is flipped before writing: a source StackDeltaT of 20 is stored as
                    // -20.
                    incinerator.StackDeltaT.SetValue((double)(-hysysThermalIncinerator.StackDeltaT), DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
                    
                }

                // With a stack, the outlet temperature becomes the incinerator exit target; if
                // absent, an existing target is cleared only when it holds a value and may be
                // modified.
                if (hysysThermalIncinerator.OutletTemperature != null)
                {
                    incinerator.TargetIncineratorExitTemp.SetValue((double)hysysThermalIncinerator.OutletTemperature, DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
                }
                else if (!HYSYSRealVariableHelper.IsEmpty(incinerator.TargetIncineratorExitTemp) && incinerator.TargetIncineratorExitTemp.CanModify)
                {
                    incinerator.TargetIncineratorExitTemp.Erase();
                }
            }
            else
            {
                if (hysysThermalIncinerator.OutletTemperature != null)
                {
                    // Without a stack the outlet temperature is set directly on the outlet stream
                    // rather than on a unit target.
                    var outletStream = GetMaterialStream(hysysThermalIncinerator.Outlet.Name);
                    outletStream.Temperature.SetValue((double)hysysThermalIncinerator.OutletTemperature, DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
                }
            }

            // The O2 target follows the same rule: write the source value, otherwise clear a
            // non-empty modifiable target.
            if (hysysThermalIncinerator.TargetOutletO2MoleFraction != null)
            {
                incinerator.TargetExitO2Fraction.SetValue((double)hysysThermalIncinerator.TargetOutletO2MoleFraction, DefaultUnit.UnitsDic[UnitsBasis.Composition]);
            }
            else if (!HYSYSRealVariableHelper.IsEmpty(incinerator.TargetExitO2Fraction) && incinerator.TargetExitO2Fraction.CanModify)
            {
                incinerator.TargetExitO2Fraction.Erase();
            }

            // Modifiability is checked on the first breakthrough entry only; the copy then follows
            // the same parallel-array, times-100 scheme as the catalytic path.
            if (hysysThermalIncinerator.Breakthrough.Count > 0 && incinerator.BreakthroughCompositions.CanModify[0])
            {
                double[] breakthroughCompositions = incinerator.BreakthroughCompositionsValue;
                string[] breakthroughComponentNames = incinerator.BreakthroughComponentNames;
                for (int i = 0; i < breakthroughCompositions.Length; i++)
                {
                    var compName = breakthroughComponentNames[i];
                    if (hysysThermalIncinerator.Breakthrough.ContainsKey(compName))
                    {
                        var compValue = hysysThermalIncinerator.Breakthrough[compName];
                        breakthroughCompositions[i] = (compValue * 100);
                    }
                }
                incinerator.BreakthroughCompositions.SetValues(breakthroughCompositions, DefaultUnit.UnitsDic[UnitsBasis.Disabled]);
            }


            conversionMessage += String.Format(SulsimConverterResources.SulsimConverter_Success, hysysThermalIncinerator.Name);
            conversionStatus = ConversionStatus.Success;
            return true;
        }

        /// <summary>
        /// Maps a composition keyed by component name onto the fluid package's component order and
        /// writes it into the given variable; names not found in the package are skipped.
        /// </summary>
        private bool MatchHYSYSStreamComposition(Dictionary<string, double> composition, RealFlexVariable componentMolarFraction)
        {
            var comps = _sruFlowsheet.FluidPackage.Components;
            int componentCount = comps.Count;
            var fractions = new double[componentCount];

            foreach (var comp in composition)
            {
                int index = GetHysysComponentIndex(comps, comp.Key);
                if (index != -1 && index <= componentCount)
                {
                    // Source values are divided by 100, so 25 becomes 0.25.
                    fractions[index] = comp.Value / 100.0;
                }
            }
            // Every slot is written, so components absent from the dictionary are set to 0.
            componentMolarFraction.SetValues(fractions, "");
            // The component collection obtained from the fluid package is released through the COM
            // helper after use.
            ResourceCleaner.ReleaseComObjectHelper(ref comps);
            return true;
        }

        /// <summary>
        /// Returns the package index of the named component, or -1 when the name is not in
        /// comps.Names.
        /// </summary>
        int GetHysysComponentIndex(Components comps, string compname)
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
