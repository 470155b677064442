/*
 * Holds the single- and two-chamber reaction furnaces. Through HYSYSReactionFurnaceBase they share
 * air and outlet streams, model choices, sizing values and a list of reaction residuals. They
 * differ in their gas feed: the single-chamber furnace has InletGas and an optional outlet
 * composition, and the two-chamber furnace has one inlet per chamber. GetInletStreams reports only
 * those feeds and never AirStream.
 */
using System.Collections.Generic;

namespace HYSYSObjects.UnitOperations
{
    /// <summary>
    /// Members shared by the single- and two-chamber reaction furnaces.
    /// </summary>
    public abstract class HYSYSReactionFurnaceBase : HYSYSUnitOperationBase
    {
        protected HYSYSReactionFurnaceBase(string name)
            : base(name)
        {
            // Starts as an empty list. Each entry pairs a component name with a nullable residual
            // fraction.
            ReactionResiduals = new List<ComponentReactionResidual>();
        }

        public HYSYSStream AirStream { get; set; }

        public HYSYSStream OutletGas { get; set; }

        public FurnaceModel FurnaceModel { get; set; }

        public EmpiricalModel EmpiricalModel { get; set; }

        public double? DeltaP { get; set; }

        public double? AGRatio { get; set; }

        /// <summary>
        /// Fraction 0-1.
        /// </summary>
        public double? MaxSulfurConversion { get; set; }

        public double? ResidenceTime { get; set; }

        public double? Volume { get; set; }

        /// <summary>
        /// Settable, so the empty list made by the constructor can be replaced as a whole.
        /// </summary>
        public IList<ComponentReactionResidual> ReactionResiduals { get; set; }
    }

    public class HYSYSSingleChamberReactionFurnace : HYSYSReactionFurnaceBase
    {
        public HYSYSSingleChamberReactionFurnace(string name)
            : base(name)
        {
        }

        public HYSYSStream InletGas { get; set; }

        /// <summary>
        /// Known outlet composition in percent, keyed by component name; null when not given.
        /// </summary>
        public Dictionary<string, double> Compositions { get; set; }

        public override IList<ConnectionPortInfo> GetInletStreams()
        {
            return new List<ConnectionPortInfo> { Port(nameof(InletGas), InletGas) };
        }
    }

    public class HYSYSTwoChamberReactionFurnace : HYSYSReactionFurnaceBase
    {
        public HYSYSTwoChamberReactionFurnace(string name)
            : base(name)
        {
        }

        public HYSYSStream InletGasToChamber1 { get; set; }

        public HYSYSStream InletGasToChamber2 { get; set; }

        public override IList<ConnectionPortInfo> GetInletStreams()
        {
            // Two ports in fixed order, chamber 1 then chamber 2. A chamber with no stream still
            // yields a port, and that port's stream is null.
            return new List<ConnectionPortInfo>
            {
                Port(nameof(InletGasToChamber1), InletGasToChamber1),
                Port(nameof(InletGasToChamber2), InletGasToChamber2),
            };
        }
    }

    /// <summary>
    /// Fraction of a component left unreacted in a reaction furnace.
    /// </summary>
    public class ComponentReactionResidual
    {
        public string ComponentName { get; set; }

        public double? ResidualFraction { get; set; }
    }
}
