/*
 * Holds the settings and stream links of the amine and redox absorbers. Neither type overrides
 * GetInletStreams, so both report null inlet ports through the inherited default.
 */
namespace HYSYSObjects.UnitOperations
{
    /// <summary>
    /// Round two tells the absorbers apart by exact type, so neither is subclassed.
    /// </summary>
    public sealed class HYSYSAmineAbsorber : HYSYSUnitOperationBase
    {
        public HYSYSAmineAbsorber(string name)
            : base(name)
        {
        }

        public HYSYSStream Inlet { get; set; }

        /// <summary>
        /// The amine absorber has this recycle outlet, with its own pressure and temperature
        /// specifications below. The redox absorber has SulfurOutlet in its place.
        /// </summary>
        public HYSYSStream RecycleOutlet { get; set; }

        public HYSYSStream VentOutlet { get; set; }

        public double? VentGasPressure { get; set; }

        public double? VentGasTemperature { get; set; }

        /// <summary>
        /// ppm.
        /// </summary>
        public double? ConcentrationofH2SInVent { get; set; }

        public double? RecycleGasPressure { get; set; }

        public double? RecycleGasTemperature { get; set; }

        /// <summary>
        /// Percent.
        /// </summary>
        public double? CO2Slip { get; set; }
    }

    public sealed class HYSYSRedoxAbsorber : HYSYSUnitOperationBase
    {
        public HYSYSRedoxAbsorber(string name)
            : base(name)
        {
        }

        public HYSYSStream Inlet { get; set; }

        public HYSYSStream VentOutlet { get; set; }

        /// <summary>
        /// Sulfur product outlet. The redox absorber has neither a recycle outlet nor a CO2 slip
        /// value, so its specification set is smaller than the amine absorber's.
        /// </summary>
        public HYSYSStream SulfurOutlet { get; set; }

        public double? VentGasPressure { get; set; }

        public double? VentGasTemperature { get; set; }

        /// <summary>
        /// ppm.
        /// </summary>
        public double? ConcentrationofH2SInVent { get; set; }
    }
}
