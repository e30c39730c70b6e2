using System.Drawing;
using galdaLio.Portfolio;

namespace IxroLio.Portfolio.Resources
{
    // The setters BreakDownSettingsPanel and HedgeColorSettingsControl save
    // their second and third pickers with (the settings' order: top, bottom, fore), the non-zero test CurrencyRateEditor makes
    // before it inverts a rate, the decoder the designers call by this name (DateFormatPattern's: its table is not in the
    // source) and the resource texts PayoffAnalysisControl.SimulationGrid and PortfolioView3 read (not in the source: empty). No file
    // holds them.
    internal sealed partial class Import
    {
        internal static void SetBackgroundBottomColor(PortfolioViewBreakDownSettings settings, Color color, int key1, int key2) => settings.BackgroundBottomColor = color;

        internal static void SetHedgeHistoryColor(PortfolioViewHedgeHistoryDataSettings settings, Color color, int key1, char key2) => settings.ForegroundColor = color;

        internal static bool Ⴗ(double value, int key1, char key2) => value != 0d;

        internal static string Ⴓ(object cache, int length, int index, object key) => DateFormatPattern(cache, length, index, key);

        internal static class csvTutorial
        {
            internal static string PriceColumn => string.Empty;
        }

        internal static class GallalorImportPhysical
        {
            internal static string ctlStrategy_lblAsset_Text => string.Empty;
        }
    }
}
