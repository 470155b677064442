/*
 * Finds which downstream unit operations of a set of Sulsim outlet streams already exist in the
 * HYSYS data root, matching them by operation name.
 */
using System.Collections.Generic;
using System.Linq;

using SulsimObjects;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;

namespace HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters
{
    public static class STHConverterHelper
    {
        /// <summary>
        /// Returns true if at least one outlet's target is found. The out list holds each match in
        /// outlet order and can repeat an operation that several outlets feed.
        /// </summary>
        public static bool IsOutletObjectExistInHYSYSDataRoot(IList<SulsimStream> outletStreams, IHYSYSDataRoot hysysDataRoot, out IList<HYSYSUnitOperationBase> existedDownStreamHysysUnitoperations)
        {
            bool anyTargetExists = false;

            // ToDictionary throws ArgumentException if two HYSYS operations share a name.
            Dictionary<string, HYSYSUnitOperationBase> existingHysysUnitOperations = hysysDataRoot.HYSYSUnitOperations.ToDictionary(x => x.Name);
            existedDownStreamHysysUnitoperations = new List<HYSYSUnitOperationBase>();
            foreach (var sOutletStream in outletStreams)
            {
                // A stream without a target, such as a final product, gives a null here and is
                // skipped.
                SulsimObjects.SulsimUnitOperationBase sDownstreamOperation = sOutletStream.Target;

                if (sDownstreamOperation != null && existingHysysUnitOperations.TryGetValue(sDownstreamOperation.Name, out HYSYSUnitOperationBase downStreamHysysUnitoperation))
                {
                    anyTargetExists = true;

                    existedDownStreamHysysUnitoperations.Add(downStreamHysysUnitoperation);
                }
            }

            return anyTargetExists;
        }

    }
}
