using HYSYSConverterHelper.Tests.Support;
using Xunit;

namespace HYSYSConverterHelper.Tests
{
    public class JobTests
    {
        [Fact]
        public void SulsimToHYSYSBuildsTheCaseInAnSRUSubFlowsheet()
        {
            var conversion = Conversion.Run(SulsimCase.ClausTrain());

            Assert.NotNull(conversion.SaveStepException);
            Assert.Equal("SRURF", HYSYSStandIn.Simulator.KindOf(conversion.Operation("RF1")));
        }
    }
}
