using System;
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
    /// Reheaters on input that lacks a spec or a connection, in one converted case.
    /// </summary>
    public class ReheaterFailureTests
    {
        private static readonly Lazy<Conversion> Shared = new Lazy<Conversion>(() => Run(BuildCase()));

        /// <summary>
        /// HGBT and HGBR: hot gas bypasses with no pressure spec, so no valves, and an outlet temperature
        /// or a temperature rise. HGBN: a pressure drop but no bypass inlet. RHG: a fired reheater fed by
        /// two gases and air, no fuel. GG2: a hot-side outlet pressure while side B has no outlet.
        /// </summary>
        private static SulsimCase BuildCase()
        {
            var c = new SulsimCase("ReheatFail");
            foreach (var name in new[] { "HGBT", "HGBR", "HGBN" })
            {
                var hgb = c.Add(new SulsimHotGasBypass(name));
                Spec(hgb.PressureDropOrOutletPressure, name == "HGBN" ? 0 : -1, 0.01);
                Spec(hgb.OutletTemperatureOrOthers, name == "HGBR" ? 1 : 0, name == "HGBR" ? 20 : 503.15);
                c.Link("Main" + name, null, hgb);
                if (name != "HGBN")
                {
                    c.Link(new SulsimStream("Bypass" + name) { SulsimPipeType = SulsimPipeType.ByPass }, null, hgb);
                }

                c.Link("S_" + name + "_Out", hgb, null);
            }

            var rhg = c.Add(new SulsimAcidGasFiredReheater("RHG"));
            c.Link("GasG1", null, rhg);
            c.Link("GasG2", null, rhg);
            c.Air("AirG", rhg);
            c.Link("S_RHG_Out", rhg, null);

            var sideB = c.Add(new SulsimGasGasExchangerSideB("GGB2"));
            var gg = c.Add(new SulsimGasGasExchangerReheater("GG2") { RelatedGasGasExchangerSideB = sideB });
            Spec(gg.HotSidePressureDropOrOutletPressure, 1, 0.4);
            c.Link("Hot2", null, sideB);
            c.Link("Cold2", null, gg);
            c.Link("Warm2", null, gg);
            c.Link("S_GG2_Out", gg, null);
            return c;
        }

        [Theory]
        [InlineData("HGBT")]
        [InlineData("HGBR")]
        public void HotGasBypassWithoutValvesAdjustsTheBypassItself(string name)
        {
            var conversion = Shared.Value;
            Assert.Equal(ConversionStatus.Success, conversion.Sth[name].Status);
            var bypassFlow = Get(conversion.Stream("Bypass" + name), "MolarFlow");
            Assert.Single(Operations(conversion.Flowsheet), o => Kind(o) == "AdjustOp" && Get(o, "AdjustedVariable") == bypassFlow);
        }

        [Theory]
        [InlineData("HGBN")]
        [InlineData("RHG")]
        [InlineData("GG2")]
        public void ReheaterLackingAConnectionFailsWithTheConnectionMessage(string name)
        {
            var outcome = Shared.Value.Sth[name];
            Assert.Equal(ConversionStatus.Failed, outcome.Status);
            Assert.StartsWith(string.Format(R.SulsimConverter_Error_ConnnectionInfo, name), outcome.Message);
        }
    }
}
