using System.Collections.Generic;

namespace CommonHelper
{
    /// <summary>
    /// Shared helpers of the converters.
    /// </summary>
    public static class PublicMethods
    {
        /// <summary>
        /// The Sulsim components in Sulsim order (index 11 is water). The names are the composition
        /// keys of the intermediate data objects and the component names of the simulation case.
        /// </summary>
        private static readonly string[] _componentNames = HYSYSConverterHelper.HYSYSObjectMappingHelper._names;

        /// <summary>
        /// Maps values in Sulsim component order to their component names. The dictionary holds
        /// every component: entries beyond the array's length are 0, extra array entries are
        /// ignored. The values are copied unscaled.
        /// </summary>
        public static Dictionary<string, double> SetupSulsimCompositionDic(double[] compositions)
        {
            var compositionDic = new Dictionary<string, double>();

            for (int i = 0; i < _componentNames.Length; i++)
            {
                compositionDic[_componentNames[i]] = i < compositions.Length ? compositions[i] : 0.0;
            }

            return compositionDic;
        }

        /// <summary>
        /// A full composition from a partial one: every component is 0 except those given.
        /// </summary>
        public static Dictionary<string, double> SetSulsimCompositionDic(Dictionary<string, double> compositions)
        {
            var compositionDic = SetupSulsimCompositionDic(new double[0]);

            foreach (KeyValuePair<string, double> item in compositions)
            {
                compositionDic[item.Key] = item.Value;
            }

            return compositionDic;
        }
    }
}
