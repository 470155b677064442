/*
 * Keeps conversion results per Sulsim file path, each path mapping to its own dictionary of named
 * ConversionResult entries. All three methods add, look up and remove through one private
 * dictionary, with no locking.
 */
using CommonHelper;
using System.Collections.Generic;

namespace HYSYSConverterHelper
{
    internal class ConversionResultsImplementation : IConversionResults
    {
        /// <summary>
        /// Only the first dictionary stored for a path is kept. Later calls for the same path are
        /// ignored and still return true.
        /// </summary>
        public bool SetConversionResults(string sulsimFilePath, IDictionary<string, ConversionResult> conversionResultDic)
        {
            if (!_conversionResultsDic.ContainsKey(sulsimFilePath))
            {
                _conversionResultsDic.Add(sulsimFilePath, conversionResultDic);
            }

            return true;
        }

        /// <summary>
        /// Explicit interface member, so it can be reached only through IConversionResults. An
        /// unknown path gives null.
        /// </summary>
        IDictionary<string, ConversionResult> IConversionResults.GetConversionResult(string sulsimFilePath)
        {
            IDictionary<string, ConversionResult> conversionResultDic;

            if (_conversionResultsDic.TryGetValue(sulsimFilePath, out conversionResultDic))
                return conversionResultDic;
            else
                return null;
        }


        /// <summary>
        /// Returns false when the path was never stored, and true after removing it.
        /// </summary>
        public bool RemoveConversionResults(string sulsimFilePath)
        {
            if (_conversionResultsDic.ContainsKey(sulsimFilePath))
            {
                _conversionResultsDic.Remove(sulsimFilePath);
                return true;
            }

            return false;
        }

        private IDictionary<string, IDictionary<string, ConversionResult>> _conversionResultsDic =
                      new Dictionary<string, IDictionary<string, ConversionResult>>();

    }
}
