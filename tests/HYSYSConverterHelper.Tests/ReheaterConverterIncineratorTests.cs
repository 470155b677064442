/*
 * Builds one large Sulsim case with many unit trains, converts it once, and checks the resulting
 * HYSYS flowsheet. The converted result sits in a lazily built shared Conversion, so every test
 * except the gas/gas exchanger test reads the same operations, streams and per-unit statuses
 * (Case.Sth, Case.Hta), and no test may change that case. Chain, Claus, Pipe and Fire wire up
 * units and inlet streams while the case is built. Op, S, Ports, Near, AdjustOf and Feeds then
 * find operations and streams by name and compare values after rounding.
 */
using System;
using System.Linq;
using Belnelia.HYSYS;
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
    /// Reheaters, catalytic converters, hydrogenation bed, incinerators, stacks, reducing gas generators
    /// and absorbers, in one converted case; the gas/gas exchanger in its own.
    /// </summary>
    public class ReheaterConverterIncineratorTests
    {
        /// <summary>
        /// Expected value wherever the converted unit's variable reads as cleared, for example
        /// PressureDrop when an absolute outlet pressure was given instead. It is also passed as
        /// CV5's margin so that RH5 finds no margin downstream.
        /// </summary>
        private const double Empty = -32767;
        /// <summary>
        /// Expected pressures are written as multiples of this. A type-1 pressure spec of 0.5 comes
        /// out as 1.5 * Atm on the outlet stream, and a type-0 drop of 0.01 comes out as 0.01 *
        /// Atm.
        /// </summary>
        private const double Atm = 101.325;
        /// <summary>
        /// Spec type for an outlet temperature the reheater computes. Per the first test, the
        /// downstream converter's dew-point margin then drives that temperature.
        /// </summary>
        private const int Compute = 2;
        /// <summary>
        /// Port names read by Ports for a fired unit, in the order feed, product, fuel, air.
        /// </summary>
        private const string Burner = "FeedStream ProductStream FuelStream AirStream";

        /// <summary>
        /// Lazy&lt;T&gt; built from a delegate runs BuildCase and Run at most once, even when tests
        /// start in parallel, and every test shares the result.
        /// </summary>
        private static readonly Lazy<Conversion> Shared = new Lazy<Conversion>(() => Run(BuildCase()));

        /// <summary>
        /// FC -> RH1 (indirect) -> CV1 -> HGB (hot gas bypass) -> CV2 -> RH3 (acid gas fired) -> CV3, all
        /// computing their outlet temperature; RH4 and RH5 compute it without a converter or its margin.
        /// FS -> RH0 (indirect) -> RHA (acid gas fired) -> RHF -> RHR (fuel gas fired); RHX lacks its air.
        /// FH -> HGB4 -> HGB5. FK -> CV6 -> SD1 -> SD2 -> SO1 -> SO2 -> HB1 -> HB2. FT -> TI1 -> ST1 (stack);
        /// TI2. FI -> CI1 -> ST2; CI2; CI3 lacks its fuel. FG -> RG1 -> RG2 (hydrogen); RG3 lacks its fuel.
        /// FA -> A46 -> recycle to R47 and vent to ST3.
        /// </summary>
        private static SulsimCase BuildCase()
        {
            // All trains below sit in this one case. Their units are added and linked, and nothing
            // is converted until Shared is first read.
            var c = new SulsimCase("Reheat");
            foreach (var feed in new[] { "FC", "FS", "FH", "FK", "FT", "FI", "FG", "FA" })
            {
                // Each train starts from one of these feeds, and the tests read each feed back
                // under its own name as the first unit's feed stream, e.g. FS as RH0's FeedStream.
                c.Feed(feed);
            }

            var rh1 = c.Add(new SulsimIndirectReheater("RH1"));
            Spec(rh1.PressureDropOrOutletPressure, 0, 0.01);
            // A computed outlet temperature needs a Claus converter right after it. Here that is
            // CV1, whose margin of 8 is then kept on the converted CV1.
            Spec(rh1.OutletTemperatureOrTemperatureRise, Compute, 0);
            var cv1 = Claus(c, "CV1", 8);
            var hgb = c.Add(new SulsimHotGasBypass("HGB"));
            Spec(hgb.PressureDropOrOutletPressure, 0, 0.01);
            Spec(hgb.OutletTemperatureOrOthers, Compute, 0);
            var cv2 = Claus(c, "CV2", 6);
            var rh3 = c.Add(new SulsimAcidGasFiredReheater("RH3"));
            Spec(rh3.OutletTemperatureOrOthers, Compute, 0);
            // After the indirect RH1, CV1 keeps its margin. After HGB and RH3, the margins of CV2
            // and CV3 read Empty, and adjusts on the HotGas and Fuel3 flows target those margin
            // variables instead.
            Chain(c, "FC", rh1, cv1, hgb, cv2, rh3, Claus(c, "CV3", 4), null);
            Pipe(c, "HotGas", SulsimPipeType.ByPass, hgb);
            Fire(c, rh3, "3");
            var rh4 = c.Add(new SulsimIndirectReheater("RH4"));
            Spec(rh4.OutletTemperatureOrTemperatureRise, Compute, 0);
            // The trailing null gives RH4 a product stream but no converter, so it fails with the
            // "downstream must be a catalytic converter" message.
            Chain(c, "G4", rh4, null);
            var rh5 = c.Add(new SulsimIndirectReheater("RH5"));
            Spec(rh5.OutletTemperatureOrTemperatureRise, Compute, 0);
            // CV5 is present but its margin is Empty, so RH5 fails with the "margin must be
            // specified" message.
            Chain(c, "G5", rh5, Claus(c, "CV5", Empty), null);

            var rh0 = c.Add(new SulsimIndirectReheater("RH0"));
            // Type 1 is an absolute outlet pressure: 0.5 becomes 1.5 * Atm on S_RH0_RHA, and
            // PressureDrop reads Empty.
            Spec(rh0.PressureDropOrOutletPressure, 1, 0.5);
            // Type 1 is a temperature rise, read back as PutDeltaTValue {30.0, "K"}.
            Spec(rh0.OutletTemperatureOrTemperatureRise, 1, 30);
            var rha = c.Add(new SulsimAcidGasFiredReheater("RHA"));
            Spec(rha.PressureDropOrOutletPressure, 0, 0.01);
            // A type-0 outlet temperature on an acid-gas-fired reheater becomes an adjust on
            // FuelA's molar flow. It targets S_RHA_RHF's temperature at 523.15 - 273.15 = 250.
            Spec(rha.OutletTemperatureOrOthers, 0, 523.15);
            // A fraction of 0.9 is read back as BurnStoich 90.
            Spec(rha.BurnStoichiometryOrOthers, 0, 0.9);
            var rhf = c.Add(new SulsimFuelGasFiredReheater("RHF"));
            Spec(rhf.PressureDropOrOutletPressure, 1, 0.4);
            // On the fuel-gas-fired RHF, a type-0 outlet temperature is set on the product stream
            // as 260, and no adjust is made on FuelF.
            Spec(rhf.OutletTemperatureOrOthers, 0, 533.15);
            // A type-1 burn spec is an air flow: AirF gets MolarFlow 40, and BurnStoich reads
            // Empty.
            Spec(rhf.BurnStoichiometryOrOthers, 1, 40);
            var rhr = c.Add(new SulsimFuelGasFiredReheater("RHR"));
            // A type-1 rise of 30 becomes an adjust on FuelR that targets S_RHR_Out's temperature,
            // with S_RHF_RHR as its optional target object.
            Spec(rhr.OutletTemperatureOrOthers, 1, 30);
            Chain(c, "FS", rh0, rha, rhf, rhr, null);
            Fire(c, rha, "A");
            Fire(c, rhf, "F");
            Fire(c, rhr, "R");
            var rhx = c.Add(new SulsimAcidGasFiredReheater("RHX"));
            // No trailing null, so RHX has no product link. With only fuel added below and no air,
            // RHX fails with the connection-info message.
            Chain(c, "GX", rhx);
            Pipe(c, "FuelX", SulsimPipeType.Fuel, rhx);

            var hgb4 = c.Add(new SulsimHotGasBypass("HGB4"));
            Spec(hgb4.PressureDropOrOutletPressure, 1, 0.4);
            // 503.15 becomes an adjust on HotGas4's flow that targets S_HGB4_HGB5 at 230.
            Spec(hgb4.OutletTemperatureOrOthers, 0, 503.15);
            var hgb5 = c.Add(new SulsimHotGasBypass("HGB5"));
            Spec(hgb5.PressureDropOrOutletPressure, 0, 0.02);
            // Type 3 sets the bypass flow itself: HotGas5 gets MolarFlow 15, and no adjust is
            // made.
            Spec(hgb5.OutletTemperatureOrOthers, 3, 15);
            Chain(c, "FH", hgb4, hgb5, null);
            Pipe(c, "HotGas4", SulsimPipeType.ByPass, hgb4);
            Pipe(c, "HotGas5", SulsimPipeType.ByPass, hgb5);

            // Fractions come out as percentages: 0.8 as H2SConversion 80 and 0.5 as COSConversion
            // 50, while CS2Conversion reads Empty.
            var cv6 = c.Add(new SulsimClausCatalyticConverter("CV6") { H2SSO2Reaction = 0.8, COSHydrolysis = 0.5 });
            Spec(cv6.PressureDropOrOutletPressure, 1, 0.6);
            // A type-1 value is a bed volume, so VesselVolume reads 12 and VesselSpaceVelocity
            // reads Empty.
            Spec(cv6.GHSVOrCatalystBedVolume, 1, 12);
            var sd1 = c.Add(new SulsimSubDewPointConverter("SD1") { OLDewPointMargin = 3 });
            Spec(sd1.GHSVOrCatalystBedVolume, 0, 900);
            Spec(sd1.DewPointDepressionOrAllSvAbsorbed, 0, 5);
            var sd2 = c.Add(new SulsimSubDewPointConverter("SD2"));
            // A type-1 depression means all sulfur is absorbed: AllSulfurAbsorbed is true, and
            // DewpointDepression reads Empty.
            Spec(sd2.DewPointDepressionOrAllSvAbsorbed, 1, 0);
            var so1 = c.Add(new SulsimSelectiveOxidationConverter("SO1") { ConversionH2SReacted = 0.9, SelectivityReactedH2SToS = 0.85 });
            // An exit oxygen fraction of 0.005 shows as ApproxOxygenAtOutlet 0.5. An adjust on
            // that variable then targets the oxygen mole fraction of S_SO1_SO2 at 0.005 with step
            // size 0.05.
            Spec(so1.OxygenAsO2ExitOrAirFlowMolarOrOthers, 0, 0.005);
            // Preheated air adds a HeaterOp fed by AirO1, whose product becomes SO1's air stream,
            // with a 50 K rise.
            so1.AirPreheaterData.IsAirPreheated = true;
            Spec(so1.AirPreheaterData.PressureDropOrOutletPressure, 0, 0.005);
            Spec(so1.AirPreheaterData.TemperatureRiseOrOutletTemperature, 0, 50);
            var so2 = c.Add(new SulsimSelectiveOxidationConverter("SO2"));
            // A molar-flow spec is set directly on AirO2, which feeds SO2 without a preheater.
            Spec(so2.OxygenAsO2ExitOrAirFlowMolarOrOthers, ValueTypes.MolarFlow, 20);
            var hb1 = c.Add(new SulsimHydrogenationBed("HB1"));
            // A breakthrough fraction of 0.02 at index 12 is read back as 2.0 percent at the same
            // index, and all entries sum to 2.0.
            hb1.Compositions[12] = 0.02;
            Spec(hb1.PressureDropOrOutletPressure, 0, 0.01);
            Spec(hb1.GHSVOrCatalystBedVolume, 0, 1500);
            var hb2 = c.Add(new SulsimHydrogenationBed("HB2"));
            // An absolute 0.3 becomes 1.3 * Atm on S_HB2_Out, and DeltaP reads Empty.
            Spec(hb2.PressureDropOrOutletPressure, 1, 0.3);
            Spec(hb2.GHSVOrCatalystBedVolume, 1, 8);
            Chain(c, "FK", cv6, sd1, sd2, so1, so2, hb1, hb2, null);
            c.Air("AirO1", so1);
            c.Air("AirO2", so2);

            var ti1 = c.Add(new SulsimThermalIncinerator("TI1"));
            // With a stack in the train, ST1 is folded into TI1. IncludeStack is true, StackDeltaT
            // is -40 from TemperatureDrop 40, and neither ST1 nor S_ST1_Out appears in the
            // flowsheet, although ST1 reports Success.
            ti1.LocatedTrain.IsStackExist = true;
            Spec(ti1.PressureDropOrOutletPressure, 0, 0.01);
            // Read back as TargetIncineratorExitTemp 650, i.e. 923.15 - 273.15.
            Spec(ti1.OutletTemperatureOrOthers, 0, 923.15);
            Spec(ti1.OxygenAsO2AtExitOrOthers, 0, 0.02);
            var st1 = c.Add(new SulsimStack("ST1") { TemperatureDrop = 40 });
            Spec(st1.PressureDropOrOutletPressure, 0, 0.005);
            Chain(c, "FT", ti1, st1, null);
            var ti2 = c.Add(new SulsimThermalIncinerator("TI2"));
            Spec(ti2.PressureDropOrOutletPressure, 1, 0.2);
            Spec(ti2.OutletTemperatureOrOthers, 0, 973.15);
            // Without a stack, TI2's targets read Empty. Its outlet temperature of 700 and
            // pressure of 1.2 * Atm go on S_TI2_Out, and this air spec becomes AirTI2 MolarFlow
            // 50.
            Spec(ti2.OxygenAsO2AtExitOrOthers, SulsimSpecificationType.AirMol, 50);
            Chain(c, "GT2", ti2, null);
            var ci1 = c.Add(new SulsimCatalytictIncinerator("CI1"));
            Spec(ci1.PressureDropOrOutletPressure, 1, 0.2);
            // Flow specs replace targets: FuelCI1 gets 5, AirCI1 gets 30, and CI1's
            // inlet-temperature and O2 targets read Empty.
            Spec(ci1.InletTemperatureOrOthers, SulsimSpecificationType.FuelMol, 5);
            Spec(ci1.OxygenAsO2AtExitOrOthers, SulsimSpecificationType.AirMol, 30);
            // ST2 follows a catalytic incinerator, so it is Bypassed and absent from the
            // flowsheet.
            Chain(c, "FI", ci1, c.Add(new SulsimStack("ST2")), null);
            var ci2 = c.Add(new SulsimCatalytictIncinerator("CI2"));
            Spec(ci2.PressureDropOrOutletPressure, 0, 0.01);
            // Kept as a target: TargetInletTemp 300, DeltaP 0.01 * Atm, and TargetExitO2Fraction
            // 0.03.
            Spec(ci2.InletTemperatureOrOthers, 0, 573.15);
            Spec(ci2.OxygenAsO2AtExitOrOthers, 0, 0.03);
            Chain(c, "GC2", ci2, null);
            var ci3 = c.Add(new SulsimCatalytictIncinerator("CI3"));
            Chain(c, "GC3", ci3, null);
            // CI3 gets air but is left out of the loop below, so it has no fuel and fails.
            c.Air("AirC3", ci3);
            foreach (var burner in new SulsimUnitOperationBase[] { ti1, ti2, ci1, ci2 })
            {
                // Names Air<unit> and Fuel<unit> are read by the tests, e.g. FuelCI1 and AirTI1.
                c.Air("Air" + burner.Name, burner);
                c.Link(new SulsimFuelGasSource("Fuel" + burner.Name), null, burner);
            }

            // SteamPressure 2 shows up as a steam stream at 3 * Atm with vapour fraction 1.
            var rg1 = c.Add(new SulsimReducingGasGenerator("RG1") { SteamPressure = 2 });
            Spec(rg1.PressureDropOrOutletPressure, 0, 0.02);
            Spec(rg1.OutletTemperatureOrFuelFlowMolarOrFuelFlowMass, 0, 1273.15);
            Spec(rg1.BurnStoichiometryOrAirFlowMalorOrAirFlowMass, 0, 0.8);
            // A steam ratio of 0.3 becomes SteamMassRatio 30, and SteamMoleRatio reads Empty. The
            // outlet temperature of 1273.15 appears as 1000 on S_RG1_RG2.
            Spec(rg1.MassSteamFuelRatioOrOthers, 0, 0.3);
            // The injection generator gets a hydrogen inlet, H2, and no steam stream, whereas RG1
            // has steam and a null HydrogenStream.
            var rg2 = c.Add(new SulsimInjReducingGasGenerator("RG2"));
            Spec(rg2.PressureDropOrOutletPressure, 1, 0.3);
            Spec(rg2.OutletTemperatureOrFuelFlowMolarOrFuelFlowMass, SulsimSpecificationType.FuelMol, 12);
            Spec(rg2.BurnStoichiometryOrAirFlowMalorOrAirFlowMass, SulsimSpecificationType.AirMol, 45);
            // Fuel, air and hydrogen flow specs go onto FuelRG2 (12), AirRG2 (45) and H2 (4).
            Spec(rg2.HGasFlowMolarOrHGasFlowMass, SulsimSpecificationType.HydrogenMol, 4);
            Chain(c, "FG", rg1, rg2, null);
            c.Link(new SulsimHydrogenGas("H2"), null, rg2);
            var rg3 = c.Add(new SulsimReducingGasGenerator("RG3"));
            Chain(c, "GG3", rg3, null);
            // RG3 gets air only, no fuel. It reads Success in Sth but Failed in Hta.
            c.Air("AirG3", rg3);
            foreach (var generator in new[] { rg1, rg2 })
            {
                c.Air("Air" + generator.Name, generator);
                c.Link(new SulsimFuelGasSource("Fuel" + generator.Name), null, generator);
            }

            // Converted values: vent 1.1 * Atm at 40, recycle 1.5 * Atm at 50, VentCO2Pct 10 from
            // 0.1, and VentH2SConc 0.025 from 250, i.e. 250 / 10000.
            var a46 = c.Add(new SulsimAmineAbsorber("A46") { VentGasPressure = 0.1, VentGasTemperature = 313.15, ConcentrationOfH2SInVent = 250, RecycleGasPressure = 0.5, RecycleGasTemperature = 323.15, CO2Slip = 0.1 });
            // Read back as S_R47_Out at 1.05 * Atm and VentH2SConcValue 0.01.
            var r47 = c.Add(new SulsimRedoxAbsorber("R47") { VentGasPressure = 0.05, ConcentrationOfH2SInVent = 100 });
            var st3 = c.Add(new SulsimStack("ST3"));
            Chain(c, "FA", a46);
            // The recycle link becomes a Recycle operation with 200 maximum iterations. Its feed
            // is S_A46_R47, and its product, at the recycle gas pressure, is R47's feed.
            c.Link(new SulsimStream("S_A46_R47") { SulsimPipeType = SulsimPipeType.RECYCLE }, a46, r47);
            c.Link(new SulsimStream("S_A46_ST3") { SulsimPipeType = SulsimPipeType.VENT }, a46, st3);
            // A null head skips the inlet link, so R47 and ST3 get only their outlet streams,
            // S_R47_Out and S_ST3_Out.
            Chain(c, null, r47, null);
            Chain(c, null, st3, null);
            return c;
        }

        /// <summary>
        /// The first read triggers BuildCase and Run.
        /// </summary>
        private static Conversion Case => Shared.Value;

        [Fact]
        public void ComputedTemperatureLeavesTheMarginOnTheConverterAfterAnIndirectReheaterAndAdjustsTheFlowAfterOthers()
        {
            Near(Op("CV1"), "OutletDewpointMarginSpec", 8);
            Near(Op("CV2"), "OutletDewpointMarginSpec", Empty);
            Near(Op("CV3"), "OutletDewpointMarginSpec", Empty);
            // Assert.Same compares variable objects by reference, so the adjust must target the
            // converter's own margin variable.
            Assert.Same(Get(Op("CV2"), "OutletDewpointMargin"), Get(AdjustOf("HotGas"), "TargetVariable"));
            Assert.Same(Get(Op("CV3"), "OutletDewpointMargin"), Get(AdjustOf("Fuel3"), "TargetVariable"));
            // CV3 is converted exactly once, even though it gets its margin from RH3 upstream.
            Assert.Single(Operations(Case.Flowsheet), o => o.name == "CV3");
            Assert.Equal("S_RH3_CV3", StreamName(Op("CV3"), "FeedStream"));
            Assert.All(new[] { "RH1", "HGB", "RH3", AdjustOf("HotGas").name, AdjustOf("Fuel3").name }, n => Assert.Equal(ConversionStatus.Success, Case.Hta[n].Status));
        }

        [Theory]
        [InlineData("RH4", nameof(R.SulsimConverter_Failed_DownStreamMustBeCatalyticConverterIsNull))]
        [InlineData("RH5", nameof(R.SulsimConverter_Failed_DownStreamCatalyticConverterOLDewpointMarginMustBeSpecified))]
        [InlineData("RHX", nameof(R.SulsimConverter_Error_ConnnectionInfo))]
        public void ReheaterFailsWithoutADownstreamConverterItsMarginOrThreeInlets(string name, string message)
        {
            Assert.Equal(ConversionStatus.Failed, Case.Sth[name].Status);
            // The resource text is a format string filled with the unit name, and the reported
            // message must begin with it.
            Assert.StartsWith(string.Format((string)typeof(R).GetProperty(message).GetValue(null), name), Case.Sth[name].Message);
        }

        [Fact]
        public void IndirectReheaterIsAHeaterWithAnAbsoluteOutletPressureAndATemperatureRise()
        {
            Assert.Equal("HeaterOp", Kind(Op("RH0")));
            Assert.Equal(new[] { "FS", "S_RH0_RHA" }, Ports(Op("RH0"), "FeedStream ProductStream"));
            Near(S("S_RH0_RHA"), "Pressure", 1.5 * Atm);
            Near(Op("RH0"), "PressureDrop", Empty);
            Assert.Equal(new object[] { 30.0, "K" }, (object[])Get(Op("RH0"), "PutDeltaTValue"));
        }

        [Fact]
        public void AcidGasFiredReheaterAdjustsItsFuelToAnOutletTemperatureThatTheFuelGasFiredOneFixes()
        {
            Assert.Equal("SRUFiredReheater", Kind(Op("RHA")));
            Assert.Equal(new[] { "S_RH0_RHA", "S_RHA_RHF", "FuelA", "AirA" }, Ports(Op("RHA"), Burner));
            Near(Op("RHA"), "DeltaP BurnStoich", 0.01 * Atm, 90);
            Assert.Same(Get(S("S_RHA_RHF"), "Temperature"), Get(AdjustOf("FuelA"), "TargetVariable"));
            Near(AdjustOf("FuelA"), "TargetValue", 250);

            Assert.Null(AdjustOf("FuelF", true));
            Near(S("S_RHF_RHR"), "Temperature Pressure", 260, 1.4 * Atm);
            Near(Op("RHF"), "DeltaP BurnStoich", Empty, Empty);
            Near(S("AirF"), "MolarFlow", 40);

            Assert.Same(Get(S("S_RHR_Out"), "Temperature"), Get(AdjustOf("FuelR"), "TargetVariable"));
            Assert.Equal("S_RHF_RHR", StreamName(AdjustOf("FuelR"), "OptionalTargetValueObject"));
        }

        [Fact]
        public void HotGasBypassMixesThroughValvesAndSpecifiesTheBypassUpstreamOfItsValve()
        {
            Assert.Equal("MixerOp", Kind(Op("HGB4")));
            Assert.True((bool)Get(Op("HGB4"), "EqualizePressures"));
            // In mixer feed order, the bypass valve comes first and the process-feed valve second.
            Assert.Equal(new[] { "HotGas4", "FH" }, Feeds("HGB4").Select(v => StreamName(v, "FeedStream")));
            Assert.Equal("S_HGB4_HGB5", StreamName(Op("HGB4"), "Product"));
            Near(S("S_HGB4_HGB5"), "Pressure", 1.4 * Atm);
            Assert.Same(Get(S("S_HGB4_HGB5"), "Temperature"), Get(AdjustOf("HotGas4"), "TargetVariable"));
            Near(AdjustOf("HotGas4"), "TargetValue", 230);

            Assert.Null(AdjustOf("HotGas5", true));
            Near(S("HotGas5"), "MolarFlow", 15);
            // The first valve's PressureDrop reads Empty, and the second carries HGB5's 0.02 drop
            // as 0.02 * Atm.
            Near(Feeds("HGB5").Select(v => Value(v, "PressureDrop")), Empty, 0.02 * Atm);
        }

        [Fact]
        public void ClausConverterTakesAnOutletPressureABedVolumeAndPercentages()
        {
            Assert.Equal("SRUCatalyticConverter", Kind(Op("CV6")));
            Near(S("S_CV6_SD1"), "Pressure", 1.6 * Atm);
            Near(Op("CV6"), "PressureDrop VesselVolume VesselSpaceVelocity", Empty, 12, Empty);
            Near(Op("CV6"), "H2SConversion COSConversion CS2Conversion", 80, 50, Empty);
        }

        [Fact]
        public void SubDewPointConverterTakesADepressionOrAbsorbsAllSulfur()
        {
            Assert.Equal("SRUSubDewpointConverter", Kind(Op("SD1")));
            Near(Op("SD1"), "OutletDewpointMarginSpec DewpointDepression VesselSpaceVelocity", 3, 5, 900);
            Assert.False((bool)Get(Op("SD1"), "AllSulfurAbsorbed"));
            Assert.True((bool)Get(Op("SD2"), "AllSulfurAbsorbed"));
            Near(Op("SD2"), "DewpointDepression", Empty);
        }

        [Fact]
        public void SelectiveOxidationAdjustsItsOutletOxygenAndTakesPreheatedAir()
        {
            var so1 = Op("SO1");
            Assert.Equal("SRUSelOxConverter", Kind(so1));
            Near(so1, "Conversion Selectivity ApproxOxygenAtOutlet", 90, 85, 0.5);
            // The preheater is found as the HeaterOp fed by AirO1, since it is not named in the
            // case.
            var preheater = Operations(Case.Flowsheet).Single(o => Kind(o) == "HeaterOp" && StreamName(o, "FeedStream") == "AirO1");
            Assert.Equal(StreamName(preheater, "ProductStream"), StreamName(so1, "AirStream"));
            Assert.Equal(new object[] { 50.0, "K" }, (object[])Get(preheater, "PutDeltaTValue"));

            var adjust = Operations(Case.Flowsheet).Single(o => Kind(o) == "AdjustOp" && Get(o, "AdjustedVariable") == Get(so1, "ApproxOxygenAtOutlet"));
            var outlet = S("S_SO1_SO2");
            // The oxygen mole-fraction variable is reached through a BackDoor moniker built from
            // the component index of Oxygen in the outlet's fluid package.
            Assert.Same(((BackDoor)outlet)[":MoleFraction.519.0." + outlet.FluidPackage.Components["Oxygen"]].Variable, Get(adjust, "TargetVariable"));
            Near(adjust, "TargetValue StepSize", 0.005, 0.05);

            Assert.Equal("AirO2", StreamName(Op("SO2"), "AirStream"));
            Near(S("AirO2"), "MolarFlow", 20);
        }

        [Fact]
        public void HydrogenationBedTakesAPressureDropOrAnAbsoluteOutletPressureAndItsBreakthroughInPercent()
        {
            Assert.Equal("SRUHydrogenationBed", Kind(Op("HB1")));
            Assert.Equal(ConversionStatus.Success, Case.Hta["HB1"].Status);
            Assert.Equal(new[] { "S_SO2_HB1", "S_HB1_HB2" }, Ports(Op("HB1"), "FeedStream ProductStream"));
            var breakthrough = (double[])Get(Get(Op("HB1"), "BreakthroughCompositions"), "Values");
            Assert.Equal(2.0, breakthrough[12], 6);
            Assert.Equal(2.0, breakthrough.Sum(), 6);
            Near(Op("HB1"), "DeltaP SpaceVelocity", 0.01 * Atm, 1500);
            Near(Op("HB2"), "DeltaP CatalystBedVolume", Empty, 8);
            Near(S("S_HB2_Out"), "Pressure", 1.3 * Atm);
        }

        [Fact]
        public void ThermalIncineratorFoldsInTheStackItFeeds()
        {
            var ti1 = Op("TI1");
            Assert.Equal("SRUIncinerator", Kind(ti1));
            Assert.Equal(new[] { "FT", "S_TI1_ST1", "FuelTI1", "AirTI1" }, Ports(ti1, Burner));
            Assert.True((bool)Get(ti1, "IncludeStack"));
            Assert.False((bool)Get(ti1, "UseCorrelations"));
            Near(ti1, "IncineratorDeltaP StackDeltaP StackDeltaT TargetIncineratorExitTemp TargetExitO2Fraction", 0.01 * Atm, 0.005 * Atm, -40, 650, 0.02);
            Assert.Equal(ConversionStatus.Success, Case.Sth["ST1"].Status);
            Assert.DoesNotContain(Operations(Case.Flowsheet), o => o.name == "ST1");
            Assert.DoesNotContain(Case.Flowsheet.MaterialStreams.Cast<ProcessStream>(), s => s.name == "S_ST1_Out");
        }

        [Fact]
        public void ThermalIncineratorWithoutStackSetsItsOutletOnTheProduct()
        {
            Assert.False((bool)Get(Op("TI2"), "IncludeStack"));
            Near(Op("TI2"), "IncineratorDeltaP TargetIncineratorExitTemp TargetExitO2Fraction", Empty, Empty, Empty);
            Near(S("S_TI2_Out"), "Temperature Pressure", 700, 1.2 * Atm);
            Near(S("AirTI2"), "MolarFlow", 50);
        }

        [Fact]
        public void CatalyticIncineratorErasesTheTargetsThatFlowsReplaceAndAStackAfterItIsBypassed()
        {
            Assert.Equal("SRUCatIncinerator", Kind(Op("CI1")));
            Assert.Equal(new[] { "FI", "S_CI1_ST2", "FuelCI1", "AirCI1" }, Ports(Op("CI1"), Burner));
            Near(Op("CI1"), "DeltaP TargetInletTemp TargetExitO2Fraction", Empty, Empty, Empty);
            Near(S("S_CI1_ST2"), "Pressure", 1.2 * Atm);
            Near(S("FuelCI1"), "MolarFlow", 5);
            Near(S("AirCI1"), "MolarFlow", 30);
            Near(Op("CI2"), "DeltaP TargetInletTemp TargetExitO2Fraction", 0.01 * Atm, 300, 0.03);
            Assert.Equal(ConversionStatus.Bypassed, Case.Sth["ST2"].Status);
            Assert.Equal(ConversionStatus.Failed, Case.Sth["CI3"].Status);
            Assert.DoesNotContain(Operations(Case.Flowsheet), o => o.name == "ST2" || o.name == "CI3");
        }

        [Fact]
        public void ReducingGasGeneratorsAddSteamOnlyForAPositiveSpecAndHydrogenOnlyWithInjection()
        {
            var rg1 = Op("RG1");
            Assert.Equal("SRUReducingGasGenerator", Kind(rg1));
            // Unconnected ports come back as null in Ports, here RG1's hydrogen stream.
            Assert.Equal(new[] { "FG", "S_RG1_RG2", "FuelRG1", "AirRG1", null }, Ports(rg1, "FeedStream ProductStream FuelStream AirStream HydrogenStream"));
            Near(rg1, "DeltaP BurnStoich SteamMassRatio SteamMoleRatio", 0.02 * Atm, 80, 30, Empty);
            Near(S("S_RG1_RG2"), "Temperature", 1000);
            Near(S(StreamName(rg1, "SteamStream")), "Pressure VapourFraction", 3 * Atm, 1);

            Assert.Equal(new[] { null, "H2" }, Ports(Op("RG2"), "SteamStream HydrogenStream"));
            Near(S("H2"), "MolarFlow", 4);
            Near(S("FuelRG2"), "MolarFlow", 12);
            Near(S("AirRG2"), "MolarFlow", 45);
            Near(S("S_RG2_Out"), "Pressure", 1.3 * Atm);
            Assert.Equal(ConversionStatus.Success, Case.Sth["RG3"].Status);
            Assert.Equal(ConversionStatus.Failed, Case.Hta["RG3"].Status);
        }

        [Fact]
        public void AmineAbsorberRecyclesThroughARecycleWhoseProductFeedsTheRecycleTarget()
        {
            var a46 = Op("A46");
            Assert.Equal("SRUAmineAbsorber", Kind(a46));
            Assert.Equal(new[] { "FA", "S_A46_ST3", "S_A46_R47" }, Ports(a46, "Feed Vent Recycle"));
            Near(S("S_A46_ST3"), "Pressure Temperature", 1.1 * Atm, 40);
            Near(S("S_A46_R47"), "Pressure Temperature", 1.5 * Atm, 50);
            // Both absorber values are compared together after rounding to 6 decimals.
            Near(new[] { (double)Get(a46, "VentCO2Pct"), (double)Get(a46, "VentH2SConc") }, 10, 0.025);

            var recycle = Operations(Case.Flowsheet).Single(o => Kind(o) == "Recycle");
            Assert.Equal(ConversionStatus.Success, Case.Hta[recycle.name].Status);
            Near(recycle, "MaximumIterations", 200);
            var product = StreamName(recycle, "ProductStream");
            Assert.Equal(new[] { "S_A46_R47", product }, Ports(recycle, "FeedStream ProductStream"));

            var r47 = Op("R47");
            Assert.Equal("SRURedoxAbsorber", Kind(r47));
            Assert.Equal(new[] { product, "S_R47_Out" }, Ports(r47, "FeedStream VentStream"));
            // The sulfur stream must be a separate stream, distinct from the recycle product and
            // the vent.
            Assert.DoesNotContain(StreamName(r47, "SulfurStream"), new[] { null, product, "S_R47_Out" });
            Near(S("S_R47_Out"), "Pressure", 1.05 * Atm);
            Near(new[] { (double)Get(r47, "VentH2SConcValue") }, 0.01);
        }

        [Fact]
        public void AmineRecycleProductTakesTheRecycleGasPressure()
        {
            Near(S(StreamName(Operations(Case.Flowsheet).Single(o => Kind(o) == "Recycle"), "ProductStream")), "Pressure", 1.5 * Atm);
        }

        [Fact]
        public void GasGasExchangerTakesSideBAsTubeSideAndTheColdGasAsShellSide()
        {
            // This case is separate from Shared and is converted directly, so it uses
            // conversion.Operation and conversion.Stream rather than Op and S.
            var c = new SulsimCase("GasGas");
            var sideB = c.Add(new SulsimGasGasExchangerSideB("GGB"));
            var gg = c.Add(new SulsimGasGasExchangerReheater("GG") { RelatedGasGasExchangerSideB = sideB });
            Spec(gg.ColdSidePressureDropOrOutletPressure, 0, 0.01);
            Spec(gg.ColdSideOutletTemperatureOrOthers, 1, 40);
            Spec(gg.HotSidePressureDropOrOutletPressure, 1, 0.4);
            Chain(c, "Hot", sideB, null);
            // Side B and the reheater merge into one HeatExchanger. The link stream S_GGB_GG
            // disappears, and side B's outlet becomes S_GGB_Out on the tube side.
            c.Link("S_GGB_GG", sideB, gg);
            c.Link("Cold", null, gg);
            c.Link("S_GG_Out", gg, null);

            var conversion = Run(c);

            var hx = conversion.Operation("GG");
            Assert.Equal("HeatExchanger", Kind(hx));
            Assert.Equal(new[] { "Hot", "S_GGB_Out", "Cold", "S_GG_Out" }, Ports(hx, "TubeSideFeed TubeSideProduct ShellSideFeed ShellSideProduct"));
            Assert.DoesNotContain(conversion.Flowsheet.MaterialStreams.Cast<ProcessStream>(), s => s.name == "S_GGB_GG");
            var spec = ((HeatExchangerSpecifications)Get(hx, "ActiveSpecifications")).Cast<HeatExchangerSpecification>().Single();
            Assert.Equal(new[] { "Cold", "S_GG_Out" }, Ports(spec, "FirstStreamByStream SecondStreamByStream"));
            // The cold-side rise of 40 becomes a single active spec from Cold to S_GG_Out with
            // goal -40.
            Assert.Equal(-40.0, Get(spec, "GoalValue"));
            Near(hx, "ShellSidePressureDrop", 0.01 * Atm);
            // The hot-side absolute 0.4 goes on the tube product as 1.4 * Atm, and the cold drop
            // of 0.01 becomes ShellSidePressureDrop.
            Near(conversion.Stream("S_GGB_Out"), "Pressure", 1.4 * Atm);
        }

        /// <summary>
        /// Links the units in order, from the train source (else a plain inlet) named <paramref name="head"/>;
        /// a null last unit ends the chain with a product stream S_unit_Out.
        /// </summary>
        private static void Chain(SulsimCase c, string head, params SulsimUnitOperationBase[] units)
        {
            if (head != null)
            {
                var source = c.Root.SulsimUnitOperations.FirstOrDefault(u => u.Name == head);
                // When head names a unit already in the case, the link is called S_head_first.
                // Otherwise head itself is the stream name, e.g. G4 for RH4.
                c.Link(source == null ? head : "S_" + head + "_" + units[0].Name, source, units[0]);
            }

            // Each neighbouring pair gets S_prev_next. For FK this gives S_CV6_SD1 through
            // S_HB1_HB2, and the final null yields S_HB2_Out.
            for (int i = 1; i < units.Length; i++)
            {
                c.Link("S_" + units[i - 1].Name + "_" + (units[i]?.Name ?? "Out"), units[i - 1], units[i]);
            }
        }

        private static SulsimClausCatalyticConverter Claus(SulsimCase c, string name, double margin)
        {
            // Every converter made here shares a 0.02 drop and a GHSV of 1000; only the margin
            // varies, and Empty stands for none.
            var converter = c.Add(new SulsimClausCatalyticConverter(name) { OLDewPointMargin = margin });
            Spec(converter.PressureDropOrOutletPressure, 0, 0.02);
            Spec(converter.GHSVOrCatalystBedVolume, 0, 1000);
            return converter;
        }

        private static void Pipe(SulsimCase c, string name, int pipeType, SulsimUnitOperationBase target)
        {
            // A source-less inlet stream of the given pipe type, e.g. bypass or fuel, attached to
            // the target unit.
            c.Link(new SulsimStream(name) { SulsimPipeType = pipeType }, null, target);
        }

        private static void Fire(SulsimCase c, SulsimUnitOperationBase reheater, string suffix)
        {
            Pipe(c, "Fuel" + suffix, SulsimPipeType.Fuel, reheater);
            // The Fuel<suffix> and Air<suffix> names are what AdjustOf and S look up, e.g. Fuel3
            // and AirA.
            c.Air("Air" + suffix, reheater);
        }

        /// <summary>
        /// Both lookups go to the shared conversion only.
        /// </summary>
        private static _IOperation Op(string name) => Case.Operation(name);

        private static ProcessStream S(string name) => Case.Stream(name);

        /// <summary>
        /// Returns stream names in the order the ports are listed, with null for a port that has
        /// nothing attached.
        /// </summary>
        private static string[] Ports(object automationObject, string ports) => ports.Split(' ').Select(p => StreamName(automationObject, p)).ToArray();

        private static void Near(object automationObject, string variables, params double[] expected) => Near(variables.Split(' ').Select(v => Value(automationObject, v)), expected);

        /// <summary>
        /// Both sides are rounded to 6 decimals and compared as sequences, so the count must match
        /// as well as the values.
        /// </summary>
        private static void Near(System.Collections.Generic.IEnumerable<double> actual, params double[] expected) => Assert.Equal(expected.Select(e => Math.Round(e, 6)), actual.Select(a => Math.Round(a, 6)));

        private static _IOperation AdjustOf(string stream, bool orNone = false)
        {
            // Finds adjusts whose adjusted variable is the stream's MolarFlow object, compared by
            // reference.
            var adjusts = Operations(Case.Flowsheet).Where(o => Kind(o) == "AdjustOp" && Get(o, "AdjustedVariable") == Get(S(stream), "MolarFlow"));
            // With orNone, null means no such adjust; more than one still throws, as Single does.
            return orNone ? adjusts.SingleOrDefault() : adjusts.Single();
        }

        private static _IOperation[] Feeds(string mixer)
        {
            // Maps each mixer feed to the single Valve whose product it is, keeping the mixer's
            // feed order.
            return ((ProcessStreams)Get(Op(mixer), "Feeds")).Cast<ProcessStream>()
                .Select(f => Operations(Case.Flowsheet).Single(o => Kind(o) == "Valve" && StreamName(o, "ProductStream") == f.name)).ToArray();
        }
    }
}
