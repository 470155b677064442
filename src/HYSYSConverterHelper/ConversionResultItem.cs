namespace HYSYSConverterHelper
{
    /// <summary>
    /// Tallies per source file; unsuffixed counts, _STH counts and _HTA counts are kept apart so
    /// each conversion pass can be reported on its own.
    /// </summary>
    public class ConversionResultItem
    {

       /// <summary>
        /// No of successes
        /// </summary>
        public int SuccessCount { get; set; }

       /// <summary>
        /// No of Warnings
        /// </summary>
        public int WarningCount { get; set; }

       /// <summary>
        /// No of errors
        /// </summary>
        public int ErrorCount { get; set; }

       /// <summary>
        /// No of ignored
        /// </summary>
        public int IgnoredCount { get; set; }

       /// <summary>
        /// No of successes
        /// </summary>
        public int SuccessCount_STH { get; set; }

       /// <summary>
        /// No of Warnings
        /// </summary>
        public int WarningCount_STH { get; set; }

       /// <summary>
        /// No of errors
        /// </summary>
        public int ErrorCount_STH { get; set; }

       /// <summary>
        /// No of ignored
        /// </summary>
        public int IgnoredCount_STH { get; set; }

       /// <summary>
        /// No of successes
        /// </summary>
        public int SuccessCount_HTA { get; set; }

       /// <summary>
        /// No of Warnings
        /// </summary>
        public int WarningCount_HTA { get; set; }

       /// <summary>
        /// No of errors
        /// </summary>
        public int ErrorCount_HTA { get; set; }

       /// <summary>
        /// No of ignored
        /// </summary>
        public int IgnoredCount_HTA { get; set; }

        /// <summary>
        /// Converstion result STH
        /// </summary>
        public bool STHConversionResult { get; set; }

       /// <summary>
        /// Full filename of the sulsim designer
        /// </summary>
        public string SourceFilePath { get; set; }
    }
}
