using System.Drawing;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // BreakDownSettingsPanel.SaveSettings' setters for pickers 1 and 4
    // (LoadSettings reads them with HedgeSettingsControl.GetBreakDownColor, keys 91 top and 90 grid) and
    // SecurityImporterBase's heading trim, which no file holds.
    internal static partial class KeyHelpers
    {
        internal static void SetBackgroundTopColor(PortfolioViewBreakDownSettings settings, Color color, int key1, char key2) => settings.BackgroundTopColor = color;
        internal static void SetGridColor(PortfolioViewBreakDownSettings settings, Color color, char key1, int key2) => settings.GridColor = color;
        internal static string CleanText<T0, T1>(T0 text, T1 chars, int key1, int key2) where T0 : class where T1 : class => ((string)(object)text).Trim(((string)(object)chars)?.ToCharArray());
    }
}
