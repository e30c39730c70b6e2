/*
 * Walks every row of the book grid's primary grid and calls TestResetHighligh on each
 * PriceGridCell in the highlight, ask, volume, bid, price and symbol columns.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;

namespace beeBook
{
    public partial class ctlBook2 : UserControl
    {
        private void ResetRowHighlights()
        {
            foreach (GridRow obj in bookView.DataGrid.PrimaryGrid.Rows)
            {
                // Because foreach already casts each element to GridRow, this test only skips null
                // entries.
                if (!(obj is GridRow))
                    continue;

                // The as cast yields null for a cell that is not a PriceGridCell, so such cells
                // are left untouched.
                object highlightObj = obj.Cells[HighlightColumn] as PriceGridCell;
                if (highlightObj != null)
                    (highlightObj as PriceGridCell).TestResetHighligh();

                object askObj = obj.Cells[bookView.AskColumn] as PriceGridCell;
                if (askObj is PriceGridCell)
                    (askObj as PriceGridCell).TestResetHighligh();

                // Volume cells are reset only while their column is visible, so a hidden column
                // keeps its cells' highlight state.
                if (bookView.VolumeColumn.Visible)
                {
                    object volumeObj = obj.Cells[bookView.VolumeColumn] as PriceGridCell;
                    if (volumeObj != null)
                        (volumeObj as PriceGridCell).TestResetHighligh();
                }

                object bidObj = obj.Cells[BidColumn] as PriceGridCell;
                if (bidObj != null)
                    (bidObj as PriceGridCell).TestResetHighligh();

                object pgc = obj.Cells[PriceColumn] as PriceGridCell;
                if (pgc != null)
                    (pgc as PriceGridCell).TestResetHighligh();

                // Symbol cells follow the same visibility rule as volume cells.
                if (bookView.SymbolColumn.Visible)
                {
                    object symbolObj = obj.Cells[bookView.SymbolColumn] as PriceGridCell;
                    if (symbolObj is PriceGridCell)
                        (symbolObj as PriceGridCell).TestResetHighligh();
                }
            }
        }
    }
}
