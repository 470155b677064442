/*
 * Builds an SRUCoalescer from a HYSYSCoalescer. It wires the feed, vapour and liquid streams by
 * name and copies the pressure drop, temperature change and entrainment specs. A spec missing from
 * the source is erased from the new unit when the unit holds a modifiable value, and a mass
 * entrainment replaces any percent entrainment. The message starts as the unsupported text and
 * becomes the success text only once the unit is created. Input that is not a coalescer, or an Add
 * result that is not an SRUCoalescer, returns NotStarted.
 */
using Belnelia.HYSYS;
using CommonHelper;
using HYSYSObjects;
using System;

namespace HYSYSConverterHelper.HYSYSObjectsToAppInstancesConverters.UnitOperationsConverters
{
    /// <summary>
    /// HYSYSObject(Coalescer) to HYSYS.SRUCOALESCER converter.
    /// </summary>
    internal class HTA_HYSYSCoalescerConverter : HYSYSObjectToAppInstanceConverterBase, IHYSYSObjectToAppInstance
    {
        public HTA_HYSYSCoalescerConverter(Belnelia.HYSYS.Flowsheet flowsheet) : 
            base(flowsheet)
        {
        }

        /// <summary>
        /// Convert HYSYSCoalescer to HYSYS.SRUCOALESCER.
        /// </summary>
        /// <param name="hysysObjectData">The Coalescer to be converted.</param>
        /// <returns>whether the converter is successful.</returns>
        public ConversionStatus ConvertHYSYSObjectToAppInstance(HYSYSObjects.HYSYSDataBase hysysObjectData, out string conversionMessage)
        {
            // This unsupported message is the one returned when the input is not a coalescer or
            // creation yields no SRUCoalescer.
            conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, hysysObjectData.Name);
            ConversionStatus conversionStatus = ConversionStatus.NotStarted;
            var hysysCoalescer = hysysObjectData as HYSYSObjects.UnitOperations.HYSYSCoalescer;

            if (hysysCoalescer != null)
            {
                var coalescerCreated = _sruFlowsheet.Add(hysysCoalescer.Name, "SRUCOALESCER") as SRUCoalescer;

                if (coalescerCreated != null)
                {
                    coalescerCreated.FeedStream = GetMaterialStream(hysysCoalescer.InletGas.Name);
                    coalescerCreated.VapourProductStream = GetMaterialStream(hysysCoalescer.OutletGas.Name);
                    coalescerCreated.LiquidProductStream = GetMaterialStream(hysysCoalescer.LiquidSOutlet.Name);
                    if (hysysCoalescer.DeltaP.HasValue)
                    {
                        coalescerCreated.DeltaP.SetValue(hysysCoalescer.DeltaP.Value, DefaultUnit.UnitsDic[UnitsBasis.DeltaP]);
                    }
                    else
                    {
                        // Without a source DeltaP, a non-empty value is erased only when the
                        // variable can be modified. Otherwise the unit keeps it.
                        if (!HYSYSRealVariableHelper.IsEmpty(coalescerCreated.DeltaP))
                        {
                            if (coalescerCreated.DeltaP.CanModify)
                                coalescerCreated.DeltaP.Erase();
                        }
                    }
                    if (hysysCoalescer.DeltaT.HasValue)
                    {
                        // The sign is flipped, so a source DeltaT of 10 is written as -10.
                        coalescerCreated.DeltaT.SetValue(-hysysCoalescer.DeltaT.Value, DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
                    }
                    else
                    {
                        if (!HYSYSRealVariableHelper.IsEmpty(coalescerCreated.DeltaT))
                        {
                            if (coalescerCreated.DeltaT.CanModify)
                                coalescerCreated.DeltaT.Erase();
                        }
                    }
                    if (hysysCoalescer.PercentEntrainment.HasValue)
                    {
                        coalescerCreated.PercentEntrainment.SetValue(hysysCoalescer.PercentEntrainment.Value, DefaultUnit.UnitsDic[UnitsBasis.PercentValue]);
                    }
                    // When both entrainments are given, percent is set first and then erased here.
                    // For example, 5 percent and a mass of 2 leave only the mass of 2 when percent
                    // is modifiable.
                    if (hysysCoalescer.MassEntrainment.HasValue)
                    {
                        if (!HYSYSRealVariableHelper.IsEmpty(coalescerCreated.PercentEntrainment))
                        {
                            if (coalescerCreated.PercentEntrainment.CanModify)
                                coalescerCreated.PercentEntrainment.Erase();
                        }
                        coalescerCreated.MassEntrainment.SetValue(hysysCoalescer.MassEntrainment.Value, DefaultUnit.UnitsDic[UnitsBasis.SmallMassFlow]);

                    }

                    // Replaces the preset failure text rather than appending to it, starting with
                    // a line break.
                    conversionMessage = "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Success, hysysCoalescer.Name);

                    conversionStatus = ConversionStatus.Success;
                }
            }
            return conversionStatus;
        }
    }
}
