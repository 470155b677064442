/*
 * Converts a Sulsim acid gas reheater source into a HYSYS tee that feeds its inlet to all its
 * outlets, and registers the tee and any missing streams in the HYSYS data root. When the source
 * has a pressure drop or an outlet pressure, a valve is placed ahead of the tee to carry that
 * specification, joined to the tee by a newly generated stream.
 */
using System;
using SulsimObjects;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;

using CommonHelper;

namespace HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters.UnitOperationConverters
{
    internal class STH_AcidGasReheaterSourceConverter:ISulsimObjectToHYSYSObjectConverter
    {
        public ConversionStatus ConvertSulsimObjectToHYSYSObject(SulsimDataBase sulsimObject, IHYSYSDataRoot hysysDataRoot, out string conversionMessage)
        {
            conversionMessage = "";
            // Any other object type fails with an unsupported-operation message and adds nothing
            // to the data root.
            if (!(sulsimObject is SulsimAcidGasReheaterSource reheaterSource))
            {
                conversionMessage +=  "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, sulsimObject.Name);
                return ConversionStatus.Failed;
            }
          
            HYSYSTee reheaterTee = new HYSYSTee(reheaterSource.Name);
           
            // Only the first Sulsim inlet is used, so the source needs at least one inlet. The
            // helper adds streams that are not yet in the data root, with defaults.
            reheaterTee.Inlet = reheaterTee.GetHYSYSStreamByNameIfNotFoundAddDefault(reheaterSource.Inlets[0].Name, hysysDataRoot.HYSYSStreams);
           foreach (var sOutletStream in reheaterSource.Outlets)
            {
                var hysysStream = reheaterTee.GetHYSYSStreamByNameIfNotFoundAddDefault(sOutletStream.Name, hysysDataRoot.HYSYSStreams);
                reheaterTee.Outlets.Add(hysysStream);
                // Each outlet is linked both ways: it is listed on the tee and points back to the
                // tee as its source.
                hysysStream.Source = reheaterTee;
            }

            hysysDataRoot.HYSYSUnitOperations.Add(reheaterTee);
            if (!reheaterSource.PressureDropOrOutletPressure.Value.IsSulsimDoubleValueEmpty())
            {
                HYSYSValve dropValve = new HYSYSValve(NameGenerator.GenerateUnitOperationName("VLV"));
                hysysDataRoot.HYSYSUnitOperations.Add(dropValve);
                HYSYSStream connectStr = new HYSYSStream(NameGenerator.GenerateStreamName());
                hysysDataRoot.HYSYSStreams.Add(connectStr);
                dropValve.Outlet = connectStr;
                // The order matters: the valve takes the tee's original inlet before the tee's
                // inlet is replaced. The flow then runs from the original inlet through the valve
                // and the connecting stream into the tee.
                dropValve.Inlet = reheaterTee.Inlet;
                reheaterTee.Inlet = connectStr;
                // Any other value type leaves the valve without a pressure specification.
                switch (reheaterSource.PressureDropOrOutletPressure.Type)
                {
                    case SulsimDoubleValueType.PressureDecarease:
                        dropValve.DeltaP = reheaterSource.PressureDropOrOutletPressure.Value;
                        break;
                    case SulsimDoubleValueType.OutletPressure:
                        // An outlet pressure is converted to absolute pressure before it is set,
                        // while a drop is copied as is.
                        dropValve.OutletP = sulsimObject.ConvertToAbsolutePressure(reheaterSource.PressureDropOrOutletPressure.Value);
                        break;
                }
            }

            conversionMessage += "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Success, sulsimObject.Name);
            return ConversionStatus.Success;
        }
    }
}
