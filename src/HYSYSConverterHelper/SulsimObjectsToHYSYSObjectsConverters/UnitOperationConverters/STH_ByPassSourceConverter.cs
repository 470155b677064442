/*
 * Converts a Sulsim bypass source into HYSYS objects: an optional valve for the pressure
 * specification, followed by a tee that splits the flow among the unit's outlets. The valve is
 * built only when the pressure value is set and nonzero. Its generated outlet stream is passed to
 * CreateHYSYSTee as the tee inlet; with no valve, the tee looks up the Sulsim inlet stream itself.
 * The bypass specification type then decides which builder runs and whether success or failure is
 * appended to the message. Every unit and stream is added to hysysDataRoot as soon as it is built,
 * so it stays in the model even if a later step fails.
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
    class STH_ByPassSourceConverter : ISulsimObjectToHYSYSObjectConverter
    {
        public ConversionStatus ConvertSulsimObjectToHYSYSObject(SulsimDataBase sulsimObject, IHYSYSDataRoot hysysDataRoot, out string conversionMessage)
        {
            // The status stays NotStarted, with an empty message, when the object is not a
            // SulsimBypassSource or when the bypass type matches no case in the switch below.
            ConversionStatus returnValue = ConversionStatus.NotStarted;
            conversionMessage = "";

            SulsimBypassSource sulsimByPassSource = sulsimObject as SulsimBypassSource;
            if (sulsimByPassSource != null)
            {
                // Holds the valve outlet when a valve is built. Left null, it tells CreateHYSYSTee
                // to find the Sulsim inlet by name.
                HYSYSStream convertInlet = null;
                //valve for pressure drop
                if ((!VariableHelper.IsSulsimDoubleValueEmpty(sulsimByPassSource.PressureDropOrOutletPressure.Value)) && sulsimByPassSource.PressureDropOrOutletPressure.Value != 0)
                {
                    // An empty value and a value of zero both skip the valve. So a zero pressure
                    // drop, and also an outlet pressure of zero, leave the tee fed directly from
                    // the inlet.
                    HYSYSStream valveInlet = null;
                    HYSYSValve valve = new HYSYSValve(NameGenerator.GenerateUnitOperationName("VLV"));
                    hysysDataRoot.HYSYSUnitOperations.Add(valve);
                    // The valve takes over the Sulsim inlet stream, reusing the HYSYS stream of
                    // that name from the stream list or getting a default one.
                    valveInlet = valve.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimByPassSource.Inlets[0].Name, hysysDataRoot.HYSYSStreams);
                    valve.Inlet = valveInlet;
                    valveInlet.Destination = valve;
                    // The stream between the valve and the tee has no Sulsim counterpart, so it
                    // gets a generated name. It becomes the tee inlet through convertInlet.
                    HYSYSStream valveOutlet = new HYSYSStream(NameGenerator.GenerateStreamName());
                    hysysDataRoot.HYSYSStreams.Add(valveOutlet);
                    valve.Outlet = valveOutlet;
                    convertInlet = valveOutlet;
                    // Exactly one of DeltaP or OutletP is set; any other specification type leaves
                    // the valve with neither.
                    switch (sulsimByPassSource.PressureDropOrOutletPressure.Type)
                    {
                        case CommonHelper.OperationGeneralSpecificationTypes.PressureDrop:
                            valve.DeltaP = sulsimByPassSource.PressureDropOrOutletPressure.Value;
                            break;
                        case CommonHelper.OperationGeneralSpecificationTypes.OutletPressure:
                            // An outlet pressure goes through ConvertToAbsolutePressure on the
                            // unit before assignment, while a pressure drop is copied as given.
                            valve.OutletP = sulsimObject.ConvertToAbsolutePressure(sulsimByPassSource.PressureDropOrOutletPressure.Value);
                            break;
                    }
                }
                //cut out fraction
                switch (sulsimByPassSource.ByPassFractionOrOthers.Type)
                {
                    // All three flow-style specifications share one tee builder, which reads the
                    // type again to choose between splits and a fixed flow.
                    case RunOffSetType.RunoffFraction:
                    case RunOffSetType.MassFlow:
                    case RunOffSetType.MoleFlow:
                        if (CreateHYSYSTee(sulsimByPassSource, hysysDataRoot, convertInlet))
                        {
                            returnValue = ConversionStatus.Success;
                            // Each message starts with a line break, so messages appended one
                            // after another stay on separate lines.
                            conversionMessage = conversionMessage + "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Success, sulsimObject.Name);
                        }
                        else
                        {
                            returnValue = ConversionStatus.Failed;
                            conversionMessage = conversionMessage + "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, sulsimObject.Name);
                        }
                        break;
                    case RunOffSetType.CompositionSplit:
                        if (CreateHYSYSComponentSplitter(sulsimByPassSource, hysysDataRoot))
                        {
                            returnValue = ConversionStatus.Success;
                            conversionMessage = conversionMessage + "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Success, sulsimObject.Name);
                        }
                        else
                        {
                            returnValue = ConversionStatus.Failed;
                            conversionMessage = conversionMessage + "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, sulsimObject.Name);
                        }
                        break;
                }

            }
            return returnValue;
        }

        /// <summary>
        /// Builds the tee and returns false when there are fewer than two outlets, or when a flow
        /// is specified and no outlet is a bypass. The tee has already been added to the model
        /// before these checks.
        /// </summary>
        private bool CreateHYSYSTee(SulsimBypassSource sulsimObject, IHYSYSDataRoot hysysDataRoot, HYSYSStream inlet)
        {
            // The tee takes the Sulsim unit's own name, while the valve gets a generated one.
            HYSYSTee tee = new HYSYSTee(sulsimObject.Name);
            hysysDataRoot.HYSYSUnitOperations.Add(tee);
            if (inlet == null)
            {
                tee.Inlet = tee.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimObject.Inlets[0].Name, hysysDataRoot.HYSYSStreams);
            }
            else
            {
                tee.Inlet = inlet;
            }
            if (sulsimObject.Outlets.Count <= 1)
            {
                return false;
            }
            tee.Outlets = new List<HYSYSStream>();

            HYSYSStream byPassStream = null;
            // Every outlet joins the tee in Sulsim order. When several are not Normal, each is
            // flagged IsByPassStream, but byPassStream keeps only the last of them, and only that
            // one receives a mole or mass flow.
            for (int i = 0; i < sulsimObject.Outlets.Count; i++)
            {
                HYSYSStream outletStream = tee.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimObject.Outlets[i].Name, hysysDataRoot.HYSYSStreams);
                if (sulsimObject.Outlets[i].SulsimPipeType != SulsimPipeType.Normal)
                {
                    outletStream.IsByPassStream = true;
                    byPassStream = outletStream;
                }
                tee.Outlets.Add(outletStream);
            }
            //ByPass rate
            switch (sulsimObject.ByPassFractionOrOthers.Type)
            {
                // Example: a fraction of 0.25 gives BypassStream 0.25 and MainStream 0.75; the two
                // entries always sum to 1.
                case RunOffSetType.RunoffFraction:
                    IList<ValueItem> valueItems = new List<ValueItem>();
                    valueItems.Add(new ValueItem { Name = "BypassStream", Value = sulsimObject.ByPassFractionOrOthers.Value });
                    valueItems.Add(new ValueItem { Name = "MainStream", Value = 1 - sulsimObject.ByPassFractionOrOthers.Value });
                    tee.Splits = valueItems;
                    break;
                case RunOffSetType.MoleFlow:
                    // The flow is set on the flagged bypass outlet; without one there is nothing
                    // to set it on.
                    if (byPassStream == null)
                    {
                        return false;
                    }
                    byPassStream.MolarFlow = sulsimObject.ByPassFractionOrOthers.Value;
                    break;
                case RunOffSetType.MassFlow:
                    if (byPassStream == null)
                    {
                        return false;
                    }
                    byPassStream.MassFlow = sulsimObject.ByPassFractionOrOthers.Value;
                    break;
                // Other types set no split or flow but still return true.
                default:
                    break;
            }
            return true;
        }

        private bool CreateHYSYSComponentSplitter(SulsimBypassSource sulsimObject, IHYSYSDataRoot hysysDataRoot)
        {
            return true;
        }
    }
}
