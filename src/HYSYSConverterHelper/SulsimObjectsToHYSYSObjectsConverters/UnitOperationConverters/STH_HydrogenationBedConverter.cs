/*
 * Converts a source hydrogenation bed into a new HYSYS hydrogenation bed. It copies the pressure
 * spec, the breakthrough compositions and either the space velocity or the bed volume, then wires
 * one inlet and one outlet through the shared HYSYSStreams collection. The unit is added to
 * HYSYSUnitOperations right after it is created, before its fields are filled, so later steps
 * change an object that is already in the list.
 */
using System;

using UtilityHelper = CommonHelper.PublicMethods;
using NameGenerator = CommonHelper.NameGenerator;
using VariableHelper = CommonHelper.VariableHelper;
using SulsimHelper = CommonHelper.SulsimConvertHelper;

using CommonHelper;

namespace HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters.UnitOperationConverters
{
    class STH_HydrogenationBedConverter : ISulsimObjectToHYSYSObjectConverter
    {
        #region public functions

        public ConversionStatus ConvertSulsimObjectToHYSYSObject(SulsimObjects.SulsimDataBase sulsimObject, HYSYSObjects.IHYSYSDataRoot hysysDataRoot, out string conversionMessage)
        {
            ConversionStatus status = ConversionStatus.Failed;

            // The failure text is set first, and on success the success line replaces it.
            conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, sulsimObject.Name);
            SulsimObjects.SulsimHydrogenationBed hydrogenationBed = sulsimObject as SulsimObjects.SulsimHydrogenationBed;

            // Any other object type skips this block and returns Failed with the unsupported-unit
            // message set above.
            if (hydrogenationBed != null)
            {
                HYSYSObjects.UnitOperations.HYSYSHydrogenationBed hydrogenationBed_h = new HYSYSObjects.UnitOperations.HYSYSHydrogenationBed(sulsimObject.Name);

                hysysDataRoot.HYSYSUnitOperations.Add(hydrogenationBed_h);

                // Only PressureDrop is tested. Every other spec type is read as an outlet
                // pressure, converted to absolute and stored in OutletP.
                if (hydrogenationBed.PressureDropOrOutletPressure.Type == CommonHelper.SulsimSpecificationType.PressureDrop)
                {
                    hydrogenationBed_h.DeltaP = hydrogenationBed.PressureDropOrOutletPressure.Value;
                }
                else
                {
                    hydrogenationBed_h.OutletP = sulsimObject.ConvertToAbsolutePressure(hydrogenationBed.PressureDropOrOutletPressure.Value);
                }

                hydrogenationBed_h.Breakthrough = UtilityHelper.SetupSulsimCompositionDic(hydrogenationBed.Compositions);

                // Only GHSV maps to SpaceVelocity. Every other spec type is taken as a catalyst
                // bed volume.
                if (hydrogenationBed.GHSVOrCatalystBedVolume.Type == CommonHelper.SulsimSpecificationType.GHSV)
                {
                    hydrogenationBed_h.SpaceVelocity = hydrogenationBed.GHSVOrCatalystBedVolume.Value;
                }
                else
                {
                    hydrogenationBed_h.BedVolume = hydrogenationBed.GHSVOrCatalystBedVolume.Value;
                }

                // Inlet index 0 is read directly, so the source bed is expected to have at least
                // one inlet. The outlet is matched by the name GetOutletStreamName(0) returns.
                hydrogenationBed_h.InletGas = hydrogenationBed_h.GetHYSYSStreamByNameIfNotFoundAddDefault(hydrogenationBed.Inlets[0].Name, hysysDataRoot.HYSYSStreams);
                hydrogenationBed_h.OutletGas = hydrogenationBed_h.GetHYSYSStreamByNameIfNotFoundAddDefault(hydrogenationBed.GetOutletStreamName(0), hysysDataRoot.HYSYSStreams);

                status = ConversionStatus.Success;
                // The leading line break matches the message format the other unit converters use.
                conversionMessage = "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Success, sulsimObject.Name);
            }

            return status;
        }

        #endregion
    }
}
