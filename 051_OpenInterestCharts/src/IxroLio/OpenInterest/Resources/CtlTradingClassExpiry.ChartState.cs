// Members of CtlTradingClassExpiry.AssemblyResolver.ChartState (the holder of the open interest distribution chart,
// Charts/CtlDistribution) that its pieces read or write and the holder did not declare, typed from their uses. Names that
// stood for a declared member were pointed at it in the callers instead: the chart, its two point labels and its menu
// items under their Designer names (chartGex; labelViewOpenInterest and labelFilterStrategies, the first two cells of
// the Designer's toolbar, coloured as series 0 and 1; the menu's first, middle and third items, as the twin charts'
// menus show), the price time under LastUpdate, the selected expiry under Selection, the clear-data handler under
// RefreshHandler; .4's Spot and .3's obfuscated twin at PriceText, which .2 fills, and the wheel step at
// MinStrikeDistance, which .4 fills.
namespace IxroLio.OpenInterest.Resources
{
    internal sealed partial class CtlTradingClassExpiry
    {
        internal sealed partial class AssemblyResolver
        {
            internal sealed partial class ChartState
            {
                internal string PriceText;
                internal double MinStrikeDistance;
                internal double ZoomFactor;
                internal int SelectedIndex;
                internal int HoverIndex;
                internal int DragStartX;
                internal bool IsDragging;
                internal bool IsContextMenuOpen;
            }
        }
    }
}
