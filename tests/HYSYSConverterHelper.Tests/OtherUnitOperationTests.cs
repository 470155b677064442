/*
 * Converts a small Sulsim case built inside each test and checks how the remaining unit types map
 * to HYSYS mixers, heaters, coolers, tees, valves, a catalytic converter and feed streams. Each
 * test builds its case with SulsimCase helpers, calls Run once, then inspects operations by Sulsim
 * name, generated streams and recorded Put calls, and ends with AllSucceeded on both outcome maps.
 * The numbers follow one trace: a gauge pressure in atm becomes absolute kPa, kelvin becomes
 * Celsius, a fraction becomes a percent, and the spec type code decides which alternative is set.
 */
using System;
using System.Collections;
using System.Linq;
using Belnelia.HYSYS;
using HYSYSConverterHelper.Tests.Support;
using SulsimObjects;
using Xunit;
using static HYSYSConverterHelper.Tests.Support.Conversion;
using static HYSYSConverterHelper.Tests.Support.SulsimCase;

namespace HYSYSConverterHelper.Tests
{
    public class OtherUnitOperationTests
    {
        /// <summary>
        /// kPa per atmosphere. Expected pressures are written as (gauge atm + 1) × Atm, and drops
        /// as atm × Atm.
        /// </summary>
        private const double Atm = 101.325;
        private const double Empty = -32767;

        // Saturated water vapour pressure from the steam tables, atm.
        private const double WaterAt40C = 7.385 / Atm;
        /// <summary>
        /// 3.170 / 101.325 is about 0.03129. That is the water mole fraction expected at saturation
        /// at 1 atm.
        /// </summary>
        private const double WaterAt25C = 3.170 / Atm;

        [Fact]
        public void SourceGasInletMixesItsInletsAndPutsAValveAfterTheMixerForAPressureSpec()
        {
            var sulsimCase = new SulsimCase();
            var drop = sulsimCase.Add(new SulsimSourceGasInlet("SG1"));
            // Setting Value directly leaves the default type code, which comes back as a pressure
            // drop on the valve placed after the mixer.
            drop.PressureDropOrOutletPressure.Value = 0.1;
            drop.GasFlowMolarOrGasFlowMass.Value = 50;
            sulsimCase.Link("G1", null, drop);
            // The gas flow of 50 lands on the inlet flagged IsGasStream (G2) as a molar flow. G1
            // stays empty.
            sulsimCase.Link(new SulsimStream("G2") { IsGasStream = true }, null, drop);
            sulsimCase.Link("S_SG1_Out", drop, null);
            var outletPressure = sulsimCase.Add(new SulsimSourceGasInlet("SG2"));
            // An outlet pressure on SG2 leaves its valve's PressureDrop empty. It sets 1.4 atm on
            // the valve's product, S_SG2_Out.
            Spec(outletPressure.PressureDropOrOutletPressure, 1, 0.4);
            // Type code 1 makes the 2000 a mass flow, which lands on G3.
            Spec(outletPressure.GasFlowMolarOrGasFlowMass, 1, 2000);
            sulsimCase.Link(new SulsimStream("G3") { IsGasStream = true }, null, outletPressure);
            sulsimCase.Link("S_SG2_Out", outletPressure, null);

            var conversion = Run(sulsimCase);

            var mixer = conversion.Operation("SG1");
            Assert.Equal("MixerOp", Kind(mixer));
            Assert.Equal(new[] { "G1", "G2" }, Names(Get(mixer, "Feeds")));
            // The mixer's product feeds the valve, and the valve's product is the Sulsim outlet
            // stream.
            var valve = ValveFedBy(conversion, StreamName(mixer, "Product"));
            Assert.Equal("S_SG1_Out", StreamName(valve, "ProductStream"));
            Assert.Equal(0.1 * Atm, Value(valve, "PressureDrop"), 6);
            Assert.Equal(50, Value(conversion.Stream("G2"), "MolarFlow"));
            Assert.Equal(Empty, Value(conversion.Stream("G1"), "MolarFlow"));

            var outletValve = ValveFedBy(conversion, StreamName(conversion.Operation("SG2"), "Product"));
            Assert.Equal(Empty, Value(outletValve, "PressureDrop"));
            Assert.Equal(1.4 * Atm, Value(conversion.Stream("S_SG2_Out"), "Pressure"), 6);
            Assert.Equal(2000, Value(conversion.Stream("G3"), "MassFlow"));
            AllSucceeded(conversion, "SG1", "SG2");
        }

        [Fact]
        public void PreheaterAndCoolerTakeEitherAlternativeOfTheirPressureAndTemperatureSpecs()
        {
            var sulsimCase = new SulsimCase();
            // PH1 uses code 0 on both specs: a 0.02 atm drop and a 600 K outlet temperature, which
            // comes back as 326.85 °C on S_PH1_CL1.
            var dropAndOutletT = sulsimCase.Add(new Preheater("PH1"));
            Spec(dropAndOutletT.PressureDropOrOutletPressure, 0, 0.02);
            Spec(dropAndOutletT.OutletTemperatureOrTemperatureDrop, 0, 600);
            // CL1 uses code 1 on both specs. The 30 K drop is put as a delta of −30 on the cooler,
            // and the 0.3 atm gauge outlet pressure becomes 1.3 atm.
            var outletPAndDeltaT = sulsimCase.Add(new SulsimCooler("CL1"));
            Spec(outletPAndDeltaT.PressureDropOrOutletPressure, 1, 0.3);
            Spec(outletPAndDeltaT.OutletTemperatureOrTemperatureDrop, 1, 30);
            // On a preheater, code 1 with 25 is put as +25. The sign follows whether the operation
            // is a heater or a cooler.
            var heaterRise = sulsimCase.Add(new Preheater("PH2"));
            Spec(heaterRise.PressureDropOrOutletPressure, 1, 0.2);
            Spec(heaterRise.OutletTemperatureOrTemperatureDrop, 1, 25);
            // CL2 has no outlet stream, so conversion generates one to carry its 400 K outlet
            // temperature.
            var noOutlet = sulsimCase.Add(new SulsimCooler("CL2"));
            Spec(noOutlet.PressureDropOrOutletPressure, 0, 0.01);
            Spec(noOutlet.OutletTemperatureOrTemperatureDrop, 0, 400);
            // Only the first unit gets an inlet temperature (500 K). Downstream streams are left
            // unset.
            sulsimCase.Link(new SulsimStream("In1") { StreamTemperature = 500 }, null, dropAndOutletT);
            sulsimCase.Link("S_PH1_CL1", dropAndOutletT, outletPAndDeltaT);
            sulsimCase.Link("S_CL1_PH2", outletPAndDeltaT, heaterRise);
            sulsimCase.Link("S_PH2_CL2", heaterRise, noOutlet);

            var conversion = Run(sulsimCase);

            var heater = conversion.Operation("PH1");
            Assert.Equal("HeaterOp", Kind(heater));
            Assert.Equal("S_PH1_CL1", StreamName(heater, "ProductStream"));
            Assert.Equal(0.02 * Atm, Value(heater, "PressureDrop"), 6);
            Assert.Equal(600 - 273.15, Value(conversion.Stream("S_PH1_CL1"), "Temperature"), 6);

            var cooler = conversion.Operation("CL1");
            Assert.Equal("CoolerOp", Kind(cooler));
            Assert.Equal(-30.0, DeltaTPut(cooler));
            Assert.Equal(1.3 * Atm, Value(conversion.Stream("S_CL1_PH2"), "Pressure"), 6);

            Assert.Equal(25.0, DeltaTPut(conversion.Operation("PH2")));
            Assert.Equal(1.2 * Atm, Value(conversion.Stream("S_PH2_CL2"), "Pressure"), 6);

            var lastCooler = conversion.Operation("CL2");
            Assert.Equal(0.01 * Atm, Value(lastCooler, "PressureDrop"), 6);
            var generated = (ProcessStream)Get(lastCooler, "ProductStream");
            // The generated product has a name that no Sulsim stream in the case uses.
            Assert.DoesNotContain(generated.name, sulsimCase.Root.SulsimStreams.Select(s => s.Name));
            Assert.Equal(400 - 273.15, Value(generated, "Temperature"), 6);
            AllSucceeded(conversion, "PH1", "CL1", "PH2", "CL2");
        }

        [Fact]
        public void InlineGradientBecomesAHeaterOrACoolerByItsSpecAndInletTemperature()
        {
            var sulsimCase = new SulsimCase();
            // The arguments are name, inlet kelvin, spec type code and value. Code 0 is an outlet
            // temperature, code 2 a rise and code 1 a drop.
            Gradient(sulsimCase, "IG1", 400, 0, 450);
            // An outlet temperature of 450 above the 400 K inlet yields a heater, and 350 yields a
            // cooler.
            Gradient(sulsimCase, "IG2", 400, 0, 350);
            // With no inlet temperature, the 450 K target yields a cooler.
            Gradient(sulsimCase, "IG3", null, 0, 450);
            Gradient(sulsimCase, "IG4", 400, 2, 20);
            Gradient(sulsimCase, "IG5", 400, 1, 20);

            var conversion = Run(sulsimCase);

            var warmer = conversion.Operation("IG1");
            Assert.Equal("HeaterOp", Kind(warmer));
            // The gradient has no outlet, so conversion creates IG1_Outlet1, and 450 K shows up
            // there as 176.85 °C.
            Assert.Equal(450 - 273.15, Value(conversion.Stream("IG1_Outlet1"), "Temperature"), 6);
            Assert.Equal(0.05 * Atm, Value(warmer, "PressureDrop"), 6);
            Assert.Equal("CoolerOp", Kind(conversion.Operation("IG2")));
            Assert.Equal("CoolerOp", Kind(conversion.Operation("IG3")));
            Assert.Equal("HeaterOp", Kind(conversion.Operation("IG4")));
            // A rise of 20 is put as +20 on a heater, and a drop of 20 is put as −20 on a cooler.
            Assert.Equal(20.0, DeltaTPut(conversion.Operation("IG4")));
            Assert.Equal("CoolerOp", Kind(conversion.Operation("IG5")));
            Assert.Equal(-20.0, DeltaTPut(conversion.Operation("IG5")));
            AllSucceeded(conversion, "IG1", "IG2", "IG3", "IG4", "IG5");
        }

        [Fact]
        public void InlineGradientSetsAnOutletPressureAsAPressure()
        {
            var sulsimCase = new SulsimCase();
            var heater = Gradient(sulsimCase, "IG1", 400, 2, 20);
            var cooler = Gradient(sulsimCase, "IG2", 400, 1, 20);
            // The outlet-pressure alternative replaces the helper's 0.05 drop and sets 1.5 atm
            // absolute on the generated outlet, for both the heater and the cooler.
            Spec(heater.PressureDropOrOutletPressure, 1, 0.5);
            Spec(cooler.PressureDropOrOutletPressure, 1, 0.5);

            var conversion = Run(sulsimCase);

            Assert.Equal(1.5 * Atm, Value(conversion.Stream("IG1_Outlet1"), "Pressure"), 6);
            Assert.Equal(1.5 * Atm, Value(conversion.Stream("IG2_Outlet1"), "Pressure"), 6);
        }

        [Fact]
        public void SplittersBecomeTeesWithTheBypassFirstAndAValveAheadForAPressureSpec()
        {
            var sulsimCase = new SulsimCase();
            var runoff = sulsimCase.Add(new GasRunOff("RO1"));
            // RO1 uses code 0 on both specs: a 0.05 atm drop and a run-off fraction of 0.2.
            Spec(runoff.PressureDropOrOutletPressure, 0, 0.05);
            Spec(runoff.RunOffFractionOrOthers, 0, 0.2);
            sulsimCase.Link("R_in", null, runoff);
            sulsimCase.Link("S_RO1_Out", runoff, null);
            var source = sulsimCase.Add(new SulsimBypassSource("BS1"));
            // BS1 has no pressure spec, so B_in feeds its tee directly with no valve.
            Spec(source.ByPassFractionOrOthers, 0, 0.3);
            sulsimCase.Link("B_in", null, source);
            sulsimCase.Link("S_BS1_Main", source, null);
            sulsimCase.Link(new SulsimStream("S_BS1_Byp") { SulsimPipeType = SulsimPipeType.Bypass }, source, null);
            var outOfTrain = sulsimCase.Add(new SulsimBypassOutOfTrain("BT1"));
            // BT1's outlet pressure of 0.2 atm gauge is set as 1.2 atm on its inlet T_in, which
            // feeds the tee directly.
            Spec(outOfTrain.PressureDropOrOutletPressure, 1, 0.2);
            // Code 2 with 1000 comes back as a mass flow of 1000 on the bypass outlet S_BT1_Out.
            Spec(outOfTrain.RunoffFractionOrOthers, 2, 1000);
            sulsimCase.Link("T_in", null, outOfTrain);
            sulsimCase.Link("S_BT1_Main", outOfTrain, null);
            sulsimCase.Link(new SulsimStream("S_BT1_Out") { SulsimPipeType = SulsimPipeType.Bypass }, outOfTrain, null);
            var reheaterSource = sulsimCase.Add(new SulsimAcidGasReheaterSource("AG1"));
            // AG1's outlet pressure puts a valve ahead of its tee, and the valve's product carries
            // 1.4 atm absolute.
            Spec(reheaterSource.PressureDropOrOutletPressure, 1, 0.4);
            sulsimCase.Link("A_in", null, reheaterSource);
            sulsimCase.Link("S_AG1_a", reheaterSource, null);
            sulsimCase.Link("S_AG1_b", reheaterSource, null);

            var conversion = Run(sulsimCase);

            var runoffTee = conversion.Operation("RO1");
            Assert.Equal("TeeOp", Kind(runoffTee));
            var runoffValve = ValveFedBy(conversion, "R_in");
            // The tee is fed by the valve's product, not by R_in.
            Assert.Equal(StreamName(runoffValve, "ProductStream"), StreamName(runoffTee, "FeedStream"));
            Assert.Equal(0.05 * Atm, Value(runoffValve, "PressureDrop"), 6);
            var runoffProducts = Names(Get(runoffTee, "Products"));
            // RO1 has one linked outlet but its tee has two products. The run-off product comes
            // first, and S_RO1_Out second.
            Assert.Equal(2, runoffProducts.Length);
            Assert.Equal("S_RO1_Out", runoffProducts[1]);
            // A run-off fraction of 0.2 leaves 1 − 0.2 = 0.8 for the main outlet.
            Assert.Equal(new[] { 0.2, 0.8 }, Splits(runoffTee));

            var sourceTee = conversion.Operation("BS1");
            Assert.Equal("B_in", StreamName(sourceTee, "FeedStream"));
            // The Bypass-typed stream is listed first and takes the 0.3 fraction. The main stream
            // gets 0.7.
            Assert.Equal(new[] { "S_BS1_Byp", "S_BS1_Main" }, Names(Get(sourceTee, "Products")));
            Assert.Equal(new[] { 0.3, 0.7 }, Splits(sourceTee));

            var outOfTrainTee = conversion.Operation("BT1");
            Assert.Equal("T_in", StreamName(outOfTrainTee, "FeedStream"));
            // BT1 lists its products in link order, main first.
            Assert.Equal(new[] { "S_BT1_Main", "S_BT1_Out" }, Names(Get(outOfTrainTee, "Products")));
            Assert.Equal(1.2 * Atm, Value(conversion.Stream("T_in"), "Pressure"), 6);
            Assert.Equal(1000, Value(conversion.Stream("S_BT1_Out"), "MassFlow"));

            var reheaterValve = ValveFedBy(conversion, "A_in");
            Assert.Equal(StreamName(reheaterValve, "ProductStream"), StreamName(conversion.Operation("AG1"), "FeedStream"));
            Assert.Equal(1.4 * Atm, Value(Get(reheaterValve, "ProductStream"), "Pressure"), 6);
            // AG1's tee products follow the link order, a then b.
            Assert.Equal(new[] { "S_AG1_a", "S_AG1_b" }, Names(Get(conversion.Operation("AG1"), "Products")));
            AllSucceeded(conversion, "RO1", "BS1", "BT1", "AG1");
        }

        [Fact]
        public void BypassDestinationMixesAndPutsAValveBeforeItsSuccessorOnlyForAPressureDrop()
        {
            var sulsimCase = new SulsimCase();
            var withDrop = sulsimCase.Add(new SulsimBypassDestination("BD1"));
            // A pressure drop on a bypass destination puts a valve between the mixer's product and
            // the successor.
            Spec(withDrop.PressureDropOrOutletPressure, SulsimVariableType.PressureDrop, 0.03);
            var successor = sulsimCase.Add(new SulsimCooler("CL"));
            // CL's zero drop and 400 K outlet only make it a plain successor. The test checks CL's
            // feed, not its specs.
            Spec(successor.PressureDropOrOutletPressure, 0, 0);
            Spec(successor.OutletTemperatureOrTemperatureDrop, 0, 400);
            var withOutletPressure = sulsimCase.Add(new SulsimBypassDestination("BD2"));
            Spec(withOutletPressure.PressureDropOrOutletPressure, SulsimVariableType.Pressure, 0.25);
            sulsimCase.Link("D1a", null, withDrop);
            sulsimCase.Link("D1b", null, withDrop);
            sulsimCase.Link("S_BD1_CL", withDrop, successor);
            sulsimCase.Link("D2a", null, withOutletPressure);
            sulsimCase.Link("S_BD2_Out", withOutletPressure, null);

            var conversion = Run(sulsimCase);

            var mixer = conversion.Operation("BD1");
            Assert.Equal("MixerOp", Kind(mixer));
            Assert.Equal(new[] { "D1a", "D1b" }, Names(Get(mixer, "Feeds")));
            Assert.Equal("S_BD1_CL", StreamName(mixer, "Product"));
            var valve = ValveFedBy(conversion, "S_BD1_CL");
            Assert.Equal(0.03 * Atm, Value(valve, "PressureDrop"), 6);
            // CL is fed by the valve's product, so the drop sits between BD1's mixer and CL.
            Assert.Equal(StreamName(valve, "ProductStream"), StreamName(conversion.Operation("CL"), "FeedStream"));

            Assert.Equal("S_BD2_Out", StreamName(conversion.Operation("BD2"), "Product"));
            Assert.Equal(1.25 * Atm, Value(conversion.Stream("S_BD2_Out"), "Pressure"), 6);
            Assert.DoesNotContain(Operations(conversion.Flowsheet), o => Kind(o) == "Valve" && StreamName(o, "FeedStream") == "S_BD2_Out");
            AllSucceeded(conversion, "BD1", "CL", "BD2");
        }

        [Fact]
        public void ISUL8BecomesACatalyticConverterWithoutItsAirAndWithItsOutletSpecInFractions()
        {
            var sulsimCase = new SulsimCase();
            var isul8 = sulsimCase.Add(new ISUL8("X1"));
            Spec(isul8.PressureDropOrOutletPressure, 1, 0.3);
            // Code 1 makes 12 a catalyst bed volume, so VesselVolume is 12 and VesselSpaceVelocity
            // stays empty.
            Spec(isul8.GHSVOrCatalystBedVolume, 1, 12);
            // A fraction of 0.85 becomes an H2S conversion of 85 percent, and 0.5 becomes a COS
            // conversion of 50 percent. CS2 is not set, so it stays empty.
            isul8.H2S_SO2_Reaction = 0.85;
            isul8.COSHydrolysis = 0.5;
            // IsCalculated comes back as OverrideOutlet = 1.
            isul8.IsCalculated = true;
            // These three composition entries sum to 10. They are normalised to fractions of 0.5,
            // 0.2 and 0.3, which the asserts find at Nitrogen, H2S and SO2.
            isul8.Compositions[9] = 5;
            isul8.Compositions[12] = 2;
            isul8.Compositions[13] = 3;
            sulsimCase.Link("X_in", null, isul8);
            // The air inlet is dropped, so no X_air stream appears in the flowsheet.
            sulsimCase.Air("X_air", isul8);
            sulsimCase.Link("S_X1_Out", isul8, null);

            var conversion = Run(sulsimCase);

            var converter = conversion.Operation("X1");
            Assert.Equal("SRUCatalyticConverter", Kind(converter));
            Assert.Equal("X_in", StreamName(converter, "FeedStream"));
            Assert.Equal("S_X1_Out", StreamName(converter, "ProductStream"));
            Assert.DoesNotContain(conversion.Flowsheet.MaterialStreams.Cast<ProcessStream>(), s => s.name == "X_air");
            Assert.Equal(1.3 * Atm, Value(conversion.Stream("S_X1_Out"), "Pressure"), 6);
            Assert.Equal(85, Value(converter, "H2SConversion"), 9);
            Assert.Equal(50, Value(converter, "COSConversion"), 9);
            Assert.Equal(Empty, Value(converter, "CS2Conversion"));
            Assert.Equal(12, Value(converter, "VesselVolume"));
            Assert.Equal(Empty, Value(converter, "VesselSpaceVelocity"));
            Assert.Equal(1, Value(converter, "OverrideOutlet"));
            var outlet = (double[])Get(Get(converter, "ComponentSpecFraction"), "Values");
            Assert.Equal(0.5, outlet[Index(conversion, "Nitrogen")], 9);
            Assert.Equal(0.2, outlet[Index(conversion, "H2S")], 9);
            Assert.Equal(0.3, outlet[Index(conversion, "SO2")], 9);
            AllSucceeded(conversion, "X1");
        }

        [Fact]
        public void TrainSourceFeedsItsSuccessorAsOneStreamWithItsFlowBasisAndWaterAdjustment()
        {
            var sulsimCase = new SulsimCase();
            sulsimCase.Root.AmbientConditions.RelativeHumidity = 0.5;
            // F1 has no water adjustment and keeps its 0.05 water fraction. Its 5000 is set as a
            // mass flow, and the molar flow stays empty.
            Source(sulsimCase, "F1", BasisType.MassDry, 5000);
            var knockout = Source(sulsimCase, "F2", BasisType.MolarDry, 100);
            // F2 is knocked out at 313.15 K and 0.5 atm gauge, so the water fraction y is
            // WaterAt40C / 1.5 ≈ 0.0486. Its dry 100 becomes 100 / (1 − y) ≈ 105.1.
            knockout.IsAdjustWater = true;
            knockout.KnockoutTemperature = 313.15;
            knockout.KnockoutPressure = 0.5;
            var ambient = Source(sulsimCase, "F3", BasisType.MassDry, 3000);
            // F3 is adjusted without a knockout, so the water fraction expected is WaterAt25C.
            ambient.IsAdjustWater = true;
            var mixer = sulsimCase.Add(new SulsimSourceGasInlet("MX"));
            // The air stream's water adjustment gives a water fraction of 0.5 × WaterAt25C ≈
            // 0.0156 and nitrogen ≈ 0.79 × 0.9844 ≈ 0.778.
            sulsimCase.Air("A1", mixer).IsAdjustWater = true;
            sulsimCase.Link("S_MX_Out", mixer, null);

            var conversion = Run(sulsimCase);

            Assert.Equal("F1", StreamName(conversion.Operation("C_F1"), "FeedStream"));
            // Each source's own stream feeds its successor directly, so no S_F… link stream is
            // built.
            Assert.DoesNotContain(conversion.Flowsheet.MaterialStreams.Cast<ProcessStream>(), s => s.name.StartsWith("S_F"));
            var f1 = conversion.Stream("F1");
            Assert.Equal(5000, Value(f1, "MassFlow"));
            Assert.Equal(Empty, Value(f1, "MolarFlow"));
            Assert.Equal(1.7 * Atm, Value(f1, "Pressure"), 6);
            Assert.Equal(0.05, Fraction(conversion, f1, "H2O"), 9);

            double saturatedAtKnockout = WaterAt40C / 1.5;
            var f2 = conversion.Stream("F2");
            Assert.Equal("F2", StreamName(conversion.Operation("C_F2"), "FeedStream"));
            Assert.Equal(100 / (1 - saturatedAtKnockout), Value(f2, "MolarFlow"), 0.05);
            Assert.Equal(saturatedAtKnockout, Fraction(conversion, f2, "H2O"), 0.0003);
            // The dry H2S share, 0.9 of the 0.95 non-water, is rescaled by 1 − y, which gives
            // about 0.901.
            Assert.Equal(0.9 / 0.95 * (1 - saturatedAtKnockout), Fraction(conversion, f2, "H2S"), 0.0003);

            var f3 = conversion.Stream("F3");
            // Dry mass plus water mass. Water adds y/(1 − y) ≈ 0.0323 mol per mol of dry gas, at
            // 18.015 g/mol, against a dry molar mass of (0.9 × 34.081 + 0.05 × 44.01) / 0.95 ≈
            // 34.6. So 3000 becomes about 3050.5.
            Assert.Equal(3000 * (1 + WaterAt25C / (1 - WaterAt25C) * 18.015 * 0.95 / (0.9 * 34.081 + 0.05 * 44.01)), Value(f3, "MassFlow"), 0.5);
            Assert.Equal(WaterAt25C, Fraction(conversion, f3, "H2O"), 0.0003);

            var air = conversion.Stream("A1");
            Assert.Equal(0.5 * WaterAt25C, Fraction(conversion, air, "H2O"), 0.0002);
            Assert.Equal(0.79 * (1 - 0.5 * WaterAt25C), Fraction(conversion, air, "Nitrogen"), 0.0002);
            AllSucceeded(conversion, "F1", "F2", "F3", "MX");
        }

        /// <summary>
        /// The helper adds a gradient with a fixed 0.05 atm drop and an inlet I_name at the given
        /// kelvin (null leaves it unset). It links no outlet, so conversion generates name_Outlet1.
        /// </summary>
        private static SulsimInlineGradient Gradient(SulsimCase sulsimCase, string name, double? inletKelvin, int temperatureType, double temperature)
        {
            var gradient = sulsimCase.Add(new SulsimInlineGradient(name));
            Spec(gradient.PressureDropOrOutletPressure, 0, 0.05);
            Spec(gradient.OutletTemperatureOrOthers, temperatureType, temperature);
            sulsimCase.Link(new SulsimStream("I_" + name) { StreamTemperature = inletKelvin }, null, gradient);
            return gradient;
        }

        /// <summary>
        /// The helper adds a feed with its flow basis and a cooler successor C_name with neutral
        /// specs, linked by a stream that conversion drops.
        /// </summary>
        private static TrainSource Source(SulsimCase sulsimCase, string name, int basis, double flow)
        {
            var source = sulsimCase.Feed(name);
            Spec(source.WetFlowOrDryFlow, basis, flow);
            var successor = sulsimCase.Add(new SulsimCooler("C_" + name));
            Spec(successor.PressureDropOrOutletPressure, 0, 0);
            Spec(successor.OutletTemperatureOrTemperatureDrop, 0, 400);
            sulsimCase.Link("S_" + name + "_C_" + name, source, successor);
            return source;
        }

        private static string[] Names(object streams)
        {
            // The helper flattens a stream collection returned by Get into its names, in
            // collection order.
            return ((IEnumerable)streams).Cast<ProcessStream>().Select(s => s.name).ToArray();
        }

        private static _IOperation ValveFedBy(Conversion conversion, string stream)
        {
            // Single throws unless exactly one valve has this feed, so the lookup also checks that
            // no duplicate valve was built.
            return Operations(conversion.Flowsheet).Single(o => Kind(o) == "Valve" && StreamName(o, "FeedStream") == stream);
        }

        private static double[] Splits(_IOperation tee)
        {
            // Splits are rounded to 9 places so that values such as 1 − 0.2 compare exactly with
            // 0.8.
            return ((double[])Get(Get(tee, "Splits"), "Values")).Select(v => Math.Round(v, 9)).ToArray();
        }

        private static double DeltaTPut(_IOperation operation)
        {
            // The helper reads the first argument recorded for the PutDeltaTValue call, which is
            // the delta handed to the operation.
            return (double)((object[])Get(operation, "PutDeltaTValue"))[0];
        }

        private static int Index(Conversion conversion, string component)
        {
            // The helper returns the position in the flowsheet package's component names, or −1 if
            // the component is absent, which then makes the indexing in Fraction throw.
            return Array.IndexOf((string[])conversion.Flowsheet.FluidPackage.Components.Names, component);
        }

        private static double Fraction(Conversion conversion, ProcessStream stream, string component)
        {
            // The helper reads the stream's component mole fractions through Get and picks the one
            // at that component's position.
            return ((double[])Get(Get(stream, "ComponentMolarFraction"), "Values"))[Index(conversion, component)];
        }

        private static void AllSucceeded(Conversion conversion, params string[] names)
        {
            foreach (var name in names)
            {
                // The failure message names the unit and includes its outcome, so a failing unit
                // and its reason both show.
                Assert.True(conversion.Sth[name].Status == ConversionStatus.Success, name + " " + conversion.Sth[name]);
                Assert.True(conversion.Hta[name].Status == ConversionStatus.Success, name + " " + conversion.Hta[name]);
            }
        }
    }
}
