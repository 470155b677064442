using HYSYSConverterHelper.Tests.Support;
using SulsimObjects;
using Xunit;
using static HYSYSConverterHelper.Tests.Support.Conversion;

namespace HYSYSConverterHelper.Tests
{
    /// <summary>
    /// A waste heat exchanger that cannot be built, and streams sharing a name.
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
    }
}
