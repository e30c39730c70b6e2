using System.Drawing;

namespace galdaLio.Portfolio
{
    // The breakdown's greek colours (delta, gamma, vega, theta, rho)
    // that PortfolioColorSettingsControl2 loads into and saves from its first five pickers, which no file holds.
    public partial class PortfolioViewBreakDownSettings
    {
        public Color DeltaColor { get; set; }
        public Color GammaColor { get; set; }
        public Color VegaColor { get; set; }
        public Color ThetaColor { get; set; }
        public Color RhoColor { get; set; }
    }
}
