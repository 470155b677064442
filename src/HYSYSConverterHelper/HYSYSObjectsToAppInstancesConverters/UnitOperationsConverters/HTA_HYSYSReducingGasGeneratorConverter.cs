/*
 * Builds an SRU reducing gas generator from a HYSYS record. It adds the operation, creates a new
 * flowsheet stream for each of inlet gas, outlet gas, fuel and air, plus hydrogen and steam when
 * present, and connects them. It then copies pressure drop, combustion air and steam ratios,
 * scaling fractions by 100 into percentages, and maps the burn mode. A burn mode the operation
 * refuses is logged and appended as a warning but still returns Success; only a record of another
 * type returns Failed.
 */
using System;

using Belnelia.HYSYS;
using CommonHelper;
using HYSYSObjects;
using HYSYSObjects.UnitOperations;

namespace HYSYSConverterHelper.HYSYSObjectsToAppInstancesConverters.UnitOperationsConverters
{
    class HTA_HYSYSReducingGasGeneratorConverter : HYSYSObjectToAppInstanceConverterBase, IHYSYSObjectToAppInstance
    {
        public HTA_HYSYSReducingGasGeneratorConverter(Flowsheet flowsheet) : base(flowsheet) { }

        public ConversionStatus ConvertHYSYSObjectToAppInstance(HYSYSDataBase hysysObjectData, out string conversionMessage)
        {
            conversionMessage = string.Empty;
            if (!(hysysObjectData is HYSYSReducingGasGenerator))
            {
                conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Failed_UnitoperationNotSupported,
						hysysObjectData.Name);
                return ConversionStatus.Failed;
            }

            var hysysReducingGasGenerator = hysysObjectData as HYSYSReducingGasGenerator;
            // Create Reducing gas generator in the flowsheet
			var reducingGasGenerator = (SRUReducingGasGenerator)(_sruFlowsheet.Operations.Add(hysysReducingGasGenerator.Name, "SRUReducingGasGenerator"));

            // Create all the streams in the flowsheet 
			var feedStream = _sruFlowsheet.Streams.Add(hysysReducingGasGenerator.InletGas.Name);
			var productStream = _sruFlowsheet.Streams.Add(hysysReducingGasGenerator.OutletGas.Name);
			var fuelStream = _sruFlowsheet.Streams.Add(hysysReducingGasGenerator.Fuel.Name);
			var airStream = _sruFlowsheet.Streams.Add(hysysReducingGasGenerator.Air.Name);
			ProcessStream hydrogenStream = null;
            if (hysysReducingGasGenerator.Hydrogen != null)
            {
                hydrogenStream = _sruFlowsheet.Streams.Add(hysysReducingGasGenerator.Hydrogen.Name);
            }

            ProcessStream steamStream = null;
			if (hysysReducingGasGenerator.Steam != null)
			{
				steamStream = _sruFlowsheet.Streams.Add(hysysReducingGasGenerator.Steam.Name);
			}

			// Connect the feed stream with process stream
			reducingGasGenerator.FeedStream = feedStream;
			// Connect the product stream with process stream
			reducingGasGenerator.ProductStream = productStream;
			// Connect the fuel stream with process stream
			reducingGasGenerator.FuelStream = fuelStream;
			// Connect the air stream with process stream
			reducingGasGenerator.AirStream = airStream;
			// Connect the hydrogen stream with process stream
			if (hydrogenStream != null)
			{
				reducingGasGenerator.HydrogenStream = hydrogenStream;
			}
            // Connect the steam stream with the process stream
            if (steamStream != null)
            {
                reducingGasGenerator.SteamStream = steamStream;
            }
            // The DeltaP property is held in a local so the same object can be checked, set or
            // erased, and then passed once to ResourceCleaner.ReleaseComObjectHelper.
            var deltaP = reducingGasGenerator.DeltaP;
			// Delta P
			if (hysysReducingGasGenerator.DeltaP != null)
			{
                deltaP.SetValue((double)hysysReducingGasGenerator.DeltaP, HYSYSObjects.DefaultUnit.UnitsDic[UnitsBasis.DELTA_P]);
			}
            else
            {
                // With no HYSYS value, a pressure drop already on the operation is cleared so it
                // does not carry over, and Erase is only called when something is there.
                if (!deltaP.IsEmpty())
                {
                    deltaP.Erase();
                }
            }
            ResourceCleaner.ReleaseComObjectHelper(ref deltaP);


			// Additional Combustion Air
			if (hysysReducingGasGenerator.BurnStoichiometry.HasValue)
            {
                // HYSYS gives a fraction, which is stored as a two-decimal percentage, so 0.15
                // becomes 15; an absent value erases any existing setting, as for DeltaP.
                reducingGasGenerator.BurnStoich.SetValue(hysysReducingGasGenerator.BurnStoichiometry.Value * 100, HYSYSObjects.DefaultUnit.UnitsDic[UnitsBasis.PERCENTAGE_2_DECIMALS]);
            }
            else
            {
                if (!reducingGasGenerator.BurnStoich.IsEmpty())
                {
                    reducingGasGenerator.BurnStoich.Erase();
                }
            }

            // Steam to Gas ratio
            if (hysysReducingGasGenerator.Steam != null)
            {
                if (hysysReducingGasGenerator.SteamToFuelRatioMole.HasValue)
                {
                    // This is scaled by 100 like BurnStoich, so a mole ratio of 0.2 is stored as
                    // 20.
                    reducingGasGenerator.SteamMoleRatio.SetValue(hysysReducingGasGenerator.SteamToFuelRatioMole.Value * 100, HYSYSObjects.DefaultUnit.UnitsDic[UnitsBasis.PERCENTAGE_2_DECIMALS]);
                }

            }
            
            if (hysysReducingGasGenerator.Steam != null)
            {
                if (hysysReducingGasGenerator.SteamToFuelRatioMass.HasValue)
                {
                    reducingGasGenerator.SteamMassRatio.SetValue(hysysReducingGasGenerator.SteamToFuelRatioMass.Value * 100, HYSYSObjects.DefaultUnit.UnitsDic[UnitsBasis.PERCENTAGE_2_DECIMALS]);
                }
            }
            
            // set burn mode.  In some cases, this may fail if burn type is invalid for Claus version of reducing gas generator
            try
            {
                reducingGasGenerator.BurnType = GetBurnType(hysysReducingGasGenerator.BurnType);
            }
            catch(Exception e)
            {
                // conversionMessage is still empty here, so the warning begins with a line break
                // and the final text reads as the success line, a newline, then the warning.
                conversionMessage += "\r\n" + string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_SetBurnTypeFailed, hysysReducingGasGenerator.Name);
                // The log entry adds the exception message and stack trace, which are not returned
                // to the caller.
                DataLogger.WriteContentToLogFile(conversionMessage + "\r\nMessage: " + e.Message + "\r\nStack trace: " + e.StackTrace,
                    false, PermissibleColor.NotSupprting, true, true);
            }

            // The success text goes before any burn type warning built above, which is kept.
            conversionMessage = string.Format(CommonHelper.SulsimConverterResources.SulsimConverter_Success, hysysReducingGasGenerator.Name) + conversionMessage;
            return ConversionStatus.Success;
        }

        /// <summary>
        /// Maps the HYSYS burn type to the operation's enum, where NONE and any unlisted value both
        /// give Equilibrium.
        /// </summary>
        private sruBurnTypeEnum_enum GetBurnType(BurnType burnType)
        {
            switch (burnType)
            {
                case BurnType.NONE:
                    return sruBurnTypeEnum_enum.Equilibrium;
                case BurnType.AG_CLAUS_OR_INLINE:
                    return sruBurnTypeEnum_enum.FuelGasOrder;
                case BurnType.AG_INLINE_OR_MINOR:
                    return sruBurnTypeEnum_enum.AcidGasOrder;
                default:
                    return sruBurnTypeEnum_enum.Equilibrium;
            }
        }

    }
}
