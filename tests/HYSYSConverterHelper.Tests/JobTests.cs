/*
 * Drives the public jobs of HYSYSObjectConverterManager the way a host would call them: launching
 * and quitting the simulator, the three conversion types, and the per-path result report.
 * Simulator.Attach supplies an application that the manager picks up. Simulator.Get and
 * Conversion.Get read back what a named call recorded: null if the call was never made, otherwise
 * its arguments. Launch state lives in static members, so the launch tests quit before or after
 * they run, which keeps one test's launch from carrying into another.
 */
using System;
using System.IO;
using System.Linq;
using Belnelia.HYSYS;
using CommonHelper;
using HYSYSConverterHelper.Tests.Support;
using HYSYSStandIn;
using Xunit;

namespace HYSYSConverterHelper.Tests
{
    /// <summary>
    /// One test per job of the manager, as its host program calls it.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// This package name counts as an existing Sulsim package when a HYSYS case is opened, and
        /// conversion then reuses it instead of adding SRPPkg.
        /// </summary>
        private const string SulsimPackage = "Sulsim (Sulfur Recovery)";

        [Fact]
        public void LaunchingFailsCleanlyWhereTheSimulatorCannotBeCreated()
        {
            // Quitting first ensures no application is left attached from an earlier test, so
            // creation has to be attempted and fail.
            HYSYSObjectConverterManager.QuitHysys();

            Assert.False(HYSYSObjectConverterManager.InitializeHysysApplication());
            Assert.False(HYSYSObjectConverterManager.IsHYSYSLaunched);
            // With nothing launched, QuitHysys reports false.
            Assert.False(HYSYSObjectConverterManager.QuitHysys());
        }

        [Fact]
        public void ALaunchedSimulatorIsReusedUntilItIsQuit()
        {
            // Attaching provides the application object that InitializeHysysApplication will find
            // and keep.
            var application = Simulator.Attach();

            Assert.True(HYSYSObjectConverterManager.InitializeHysysApplication());
            Assert.True(HYSYSObjectConverterManager.IsHYSYSLaunched);
            // Quit has not been called yet, so its record is still null.
            Assert.Null(Simulator.Get(application, "Quit"));

            Assert.True(HYSYSObjectConverterManager.QuitHysys());
            // QuitHysys called Quit on that same application, which confirms the manager reused it
            // rather than creating another.
            Assert.NotNull(Simulator.Get(application, "Quit"));
            Assert.False(HYSYSObjectConverterManager.IsHYSYSLaunched);
        }

        [Fact]
        public void SulsimToHYSYSBuildsBothRoundsIntoAnSRUSubFlowsheetOfANewCase()
        {
            var sulsimCase = SulsimCase.ClausTrain("NewCase");

            var conversion = Conversion.Run(sulsimCase);

            // The run continues as far as the save step and captures the exception that step
            // throws. The missing-case-file test asserts null here because it stops before that
            // step.
            Assert.NotNull(conversion.SaveStepException);
            // The SRU sub-flowsheet operation takes the Sulsim case name, and it must have had
            // LoadTemplate and EnterSRUEnvironment called on it.
            Assert.Equal("NewCase", conversion.SruOp.name);
            Assert.NotNull(Conversion.Get(conversion.SruOp, "LoadTemplate"));
            Assert.NotNull(Conversion.Get(conversion.SruOp, "EnterSRUEnvironment"));
            Assert.Equal(new[] { "SRURF", "SRUWasteHeatExchanger", "SRUCondenser" },
                         new[] { "RF1", "WHE1", "CD1" }.Select(name => Conversion.Kind(conversion.Operation(name))));

            var furnace = conversion.Operation("RF1");
            Assert.Equal("Feed", Conversion.StreamName(furnace, "FeedStream"));
            Assert.Equal("Air1", Conversion.StreamName(furnace, "AirStream"));
            Assert.Equal("S_RF1_WHE1", Conversion.StreamName(furnace, "ProductStream"));
            // The furnace's drop of 0.05 atm becomes 5.06625 kPa.
            Assert.Equal(0.05 * 101.325, Conversion.Value(furnace, "DeltaP"), 6);

            var feed = conversion.Stream("Feed");
            Assert.Equal(40.0, feed.Temperature.Value, 6);
            // The feed's 0.7 atm gauge becomes 1.7 atm absolute in kPa.
            Assert.Equal(1.7 * 101.325, feed.Pressure.Value, 6);

            // Single requires that the new case hold exactly one fluid package.
            var package = conversion.Case.BasisManager.FluidPackages.Cast<FluidPackage>().Single();
            Assert.Equal("SRPPkg", package.PropertyPackageName);
            Assert.Contains("Methane", (string[])package.Components.Names);
            // The solver is left off after the build.
            Assert.False(conversion.Case.Solver.CanSolve);
        }

        [Fact]
        public void SRUTemplateToHYSYSBuildsIntoTheMainFlowsheetOfACaseFromTheTemplate()
        {
            // The template path builds into the main flowsheet, so there is no SRU operation.
            var conversion = Conversion.Run(SulsimCase.ClausTrain(), ConversionType.SRUTemplateToHYSYS);

            Assert.NotNull(conversion.SaveStepException);
            Assert.Null(conversion.SruOp);
            Assert.Same(conversion.Case.Flowsheet, conversion.Flowsheet);
            // The case was added from the template file "sruTemplate.sru" with "SRU" as the second
            // argument.
            Assert.Equal(new object[] { "sruTemplate.sru", "SRU" }, (object[])Conversion.Get(conversion.Application.SimulationCases, "Add"));
            Assert.Equal("SRURF", Simulator.KindOf(conversion.Operation("RF1")));
        }

        [Theory]
        [InlineData(true, SulsimPackage)]
        [InlineData(false, "SRPPkg")]
        public void HYSYSToHYSYSOpensTheCaseAndReusesItsSulsimPackage(bool caseHasSulsimPackage, string packageUsed)
        {
            // A unique temp path with a .hsc extension keeps parallel runs apart. The empty file
            // exists only so the case path check passes.
            string hysysCasePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".hsc");
            File.WriteAllText(hysysCasePath, "");
            try
            {
                // The callback prepares the opened case before conversion. It adds a package
                // carrying the Sulsim name only in the first data row.
                var conversion = Conversion.Run(SulsimCase.ClausTrain("Opened"), ConversionType.HYSYSToHYSYS, hysysCasePath, application =>
                {
                    if (caseHasSulsimPackage)
                    {
                        var openCase = application.SimulationCases.Open(hysysCasePath);
                        ((FluidPackage)openCase.BasisManager.FluidPackages.Add("", "")).PropertyPackageName = SulsimPackage;
                    }
                });

                Assert.NotNull(conversion.SaveStepException);
                Assert.Equal("Opened", conversion.SruOp.name);
                var package = conversion.Case.BasisManager.FluidPackages.Cast<FluidPackage>().Single();
                // If the case already had a Sulsim package, that package is reused. Otherwise
                // SRPPkg is added. Either way the case ends up with one package, and the Feed
                // stream uses it.
                Assert.Equal(packageUsed, package.PropertyPackageName);
                Assert.Same(package, conversion.Stream("Feed").FluidPackage);
            }
            finally
            {
                // The temp file is removed even when an assert fails.
                File.Delete(hysysCasePath);
            }
        }

        [Fact]
        public void HYSYSToHYSYSOfAMissingCaseFileFailsBeforeBuilding()
        {
            var sulsimCase = SulsimCase.ClausTrain();

            // This path is never created, so the case file is missing.
            var conversion = Conversion.Run(sulsimCase, ConversionType.HYSYSToHYSYS, Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".hsc"));

            // A null save exception and a null case show the run failed before building anything.
            Assert.Null(conversion.SaveStepException);
            Assert.Equal(CommonHelper.ConversionResult.Failed, conversion.Result);
            Assert.Null(conversion.Case);
            // The failure leaves no report under the Sulsim case path.
            Assert.Equal(string.Empty, HYSYSObjectConverterManager.GetConversionStatusInfo(sulsimCase.Root.CaseFilePath));
        }

        [Fact]
        public void TheReportGivesBothRoundsAndRemovingClearsRoundTwoOnly()
        {
            var sulsimCase = SulsimCase.ClausTrain();
            string path = sulsimCase.Root.CaseFilePath;

            var conversion = Conversion.Run(sulsimCase);

            // ClausTrain yields 9 Sth outcomes and 10 Hta outcomes. Their sum, 19, is the success
            // count in the report.
            Assert.Equal(9, conversion.Sth.Count);
            Assert.Equal(10, conversion.Hta.Count);
            Assert.All(conversion.Sth.Values.Concat(conversion.Hta.Values), outcome => Assert.Equal(ConversionStatus.Success, outcome.Status));
            Assert.StartsWith("Stream data", conversion.Sth["Air1"].Message);
            AssertCounts(path, 19, 0, 0, 0);

            // Removing clears the status text, but the counts under the same path stay at 19.
            Assert.True(HYSYSObjectConverterManager.RemoveConversionResult(path));
            Assert.Equal(string.Empty, HYSYSObjectConverterManager.GetConversionStatusInfo(path));
            AssertCounts(path, 19, 0, 0, 0);

            // Converting again gives the same outcome names, and the counts are replaced rather
            // than added to (still 19, not 38).
            var again = Conversion.Run(sulsimCase);

            Assert.Equal(conversion.Sth.Keys, again.Sth.Keys);
            Assert.Equal(conversion.Hta.Keys, again.Hta.Keys);
            AssertCounts(path, 19, 0, 0, 0);

            int success, warning, error, ignored;
            // A path that was never converted returns false with all four counts zero, and
            // removing it also returns false.
            Assert.False(HYSYSObjectConverterManager.GetConversionResult("never converted", out success, out warning, out error, out ignored));
            Assert.Equal(0, success + warning + error + ignored);
            Assert.False(HYSYSObjectConverterManager.RemoveConversionResult("never converted"));
        }

        /// <summary>
        /// The helper checks the four out counts in the order success, warning, error, ignored. It
        /// collects them in one array so that a single Equal compares them all.
        /// </summary>
        private static void AssertCounts(string path, int success, int warning, int error, int ignored)
        {
            int[] counts = new int[4];
            Assert.True(HYSYSObjectConverterManager.GetConversionResult(path, out counts[0], out counts[1], out counts[2], out counts[3]));
            Assert.Equal(new[] { success, warning, error, ignored }, counts);
        }
    }
}
