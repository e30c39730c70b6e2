namespace beeUI
{
    // Configure, which 053's GridPartControl.RowCells calls on a price cell (and on
    // PriceGridCell2) right after setting its value (reading: the cell is redrawn with the new value and highlight).
    public partial class PriceGridCell
    {
        public void Configure() => InvalidateRender();
    }
}
