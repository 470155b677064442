using Belnelia.HYSYS;
using System;
using System.Linq;

namespace HYSYSConverterHelper
{
    /// <summary>
    /// Base class for all sulsim object to hysys object converters
    /// </summary>
    public abstract class HYSYSObjectToAppInstanceConverterBase
    {
        protected Flowsheet _sruFlowsheet;
        protected bool _isSolverOn;
        public HYSYSObjectToAppInstanceConverterBase(Flowsheet sruFlowsheet)
        {
            _sruFlowsheet = sruFlowsheet;
        }

        public HYSYSObjectToAppInstanceConverterBase(Flowsheet sruFlowsheet, bool isSolverOn)
        {
            _sruFlowsheet = sruFlowsheet;
            _isSolverOn = isSolverOn;
        }

        protected Belnelia.HYSYS.ProcessStream GetMaterialStream(string strname)
        {
            // Updated to find an existing object regardless of its order in the collection.
            // If one isn't found, create it.

            Belnelia.HYSYS.ProcessStream processinputstream = null;

            // Name match ignores case and position in the collection.
            processinputstream = _sruFlowsheet.MaterialStreams.OfType<ProcessStream>().
                Where(s => String.Compare(s.name, strname, true) == 0).FirstOrDefault();


            if (processinputstream == null)
                processinputstream = _sruFlowsheet.MaterialStreams.Add(strname);
            return processinputstream;
        }

        /// <summary>
        /// Identifies the appropriate HYSYS Method to retrieve an operation and assigns it to the caller.
        /// </summary>
        /// <param name="name">name of the operation.</param>
        /// <returns>Not null, if a matching operation is found. Else null.</returns>
        protected _IOperation GetUnitOperation(string name)
        {
            // Name match ignores case under the invariant culture; returns null when nothing
            // matches.
            return (from _IOperation x in _sruFlowsheet[Type.Missing]
                    where string.Equals(name, x.name, StringComparison.InvariantCultureIgnoreCase)
                    select x).FirstOrDefault();
        }

        protected Belnelia.HYSYS.ProcessStream CreateEnergyStream(string strname)
        {
            return _sruFlowsheet.EnergyStreams.Add(strname);
        }

    }
}
