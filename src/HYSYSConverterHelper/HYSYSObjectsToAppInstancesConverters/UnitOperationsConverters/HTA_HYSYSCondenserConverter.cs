/*
 * Adds an SRUCondenser for a HYSYSCondenser. It connects the feed, vapour and liquid sulfur
 * streams by name, plus a new energy stream with a generated name, then copies the pressure,
 * temperature and entrainment specs. Each absolute value (outlet pressure, outlet temperature,
 * mass entrainment) overrides its relative partner: a filled DeltaP, DeltaT or percent entrainment
 * is erased when modifiable before the absolute value is written, and left unchanged otherwise.
 * Temporary RealVariable references are released through ResourceCleaner after use.
 */
using Belnelia.HYSYS;
using CommonHelper;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;
using System;

namespace HYSYSConverterHelper.HYSYSObjectsToAppInstancesConverters.UnitOperationsConverters
{
    /// <summary>
    /// Convert HYSYSCondenser object to SRUCondenser app instance.
    /// </summary>
    internal class HTA_HYSYSCondenserConverter : HYSYSObjectToAppInstanceConverterBase, IHYSYSObjectToAppInstance
    {
        #region Constructor

        public HTA_HYSYSCondenserConverter(Belnelia.HYSYS.Flowsheet sruFlowsheet):
            base(sruFlowsheet)
        {
        }

        #endregion

        #region Implementation of IHYSYSObjectToAppInstance

        public ConversionStatus ConvertHYSYSObjectToAppInstance(HYSYSObjects.HYSYSDataBase hysysObjectData, out string conversionMessage)
        {
            conversionMessage = "";
            var hysysCondenser = hysysObjectData as HYSYSCondenser;

            // Create Condenser operation and set its properties
            if (hysysCondenser != null)
            {
                #region Create the HYSYS Condenser object and set its properties

                SRUCondenser condenserCreated = _sruFlowsheet.Add(hysysCondenser.Name, "SRUCondenser");

                var feedStream = GetMaterialStream(hysysCondenser.Inlet.Name);
                var productVaporStream = GetMaterialStream(hysysCondenser.Vapor.Name);
                var productLiquidStream = GetMaterialStream(hysysCondenser.LiquidSulfur.Name);
                // Each conversion creates its own energy stream under a freshly generated name.
                var energyStream = CreateEnergyStream(CommonHelper.NameGenerator.GenerateEnergyStreamName());

                condenserCreated.FeedStream = feedStream;
                condenserCreated.LiquidProductStream = productLiquidStream;
                condenserCreated.VapourProductStream = productVaporStream;
                condenserCreated.EnergyStream = energyStream;

                // DeltaP is set before OutletP is checked, so with both given the outlet pressure
                // wins. For example, DeltaP 5 and OutletP 120 leave DeltaP erased and the vapour
                // pressure at 120.
                if (hysysCondenser.DeltaP.HasValue)
                {
                    condenserCreated.DeltaP.SetValue(hysysCondenser.DeltaP.Value, DefaultUnit.UnitsDic[UnitsBasis.DeltaP]);
                }

                if (hysysCondenser.OutletP.HasValue)
                {
                    var deltaPRealVar = condenserCreated.DeltaP;
                    // If DeltaP is filled but cannot be modified, the outlet pressure is not
                    // written at all.
                    if (HYSYSRealVariableHelper.IsEmpty(deltaPRealVar))
                    {
                        productVaporStream.Pressure.SetValue(hysysCondenser.OutletP.Value, DefaultUnit.UnitsDic[UnitsBasis.Pressure]);
                    }
                    else if (deltaPRealVar.CanModify)
                    {
                        deltaPRealVar.Erase();
                        productVaporStream.Pressure.SetValue(hysysCondenser.OutletP.Value, DefaultUnit.UnitsDic[UnitsBasis.Pressure]);
                    }

                    CommonHelper.ResourceCleaner.ReleaseComObjectHelper(ref deltaPRealVar);
                }

                if (hysysCondenser.DeltaT.HasValue)
                {
                    // The sign is flipped, as in the other coolers and coalescers: a source DeltaT
                    // of 12 becomes -12.
                    condenserCreated.DeltaT.SetValue(-hysysCondenser.DeltaT.Value, DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
                }

                if (hysysCondenser.OutletT.HasValue)
                {
                    RealVariable deltaTRealVar = condenserCreated.DeltaT;
                    // Same rule as pressure: the vapour outlet temperature is written only when
                    // DeltaT is empty or can be erased.
                    if (HYSYSRealVariableHelper.IsEmpty(deltaTRealVar))
                    {
                        productVaporStream.Temperature.SetValue(hysysCondenser.OutletT.Value, DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
                    }
                    else if (deltaTRealVar.CanModify)
                    {
                        deltaTRealVar.Erase();
                        productVaporStream.Temperature.SetValue(hysysCondenser.OutletT.Value, DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
                    }

                    CommonHelper.ResourceCleaner.ReleaseComObjectHelper(ref deltaTRealVar);
                }

                if (hysysCondenser.PercentEntrainment.HasValue)
                {
                    // Assigned through Value, without the unit lookup used for the other specs.
                    condenserCreated.PercentEntrainment.Value = hysysCondenser.PercentEntrainment.Value;
                }

                if (hysysCondenser.MassEntrainment.HasValue)
                {
                    var percentEntrainmentRealVar = condenserCreated.PercentEntrainment;
                    // Mass entrainment is written only when percent entrainment is empty or can be
                    // erased first.
                    if (HYSYSRealVariableHelper.IsEmpty(percentEntrainmentRealVar))
                    {
                        condenserCreated.MassEntrainment.SetValue( hysysCondenser.MassEntrainment.Value, DefaultUnit.UnitsDic[UnitsBasis.SmallMassFlow]);
                    }
                    else if(percentEntrainmentRealVar.CanModify)
                    {
                        percentEntrainmentRealVar.Erase();
                        condenserCreated.MassEntrainment.SetValue(hysysCondenser.MassEntrainment.Value, DefaultUnit.UnitsDic[UnitsBasis.SmallMassFlow]);
                    }
                    CommonHelper.ResourceCleaner.ReleaseComObjectHelper(ref percentEntrainmentRealVar);
                }

                #endregion
            }

            // Appended with a leading line break, after the creation block.
            conversionMessage += "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Success, hysysObjectData.Name);

            return ConversionStatus.Success;
        }
        #endregion
    }
}
