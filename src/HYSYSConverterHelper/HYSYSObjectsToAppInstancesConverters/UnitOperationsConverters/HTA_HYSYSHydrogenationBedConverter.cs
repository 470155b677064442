/*
 * Converts a parsed hydrogenation bed record into an SRU hydrogenation bed unit operation on the
 * flowsheet. The public method checks the record type and delegates to SetupHydrogenationBed. That
 * method adds the operation, fills in pressure, space velocity or bed volume, and breakthrough
 * compositions, then attaches the inlet and outlet gas streams. Setup returns true only if every
 * step completes; any exception is logged, and the COM references it took are released in its
 * finally block.
 */
using System;

using Belnelia.HYSYS;

using CommonHelper;

using HYSYSObjects;
using HYSYSObjects.UnitOperations;

namespace HYSYSConverterHelper.HYSYSObjectsToAppInstancesConverters.UnitOperationsConverters
{
    class HTA_HYSYSHydrogenationBedConverter : HYSYSObjectToAppInstanceConverterBase, IHYSYSObjectToAppInstance
    {
        // интерфейс, обеспечивающий создание внутреннего объекта HYSYS

        #region Constructor

        public HTA_HYSYSHydrogenationBedConverter(Belnelia.HYSYS.Flowsheet flowsheet) :
            base(flowsheet) { }

        #endregion Constructor

        public ConversionStatus ConvertHYSYSObjectToAppInstance(HYSYSDataBase hysysObjectData, out string conversionMessage)
        {
            conversionMessage = "";
            ConversionStatus retVal = ConversionStatus.NotStarted;

            var hysysHydrogenationBed = hysysObjectData as HYSYSHydrogenationBed;

            // A record of another type is not converted: the method returns NotStarted with an
            // empty message, rather than Failed.
            if (hysysHydrogenationBed != null)
            {
                if (SetupHydrogenationBed(hysysHydrogenationBed))
                {
                    retVal = ConversionStatus.Success;
                    conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_Success, hysysObjectData.Name);
                }
                else
                {
                    retVal = ConversionStatus.Failed;
                    conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_Failed_UONotCreated, hysysObjectData.Name);
                }
            }
            return retVal;
        }

        #region Private Function
        private bool SetupHydrogenationBed(HYSYSHydrogenationBed hysysHydrogenationBed)
        {
            bool res = false;
            Belnelia.HYSYS.SRUHydrogenationBed sruBed = null;
            Belnelia.HYSYS.ProcessStream inlet = null, outlet = null;
            try
            {
                // A null from the as-cast means the added object is not an SRUHydrogenationBed;
                // setup then returns false without fetching streams or setting values.
                sruBed = this._sruFlowsheet.UnitOperations.Add(hysysHydrogenationBed.Name, "SRUHydrogenationBed")
                    as Belnelia.HYSYS.SRUHydrogenationBed;
                if (sruBed != null)
                {
                    inlet = this.GetMaterialStream(hysysHydrogenationBed.InletGas.Name);
                    outlet = this.GetMaterialStream(hysysHydrogenationBed.OutletGas.Name);

                    // value assignment
                    if (hysysHydrogenationBed.DeltaP.HasValue)
                        sruBed.DeltaP.SetValue(hysysHydrogenationBed.DeltaP.Value, DefaultUnit.UnitsDic[UnitsBasis.Pressure]);
                    // An outlet pressure overrides the bed's DeltaP when that drop is set and can
                    // be modified: the drop is erased and the outlet stream pressure is set
                    // instead. If the drop cannot be modified, OutletP is not applied.
                    if (hysysHydrogenationBed.OutletP.HasValue && outlet != null)
                    {
                        var dp = sruBed.DeltaP;
                        if (HYSYSRealVariableHelper.IsEmpty(dp))
                            outlet.Pressure.SetValue(hysysHydrogenationBed.OutletP.Value, DefaultUnit.UnitsDic[UnitsBasis.Pressure]);
                        else
                        {
                            if (dp.CanModify)
                            {
                                dp.Erase();
                                outlet.Pressure.SetValue(hysysHydrogenationBed.OutletP.Value, DefaultUnit.UnitsDic[UnitsBasis.Pressure]);
                            }
                        }
                        CommonHelper.ResourceCleaner.ReleaseComObjectHelper<Belnelia.HYSYS.RealVariable>(ref dp, false);
                    }
                    if (hysysHydrogenationBed.SpaceVelocity.HasValue)
                        sruBed.SpaceVelocity.SetValue(hysysHydrogenationBed.SpaceVelocity.Value, DefaultUnit.UnitsDic[UnitsBasis.SpaceVelocity]);
                    // Bed volume likewise wins over space velocity: a set, modifiable space
                    // velocity is erased before the catalyst bed volume is written.
                    if (hysysHydrogenationBed.BedVolume.HasValue)
                    {
                        if (!HYSYSRealVariableHelper.IsEmpty(sruBed.SpaceVelocity) && sruBed.SpaceVelocity.CanModify)
                            sruBed.SpaceVelocity.Erase();
                        sruBed.CatalystBedVolume.SetValue(hysysHydrogenationBed.BedVolume.Value, DefaultUnit.UnitsDic[UnitsBasis.Volume]);
                    }

                    // Breakthrough values are written only when the record has any and the first
                    // composition slot can be modified. The bed's own arrays decide the order, and
                    // each slot is filled by looking up the record's Breakthrough by that slot's
                    // component name.
                    if (hysysHydrogenationBed.Breakthrough.Count > 0 && sruBed.BreakthroughCompositions.CanModify[0])
                    {
                        double[] values = sruBed.BreakthroughCompositionsValue;
                        string[] cNames = sruBed.BreakthroughComponentNames;
                        for (int idx = 0; idx < values.Length; idx++)
                        {
                            var cname = cNames[idx];
                            double cdata = hysysHydrogenationBed.Breakthrough[cname];
                            // Each value is scaled by 100, so a record value of 0.02 is written as
                            // 2 in the default Composition unit.
                            values[idx] = cdata * 100;
                        }
                        sruBed.BreakthroughCompositions.SetValues(values, DefaultUnit.UnitsDic[UnitsBasis.Composition]);
                    }
                    // stream assignment
                    sruBed.FeedStream = inlet;
                    sruBed.ProductStream = outlet;
                    // res becomes true only once all values are set and both streams are attached;
                    // an exception before this point leaves it false.
                    res = true;
                }
            }
            catch (System.Exception err)
            {
                CommonHelper.DataLogger.WriteContentToLogFile(string.Format("Error occured while SetupHydrogenationBed {0}\r\nMessage: {1}\r\nStack: {2}",
                    hysysHydrogenationBed.Name, err.Message, err.StackTrace), true, PermissibleColor.Red, true, true);
            }
            finally
            {
                CommonHelper.ResourceCleaner.ReleaseComObjectHelper<Belnelia.HYSYS.ProcessStream>(ref inlet, false);
                CommonHelper.ResourceCleaner.ReleaseComObjectHelper<Belnelia.HYSYS.ProcessStream>(ref outlet, false);
                CommonHelper.ResourceCleaner.ReleaseComObjectHelper<Belnelia.HYSYS.SRUHydrogenationBed>(ref sruBed, false);
            }
            return res;
        }
        #endregion Private Function
    }
}
