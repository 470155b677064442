/*
 * Converts a Sulsim ISUL8 unit into a HYSYS catalytic converter. The inlets are split into an air
 * stream and a gas inlet, and the air stream's HYSYS stream is removed from the data root. The
 * outlet is looked up by name or generated. Then the pressure setting, the reaction and hydrolysis
 * extents, the space velocity or bed volume, and a composition normalised to sum to 100 are
 * copied. Any other object type fails as unsupported and replaces the message.
 */
using CommonHelper;
using System;
using System.Collections.Generic;
using System.Linq;

namespace HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters.UnitOperationConverters
{
    class STH_ISUL8Converter:ISulsimObjectToHYSYSObjectConverter
    {
        public ConversionStatus ConvertSulsimObjectToHYSYSObject(SulsimObjects.SulsimDataBase sulsimObject, HYSYSObjects.IHYSYSDataRoot hysysDataRoot, out string conversionMessage)
        {
            ConversionStatus conversionStatus = ConversionStatus.NotStarted;
            conversionMessage = "";
            if (sulsimObject is SulsimObjects.ISUL8) {
                var isul8 = sulsimObject as SulsimObjects.ISUL8;
                // The builder's return value is not checked, so once the type test passes the
                // status is always Success.
                BuildCatalyticConverter(hysysDataRoot, isul8);

                conversionMessage += "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Success, isul8.Name);
                conversionStatus = ConversionStatus.Success;
            }
            else {
                conversionStatus = ConversionStatus.Failed;
                conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, sulsimObject.Name);
            }

            return conversionStatus;
        }

        private bool BuildCatalyticConverter(HYSYSObjects.IHYSYSDataRoot hysysDataRoot, SulsimObjects.ISUL8 sulsimISUL8) {
            var catalyticConverter = new HYSYSObjects.UnitOperations.HYSYSCatalyticConverter(sulsimISUL8.Name);
            SulsimObjects.SulsimAirStream airStream = null;
            SulsimObjects.SulsimStream inletGas = null;
            GetAirStream(sulsimISUL8, out airStream, out inletGas);

            // The gas inlet is whichever non-air inlet comes last, so the unit needs at least one
            // inlet that is not an air stream.
            catalyticConverter.InletGas = catalyticConverter.GetHYSYSStreamByNameIfNotFoundAddDefault(inletGas.Name, hysysDataRoot.HYSYSStreams);
            catalyticConverter.InletGas.Destination = catalyticConverter;
            if (airStream != null) {
                // The air inlet is not connected to the converter; its HYSYS stream, matched by
                // name, is taken out of the data root's stream list.
                var hysysAirStream = hysysDataRoot.HYSYSStreams.FirstOrDefault(x => x.Name == airStream.Name);
                hysysDataRoot.HYSYSStreams.Remove(hysysAirStream);
            }
            // One outlet is looked up by name, and no outlet yields a generated stream.
            if (sulsimISUL8.Outlets.Count == 1) {
                catalyticConverter.OutletGas = catalyticConverter.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimISUL8.GetOutletStreamName(0), hysysDataRoot.HYSYSStreams);
                catalyticConverter.OutletGas.Source = catalyticConverter;
            }
            else if(sulsimISUL8.Outlets.Count == 0) {
                var emptyOutletGasStream = new HYSYSObjects.HYSYSStream(CommonHelper.NameGenerator.GenerateStreamName());
                emptyOutletGasStream.Source = catalyticConverter;
                catalyticConverter.OutletGas = emptyOutletGasStream;
                hysysDataRoot.HYSYSStreams.Add(emptyOutletGasStream);
            }
            // A Value type is taken as a pressure drop and copied as it is; any other type is read
            // as an outlet pressure and made absolute.
            if (sulsimISUL8.PressureDropOrOutletPressure.Type == SulsimObjects.ValueTypes.Value) {
                catalyticConverter.DeltaP=sulsimISUL8.PressureDropOrOutletPressure.Value;
            }
            else {
                catalyticConverter.OutletGas.Pressure = sulsimISUL8.ConvertToAbsolutePressure(sulsimISUL8.PressureDropOrOutletPressure.Value);
            }
            if (!VariableHelper.IsSulsimDoubleValueEmpty(sulsimISUL8.H2S_SO2_Reaction)) {
                // The three extents are scaled by 100, so 0.9 becomes 90; empty values leave the
                // converter's settings untouched.
                catalyticConverter.H2SSO2Reaction=sulsimISUL8.H2S_SO2_Reaction*100;
            }
            if (!VariableHelper.IsSulsimDoubleValueEmpty(sulsimISUL8.COSHydrolysis)) {
                catalyticConverter.COSHydrolysis=sulsimISUL8.COSHydrolysis*100;
            }
            if (!VariableHelper.IsSulsimDoubleValueEmpty(sulsimISUL8.CS2Hydrolysis)) {
                catalyticConverter.CS2Hydrolysis=sulsimISUL8.CS2Hydrolysis * 100;
            }
            // A Value type sets the space velocity; any other type sets the catalyst bed volume
            // from the same number.
            if (sulsimISUL8.GHSVOrCatalystBedVolume.Type == SulsimObjects.ValueTypes.Value) {
                catalyticConverter.SpaceVelocity=sulsimISUL8.GHSVOrCatalystBedVolume.Value;
            }
            else {
                catalyticConverter.CatalystBedVolume=sulsimISUL8.GHSVOrCatalystBedVolume.Value;
            }
            if (sulsimISUL8.IsCalculated) {
                catalyticConverter.OutletSpecEnabled = true;
            }
            // Empty entries are set to 0 in the Sulsim array itself, and the rest are rescaled to
            // sum to 100. For example, [2, empty, 6] becomes [2, 0, 6], the sum is 8, and the
            // result is [25, 0, 75]; if the sum is 0, all entries stay 0.
            double sum = 0;
            for (int i = 0; i < sulsimISUL8.Compositions.Length; i++) {
                if (!VariableHelper.IsSulsimDoubleValueEmpty(sulsimISUL8.Compositions[i])) {
                    sum += sulsimISUL8.Compositions[i];
                }
                else {
                    sulsimISUL8.Compositions[i]=0;
                }
            }
            if (sum>0) {
                for (int i=0;i<sulsimISUL8.Compositions.Length; i++) {
                    sulsimISUL8.Compositions[i]=sulsimISUL8.Compositions[i] / sum*100;
                }
            }
            catalyticConverter.Compositions = PublicMethods.SetupSulsimCompositionDic(sulsimISUL8.Compositions);

            hysysDataRoot.HYSYSUnitOperations.Add(catalyticConverter);
            



            return true;
        }

        /// <summary>
        /// Each inlet is classified by runtime type. If there are several air streams or several
        /// gas inlets, the last one wins, and either out value stays null when none matches. The
        /// method always returns true.
        /// </summary>
        private bool GetAirStream(SulsimObjects.SulsimUnitOperationBase sulsimUnitOperation, out SulsimObjects.SulsimAirStream airStream, out SulsimObjects.SulsimStream inletGas) {
            airStream = null;
            inletGas = null;
            foreach (var streamObject in sulsimUnitOperation.Inlets) {
                if (streamObject is SulsimObjects.SulsimAirStream) {
                    airStream = streamObject as SulsimObjects.SulsimAirStream;
                }
                else {
                    inletGas = streamObject;
                }
            }

            return true;
        }
    }
}
