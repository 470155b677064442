/*
 * Converts the Sulsim reheater variants into HYSYS objects and registers them in the shared HYSYS
 * data root. The public entry point picks one builder based on the concrete Sulsim type. That
 * builder creates the HYSYS unit operation, wires its streams by name or with generated streams,
 * and then maps the pressure and temperature specs. Specs that HYSYS cannot hold directly become
 * Adjust operations, built by the overloaded AddAdjust helpers and tuned by the
 * SetAdjustConvergenParameters helpers. In the hot gas bypass path, the valve insertion must run
 * before the Adjusts, because the Adjusts read the stream references and the flag it leaves
 * behind.
 */
using CommonHelper;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;
using SulsimObjects;
using System;
using System.Collections.Generic;
using System.Linq;
namespace HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters.UnitOperationConverters
{
    using static CommonHelper.SulsimObjectHelper;

    /// <summary>
    /// Holds no fields. All state lives in the passed data root and in the objects it builds, so
    /// one instance can convert any number of reheaters.
    /// </summary>
    class STH_ReheaterConverter : ISulsimObjectToHYSYSObjectConverter
    {
        /// <summary>
        /// The first matching type test wins. Any Sulsim type not listed here returns Failed with a
        /// not-supported message naming the object.
        /// </summary>
        public ConversionStatus ConvertSulsimObjectToHYSYSObject(SulsimDataBase sulsimObject, IHYSYSDataRoot hysysDataRoot, out string conversionMessage)
        {
            // NotStarted is only a placeholder, because every branch below overwrites it.
            ConversionStatus conversionStatus = ConversionStatus.NotStarted;
            // Cleared here so that builders which append with += start from an empty message.
            conversionMessage = "";
            if (sulsimObject is SulsimIndirectReheater)
            {
                // Each builder gets the message by ref. Most of them assign it outright on both
                // failure and success, so their text replaces what is here.
                conversionStatus = BuildIndirectReheater(sulsimObject as SulsimIndirectReheater, hysysDataRoot, ref conversionMessage);
            }
            else if (sulsimObject is SulsimAcidGasFiredReheater)
            {
                conversionStatus = BuildAcidGasFiredReheater(sulsimObject as SulsimAcidGasFiredReheater, hysysDataRoot, ref conversionMessage);
            }
            else if (sulsimObject is SulsimFuelGasFiredReheater)
            {
                conversionStatus = BuildFuelGasFiredReheater(sulsimObject as SulsimFuelGasFiredReheater, hysysDataRoot, ref conversionMessage);
            }
            else if (sulsimObject is SulsimHotGasBypass)
            {
                conversionStatus = BuildHotGasBypass(sulsimObject as SulsimHotGasBypass, hysysDataRoot, ref conversionMessage);
            }
            else if (sulsimObject is SulsimGasGasExchangerReheater)
            {
                conversionStatus = BuildGasGasExchanger(sulsimObject as SulsimGasGasExchangerReheater, hysysDataRoot, ref conversionMessage);
            }
            else
            {
                // Unsupported types produce no HYSYS objects at all.
                conversionStatus = ConversionStatus.Failed;
                // Since the message was just cleared, the result begins with a line break followed
                // by the not-supported text.
                conversionMessage += "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, sulsimObject.Name);
            }

            return conversionStatus;
        }

        /// <summary>
        /// Maps an indirect reheater to a HYSYS heater with one inlet and one outlet. The heater is
        /// added to the root before any check, so a ComputeTemperature failure still leaves it,
        /// already wired, in the unit operation list. The ComputeTemperature branch checks the
        /// downstream unit and its dew point margin, then falls through to success.
        /// </summary>
        private ConversionStatus BuildIndirectReheater(SulsimIndirectReheater sulsimIndirectReheater, IHYSYSDataRoot hysysDataRoot, ref string conversionMessage)
        {
            HYSYSHeater hysysReheater = new HYSYSHeater(sulsimIndirectReheater.Name);
            hysysDataRoot.HYSYSUnitOperations.Add(hysysReheater);
            // Only the first Sulsim inlet is mapped. It is looked up by name through
            // GetHYSYSStreamByNameIfNotFoundAddDefault, and its Destination is then pointed back
            // at the heater.
            hysysReheater.Inlet = hysysReheater.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimIndirectReheater.Inlets[0].Name, hysysDataRoot.HYSYSStreams);
            hysysReheater.Inlet.Destination = hysysReheater;

            // With no Sulsim outlet, a stream with a generated name is created so the heater still
            // has an outlet. With one or more outlets, only outlet 0 is used.
            if (sulsimIndirectReheater.Outlets.Count == 0)
            {
                HYSYSStream hysysOutlet = new HYSYSStream(NameGenerator.GenerateStreamName());
                hysysOutlet.Source = hysysReheater;
                hysysReheater.Outlet = hysysOutlet;
                hysysDataRoot.HYSYSStreams.Add(hysysOutlet);
            }
            else
            {
                // The outlet is resolved from GetOutletStreamName(0), not from the stream object,
                // and then gets the heater as its Source.
                hysysReheater.Outlet = hysysReheater.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimIndirectReheater.GetOutletStreamName(0), hysysDataRoot.HYSYSStreams);
                hysysReheater.Outlet.Source = hysysReheater;
            }

            // A pressure drop goes to DeltaP. An outlet pressure is first passed through the
            // unit's ConvertToAbsolutePressure and goes to OutletP. Any other Type value sets
            // neither.
            if (sulsimIndirectReheater.PressureDropOrOutletPressure.Type == (int)SulsimPressureDropOrOutletPressureType.PressureDrop)
            {
                hysysReheater.DeltaP = sulsimIndirectReheater.PressureDropOrOutletPressure.Value;
            }
            else if (sulsimIndirectReheater.PressureDropOrOutletPressure.Type == (int)SulsimPressureDropOrOutletPressureType.OutletPressure)
            {
                hysysReheater.OutletP = sulsimIndirectReheater.ConvertToAbsolutePressure(sulsimIndirectReheater.PressureDropOrOutletPressure.Value);
            }

            // An outlet temperature maps to OutletT and a rise maps to DeltaT, both as given.
            if (sulsimIndirectReheater.OutletTemperatureOrTemperatureRise.Type == (int)SulsimOutletTemperatureOrTemperatureRiseType.OutletTemperature)
            {
                hysysReheater.OutletT = sulsimIndirectReheater.OutletTemperatureOrTemperatureRise.Value;
            }
            else if (sulsimIndirectReheater.OutletTemperatureOrTemperatureRise.Type == (int)SulsimOutletTemperatureOrTemperatureRiseType.TemperatureRise)
            {
                hysysReheater.DeltaT = sulsimIndirectReheater.OutletTemperatureOrTemperatureRise.Value;
            }
            else if (sulsimIndirectReheater.OutletTemperatureOrTemperatureRise.Type == (int)SulsimOutletTemperatureOrTemperatureRiseType.ComputeTemperature)
            {
                // ComputeTemperature needs exactly one outlet whose Target can be inspected. This
                // check also rejects the zero-outlet case that received a generated stream above.
                if (sulsimIndirectReheater.Outlets.Count != 1)
                {
                    conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_DownStreamMustBeCatalyticConverterIfComputeTemperatureIsUsed, sulsimIndirectReheater.Name);
                    return ConversionStatus.Failed;
                }

                SulsimStream downStreamOfReheaterSulsimStream = sulsimIndirectReheater.Outlets[0];
                var sulsimCatalyticConverter = downStreamOfReheaterSulsimStream.Target as IOLDewPointMargin;
                // Here the downstream unit only has to implement IOLDewPointMargin. The fired
                // reheater, exchanger and bypass builders instead require a
                // SulsimClausCatalyticConverter.
                if (downStreamOfReheaterSulsimStream.Target != null && downStreamOfReheaterSulsimStream.Target is IOLDewPointMargin)
                {
                    sulsimCatalyticConverter = downStreamOfReheaterSulsimStream.Target as IOLDewPointMargin;
                }
                else
                {

                    conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_DownStreamMustBeCatalyticConverterIsNull, sulsimIndirectReheater.Name);
                    return ConversionStatus.Failed;
                }

                // An unset margin fails the conversion, because the downstream unit would have no
                // target value to meet.
                if (sulsimCatalyticConverter.OLDewPointMargin.IsSulsimDoubleValueEmpty())
                {
                    conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_DownStreamCatalyticConverterOLDewpointMarginMustBeSpecified, sulsimIndirectReheater.Name);
                    return ConversionStatus.Failed;
                }
            }

            // The success text replaces any text already in conversionMessage rather than
            // appending to it.
            conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Success, sulsimIndirectReheater.Name);
            return ConversionStatus.Success;
        }

        /// <summary>
        /// Maps an acid gas fired reheater to a HYSYS fired reheater fed by inlet gas, fuel and
        /// air. Outlet temperature, temperature rise and ComputeTemperature become Adjusts that
        /// vary fuel molar flow, while fuel and air flow specs are written straight onto the
        /// streams. The reheater is added to the root first, so failures after that point leave it
        /// in the list.
        /// </summary>
        private ConversionStatus BuildAcidGasFiredReheater(SulsimAcidGasFiredReheater sulsimAcidGasFiredReheater, IHYSYSDataRoot hysysDataRoot, ref string conversionMessage)
        {
            HYSYSFiredReheater hysysFiredReheater = new HYSYSFiredReheater(sulsimAcidGasFiredReheater.Name);
            hysysDataRoot.HYSYSUnitOperations.Add(hysysFiredReheater);

            SulsimAirStream sulsimAirStream;
            SulsimStream sulsimInletGas, sulsimFuel;

            // Needs exactly three Sulsim inlets, one for each role, as resolved by
            // GetInletStreams.
            bool isInletGetSuccessful = GetInletStreams(sulsimAcidGasFiredReheater, out sulsimAirStream, out sulsimInletGas, out sulsimFuel);

            if (!isInletGetSuccessful)
            {
                // Appends rather than assigns, so any earlier text in the message is kept.
                conversionMessage += string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Error_ConnnectionInfo, sulsimAcidGasFiredReheater.Name);
                return ConversionStatus.Failed;
            }

            // Each role stream is looked up by name and given the reheater as its Destination, so
            // the HYSYS connections follow the Sulsim ones.
            hysysFiredReheater.InletGas = hysysFiredReheater.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimInletGas.Name, hysysDataRoot.HYSYSStreams);
            hysysFiredReheater.InletGas.Destination = hysysFiredReheater;

            hysysFiredReheater.Fuel = hysysFiredReheater.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimFuel.Name, hysysDataRoot.HYSYSStreams);
            hysysFiredReheater.Fuel.Destination = hysysFiredReheater;

            hysysFiredReheater.Air = hysysFiredReheater.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimAirStream.Name, hysysDataRoot.HYSYSStreams);
            hysysFiredReheater.Air.Destination = hysysFiredReheater;
            
            // Exactly one outlet is reused by name and zero outlets gets a generated stream. Any
            // other count is a connection error.
            if (sulsimAcidGasFiredReheater.Outlets.Count == 1)
            {
                hysysFiredReheater.OutletGas = hysysFiredReheater.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimAcidGasFiredReheater.GetOutletStreamName(0), hysysDataRoot.HYSYSStreams);
            }
            else if (sulsimAcidGasFiredReheater.Outlets.Count == 0)
            {
                HYSYSStream hysysOutletGas = new HYSYSStream(NameGenerator.GenerateStreamName());
                hysysFiredReheater.OutletGas = hysysOutletGas;
                hysysOutletGas.Source = hysysFiredReheater;
                hysysDataRoot.HYSYSStreams.Add(hysysOutletGas);
            }
            else
            {
                conversionMessage += string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Error_ConnnectionInfo, sulsimAcidGasFiredReheater.Name);
                return ConversionStatus.Failed;
            }

            // An outlet pressure is written onto the OutletGas stream. This differs from the
            // indirect heater, which holds it in its own OutletP.
            if (sulsimAcidGasFiredReheater.PressureDropOrOutletPressure.Type == (int)SulsimPressureDropOrOutletPressureType.PressureDrop)
            {
                hysysFiredReheater.DeltaP = sulsimAcidGasFiredReheater.PressureDropOrOutletPressure.Value;
            }
            else if (sulsimAcidGasFiredReheater.PressureDropOrOutletPressure.Type == (int)SulsimPressureDropOrOutletPressureType.OutletPressure)
            {
                hysysFiredReheater.OutletGas.Pressure = sulsimAcidGasFiredReheater.ConvertToAbsolutePressure(sulsimAcidGasFiredReheater.PressureDropOrOutletPressure.Value);
            }

            // Outlet temperature and temperature rise are both met by varying fuel molar flow, so
            // the solver searches for the fuel rate that reaches the temperature.
            if (sulsimAcidGasFiredReheater.OutletTemperatureOrOthers.Type == (int)SulsimOutletTemperatureOrOthersType.OutletTemperature)
            {
                AddAdjustForOutletTemperature(hysysFiredReheater, sulsimAcidGasFiredReheater.OutletTemperatureOrOthers.Value, hysysDataRoot);
            }
            else if (sulsimAcidGasFiredReheater.OutletTemperatureOrOthers.Type == (int)SulsimOutletTemperatureOrOthersType.TemperatureRise)
            {
                AddAdjustForTemperatureRise(hysysFiredReheater, sulsimAcidGasFiredReheater.OutletTemperatureOrOthers.Value, hysysDataRoot);
            }
            else if (sulsimAcidGasFiredReheater.OutletTemperatureOrOthers.Type == (int)SulsimOutletTemperatureOrOthersType.ComputeTemperature)
            {
                // The same downstream checks as the indirect reheater apply, and exactly one
                // outlet is required.
                if (sulsimAcidGasFiredReheater.Outlets.Count != 1)
                {
                    conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_DownStreamMustBeCatalyticConverterIfComputeTemperatureIsUsed, sulsimAcidGasFiredReheater.Name);
                    return ConversionStatus.Failed;
                }

                SulsimStream downStreamOfReheaterSulsimStream = sulsimAcidGasFiredReheater.Outlets[0];
                string downStreamCatalyticConverterName = string.Empty;
                SulsimClausCatalyticConverter sulsimCatalyticConverter;
                // The Target must be a SulsimClausCatalyticConverter. Its name becomes the
                // Adjust's target object, and its OLDewPointMargin becomes the target value.
                if (downStreamOfReheaterSulsimStream.Target != null && downStreamOfReheaterSulsimStream.Target is SulsimClausCatalyticConverter)
                {
                    downStreamCatalyticConverterName = downStreamOfReheaterSulsimStream.Target.Name;
                    sulsimCatalyticConverter = downStreamOfReheaterSulsimStream.Target as SulsimClausCatalyticConverter;
                }
                else
                {

                    conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_DownStreamMustBeCatalyticConverterIsNull, sulsimAcidGasFiredReheater.Name);
                    return ConversionStatus.Failed;
                }

                if (sulsimCatalyticConverter.OLDewPointMargin.IsSulsimDoubleValueEmpty())
                {
                    conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_DownStreamCatalyticConverterOLDewpointMarginMustBeSpecified, sulsimAcidGasFiredReheater.Name);
                    return ConversionStatus.Failed;
                }

                // The Adjust varies fuel molar flow until the converter's Outlet Dewpoint Margin
                // equals OLDewPointMargin.
                AddAdjustForComputeTemperature(hysysFiredReheater, downStreamCatalyticConverterName, sulsimCatalyticConverter.OLDewPointMargin, hysysDataRoot);
            }
            else if (sulsimAcidGasFiredReheater.OutletTemperatureOrOthers.Type == (int)SulsimOutletTemperatureOrOthersType.FuelStreamMolarFlow)
            {
                // Fuel flow specs fix the flow directly, with no Adjust. Molar and mass values go
                // to different stream properties.
                hysysFiredReheater.Fuel.MolarFlow = sulsimAcidGasFiredReheater.OutletTemperatureOrOthers.Value;
            }
            else if (sulsimAcidGasFiredReheater.OutletTemperatureOrOthers.Type == (int)SulsimOutletTemperatureOrOthersType.FuelStreamMassFlow)
            {
                hysysFiredReheater.Fuel.MassFlow = sulsimAcidGasFiredReheater.OutletTemperatureOrOthers.Value;
            }

            // Stoichiometry is multiplied by 100 before it is stored, so a Sulsim value of 0.95
            // becomes 95. Air flow specs instead fix the air stream's molar or mass flow.
            if (sulsimAcidGasFiredReheater.BurnStoichiometryOrOthers.Type == (int)SulsimBurnStoichiometryOrOthersType.BurnStoichemetry)
            {
                hysysFiredReheater.BurnStoichiometry = sulsimAcidGasFiredReheater.BurnStoichiometryOrOthers.Value * 100;
            }
            else if (sulsimAcidGasFiredReheater.BurnStoichiometryOrOthers.Type == (int)SulsimBurnStoichiometryOrOthersType.AirStreamMolarFlow)
            {
                hysysFiredReheater.Air.MolarFlow = sulsimAcidGasFiredReheater.BurnStoichiometryOrOthers.Value;
            }
            else if (sulsimAcidGasFiredReheater.BurnStoichiometryOrOthers.Type == (int)SulsimBurnStoichiometryOrOthersType.AirStreamMassFlow)
            {
                hysysFiredReheater.Air.MassFlow = sulsimAcidGasFiredReheater.BurnStoichiometryOrOthers.Value;
            }

            // BurnType is set on every success path, independent of the specs above.
            hysysFiredReheater.BurnType = GetFiredReheaterBurnType(sulsimAcidGasFiredReheater.BurnType);
            conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Success, sulsimAcidGasFiredReheater.Name);
            return ConversionStatus.Success;
        }

        /// <summary>
        /// Uses the same wiring and spec mapping as the acid gas builder, with two differences. An
        /// outlet temperature is written directly onto OutletGas.Temperature instead of through an
        /// Adjust. A false result from the temperature-rise helper appends error text without
        /// returning Failed.
        /// </summary>
        private ConversionStatus BuildFuelGasFiredReheater(SulsimFuelGasFiredReheater sulsimFuelGasFiredReheater, IHYSYSDataRoot hysysDataRoot, ref string conversionMessage)
        {
            HYSYSFiredReheater hysysFiredReheater = new HYSYSFiredReheater(sulsimFuelGasFiredReheater.Name);
            hysysDataRoot.HYSYSUnitOperations.Add(hysysFiredReheater);


            SulsimAirStream sulsimAirStream;
            SulsimStream sulsimInletGas, sulsimFuel;

            // Same three-inlet rule as the acid gas builder: air by type, Normal pipe as the gas,
            // and Fuel or ByPass pipe as the fuel.
            bool isInletGetSuccessful = GetInletStreams(sulsimFuelGasFiredReheater, out sulsimAirStream, out sulsimInletGas, out sulsimFuel);

            if (!isInletGetSuccessful)
            {
                conversionMessage += string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Error_ConnnectionInfo, sulsimFuelGasFiredReheater.Name);
                return ConversionStatus.Failed;
            }

            hysysFiredReheater.InletGas = hysysFiredReheater.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimInletGas.Name, hysysDataRoot.HYSYSStreams);
            hysysFiredReheater.InletGas.Destination = hysysFiredReheater;

            hysysFiredReheater.Fuel = hysysFiredReheater.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimFuel.Name, hysysDataRoot.HYSYSStreams);
            hysysFiredReheater.Fuel.Destination = hysysFiredReheater;

            hysysFiredReheater.Air = hysysFiredReheater.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimAirStream.Name, hysysDataRoot.HYSYSStreams);
            hysysFiredReheater.Air.Destination = hysysFiredReheater;
            
            // Outlet handling matches the acid gas builder. Only the generated outlet gets the
            // reheater set as its Source.
            if (sulsimFuelGasFiredReheater.Outlets.Count == 1)
            {
                hysysFiredReheater.OutletGas = hysysFiredReheater.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimFuelGasFiredReheater.GetOutletStreamName(0), hysysDataRoot.HYSYSStreams);
            }
            else if (sulsimFuelGasFiredReheater.Outlets.Count == 0)
            {
                HYSYSStream hysysOutletGas = new HYSYSStream(NameGenerator.GenerateStreamName());
                hysysFiredReheater.OutletGas = hysysOutletGas;
                hysysOutletGas.Source = hysysFiredReheater;
                hysysDataRoot.HYSYSStreams.Add(hysysOutletGas);
            }
            else
            {
                conversionMessage += string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Error_ConnnectionInfo, sulsimFuelGasFiredReheater.Name);
                return ConversionStatus.Failed;
            }

            // An outlet pressure goes on the outlet gas stream after ConvertToAbsolutePressure,
            // and a drop goes on the reheater's DeltaP.
            if (sulsimFuelGasFiredReheater.PressureDropOrOutletPressure.Type == (int)SulsimPressureDropOrOutletPressureType.PressureDrop)
            {
                hysysFiredReheater.DeltaP = sulsimFuelGasFiredReheater.PressureDropOrOutletPressure.Value;
            }
            else if (sulsimFuelGasFiredReheater.PressureDropOrOutletPressure.Type == (int)SulsimPressureDropOrOutletPressureType.OutletPressure)
            {
                hysysFiredReheater.OutletGas.Pressure = sulsimFuelGasFiredReheater.ConvertToAbsolutePressure(sulsimFuelGasFiredReheater.PressureDropOrOutletPressure.Value);
            }

            if (sulsimFuelGasFiredReheater.OutletTemperatureOrOthers.Type == (int)SulsimOutletTemperatureOrOthersType.OutletTemperature)
            {
                // Set directly on the stream. The acid gas builder reaches the same spec through
                // an Adjust on fuel flow.
                hysysFiredReheater.OutletGas.Temperature = sulsimFuelGasFiredReheater.OutletTemperatureOrOthers.Value;
            }
            else if (sulsimFuelGasFiredReheater.OutletTemperatureOrOthers.Type == (int)SulsimOutletTemperatureOrOthersType.TemperatureRise)
            {
                // AddAdjustForTemperatureRise returns true on every path, so this error text is
                // appended only if that changes.
                bool isAddAdjustSuccess = AddAdjustForTemperatureRise(hysysFiredReheater, sulsimFuelGasFiredReheater.OutletTemperatureOrOthers.Value, hysysDataRoot);
                if (!isAddAdjustSuccess)
                {
                    conversionMessage += string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Error_AddAdjustForTemperatureRiseFailed, hysysFiredReheater.Name);
                }
            }
            else if (sulsimFuelGasFiredReheater.OutletTemperatureOrOthers.Type == (int)SulsimOutletTemperatureOrOthersType.ComputeTemperature)
            {
                // Applies the same downstream converter checks and margin Adjust as the acid gas
                // builder's ComputeTemperature branch.
                if (sulsimFuelGasFiredReheater.Outlets.Count != 1)
                {
                    conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_DownStreamMustBeCatalyticConverterIfComputeTemperatureIsUsed, sulsimFuelGasFiredReheater.Name);
                    return ConversionStatus.Failed;
                }

                SulsimStream downStreamOfReheaterSulsimStream = sulsimFuelGasFiredReheater.Outlets[0];
                string downStreamCatalyticConverterName = string.Empty;
                SulsimClausCatalyticConverter sulsimCatalyticConverter;
                if (downStreamOfReheaterSulsimStream.Target != null && downStreamOfReheaterSulsimStream.Target is SulsimClausCatalyticConverter)
                {
                    downStreamCatalyticConverterName = downStreamOfReheaterSulsimStream.Target.Name;
                    sulsimCatalyticConverter = downStreamOfReheaterSulsimStream.Target as SulsimClausCatalyticConverter;
                }
                else
                {

                    conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_DownStreamMustBeCatalyticConverterIsNull, sulsimFuelGasFiredReheater.Name);
                    return ConversionStatus.Failed;
                }

                if (sulsimCatalyticConverter.OLDewPointMargin.IsSulsimDoubleValueEmpty())
                {
                    conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_DownStreamCatalyticConverterOLDewpointMarginMustBeSpecified, sulsimFuelGasFiredReheater.Name);
                    return ConversionStatus.Failed;
                }

                AddAdjustForComputeTemperature(hysysFiredReheater, downStreamCatalyticConverterName, sulsimCatalyticConverter.OLDewPointMargin, hysysDataRoot);
            }
            else if (sulsimFuelGasFiredReheater.OutletTemperatureOrOthers.Type == (int)SulsimOutletTemperatureOrOthersType.FuelStreamMolarFlow)
            {
                hysysFiredReheater.Fuel.MolarFlow = sulsimFuelGasFiredReheater.OutletTemperatureOrOthers.Value;
            }
            else if (sulsimFuelGasFiredReheater.OutletTemperatureOrOthers.Type == (int)SulsimOutletTemperatureOrOthersType.FuelStreamMassFlow)
            {
                hysysFiredReheater.Fuel.MassFlow = sulsimFuelGasFiredReheater.OutletTemperatureOrOthers.Value;
            }

            // Stoichiometry is scaled by 100 as in the acid gas builder, so 1.1 becomes 110.
            if (sulsimFuelGasFiredReheater.BurnStoichiometryOrOthers.Type == (int)SulsimBurnStoichiometryOrOthersType.BurnStoichemetry)
            {
                hysysFiredReheater.BurnStoichiometry = sulsimFuelGasFiredReheater.BurnStoichiometryOrOthers.Value * 100;
            }
            else if (sulsimFuelGasFiredReheater.BurnStoichiometryOrOthers.Type == (int)SulsimBurnStoichiometryOrOthersType.AirStreamMolarFlow)
            {
                hysysFiredReheater.Air.MolarFlow = sulsimFuelGasFiredReheater.BurnStoichiometryOrOthers.Value;
            }
            else if (sulsimFuelGasFiredReheater.BurnStoichiometryOrOthers.Type == (int)SulsimBurnStoichiometryOrOthersType.AirStreamMassFlow)
            {
                hysysFiredReheater.Air.MassFlow = sulsimFuelGasFiredReheater.BurnStoichiometryOrOthers.Value;
            }

            hysysFiredReheater.BurnType = GetFiredReheaterBurnType(sulsimFuelGasFiredReheater.BurnType);
            conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Success, sulsimFuelGasFiredReheater.Name);
            return ConversionStatus.Success;
        }

        /// <summary>
        /// Builds one HYSYS heat exchanger from the Sulsim reheater, mapped to the shell side, and
        /// its related side B, mapped to the tube side. All connection checks run before or during
        /// wiring, and the exchanger is added to the unit operation list only at the very end. A
        /// failed conversion therefore leaves no exchanger there, though streams looked up along
        /// the way may already be in the stream list.
        /// </summary>
        private ConversionStatus BuildGasGasExchanger(SulsimGasGasExchangerReheater sulsimGasGasExchangerReheater, IHYSYSDataRoot hysysDataRoot, ref string conversionMessage)
        {
            // Side B is a separate Sulsim object reached through this reference. Without it, the
            // tube side cannot be built.
            var gasGasExchangerSideB = sulsimGasGasExchangerReheater.RelatedGasGasExchangerSideB;
            if (gasGasExchangerSideB == null)
            {
                conversionMessage += string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Error_ConnnectionInfo, sulsimGasGasExchangerReheater.Name);
                return ConversionStatus.Failed;
            }

            // Side B must have exactly one inlet and the reheater exactly two. The loop further
            // down takes the first reheater inlet not sourced from a side B unit as the shell
            // feed.
            if (gasGasExchangerSideB.Inlets.Count != 1 || sulsimGasGasExchangerReheater.Inlets.Count != 2)
            {
                conversionMessage += string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Error_ConnnectionInfo, sulsimGasGasExchangerReheater.Name);
                return ConversionStatus.Failed;
            }

            HYSYSHeatExchanger hysysGasGasExchanger = new HYSYSHeatExchanger(sulsimGasGasExchangerReheater.Name);
            // The tube side takes side B's only inlet, found by name, with the exchanger as its
            // Destination.
            var tubeSideInlet = hysysGasGasExchanger.GetHYSYSStreamByNameIfNotFoundAddDefault(gasGasExchangerSideB.Inlets[0].Name, hysysDataRoot.HYSYSStreams);
            hysysGasGasExchanger.TubeSideInlet = tubeSideInlet;
            tubeSideInlet.Destination = hysysGasGasExchanger;

            // The tube outlet is the first Normal-type outlet of side B. If none exists,
            // TubeSideOutlet stays null, and only the hot-side outlet pressure branch checks for
            // that.
            foreach (var outlet in gasGasExchangerSideB.Outlets)
            {
                if (outlet.SulsimPipeType == SulsimPipeType.Normal)
                {
                    var tubeSideOutlet = hysysGasGasExchanger.GetHYSYSStreamByNameIfNotFoundAddDefault(outlet.Name, hysysDataRoot.HYSYSStreams);
                    hysysGasGasExchanger.TubeSideOutlet = tubeSideOutlet;
                    tubeSideOutlet.Source = hysysGasGasExchanger;
                    break;
                }
            }

            foreach (var inlet in sulsimGasGasExchangerReheater.Inlets)
            {
                // The is test binds tighter than ==, so this reads as "not sourced from side B".
                // An inlet with a null Source also qualifies. If both inlets come from side B,
                // ShellSideInlet stays unset.
                if (inlet.Source is SulsimGasGasExchangerSideB == false)
                {
                    var shellSideInlet = hysysGasGasExchanger.GetHYSYSStreamByNameIfNotFoundAddDefault(inlet.Name, hysysDataRoot.HYSYSStreams);
                    hysysGasGasExchanger.ShellSideInlet = shellSideInlet;
                    shellSideInlet.Destination = hysysGasGasExchanger;
                    break;
                }
            }

            // Zero outlets get a generated shell outlet, exactly one is reused by name, and more
            // than one fails.
            if (sulsimGasGasExchangerReheater.Outlets.Count == 0)
            {
                HYSYSStream hysysOutlet = new HYSYSStream(NameGenerator.GenerateStreamName());
                hysysGasGasExchanger.ShellSideOutlet = hysysOutlet;
                hysysOutlet.Source = hysysGasGasExchanger;
                hysysDataRoot.HYSYSStreams.Add(hysysOutlet);
            }
            else if (sulsimGasGasExchangerReheater.Outlets.Count == 1)
            {
                var shellSideOutlet = hysysGasGasExchanger.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimGasGasExchangerReheater.Outlets[0].Name, hysysDataRoot.HYSYSStreams);
                hysysGasGasExchanger.ShellSideOutlet = shellSideOutlet;
                shellSideOutlet.Source = hysysGasGasExchanger;
            }
            else
            {
                // Assigns with a leading line break, which replaces any earlier message text.
                conversionMessage = "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Error_ConnnectionInfo, hysysGasGasExchanger.Name);
                return ConversionStatus.Failed;
            }

            // Searches the whole Sulsim flowsheet, not just this unit, for the first stream whose
            // source unit type code is 34 and whose target unit type code is 25. It then drops the
            // HYSYS stream with the same name from the stream list.
            var unwantedSulsimStream = sulsimGasGasExchangerReheater.SulsimDataRoot.SulsimStreams.FirstOrDefault(x => x.Source != null && x.Target != null && x.Source.SulsimUnitOpType == 34 && x.Target.SulsimUnitOpType == 25);
            if (unwantedSulsimStream != null)
            {
                var hysysStream = hysysDataRoot.HYSYSStreams.FirstOrDefault(x => x.Name == unwantedSulsimStream.Name);
                hysysDataRoot.HYSYSStreams.Remove(hysysStream);
            }

            // Cold-side specs go to the shell side. A drop goes to ShellSideDeltaP, and an outlet
            // pressure goes onto the shell outlet stream after ConvertToAbsolutePressure.
            if (sulsimGasGasExchangerReheater.ColdSidePressureDropOrOutletPressure.Type == (int)SulsimPressureDropOrOutletPressureType.PressureDrop)
            {
                hysysGasGasExchanger.ShellSideDeltaP = sulsimGasGasExchangerReheater.ColdSidePressureDropOrOutletPressure.Value;
            }
            else if (sulsimGasGasExchangerReheater.ColdSidePressureDropOrOutletPressure.Type == (int)SulsimPressureDropOrOutletPressureType.OutletPressure)
            {
                hysysGasGasExchanger.ShellSideOutlet.Pressure = sulsimGasGasExchangerReheater.ConvertToAbsolutePressure(sulsimGasGasExchangerReheater.ColdSidePressureDropOrOutletPressure.Value);
            }

            // An outlet temperature goes on the shell outlet stream, and a rise goes to
            // ShellSideDeltaT.
            if (sulsimGasGasExchangerReheater.ColdSideOutletTemperatureOrOthers.Type == (int)SulsimOutletTemperatureOrOthersType.OutletTemperature)
            {
                hysysGasGasExchanger.ShellSideOutlet.Temperature = sulsimGasGasExchangerReheater.ColdSideOutletTemperatureOrOthers.Value;
            }
            else if (sulsimGasGasExchangerReheater.ColdSideOutletTemperatureOrOthers.Type == (int)SulsimOutletTemperatureOrOthersType.TemperatureRise)
            {
                hysysGasGasExchanger.ShellSideDeltaT = sulsimGasGasExchangerReheater.ColdSideOutletTemperatureOrOthers.Value;
            }
            else if (sulsimGasGasExchangerReheater.ColdSideOutletTemperatureOrOthers.Type == (int)SulsimOutletTemperatureOrOthersType.ComputeTemperature)
            {
                // ComputeTemperature is checked for one outlet, a SulsimClausCatalyticConverter
                // target and a set margin. If all pass, the method continues with the hot-side
                // specs.
                if (sulsimGasGasExchangerReheater.Outlets.Count != 1)
                {
                    conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_DownStreamMustBeCatalyticConverterIfComputeTemperatureIsUsed, sulsimGasGasExchangerReheater.Name);
                    return ConversionStatus.Failed;
                }

                SulsimStream downStreamOfReheaterSulsimStream = sulsimGasGasExchangerReheater.Outlets[0];
                string downStreamCatalyticConverterName = string.Empty;
                SulsimClausCatalyticConverter sulsimCatalyticConverter;
                if (downStreamOfReheaterSulsimStream.Target != null && downStreamOfReheaterSulsimStream.Target is SulsimClausCatalyticConverter)
                {
                    downStreamCatalyticConverterName = downStreamOfReheaterSulsimStream.Target.Name;
                    sulsimCatalyticConverter = downStreamOfReheaterSulsimStream.Target as SulsimClausCatalyticConverter;
                }
                else
                {

                    conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_DownStreamMustBeCatalyticConverterIsNull, sulsimGasGasExchangerReheater.Name);
                    return ConversionStatus.Failed;
                }

                if (sulsimCatalyticConverter.OLDewPointMargin.IsSulsimDoubleValueEmpty())
                {
                    conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_DownStreamCatalyticConverterOLDewpointMarginMustBeSpecified, sulsimGasGasExchangerReheater.Name);
                    return ConversionStatus.Failed;
                }
            }


            // Hot-side specs go to the tube side. A drop goes to TubeSideDeltaP, and an outlet
            // pressure goes onto the tube outlet stream.
            if (sulsimGasGasExchangerReheater.HotSidePressureDropOrOutletPressure.Type == (int)SulsimPressureDropOrOutletPressureType.PressureDrop)
            {
                hysysGasGasExchanger.TubeSideDeltaP = sulsimGasGasExchangerReheater.HotSidePressureDropOrOutletPressure.Value;
            }
            else if (sulsimGasGasExchangerReheater.HotSidePressureDropOrOutletPressure.Type == (int)SulsimPressureDropOrOutletPressureType.OutletPressure)
            {
                // The hot-side outlet pressure goes on the tube-side outlet, so side B needs a Normal
                // outlet.
                if (hysysGasGasExchanger.TubeSideOutlet == null)
                {
                    conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Error_ConnnectionInfo, sulsimGasGasExchangerReheater.Name);
                    return ConversionStatus.Failed;
                }

                // The pressure is converted by the reheater's own ConvertToAbsolutePressure, even
                // though it belongs to the hot side.
                hysysGasGasExchanger.TubeSideOutlet.Pressure = sulsimGasGasExchangerReheater.ConvertToAbsolutePressure(sulsimGasGasExchangerReheater.HotSidePressureDropOrOutletPressure.Value);
            }

            // Added last, after every check has passed.
            hysysDataRoot.HYSYSUnitOperations.Add(hysysGasGasExchanger);

            conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Success, sulsimGasGasExchangerReheater.Name);
            return ConversionStatus.Success;
        }

        /// <summary>
        /// Models a hot gas bypass as a HYSYS mixer joining the main feed and a bypass feed.
        /// Pressure specs insert valves on both feeds through AddValveToMixerFeeds. Temperature
        /// specs become Adjusts that vary bypass molar flow, and bypass flow specs are written
        /// directly onto the bypass stream. The mixer is added to the root before any check.
        /// </summary>
        private ConversionStatus BuildHotGasBypass(SulsimHotGasBypass sulsimHotGasBypass, IHYSYSDataRoot hysysDataRoot, ref string conversionMessage)
        {
            conversionMessage = "";
            HYSYSMixerForHotGasBypass hysysHotGasMixer = new HYSYSMixerForHotGasBypass(sulsimHotGasBypass.Name);
            hysysDataRoot.HYSYSUnitOperations.Add(hysysHotGasMixer);
            // Each ByPass-type inlet becomes ByPassStream and every other inlet becomes Inlet.
            // When there are several of one kind, the last one wins. Neither stream gets its
            // Destination set at this step.
            foreach (var inlet in sulsimHotGasBypass.Inlets)
            {
                if (inlet.SulsimPipeType == SulsimPipeType.ByPass)
                {
                    hysysHotGasMixer.ByPassStream = hysysHotGasMixer.GetHYSYSStreamByNameIfNotFoundAddDefault(inlet.Name, hysysDataRoot.HYSYSStreams);
                }
                else
                {
                    hysysHotGasMixer.Inlet = hysysHotGasMixer.GetHYSYSStreamByNameIfNotFoundAddDefault(inlet.Name, hysysDataRoot.HYSYSStreams);
                }
            }

            // Exactly one outlet is reused by name. Zero or several outlets fall through to a
            // single generated stream.
            if (sulsimHotGasBypass.Outlets.Count == 1)
            {
                hysysHotGasMixer.Outlet = hysysHotGasMixer.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimHotGasBypass.GetOutletStreamName(0), hysysDataRoot.HYSYSStreams);                
            }
            else
            {
                HYSYSStream hysysOutletGas = new HYSYSStream(NameGenerator.GenerateStreamName());
                hysysDataRoot.HYSYSStreams.Add(hysysOutletGas);
                hysysHotGasMixer.Outlet = hysysOutletGas;
            }

            // Any pressure spec inserts valves on both feeds, so it needs a bypass inlet. After
            // that, ByPassStream is the valve outlet and PreviousBypassStream is the stream the
            // user connected. Later steps depend on this swap.
            if (hysysHotGasMixer.ByPassStream == null && (sulsimHotGasBypass.PressureDropOrOutletPressure.Type == (int)SulsimPressureDropOrOutletPressureType.PressureDrop || sulsimHotGasBypass.PressureDropOrOutletPressure.Type == (int)SulsimPressureDropOrOutletPressureType.OutletPressure))
            {
                conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Error_ConnnectionInfo, sulsimHotGasBypass.Name);
                return ConversionStatus.Failed;
            }

            // A pressure drop is stored on the mixer before the valves are added, so
            // AddValveToMixerFeeds copies it onto the main feed's valve. An outlet pressure goes
            // on the mixer outlet and leaves both valves without a DeltaP.
            switch (sulsimHotGasBypass.PressureDropOrOutletPressure.Type)
            {
                case (int)SulsimPressureDropOrOutletPressureType.PressureDrop:
                    hysysHotGasMixer.DeltaP = sulsimHotGasBypass.PressureDropOrOutletPressure.Value;
                    AddValveToMixerFeeds(hysysHotGasMixer, hysysDataRoot);
                    break;
                case (int)SulsimPressureDropOrOutletPressureType.OutletPressure:
                    hysysHotGasMixer.Outlet.Pressure = sulsimHotGasBypass.ConvertToAbsolutePressure(sulsimHotGasBypass.PressureDropOrOutletPressure.Value);
                    AddValveToMixerFeeds(hysysHotGasMixer, hysysDataRoot);
                    break;
                default:
                    break;
            }

            // With no pressure spec, no valves exist and PreviousBypassStream is not set by this
            // class. The Adjusts below then act on the bypass stream itself.
            switch (sulsimHotGasBypass.OutletTemperatureOrOthers.Type)
            {
                case (int)SulsimOutletTemperatureOrOthersType.OutletTemperature:
                    // OutletT is stored on the mixer, and its value becomes the Adjust target. The
                    // Adjust varies bypass molar flow until the mixer outlet reaches that
                    // temperature.
                    hysysHotGasMixer.OutletT = sulsimHotGasBypass.OutletTemperatureOrOthers.Value;
                    AddAdjustForOutletTemperature(hysysHotGasMixer, hysysHotGasMixer.OutletT.Value, hysysDataRoot);
                    break;
                case (int)SulsimOutletTemperatureOrOthersType.TemperatureRise:
                    // DeltaT is stored on the mixer and passed as the offset of a matching-value
                    // Adjust, measured from the mixer's Inlet stream.
                    hysysHotGasMixer.DeltaT = sulsimHotGasBypass.OutletTemperatureOrOthers.Value;
                    AddAdjustForTemperatureRise(hysysHotGasMixer, hysysHotGasMixer.DeltaT.Value, hysysDataRoot);
                    break;

                case (int)SulsimOutletTemperatureOrOthersType.ComputeTemperature:

                    if (hysysHotGasMixer.ByPassStream != null) //Hot gas bypass allows computing temperature only if bypass stream is attached.
                    {
                        // Uses the same one-outlet and SulsimClausCatalyticConverter checks as the
                        // fired reheater builders.
                        if (sulsimHotGasBypass.Outlets.Count != 1)
                        {
                            conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_DownStreamMustBeCatalyticConverterIfComputeTemperatureIsUsed, sulsimHotGasBypass.Name);
                            return ConversionStatus.Failed;
                        }

                        SulsimStream downStreamOfHotGasByPassSulsimStream = sulsimHotGasBypass.Outlets[0];
                        string downStreamCatalyticConverterName = string.Empty;
                        SulsimClausCatalyticConverter sulsimCatalyticConverter;
                        if (downStreamOfHotGasByPassSulsimStream.Target != null && downStreamOfHotGasByPassSulsimStream.Target is SulsimClausCatalyticConverter)
                        {
                            downStreamCatalyticConverterName = downStreamOfHotGasByPassSulsimStream.Target.Name;
                            sulsimCatalyticConverter = downStreamOfHotGasByPassSulsimStream.Target as SulsimClausCatalyticConverter;
                        }
                        else
                        {
                            conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_DownStreamMustBeCatalyticConverterIsNull, sulsimHotGasBypass.Name);
                            return ConversionStatus.Failed;
                        }


                        if (sulsimCatalyticConverter.OLDewPointMargin.IsSulsimDoubleValueEmpty())
                        {
                            conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_DownStreamCatalyticConverterOLDewpointMarginMustBeSpecified, sulsimHotGasBypass.Name);
                            return ConversionStatus.Failed;
                        }
                        // Varies bypass flow until the downstream converter's margin reaches
                        // OLDewPointMargin. Without a bypass stream, this whole branch is skipped
                        // and the method still reports success.
                        AddAdjustForComputeTemperature(hysysHotGasMixer, downStreamCatalyticConverterName, sulsimCatalyticConverter.OLDewPointMargin, hysysDataRoot);
                    }

                    break;
                case (int)SulsimOutletTemperatureOrOthersType.BypassStreamMolarFlow:
                    // Once valves are added, the flow spec goes on the original bypass stream
                    // upstream of its valve, not on the valve outlet now held in ByPassStream.
                    if (hysysHotGasMixer.IsValveAddedForBypassStream)
                    {
                        hysysHotGasMixer.PreviousBypassStream.MolarFlow = sulsimHotGasBypass.OutletTemperatureOrOthers.Value;
                    }
                    else
                    {
                        hysysHotGasMixer.ByPassStream.MolarFlow = sulsimHotGasBypass.OutletTemperatureOrOthers.Value;
                    }
                    break;
                case (int)SulsimOutletTemperatureOrOthersType.BypassStreamMassFlow:
                    // Mass flow follows the same valve-dependent choice of stream as the molar
                    // case above.
                    if (hysysHotGasMixer.IsValveAddedForBypassStream)
                    {
                        hysysHotGasMixer.PreviousBypassStream.MassFlow = sulsimHotGasBypass.OutletTemperatureOrOthers.Value;
                    }
                    else
                    {
                        hysysHotGasMixer.ByPassStream.MassFlow = sulsimHotGasBypass.OutletTemperatureOrOthers.Value;
                    }
                    break;
                default:
                    break;
            }

            // Success replaces the message, including the empty string set at entry.
            conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Success, sulsimHotGasBypass.Name);
            return ConversionStatus.Success;
        }

        /// <summary>
        /// Succeeds when exactly three inlets fill all three roles. Air streams are identified by
        /// type, Normal pipes become the inlet gas, and Fuel or ByPass pipes become the fuel. A role
        /// with no match stays null, and a role matched more than once keeps the last match.
        /// </summary>
        public bool GetInletStreams(SulsimUnitOperationBase unitOperation, out SulsimAirStream airStream, out SulsimStream inletGas, out SulsimStream fuel)
        {
            bool isGetSuccessful = false;
            airStream = null;
            inletGas = null;
            fuel = null;
            // Any inlet count other than three fails immediately, leaving all three out parameters
            // null.
            if (unitOperation.Inlets.Count == 3)
            {
                foreach (var stream in unitOperation.Inlets)
                {
                    if (stream is SulsimAirStream)
                    {
                        airStream = stream as SulsimAirStream;
                    }
                    else if (stream.SulsimPipeType == SulsimPipeType.Normal)
                    {
                        inletGas = stream;
                    }
                    else if (stream.SulsimPipeType == SulsimPipeType.Fuel || stream.SulsimPipeType == SulsimPipeType.ByPass)
                    {
                        fuel = stream;
                    }
                }

                // Three inlets with a repeated role still fail. For example, two Normal pipes plus
                // air give no fuel, so fuel stays null.
                isGetSuccessful = airStream != null && inletGas != null && fuel != null;
            }

            return isGetSuccessful;

        }

        /// <summary>
        /// AcidTypeII maps to FrontBurn. Any unrecognised value falls back to NormalBurn instead of
        /// failing.
        /// </summary>
        private BurnType GetFiredReheaterBurnType(int burnType)
        {
            switch (burnType)
            {
                case (int)SulsimBurnType.AcidTypeII:
                    return BurnType.FrontBurn;
                case (int)SulsimBurnType.NormalBurn:
                    return BurnType.NormalBurn;
                case (int)SulsimBurnType.RearBurn:
                    return BurnType.RearBurn;
                default:
                    return BurnType.NormalBurn;
            }
        }

        /// <summary>
        /// Splices a generated valve and a generated stream into each mixer feed, giving original
        /// feed → valve → new stream → mixer. Inlet and ByPassStream are repointed at the new
        /// streams. The original bypass is kept in PreviousBypassStream, and
        /// IsValveAddedForBypassStream is set. The original main feed is not kept on the mixer.
        /// Both Inlet and ByPassStream must be non-null before the call, since both are
        /// dereferenced.
        /// </summary>
        private void AddValveToMixerFeeds(HYSYSMixerForHotGasBypass mixer, IHYSYSDataRoot hysysDataRoot)
        {
            HYSYSValve valveForMixerInlet = new HYSYSValve(NameGenerator.GenerateUnitOperationName("VLV"));
            hysysDataRoot.HYSYSUnitOperations.Add(valveForMixerInlet);
            valveForMixerInlet.Inlet = mixer.Inlet;
            HYSYSStream valveMixerInlet = new HYSYSStream(NameGenerator.GenerateStreamName());
            hysysDataRoot.HYSYSStreams.Add(valveMixerInlet);
            valveForMixerInlet.Outlet = valveMixerInlet;
            // The original feed now ends at the valve, and only the new stream reaches the mixer.
            mixer.Inlet.Destination = valveForMixerInlet;
            valveMixerInlet.Source = valveForMixerInlet;
            valveMixerInlet.Destination = mixer;
            mixer.Inlet = valveMixerInlet;
            // Only the main feed's valve gets the mixer's DeltaP, and only when it is set, as in
            // the pressure-drop case. The bypass valve is never given a DeltaP here.
            if (mixer.DeltaP.HasValue)
            {
                valveForMixerInlet.DeltaP = mixer.DeltaP;
            }

            HYSYSValve valveForMixerBypassStream = new HYSYSValve(NameGenerator.GenerateUnitOperationName("VLV"));
            hysysDataRoot.HYSYSUnitOperations.Add(valveForMixerBypassStream);
            valveForMixerBypassStream.Inlet = mixer.ByPassStream;
            HYSYSStream valveBypassStream = new HYSYSStream(NameGenerator.GenerateStreamName());
            hysysDataRoot.HYSYSStreams.Add(valveBypassStream);
            valveForMixerBypassStream.Outlet = valveBypassStream;
            mixer.ByPassStream.Destination = valveForMixerBypassStream;
            valveBypassStream.Destination = mixer;
            valveBypassStream.Source = valveForMixerBypassStream;
            // The original bypass must be saved before ByPassStream is overwritten, or it would be
            // lost. The Adjust helpers and flow specs depend on this saved reference together with
            // the flag set next.
            mixer.PreviousBypassStream = mixer.ByPassStream;
            mixer.ByPassStream = valveBypassStream;
            mixer.IsValveAddedForBypassStream = true;
        }

        #region For Firedheaters and heat exchangers
        /// <summary>
        /// Varies fuel molar flow until the outlet gas Temperature equals targetValue, using the
        /// flowrate convergence settings. The fuel stream is seeded with a molar flow of 10 as the
        /// Adjust's starting point.
        /// </summary>
        private bool AddAdjustForOutletTemperature(HYSYSFiredReheater hysysFiredReheater, double targetValue, IHYSYSDataRoot hysysDataRoot)
        {
            HYSYSAdjust hysysAdjust = new HYSYSAdjust(NameGenerator.GenerateUnitOperationName("ADJ"));
            hysysAdjust.AdjustedVariable.ObjectName = hysysFiredReheater.Fuel.Name;
            hysysAdjust.AdjustedVariable.VariableName = "Molar Flow";

            hysysAdjust.TargetVariable.ObjectName = hysysFiredReheater.OutletGas.Name;
            hysysAdjust.TargetVariable.VariableName = "Temperature";
            hysysAdjust.TargetValue.TargetValueSource = TargetValueSource.SpecifiedTargetValue;
            hysysAdjust.TargetValue.ValueDefine.SpecifiedTargetValue = targetValue;
            hysysFiredReheater.Fuel.MolarFlow = 10;
            SetAdjustConvergenParametersForFlowrate(hysysAdjust);

            hysysDataRoot.HYSYSUnitOperations.Add(hysysAdjust);

            return true;
        }
        /// <summary>
        /// The Adjust varies the user's bypass flow, upstream of its valve if any, until the mixer
        /// outlet reaches the target temperature.
        /// </summary>
        private bool AddAdjustForOutletTemperature(HYSYSMixerForHotGasBypass hysysMixerForHotGasBypass, double targetValue, IHYSYSDataRoot hysysDataRoot)
        {
            HYSYSAdjust hysysAdjust = new HYSYSAdjust(NameGenerator.GenerateUnitOperationName("ADJ"));
            if (hysysMixerForHotGasBypass.IsValveAddedForBypassStream)
            {
                hysysAdjust.AdjustedVariable.ObjectName = hysysMixerForHotGasBypass.PreviousBypassStream.Name;
            }
            else
            {
                hysysAdjust.AdjustedVariable.ObjectName = hysysMixerForHotGasBypass.ByPassStream.Name;
            }
            hysysAdjust.AdjustedVariable.VariableName = "Molar Flow";

            hysysAdjust.TargetVariable.ObjectName = hysysMixerForHotGasBypass.Outlet.Name;
            hysysAdjust.TargetVariable.VariableName = "Temperature";
            hysysAdjust.TargetValue.TargetValueSource = TargetValueSource.SpecifiedTargetValue;
            hysysAdjust.TargetValue.ValueDefine.SpecifiedTargetValue = targetValue;
            // The same stream chosen as the adjusted variable is seeded with a molar flow of 10.
            if (hysysMixerForHotGasBypass.IsValveAddedForBypassStream)
            {
                hysysMixerForHotGasBypass.PreviousBypassStream.MolarFlow = 10;
            }
            else
            {
                hysysMixerForHotGasBypass.ByPassStream.MolarFlow = 10;
            }
            SetAdjustConvergenParametersForFlowrate(hysysAdjust);

            hysysDataRoot.HYSYSUnitOperations.Add(hysysAdjust);

            return true;
        }
        /// <summary>
        /// Uses a matching-value target. The Adjust drives the outlet gas temperature toward the
        /// InletGas temperature plus targetValue as an offset, so a rise of 30 over an inlet at 200
        /// aims at 230. Fuel molar flow is varied and seeded at 10.
        /// </summary>
        private bool AddAdjustForTemperatureRise(HYSYSFiredReheater hysysFiredReheater, double targetValue, IHYSYSDataRoot hysysDataRoot)
        {
            HYSYSAdjust hysysAdjust = new HYSYSAdjust(NameGenerator.GenerateUnitOperationName("ADJ"));
            hysysAdjust.AdjustedVariable.ObjectName = hysysFiredReheater.Fuel.Name;
            hysysAdjust.AdjustedVariable.VariableName = "Molar Flow";

            hysysAdjust.TargetVariable.ObjectName = hysysFiredReheater.OutletGas.Name;
            hysysAdjust.TargetVariable.VariableName = "Temperature";
            hysysAdjust.TargetValue.TargetValueSource = TargetValueSource.MatchingValue;
            hysysAdjust.TargetValue.ValueDefine.MatchingValueObject = new MatchingValueObject();
            hysysAdjust.TargetValue.ValueDefine.MatchingValueObject.MatchingValueObjectName = hysysFiredReheater.InletGas.Name;
            hysysAdjust.TargetValue.ValueDefine.MatchingValueObject.Offset = targetValue;
            hysysFiredReheater.Fuel.MolarFlow = 10;

            SetAdjustConvergenParametersForFlowrate(hysysAdjust);
            hysysDataRoot.HYSYSUnitOperations.Add(hysysAdjust);

            return true;            
        }
        /// <summary>
        /// Applies the same rise logic to the mixer, measured from mixer.Inlet. After valves are
        /// added, that is the main valve's outlet stream. This overload uses the SimpleSearch
        /// parameter set, unlike the fired reheater version.
        /// </summary>
        private bool AddAdjustForTemperatureRise(HYSYSMixerForHotGasBypass hysysMixerForHotGasBypass, double targetValue, IHYSYSDataRoot hysysDataRoot)
        {
            HYSYSAdjust hysysAdjust = new HYSYSAdjust(NameGenerator.GenerateUnitOperationName("ADJ"));
            if (hysysMixerForHotGasBypass.IsValveAddedForBypassStream)
            {
                hysysAdjust.AdjustedVariable.ObjectName = hysysMixerForHotGasBypass.PreviousBypassStream.Name;
            }
            else
            {
                hysysAdjust.AdjustedVariable.ObjectName = hysysMixerForHotGasBypass.ByPassStream.Name;
            }
            hysysAdjust.AdjustedVariable.VariableName = "Molar Flow";

            hysysAdjust.TargetVariable.ObjectName = hysysMixerForHotGasBypass.Outlet.Name;
            hysysAdjust.TargetVariable.VariableName = "Temperature";
            hysysAdjust.TargetValue.TargetValueSource = TargetValueSource.MatchingValue;
            hysysAdjust.TargetValue.ValueDefine.MatchingValueObject = new MatchingValueObject();
            hysysAdjust.TargetValue.ValueDefine.MatchingValueObject.MatchingValueObjectName = hysysMixerForHotGasBypass.Inlet.Name;
            hysysAdjust.TargetValue.ValueDefine.MatchingValueObject.Offset = targetValue;
            if (hysysMixerForHotGasBypass.IsValveAddedForBypassStream)
            {
                hysysMixerForHotGasBypass.PreviousBypassStream.MolarFlow = 10;
            }
            else
            {
                hysysMixerForHotGasBypass.ByPassStream.MolarFlow = 10;
            }

            SetAdjustConvergenParametersForFlowrate_ComputeMargin(hysysAdjust);
            
            hysysDataRoot.HYSYSUnitOperations.Add(hysysAdjust);

            return true;
        }
        /// <summary>
        /// Varies fuel molar flow until the named downstream unit's Outlet Dewpoint Margin equals
        /// targetValue. The IsForReheaterAndCatalyticConverter flag is set on the Adjust, and fuel
        /// is seeded at 10.
        /// </summary>
        private bool AddAdjustForComputeTemperature(HYSYSFiredReheater hysysFiredReheater, string downStreamCatalyticConverterName, double targetValue, IHYSYSDataRoot hysysDataRoot)
        {
            HYSYSAdjust hysysAdjust = new HYSYSAdjust(NameGenerator.GenerateUnitOperationName("ADJ"));
            hysysAdjust.AdjustedVariable.ObjectName = hysysFiredReheater.Fuel.Name;
            hysysAdjust.AdjustedVariable.VariableName = "Molar Flow";

            hysysAdjust.TargetVariable.ObjectName = downStreamCatalyticConverterName;
            hysysAdjust.TargetVariable.VariableName = "Outlet Dewpoint Margin";
            hysysAdjust.TargetValue.TargetValueSource = TargetValueSource.SpecifiedTargetValue;

            hysysAdjust.TargetValue.ValueDefine.SpecifiedTargetValue = targetValue;
            hysysAdjust.IsForReheaterAndCatalyticConverter = true;
            hysysAdjust.TargetObjectType = ObjectType.Column;//Since there is no catalytic converter unit operation we use column for that.
            hysysFiredReheater.Fuel.MolarFlow = 10;

            SetAdjustConvergenParametersForFlowrate(hysysAdjust);

            hysysDataRoot.HYSYSUnitOperations.Add(hysysAdjust);

            return true;       
        }
        /// <summary>
        /// Exchanger variant: adjusts the shell outlet's Temperature rather than a flow. It seeds
        /// that temperature at 260 and uses the temperature convergence settings.
        /// </summary>
        private bool AddAdjustForComputeTemperature(HYSYSHeatExchanger hysysHeatExchanger, string downStreamCatalyticConverterName, double targetValue, IHYSYSDataRoot hysysDataRoot)
        {
            HYSYSAdjust hysysAdjust = new HYSYSAdjust(NameGenerator.GenerateUnitOperationName("ADJ"));
            hysysAdjust.AdjustedVariable.ObjectName = hysysHeatExchanger.ShellSideOutlet.Name;
            hysysAdjust.AdjustedVariable.VariableName = "Temperature";

            hysysAdjust.TargetVariable.ObjectName = downStreamCatalyticConverterName;
            hysysAdjust.TargetVariable.VariableName = "Outlet Dewpoint Margin";
            hysysAdjust.TargetValue.TargetValueSource = TargetValueSource.SpecifiedTargetValue;

            hysysAdjust.TargetValue.ValueDefine.SpecifiedTargetValue = targetValue;
            hysysAdjust.IsForReheaterAndCatalyticConverter = true;
            hysysAdjust.TargetObjectType = ObjectType.Column;//Since there is no catalytic converter unit operation we use column for that.
            hysysHeatExchanger.ShellSideOutlet.Temperature = 260;

            SetAdjustConvergenParametersForTemperature(hysysAdjust);

            hysysDataRoot.HYSYSUnitOperations.Add(hysysAdjust);
            return true;
        }
        /// <summary>
        /// Heater variant: takes the converter itself and adjusts the Temperature of its first
        /// inlet stream, matched by name, to meet that converter's own Outlet Dewpoint Margin.
        /// </summary>
        private bool AddAdjustForComputeTemperature(HYSYSHeater hysysHeater, SulsimUnitOperationBase sulsimConverter, double targetValue, IHYSYSDataRoot hysysDataRoot)
        {
            HYSYSAdjust hysysAdjust = new HYSYSAdjust(NameGenerator.GenerateUnitOperationName("ADJ"));
            hysysAdjust.AdjustedVariable.ObjectName = sulsimConverter.Inlets[0].Name;
            hysysAdjust.AdjustedVariable.VariableName = "Temperature";
            hysysAdjust.AdjustedVariable.ObjectType = typeof(HYSYSHeater);

            hysysAdjust.TargetVariable.ObjectName = sulsimConverter.Name;
            hysysAdjust.TargetVariable.VariableName = "Outlet Dewpoint Margin";
            hysysAdjust.TargetValue.TargetValueSource = TargetValueSource.SpecifiedTargetValue;

            hysysAdjust.TargetValue.ValueDefine.SpecifiedTargetValue = targetValue;
            hysysAdjust.IsForReheaterAndCatalyticConverter = true;
            hysysAdjust.TargetObjectType = ObjectType.Column;//Since there is no catalytic converter unit operation we use column for that.

            // The seed of 200 + 273.15, which is 473.15, goes on the HYSYS stream of that name if
            // one exists. Otherwise it is written onto the Sulsim inlet's StreamTemperature.
            var stream = hysysDataRoot.HYSYSStreams.FirstOrDefault(x => x.Name == sulsimConverter.Inlets[0].Name);
            if (stream != null)
            {
                stream.Temperature = 200 + 273.15;
            }
            else
            {
                sulsimConverter.Inlets[0].StreamTemperature = 200 + 273.15;
            }

            SetAdjustConvergenParametersForTemperature(hysysAdjust);

            hysysDataRoot.HYSYSUnitOperations.Add(hysysAdjust);
            return true;
        }
        /// <summary>
        /// Mixer variant: varies molar flow on the bypass stream, chosen by the valve flag as in
        /// the other mixer helpers, and records the mixer type as the adjusted object's type. That
        /// stream is seeded at 10.
        /// </summary>
        private bool AddAdjustForComputeTemperature(HYSYSMixerForHotGasBypass hysysMixer, string downStreamCatalyticConverterName, double targetValue, IHYSYSDataRoot hysysDataRoot)
        {
            HYSYSAdjust hysysAdjust = new HYSYSAdjust(NameGenerator.GenerateUnitOperationName("ADJ"));

            if (hysysMixer.IsValveAddedForBypassStream)
            {
                hysysAdjust.AdjustedVariable.ObjectName = hysysMixer.PreviousBypassStream.Name;
            }
            else
            {
                hysysAdjust.AdjustedVariable.ObjectName = hysysMixer.ByPassStream.Name;
            }
            hysysAdjust.AdjustedVariable.VariableName = "Molar Flow";
            hysysAdjust.AdjustedVariable.ObjectType = typeof(HYSYSMixerForHotGasBypass);

            hysysAdjust.TargetVariable.ObjectName = downStreamCatalyticConverterName;
            hysysAdjust.TargetVariable.VariableName = "Outlet Dewpoint Margin";
            hysysAdjust.TargetValue.TargetValueSource = TargetValueSource.SpecifiedTargetValue;

            hysysAdjust.TargetValue.ValueDefine.SpecifiedTargetValue = targetValue;
            hysysAdjust.IsForReheaterAndCatalyticConverter = true;
            hysysAdjust.TargetObjectType = ObjectType.Column;//Since there is no catalytic converter unit operation we use column for that.

            if (hysysMixer.IsValveAddedForBypassStream)
            {
                hysysMixer.PreviousBypassStream.MolarFlow = 10;
            }
            else
            {
                hysysMixer.ByPassStream.MolarFlow = 10;
            }

            SetAdjustConvergenParametersForFlowrate_ComputeMargin(hysysAdjust);

            hysysDataRoot.HYSYSUnitOperations.Add(hysysAdjust);
            return true;
        }

        /// <summary>
        /// Temperature settings: secant method, step 10, range 0 to 10000, tolerance 0.01, at most
        /// 200 iterations.
        /// </summary>
        private void SetAdjustConvergenParametersForTemperature(HYSYSAdjust hysysAdjust)
        {
            hysysAdjust.SolvingMethod = SolvingMethod.Secant;
            hysysAdjust.Tolerance = 0.01;
            hysysAdjust.StepSize = 10;
            hysysAdjust.Minimum = 0;
            hysysAdjust.Maximum = 10000;
            hysysAdjust.MaximumIterations = 200;
        }
        /// <summary>
        /// Duty settings: secant method, step 360000, range 0 to 10000000, tolerance 0.01, at most
        /// 200 iterations.
        /// </summary>
        private void SetAdjustConvergenParametersForDuty(HYSYSAdjust hysysAdjust)
        {
            hysysAdjust.SolvingMethod = SolvingMethod.Secant;
            hysysAdjust.Tolerance = 0.01;
            hysysAdjust.StepSize = 360000;
            hysysAdjust.Minimum = 0;
            hysysAdjust.Maximum = 10000000;
            hysysAdjust.MaximumIterations = 200;
        }
        /// <summary>
        /// Flow settings: secant method, step 2000, range 0 to 10000000, tolerance 0.01, at most
        /// 1000 iterations. Used by the fired reheater Adjusts and the mixer outlet temperature
        /// Adjust.
        /// </summary>
        private void SetAdjustConvergenParametersForFlowrate(HYSYSAdjust hysysAdjust)
        {
            hysysAdjust.SolvingMethod = SolvingMethod.Secant;
            hysysAdjust.Tolerance = 0.01;
            hysysAdjust.StepSize = 2000;
            hysysAdjust.Minimum = 0;
            hysysAdjust.Maximum = 10000000;
            hysysAdjust.MaximumIterations = 1000;
        }
        /// <summary>
        /// SimpleSearch with a coarse step of 25000 over the same 0 to 10000000 range. Used by the
        /// mixer temperature-rise and dew point margin Adjusts.
        /// </summary>
        private void SetAdjustConvergenParametersForFlowrate_ComputeMargin(HYSYSAdjust hysysAdjust)
        {
            hysysAdjust.SolvingMethod = SolvingMethod.SimpleSearch;
            hysysAdjust.Tolerance = 0.01;
            hysysAdjust.StepSize = 25000;
            hysysAdjust.Minimum = 0;
            hysysAdjust.Maximum = 10000000;
            hysysAdjust.MaximumIterations = 1000;
        }

        #endregion
    }
}
