/*
 * Creates a material stream on the target flowsheet from a HYSYSStream and copies its conditions
 * onto it. ConvertHYSYSObjectToAppInstance stores the source in _hysysStream and calls
 * SetupStream. SetupStream adds the new stream into _hyStream, then sets temperature, pressure,
 * mass flow, molar flow, composition and vapour fraction in that order. Composition is written by
 * MatchHYSYSStreamComposition, which finds each component's position in the fluid package through
 * GetHysysComponentIndex. Any exception during setup becomes a Failed status with a logged
 * message.
 */
using CommonHelper;
using HYSYSObjects;
using SulsimObjects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace HYSYSConverterHelper.HYSYSObjectsToAppInstancesConverters.StreamsConverters
{
    class HTA_HYSYSStreamConverter : HYSYSObjectToAppInstanceConverterBase, IHYSYSObjectToAppInstance
    {
        #region private fields
        private Belnelia.HYSYS.ProcessStream _hyStream;
        private HYSYSStream _hysysStream;
        #endregion

        public HTA_HYSYSStreamConverter(Belnelia.HYSYS.Flowsheet sruFlowsheet) : base(sruFlowsheet)
        {
        }
        #region public methods
        public ConversionStatus ConvertHYSYSObjectToAppInstance(HYSYSDataBase hysysObjectData, out string conversionMessage)
        {
            ConversionStatus conversionStatus = ConversionStatus.NotStarted;
            conversionMessage = "";
            _hysysStream = hysysObjectData as HYSYSStream;
            // A failed setup is reported with the status and message from SetupStream.
            if (!SetupStream(out conversionStatus, out conversionMessage))
            {
                return conversionStatus;
            }
            conversionMessage = "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Stream_Success, _hysysStream.Name);
            return ConversionStatus.Success;
        }
        #endregion
        #region private methods
        private bool SetupStream(out ConversionStatus conversionStatus, out string conversionMessage)
        {
            conversionStatus = ConversionStatus.NotStarted;
            conversionMessage = "";
            try
            {
                // The name is trimmed before the stream is added, and the new stream is kept in
                // _hyStream for the setters below and for MatchHYSYSStreamComposition.
                _hyStream = _sruFlowsheet.MaterialStreams.Add(_hysysStream.Name.Trim(), "");
                // Each property is copied only when its wrapper is non-null and VariableHelper
                // does not treat its value as empty. The value is passed with the unit from
                // DefaultUnit.UnitsDic, so the source number is read as being in that default
                // unit.
                if (_hysysStream.Temperature != null)
                {
                    if (!VariableHelper.IsSulsimDoubleValueEmpty(_hysysStream.Temperature.Value))
                    {
                        _hyStream.Temperature.SetValue(_hysysStream.Temperature.Value, DefaultUnit.UnitsDic[UnitsBasis.Temperature]);
                    }
                }

                if (_hysysStream.Pressure != null)
                {
                    if (!VariableHelper.IsSulsimDoubleValueEmpty(_hysysStream.Pressure.Value))
                    {
                        _hyStream.Pressure.SetValue(_hysysStream.Pressure.Value, DefaultUnit.UnitsDic[UnitsBasis.Pressure]);
                    }
                }

                if (_hysysStream.MassFlow != null)
                {
                    if (!VariableHelper.IsSulsimDoubleValueEmpty(_hysysStream.MassFlow.Value))
                    {
                        _hyStream.MassFlow.SetValue(_hysysStream.MassFlow.Value, DefaultUnit.UnitsDic[UnitsBasis.MassFlow]); //MassFlow
                    }
                }

                if (_hysysStream.MolarFlow != null)
                {
                    if (!VariableHelper.IsSulsimDoubleValueEmpty(_hysysStream.MolarFlow.Value))
                    {
                        _hyStream.MolarFlow.SetValue(_hysysStream.MolarFlow.Value, DefaultUnit.UnitsDic[UnitsBasis.MolarFlow]);
                    }
                }

                // A composition that is already present is used as is. Only when there is none and
                // the stream is steam is a single-entry composition built first, and that new
                // dictionary is written back into the source HYSYSStream, so the input object is
                // changed.
                if (_hysysStream.Composition != null)
                {
                    MatchHYSYSStreamComposition(_hysysStream.Composition);
                }

                else if (_hysysStream.IsSteam)
                {
                    SetWaterCompositionToOne(_hysysStream);
                    MatchHYSYSStreamComposition(_hysysStream.Composition);
                }

                if (_hysysStream.VaporFraction != null)
                {
                    // Vapour fraction is assigned directly, with no emptiness check and no unit.
                    _hyStream.VapourFraction.Value = _hysysStream.VaporFraction.Value;
                }
                return true;
            }
            catch (Exception e)
            {
                conversionStatus = ConversionStatus.Failed;
                conversionMessage = string.Format(SulsimConverterResources.SulsimConverter_SetupStreamDataFailed, _hysysStream.Name);
                // The log entry holds the failure message, the exception text and the stack trace.
                DataLogger.WriteContentToLogFile(conversionMessage + "\r\nMessage: " + e.Message + "\r\nStack trace: " + e.StackTrace, false, PermissibleColor.defaultColor, true);
                return false;
            }
        }
        /// <summary>
        /// Builds a dense array sized to the fluid package's component count. Package components
        /// that are not in the dictionary stay 0.0, and dictionary names that are not found in the
        /// package are dropped. Each kept fraction is rounded to four places, so 0.123456 becomes
        /// 0.1235. The whole array is written in one SetValues call, and then the components
        /// reference is released.
        /// </summary>
        private void MatchHYSYSStreamComposition(Dictionary<string, double> composition)
        {
            var sruComponents = _sruFlowsheet.FluidPackage.Components;
            int totalComponentCount = sruComponents.Count;
            double[] sulsimComps = new double[totalComponentCount];
            foreach (var hysysComp in composition)
            {
                int hysysCompIndexInSulsim = GetHysysComponentIndex(sruComponents, hysysComp.Key);
                if (hysysCompIndexInSulsim != -1 && hysysCompIndexInSulsim <= totalComponentCount)
                {
                    sulsimComps[hysysCompIndexInSulsim] = Math.Round(hysysComp.Value, 4);
                }
            }
            _hyStream.ComponentMolarFraction.SetValues(sulsimComps, "");
            ResourceCleaner.ReleaseComObjectHelper(ref sruComponents);
        }
        /// <summary>
        /// Returns the package position of compname, or -1 when the name is not in comps.Names. The
        /// match is an exact, case-sensitive string comparison.
        /// </summary>
        private int GetHysysComponentIndex(Belnelia.HYSYS.Components comps, string compname)
        {
            var index = -1;
            if (((string[])comps.Names).Contains(compname))
            {
                index = comps[compname];
            }
            return index;
        }
        /// <summary>
        /// Replaces hysysStream.Composition with an array of length
        /// GlobalConstants.SulsimComponentCount_Full that is all zeros except for 1.0 at index 11.
        /// PublicMethods.SetupSulsimCompositionDic turns this array into the dictionary.
        /// </summary>
        private void SetWaterCompositionToOne(HYSYSStream hysysStream)
        {
            double[] compFractions = Enumerable.Repeat(0.0, GlobalConstants.SulsimComponentCount_Full).ToArray();
            compFractions[11] = 1.0;
            hysysStream.Composition = PublicMethods.SetupSulsimCompositionDic(compFractions);
        }
        #endregion
    }
}
