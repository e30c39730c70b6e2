using System.Drawing;

namespace PortfolioCharts
{
    // The tab control's text colour its designer sets, which no file
    // holds. A hidden colour (no caller, twin or table pins which colour the key gives): the empty colour, as the
    // tree's other colour proxies answer.
    internal static partial class GridFontHelper
    {
        internal static Color GetTextColor(int key1, char key2)
        {
            return Color.Empty;
        }
    }
}
