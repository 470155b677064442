// Stand-in declaration of the simulator's automation interface, written from this library's callers:
// the collections of operations, streams and specifications.
using System.Runtime.InteropServices;

namespace Belnelia.HYSYS
{
    /// <summary>
    /// The operations of a flowsheet; every element is an _IOperation.
    /// </summary>
    public interface Operations : _ICollection
    {
        /// <summary>
        /// Adds an operation of the given type string; callers convert the result to the interface they expect.
        /// </summary>
        dynamic Add(object name, object type);
    }

    /// <summary>
    /// The streams of a flowsheet; every element is a ProcessStream.
    /// </summary>
    public interface Streams : _ICollection
    {
        /// <summary>
        /// Adds a stream of the given name.
        /// </summary>
        ProcessStream Add(object name, [Optional] object type);
    }

    /// <summary>
    /// An ordered list of streams attached to an operation (mixer feeds, tee products).
    /// </summary>
    public interface ProcessStreams : _ICollection
    {
        int Count { get; }

        ProcessStream this[int index] { get; }

        /// <summary>
        /// Appends a stream.
        /// </summary>
        void Add(ProcessStream stream);
    }

    /// <summary>
    /// The active specifications of a heat exchanger.
    /// </summary>
    public interface HeatExchangerSpecifications : _ICollection
    {
        int Count { get; }

        HeatExchangerSpecification this[int index] { get; }

        /// <summary>
        /// Appends a specification of the given type.
        /// </summary>
        void Add(object name, HeatExchangerSpecificationTypeEnum_enum type);
    }
}
