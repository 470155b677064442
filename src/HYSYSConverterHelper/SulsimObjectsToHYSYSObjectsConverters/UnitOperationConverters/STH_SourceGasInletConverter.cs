/*
 * Converts a Sulsim source gas inlet into a HYSYS mixer that is registered in the shared data
 * root. Inlet streams are fetched by name into the mixer, and the outlet is chosen by the outlet
 * count. A nonzero pressure drop or outlet pressure inserts a valve after the mixer through a
 * generated intermediate stream. The gas flow spec then overwrites the molar or mass flow of the
 * HYSYS stream that matches the first gas inlet. Status starts at Success and can only be lowered
 * to SuccessWithWarning, and each warning is appended to the message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CommonHelper;

namespace HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters.UnitOperationConverters
{
    class STH_SourceGasInletConverter : ISulsimObjectToHYSYSObjectConverter
    {
        public ConversionStatus ConvertSulsimObjectToHYSYSObject(SulsimObjects.SulsimDataBase sulsimObject, HYSYSObjects.IHYSYSDataRoot hysysDataRoot, out string conversionMessage)
        {
            var sulsimConversionStatus = ConversionStatus.NotStarted;
            conversionMessage = "";
            if (sulsimObject is SulsimObjects.SulsimSourceGasInlet)
            {
                // Success is set up front; the outlet and flow checks below can only lower it to
                // SuccessWithWarning, and that status decides the summary text at the end.
                sulsimConversionStatus = ConversionStatus.Success;
                SulsimObjects.SulsimSourceGasInlet sulsimSourceGasInlet = sulsimObject as SulsimObjects.SulsimSourceGasInlet;

                HYSYSObjects.UnitOperations.HYSYSMixer hysysMixer = new HYSYSObjects.UnitOperations.HYSYSMixer(sulsimSourceGasInlet.Name);
                // Starts the mixer with an empty inlet list, which this loop fills in Sulsim inlet
                // order.
                hysysMixer.Inlets = new List<HYSYSObjects.HYSYSStream>();
                foreach (var sulsimStream in sulsimSourceGasInlet.Inlets)
                {
                    // Looks the stream up by its Sulsim name in the shared stream list; a null
                    // result skips that inlet without raising a warning.
                    HYSYSObjects.HYSYSStream hysysStream = hysysMixer.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimStream.Name, hysysDataRoot.HYSYSStreams);
                    if (hysysStream != null)
                    {
                        hysysStream.Source = hysysMixer;
                        hysysMixer.Inlets.Add(hysysStream);
                    }
                }

                // Exactly one outlet reuses the named stream, none gets a generated stream, and
                // more than one is reported as a warning with the outlet left unset and no valve.
                if (sulsimSourceGasInlet.Outlets.Count == 1)
                {
                    hysysMixer.Outlet = hysysMixer.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimSourceGasInlet.GetOutletStreamName(0), hysysDataRoot.HYSYSStreams);
                }
                else if (sulsimSourceGasInlet.Outlets.Count == 0)
                {
                    var newOutletStr = new HYSYSObjects.HYSYSStream(NameGenerator.GenerateStreamName());
                    newOutletStr.Source = hysysMixer;
                    hysysMixer.Outlet = newOutletStr;
                    hysysDataRoot.HYSYSStreams.Add(newOutletStr);
                }
                else
                {
                    conversionMessage += string.Format("Convert outlet connection info failed for {0}", sulsimSourceGasInlet.Name);
                    sulsimConversionStatus = ConversionStatus.SuccessWithWarning;
                }

                //设置Inlet的压力降
                if (!sulsimSourceGasInlet.PressureDropOrOutletPressure.Value.IsSulsimDoubleValueEmpty() && sulsimSourceGasInlet.PressureDropOrOutletPressure.Value != 0 && hysysMixer.Outlet != null)
                {
                    // With mixer M feeding stream S1, the steps below give M -> new stream T ->
                    // valve V -> S1, so S1 keeps its name and its downstream links.
                    var hysysValve = new HYSYSObjects.UnitOperations.HYSYSValve(NameGenerator.GenerateUnitOperationName("V"));
                    //需要创建一个临时的Inlet Stream，作为Valve和原先mixer出口Stream之间的连接
                    var hysysValveInletStream = new HYSYSObjects.HYSYSStream(NameGenerator.GenerateStreamName());

                    // Captured before the mixer outlet is reassigned next; reversing these two
                    // steps would lose the original stream.
                    var hysysMixerOutletStream = hysysMixer.Outlet;
                    //断开Mixer与原Stream的联系
                    hysysMixer.Outlet = hysysValveInletStream;
                    //连接Valve的Inlet Stream
                    hysysValve.Inlet = hysysValveInletStream;
                    hysysValve.Outlet = hysysMixerOutletStream;

                    // A pressure drop goes to the valve unchanged; any other type is taken as an
                    // outlet pressure, converted to absolute and set on S1, which is now the valve
                    // outlet.
                    if (sulsimSourceGasInlet.PressureDropOrOutletPressure.Type == OperationGeneralSpecificationTypes.PressureDrop)
                    {
                        hysysValve.DeltaP = sulsimSourceGasInlet.PressureDropOrOutletPressure.Value;
                    }
                    else
                    {
                        hysysMixerOutletStream.Pressure = sulsimObject.ConvertToAbsolutePressure(sulsimSourceGasInlet.PressureDropOrOutletPressure.Value);
                    }

                    // S1 is not added again here; only the valve and the intermediate stream are
                    // registered.
                    hysysDataRoot.HYSYSUnitOperations.Add(hysysValve);
                    hysysDataRoot.HYSYSStreams.Add(hysysValveInletStream);
                }

                //设置入料气体流量
                //先找到Inlets的出料气体流股
                if (sulsimSourceGasInlet.GasFlowMolarOrGasFlowMass.Type == 0)
                {
                    // Only the first inlet flagged as gas is used; if there is none, the flow spec
                    // is ignored without a warning.
                    if (GetGasStreamFromInletsForSulsimObject(sulsimSourceGasInlet, out SulsimObjects.SulsimStream gasStream))
                    {
                        //气体流量已经被设置过了，这边需要替换掉
                        var targetHysysStream = hysysDataRoot.HYSYSStreams.FirstOrDefault(x => x.Name == gasStream.Name);
                        if (targetHysysStream != null)
                        {
                            targetHysysStream.MolarFlow = sulsimSourceGasInlet.GasFlowMolarOrGasFlowMass.Value;
                        }
                    }
                }
                else if (sulsimSourceGasInlet.GasFlowMolarOrGasFlowMass.Type == 1)
                {
                    if (GetGasStreamFromInletsForSulsimObject(sulsimSourceGasInlet, out SulsimObjects.SulsimStream gasStream))
                    {
                        //气体流量已经被设置过了，这边需要替换掉
                        var targetHysysStream = hysysDataRoot.HYSYSStreams.FirstOrDefault(x => x.Name == gasStream.Name);
                        if (targetHysysStream != null)
                        {
                            targetHysysStream.MassFlow = sulsimSourceGasInlet.GasFlowMolarOrGasFlowMass.Value;
                        }
                    }
                }
                else
                {
                    conversionMessage += string.Format("Convert GasFlowMolarOrGasFlowMass failed for {0}", sulsimSourceGasInlet.Name);
                    sulsimConversionStatus = ConversionStatus.SuccessWithWarning;
                }

                // The mixer is registered after any valve, and it is registered in every branch
                // for this type, including both warning cases.
                hysysDataRoot.HYSYSUnitOperations.Add(hysysMixer);
                
                // Because status starts at Success, this test is true unless a warning was raised;
                // the assignment inside only restates Success.
                if(sulsimConversionStatus != ConversionStatus.NotStarted && sulsimConversionStatus != ConversionStatus.SuccessWithWarning)
                {
                    sulsimConversionStatus = ConversionStatus.Success;
                    conversionMessage += "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Success, sulsimObject.Name);
                }
                else
                {
                    conversionMessage += "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_UnitOp_SuccessWithWarning, sulsimObject.Name);
                }
            }
            else
            {
                // Any other object type fails here without touching the data root.
                conversionMessage += "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, sulsimObject.Name);
                sulsimConversionStatus = ConversionStatus.Failed;
            }
            return sulsimConversionStatus;
        }

        /// <summary>
        /// Returns true with the first inlet that implements IGasStream and reports IsGasStream;
        /// returns false with a null stream when there is none, including when the inlet list is
        /// empty.
        /// </summary>
        private bool GetGasStreamFromInletsForSulsimObject(SulsimObjects.SulsimUnitOperationBase sulsimUnitOperation, out SulsimObjects.SulsimStream gasStreamFounded)
        {
            bool isGasStreamFound = false;
            gasStreamFounded = null;
            foreach (var sulsimStream in sulsimUnitOperation.Inlets)
            {
                if (sulsimStream is SulsimObjects.IGasStream && (sulsimStream as SulsimObjects.IGasStream).IsGasStream)
                {
                    isGasStreamFound = true;
                    gasStreamFounded = sulsimStream;
                    break;
                }
            }
            return isGasStreamFound;
        }
    }
}
