/*
 * Builds an SRU air demand analyzer in a HYSYS flowsheet from a parsed analyzer object and reports
 * the outcome as a status plus message. The operation is added under the trimmed name. Its sample
 * stream comes from the base class lookup, which reuses a stream of that name or adds one. The
 * target variable is then copied, and a reaction furnace is attached when one by that name exists.
 * Exceptions are logged and become a failed status, and the finally block releases the local
 * analyzer reference on every path.
 */
using System;
using Belnelia.HYSYS;
using CommonHelper;
using HYSYSObjects.UnitOperations;

namespace HYSYSConverterHelper
{
    internal class HTA_HYSYSADAConverter : HYSYSObjectToAppInstanceConverterBase, IHYSYSObjectToAppInstance
    {

        public HTA_HYSYSADAConverter(Flowsheet flowsheet)
            : base(flowsheet)
        {
        }

        /// <summary>
        /// Returns Failed without touching the flowsheet when the input is not an
        /// HYSYSAirDemandAnalyzer. Otherwise conversionMessage ends up holding either the success
        /// text or the HTA error text.
        /// </summary>
        public ConversionStatus ConvertHYSYSObjectToAppInstance(HYSYSObjects.HYSYSDataBase hysysObjectData, out string conversionMessage)
        {
            HYSYSAirDemandAnalyzer hysysDataObj = hysysObjectData as HYSYSAirDemandAnalyzer;
            conversionMessage = "";
            if (hysysDataObj == null)
            {
                conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, hysysObjectData.Name);
                return ConversionStatus.Failed;
            }

            // Declared outside the try so the finally block can reach it, even when Add throws and
            // it is still null.
            SRUAirDemandAnalyzer sruADA = null;

            try
            {
                sruADA = _sruFlowsheet[Type.Missing].Add(hysysDataObj.Name.Trim(), "SRUAirDemandAnalyzer");

                sruADA.MaximumIterations.SetValue(1000, Type.Missing);

                sruADA.SampleStream = GetMaterialStream(hysysDataObj.SampleStream.Name);


                // Every listed case except H2SRatio multiplies the input by 100, so 0.02 becomes
                // 2; H2SRatio is copied as is. A target type not listed here leaves TargetValue
                // and TargetVariable unchanged.
                switch (hysysDataObj.TargetVaribleType)
                {
                    case HYSYSObjects.UnitOperations.TargetVarType_enum.AirDemand_PercentO2:
                        sruADA.TargetValue.Value = hysysDataObj.TargetVariableValue * 100;
                        sruADA.TargetVariable = Belnelia.HYSYS.TargetVarType_enum.AirDemand;
                        break;
                    case HYSYSObjects.UnitOperations.TargetVarType_enum.H2SRatio:
                        sruADA.TargetValue.Value = hysysDataObj.TargetVariableValue;
                        sruADA.TargetVariable = Belnelia.HYSYS.TargetVarType_enum.H2SRatio;
                        break;
                    case HYSYSObjects.UnitOperations.TargetVarType_enum.H2SWetMole_PPMV:
                        sruADA.TargetValue.Value = hysysDataObj.TargetVariableValue * 100;
                        sruADA.TargetVariable = Belnelia.HYSYS.TargetVarType_enum.H2SWetMole;
                        break;
                    case HYSYSObjects.UnitOperations.TargetVarType_enum.H2SDryMole_PPMV:
                        sruADA.TargetValue.Value = hysysDataObj.TargetVariableValue * 100;
                        sruADA.TargetVariable = Belnelia.HYSYS.TargetVarType_enum.H2SDryMole;
                        break;
                    case HYSYSObjects.UnitOperations.TargetVarType_enum.SO2WetMole_PPMV:
                        sruADA.TargetValue.Value = hysysDataObj.TargetVariableValue * 100;
                        sruADA.TargetVariable = Belnelia.HYSYS.TargetVarType_enum.SO2WetMole;
                        break;
                    case HYSYSObjects.UnitOperations.TargetVarType_enum.SO2DryMole_PPMV:
                        sruADA.TargetValue.Value = hysysDataObj.TargetVariableValue * 100;
                        sruADA.TargetVariable = Belnelia.HYSYS.TargetVarType_enum.SO2DryMole;
                        break;
                }

                // The furnace link is skipped silently when no operation matches the name
                // case-insensitively, or when the match is not an SRURF.
                if (!string.IsNullOrEmpty(hysysDataObj.RFName))
                {
                    SRURF sruRF = GetUnitOperation(hysysDataObj.RFName) as SRURF;
                    if (sruRF != null)
                        sruADA.ReactionFurnace = sruRF;
                }

                // Solving is switched on if it was off, and is left on after this conversion.
                var solver = (_sruFlowsheet.Application as Belnelia.HYSYS.Application).ActiveDocument.Solver;

                if (!solver.CanSolve)
                    solver.CanSolve = true;

                // conversionMessage is still empty here, so the returned text starts with a line
                // break.
                conversionMessage = conversionMessage + "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Success, hysysObjectData.Name);
                return ConversionStatus.Success;
            }
            catch (Exception ex)
            {
                // Only the exception message reaches the log. The caller gets the generic HTA
                // error text with the object name.
                DataLogger.WriteContentToLogFile(ex.Message, true, PermissibleColor.Red, true, true);
                conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_ErrorOccured_HTA, hysysObjectData.Name);
                return ConversionStatus.Failed;
            }
            finally
            {
                // Runs on success, failure and exception alike, releasing this method's reference
                // to the analyzer. The operation added to the flowsheet is not removed here.
                ResourceCleaner.ReleaseComObjectHelper<Belnelia.HYSYS.SRUAirDemandAnalyzer>(ref sruADA, false);
            }
        }
    }
}
