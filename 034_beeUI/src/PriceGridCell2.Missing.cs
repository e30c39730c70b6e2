namespace beeUI
{
    // DrawBidAskArrow, which 053's PortfolioGridControl2.6 calls on a
    // PriceGridCell2 right after setting its value (reading: the cell is redrawn with the up/down status of the new value,
    // as PriceGridCell.Configure does).
    public partial class PriceGridCell2
    {
        public void DrawBidAskArrow() => InvalidateRender();
    }
}
