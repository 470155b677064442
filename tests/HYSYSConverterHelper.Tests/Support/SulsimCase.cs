/*
 * Builds Sulsim data roots in code for the tests. Add attaches a unit to the root and appends it
 * to the unit list. Link puts a stream in its source's outlets, its target's inlets and the root's
 * stream list, and Spec sets a spec's type and value. The order of Add calls is the order of the
 * unit list, so callers add upstream units first. Feed and Air give preset inlet streams, and
 * ClausTrain chains them into a small furnace, exchanger and condenser train.
 */
using System;
using System.IO;
using CommonHelper;
using SulsimObjects;

namespace HYSYSConverterHelper.Tests.Support
{
    /// <summary>
    /// Builds a Sulsim case in code as a host program does: units listed upstream first, each
    /// stream in its source's outlets, its target's inlets and the case's streams.
    /// </summary>
    internal sealed class SulsimCase
    {
        /// <summary>
        /// The Guid makes each case's file path unique, even when two cases share a name.
        /// </summary>
        public SulsimCase(string caseName = "Case")
        {
            Root = new SulsimDataRoot
            {
                CaseName = caseName,
                // The path keys the manager's caches, so every case gets its own.
                CaseFilePath = Path.Combine(Path.GetTempPath(), caseName + "-" + Guid.NewGuid().ToString("N") + ".ssm"),
                CaseVersion = "1.0"
            };
        }

        public SulsimDataRoot Root { get; }

        public T Add<T>(T unit) where T : SulsimUnitOperationBase
        {
            unit.SulsimDataRoot = Root;
            Root.SulsimUnitOperations.Add(unit);
            return unit;
        }

        /// <summary>
        /// A null source makes the stream a case inlet and a null target makes it leave the case;
        /// on a null side no unit list is touched.
        /// </summary>
        public T Link<T>(T stream, SulsimUnitOperationBase source, SulsimUnitOperationBase target) where T : SulsimStream
        {
            stream.SulsimDataRoot = Root;
            stream.Source = source;
            stream.Target = target;
            source?.Outlets.Add(stream);
            target?.Inlets.Add(stream);
            Root.SulsimStreams.Add(stream);
            return stream;
        }

        /// <summary>
        /// Makes a plain named stream; a stream of another type, or one with settings such as a
        /// pipe type, needs the generic overload.
        /// </summary>
        public SulsimStream Link(string name, SulsimUnitOperationBase source, SulsimUnitOperationBase target)
        {
            return Link(new SulsimStream(name), source, target);
        }

        public static void Spec(SulsimSpecValue spec, int type, double value)
        {
            spec.Type = type;
            spec.Value = value;
        }

        /// <summary>
        /// An acid gas train source: 100 kgmole/h wet, 40 °C, 0.7 atm gauge, H2S 0.9, CO2 0.05, H2O 0.05.
        /// </summary>
        public TrainSource Feed(string name = "Feed")
        {
            // The source is a unit, not a stream: it goes into the unit list and reaches a unit
            // only through a later Link.
            var feed = Add(new TrainSource(name));
            feed.StreamTemperature = 313.15;
            feed.StreamPressure = 0.7;
            // The three fractions set here sum to 1.00.
            feed.Compositions[12] = 0.90;
            feed.Compositions[14] = 0.05;
            feed.Compositions[11] = 0.05;
            feed.WetFlowOrDryFlow.Type = BasisType.MolarWet;
            feed.WetFlowOrDryFlow.Value = 100;
            return feed;
        }

        /// <summary>
        /// Feed -> thermodynamic furnace RF1 (air Air1, air/acid gas ratio 2.4) -> single pass waste heat
        /// exchanger WHE1 -> condenser CD1 -> S_CD1_Tail.
        /// </summary>
        public static SulsimCase ClausTrain(string caseName = "Claus")
        {
            var sulsimCase = new SulsimCase(caseName);
            var feed = sulsimCase.Feed();

            var furnace = sulsimCase.Add(new SulsimThermodynamicReactionFurnace("RF1"));
            // The furnace is the only unit here given explicit spec types for pressure drop and
            // residence time; the exchanger keeps its default types and gets only values.
            furnace.PressureDropOrOutletPressure.Type = VariableValueType.SULSIM_EXPLICIT;
            furnace.PressureDropOrOutletPressure.Value = 0.05;
            furnace.ControlledAirOrOthers.Type = VariableValueType.SULSIM_FIXED;
            furnace.ControlledAirOrOthers.Value = 2.4;
            furnace.EquipmentData.ResidenceTimeOrVolume.Type = VariableValueType.SULSIM_EXPLICIT;
            furnace.EquipmentData.ResidenceTimeOrVolume.Value = 1.0;

            var wasteHeatExchanger = sulsimCase.Add(new SulsimSinglePassWasteHeatExchanger("WHE1"));
            wasteHeatExchanger.PressureDropOrOutletPressure.Value = 0.03;
            wasteHeatExchanger.OutletTemperatureOrTemperatureDrop.Value = 588.15;
            wasteHeatExchanger.PercentEntrainmentOthers.Value = 0.0;

            var condenser = sulsimCase.Add(new SulsimCondenser("CD1"));
            condenser.PressureDropOrOutletPressure.Type = SulsimVariableType.PressureDrop;
            condenser.PressureDropOrOutletPressure.Value = 0.02;
            condenser.OutletTemperatureOrTemperatureDrop.Type = SulsimVariableType.Temperature;
            condenser.OutletTemperatureOrTemperatureDrop.Value = 443.15;
            condenser.PercentEntrainmentOrMassEntrainment.Type = SulsimVariableType.Percent;
            condenser.PercentEntrainmentOrMassEntrainment.Value = 0.0;

            // Links come after all the units are added, so the unit list already runs feed,
            // furnace, exchanger, condenser in flow order.
            sulsimCase.Link("S_Feed_RF1", feed, furnace);
            sulsimCase.Air("Air1", furnace);
            sulsimCase.Link("S_RF1_WHE1", furnace, wasteHeatExchanger);
            sulsimCase.Link("S_WHE1_CD1", wasteHeatExchanger, condenser);
            sulsimCase.Link("S_CD1_Tail", condenser, null);
            return sulsimCase;
        }

        /// <summary>
        /// Dry combustion air at 25 °C and 0.7 atm gauge into <paramref name="target"/>.
        /// </summary>
        public SulsimAirStream Air(string name, SulsimUnitOperationBase target)
        {
            var air = Link(new SulsimAirStream(name), null, target);
            air.StreamTemperature = 298.15;
            air.StreamPressure = 0.7;
            // A new full-length array replaces any earlier compositions, so the two fractions set
            // below, which sum to 1, are the only nonzero entries.
            air.Compositions = new double[GlobalConstants.SulsimComponentCount_Full];
            air.Compositions[9] = 0.79;
            air.Compositions[10] = 0.21;
            return air;
        }
    }
}
