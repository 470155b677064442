// Example of a host program: builds a small Sulsim case in code and converts it into a simulation
// case, here into the simulator stand-in (stubs/HYSYS), since the simulator itself does not run here.
using System;
using System.IO;
using CommonHelper;
using HYSYSConverterHelper;
using HYSYSStandIn;
using SulsimObjects;

namespace Example
{
    internal static class Program
    {
        /// <summary>
        /// Builds the case, registers the console output, attaches the simulator, converts, and
        /// then prints the status and counts; the output must be registered before the conversion
        /// starts, or messages that DataLogger sends with showInOutput reach only the log file.
        /// </summary>
        private static void Main()
        {
            var root = BuildCase();

            // GlobalInstanceHelper keeps one instance per type, so a later Register of
            // IMessageOutput would replace this one; with none registered, Resolve returns null
            // and nothing is shown.
            GlobalInstanceHelper.Register<IMessageOutput>(new ConsoleMessageOutput());
            Simulator.Attach();

            // The converted case goes to the temp folder, beside the .sulsim path set in
            // BuildCase, under the same base name.
            string hysysCasePath = Path.Combine(Path.GetTempPath(), "ClausExample.hsc");
            try
            {
                // Only TypeLoadException is caught, so the status and counts below still print
                // when that load fails; any other exception ends Main here.
                HYSYSObjectConverterManager.ConvertCaseToHYSYS(root, hysysCasePath, ConversionType.SulsimToHYSYS);
            }
            catch (TypeLoadException exception)
            {
                Console.WriteLine("Case not saved (the save step needs WPF): " + exception.Message);
            }

            // Status and counts are looked up by the source case path (ClausExample.sulsim), not
            // by hysysCasePath.
            Console.WriteLine(HYSYSObjectConverterManager.GetConversionStatusInfo(root.CaseFilePath));

            int success, warning, error, ignored;
            HYSYSObjectConverterManager.GetConversionResult(root.CaseFilePath, out success, out warning, out error, out ignored);
            Console.WriteLine($"Success: {success}, Warning: {warning}, Error: {error}, Ignored: {ignored}");
        }

        /// <summary>
        /// Feed -> reaction furnace (with air) -> waste heat exchanger -> condenser.
        /// </summary>
        private static SulsimDataRoot BuildCase()
        {
            var root = new SulsimDataRoot
            {
                CaseName = "ClausExample",
                CaseFilePath = Path.Combine(Path.GetTempPath(), "ClausExample.sulsim"),
                CaseVersion = "1.0"
            };
            root.AmbientConditions.BarometricPressure = 1.0;
            root.AmbientConditions.AmbientTemperature = 298.15;
            root.AmbientConditions.RelativeHumidity = 0.5;

            // Units, upstream first.
            var feed = Add(root, new TrainSource("Feed"));
            feed.StreamTemperature = 313.15;
            feed.StreamPressure = 0.7;
            // The three fractions sum to 1.0 (0.90 + 0.05 + 0.05).
            feed.Compositions[12] = 0.90; // H2S
            feed.Compositions[14] = 0.05; // CO2
            feed.Compositions[11] = 0.05; // H2O
            feed.WetFlowOrDryFlow.Type = BasisType.MolarWet;
            feed.WetFlowOrDryFlow.Value = 100;

            var furnace = Add(root, new SulsimThermodynamicReactionFurnace("RF1"));
            furnace.PressureDropOrOutletPressure.Type = VariableValueType.SULSIM_EXPLICIT;
            furnace.PressureDropOrOutletPressure.Value = 0.05;
            furnace.ControlledAirOrOthers.Type = VariableValueType.SULSIM_FIXED;
            furnace.ControlledAirOrOthers.Value = 2.4;
            furnace.EquipmentData.ResidenceTimeOrVolume.Type = VariableValueType.SULSIM_EXPLICIT;
            furnace.EquipmentData.ResidenceTimeOrVolume.Value = 1.0;

            var wasteHeatExchanger = Add(root, new SulsimSinglePassWasteHeatExchanger("WHE1"));
            // Type 0 picks the first option named in each pair, as CommonHelper's pair codes
            // define: entrainment as a percent, 0.03 as a pressure drop and 588.15 as the outlet
            // temperature.
            wasteHeatExchanger.PercentEntrainmentOthers.Type = 0;
            wasteHeatExchanger.PercentEntrainmentOthers.Value = 0.0;
            wasteHeatExchanger.PressureDropOrOutletPressure.Type = 0;
            wasteHeatExchanger.PressureDropOrOutletPressure.Value = 0.03;
            wasteHeatExchanger.OutletTemperatureOrTemperatureDrop.Type = 0;
            wasteHeatExchanger.OutletTemperatureOrTemperatureDrop.Value = 588.15;

            var condenser = Add(root, new SulsimCondenser("CD1"));
            condenser.PressureDropOrOutletPressure.Type = SulsimVariableType.PressureDrop;
            condenser.PressureDropOrOutletPressure.Value = 0.02;
            condenser.OutletTemperatureOrTemperatureDrop.Type = SulsimVariableType.Temperature;
            condenser.OutletTemperatureOrTemperatureDrop.Value = 443.15;
            condenser.PercentEntrainmentOrMassEntrainment.Type = SulsimVariableType.Percent;
            condenser.PercentEntrainmentOrMassEntrainment.Value = 0.0;

            // Streams, each in its source's outlets, its target's inlets and the case.
            Link(root, new SulsimStream("S_Feed_RF1"), feed, furnace);
            // Air has no source unit, so Link adds it only to the furnace inlets and the case; the
            // furnace then holds two inlets, feed first.
            var air = Link(root, new SulsimAirStream("Air1") { IsAdjustWater = true }, null, furnace);
            air.StreamTemperature = 298.15;
            air.StreamPressure = 0.7;
            // A new array of 44 zeros replaces any earlier composition, so indices 9 and 10 are in
            // range and every other component is 0; 0.79 + 0.21 sums to 1.0.
            air.Compositions = new double[GlobalConstants.SulsimComponentCount_Full];
            air.Compositions[9] = 0.79;  // Nitrogen
            air.Compositions[10] = 0.21; // Oxygen
            Link(root, new SulsimStream("S_RF1_WHE1"), furnace, wasteHeatExchanger);
            Link(root, new SulsimStream("S_WHE1_CD1"), wasteHeatExchanger, condenser);
            // A null target leaves the tail stream only in the condenser outlets and the case, as
            // the open end of the train.
            Link(root, new SulsimStream("S_CD1_Tail"), condenser, null);

            return root;
        }

        /// <summary>
        /// Sets the back reference, then appends, so SulsimUnitOperations keeps call order;
        /// returning T lets the caller set fields of the concrete unit type.
        /// </summary>
        private static T Add<T>(SulsimDataRoot root, T unit) where T : SulsimUnitOperationBase
        {
            unit.SulsimDataRoot = root;
            root.SulsimUnitOperations.Add(unit);
            return unit;
        }

        /// <summary>
        /// Either end may be null, and ?. then skips that end's list; the stream always gets its
        /// root, both ends (possibly null) and a place in SulsimStreams.
        /// </summary>
        private static T Link<T>(SulsimDataRoot root, T stream, SulsimUnitOperationBase source, SulsimUnitOperationBase target) where T : SulsimStream
        {
            stream.SulsimDataRoot = root;
            stream.Source = source;
            stream.Target = target;
            source?.Outlets.Add(stream);
            target?.Inlets.Add(stream);
            root.SulsimStreams.Add(stream);
            return stream;
        }

        /// <summary>
        /// Shows the library's progress messages on the console.
        /// </summary>
        private sealed class ConsoleMessageOutput : IMessageOutput
        {
            /// <summary>
            /// The colour is ignored; every message prints as plain console text.
            /// </summary>
            public void OutputMessage(string message, PermissibleColor color)
            {
                Console.WriteLine(message);
            }
        }
    }
}
