using System.Drawing;

namespace PortfolioCharts
{
    // The greeks view's grid colour GreeksSettingsPanel saves from its fifth
    // row under this name (the existing SetGridColor takes the hedge history view), which no file holds.
    internal sealed partial class PayloadAttribute
    {
        internal static void SetGridColor(galdaLio.Portfolio.PortfolioViewGreeksSettings settings, Color color, int key, int salt) => settings.GridColor = color;
    }
}
