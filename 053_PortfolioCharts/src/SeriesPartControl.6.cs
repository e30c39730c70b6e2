/*
 * Saves the chart as a PNG to a path chosen in a save dialog, suggesting a name from the portfolio
 * name or a timestamp.
 */
namespace PortfolioCharts
{
    using System;
    using System.Windows.Forms.DataVisualization.Charting;
    using IxroLio.UI;

    internal sealed partial class SeriesPartControl : AbstractPartControl
    {
        public void SaveChartImage()
        {
            object path = "Chart " + DateTime.Now.ToString("yyyy-MM-dd HHmm");
            if (portfolioData != null && !string.IsNullOrEmpty(portfolioData.Name))
                path = portfolioData.Name;
            // A portfolio named "Growth" yields the suggestion "Growth Analysis".
            path = (path as string) + " " + "Analysis";
            var fn = beeUI.Globals.SaveDialog("Save Image", IxroLio.UI.Global.imagesFolder, path as string);
            // A null or empty dialog result ends here without writing a file.
            if (string.IsNullOrEmpty(fn?.ToString()))
                return;
            chart.SaveImage(fn?.ToString(), ChartImageFormat.Png);
        }
    }
}
