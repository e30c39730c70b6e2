/*
 * Receives market-data and order callbacks for a book view and filters them by symbol. ProcessTick
 * caches the latest ask, bid and last price in thread-safe holders, ProcessDepth keeps the newest
 * depth snapshot, and ApplyTick stores a priced tick with a usable timestamp. ConfigureAccount and
 * HandleOrder do not touch the grid directly. Instead they post custom messages to the control's
 * window handle, so the work continues on that window's message loop. SetRowTag tags virtual grid
 * rows with their index, within a bound set by DecimalPlaces.
 */
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using calneVo;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

namespace App.Trading
{
    internal sealed partial class BookFeedControl : CtlBaseBook
    {
        /// <summary>
        /// Target window for the PostMessage calls below; the messages are queued rather than
        /// handled on the calling thread.
        /// </summary>
        protected readonly HandleRef WindowHandle;
        /// <summary>
        /// ProcessTick, ProcessDepth, ConfigureAccount and HandleOrder compare incoming symbols
        /// against this holder's current Value.
        /// </summary>
        protected readonly ThreadSafeObject<SymbolSelection> SharedSelection;
        protected SymbolSelection CurrentSymbol;
        protected readonly ThreadSafeObject<OpenPosition> SharedPosition;
        protected int DecimalPlaces;
        protected bool IsConnected;
        protected Guid InstanceId;
        protected ThreadSafeObject<Tick> LastTick2;
        protected ThreadSafeObject<Tick> LastTick;
        protected List<double> PriceHistory;
        protected ThreadSafeObject<OrderSnapshot> CellCache;
        protected Color StatusColor;
        internal beeBook.ButtonStyle SellButtonStyle;
        protected bool IsInitialized;
        protected readonly ThreadSafeBool Busy;
        /// <summary>
        /// ProcessTick writes best bid, ask and last price only with non-zero values, so each keeps
        /// its previous price when a tick leaves that field at zero.
        /// </summary>
        protected ThreadSafeDouble BestBid;
        protected ThreadSafeDouble AskPrice;
        protected ThreadSafeDouble LastPrice;
        protected MarketDepth Depth;
        private SymbolSelection selectedSymbol;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel mainPanel;
        private GridColumn priceColumn;
        private SuperTabItem detailsTab;
        private ButtonX CancelButton;
        protected System.Windows.Forms.Label StatusLabel;
        private System.Windows.Forms.Label titleLabel;
        protected beeUI.beeSuperGrid OrderGrid;
        protected GridColumn BidColumn;
        protected System.Windows.Forms.Label TimeLabel;
        private System.Windows.Forms.Panel bottomPanel;
        protected LabelX TitleLabel;
        protected System.Windows.Forms.Label CellFormatter;
        private System.Windows.Forms.Panel ControlStrings;
        private System.Windows.Forms.Panel ChangePanel;
        protected System.Windows.Forms.Label CountBytes;
        protected beeUI.beeTableLayoutPanel LayoutPanel;
        protected DevComponents.DotNetBar.Controls.ComboBoxEx SymbolCombo;

        /// <summary>
        /// Checks run cheapest first: state flags, the data feed, the tick and its symbol, then the
        /// realtime symbol comparison. Any non-zero comparison result means another symbol, and the
        /// tick is dropped. Exceptions are logged rather than rethrown, so one bad tick does not
        /// break the feed callback.
        /// </summary>
        protected void ProcessTick(Tick tick)
        {
            try
            {
                if (IsInitialized) return;
                if (IsDisposed) return;
                if (Disposing) return;
                if (EmbeddedAssemblyResolver.GetDatafeed<CtlBaseBook>(this, 145, 248) == null) return;
                if (tick == null) return;
                if (tick.SymbolSelection == null) return;
                if (EmbeddedAssemblyResolver.GetDatafeed<CtlBaseBook>(this, 465, 440).CompareRealtimeSymbols(tick.SymbolSelection, SharedSelection.Value) != 0) return;
                // The predicate tests the stored tick's Time against DateTime.MinValue, and the
                // factory supplies the incoming tick.
                LastTick2.TestAndSet(i => i.Time == DateTime.MinValue, i => tick);
                // A zero field means no value in this tick. With AskPrice 0 and BidPrice 101.5,
                // only BestBid changes. Negative non-zero values still pass.
                if (Math.Abs(tick.AskPrice) > double.Epsilon)
                {
                    AskPrice.Value = tick.AskPrice;
                }
                if (Math.Abs(tick.BidPrice) > double.Epsilon)
                {
                    BestBid.Value = tick.BidPrice;
                }
                if (Math.Abs(tick.Price) > double.Epsilon)
                {
                    LastPrice.Value = tick.Price;
                }
            }
            catch (Exception exception)
            {
                zalneBex.Logger.DFFendetix.Error(exception);
            }
        }

        /// <summary>
        /// Uses the same guards and symbol match as ProcessTick. A matching snapshot replaces the
        /// previous one whole, with no merging of levels.
        /// </summary>
        protected void ProcessDepth(MarketDepth depth)
        {
            try
            {
                if (IsInitialized) return;
                if (IsDisposed) return;
                if (Disposing) return;
                if (EmbeddedAssemblyResolver.GetDatafeed<CtlBaseBook>(this, 704, 681) == null) return;
                if (depth == null) return;
                if (depth.SymbolSelection == null) return;
                if (EmbeddedAssemblyResolver.GetDatafeed<CtlBaseBook>(this, 236, 133).CompareRealtimeSymbols(depth.SymbolSelection, SharedSelection.Value) != 0) return;
                Depth = depth;
            }
            catch (Exception exception)
            {
                zalneBex.Logger.DFFendetix.Error(exception);
            }
        }

        /// <summary>
        /// Unlike ProcessTick, this resolves the data feed from a symbol obtained through the
        /// helper, and the result must be an IDataFeed before its comparison is used.
        /// </summary>
        protected void ApplyTick(Tick tick)
        {
            try
            {
                if (IsInitialized) return;
                if (IsDisposed) return;
                if (Disposing) return;
                if (tick == null) return;
                if (tick.SymbolSelection == null) return;
                if (HelperMethods.GetMicroChartSymbol<CtlBaseBook>(this, 98, '\u0004') == null) return;
                var datafeed = global::Fendetix.Resources.beeBook.ႣႥ<SymbolSelection>(HelperMethods.GetMicroChartSymbol<CtlBaseBook>(this, 157, 'û'), '̷', '̹');
                if (!(datafeed is IDataFeed)) return;
                if (((IDataFeed)datafeed).CompareRealtimeSymbols(HelperMethods.GetMicroChartSymbol<CtlBaseBook>(this, 258, 'Ť'), tick.SymbolSelection) != 0) return;
                // Rejects zero and negative prices, since the test is a plain less-than against
                // Epsilon.
                if (tick.Price < double.Epsilon) return;
                // Sentinel times are replaced with local DateTime.Now, so the stored tick carries
                // a real timestamp; the incoming tick object itself is modified.
                if (tick.Time == DateTime.MinValue || tick.Time == DateTime.MaxValue)
                {
                    tick.Time = DateTime.Now;
                }
                LastTick.TestAndSet(i => i.Time == DateTime.MinValue, i => tick);
            }
            catch (Exception exception)
            {
                zalneBex.Logger.DFFendetix.Error(exception);
            }
        }

        /// <summary>
        /// Logs and returns when any prerequisite is missing. When the order symbols compare equal,
        /// it only posts a window message. Otherwise it resolves an account string for each side,
        /// fills the shared one in place if empty, and logs both identifiers with their accounts.
        /// </summary>
        protected void ConfigureAccount(SymbolSelection symbol)
        {
            var shared = SharedSelection.Value;
            if (symbol == null || shared == null || EmbeddedAssemblyResolver.GetDatafeed<CtlBaseBook>(this, 78, 39) == null || shared.BrokerOrderParameters == null)
            {
                LoginForm2.LogDebug<zalneBex.Logger, object>(FendetixOrderRequest.GetFendetixLogger(454, 429), ControlEventBinder.Ⴄ(typeof(PriceUpdater), 5, 2059982912), 'ɪ', 618);
                return;
            }
            if (EmbeddedAssemblyResolver.GetDatafeed<CtlBaseBook>(this, 691, 730).CompareOrderSymbols(symbol, SharedSelection.Value) == 0)
            {
                beeUI.UIExtensions.PostMessage(WindowHandle, 1025u, IntPtr.Zero, IntPtr.Zero);
                return;
            }

            // Falls back to asking a data feed for the symbol when the symbol carries no account;
            // the result may still be empty.
            var account = symbol.BrokerOrderParameters != null ? symbol.BrokerOrderParameters.AccountString : string.Empty;
            if (string.IsNullOrEmpty(account))
            {
                var datafeed = (IDataFeed)global::Fendetix.Resources.beeBook.ႣႥ<SymbolSelection>(symbol, 'ȫ', 'ȥ');
                if (datafeed != null)
                {
                    account = datafeed.GetAccountString(symbol.BrokerOrderParameters);
                }
            }
            // Writes into the shared selection's broker parameters, so later readers of
            // SharedSelection see the filled account.
            if (string.IsNullOrEmpty(shared.BrokerOrderParameters.AccountString))
            {
                shared.BrokerOrderParameters.AccountString = EmbeddedAssemblyResolver.GetDatafeed<CtlBaseBook>(this, 241, 152).GetAccountString(shared.BrokerOrderParameters);
            }

            zalneBex.Logger.DFFendetix.DebugFormat(ControlEventBinder.Ⴄ(typeof(global::Fendetix.Fendetix.OrderLogMessages), 8, 2059982898), shared.Identifier, shared.BrokerOrderParameters.AccountString, symbol.Identifier, account);
        }

        /// <summary>
        /// Accepts only single orders. The symbol comes from the order, or from its request when
        /// the order has none. A message is posted only when that symbol equals the shared
        /// selection under !=.
        /// </summary>
        protected void HandleOrder(IDataFeed datafeed, RealMarketOrder realMarketOrder)
        {
            var order = realMarketOrder as SingleRealMarketOrder;
            if (order == null) return;
            var shared = SharedSelection.Value;
            var symbol = ProgressForm.GetOrderSymbol(order, '\u007F', ';') as SymbolSelection;
            if (symbol == null && EmbeddedAssemblyResolver.ResourceAssemblyLoader.GetOrderRequest(order, 43, '5') != null)
            {
                var requestSymbol = FendetixOrderRequest.GetSymbolSelection(EmbeddedAssemblyResolver.ResourceAssemblyLoader.GetOrderRequest(order, 51, '-'), 92, '\u0017');
                if (requestSymbol != null)
                {
                    symbol = requestSymbol;
                }
            }
            if (symbol == null) return;
            if (shared == null) return;
            if (symbol != shared) return;
            beeUI.UIExtensions.PostMessage(WindowHandle, 1030u, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Only rows with an index from 0 to DecimalPlaces minus one get their index as Tag. With
        /// DecimalPlaces 5, indexes 0 to 4 are tagged and index 5 is left unchanged.
        /// </summary>
        private void SetRowTag(object sender, GridVirtualRowEventArgs by)
        {
            if (by == null) return;
            if (by.GridRow == null) return;
            if (by.Index < 0) return;
            if (by.Index >= DecimalPlaces) return;

            by.GridRow.Tag = by.Index;
        }
    }
}
