// ApiExplorerForm's pieces that no file holds, written from their uses: its constructor (the feed's CreateDOM creates the
// book with the socket client; the holders and thread-safe values its pieces read are created before the designer runs,
// as FendetixBookControl's constructor does), the pending state its setters merge (MarketState) and the closure classes
// its TestAndSet calls and decoder keys name (modelled on FendetixBookControl's).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using calneVo;
using DataFeed;

namespace App.Trading
{
	internal sealed partial class ApiExplorerForm
	{
		public ApiExplorerForm(FendetixSocketClient v)
		{
			this.AmountOptions = new ControlHelper.AmountOptionsView();
			this.SelectedSymbol = new ThreadSafeObject<SymbolSelection>(null);
			this.OpenPosition = new ThreadSafeObject<OpenPosition>(null);
			this.BidTick = new ThreadSafeObject<Tick>(null);
			this.LatestTick = new ThreadSafeObject<Tick>(null);
			this.OrderStateHolder = new ThreadSafeObject<MarketState>(null);
			this.PriceHistory = new List<double>();
			this.IsActive = new ThreadSafeBool(false);
			this.IsClosingFlag = new ThreadSafeBool(false);
			this.BidPrice = new ThreadSafeDouble(double.NaN);
			this.AskPrice = new ThreadSafeDouble(double.NaN);
			this.DisplayedQuantity = new ThreadSafeDouble(0d);
			this.Depth = new MarketDepth();
			this.InitializeComponent();
			OrderAmountRequest.InitializeControl<Control>(this, 0, 0);
			if (!base.IsHandleCreated)
			{
				base.CreateHandle();
			}
			this.WindowHandle = new HandleRef(this, base.Handle);
			this.client = v;
		}

		/// <summary>Raised while Connect sets the currency toggles' texts and checks.</summary>
		private bool IsPlaceholderVisible;

		/// <summary>The order quantity entered in the quantity box (SetOrderQuantity fills it).</summary>
		private double GetEnteredQuantity()
		{
			return this.QuantityInput3.Value;
		}

		/// <summary>The order price entered in the price box.</summary>
		private double GetEnteredPrice()
		{
			return this.PriceInput.CurrentValue;
		}

		/// <summary>
		/// Multiplies by the underlying's index price, as the other copies of this book do (BookFeedControl.ConvertToIndexPrice,
		/// CtlOptionDOM.ScaleBidPrice); without a symbol or a usable index price the value passes unchanged.
		/// </summary>
		private double ConvertPrice(double price)
		{
			if (SymbolSelection == null)
				return price;
			string indexName = SymbolMapper.ResolveSymbol(SymbolSelection.Symbol);
			double indexPrice = string.IsNullOrEmpty(indexName) ? double.NaN : this.client.GetIndexPrice(indexName);
			if (!(indexPrice > 0 && !double.IsInfinity(indexPrice)))
				return price;
			return price * indexPrice;
		}

		/// <summary>An amount in the instrument's coin shown in the index currency (the profit/loss and order amount labels).</summary>
		private double ConvertToCurrency(double amount)
		{
			return ConvertPrice(amount);
		}

		/// <summary>Without a target both buttons take their normal style (as FendetixBookControl.UpdateButtonStyles2 picks it).</summary>
		private void ResetButtons()
		{
			int luminance = global::Fendetix.Resources.Fendetix.GetLuminance(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor, 0, 0);
			this.ActionButtonStyle = luminance > 127 ? beeBook.ButtonsStyles.BUTTONS_STYLES.BuyLightNormal : beeBook.ButtonsStyles.BUTTONS_STYLES.BuyDarkNormal;
			this.ButtonStyle = luminance > 127 ? beeBook.ButtonsStyles.BUTTONS_STYLES.SellLightNormal : beeBook.ButtonsStyles.BUTTONS_STYLES.SellDarkNormal;
			this.ApplyButtonStyles();
		}

		/// <summary>Paints the buy button (AmountOptions.leftActionButton) and the sell button (SubmitButton) in their styles' default colours.</summary>
		private void ApplyButtonStyles()
		{
			FendetixBookControl.ApplyButtonColors(this.AmountOptions.leftActionButton, this.ActionButtonStyle?.Default);
			FendetixBookControl.ApplyButtonColors(this.SubmitButton, this.ButtonStyle?.Default);
		}

		/// <summary>
		/// Adds the last micro-chart tick's price to the chart's history (as OrderBookPanel's RefreshChartData does): the tick is
		/// taken out of its holder, the oldest points beyond half the chart's width (at most 200) are dropped, and the chart is
		/// redrawn when a point came or went.
		/// </summary>
		private void RefreshChart()
		{
			double price = double.NaN;
			bool changed = false;
			LatestTick.TestAndSet(v => true, v =>
			{
				if (v != null)
					price = v.Price;
				return null;
			});
			if (calneVo.Extensions.IsValidPrice(price))
			{
				PriceHistory.Add(price);
				changed = true;
			}
			int maxPoints = Math.Max(0, Math.Min((DepthChart.ClientSize.Width - 16) / 2, 200));
			while (PriceHistory.Count > maxPoints)
			{
				PriceHistory.RemoveAt(0);
				changed = true;
			}
			if (!changed)
				return;
			DepthChart.DataPoints = PriceHistory;
			DepthChart.InvalidateChart(false);
		}

		/// <summary>The selection, quantity and symbols a setter leaves for SubscribeToFeed to apply.</summary>
		internal sealed class MarketState
		{
			public SymbolSelection PrimarySelection;
			public SymbolSelection Symbol;
			public List<SymbolSelection> Selections;
			public double Quantity;
			public bool IsEnabled;
		}

		private sealed class OrderUpdateState
		{
			public SymbolSelection Selection;
			public double Price;
			public bool IsActive;

			internal MarketState Build(MarketState v)
			{
				if (v == null)
				{
					v = new MarketState();
				}
				v.PrimarySelection = Selection;
				v.Quantity = Price;
				v.IsEnabled = IsActive;
				return v;
			}
		}

		private sealed class ConnectState
		{
			public ApiExplorerForm Owner;
			public List<SymbolSelection> Selections;
			public Guid RequestId;

			/// <summary>Stores the position of the request this state made; other requests' answers are ignored.</summary>
			internal void ApplyPosition(IDataFeed v, Guid requestId, OpenPosition op)
			{
				if (requestId == RequestId)
				{
					Owner.OpenPosition.Value = op;
				}
			}

			/// <summary>Moves the list out of the state, so only one holder has it afterward.</summary>
			internal MarketState TakeSelections(MarketState v)
			{
				if (v == null)
				{
					v = new MarketState();
				}
				Selections = v.Selections;
				v.Selections = null;
				return v;
			}
		}

		private sealed class DelegateCache
		{
			public static readonly DelegateCache Instance = new DelegateCache();
			public static Func<Tick, bool> AnyTickFilter;
			public static Func<Tick, bool> TrackedTickFilter;

			internal bool MatchAllStates(MarketState v) => true;

			internal bool MatchOpenStates(MarketState v) => true;

			internal bool MatchTrackedTick(Tick v) => true;

			internal bool MatchTick(Tick v) => true;
		}

		internal sealed class TickSelector
		{
			public Tick Fallback;

			/// <summary>A null tick falls back to the stored one; otherwise the stored tick is merged into the incoming one.</summary>
			internal Tick Select(Tick v)
			{
				if (v == null)
				{
					return Fallback;
				}
				ScopeMarkerAttribute.MergeTick<Tick, Tick>(v, Fallback, 0, 0);
				return v;
			}
		}

		private sealed class TickResolver
		{
			public Tick DefaultTick;

			internal Tick Resolve(Tick v)
			{
				if (v == null)
				{
					return DefaultTick;
				}
				ScopeMarkerAttribute.MergeTick<Tick, Tick>(v, DefaultTick, 0, 0);
				return v;
			}
		}

		/// <summary>Named only as a string decoder's key (typeof argument); no members.</summary>
		internal sealed class SelectionStateBuilder
		{
		}

		/// <summary>Named only as a string decoder's key (typeof argument); no members.</summary>
		internal sealed class SelectionListBuilder
		{
		}

		/// <summary>Named only as a string decoder's key (typeof argument); no members.</summary>
		internal sealed class OpenPositionCallback
		{
		}

		/// <summary>Named only as a string decoder's key (typeof argument); no members.</summary>
		internal sealed class SelectionRefresher
		{
		}

		/// <summary>Named only as a string decoder's key (typeof argument); no members.</summary>
		internal sealed class ResourceAnchor
		{
		}
	}
}
