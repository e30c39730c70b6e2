using System.Drawing;
using galdaLio.Portfolio;

namespace IxroLio.Portfolio.Resources.Controls
{
    // The history chart's background colour PortfolioHistoryControl.Settings
    // gives its panel and chart, the income colour PortfolioExposureSettingsControl saves from its "in" picker, and the theta
    // PortfolioHistoryControl.DataPoints charts for its kind 9 (ControlDockHelper.GetHistoryMetric tells the kinds' order); no file
    // holds them.
    internal static partial class ctlGreeksHistogram
    {
        internal static Color GetBackgroundColor(PortfolioViewHistoryDataSettings settings, int key1, char key2) => settings.BackgroundTopColor;

        internal static double GetGreekValue(galdaLio.Portfolio.PortfolioHistoryData data, int key1, int key2) => data.Theta;

        internal static void SetIncomeColor(PortfolioViewExposureSettings settings, Color color, char key1, int key2) => settings.IncomeColor = color;
    }
}
