/*
 * Sets the water content and, for train sources, the total flow of a HYSYS stream from Sulsim
 * ambient or knockout conditions. DoWaterAdjustment chooses temperature, pressure and humidity,
 * and turns them into a water mole fraction with GetWaterFraction. For a train source it converts
 * a dry flow basis to a wet one, then calls AddWater to rewrite the composition. AddWater rescales
 * the listed components so the composition total stays the same while water takes the new
 * fraction.
 */
using System;
using System.Collections.Generic;

using HYSYSObjects;
using SulsimObjects;
using CommonHelper;


namespace HYSYSConverterHelper
{
    public class HYSYSObjectMappingHelper
    {
        public static void DoWaterAdjustment(ref HYSYSStream source, IHYSYSDataRoot hysysDataRoot, SulsimDataBase sulsimSource)
        {
            double P = sulsimSource.SulsimDataRoot.AmbientConditions.BarometricPressure;
            double T = sulsimSource.SulsimDataRoot.AmbientConditions.AmbientTemperature;
            double RHSat = sulsimSource.SulsimDataRoot.AmbientConditions.RelativeHumidity;

            // A knockout is treated as saturated, so humidity becomes 1 even when its pressure and
            // temperature are empty and the ambient values stay in use.
            if (sulsimSource is SulsimObjects.IKnockout)
            {
                var knockout = sulsimSource as IKnockout;

                // Knockout pressure is converted to absolute before use, while the ambient
                // barometric pressure is used as read.
                if (!VariableHelper.IsSulsimDoubleValueEmpty(knockout.KnockoutPressure))
                    P = sulsimSource.ConvertToAbsolutePressure(knockout.KnockoutPressure).Value;

                if (!VariableHelper.IsSulsimDoubleValueEmpty(knockout.KnockoutTemperature))
                    T = knockout.KnockoutTemperature;

                RHSat = 1.0;
            }


            // Example: a saturation fraction of 0.05 with a relative humidity of 0.5 gives
            // frac_mols 0.025.
            double frac_mols = GetWaterFraction(T, P) * RHSat;

            // Only train sources get a flow; other sources change composition only. Wet bases are
            // copied unchanged, and dry bases are scaled up so the flow includes the water.
            if (sulsimSource is TrainSource)
            {
                TrainSource trainSource = sulsimSource as TrainSource;

                switch (trainSource.WetFlowOrDryFlow.Type)
                {
                    case BasisType.MolarWet:
                        source.MolarFlow = trainSource.WetFlowOrDryFlow.Value;
                        break;

                    case BasisType.MolarDry:
                        // Example: 90 dry moles with frac_mols 0.1 give 90 / 0.9 = 100 wet moles,
                        // of which 10 are water.
                        source.MolarFlow = trainSource.WetFlowOrDryFlow.Value * 1.0 / (1.0 - frac_mols);
                        break;

                    case BasisType.MassWet:
                        source.MassFlow = trainSource.WetFlowOrDryFlow.Value;
                        break;

                    case BasisType.MassDry:
                        // A dry mass excludes water by mass, so the water moles per dry mole are
                        // weighed against the molar mass of the gas without its water.
                        double dryMoles = 0.0, dryMass = 0.0;
                        foreach (string name in _names)
                        {
                            if (name == "H2O") continue;
                            dryMoles += source.Composition[name];
                            dryMass += source.Composition[name] * _molarMasses[name];
                        }
                        // Example: frac_mols 0.1 and a dry gas averaging 29 g/mol give 1 + 0.1 /
                        // 0.9 * 18.015 / 29 ≈ 1.069, so 100 dry mass units become about 106.9 wet.
                        // The dry average is read before AddWater runs, and AddWater scales all
                        // non-water species by one factor, so their average is not affected.
                        source.MassFlow = trainSource.WetFlowOrDryFlow.Value * (1.0 + frac_mols / (1.0 - frac_mols) * _molarMasses["H2O"] * dryMoles / dryMass);
                        break;
                }

            }

            // Every source type ends here, so the composition always carries frac_mols of water
            // relative to its own total.
            AddWater(ref source, frac_mols);
        }


        /// <summary>
        /// T is in Kelvin and P is in atmospheres. The correlation yields a saturation pressure,
        /// and dividing by PAtm turns it into a water mole fraction at saturation. Nothing in the
        /// code limits the result to 1, and PAtm must be nonzero.
        /// </summary>
        public static double GetWaterFraction(double TKelvin, double PAtm)
        {
            // NDRC REPORT BR-6280-23
            // P In atmospheres
            // T in Kelvin
            // Eqn 15 and 16

            double _k1 = 5.4266514;
            double _k2 = 2005.1;
            double _k3 = 0.00013869;
            double _k4 = 0.000000000011965;
            double _k5 = 0.0044;
            double _k6 = -0.0057148;
            double _t0 = 293700.0;
            double _tHat = 647.27;

            double _num = (TKelvin * TKelvin - _t0);
            double _den = _tHat - TKelvin;

            double _log10_lnws = _k1 - (_k2 / TKelvin) + (_k3 * (_num / TKelvin) * (Math.Pow(10, _k4 * _num * _num) - 1.0)) - _k5 * Math.Pow(10, _k6 * Math.Pow(_den, 1.25));   // in atmospheres

            return Math.Pow(10, _log10_lnws) / PAtm;
        }

        // Given the molar composition, change the water fraction while conserving the original
        // composition of the other species.  Updated to accept source.Composition values that are
        // not normalized.
        public static void AddWater(ref HYSYSStream source, double newWaterFrac)
        {
            // Dividing by the total lets compositions that do not sum to 1 work. An empty or
            // all-zero composition is returned unchanged.
            double scalefactor = GetNormalizationFactor(source);
            if (scalefactor == 0.0) return;

            double waterfrac = source.Composition["H2O"] / scalefactor;

            // no adjustment necessary
            if (waterfrac == 1.0) return;

            // factor to regulate what our new other moles will add up to
            double Multi = (1.0 - newWaterFrac) / (1.0 - waterfrac);

            // adjust all moles appropriately (assume all in vapor)
            for (int i = 0; i < _names.Length; ++i)
                source.Composition[_names[i]] = source.Composition[_names[i]] * Multi;

            // The other species now sum to total * (1 - newWaterFrac), so setting water to
            // newWaterFrac * total keeps the total. Example: H2O 0.1 of a total of 1 with a new
            // fraction of 0.2 gives Multi 0.8 / 0.9, others 0.8 and water 0.2. The loop also
            // scaled H2O, which this line overwrites.
            source.Composition["H2O"] = (newWaterFrac * scalefactor);
        }

        /// <summary>
        /// Sums every composition entry as stored, giving the total that AddWater treats as one
        /// whole.
        /// </summary>
        public static double GetNormalizationFactor(HYSYSStream source)
        {
            double normFactor = 0;

            foreach (KeyValuePair<string, double> kvp in source.Composition)
                normFactor += kvp.Value;

            return normFactor;
        }

       /// <summary>
       /// The component keys that AddWater rescales and the dry mass basis sums, each read from the
       /// composition by name.
       /// </summary>
       internal static string[] _names = 
       {
        "S1_Vapor",
        "S2_Vapor",
        "S3_Vapor",
        "S4_Vapor",
        "S5_Vapor",
        "S6_Vapor",
        "S7_Vapor",
        "S8_Vapor",
        "S_Liquid",
        "Nitrogen",
        "Oxygen",
        "H2O",
        "H2S",
        "SO2",
        "CO2",
        "COS",
        "CS2",
        "Hydrogen",
        "Argon",
        "CO",
        "Methane",
        "Ethane",
        "Propane",
        "n-Butane",
        "i-Butane",
        "n-Pentane",
        "i-Pentane",
        "n-Hexane",
        "n-Heptane",
        "n-Octane",
        "n-Nonane",
        "n-Decane",
        "Benzene",
        "Toluene",
        "m-Xylene",
        "E-Benzene",
        "M-Mercaptan",
        "E-Mercaptan",
        "nPMercaptan",
        "nBMercaptan",
        "1Pentanthiol",
        "Methanol",
        "Ammonia",
        "HCN"
      };

       /// <summary>
       /// Molar masses in g/mol of the components in _names; sulfur species count one S atom per
       /// sulfur in the name, and liquid sulfur one atom.
       /// </summary>
       static Dictionary<string, double> _molarMasses = new Dictionary<string, double>
       {
        { "S1_Vapor", 32.065 }, { "S2_Vapor", 64.13 }, { "S3_Vapor", 96.195 }, { "S4_Vapor", 128.26 },
        { "S5_Vapor", 160.325 }, { "S6_Vapor", 192.39 }, { "S7_Vapor", 224.455 }, { "S8_Vapor", 256.52 },
        { "S_Liquid", 32.065 }, { "Nitrogen", 28.014 }, { "Oxygen", 31.999 }, { "H2O", 18.015 },
        { "H2S", 34.081 }, { "SO2", 64.064 }, { "CO2", 44.01 }, { "COS", 60.075 }, { "CS2", 76.141 },
        { "Hydrogen", 2.016 }, { "Argon", 39.948 }, { "CO", 28.01 }, { "Methane", 16.043 },
        { "Ethane", 30.069 }, { "Propane", 44.096 }, { "n-Butane", 58.122 }, { "i-Butane", 58.122 },
        { "n-Pentane", 72.149 }, { "i-Pentane", 72.149 }, { "n-Hexane", 86.175 }, { "n-Heptane", 100.202 },
        { "n-Octane", 114.229 }, { "n-Nonane", 128.255 }, { "n-Decane", 142.282 }, { "Benzene", 78.112 },
        { "Toluene", 92.138 }, { "m-Xylene", 106.165 }, { "E-Benzene", 106.165 }, { "M-Mercaptan", 48.107 },
        { "E-Mercaptan", 62.134 }, { "nPMercaptan", 76.161 }, { "nBMercaptan", 90.187 },
        { "1Pentanthiol", 104.214 }, { "Methanol", 32.042 }, { "Ammonia", 17.031 }, { "HCN", 27.025 }
       };
     

    }
}
