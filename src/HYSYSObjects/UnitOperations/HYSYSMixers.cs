/*
 * Holds the operations that join, split or pass on streams: a general mixer, the hot gas bypass
 * mixer, the tee, the valve and the recycle. Every class here except HYSYSRecycle overrides
 * GetInletStreams. The mixer reports all of Inlets on one port, and the others report a single
 * Inlet port, so extra links such as ByPassStream are left out. HYSYSRecycle keeps the inherited
 * null.
 */
using System.Collections.Generic;

namespace HYSYSObjects.UnitOperations
{
    public class HYSYSMixer : HYSYSUnitOperationBase
    {
        public HYSYSMixer(string name)
            : base(name)
        {
            // Starts empty so that inlets can be appended as they are found.
            Inlets = new List<HYSYSStream>();
        }

        public List<HYSYSStream> Inlets { get; set; }

        public HYSYSStream Outlet { get; set; }

        public override IList<ConnectionPortInfo> GetInletStreams()
        {
            // Sets CorrespondingStreams, the multi-stream form, instead of calling Port. The
            // single port is named Inlets and carries the inlets in list order.
            return new List<ConnectionPortInfo>
            {
                new ConnectionPortInfo { PortName = nameof(Inlets), CorrespondingStreams = Inlets },
            };
        }
    }

    /// <summary>
    /// The mixer of a hot gas bypass reheater: process gas plus the bypassed hot gas.
    /// </summary>
    public class HYSYSMixerForHotGasBypass : HYSYSUnitOperationBase
    {
        public HYSYSMixerForHotGasBypass(string name)
            : base(name)
        {
        }

        public HYSYSStream Inlet { get; set; }

        public HYSYSStream ByPassStream { get; set; }

        /// <summary>
        /// Both PreviousBypassStream and ByPassStream are stream links beside Inlet, and neither
        /// appears in GetInletStreams.
        /// </summary>
        public HYSYSStream PreviousBypassStream { get; set; }

        public HYSYSStream Outlet { get; set; }

        public double? DeltaP { get; set; }

        public double? DeltaT { get; set; }

        public double? OutletT { get; set; }

        public bool IsValveAddedForBypassStream { get; set; }

        public override IList<ConnectionPortInfo> GetInletStreams()
        {
            return new List<ConnectionPortInfo> { Port(nameof(Inlet), Inlet) };
        }
    }

    public class HYSYSTee : HYSYSUnitOperationBase
    {
        public HYSYSTee(string name)
            : base(name)
        {
            Outlets = new List<HYSYSStream>();
        }

        public HYSYSStream Inlet { get; set; }

        public List<HYSYSStream> Outlets { get; set; }

        /// <summary>
        /// Split fractions, one per outlet in outlet order; null when not given.
        /// </summary>
        public IList<ValueItem> Splits { get; set; }

        public override IList<ConnectionPortInfo> GetInletStreams()
        {
            return new List<ConnectionPortInfo> { Port(nameof(Inlet), Inlet) };
        }
    }

    /// <summary>
    /// A named value (a tee split).
    /// </summary>
    public class ValueItem
    {
        public string Name { get; set; }

        /// <summary>
        /// Not nullable, so a split that is never assigned reads as 0.
        /// </summary>
        public double Value { get; set; }
    }

    public class HYSYSValve : HYSYSUnitOperationBase
    {
        public HYSYSValve(string name)
            : base(name)
        {
        }

        public HYSYSStream Inlet { get; set; }

        public HYSYSStream Outlet { get; set; }

        public double? DeltaP { get; set; }

        public double? OutletP { get; set; }

        public override IList<ConnectionPortInfo> GetInletStreams()
        {
            return new List<ConnectionPortInfo> { Port(nameof(Inlet), Inlet) };
        }
    }

    public class HYSYSRecycle : HYSYSUnitOperationBase
    {
        public HYSYSRecycle(string name)
            : base(name)
        {
        }

        public HYSYSStream Inlet { get; set; }

        public HYSYSStream Outlet { get; set; }

        /// <summary>
        /// Iteration limit for the recycle. As with the other nullable values, null means not
        /// specified.
        /// </summary>
        public int? MaximumIterations { get; set; }
    }
}
