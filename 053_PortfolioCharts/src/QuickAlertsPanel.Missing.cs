using System.Drawing;

namespace PortfolioCharts
{
    // The text colour its designer gives the name box, which no file holds; the callers
    // take it on a light canvas (luminance above 127) where PortfolioColorPanel.PickColor serves a dark one, as the twin
    // line in PortfolioSettingsForm writes it out: Color.Black on a light canvas.
    internal sealed partial class QuickAlertsPanel
    {
        internal static Color GetColorOrDefault(char key1, char key2)
        {
            return Color.Black;
        }
    }
}
