using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;

namespace PortfolioCharts
{
    // The tab strip colour table its constructor recolours, which no
    // file holds.
    internal sealed partial class HedgeSummaryPanel
    {
        internal static SuperTabColorTable GetTabStripColor<T0>(T0 tabControl, int key1, int key2) where T0 : SuperTabControl
        {
            return tabControl.TabStripColor;
        }
    }
}
