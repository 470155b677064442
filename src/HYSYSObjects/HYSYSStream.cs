using System.Collections.Generic;

namespace HYSYSObjects
{
    /// <summary>
    /// A material stream. Temperatures are in K, pressures in atm (absolute), fractions 0-1; a
    /// null value means "not specified".
    /// </summary>
    public class HYSYSStream : HYSYSDataBase
    {
        public HYSYSStream(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Mole fractions keyed by Sulsim component name; null until set (a steam stream with no
        /// composition is given pure water in round two).
        /// </summary>
        public Dictionary<string, double> Composition { get; set; }

        public double? Temperature { get; set; }

        public double? Pressure { get; set; }

        public double? MassFlow { get; set; }

        public double? MolarFlow { get; set; }

        public double? VaporFraction { get; set; }

        public bool IsSteam { get; set; }

        /// <summary>
        /// Marks the tee outlet that lines up with the first split.
        /// </summary>
        public bool IsByPassStream { get; set; }

        public HYSYSUnitOperationBase Source { get; set; }

        public HYSYSUnitOperationBase Destination { get; set; }
    }
}
