using System;

namespace StockChartDX
{
    /// <summary>
    /// Tooltip configuration event args
    /// </summary>
    public class OnChangeTooltipArgs : EventArgs
    {
        /// <summary>
        /// Tooltip text to show.
        /// </summary>
        public string Tooltip = string.Empty;
    }
}
