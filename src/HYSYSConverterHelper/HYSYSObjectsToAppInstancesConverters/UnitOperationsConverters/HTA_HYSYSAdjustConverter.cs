/*
 * Maps a parsed HYSYSAdjust into an AdjustOp added to the flowsheet. The adjusted variable comes
 * from a stream property, a heater or cooler duty, or a selective oxidation converter, and the
 * target variable comes from GetTargetVariable. The units basis chosen with each variable selects
 * the unit from DefaultUnit.UnitsDic for every value set later: target value, offset, tolerance,
 * step size and limits. Messages build up in conversionMessage step by step. The method returns
 * Failed early when the input is not an adjust, either variable is null, or setting the target
 * value throws.
 */
using Belnelia.HYSYS;
using CommonHelper;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;
using System;

namespace HYSYSConverterHelper.HYSYSObjectsToAppInstancesConverters.UnitOperationsConverters
{
    /// <summary>
    /// Convert HYSYSAdjust object to AdjustOperation app instance.
    /// </summary>
    internal class HTA_HYSYSAdjustConverter : HYSYSObjectToAppInstanceConverterBase, IHYSYSObjectToAppInstance
    {
        #region Constructor

        public HTA_HYSYSAdjustConverter(Belnelia.HYSYS.Flowsheet flowsheet) :
            base(flowsheet)
        {
        }

        #endregion

        /// <summary>
        /// Convert HYSYSAdjust to HYSYS.AdjustOp.
        /// </summary>
        /// <returns>Conversion status.</returns>
        public ConversionStatus ConvertHYSYSObjectToAppInstance(HYSYSObjects.HYSYSDataBase hysysObjectData, out string conversionMessage)
        {
            // Starts empty because later steps append warnings and errors with += rather than
            // replacing them.
            conversionMessage = string.Empty;

            ConversionStatus conversionStatus = ConversionStatus.NotStarted;

            // Any other object type fails here, before anything is added to the flowsheet.
            if (!(hysysObjectData is HYSYSAdjust))
            {
                conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, hysysObjectData.Name);
                conversionStatus = ConversionStatus.Failed;
                return conversionStatus;
            }

            var hysysAdjust = hysysObjectData as HYSYSAdjust;

            #region Create AdjustOp object and set its properties

            // Add returns an untyped object named after the source adjust. The next assignment
            // gives it the AdjustOp type that every later setting goes through.
            dynamic addedOperation = _sruFlowsheet.Add(hysysAdjust.Name, "AdjustObject");
            AdjustOp adjustCreated = addedOperation;

            // Set adjusted variable.
            RealVariable adjustedRealVariable = null;
            // Every branch below assigns this basis. It later picks the unit for step size,
            // minimum and maximum.
            HYSYSObjects.UnitsBasis adjustedVarUnitsBasis;
            // In the selective oxidation case, the adjusted variable is the outlet oxygen value of
            // the converter named by SpecialHandlingObject. Its basis is Unknown, and that basis
            // is then also used for the step size.
            if (hysysAdjust.IsForSelectiveOxidationConverter)
            {
                adjustedRealVariable = (GetUnitOperation(hysysAdjust.SpecialHandlingObject.Name) as SRUSelOxConverter).ApproxOxygenAtOutlet;
                adjustedVarUnitsBasis = HYSYSObjects.UnitsBasis.Unknown;
            }
            else
            {
                // The stream is looked up once by object name for all stream cases. The Duty case
                // does not use it.
                var sourceStream = GetMaterialStream(hysysAdjust.AdjustedVariable.ObjectName);
                // Matches the exact HYSYS variable name. For example, "Mass Flow" selects the
                // stream's MassFlow with the MassFlow basis.
                switch (hysysAdjust.AdjustedVariable.VariableName)
                {
                    case "Molar Flow":
                        adjustedRealVariable = sourceStream.MolarFlow;
                        adjustedVarUnitsBasis = HYSYSObjects.UnitsBasis.MolarFlow;
                        break;
                    case "Mass Flow":
                        adjustedRealVariable = sourceStream.MassFlow;
                        adjustedVarUnitsBasis = HYSYSObjects.UnitsBasis.MassFlow;
                        break;
                    case "Pressure":
                        adjustedRealVariable = sourceStream.Pressure;
                        adjustedVarUnitsBasis = HYSYSObjects.UnitsBasis.Pressure;
                        break;
                    case "Temperature":
                        adjustedRealVariable = sourceStream.Temperature;
                        adjustedVarUnitsBasis = HYSYSObjects.UnitsBasis.Temperature;
                        break;
                    // Duty is taken from a heater or cooler; if the object type is neither or the
                    // lookup fails, the adjusted variable stays null and the conversion fails
                    // below.
                    case "Duty": //Special handling of duty. Because duty may be a property of heater/cooler
                        if (hysysAdjust.AdjustedVariable.ObjectType == typeof(HYSYSHeater))
                        {
                            var heater = GetUnitOperation(hysysAdjust.AdjustedVariable.ObjectName) as HeaterOp;
                            if (heater != null)
                                adjustedRealVariable = heater.Duty;
                        }
                        if (hysysAdjust.AdjustedVariable.ObjectType == typeof(HYSYSCooler))
                        {
                            var cooler = GetUnitOperation(hysysAdjust.AdjustedVariable.ObjectName) as CoolerOp;
                            if (cooler != null)
                                adjustedRealVariable = cooler.Duty;
                        }
                        if (adjustedRealVariable == null)
                            conversionMessage += string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, hysysAdjust.Name);
                        // The AbsolutePower basis is assigned even when no duty was found, so the
                        // variable is always assigned on this path.
                        adjustedVarUnitsBasis = HYSYSObjects.UnitsBasis.AbsolutePower;
                        break;
                    default:
                        // Any unlisted name, such as "Vapour Fraction", falls back to the stream's
                        // molar flow and adds a warning that names the adjust followed by "
                        // MolarFlow".
                        conversionMessage += string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Warning_NoBasisFoundUseDefault, hysysAdjust.Name + " MolarFlow");
                        adjustedRealVariable = sourceStream.MolarFlow;
                        adjustedVarUnitsBasis = HYSYSObjects.UnitsBasis.MolarFlow;
                        break;
                }
            }
            // This is assigned before the null check, so a null adjusted variable is still written
            // to the operation.
            adjustCreated.AdjustedVariable = adjustedRealVariable;

            // Set target variable.
            HYSYSObjects.UnitsBasis targetVarUnitsBasis;
            // The helper appends its own messages to the same text through ref and returns the
            // basis used for target-side units.
            RealVariable targetRealVariable = GetTargetVariable(hysysAdjust, ref conversionMessage, out targetVarUnitsBasis);
            adjustCreated.TargetVariable = targetRealVariable;
            // Without both variables the adjust cannot be solved; it stays in the flowsheet.
            if (adjustedRealVariable == null || targetRealVariable == null)
            {
                conversionStatus = ConversionStatus.Failed;
                return conversionStatus;
            }

            // Set target value.
            try
            {
                // A specified value is written in the target basis unit. A matching value links a
                // stream and sets only the offset. SetInRts and any other source leave the target
                // value as the operation holds it.
                switch (hysysAdjust.TargetValue.TargetValueSource)
                {
                    case HYSYSObjects.UnitOperations.TargetValueSource.SetBySpecifiedTargetValue:
                        // Any exception here, including one from the UnitsDic lookup or the
                        // flowsheet call, is handled by the catch below.
                        adjustCreated.TargetValue.SetValue((double)hysysAdjust.TargetValue.ValueDefine.SpecifiedTargetValue, HYSYSObjects.DefaultUnit.UnitsDic[targetVarUnitsBasis]);
                        break;
                    case HYSYSObjects.UnitOperations.TargetValueSource.SetByMatchingValue:
                        // The matching stream becomes the optional target object, and the offset
                        // is expressed in the target variable's unit.
                        var matchingStream = this.GetMaterialStream(hysysAdjust.TargetValue.ValueDefine.MatchingValueObject.MatchingValueObjectName);
                        adjustCreated.OptionalTargetValueObject = matchingStream;
                        adjustCreated.TargetOffset.SetValue((double)hysysAdjust.TargetValue.ValueDefine.MatchingValueObject.Offset, HYSYSObjects.DefaultUnit.UnitsDic[targetVarUnitsBasis]);
                        break;
                    case HYSYSObjects.UnitOperations.TargetValueSource.SetInRts:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Appends the failure, logs the message together with the exception text and stack
                // trace, and returns Failed. The operation and its two variables stay in the
                // flowsheet.
                conversionMessage += "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_SetTargetValueFailed, hysysAdjust.Name);
                conversionStatus = ConversionStatus.Failed;
                DataLogger.WriteContentToLogFile(conversionMessage + "\r\nMessage: " + ex.Message + "\r\nStack trace: " + ex.StackTrace, false, PermissibleColor.Default, true, true);
                return conversionStatus;
            }

            // Set solving method.
            if (hysysAdjust.SolvingMethod == HYSYSObjects.UnitOperations.SolvingMethod.CasualSolver)
                adjustCreated.SolutionType = SolType_enum.SolType_CasualSolver;
            else
                adjustCreated.SolutionType = SolType_enum.SolType_NewtonSolver;

            // Big trick! To avoid "AdjustObject new Newton solver failed due to IsScenarioActive",
            // Set SolverObject.ScenarioActive temporarily to 1.
            var solverScenarioActiveVariable = (_sruFlowsheet as BackDoor)["SolverObject.400:Attribute.300"].Variable as Belnelia.HYSYS.InternalRealVariable;
            // Every path from here reaches the reset to 0 before SolveAdjust. Any new early return
            // must be placed after that reset.
            solverScenarioActiveVariable.Value = 1;

            // Set maximum iteration.
            if (hysysAdjust.MaximumIterations.HasValue)
                adjustCreated.MaximumIterationsValue = hysysAdjust.MaximumIterations.Value;
            // Add tolerance and stepsize for HTA since HTA has default value here.
            if (hysysAdjust.Tolerance.HasValue)
                adjustCreated.Tolerance.SetValue((double)hysysAdjust.Tolerance, HYSYSObjects.DefaultUnit.UnitsDic[targetVarUnitsBasis]);
            // Tolerance uses the target basis, while step size and the limits below use the
            // adjusted basis, because each one is measured on a different variable.
            if (hysysAdjust.StepSize.HasValue)
                adjustCreated.StepSize.SetValue((double)hysysAdjust.StepSize, HYSYSObjects.DefaultUnit.UnitsDic[adjustedVarUnitsBasis]);

            // Set minimum/maximum
            if (hysysAdjust.Minimum.HasValue)
                adjustCreated.AdjustedVarMin.SetValue((double)hysysAdjust.Minimum, HYSYSObjects.DefaultUnit.UnitsDic[adjustedVarUnitsBasis]);
            if (hysysAdjust.Maximum.HasValue)
                adjustCreated.AdjustedVarMax.SetValue((double)hysysAdjust.Maximum, HYSYSObjects.DefaultUnit.UnitsDic[adjustedVarUnitsBasis]);

            // Set initial guess for SO converter case.
            if (hysysAdjust.IsSetInitialGuessInHTA && hysysAdjust.IsForSelectiveOxidationConverter)
            {
                // This block runs only when both flags are set. If the named operation is not an
                // SRUSelOxConverter, it is skipped silently.
                var selox = GetUnitOperation(hysysAdjust.SpecialHandlingObject.Name) as SRUSelOxConverter;
                if (selox != null)
                {
                    // Example: a specified target of 0.005 gives a guess of 0.5, which is written
                    // only if the oxygen value can be modified. If IsSetStepSizeInHTA is set, the
                    // step size becomes 0.05 and replaces any step size set above.
                    var adjustInitialGuessValue = (double)hysysAdjust.TargetValue.ValueDefine.SpecifiedTargetValue * 100;
                    if (selox.ApproxOxygenAtOutlet.CanModify)
                        selox.ApproxOxygenAtOutlet.Value = adjustInitialGuessValue;
                    if (hysysAdjust.IsSetStepSizeInHTA)
                        adjustCreated.StepSize.SetValue(adjustInitialGuessValue * 0.1, DefaultUnit.UnitsDic[adjustedVarUnitsBasis]);
                }
            }

            // Return back SolverObject.ScenarioActive = 0.
            solverScenarioActiveVariable.Value = 0;
            // Solving runs only after all settings are written and the solver variable is back at
            // 0.
            adjustCreated.SolveAdjust();

            #endregion

            // The success text is appended after any warnings gathered earlier, so fallbacks
            // remain visible.
            conversionMessage += string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Success, hysysAdjust.Name);
            conversionStatus = ConversionStatus.Success;

            return conversionStatus;
        }

        /// <summary>
        /// Resolves the target RealVariable and its basis from TargetObjectType. Material streams
        /// are handled by variable name. A unit operation is handled only in the reheater and
        /// catalytic converter case. Any other type appends the unsupported message and returns
        /// null. unitsBasis is assigned on every path so the caller can always index UnitsDic.
        /// </summary>
        private RealVariable GetTargetVariable(HYSYSAdjust hysysAdjust, ref string conversionMessage, out HYSYSObjects.UnitsBasis unitsBasis)
        {
            RealVariable targetRealVariable = null;
            if (hysysAdjust.TargetObjectType == HYSYSObjects.ObjectType.Material)
            {
                var targetStream = GetMaterialStream(hysysAdjust.TargetVariable.ObjectName);
                switch (hysysAdjust.TargetVariable.VariableName)
                {
                    case "Molar Flow":
                        targetRealVariable = targetStream.MolarFlow;
                        unitsBasis = HYSYSObjects.UnitsBasis.MolarFlow;
                        break;
                    case "Mass Flow":
                        targetRealVariable = targetStream.MassFlow;
                        unitsBasis = HYSYSObjects.UnitsBasis.MassFlow;
                        break;
                    case "Pressure":
                        targetRealVariable = targetStream.Pressure;
                        unitsBasis = HYSYSObjects.UnitsBasis.Pressure;
                        break;
                    case "Temperature":
                        targetRealVariable = targetStream.Temperature;
                        unitsBasis = HYSYSObjects.UnitsBasis.Temperature;
                        break;
                    case "Phase Comp Mole Frac (Overall-Oxygen)":
                        // The oxygen component index from the stream's fluid package selects the
                        // entry in the back-door moniker. The basis stays Unknown.
                        int component = targetStream.FluidPackage.Components["Oxygen"];
                        targetRealVariable = (targetStream as BackDoor)[$":MoleFraction.519.0.{component}"].Variable;
                        unitsBasis = HYSYSObjects.UnitsBasis.Unknown;
                        break;
                    default:
                        // Unknown target names fall back to molar flow with the same warning used
                        // for the adjusted side.
                        conversionMessage += string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Warning_NoBasisFoundUseDefault, hysysAdjust.Name + " MolarFlow");
                        targetRealVariable = targetStream.MolarFlow;
                        unitsBasis = HYSYSObjects.UnitsBasis.MolarFlow;
                        break;
                }
                return targetRealVariable;
            }
            else if (hysysAdjust.TargetObjectType == HYSYSObjects.ObjectType.UnitOperation)
            {
                var unitOperation = GetUnitOperation(hysysAdjust.TargetVariable.ObjectName);
                // If no operation with that name exists yet, an SRUCatalyticConverter is added
                // under the name, so the dewpoint case has an object to read.
                if (unitOperation == null)
                    unitOperation = _sruFlowsheet.Add(hysysAdjust.TargetVariable.ObjectName, "SRUCatalyticConverter");

                if (hysysAdjust.IsForReheaterAndCatalyticConverter)
                {
                    targetRealVariable = (unitOperation as SRUCatalyticConverter).OutletDewpointMargin;
                    unitsBasis = HYSYSObjects.UnitsBasis.Temperature;
                }
                else
                {
                    // Other unit-operation targets leave the target null with an error message,
                    // and the conversion fails.
                    targetRealVariable = null;
                    // MolarFlow is assigned only to satisfy the out parameter. With a null target,
                    // the caller fails before using it.
                    unitsBasis = HYSYSObjects.UnitsBasis.MolarFlow;
                    conversionMessage += string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Error_AdjustObjectTypeUnitoperationNotHandled, hysysAdjust.TargetVariable.ObjectName);
                }
                return targetRealVariable;
            }
            // This point is reached for target object types that are neither Material nor
            // UnitOperation.
            conversionMessage += string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, hysysAdjust.Name);
            unitsBasis = HYSYSObjects.UnitsBasis.MolarFlow;
            return null;
        }
    }
}
