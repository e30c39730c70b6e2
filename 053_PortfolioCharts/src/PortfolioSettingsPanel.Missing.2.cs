using System.Drawing;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The wrappers the charts and the grid call on PortfolioSettingsPanel
    // and no file holds: a histogram series' border colour (ChartPointRangeForm.ImageSaving; ItemPickerForm.SetColors sets its fill),
    // a strategy file's name without folder and extension (GridPartControl.StrategyFiles's copy) and two hedge history colours
    // (HedgeHistoryPanel.Settings: the keys' XOR 79 gives the positive colour beside PortfolioRecord's negative one, 80 the top
    // background its panel and chart take, beside the bottom one).
    internal sealed partial class PortfolioSettingsPanel
    {
        internal static void SetPointBorderColor(System.Windows.Forms.DataVisualization.Charting.Series series, Color color, int key1, char key2) => series.BorderColor = color;

        internal static string GetFileStem<T0>(T0 path, int key1, char key2) where T0 : class => System.IO.Path.GetFileNameWithoutExtension(path as string);

        internal static Color GetPositiveColor(PortfolioViewHedgeHistoryDataSettings settings, char key1, char key2) => (key1 ^ key2) == 79 ? settings.PositiveColor : settings.BackgroundTopColor;
    }
}
