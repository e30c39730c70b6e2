/*
 * Nested helper classes of the watchlist data manager that hold captured state for callbacks and
 * selector delegates. Some push the second chart selection's timeframe and bar count to all items,
 * or hand cached cells to the grid host and post it a window message. Others set a manual open
 * position from a form's values, drop DOM forms from the grid host's list when they close, or
 * place an order from a temporary price box and then dispose it. Their fields must be set by
 * whoever creates them before the methods are attached as handlers or delegates.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using dalmeRel.Resources;
using DevComponents.DotNetBar.SuperGrid;
using System.Threading.Tasks;
using lorreRia;
using DataFeed;
using beeUI;
using zalneBex;
using DataFeedUI;
using Support;

namespace dalmeRel
{
    public partial class DataManagerUIVirtual : dalmeRel.ctlWatchlist
    {
        private sealed partial class CorrelationState
        {
            /// <summary>
            /// Reads periodicity and interval from the second chart selection and applies them to
            /// all items, then applies that selection's bar count.
            /// </summary>
            internal void ApplyTimeframeAndBars()
            {
                Owner.SetAllTimeframe(Owner.chartSelection2.Periodicity, Owner.chartSelection2.Interval);
                Owner.SetAllBarsCount(Owner.chartSelection2.BarsCount);
            }

            /// <summary>
            /// The task argument is never read. The method returns quietly if the cache is null or
            /// empty, or if either owner check fails. Otherwise it stores the cache in the grid
            /// host's pending cells before posting the message with zero parameters, so the value
            /// is already in place when the message is sent.
            /// </summary>
            internal void PostRefreshMessage(Task task)
            {
                if (CellCache == null || CellCache.Count < 1)
                {
                    return;
                }
                if (!frmWatchlistMoneyManagement.IsControlVisible<Control>(Owner, '\u008D', 'Ò'))
                {
                    return;
                }
                if (!SettingsForm.IsControlReady<Control>(Owner, 108, '\''))
                {
                    return;
                }
                Owner.gridHost.PendingCells.Value = CellCache;
                UIExtensions.PostMessage(Owner.gridHost.Handle, 1044u, IntPtr.Zero, IntPtr.Zero);
            }
        }

        private sealed class ColumnKindC
        {
            public Vector2 Selected;

            /// <summary>
            /// Both arguments are ignored and the stored Selected value is returned, so every item
            /// maps to the same value.
            /// </summary>
            internal Vector2 SelectResult(WatchlistItem item, Vector2 current)
            {
                return Selected;
            }
        }

        private sealed class ChartFormContext
        {
            public WatchlistItem Item;
            public SettingsForm Source;

            /// <summary>
            /// Replaces the item's manual open position: the quantity comes from the source form's
            /// amount and the average price from its balance.
            /// </summary>
            internal void OpenManualPosition(object sender, EventArgs e)
            {
                ControlHelpers.GetItemSettings<WatchlistItem>(Item, 280, 'Ŕ').ManualOpenPosition.Value = new OpenPosition
                {
                    Quantity = Source.AmountValue(),
                    AveragePrice = Source.BalanceValue()
                };
            }
        }

        private sealed class DomFormClosingHandler
        {
            public DataManagerUIVirtual Owner;
            public FrmBaseDOM DomForm;

            /// <summary>
            /// Removes the captured form from the owner's DOM form list; the field records which
            /// form this handler belongs to.
            /// </summary>
            internal void OnDomFormClosing(object sender, FormClosingEventArgs e)
            {
                Owner.gridHost.DomForms.Remove(DomForm);
            }
        }

        private sealed class PriceBoxDisposer
        {
            public TextBoxPriceControl PriceBox;
            public DataManagerUIVirtual Owner;
            public double price;
            public WatchlistItem Item;

            /// <summary>
            /// An order is placed only when the check on the price box does not report
            /// cancellation; any exception is logged rather than rethrown.
            /// </summary>
            internal void DisposePriceBox(object sender, EventArgs e)
            {
                if (PriceBox == null)
                {
                    return;
                }
                try
                {
                    if (!DataManagerUI2.IsPopupCancelled<TextBoxPriceControl>(PriceBox, 571, 626))
                    {
                        Owner.PlaceOrderFromPriceBox(PriceBox, price, frmWatchlistLoadFromPortfolio.GetWatchlistItemValue<WatchlistItem>(Item, 782, '͆'));
                    }
                }
                catch (Exception ex)
                {
                    ChartSelectionForm.LogException<Exception, Logger>(frmWatchlistMoneyManagement.GetLogger(120, 13), ex, 105, 116);
                }
                finally
                {
                    // The field is cleared first, so a repeated call stops at the null check
                    // above. The box is removed and disposed whether or not the order succeeded.
                    TextBoxPriceControl box = PriceBox;
                    PriceBox = null;
                    if (box != null)
                    {
                        Owner.Controls.Remove(box);
                        box.Dispose();
                    }
                }
            }
        }

        private sealed class GridRowSelector
        {
            public Tuple<WatchlistItem, GridRow> Pair;

            /// <summary>
            /// Ignores both arguments and always returns the row from the captured pair.
            /// </summary>
            internal GridRow SelectGridRow(WatchlistItem item, GridRow row)
            {
                return Pair.Item2;
            }
        }

        private sealed class DomRemovalHandler
        {
            public FrmBaseDOM DomForm;
            public DataManagerUIVirtual Owner;

            internal void OnDomFormClosed(object sender, FormClosingEventArgs e)
            {
                // Drops the captured form from the owner's list, just as the closing handler above
                // does.
                Owner.gridHost.DomForms.Remove(DomForm);
            }
        }

        private sealed class ColumnKindB
        {
            public GridColumn Column;

            /// <summary>
            /// Value, text, sort key and filter value all come from the same column lookup, so they
            /// always agree for an item.
            /// </summary>
            internal object GetColumnValue(WatchlistItem item)
            {
                return DataManagerUIVirtual.GetColumnValue(item, Column);
            }

            internal object GetColumnText(WatchlistItem item)
            {
                return DataManagerUIVirtual.GetColumnValue(item, Column);
            }

            internal object GetColumnSortKey(WatchlistItem item)
            {
                return DataManagerUIVirtual.GetColumnValue(item, Column);
            }

            internal object GetColumnFilterValue(WatchlistItem item)
            {
                return DataManagerUIVirtual.GetColumnValue(item, Column);
            }
        }
    }
}
