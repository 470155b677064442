/*
 * Converts one Sulsim case of furnaces, reducing gas generators, source gas inlets, a quench
 * section and amine absorbers, then checks each unit's STH status and message and how the built
 * operations are wired. The Furnace and Generator helpers add the train source before the unit it
 * feeds, so every source is listed upstream of its unit, and each helper gives the unit a pressure
 * spec and one inlet link. The Lazy conversion from BuildCase runs once, and every test reads it
 * through Case and Op.
 */
using System;
using System.Linq;
using Belnelia.HYSYS;
using HYSYSConverterHelper.Tests.Support;
using SulsimObjects;
using Xunit;
using static HYSYSConverterHelper.Tests.Support.Conversion;
using static HYSYSConverterHelper.Tests.Support.SulsimCase;
using R = CommonHelper.SulsimConverterResources;
using VT = SulsimObjects.VariableValueType;

namespace HYSYSConverterHelper.Tests
{
    /// <summary>
    /// Round one of furnaces, generators, a source gas inlet, a quench section and amine absorbers
    /// wired in ways their converters must report or follow, all in one converted case.
    /// </summary>
    public class RoundOneGeneratorInletFurnaceTests
    {
        private static readonly Lazy<Conversion> Shared = new Lazy<Conversion>(() => Run(BuildCase()));

        /// <summary>
        /// RFP with a product to nowhere; RFG (two gases, no air) and RF2 (two-chamber, two inlets);
        /// RGF (fuel flow, no fuel) and RGA (air flow, no air); SG and QS2 with two outlets.
        /// FR -> RFR (two-chamber) -> A, whose vent leaves the case and whose recycle returns to RFR's
        /// chamber 2. MX, listed before A2, mixes FM and the vent of A2 (no recycle outlet).
        /// </summary>
        private static SulsimCase BuildCase()
        {
            var c = new SulsimCase("RoundOne");
            // RFP's product goes to no unit, so it leaves the case; the first test expects the
            // furnace to be built with that stream as its product.
            var rfp = Furnace(c, new SulsimThermodynamicReactionFurnace("RFP"), "FP", "AirP");
            c.Link("S_RFP_Out", rfp, null);
            // With null air, RFG gets a second gas stream from the FG2 source instead of air, so
            // it lacks a connection.
            var rfg = Furnace(c, new SulsimThermodynamicReactionFurnace("RFG"), "FG1", null);
            c.Link("S_FG2_RFG", c.Feed("FG2"), rfg);
            // RF2 gets only its feed and air and no outlet, and its return value is not kept
            // because no later line needs it.
            Furnace(c, new SulsimTwoChamberReactionFurnace("RF2"), "F2", "Air2");

            var rgf = Generator(c, "RGF", "GF");
            // A fuel molar flow spec of 12, with air linked but no fuel stream; RGA below is the
            // reverse, an air mass flow spec of 300 with fuel linked but no air.
            Spec(rgf.OutletTemperatureOrFuelFlowMolarOrFuelFlowMass, CommonHelper.SulsimSpecificationType.FuelMol, 12);
            c.Air("AirGF", rgf);
            var rga = Generator(c, "RGA", "GA");
            Spec(rga.BurnStoichiometryOrAirFlowMalorOrAirFlowMass, CommonHelper.SulsimSpecificationType.AirMass, 300);
            c.Link(new SulsimFuelGasSource("FuelGA"), null, rga);

            var sg = c.Add(new SulsimSourceGasInlet("SG"));
            Spec(sg.PressureDropOrOutletPressure, 1, 0.4);
            // SG takes one gas stream and gives two outlets under an outlet pressure spec of 0.4;
            // the test expects a mixer and a warning.
            c.Link(new SulsimStream("G") { IsGasStream = true }, null, sg);
            c.Link("S_SG_A", sg, null);
            c.Link("S_SG_B", sg, null);
            var qs2 = c.Add(new SulsimQuenchSection("QS2"));
            Spec(qs2.PressureDropOrOutletPressure, 0, 0.01);
            Spec(qs2.OutletTemperatureOrTemperatureDrop, 0, 400);
            c.Link("S_FQ_QS2", c.Feed("FQ"), qs2);
            c.Link("S_QS2_A", qs2, null);
            c.Link("S_QS2_B", qs2, null);

            // RFR feeds A, A's vent leaves the case, and A's recycle stream returns to RFR, so RFR
            // is listed before the unit that closes the loop on it.
            var rfr = Furnace(c, new SulsimTwoChamberReactionFurnace("RFR"), "FR", "AirR");
            var a = c.Add(new SulsimAmineAbsorber("A"));
            c.Link("S_RFR_A", rfr, a);
            c.Link(new SulsimStream("S_A_Vent") { SulsimPipeType = SulsimPipeType.VENT }, a, null);
            c.Link(new SulsimStream("S_A_RFR") { SulsimPipeType = SulsimPipeType.RECYCLE }, a, rfr);

            var fm = c.Feed("FM");
            var mx = c.Add(new SulsimSourceGasInlet("MX"));
            var a2 = c.Add(new SulsimAmineAbsorber("A2"));
            c.Link("S_FM_MX", fm, mx);
            c.Link("S_MX_Out", mx, null);
            c.Link("S_FA2_A2", c.Feed("FA2"), a2);
            c.Link(new SulsimStream("S_A2_MX") { SulsimPipeType = SulsimPipeType.VENT }, a2, mx);
            return c;
        }

        /// <summary>
        /// A furnace fed by the train source <paramref name="feed"/> and, unless null, the air
        /// <paramref name="air"/>; drop 0.05 atm, residence 1 s.
        /// </summary>
        private static T Furnace<T>(SulsimCase c, T furnace, string feed, string air) where T : SulsimReactionFurnaceBase
        {
            // The source is added before the furnace, which keeps the case's unit list in
            // upstream-first order.
            var source = c.Feed(feed);
            c.Add(furnace);
            Spec(furnace.PressureDropOrOutletPressure, VT.SULSIM_EXPLICIT, 0.05);
            Spec(furnace.EquipmentData.ResidenceTimeOrVolume, VT.SULSIM_EXPLICIT, 1);
            c.Link("S_" + feed + "_" + furnace.Name, source, furnace);
            if (air != null)
            {
                c.Air(air, furnace);
            }

            return furnace;
        }

        private static SulsimReducingGasGenerator Generator(SulsimCase c, string name, string feed)
        {
            var source = c.Feed(feed);
            var generator = c.Add(new SulsimReducingGasGenerator(name));
            Spec(generator.PressureDropOrOutletPressure, 0, 0.02);
            c.Link("S_" + feed + "_" + name, source, generator);
            c.Link("S_" + name + "_Out", generator, null);
            return generator;
        }

        private static Conversion Case => Shared.Value;

        /// <summary>
        /// Fails the test through Case.Operation's assertion when no operation has that name.
        /// </summary>
        private static _IOperation Op(string name) => Case.Operation(name);

        [Fact]
        public void FurnaceWhoseProductLeavesTheCaseIsBuilt()
        {
            Assert.Equal(ConversionStatus.Success, Case.Sth["RFP"].Status);
            Assert.Equal("S_RFP_Out", StreamName(Op("RFP"), "ProductStream"));
        }

        [Theory]
        [InlineData("RFG", nameof(R.SulsimConverter_Error_ConnnectionInfo))]
        [InlineData("RF2", nameof(R.SulsimConverter_Error_ConnnectionInfo))]
        [InlineData("RGF", nameof(R.SulsimConverter_Error_ConnnectionInfo))]
        [InlineData("RGA", nameof(R.SulsimConverter_Error_ConnnectionInfo))]
        [InlineData("QS2", nameof(R.SulsimConverter_Failed_OutletInfoNotSet))]
        public void UnitMissingAnInletOrWithTwoOutletsFailsWithItsReason(string name, string message)
        {
            Assert.Equal(ConversionStatus.Failed, Case.Sth[name].Status);
            // The second argument names a resource property. Reflection reads that property's
            // text, and the unit name fills its placeholder, as in the QS2 row with the
            // outlet-not-set message.
            Assert.Contains(string.Format((string)typeof(R).GetProperty(message).GetValue(null), name), Case.Sth[name].Message);
        }

        [Fact]
        public void FurnaceAndQuenchSectionThatFailAreNotBuilt()
        {
            // Units that failed must leave no operation of their name in the flowsheet.
            Assert.DoesNotContain(Operations(Case.Flowsheet), o => new[] { "RFG", "RF2", "QS2" }.Contains(o.name));
        }

        [Fact]
        public void SourceGasInletWithTwoOutletsAndAnOutletPressureIsAMixerWithAWarning()
        {
            Assert.Equal(ConversionStatus.SuccessWithWarning, Case.Sth["SG"].Status);
            Assert.Equal("MixerOp", Kind(Op("SG")));
        }

        [Fact]
        public void AmineRecycleProductReplacesOnlyTheRecycleFeedOfUnitsBuiltBefore()
        {
            // Single fails unless exactly one Recycle operation takes S_A_RFR as its feed.
            var recycle = Operations(Case.Flowsheet).Single(o => Kind(o) == "Recycle" && StreamName(o, "FeedStream") == "S_A_RFR");

            Assert.Equal(ConversionStatus.Success, Case.Sth["A"].Status);
            Assert.Equal("FR", StreamName(Op("RFR"), "FeedStream"));
            // RFR's second chamber is fed by the recycle operation's product, while its main feed
            // above stays FR.
            Assert.Equal(StreamName(recycle, "ProductStream"), StreamName(Op("RFR"), "SecondaryFeedStream"));
            // MX is listed before A2, yet it is expected to take A2's vent directly as a feed
            // rather than a recycle product; the names are sorted so that the order of the feeds
            // does not matter.
            Assert.Equal(new[] { "FM", "S_A2_MX" }, ((ProcessStreams)Get(Op("MX"), "Feeds")).Cast<ProcessStream>().Select(s => s.name).OrderBy(n => n));
        }
    }
}
