/*
 * Converts a source reducing gas generator, with or without hydrogen injection, into a HYSYS
 * reducing gas generator. The public entry point checks the type and reports the result.
 * SetReducingGasGenerator creates the unit, wires whichever air, fuel, process, hydrogen and
 * outlet streams exist, and then maps the pressure, temperature or fuel, stoichiometry or air,
 * burn type, steam and hydrogen specs. A false return from it is reported as a connection error.
 * AddAdjustForOutletTemperature and SetAdjustConvergenParameters build a HYSYS Adjust that varies
 * the fuel molar flow to reach an outlet gas temperature.
 */
using System;

using CommonHelper;

using UtilityHelper = CommonHelper.PublicMethods;
using SulsimHelper = CommonHelper.SulsimConvertHelper;
using NameGenerator = CommonHelper.NameGenerator;
using VariableHelper = CommonHelper.VariableHelper;

namespace HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters.UnitOperationConverters
{
    class STH_ReducingGasGeneratorConverter : ISulsimObjectToHYSYSObjectConverter
    {
        #region public functions

        /// <summary>
        /// Accepts both generator types and reports Success unless a fuel or air flow is specified
        /// without that inlet.
        /// </summary>
        public ConversionStatus ConvertSulsimObjectToHYSYSObject(SulsimObjects.SulsimDataBase sulsimObject, HYSYSObjects.IHYSYSDataRoot hysysDataRoot, out string conversionMessage)
        {
            conversionMessage = "";

            // Only the two generator classes pass. Any other object returns Failed before a unit
            // is created.
            if ((sulsimObject is SulsimObjects.SulsimReducingGasGenerator) == false && (sulsimObject is SulsimObjects.SulsimInjReducingGasGenerator) == false)
            {
                conversionMessage += "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, sulsimObject.Name);
                return ConversionStatus.Failed;
            }

            // A false result means a fuel or air flow spec had no matching inlet, and it is
            // reported with the connection-error text.
            if (!this.SetReducingGasGenerator(sulsimObject, hysysDataRoot))
            {
                conversionMessage += "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Error_ConnnectionInfo, sulsimObject.Name);
                return ConversionStatus.Failed;
            }
            conversionMessage += "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Success, sulsimObject.Name);

            return ConversionStatus.Success;
        }

        #endregion
        #region private functions

        /// <summary>
        /// Creates and fills the HYSYS generator and returns false only when a flow spec refers to
        /// a missing fuel or air inlet.
        /// </summary>
        private bool SetReducingGasGenerator(SulsimObjects.SulsimDataBase sulsimObject, HYSYSObjects.IHYSYSDataRoot hysysDataRoot)
        {
            // The remaining code reads the source through this SulsimReducingGasGenerator
            // reference, and the injection subclass is cast separately only for the hydrogen flow.
            SulsimObjects.SulsimReducingGasGenerator sulsimReducingGasGenerator = sulsimObject as SulsimObjects.SulsimReducingGasGenerator;
            HYSYSObjects.UnitOperations.HYSYSReducingGasGenerator hysysReducingGasGenerator = new HYSYSObjects.UnitOperations.HYSYSReducingGasGenerator(sulsimObject.Name);

            hysysDataRoot.HYSYSUnitOperations.Add(hysysReducingGasGenerator);

            SulsimObjects.SulsimAirStream airStream;
            SulsimObjects.SulsimFuelGasSource fuelGas;
            SulsimObjects.SulsimStream sulsimInletStream;
            SulsimObjects.SulsimHydrogenGas sulsimHydrogenGas;
            // Air, fuel, process and hydrogen inlets are each optional, unless a fuel or air flow
            // is specified. Only the ones found are wired, and each marks this unit as its
            // destination.
            this.GetInletStreams(sulsimReducingGasGenerator, out airStream, out fuelGas, out sulsimInletStream, out sulsimHydrogenGas);

            #region connection

            if (airStream != null)
            {
                hysysReducingGasGenerator.Air = hysysReducingGasGenerator.GetHYSYSStreamByNameIfNotFoundAddDefault(airStream.Name, hysysDataRoot.HYSYSStreams);
                hysysReducingGasGenerator.Air.Destination = hysysReducingGasGenerator;
            }

            if (fuelGas != null)
            {
                hysysReducingGasGenerator.Fuel = hysysReducingGasGenerator.GetHYSYSStreamByNameIfNotFoundAddDefault(fuelGas.Name, hysysDataRoot.HYSYSStreams);
                hysysReducingGasGenerator.Fuel.Destination = hysysReducingGasGenerator;
            }

            if (sulsimInletStream != null)
            {
                hysysReducingGasGenerator.InletGas = hysysReducingGasGenerator.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimInletStream.Name, hysysDataRoot.HYSYSStreams);
                hysysReducingGasGenerator.InletGas.Destination = hysysReducingGasGenerator;
            }

            if (sulsimHydrogenGas != null)
            {
                hysysReducingGasGenerator.Hydrogen = hysysReducingGasGenerator.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimHydrogenGas.Name, hysysDataRoot.HYSYSStreams);
                hysysReducingGasGenerator.Hydrogen.Destination = hysysReducingGasGenerator;
            }

            // The same outlet rule as the other converters applies: one source outlet is matched
            // by name, and otherwise a generated stream is created. Source is set explicitly on
            // both paths.
            if (sulsimReducingGasGenerator.Outlets.Count == 1)
            {
                hysysReducingGasGenerator.OutletGas = hysysReducingGasGenerator.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimReducingGasGenerator.GetOutletStreamName(0), hysysDataRoot.HYSYSStreams);
                hysysReducingGasGenerator.OutletGas.Source = hysysReducingGasGenerator;
            }
            else
            {
                hysysReducingGasGenerator.OutletGas = new HYSYSObjects.HYSYSStream(NameGenerator.GenerateStreamName());
                hysysReducingGasGenerator.OutletGas.Source = hysysReducingGasGenerator;
                hysysDataRoot.HYSYSStreams.Add(hysysReducingGasGenerator.OutletGas);
            }

            #endregion

            #region Specification

            // Spec types other than PressureDrop and Pressure set neither DeltaP nor the outlet
            // pressure.
            if (sulsimReducingGasGenerator.PressureDropOrOutletPressure.Type == SulsimSpecificationType.PressureDrop)
            {
                hysysReducingGasGenerator.DeltaP = sulsimReducingGasGenerator.PressureDropOrOutletPressure.Value;
            }
            else
             if (sulsimReducingGasGenerator.PressureDropOrOutletPressure.Type == SulsimSpecificationType.Pressure)
            {
                hysysReducingGasGenerator.OutletGas.Pressure = sulsimObject.ConvertToAbsolutePressure(sulsimReducingGasGenerator.PressureDropOrOutletPressure.Value);
            }

            // Temperature is checked before the fuel inlet, so a temperature spec works even when
            // there is no fuel inlet. Only the flow types need Fuel.
            if (sulsimReducingGasGenerator.OutletTemperatureOrFuelFlowMolarOrFuelFlowMass.Type == SulsimSpecificationType.Temperature)
            {
                hysysReducingGasGenerator.OutletGas.Temperature = sulsimReducingGasGenerator.OutletTemperatureOrFuelFlowMolarOrFuelFlowMass.Value;
            }
            else
            if (hysysReducingGasGenerator.Fuel == null)
            {
                // Fuel and Air are assigned only when those inlets exist; a flow spec with the
                // inlet absent fails.
                return false;
            }
            else
            if (sulsimReducingGasGenerator.OutletTemperatureOrFuelFlowMolarOrFuelFlowMass.Type == SulsimSpecificationType.FuelMol)
            {
                hysysReducingGasGenerator.Fuel.MolarFlow = sulsimReducingGasGenerator.OutletTemperatureOrFuelFlowMolarOrFuelFlowMass.Value;
            }
            else
            if (sulsimReducingGasGenerator.OutletTemperatureOrFuelFlowMolarOrFuelFlowMass.Type == SulsimSpecificationType.FuelMass)
            {
                hysysReducingGasGenerator.Fuel.MassFlow = sulsimReducingGasGenerator.OutletTemperatureOrFuelFlowMolarOrFuelFlowMass.Value;
            }

            // As with fuel, only a flow spec needs the Air stream. A BurnStoiciometry spec is
            // stored without one. For example, a missing air inlet with an AirMol spec returns
            // false here.
            if (sulsimReducingGasGenerator.BurnStoichiometryOrAirFlowMalorOrAirFlowMass.Type == SulsimSpecificationType.BurnStoiciometry)
            {
                hysysReducingGasGenerator.BurnStoichiometry = sulsimReducingGasGenerator.BurnStoichiometryOrAirFlowMalorOrAirFlowMass.Value;
            }
            else
            if (hysysReducingGasGenerator.Air == null)
            {
                return false;
            }
            else
            if (sulsimReducingGasGenerator.BurnStoichiometryOrAirFlowMalorOrAirFlowMass.Type == SulsimSpecificationType.AirMol)
            {
                hysysReducingGasGenerator.Air.MolarFlow = sulsimReducingGasGenerator.BurnStoichiometryOrAirFlowMalorOrAirFlowMass.Value;
            }
            else
            if (sulsimReducingGasGenerator.BurnStoichiometryOrAirFlowMalorOrAirFlowMass.Type == SulsimSpecificationType.AirMass)
            {
                hysysReducingGasGenerator.Air.MassFlow = sulsimReducingGasGenerator.BurnStoichiometryOrAirFlowMalorOrAirFlowMass.Value;
            }

            // The source burn type is a number code mapped to the HYSYS enum. Any value other than
            // 0, 1 or 2 leaves BurnType as the new object has it.
            switch (sulsimReducingGasGenerator.BurnType)
            {
                case 0:
                    hysysReducingGasGenerator.BurnType = HYSYSObjects.BurnType.Sub_Stoichiometric;
                    break;

                case 1:
                    hysysReducingGasGenerator.BurnType = HYSYSObjects.BurnType.No_Burn;
                    break;

                case 2:
                    hysysReducingGasGenerator.BurnType = HYSYSObjects.BurnType.Stoichiometric;
                    break;
            }

            // A steam stream is created only for a positive value, whichever spec type it is. A
            // zero or negative value adds no steam at all.
            if(sulsimReducingGasGenerator.MassSteamFuelRatioOrOthers .Value > 0)
            {
                AddSteamStreamForReducingGasGenerator(hysysReducingGasGenerator, hysysDataRoot);
                // The steam pressure is always converted to absolute, but the temperature depends
                // on whether a value was given.
                hysysReducingGasGenerator.Steam.Pressure = sulsimObject.ConvertToAbsolutePressure(sulsimReducingGasGenerator.SteamPressure);

                // When no steam temperature is given, a vapor fraction of 1 fixes the steam state
                // instead.
                if (VariableHelper.IsSulsimDoubleValueEmpty(sulsimReducingGasGenerator.SteamTemperature) == true)
                {
                    hysysReducingGasGenerator.Steam.VaporFraction = 1;
                }
                else
                {
                    hysysReducingGasGenerator.Steam.Temperature = sulsimReducingGasGenerator.SteamTemperature;
                }


                // Spec types other than these four set no steam quantity. The stream still exists,
                // with only its pressure and its temperature or vapor fraction set.
                switch (sulsimReducingGasGenerator.MassSteamFuelRatioOrOthers.Type)
                {
                    case SulsimSpecificationType.MassSteamFuelRatio:
                        hysysReducingGasGenerator.SteamToFuelRatioMass = sulsimReducingGasGenerator.MassSteamFuelRatioOrOthers.Value;
                        break;

                    case SulsimSpecificationType.MolSteamFuelRatio:
                        hysysReducingGasGenerator.SteamToFuelRatioMole = sulsimReducingGasGenerator.MassSteamFuelRatioOrOthers.Value;
                        break;

                    case SulsimSpecificationType.SteamMol:
                        hysysReducingGasGenerator.Steam.MolarFlow = sulsimReducingGasGenerator.MassSteamFuelRatioOrOthers.Value;
                        break;

                    case SulsimSpecificationType.SteamMass:
                        hysysReducingGasGenerator.Steam.MassFlow = sulsimReducingGasGenerator.MassSteamFuelRatioOrOthers.Value;
                        break;
                }
            }
           

            #endregion

            // A hydrogen flow is set only when a hydrogen inlet was found and the source is the
            // injection subclass. Other HGas spec types set nothing.
            if (sulsimHydrogenGas != null)
            {
                SulsimObjects.SulsimInjReducingGasGenerator sulsimInjReducingGasGenerator = sulsimObject as SulsimObjects.SulsimInjReducingGasGenerator;

                if (sulsimInjReducingGasGenerator != null)
                {
                    switch (sulsimInjReducingGasGenerator.HGasFlowMolarOrHGasFlowMass.Type)
                    {
                        case SulsimSpecificationType.HydrogenMol:
                            hysysReducingGasGenerator.Hydrogen.MolarFlow = sulsimInjReducingGasGenerator.HGasFlowMolarOrHGasFlowMass.Value;
                            break;

                        case SulsimSpecificationType.HydrogenMass:
                            hysysReducingGasGenerator.Hydrogen.MassFlow = sulsimInjReducingGasGenerator.HGasFlowMolarOrHGasFlowMass.Value;
                            break;
                    }
                    
                }
            }

            return true;
        }

        /// <summary>
        /// Sorts inlets by runtime type in this order: air, fuel gas, hydrogen, and then everything
        /// else as process gas. For each kind the last match wins, and a kind with no match stays
        /// null. It always returns true, because the caller itself checks each stream for null.
        /// </summary>
        private bool GetInletStreams(SulsimObjects.SulsimReducingGasGenerator sulsimReducingGasGenerator, out SulsimObjects.SulsimAirStream airStream, out SulsimObjects.SulsimFuelGasSource fuelGas, out SulsimObjects.SulsimStream inletStream, out SulsimObjects.SulsimHydrogenGas hydrogenGas)
        {
            airStream = null;
            fuelGas = null;
            inletStream = null;
            hydrogenGas = null;

            foreach (SulsimObjects.SulsimStream stream in sulsimReducingGasGenerator.Inlets)
            {
                {
                    if (stream is SulsimObjects.SulsimAirStream)
                    {
                        airStream = stream as SulsimObjects.SulsimAirStream;
                    }
                    else if (stream is SulsimObjects.SulsimFuelGasSource)
                    {
                        fuelGas = stream as SulsimObjects.SulsimFuelGasSource;
                    }
                    else if (stream is SulsimObjects.SulsimHydrogenGas)
                    {
                        hydrogenGas = stream as SulsimObjects.SulsimHydrogenGas;
                    }
                    else
                    {
                        inletStream = stream;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Creates a generated steam stream whose Destination is the generator, adds it to
        /// HYSYSStreams and marks it as steam. The caller sets its pressure and flow spec
        /// afterwards.
        /// </summary>
        private bool AddSteamStreamForReducingGasGenerator(HYSYSObjects.UnitOperations.HYSYSReducingGasGenerator hysysReducingGasGenerator, HYSYSObjects.IHYSYSDataRoot hysysDataRoot)
        {
            hysysReducingGasGenerator.Steam = new HYSYSObjects.HYSYSStream(NameGenerator.GenerateStreamName());
            hysysReducingGasGenerator.Steam.Destination = hysysReducingGasGenerator;
            hysysDataRoot.HYSYSStreams.Add(hysysReducingGasGenerator.Steam);
            hysysReducingGasGenerator.Steam.IsSteam = true;

            return true;
        }

        /// <summary>
        /// Builds an Adjust that varies the fuel stream's molar flow until the outlet gas
        /// temperature reaches targetValue. Fuel and OutletGas must already be assigned, because
        /// their names are read.
        /// </summary>
        private bool AddAdjustForOutletTemperature(HYSYSObjects.UnitOperations.HYSYSReducingGasGenerator hysysReducingGasGenerator, double targetValue, HYSYSObjects.IHYSYSDataRoot hysysDataRoot)
        {
            HYSYSObjects.UnitOperations.HYSYSAdjust hysysAdjust = new HYSYSObjects.UnitOperations.HYSYSAdjust(NameGenerator.GenerateUnitOperationName("ADJ"));
            hysysAdjust.AdjustedVariable.ObjectName = hysysReducingGasGenerator.Fuel.Name;
            hysysAdjust.AdjustedVariable.VariableName = "Molar Flow";
            hysysAdjust.TargetVariable.ObjectName = hysysReducingGasGenerator.OutletGas.Name;
            hysysAdjust.TargetVariable.VariableName = "Temperature";
            hysysAdjust.TargetValue.TargetValueSource = HYSYSObjects.UnitOperations.TargetValueSource.SpecifiedTargetValue;
            hysysAdjust.TargetValue.ValueDefine.SpecifiedTargetValue = targetValue;
            // The fuel flow is seeded at 10 so the Adjust has a starting value to vary.
            hysysReducingGasGenerator.Fuel.MolarFlow = 10; // arbitrary initial value

            this.SetAdjustConvergenParameters(hysysAdjust);

            hysysDataRoot.HYSYSUnitOperations.Add(hysysAdjust);

            return true;
        }

        /// <summary>
        /// Fixed solver settings: a tolerance of 0.1, a step size of 500, the adjusted flow bounded
        /// between 0 and 10,000,000, and at most 200 iterations.
        /// </summary>
        private void SetAdjustConvergenParameters(HYSYSObjects.UnitOperations.HYSYSAdjust hysysAdjust)
        {
            hysysAdjust.SolvingMethod = HYSYSObjects.UnitOperations.SolvingMethod.d1;
            hysysAdjust.Tolerance = 0.1;
            hysysAdjust.StepSize = 500;
            hysysAdjust.Minimum = 0;
            hysysAdjust.Maximum = 10000000;
            hysysAdjust.MaximumIterations = 200;
        }

        #endregion
    }
}
