// Stand-in declaration of the simulator's automation interface, written from this library's callers:
// process streams and the variables they and the operations expose.
using System.Runtime.InteropServices;

namespace Belnelia.HYSYS
{
    /// <summary>
    /// A material or energy stream.
    /// </summary>
    public interface ProcessStream : _IFlowsheetObject
    {
        RealVariable Temperature { get; }

        RealVariable Pressure { get; }

        RealVariable MassFlow { get; }

        RealVariable MolarFlow { get; }

        RealVariable VapourFraction { get; }

        /// <summary>
        /// Mole fractions in the order of the fluid package's components.
        /// </summary>
        RealFlexVariable ComponentMolarFraction { get; }

        FluidPackage FluidPackage { get; }
    }

    /// <summary>
    /// A single real value; -32767 marks it empty.
    /// </summary>
    public interface RealVariable
    {
        /// <summary>
        /// The value in the simulator's internal units.
        /// </summary>
        double Value { get; set; }

        /// <summary>
        /// True when the value is a specification the caller may change.
        /// </summary>
        bool CanModify { get; }

        /// <summary>
        /// Sets the value given in the unit named by <paramref name="Units"/>.
        /// </summary>
        void SetValue(double Value, [Optional] object Units);

        /// <summary>
        /// Empties the value.
        /// </summary>
        void Erase();
    }

    /// <summary>
    /// An array of real values (compositions, splits).
    /// </summary>
    public interface RealFlexVariable
    {
        /// <summary>
        /// Whether each entry may be changed.
        /// </summary>
        bool[] CanModify { get; }

        /// <summary>
        /// Sets all entries (a double array) given in the unit named by <paramref name="Units"/>.
        /// </summary>
        void SetValues(object Values, object Units);
    }

    /// <summary>
    /// An internal variable reached through BackDoor.
    /// </summary>
    public interface InternalRealVariable
    {
        double Value { get; set; }
    }

    /// <summary>
    /// What the declared BackDoor indexer returns for a moniker.
    /// </summary>
    public interface InternalVariableWrapper
    {
        /// <summary>
        /// The variable behind the moniker: a RealVariable or an InternalRealVariable, depending on the moniker.
        /// </summary>
        dynamic Variable { get; }
    }
}
