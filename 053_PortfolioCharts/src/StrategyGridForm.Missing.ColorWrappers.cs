using System;
using System.Drawing;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The wrappers ChartPartControl.GreeksLoading and ColorSettingsControl call on this
    // class and no file holds: a date's day (the expiry keys when not grouped by month, as its comment says); the history colour
    // pickers 1 and 3 saved (keys' xor 29 the background top, 30 the foreground, as picker 3 loads through GetForegroundColor
    // and the pickers run in the settings' order - a reading).
    internal sealed partial class StrategyGridForm
    {
        internal static DateTime GetTruncatedDate(ref DateTime date, int key1, char key2) => date.Date;

        internal static void SetChartColors(PortfolioViewHistoryDataSettings settings, Color color, char key1, char key2)
        {
            switch (key1 ^ key2)
            {
                case 29:
                    settings.BackgroundTopColor = color;
                    break;
                case 30:
                    settings.ForegroundColor = color;
                    break;
            }
        }
    }
}
