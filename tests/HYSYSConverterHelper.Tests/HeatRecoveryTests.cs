/*
 * Converts one shared Sulsim case that holds the waste-heat-recovery units, then checks the
 * operations, streams and per-name outcomes it produces. BuildCase wires three working trains and
 * three miswired parts. The Lazy field runs the conversion on first access, and every test reads
 * that one result through Case and Op, so no test may modify it. The asserted numbers follow one
 * trace: a gauge outlet pressure in atm comes back as absolute kPa (0.5 gives 1.5 × 101.325), a
 * drop comes back in kPa, kelvin comes back as Celsius, and a temperature drop comes back as a
 * negative delta.
 */
using System;
using System.Linq;
using Belnelia.HYSYS;
using HYSYSConverterHelper.Tests.Support;
using SulsimObjects;
using Xunit;
using static HYSYSConverterHelper.Tests.Support.Conversion;
using static HYSYSConverterHelper.Tests.Support.SulsimCase;
using SV = SulsimObjects.SulsimVariableType;

namespace HYSYSConverterHelper.Tests
{
    /// <summary>
    /// Waste heat exchangers (16, 17 with its WHC 18 and HGS 54), condensers (19), quench section
    /// (15), quench tower (44) and coalescer (35), all in one converted case.
    /// </summary>
    public class HeatRecoveryTests
    {
        /// <summary>
        /// The asserts compare against this exact number when conversion has left a variable unset.
        /// </summary>
        private const double Empty = -32767;

        /// <summary>
        /// Lazy's default thread-safe mode runs Run(BuildCase()) at most once, so the whole class
        /// shares a single conversion.
        /// </summary>
        private static readonly Lazy<Conversion> HeatRecovery = new Lazy<Conversion>(() => Run(BuildCase()));

        /// <summary>
        /// FW -> WHE1 -> CD1 (no outlet). FD -> WHE2 -> HGS2, whose Normal outlet passes the cold end
        /// WHC2 to CD2 -> hot gas bypass HGB, and whose bypass joins HGB. FQ -> QS -> QT -> CO (no
        /// outlet). Miswired: WHE3 (two outlets), WHC4 (no successor), HGS5 (no inlet).
        /// </summary>
        private static SulsimCase BuildCase()
        {
            // The case is named, unlike the parameterless cases in other test classes.
            var c = new SulsimCase("HeatRecovery");

            var fw = c.Feed("FW");
            // Type code 1 on each spec picks the second alternative: outlet pressure, temperature
            // drop and mass entrainment.
            // SinglePassTakesOutletPressureTemperatureDropAndMassEntrainment asserts those
            // results.
            var whe1 = c.Add(new SulsimSinglePassWasteHeatExchanger("WHE1") { IsReactionAllowed = true });
            Spec(whe1.PressureDropOrOutletPressure, 1, 0.5);
            Spec(whe1.OutletTemperatureOrTemperatureDrop, 1, 300);
            Spec(whe1.PercentEntrainmentOthers, 1, 5);
            // Arguments go in pressure, temperature, entrainment order, each as an SV type code
            // followed by its value.
            var cd1 = Condenser(c, "CD1", SV.Pressure, 0.4, SV.TemperatureDrop, 30, SV.MassEntrainment, 2);
            c.Link("S_FW_WHE1", fw, whe1);
            c.Link("S_WHE1_CD1", whe1, cd1);

            var fd = c.Feed("FD");
            var whe2 = c.Add(new SulsimDoublePassWasteHeatExchanger("WHE2"));
            // Code 0 on the HP_ specs lands them on the stream from WHE2 to HGS2 and on the Hot
            // variables. Code 1 on the CP_ specs lands them on the stream leaving HGS2 toward WHC2
            // and on the Cold variables.
            Spec(whe2.HP_PressureDropOrOutletPressure, 0, 0.02);
            Spec(whe2.HP_OutletTemperatureOrTemperatureDrop, 0, 600);
            Spec(whe2.HP_PercentEntrainmentOthers, 0, 0.01);
            Spec(whe2.CP_PressureDropOrOutletPressure, 1, 0.45);
            Spec(whe2.CP_OutletTemperatureOrTemperatureDrop, 1, 100);
            Spec(whe2.CP_PercentEntrainmentOthers, 1, 3);
            // The Gas_ pressure drop comes back as DeltaPBypass (0.01 atm gives 1.01325 kPa).
            Spec(whe2.Gas_PressureDropOrOutletPressure, 0, 0.01);
            // HGS2 and WHE2 name each other, and WHC2 is attached to WHE2. These links let
            // conversion fold HGS2 and WHC2 into WHE2 rather than build them as operations.
            var hgs2 = c.Add(new SulsimHGS("HGS2") { AssociateDoublePassWasteHeatExchanger = whe2 });
            var whc2 = c.Add(new SulsimWasteHeatExchangerCold_WHC("WHC2"));
            whe2.AssociateSulsimHGS = hgs2;
            whe2.AssociateWasteHeatExchangerCold_WHC = whc2;
            var cd2 = Condenser(c, "CD2", SV.PressureDrop, 0.02, SV.Temperature, 443.15, SV.Percent, 0.03);
            var hgb = c.Add(new SulsimHotGasBypass("HGB"));
            Spec(hgb.PressureDropOrOutletPressure, 0, 0.01);
            // Type code 3 with 50 comes back as a molar flow of 50 on the bypass stream
            // S_HGS2_HGB.
            Spec(hgb.OutletTemperatureOrOthers, 3, 50);
            c.Link("S_FD_WHE2", fd, whe2);
            c.Link("S_WHE2_HGS2", whe2, hgs2);
            c.Link("S_HGS2_WHC2", hgs2, whc2);
            // The Bypass pipe type marks this stream as the HGS2 bypass, which conversion routes
            // through a tee and a valve into HGB.
            c.Link(new SulsimStream("S_HGS2_HGB") { SulsimPipeType = SulsimPipeType.Bypass }, hgs2, hgb);
            c.Link("S_WHC2_CD2", whc2, cd2);
            c.Link("S_CD2_HGB", cd2, hgb);
            // A null target leaves HGB with an outlet stream that has no successor.
            c.Link("S_HGB_Tail", hgb, null);

            var fq = c.Feed("FQ");
            // The quench temperature is given in kelvin and comes back as 626.85 °C.
            var qs = c.Add(new SulsimQuenchSection("QS") { H2QuenchTemp = 900 });
            Spec(qs.PressureDropOrOutletPressure, 0, 0.01);
            Spec(qs.OutletTemperatureOrTemperatureDrop, 1, 200);
            var qt = c.Add(new SulsimQuenchTower("QT"));
            Spec(qt.PressureDropOrOutletPressure, 1, 0.1);
            Spec(qt.StreamTemperatureOrTemperatureDrop, 0, 313.15);
            var co = c.Add(new SulsimCoalescer("CO"));
            // The coalescer specs use named SV codes, where the other units use the bare numbers 0
            // and 1.
            Spec(co.PressureDropOrOutletPressure, SV.PressureDrop, 0.005);
            Spec(co.OutletTemperatureOrTemperatureDrop, SV.Temperature, 400);
            Spec(co.PercentEntrainmentOrMassEntrainment, SV.Percent, 0.02);
            c.Link("S_FQ_QS", fq, qs);
            c.Link("S_QS_QT", qs, qt);
            c.Link("S_QT_CO", qt, co);

            // WHE3 has two outlets and no associated parts, WHC4 has an outlet that leads nowhere,
            // and HGS5 has no inlet. MiswiredDoublePassPartsFailAndBuildNothing expects each of
            // them to fail.
            var whe3 = c.Add(new SulsimDoublePassWasteHeatExchanger("WHE3"));
            c.Link("S_WHE3_A", whe3, null);
            c.Link("S_WHE3_B", whe3, null);
            var whc4 = c.Add(new SulsimWasteHeatExchangerCold_WHC("WHC4"));
            c.Link("S_WHC4_In", null, whc4);
            c.Link("S_WHC4_Out", whc4, null);
            c.Add(new SulsimHGS("HGS5"));
            return c;
        }

        /// <summary>
        /// The helper adds a condenser with all three paired specs set, so each condenser in the
        /// case differs only in which alternatives it picks.
        /// </summary>
        private static SulsimCondenser Condenser(SulsimCase c, string name, int pType, double p, int tType, double t, int eType, double e)
        {
            var condenser = c.Add(new SulsimCondenser(name));
            Spec(condenser.PressureDropOrOutletPressure, pType, p);
            Spec(condenser.OutletTemperatureOrTemperatureDrop, tType, t);
            Spec(condenser.PercentEntrainmentOrMassEntrainment, eType, e);
            return condenser;
        }

        /// <summary>
        /// Every test reads the shared conversion through this property, which triggers it on first
        /// use.
        /// </summary>
        private static Conversion Case => HeatRecovery.Value;

        /// <summary>
        /// The helper looks up a converted operation by its Sulsim name.
        /// </summary>
        private static _IOperation Op(string name) => Case.Operation(name);

        /// <summary>
        /// For the double pass, the vapour product is the stream leaving HGS2, not a stream leaving
        /// WHE2.
        /// </summary>
        [Theory]
        [InlineData("WHE1", "FW", "S_WHE1_CD1", "stSinglePass")]
        [InlineData("WHE2", "FD", "S_HGS2_WHC2", "stDoublePass")]
        public void EachPassCountBuildsAWasteHeatExchanger(string name, string feed, string vapour, string type)
        {
            var whe = Op(name);

            Assert.Equal("SRUWasteHeatExchanger", Kind(whe));
            Assert.Equal(type, Get(whe, "SRUWasteHeatExchangerType").ToString());
            Assert.Equal(feed, StreamName(whe, "FeedStream"));
            Assert.Equal(vapour, StreamName(whe, "VapourProductStream"));
            // Both outcome maps must report success for the exchanger.
            Assert.Equal(ConversionStatus.Success, Case.Sth[name].Status);
            Assert.Equal(ConversionStatus.Success, Case.Hta[name].Status);
        }

        [Fact]
        public void SinglePassTakesOutletPressureTemperatureDropAndMassEntrainment()
        {
            var whe = Op("WHE1");

            // An outlet-pressure spec leaves DeltaP empty and sets the outlet stream to 0.5 + 1
            // atm.
            Assert.Equal(Empty, Value(whe, "DeltaP"));
            Assert.Equal(1.5 * 101.325, Value(Case.Stream("S_WHE1_CD1"), "Pressure"), 9);
            // A drop of 300 is written as the delta −300.
            Assert.Equal(-300, Value(whe, "DeltaT"));
            Assert.Equal(Empty, Value(whe, "PercentEntrainment"));
            Assert.Equal(5, Value(whe, "MassEntrainment"));
            Assert.Equal(true, Get(whe, "ReactionsPermitted"));
        }

        [Fact]
        public void DoublePassBypassesToItsHGSAndTheColdEndLeavesTheGraph()
        {
            // WHE2's bypass is its own outlet to HGS2. CD2 takes its feed from the HGS2 → WHC2
            // stream, because the WHC2 → CD2 stream is dropped.
            Assert.Equal("S_WHE2_HGS2", StreamName(Op("WHE2"), "BypassStream"));
            Assert.Equal("S_HGS2_WHC2", StreamName(Op("CD2"), "FeedStream"));
            Assert.DoesNotContain(Case.Flowsheet.MaterialStreams.Cast<ProcessStream>(), s => s.name == "S_WHC2_CD2");
            Assert.DoesNotContain(Operations(Case.Flowsheet), o => o.name == "WHC2" || o.name == "HGS2");
            // HGS2 and WHC2 count as successes even though neither is built as an operation.
            Assert.Equal(ConversionStatus.Success, Case.Sth["WHC2"].Status);
            Assert.Equal(ConversionStatus.Success, Case.Sth["HGS2"].Status);
        }

        [Fact]
        public void DoublePassPutsHotPassSpecsOnTheBypassAndColdPassSpecsOnTheVapour()
        {
            var whe = Op("WHE2");

            Assert.Equal(0.02 * 101.325, Value(whe, "DeltaPHot"), 9);
            Assert.Equal(600 - 273.15, Value(Case.Stream("S_WHE2_HGS2"), "Temperature"), 9);
            // An entrainment fraction of 0.01 becomes 1 percent.
            Assert.Equal(1, Value(whe, "PercentEntrainmentHot"), 9);
            Assert.Equal(0.01 * 101.325, Value(whe, "DeltaPBypass"), 9);
            // The CP_ outlet pressure of 0.45 atm gauge becomes 1.45 atm absolute on the vapour
            // stream.
            Assert.Equal(1.45 * 101.325, Value(Case.Stream("S_HGS2_WHC2"), "Pressure"), 9);
            Assert.Equal(-100, Value(whe, "DeltaTCold"));
            Assert.Equal(3, Value(whe, "MassEntrainmentCold"));
        }

        [Fact]
        public void HGSBypassLeavesThroughATeeAndAValveIntoTheHotGasMixer()
        {
            var ops = Operations(Case.Flowsheet).ToList();
            // Single also asserts that the case holds exactly one tee, which is the one the HGS2
            // bypass creates.
            var tee = ops.Single(o => Kind(o) == "TeeOp");
            // The valve on the bypass is the one whose feed is S_HGS2_HGB.
            var valve = ops.Single(o => Kind(o) == "Valve" && StreamName(o, "FeedStream") == "S_HGS2_HGB");
            var mixerFeeds = ((ProcessStreams)Get(Op("HGB"), "Feeds")).Cast<ProcessStream>().Select(s => s.name);

            // The tee splits WHE2's outlet to HGS2. Its only listed product is the bypass stream.
            Assert.Equal("S_WHE2_HGS2", StreamName(tee, "FeedStream"));
            Assert.Equal(new[] { "S_HGS2_HGB" }, ((ProcessStreams)Get(tee, "Products")).Cast<ProcessStream>().Select(s => s.name));
            Assert.Equal("MixerOp", Kind(Op("HGB")));
            Assert.Contains(StreamName(valve, "ProductStream"), mixerFeeds);
            // This is HGB's type-3 spec from BuildCase.
            Assert.Equal(50, Value(Case.Stream("S_HGS2_HGB"), "MolarFlow"));
        }

        [Fact]
        public void CondenserTakesADropOrAnOutletPressureAndGetsAVapourOutletWhenItHasNone()
        {
            var cd1 = Op("CD1");
            var cd2 = Op("CD2");

            Assert.Equal("S_WHE1_CD1", StreamName(cd1, "FeedStream"));
            // CD1 has no outlet, so conversion creates a vapour product that carries the 0.4 atm
            // gauge outlet pressure (1.4 atm absolute).
            Assert.Equal(1.4 * 101.325, Value(Get(cd1, "VapourProductStream"), "Pressure"), 9);
            Assert.Equal(Empty, Value(cd1, "DeltaP"));
            Assert.Equal(-30, Value(cd1, "DeltaT"));
            Assert.Equal(2, Value(cd1, "MassEntrainment"));
            Assert.Equal("S_CD2_HGB", StreamName(cd2, "VapourProductStream"));
            Assert.Equal(0.02 * 101.325, Value(cd2, "DeltaP"), 9);
            // 443.15 K on CD2 becomes 170 °C on its vapour product S_CD2_HGB.
            Assert.Equal(170, Value(Case.Stream("S_CD2_HGB"), "Temperature"), 9);
            // A fraction of 0.03 becomes 3 percent.
            Assert.Equal(3, Value(cd2, "PercentEntrainment"), 9);
        }

        [Fact]
        public void QuenchSectionTakesDropTemperatureDropAndTheQuenchTemperaturesGiven()
        {
            var qs = Op("QS");

            Assert.Equal("SRUQuenchSection", Kind(qs));
            Assert.Equal("FQ", StreamName(qs, "FeedStream"));
            Assert.Equal("S_QS_QT", StreamName(qs, "ProcessedStream"));
            Assert.Equal(0.01 * 101.325, Value(qs, "DeltaP"), 9);
            Assert.Equal(-200, Value(qs, "DeltaT"));
            // 900 K becomes 626.85 °C.
            Assert.Equal(900 - 273.15, Value(qs, "H2QuenchTemp"), 9);
        }

        [Fact]
        public void QuenchTowerPutsOutletPressureAndTemperatureOnItsGasAndGetsAWaterOutlet()
        {
            var qt = Op("QT");

            Assert.Equal("SRUQuenchTower", Kind(qt));
            Assert.Equal("S_QS_QT", StreamName(qt, "FeedStream"));
            Assert.Equal("S_QT_CO", StreamName(qt, "ProcessedStream"));
            // QT has no water outlet in the case, so conversion creates one.
            Assert.NotNull(StreamName(qt, "WaterStream"));
            Assert.Equal(Empty, Value(qt, "DeltaP"));
            // Both the outlet pressure and the outlet temperature land on the processed-gas stream
            // S_QT_CO. DeltaP stays empty.
            Assert.Equal(1.1 * 101.325, Value(Case.Stream("S_QT_CO"), "Pressure"), 9);
            // 313.15 K becomes 40 °C.
            Assert.Equal(40, Value(Case.Stream("S_QT_CO"), "Temperature"), 9);
        }

        [Fact]
        public void CoalescerWithoutOutletGetsOneCarryingItsOutletTemperature()
        {
            var co = Op("CO");

            Assert.Equal("SRUCoalescer", Kind(co));
            Assert.Equal("S_QT_CO", StreamName(co, "FeedStream"));
            // CO has no outlet, so the generated vapour product carries 400 K, which becomes
            // 126.85 °C.
            Assert.Equal(400 - 273.15, Value(Get(co, "VapourProductStream"), "Temperature"), 9);
            Assert.Equal(0.005 * 101.325, Value(co, "DeltaP"), 9);
            Assert.Equal(2, Value(co, "PercentEntrainment"), 9);
        }

        [Theory]
        [InlineData("WHE3")]
        [InlineData("WHC4")]
        [InlineData("HGS5")]
        public void MiswiredDoublePassPartsFailAndBuildNothing(string name)
        {
            // Each miswired part is marked Failed in Sth and produces no operation under its name.
            Assert.Equal(ConversionStatus.Failed, Case.Sth[name].Status);
            Assert.DoesNotContain(Operations(Case.Flowsheet), o => o.name == name);
        }
    }
}
