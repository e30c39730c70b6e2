using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The series fill ChartPanel.ImageExport sets after its border and the year
    // SeriesPartControl.Recalculation keys its months by, which no file holds.
    internal sealed partial class PortfolioViewSettingsPanel
    {
        internal static void SetDataPointColor<T0>(T0 properties, Color color, int key1, int key2) where T0 : DataPointCustomProperties => properties.Color = color;

        internal static int GetYear(ref DateTime date, int key1, int key2) => date.Year;
    }
}
