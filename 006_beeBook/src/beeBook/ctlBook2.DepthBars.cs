/*
 * Shows on the book view's progress bar the bids' share of the combined ask and bid amount, as a
 * whole percentage. If a market depth snapshot exists and has an ask or bid side, the share comes
 * from the summed order sizes on each side. Otherwise the grid decides: with no rows the bar and
 * its layout row are hidden, and with rows the first row's ask and price cells give the figures.
 * Any exception is logged and resets the result to zero. The finally block then clamps the result
 * into the bar's range and assigns it.
 */
#region USING_DIRECTIVES

using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Nevron.UI.WinForm.Controls;
using DevComponents.DotNetBar.SuperGrid;

using beeUI;
using calneVo;
using zalneBex;
using DataFeed;

using Size = System.Drawing.Size;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using Font = System.Drawing.Font;
using RectangleF = System.Drawing.RectangleF;
using Color = System.Drawing.Color;

using Label = System.Windows.Forms.Label;
using TextBox = System.Windows.Forms.TextBox;
#endregion

#pragma warning disable IDE0130 // Namespace does not match folder structure
namespace beeBook
#pragma warning restore IDE0130 // Namespace does not match folder structure
{
    public partial class ctlBook2 : UserControl
    {

        #region ท ======== PRIVATE ========

        #region ท Methods


        #region ч MarketDepth

        private void UpdateDepthBars()
        {
            // Stays zero unless a branch computes a share, so the hidden-bar paths end with the
            // bar at its clamped zero.
            int percent = 0;

            ButtonStyle.ControlHelpers.SetProgressMinimum<NProgressBarProperties>(beeBook.Resources.beeBook.ControlAccessors.GetProgressBarProperties<NProgressBar>(bookView.ProgressBar, 193, 219), 0, 560, 606);
            ButtonStyle.ControlHelpers.SetProgressMaximumAndValue<NProgressBarProperties>(beeBook.Resources.beeBook.ControlAccessors.GetProgressBarProperties<NProgressBar>(bookView.ProgressBar, 113, 107), 100, 371, 260);
            try
            {
                // A null marketDepth leaves depth null, which sends control to the grid-based
                // branches below.
                MarketDepth depth = marketDepth == null ? null : new MarketDepth(marketDepth.Value);
                // One side may be null; a missing side counts as zero in the sums below.
                if (depth != null && (depth.AskOrders != null || depth.BidOrders != null))
                {
                    double askTotal = depth.AskOrders != null ? depth.AskOrders.Sum(item => item.Value.Size) : 0d;
                    double bidTotal = depth.BidOrders != null ? depth.BidOrders.Sum(item => item.Value.Size) : 0d;
                    double total = askTotal + bidTotal;

                    // The zero check prevents a division by zero when both sides sum to nothing.
                    // For example, asks 300 and bids 100 give a total of 400, so the share is 100
                    // × 100 / 400 = 25.
                    double share = total != 0d ? ButtonStyle.AssemblyResolver.RoundValue(bidTotal * 100d / total, 249, 223) : 0d;
                    // The cast to int drops any fraction left in the share.
                    percent = (int)share;

                    // With depth data present, the bar is shown and its layout row is given a
                    // height of 22 so the bar takes up space.
                    beeBook.Resources.beeBook.ApplyVisibility<Control>(bookView.ProgressBar, true, 711, 'ʃ');
                    TableLayoutRowStyleCollection rowStyles = ButtonStyle.AssemblyResolver.GetRowStyles<TableLayoutPanel>(bookView.MainLayout, 109, 'b');
                    TableLayoutPanelCellPosition position = ButtonStyle.GetControlCellPosition<TableLayoutPanel, Control>(bookView.MainLayout, bookView.ProgressBar, '̎', '\u0378');
                    beeBook.Resources.beeBook.SetRowHeight<RowStyle>(ButtonStyle.ControlHelpers.GetRowStyle<TableLayoutRowStyleCollection>(rowStyles, beeBook.Resources.beeBook.ControlAccessors.GetRowIndex(ref position, 931, 1000), 690, 762), 22f, 372, 'ŋ');
                }
                else if (beeBook.Resources.beeBook.GetRows<GridContainer>(beeBook.Resources.beeBook.ControlAccessors.GetPrimaryGrid<SuperGridControl>(bookView.DataGrid, 663, 732), 'ń', 258).Count < 1)
                {
                    // With no depth data and an empty grid, the bar is hidden and its row height
                    // is set to 0, collapsing the space.
                    beeBook.Resources.beeBook.ApplyVisibility<Control>(bookView.ProgressBar, false, 564, 'ɰ');
                    TableLayoutRowStyleCollection rowStyles = ButtonStyle.AssemblyResolver.GetRowStyles<TableLayoutPanel>(bookView.MainLayout, 314, 'ĵ');
                    TableLayoutPanelCellPosition position = ButtonStyle.GetControlCellPosition<TableLayoutPanel, Control>(bookView.MainLayout, bookView.ProgressBar, 'ţ', 'ĕ');
                    beeBook.Resources.beeBook.SetRowHeight<RowStyle>(ButtonStyle.ControlHelpers.GetRowStyle<TableLayoutRowStyleCollection>(rowStyles, beeBook.Resources.beeBook.ControlAccessors.GetRowIndex(ref position, 949, 1022), 978, 922), 0f, 176, '\u008F');
                }
                else
                {
                    // Only the first grid row is read, and it must be a GridRow to supply values.
                    GridRow row = beeBook.Resources.beeBook.GetRows<GridContainer>(beeBook.Resources.beeBook.ControlAccessors.GetPrimaryGrid<SuperGridControl>(bookView.DataGrid, 867, 808), 'ϥ', 931)[0] as GridRow;
                    if (row == null)
                    {
                        // A first row that is not a GridRow hides the bar and collapses its layout
                        // row to zero height, the same as an empty grid.
                        bookView.ProgressBar.Visible = false;
                        TableLayoutRowStyleCollection rowStyles = bookView.MainLayout.RowStyles;
                        TableLayoutPanelCellPosition position = bookView.MainLayout.GetCellPosition(bookView.ProgressBar);
                        rowStyles[position.Row].Height = 0f;
                    }
                    else
                    {
                        // Both values default to zero, so an empty cell counts as nothing in the
                        // total.
                        double askValue = 0d;
                        double bidValue = 0d;

                        object value = beeBook.Resources.beeBook.GetCellValue<GridCell>(beeBook.Resources.beeBook.GetCellForColumn<GridCellCollection, GridColumn>(ButtonStyle.GetRowCells<GridRow>(row, 'n', 44), bookView.AskColumn, 49, 'I'), 954, 987);
                        if (value != null)
                        {
                            askValue = beeBook.Resources.beeBook.ControlAccessors.ConvertValueToDouble<object>(value, 713, 672);
                        }

                        value = beeBook.Resources.beeBook.GetCellValue<GridCell>(beeBook.Resources.beeBook.GetCellForColumn<GridCellCollection, GridColumn>(ButtonStyle.GetRowCells<GridRow>(row, 'f', 36), PriceColumn, 144, 'è'), 82, 51);
                        if (value != null)
                        {
                            bidValue = beeBook.Resources.beeBook.ControlAccessors.ConvertValueToDouble<object>(value, 315, 338);
                        }

                        if (!ButtonStyle.ControlHelpers.IsInvalidPrice(askValue, '¾', 'ó'))
                        {
                            askValue = 0d;
                        }
                        if (!calneVo.Extensions.IsValidPrice(bidValue))
                        {
                            bidValue = 0d;
                        }

                        double total = askValue + bidValue;
                        // For example, an ask of 2 and a bid of 1 give 1 × 100 / 3 ≈ 33.33, which
                        // rounds to 33.
                        double share = total != 0d ? Math.Round(bidValue * 100d / total) : 0d;
                        percent = (int)share;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading depth or grid data falls back to a zero share after
                // the error is logged.
                percent = 0;
                Logger.Main.Error(ex);
            }
            finally
            {
                // Clamping to the bar's own Minimum and Maximum keeps the assignment within range
                // on every path, including after an exception. A share of 120, for instance, would
                // be cut down to the maximum.
                percent = Math.Max(percent, bookView.ProgressBar.Properties.Minimum);
                percent = Math.Min(percent, bookView.ProgressBar.Properties.Maximum);
                bookView.ProgressBar.Properties.Value = percent;
            }
        }

        #endregion
        #endregion

        #endregion
    }
}
