using System.Drawing;

namespace beeUI
{
    // A member the option chain (047 ctlChain.PriceCells) sets on its price cells and no version holds.
    public partial class PriceGridCell
    {
        /// <summary>Text colour that overrides the style's (the chain's what-if mode shows its prices in the theoretical colour); empty for none.</summary>
        public Color OverridenTextColor { get; set; } = Color.Empty;
    }
}
