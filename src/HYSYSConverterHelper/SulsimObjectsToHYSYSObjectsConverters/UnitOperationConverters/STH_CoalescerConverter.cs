using CommonHelper;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;
using SulsimObjects;

namespace HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters.UnitOperationConverters
{
    /// <summary>
    /// Converts a coalescer. A missing gas outlet gets a generated stream, and a liquid sulfur
    /// outlet is always generated.
    /// </summary>
    internal class STH_CoalescerConverter : ISulsimObjectToHYSYSObjectConverter
    {
        /// <summary>
        /// Defines the method that converts the Sulsim object to a corresponding HYSYS Object.
        /// </summary>
        /// <param name="sulsimObject">
        /// The Sulsim object to convert.
        /// </param>
        /// <param name="hysysDataRoot">
        /// The HYSYS Data root where the convert HYSYS objects are pushed to.
        /// </param>
        /// <param name="conversionMessage">
        /// A message indicating any information/error that occured during the conversion. For now it will be used only
        /// in failure situations. In the future may be used for info/warning purposes as well.
        /// </param>
        /// <returns>
        /// A conversion status that lets the invoker know whether the conversion was a success or a failure. If the
        /// conversion was a success then the invoker can look for the Status in this returned object to see what is 
        /// the conversion status of an object.
        /// </returns>
        public ConversionStatus ConvertSulsimObjectToHYSYSObject(SulsimDataBase sulsimObject, IHYSYSDataRoot hysysDataRoot,
                                                                        out string conversionMessage)
        {
            // This stays NotStarted with an empty message when the object is not a coalescer,
            // which callers must handle separately from Failed.
            ConversionStatus convertStatus = ConversionStatus.NotStarted;
            conversionMessage = "";
            SulsimCoalescer sulsimColesecer = sulsimObject as SulsimCoalescer;
            if (sulsimColesecer != null)
            {
                HYSYSCoalescer hysysColesecer = new HYSYSCoalescer(sulsimObject.Name);
                //Inlet
                hysysColesecer.InletGas = hysysColesecer.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimColesecer.Inlets[0].Name, hysysDataRoot.HYSYSStreams);
                //Outlet
                if (sulsimColesecer.Outlets.Count == 1)
                {
                    hysysColesecer.OutletGas = hysysColesecer.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimColesecer.GetOutletStreamName(0), hysysDataRoot.HYSYSStreams);
                }
                else if(sulsimColesecer.Outlets.Count == 0)
                {
                    HYSYSStream gasOutlet = new HYSYSStream(NameGenerator.GenerateStreamName());
                    hysysColesecer.OutletGas = gasOutlet;
                    gasOutlet.Source = hysysColesecer;
                    hysysDataRoot.HYSYSStreams.Add(gasOutlet);
                }
                //OutletLiquidS
                {
                    // Sulsim does not hold this stream, so a fresh name is generated on every
                    // conversion.
                    HYSYSStream outletOutletLiquidS = new HYSYSStream(NameGenerator.GenerateStreamName());
                    hysysColesecer.LiquidSOutlet = outletOutletLiquidS;
                    outletOutletLiquidS.Source = hysysColesecer;
                    hysysDataRoot.HYSYSStreams.Add(outletOutletLiquidS);
                }
                //Pressure drop or outlet pressure
                if (sulsimColesecer.PressureDropOrOutletPressure.Type == SulsimVariableType.PressureDrop) //PressureDrop
                {
                    hysysColesecer.DeltaP = sulsimColesecer.PressureDropOrOutletPressure.Value;
                }
                else if (sulsimColesecer.PressureDropOrOutletPressure.Type == SulsimVariableType.Pressure) //Outlet Pressure
                {
                    // Outlet pressure is converted to absolute; a pressure drop is copied as is.
                    // Any other type sets neither.
                    hysysColesecer.OutletGas.Pressure = sulsimObject.ConvertToAbsolutePressure(sulsimColesecer.PressureDropOrOutletPressure.Value);
                }
                //Outlet temperature or temperature drop
                if (sulsimColesecer.OutletTemperatureOrTemperatureDrop.Type == SulsimVariableType.Temperature)
                {
                    hysysColesecer.OutletGas.Temperature = sulsimColesecer.OutletTemperatureOrTemperatureDrop.Value;
                }
                else if (sulsimColesecer.OutletTemperatureOrTemperatureDrop.Type == SulsimVariableType.TemperatureDrop)
                {
                    hysysColesecer.DeltaT = sulsimColesecer.OutletTemperatureOrTemperatureDrop.Value;
                }
                //Percent entrainment
                if (sulsimColesecer.PercentEntrainmentOrMassEntrainment.Type == SulsimVariableType.Percent)
                {
                    // The value is stored as a fraction and scaled to a percentage, e.g. 0.02
                    // becomes 2.
                    hysysColesecer.PercentEntrainment = sulsimColesecer.PercentEntrainmentOrMassEntrainment.Value * 100;
                }
                else if (sulsimColesecer.PercentEntrainmentOrMassEntrainment.Type == SulsimVariableType.MassEntrainment)
                {
                    hysysColesecer.MassEntrainment = sulsimColesecer.PercentEntrainmentOrMassEntrainment.Value;
                }
                hysysDataRoot.HYSYSUnitOperations.Add(hysysColesecer);
                convertStatus = ConversionStatus.Success;
                conversionMessage = string.Format("{0}{1}", conversionMessage, "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Success, sulsimObject.Name));
            }
            return convertStatus;
        }
    }
}
