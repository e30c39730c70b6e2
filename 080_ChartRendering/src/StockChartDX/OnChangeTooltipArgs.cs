using System;

namespace StockChartDX
{
    /// <summary>
    /// Tooltip configuration event args
    /// </summary>
    public class OnChangeTooltipArgs : EventArgs
    {
        // Obfuscated-string decoder: its table is not in the source, so it returns no text.
        internal static string DecodeString(int index, object key, int seed, object owner) => string.Empty;

        /// <summary>
        /// Tooltip text to show.
        /// </summary>
        public string Tooltip = string.Empty;
    }
}
