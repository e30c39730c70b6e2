using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The break-down settings' foreground BreakDownSettingsPanel shows
    // (its third picker, which SaveSettings writes back as the foreground), a legend item's image style and the grid
    // cells' values ctlPortfolio compares, which no file holds.
    internal sealed partial class BloombergRatesRow
    {
        internal static Color GetForegroundColor(PortfolioViewBreakDownSettings settings, int key1, int key2) => settings.ForegroundColor;

        internal static void SetImageStyle<T0>(T0 item, LegendImageStyle style, int key1, char key2) where T0 : LegendItem => item.ImageStyle = style;

        internal static object GetCellValue<T0>(T0 cell, int key1, int key2) where T0 : GridCell => cell.Value;
    }
}
