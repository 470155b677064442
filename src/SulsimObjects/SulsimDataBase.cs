using CommonHelper;

namespace SulsimObjects
{
    /// <summary>
    /// Base of every Sulsim stream and unit operation.
    /// </summary>
    public abstract class SulsimDataBase
    {
        /// <summary>
        /// The empty value of a Sulsim double; optional doubles start at it.
        /// </summary>
        internal const double EmptyValue = -32767;

        protected SulsimDataBase(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        /// <summary>
        /// Set once the object has gone through its converter.
        /// </summary>
        public bool IsConverted { get; set; }

        /// <summary>
        /// The case this object belongs to; its ambient conditions are read for pressures and
        /// water content.
        /// </summary>
        public ISulsimDataRoot SulsimDataRoot { get; set; }

        /// <summary>
        /// Turns a gauge pressure (atm) into an absolute one by adding the case's barometric
        /// pressure. Null and the empty value are returned unchanged.
        /// </summary>
        public double? ConvertToAbsolutePressure(double? gaugePressure)
        {
            if (!gaugePressure.HasValue || VariableHelper.IsSulsimDoubleValueEmpty(gaugePressure.Value))
            {
                return gaugePressure;
            }

            return gaugePressure.Value + SulsimDataRoot.AmbientConditions.BarometricPressure;
        }
    }
}
