/*
 * Builds and refreshes the option chain grid rows. A full redraw clears the grid, rebuilds every
 * row from the main underlying's options chain, autosizes the columns, posts a message to the
 * control's window and raises SelectionChanged. The lighter redraw keeps the rows and reprices
 * only the child rows under expanded expiry rows. Both share gridHost.isRunning as a reentrancy
 * flag: a call that finds it already set returns at once, and finally clears it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using zalneBex;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Chain.Resources;
using IxroLio.UI;

namespace OptionChainGrid
{
    internal sealed partial class OptionChainGridControl : AbstractPartControl
    {
        private static void ApplyColumnHeaderColor(GridColumn c, Color[] colors)
        {
            // A null column or array, or fewer than two colors, leaves the header unchanged; only
            // the first color is applied, to both default and selected header text.
            if (c == null || colors == null || colors.Length < 2)
                return;

            c.HeaderStyles.Default.TextColor = colors[0];
            c.HeaderStyles.Selected.TextColor = colors[0];
        }

        protected override void INT_AutoSize() => beeUI.GridStyle.AutoSizeColumns(gridHost.superGrid.PrimaryGrid, Font, gridHost.columnIndexes);

        protected override void INT_FullRedraw()
        {
            // Claims the shared flag so a rebuild never overlaps a reprice or another rebuild.
            if (!gridHost.isRunning.TestAndSet(false, true))
                return;

            try
            {
                // Without complete strategy data nothing is rebuilt; the outer finally still
                // releases the flag.
                if (strategy == null || strategy.UserDefinedMainUnderlying == null || strategy.UserDefinedMainUnderlying.OptionsChain == null || strategy.Expiries == null || strategyContexts == null || strategy.Securities == null)
                    return;

                try
                {
                    // Suspending updates avoids repainting per row, and the paired EndDataUpdate
                    // in finally runs even if BuildRows throws.
                    gridHost.superGrid.PrimaryGrid.BeginDataUpdate();
                    gridHost.superGrid.PrimaryGrid.Rows.Clear();
                    BuildRows(strategy.UserDefinedMainUnderlying.OptionsChain);
                    beeUI.GridStyle.AutoSizeColumns(gridHost.superGrid.PrimaryGrid, Font, gridHost.columnIndexes);
                }
                catch (System.Exception e)
                {
                    // Errors are logged, not rethrown, so the message post and the event below
                    // still run.
                    Logger.Iceberg.Error(e);
                }
                finally
                {
                    gridHost.superGrid.PrimaryGrid.EndDataUpdate();
                }

                beeUI.UIExtensions.PostMessage(HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
                // Raised only after the rebuild, so listeners see the new rows.
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
            catch (System.Exception e)
            {
                Logger.Iceberg.Error(e);
            }
            finally
            {
                gridHost.isRunning.Value = false;
            }
        }

        protected override void INT_Redraw()
        {
            if (!gridHost.isRunning.TestAndSet(false, true))
                return;

            try
            {
                if (strategy == null || strategyContexts == null || strategyContexts.Count < 4 || strategy.UserDefinedMainUnderlying == null || strategy.UserDefinedMainUnderlying.OptionsChain == null)
                    return;

                gridHost.superGrid.PrimaryGrid.BeginDataUpdate();

                foreach (GridElement tR in gridHost.superGrid.PrimaryGrid.Rows)
                {
                    // Collapsed expiry rows and non-row elements are skipped.
                    if (!(tR is GridRow tRow) || !tRow.Expanded)
                        continue;

                    var selection = tRow.Tag as OptionChainTradingClassExpirySelection;
                    if (selection == null)
                        continue;

                    // One underlying price per expiry row, taken at the current time for its
                    // trading class and expiry, is shared by all its child rows.
                    double underlyingPrice = strategy.UserDefinedMainUnderlying.GetNetPrice(DateTime.Now, selection.TradingClass, selection.Expiry, strategy.UserDefinedMainUnderlying.ProfitLossPriceValue);

                    foreach (GridElement rx in tRow.Rows)
                    {
                        if (rx is GridRow childRow)
                            UpdateRowPricing(strategy.UserDefinedMainUnderlying.OptionsChain, childRow, underlyingPrice, selection.TradingClass);
                    }
                }
            }
            catch (System.Exception e)
            {
                Logger.Iceberg.Error(e);
            }
            finally
            {
                gridHost.superGrid.PrimaryGrid.EndDataUpdate();
                gridHost.isRunning.Value = false;
            }
        }

        public int GetContentWidth()
        {
            int width = 0;

            foreach (GridColumn column in gridHost.superGrid.PrimaryGrid.Columns)
            {
                if (column != null && column.Visible)
                    width += column.Width;
            }

            if (gridHost.superGrid.VScrollBar.Visible)
                width += SystemInformation.VerticalScrollBarWidth;

            // For columns of 100 and 80 and a reported scrollbar width of 17, this returns 201.
            return width + 4;
        }
    }
}
