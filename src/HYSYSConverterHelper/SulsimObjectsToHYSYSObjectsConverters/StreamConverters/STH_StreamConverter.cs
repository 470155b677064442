/*
 * Turns a SulsimStream into a HYSYSStream in the data root. It copies composition, temperature and
 * pressure, and the pressure is converted to absolute by the source object. Temperature and
 * pressure are copied only when present and not the Sulsim empty marker. After the stream is
 * added, a stream that implements IStreamWithWaterAdjust with IsAdjustWater set gets a water
 * adjustment against the data root.
 */
using HYSYSObjects;
using SulsimObjects;
using CommonHelper;

namespace HYSYSConverterHelper.SulsimObjectsToHYSYSObjectsConverters.StreamConverters
{
    /// <summary>
    /// <para>Sulsim stream converter</para>
    /// </summary>
    internal class STH_StreamConverter : ISulsimObjectToHYSYSObjectConverter
    {
        #region Implementation of ISulsimObjectToHYSYSObjectConverter

        /// <summary>
        /// <para>Convert Sulsim object to HYSYS object</para>
        /// </summary>
        public ConversionStatus ConvertSulsimObjectToHYSYSObject(SulsimDataBase sulsimObject, IHYSYSDataRoot hysysDataRoot, out string conversionMessage)
        {
            var sulsimStream = sulsimObject as SulsimStream;
            if (sulsimStream == null)
            {
                // Non-stream input fails with a leading line break, and nothing is added to the
                // data root.
                conversionMessage = "\r\n" + string.Format(SulsimConverterResources.SulsimConverter_Failed_StreamNotSupported, sulsimObject.Name);
                return ConversionStatus.Failed;
            }

            HYSYSStream hysysStream = new HYSYSObjects.HYSYSStream(sulsimStream.Name);

            // Set composition.
            if (sulsimStream.Compositions != null)
            {
                hysysStream.Composition = PublicMethods.SetupSulsimCompositionDic(sulsimStream.Compositions);
            }

            // Temperature
            if (sulsimStream.StreamTemperature.HasValue)
            {
                if (!VariableHelper.IsSulsimDoubleValueEmpty(sulsimStream.StreamTemperature.Value))
                {
                    hysysStream.Temperature = sulsimStream.StreamTemperature;
                }
            }

            // Pressure.
            if (sulsimStream.StreamPressure.HasValue)
            {
                if (!VariableHelper.IsSulsimDoubleValueEmpty(sulsimStream.StreamPressure.Value))
                {
                    // The pressure value is taken from the stream but converted by the base
                    // object's method, giving an absolute value.
                    hysysStream.Pressure = sulsimObject.ConvertToAbsolutePressure(sulsimStream.StreamPressure);
                }
            }

            hysysDataRoot.HYSYSStreams.Add(hysysStream);

            if (sulsimObject is IStreamWithWaterAdjust && (sulsimObject as IStreamWithWaterAdjust).IsAdjustWater)
            {
                // The adjustment runs after the stream is added. The ref lets the helper replace
                // the local, and the success message then names whatever stream the local holds.
                HYSYSObjectMappingHelper.DoWaterAdjustment(ref hysysStream, hysysDataRoot, sulsimObject);
            }
            
            conversionMessage = "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Stream_Success, hysysStream.Name);

            return ConversionStatus.Success;
        }

        #endregion
    }
}
