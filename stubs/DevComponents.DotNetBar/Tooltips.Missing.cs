// Stand-in members of DevComponents DotNetBar that 053's PortfolioGridControl2.4 (the tooltip's placement switches) and
// StrategyPartControl.5 (a cell tooltip's Cancel) set: held as given.
namespace DevComponents.DotNetBar
{
    public partial class SuperTooltip
    {
        public bool CheckTooltipPosition { get; set; } = true;
        public bool CheckOnScreenPosition { get; set; } = true;
        public bool PositionBelowControl { get; set; } = true;
    }
}

namespace DevComponents.DotNetBar.SuperGrid
{
    public partial class GridGetCellToolTipEventArgs
    {
        public bool Cancel { get; set; }
    }
}
