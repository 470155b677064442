/*
 * Holds the data of an air demand analyzer and a saturator. Neither overrides GetInletStreams, so
 * each reports null inlet ports through the inherited default.
 */
namespace HYSYSObjects.UnitOperations
{
    public class HYSYSAirDemandAnalyzer : HYSYSUnitOperationBase
    {
        public HYSYSAirDemandAnalyzer(string name)
            : base(name)
        {
        }

        public HYSYSStream SampleStream { get; set; }

        /// <summary>
        /// Unlike most values in these classes, this is not nullable, so a target that is never
        /// assigned reads as 0 rather than as not specified.
        /// </summary>
        public double TargetVariableValue { get; set; }

        public TargetVarType_enum TargetVaribleType { get; set; }

        /// <summary>
        /// Name of the reaction furnace whose air the analyzer adjusts.
        /// </summary>
        public string RFName { get; set; }
    }

    public class HYSYSSaturator : HYSYSUnitOperationBase
    {
        public HYSYSSaturator(string name)
            : base(name)
        {
        }

        public HYSYSStream FeedStream { get; set; }

        public HYSYSStream ProductStream { get; set; }

        public HYSYSStream WaterStream { get; set; }

        public double? RefTemp { get; set; }

        public double? RefPress { get; set; }

        public bool IsFromAir { get; set; }

        /// <summary>
        /// Percent; null means saturated (100).
        /// </summary>
        public double? Humidity { get; set; }
    }
}
