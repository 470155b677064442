using System;
using System.IO;

namespace CommonHelper
{
    /// <summary>
    /// Writes diagnostic lines to a log file next to the library's assembly.
    /// </summary>
    public static class DataLogger
    {
        private const string LogFileName = "HYSYSConverterHelper.log";

        private static readonly object _lock = new object();

        /// <summary>
        /// Appends <paramref name="content"/> to the log file. Never throws: a line that cannot be
        /// written or shown is dropped.
        /// </summary>
        /// <param name="content">The text to log.</param>
        /// <param name="showInOutput">Also sends the text to the registered <see cref="IMessageOutput"/>, if any.</param>
        /// <param name="color">The colour of the text in the output.</param>
        /// <param name="clearOldContent">Empties the log file before writing, so it holds only this entry.</param>
        /// <param name="needLogTime">Puts the current date and time before the text in the file.</param>
        public static void WriteContentToLogFile(string content, bool showInOutput = false, PermissibleColor color = PermissibleColor.Editor_Text_Default,
                                                 bool clearOldContent = false, bool needLogTime = false)
        {
            try
            {
                string line = needLogTime ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + content : content;

                lock (_lock)
                {
                    string path = Path.Combine(GetLogDirectory(), LogFileName);
                    if (clearOldContent)
                    {
                        File.WriteAllText(path, line + Environment.NewLine);
                    }
                    else
                    {
                        File.AppendAllText(path, line + Environment.NewLine);
                    }
                }
            }
            catch (Exception)
            {
                // Logging must never break a conversion.
            }

            if (showInOutput)
            {
                try
                {
                    GlobalInstanceHelper.Resolve<IMessageOutput>()?.OutputMessage(content, color);
                }
                catch (Exception)
                {
                    // A failing output window must not break a conversion either.
                }
            }
        }

        private static string GetLogDirectory()
        {
            string assemblyPath = typeof(DataLogger).Assembly.Location;
            if (string.IsNullOrEmpty(assemblyPath))
            {
                return AppDomain.CurrentDomain.BaseDirectory;
            }

            return Path.GetDirectoryName(assemblyPath);
        }
    }
}
