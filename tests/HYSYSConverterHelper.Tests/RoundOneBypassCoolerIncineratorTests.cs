/*
 * Converts one Sulsim case, once, holding a bypass source, a cooler, a preheater, a hydrogenation
 * bed and two incinerators, then checks each unit's STH status and message and what the flowsheet
 * holds. BuildCase wires every unit through SulsimCase. The Lazy field runs the conversion on the
 * first test that reads Case, and every test only reads that shared result.
 */
using System;
using CommonHelper;
using HYSYSConverterHelper.Tests.Support;
using SulsimObjects;
using Xunit;
using static HYSYSConverterHelper.Tests.Support.Conversion;
using static HYSYSConverterHelper.Tests.Support.SulsimCase;
using R = CommonHelper.SulsimConverterResources;

namespace HYSYSConverterHelper.Tests
{
    /// <summary>
    /// Round one of bypass sources, coolers, preheaters, the hydrogenation bed and incinerators on
    /// settings that they fail on or that used to be lost, in one converted case.
    /// </summary>
    public class RoundOneBypassCoolerIncineratorTests
    {
        /// <summary>
        /// Kilopascals per atmosphere, to turn an expected pressure in atm into the flowsheet's
        /// kPa.
        /// </summary>
        private const double Atm = 101.325;

        private static readonly Lazy<Conversion> Shared = new Lazy<Conversion>(() => Run(BuildCase()));

        private static Conversion Case => Shared.Value;

        /// <summary>
        /// BS2 (bypass molar flow, two normal outlets); CL3 and PH3 with two outlets each; HB3;
        /// TI3 (outlet pressure) -> ST3 (pressure drop); CI4 without its fuel.
        /// </summary>
        private static SulsimCase BuildCase()
        {
            var c = new SulsimCase("RoundOne");
            var bs2 = c.Add(new SulsimBypassSource("BS2"));
            // A bypass spec given as a molar flow of 10, while the loop below gives BS2 only plain
            // outlets and none of bypass pipe type; the first test expects this pairing to fail as
            // not supported.
            Spec(bs2.ByPassFractionOrOthers, RunOffSetType.MoleFlow, 10);
            var cl3 = c.Add(new SulsimCooler("CL3"));
            Spec(cl3.PressureDropOrOutletPressure, 0, 0.01);
            var ph3 = c.Add(new Preheater("PH3"));
            Spec(ph3.PressureDropOrOutletPressure, 0, 0.01);
            // Each of the three units gets one inlet and two outlets, named for example InCL3,
            // S_CL3_a and S_CL3_b.
            foreach (var unit in new SulsimUnitOperationBase[] { bs2, cl3, ph3 })
            {
                c.Link("In" + unit.Name, null, unit);
                c.Link("S_" + unit.Name + "_a", unit, null);
                c.Link("S_" + unit.Name + "_b", unit, null);
            }

            var hb3 = c.Add(new SulsimHydrogenationBed("HB3"));
            c.Link("InHB3", null, hb3);
            c.Link("S_HB3_Out", hb3, null);

            var ti3 = c.Add(new SulsimThermalIncinerator("TI3"));
            ti3.LocatedTrain.IsStackExist = true;
            // Outlet pressure 0.2 for the incinerator and a 0.005 drop for the stack it feeds; the
            // pressure test below shows how they combine.
            Spec(ti3.PressureDropOrOutletPressure, SulsimSpecificationType.Pressure, 0.2);
            var st3 = c.Add(new SulsimStack("ST3"));
            Spec(st3.PressureDropOrOutletPressure, SulsimSpecificationType.PressureDrop, 0.005);
            c.Link("InTI3", null, ti3);
            c.Air("AirTI3", ti3);
            // TI3 gets its fuel source here, while CI4 below gets only feed and air, which is the
            // missing connection its test looks for.
            c.Link(new SulsimFuelGasSource("FuelTI3"), null, ti3);
            c.Link("S_TI3_ST3", ti3, st3);
            c.Link("S_ST3_Out", st3, null);

            var ci4 = c.Add(new SulsimCatalytictIncinerator("CI4"));
            c.Link("InCI4", null, ci4);
            c.Air("AirCI4", ci4);
            c.Link("S_CI4_Out", ci4, null);
            return c;
        }

        [Fact]
        public void BypassFlowWithoutABypassOutletFailsAsNotSupported()
        {
            Assert.Equal(ConversionStatus.Failed, Case.Sth["BS2"].Status);
            Assert.Contains(string.Format(R.SulsimConverter_Failed_UnitoperationNotSupported, "BS2"), Case.Sth["BS2"].Message);
        }

        [Fact]
        public void CoolerAndPreheaterWithTwoOutletsFailAndAreNotBuilt()
        {
            foreach (var name in new[] { "CL3", "PH3" })
            {
                Assert.Equal(ConversionStatus.Failed, Case.Sth[name].Status);
                // A failed unit must not also carry the success text for its name.
                Assert.DoesNotContain(string.Format(R.SulsimConverter_Success, name), Case.Sth[name].Message);
                Assert.DoesNotContain(Operations(Case.Flowsheet), o => o.name == name);
            }
        }

        [Fact]
        public void HydrogenationBedReportsOnlyItsSuccess()
        {
            Assert.Equal(ConversionStatus.Success, Case.Sth["HB3"].Status);
            // Trim drops surrounding whitespace, so equality means the message holds the success
            // text and nothing else.
            Assert.Equal(string.Format(R.SulsimConverter_Success, "HB3"), Case.Sth["HB3"].Message.Trim());
        }

        [Fact]
        public void IncineratorOutletPressureLessTheStackDropIsTheProductPressure()
        {
            Assert.Equal(ConversionStatus.Success, Case.Sth["TI3"].Status);
            // Worked: 0.2 less the stack's 0.005 is 0.195, and the expected value is 1.195 atm,
            // which is that figure plus one atmosphere, times 101.325 kPa, compared at six
            // decimals.
            Assert.Equal(Math.Round(1.195 * Atm, 6), Math.Round(Value(Case.Stream("S_TI3_ST3"), "Pressure"), 6));
        }

        [Fact]
        public void IncineratorWithoutItsFuelReportsItsConnections()
        {
            Assert.Equal(ConversionStatus.Failed, Case.Sth["CI4"].Status);
            Assert.Contains(string.Format(R.SulsimConverter_Error_ConnnectionInfo, "CI4"), Case.Sth["CI4"].Message);
        }
    }
}
