using System.Drawing;

namespace PortfolioCharts
{
    // The control box glyph colour BloombergImportForm.Construction gives its tabs on a light canvas: black, as the form's other version (BloombergImportForm.cs) sets it; ChartPartControl3.ResolveColor
    // gives the white of a dark canvas.
    internal sealed partial class HedgeSettingsForm
    {
        internal static Color GetDefaultColor()
        {
            return Color.Black;
        }
    }
}
