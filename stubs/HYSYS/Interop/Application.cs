// Stand-in declaration of the simulator's automation interface, written from this library's callers:
// the application, its cases and the solver.
using System.Runtime.InteropServices;

namespace Belnelia.HYSYS
{
    /// <summary>
    /// The running simulator.
    /// </summary>
    public interface Application
    {
        /// <summary>
        /// Folder of the simulator's installation.
        /// </summary>
        string Path { get; }

        bool Visible { get; set; }

        SimulationCases SimulationCases { get; }

        /// <summary>
        /// The case that was activated last.
        /// </summary>
        SimulationCase ActiveDocument { get; }

        void Quit();
    }

    /// <summary>
    /// The cases open in the application.
    /// </summary>
    public interface SimulationCases : _ICollection
    {
        /// <summary>
        /// Creates a case; called with two missing arguments for an empty case, or with a template file name and type.
        /// </summary>
        SimulationCase Add([Optional] object name, [Optional] object type);

        /// <summary>
        /// Opens an existing case file.
        /// </summary>
        SimulationCase Open(string path);
    }

    public interface _SimulationCase4
    {
    }

    /// <summary>
    /// A simulation case.
    /// </summary>
    public interface SimulationCase : __SimulationCase
    {
        Flowsheet Flowsheet { get; }

        BasisManager BasisManager { get; }

        Solver Solver { get; }

        void Activate();

        void Save();

        void SaveAs(string path);

        void Close();
    }

    /// <summary>
    /// The solver of a case.
    /// </summary>
    public interface Solver : _Solver
    {
        bool CanSolve { get; set; }

        bool IsSolving { get; }
    }
}
