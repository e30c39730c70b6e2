/*
 * Handles input events for the book control's order-entry fields and defines small helper classes
 * whose fields carry captured state into methods passed around as delegates. Changing the order
 * type toggles the price input, leaving the price input or asking for a refresh recomputes the
 * total, and validation snaps the quantity to the symbol's block size. When an order request
 * completes, SubmitOrder copies the limit or stop price into a DelayedPriceUpdate and runs
 * ApplyPrice on the control's thread through Invoke. The other helpers copy or reset ItemState
 * fields, merge or collect ticks, match currency names and match open-position replies to a stored
 * request id.
 */
namespace App.Trading
{
	using calneVo;
	using zalneBex;
	using DataFeed;
	using DataFeedUI;
	using DevComponents.Editors;
	using SymbolManagerConnector;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;

	internal sealed partial class FendetixBookControl : CtlBaseBook
	{
		#region HandlePlaceOrder

		/// <summary>
		/// The total is refreshed whichever branch runs, including when the selected item is not an
		/// OrderType and only a debug line is logged.
		/// </summary>
		private void OnOrderTypeChanged(object sender, EventArgs e)
		{
			if (SymbolComboBox.SelectedItem is OrderType)
			{
				var orderType = (OrderType) SymbolComboBox.SelectedItem;
				StringResolver.LogDebugMessage<object, string, Logger>(ControlHelper.SelectLogger(365, '\u0141'), "Order type: {0}.", orderType.ToString(), 492, 413);

				// MARKET disables the price input and any other OrderType value enables it; the
				// caption copies the input's state so the two always agree.
				PriceInput.Enabled = orderType != OrderType.MARKET;
				priceCaptionLabel.Enabled = PriceInput.Enabled;
			}
			else
			{
				HistoryParametersControl.LogDebug<Logger, object>(ControlHelper.SelectLogger(791, '\u033b'), "Order type not selected", 860, '\u037d');
			}

			RefreshTotalValue();
		}

		/// <summary>
		/// Although it has a validating signature, this never sets e.Cancel; it rewrites the
		/// quantity input instead and leaves it alone when optionCheck is checked, no symbol is
		/// found or the block size fails IsValidPriceValue.
		/// </summary>
		private void ValidatePrice(object sender, CancelEventArgs e)
		{
			if (optionCheck.Checked)
				return;

			var symbol = OrderAmountRequest.GetBookSymbol<CtlBaseBook>(this, 609, 549);

			if (symbol == null)
				return;

			if (!PortfolioBook.IsValidPriceValue(symbol.OrdersQuantityBlockSize, 853, 777))
				return;

			var quantity = ((DoubleInput) OrderQuantityInput).Value;

			// Whatever RoundTick returns, Math.Max keeps the quantity at no less than one block:
			// with block size 100, a rounded result of 0 becomes 100.
			quantity = Math.Max(quantity.RoundTick(symbol.OrdersQuantityBlockSize), symbol.OrdersQuantityBlockSize);

			// The input is written back only when the value moved by more than double.Epsilon, so
			// an already aligned quantity is left untouched.
			if (Math.Abs(quantity - ((DoubleInput) OrderQuantityInput).Value) > double.Epsilon)
				((DoubleInput) OrderQuantityInput).Value = quantity;
		}

		private void OnPriceInputLeave(object sender, EventArgs e)
		{
			// Resets the quantity input's visual state before the total is recomputed.
			HistoryParametersControl.ResetVisualInput<VisualControlBase>(OrderQuantityInput, '\u0121', '\u0118');
			RefreshTotalValue();
		}

		private void OnRefreshRequested(object sender, EventArgs e)
		{
			RefreshTotalValue();
		}

		private void OnMinQuantityChanged(object sender, EventArgs e)
		{
			// A minimum-quantity change resets QuantityInput2, while a maximum-quantity change
			// resets QuantityInput.
			HistoryParametersControl.ResetVisualInput<VisualControlBase>(QuantityInput2, '\u0385', '\u03bc');
		}

		private void OnMaxQuantityChanged(object sender, EventArgs e)
		{
			HistoryParametersControl.ResetVisualInput<VisualControlBase>(QuantityInput, '\u03eb', '\u03d2');
		}

		private void OnBeginUpdate(object sender, EventArgs e)
		{
			// Each of these four handlers sends WindowHandle its own message code, 1031 through
			// 1034, with zero parameters, so the receiver can tell them apart only by the code.
			KeyValueGridControl.PostWindowMessage(WindowHandle, 1031u, IntPtr.Zero, IntPtr.Zero, '\u00e0', '\u00f8');
		}

		private void OnEndUpdate(object sender, EventArgs e)
		{
			KeyValueGridControl.PostWindowMessage(WindowHandle, 1032u, IntPtr.Zero, IntPtr.Zero, '\u02e9', '\u02f1');
		}

		private void OnSetRedraw(object sender, EventArgs e)
		{
			KeyValueGridControl.PostWindowMessage(WindowHandle, 1033u, IntPtr.Zero, IntPtr.Zero, '\u01cd', '\u01d5');
		}

		private void OnPaintRequest(object sender, EventArgs e)
		{
			KeyValueGridControl.PostWindowMessage(WindowHandle, 1034u, IntPtr.Zero, IntPtr.Zero, '\u00c6', '\u00de');
		}

		/// <summary>
		/// Order completion callback: a failure with a message shows an error dialog; otherwise the
		/// request's price is moved onto the control's thread and becomes the price input's value.
		/// </summary>
		private void SubmitOrder(bool success, OrderRequest request, Guid requestId, string message)
		{
			// A failure with an empty message does not return here and falls through to the
			// request checks below.
			if (!success && !KeyValueGridControl.IsEmptyText<string>(message, 257, 363))
			{
				HistoryParametersControl.ShowTaskErrorDialog<IWin32Window, string, string>(Fendetix.Resources.beeBook.GetHistoricalDataSubscriptionText(), message, true, null, 902, 950);
				return;
			}

			if (request is null)
			{
				return;
			}

			var update = new DelayedPriceUpdate { owner = this };
			// LimitPrice takes priority over StopPrice: a null limit with a stop of 12.5 gives
			// 12.5. With neither, NaN makes the finiteness check below end the method.
			update.newPrice = request.LimitPrice ?? request.StopPrice ?? double.NaN;

			if (!TradingSessionSelection.IsFiniteValue(update.newPrice, 634, '\u022d'))
			{
				return;
			}

			// Invoke needs a live control, so a control that CheckControlState flags, or one
			// already disposed, returns before the call.
			if (ControlHelper.CheckControlState<Control>(this, 804, '\u0356'))
			{
				return;
			}

			if (IsDisposed)
			{
				return;
			}

			// Invoke blocks this thread until ApplyPrice has run on the control's thread.
			Invoke(new MethodInvoker(update.ApplyPrice));
		}
		#endregion HandlePlaceOrder

		/// <summary>
		/// The copy constructor copies references, so a copy shares the source's selections list. A
		/// null source yields default values, with isEnabled true.
		/// </summary>
		internal sealed class ItemState
		{
			public double limitPrice;

			public SymbolSelection selection;

			public MultiLegSymbol multiLegSymbol;

			public List<SymbolSelection> selections;

			public SymbolSelection symbol;

			public bool isEnabled = true;

			public ItemState() {
			}

			public ItemState(ItemState v) {
				if (v != null) {
					symbol = v.symbol;
					multiLegSymbol = v.multiLegSymbol;
					limitPrice = v.limitPrice;
					isEnabled = v.isEnabled;
					selections = v.selections;
					selection = v.selection;
				}
			}
		}

		/// <summary>
		/// A single shared Instance plus static delegate fields; every predicate here returns true
		/// whatever its argument, and GetOrderTimestamp reads an order's request time through
		/// SymbolMapper2.
		/// </summary>
		[Serializable()]
		internal sealed class LambdaCache
		{
			public static readonly LambdaCache Instance = new LambdaCache();
			public static Func<ItemState, bool> isSelectionActive;
			public static Func<ItemState, bool> isSelectionValid;
			public static Func<Tick, bool> isTickValid;
			public static Func<ItemState, bool> isStateEnabled;
			public static Func<ItemState, bool> isStateReady;
			public static Func<ItemState, bool> isStateLinked;
			public static Func<Tick, bool> isTickPriced;
			public static Func<Tick, bool> isTickTraded;
			public static Func<Tick, bool> isTickFresh;
			public static Func<SingleRealMarketOrder, DateTime> orderTimestamp;

			public LambdaCache() { }

			internal bool AlwaysTrue(ItemState v) {
				return true;
			}

			internal bool IsStateEnabled(ItemState v) {
				return true;
			}

			internal bool IsTickPriced(Tick v) {
				return true;
			}

			internal bool IsSelectionActive(ItemState v) {
				return true;
			}

			internal bool IsStateReady(ItemState v) {
				return true;
			}

			internal bool IsStateLinked(ItemState v) {
				return true;
			}

			internal bool IsTickTraded(Tick v) {
				return true;
			}

			internal bool IsTickFresh(Tick v) {
				return true;
			}

			internal bool IsTickValid(Tick v) {
				return true;
			}

			internal DateTime GetOrderTimestamp(SingleRealMarketOrder v) {
				return SymbolMapper2.GetRequestTime<RealMarketOrder>(v, '\u0240', '\u026e');
			}
		}

		private sealed class TickSelector {
			public Tick tick;

			public TickSelector() { }

			/// <summary>
			/// A null argument yields the stored tick; otherwise the argument and the stored tick
			/// go to MergeTick and the argument is returned.
			/// </summary>
			internal Tick SelectTick(Tick v) {
				if (v == null) {
					return tick;
				}
				ScopeMarkerAttribute.MergeTick<Tick, Tick>(v, tick, 246, 183);
				return v;
			}
		}

		private sealed class TickFallback {
			public Tick fallbackTick;

			public TickFallback() { }

			/// <summary>
			/// Same behavior as TickSelector.SelectTick, using fallbackTick as the stored tick.
			/// </summary>
			internal Tick ResolveTick(Tick v) {
				if (v == null) {
					return fallbackTick;
				}
				ScopeMarkerAttribute.MergeTick<Tick, Tick>(v, fallbackTick, 799, 862);
				return v;
			}
		}

		private sealed class CurrencyMatcher {
			public string currencyName;

			public CurrencyMatcher() { }

			internal bool MatchesCurrency(KeyValuePair<int, CurrencyDescription> v) {
				// The name is normalized and upper-cased, then compared with ordinal string
				// equality, so currencyName must already be in that form to match.
				return StringResolver.ToUpperText<string>(HistoryParametersControl.NormalizeString<string>(v.Value.Name, 543, 617), 930, 942) == currencyName;
			}
		}

		private sealed class PriceCapture {
			public double price;

			public PriceCapture() {
			}

			/// <summary>
			/// Always returns null; its only effect is storing a non-null tick's Price, and a null
			/// tick leaves price unchanged.
			/// </summary>
			internal Tick CapturePrice(Tick ask) {
				if (ask == null) {
					return null;
				}

				price = ask.Price;
				return null;
			}
		}

		internal sealed class DelayedPriceUpdate
		{
			public double newPrice;

			public FendetixBookControl owner;

			public DelayedPriceUpdate() { }

			/// <summary>
			/// Must run on the owner's thread, which SubmitOrder ensures; the timestamp uses local
			/// time from DateTime.Now.
			/// </summary>
			internal void ApplyPrice() {
				KeyValueGridControl.SetCurrentPrice<TextBoxPriceControl>(owner.PriceInput, newPrice, '\u03a9', 912);
				owner.m_lastOrderDateTime = DateTime.Now;
			}
		}

		internal sealed class OpenPositionRequest
		{
			public FendetixBookControl owner;

			public Guid positionId;

			public OpenPositionRequest() { }

			/// <summary>
			/// Replies whose requestId differs from positionId are ignored; a match stores the
			/// position and clears IsRunning.
			/// </summary>
			internal void UpdatePosition(IDataFeed v, Guid requestId, DataFeed.OpenPosition op) {
				if (requestId == positionId) {
					owner.OpenPosition.Value = op;
					owner.IsRunning.Value = false;
				}
			}
		}

		private sealed class ChartSelectionState {
			public SymbolSelection symbol;
			public double quantity;
			public bool isActive;

			public ChartSelectionState() {
			}

			/// <summary>
			/// A null input gets a fresh ItemState, so the result is never null; note that quantity
			/// is written into limitPrice and isActive into isEnabled.
			/// </summary>
			internal ItemState CopyState(ItemState v) {
				if (v == null) {
					v = new ItemState();
				}

				v.symbol = symbol;
				v.limitPrice = quantity;
				v.isEnabled = isActive;
				return v;
			}
		}

		internal sealed class ConnectState
		{
			public FendetixBookControl owner;

			public List<SymbolSelection> selections;

			public Guid positionId;

			public ConnectState() {
			}

			/// <summary>
			/// Moves the item's selections list into this object and nulls it on the item, so the
			/// list is handed over, not copied.
			/// </summary>
			internal ItemState CloneState(ItemState v) {
				if (v == null) {
					v = new ItemState();
				}

				selections = v.selections;
				v.selections = null;
				return v;
			}

			/// <summary>
			/// Unlike OpenPositionRequest.UpdatePosition, a match here leaves IsRunning unchanged.
			/// </summary>
			internal void SyncPosition(IDataFeed v, Guid requestId, DataFeed.OpenPosition op) {
				if (requestId == positionId) {
					owner.OpenPosition.Value = op;
				}
			}
		}

		private sealed class TickBuffer
		{
			public List<Tick> collectedTicks;

			public TickBuffer() { }

			/// <summary>
			/// collectedTicks must be assigned before a non-null tick arrives, or Add throws
			/// NullReferenceException; null ticks are skipped and the result is always null.
			/// </summary>
			internal Tick CollectTick(Tick valueObj) {
				if (valueObj != null) {
					collectedTicks.Add(valueObj);
				}

				return null;
			}
		}

		internal sealed class SelectionWrapper {
			public SymbolSelection selection;

			public SelectionWrapper() {
			}

			/// <summary>
			/// Overwrites only the selection field; the other fields of an existing item are kept.
			/// </summary>
			internal ItemState WrapSelection(ItemState v) {
				if (v == null) {
					v = new ItemState();
				}

				v.selection = selection;
				return v;
			}
		}

		internal sealed class SelectionListCopier
		{
			public List<SymbolSelection> selections;

			public SelectionListCopier() { }

			internal ItemState CopySelections(ItemState v) {
				if (v == null) {
					v = new ItemState();
				}

				// Assigns the same list reference, so later changes to the list are visible
				// through every item that received it.
				v.selections = selections;
				return v;
			}
		}

		private sealed class SelectionRefresher
		{
			public FendetixBookControl owner;

			public SymbolSelection selection;

			public SelectionRefresher() { }

			/// <summary>
			/// owner must be set before Refresh runs, since the call goes straight to
			/// owner.SelectSymbol.
			/// </summary>
			internal void Refresh() {
				owner.SelectSymbol(selection);
			}
		}

		private sealed class StateResetter
		{
			public ItemState state;

			public StateResetter() { }

			/// <summary>
			/// Snapshots the item into state through the copy constructor, then clears symbol,
			/// selection, limitPrice and isEnabled on the original. multiLegSymbol and selections
			/// are kept, and the snapshot shares the selections list.
			/// </summary>
			internal ItemState ResetState(ItemState v) {
				if (v == null) {
					v = new ItemState();
				}

				state = new ItemState(v);
				v.symbol = null;
				v.limitPrice = 0;
				v.isEnabled = false;
				v.selection = null;
				return v;
			}
		}
	}
}
