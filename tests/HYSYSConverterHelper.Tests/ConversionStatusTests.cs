/*
 * Converts one case whose objects each end a different way and checks the status and message each
 * gets in the two result maps Sth and Hta. A preheater fails in Sth and is absent from Hta. A
 * bypass with no inlet fails in both maps. A source with an unrecognised flow type gets a warning
 * in Sth and success in Hta. An incinerator is reported as bypassed. An exchanger side appears in
 * neither map, though its inlet stream still succeeds. Finally, the manager's four counts for the
 * case file must sum to the entries of both maps together.
 */
using HYSYSConverterHelper.Tests.Support;
using SulsimObjects;
using Xunit;

namespace HYSYSConverterHelper.Tests
{
    public class ConversionStatusTests
    {
        [Fact]
        public void EachObjectGetsItsOwnStatusAndAnUnroutedCodeIsSkipped()
        {
            var sulsimCase = new SulsimCase();
            sulsimCase.Add(new Preheater("PH0"));
            // BT0 is linked only as the source of its outlet, so it has no inlet connection.
            var noInlet = sulsimCase.Add(new SulsimBypassOutOfTrain("BT0"));
            sulsimCase.Link("S_BT0_Out", noInlet, null);
            var unknownFlowType = sulsimCase.Add(new SulsimSourceGasInlet("SG9"));
            // With flow type 2, the assertions expect SG9 to convert with a warning and G9's mass
            // flow to stay empty (-32767).
            unknownFlowType.GasFlowMolarOrGasFlowMass.Type = 2;
            unknownFlowType.GasFlowMolarOrGasFlowMass.Value = 10;
            sulsimCase.Link(new SulsimStream("G9") { IsGasStream = true }, null, unknownFlowType);
            sulsimCase.Link("S_SG9_Out", unknownFlowType, null);
            sulsimCase.Add(new SulsimIncineratorPlusStackUnit("IPS"));
            var unrouted = sulsimCase.Add(new SulsimGasGasExchangerSideB("GB"));
            sulsimCase.Link("GB_in", null, unrouted);

            var conversion = Conversion.Run(sulsimCase);

            Assert.Equal(ConversionStatus.Failed, conversion.Sth["PH0"].Status);
            Assert.Equal("An error occurred while converting the unit operation PH0.", conversion.Sth["PH0"].Message);
            Assert.False(conversion.Hta.ContainsKey("PH0"));

            Assert.Equal(ConversionStatus.Failed, conversion.Sth["BT0"].Status);
            Assert.Equal("The inlet and outlet connections of BT0 are not valid.", conversion.Sth["BT0"].Message);
            Assert.Equal(ConversionStatus.Failed, conversion.Hta["BT0"].Status);
            Assert.Equal("An error occurred while converting the unit operation BT0.", conversion.Hta["BT0"].Message);

            Assert.Equal(ConversionStatus.SuccessWithWarning, conversion.Sth["SG9"].Status);
            Assert.Contains("SG9 was converted with warnings.", conversion.Sth["SG9"].Message);
            Assert.Equal(ConversionStatus.Success, conversion.Hta["SG9"].Status);
            Assert.Equal(-32767, Conversion.Value(conversion.Stream("G9"), "MassFlow"));

            Assert.Equal(ConversionStatus.Bypassed, conversion.Sth["IPS"].Status);
            Assert.False(conversion.Hta.ContainsKey("IPS"));

            Assert.False(conversion.Sth.ContainsKey("GB"));
            Assert.False(conversion.Hta.ContainsKey("GB"));
            Assert.Equal(ConversionStatus.Success, conversion.Hta["GB_in"].Status);
            HYSYSObjectConverterManager.GetConversionResult(sulsimCase.Root.CaseFilePath, out int success, out int warning, out int error, out int ignored);
            Assert.Equal(conversion.Sth.Count + conversion.Hta.Count, success + warning + error + ignored);
        }
    }
}
