using System;
using zalneBex;

namespace DataFeed
{
    /// <summary>
    /// String helpers the bar series call on file names and error ids.
    /// </summary>
    internal static class StringExtensions
    {
        internal static bool IsNullOrWhiteSpace(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// Writes a critical error to the main log, tagged with the id it is raised on.
        /// </summary>
        internal static void ReportCriticalError(this string id, string message, Exception e)
        {
            Logger.Main.Fatal("[" + id + "] " + message, e);
        }
    }
}
