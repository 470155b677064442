using System.Collections.Generic;

namespace HYSYSObjects
{
    /// <summary>
    /// The HYSYS data of one converted Sulsim case: its streams and unit operations, in the
    /// order round two builds them.
    /// </summary>
    public interface IHYSYSDataRoot
    {
        string SulsimCaseFilePath { get; set; }

        string SulsimCaseName { get; set; }

        string SulsimCaseVersion { get; set; }

        IList<HYSYSStream> HYSYSStreams { get; }

        IList<HYSYSUnitOperationBase> HYSYSUnitOperations { get; }
    }

    public class HYSYSDataRoot : IHYSYSDataRoot
    {
        public HYSYSDataRoot(string sulsimCaseFilePath)
        {
            SulsimCaseFilePath = sulsimCaseFilePath;
            HYSYSStreams = new List<HYSYSStream>();
            HYSYSUnitOperations = new List<HYSYSUnitOperationBase>();
        }

        public string SulsimCaseFilePath { get; set; }

        public string SulsimCaseName { get; set; }

        public string SulsimCaseVersion { get; set; }

        public IList<HYSYSStream> HYSYSStreams { get; }

        public IList<HYSYSUnitOperationBase> HYSYSUnitOperations { get; }
    }
}
