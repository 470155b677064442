/*
 * Converts a Sulsim gas runoff into HYSYS objects: an optional valve for the pressure
 * specification, followed by a tee. The tee's first outlet is a newly generated runoff stream and
 * its second is the unit's main outlet. A set, nonzero pressure value builds the valve, whose
 * generated outlet becomes the tee inlet; otherwise the tee reads the Sulsim inlet. The runoff
 * specification type picks the builder. The fraction is then placed on the tee splits, or a flow
 * is placed on the generated runoff stream. Units and streams are added to hysysDataRoot as they
 * are built.
 */
using System;
using System.Collections.Generic;
using CommonHelper;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;
using SulsimObjects;

namespace HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters.UnitOperationConverters
{
    class STH_GasRunoffConverter : ISulsimObjectToHYSYSObjectConverter
    {
        public ConversionStatus ConvertSulsimObjectToHYSYSObject(SulsimDataBase sulsimObject, IHYSYSDataRoot hysysDataRoot, out string conversionMessage)
        {
            ConversionStatus returnValue = ConversionStatus.NotStarted;
            conversionMessage = "";

            GasRunOff sulsimGasRunOff = sulsimObject as GasRunOff;
            if (sulsimGasRunOff != null)
            {
                // Null means no valve was built, and CreateHYSYSTee then looks up the Sulsim inlet
                // by name.
                HYSYSStream convertInlet = null;
                //valve for pressure drop
                if ((!VariableHelper.IsSulsimDoubleValueEmpty(sulsimGasRunOff.PressureDropOrOutletPressure.Value)) && sulsimGasRunOff.PressureDropOrOutletPressure.Value != 0)
                {
                    // An empty value and a value of zero both skip the valve.
                    HYSYSStream valveInlet = null;
                    HYSYSValve valve = new HYSYSValve(NameGenerator.GenerateUnitOperationName("VLV"));
                    hysysDataRoot.HYSYSUnitOperations.Add(valve);
                    valveInlet = valve.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimGasRunOff.Inlets[0].Name, hysysDataRoot.HYSYSStreams);
                    valve.Inlet = valveInlet;
                    valveInlet.Destination = valve;
                    // The valve outlet gets a generated name and is added to the stream list; it
                    // becomes the tee inlet.
                    HYSYSStream valveOutlet = new HYSYSStream(NameGenerator.GenerateStreamName());
                    hysysDataRoot.HYSYSStreams.Add(valveOutlet);
                    valve.Outlet = valveOutlet;
                    convertInlet = valveOutlet;
                    switch (sulsimGasRunOff.PressureDropOrOutletPressure.Type)
                    {
                        case CommonHelper.OperationGeneralSpecificationTypes.PressureDrop:
                            valve.DeltaP = sulsimGasRunOff.PressureDropOrOutletPressure.Value;
                            break;
                        case CommonHelper.OperationGeneralSpecificationTypes.OutletPressure:
                            // An outlet pressure goes through ConvertToAbsolutePressure, while a
                            // pressure drop is used as given.
                            valve.OutletP = sulsimObject.ConvertToAbsolutePressure(sulsimGasRunOff.PressureDropOrOutletPressure.Value);
                            break;
                    }
                }
                //cut out fraction
                switch (sulsimGasRunOff.RunOffFractionOrOthers.Type)
                {
                    // The fraction and both flow types share the tee builder. In this class that
                    // builder always returns true, so these cases always report success.
                    case RunOffSetType.RunoffFraction:
                    case RunOffSetType.MassFlow:
                    case RunOffSetType.MoleFlow:
                        if (CreateHYSYSTee(sulsimGasRunOff, hysysDataRoot, convertInlet))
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
                    case RunOffSetType.CompositionSplit:
                        if (CreateHYSYSComponentSplitter(sulsimGasRunOff, hysysDataRoot))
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
            // The status stays NotStarted, with an empty message, when the object is not a
            // GasRunOff or when the runoff type matches no case.
            return returnValue;
        }

        private bool CreateHYSYSTee(GasRunOff sulsimObject, IHYSYSDataRoot hysysDataRoot, HYSYSStream inlet)
        {
            // The tee is named after the Sulsim unit, not generated.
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
            tee.Outlets = new List<HYSYSStream>();

            // The runoff outlet is always a new generated stream with no Sulsim counterpart. It is
            // added first, so it is the tee's first outlet.
            HYSYSStream toStack = new HYSYSStream(NameGenerator.GenerateStreamName());
            hysysDataRoot.HYSYSStreams.Add(toStack);
            tee.Outlets.Add(toStack);
            // Without a Sulsim outlet, a generated main outlet is made. Otherwise only the first
            // Sulsim outlet is used, and any further ones are not connected.
            if (sulsimObject.Outlets.Count == 0)
            {
                HYSYSStream mainOutlet = new HYSYSStream(NameGenerator.GenerateStreamName());
                hysysDataRoot.HYSYSStreams.Add(mainOutlet);
                tee.Outlets.Add(mainOutlet);
            }
            else
            {
                HYSYSStream mainOutlet = tee.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimObject.Outlets[0].Name, hysysDataRoot.HYSYSStreams);
                tee.Outlets.Add(mainOutlet);
            }
            
            switch (sulsimObject.RunOffFractionOrOthers.Type)
            {
                case CommonHelper.RunOffSetType.RunoffFraction:
                    IList<ValueItem> valueItems = new List<ValueItem>();
                    // Example: a runoff fraction of 0.1 gives BypassStream 0.1 and MainStream 0.9.
                    valueItems.Add(new ValueItem { Name = "BypassStream", Value = sulsimObject.RunOffFractionOrOthers.Value });
                    valueItems.Add(new ValueItem { Name = "MainStream", Value = 1 - sulsimObject.RunOffFractionOrOthers.Value });
                    tee.Splits = valueItems;
                    break;
                case CommonHelper.RunOffSetType.MoleFlow:
                    // Mole and mass flows are fixed on the generated runoff stream, not on the
                    // main outlet.
                    toStack.MolarFlow = sulsimObject.RunOffFractionOrOthers.Value;
                    break;
                case CommonHelper.RunOffSetType.MassFlow:
                    toStack.MassFlow = sulsimObject.RunOffFractionOrOthers.Value;
                    break;
                default:
                    break;
            }
            return true;
        }

        private bool CreateHYSYSComponentSplitter(GasRunOff sulsimObject, IHYSYSDataRoot hysysDataRoot)
        {
            return true;
        }
    }
}
