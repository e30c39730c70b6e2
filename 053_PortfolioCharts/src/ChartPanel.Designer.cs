namespace PortfolioCharts;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;

internal sealed partial class ChartPanel : IxroLio.UI.AbstractPartControl
{
    private static void GetSeriesRange(System.Windows.Forms.DataVisualization.Charting.Series series, ref double min, ref double max)
    {
        if (series == null)
        {
            return;
        }
        if (!CharConverter.GetEnabled(series, 'ƌ', 'Ǫ'))
        {
            return;
        }
        object yValues = ((IEnumerable<DataPoint>)ResourceLookup.GetPoints(series, 927, 'ρ')).Select((point) => point.YValues[0]).ToList();
        if (!(yValues is List<double> values))
        {
            return;
        }
        if (values.Count <= 0)
        {
            return;
        }
        min = IxroLio.Portfolio.Resources.Controls.Simulation.Min(min, values.Min(), 979, 1017);
        max = Math.Max(max, values.Max());
    }
}
