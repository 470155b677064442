namespace SulsimObjects
{
    /// <summary>
    /// A stream between two unit operations. The same instance sits in its source's Outlets, its
    /// target's Inlets and the case's SulsimStreams.
    /// </summary>
    public class SulsimStream : SulsimDataBase, IGasStream
    {
        public SulsimStream(string name) : base(name)
        {
        }

        /// <summary>
        /// The unit operation the stream leaves; null for a feed.
        /// </summary>
        public SulsimUnitOperationBase Source { get; set; }

        /// <summary>
        /// The unit operation the stream enters; null for a product.
        /// </summary>
        public SulsimUnitOperationBase Target { get; set; }

        /// <summary>
        /// Role of the stream, a <see cref="SulsimObjects.SulsimPipeType"/> code; Normal by default.
        /// </summary>
        public int SulsimPipeType { get; set; }

        /// <summary>
        /// Temperature, K; null or the empty value when not specified.
        /// </summary>
        public double? StreamTemperature { get; set; }

        /// <summary>
        /// Gauge pressure, atm; null or the empty value when not specified.
        /// </summary>
        public double? StreamPressure { get; set; }

        /// <summary>
        /// Mole fractions (0-1) in Sulsim component order, full length; null when not specified.
        /// </summary>
        public double[] Compositions { get; set; }

        /// <summary>
        /// Marks the gas inlet of a source gas inlet that receives its gas flow.
        /// </summary>
        public bool IsGasStream { get; set; }
    }

    /// <summary>
    /// Combustion air. With <see cref="IsAdjustWater"/> its water content is set from the ambient
    /// humidity.
    /// </summary>
    public class SulsimAirStream : SulsimStream, IStreamWithWaterAdjust
    {
        public SulsimAirStream(string name) : base(name)
        {
        }

        public bool IsAdjustWater { get; set; }
    }

    /// <summary>
    /// Fuel gas into an incinerator or a reducing gas generator.
    /// </summary>
    public class SulsimFuelGasSource : SulsimStream
    {
        public SulsimFuelGasSource(string name) : base(name)
        {
        }
    }

    /// <summary>
    /// Hydrogen into a reducing gas generator.
    /// </summary>
    public class SulsimHydrogenGas : SulsimStream
    {
        public SulsimHydrogenGas(string name) : base(name)
        {
        }
    }
}
