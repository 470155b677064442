/*
 * Holds the fixed texts of the conversion messages as read-only static properties, each getter
 * returning the same literal on every read. Most texts carry one {0}; the round headings and the
 * Error, Name, Status and Message labels carry none, and string.Format ignores any argument passed
 * with them. The texts are grouped as follows: success, warning and bypass texts first, then
 * failures, errors, successes of single steps and other step messages, and the plain labels last.
 */
namespace CommonHelper
{
    /// <summary>
    /// Texts of the conversion messages. A text with {0} is formatted with one argument, the name
    /// of the object (or the case path) it is about. Key spellings are the ones the callers use.
    /// </summary>
    public static class SulsimConverterResources
    {
        /// <summary>
        /// For example, string.Format with "RF1" gives "RF1 was converted successfully."; the
        /// stream text below with "S_Feed_RF1" gives "Stream data of S_Feed_RF1 was converted
        /// successfully.", and no other text here begins with those two words.
        /// </summary>
        public static string SulsimConverter_Success => "{0} was converted successfully.";

        /// <summary>
        /// Must begin with "Stream data": the manager tells stream results apart by that prefix.
        /// </summary>
        public static string SulsimConverter_Stream_Success => "Stream data of {0} was converted successfully.";

        public static string SulsimConverter_UnitOp_SuccessWithWarning => "{0} was converted with warnings.";

        public static string SulsimConverter_UnitOperationBypassed => "{0} was bypassed and not converted.";

        /// <summary>
        /// One text covers both an unsupported object type and unsupported settings, so the message
        /// alone does not tell which of the two applied.
        /// </summary>
        public static string SulsimConverter_Failed_UnitoperationNotSupported => "{0} could not be converted: this object type or its settings are not supported.";

        public static string SulsimConverter_Failed_StreamNotSupported => "{0} could not be converted: it is not a supported stream.";

        public static string SulsimConverter_Failed_UONotCreated => "The unit operation {0} could not be created in the simulation case.";

        public static string SulsimConverter_Failed_OutletInfoNotSet => "The outlet of {0} could not be set: it must have exactly one outlet.";

        /// <summary>
        /// This text and the two after it follow one chain: a computed outlet temperature needs a
        /// single outlet leading to a catalytic converter, and that converter needs its outlet dew
        /// point margin specified.
        /// </summary>
        public static string SulsimConverter_Failed_DownStreamMustBeCatalyticConverterIfComputeTemperatureIsUsed => "{0} computes its outlet temperature, so it must have exactly one outlet leading to a catalytic converter.";

        public static string SulsimConverter_Failed_DownStreamMustBeCatalyticConverterIsNull => "The unit downstream of {0} is missing or is not a catalytic converter.";

        public static string SulsimConverter_Failed_DownStreamCatalyticConverterOLDewpointMarginMustBeSpecified => "The outlet dew point margin of the catalytic converter downstream of {0} must be specified.";

        public static string SulsimConverter_Error_ConnnectionInfo => "The inlet and outlet connections of {0} are not valid.";

        public static string SulsimConverter_Error_ErrorWhileConvertingUnitOp => "An error occurred while converting the unit operation {0}.";

        public static string SulsimConverter_Error_ErrorWhileConvertingStream => "An error occurred while converting the stream {0}.";

        public static string SulsimConverter_Error_AdjustObjectTypeUnitoperationNotHandled => "The adjust target {0} is a unit operation, which is not handled.";

        public static string SulsimConverter_Error_AddAdjustForTemperatureRiseFailed => "The adjust for the temperature rise of {0} could not be added.";

        public static string SulsimConverter_ErrorOccured_HTA => "An error occurred while building {0} in the simulation case.";

        public static string SulsimConverter_Success_EmpiricalReactionFurnaceParametersData => "The empirical model parameters of {0} were set successfully.";

        public static string SulsimConverter_Success_ThermodynamicReactionFurnaceDeltaP => "The pressure drop of {0} was set successfully.";

        public static string SulsimConverter_Success_TwoChamberReactionFurnaceParametersData => "The two-chamber parameters of {0} were set successfully.";

        public static string SulsimConverter_Success_ConvertConnectionInfo => "The connections of {0} were converted successfully.";

        public static string SulsimConverter_Success_AirPreheaterData => "The air preheater data of {0} were converted successfully.";

        public static string SulsimConverter_Success_MixerConnectionInfo => "The connections of the mixer {0} were set successfully.";

        public static string SulsimConverter_SetupStreamDataFailed => "The data of the stream {0} could not be set.";

        public static string SulsimConverter_SetTargetValueFailed => "The target value of the adjust {0} could not be set.";

        public static string SulsimConverter_SetBurnTypeFailed => "The burn type of {0} could not be set.";

        /// <summary>
        /// A warning rather than a failure: the text itself says the default basis is used in place
        /// of the missing one.
        /// </summary>
        public static string SulsimConverter_Warning_NoBasisFoundUseDefault => "No unit basis was found for {0}; the default basis is used.";

        /// <summary>
        /// Here {0} is the repeated name itself.
        /// </summary>
        public static string SulsimConverter_AnItemWithTheSameNameHasAlreadyBeenAdded => "An item with the same name {0} has already been added.";

        public static string SulsimConverter_SaveHYSYSSimulationCase => "Saving the simulation case {0}.";

        /// <summary>
        /// Paired with the text above, which announces the save; both take the simulation case path
        /// as {0}.
        /// </summary>
        public static string SulsimConverter_Error_SaveSimulationCase => "The simulation case {0} could not be saved.";

        public static string SulsimConverter_Error => "Error";

        /// <summary>
        /// The first round, which fills the intermediate data objects, comes before the second,
        /// which reads them.
        /// </summary>
        public static string SulsimConverter_StartFirstRoundofConversion => "Start of the first round of conversion (case objects to intermediate data objects)";

        public static string SulsimConverter_StartSecondRoundofConversion => "Start of the second round of conversion (intermediate data objects to the simulation case)";

        public static string SulsimConverter_Name => "Name";

        public static string SulsimConverter_Status => "Status";

        public static string SulsimConverter_Message => "Message";
    }
}
