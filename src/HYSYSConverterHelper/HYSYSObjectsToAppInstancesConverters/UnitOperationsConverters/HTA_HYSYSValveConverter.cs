/*
 * Adds a valve operation to the flowsheet for a HYSYSValve, connects its inlet and outlet streams
 * by name, and sets either the outlet pressure or the pressure drop.
 * ConvertHYSYSObjectToAppInstance checks the input type, and BuildValveOp then does the work
 * through the m_valveData and m_hyValve fields. When BuildValveOp returns false, after logging any
 * exception, the result is Failed with a not-created message.
 */
using CommonHelper;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;
using System;

namespace HYSYSConverterHelper.HYSYSObjectsToAppInstancesConverters.UnitOperationsConverters
{
    class HTA_HYSYSValveConverter : HYSYSObjectToAppInstanceConverterBase, IHYSYSObjectToAppInstance
    {
        #region private fileds
        private HYSYSValve m_valveData;
        private Belnelia.HYSYS.Valve m_hyValve;
        #endregion
        public HTA_HYSYSValveConverter(Belnelia.HYSYS.Flowsheet flowsheet) : base(flowsheet) { }

        #region Public method
        public ConversionStatus ConvertHYSYSObjectToAppInstance(HYSYSDataBase hysysObjectData, out string conversionMessage)
        {
            m_valveData = hysysObjectData as HYSYSValve;
            conversionMessage = "";
            if (m_valveData == null)
            {
                conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, hysysObjectData.Name);
                return ConversionStatus.Failed;
            }

            if (!BuildValveOp())
            {
                conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_Failed_UONotCreated, hysysObjectData.Name);
                return ConversionStatus.Failed;
            }

            // conversionMessage is still empty at this point, so the result is a line break
            // followed by the success text.
            conversionMessage += "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Success, hysysObjectData.Name);
            return ConversionStatus.Success;
        }
        #endregion
        #region Private method
        private bool BuildValveOp()
        {
            Belnelia.HYSYS.ProcessStream productStream = null;
            try
            {
                // The added object is cast with as. A null result would throw on the next line and
                // be handled by the catch below.
                m_hyValve = _sruFlowsheet[Type.Missing].Add(m_valveData.Name, @"ValveOpObject") as Belnelia.HYSYS.Valve;
                m_hyValve.FeedStream = GetMaterialStream(m_valveData.Inlet.Name);
                productStream = GetMaterialStream(m_valveData.Outlet.Name);
                m_hyValve.ProductStream = productStream;
                // Outlet pressure takes priority. It is written on the product stream when it is
                // given and modifiable, and the pressure drop is tried only when it was not
                // written. For example, if both OutletP and DeltaP are given and the pressure can
                // be modified, DeltaP is ignored.
                bool setPout = false;
                if (m_valveData.OutletP != null && productStream.Pressure.CanModify)
                {
                    productStream.Pressure.SetValue(m_valveData.OutletP.Value, DefaultUnit.UnitsDic[UnitsBasis.Pressure]);
                    setPout = true;
                }
                if (!setPout && m_valveData.DeltaP != null)
                {
                    var pDrop = m_hyValve.PressureDrop;
                    if (pDrop.CanModify)
                    {
                        pDrop.SetValue(m_valveData.DeltaP.Value, DefaultUnit.UnitsDic[UnitsBasis.DeltaP]);
                    }
                    ResourceCleaner.ReleaseComObjectHelper(ref pDrop);
                }
                return true;
            }
            catch (Exception e)
            {
                DataLogger.WriteContentToLogFile(string.Format("Error occured while BuildValveOp {0}\r\nMessage: {1}\r\nStack: {2}", m_valveData.Name, e.Message, e.StackTrace), true);
                return false;
            }
            finally
            {
                // The valve and product stream references are released whether or not
                // construction succeeded.
                ResourceCleaner.ReleaseComObjectHelper(ref productStream);
                // m_hyValve is released here on success as well, so the field must not be used
                // after BuildValveOp returns.
                ResourceCleaner.ReleaseComObjectHelper(ref m_hyValve);
            }
        }
        #endregion
    }
}
