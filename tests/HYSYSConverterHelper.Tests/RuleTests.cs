/*
 * Checks shared rules outside any conversion: gauge to absolute pressure against the case's
 * barometric pressure, the name generator's uniqueness and reset, and DataLogger's log file and
 * message output. The last test checks that logging carries on when the registered output throws.
 */
using System;
using System.IO;
using CommonHelper;
using HYSYSConverterHelper.Tests.Support;
using SulsimObjects;
using Xunit;

namespace HYSYSConverterHelper.Tests
{
    /// <summary>
    /// The shared rules that the conversions rest on.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void AGaugePressureBecomesAbsoluteWithTheCaseBarometricPressure()
        {
            var sulsimCase = new SulsimCase();
            sulsimCase.Root.AmbientConditions.BarometricPressure = 0.9;
            var condenser = sulsimCase.Add(new SulsimCondenser("CD1"));

            // Worked: 0.5 gauge plus the barometric 0.9 gives 1.4, compared to ten decimals. Null
            // stays null, and the empty marker -32767 passes through without the offset.
            Assert.Equal(1.4, condenser.ConvertToAbsolutePressure(0.5).Value, 10);
            Assert.Null(condenser.ConvertToAbsolutePressure(null));
            Assert.Equal(-32767, condenser.ConvertToAbsolutePressure(-32767));
        }

        [Fact]
        public void GeneratedNamesAreUniqueAcrossKindsUntilTheGeneratorIsReset()
        {
            // Resetting first means counters left by other tests cannot change the names.
            NameGenerator.ResetNameGenerator();
            string[] names =
            {
                NameGenerator.GenerateStreamName(), NameGenerator.GenerateStreamName(),
                NameGenerator.GenerateEnergyStreamName(), NameGenerator.GenerateUnitOperationName("VLV")
            };

            // A case-insensitive set as large as the array means all four names differ, even
            // ignoring case, across stream, energy stream and unit kinds.
            Assert.Equal(names.Length, new System.Collections.Generic.HashSet<string>(names, StringComparer.OrdinalIgnoreCase).Count);

            NameGenerator.ResetNameGenerator();
            Assert.Equal(names[0], NameGenerator.GenerateStreamName());
        }

        [Fact]
        public void TheLogFileNextToTheLibraryHoldsTheLineAndTheOutputShowsItWhenAsked()
        {
            string logFile = Path.Combine(Path.GetDirectoryName(typeof(DataLogger).Assembly.Location), "HYSYSConverterHelper.log");
            var output = new RecordingMessageOutput();
            GlobalInstanceHelper.Register<IMessageOutput>(output);

            // clearOldContent empties the file, so afterwards it holds only the lines this test
            // writes.
            DataLogger.WriteContentToLogFile("first", false, clearOldContent: true);
            DataLogger.WriteContentToLogFile("second", true, PermissibleColor.Editor_Red);

            Assert.Equal(new[] { "first", "second" }, File.ReadAllLines(logFile));
            // Only the line written with true reaches the output, prefixed by its colour in the
            // way RecordingMessageOutput formats it.
            Assert.Equal(new[] { "Editor_Red second" }, output.Messages);

            DataLogger.WriteContentToLogFile("third", false, clearOldContent: true, needLogTime: true);
            // The timed line ends with its text after a space, and the clear leaves it as the only
            // line.
            Assert.EndsWith(" third", Assert.Single(File.ReadAllLines(logFile)));
        }

        [Fact]
        public void LoggingNeverThrowsWhenTheOutputFails()
        {
            GlobalInstanceHelper.Register<IMessageOutput>(new FailingMessageOutput());

            // There is no assertion: the test passes as long as this call lets no exception out.
            DataLogger.WriteContentToLogFile("shown", true);
        }

        private sealed class FailingMessageOutput : IMessageOutput
        {
            public void OutputMessage(string message, PermissibleColor color)
            {
                throw new InvalidOperationException("The output window is gone.");
            }
        }
    }
}
