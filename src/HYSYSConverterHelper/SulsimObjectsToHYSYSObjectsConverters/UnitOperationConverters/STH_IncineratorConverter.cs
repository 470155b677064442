/*
 * Converts a source incinerator into a HYSYS thermal or catalytic incinerator, choosing the
 * builder by the unit's SulsimUnitOpType code. Both builders run the same sequence: cast to the
 * concrete source type, connect streams through SetIncineratorConnectionInfo, copy the pressure,
 * temperature or fuel, oxygen or air, and breakthrough specs, then write Success.
 * SetIncineratorConnectionInfo depends on GetHYSYSInletStream, which sorts the inlets by runtime
 * type; without a process, an air and a fuel gas inlet, the build stops as Failed. The thermal
 * builder also folds a downstream stack into the incinerator, and this changes how the outlet
 * pressure is set.
 */
using System;

using CommonHelper;

using UtilityHelper = CommonHelper.PublicMethods;
using SulsimHelper = CommonHelper.SulsimConvertHelper;
using NameGenerator = CommonHelper.NameGenerator;
using VariableHelper = CommonHelper.VariableHelper;


namespace HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters.UnitOperationConverters
{
    class STH_IncineratorConverter : ISulsimObjectToHYSYSObjectConverter
    {
        public ConversionStatus ConvertSulsimObjectToHYSYSObject(SulsimObjects.SulsimDataBase sulsimObject, HYSYSObjects.IHYSYSDataRoot hysysDataRoot, out string conversionMessage)
        {
            // NotStarted is returned unchanged, with an empty message, when the unit is neither
            // thermal nor catalytic.
            ConversionStatus conversionStatus = ConversionStatus.NotStarted;

            conversionMessage = "";
            SulsimObjects.SulsimUnitOperationBase sulsimUnitoperation = sulsimObject as SulsimObjects.SulsimUnitOperationBase;


            if (sulsimUnitoperation == null)
            {
                conversionStatus = ConversionStatus.Failed;
                conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, sulsimObject.Name);
            }
            else
            {
                // The type code chooses the builder, and each builder then casts to its concrete
                // class. A code that does not match the object's class ends in Failed with the
                // unsupported message.
                if (sulsimUnitoperation.SulsimUnitOpType == (int)SulsimHelper.SulsimUnitOperationType.ThermalIncinerator)
                {
                    BuildThermalIncinerator(hysysDataRoot, sulsimUnitoperation, ref conversionMessage, ref conversionStatus);
                }
                else if (sulsimUnitoperation.SulsimUnitOpType == (int)SulsimHelper.SulsimUnitOperationType.CatalyticIncinerator)
                {
                    BuildCatalyticIncinerator(hysysDataRoot, sulsimUnitoperation, ref conversionMessage, ref conversionStatus);
                }
            }

            return conversionStatus;
        }

        /// <summary>
        /// Builds a catalytic incinerator and adds it to HYSYSUnitOperations only after the
        /// connection succeeds. It returns true on success, and conversionMessage and
        /// conversionStatus are overwritten rather than appended.
        /// </summary>
        private bool BuildCatalyticIncinerator(HYSYSObjects.IHYSYSDataRoot hysysDataRoot, SulsimObjects.SulsimUnitOperationBase sulsimUnitoperation, ref string conversionMessage, ref ConversionStatus conversionStatus)
        {
            // The caller's values are reset, so this method's outcome decides what the caller
            // returns.
            conversionMessage = string.Empty;
            conversionStatus = ConversionStatus.NotStarted;

            SulsimObjects.SulsimCatalytictIncinerator sulsimCatalyticIncinerator = sulsimUnitoperation as SulsimObjects.SulsimCatalytictIncinerator;
            if (sulsimCatalyticIncinerator == null)
            {
                conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, sulsimUnitoperation.Name);
                conversionStatus = ConversionStatus.Failed;
                return false;
            }

            HYSYSObjects.UnitOperations.HYSYSCatalyticIncinerator catalyticIncinerator_h = new HYSYSObjects.UnitOperations.HYSYSCatalyticIncinerator(sulsimCatalyticIncinerator.Name);

            #region Connect Specification

            {
                // A missing inlet stream fails the build before the unit is added.
                if (!this.SetIncineratorConnectionInfo(sulsimCatalyticIncinerator, catalyticIncinerator_h, hysysDataRoot, ref conversionMessage))
                {
                    conversionStatus = ConversionStatus.Failed;
                    return false;
                }
            }

            #endregion

            #region Setup Specification

            {
                // Spec types other than PressureDrop and Pressure set neither DeltaP nor the
                // outlet pressure. The Pressure case converts to absolute and sets
                // IsOutletPressureSpecified so the outlet pressure is marked as specified.
                if (sulsimCatalyticIncinerator.PressureDropOrOutletPressure.Type == SulsimSpecificationType.PressureDrop)
                {
                    catalyticIncinerator_h.DeltaP = sulsimCatalyticIncinerator.PressureDropOrOutletPressure.Value;
                }
                else if (sulsimCatalyticIncinerator.PressureDropOrOutletPressure.Type == SulsimSpecificationType.Pressure)
                {
                    catalyticIncinerator_h.Outlet.Pressure = sulsimCatalyticIncinerator.ConvertToAbsolutePressure(sulsimCatalyticIncinerator.PressureDropOrOutletPressure.Value);
                    catalyticIncinerator_h.IsOutletPressureSpecified = true;
                }

                // A fuel flow spec writes onto the FuelGas stream that the connection step
                // assigned, so this block has to run after SetIncineratorConnectionInfo returns
                // true.
                if (sulsimCatalyticIncinerator.InletTemperatureOrOthers.Type == SulsimSpecificationType.Temperature)
                {
                    catalyticIncinerator_h.TargetInletTemperature = sulsimCatalyticIncinerator.InletTemperatureOrOthers.Value;
                }
                else if (sulsimCatalyticIncinerator.InletTemperatureOrOthers.Type == SulsimSpecificationType.FuelMol)
                {
                    catalyticIncinerator_h.FuelGas.MolarFlow = sulsimCatalyticIncinerator.InletTemperatureOrOthers.Value;
                    catalyticIncinerator_h.IsFuelFlowRateSpecified = true;
                }
                else if (sulsimCatalyticIncinerator.InletTemperatureOrOthers.Type == SulsimSpecificationType.FuelMass)
                {
                    catalyticIncinerator_h.FuelGas.MassFlow = sulsimCatalyticIncinerator.InletTemperatureOrOthers.Value;
                    catalyticIncinerator_h.IsFuelFlowRateSpecified = true;
                }

                // The exit oxygen spec and the two air flow cases are mutually exclusive. An air
                // flow goes onto the Air stream and raises IsAirFlowRateSpecified.
                if (sulsimCatalyticIncinerator.OxygenAsO2AtExitOrOthers.Type == SulsimSpecificationType.OxygenMoleFraction)
                {
                    catalyticIncinerator_h.TargetOutletOxygenMoleFraction = sulsimCatalyticIncinerator.OxygenAsO2AtExitOrOthers.Value;
                }
                else if (sulsimCatalyticIncinerator.OxygenAsO2AtExitOrOthers.Type == SulsimSpecificationType.AirMol)
                {
                    catalyticIncinerator_h.Air.MolarFlow = sulsimCatalyticIncinerator.OxygenAsO2AtExitOrOthers.Value;
                    catalyticIncinerator_h.IsAirFlowRateSpecified = true;
                }
                else if (sulsimCatalyticIncinerator.OxygenAsO2AtExitOrOthers.Type == SulsimSpecificationType.AirMass)
                {
                    catalyticIncinerator_h.Air.MassFlow = sulsimCatalyticIncinerator.OxygenAsO2AtExitOrOthers.Value;
                    catalyticIncinerator_h.IsAirFlowRateSpecified = true;
                }

                // A null composition list leaves Breakthrough as the new object has it.
                if (sulsimCatalyticIncinerator.Compositions != null)
                {
                    catalyticIncinerator_h.Breakthrough = UtilityHelper.SetupSulsimCompositionDic(sulsimCatalyticIncinerator.Compositions);
                }

            }

            #endregion

            // Reached only when the connection succeeded, so a failed catalytic build leaves
            // nothing in HYSYSUnitOperations.
            hysysDataRoot.HYSYSUnitOperations.Add(catalyticIncinerator_h);

            // The message was emptied at the start, so after this line it holds only the leading
            // line break and the success text.
            conversionMessage += "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Success, catalyticIncinerator_h.Name);
            conversionStatus = ConversionStatus.Success;
            return true;
        }

        /// <summary>
        /// Builds a thermal incinerator. When the train has a stack directly downstream, the
        /// stack's pressure and temperature specs are folded into this unit. It returns true on
        /// success, and it also resets the caller's message and status first.
        /// </summary>
        private bool BuildThermalIncinerator(HYSYSObjects.IHYSYSDataRoot hysysDataRoot, SulsimObjects.SulsimUnitOperationBase sulsimUnitoperation, ref string conversionMessage, ref ConversionStatus conversionStatus)
        {
            conversionMessage = string.Empty;
            conversionStatus = ConversionStatus.NotStarted;

            SulsimObjects.SulsimThermalIncinerator sulsimThermalIncinerator = sulsimUnitoperation as SulsimObjects.SulsimThermalIncinerator;
            if (sulsimThermalIncinerator == null)
            {
                conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, sulsimUnitoperation.Name);
                conversionStatus = ConversionStatus.Failed;
                return false;
            }

            // The unit is added to HYSYSUnitOperations here, before the connection step runs.
            HYSYSObjects.UnitOperations.HYSYSThermalIncinerator thermalIncinerator_h = new HYSYSObjects.UnitOperations.HYSYSThermalIncinerator(sulsimThermalIncinerator.Name);

            hysysDataRoot.HYSYSUnitOperations.Add(thermalIncinerator_h);

            #region Connect Specification

            {
                if (!this.SetIncineratorConnectionInfo(sulsimThermalIncinerator, thermalIncinerator_h, hysysDataRoot, ref conversionMessage))
                {
                    conversionStatus = ConversionStatus.Failed;
                    return false;
                }
            }

            #endregion

            #region ConvertParameter

            {
                // KineticCorrelations is always switched off for converted thermal incinerators.
                thermalIncinerator_h.KineticCorrelations = false;

                // The stack is folded in only when the train reports a stack, this unit has
                // exactly one outlet, and that outlet's target is a SulsimStack. In any other case
                // with a stack, IncludeStack keeps whatever value the new object has.
                if (sulsimThermalIncinerator.LocatedTrain.IsStackExist)
                {
                    if (sulsimThermalIncinerator.Outlets.Count == 1)
                    {
                        SulsimObjects.SulsimStack sulsimStack = sulsimThermalIncinerator.Outlets[0].Target as SulsimObjects.SulsimStack;
                        if (sulsimStack != null)
                        {
                            thermalIncinerator_h.IncludeStack = true;

                            // Stack spec types other than PressureDrop and Pressure set neither
                            // StackDeltaP nor the outlet pressure, but StackDeltaT is still
                            // copied.
                            switch (sulsimStack.PressureDropOrOutletPressure.Type)
                            {
                                case SulsimSpecificationType.PressureDrop:
                                    thermalIncinerator_h.StackDeltaP = sulsimStack.PressureDropOrOutletPressure.Value;
                                    break;

                                case SulsimSpecificationType.Pressure:
                                    // The stack's outlet pressure becomes the combined outlet
                                    // pressure, so the incinerator's own outlet pressure is
                                    // skipped below. With a stack drop, it is used less that drop.
                                    thermalIncinerator_h.Outlet.Pressure = sulsimStack.ConvertToAbsolutePressure(sulsimStack.PressureDropOrOutletPressure.Value);
                                    thermalIncinerator_h.IsOutletPressureOfStackSpecified = true;
                                    break;
                            }

                            thermalIncinerator_h.StackDeltaT = sulsimStack.TemperatureDrop;
                        }
                    }
                }
                else
                {
                    thermalIncinerator_h.IncludeStack = false;
                }

                // The incinerator's own pressure drop is always kept. Its own outlet pressure is
                // used only when the stack did not already fix the outlet pressure.
                if (sulsimThermalIncinerator.PressureDropOrOutletPressure.Type == SulsimSpecificationType.PressureDrop)
                {
                    thermalIncinerator_h.IncineratorDeltaP = sulsimThermalIncinerator.PressureDropOrOutletPressure.Value;
                }
                else if (
                    sulsimThermalIncinerator.PressureDropOrOutletPressure.Type == SulsimSpecificationType.Pressure
                    && thermalIncinerator_h.IsOutletPressureOfStackSpecified == false
                    )
                {
                    // StackDeltaP is subtracted so that the combined outlet ends at the
                    // incinerator's specified pressure. For example, an absolute value of 150 with
                    // a stack drop of 5 gives Outlet.Pressure = 145. When StackDeltaP is null, 0
                    // is subtracted.
                    thermalIncinerator_h.Outlet.Pressure = sulsimThermalIncinerator.ConvertToAbsolutePressure(sulsimThermalIncinerator.PressureDropOrOutletPressure.Value) - (thermalIncinerator_h.StackDeltaP ?? 0);
                    thermalIncinerator_h.IsOutletPressureSpecified = true;
                }

                // A fuel flow spec is written straight onto the FuelGas stream from the connection
                // step. Spec types other than the three checked set nothing.
                if (sulsimThermalIncinerator.OutletTemperatureOrOthers.Type == SulsimSpecificationType.Temperature)
                {
                    thermalIncinerator_h.OutletTemperature = sulsimThermalIncinerator.OutletTemperatureOrOthers.Value;
                }
                else if (sulsimThermalIncinerator.OutletTemperatureOrOthers.Type == SulsimSpecificationType.FuelMol)
                {
                    thermalIncinerator_h.FuelGas.MolarFlow = sulsimThermalIncinerator.OutletTemperatureOrOthers.Value;
                }
                else if (sulsimThermalIncinerator.OutletTemperatureOrOthers.Type == SulsimSpecificationType.FuelMass)
                {
                    thermalIncinerator_h.FuelGas.MassFlow = sulsimThermalIncinerator.OutletTemperatureOrOthers.Value;
                }

                // The oxygen target uses TargetOutletO2MoleFraction here, while the catalytic unit
                // uses TargetOutletOxygenMoleFraction. Air flows go onto the connected Air stream.
                if (sulsimThermalIncinerator.OxygenAsO2AtExitOrOthers.Type == SulsimSpecificationType.OxygenMoleFraction)
                {
                    thermalIncinerator_h.TargetOutletO2MoleFraction = sulsimThermalIncinerator.OxygenAsO2AtExitOrOthers.Value;
                }
                else if (sulsimThermalIncinerator.OxygenAsO2AtExitOrOthers.Type == SulsimSpecificationType.AirMol)
                {
                    thermalIncinerator_h.Air.MolarFlow = sulsimThermalIncinerator.OxygenAsO2AtExitOrOthers.Value;
                }
                else if (sulsimThermalIncinerator.OxygenAsO2AtExitOrOthers.Type == SulsimSpecificationType.AirMass)
                {
                    thermalIncinerator_h.Air.MassFlow = sulsimThermalIncinerator.OxygenAsO2AtExitOrOthers.Value;
                }

                // A null composition list leaves Breakthrough unchanged, just as in the catalytic
                // build.
                if (sulsimThermalIncinerator.Compositions != null)
                {
                    thermalIncinerator_h.Breakthrough = UtilityHelper.SetupSulsimCompositionDic(sulsimThermalIncinerator.Compositions);
                }
            }

            #endregion

            conversionMessage += "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Success, thermalIncinerator_h.Name);
            conversionStatus = ConversionStatus.Success;
            return true;
        }

        /// <summary>
        /// Connects inlet, air, fuel gas and outlet streams. Returns false, with a connection error
        /// in the message, when one of the three inlet kinds is missing.
        /// </summary>
        private bool SetIncineratorConnectionInfo(SulsimObjects.SulsimUnitOperationBase sulsimIncinerator, HYSYSObjects.UnitOperations.HYSYSIncineratorBase hysysIncinerator, HYSYSObjects.IHYSYSDataRoot hysysDataRoot, ref string conversionMessage)
        {
            // These are filled by GetHYSYSInletStream and are non-null only when it returns true.
            SulsimObjects.SulsimAirStream airStream;
            SulsimObjects.SulsimFuelGasSource fuelGasSource;
            SulsimObjects.SulsimStream stream;

            if (this.GetHYSYSInletStream(sulsimIncinerator, out stream, out airStream, out fuelGasSource) == false)
            {
                conversionMessage += "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Error_ConnnectionInfo, sulsimIncinerator.Name);
                return false;
            }

            // The three inlets are resolved by the name of the source stream against
            // hysysDataRoot.HYSYSStreams.
            hysysIncinerator.Inlet = hysysIncinerator.GetHYSYSStreamByNameIfNotFoundAddDefault(stream.Name, hysysDataRoot.HYSYSStreams);
            hysysIncinerator.Air = hysysIncinerator.GetHYSYSStreamByNameIfNotFoundAddDefault(airStream.Name, hysysDataRoot.HYSYSStreams);
            hysysIncinerator.FuelGas = hysysIncinerator.GetHYSYSStreamByNameIfNotFoundAddDefault(fuelGasSource.Name, hysysDataRoot.HYSYSStreams);

            // With exactly one outlet, the outlet is matched by the source outlet's name. With
            // zero or several outlets, a new stream with a generated name is created, given this
            // unit as Source, and added to HYSYSStreams.
            if (sulsimIncinerator.Outlets.Count == 1)
            {
                hysysIncinerator.Outlet = hysysIncinerator.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimIncinerator.GetOutletStreamName(0), hysysDataRoot.HYSYSStreams);
            }
            else
            {
                HYSYSObjects.HYSYSStream outletStream_h = new HYSYSObjects.HYSYSStream(NameGenerator.GenerateStreamName());
                outletStream_h.Source = hysysIncinerator;
                hysysIncinerator.Outlet = outletStream_h;
                hysysDataRoot.HYSYSStreams.Add(outletStream_h);
            }

            return true;
        }

        /// <summary>
        /// Sorts inlets by runtime type into air, fuel gas and process gas. For each kind, the last
        /// matching inlet wins, and a kind that is absent stays null and makes it return false.
        /// </summary>
        private bool GetHYSYSInletStream(SulsimObjects.SulsimUnitOperationBase sulsimUnitOperation, out SulsimObjects.SulsimStream inletStream, out SulsimObjects.SulsimAirStream airStream, out SulsimObjects.SulsimFuelGasSource fuelGasSource)
        {
            inletStream = null;
            airStream = null;
            fuelGasSource = null;

            foreach (SulsimObjects.SulsimStream stream in sulsimUnitOperation.Inlets)
            {
                {
                    if (stream is SulsimObjects.SulsimAirStream)
                    {
                        airStream = stream as SulsimObjects.SulsimAirStream;
                    }
                    else if (stream is SulsimObjects.SulsimFuelGasSource)
                    {
                        fuelGasSource = stream as SulsimObjects.SulsimFuelGasSource;
                    }
                    else
                    {
                        inletStream = stream;
                    }
                }
            }
            // For example, inlets of air, process gas and process gas return true with the second
            // process stream chosen. Inlets of air and process gas only return false.
            return inletStream != null && airStream != null && fuelGasSource != null;
        }
    }
}
