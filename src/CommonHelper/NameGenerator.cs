using System;
using System.Collections.Generic;

namespace CommonHelper
{
    /// <summary>
    /// Makes names for the streams and unit operations that the converters add. Each prefix has
    /// its own counter, so names are "Stream-1", "Energy-1", "ADJ-1", "VLV-2" and so on: unique
    /// across kinds until <see cref="ResetNameGenerator"/> starts all counters again. The hyphen
    /// keeps them apart from source stream names, which are "S_upstream_downstream".
    /// </summary>
    public static class NameGenerator
    {
        private const string StreamPrefix = "Stream";
        private const string EnergyStreamPrefix = "Energy";

        // Keys ignore case because the simulation case looks names up ignoring case.
        private static readonly Dictionary<string, int> _counters = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        private static readonly object _lock = new object();

        /// <summary>
        /// A new material stream name.
        /// </summary>
        public static string GenerateStreamName()
        {
            return GenerateName(StreamPrefix);
        }

        /// <summary>
        /// A new energy stream name.
        /// </summary>
        public static string GenerateEnergyStreamName()
        {
            return GenerateName(EnergyStreamPrefix);
        }

        /// <summary>
        /// A new unit operation name made of the prefix (for example "VLV" or "ADJ") and a number.
        /// </summary>
        public static string GenerateUnitOperationName(string prefix)
        {
            return GenerateName(prefix);
        }

        /// <summary>
        /// Starts every counter again at 1.
        /// </summary>
        public static void ResetNameGenerator()
        {
            lock (_lock)
            {
                _counters.Clear();
            }
        }

        private static string GenerateName(string prefix)
        {
            lock (_lock)
            {
                int count;
                _counters.TryGetValue(prefix, out count);
                count++;
                _counters[prefix] = count;
                return prefix + "-" + count;
            }
        }
    }
}
