/*
 * Converts Sulsim converter unit operations (Claus catalytic, sub-dewpoint and selective
 * oxidation) into HYSYS unit operation objects and adds them, with any streams they create, to the
 * shared IHYSYSDataRoot. ConvertSulsimObjectToHYSYSObject picks a builder by SulsimUnitOpType.
 * Each builder casts to its concrete Sulsim type, wires its inlet and outlet streams through
 * GetHYSYSStreamByNameIfNotFoundAddDefault against hysysDataRoot.HYSYSStreams, then copies
 * pressure, reaction and catalyst-bed specs. The selective oxidation builder also splits its
 * inlets into air and process gas, may add an adjust on the air flow, and may insert a heater
 * ahead of the air feed. Results come back as a ConversionStatus and a message string.
 */
using CommonHelper;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;
using SulsimObjects;
using System;

namespace HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters.UnitOperationConverters
{
    /// <summary>
    /// Has no fields, so each call works only on its arguments and the data root passed in.
    /// </summary>
    class STH_ConverterConverter : ISulsimObjectToHYSYSObjectConverter
    {
        /// <summary>
        /// Returns Failed with the unsupported-unit message when the object is not a
        /// SulsimUnitOperationBase. A unit operation whose type matches none of the three cases
        /// keeps status NotStarted and an empty message. Otherwise the chosen builder writes both
        /// out values, and its status is returned.
        /// </summary>
        public ConversionStatus ConvertSulsimObjectToHYSYSObject(SulsimDataBase sulsimObject, IHYSYSDataRoot hysysDataRoot, out string conversionMessage)
        {
            var conversionStatus = ConversionStatus.NotStarted;
            conversionMessage = "";

            // The as-cast yields null for anything outside the unit operation hierarchy, which
            // sends control to the Failed branch below.
            var sulsimUnitoperation = sulsimObject as SulsimUnitOperationBase;
            if (sulsimUnitoperation!=null)
            {
                switch (sulsimUnitoperation.SulsimUnitOpType)
                {
                    // Dispatch uses the SulsimUnitOpType tag, but each builder checks the runtime
                    // type again with its own cast and reports Failed if the tag and the class
                    // disagree.
                    case SulsimUnitOpTypes.SulsimClausCatalyticConverter:
                        BuildCatalyticConverter(hysysDataRoot, sulsimUnitoperation, out conversionMessage, out conversionStatus);
                        break;
                    case SulsimUnitOpTypes.SulsimSubDewPointConverter:
                        BuildSubDewpointConverter(hysysDataRoot, sulsimUnitoperation, out conversionMessage, out conversionStatus);
                        break;
                    case SulsimUnitOpTypes.SulsimSelectiveOxidationConverter:
                        BuildSelectiveOxidationConverter(hysysDataRoot, sulsimUnitoperation, out conversionMessage, out conversionStatus);
                        break;
                }
            }
            else
            {
                conversionStatus = ConversionStatus.Failed;
                conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, sulsimObject.Name);
            }

            return conversionStatus;
        }

        /// <summary>
        /// Builds a HYSYSCatalyticConverter from a SulsimClausCatalyticConverter and adds it to
        /// HYSYSUnitOperations only after every property is set. It fails early only when the cast
        /// to the concrete Sulsim type fails.
        /// </summary>
        private bool BuildCatalyticConverter(IHYSYSDataRoot hysysDataRoot, SulsimUnitOperationBase sulsimUnitoperation, out string conversionMessage, out ConversionStatus conversionStatus)
        {
            conversionMessage = string.Empty;
            conversionStatus = ConversionStatus.NotStarted;

            var sulsimCatalyticConverter = sulsimUnitoperation as SulsimClausCatalyticConverter;
            if (sulsimCatalyticConverter == null)
            {
                conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, sulsimUnitoperation.Name);
                conversionStatus = ConversionStatus.Failed;
                return false;
            }

            var hysysCatalyticConverter = new HYSYSCatalyticConverter(sulsimUnitoperation.Name);
            // Only the first Sulsim inlet is mapped. Setting Destination links the stream back to
            // this unit, so the connection is recorded on both the unit and the stream.
            hysysCatalyticConverter.InletGas = hysysCatalyticConverter.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimCatalyticConverter.Inlets[0].Name, hysysDataRoot.HYSYSStreams);
            hysysCatalyticConverter.InletGas.Destination = hysysCatalyticConverter;

            // With exactly one Sulsim outlet, its named stream is used. With none, a new stream
            // with a generated name is created, sourced from this unit and added to the shared
            // stream list, so an outlet exists for the pressure spec below.
            if (sulsimCatalyticConverter.Outlets.Count == 1)
            {
                hysysCatalyticConverter.OutletGas = hysysCatalyticConverter.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimCatalyticConverter.GetOutletStreamName(0), hysysDataRoot.HYSYSStreams);
                hysysCatalyticConverter.OutletGas.Source = hysysCatalyticConverter;
            }
            else if (sulsimCatalyticConverter.Outlets.Count == 0)
            {
                var outletGas = new HYSYSStream(NameGenerator.GenerateStreamName());
                outletGas.Source = hysysCatalyticConverter;
                hysysCatalyticConverter.OutletGas = outletGas;

                hysysDataRoot.HYSYSStreams.Add(outletGas);
            }

            // PressureDropOrOutletPressure holds one number whose meaning depends on Type. Value
            // means a pressure drop, copied to DeltaP. Any other type is an outlet pressure,
            // converted by ConvertToAbsolutePressure and set on the outlet stream, so OutletGas
            // must already be assigned.
            if (sulsimCatalyticConverter.PressureDropOrOutletPressure.Type == ValueTypes.Value)
            {
                hysysCatalyticConverter.DeltaP = sulsimCatalyticConverter.PressureDropOrOutletPressure.Value;
            }
            else
            {
                hysysCatalyticConverter.OutletGas.Pressure = sulsimCatalyticConverter.ConvertToAbsolutePressure(sulsimCatalyticConverter.PressureDropOrOutletPressure.Value);
            }

            // Each reaction or hydrolysis figure is copied only when it is not empty, and it is
            // multiplied by 100, so a stored 0.95 is written as 95. Empty values leave the HYSYS
            // property untouched.
            if (!VariableHelper.IsSulsimDoubleValueEmpty(sulsimCatalyticConverter.H2SSO2Reaction))
            {
                hysysCatalyticConverter.H2SSO2Reaction = sulsimCatalyticConverter.H2SSO2Reaction * 100;
            }
            if (!VariableHelper.IsSulsimDoubleValueEmpty(sulsimCatalyticConverter.COSHydrolysis))
            {
                hysysCatalyticConverter.COSHydrolysis = sulsimCatalyticConverter.COSHydrolysis * 100;
            }
            if (!VariableHelper.IsSulsimDoubleValueEmpty(sulsimCatalyticConverter.CS2Hydrolysis))
            {
                hysysCatalyticConverter.CS2Hydrolysis = sulsimCatalyticConverter.CS2Hydrolysis * 100;
            }

            // The upstream unit comes from the first inlet's Source and stays null when that inlet
            // has no source.
            SulsimUnitOperationBase upStreamUnitoperation = null;
            if (sulsimCatalyticConverter.Inlets[0] != null && sulsimCatalyticConverter.Inlets[0].Source != null)
            {
                upStreamUnitoperation = sulsimCatalyticConverter.Inlets[0].Source;
            }

            // The outlet dewpoint margin is copied only when it is set and the inlet comes from a
            // unit that is not an acid-gas-fired reheater, a fuel-gas-fired reheater or a hot gas
            // bypass. If there is no upstream unit, the margin is not copied either.
            if (!VariableHelper.IsSulsimDoubleValueEmpty(sulsimCatalyticConverter.OLDewPointMargin) && upStreamUnitoperation != null &&
                !(upStreamUnitoperation is SulsimAcidGasFiredReheater) && !(upStreamUnitoperation is SulsimFuelGasFiredReheater) && !(upStreamUnitoperation is SulsimHotGasBypass))
            {
                hysysCatalyticConverter.OLDewpointMargin = sulsimCatalyticConverter.OLDewPointMargin;
            }

            // Type Value means the number is a space velocity. Any other type is taken as catalyst
            // bed volume, so exactly one of the two is set.
            if (sulsimCatalyticConverter.GHSVOrCatalystBedVolume.Type == ValueTypes.Value)
            {
                hysysCatalyticConverter.SpaceVelocity = sulsimCatalyticConverter.GHSVOrCatalystBedVolume.Value;
            }
            else
            {
                 hysysCatalyticConverter.CatalystBedVolume = sulsimCatalyticConverter.GHSVOrCatalystBedVolume.Value;
            }
            
            hysysCatalyticConverter.OutletSpecEnabled = false;
            // The unit is registered last, so it enters HYSYSUnitOperations fully populated.
            hysysDataRoot.HYSYSUnitOperations.Add(hysysCatalyticConverter);
            // The message starts with a line break, so messages appended one after another each
            // begin on their own line.
            conversionMessage += "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Success, hysysCatalyticConverter.Name);
            conversionStatus = ConversionStatus.Success;
            return true;
        }

        /// <summary>
        /// Builds a HYSYSSelectiveOxidationConverter with separate air and process-gas inlets.
        /// Unlike the other builders, it registers the unit before filling it in. It then may add
        /// an adjust and an air preheater as extra unit operations. The final message holds the
        /// preheater note followed by the converter's own success line.
        /// </summary>
        private bool BuildSelectiveOxidationConverter(IHYSYSDataRoot hysysDataRoot, SulsimUnitOperationBase sulsimUnitoperation, out string conversionMessage, out ConversionStatus conversionStatus)
        {
            conversionMessage = string.Empty;
            conversionStatus = ConversionStatus.NotStarted;

            var sulsimSelectiveOxidationConverter = sulsimUnitoperation as SulsimSelectiveOxidationConverter;
            if (sulsimSelectiveOxidationConverter == null)
            {
                conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, sulsimUnitoperation.Name);
                conversionStatus = ConversionStatus.Failed;
                return false;
            }

            var hysysSelectiveOxidationConverter = new HYSYSSelectiveOxidationConverter(sulsimUnitoperation.Name);
            hysysDataRoot.HYSYSUnitOperations.Add(hysysSelectiveOxidationConverter);

            SulsimAirStream sulsimAirStream;
            SulsimStream sulsimInletGas;
            // GetAirStream splits the Sulsim inlets by runtime type. The air inlet and the gas
            // inlet are then mapped onto HYSYS streams with the same names.
            GetAirStream(sulsimSelectiveOxidationConverter, out sulsimAirStream, out sulsimInletGas);

            // The air stream is wired here, before the oxygen spec and preheater steps below,
            // because both of them read or replace AirStream.
            hysysSelectiveOxidationConverter.AirStream = hysysSelectiveOxidationConverter.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimAirStream.Name, hysysDataRoot.HYSYSStreams);
            hysysSelectiveOxidationConverter.AirStream.Destination = hysysSelectiveOxidationConverter;

            hysysSelectiveOxidationConverter.InletGas = hysysSelectiveOxidationConverter.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimInletGas.Name, hysysDataRoot.HYSYSStreams);
            hysysSelectiveOxidationConverter.InletGas.Destination = hysysSelectiveOxidationConverter;

            // Outlet handling matches the catalytic builder: use the single named outlet, or
            // create and register a stream with a generated name when there is none.
            if (sulsimSelectiveOxidationConverter.Outlets.Count == 1)
            {
                hysysSelectiveOxidationConverter.OutletGas = hysysSelectiveOxidationConverter.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimSelectiveOxidationConverter.GetOutletStreamName(0), hysysDataRoot.HYSYSStreams);
                hysysSelectiveOxidationConverter.OutletGas.Source = hysysSelectiveOxidationConverter;
            }
            else if (sulsimSelectiveOxidationConverter.Outlets.Count == 0)
            {
                var outletGas = new HYSYSStream(NameGenerator.GenerateStreamName());
                outletGas.Source = hysysSelectiveOxidationConverter;
                hysysSelectiveOxidationConverter.OutletGas = outletGas;

                hysysDataRoot.HYSYSStreams.Add(outletGas);
            }

            if (sulsimSelectiveOxidationConverter.PressureDropOrOutletPressure.Type == ValueTypes.Value)
            {
                hysysSelectiveOxidationConverter.DeltaP = sulsimSelectiveOxidationConverter.PressureDropOrOutletPressure.Value;
            }
            else
            {
                hysysSelectiveOxidationConverter.OutletGas.Pressure = sulsimSelectiveOxidationConverter.ConvertToAbsolutePressure(sulsimSelectiveOxidationConverter.PressureDropOrOutletPressure.Value);
            }

            // These two values are copied as stored, without the ×100 scaling applied to the Claus
            // reaction figures.
            if (!VariableHelper.IsSulsimDoubleValueEmpty(sulsimSelectiveOxidationConverter.ConversionH2SReacted))
            {
                hysysSelectiveOxidationConverter.ConversionH2SReacted = sulsimSelectiveOxidationConverter.ConversionH2SReacted;
            }
            if (!VariableHelper.IsSulsimDoubleValueEmpty(sulsimSelectiveOxidationConverter.SelectivityReactedH2SToS))
            {
                hysysSelectiveOxidationConverter.SelectivityReactedH2SToS = sulsimSelectiveOxidationConverter.SelectivityReactedH2SToS;
            }

            // This field selects how the air is specified. Value is a target oxygen mole fraction
            // in the outlet, met by an adjust that varies the air molar flow. MolarFlow and
            // MassFlow set the air stream's flow directly. Other types set nothing. All of this
            // runs before any preheater is inserted, so it applies to the original air feed, which
            // later becomes the heater inlet.
            if (sulsimSelectiveOxidationConverter.OxygenAsO2ExitOrAirFlowMolarOrOthers.Type == ValueTypes.Value)
            {
                AddAdjustForSelectiveOxidationConverter(hysysSelectiveOxidationConverter, sulsimSelectiveOxidationConverter, hysysDataRoot);
            }
            else if (sulsimSelectiveOxidationConverter.OxygenAsO2ExitOrAirFlowMolarOrOthers.Type == ValueTypes.MolarFlow)
            {
                hysysSelectiveOxidationConverter.AirStream.MolarFlow = sulsimSelectiveOxidationConverter.OxygenAsO2ExitOrAirFlowMolarOrOthers.Value;
            }
            else if (sulsimSelectiveOxidationConverter.OxygenAsO2ExitOrAirFlowMolarOrOthers.Type == ValueTypes.MassFlow)
            {
                hysysSelectiveOxidationConverter.AirStream.MassFlow = sulsimSelectiveOxidationConverter.OxygenAsO2ExitOrAirFlowMolarOrOthers.Value;
            }

            // This step may replace AirStream with a heater outlet. It also sets the status to
            // Success and appends its own message line.
            BuildAirPreheaterData(sulsimSelectiveOxidationConverter, hysysDataRoot, hysysSelectiveOxidationConverter, ref conversionMessage, ref conversionStatus);

            // Only Value (space velocity) and ActiveCatalystVolume are mapped here. Any other type
            // leaves both properties unset.
            if (sulsimSelectiveOxidationConverter.GHSVOrCatalystBedVolume.Type == ValueTypes.Value)
            {
                hysysSelectiveOxidationConverter.SpaceVelocity = sulsimSelectiveOxidationConverter.GHSVOrCatalystBedVolume.Value;
            }
            else if (sulsimSelectiveOxidationConverter.GHSVOrCatalystBedVolume.Type == ValueTypes.ActiveCatalystVolume)
            {
               hysysSelectiveOxidationConverter.CatalystBedVolume = sulsimSelectiveOxidationConverter.GHSVOrCatalystBedVolume.Value;
            }

            conversionMessage += "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Success, hysysSelectiveOxidationConverter.Name);
            conversionStatus = ConversionStatus.Success;
            return true;
        }

        /// <summary>
        /// Builds a HYSYSSubDewpointCatalyticConverter following the catalytic pattern, plus a
        /// dewpoint-depression option. The outlet dewpoint margin is copied whenever it is present,
        /// with no check on the upstream unit.
        /// </summary>
        private bool BuildSubDewpointConverter(IHYSYSDataRoot hysysDataRoot, SulsimUnitOperationBase sulsimUnitoperation, out string conversionMessage, out ConversionStatus conversionStatus)
        {
            conversionMessage = string.Empty;
            conversionStatus = ConversionStatus.NotStarted;

            var sulsimSubDewpointConverter = sulsimUnitoperation as SulsimSubDewPointConverter;
            if (sulsimSubDewpointConverter == null)
            {
                conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, sulsimUnitoperation.Name);
                conversionStatus = ConversionStatus.Failed;
                return false;
            }

            var hysysSubDewPointConverter = new HYSYSSubDewpointCatalyticConverter(sulsimUnitoperation.Name);
            hysysSubDewPointConverter.InletGas = hysysSubDewPointConverter.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimSubDewpointConverter.Inlets[0].Name, hysysDataRoot.HYSYSStreams);
            hysysSubDewPointConverter.InletGas.Destination = hysysSubDewPointConverter;

            if (sulsimSubDewpointConverter.Outlets.Count == 1)
            {
                hysysSubDewPointConverter.OutletGas = hysysSubDewPointConverter.GetHYSYSStreamByNameIfNotFoundAddDefault(sulsimSubDewpointConverter.GetOutletStreamName(0), hysysDataRoot.HYSYSStreams);
                hysysSubDewPointConverter.OutletGas.Source = hysysSubDewPointConverter;
            }
            else if (sulsimSubDewpointConverter.Outlets.Count == 0)
            {
                var outletGas = new HYSYSStream(NameGenerator.GenerateStreamName());
                outletGas.Source = hysysSubDewPointConverter;
                hysysSubDewPointConverter.OutletGas = outletGas;

                hysysDataRoot.HYSYSStreams.Add(outletGas);
            }

            if (sulsimSubDewpointConverter.PressureDropOrOutletPressure.Type == ValueTypes.Value)
            {
                hysysSubDewPointConverter.DeltaP = sulsimSubDewpointConverter.PressureDropOrOutletPressure.Value;
            }
            else
            {
                hysysSubDewPointConverter.OutletGas.Pressure = sulsimSubDewpointConverter.ConvertToAbsolutePressure(sulsimSubDewpointConverter.PressureDropOrOutletPressure.Value);
            }

            if (!VariableHelper.IsSulsimDoubleValueEmpty(sulsimSubDewpointConverter.H2SSO2Reaction))
            {
                hysysSubDewPointConverter.H2SSO2Reaction = sulsimSubDewpointConverter.H2SSO2Reaction * 100;
            }
            if (!VariableHelper.IsSulsimDoubleValueEmpty(sulsimSubDewpointConverter.COSHydrolysis))
            {
                hysysSubDewPointConverter.COSHydrolysis = sulsimSubDewpointConverter.COSHydrolysis * 100;
            }
            if (!VariableHelper.IsSulsimDoubleValueEmpty(sulsimSubDewpointConverter.CS2Hydrolysis))
            {
                hysysSubDewPointConverter.CS2Hydrolysis = sulsimSubDewpointConverter.CS2Hydrolysis * 100;
            }

            if (!VariableHelper.IsSulsimDoubleValueEmpty(sulsimSubDewpointConverter.OLDewPointMargin))
            {
                hysysSubDewPointConverter.OLDewpointMargin = sulsimSubDewpointConverter.OLDewPointMargin;
            }

            // A new option object holds either a numeric depression (Type Value) or, for any other
            // type, the AllSulfurAbsorbed flag, never both.
            var hysysDewpointDepressionOption = new DewpointDepressionOption();
            if (sulsimSubDewpointConverter.DewPointDepressionOrAllSvAbsorbed.Type == ValueTypes.Value)
            {
                hysysDewpointDepressionOption.DewpointDepression = sulsimSubDewpointConverter.DewPointDepressionOrAllSvAbsorbed.Value;
            }
            else
            {
                hysysDewpointDepressionOption.AllSulfurAbsorbed = true;
            }
            hysysSubDewPointConverter.DewpointDepressionOption = hysysDewpointDepressionOption;
            
            if (sulsimSubDewpointConverter.GHSVOrCatalystBedVolume.Type == ValueTypes.Value)
            {
                hysysSubDewPointConverter.SpaceVelocity = sulsimSubDewpointConverter.GHSVOrCatalystBedVolume.Value;
            }
            else
            {
                hysysSubDewPointConverter.CatalystBedVolume = sulsimSubDewpointConverter.GHSVOrCatalystBedVolume.Value;
            }

            // Registered only after every property is filled, as in the catalytic builder.
            hysysDataRoot.HYSYSUnitOperations.Add(hysysSubDewPointConverter);
            conversionMessage += "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Success, hysysSubDewPointConverter.Name);
            conversionStatus = ConversionStatus.Success;
            return true;
        }

        /// <summary>
        /// Scans every inlet: a SulsimAirStream becomes airStream, and any other inlet becomes
        /// inletGas. If several inlets share a kind, the last one wins. If a kind is absent, that
        /// out value stays null.
        /// </summary>
        private bool GetAirStream(SulsimUnitOperationBase sulsimUnitOperation, out SulsimAirStream airStream, out SulsimStream inletGas)
        {
            airStream = null;
            inletGas = null;
            foreach (var sulsimInlet in sulsimUnitOperation.Inlets)
            {
                if (sulsimInlet is SulsimAirStream)
                {
                    airStream = sulsimInlet as SulsimAirStream;
                }
                else
                {
                    inletGas = sulsimInlet;
                }
            }

            return true;
        }

        /// <summary>
        /// When IsAirPreheated is set, inserts a heater between the existing air feed and the
        /// converter. The old air stream becomes the heater inlet, a new stream with a generated
        /// name runs from the heater to the converter, and the converter's AirStream now points at
        /// the new stream. The success message and Success status are written whether or not a
        /// heater was added.
        /// </summary>
        private bool BuildAirPreheaterData(SulsimSelectiveOxidationConverter sulsimSelectiveOxidationConverter, IHYSYSDataRoot hysysDataRoot, HYSYSSelectiveOxidationConverter hysysSelectiveOxidationConverter, ref string conversionMessage, ref ConversionStatus conversionStatus)
        {
            if (sulsimSelectiveOxidationConverter.AirPreheaterData.IsAirPreheated)
            {
                var heater = new HYSYSHeater(NameGenerator.GenerateUnitOperationName("H"));
                var newAirGasStream = new HYSYSStream(NameGenerator.GenerateStreamName());
                newAirGasStream.Source = heater;
                newAirGasStream.Destination = hysysSelectiveOxidationConverter;
                // The current AirStream is taken as the heater inlet before the converter's
                // reference is replaced below. Reversing these steps would make the heater's inlet
                // and outlet the same stream.
                heater.Inlet = hysysSelectiveOxidationConverter.AirStream;
                heater.Inlet.Destination = heater;
                heater.Outlet = newAirGasStream;
                hysysSelectiveOxidationConverter.AirStream = newAirGasStream;
                hysysDataRoot.HYSYSStreams.Add(newAirGasStream);
                hysysDataRoot.HYSYSUnitOperations.Add(heater);

                // Heater pressure follows the same Type rule as the converters. Value is a drop on
                // DeltaP. Otherwise the number is an outlet pressure, converted to absolute with
                // the converter's ConvertToAbsolutePressure.
                if (sulsimSelectiveOxidationConverter.AirPreheaterData.PressureDropOrOutletPressure.Type == ValueTypes.Value)
                {
                    heater.DeltaP = sulsimSelectiveOxidationConverter.AirPreheaterData.PressureDropOrOutletPressure.Value;
                }
                else
                {
                    heater.Outlet.Pressure = sulsimSelectiveOxidationConverter.ConvertToAbsolutePressure(sulsimSelectiveOxidationConverter.AirPreheaterData.PressureDropOrOutletPressure.Value);
                }

                // Value is a temperature rise set on DeltaT. Otherwise the number is set directly
                // as the outlet temperature, with no conversion.
                if (sulsimSelectiveOxidationConverter.AirPreheaterData.TemperatureRiseOrOutletTemperature.Type == ValueTypes.Value)
                {
                    heater.DeltaT = sulsimSelectiveOxidationConverter.AirPreheaterData.TemperatureRiseOrOutletTemperature.Value;
                }
                else
                {
                    heater.Outlet.Temperature = sulsimSelectiveOxidationConverter.AirPreheaterData.TemperatureRiseOrOutletTemperature.Value;
                }
            }

            conversionMessage += "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Success_AirPreheaterData, sulsimSelectiveOxidationConverter.Name);
            conversionStatus = ConversionStatus.Success;
            return true;
        }

        /// <summary>
        /// Adds an adjust that varies the air stream's Molar Flow until the outlet gas's overall
        /// oxygen mole fraction equals the Sulsim target. AirStream.Name is read at call time, so
        /// when this runs before the preheater step, it names the original air feed.
        /// SpecialHandlingObject records the converter name and that air stream name.
        /// </summary>
        private void AddAdjustForSelectiveOxidationConverter(HYSYSSelectiveOxidationConverter hysysSelectiveOxidationConverter, SulsimSelectiveOxidationConverter sulsimSelectiveOxidationConverter, IHYSYSDataRoot hysysDataRoot)
        {
            var adj = new HYSYSAdjust(NameGenerator.GenerateUnitOperationName("ADJ"));
            adj.AdjustedVariable.ObjectName = hysysSelectiveOxidationConverter.AirStream.Name;
            adj.AdjustedVariable.VariableName = "Molar Flow";
            adj.TargetVariable.ObjectName = hysysSelectiveOxidationConverter.OutletGas.Name;
            adj.TargetVariable.VariableName = "Phase Comp Mole Frac (Overall-Oxygen)";
            adj.TargetValue.TargetValueSource = TargetValueSource.ValueDefine;
            adj.TargetValue.ValueDefine.SpecifiedTargetValue = sulsimSelectiveOxidationConverter.OxygenAsO2ExitOrAirFlowMolarOrOthers.Value;
            adj.IsSetInitialGuessInHTA = true;
            // The tolerance scales with the target: a target of 0.005 gives 0.005 × 0.001 =
            // 0.000005.
            SetAdjustConvergenParametersForSelectiveOxidationConverter(adj, adj.TargetValue.ValueDefine.SpecifiedTargetValue.Value);
            adj.IsForSelectiveOxidationConverter = true;
            adj.SpecialHandlingObject = new SpecialHandlingObject();
            adj.SpecialHandlingObject.Name = hysysSelectiveOxidationConverter.Name;
            adj.SpecialHandlingObject.RelatedStreamName = hysysSelectiveOxidationConverter.AirStream.Name;
            hysysDataRoot.HYSYSUnitOperations.Add(adj);
        }

        private void SetAdjustConvergenParameters(HYSYSAdjust hysysAdjust)
        {
            hysysAdjust.SolvingMethod = SolvingMethod.Broyden;
            hysysAdjust.Tolerance = 0.1;
            hysysAdjust.StepSize = 2;
            hysysAdjust.Minimum = 0;
            hysysAdjust.Maximum = 10000000;
            hysysAdjust.MaximumIterations = 200;
        }

        /// <summary>
        /// Uses Broyden with a tolerance of one thousandth of the target, bounds of 0 to 100 and at
        /// most 200 iterations. Instead of a fixed StepSize, IsSetStepSizeInHTA is switched on.
        /// </summary>
        private void SetAdjustConvergenParametersForSelectiveOxidationConverter(HYSYSAdjust hysysAdjust, double targetValue)
        {
            hysysAdjust.SolvingMethod = SolvingMethod.Broyden;
            hysysAdjust.Tolerance = 0.001 * targetValue;
            hysysAdjust.IsSetStepSizeInHTA = true;
            hysysAdjust.Minimum = 0;
            hysysAdjust.Maximum = 100;
            hysysAdjust.MaximumIterations = 200;
        }
    }
}
