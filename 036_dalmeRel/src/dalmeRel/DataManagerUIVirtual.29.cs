/*
 * Nested helpers of DataManagerUIVirtual that read watchlist column values, build virtual grid
 * rows, wrap deferred calls and push order results to the grid. The item getters in DelegateCache
 * take a WatchlistItem and return null when it is missing. GetTimeFrame returns 0 instead. Most
 * getters also walk down through a chart selection or a money-management object, stopping at the
 * first missing link. ItemUpdate and AddSymbolState hold an owner and the call's arguments in
 * fields, so a parameterless method can make the call later. AddSymbolState keeps the call's
 * outcome in Result. OrderProcessor.RefreshScripts copies the stored orders into the owner's scan
 * results and then posts a message to the grid host's window.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using lorreRia;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
namespace dalmeRel
{
    public partial class DataManagerUIVirtual : ctlWatchlist
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Goes from the item to its chart selection and then to its symbol selection,
            /// returning null at the first missing step instead of throwing a
            /// NullReferenceException.
            /// </summary>
            internal object GetRight(WatchlistItem e)
            {
                if (e == null)
                {
                    return null;
                }
                ChartSelection selection = frmDataManagerIndicatorParameters2.GetChartSelection(e, 578, 535);
                if (selection == null)
                {
                    return null;
                }
                SymbolSelection symbolSelection = selection.SymbolSelection;
                if (symbolSelection == null)
                {
                    return null;
                }
                return symbolSelection.Right;
            }

            internal object GetSector(WatchlistItem e)
            {
                if (e == null)
                {
                    return null;
                }
                // Same chain as GetRight, written with null-conditional operators. A null chart
                // selection or a null symbol selection gives null.
                return frmDataManagerIndicatorParameters2.GetChartSelection(e, 596, 513)?.SymbolSelection?.Sector;
            }

            internal object GetStopLossAmount(WatchlistItem e)
            {
                if (e == null)
                {
                    return null;
                }
                // Money-management values come from a different lookup than chart-selection
                // values. If there is no money-management object the result is null. Otherwise the
                // stop-loss amount is read through the thread-safe double accessor, not returned
                // directly.
                WatchlistMoneyManagement moneyManagement = Support.ChartSelectionForm.GetMoneyManagement(e, 179, 144);
                if (moneyManagement == null)
                {
                    return null;
                }
                return frmDataManagerIndicatorParameters2.GetThreadSafeDoubleValue(moneyManagement.StopLossAmount, '\u01D2', 462);
            }

            internal object GetStrike(WatchlistItem e)
            {
                if (e == null)
                {
                    return null;
                }
                ChartSelection selection = frmDataManagerIndicatorParameters2.GetChartSelection(e, 607, 522);
                if (selection == null)
                {
                    return null;
                }
                SymbolSelection symbolSelection = selection.SymbolSelection;
                if (symbolSelection == null)
                {
                    return null;
                }
                return symbolSelection.Strike;
            }

            internal object GetSymbol(WatchlistItem e)
            {
                if (e == null)
                {
                    return null;
                }
                return frmDataManagerIndicatorParameters2.GetChartSelection(e, 20, 65)?.SymbolSelection?.Symbol;
            }

            internal object GetTakeProfitAmount(WatchlistItem e)
            {
                if (e == null)
                {
                    return null;
                }
                // Same pattern as GetStopLossAmount, applied to the take-profit amount.
                WatchlistMoneyManagement moneyManagement = Support.ChartSelectionForm.GetMoneyManagement(e, 871, 836);
                if (moneyManagement == null)
                {
                    return null;
                }
                return frmDataManagerIndicatorParameters2.GetThreadSafeDoubleValue(moneyManagement.TakeProfitAmount, '\u03B7', 939);
            }

            internal object GetTimestamp(WatchlistItem e)
            {
                if (e == null)
                {
                    return null;
                }
                // Only the null check happens here; the helper call produces the whole result.
                return frmDataManagerIndicatorParameters2.GetLastTickTime(e, 745, 651);
            }

            internal object GetTimeFrame(WatchlistItem e)
            {
                // Unlike the other item getters, a missing item gives a boxed 0 rather than null.
                if (e == null)
                {
                    return 0;
                }
                // When the comparison helper reports the item's chart selection as equal to null,
                // 0 is returned in place of e.TimeFrame. Only otherwise does the item's own time
                // frame reach the column.
                if (Support.ChartSelectionForm.AreChartSelectionsEqual<ChartSelection, ChartSelection>(frmDataManagerIndicatorParameters2.GetChartSelection(e, 780, 865), null, '\u02EB', 653))
                {
                    return 0;
                }
                return e.TimeFrame;
            }

            internal object GetTrailingStopAmount(WatchlistItem e)
            {
                if (e == null)
                {
                    return null;
                }
                // Same pattern as the other money-management getters, here for the trailing stop
                // amount.
                WatchlistMoneyManagement moneyManagement = Support.ChartSelectionForm.GetMoneyManagement(e, 691, 656);
                if (moneyManagement == null)
                {
                    return null;
                }
                return frmDataManagerIndicatorParameters2.GetThreadSafeDoubleValue(moneyManagement.TrailingStopAmount, '\u012B', 311);
            }

            internal object GetTrailingStopRiskPercent(WatchlistItem e)
            {
                if (e == null)
                {
                    return null;
                }
                WatchlistMoneyManagement moneyManagement = Support.ChartSelectionForm.GetMoneyManagement(e, 812, 783);
                if (moneyManagement == null)
                {
                    return null;
                }
                return frmDataManagerIndicatorParameters2.GetThreadSafeDoubleValue(moneyManagement.TrailingStopRiskPercent, '\u01F6', 490);
            }

            internal object GetPrice(WatchlistItem e)
            {
                if (e == null)
                {
                    return null;
                }
                // Price and secondary price use the same market-value helper and differ only in
                // the arguments they pass.
                return dalmeRel.Resources.frmWatchlistMoneyManagement.GetMarketValue(e, '\u0085', 203);
            }

            internal object GetSecondaryPrice(WatchlistItem e)
            {
                if (e == null)
                {
                    return null;
                }
                return dalmeRel.Resources.frmWatchlistMoneyManagement.GetMarketValue(e, '\u001E', 81);
            }

            internal object GetQuantity(WatchlistItem e)
            {
                if (e == null)
                {
                    return null;
                }
                // Quantity comes from a generic item-value helper, not from a money-management or
                // chart-selection lookup.
                return dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetWatchlistItemValue(e, 262, '\u0141');
            }

            internal int GetColumnIndex(GridColumn e)
            {
                return Support.ChartSelectionForm.GetColumnMetric(e, 384, 506);
            }

            internal bool HasPermission(PropertyCategory<ColumnId> e)
            {
                // Permission is granted only when Tag holds UserPermissions.Administrator. A null
                // tag, or a tag of any other type, returns false. For example, a Tag of
                // UserPermissions.Administrator gives true, and the string "Administrator" gives
                // false.
                if (e.Tag == null)
                {
                    return false;
                }
                object tag = e.Tag;
                if (!(tag is UserPermissions))
                {
                    return false;
                }
                return (UserPermissions)tag == UserPermissions.Administrator;
            }

            /// <summary>
            /// Ignores both arguments and always returns 0.
            /// </summary>
            internal int GetDefaultIndex(Guid e, int m)
            {
                return 0;
            }

            internal void Initialize()
            {
                Support.ControlHelpers.RunDefault(67, 95);
            }

            /// <summary>
            /// Builds a new instance through the copy constructor. CopyScriptedIndicator does the
            /// same thing through a local variable.
            /// </summary>
            internal DataManagerScriptedIndicator CloneScriptedIndicator(DataManagerScriptedIndicator e)
            {
                return new DataManagerScriptedIndicator(e);
            }

            /// <summary>
            /// Only the pair's Value is cloned; the Guid key is not carried into the new alert.
            /// </summary>
            internal DataManagerAlert CloneAlert(KeyValuePair<Guid, DataManagerAlert> e)
            {
                return new DataManagerAlert(e.Value);
            }

            internal DataManagerScriptedIndicator CopyScriptedIndicator(DataManagerScriptedIndicator e)
            {
                DataManagerScriptedIndicator copy = new DataManagerScriptedIndicator(e);
                return copy;
            }
        }

        /// <summary>
        /// RowArgs must be set before BuildRow runs. BuildRow ignores both of its parameters and
        /// builds the row from RowArgs alone.
        /// </summary>
        private sealed class RowBuilder
        {
            public GridVirtualRowEventArgs RowArgs;

            internal GridRow BuildRow(WatchlistItem e, GridRow m)
            {
                return dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetVirtualGridRow(RowArgs, 587, 602);
            }
        }

        /// <summary>
        /// Owner, Item and IsEnabled must be assigned before RunUpdate is called. RunUpdate just
        /// forwards them to AttachWatchlistItem.
        /// </summary>
        private sealed class ItemUpdate
        {
            public DataManagerUIVirtual Owner;
            public WatchlistItem Item;
            public bool IsEnabled;

            internal void RunUpdate()
            {
                Owner.AttachWatchlistItem(Item, IsEnabled);
            }
        }

        /// <summary>
        /// Result stays null until AddSymbol has run, so a caller should read it only after the
        /// call.
        /// </summary>
        private sealed class AddSymbolState
        {
            public DataManagerUIVirtual Owner;
            public ChartSelection Selection;
            public string Symbol;
            public object Result;

            internal void AddSymbol()
            {
                Result = Owner.AddSingleSymbol(Selection, Symbol);
            }
        }

        private sealed partial class OrderProcessor
        {
            /// <summary>
            /// Returns early when no orders are stored, or when either control-state check on Owner
            /// returns true. Only when both checks are false does it publish the orders and notify
            /// the grid host.
            /// </summary>
            internal void RefreshScripts()
            {
                if (OrdersByKey.Count < 1)
                {
                    return;
                }
                if (dalmeRel.Resources.frmWatchlistMoneyManagement.IsControlVisible<Control>(Owner, '\u03A1', '\u03FE'))
                {
                    return;
                }
                if (Support.SettingsForm.IsControlReady<Control>(Owner, 280, '\u0153'))
                {
                    return;
                }
                // ToList takes a snapshot, so entries added to OrdersByKey after this line do not
                // change the list held by ScanResults.
                Owner.ScanResults.Value = OrdersByKey.Values.ToList();
                // PostMessage queues the message to the grid host's window and returns without
                // waiting, so the grid reacts later on its own message loop. ScanResults must
                // therefore be assigned first, as the line above does.
                UIExtensions.PostMessage(Owner.gridHost.Handle, 1036u, IntPtr.Zero, IntPtr.Zero);
            }
        }
    }
}
