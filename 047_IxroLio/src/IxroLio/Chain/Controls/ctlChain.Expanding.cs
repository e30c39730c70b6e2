/*
 * Handles expansion of expiry rows in the option chain grid. Before a row expands, it works out an
 * underlying net price for that row's trading class and expiry, refreshes the option pairs held in
 * its child rows, fills each child row and widens text columns to fit their contents. A missing
 * piece of data, an unusable price or an exception cancels the expansion. After expansion, columns
 * are refreshed, the expanded row's expiry becomes the selection, the planner's refresh timer is
 * rescheduled and listeners of changedHandler are told.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using IxroLio.UI;
using galdaLio.Options;
using galdaLio.Underlyings;
using galdaLio;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.Chain.Controls
{
    public partial class ctlChain : AbstractPartControl
    {
        private void HandleBeforeExpand(object c, DevComponents.DotNetBar.SuperGrid.GridBeforeExpandEventArgs e)
        {
            // Returns without cancelling when no event args are given.
            if (e == null) return;
            DevComponents.DotNetBar.SuperGrid.GridContainer container = e.GridContainer;
            if (container == null || container.Tag == null || container.Rows == null || underlying == null)
            {
                e.Cancel = true;
                return;
            }

            double price = double.NaN;
            try
            {
                // The price is taken at the planner's last update, unless that holds the MinValue
                // or MaxValue sentinel, in which case the current time is used.
                DateTime sel = DateTime.Now;
                if (this.planner.LastUpdate != DateTime.MinValue && this.planner.LastUpdate != DateTime.MaxValue)
                {
                    sel = this.planner.LastUpdate;
                }
                // A Tag of any other type leaves price as NaN, which the check below turns into a
                // cancel.
                var sd = container.Tag as DataFeed.OptionChainTradingClassExpirySelection;
                if (sd != null)
                {
                    price = underlying.GetNetPrice(sel, sd.TradingClass, sd.Expiry, underlying.GetProfitLossPrice(DataFeed.ProfitLossPrice.LAST));
                }
            }
            catch
            {
                e.Cancel = true;
                return;
            }

            // Zero, negative and non-finite prices all cancel, since this price is passed to every
            // row fill.
            if (double.IsNaN(price) || double.IsInfinity(price) || price <= 0)
            {
                e.Cancel = true;
                return;
            }

            try
            {
                // Each child row's Tag holds a pair of options, and both go into one flat list so
                // ProcessOptions sees the whole expiry before any row is filled.
                List<Option> options = new List<Option>();
                foreach (DevComponents.DotNetBar.SuperGrid.GridElement item in container.Rows)
                {
                    DevComponents.DotNetBar.SuperGrid.GridRow row = item as DevComponents.DotNetBar.SuperGrid.GridRow;
                    if (row == null) continue;
                    Tuple<Option, Option> pair = row.Tag as Tuple<Option, Option>;
                    if (pair == null) continue;
                    options.Add(pair.Item1);
                    options.Add(pair.Item2);
                }

                ProcessOptions(underlying, options);
                int configuredColumns = ConfigureColumns();
                double maxCallVolume, maxPutVolume;
                // Maximum volumes are found across all child rows first, so every row is filled
                // against the same maxima.
                GetMaxVolumes(container.Rows, out maxCallVolume, out maxPutVolume);

                // Keyed by column index, this holds the widest measured text seen in that column
                // across all filled rows.
                ConcurrentDictionary<int, int> widths = new ConcurrentDictionary<int, int>();
                foreach (DevComponents.DotNetBar.SuperGrid.GridElement item in container.Rows)
                {
                    DevComponents.DotNetBar.SuperGrid.GridRow row = item as DevComponents.DotNetBar.SuperGrid.GridRow;
                    if (row == null) continue;
                    Tuple<Option, Option> pair = row.Tag as Tuple<Option, Option>;
                    if (pair == null) continue;

                    FillComparisonRow(row, pair.Item1, pair.Item2, price, true, configuredColumns, maxCallVolume, maxPutVolume);

                    for (int i = 0; i < row.Cells.Count; i++)
                    {
                        DevComponents.DotNetBar.SuperGrid.GridCell cell = row.Cells[i];
                        string text = string.Empty;
                        if (cell != null)
                        {
                            text = cell.FormattedValue.Trim();
                        }
                        Size size = TextRenderer.MeasureText(text, superGrid.Font);
                        // AddOrUpdate keeps the larger width, so measurements of 40, then 55, then
                        // 50 leave 55.
                        widths.AddOrUpdate(cell.ColumnIndex, size.Width, (index, width) => Math.Max(width, size.Width));
                    }
                }

                foreach (DevComponents.DotNetBar.SuperGrid.GridColumn column in superGrid.PrimaryGrid.Columns)
                {
                    if (column == null || !column.Visible) continue;
                    GenericColumnTag tag = column.Tag as GenericColumnTag;
                    if (tag == null) continue;

                    // Buttons, volume bars, separators and chart columns are not sized from text.
                    switch ((ChainColumns)tag.columnID)
                    {
                        case ChainColumns.None:
                        case ChainColumns.CallBuyButton:
                        case ChainColumns.CallSellButton:
                        case ChainColumns.CallVolumeBar:
                        case ChainColumns.LeftSeparator:
                        case ChainColumns.RightSeparator:
                        case ChainColumns.CallPayoffChart:
                        case ChainColumns.PutPayoffChart:
                        case ChainColumns.SkewChart:
                        case ChainColumns.ParityChart:
                        case ChainColumns.OpenInterestChart:
                        case ChainColumns.PutBuyButton:
                        case ChainColumns.PutSellButton:
                        case ChainColumns.PutVolumeBar:
                            continue;
                    }

                    int width;
                    if (!widths.TryGetValue(column.ColumnIndex, out width))
                    {
                        width = int.MinValue;
                    }
                    // Columns with no measured text keep their current minimum width.
                    if (width == int.MinValue) continue;

                    // Adds 12 pixels of padding and never shrinks the column: a measured 48 with a
                    // minimum of 50 gives 60, while a measured 30 with a minimum of 50 stays at
                    // 50.
                    width = Math.Max(column.MinimumWidth, width + 12);
                    column.MinimumWidth = width;
                }
            }
            catch
            {
                // Any failure while filling rows or measuring text cancels the expansion.
                e.Cancel = true;
            }
        }

        private void HandleAfterExpand(object c, DevComponents.DotNetBar.SuperGrid.GridAfterExpandEventArgs e)
        {
            // Columns are refreshed even when the expanded container is not a row.
            RefreshChainColumns();
            DevComponents.DotNetBar.SuperGrid.GridRow m = e.GridContainer as DevComponents.DotNetBar.SuperGrid.GridRow;
            if (m == null) return;
            if (m.Tag == null) return;
            // A Tag of another type sets SelectedExpiry to null.
            SelectedExpiry = m.Tag as DataFeed.OptionChainTradingClassExpirySelection;
            System.Threading.Timer tmr = this.planner.RefreshTimer;
            if (tmr != null)
            {
                // Reschedules the planner timer to fire after 250 ms and then every 250 ms.
                tmr.Change(250, 250);
            }
            // The handler is copied to a local so it cannot become null between the check and the
            // call.
            EventHandler hexpanded = changedHandler;
            if (hexpanded != null)
            {
                hexpanded(this, System.EventArgs.Empty);
            }
        }
    }
}
