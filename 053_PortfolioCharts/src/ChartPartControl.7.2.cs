/*
 * Exports the hosted chart as a PNG to a path chosen in a save dialog, suggesting a file name
 * built from the portfolio name or a timestamp.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts;

internal sealed partial class ChartPartControl : IxroLio.UI.AbstractPartControl
{
    public void SaveChartImage()
    {
        const string title = "Export Chart As";
        const string defaultPrefix = "Chart";
        const string dateFormat = "yyyyMMdd-HHmmss";
        const string suffix = "-HedgeSectionChart";

        var fileName = defaultPrefix + DateTime.Now.ToString(dateFormat);

        // A named portfolio replaces the timestamped default; a missing or blank name keeps the
        // timestamp.
        if (chartHost.Portfolio != null && !string.IsNullOrWhiteSpace(chartHost.Portfolio.Name))
        {
            fileName = chartHost.Portfolio.Name;
        }

        fileName += suffix;

        var path = beeUI.Globals.SaveDialog(title, IxroLio.UI.Global.imagesFolder, fileName);

        // A null or empty path from the dialog ends the export without saving.
        if (string.IsNullOrEmpty(path))
        {
            return;
        }

        chartHost.chartControl.SaveImage(path, ChartImageFormat.Png);
    }
}
