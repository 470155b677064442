// Stand-in declaration of the simulator's automation interface, written from this library's callers:
// the base interfaces that the declared types in src/Belnelia derive from.
using System.Collections;

namespace Belnelia.HYSYS
{
    /// <summary>
    /// Base of the declared solver, basis-manager and specification interfaces.
    /// </summary>
    public interface _IViewable
    {
    }

    /// <summary>
    /// Base of every collection; callers enumerate collections (foreach, OfType, query syntax).
    /// </summary>
    public interface _ICollection : IEnumerable
    {
    }

    /// <summary>
    /// An object placed on a flowsheet (a stream or an operation).
    /// </summary>
    public interface _IFlowsheetObject
    {
        string name { get; set; }
    }

    /// <summary>
    /// A unit operation; every element of a flowsheet's operation collection is one.
    /// </summary>
    public interface _IOperation : _IFlowsheetObject
    {
    }

    /// <summary>
    /// Base of the declared Flowsheet. The declared indexer cannot be called as a named property from C#,
    /// so the two collections and the short form of adding an operation are declared here.
    /// </summary>
    public interface _Flowsheet
    {
        Operations Operations { get; }

        Operations UnitOperations { get; }

        /// <summary>
        /// Adds an operation of the given type string; callers convert the result to the interface they expect.
        /// </summary>
        dynamic Add(object name, object type);
    }

    public interface _BackDoor7
    {
    }

    public interface _FluidPackage5
    {
    }

    public interface _BasisManager1
    {
    }

    public interface _SRUCatalyticConverter : _IOperation
    {
    }

    public interface _SRUSubDewpointConverter : _IOperation
    {
    }

    public interface _Recycle1 : _IOperation
    {
    }

    public interface _CoolerOp3 : _IOperation
    {
    }

    public interface _AdjustOp1 : _IOperation
    {
    }
}
