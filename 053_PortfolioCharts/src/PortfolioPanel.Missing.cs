using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The exposure view's colours PortfolioExposureSettingsControl loads
    // under one name, told apart by the keys' xor in its picker order (32 the disabled colour, which its save writes through
    // SetDisabledColor; 33 the call outcome colour), the axis tick mark and the faded colour PortfolioCharts.bd and
    // PortfolioHistoryControl style, and the column enumerator StrategyPartControl.CellToolTips walks; no file holds them.
    internal sealed partial class PortfolioPanel
    {
        internal static Color GetExposureColor<T0>(T0 settings, int key1, int key2) where T0 : galdaLio.Portfolio.PortfolioViewExposureSettings
            => (key1 ^ key2) == 32 ? settings.DisabledColor : settings.OutcomeColorCall;

        internal static TickMark GetMajorTickMark<T0>(T0 axis, int key1, int key2) where T0 : Axis => axis.MajorTickMark;
        internal static Color MakeColor(int alpha, Color color, int key1, int key2) => Color.FromArgb(alpha, color);
        internal static System.Collections.IEnumerator GetCollectionEnumerator<T0>(T0 collection, char key1, char key2) where T0 : System.Collections.CollectionBase => collection.GetEnumerator();
    }
}
