using System;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // ChartPanel.Settings's primary-mode greeks settings (the realized ones;
    // Unset and Secondary take the others), ChartPanel.ImageExport's export time stamp and ChartPanel's designer series test, which
    // no file holds.
    internal static partial class CharConverter
    {
        internal static PortfolioViewGreeksSettings GetPrimaryGreeksSettings<T0>(T0 settings, int key1, char key2) where T0 : PortfolioViewSettings => settings.RealizedGreeks;
        internal static DateTime GetNow(char key1, int key2) => DateTime.Now;
        internal static bool GetEnabled(System.Windows.Forms.DataVisualization.Charting.Series series, char key1, char key2) => series.Enabled;
    }
}
