/*
 * Creates a two-feed mixer for a hot-gas bypass record. The bypass stream is added as the first
 * feed and the main inlet as the second, the outlet becomes the product, and pressures are
 * equalized across the mixer. The record and the created mixer are kept in fields so BuildMixer
 * and AddAdjust can read them, which requires ConvertHYSYSObjectToAppInstance to have set those
 * fields first. AddAdjust builds an adjust operation that varies the bypass molar flow to reach an
 * outlet temperature target.
 */
using System;
using Belnelia.HYSYS;
using CommonHelper;
using HYSYSObjects.UnitOperations;
using HYSYSObjects;

namespace HYSYSConverterHelper.HYSYSObjectsToAppInstancesConverters.UnitOperationsConverters
{
    class HTA_HYSYSMixerForHotGasBypassConverter : HYSYSObjectToAppInstanceConverterBase, IHYSYSObjectToAppInstance
    {
        HYSYSMixerForHotGasBypass m_MixerData;
        Belnelia.HYSYS.MixerOp m_hyMixer;
        public HTA_HYSYSMixerForHotGasBypassConverter(Flowsheet flowsheet) : base(flowsheet)
        {
        }

        public ConversionStatus ConvertHYSYSObjectToAppInstance(HYSYSDataBase hysysObjectData, out string conversionMessage)
        {
            m_MixerData = hysysObjectData as HYSYSMixerForHotGasBypass;
            if (m_MixerData == null)
            {
                conversionMessage = String.Format(SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, hysysObjectData.Name);
                return ConversionStatus.Failed;
            }

            try
            {
                m_hyMixer = _sruFlowsheet.Operations.Add(m_MixerData.Name,
                        "MixerOpObject") as Belnelia.HYSYS.MixerOp;
                m_hyMixer.EqualizePressures = true;
                BuildMixer();

            }
            catch (Exception e)
            {
                DataLogger.WriteContentToLogFile(e.Message, true);
                ResourceCleaner.ReleaseComObjectHelper(ref m_hyMixer);
                conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_Failed_UONotCreated, hysysObjectData.Name);
                return ConversionStatus.Failed;
            }

            // Unlike the plain mixer converter, the message is assigned rather than appended.
            conversionMessage = "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Success, hysysObjectData.Name);
            return ConversionStatus.Success;
        }

        void BuildMixer()
        {
            var stream = GetMaterialStream(m_MixerData.ByPassStream.Name);
            // A stream lookup that yields null is skipped, so the mixer may end up with one feed
            // or none.
            if (stream != null) m_hyMixer.Feeds.Add(stream);

            stream = GetMaterialStream(m_MixerData.Inlet.Name);
            if (stream != null) m_hyMixer.Feeds.Add(stream);

            var product = GetMaterialStream(m_MixerData.Outlet.Name);
            m_hyMixer.Product = product;
        }

        void AddAdjust(ProcessStream bypassstream, ProcessStream outlet)
        {
            var adjust = _sruFlowsheet.Operations.Add(String.Format("Adjust_{0}", m_MixerData.Name), "AdjustObject")
                as Belnelia.HYSYS.AdjustOp;

            // The bypass flow is seeded with 1 in molar-flow units before it is handed to the
            // adjust as the variable to vary.
            bypassstream.MolarFlow.SetValue(1, DefaultUnit.UnitsDic[UnitsBasis.MolarFlow]);
            adjust.AdjustedVariable = bypassstream.MolarFlow;
            adjust.TargetVariable = outlet.Temperature;

            double targetValue = 0d;
            // An absolute outlet temperature takes precedence; otherwise DeltaT sets an offset
            // from Feeds[1], which is the main inlet when both feeds were added in BuildMixer.
            // With neither value, no target is set here.
            if (m_MixerData.OutletT.HasValue)
            {
                targetValue = (double)m_MixerData.OutletT; 
                adjust.TargetValue.SetValue(targetValue, DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
            }
            else if (m_MixerData.DeltaT.HasValue)
            {
                var process = this.m_hyMixer.Feeds[1] as ProcessStream;
                adjust.OptionalTargetValueObject = process;
                adjust.TargetOffset.SetValue((double)m_MixerData.DeltaT, DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
            }


            adjust.ToleranceValue = 0.001;
            adjust.StepSizeValue = 10;
            adjust.AdjustedVarMaxValue = 100000;
            adjust.AdjustedVarMinValue = 0;
            adjust.MaximumIterationsValue = 20;

            // The adjust is solved right away with the search limits set above.
            adjust.SolveAdjust();
        }

    }
}
