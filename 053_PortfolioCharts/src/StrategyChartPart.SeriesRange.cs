/*
 * Widens a caller-held minimum and maximum with the first Y values of an enabled chart series'
 * points.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;

#endregion

namespace PortfolioCharts
{
    internal sealed partial class StrategyChartPart : IxroLio.UI.AbstractPartControl
    {
        private static void AccumulateSeriesRange(Series m, ref double @as, ref double by)
        {
            // A null, disabled or pointless series leaves both bounds untouched, and the count
            // check keeps Min and Max off an empty list, where they would throw.
            if (m != null && m.Enabled && m.Points.Select(n => n.YValues[0]).ToList() is List<double> @do && @do.Count > 0)
            {
                // With a running range of 5 to 10 and values 3 and 8, the range becomes 3 to 10.
                @as = Math.Min(@as, @do.Min());
                by = Math.Max(by, @do.Max());
            }
        }
    }
}
