using CommonHelper;
using System.Linq;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;

using SulsimObjects;

namespace HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters.UnitOperationConverters
{
    /// <summary>
    /// Converts a condenser, generating a vapour outlet if there is none and always generating a
    /// liquid sulfur stream.
    /// </summary>
    internal class STH_CondenserConverter : ISulsimObjectToHYSYSObjectConverter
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
            SulsimCondenser sulsimCondenser = sulsimObject as SulsimCondenser;
            ConversionStatus convertStatus = ConversionStatus.NotStarted;
            conversionMessage = "";
            if (sulsimCondenser != null)
            {
                CreateHYSYSCondensorObject(sulsimCondenser, hysysDataRoot);
                conversionMessage = string.Format("{0}{1}", conversionMessage, 
                    "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Success, sulsimCondenser.Name));
                convertStatus = ConversionStatus.Success;
            }
            else
            {
                conversionMessage = string.Format("{0}{1}", conversionMessage, 
                    "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, sulsimObject.Name));
            }
            // A non-condenser yields NotStarted with a message, not Failed.
            return convertStatus;
        }

        private void CreateHYSYSCondensorObject(SulsimCondenser sulsimCondenser, IHYSYSDataRoot hysysDataRoot)
        {
            HYSYSCondenser hysysCondenser = new HYSYSCondenser(sulsimCondenser.Name);
            // The unit is registered before its streams are attached; later assignments change the
            // same instance.
            hysysDataRoot.HYSYSUnitOperations.Add(hysysCondenser);
            SulsimStream condenserInlet = sulsimCondenser.Inlets[0];
            // Without a Sulsim outlet a generated vapour stream is used, and the inlet is looked
            // up or added by name.
            if (sulsimCondenser.Outlets.Count == 0) //Create a fake HYSYS stream for the condenser
            {
                HYSYSStream fakeOutlet = new HYSYSStream(NameGenerator.GenerateStreamName());
                hysysDataRoot.HYSYSStreams.Add(fakeOutlet);
                fakeOutlet.Source = hysysCondenser;
                hysysCondenser.Vapor = fakeOutlet;
                //Inlet
                hysysCondenser.Inlet = hysysCondenser.GetHYSYSStreamByNameIfNotFoundAddDefault(condenserInlet.Name, hysysDataRoot.HYSYSStreams);
            }
            else
            {
                // When an outlet exists, both streams are looked up by exact name without adding
                // defaults, so either can be null if it was not converted earlier.
                SulsimStream condenserOutlet = sulsimCondenser.Outlets[0];
                //Outlet
                hysysCondenser.Vapor = hysysDataRoot.HYSYSStreams.FirstOrDefault(x => x.Name == condenserOutlet.Name);
                //Inlet
                hysysCondenser.Inlet = hysysDataRoot.HYSYSStreams.FirstOrDefault(x => x.Name == condenserInlet.Name);
            }
            HYSYSStream LiquidSulfurStream = new HYSYSStream(NameGenerator.GenerateStreamName());
            hysysDataRoot.HYSYSStreams.Add(LiquidSulfurStream);
            LiquidSulfurStream.Source = hysysCondenser;
            // The liquid sulfur stream has no destination; it is a product stream of the
            // condenser.
            LiquidSulfurStream.Destination = null;
            hysysCondenser.LiquidSulfur = LiquidSulfurStream;
            //Pressure drop or outlet pressure
            if (sulsimCondenser.PressureDropOrOutletPressure.Type == SulsimVariableType.PressureDrop) //PressureDrop
            {
                hysysCondenser.DeltaP = sulsimCondenser.PressureDropOrOutletPressure.Value;
            }
            else
            {
                // Unlike the coalescer, every non-PressureDrop type is taken as an outlet pressure
                // and converted to absolute.
                hysysCondenser.OutletP = sulsimCondenser.ConvertToAbsolutePressure(sulsimCondenser.PressureDropOrOutletPressure.Value);
            }
            //Outlet temperature or temperature drop
            if (sulsimCondenser.OutletTemperatureOrTemperatureDrop.Type == SulsimVariableType.Temperature)
            {
                hysysCondenser.OutletT = sulsimCondenser.OutletTemperatureOrTemperatureDrop.Value;
            }
            else
            {
                // Every non-Temperature type is taken as a temperature drop.
                hysysCondenser.DeltaT = sulsimCondenser.OutletTemperatureOrTemperatureDrop.Value;
            }
            //Percent entrainment
            if (sulsimCondenser.PercentEntrainmentOrMassEntrainment.Type == SulsimVariableType.Percent)
            {
                // The fraction becomes a percentage, e.g. 0.05 becomes 5. Every other type is
                // taken as mass entrainment.
                hysysCondenser.PercentEntrainment = sulsimCondenser.PercentEntrainmentOrMassEntrainment.Value * 100;
            }
            else
            {
                hysysCondenser.MassEntrainment = sulsimCondenser.PercentEntrainmentOrMassEntrainment.Value;
            }
        }
    }
}
