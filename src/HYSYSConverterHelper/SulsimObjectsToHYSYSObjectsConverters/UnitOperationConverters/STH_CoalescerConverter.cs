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
            SulsimCoalescer sulsimCoalescer = sulsimObject as SulsimCoalescer;
            if (sulsimCoalescer != null)
            {
                HYSYSCoalescer hysysCoalescer = new HYSYSCoalescer(sulsimObject.Name);
                //Inlet
                hysysCoalescer.InletGas = hysysCoalescer.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimCoalescer.Inlets[0].Name, hysysDataRoot.HYSYSStreams);
                //Outlet
                if (sulsimCoalescer.Outlets.Count == 1)
                {
                    hysysCoalescer.OutletGas = hysysCoalescer.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimCoalescer.GetOutletStreamName(0), hysysDataRoot.HYSYSStreams);
                }
                else if(sulsimCoalescer.Outlets.Count == 0)
                {
                    HYSYSStream gasOutlet = new HYSYSStream(NameGenerator.GenerateStreamName());
                    hysysCoalescer.OutletGas = gasOutlet;
                    gasOutlet.Source = hysysCoalescer;
                    hysysDataRoot.HYSYSStreams.Add(gasOutlet);
                }
                //OutletLiquidS
                {
                    // Sulsim does not hold this stream, so a fresh name is generated on every
                    // conversion.
                    HYSYSStream liquidSulfurOutlet = new HYSYSStream(NameGenerator.GenerateStreamName());
                    hysysCoalescer.LiquidSOutlet = liquidSulfurOutlet;
                    liquidSulfurOutlet.Source = hysysCoalescer;
                    hysysDataRoot.HYSYSStreams.Add(liquidSulfurOutlet);
                }
                //Pressure drop or outlet pressure
                if (sulsimCoalescer.PressureDropOrOutletPressure.Type == SulsimVariableType.PressureDrop) //PressureDrop
                {
                    hysysCoalescer.DeltaP = sulsimCoalescer.PressureDropOrOutletPressure.Value;
                }
                else if (sulsimCoalescer.PressureDropOrOutletPressure.Type == SulsimVariableType.Pressure) //Outlet Pressure
                {
                    // Outlet pressure is converted to absolute; a pressure drop is copied as is.
                    // Any other type sets neither.
                    hysysCoalescer.OutletGas.Pressure = sulsimObject.ConvertToAbsolutePressure(sulsimCoalescer.PressureDropOrOutletPressure.Value);
                }
                //Outlet temperature or temperature drop
                if (sulsimCoalescer.OutletTemperatureOrTemperatureDrop.Type == SulsimVariableType.Temperature)
                {
                    hysysCoalescer.OutletGas.Temperature = sulsimCoalescer.OutletTemperatureOrTemperatureDrop.Value;
                }
                else if (sulsimCoalescer.OutletTemperatureOrTemperatureDrop.Type == SulsimVariableType.TemperatureDrop)
                {
                    hysysCoalescer.DeltaT = sulsimCoalescer.OutletTemperatureOrTemperatureDrop.Value;
                }
                //Percent entrainment
                if (sulsimCoalescer.PercentEntrainmentOrMassEntrainment.Type == SulsimVariableType.Percent)
                {
                    // The value is stored as a fraction and scaled to a percentage, e.g. 0.02
                    // becomes 2.
                    hysysCoalescer.PercentEntrainment = sulsimCoalescer.PercentEntrainmentOrMassEntrainment.Value * 100;
                }
                else if (sulsimCoalescer.PercentEntrainmentOrMassEntrainment.Type == SulsimVariableType.MassEntrainment)
                {
                    hysysCoalescer.MassEntrainment = sulsimCoalescer.PercentEntrainmentOrMassEntrainment.Value;
                }
                hysysDataRoot.HYSYSUnitOperations.Add(hysysCoalescer);
                convertStatus = ConversionStatus.Success;
                conversionMessage = string.Format("{0}{1}", conversionMessage, "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Success, sulsimObject.Name));
            }
            return convertStatus;
        }
    }
}
