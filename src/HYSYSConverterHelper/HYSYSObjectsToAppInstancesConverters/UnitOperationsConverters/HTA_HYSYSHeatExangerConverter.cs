/*
 * Turns a parsed heat exchanger record into a heat exchanger unit operation on the flowsheet held
 * by the base class. It adds the operation and looks up the four existing material streams by name
 * through GetMaterialStream. It wires those streams to the tube and shell sides, then adds
 * optional temperature-change specifications and pressure drops. The result comes back as a
 * ConversionStatus, with a formatted message in the out parameter.
 */
using Belnelia.HYSYS;

using CommonHelper;

using HYSYSObjects;
using HYSYSObjects.UnitOperations;

namespace HYSYSConverterHelper.HYSYSObjectsToAppInstancesConverters.UnitOperationsConverters
{
    class HTA_HYSYSHeatExangerConverter : HYSYSObjectToAppInstanceConverterBase, IHYSYSObjectToAppInstance
    {
        // интерфейс, обеспечивающий создание внутреннего объекта HYSYS

        #region Constructor

        public HTA_HYSYSHeatExangerConverter(Belnelia.HYSYS.Flowsheet flowsheet) :
            base(flowsheet) { }
        #endregion Constructor

        public ConversionStatus ConvertHYSYSObjectToAppInstance(HYSYSDataBase hysysObjectData, out string conversionMessage)
        {
            conversionMessage = string.Empty;
            ConversionStatus retVal = ConversionStatus.NotStarted;

            // Any other record type is rejected as unsupported, and nothing is added to the
            // flowsheet.
            if (!(hysysObjectData is HYSYSHeatExchanger))
            {
                conversionMessage += string.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, hysysObjectData.Name);
                retVal = ConversionStatus.Failed;
            }
            else
            {
                var hysysHeatExchanger = hysysObjectData as HYSYSHeatExchanger;

                // The direct cast throws InvalidCastException if the object created for "HeatExOp"
                // is not a HeatExchanger; the other converters here use as-casts and check for
                // null instead.
                var hexchanger = (Belnelia.HYSYS.HeatExchanger)this._sruFlowsheet.UnitOperations.Add(hysysHeatExchanger.Name, "HeatExOp");

                var tInlet = GetMaterialStream(hysysHeatExchanger.TubeSideInlet.Name);
                var tOutlet = GetMaterialStream(hysysHeatExchanger.TubeSideOutlet.Name);

                var sInlet = GetMaterialStream(hysysHeatExchanger.ShellSideInlet.Name);
                var sOutlet = GetMaterialStream(hysysHeatExchanger.ShellSideOutlet.Name);

                hexchanger.TubeSideFeed = tInlet;
                hexchanger.TubeSideProduct = tOutlet;
                hexchanger.ShellSideFeed = sInlet;
                hexchanger.ShellSideProduct = sOutlet;
                // setup specifications
                if (hysysHeatExchanger.TubeSideDeltaT.HasValue)
                {
                    hexchanger.ActiveSpecifications.Add("DeltaT", HeatExchangerSpecificationTypeEnum_enum.hex_DeltaTempType);
                    // The spec just added is read back as the last entry of ActiveSpecifications,
                    // so that its streams and goal can be filled in.
                    Belnelia.HYSYS.HeatExchangerSpecification spec = hexchanger.ActiveSpecifications[hexchanger.ActiveSpecifications.Count - 1];
                    spec.FirstStreamByStream = tInlet;
                    spec.SecondStreamByStream = tOutlet;
                    spec.GoalValue = hysysHeatExchanger.TubeSideDeltaT.Value;
                }
                if (hysysHeatExchanger.ShellSideDeltaT.HasValue)
                {
                    hexchanger.ActiveSpecifications.Add("DeltaT", HeatExchangerSpecificationTypeEnum_enum.hex_DeltaTempType);
                    Belnelia.HYSYS.HeatExchangerSpecification spec = hexchanger.ActiveSpecifications[hexchanger.ActiveSpecifications.Count - 1];
                    spec.FirstStreamByStream = sInlet;
                    spec.SecondStreamByStream = sOutlet;
                    // The shell-side goal is stored with its sign flipped, while the tube-side
                    // value above goes in as given. For example, a ShellSideDeltaT of 20 becomes a
                    // goal of -20 between the shell inlet and outlet.
                    spec.GoalValue = -hysysHeatExchanger.ShellSideDeltaT.Value;
                }

                // setup pressure drops

                if (hysysHeatExchanger.TubeSideDeltaP.HasValue)
                    hexchanger.TubeSidePressureDrop.SetValue(hysysHeatExchanger.TubeSideDeltaP.Value, DefaultUnit.UnitsDic[UnitsBasis.PressureDrop]);
                // Each pressure drop is set only when the record has a value for it, and both use
                // the default unit for the PressureDrop basis.
                if (hysysHeatExchanger.ShellSideDeltaP.HasValue)
                    hexchanger.ShellSidePressureDrop.SetValue(hysysHeatExchanger.ShellSideDeltaP.Value, DefaultUnit.UnitsDic[UnitsBasis.PressureDrop]);

                // This assignment replaces the message rather than appending to it.
                conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_Success, hysysHeatExchanger.Name);
                retVal = ConversionStatus.Success;
            }

            return retVal;
        }
    }
}
