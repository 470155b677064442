/*
 * Checks how the results store handles one case path: a second set for the same path still returns
 * true but keeps the first dictionary, removal returns false for a path never stored and true for
 * a stored one, and after removal the lookup yields null.
 */
using System.Collections.Generic;
using HYSYSConverterHelper;
using Xunit;

namespace HYSYSConverterHelper.Tests
{
    public class ConversionResultsImplementationTests
    {
        /// <summary>
        /// Builds a one-entry dictionary keyed by the name, whose message repeats the name so that
        /// two dictionaries can be told apart.
        /// </summary>
        private static IDictionary<string, ConversionResult> Results(string name, ConversionStatus status)
        {
            return new Dictionary<string, ConversionResult>
            {
                { name, new ConversionResult_SulsimObjectsToHYSYSObjects { ConversionStatus = status, ConversionMessage = name } }
            };
        }

        [Fact]
        public void FirstSetStoredForAPathWinsAndRemovalReportsWhetherAnythingWasStored()
        {
            IConversionResults results = new ConversionResultsImplementation();
            var first = Results("S1", ConversionStatus.Success);

            Assert.True(results.SetConversionResults("case.ssm", first));
            Assert.True(results.SetConversionResults("case.ssm", Results("S2", ConversionStatus.Failed)));
            Assert.Same(first, results.GetConversionResult("case.ssm"));

            Assert.False(results.RemoveConversionResults("unknown.ssm"));
            Assert.True(results.RemoveConversionResults("case.ssm"));
            Assert.Null(results.GetConversionResult("case.ssm"));
        }
    }
}
