/*
 * Feeds market data and order events from the data feed into the order-book panel. Every handler
 * first checks that the panel is not paused, passes two further control-state checks, and that the
 * data belongs to the symbol held in SelectionLock; anything else is dropped. Accepted ticks
 * update shared last-tick, ask-tick, price, bid and last-price holders, and depth snapshots
 * replace Depth. Account and order changes post window messages to WindowHandle so the rest of the
 * work runs on the window's message loop. The tick and depth handlers catch exceptions and log
 * them rather than rethrowing.
 */
using System;
using System.Windows.Forms;
using calneVo;
using beeUI;
using DataFeed;

using DevComponents.DotNetBar.SuperGrid;

namespace App.Trading
{
    internal sealed partial class OrderBookPanel : CtlBaseBook
    {
        #region Methods

        #region Protected
        protected void ApplyTick(Tick tick)
        {
            // Fallback is set before the try block so that context.SelectTick has the incoming
            // tick when TestAndSet calls it.
            var context = new SymbolContext();
            context.Fallback = tick;
            try
            {
                // Data is ignored unless the panel has a data feed, the tick has a symbol, and the
                // feed's realtime comparison with the locked selection returns 0.
                if (IsPaused
                    || global::Fendetix.Resources.beeBook.ႣႭ<Control>(this, 605, 571)
                    || global::Fendetix.Resources.beeBook.ႣႨ<Control>(this, 319, '\u0145')
                    || EmbeddedAssemblyResolver.GetDatafeed<CtlBaseBook>(this, 269, 356) == null
                    || tick == null
                    || OptionSelectionWindow.AreSymbolsEqual<SymbolSelection, SymbolSelection>(ChannelNameFormatter.ႰႷ<Tick>(tick, 87, '\u007F'), null, '\u0383', '\u03E1')
                    || EmbeddedAssemblyResolver.GetDatafeed<CtlBaseBook>(this, 944, 985).CompareRealtimeSymbols(ChannelNameFormatter.ႰႷ<Tick>(tick, 980, '\u03FC'), SelectionLock.Value) != 0)
                    return;
                // The filter delegate is built once and cached in Handlers.TickFilterValid. Later
                // calls reuse it instead of allocating a new one.
                LastTick.TestAndSet(Handlers.TickFilterValid ?? (Handlers.TickFilterValid = new Func<Tick, bool>(Handlers.Instance.IsTickValid)), new Func<Tick, Tick>(context.SelectTick));
                // A zero value here leaves PriceSlot unchanged, so a tick without this field does
                // not overwrite an earlier value.
                if (FendetixOrderRequest.AbsoluteValue(Converter.ႭႰ<Tick>(tick, 907, 1006), '%', '\u0014') > double.Epsilon)
                    ChannelNameBuilder.ႭႣ<ThreadSafeDouble>(PriceSlot, Converter.ႭႰ<Tick>(tick, 912, 1013), '\u0395', 932);
                // The bid is updated only when it is non-zero. A tick carrying only a last price
                // keeps the previous bid.
                if (System.Math.Abs(tick.BidPrice) > double.Epsilon)
                    BidValue.Value = tick.BidPrice;
                // A zero price stops here, so LastPriceValue keeps its earlier value. This only
                // skips the last step, because the earlier updates have already run.
                if (System.Math.Abs(tick.Price) <= double.Epsilon)
                    return;
                LastPriceValue.Value = tick.Price;
            }
            catch (System.Exception ex)
            {
                // Errors are logged and swallowed so a bad tick cannot break the feed callback
                // that invoked this method.
                zalneBex.Logger.DFFendetix.Error(ex);
            }
        }

        protected void ApplyDepth(MarketDepth depth)
        {
            try
            {
                // Same guards as ApplyTick, written in positive form. Depth is replaced as a whole
                // only when the feed says its symbol matches the locked selection.
                if (!IsPaused
                    && !global::Fendetix.Resources.beeBook.ႣႭ<Control>(this, 559, 585)
                    && !global::Fendetix.Resources.beeBook.ႣႨ<Control>(this, 801, '\u035B')
                    && EmbeddedAssemblyResolver.GetDatafeed<CtlBaseBook>(this, 114, 27) != null
                    && depth != null
                    && !OptionSelectionWindow.AreSymbolsEqual<SymbolSelection, SymbolSelection>(global::Fendetix.Resources.beeBook.ႣႠ<MarketDepth>(depth, 75, 95), null, '\u031A', '\u0378')
                    && EmbeddedAssemblyResolver.GetDatafeed<CtlBaseBook>(this, 996, 909).CompareRealtimeSymbols(depth.SymbolSelection, SelectionLock.Value) == 0)
                    Depth = depth;
            }
            catch (Exception ex)
            {
                // Exceptions are logged rather than rethrown, matching ApplyTick.
                zalneBex.Logger.DFFendetix.Error(ex);
            }
        }

        protected void ApplyLatestTick(Tick tick)
        {
            // TickContext carries the incoming tick into ResolveTick, which AskTick.TestAndSet
            // calls below.
            var context = new TickContext();
            context.Fallback = tick;
            try
            {
                // This handler uses no panel data feed. It needs the micro-chart symbol to be set,
                // because that symbol picks the feed below.
                if (IsPaused
                    || global::Fendetix.Resources.beeBook.ႣႭ<Control>(this, 477, 443)
                    || global::Fendetix.Resources.beeBook.ႣႨ<Control>(this, 677, '\u02DF')
                    || tick == null
                    || OptionSelectionWindow.AreSymbolsEqual<SymbolSelection, SymbolSelection>(ChannelNameFormatter.ႰႷ<Tick>(tick, 76, 'd'), null, '\u03D4', '\u03B6')
                    || OptionSelectionWindow.AreSymbolsEqual<SymbolSelection, SymbolSelection>(HelperMethods.GetMicroChartSymbol<CtlBaseBook>(this, 457, '\u01AF'), null, '\u0100', '\u0162'))
                    return;
                // The feed is resolved from the micro-chart symbol. A null result or a type other
                // than IDataFeed ends processing.
                IDataFeed feed = global::Fendetix.Resources.beeBook.ႣႥ<SymbolSelection>(HelperMethods.GetMicroChartSymbol<CtlBaseBook>(this, 591, '\u0229'), '\u03C1', '\u03CF') as IDataFeed;
                // The test Price < double.Epsilon rejects zero and negative prices, unlike
                // ApplyTick, which tests the absolute value.
                if (feed == null
                    || feed.CompareRealtimeSymbols(HelperMethods.GetMicroChartSymbol<CtlBaseBook>(this, 317, '\u015B'), ChannelNameFormatter.ႰႷ<Tick>(tick, 897, '\u03A9')) != 0
                    || tick.Price < double.Epsilon)
                    return;
                // A tick time of DateTime.MaxValue, or one matched against DateTime.MinValue by
                // ႷႰ, is replaced with the local clock before the tick is stored.
                if (ChannelNameFormatter.ႷႰ(tick.Time, DateTime.MinValue, '\u0317', 855) || tick.Time == DateTime.MaxValue)
                    tick.Time = DateTime.Now;
                // The pending-tick filter is cached in Handlers.TickFilterPending the same way the
                // valid-tick filter is cached in ApplyTick.
                AskTick.TestAndSet(Handlers.TickFilterPending ?? (Handlers.TickFilterPending = new Func<Tick, bool>(Handlers.Instance.IsTickPending)), new Func<Tick, Tick>(context.ResolveTick));
            }
            catch (System.Exception ex)
            {
                zalneBex.Logger.DFFendetix.Error(ex);
            }
        }

        protected void ApplyAccount(SymbolSelection selection)
        {
            // The locked selection is read once here for the null checks and the log. The
            // comparison further down reads SelectionLock.Value again.
            SymbolSelection current = SelectionLock.Value;
            if (OptionSelectionWindow.AreSymbolsEqual<SymbolSelection, SymbolSelection>(selection, null, '\u0178', '\u011A')
                || OptionSelectionWindow.AreSymbolsEqual<SymbolSelection, SymbolSelection>(current, null, '\u033F', '\u035D')
                || EmbeddedAssemblyResolver.GetDatafeed<CtlBaseBook>(this, 359, 270) == null
                || EmbeddedAssemblyResolver.AreOrderParametersEqual<BrokerOrderParameters, BrokerOrderParameters>(current.BrokerOrderParameters, null, 649, 666))
            {
                // Missing input, a missing current selection, no feed, or missing order parameters
                // are logged at debug level, and nothing else happens.
                LoginForm2.LogDebug<zalneBex.Logger, object>(FendetixOrderRequest.GetFendetixLogger(134, 237), ControlEventBinder.Ⴄ(typeof(ScopeMarker), 5, 2059984626), '\u01BA', 442);
                return;
            }

            // When the feed reports the same order symbol, only a window message is posted. The
            // account-string work below runs only for a different symbol.
            if (EmbeddedAssemblyResolver.GetDatafeed<CtlBaseBook>(this, 659, 762).CompareOrderSymbols(selection, SelectionLock.Value) == 0)
            {
                WindowHandle.PostMessage(1025U, IntPtr.Zero, IntPtr.Zero);
                return;
            }

            // The account string is taken from the selection's order parameters, or left empty
            // when ႥႰ cannot supply one from them.
            string accountString = HelperMethods.AreParametersDifferent<BrokerOrderParameters, BrokerOrderParameters>(selection.BrokerOrderParameters, null, 378, '\u016C')
                ? global::Fendetix.Resources.Fendetix.ႥႰ<BrokerOrderParameters>(selection.BrokerOrderParameters, '\u0375', '\u0370')
                : string.Empty;
            // If that yields no text, the feed resolved for the new selection is asked instead. A
            // null feed leaves the string empty.
            if (LoginForm2.IsNullOrEmptyText<string>(accountString, 56, 82))
            {
                IDataFeed feed = global::Fendetix.Resources.beeBook.ႣႥ<SymbolSelection>(selection, '\u0164', '\u016A') as IDataFeed;
                if (feed != null)
                    accountString = feed.GetAccountString(selection.BrokerOrderParameters);
            }

            // The current selection's account string is filled in from the panel feed when it is
            // blank, so the log line has a value to report.
            if (LoginForm2.IsNullOrEmptyText<string>(global::Fendetix.Resources.Fendetix.ႥႰ<BrokerOrderParameters>(current.BrokerOrderParameters, '\u016E', '\u016B'), 304, 346))
                current.BrokerOrderParameters.AccountString = EmbeddedAssemblyResolver.GetDatafeed<CtlBaseBook>(this, 545, 584).GetAccountString(current.BrokerOrderParameters);
            zalneBex.Logger.Main.DebugFormat("{0} of broker is changed from {1} to {2}", (object)current.Identifier, (object)current.BrokerOrderParameters.AccountString, (object)selection.Identifier, (object)accountString);
        }

        protected void HandleMarketOrder(IDataFeed dataFeed, RealMarketOrder marketOrder)
        {
            // Only single real market orders are handled. Any other order type, or null, returns
            // at once.
            SingleRealMarketOrder singleOrder = marketOrder as DataFeed.SingleRealMarketOrder;
            if (singleOrder == null)
                return;
            SymbolSelection current = SelectionLock.Value;
            SymbolSelection symbol = ProgressForm.GetOrderSymbol<SingleRealMarketOrder>(singleOrder, '\u00AB', '\u00EF');
            // When the order has no symbol of its own, the symbol of its order request is used,
            // subject to the ChannelNameBuilder check on that request's symbol.
            if (OptionSelectionWindow.AreSymbolsEqual<SymbolSelection, SymbolSelection>(symbol, null, '\u03CD', '\u03AF')
                && EmbeddedAssemblyResolver.ResourceAssemblyLoader.GetOrderRequest<SingleRealMarketOrder>(singleOrder, 967, '\u03D9') != null
                && ChannelNameBuilder.ႳႠ<SymbolSelection, SymbolSelection>(FendetixOrderRequest.GetSymbolSelection<OrderRequest>(EmbeddedAssemblyResolver.ResourceAssemblyLoader.GetOrderRequest<SingleRealMarketOrder>(singleOrder, 466, '\u01CC'), 173, '\u00E6'), null, 322, '\u010C'))
                symbol = FendetixOrderRequest.GetSymbolSelection<OrderRequest>(EmbeddedAssemblyResolver.ResourceAssemblyLoader.GetOrderRequest<SingleRealMarketOrder>(singleOrder, 188, '\u00A2'), 514, '\u0249');

            // The message is posted only when the resolved symbol and the locked selection are
            // both non-null and compare equal under the SymbolSelection equality operator.
            if (symbol == null || current == null || symbol != current)
                return;
            WindowHandle.PostMessage(1030U, IntPtr.Zero, IntPtr.Zero);
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Tags each virtual grid row with its index so the row's depth level can be read from the
        /// row later. Example: with DepthLevels of 10, indices 0 to 9 are tagged and index 10 is
        /// skipped.
        /// </summary>
        private void SetRowTag(object sender, GridVirtualRowEventArgs e)
        {
            if (e == null || e.GridRow == null || e.Index < 0 || e.Index >= DepthLevels)
                return;
            ((GridElement)e.GridRow).Tag = (object)e.Index;
        }
        #endregion

        #endregion
    }
}
