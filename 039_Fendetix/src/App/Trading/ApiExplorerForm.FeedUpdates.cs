/*
 * Handles incoming data-feed updates for the form: bid/ask ticks, market depth, latest trade
 * ticks, symbol-selection changes and market orders, plus tagging of virtual grid rows. The tick
 * and depth handlers run a chain of early-return guards (IsInitialized, control disposal and state
 * checks, feed presence, null input, symbol match) before storing anything, and they catch and log
 * any exception instead of letting it reach the caller. The symbol-selection and order handlers
 * can also notify the window by posting a message to WindowHandle.
 */
using System;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Trading
{
    internal sealed partial class ApiExplorerForm : DataFeed.CtlBaseBook
    {
        protected void ApplyTick(DataFeed.Tick v)
        {
            // The selector holds the incoming tick as Fallback. Its Select method is handed to
            // BidTick.TestAndSet below.
            var selector = new TickSelector();
            selector.Fallback = v;
            try
            {
                if (IsInitialized)
                {
                    return;
                }

                if (ChartOrderPanel.IsControlDisposed(this, 858, 854))
                {
                    return;
                }

                if (ControlHelper.CheckControlState(this, 694, '\u02C4'))
                {
                    return;
                }

                if (ControlHelper.GetDataFeed(this, '\u038E', 991) == null)
                {
                    return;
                }

                if (v == null)
                {
                    return;
                }

                if (OrderAmountRequest.GetTickSymbol(v, 71, 'q') == null)
                {
                    return;
                }

                // A CompareRealtimeSymbols result of 0 means the symbols match, so any non-zero
                // result drops a tick for another instrument.
                if (ControlHelper.GetDataFeed(this, '\u0307', 854)
                        .CompareRealtimeSymbols(OrderAmountRequest.GetTickSymbol(v, 550, '\u0210'), SelectedSymbol.Value) != 0)
                {
                    return;
                }

                // The filter delegate is created on first use and cached in
                // DelegateCache.AnyTickFilter, so later ticks reuse it. The selector delegate is
                // new on each call because it wraps this tick.
                this.BidTick.TestAndSet((DelegateCache.AnyTickFilter ?? (DelegateCache.AnyTickFilter = new System.Func<DataFeed.Tick, bool>(DelegateCache.Instance.MatchTrackedTick))), new System.Func<DataFeed.Tick, DataFeed.Tick>(selector.Select));

                // Each price field is written only when the tick's value is non-zero (absolute
                // value above double.Epsilon), so a zero side keeps the last shown value. For
                // example, ask 0 and bid 101.5 updates only BidPrice.
                if (Math.Abs(KeyValueGridControl.GetAskValue(v, '{', 'I')) > double.Epsilon)
                {
                    this.AskPrice.Value = KeyValueGridControl.GetAskValue(v, '\u0218', '\u022A');
                }

                if (Math.Abs(v.BidPrice) > double.Epsilon)
                {
                    this.BidPrice.Value = v.BidPrice;
                }

                if (Math.Abs(v.Price) > double.Epsilon)
                {
                    this.DisplayedQuantity.Value = v.Price;
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions from the guards or the updates are logged and swallowed.
                zalneBex.Logger.DFFendetix.Error(ex);
            }
        }

        protected void ApplyMarketDepth(DataFeed.MarketDepth v)
        {
            try
            {
                if (IsInitialized)
                {
                    return;
                }

                if (ChartOrderPanel.IsControlDisposed(this, 610, 622))
                {
                    return;
                }

                if (ControlHelper.CheckControlState(this, 181, '\u00C7'))
                {
                    return;
                }

                if (ControlHelper.GetDataFeed(this, '\u01F9', 424) == null)
                {
                    return;
                }

                if (v == null)
                {
                    return;
                }

                if (v.SymbolSelection == null)
                {
                    return;
                }

                if (ControlHelper.GetDataFeed(this, '\u03F3', 930).CompareRealtimeSymbols(v.SymbolSelection, this.SelectedSymbol.Value) != 0)
                {
                    return;
                }

                // Depth is replaced with the whole incoming snapshot, after the same guards and
                // symbol match that ApplyTick uses.
                this.Depth = v;
            }
            catch (System.Exception ex)
            {
                zalneBex.Logger.DFFendetix.Error(ex);
            }
        }

        protected void ApplyLatestTick(DataFeed.Tick v)
        {
            var resolver = new TickResolver();
            resolver.DefaultTick = v;
            try
            {
                if (IsInitialized)
                {
                    return;
                }

                if (ChartOrderPanel.IsControlDisposed(this, 889, 885))
                {
                    return;
                }

                if (ControlHelper.CheckControlState(this, 642, '\u02F0'))
                {
                    return;
                }

                if (v == null)
                {
                    return;
                }

                if (OrderAmountRequest.GetTickSymbol(v, 402, '\u01A4') == null)
                {
                    return;
                }

                // Here the feed is resolved through PortfolioBook from the symbol given by
                // SymbolMapper2.GetMicroChartSymbol, and the tick is matched against that symbol,
                // not against SelectedSymbol.
                if (SymbolMapper2.GetMicroChartSymbol(this, '\u0358', 848) == null)
                {
                    return;
                }

                var dataFeed = PortfolioBook.GetDataFeed(SymbolMapper2.GetMicroChartSymbol(this, '\u01E4', 492), 286, '\u0144');
                if (dataFeed == null)
                {
                    return;
                }

                if (dataFeed.CompareRealtimeSymbols(SymbolMapper2.GetMicroChartSymbol(this, '\u03F2', 1018), OrderAmountRequest.GetTickSymbol(v, 118, '@')) != 0)
                {
                    return;
                }

                // A price below double.Epsilon, which covers zero and any negative price, discards
                // the whole tick. ApplyTick instead only skips zero fields.
                if (v.Price < double.Epsilon)
                {
                    return;
                }

                // A time of DateTime.MinValue or DateTime.MaxValue is replaced with local
                // DateTime.Now. This changes the caller's tick object before it is stored.
                if (v.Time == System.DateTime.MinValue)
                {
                    v.Time = System.DateTime.Now;
                }
                else
                {
                    if (v.Time == System.DateTime.MaxValue)
                    {
                        v.Time = System.DateTime.Now;
                    }
                }

                // The filter is cached once in DelegateCache.TrackedTickFilter, and
                // resolver.Resolve wraps the incoming tick.
                this.LatestTick.TestAndSet((DelegateCache.TrackedTickFilter ?? (DelegateCache.TrackedTickFilter = new System.Func<DataFeed.Tick, bool>(DelegateCache.Instance.MatchTick))), new System.Func<DataFeed.Tick, DataFeed.Tick>(resolver.Resolve));
            }
            catch (System.Exception ex)
            {
                zalneBex.Logger.DFFendetix.Error(ex);
            }
        }

        protected void ApplySymbolSelection(DataFeed.SymbolSelection v)
        {
            var current = this.SelectedSymbol.Value;
            // If there is no incoming selection, no current selection, no feed, or the current
            // selection has no BrokerOrderParameters, the method only writes a debug log and
            // returns.
            if (v == null || current == null || ControlHelper.GetDataFeed(this, '\u0220', 625) == null || current.BrokerOrderParameters == null)
            {
                HistoryParametersControl.LogDebug(ControlHelper.SelectLogger(774, '\u032A'),
                    ChartOrderPanel.ResolveCachedText(2, 466071606, 0, typeof(Fendetix.FendetixGetSupportedIndexesRequest)),
                    165, '\u0084');
                return;
            }

            // When CompareOrderSymbols returns 0, the window gets a posted message with zero
            // parameters and the account-string handling below is skipped.
            if (ControlHelper.GetDataFeed(this, '\u0260', 561).CompareOrderSymbols(v, this.SelectedSymbol.Value) == 0)
            {
                beeUI.UIExtensions.PostMessage(this.WindowHandle, 1025u, System.IntPtr.Zero, System.IntPtr.Zero);
                return;
            }

            // The incoming account string comes from its own BrokerOrderParameters. If that is
            // empty, it comes from the feed PortfolioBook finds for the selection. With no such
            // feed it stays empty.
            string accountString = v.BrokerOrderParameters != null
                ? v.BrokerOrderParameters.AccountString
                : string.Empty;

            if (string.IsNullOrEmpty(accountString))
            {
                var dataFeed = PortfolioBook.GetDataFeed(v, 858, '\u0300');
                if (dataFeed != null)
                {
                    accountString = dataFeed.GetAccountString(v.BrokerOrderParameters);
                }
            }

            // An empty account string on the current selection is filled in place from the form's
            // feed, so the value stays on SelectedSymbol.Value after this call.
            if (string.IsNullOrEmpty(current.BrokerOrderParameters.AccountString))
            {
                current.BrokerOrderParameters.AccountString = ControlHelper.GetDataFeed(this, 'p', 33).GetAccountString(current.BrokerOrderParameters);
            }

            // The debug line records both identifiers with their account strings.
            Logger.DFFendetix.DebugFormat(
                ChartOrderPanel.ResolveCachedText(3, 466071654, 4, typeof(FendetixBookControl.ItemState)),
                current.Identifier, current.BrokerOrderParameters.AccountString, v.Identifier, accountString);
        }

        protected void ApplyMarketOrder(DataFeed.IDataFeed v, DataFeed.RealMarketOrder order)
        {
            // Only SingleRealMarketOrder instances are handled. Any other order type, or null,
            // returns without action.
            var singleOrder = order as DataFeed.SingleRealMarketOrder;
            if (singleOrder == null)
            {
                return;
            }

            var selected = this.SelectedSymbol.Value;
            var orderSymbol = KeyValueGridControl.GetOrderSymbol(singleOrder, '\u02B5', 762);
            // With no direct symbol on the order, the symbol comes from the symbol selection of
            // the order's request, when both exist.
            if (orderSymbol == null)
            {
                if (StringResolver.GetOrderRequest(singleOrder, 860, 842) == null)
                {
                    return;
                }

                if (LoginPanel.GetSymbolSelection(StringResolver.GetOrderRequest(singleOrder, 618, 636), 580, 541) == null)
                {
                    return;
                }

                orderSymbol = LoginPanel.GetSymbolSelection(StringResolver.GetOrderRequest(singleOrder, 810, 828), 84, 13);
            }

            if (orderSymbol == null)
            {
                return;
            }

            if (selected == null)
            {
                return;
            }

            // The match uses the != operator, not the feed's Compare methods used by the other
            // handlers.
            if (orderSymbol != selected)
            {
                return;
            }

            // A matching order for the selected symbol notifies the window by a posted message
            // with zero parameters.
            beeUI.UIExtensions.PostMessage(this.WindowHandle, 1030u, System.IntPtr.Zero, System.IntPtr.Zero);
        }

        private void AssignRowTag(object v, DevComponents.DotNetBar.SuperGrid.GridVirtualRowEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            if (e.GridRow == null)
            {
                return;
            }

            // Only indexes in the range 0 to MaxDepthLevel - 1 get a tag. For example, with
            // MaxDepthLevel 10, rows 0 to 9 are tagged and row 10 keeps its existing Tag.
            if (e.Index < 0)
            {
                return;
            }

            if (e.Index >= MaxDepthLevel)
            {
                return;
            }

            // The Tag stores the row index as a boxed int.
            e.GridRow.Tag = e.Index;
        }
    }
}
