using System.Collections.Generic;

namespace HYSYSObjects.UnitOperations
{
    /// <summary>
    /// What a heater, a cooler and an inline gradient share: one inlet, one outlet, and a pressure
    /// and a temperature specification each given as a change or as an outlet value.
    /// </summary>
    public abstract class HYSYSHeaterCoolerBase : HYSYSUnitOperationBase
    {
        protected HYSYSHeaterCoolerBase(string name)
            : base(name)
        {
        }

        public HYSYSStream Inlet { get; set; }

        public HYSYSStream Outlet { get; set; }

        public double? DeltaP { get; set; }

        public double? OutletP { get; set; }

        public double? DeltaT { get; set; }

        public double? OutletT { get; set; }

        public override IList<ConnectionPortInfo> GetInletStreams()
        {
            return new List<ConnectionPortInfo> { Port(nameof(Inlet), Inlet) };
        }
    }

    public class HYSYSHeater : HYSYSHeaterCoolerBase
    {
        public HYSYSHeater(string name)
            : base(name)
        {
        }

        public double? Duty { get; set; }
    }

    public class HYSYSCooler : HYSYSHeaterCoolerBase
    {
        public HYSYSCooler(string name)
            : base(name)
        {
        }
    }

    /// <summary>
    /// A temperature change whose direction round two decides (an inline gradient).
    /// </summary>
    public class HYSYSHeaterOrCooler : HYSYSHeaterCoolerBase
    {
        public HYSYSHeaterOrCooler(string name)
            : base(name)
        {
            ConversionNotes = new List<string>();
        }

        /// <summary>
        /// False means cooler.
        /// </summary>
        public bool IsHeater { get; set; }

        /// <summary>
        /// Notes collected while converting, reported with the result.
        /// </summary>
        public List<string> ConversionNotes { get; set; }
    }
}
