using System.Drawing;

namespace PortfolioCharts
{
    // The wizard's text colour on a light canvas, which no file holds.
    // A hidden colour (no caller, twin or table pins which colour the key gives): the empty colour, as the tree's
    // other colour proxies answer.
    internal sealed partial class ImportHelper
    {
        internal static Color GetTextColor(int key1, char key2)
        {
            return Color.Empty;
        }
    }
}
