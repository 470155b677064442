using HYSYSConverterHelper.Tests.Support;
using SulsimObjects;
using Xunit;
using static HYSYSConverterHelper.Tests.Support.Conversion;

namespace HYSYSConverterHelper.Tests
{
    /// <summary>
    /// A waste heat exchanger that cannot be built, streams sharing a name, and a train source's
    /// dry mass flow.
    /// </summary>
    public class WasteHeatExchangerAndManagerTests
    {
        [Fact]
        public void DoublePassExchangerThatCannotBeBuiltIsReportedAsFailed()
        {
            // A double-pass exchanger straight into a condenser: no hot gas splitter gives it a
            // bypass or vapour outlet.
            var sulsimCase = new SulsimCase("DoublePass");
            var feed = sulsimCase.Feed();
            var whe = sulsimCase.Add(new SulsimDoublePassWasteHeatExchanger("WHE1"));
            var condenser = sulsimCase.Add(new SulsimCondenser("CD1"));
            sulsimCase.Link("S_Feed_WHE1", feed, whe);
            sulsimCase.Link("S_WHE1_CD1", whe, condenser);

            var conversion = Run(sulsimCase);

            Assert.Equal(ConversionStatus.Failed, conversion.Hta["WHE1"].Status);
        }

        [Fact]
        public void TwoStreamsOfOneNameStillConvertTheCase()
        {
            var sulsimCase = SulsimCase.ClausTrain("SameName");
            sulsimCase.Link("S_CD1_Tail", null, null);

            var conversion = Run(sulsimCase);

            Assert.NotNull(conversion.SaveStepException);
            Assert.Equal(ConversionStatus.Success, conversion.Sth["S_CD1_Tail"].Status);
            Assert.Equal(ConversionStatus.Success, conversion.Hta["CD1"].Status);
        }

        [Fact]
        public void DryMassFlowOfATrainSourceAddsTheWaterByMass()
        {
            var sulsimCase = new SulsimCase("DryMass");
            sulsimCase.Root.AmbientConditions.RelativeHumidity = 1.0;
            var feed = sulsimCase.Feed();
            feed.IsAdjustWater = true;
            SulsimCase.Spec(feed.WetFlowOrDryFlow, BasisType.MassDry, 3000);

            var conversion = Run(sulsimCase);

            // Water moles per dry mole, times 18.015 g/mol over the dry gas (H2S 0.9, CO2 0.05 of 0.95).
            double water = HYSYSObjectMappingHelper.GetWaterFraction(298.15, 1.0);
            double waterMassPerDryMass = water / (1 - water) * 18.015 * 0.95 / (0.9 * 34.081 + 0.05 * 44.01);
            Assert.Equal(3000 * (1 + waterMassPerDryMass), Value(conversion.Stream("Feed"), "MassFlow"), 0.01);
        }
    }
}
