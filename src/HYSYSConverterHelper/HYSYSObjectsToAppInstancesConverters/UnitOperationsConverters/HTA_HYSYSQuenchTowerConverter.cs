/*
 * Turns a HYSYS quench tower record into an SRU quench tower operation on the target flowsheet. It
 * adds the operation under the record's name and connects the inlet gas, water and outlet gas
 * streams, looked up by name through the base class. It copies pressure drop and temperature
 * change when they are present. The result comes back through the returned status and the out
 * message, and input of any other type yields Failed with the unsupported-operation text.
 */
using Belnelia.HYSYS;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;

namespace HYSYSConverterHelper.HYSYSObjectsToAppInstancesConverters.UnitOperationsConverters
{
    class HTA_HYSYSQuenchTowerConverter : HYSYSObjectToAppInstanceConverterBase, IHYSYSObjectToAppInstance
    {
        public HTA_HYSYSQuenchTowerConverter(Flowsheet flowsheet) : base(flowsheet) { }

        public ConversionStatus ConvertHYSYSObjectToAppInstance(HYSYSDataBase hysysObjectData, out string conversionMessage)
        {
            conversionMessage = "";
            ConversionStatus conversionStatus = ConversionStatus.NotStarted;
            // The as-cast gives null for any other record type, which routes to the Failed branch
            // below rather than throwing.
            var hysQuenchTower = hysysObjectData as HYSYSQuenchTower;
            if (hysQuenchTower != null)
            {
                var quenchTower = _sruFlowsheet.Operations.Add(hysQuenchTower.Name, "SRUQUENCHTOWER") as SRUQuenchTower;

                if (quenchTower != null)
                {
                    // Feed
                    quenchTower.FeedStream = GetMaterialStream(hysQuenchTower.InletGas.Name);
                    
                    quenchTower.WaterStream = GetMaterialStream(hysQuenchTower.WaterStream.Name);

                    // Processed Stream
                    var gasOutlet = GetMaterialStream(hysQuenchTower.OutletGas.Name);
                    quenchTower.ProcessedStream = gasOutlet;

                    // Delta P
                    if(hysQuenchTower.DeltaP.HasValue)
                    {
                        quenchTower.DeltaP.SetValue(hysQuenchTower.DeltaP.Value, HYSYSObjects.DefaultUnit.UnitsDic[UnitsBasis.DELTA_P]);
                    }
                    
                    // Delta T
                    if(hysQuenchTower.DeltaT.HasValue)
                    {
                        // The sign is reversed on the way over, so a HYSYS DeltaT of 5 is stored
                        // as -5 in the default temperature unit.
                        quenchTower.DeltaT.SetValue(-hysQuenchTower.DeltaT.Value, HYSYSObjects.DefaultUnit.UnitsDic[UnitsBasis.TEMPERATURE]);
                    }

                    // The message starts with a line break, so the text returned for a tower named
                    // Q1 is a newline followed by the formatted success line.
                    conversionMessage +=
                        "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Success,
                            hysysObjectData.Name);
                    conversionStatus = ConversionStatus.Success;
                }
            }
            else
            {
                conversionStatus = ConversionStatus.Failed;
                conversionMessage +=
                    "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported,
                        hysysObjectData.Name);
            }

            return conversionStatus;
        }
    }
}
