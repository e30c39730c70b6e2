/*
 * Nested helper classes for a virtual watchlist data manager control, each holding the fields a
 * callback needs (owner control, feed, item, data) plus small methods that act on them.
 * OrderProcessor merges a feed's open positions into OrdersByKey under a per-symbol key, then
 * counts down a shared counter so a callback fires when the last expected call ends. LoadContext
 * applies loaded data to the owner and posts window messages to its grid host, and DataLoader
 * keeps GetData's result. The two submitter classes set side and quantity on an order request, ask
 * for confirmation, place the order through the feed and record or report the outcome.
 */
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;
using calneVo;
using lorreRia;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using Support;

namespace dalmeRel
{
    public partial class DataManagerUIVirtual : ctlWatchlist
    {
        private sealed partial class OrderProcessor
        {
            /// <summary>
            /// Merges one feed's open positions into OrdersByKey, then counts down Counter.
            /// Positions are taken only when orderId is already a key in CountsById; otherwise
            /// nothing is stored, but the countdown still happens.
            /// </summary>
            internal void ProcessPositions(IDataFeed feed, Guid orderId, ConcurrentDictionary<SymbolSelection, OpenPosition> positions)
            {
                // The early returns sit inside the try, so the finally block runs on every call,
                // the null and unknown-id exits included; without the decrement on those paths the
                // callback would never fire.
                try
                {
                    if (feed == null) return;
                    if (positions == null) return;
                    if (!CountsById.ContainsKey(orderId))
                        return;
                    foreach (var x in positions)
                    {
                        // An entry with a null symbol or a null position is skipped on its own and
                        // the loop goes on.
                        if (x.Key == null) continue;
                        if (x.Value == null) continue;
                        PortfolioLoadForm.PortfolioItem item = new PortfolioLoadForm.PortfolioItem()
                        {
                            Feed = feed,
                            Symbol = x.Key,
                            Position = x.Value
                        };
                        // Broker parameters on the symbol selection win; the position's own
                        // parameters are used only when the selection has none, and both may be
                        // null.
                        BrokerOrderParameters bop = x.Key.BrokerOrderParameters ?? x.Value.BrokerParameters;
                        // When the check on the broker account text passes, the account string the
                        // feed reports for these parameters is passed to SetAccountString before
                        // the key is built.
                        if (dalmeRel.Resources.frmWatchlistLoadFromPortfolio.CheckPathValid<string>(dalmeRel.Resources.DataManagerUI2.GetBrokerAccount<BrokerOrderParameters>(bop, 304, 318), 'ɣ', 561))
                            ProgressForm.SetAccountString<string, BrokerOrderParameters>(bop, feed.GetAccountString(bop), 514, 555);
                        // Without broker parameters the key is the symbol name alone. With them it
                        // is a formatted string that holds both the symbol name and the broker
                        // account, so one symbol held in two accounts gives two keys.
                        string key = bop == null
                            ? dalmeRel.Resources.frmWatchlistMoneyManagement.GetSymbolName<SymbolSelection>(x.Key, 429, 392)
                            : dalmeRel.Resources.ctlChart.FormatText<object, string, object>(
                                dalmeRel.Resources.DataManager.DecodeString(1, 94397758, 15),
                                dalmeRel.Resources.frmWatchlistMoneyManagement.GetSymbolName<SymbolSelection>(x.Key, 666, 703),
                                dalmeRel.Resources.DataManagerUI2.GetBrokerAccount<BrokerOrderParameters>(bop, 891, 885),
                                803, '̼');
                        // A later position with the same key replaces the earlier item, because
                        // the update delegate ignores the existing value.
                        OrdersByKey.AddOrUpdate(key, item, (k, existing) =>
                        {
                            return item;
                        });
                    }
                }
                catch (Exception ex)
                {
                    // An exception stops processing of the remaining positions for this call, and
                    // it is logged, not rethrown.
                    Logger.Main.Error(ex);
                }
                finally
                {
                    // Callback runs once Decrement returns zero or less, so with several calls
                    // sharing Counter it fires on the last one to finish, provided Counter started
                    // at that number of calls.
                    if (Counter.Decrement() <= 0)
                        Callback();
                }
            }
        }

        /// <summary>
        /// Holds the owner control and the loaded data for a series of UI steps; most methods
        /// update Owner and post a message to the grid host's window handle.
        /// </summary>
        private sealed class LoadContext
        {
            public DataManagerUIVirtual Owner;
            public DataManagerVirtualData Data;

            internal void ApplyData()
            {
                // The data is stored before the message is posted, so the value is already set
                // when the grid host handles the queued message.
                Owner.virtualData.Value = Data;
                ControlHelpers.PostMessage(Owner.gridHost.WindowHandle, 1029u, IntPtr.Zero, IntPtr.Zero, 183, 'ú');
            }

            internal void RefreshView()
            {
                ControlHelpers.PostMessage(Owner.gridHost.WindowHandle, 1030u, IntPtr.Zero, IntPtr.Zero, 775, '͊');
            }

            internal void ApplyDocumentTitle()
            {
                Owner.statusText.Value = Data.DocumentTitle;
                ControlHelpers.PostMessage(Owner.gridHost.WindowHandle, 1032u, IntPtr.Zero, IntPtr.Zero, 22, '[');
            }

            /// <summary>
            /// Pairs with EndGridUpdate: BeginDataUpdate on the primary grid panel stays open until
            /// EndGridUpdate calls EndDataUpdate on the same panel lookup. The session-time filter
            /// is copied to the grid host first.
            /// </summary>
            internal void BeginGridUpdate()
            {
                Owner.gridHost.FilterSessionTimes = Data.FilterSessionTimes;
                frmDataManagerIndicatorParameters2.GetPrimaryGridPanel<SuperGridControl>(Owner.gridHost.MainGrid, 'Ř', 272).BeginDataUpdate();
            }

            internal void EndGridUpdate()
            {
                frmDataManagerIndicatorParameters2.GetPrimaryGridPanel<SuperGridControl>(Owner.gridHost.MainGrid, 'ā', 329).EndDataUpdate();
            }

            /// <summary>
            /// Posts a message, then sets Owner.Title and raises the title-changed event with the
            /// same document title.
            /// </summary>
            internal void ApplyWatchlistTitle()
            {
                dalmeRel.Resources.DataManagerUI2.PostWindowMessage(Owner.gridHost.WindowHandle, 1041u, IntPtr.Zero, IntPtr.Zero, 688, 658);
                Owner.Title = Data.DocumentTitle;
                Owner.FireOnChangeWatchlistTitle(Data.DocumentTitle);
            }
        }

        private sealed class ChartGroupFilter
        {
            public DataManagerVirtualData Data;

            /// <summary>
            /// string.Equals compares the names ordinally and case-sensitively; two null names
            /// count as a match.
            /// </summary>
            internal bool MatchesChartGroup(ChartGroup group)
            {
                return string.Equals(group.Name, Data.ChartGroupName);
            }
        }

        private sealed class DataLoader
        {
            public DataManagerUIVirtual Owner;
            public object Result;

            /// <summary>
            /// Stores GetData's return value in Result for the caller to read after this method
            /// returns.
            /// </summary>
            internal void LoadData2()
            {
                Result = Owner.GetData();
            }
        }

        private sealed class BuyOrderSubmitter
        {
            public ChartMarketOrderParameters Parameters;
            public DataManagerUIVirtual Owner;
            public IDataFeed Feed;
            public WatchlistItem Item;

            /// <summary>
            /// Calls SetVisible with false on the parameters control, removes it from the owner's
            /// controls, refreshes the owner, fills Side and Quantity, and places the order only if
            /// ConfirmOrder returns true.
            /// </summary>
            internal void SubmitOrder(OrderRequest e)
            {
                ProgressForm.SetVisible<Control>(Parameters, false, 377, 336);
                dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetControlCollection<Control>(Owner, '˩', 'ʥ').Remove(Parameters);
                SettingsForm.RefreshControl<Control>(Owner, 'Ļ', 374);
                ChartSelectionForm.RefreshAndShow<Control>(Owner, 966, 999);
                e.Side = Side.Buy;
                e.Quantity = ControlHelpers.GetQuantity<ChartMarketOrderParameters>(Parameters, 118, 72);

                Guid orderId = Guid.Empty;
                string error = string.Empty;
                // ConfirmOrder takes the owner's isLoaded2 by reference and may change it; a false
                // result drops the order without logging.
                if (!frmDataManagerIndicatorParameters2.ConfirmOrder<OrderRequest>(e, 0d, ref Owner.isLoaded2, 'Ǳ', 397))
                    return;
                // On success the new order id and its quantity go into the item's order tracker;
                // TryAdd leaves any existing entry for the same id as it is.
                if (Feed.PlaceOrder(e, out orderId, out error))
                    ControlHelpers.GetOrderTracker<WatchlistItem>(Item, 511, 'Ƴ').Orders.TryAdd(orderId, e.Quantity);
                else
                {
                    // The failure text fills a resource format with the feed's error and the
                    // symbol name; it is shown in a dialog and also logged.
                    string task = string.Format(dalmeRel.Resources.CommonWatchlistScanner.GetResourceString15(), error, Item.ChartSelection.SymbolSelection.Name);
                    beeDialogs.ShowTaskError(dalmeRel.Resources.CommonWatchlistScanner.GetResourceString16(), task, true);
                    Logger.Main.Error(task);
                }
            }

            /// <summary>
            /// Removes the parameters control without placing an order; Invalidate followed by
            /// Update repaints the owner at once, not on a later paint message.
            /// </summary>
            internal void RemoveControl()
            {
                ProgressForm.SetVisible<Control>(Parameters, false, 916, 957);
                dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetControlCollection<Control>(Owner, '\u008B', 'Ç').Remove(Parameters);
                Owner.Invalidate();
                Owner.Update();
            }
        }

        private sealed class SecondaryOrderContext
        {
            public ChartMarketOrderParameters Parameters;
            public DataManagerUIVirtual Owner;
            public IDataFeed Feed;
            public WatchlistItem Item;

            /// <summary>
            /// Sell counterpart of BuyOrderSubmitter.SubmitOrder, with the same steps but Side set
            /// to Sell.
            /// </summary>
            internal void SubmitSellOrder(OrderRequest e)
            {
                ProgressForm.SetVisible<Control>(Parameters, false, 262, 303);
                dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetControlCollection<Control>(Owner, ']', '\u0011').Remove(Parameters);
                SettingsForm.RefreshControl<Control>(Owner, 'ϖ', 923);
                ChartSelectionForm.RefreshAndShow<Control>(Owner, 176, 145);
                e.Side = Side.Sell;
                e.Quantity = ControlHelpers.GetQuantity<ChartMarketOrderParameters>(Parameters, 460, 498);

                if (!frmDataManagerIndicatorParameters2.ConfirmOrder<OrderRequest>(e, 0d, ref Owner.isLoaded2, 'ĵ', 329))
                    return;
                Guid orderId = Guid.Empty;
                string error = string.Empty;
                if (Feed.PlaceOrder(e, out orderId, out error))
                    ControlHelpers.GetOrderTracker<WatchlistItem>(Item, 784, '͜').Orders.TryAdd(orderId, e.Quantity);
                else
                {
                    string task = string.Format(dalmeRel.Resources.CommonWatchlistScanner.GetResourceString15(), error, Item.ChartSelection.SymbolSelection.Name);
                    beeDialogs.ShowTaskError(dalmeRel.Resources.CommonWatchlistScanner.GetResourceString16(), task, true);
                    Logger.Main.Error(task);
                }
            }

            /// <summary>
            /// Same steps as BuyOrderSubmitter.RemoveControl: the parameters control is removed and
            /// the owner repainted at once.
            /// </summary>
            internal void RefreshControls()
            {
                ProgressForm.SetVisible<Control>(Parameters, false, 191, 150);
                dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetControlCollection<Control>(Owner, 'ʐ', '˜').Remove(Parameters);
                Owner.Invalidate();
                Owner.Update();
            }
        }

        private sealed partial class OrderContext
        {
            public ChartOrderParameters OrderParameters;
            public DataManagerUIVirtual Host;
            public WatchlistItem Item;
            public IDataFeed DataFeed;
        }
    }
}
