/*
 * Builds a saturator operation from a HYSYS saturator record and turns off its temperature,
 * pressure and water-content flags. It copies the reference temperature and pressure, connects the
 * feed, product and water streams found by name, and sets relative humidity. The record is kept in
 * a field that each call overwrites.
 */
using Belnelia.HYSYS;
using CommonHelper;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;

namespace HYSYSConverterHelper.HYSYSObjectsToAppInstancesConverters.UnitOperationsConverters
{
    internal class HTA_HYSYSSaturationConverter : HYSYSObjectToAppInstanceConverterBase, IHYSYSObjectToAppInstance
    {
        /// <summary>
        /// Holds the record passed to the latest call, replaced at the start of each conversion, so
        /// its contents reflect only the most recent call.
        /// </summary>
        private HYSYSSaturator m_hySaturation;

        public HTA_HYSYSSaturationConverter(Flowsheet flowsheet) : base(flowsheet) { }

        public ConversionStatus ConvertHYSYSObjectToAppInstance(HYSYSDataBase hysysObjectData, out string conversionMessage)
		{
			m_hySaturation = hysysObjectData as HYSYSSaturator;
            conversionMessage = "";
            if (m_hySaturation == null)
            {
				conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported, hysysObjectData.Name);
				return ConversionStatus.Failed;
			}

			var saturation = _sruFlowsheet.Operations.Add(m_hySaturation.Name, "SATURATOROP") as SaturatorOp;
			
			if (saturation != null)
			{
				saturation.IsUsingTemperature = false;
				saturation.IsUsingPressure = false;
				saturation.IsUsingWaterContent = false;
			}

			// Set the reference temperature
			if (m_hySaturation.RefTemp != null)
			{
                saturation.ReferenceTemperature.SetValue(m_hySaturation.RefTemp.Value, HYSYSObjects.DefaultUnit.UnitsDic[UnitsBasis.TEMPERATURE]);
			}

			// Set the referenced pressure
			if (m_hySaturation.RefPress != null)
			{
				// Air-sourced saturators take the reference pressure in atm and others use the
				// default pressure unit, so a RefPress of 1.0 with IsFromAir means one atmosphere.
				if (m_hySaturation.IsFromAir)
				{
					saturation.ReferencePressure.SetValue(m_hySaturation.RefPress.Value, "atm");
				}
                else
                {
                    saturation.ReferencePressure.SetValue(m_hySaturation.RefPress.Value, HYSYSObjects.DefaultUnit.UnitsDic[UnitsBasis.PRESSURE]);
                }
			}

			// Configure the feed gas stream
			var feedGasStream = GetMaterialStream(m_hySaturation.FeedStream.Name);
			// A stream lookup that returns null leaves that port unconnected rather than failing
			// the conversion, and the product and water streams below follow the same rule.
			if (feedGasStream != null)
			{
				saturation.FeedStream = feedGasStream;
			}

			// Configure the outlet gas stream
			var productStream = GetMaterialStream(m_hySaturation.ProductStream.Name);
			if (productStream != null)
			{
				saturation.ProductStream = productStream;
			}
			
            // Relative humidity is written even when it is 0.0
            if (saturation.RelativeHumidity.CanModify == true)
            {
                if (m_hySaturation.Humidity != null)
                {
                    saturation.RelativeHumidity.Value = (double)m_hySaturation.Humidity;
                }
                else
                {
                    saturation.RelativeHumidity.Value = 100;
                }                
            }  

			// Configure the saturation water stream
			var waterStream = GetMaterialStream(m_hySaturation.WaterStream.Name);
			if (waterStream != null)
			{
				saturation.WaterStream = waterStream;
			}

            conversionMessage += "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Success, hysysObjectData.Name);
            return ConversionStatus.Success;
        }
	}
}
