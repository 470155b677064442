using System.Collections.Generic;

namespace SulsimObjects
{
    /// <summary>
    /// A Sulsim case: its streams and unit operations, and the ambient conditions.
    /// </summary>
    public interface ISulsimDataRoot
    {
        string CaseName { get; }

        /// <summary>
        /// The case file path; it identifies the case, so each conversion needs its own.
        /// </summary>
        string CaseFilePath { get; }

        string CaseVersion { get; }

        SulsimAmbientConditions AmbientConditions { get; }

        IList<SulsimStream> SulsimStreams { get; }

        /// <summary>
        /// Unit operations in conversion order, upstream first.
        /// </summary>
        IList<SulsimUnitOperationBase> SulsimUnitOperations { get; }

        bool IsConverted { get; set; }
    }

    /// <summary>
    /// A Sulsim case built in code: its caller lists the unit operations upstream first and the
    /// streams, each stream linked both ways.
    /// </summary>
    public class SulsimDataRoot : ISulsimDataRoot
    {
        public SulsimDataRoot()
        {
            AmbientConditions = new SulsimAmbientConditions();
            SulsimStreams = new List<SulsimStream>();
            SulsimUnitOperations = new List<SulsimUnitOperationBase>();
        }

        public string CaseName { get; set; }

        public string CaseFilePath { get; set; }

        public string CaseVersion { get; set; }

        public SulsimAmbientConditions AmbientConditions { get; }

        public IList<SulsimStream> SulsimStreams { get; }

        public IList<SulsimUnitOperationBase> SulsimUnitOperations { get; }

        public bool IsConverted { get; set; }
    }

    /// <summary>
    /// Ambient conditions of a case. Defaults: 1 atm, 298.15 K, dry air.
    /// </summary>
    public class SulsimAmbientConditions
    {
        /// <summary>
        /// Absolute barometric pressure, atm; gauge pressures of the case are relative to it.
        /// </summary>
        public double BarometricPressure { get; set; } = 1.0;

        /// <summary>
        /// Ambient temperature, K.
        /// </summary>
        public double AmbientTemperature { get; set; } = 298.15;

        /// <summary>
        /// Relative humidity, 0-1.
        /// </summary>
        public double RelativeHumidity { get; set; }
    }
}
