/*
 * Provides a WinForms control for editing and submitting an order for either a single symbol or a
 * multi-leg spread. A caller passes the feed to the constructor and then calls one SetOrderRequest
 * overload. That call fills quantity, price and order type from the request, primes the quote
 * fields from a cached snapshot and subscribes to the feed's quote events. The quote handlers keep
 * the latest bid, ask and last prices, which the submit handler and the timer read. On submit the
 * feed builds a new request, which is stored in Result before OnSubmit is raised; Dispose detaches
 * the handlers and unsubscribes the stored request's symbol.
 */
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
namespace DataFeed

{
	public partial class CtlGenericEditOrder : UserControl
	{
		public CtlGenericEditOrder(IDataFeed datafeed)
        {
			// The three quote fields start as NaN, meaning no quote has arrived yet;
			// GetReferencePrice and the submit checks fall back on that state.
			this._Spread = string.Empty;
			this._BidPrice = new ThreadSafeDouble(double.NaN);
			this._AskPrice = new ThreadSafeDouble(double.NaN);
			this._LastPrice = new ThreadSafeDouble(double.NaN);

			InitializeComponent();
			// Forces the control and its window handle to exist before the child controls are
			// configured below.
			this.CreateControl();
			if (!this.IsHandleCreated) this.CreateHandle();
			_ = this.Handle;

			this.cmbOrderType.Items.Clear();

			// Lists every OrderType value in enum order and selects the first one as the default;
			// SetOrderRequest may later select another.
			foreach (OrderType p in Enum.GetValues(typeof(OrderType)))
			{
				this.cmbOrderType.Items.Add(p);
			}
			if (this.cmbOrderType.Items.Count > 0) this.cmbOrderType.SelectedIndex = 0;

			_DataFeed = datafeed;

			this.numQuantity.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
			this.numQuantity.ValueChanged += numQuantity_ValueChanged;

			var canvasColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
			// Weighted luma of the theme canvas. A white canvas (255,255,255) gives 255, above
			// 127, so the loss color is Red; a canvas of (30,30,30) gives 30, so the lighter
			// LightCoral is used.
			int luminance = (int)(canvasColor.R * 0.299 + canvasColor.G * 0.587 + canvasColor.B * 0.114);

			// The side label's design-time color becomes the normal color, so this must be read
			// before any code recolors the label.
			_OrderAmountLabelColor = this.lblSide.ForeColor;
			_OrderAmountLabelLossColor = luminance > 127 ? Color.Red : Color.LightCoral;

			this.btnCancel.Click += btnCancel_Click;
			this.btnSubmit.Click += btnSubmit_Click;
			this.timerTick.Tick += timerTick_Tick;

			this.MinimumSize = new Size(200, 194);

			this.txPrice.OpenPopupSide = DataFeedUI.TextBoxPriceControl.PopupSide.Right;
			this.txPrice.SidePopupMinimumHeight = 500;

			// Moving to a new parent or resizing both re-clamp the control inside the parent's
			// client area.
			this.ParentChanged += (s, e) => { PopupFixPosition(); };
            this.Resize += (s, e) => { PopupFixPosition(); };
        }

        private ThreadSafeDouble _BidPrice;
		private ThreadSafeDouble _AskPrice;
		private ThreadSafeDouble _LastPrice;

        private Color _OrderAmountLabelColor;
        private Color _OrderAmountLabelLossColor;

		private OrderRequest _Request;
		private OrderRequest _Result;

		private EventHandler<EventArgs> OnSubmitEvent;
		private EventHandler<EventArgs> OnCancelEvent;

        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public OrderRequest Result { get { return this._Result; } }

		#region SubmitOrder

		/// <summary>
		/// Lock-free add: the loop reads the current delegate, builds the combined list and stores
		/// it only if the field is still unchanged; otherwise it retries, so concurrent subscribers
		/// are not lost.
		/// </summary>
		public event EventHandler<EventArgs> OnSubmit
		{
			add
			{
				EventHandler<EventArgs> prev;
				EventHandler<EventArgs> nightly;
				do
				{
					prev = this.OnSubmitEvent;
					nightly = (EventHandler<EventArgs>)Delegate.Combine(prev, value);
				}
				while (Interlocked.CompareExchange(ref this.OnSubmitEvent, nightly, prev) != prev);
			}
			remove
			{
				EventHandler<EventArgs> prev;
				EventHandler<EventArgs> nightly;
				do
				{
					prev = this.OnSubmitEvent;
					nightly = (EventHandler<EventArgs>)Delegate.Remove(prev, value);
				}
				while (Interlocked.CompareExchange(ref this.OnSubmitEvent, nightly, prev) != prev);
			}
		}

		#endregion

		/// <summary>
		/// Uses the same compare-exchange retry pattern as OnSubmit.
		/// </summary>
		public event EventHandler<EventArgs> OnCancel
		{
			add
			{
				EventHandler<EventArgs> prev;
				EventHandler<EventArgs> nightly;
				do
				{
					prev = this.OnCancelEvent;
					nightly = (EventHandler<EventArgs>)Delegate.Combine(prev, value);
				}
				while (Interlocked.CompareExchange(ref this.OnCancelEvent, nightly, prev) != prev);
			}
			remove
			{
				EventHandler<EventArgs> prev;
				EventHandler<EventArgs> nightly;
				do
				{
					prev = this.OnCancelEvent;
					nightly = (EventHandler<EventArgs>)Delegate.Remove(prev, value);
				}
				while (Interlocked.CompareExchange(ref this.OnCancelEvent, nightly, prev) != prev);
			}
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this._DataFeed != null)
				{
					this._DataFeed.OnNewQuote -= this.OnNewSymbolQuote;
					this._DataFeed.OnMultiLegNewQuote -= this.OnNewMultiLegSymbolQuote;

					// Multi-leg is tested first because a MultiLegOrderRequest is also an
					// OrderRequest. This mirrors which SetOrderRequest overload subscribed.
					if (this._Request is MultiLegOrderRequest Request)
					{
						if (Request.MultiLeg != null) this._DataFeed.UnSubscribe(Request.MultiLeg);
					}
					else if (this._Request?.SymbolSelection != null)
					{
						this._DataFeed.UnSubscribe(this._Request.SymbolSelection);
					}
				}

				if (this.components != null)
				{
					this.components.Dispose();
					this.components = null;
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Single-symbol setup. It returns silently, leaving the control unchanged, when the
		/// request, its symbol or the feed is missing.
		/// </summary>
		public void SetOrderRequest(OrderRequest request)
		{
			if (request == null || request.SymbolSelection == null) return;
			if (this._DataFeed == null) return;
			this._Request = request;

			double spreadStep = 0;

			// Appends to the current Text, so a second call appends a second name.
			this.Text = string.Format("{0} - {1}", this.Text, this._Request.SymbolSelection.Name);

			this._Spread = request.SymbolSelection.Identifier;

			// The snapshot is pushed through the quote handler before subscribing, so the price
			// fields hold values at once. Its last price also becomes the step passed to the price
			// box.
			var snap = TickCache.GetCurrentSnapshot(this._Request.SymbolSelection);

			if (snap != null)
			{
				OnNewSymbolQuote(snap);
				spreadStep = snap.TryGetLast();
			}

			this._DataFeed.OnNewQuote += this.OnNewSymbolQuote;
			this._DataFeed.Subscribe(request.SymbolSelection, true, true, null);

			// The sign carries the side: buy sides are positive and all others negative, so a Sell
			// with Quantity 10 shows -10.
			if (request.Side == Side.Buy || request.Side == Side.BuyIntraday || request.Side == Side.BuyOvernight)
			{
				this.numQuantity.Value = request.Quantity;
			}
			else
			{
				this.numQuantity.Value = -request.Quantity;
			}
			this.numQuantity.SelectAll();

			var quantity = this.numQuantity.Value;

			this.lblSide.Text = quantity.ToString();

			// A zero quantity also gets the loss color.
			if (quantity > 0)
				this.lblSide.ForeColor = _OrderAmountLabelColor;
			else
				this.lblSide.ForeColor = _OrderAmountLabelLossColor;

			// A limit price wins over a stop price; with neither, price is NaN.
			double price = request.LimitPrice ?? request.StopPrice ?? double.NaN;
			// An explicit price of zero or below returns here. The price box, amount labels and
			// order type are then skipped, so the combo keeps its first item. NaN passes through.
			if (!double.IsNaN(price) && price < double.Epsilon) return;

			this.txPrice.SetupSymbol(request.SymbolSelection, spreadStep);
			this.txPrice.CurrentValue = price;
			this.lblPriceText.Text = this.txPrice.Text;

			Color clr = _OrderAmountLabelColor;
			var TotalPrice = request.GetOrderAmountString(out double amount, this.numQuantity.Value, price, true);
			this.lblOrderAmount.Text = TotalPrice;
			this.lblAmountInfo.Text = this.lblOrderAmount.Text;
			// Amounts of zero or below get the loss color.
			if (amount > 0)
				clr = _OrderAmountLabelColor;
			else
				clr = _OrderAmountLabelLossColor;

			this.lblOrderAmount.ForeColor = clr;
			this.lblAmountInfo.ForeColor = this.lblOrderAmount.ForeColor;

			// The order type follows the price fields: a request with both a limit of 10 and a
			// stop of 9 becomes LIMIT, and one with neither becomes MARKET.
			OrderType ot = OrderType.MARKET;
			if (request.LimitPrice != null)
			{
				ot = OrderType.LIMIT;
			}
			else if (request.StopPrice != null)
			{
				ot = OrderType.STOP;
			}

			// IndexOf gives -1 when the type is not listed, which leaves the current selection.
			var id = this.cmbOrderType.Items.IndexOf(ot);
			if (id >= 0)
				this.cmbOrderType.SelectedIndex = id;
		}

		/// <summary>
		/// Multi-leg setup. Unlike the single overload, a null MultiLeg does not abort: quantity,
		/// price and type are still set, but nothing is subscribed.
		/// </summary>
		public void SetOrderRequest(MultiLegOrderRequest request)
		{
			if (request == null) return;
            if (this._DataFeed == null) return;
			this._Request = request;

			double spreadStep = 0;

			if (request.MultiLeg != null)
			{
				this.Text = string.Format("{0} - {1}", this.Text, request.MultiLeg.ToString());

				this._Spread = request.MultiLeg.Identifier;

				var snap = MultiLegTickCache.GetCurrentSnapshot(request.MultiLeg);

				if (snap != null)
				{
					OnNewMultiLegSymbolQuote(snap);
					spreadStep = snap.TryGetLast();
					// Falls back to the bid/ask average when the last price is NaN or infinite.
					if (double.IsNaN(spreadStep) || double.IsInfinity(spreadStep)) spreadStep = snap.TryGetBidAskAverage();
				}

				this._DataFeed.OnMultiLegNewQuote += this.OnNewMultiLegSymbolQuote;
				this._DataFeed.Subscribe(request.MultiLeg, true, true, null);
			}

			if (request.Side == Side.Buy || request.Side == Side.BuyIntraday || request.Side == Side.BuyOvernight)
			{
				this.numQuantity.Value = request.Quantity;
			}
			else
			{
				this.numQuantity.Value = -request.Quantity;
			}

			var quantity = this.numQuantity.Value;

			this.lblSide.Text = quantity.ToString();

			if (quantity > 0)
				this.lblSide.ForeColor = _OrderAmountLabelColor;
			else
				this.lblSide.ForeColor = _OrderAmountLabelLossColor;

			double price = request.LimitPrice ?? request.StopPrice ?? double.NaN;

			// Spread prices may be negative. Tick stepping is delegated to the feed and falls back
			// to ±0.001 when the field is null at the time of the step.
			this.txPrice.AcceptNegatives = true;
			this.txPrice.GetNextTickFunction = (a) =>
			{
				if (this._DataFeed == null) return a + 0.001;
				return this._DataFeed.GetNextTick(request.MultiLeg, a);
			};
			this.txPrice.GetPrevTickFunction = (a) =>
			{
				if (this._DataFeed == null) return a - 0.001;
				return this._DataFeed.GetPrevTick(request.MultiLeg, a);
			};
			this.txPrice.DoubleToStringFormat = MultiLegOrderRequest.Price2StringFormat;

			this.txPrice.SetupSymbol(request.MultiLeg, double.NaN);
			// The box keeps whatever SetupSymbol left in it when the request has no price.
			if (!double.IsNaN(price))
				this.txPrice.CurrentValue = price;
			this.lblPriceText.Text = this.txPrice.Text;

			Color clr = _OrderAmountLabelColor;
			// Passes zero quantity and price, so the amount comes from the request's own values.
			var TotalPrice = request.GetOrderAmountString(out double amount, 0d, 0d, true);
			this.lblOrderAmount.Text = TotalPrice;
			this.lblAmountInfo.Text = this.lblOrderAmount.Text;
			if (amount > 0)
				clr = _OrderAmountLabelColor;
			else
				clr = _OrderAmountLabelLossColor;

			this.lblOrderAmount.ForeColor = clr;
			this.lblAmountInfo.ForeColor = this.lblOrderAmount.ForeColor;

			OrderType ot = OrderType.MARKET;
			if (request.LimitPrice != null)
			{
				ot = OrderType.LIMIT;
			}
			else if (request.StopPrice != null)
			{
				ot = OrderType.STOP;
			}

			var id = this.cmbOrderType.Items.IndexOf(ot);
			if (id >= 0)
				this.cmbOrderType.SelectedIndex = id;
		}

		string _Spread;
		IDataFeed _DataFeed;

		/// <summary>
		/// Ignores ticks for other symbols using the realtime comparison. Prices at or below
		/// epsilon leave the previous value in place.
		/// </summary>
		private void OnNewSymbolQuote(Tick a)
		{
			if (a == null) return;
			if (a.SymbolSelection == null) return;
			if (this._Request == null) return;
			if (this._Request.SymbolSelection == null) return;

			if (this._Request.SymbolSelection.CompareForRealtime(a.SymbolSelection) != 0) return;

			if (a.BidPrice > double.Epsilon)
			{
				ThreadSafeExtensions.SetThreadSafeValue(_BidPrice, a.BidPrice);
			}

			if (a.AskPrice > double.Epsilon)
			{
				ThreadSafeExtensions.SetThreadSafeValue(_AskPrice, a.AskPrice);
			}

			if (a.Price > double.Epsilon)
			{
				this._LastPrice.Value = a.Price;
			}
		}

		private void OnNewMultiLegSymbolQuote(MultiLegTick a)
		{
			if (a == null) return;
			if (a.MultiLegSymbol == null) return;

			// Filters by the identifier stored in _Spread during multi-leg setup.
			if (a.MultiLegSymbol.Identifier != this._Spread) return;

			if (a.BidPrice.IsValidPrice())
			{
				ThreadSafeExtensions.SetThreadSafeValue(this._BidPrice, a.BidPrice);
			}

			if (a.AskPrice.IsValidPrice())
			{
				ThreadSafeExtensions.SetThreadSafeValue(this._AskPrice, a.AskPrice);
			}

			if (a.Price.IsValidPrice())
			{
				this._LastPrice.Value = a.Price;
			}
		}

		/// <summary>
		/// Validates in order: quantity, price, reference quote, order type, then builds the order.
		/// Each failure shows a message and returns without touching Result or raising OnSubmit.
		/// </summary>
		private void btnSubmit_Click(object sender, EventArgs e)
		{
			if (this._DataFeed == null) return;
			if (this._Request == null) return;
			var orderValue = this.numQuantity.Value;
			if (!orderValue.IsValidPrice())
			{
				beeUI.beeDialogs.ShowTaskMessage(DataFeed.Resources.DataFeed.LocalizedText022(), DataFeed.Resources.DataFeed.LocalizedText021(), false, null);
				this.numQuantity.Focus();
				return;
			}

			double price = this.txPrice.CurrentValue;
			var multiLegRequest = this._Request as MultiLegOrderRequest;
			if (multiLegRequest != null)
            {
				if (multiLegRequest.MultiLeg == null) return;

				if (!price.IsValidPrice())
				{
					beeUI.beeDialogs.ShowTaskMessage(DataFeed.Resources.DataFeed.LocalizedText020(), DataFeed.Resources.DataFeed.LocalizedText019(), false, null);
					this.txPrice.Focus();
					return;
				}
            }
            else
            {
				if (this._Request.SymbolSelection == null) return;

				// A single-symbol price must be positive, whereas a multi-leg price only has to
				// pass IsValidPrice, which matches the negative prices allowed in the multi-leg
				// box.
				if (price < double.Epsilon)
				{
					beeUI.beeDialogs.ShowTaskMessage(DataFeed.Resources.DataFeed.LocalizedText020(), DataFeed.Resources.DataFeed.LocalizedText019(), false, null);
					this.txPrice.Focus();
					return;
				}
			}

			double AskPrice = ThreadSafeExtensions.GetThreadSafeValue(this._AskPrice);
			double BidPrice = ThreadSafeExtensions.GetThreadSafeValue(this._BidPrice);
			double referencePrice;
			// Buys use the ask and sells the bid, each falling back to the other side. For
			// example, quantity 5 with ask NaN and bid 100 gives a reference of 100.
			if (orderValue > 0)
			{
				referencePrice = AskPrice;
				if (!referencePrice.IsValidPrice()) referencePrice = BidPrice;
			}
			else
			{
				referencePrice = BidPrice;
				if (!referencePrice.IsValidPrice()) referencePrice = AskPrice;
			}

			if (!referencePrice.IsValidPrice())
			{
				beeUI.beeDialogs.ShowTaskMessage(DataFeed.Resources.DataFeed.LocalizedText008(), DataFeed.Resources.DataFeed.LocalizedText007(), false, null);
				return;
			}

			if (!(this.cmbOrderType.SelectedItem is OrderType orderType))
			{
				beeUI.beeDialogs.ShowTaskMessage(DataFeed.Resources.DataFeed.LocalizedText018(), DataFeed.Resources.DataFeed.LocalizedText017(), false, null);
				return;
			}

			if (multiLegRequest != null)
			{
				// The feed builds a fresh request; the original Tag is copied onto it, and Result
				// is replaced only when the cast succeeds.
				var mmm = this._DataFeed.GetDefaultOrder(multiLegRequest.MultiLeg, orderValue, price, referencePrice, orderType);
				if (!(mmm is MultiLegOrderRequest MultiLeg))
				{
					beeUI.beeDialogs.ShowTaskMessage(DataFeed.Resources.DataFeed.LocalizedText005(), DataFeed.Resources.DataFeed.LocalizedText004(), false, null);
					return;
				}

				MultiLeg.Tag = this._Request.Tag;

				this._Result = MultiLeg;
			}
			else
			{
				var mmm = this._DataFeed.GetDefaultOrder(this._Request.SymbolSelection, orderValue, price, referencePrice, orderType);
				if (!(mmm is OrderRequest SingleOrder))
				{
					beeUI.beeDialogs.ShowTaskMessage(DataFeed.Resources.DataFeed.LocalizedText005(), DataFeed.Resources.DataFeed.LocalizedText004(), false, null);
					return;
				}

				SingleOrder.Tag = this._Request.Tag;

				this._Result = SingleOrder;
			}

			// Raised after Result is set, so handlers can read the new order from Result.
			this.OnSubmitEvent?.Invoke(this, EventArgs.Empty);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.OnCancelEvent?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Repaints the quantity field on each immediate value change.
		/// </summary>
		private void numQuantity_ValueChanged(object sender, EventArgs e)
		{
			this.numQuantity.Invalidate();
		}

		/// <summary>
		/// Refreshes the fill display and the order amount from the current quantity and price.
		/// With quantity 5 and 3 filled, the label reads "5 (3)".
		/// </summary>
		private void timerTick_Tick(object sender, EventArgs e)
		{
			if (this._Request == null) return;

			var realOrder = SingleRealMarketOrder.GetByOrderRequest(this._Request);
			if (realOrder is SingleRealMarketOrder singleOrder && singleOrder.FilledQuantity != 0)
			{
				this.lblSide.Text = string.Format("{0} ({1})", this.numQuantity.Value.ToString(), singleOrder.FilledQuantity.ToString());
			}

			if (this._Request is MultiLegOrderRequest multiLegRequest)
			{
				if (multiLegRequest.MultiLeg == null) return;
				if (this._DataFeed == null) return;

				double quantity = this.numQuantity.Value;
				double price = this.txPrice.CurrentValue;
				// Multi-leg amounts come from a LIMIT order built by the feed; without any quote,
				// the typed price serves as the reference.
				double referencePrice = GetReferencePrice();
				if (double.IsNaN(referencePrice)) referencePrice = price;

				var order = this._DataFeed.GetDefaultOrder(multiLegRequest.MultiLeg, quantity, price, referencePrice, OrderType.LIMIT);
				if (order == null) return;

				this.lblOrderAmount.Text = order.GetOrderAmountString(out double amount, 0d, 0d, true);
				if (amount > 0)
					this.lblOrderAmount.ForeColor = _OrderAmountLabelColor;
				else
					this.lblOrderAmount.ForeColor = _OrderAmountLabelLossColor;
			}
			else if (this._Request.SymbolSelection != null)
			{
				double quantity = this.numQuantity.Value;
				double price = this.txPrice.CurrentValue;

				// Single-symbol amounts are computed by the stored request, using the quantity and
				// price currently shown.
				this.lblOrderAmount.Text = this._Request.GetOrderAmountString(out double amount, quantity, price, true);
				if (amount > 0)
					this.lblOrderAmount.ForeColor = _OrderAmountLabelColor;
				else
					this.lblOrderAmount.ForeColor = _OrderAmountLabelLossColor;
			}
		}

		/// <summary>
		/// Priority is last, then bid/ask midpoint, then ask, then bid. With last NaN, ask 101 and
		/// bid 99 the result is 100. If all three are NaN, NaN is returned.
		/// </summary>
		private double GetReferencePrice()
		{
			double last = ThreadSafeExtensions.GetThreadSafeValue(this._LastPrice);
			if (!double.IsNaN(last)) return last;

			double ask = ThreadSafeExtensions.GetThreadSafeValue(this._AskPrice);
			double bid = ThreadSafeExtensions.GetThreadSafeValue(this._BidPrice);

			if (!double.IsNaN(ask) && !double.IsNaN(bid)) return (ask + bid) * 0.5;
			if (!double.IsNaN(ask)) return ask;
			return bid;
		}

		/// <summary>
		/// Shifts the control up until its bottom edge fits the parent's client height. With parent
		/// height 300, Top 150 and Height 194, pos is 44 and Top becomes 106. The control is only
		/// ever moved up, never down.
		/// </summary>
		private void PopupFixPosition()
        {
			if (this.Parent == null) return;

			var height = this.Parent.ClientRectangle.Height;
			var pos = this.Top + this.Height - height;

			if (pos > 0)
            {
				this.Top -= pos;
            }
        }

    }
}
