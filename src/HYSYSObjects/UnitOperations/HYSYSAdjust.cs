using System;

namespace HYSYSObjects.UnitOperations
{
    /// <summary>
    /// An adjust: varies <see cref="AdjustedVariable"/> until <see cref="TargetVariable"/> meets
    /// <see cref="TargetValue"/>.
    /// </summary>
    public class HYSYSAdjust : HYSYSUnitOperationBase
    {
        public HYSYSAdjust(string name)
            : base(name)
        {
            AdjustedVariable = new AdjustVariable();
            TargetVariable = new AdjustVariable();
            TargetValue = new AdjustTargetValue();
        }

        public AdjustVariable AdjustedVariable { get; set; }

        public AdjustVariable TargetVariable { get; set; }

        public AdjustTargetValue TargetValue { get; set; }

        /// <summary>
        /// What <see cref="TargetVariable"/> belongs to; Material by default.
        /// </summary>
        public ObjectType TargetObjectType { get; set; }

        public SolvingMethod SolvingMethod { get; set; }

        public double? Tolerance { get; set; }

        public double? StepSize { get; set; }

        public double? Minimum { get; set; }

        public double? Maximum { get; set; }

        public int? MaximumIterations { get; set; }

        public bool IsForSelectiveOxidationConverter { get; set; }

        public bool IsForReheaterAndCatalyticConverter { get; set; }

        public bool IsSetInitialGuessInHTA { get; set; }

        public bool IsSetStepSizeInHTA { get; set; }

        /// <summary>
        /// The unit operation a special case refers to; null when there is none.
        /// </summary>
        public SpecialHandlingObject SpecialHandlingObject { get; set; }
    }

    /// <summary>
    /// A variable of an object, named as round two looks it up ("Molar Flow", "Temperature", ...).
    /// </summary>
    public class AdjustVariable
    {
        public string ObjectName { get; set; }

        public string VariableName { get; set; }

        /// <summary>
        /// The HYSYS data type of the object when it is a unit operation; null for a stream.
        /// </summary>
        public Type ObjectType { get; set; }
    }

    public class AdjustTargetValue
    {
        public AdjustTargetValue()
        {
            ValueDefine = new AdjustValueDefine();
        }

        public TargetValueSource TargetValueSource { get; set; }

        public AdjustValueDefine ValueDefine { get; set; }
    }

    public class AdjustValueDefine
    {
        public double? SpecifiedTargetValue { get; set; }

        /// <summary>
        /// Null unless the target is matched to another stream.
        /// </summary>
        public MatchingValueObject MatchingValueObject { get; set; }
    }

    public class MatchingValueObject
    {
        public string MatchingValueObjectName { get; set; }

        public double? Offset { get; set; }
    }

    public class SpecialHandlingObject
    {
        public string Name { get; set; }

        public string RelatedStreamName { get; set; }
    }
}
