using System.Drawing;

namespace PortfolioCharts
{
    // The canvas luminance its legend picks the text colour by, which no
    // file holds (as the tree's other luminance proxies, calneVo's Luminance).
    internal sealed partial class OptionsDialog
    {
        internal static int GetColorLuminance(Color color, int key1, int key2)
        {
            return calneVo.Extensions.Luminance(color);
        }
    }
}
