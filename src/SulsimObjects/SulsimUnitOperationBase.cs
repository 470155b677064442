using System.Collections.Generic;

namespace SulsimObjects
{
    /// <summary>
    /// Base of every Sulsim unit operation. Each derived class sets its unit-operation code.
    /// </summary>
    public abstract class SulsimUnitOperationBase : SulsimDataBase
    {
        protected SulsimUnitOperationBase(string name, int sulsimUnitOpType) : base(name)
        {
            SulsimUnitOpType = sulsimUnitOpType;
            Inlets = new List<SulsimStream>();
            Outlets = new List<SulsimStream>();
        }

        /// <summary>
        /// The Sulsim unit-operation code, which picks the converter.
        /// </summary>
        public int SulsimUnitOpType { get; }

        /// <summary>
        /// Inlet streams. A plain list: adding a stream does not set its Target.
        /// </summary>
        public List<SulsimStream> Inlets { get; }

        /// <summary>
        /// Outlet streams. A plain list: adding a stream does not set its Source.
        /// </summary>
        public List<SulsimStream> Outlets { get; }

        /// <summary>
        /// The name of the outlet at <paramref name="index"/>; "&lt;unit name&gt;_Outlet&lt;index + 1&gt;"
        /// when there is no such outlet.
        /// </summary>
        public string GetOutletStreamName(int index)
        {
            if (index >= 0 && index < Outlets.Count)
            {
                return Outlets[index].Name;
            }

            return string.Format("{0}_Outlet{1}", Name, index + 1);
        }
    }
}
