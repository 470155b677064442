using System.Collections.Generic;

namespace HYSYSObjects.UnitOperations
{
    /// <summary>
    /// Lists the inlet ports of a unit operation so that a stream can be rewired into it (the
    /// amine absorber's recycle product).
    /// </summary>
    public interface IConnectionInfo
    {
        IList<ConnectionPortInfo> GetInletStreams();
    }

    /// <summary>
    /// One inlet port. <see cref="PortName"/> is the name of the unit's stream property; a
    /// single-stream port fills <see cref="CorrespondingStream"/>, a list port gives the unit's
    /// own list in <see cref="CorrespondingStreams"/>.
    /// </summary>
    public class ConnectionPortInfo
    {
        public string PortName { get; set; }

        public HYSYSStream CorrespondingStream { get; set; }

        public IList<HYSYSStream> CorrespondingStreams { get; set; }
    }
}
