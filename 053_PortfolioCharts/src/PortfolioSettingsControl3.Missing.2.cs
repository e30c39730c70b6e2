using System.Drawing;

namespace PortfolioCharts
{
    // The palette colour PortfolioAnalysisControl.Surface makes from a colour and an
    // alpha, which no file holds; the keys are obfuscation and are not read.
    internal sealed partial class PortfolioSettingsControl3
    {
        internal static Color MakeColor(int alpha, Color color, int key1, char key2) => Color.FromArgb(alpha, color);
    }
}
