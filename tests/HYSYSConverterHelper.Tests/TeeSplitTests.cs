/*
 * Builds a bypass source with three outlet streams but a single split value, converts the case,
 * and checks that the unit becomes a tee reported with a warning.
 */
using CommonHelper;
using HYSYSConverterHelper.Tests.Support;
using SulsimObjects;
using Xunit;
using static HYSYSConverterHelper.Tests.Support.Conversion;
using static HYSYSConverterHelper.Tests.Support.SulsimCase;

namespace HYSYSConverterHelper.Tests
{
    public class TeeSplitTests
    {
        [Fact]
        public void TeeWhoseSplitsAreFewerThanItsProductsIsReportedWithAWarning()
        {
            var sulsimCase = new SulsimCase();
            var source = sulsimCase.Add(new SulsimBypassSource("BS1"));
            // Only one split entry is given, while three product streams are linked below, so the
            // splits are fewer than the products.
            Spec(source.ByPassFractionOrOthers, 0, 0.3);
            sulsimCase.Link("B_in", null, source);
            sulsimCase.Link("S_BS1_Main", source, null);
            sulsimCase.Link("S_BS1_Second", source, null);
            // The third outlet is marked as a bypass pipe.
            sulsimCase.Link(new SulsimStream("S_BS1_Byp") { SulsimPipeType = SulsimPipeType.Bypass }, source, null);

            var conversion = Run(sulsimCase);

            Assert.Equal("TeeOp", Kind(conversion.Operation("BS1")));
            Assert.Equal(ConversionStatus.SuccessWithWarning, conversion.Hta["BS1"].Status);
            // The expected warning text is the generic unit-operation conversion error, formatted
            // with the unit name.
            Assert.Equal(string.Format(SulsimConverterResources.SulsimConverter_Error_ErrorWhileConvertingUnitOp, "BS1"), conversion.Hta["BS1"].Message);
        }
    }
}
