/*
 * Event handlers and small state holders for an order-entry book control. Changes to order type,
 * price and quantity inputs refresh the order preview through UpdateOrderPreview. The four command
 * handlers post window messages to the control's own handle, so their work runs later on its
 * message loop. When an order request completes, the control takes the limit price, or the stop
 * price if the limit is not valid, and writes it into the price box on the UI thread through
 * Invoke. Each nested class holds the captured state for one delegate: building, moving or
 * clearing OrderSnapshot fields, picking ticks, or applying position callbacks whose Guid matches.
 */
using zalneBex;
using DataFeed;
using DataFeedUI;
using DevComponents.Editors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace App.Trading
{
    sealed partial class BookFeedControl : CtlBaseBook
    {
        void OrderTypeChanged(object sender, EventArgs e)
        {
            // A selection that is not an OrderType, including no selection, is logged at debug
            // level and only refreshes the preview, so PriceBox keeps whatever enabled state it
            // had.
            if (!(OrderTypeCombo.SelectedItem is OrderType))
            {
                LoginForm2.LogDebug<Logger, object>(FendetixOrderRequest.GetFendetixLogger(448, 427), global::Fendetix.Resources.beeBook.DecryptString(3, 28, 126855438), 'Ś', 346);
                UpdateOrderPreview();
                return;
            }

            OrderType orderType = (OrderType)OrderTypeCombo.SelectedItem;
            global::Fendetix.Resources.Fendetix.LogInfoFormat<string, object, Logger>(FendetixOrderRequest.GetFendetixLogger(398, 485), BookNativeMethods.DecryptString(6L, '\u001A', 551952528, 1), orderType.ToString(), 802, 837);
            // Market orders take no price, so the price box and its label are disabled; every
            // other order type enables both.
            PriceBox.Enabled = orderType != OrderType.Market;
            priceLabel.Enabled = PriceBox.Enabled;
            UpdateOrderPreview();
        }

        /// <summary>
        /// Validating handler that snaps PriceInput to the symbol's OrdersQuantityBlockSize. It
        /// never sets e.Cancel, so focus is never held on the control.
        /// </summary>
        void ValidatePrice(object sender, CancelEventArgs e)
        {
            if (SymbolSelection == null)
                return;

            // Without a symbol, or with a block size that IsPriceValid rejects, the typed value is
            // left as entered.
            if (!EmbeddedAssemblyResolver.ResourceAssemblyLoader.IsPriceValid(SymbolSelection.OrdersQuantityBlockSize, 785, 785))
                return;

            double quantity = PriceInput.Value;
            quantity = FendetixOrderRequest.RoundToTick(quantity, SymbolSelection.OrdersQuantityBlockSize, 591, 629);

            // Floors the result at one block, so a value that rounds below the block size, such as
            // 0 with a block of 100, becomes 100.
            quantity = Math.Max(quantity, SymbolSelection.OrdersQuantityBlockSize);

            // Writes back only when the value moved by more than double.Epsilon, so an already
            // aligned value is not reassigned.
            if (Math.Abs(quantity - PriceInput.Value) > double.Epsilon)
                PriceInput.Value = quantity;
        }

        /// <summary>
        /// Selects all text in the price input, then recomputes the preview for the new price.
        /// </summary>
        void HandlePriceInputChanged(object sender, EventArgs e)
        {
            OptionSelectionWindow.SelectAllText<VisualControlBase>(PriceInput, '̈', '̻');
            UpdateOrderPreview();
        }

        void RefreshState(object sender, EventArgs e)
        {
            UpdateOrderPreview();
        }

        void QuantityInputEnter(object sender, EventArgs e)
        {
            // Selecting all text on entry lets the next keystrokes replace the old quantity.
            OptionSelectionWindow.SelectAllText<VisualControlBase>(QuantityInput, 'ʴ', 'ʇ');
        }

        void LotSizeInputEnter(object sender, EventArgs e)
        {
            OptionSelectionWindow.SelectAllText<VisualControlBase>(CountInput, 'Ǯ', 'ǝ');
        }

        void ExecuteCommandFirst(object sender, EventArgs e)
        {
            // PostMessage queues the message and returns without waiting, so message 1031 is
            // handled later by this control's window procedure. The three handlers below differ
            // only in the message number (1032, 1033, 1034).
            BookNativeMethods.PostMessage(WindowHandle, 1031u, IntPtr.Zero, IntPtr.Zero, 784, 802);
        }

        void ExecuteCommandSecond(object sender, EventArgs e)
        {
            BookNativeMethods.PostMessage(WindowHandle, 1032u, IntPtr.Zero, IntPtr.Zero, 99, 81);
        }

        void ExecuteCommandThird(object sender, EventArgs e)
        {
            BookNativeMethods.PostMessage(WindowHandle, 1033u, IntPtr.Zero, IntPtr.Zero, 157, 175);
        }

        void ExecuteCommandFourth(object sender, EventArgs e)
        {
            BookNativeMethods.PostMessage(WindowHandle, 1034u, IntPtr.Zero, IntPtr.Zero, 353, 339);
        }

        /// <summary>
        /// Completion callback for an order request. On success it copies the request's price into
        /// the price box.
        /// </summary>
        void SubmitOrderRequest(bool success, OrderRequest request, Guid orderId, string message)
        {
            // A failure that comes with a message is shown in a message box and stops here. A
            // failure with an empty message falls through, and its request is still handled below.
            if (!success && !string.IsNullOrEmpty(message))
            {
                BookNativeMethods.ShowMessage<string, string, IWin32Window>(global::Fendetix.Resources.beeBook.GetCaption(), message, true, null, 334, 'Ź');
                return;
            }

            if (request == null)
                return;

            // PriceUpdater captures this control and the chosen price, so ApplyUpdate can run as a
            // parameterless MethodInvoker on the UI thread.
            PriceUpdater updater = new PriceUpdater();
            updater.Owner = this;
            updater.LimitPrice = request.LimitPrice;

            // Order types with no usable limit price fall back to the request's stop price.
            if (!EmbeddedAssemblyResolver.ResourceAssemblyLoader.IsPriceValid(updater.LimitPrice, 555, 555))
                updater.LimitPrice = request.StopPrice;

            // When neither price is valid, the price box is left unchanged.
            if (!EmbeddedAssemblyResolver.ResourceAssemblyLoader.IsPriceValid(updater.LimitPrice, 589, 589))
                return;

            // Invoke on a disposed or disposing control throws, so the update is skipped during
            // teardown. Invoke blocks until ApplyUpdate has run on the UI thread.
            if (!Disposing && !IsDisposed)
            {
                this.Invoke(new MethodInvoker(updater.ApplyUpdate));
            }
        }

        string FormatPrice(double price)
        {
            // Applies RoundPrice, then rounds to 2 decimal places and formats with the invariant
            // culture, so the text does not depend on the user's locale settings.
            return FendetixOrderRequest.RoundValue(RoundPrice(price), 2, 598, 610).ToString(BookNativeMethods.DecryptString(0L, '\u0014', 551954105, 6), CultureInfo.InvariantCulture);
        }

        double ParsePrice(string text)
        {
            // NormalizePrice is applied only when IsPriceValid accepts the parsed value. Otherwise
            // the parsed value is returned as is.
            double price = EmbeddedAssemblyResolver.ToDoubleValue<object>(text, 251, 204);
            if (EmbeddedAssemblyResolver.ResourceAssemblyLoader.IsPriceValid(price, 234, 234))
                price = NormalizePrice(price);
            return price;
        }

        /// <summary>
        /// Mutable bundle of order context that the helper classes below fill in, move out of or
        /// clear. IsEnabled starts true.
        /// </summary>
        protected sealed class OrderSnapshot
        {
            public double Price;
            public SymbolSelection Symbol;
            public MultiLegSymbol MultiLeg;
            public List<SymbolSelection> SymbolList;
            public SymbolSelection ParentSymbol;
            public bool IsEnabled = true;

            public OrderSnapshot() { }

            /// <summary>
            /// Shallow copy: the SymbolList reference is shared, not duplicated. A null source
            /// leaves the defaults, with IsEnabled true and the other fields unset.
            /// </summary>
            public OrderSnapshot(OrderSnapshot source)
            {
                if (source == null) return;
                ParentSymbol = source.ParentSymbol;
                MultiLeg = source.MultiLeg;
                Price = source.Price;
                IsEnabled = source.IsEnabled;
                SymbolList = source.SymbolList;
                Symbol = source.Symbol;
            }
        }

        /// <summary>
        /// Instance is the target object for delegates that can be stored in the static Func
        /// fields. Every predicate here returns true, so any filter built from them accepts every
        /// snapshot or tick.
        /// </summary>
        [Serializable]
        private sealed class PredicateCache
        {
            public static readonly PredicateCache Instance = new PredicateCache();
            public static Func<OrderSnapshot, bool> IsSymbolValid;
            public static Func<OrderSnapshot, bool> IsSymbolReady;
            public static Func<Tick, bool> IsTickAccepted;
            public static Func<OrderSnapshot, bool> IsSnapshotVisible;
            public static Func<OrderSnapshot, bool> IsSnapshotActive;
            public static Func<OrderSnapshot, bool> IsSnapshotEnabled;
            public static Func<Tick, bool> IsTickLive;
            public static Func<Tick, bool> IsTickFresh;
            public static Func<Tick, bool> IsTickActive;
            public static Func<SingleRealMarketOrder, DateTime> GetRealOrderTime;

            internal bool IsSnapshotValid(OrderSnapshot snapshot)
            {
                return true;
            }

            internal bool IsSnapshotReady(OrderSnapshot snapshot)
            {
                return true;
            }

            internal bool IsTickValid(Tick tick)
            {
                return true;
            }

            internal bool IsSnapshotAccepted(OrderSnapshot snapshot)
            {
                return true;
            }

            internal bool IsSnapshotOpen(OrderSnapshot snapshot)
            {
                return true;
            }

            internal bool IsSnapshotDisplayed(OrderSnapshot snapshot)
            {
                return true;
            }

            internal bool IsTickDisplayed(Tick tick)
            {
                return true;
            }

            internal bool IsTickOpen(Tick tick)
            {
                return true;
            }

            internal bool IsTickLocked(Tick tick)
            {
                return true;
            }

            internal DateTime GetOrderTime(SingleRealMarketOrder order)
            {
                // Reads the order time through BookNativeMethods.GetOrderTimestamp.
                return BookNativeMethods.GetOrderTimestamp<RealMarketOrder>(order, 784, 840);
            }
        }

        private sealed class TickSelector
        {
            public Tick DefaultTick;

            public TickSelector()
            {

            }

            /// <summary>
            /// A null tick yields DefaultTick. Otherwise CopyTickValues is called with the tick and
            /// DefaultTick, and the tick passed in is returned.
            /// </summary>
            internal Tick SelectTick(Tick tick)
            {
                if (tick == null)
                {
                    return this.DefaultTick;
                }
                ColorComparer.CopyTickValues<Tick, Tick>(tick, this.DefaultTick, '˪', 680);
                return tick;
            }
        }

        private sealed class TickMatcher
        {
            public Tick FallbackTick;

            public TickMatcher()
            {

            }

            /// <summary>
            /// Same pattern as TickSelector.SelectTick, using FallbackTick.
            /// </summary>
            internal Tick ResolveTick(Tick tick)
            {
                if (tick == null)
                {
                    return this.FallbackTick;
                }
                ColorComparer.CopyTickValues<Tick, Tick>(tick, this.FallbackTick, 'ȵ', 631);
                return tick;
            }
        }

        private sealed class PriceCapture
        {
            public double LastPrice;

            public PriceCapture()
            {

            }

            /// <summary>
            /// Stores the price of a non-null tick in LastPrice. The method returns null in both
            /// branches, so it only records a value.
            /// </summary>
            internal Tick CapturePrice(Tick tick)
            {
                if (tick != null)
                {
                    this.LastPrice = tick.Price;
                    return null;
                }
                return tick;
            }
        }

        private sealed class PriceUpdater
        {
            public double LimitPrice;
            public BookFeedControl Owner;

            public PriceUpdater()
            {

            }

            /// <summary>
            /// Runs on the UI thread through Invoke. It writes LimitPrice into the owner's PriceBox
            /// and stamps m_lastOrderDateTime with the local time.
            /// </summary>
            internal void ApplyUpdate()
            {
                global::Fendetix.Resources.Fendetix.SetPriceValue<TextBoxPriceControl>(Owner.PriceBox, this.LimitPrice, '\u0005', 59);
                Owner.m_lastOrderDateTime = DateTime.Now;
            }
        }

        private sealed class OpenPositionRequest
        {
            public BookFeedControl Owner;
            public Guid PositionId;

            public OpenPositionRequest()
            {

            }

            /// <summary>
            /// Position callback: it acts only when positionId equals the captured PositionId. It
            /// publishes the position to SharedPosition and clears IsUpdating, ending the pending
            /// request.
            /// </summary>
            internal void ApplyPosition(IDataFeed feed, Guid positionId, OpenPosition position)
            {
                if (positionId == this.PositionId)
                {
                    Owner.SharedPosition.Value = position;
                    Owner.IsUpdating.Value = false;
                }
            }
        }

        private sealed class SelectionChangeState
        {
            public SymbolSelection Symbol;
            public double Quantity;
            public bool IsEnabled;

            public SelectionChangeState()
            {

            }

            /// <summary>
            /// A null snapshot is replaced by a new one. The captured Quantity is stored in the
            /// snapshot's Price field, and Symbol goes into ParentSymbol.
            /// </summary>
            internal OrderSnapshot BuildSnapshot(OrderSnapshot snapshot)
            {
                if (snapshot == null) snapshot = new OrderSnapshot();
                snapshot.ParentSymbol = this.Symbol;
                snapshot.Price = this.Quantity;
                snapshot.IsEnabled = this.IsEnabled;
                return snapshot;
            }
        }

        private sealed class ConnectState
        {
            public List<SymbolSelection> Symbols;
            public BookFeedControl Owner;
            public Guid PositionId;

            public ConnectState()
            {

            }

            /// <summary>
            /// Moves the snapshot's SymbolList into Symbols and nulls it on the snapshot, so
            /// afterwards only this object holds the list.
            /// </summary>
            internal OrderSnapshot TakeSymbols(OrderSnapshot snapshot)
            {
                if (snapshot == null) snapshot = new OrderSnapshot();
                this.Symbols = snapshot.SymbolList;
                snapshot.SymbolList = null;
                return snapshot;
            }

            /// <summary>
            /// Like OpenPositionRequest.ApplyPosition, but it leaves IsUpdating untouched.
            /// </summary>
            internal void ApplyPositionValue(IDataFeed feed, Guid positionId, OpenPosition position)
            {
                if (positionId == this.PositionId)
                {
                    this.Owner.SharedPosition.Value = position;
                }
            }
        }

        private sealed class TickCollector
        {
            public List<Tick> Ticks;

            public TickCollector()
            {

            }

            /// <summary>
            /// Ticks must be assigned before the first non-null tick arrives. Each non-null tick is
            /// appended, and the method always returns null.
            /// </summary>
            internal Tick CollectTick(Tick tick)
            {
                if (tick != null)
                {
                    this.Ticks.Add(tick);
                }
                return null;
            }
        }

        private sealed class SelectionStateFactory
        {
            public SymbolSelection Symbol;

            public SelectionStateFactory()
            {

            }

            /// <summary>
            /// Sets only Symbol and creates a snapshot when given null. The other fields keep their
            /// values.
            /// </summary>
            internal OrderSnapshot CreateSnapshot(OrderSnapshot snapshot)
            {
                if (snapshot == null) snapshot = new OrderSnapshot();
                snapshot.Symbol = this.Symbol;
                return snapshot;
            }
        }

        private sealed class SelectionListFactory
        {
            public List<SymbolSelection> Symbols;

            public SelectionListFactory()
            {

            }

            internal OrderSnapshot CreateSymbolSnapshot(OrderSnapshot snapshot)
            {
                if (snapshot == null)
                    snapshot = new OrderSnapshot();

                // Assigns the captured list by reference, so later changes to it show through the
                // snapshot.
                snapshot.SymbolList = this.Symbols;
                return snapshot;
            }
        }

        private sealed class SelectionRefresher
        {
            public BookFeedControl Owner;
            public SymbolSelection Symbol;

            public SelectionRefresher()
            {

            }

            /// <summary>
            /// Parameterless wrapper that applies the captured symbol to the owner, so it can be
            /// used where a MethodInvoker is expected.
            /// </summary>
            internal void RefreshSymbol()
            {
                this.Owner.ApplySymbol(this.Symbol);
            }
        }

        private sealed class PositionUpdate
        {
            public OrderSnapshot Snapshot;

            public PositionUpdate()
            {

            }

            /// <summary>
            /// Saves a shallow copy in Snapshot, then clears ParentSymbol, Symbol, Price and
            /// IsEnabled on the snapshot passed in. MultiLeg and SymbolList keep their values, and
            /// that cleared snapshot is returned.
            /// </summary>
            internal OrderSnapshot CloneSnapshot(OrderSnapshot snapshot)
            {
                if (snapshot == null) snapshot = new OrderSnapshot();

                this.Snapshot = new OrderSnapshot(snapshot);

                snapshot.ParentSymbol = null;
                snapshot.Price = 0;
                snapshot.IsEnabled = false;
                snapshot.Symbol = null;
                return snapshot;
            }
        }
    }
}
