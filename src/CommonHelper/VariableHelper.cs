namespace CommonHelper
{
    /// <summary>
    /// Helpers for values read from the Sulsim case.
    /// </summary>
    public static class VariableHelper
    {
        /// <summary>
        /// The value a Sulsim double holds when it is not set; the simulator uses the same marker.
        /// </summary>
        private const double SulsimEmptyValue = -32767;

        /// <summary>
        /// True when the value is the empty marker -32767, that is, when it is not set.
        /// </summary>
        public static bool IsSulsimDoubleValueEmpty(this double value)
        {
            return value == SulsimEmptyValue;
        }
    }
}
