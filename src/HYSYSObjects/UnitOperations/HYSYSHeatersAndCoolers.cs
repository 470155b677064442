using System.Collections.Generic;

namespace HYSYSObjects.UnitOperations
{
    public class HYSYSHeater : HYSYSUnitOperationBase
    {
        public HYSYSHeater(string name)
            : base(name)
        {
        }

        public HYSYSStream Inlet { get; set; }

        public HYSYSStream Outlet { get; set; }

        public double? DeltaP { get; set; }

        public double? OutletP { get; set; }

        public double? DeltaT { get; set; }

        public double? OutletT { get; set; }

        public double? Duty { get; set; }

        public override IList<ConnectionPortInfo> GetInletStreams()
        {
            return new List<ConnectionPortInfo> { Port(nameof(Inlet), Inlet) };
        }
    }

    public class HYSYSCooler : HYSYSUnitOperationBase
    {
        public HYSYSCooler(string name)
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

    /// <summary>
    /// A temperature change whose direction round two decides (an inline gradient).
    /// </summary>
    public class HYSYSHeaterOrCooler : HYSYSUnitOperationBase
    {
        public HYSYSHeaterOrCooler(string name)
            : base(name)
        {
            ConversionNotes = new List<string>();
        }

        public HYSYSStream Inlet { get; set; }

        public HYSYSStream Outlet { get; set; }

        public double? DeltaP { get; set; }

        public double? OutletP { get; set; }

        public double? DeltaT { get; set; }

        public double? OutletT { get; set; }

        /// <summary>
        /// False means cooler.
        /// </summary>
        public bool IsHeater { get; set; }

        /// <summary>
        /// Notes collected while converting, reported with the result.
        /// </summary>
        public List<string> ConversionNotes { get; set; }

        public override IList<ConnectionPortInfo> GetInletStreams()
        {
            return new List<ConnectionPortInfo> { Port(nameof(Inlet), Inlet) };
        }
    }
}
