/*
 * Builds one case of reaction furnaces and air demand analysers, converts it once and shares the
 * result among the tests, which only read back what the conversion set on the simulator objects.
 * The tests check the furnace model each furnace code gets. They check whether air, pressure and
 * residence specifications land on the furnace or on its streams, and that preheated air passes
 * through a heater. They also check that outlet compositions are read as percentages, that a
 * furnace with no air fails, and how analysers are tied to furnaces and removed from the train.
 */
using System;
using System.Linq;
using Belnelia.HYSYS;
using HYSYSConverterHelper.Tests.Support;
using SulsimObjects;
using Xunit;
using static HYSYSConverterHelper.Tests.Support.Conversion;
using static HYSYSConverterHelper.Tests.Support.SulsimCase;
using VT = SulsimObjects.VariableValueType;
using TargetVarType = HYSYSObjects.UnitOperations.TargetVarType_enum;

namespace HYSYSConverterHelper.Tests
{
    /// <summary>
    /// Reaction furnaces (codes 11-14) and the air demand analyser (39), all in one converted case.
    /// </summary>
    public class FurnaceTests
    {
        /// <summary>
        /// An unset variable reads back as this value, so these assertions check that a
        /// specification went elsewhere rather than onto this variable.
        /// </summary>
        private const double Empty = -32767;

        /// <summary>
        /// Lazy, so the case is built and converted on first use and then reused by every test in
        /// the class.
        /// </summary>
        private static readonly Lazy<Conversion> Furnaces = new Lazy<Conversion>(() => Run(BuildCase()));

        /// <summary>
        /// RFE empirical, RFT thermodynamic, RFO outlet known, RF2C two-chamber, RFX without air: each
        /// with its own feed and no outlet. RFA (empirical) and RFC (thermodynamic) with controlled air
        /// feed the analysers ADA2 and ADA1 (ADA1 -> CD1).
        /// </summary>
        private static SulsimCase BuildCase()
        {
            var c = new SulsimCase("Furnaces");

            var rfe = Furnace(c, new SulsimEmpiricalReactionFurnace("RFE") { MaxSulphurConversion = 0.65, ResidualCO = 0.02 });
            // A fixed pressure becomes an outlet pressure rather than a drop: the tests expect
            // RFE's DeltaP to be empty and its product at 1.6 atm (0.6 + 1), stored in kPa as 1.6
            // × 101.325.
            Spec(rfe.PressureDropOrOutletPressure, VT.SULSIM_FIXED, 0.6);
            // A fixed air value becomes the furnace's agRatio (2.3 here). A fixed molar or mass
            // flow instead goes onto the air stream, as for RFT (250 molar) and RF2C (3000 mass).
            Spec(rfe.ControlledAirOrOthers, VT.SULSIM_FIXED, 2.3);
            // A fixed residence becomes a furnace volume (FurVol 20), while an explicit one
            // becomes a time (RFT's ResTime 1.5).
            Spec(rfe.EquipmentData.ResidenceTimeOrVolume, VT.SULSIM_FIXED, 20);
            // Preheating inserts a heater between AirE and the furnace. The explicit 0.01 atm drop
            // becomes 0.01 × 101.325 kPa on the heater, and the fixed 500 K outlet reads back as
            // 500 − 273.15 °C.
            rfe.AirPreheaterData.IsAirPreheated = true;
            Spec(rfe.AirPreheaterData.PressureDropOrOutletPressure, VT.SULSIM_EXPLICIT, 0.01);
            Spec(rfe.AirPreheaterData.TemperatureRiseOrOutletTemperature, VT.SULSIM_FIXED, 500);

            var rft = Furnace(c, new SulsimThermodynamicReactionFurnace("RFT"));
            Spec(rft.ControlledAirOrOthers, VT.SULSIM_FIXED_MOLARFLOW, 250);
            Spec(rft.EquipmentData.ResidenceTimeOrVolume, VT.SULSIM_EXPLICIT, 1.5);

            var rfo = Furnace(c, new SulsimOutletKnownReactionFurnace("RFO"));
            // By the assertions, index 12 is H2S and index 13 is SO2. The values are percentages,
            // so they read back as fractions 0.30 and 0.15, which sum to 0.45.
            rfo.Compositions[12] = 30;
            rfo.Compositions[13] = 15;

            var rf2c = Furnace(c, new SulsimTwoChamberReactionFurnace("RF2C"));
            Spec(rf2c.ControlledAirOrOthers, VT.SULSIM_FIXED_MASSFLOW, 3000);
            Spec(rf2c.EquipmentData.ResidenceTimeOrVolume, VT.SULSIM_FIXED, 15);
            // A bypass-type pipe into the two-chamber furnace becomes its secondary feed, while
            // the train feed F2C stays the main feed.
            var sws = c.Link(new SulsimStream("SWS") { SulsimPipeType = SulsimPipeType.Bypass, StreamTemperature = 353.15, StreamPressure = 0.7 }, null, rf2c);
            sws.Compositions = new double[CommonHelper.GlobalConstants.SulsimComponentCount_Full];
            sws.Compositions[12] = 1;

            // RFX is added directly rather than through Furnace, so it gets a feed but no air
            // inlet, and its conversion is expected to fail with no operation built.
            var rfx = c.Add(new SulsimEmpiricalReactionFurnace("RFX"));
            Spec(rfx.ControlledAirOrOthers, VT.SULSIM_FIXED, 2);
            c.Link("S_FX_RFX", c.Feed("FX"), rfx);

            var rfa = Furnace(c, new SulsimEmpiricalReactionFurnace("RFA"));
            var rfc = Furnace(c, new SulsimThermodynamicReactionFurnace("RFC"));
            var ada1 = c.Add(new AirDemandAnalyzer("ADA1"));
            // AirDemand_PercentO2 at 0.5 comes out as target AirDemand with target value 50.
            ada1.AirDemandOrOther.Type = TargetVarType.AirDemand_PercentO2;
            ada1.AirDemandOrOther.Value = 0.5;
            var cd1 = c.Add(new SulsimCondenser("CD1"));
            Spec(cd1.PressureDropOrOutletPressure, SulsimVariableType.PressureDrop, 0.02);
            Spec(cd1.OutletTemperatureOrTemperatureDrop, SulsimVariableType.Temperature, 443.15);
            Spec(cd1.PercentEntrainmentOrMassEntrainment, SulsimVariableType.Percent, 0);
            var ada2 = c.Add(new AirDemandAnalyzer("ADA2"));
            ada2.AirDemandOrOther.Type = TargetVarType.H2SRatio;
            ada2.AirDemandOrOther.Value = 2;
            // ADA1 sits between RFC and CD1. The conversion splices it out, so CD1 takes
            // S_RFC_ADA1 as its feed and S_ADA1_CD1 is never built. ADA2 ends the RFA branch.
            c.Link("S_RFC_ADA1", rfc, ada1);
            c.Link("S_ADA1_CD1", ada1, cd1);
            c.Link("S_CD1_Tail", cd1, null);
            c.Link("S_RFA_ADA2", rfa, ada2);
            return c;
        }

        /// <summary>
        /// RF&lt;x&gt; fed by the train source F&lt;x&gt; and the air Air&lt;x&gt;; drop 0.05 atm, residence 1 s.
        /// </summary>
        private static T Furnace<T>(SulsimCase c, T furnace) where T : SulsimReactionFurnaceBase
        {
            // The suffix starts after the two-letter prefix: "RFE" gives "E", which yields feed
            // FE, stream S_FE_RFE and air AirE. "RF2C" gives "2C".
            string suffix = furnace.Name.Substring(2);
            var feed = c.Feed("F" + suffix);
            c.Add(furnace);
            // These explicit defaults (0.05 atm drop, 1 s residence) are set before BuildCase
            // returns from this call, so any Spec made there afterwards replaces them. For
            // example, RFT's residence reads 1.5, not 1.
            Spec(furnace.PressureDropOrOutletPressure, VT.SULSIM_EXPLICIT, 0.05);
            Spec(furnace.EquipmentData.ResidenceTimeOrVolume, VT.SULSIM_EXPLICIT, 1);
            c.Link("S_F" + suffix + "_" + furnace.Name, feed, furnace);
            c.Air("Air" + suffix, furnace);
            return furnace;
        }

        private static Conversion Case => Furnaces.Value;

        private static _IOperation Op(string name) => Case.Operation(name);

        [Theory]
        [InlineData("RFE", "rfEmpiricalKinetic")]
        [InlineData("RFT", "rfThermodynamic")]
        [InlineData("RFO", "rfOutletKnown")]
        public void EachSingleChamberCodeBuildsAnSRURFWithItsModel(string name, string model)
        {
            Assert.Equal("SRURF", Kind(Op(name)));
            // The model is compared through ToString, so the expected strings are the enum member
            // names.
            Assert.Equal(model, Get(Op(name), "FurnaceModel").ToString());
            Assert.Equal(ConversionStatus.Success, Case.Sth[name].Status);
            Assert.Equal(ConversionStatus.Success, Case.Hta[name].Status);
        }

        [Fact]
        public void AirIsARatioOnTheFurnaceOrAFlowOnItsAirStream()
        {
            Assert.Equal(2.3, Value(Op("RFE"), "agRatio"));
            Assert.Equal(250, Value(Case.Stream("AirT"), "MolarFlow"));
            Assert.Equal(Empty, Value(Op("RFT"), "agRatio"));
            Assert.Equal(3000, Value(Case.Stream("Air2C"), "MassFlow"));
        }

        [Fact]
        public void PressureIsADropOnTheFurnaceOrAnAbsolutePressureOnItsOutlet()
        {
            // The explicit 0.05 atm drop is stored in kPa: 0.05 × 101.325 = 5.06625. The
            // comparison uses 9 decimals to absorb rounding.
            Assert.Equal(0.05 * 101.325, Value(Op("RFT"), "DeltaP"), 9);
            Assert.Equal(Empty, Value(Op("RFE"), "DeltaP"));
            Assert.Equal(1.6 * 101.325, Value(Get(Op("RFE"), "ProductStream"), "Pressure"), 9);
        }

        [Fact]
        public void ResidenceIsATimeOrAVolume()
        {
            Assert.Equal(1.5, Value(Op("RFT"), "ResTime"));
            Assert.Equal(Empty, Value(Op("RFT"), "FurVol"));
            Assert.Equal(20, Value(Op("RFE"), "FurVol"));
            Assert.Equal(Empty, Value(Op("RFE"), "ResTime"));
            Assert.Equal(15, Value(Op("RF2C"), "FurVol"));
        }

        [Fact]
        public void EmpiricalFurnaceTakesOnlyTheResidualsGiven()
        {
            Assert.Equal(0.02, Value(Op("RFE"), "ResCO"));
            Assert.Equal(Empty, Value(Op("RFE"), "ResH2"));
            Assert.Equal(0.65, Value(Op("RFE"), "MaxSConv"));
        }

        [Fact]
        public void PreheatedAirReachesTheFurnaceThroughAHeater()
        {
            // Single requires exactly one heater in the flowsheet; RFE is the only furnace with
            // preheated air.
            var heater = Operations(Case.Flowsheet).Single(o => Kind(o) == "HeaterOp");

            Assert.Equal("AirE", StreamName(heater, "FeedStream"));
            Assert.Equal(StreamName(heater, "ProductStream"), StreamName(Op("RFE"), "AirStream"));
            Assert.Equal(0.01 * 101.325, Value(heater, "PressureDrop"), 9);
            Assert.Equal(500 - 273.15, Value(Get(heater, "ProductStream"), "Temperature"), 9);
            Assert.Equal("AirT", StreamName(Op("RFT"), "AirStream"));
        }

        [Fact]
        public void OutletKnownFurnaceTakesItsCompositionInPercent()
        {
            // Component names and mole fractions share the fluid package's component order, so the
            // index of a name locates its fraction.
            var names = (string[])Case.Flowsheet.FluidPackage.Components.Names;
            var fractions = (double[])Get(Get(Op("RFO"), "ComponentMolarFraction"), "Values");

            Assert.Equal(0.30, fractions[Array.IndexOf(names, "H2S")], 9);
            Assert.Equal(0.15, fractions[Array.IndexOf(names, "SO2")], 9);
            Assert.Equal(0.45, fractions.Sum(), 9);
        }

        [Fact]
        public void TwoChamberFurnaceSendsTheNormalGasToChamberOneAndTheOtherToChamberTwo()
        {
            var rf = Op("RF2C");

            Assert.Equal("F2C", StreamName(rf, "FeedStream"));
            Assert.Equal("SWS", StreamName(rf, "SecondaryFeedStream"));
            Assert.Equal("Air2C", StreamName(rf, "AirStream"));
            Assert.Equal(ConversionStatus.Success, Case.Hta["RF2C"].Status);
        }

        [Fact]
        public void FurnaceWithoutAnAirInletFailsAndIsNotBuilt()
        {
            Assert.Equal(ConversionStatus.Failed, Case.Sth["RFX"].Status);
            Assert.DoesNotContain(Operations(Case.Flowsheet), o => o.name == "RFX");
        }

        [Fact]
        public void AnalysersTakeTheFreeControlledFurnacesThermodynamicFirst()
        {
            var ada1 = Op("ADA1");
            var ada2 = Op("ADA2");

            // Each analyser's ReactionFurnace is an operation, so its name identifies which
            // furnace was assigned: RFC to ADA1 and RFA to ADA2.
            Assert.Equal("RFC", ((_IOperation)Get(ada1, "ReactionFurnace")).name);
            Assert.Equal("RFA", ((_IOperation)Get(ada2, "ReactionFurnace")).name);
            Assert.Equal(TargetVarType_enum.AirDemand, Get(ada1, "TargetVariable"));
            Assert.Equal(50, Value(ada1, "TargetValue"), 9);
            Assert.Equal(TargetVarType_enum.H2SRatio, Get(ada2, "TargetVariable"));
            Assert.Equal(2, Value(ada2, "TargetValue"));
        }

        [Fact]
        public void ControlledAirStartsAtTwiceTheGasOnAThermodynamicFurnaceOnly()
        {
            // Only the thermodynamic RFC gets a starting air flow of 200. The empirical RFA's air
            // stream keeps an empty molar flow.
            Assert.Equal(200, Value(Case.Stream("AirC"), "MolarFlow"));
            Assert.Equal(Empty, Value(Case.Stream("AirA"), "MolarFlow"));
        }

        [Fact]
        public void AnalyserIsSplicedOutOfTheTrain()
        {
            // After the splice, the analyser samples the furnace outlet, and that same stream
            // feeds the condenser directly.
            Assert.Equal("S_RFC_ADA1", StreamName(Op("ADA1"), "SampleStream"));
            Assert.Equal("S_RFC_ADA1", StreamName(Op("CD1"), "FeedStream"));
            Assert.DoesNotContain(Case.Flowsheet.MaterialStreams.Cast<ProcessStream>(), s => s.name == "S_ADA1_CD1");
        }
    }
}
