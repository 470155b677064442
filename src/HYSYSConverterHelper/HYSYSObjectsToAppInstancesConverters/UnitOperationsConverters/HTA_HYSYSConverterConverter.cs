/*
 * Turns catalytic, selective-oxidation and sub-dewpoint converter records into matching operations
 * on the flowsheet. ConvertHYSYSObjectToAppInstance tests the record against each type in turn and
 * passes it to one setter. That setter attaches inlet and outlet streams via GetMaterialStream and
 * copies the non-null specs, with units taken from DefaultUnit. A missing pressure drop is erased
 * rather than left unset. For a catalytic record with its outlet spec enabled,
 * MatchHYSYSStreamComposition spreads a name-keyed percentage map into a fraction array ordered
 * like the fluid package's components.
 */
using Belnelia.HYSYS;
using CommonHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;

namespace HYSYSConverterHelper.HYSYSObjectsToAppInstancesConverters.UnitOperationsConverters
{
    internal class HTA_HYSYSConverterConverter : HYSYSObjectToAppInstanceConverterBase, IHYSYSObjectToAppInstance
    {
        public HTA_HYSYSConverterConverter(Flowsheet flowsheet)
            : base(flowsheet)
        { }

        public ConversionStatus ConvertHYSYSObjectToAppInstance(HYSYSObjects.HYSYSDataBase hysysObjectData,out string conversionMessage)
        {
            ConversionStatus convStatus = ConversionStatus.NotStarted;
            // A converter record that matches none of the three types returns NotStarted with this
            // empty message.
            conversionMessage = "";
            var unitOp = hysysObjectData as HYSYSObjects.UnitOperations.HYSYSConverterBase;
            if(unitOp != null)
            {
                // The `is` tests run in order and the first match wins, so only one setter runs
                // per record.
                if (unitOp is HYSYSObjects.UnitOperations.HYSYSCatalyticConverter)
                {
                    var catalyticConv = unitOp as HYSYSObjects.UnitOperations.HYSYSCatalyticConverter;
                    SetCatalyticConverterData(_sruFlowsheet, catalyticConv, ref conversionMessage, ref convStatus);
                }
                else if (unitOp is HYSYSObjects.UnitOperations.HYSYSSelectiveOxidationConverter)
                {
                    var selectiveOxidationConv = unitOp as HYSYSObjects.UnitOperations.HYSYSSelectiveOxidationConverter;
                    SetSelectiveOxidationConverterData(_sruFlowsheet, selectiveOxidationConv, ref conversionMessage, ref convStatus);
                }
                else if (unitOp is HYSYSObjects.UnitOperations.HYSYSSubDewpointCatalyticConverter)
                {
                    var subDewpointConv = unitOp as HYSYSObjects.UnitOperations.HYSYSSubDewpointCatalyticConverter;
                    SetSubDewpointCatalyticConverterData(_sruFlowsheet, subDewpointConv,ref conversionMessage, ref convStatus);
                }
            }
            else
            {
                conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, hysysObjectData.Name);
                convStatus = ConversionStatus.Failed;
            }
            return convStatus;
        }


        private bool SetCatalyticConverterData(Flowsheet flowsheet, HYSYSCatalyticConverter hysysCatalyticConverter, ref string conversionMessage,ref ConversionStatus conversionStatus)
        {
            // Only the catalytic setter reuses an existing operation with the same name; the other
            // two setters always add a new one.
            var catalyticConv = GetUnitOperation(hysysCatalyticConverter.Name) as SRUCatalyticConverter;
            if(catalyticConv == null)
            {
                catalyticConv = flowsheet.Operations.Add(hysysCatalyticConverter.Name, "SRUCatalyticConverter");
            }
            catalyticConv.FeedStream = GetMaterialStream(hysysCatalyticConverter.InletGas.Name);
            catalyticConv.ProductStream = GetMaterialStream(hysysCatalyticConverter.OutletGas.Name);

            if(hysysCatalyticConverter.DeltaP != null)
            {
                catalyticConv.PressureDrop.SetValue(hysysCatalyticConverter.DeltaP.Value, DefaultUnit.UnitsDic[UnitsBasis.PressureDrop]);
            }
            else
            {
                // Erasing clears any pressure drop already on a reused operation, so a missing
                // source value does not leave an old one in place.
                catalyticConv.PressureDrop.Erase();
            }

            if (hysysCatalyticConverter.H2SSO2Reaction != null)
            {
                // Conversions are passed through unscaled as dimensionless values, unlike the
                // selective-oxidation path, which multiplies by 100.
                catalyticConv.H2SConversion.SetValue(hysysCatalyticConverter.H2SSO2Reaction.Value,DefaultUnit.UnitsDic[UnitsBasis.DimensionlessValue]);
            }

            if (hysysCatalyticConverter.COSHydrolysis != null)
            {
                catalyticConv.COSConversion.SetValue(hysysCatalyticConverter.COSHydrolysis.Value, DefaultUnit.UnitsDic[UnitsBasis.DimensionlessValue]);
            }

            if (hysysCatalyticConverter.CS2Hydrolysis != null)
            {
                catalyticConv.CS2Conversion.SetValue(hysysCatalyticConverter.CS2Hydrolysis.Value, DefaultUnit.UnitsDic[UnitsBasis.DimensionlessValue]);
            }

            if (hysysCatalyticConverter.OLDewpointMargin != null)
            {
                catalyticConv.OutletDewpointMarginSpec.SetValue(hysysCatalyticConverter.OLDewpointMargin.Value, DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
            }

            // Space velocity takes precedence, and bed volume is used only when space velocity is
            // absent, so at most one of the two is specified.
            if (hysysCatalyticConverter.SpaceVelocity != null)
            {
                catalyticConv.VesselSpaceVelocity.SetValue(hysysCatalyticConverter.SpaceVelocity.Value, DefaultUnit.UnitsDic[UnitsBasis.KHRateOfExchange]);
            }
            else if(hysysCatalyticConverter.CatalystBedVolume != null)
            {
                catalyticConv.VesselVolume.SetValue(hysysCatalyticConverter.CatalystBedVolume.Value, DefaultUnit.UnitsDic[UnitsBasis.Volume]);
            }

            if (hysysCatalyticConverter.OutletSpecEnabled)
            {
                // The override flag is raised even when no composition map exists; in that case no
                // fractions are written.
                catalyticConv.OverrideOutlet.SetValue(1);
                if (hysysCatalyticConverter.Compositions != null)
                {
                    MatchHYSYSStreamComposition(hysysCatalyticConverter.Compositions, catalyticConv.ComponentSpecFraction);
                }
            }


            // Success text is appended with no separator.
            conversionMessage = string.Concat(conversionMessage, string.Format(SulsimConverterResources.SulsimConverter_Success, hysysCatalyticConverter.Name));

            conversionStatus = ConversionStatus.Success;
            return true;
        }

        private bool SetSelectiveOxidationConverterData(Flowsheet flowsheet, HYSYSSelectiveOxidationConverter hysysSelectiveOxidationConverter, ref string conversionMessage, ref ConversionStatus conversionStatus)
        {
            // Always adds a new operation, with no lookup for an existing one.
            SRUSelOxConverter selectiveOxidationConv = flowsheet.Operations.Add(hysysSelectiveOxidationConverter.Name, "SRUSelOxConverter");

            selectiveOxidationConv.FeedStream = GetMaterialStream(hysysSelectiveOxidationConverter.InletGas.Name);
            // This type has a third connection, an air inlet, besides feed and product.
            selectiveOxidationConv.AirStream = GetMaterialStream(hysysSelectiveOxidationConverter.AirStream.Name);
            selectiveOxidationConv.ProductStream = GetMaterialStream(hysysSelectiveOxidationConverter.OutletGas.Name);

            if (hysysSelectiveOxidationConverter.DeltaP != null)
            {
                selectiveOxidationConv.PressureDrop.SetValue(hysysSelectiveOxidationConverter.DeltaP.Value, DefaultUnit.UnitsDic[UnitsBasis.PressureDrop]);
            }
            else
            {
                selectiveOxidationConv.PressureDrop.Erase();
            }

            if(hysysSelectiveOxidationConverter.ConversionH2SReacted != null)
            {
                // The source fraction is multiplied by 100; for example, 0.9 becomes 90.
                selectiveOxidationConv.Conversion.SetValue( hysysSelectiveOxidationConverter.ConversionH2SReacted.Value*100, DefaultUnit.UnitsDic[UnitsBasis.DimensionlessValue]);
            }

            if(hysysSelectiveOxidationConverter.SelectivityReactedH2SToS != null)
            {
                selectiveOxidationConv.Selectivity.SetValue(hysysSelectiveOxidationConverter.SelectivityReactedH2SToS.Value * 100, DefaultUnit.UnitsDic[UnitsBasis.DimensionlessValue]);
            }

            if (hysysSelectiveOxidationConverter.SpaceVelocity != null)
            {
                selectiveOxidationConv.VesselSpaceVelocity.SetValue(hysysSelectiveOxidationConverter.SpaceVelocity.Value, DefaultUnit.UnitsDic[UnitsBasis.KHRateOfExchange]);
            }

            // Unlike the other two setters, both space velocity and bed volume are copied when
            // both are present.
            if (hysysSelectiveOxidationConverter.CatalystBedVolume != null)
            {
                selectiveOxidationConv.VesselVolume.SetValue(hysysSelectiveOxidationConverter.CatalystBedVolume.Value, DefaultUnit.UnitsDic[UnitsBasis.Volume]);
            }

            conversionMessage = string.Concat(conversionMessage, string.Format(SulsimConverterResources.SulsimConverter_Success, hysysSelectiveOxidationConverter.Name));
            conversionStatus = ConversionStatus.Success;
            return true;
        }

        private bool SetSubDewpointCatalyticConverterData(Flowsheet flowsheet, HYSYSSubDewpointCatalyticConverter hysysSubDewpointCatalyticConverter, ref string conversionMessage, ref ConversionStatus conversionStatus)
        {
            SRUSubDewpointConverter subDewpointCatalyticConv = flowsheet.Operations.Add(hysysSubDewpointCatalyticConverter.Name, "SRUSubDewpointConverter");

            subDewpointCatalyticConv.FeedStream = GetMaterialStream(hysysSubDewpointCatalyticConverter.InletGas.Name);
            subDewpointCatalyticConv.ProductStream = GetMaterialStream(hysysSubDewpointCatalyticConverter.OutletGas.Name);

            if (hysysSubDewpointCatalyticConverter.DeltaP != null)
            {
                subDewpointCatalyticConv.PressureDrop.SetValue(hysysSubDewpointCatalyticConverter.DeltaP.Value, DefaultUnit.UnitsDic[UnitsBasis.PressureDrop]);
            }
            else
            {
                subDewpointCatalyticConv.PressureDrop.Erase();
            }

            if (hysysSubDewpointCatalyticConverter.H2SSO2Reaction != null)
            {
                subDewpointCatalyticConv.H2SConversion.SetValue(hysysSubDewpointCatalyticConverter.H2SSO2Reaction.Value, DefaultUnit.UnitsDic[UnitsBasis.DimensionlessValue]);
            }

            if (hysysSubDewpointCatalyticConverter.COSHydrolysis != null)
            {
                subDewpointCatalyticConv.COSConversion.SetValue(hysysSubDewpointCatalyticConverter.COSHydrolysis.Value, DefaultUnit.UnitsDic[UnitsBasis.DimensionlessValue]);
            }

            if (hysysSubDewpointCatalyticConverter.CS2Hydrolysis != null)
            {
                subDewpointCatalyticConv.CS2Conversion.SetValue(hysysSubDewpointCatalyticConverter.CS2Hydrolysis.Value, DefaultUnit.UnitsDic[UnitsBasis.DimensionlessValue]);
            }

            if (hysysSubDewpointCatalyticConverter.OLDewpointMargin != null)
            {
                subDewpointCatalyticConv.OutletDewpointMarginSpec.SetValue(hysysSubDewpointCatalyticConverter.OLDewpointMargin.Value, DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
            }

            if (hysysSubDewpointCatalyticConverter.DewpointDepressionOption != null)
            {
                // An explicit depression value takes priority; AllSulfurAbsorbed is set only when
                // no value is given, and if neither is present nothing is set.
                if (hysysSubDewpointCatalyticConverter.DewpointDepressionOption.DewpointDepression != null)
                {
                    subDewpointCatalyticConv.DewpointDepression.SetValue(hysysSubDewpointCatalyticConverter.DewpointDepressionOption.DewpointDepression.Value, DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
                }
                else  if(hysysSubDewpointCatalyticConverter.DewpointDepressionOption.AllSulfurAbsorbed)
                {
                    subDewpointCatalyticConv.AllSulfurAbsorbed = true;
                }
            }

            // Same precedence as the catalytic setter: bed volume only when space velocity is
            // absent.
            if (hysysSubDewpointCatalyticConverter.SpaceVelocity != null)
            {
                subDewpointCatalyticConv.VesselSpaceVelocity.SetValue(hysysSubDewpointCatalyticConverter.SpaceVelocity.Value, DefaultUnit.UnitsDic[UnitsBasis.KHRateOfExchange]);
            }
            else if (hysysSubDewpointCatalyticConverter.CatalystBedVolume != null)
            {
                subDewpointCatalyticConv.VesselVolume.SetValue(hysysSubDewpointCatalyticConverter.CatalystBedVolume.Value, DefaultUnit.UnitsDic[UnitsBasis.Volume]);
            }

            conversionMessage = string.Concat(conversionMessage, string.Format(SulsimConverterResources.SulsimConverter_Success, hysysSubDewpointCatalyticConverter.Name));
            conversionStatus = ConversionStatus.Success;
            return true;
        }

        /// <summary>
        /// Builds one fraction per fluid-package component from a name-to-percentage map and writes
        /// the whole array into the given variable.
        /// </summary>
        private bool MatchHYSYSStreamComposition(Dictionary<string, double> composition, RealFlexVariable componentMolarFraction)
        {
            var comps = _sruFlowsheet.FluidPackage.Components;
            var count = comps.Count;

            // Components not named in the map keep their default value of 0.
            double[] molarFraction = new double[count];


            foreach(var kvp in composition)
            {
                int index = GetHysysComponentIndex(comps, kvp.Key);
                // Names that are not in the fluid package come back as -1 and are skipped.
                if(index!=-1 && index <= count)
                {
                    // Percentages become fractions; for example, 25 becomes 0.25.
                    molarFraction[index] = kvp.Value/100.0;
                }
            }

            // All values are written in one call, with an empty unit string.
            componentMolarFraction.SetValues(molarFraction, "");

            // Releases the Components COM reference after the array is written.
            ResourceCleaner.ReleaseComObjectHelper(ref comps, false);

            return true;
        }

        /// <summary>
        /// Returns the component's index from the Components indexer, or -1 when the name is
        /// absent; the lookup is an exact, case-sensitive string match against Names.
        /// </summary>
        private int GetHysysComponentIndex(Components comps, string compname)
        {
            int index = -1;

            if((comps.Names as string[]).Contains(compname))
            {
                index = comps[compname];
            }
            return index;
        }
    }
}
