using System.Drawing;

namespace PortfolioCharts
{
    // The canvas luminance its constructor picks the text colour by, which
    // no file holds (as the tree's other luminance proxies, calneVo's Luminance).
    internal sealed partial class PortfolioSettingsPanel
    {
        internal static int GetColorLuminance(Color color)
        {
            return calneVo.Extensions.Luminance(color);
        }
    }
}
