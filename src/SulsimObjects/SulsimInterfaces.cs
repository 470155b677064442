namespace SulsimObjects
{
    /// <summary>
    /// An object whose water content can be set from the ambient (or knockout) conditions.
    /// </summary>
    public interface IStreamWithWaterAdjust
    {
        bool IsAdjustWater { get; }
    }

    /// <summary>
    /// A source with a knockout: its gas is saturated at the knockout conditions.
    /// </summary>
    public interface IKnockout
    {
        /// <summary>Gauge pressure, atm, or the empty value.</summary>
        double KnockoutPressure { get; }

        /// <summary>Temperature, K, or the empty value.</summary>
        double KnockoutTemperature { get; }
    }

    /// <summary>
    /// A stream that can be marked as the gas inlet of a source gas inlet.
    /// </summary>
    public interface IGasStream
    {
        bool IsGasStream { get; }
    }

    /// <summary>
    /// A unit with an outlet dew point margin, which an upstream reheater can compute its outlet
    /// temperature from.
    /// </summary>
    public interface IOLDewPointMargin
    {
        /// <summary>Margin over the dew point, K, or the empty value.</summary>
        double OLDewPointMargin { get; }
    }
}
