/*
 * Makes sure the sulfur fluid package held by the converter contains a fixed list of hydrocarbon,
 * aromatic, mercaptan and other components, and adds each one that is absent. The package is
 * supplied once through the constructor. AddMissingSulfurComponent reads the component names once,
 * checks each required name against that snapshot and adds the missing ones. Failures are logged
 * rather than thrown, and the component collection is released whatever happens.
 */
using System;

using System.Linq;

using Belnelia.HYSYS;
using CommonHelper;
using static CommonHelper.ResourceCleaner;
namespace HYSYSConverterHelper
{
    public class HTA_HYSYSComponentConverter
    {
        /// <summary>
        /// Fluid package given to the constructor; every call to AddMissingSulfurComponent works on
        /// its component collection.
        /// </summary>
        private FluidPackage m_sfp;

        public HTA_HYSYSComponentConverter(FluidPackage SulfurFP)
        {
            m_sfp = SulfurFP;

        }

        /// <summary>
        /// Exact, case-sensitive match against the name snapshot, so an existing name with
        /// different casing counts as missing and Add is called for it.
        /// </summary>
        private bool IsComponentExist(string[] names, string compName)
        {
            if (names.Contains(compName))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A second call finds the earlier additions in its fresh name snapshot and adds nothing
        /// for them.
        /// </summary>
        public void AddMissingSulfurComponent()
        {

            Components comps = m_sfp.Components;

            try
            {
                // Names are read once, before any Add, so each check compares against the
                // collection as it was on entry; each required name appears once below, so the
                // stale snapshot causes no double additions. If Names is not a string array, the
                // cast gives null, the first Contains call throws ArgumentNullException, and the
                // catch logs it with nothing added.
                string[] names = comps.Names as string[];
                // Every block below follows the same check-then-add pattern. An exception in any
                // Add stops the sequence, leaving earlier additions in place and leaving later
                // ones unattempted.
                if (!IsComponentExist(names, "Argon"))
                {
                    comps.Add("Argon", "");
                }

                if (!IsComponentExist(names, "Methane"))
                {
                    comps.Add("Methane", "");
                }


                if (!IsComponentExist(names, "Ethane"))
                {
                    comps.Add("Ethane", "");
                }

                if (!IsComponentExist(names, "Propane"))
                {
                    comps.Add("Propane", "");
                }

                if (!IsComponentExist(names, "n-Butane"))
                {
                    comps.Add("n-Butane", "");
                }

                if (!IsComponentExist(names, "i-Butane"))
                {
                    comps.Add("i-Butane", "");
                }

                if (!IsComponentExist(names, "n-Pentane"))
                {
                    comps.Add("n-Pentane", "");
                }

                if (!IsComponentExist(names, "i-Pentane"))
                {
                    comps.Add("i-Pentane", "");
                }

                if (!IsComponentExist(names, "n-Hexane"))
                {
                    comps.Add("n-Hexane", "");
                }

                if (!IsComponentExist(names, "n-Heptane"))
                {
                    comps.Add("n-Heptane", "");
                }

                if (!IsComponentExist(names, "n-Octane"))
                {
                    comps.Add("n-Octane", "");
                }


                if (!IsComponentExist(names, "n-Nonane"))
                {
                    comps.Add("n-Nonane", "");
                }

                if (!IsComponentExist(names, "n-Decane"))
                {
                    comps.Add("n-Decane", "");
                }

                if (!IsComponentExist(names, "Benzene"))
                {
                    comps.Add("Benzene", "");
                }

                if (!IsComponentExist(names, "Toluene"))
                {
                    comps.Add("Toluene", "");
                }

                if (!IsComponentExist(names, "m-Xylene"))
                {
                    comps.Add("m-Xylene", "");
                }
              
                if (!IsComponentExist(names, "E-Benzene"))
                {
                    comps.Add("E-Benzene", "");
                }

                if (!IsComponentExist(names, "M-Mercaptan"))
                {
                    comps.Add("M-Mercaptan", "");
                }

                if (!IsComponentExist(names, "E-Mercaptan"))
                {
                    comps.Add("E-Mercaptan", "");
                }

                if (!IsComponentExist(names, "nPMercaptan"))
                {
                    comps.Add("nPMercaptan", "");
                }

                if (!IsComponentExist(names, "nBMercaptan"))
                {
                    comps.Add("nBMercaptan", "");
                }

                if (!IsComponentExist(names, "1-PentaneThiol"))
                {
                    comps.Add("1-PentaneThiol", "");
                }

                if (!IsComponentExist(names, "Methanol"))
                {
                    comps.Add("Methanol", "");
                }

                if (!IsComponentExist(names, "Ammonia"))
                {
                    comps.Add("Ammonia", "");
                }


                if (!IsComponentExist(names, "HCN"))
                {
                    comps.Add("HCN", "");
                }
            }
            catch (Exception ex)
            {
              // The message and stack trace are logged and the exception is not rethrown, so
              // callers get no signal that components may still be missing.
              DataLogger.WriteContentToLogFile($"Error occured while AddMissingSulfurComponent\r\nMessage: {ex.Message}\r\nStack: {ex.StackTrace}",true, PermissibleColor.Editor_Text_Default, true, true);
            }
            finally
            {
                // Runs on success and failure alike, so the collection's COM wrapper obtained from
                // the package is always handed back.
                ReleaseComObjectHelper(ref comps, false);
            }
        }

    }
}
