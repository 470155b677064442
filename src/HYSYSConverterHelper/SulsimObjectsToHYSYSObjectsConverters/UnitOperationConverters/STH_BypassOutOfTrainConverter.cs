/*
 * Converts a Sulsim bypass-out-of-train unit into a HYSYS tee that splits one feed into one or two
 * outlets, with a valve placed ahead of the tee when a nonzero pressure drop is given. The tee is
 * added to the model before the inlet and outlet counts are checked, so a failed check leaves a
 * tee with no connections or only partial ones in hysysDataRoot. Streams are linked in both
 * directions through Source and Destination. The valve is spliced in only after the outlets are
 * attached. Flow is then given either as split fractions or as a fixed flow on the outlet whose
 * pipe type is Bypass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonHelper;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;
using SulsimObjects;

namespace HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters.UnitOperationConverters
{
    class STH_BypassOutOfTrainConverter : ISulsimObjectToHYSYSObjectConverter
    {
        public ConversionStatus ConvertSulsimObjectToHYSYSObject(SulsimDataBase sulsimObject, IHYSYSDataRoot hysysDataRoot, out string conversionMessage)
        {
            ConversionStatus returnValue = ConversionStatus.NotStarted;
            conversionMessage = "";
            if (sulsimObject is SulsimBypassOutOfTrain)
            {
                SulsimBypassOutOfTrain sulsimByPassOutOfTrain = sulsimObject as SulsimBypassOutOfTrain;
                HYSYSTee hysysTee = new HYSYSTee(sulsimByPassOutOfTrain.Name);
                hysysDataRoot.HYSYSUnitOperations.Add(hysysTee);

                // Exactly one inlet is required; zero or several inlets fail with the
                // connection-info message.
                if (sulsimByPassOutOfTrain.Inlets.Count != 1)
                {
                    returnValue = ConversionStatus.Failed;
                    conversionMessage = conversionMessage + "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Error_ConnnectionInfo, sulsimObject.Name);
                    return returnValue;
                }
                HYSYSStream feedStream = hysysTee.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimByPassOutOfTrain.Inlets[0].Name, hysysDataRoot.HYSYSStreams);
                hysysTee.Inlet = feedStream;
                feedStream.Destination = hysysTee;

                // One or two outlets are accepted. Zero, or three and more, fail the same way,
                // after the feed has already been linked to the tee.
                if (sulsimByPassOutOfTrain.Outlets.Count != 2 && sulsimByPassOutOfTrain.Outlets.Count != 1)
                {
                    returnValue = ConversionStatus.Failed;
                    conversionMessage = conversionMessage + "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Error_ConnnectionInfo, sulsimObject.Name);
                    return returnValue;
                }
                // Each outlet is looked up by name, or a default is used, and the tee is set as
                // its source.
                foreach (SulsimStream sulsimStream in sulsimByPassOutOfTrain.Outlets)
                {
                    HYSYSStream pressureFlowOutlet = hysysTee.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimStream.Name, hysysDataRoot.HYSYSStreams);
                    pressureFlowOutlet.Source = hysysTee;
                    hysysTee.Outlets.Add(pressureFlowOutlet);
                }
                //Pressure information
                if (sulsimByPassOutOfTrain.PressureDropOrOutletPressure.Type == CommonHelper.OperationGeneralSpecificationTypes.PressureDrop)
                {
                    // A zero drop builds no valve and leaves the feed connected straight to the
                    // tee.
                    if (sulsimByPassOutOfTrain.PressureDropOrOutletPressure.Value != 0)
                    {
                        HYSYSValve valveUnit = new HYSYSValve(NameGenerator.GenerateUnitOperationName("V"));
                        hysysDataRoot.HYSYSUnitOperations.Add(valveUnit);
                        HYSYSStream valveOutlet = new HYSYSStream(NameGenerator.GenerateStreamName());
                        hysysDataRoot.HYSYSStreams.Add(valveOutlet);
                        valveOutlet.Source = valveUnit;
                        valveOutlet.Destination = hysysTee;

                        // The valve takes the tee's current feed and becomes that stream's
                        // destination, then the tee inlet is replaced by the generated valve
                        // outlet. The resulting chain is feed, valve, new stream, tee.
                        valveUnit.Inlet = hysysTee.Inlet;
                        valveUnit.Inlet.Destination = valveUnit;
                        valveUnit.Outlet = valveOutlet;
                        hysysTee.Inlet = valveOutlet;

                        valveUnit.DeltaP = sulsimByPassOutOfTrain.PressureDropOrOutletPressure.Value;
                    }
                }
                else if (sulsimByPassOutOfTrain.PressureDropOrOutletPressure.Type == CommonHelper.OperationGeneralSpecificationTypes.OutletPressure)
                {
                    // An outlet pressure builds no valve; the value, converted with
                    // ConvertToAbsolutePressure, is set directly on the tee's feed stream.
                    hysysTee.Inlet.Pressure = sulsimObject.ConvertToAbsolutePressure(sulsimByPassOutOfTrain.PressureDropOrOutletPressure.Value);
                }

                //Flow information
                if (sulsimByPassOutOfTrain.RunoffFractionOrOthers.Type == RunOffSetType.RunoffFraction)
                {
                    List<ValueItem> valueItems = new List<ValueItem>();
                    // Example: a fraction of 0.4 gives OutOfTrain 0.4 and OriginalTrain 0.6.
                    valueItems.Add(new ValueItem { Name = "OutOfTrain", Value = sulsimByPassOutOfTrain.RunoffFractionOrOthers.Value });
                    valueItems.Add(new ValueItem { Name = "OriginalTrain", Value = 1 - sulsimByPassOutOfTrain.RunoffFractionOrOthers.Value });
                    hysysTee.Splits = valueItems;
                }
                else if (sulsimByPassOutOfTrain.RunoffFractionOrOthers.Type == RunOffSetType.MoleFlow)
                {
                    // The HYSYS outlet is matched by name to the first Sulsim outlet whose pipe
                    // type is Bypass, and the flow is set on that stream only.
                    SulsimStream byPassStream = sulsimByPassOutOfTrain.Outlets.FirstOrDefault(x => x.SulsimPipeType == SulsimPipeType.Bypass);
                    HYSYSStream hysysByPassStream = hysysTee.Outlets.FirstOrDefault(x => x.Name == byPassStream.Name);
                    hysysByPassStream.MolarFlow = sulsimByPassOutOfTrain.RunoffFractionOrOthers.Value;
                }
                else if (sulsimByPassOutOfTrain.RunoffFractionOrOthers.Type == RunOffSetType.MassFlow)
                {
                    SulsimStream byPassStream = sulsimByPassOutOfTrain.Outlets.FirstOrDefault(x => x.SulsimPipeType == SulsimPipeType.Bypass);
                    HYSYSStream hysysByPassStream = hysysTee.Outlets.FirstOrDefault(x => x.Name == byPassStream.Name);
                    hysysByPassStream.MassFlow = sulsimByPassOutOfTrain.RunoffFractionOrOthers.Value;
                }

                // A runoff type other than the three handled above still reports success, with no
                // split or flow set.
                returnValue = ConversionStatus.Success;
                conversionMessage = conversionMessage + "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Success, sulsimObject.Name);
            }
            else
            {
                returnValue = ConversionStatus.Failed;
                conversionMessage = conversionMessage + "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, sulsimObject.Name);
            }

            return returnValue;
        }
    }
}
