using CommonHelper;
using System.Collections.Generic;
using System.Linq;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;
using SulsimObjects;

namespace HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters.UnitOperationConverters
{
    /// <summary>
    /// Converts a bypass destination into a HYSYS mixer. When a pressure drop is given, a generated
    /// valve is added after the mixer.
    /// </summary>
    internal class STH_BypassDestinationToMixer : ISulsimObjectToHYSYSObjectConverter
    {
        /// <summary>
        /// Defines the method that converts the Sulsim object to a corresponding HYSYS Object.
        /// </summary>
        /// <param name="sulsimObject"> The Sulsim object to convert.</param>
        /// <param name="hysysDataRoot"> The HYSYS Data root where the convert HYSYS objects are pushed to.</param>
        /// <param name="conversionMessage"> 
        /// A message indicating any information/error that occured during the conversion. For now it will be used only
        /// in failure situations. In the future may be used for info/warning purposes as well.
        /// </param>
        /// <returns> A conversion status that lets the invoker know whether the conversion was a success or a failure. If the
        /// conversion was a success then the invoker can look for the Status in this returned object to see what is 
        /// the conversion status of an object.
        /// </returns>
        public ConversionStatus ConvertSulsimObjectToHYSYSObject(SulsimDataBase sulsimObject, IHYSYSDataRoot hysysDataRoot,
                                                                out string conversionMessage)
        {
            conversionMessage = "";
            SulsimBypassDestination sulsimBypassDestination = sulsimObject as SulsimBypassDestination;
            if (sulsimBypassDestination != null)
            {
                HYSYSMixer hysysMixer = new HYSYSMixer(sulsimBypassDestination.Name);
                hysysMixer.Outlet = hysysMixer.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimBypassDestination.GetOutletStreamName(0), hysysDataRoot.HYSYSStreams);
                hysysMixer.Inlets = new List<HYSYSStream>();
                foreach (SulsimStream sulInlet in sulsimBypassDestination.Inlets)
                {
                    // Inlet streams must already exist in HYSYSStreams under the exact,
                    // case-sensitive name; otherwise hysysInlet is null and setting Destination
                    // throws.
                    var hysysInlet = hysysDataRoot.HYSYSStreams.FirstOrDefault(x => x.Name == sulInlet.Name);
                    hysysInlet.Destination = hysysMixer;
                    hysysMixer.Inlets.Add(hysysInlet);
                }
                if (sulsimBypassDestination.PressureDropOrOutletPressure.Type == SulsimVariableType.PressureDrop) //Has pressure drop
                {
                    // A HYSYS mixer is given no pressure drop here, so a Sulsim pressure drop
                    // becomes a separate valve whose inlet is the mixer outlet.
                    HYSYSValve hysysValve = new HYSYSValve(NameGenerator.GenerateUnitOperationName("VLV"));
                    HYSYSStream hysysValveOutlet = new HYSYSStream(NameGenerator.GenerateStreamName());
                    hysysValveOutlet.Source = hysysValve;
                    hysysValve.Inlet = hysysMixer.Outlet;
                    hysysMixer.Outlet.Destination = hysysValve;
                    hysysValve.Outlet = hysysValveOutlet;
                    hysysValve.DeltaP = sulsimBypassDestination.PressureDropOrOutletPressure.Value;
                    //Rearrange connection of sulsim destination object.
                    SulsimUnitOperationBase outletTarget = sulsimBypassDestination.Outlets[0].Target;
                    // Every inlet of the target whose name matches the mixer outlet is removed, so
                    // that the generated valve outlet can replace it.
                    for (int i = 0; i < outletTarget.Inlets.Count; i++)
                    {
                        if (outletTarget.Inlets[i].Name == hysysMixer.Outlet.Name)
                        {
                            outletTarget.Inlets.RemoveAt(i);
                        }
                    }
                    // A Sulsim stream mirroring the valve outlet is added to the target, so the
                    // target's own converter resolves its inlet to the valve outlet by name.
                    SulsimStream sulsimValveOutlet = new SulsimStream(hysysValveOutlet.Name);
                    sulsimValveOutlet.Source = sulsimBypassDestination;
                    sulsimValveOutlet.Target = outletTarget;
                    outletTarget.Inlets.Add(sulsimValveOutlet);
                    hysysDataRoot.HYSYSStreams.Add(hysysValveOutlet);
                    hysysDataRoot.HYSYSUnitOperations.Add(hysysValve);
                }
                else  //Has outlet pressure
                {
                    // Any type other than PressureDrop is treated as an outlet pressure and
                    // converted to absolute before it is stored on the mixer outlet.
                    hysysMixer.Outlet.Pressure = sulsimObject.ConvertToAbsolutePressure(sulsimBypassDestination.PressureDropOrOutletPressure.Value);
                }
                hysysDataRoot.HYSYSUnitOperations.Add(hysysMixer);
            }
            else
            {
                conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, sulsimObject.Name);
                return ConversionStatus.Failed;
            }
            conversionMessage = string.Format("{0}{1}", conversionMessage, "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Success, sulsimBypassDestination.Name));
            return ConversionStatus.Success;
        }
    }
}
