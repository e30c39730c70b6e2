using System.Drawing;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    // The save PortfolioSimulationView calls on its pages (this shell
    // holds no controls, so nothing to save) and the payoff template's bottom background PayoffColorPanel writes.
    internal sealed partial class ExposureSettingsView
    {
        public void SaveSettings()
        {
        }

        internal static void SetBackgroundColorBottom<T0>(T0 template, Color color, char key1, char key2) where T0 : PayoffChartTemplate => template.BackgroundColorBottom = color;
    }
}
