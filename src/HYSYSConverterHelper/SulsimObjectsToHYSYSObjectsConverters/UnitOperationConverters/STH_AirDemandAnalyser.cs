using CommonHelper;
using System.Linq;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;
using SulsimObjects;

namespace HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters.UnitOperationConverters
{
    /// <summary>
    /// Converts an air demand analyser into a HYSYS analyser, links it to the first free reaction
    /// furnace and splices it out of the Sulsim stream chain.
    /// </summary>
    internal class STH_AirDemandAnalyser : ISulsimObjectToHYSYSObjectConverter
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
        public ConversionStatus ConvertSulsimObjectToHYSYSObject(SulsimDataBase sulsimObject, IHYSYSDataRoot hysysDataRoot, out string conversionMessage)
        {
            HYSYSAirDemandAnalyzer hysysADA = new HYSYSAirDemandAnalyzer(sulsimObject.Name);
            AirDemandAnalyzer sulsimADA = sulsimObject as AirDemandAnalyzer;
            // Only the first inlet is used as the sample stream; an analyser with no inlets throws
            // here.
            hysysADA.SampleStream = hysysADA.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimADA.Inlets[0].Name, hysysDataRoot.HYSYSStreams);
            hysysADA.TargetVariableValue = sulsimADA.AirDemandOrOther.Value;
            hysysADA.TargetVaribleType = sulsimADA.AirDemandOrOther.Type;
            // This runs before the downstream rewiring, and it writes the analyser name onto the
            // chosen furnace, so a later analyser cannot claim the same furnace.
            hysysADA.RFName = GetTargetRFName(sulsimObject.SulsimDataRoot, sulsimADA);
            hysysDataRoot.HYSYSUnitOperations.Add(hysysADA);
            // After this call the downstream unit takes the analyser's inlet directly, so later
            // converters see the analyser as a pass-through.
            ResetDownstreamUOConnection(sulsimADA, hysysDataRoot);
            conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_Success, sulsimObject.Name);
            return ConversionStatus.Success;
        }

        /// <summary>
        /// Get the name of the RF object linked to the given ADA.
        /// You will find it by searching in RF objects for one that doesn't have setpoint and has no linked ADA.
        /// </summary>
        private string GetTargetRFName(ISulsimDataRoot sulsimDataRoot, AirDemandAnalyzer ada)
        {
            string result = string.Empty;
            // Thermodynamic furnaces are searched before empirical ones. A match needs an NA
            // controlled variable and no linked analyser. If none match, the result is an empty
            // string.
            SulsimThermodynamicReactionFurnace rf = sulsimDataRoot.SulsimUnitOperations.OfType<SulsimThermodynamicReactionFurnace>()
                .Where(p => p.ControlledAirOrOthers.Type == SulsimVariableType.NA && string.IsNullOrEmpty(p.LinkedADA)).FirstOrDefault();
            if (rf == null)
            {
                //Search in Empirical RF
                SulsimEmpiricalReactionFurnace rfEmpirical = sulsimDataRoot.SulsimUnitOperations.OfType<SulsimEmpiricalReactionFurnace>()
                    .Where(p => p.ControlledAirOrOthers.Type == SulsimVariableType.NA && string.IsNullOrEmpty(p.LinkedADA)).FirstOrDefault();
                if (rfEmpirical != null)
                {
                    // Names are trimmed both when stored and when returned, so comparisons
                    // elsewhere should not depend on surrounding spaces.
                    rfEmpirical.LinkedADA = ada.Name.Trim();
                    return rfEmpirical.Name.Trim();
                }
            }
            else
            {
                rf.LinkedADA = ada.Name.Trim();
                result = rf.Name.Trim();
            }
            return result;
        }

        /// <summary>
        /// Reset downstream UO connection of given ADA to its upstream UO.
        /// If no outlet stream, return.
        /// If has outlet stream
        ///     If the outlet stream connects to another object, remove the inlet coming from ADA
        ///     Add the inlet coming from ADA's upstream UO
        ///     Remove ADA's outlet stream.
        /// </summary>
        private void ResetDownstreamUOConnection(AirDemandAnalyzer ada, IHYSYSDataRoot hysysDataRoot)
        {
            if (ada.Outlets.Count == 0) { return; }
            //Get the outlet object of ADA.
            SulsimStream outlet = ada.Outlets[0];
            SulsimUnitOperationBase target = outlet.Target;
            if (target != null)
            {
                // The name match ignores case, so a target inlet that differs from the outlet only
                // in case is still replaced.
                SulsimStream oriInlet = target.Inlets.Where(p => string.Compare(p.Name, outlet.Name, true) == 0).FirstOrDefault();
                if (oriInlet != null)
                {
                    //Remove the outlet from the target.
                    target.Inlets.Remove(oriInlet);
                    //Add ADA inlet to the target, and remove the outlet from HYSYS streams.
                    target.Inlets.Add(ada.Inlets[0]);
                    // The HYSYS stream for the old outlet is dropped because the downstream unit
                    // now reads the analyser's inlet instead.
                    HYSYSStream removeStream = hysysDataRoot.HYSYSStreams.Where(p => string.Compare(p.Name, oriInlet.Name, true) == 0).FirstOrDefault();
                    if (removeStream != null)
                    {
                        hysysDataRoot.HYSYSStreams.Remove(removeStream);
                    }
                }
            }
        }
    }
}
