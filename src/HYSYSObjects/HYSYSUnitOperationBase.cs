using System.Collections.Generic;
using System.Linq;
using HYSYSObjects.UnitOperations;

namespace HYSYSObjects
{
    /// <summary>
    /// Base of every unit operation. It has no inlet ports of its own for
    /// <see cref="IConnectionInfo"/>; the unit operations that can be fed by a recycle override
    /// <see cref="GetInletStreams"/>.
    /// </summary>
    public abstract class HYSYSUnitOperationBase : HYSYSDataBase, IConnectionInfo
    {
        protected HYSYSUnitOperationBase(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Returns the stream called <paramref name="name"/> from <paramref name="streams"/>;
        /// when there is none, a new stream of that name is added to the list and returned.
        /// </summary>
        public HYSYSStream GetHYSYSStreamByNameIfNotFoundAddDefault(string name, IList<HYSYSStream> streams)
        {
            var stream = streams.FirstOrDefault(x => x.Name == name);
            if (stream == null)
            {
                stream = new HYSYSStream(name);
                streams.Add(stream);
            }
            return stream;
        }

        /// <summary>
        /// The process-gas inlet ports of this unit; null when it has none.
        /// </summary>
        public virtual IList<ConnectionPortInfo> GetInletStreams()
        {
            return null;
        }

        /// <summary>
        /// A single-stream inlet port named after the property that holds the stream.
        /// </summary>
        protected static ConnectionPortInfo Port(string propertyName, HYSYSStream stream)
        {
            return new ConnectionPortInfo { PortName = propertyName, CorrespondingStream = stream };
        }
    }
}
