/*
 * Turns an amine or redox absorber record into a matching operation on the flowsheet held by the
 * base class. ConvertHYSYSObjectToAppInstance picks a builder by the record's exact runtime type.
 * Each builder adds the operation, wires its streams through GetMaterialStream and copies
 * whichever optional specs are non-null. Status and message reach the caller through ref
 * parameters, and a builder changes them only when its cast succeeds.
 */
using Belnelia.HYSYS;
using CommonHelper;
using System.Linq;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;

namespace HYSYSConverterHelper.HYSYSObjectsToAppInstancesConverters.UnitOperationsConverters
{
    internal class HTA_HYSYSAbsorberConverter : HYSYSObjectToAppInstanceConverterBase, IHYSYSObjectToAppInstance
    {

        public HTA_HYSYSAbsorberConverter(Flowsheet flowsheet)
            : base(flowsheet)
        { }

        public ConversionStatus ConvertHYSYSObjectToAppInstance(HYSYSObjects.HYSYSDataBase hysysObjectData,out string conversionMessage)
        {
            conversionMessage = string.Empty;

            // Status stays NotStarted, with an empty message, when the record is a unit operation
            // but neither absorber type, because neither branch below runs.
            ConversionStatus convStatus = ConversionStatus.NotStarted;

            var unitOp = hysysObjectData as HYSYSObjects.HYSYSUnitOperationBase;

            if (unitOp != null)
            {
                // This is an exact type comparison, so a subclass of either absorber type matches
                // neither branch.
                if (hysysObjectData.GetType() == typeof(HYSYSObjects.UnitOperations.HYSYSAmineAbsorber))
                {
                    BuildAmineAbsorberData(unitOp, ref convStatus,ref conversionMessage);
                }
                else if (hysysObjectData.GetType() == typeof(HYSYSObjects.UnitOperations.HYSYSRedoxAbsorber))
                {
                    BuildRedoxAbsorberData(unitOp, ref convStatus,ref conversionMessage);
                }
            }
            else
            {
                // Only records that are not unit operations at all get the not-supported failure.
                conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, hysysObjectData.Name);
                convStatus = ConversionStatus.Failed;
            }

            return convStatus;
        }

        private bool BuildAmineAbsorberData(HYSYSObjects.HYSYSUnitOperationBase hysysObjectData
            , ref ConversionStatus conversionStatus,ref string conversionMessage)
        {
            var hysysAmineAbsorber = hysysObjectData as HYSYSObjects.UnitOperations.HYSYSAmineAbsorber;

            if (hysysAmineAbsorber != null)
            {
                var sruAmineAbsorber = _sruFlowsheet.Operations.Add(hysysAmineAbsorber.Name, "SRUAmineAbsorber") as SRUAmineAbsorber;

                // Inlet is read without a null check, while the two outlets below each have a
                // fallback.
                sruAmineAbsorber.Feed = GetMaterialStream(hysysAmineAbsorber.Inlet.Name);

                if(hysysAmineAbsorber.VentOutlet != null)
                {
                    sruAmineAbsorber.Vent = GetMaterialStream(hysysAmineAbsorber.VentOutlet.Name);
                }
                else
                {
                    // With no vent outlet, a stream under a newly generated name is attached, so
                    // the vent specs below still have a stream to write to.
                    sruAmineAbsorber.Vent = GetMaterialStream(NameGenerator.GenerateStreamName());
                }

                if(hysysAmineAbsorber.RecycleOutlet != null)
                {
                    sruAmineAbsorber.Recycle = GetMaterialStream(hysysAmineAbsorber.RecycleOutlet.Name);
                }
                else
                {
                    sruAmineAbsorber.Recycle = GetMaterialStream(NameGenerator.GenerateStreamName());
                }

                

                // Vent and Recycle must be assigned above before these specs run, because the
                // values are written onto those stream objects.
                if(hysysAmineAbsorber.VentGasPressure != null)
                {
                    sruAmineAbsorber.Vent.Pressure.SetValue(hysysAmineAbsorber.VentGasPressure.Value
                        , DefaultUnit.UnitsDic[UnitsBasis.Pressure]);
                }

                if(hysysAmineAbsorber.VentGasTemperature != null)
                {
                    sruAmineAbsorber.Vent.Temperature.SetValue(hysysAmineAbsorber.VentGasTemperature.Value, DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
                }

                if(hysysAmineAbsorber.RecycleGasPressure != null)
                {
                    sruAmineAbsorber.Recycle.Pressure.SetValue(hysysAmineAbsorber.RecycleGasPressure.Value, DefaultUnit.UnitsDic[UnitsBasis.Pressure]);
                }

                if(hysysAmineAbsorber.RecycleGasTemperature != null)
                {
                    sruAmineAbsorber.Recycle.Temperature.SetValue(hysysAmineAbsorber.RecycleGasTemperature.Value, DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
                }

                if (hysysAmineAbsorber.CO2Slip != null)
                {
                    // The CO2 slip is copied as-is, with no unit or scale conversion.
                    sruAmineAbsorber.VentCO2Pct = hysysAmineAbsorber.CO2Slip.Value;
                }

                if(hysysAmineAbsorber.ConcentrationofH2SInVent != null)
                {
                    // The source value is divided by 10000; for example, 250 becomes 0.025.
                    sruAmineAbsorber.VentH2SConc = (hysysAmineAbsorber.ConcentrationofH2SInVent.Value)/10000.0;
                }

                // Success text is appended after a line break to whatever message is already
                // present.
                conversionMessage = string.Concat(conversionMessage, "\r\n", string.Format(SulsimConverterResources.SulsimConverter_Success, hysysAmineAbsorber.Name));
                conversionStatus = ConversionStatus.Success;
            }
            // Returns true whether or not the cast succeeded; the outcome is reported only through
            // conversionStatus.
            return true;
        }

        private bool BuildRedoxAbsorberData(HYSYSObjects.HYSYSUnitOperationBase hysysObjectData
    , ref ConversionStatus conversionStatus, ref string conversionMessage)
        {
            var hysysRedoxAbsorber = hysysObjectData as HYSYSObjects.UnitOperations.HYSYSRedoxAbsorber;

            if (hysysRedoxAbsorber != null)
            {
                var sruRedoxAbsorber = _sruFlowsheet.Operations.Add(hysysRedoxAbsorber.Name, "SRURedoxAbsorber") as SRURedoxAbsorber;

                sruRedoxAbsorber.FeedStream = GetMaterialStream(hysysRedoxAbsorber.Inlet.Name);

                // Unlike the amine path, the vent and sulfur outlets are used directly, with no
                // generated-name fallback.
                sruRedoxAbsorber.VentStream = GetMaterialStream(hysysRedoxAbsorber.VentOutlet.Name);

                sruRedoxAbsorber.SulfurStream = GetMaterialStream(hysysRedoxAbsorber.SulfurOutlet.Name);

                if (hysysRedoxAbsorber.VentGasPressure != null)
                {
                    sruRedoxAbsorber.VentStream.Pressure.SetValue(hysysRedoxAbsorber.VentGasPressure.Value
                        , DefaultUnit.UnitsDic[UnitsBasis.Pressure]);
                }

                if (hysysRedoxAbsorber.VentGasTemperature != null)
                {
                    sruRedoxAbsorber.VentStream.Temperature.SetValue(hysysRedoxAbsorber.VentGasTemperature.Value
                        , DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
                }

                if (hysysRedoxAbsorber.ConcentrationofH2SInVent != null)
                {
                    // Same scaling as the amine absorber; for example, 500 becomes 0.05.
                    sruRedoxAbsorber.VentH2SConcValue = hysysRedoxAbsorber.ConcentrationofH2SInVent.Value / 10000.0;
                }

                conversionMessage = string.Concat(conversionMessage, "\r\n", string.Format(SulsimConverterResources.SulsimConverter_Success, hysysRedoxAbsorber.Name));
                conversionStatus = ConversionStatus.Success;
            }
            return true;
        }
    }
}
