/*
 * Converts a Sulsim absorber into a HYSYS absorber, choosing the amine or the redox form from the
 * unit-type code. The amine path maps the inlet and the recycle and vent outlets. It then inserts
 * a HYSYS recycle unit whose outlet, the product stream, takes the place of the recycle outlet
 * wherever a downstream unit used it. That change is made both in the Sulsim target unit's inlet
 * list and in the ports of HYSYS units the helper reports as present. The redox path maps one
 * inlet and one vent outlet and adds a generated sulfur outlet. Both paths copy only the Sulsim
 * values that are not empty and report the result through the ref status and message.
 */
using CommonHelper;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters.UnitOperationConverters
{
    class STH_AbsorberConverter : ISulsimObjectToHYSYSObjectConverter
    {
        /// <summary>
        /// The status and message are passed by ref to the builder, which overwrites them only when
        /// the object has the expected Sulsim type; otherwise NotStarted and an empty message come
        /// back.
        /// </summary>
        public ConversionStatus ConvertSulsimObjectToHYSYSObject(SulsimObjects.SulsimDataBase sulsimObject, IHYSYSDataRoot hysysDataRoot, out string conversionMessage)
        {
            ConversionStatus conversionStatus = ConversionStatus.NotStarted;
            conversionMessage = "";
            var sulsimUnitOperation = sulsimObject as SulsimObjects.SulsimUnitOperationBase;
            // Type code 46 goes to the amine builder and 47 to the redox builder; any other code
            // builds nothing and returns NotStarted.
            if (sulsimUnitOperation.SulsimUnitOpType == 46) {
                BuildAmineAbsorber(hysysDataRoot, sulsimUnitOperation, ref conversionMessage, ref conversionStatus);
            }
            else if (sulsimUnitOperation.SulsimUnitOpType == 47) {
                BuildRedoxAbsorber(hysysDataRoot, sulsimUnitOperation, ref conversionMessage, ref conversionStatus);
            }


            return conversionStatus;
        }

        /// <summary>
        /// The absorber is added to the data root first, and the recycle unit and product stream
        /// only after the rewiring below. The return value tells whether the object was a
        /// SulsimAmineAbsorber; the caller ignores it and reads the ref status.
        /// </summary>
        private bool BuildAmineAbsorber(IHYSYSDataRoot hysysDataRoot, SulsimObjects.SulsimUnitOperationBase sulsimUnitoperation, ref string conversionMessage, ref ConversionStatus conversionStatus) {
            var sulsimAmineAbsorber = sulsimUnitoperation as SulsimObjects.SulsimAmineAbsorber;
            if (sulsimAmineAbsorber!=null) {
                var hysysAbsorber = new HYSYSAmineAbsorber(sulsimUnitoperation.Name);
                hysysDataRoot.HYSYSUnitOperations.Add(hysysAbsorber);
                // The first Sulsim inlet is taken as the feed, so the unit needs at least one
                // inlet.
                hysysAbsorber.Inlet = hysysAbsorber.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimAmineAbsorber.Inlets[0].Name, hysysDataRoot.HYSYSStreams);
                hysysAbsorber.Inlet.Destination = hysysAbsorber;

                SulsimObjects.SulsimStream sulsimRecycleOutlet=null;
                SulsimObjects.SulsimStream sulsimVentOutlet = null;
                // The outlets are sorted by pipe type rather than by position, so their order in
                // the Sulsim list does not matter.
                GetOutletStreams(sulsimAmineAbsorber, out sulsimRecycleOutlet, out sulsimVentOutlet);

                if (sulsimRecycleOutlet!=null) {
                    hysysAbsorber.RecycleOutlet = hysysAbsorber.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimRecycleOutlet.Name, hysysDataRoot.HYSYSStreams);
                }
                else {
                    // With no Sulsim recycle outlet, a freshly named stream is created and
                    // registered, so the absorber always has both outlets before the recycle is
                    // wired.
                    hysysAbsorber.RecycleOutlet = new HYSYSStream(CommonHelper.NameGenerator.GenerateStreamName());
                    hysysDataRoot.HYSYSStreams.Add(hysysAbsorber.RecycleOutlet);
                }

                // The source is set after both branches, so it holds whether the stream was found
                // by name or generated.
                hysysAbsorber.RecycleOutlet.Source = hysysAbsorber;
                if (sulsimVentOutlet!=null) {
                    hysysAbsorber.VentOutlet= hysysAbsorber.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimVentOutlet.Name, hysysDataRoot.HYSYSStreams);
                }
                else {
                    hysysAbsorber.VentOutlet = new HYSYSStream(CommonHelper.NameGenerator.GenerateStreamName());
                    hysysDataRoot.HYSYSStreams.Add(hysysAbsorber.VentOutlet);
                }
                hysysAbsorber.VentOutlet.Source = hysysAbsorber;

                //Create a recycle unit operation between hysysAbsorber and recycle target
                var hysysRecycle = new HYSYSRecycle(CommonHelper.NameGenerator.GenerateUnitOperationName("RCY"));
                // This generated stream is the recycle's outlet; it replaces the absorber's
                // recycle outlet at every downstream consumer.
                HYSYSObjects.HYSYSStream productStream = new HYSYSStream(CommonHelper.NameGenerator.GenerateStreamName());
                productStream.Source = hysysRecycle;
                hysysRecycle.Outlet = productStream;

                if (hysysAbsorber.RecycleOutlet != null) {
                    hysysRecycle.Inlet = hysysAbsorber.RecycleOutlet;
                }
                else {
                    HYSYSObjects.HYSYSStream recycleAbsorberOutlet = new HYSYSStream(CommonHelper.NameGenerator.GenerateStreamName());
                    recycleAbsorberOutlet.Source = hysysAbsorber;
                    recycleAbsorberOutlet.Destination = hysysRecycle;
                    hysysRecycle.Inlet = hysysAbsorber.RecycleOutlet = recycleAbsorberOutlet;
                }
                // In the Sulsim model, the first downstream unit fed by the recycle outlet gets
                // the product stream instead, and any matching inlet is removed first. An outlet
                // without a target is passed over.
                foreach (var stream in sulsimAmineAbsorber.Outlets) {
                    SulsimObjects.SulsimUnitOperationBase recycleTargetUnit = stream.Target;
                    // With a null Target, the null-conditional yields null and the outlet is
                    // skipped; a target counts only if one of its inlets has the recycle outlet's
                    // name.
                    if (recycleTargetUnit?.Inlets.FirstOrDefault(x => x.Name == hysysRecycle.Inlet.Name)!=null) {
                        for (int i = 0; i < recycleTargetUnit.Inlets.Count; i++) {
                            if (recycleTargetUnit.Inlets[i].Name==hysysRecycle.Inlet.Name) {
                                recycleTargetUnit.Inlets.RemoveAt(i);
                            }
                        }
                        // The replacement Sulsim inlet carries the product stream's name and comes
                        // from the absorber, so the target's inlet list now names the recycle
                        // product rather than the recycle outlet.
                        SulsimObjects.SulsimStream recycleTargetStream = new SulsimObjects.SulsimStream(productStream.Name);
                        recycleTargetStream.Source = sulsimAmineAbsorber;
                        recycleTargetStream.Target = recycleTargetUnit;
                        recycleTargetUnit.Inlets.Add(recycleTargetStream);
                        break;
                    }
                }

                //Update good streams outlet target unit information
                if (STHConverterHelper.IsOutletObjectExistInHYSYSDataRoot(sulsimUnitoperation.Outlets, hysysDataRoot, out IList<HYSYSObjects.HYSYSUnitOperationBase> outletUnits)) {
                    foreach(var outletUnit in outletUnits) {
                        var hysysConnectionInfo = outletUnit as IConnectionInfo;
                        var hysysConnectionUnitInlets = hysysConnectionInfo.GetInletStreams();
                        // A unit that returns no inlet list is skipped.
                        if (hysysConnectionUnitInlets!=null) {
                            for (int i = 0; i < hysysConnectionUnitInlets.Count; i++) {
                                var connectionInfo=hysysConnectionUnitInlets[i];
                                if (connectionInfo.CorrespondingStream != null) {
                                    // Single-stream ports fed by the recycle outlet are set by
                                    // reflection through the property named like the port; a
                                    // port with no matching property is left as it is.
                                    PropertyInfo piStream = outletUnit.GetType().GetProperty(connectionInfo.PortName);
                                    // A port is repointed only when its current stream has the
                                    // same name as the absorber's recycle outlet; other ports keep
                                    // their streams.
                                    if (piStream != null && connectionInfo.CorrespondingStream.Name == hysysAbsorber.RecycleOutlet.Name) {
                                        piStream.SetValue(outletUnit, productStream, System.Reflection.BindingFlags.SetProperty, null, null, null);
                                    }

                                }
                                else if (connectionInfo.CorrespondingStreams != null) {
                                    // For multi-stream ports, the first stream named like the
                                    // recycle outlet is removed and the product stream added;
                                    // a port without one is left as it is.
                                    for (int j = 0; j < connectionInfo.CorrespondingStreams.Count; j++) {
                                        if (connectionInfo.CorrespondingStreams[j].Name==hysysAbsorber.RecycleOutlet.Name) {
                                            connectionInfo.CorrespondingStreams.RemoveAt(j);
                                            // The product stream is appended at the end, so its
                                            // position in the port's list differs from that of the
                                            // removed stream.
                                            connectionInfo.CorrespondingStreams.Add(productStream);
                                            break;
                                        }
                                    }
                                }

                            }
                        }
                    }
                }

                // These two are registered only now, after every consumer has been redirected to
                // the product stream.
                hysysDataRoot.HYSYSStreams.Add(productStream);
                hysysDataRoot.HYSYSUnitOperations.Add(hysysRecycle);

                //SetParameter of HSYSAmineAbsorber
                if (!VariableHelper.IsSulsimDoubleValueEmpty(sulsimAmineAbsorber.VentGasPressure)) {
                    // Pressures pass through ConvertToAbsolutePressure; temperatures and the H2S
                    // concentration are copied unchanged.
                    hysysAbsorber.VentGasPressure = sulsimAmineAbsorber.ConvertToAbsolutePressure(sulsimAmineAbsorber.VentGasPressure);
                }
                if (!VariableHelper.IsSulsimDoubleValueEmpty( sulsimAmineAbsorber.VentGasTemperature)) {
                    hysysAbsorber.VentGasTemperature = sulsimAmineAbsorber.VentGasTemperature;
                }
                if (!VariableHelper.IsSulsimDoubleValueEmpty( sulsimAmineAbsorber.ConcentrationOfH2SInVent)) {
                    hysysAbsorber.ConcentrationofH2SInVent = sulsimAmineAbsorber.ConcentrationOfH2SInVent;
                }
                if (!VariableHelper.IsSulsimDoubleValueEmpty( sulsimAmineAbsorber.RecycleGasPressure)) {
                    hysysAbsorber.RecycleGasPressure = sulsimAmineAbsorber.ConvertToAbsolutePressure(sulsimAmineAbsorber.RecycleGasPressure);
                    // The recycle outlet takes the same absolute pressure as the absorber's
                    // recycle gas, and the temperature below follows the same pattern.
                    hysysRecycle.Outlet.Pressure = hysysAbsorber.RecycleGasPressure;
                }
                if (!VariableHelper.IsSulsimDoubleValueEmpty( sulsimAmineAbsorber.RecycleGasTemperature)) {
                    hysysAbsorber.RecycleGasTemperature = sulsimAmineAbsorber.RecycleGasTemperature;
                    hysysRecycle.Outlet.Temperature = hysysAbsorber.RecycleGasTemperature;
                }
                if (!VariableHelper.IsSulsimDoubleValueEmpty( sulsimAmineAbsorber.CO2Slip)) {
                    // CO2 slip is scaled by 100; for example, 0.05 becomes 5.
                    hysysAbsorber.CO2Slip = sulsimAmineAbsorber.CO2Slip*100;
                }
                //Set default value to recycle
                hysysRecycle.Outlet.MolarFlow = 0;
                hysysRecycle.MaximumIterations = 200;
                var composition = new Dictionary<string, double>();
                composition.Add("H2S", 1);
                hysysRecycle.Outlet.Composition = PublicMethods.SetSulsimCompositionDic(composition);

                conversionStatus = ConversionStatus.Success;
                conversionMessage += "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Success, sulsimUnitoperation.Name);
                return true;
            }

            // When the object is not a SulsimAmineAbsorber, nothing is added and the ref status
            // and message stay as the caller set them.
            return false;
        }

        /// <summary>
        /// Unlike the amine path, no recycle unit is built, and the absorber is added to the data
        /// root only after its parameters are set. A non-redox object returns false and leaves the
        /// status unchanged.
        /// </summary>
        private bool BuildRedoxAbsorber(IHYSYSDataRoot hysysDataRoot, SulsimObjects.SulsimUnitOperationBase sulsimUnitoperation, ref string conversionMessage, ref ConversionStatus conversionStatus) {
            var sulsimRedoxAbsorber = sulsimUnitoperation as SulsimObjects.SulsimRedoxAbsorber;
            if (sulsimRedoxAbsorber!=null) {
                var hysysAbsorber = new HYSYSRedoxAbsorber(sulsimUnitoperation.Name);
                hysysAbsorber.Inlet = hysysAbsorber.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimRedoxAbsorber.Inlets[0].Name, hysysDataRoot.HYSYSStreams);
                hysysAbsorber.Inlet.Destination = hysysAbsorber;
                if (sulsimRedoxAbsorber.Outlets.Count>0) {
                    // Only the first Sulsim outlet is mapped, and it becomes the vent outlet; any
                    // further outlets are not read.
                    hysysAbsorber.VentOutlet = hysysAbsorber.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimRedoxAbsorber.GetOutletStreamName(0), hysysDataRoot.HYSYSStreams);
                }
                else {
                    hysysAbsorber.VentOutlet = new HYSYSStream(CommonHelper.NameGenerator.GenerateStreamName());
                    hysysDataRoot.HYSYSStreams.Add(hysysAbsorber.VentOutlet);
                }
                hysysAbsorber.VentOutlet.Source = hysysAbsorber;
                // The sulfur outlet always gets a newly named stream, because no Sulsim outlet is
                // mapped to it.
                hysysAbsorber.SulfurOutlet = new HYSYSStream(CommonHelper.NameGenerator.GenerateStreamName());
                if (!VariableHelper.IsSulsimDoubleValueEmpty(sulsimRedoxAbsorber.VentGasPressure)) {
                    hysysAbsorber.VentGasPressure = sulsimRedoxAbsorber.ConvertToAbsolutePressure(sulsimRedoxAbsorber.VentGasPressure);
                }
                if (!VariableHelper.IsSulsimDoubleValueEmpty(sulsimRedoxAbsorber.VentGasTemperature)) {
                    hysysAbsorber.VentGasTemperature = sulsimRedoxAbsorber.VentGasTemperature;
                }
                if (!VariableHelper.IsSulsimDoubleValueEmpty( sulsimRedoxAbsorber.ConcentrationOfH2SInVent)) {
                    hysysAbsorber.ConcentrationofH2SInVent = sulsimRedoxAbsorber.ConcentrationOfH2SInVent;
                }
                hysysDataRoot.HYSYSUnitOperations.Add(hysysAbsorber);
                conversionStatus = ConversionStatus.Success;
                conversionMessage += "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Success, sulsimUnitoperation.Name);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Every outlet is scanned, so if two have the same pipe type the later one wins; outlets
        /// of other types are ignored. Either out value stays null when no outlet of that type
        /// exists, and the method always returns true.
        /// </summary>
        private bool GetOutletStreams(SulsimObjects.SulsimAmineAbsorber absorber, out SulsimObjects.SulsimStream recycleStream, out SulsimObjects.SulsimStream ventOutlet) {
            recycleStream = null;
            ventOutlet = null;
            for (int i = 0; i < absorber.Outlets.Count; i++) {
                var stream = absorber.Outlets[i];
                if (stream.SulsimPipeType==SulsimObjects.SulsimPipeType.RECYCLE) {
                    recycleStream = stream;
                }
                else if (stream.SulsimPipeType==SulsimObjects.SulsimPipeType.VENT) {
                    ventOutlet = stream;
                }
            }

            return true;
        }
    }
}
